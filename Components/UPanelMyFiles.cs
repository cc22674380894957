/*
 * Shows a folder tree rooted at GetInitialDirectory beside a list of the selected folder's
 * contents. Tree selection updates the list header, and expanding a folder rebuilds its children
 * from the drive. A folder path from the favorites message waits in _sFolderToOpen until the tree
 * has a node with that folder's name. It is then opened by expanding each ancestor from the root
 * down and focusing its node, and a double-clicked folder in the list takes the same route. The
 * list display mode round-trips through the app config, and Activate records history except on the
 * first activation after OneTimeInit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
    /// <summary>
    /// My Files: the drive's folders in a tree (UPanelFileBrowserBase builds it) and the chosen
    /// folder's files in a list.
    /// </summary>
    public class UPanelMyFiles : UPanelFileBrowserBase
    {
        /// <summary>
        /// Created in the constructor from the panel's name, the list and the intra-panel
        /// messenger; the base class reaches it through GetListViewController.
        /// </summary>
        private ListViewControllerBase _listViewController;
        protected PanelUIManager _panelUIManager;
        /// <summary>
        /// A folder handed over before the tree holds it; the next Activate opens it.
        /// </summary>
        private string _sFolderToOpen = string.Empty;

        protected override ListViewControllerBase GetListViewController()
        {
            return _listViewController;
        }

        protected PanelUIManager GetPanelUIManager()
        {
            try
            {
                // Built on first use because it needs _splitter and _uListView from
                // InitializeComponent. If construction throws, the field stays null and null is
                // returned.
                if (_panelUIManager == null)
                {
                    _panelUIManager = new MyFilesPanelUIManager(this, _splitter, _uListView);
                }
            }
            catch
            {
            }
            return _panelUIManager;
        }

        public UPanelMyFiles()
        {
            InitializeComponent();
            GetTreeView().AfterSelect += new TreeViewEventHandler(OnTreeViewAfterSelect);
            GetTreeView().BeforeExpand += new TreeViewCancelEventHandler(UPanelMyFiles_BeforeExpand);
            // _appPanel is set after InitializeComponent, and GetName, used just below, reads the
            // module name from the data pool.
            this._appPanel = AppPanel.MyFiles;
            _listViewController = new MyFilesListViewController(GetName(), _uListView, GetIntraPanelMessenger());
            this.Margin = new Padding(3, 0, 3, 0);
            this.Load += new EventHandler(UPanelMyFiles_Load);
            // The app-level registration delivers favorites navigation to OnMessageNotification;
            // the intra-panel one delivers the list's context-menu Open.
            AppCommon.mAppLevelMessenger.Register(this, new string[] { CrossModuleMessages.URDRIVE_FAVORIATES_NAVIGATINGTOMYFILES });
            GetIntraPanelMessenger().Register(this, new string[] { "ListViewItemContextMenuOpened" });
        }

        /// <summary>
        /// A favorite folder opens here; the list's menu Open opens its item as a double-click does.
        /// </summary>
        public override void OnMessageNotification(string message, object args)
        {
            try
            {
                if (message == CrossModuleMessages.URDRIVE_FAVORIATES_NAVIGATINGTOMYFILES)
                {
                    // Args that are not a string become null, which OpenFolder treats as nothing
                    // to open.
                    _sFolderToOpen = args as string;
                    OpenFolder();
                }
                else if (message == "ListViewItemContextMenuOpened")
                {
                    OnUListView_ItemDoubleClick(this, new ItemDoubleClickEvent(args as ViewItemBase));
                }
            }
            catch
            {
            }
        }

        private void OpenFolder()
        {
            // Only the last path segment is searched, anywhere in the tree; for example
            // "D:\A\Docs" passes when any node is named Docs. If no node matches, the path stays
            // pending and the next Activate tries again.
            if (!string.IsNullOrEmpty(_sFolderToOpen) && GetTreeView().Nodes.Find(new DirectoryInfo(_sFolderToOpen).Name, true).Length > 0)
            {
                SelectFolder(_sFolderToOpen);
                _sFolderToOpen = string.Empty;
            }
        }

        /// <summary>
        /// Opening a folder in the tree reads its subfolders again, so the folders above it open
        /// first, from the top; then the folder is selected.
        /// </summary>
        private void SelectFolder(string sPath)
        {
            List<DirectoryInfo> parents = new List<DirectoryInfo>();
            for (DirectoryInfo di = new DirectoryInfo(sPath).Parent; di != null; di = di.Parent)
            {
                // Inserting at index 0 while walking up yields root-first order; for "C:\A\B\C"
                // the list is C:\, C:\A, C:\A\B.
                parents.Insert(0, di);
            }
            foreach (DirectoryInfo di in parents)
            {
                // Find matches node names, so several nodes can share a name; the case-insensitive
                // full-path comparison picks the right one. Expanding rebuilds a node's children
                // through BeforeExpand, so deeper ancestors exist only once their parent has
                // expanded, which is why the order is root-first.
                foreach (TreeNode node in GetTreeView().Nodes.Find(di.Name, true))
                {
                    DirectoryInfo nodeFolder = node.Tag as DirectoryInfo;
                    // Nodes that are already expanded are left alone, so their children are not
                    // cleared and reloaded.
                    if (nodeFolder != null && !node.IsExpanded && string.Compare(nodeFolder.FullName, di.FullName, true) == 0)
                    {
                        node.Expand();
                    }
                }
            }
            // The target folder itself is focused but not expanded.
            GetTreeView().FocusOldNode(sPath);
        }

        /// <summary>
        /// A folder opens in the tree; a file opens through the shell.
        /// </summary>
        protected override void OnUListView_ItemDoubleClick(object sender, ItemDoubleClickEvent eventArgs)
        {
            ListViewViewItem viewItem = eventArgs.ViewItemBase as ListViewViewItem;
            // Items that are not ListViewViewItem, and files, fall through to the base handler.
            if (viewItem != null && viewItem.IsDirectory())
            {
                SelectFolder(viewItem.GetFullName());
                return;
            }
            base.OnUListView_ItemDoubleClick(sender, eventArgs);
        }

        void UPanelMyFiles_Load(object sender, EventArgs e)
        {
            GetTreeView().StartFileWatcher();
        }

        /// <summary>
        /// A folder's children are read again from the drive each time it opens.
        /// </summary>
        void UPanelMyFiles_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            DirectoryInfo dirInfo = e.Node.Tag as DirectoryInfo;
            if (dirInfo != null)
            {
                // Clearing first keeps the rebuild from adding children beside the old ones;
                // RecursiveInitTreeView then fills e.Node from the folder's full path.
                e.Node.Nodes.Clear();
                RecursiveInitTreeView(dirInfo.FullName, e.Node);
            }
        }

        public override string GetName()
        {
            return AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYFILES;
        }

        protected override UdTreeView GetTreeView()
        {
            return _uTreeView.GetTreeView();
        }

        protected override UListView GetListView()
        {
            return _uListView;
        }

        protected override string GetInitialDirectory()
        {
            return Constants.strurDriveMyFilesFullPath;
        }

        public override void OneTimeInit(Messenger appLevelMessenger)
        {
            base.OneTimeInit(appLevelMessenger);
            GetTreeView().Init(appLevelMessenger);
            // Makes the next Activate skip WriteHistory and reset the flag, so the first display
            // is not recorded as navigation.
            IsTreeIniting = true;
        }

        protected override void InitListView(Messenger appLevelMessenger)
        {
            // The display mode is set before the controller's Init runs.
            LoadPanelSettings();
            _listViewController.Init(appLevelMessenger);
        }

        public override void Activate()
        {
            try
            {
                base.Activate();
                // Retries a pending favorite folder, since the tree may now contain it.
                OpenFolder();
                GetTreeView().LocalizationText();
                if (GetTreeView().SelectedNode != null)
                {
                    GetListView().HeaderText = GetTreeView().SelectedNode.Text;
                }
                GetListView().FocusToListViewPanel();
            }
            catch
            {
            }
            // Sits outside the try, so history is written, or the flag reset, even when the steps
            // above throw.
            if (!IsTreeIniting)
            {
                WriteHistory(AppPanel.MyFiles, new object[] { GetTreeView().SelectedNode });
            }
            else
            {
                IsTreeIniting = false;
            }
        }

        protected override void OnTreeViewAfterSelect(object sender, TreeViewEventArgs e)
        {
            base.OnTreeViewAfterSelect(sender, e);
            GetListView().HeaderText = e.Node.Text;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            try
            {
                base.OnSizeChanged(e);
                // Leaves the list at least 400 px; for example, a width of 800 caps the tree at
                // 400. The height cap is large enough never to limit it.
                _uTreeView.MaximumSize = new Size(this.Width - 400, 1000000);
                GetPanelUIManager().AdjustChildControls();
            }
            catch
            {
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                base.OnPaint(pe);
                GetPanelUIManager().DrawBottomHorizontalBand(pe.Graphics);
            }
            catch
            {
            }
        }

        public override void LoadPanelSettings()
        {
            int nDisplayMode = AppCommon.DataPool.AppConfigData.MyFilesListViewDisplayMode;
            // Only Details and Thumbnails are accepted; any other stored integer falls back to
            // Details.
            if (nDisplayMode != (int)UListViewDisplayMode.Details && nDisplayMode != (int)UListViewDisplayMode.Thumbnails)
            {
                nDisplayMode = (int)UListViewDisplayMode.Details;
            }
            _uListView.DisplayMode = (UListViewDisplayMode)nDisplayMode;
        }

        public override void SavePanelSettings()
        {
            AppCommon.DataPool.AppConfigData.MyFilesListViewDisplayMode = (int)_uListView.DisplayMode;
        }

        #region Designer generated code

        private UTreeView _uTreeView;
        private UdSplitter _splitter;
        private UListView _uListView;

        private void InitializeComponent()
        {
            this._uTreeView = new UTreeView();
            this._splitter = new UdSplitter();
            this._uListView = new UListView();
            this.SuspendLayout();
            // 
            // _uTreeView
            // 
            this._uTreeView.BackColor = System.Drawing.Color.Transparent;
            this._uTreeView.CurrentAppPanel = urDrive.Utility.AppPanel.MyFiles;
            this._uTreeView.Dock = System.Windows.Forms.DockStyle.Left;
            this._uTreeView.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._uTreeView.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._uTreeView.Location = new System.Drawing.Point(0, 0);
            this._uTreeView.MinimumSize = new System.Drawing.Size(137, 185);
            this._uTreeView.Name = "_uTreeView";
            this._uTreeView.Size = new System.Drawing.Size(137, 415);
            this._uTreeView.TabIndex = 1;
            // 
            // _splitter
            // 
            this._splitter.BackColor = System.Drawing.Color.Gray;
            this._splitter.Location = new System.Drawing.Point(137, 0);
            this._splitter.Name = "_splitter";
            this._splitter.Size = new System.Drawing.Size(3, 415);
            this._splitter.TabIndex = 2;
            this._splitter.TabStop = false;
            // 
            // _uListView
            // 
            this._uListView.AllowDropIntoListViewPanel = true;
            this._uListView.BackColor = System.Drawing.Color.Transparent;
            this._uListView.DisplayMode = urDrive.WindowsFormsControlLibrary.UListViewDisplayMode.Details;
            this._uListView.Dock = System.Windows.Forms.DockStyle.Top;
            this._uListView.EnableContextMenu = true;
            this._uListView.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._uListView.HeaderText = "Header";
            this._uListView.Location = new System.Drawing.Point(140, 0);
            this._uListView.MinimumSize = new System.Drawing.Size(100, 185);
            this._uListView.Name = "_uListView";
            this._uListView.ShowHeader = true;
            this._uListView.Size = new System.Drawing.Size(655, 415);
            this._uListView.TabIndex = 3;
            // 
            // UPanelMyFiles
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._uListView);
            this.Controls.Add(this._splitter);
            this.Controls.Add(this._uTreeView);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UPanelMyFiles";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.Size = new System.Drawing.Size(800, 415);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
