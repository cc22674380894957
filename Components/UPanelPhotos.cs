/*
 * Runs a photo browser panel with a folder tree on the left, a list view on the right and a slide
 * show mini view below the list. Selecting a tree node sets the PhotosListViewController flags for
 * files, folders and tracking, then sends "treeViewSelectionChanged" with a directory over the
 * intra-panel messenger. A double-click or a "ListViewItemContextMenuOpened" message goes to
 * HandleListViewItemDoubleClickOrContextMenuOpen: a folder item focuses the matching album node,
 * and a file item starts the slide show over every file in the view. The constructor wires events,
 * OneTimeInit sets IsTreeIniting so the next Activate skips writing history, and most handlers
 * swallow exceptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;
using System.IO;
using System.Diagnostics;
using urDrive.WindowsFormsControlLibrary.SildeShow;

namespace urDrive.Components
{
    public class UPanelPhotos : UPanelFileBrowserBase
    {
        /// <summary>
        /// Set once in the constructor to a PhotosListViewController, and returned by
        /// GetListViewController.
        /// </summary>
        private ListViewControllerBase _listViewController;
        /// <summary>
        /// Built on first use by GetPanelUIManager.
        /// </summary>
        protected PanelUIManager _panelUIManager;
        /// <summary>
        /// Holds the result of FindTreeNodeByName across its recursion. It must be set to null
        /// before each search, or the search returns the previous match at once.
        /// </summary>
        private TreeNode targetNode;
        private System.ComponentModel.IContainer components = null;
        private UTreeView _uTreeView;
        private UdSplitter splitter1;
        private UListView _uListView;
        private USildeShowMiniView uSildeShowMiniView1;

        protected override ListViewControllerBase GetListViewController()
        {
            return _listViewController;
        }

        /// <summary>
        /// Creates the manager on first call from the designer-built splitter, list view and mini
        /// view, so it must run after InitializeComponent. If construction throws, the error is
        /// swallowed and null is returned, which makes the calling OnSizeChanged or OnPaint fail
        /// inside its own catch.
        /// </summary>
        protected PanelUIManager GetPanelUIManager()
        {
            try
            {
                if (_panelUIManager == null)
                {
                    _panelUIManager = new MyPhotosPanelUIManager(this, splitter1, _uListView, uSildeShowMiniView1);
                }
            }
            catch
            {

            }

            return _panelUIManager;
        }

        public UPanelPhotos()
        {
            // InitializeComponent must run first because GetTreeView and _uListView read
            // designer-created fields.
            try
            {
                InitializeComponent();
                GetTreeView().BeforeExpand += new TreeViewCancelEventHandler(UPanelPhotos_BeforeExpand);
                GetTreeView().AfterSelect += new TreeViewEventHandler(OnTreeViewAfterSelect);
                GetTreeView().AfterTreeNodeEdited += new EventHandler(UPanelPhotos_AfterTreeNodeEdited);
                base._appPanel = AppPanel.PhotosPanel;

                // The panel's localized name and the intra-panel messenger go to the controller,
                // and a view-mode change hides the slide show.
                PhotosListViewController plvc = new PhotosListViewController(GetName(), _uListView, GetIntraPanelMessenger());
                plvc.OnViewModeChange += new EventHandler(pl_OnViewModeChange);
                _listViewController = plvc;
                this.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
                this._uListView.SildeShowPlay.Click += new System.EventHandler(SildeShowPlay_Click);
                this._uListView.SildeShowPlay.Visible = true;
                // Slide show setup and the file watcher wait until Load, after the control exists
                // on screen.
                this.Load += new EventHandler(UPanelPhotos_Load);

                if (null != GetIntraPanelMessenger())
                {
                    // Subscribes to context-menu-open messages, which OnMessageNotification routes
                    // to the same handler as a double-click.
                    GetIntraPanelMessenger().Register(this, new List<string>{"ListViewItemContextMenuOpened"});
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Refills a node's children from disk each time it expands, but only for folder nodes
        /// (DirectoryInfo tag) or the album root (TreeNodeData named "PhotoAlbumns"). A tag holds
        /// only one type, so exactly one of the two path branches applies.
        /// </summary>
        void UPanelPhotos_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                DirectoryInfo di = e.Node.Tag as DirectoryInfo;
                TreeNodeData data = e.Node.Tag as TreeNodeData;
                if ((di != null) || (data != null && data.NodName == "PhotoAlbumns"))
                {
                    string path = string.Empty;
                    if (di != null)
                    {
                        path = di.FullName;
                    }
                    if (data != null)
                    {
                        path = data.GetFullPath();
                    }
                    this.Focus();
                    // Existing children are cleared so RecursiveInitTreeView does not add
                    // duplicates and the tree reflects the folder's current contents.
                    e.Node.Nodes.Clear();
                    RecursiveInitTreeView(path, e.Node);
                }
            }
            catch
            {

            }
        }

        void UPanelPhotos_Load(object sender, EventArgs e)
        {
            uSildeShowMiniView1.Init(UAppPanelBase.GetAppLevelMessenger());
            GetTreeView().StartFileWatcher();
        }

        /// <summary>
        /// Plays every non-directory item, in view-source order. If nothing is selected, or the
        /// first selected item is a folder, playback starts at the first file; otherwise it starts
        /// at the first selected file. With no file items, listItems[0] throws and the catch ends
        /// the click without playing.
        /// </summary>
        private void SildeShowPlay_Click(object sender, EventArgs e)
        {
            // Sent before the try, so the style change is broadcast even if playback then fails.
            AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_NOTIFYNOTCH_CHANGESTYLE", new object[] { new SolidBrush(Color.Black), true });
            try
            {
                List<ViewItemBase> selectedItems = _listViewController.GetViewSource().GetSelectedItems();
                List<string> listItems = new List<string>();
                List<ViewItemBase> lv = _listViewController.GetViewSource().GetAllItems();
                foreach (ViewItemBase vib in lv)
                {
                    if (!vib.IsDirectory())
                    {
                        listItems.Add(((ListViewDataItem)vib.DataItem).GetFullName());
                    }
                }
                if (selectedItems.Count == 0)
                {
                    uSildeShowMiniView1.RefreshFullScreenButton();
                    uSildeShowMiniView1.SlideShowStartPlay(_uListView, listItems, listItems[0], false);
                }
                else
                {
                    if (selectedItems[0].IsDirectory())
                    {
                        uSildeShowMiniView1.RefreshFullScreenButton();
                        uSildeShowMiniView1.SlideShowStartPlay(_uListView, listItems, listItems[0], false);
                    }
                    else
                    {
                        uSildeShowMiniView1.RefreshFullScreenButton();
                        uSildeShowMiniView1.SlideShowStartPlay(_uListView, listItems, ((ListViewDataItem)selectedItems[0].DataItem).GetFullName(), false);
                    }
                }
            }
            catch (Exception ex)
            {

            }

        }

        private void pl_OnViewModeChange(object sender, EventArgs e)
        {
            if (uSildeShowMiniView1.Visible)
            {
                uSildeShowMiniView1.Visible = false;
            }
        }

        /// <summary>
        /// Keeps the list header in step with a renamed tree node.
        /// </summary>
        private void UPanelPhotos_AfterTreeNodeEdited(object sender, EventArgs e)
        {
            if (GetTreeView().SelectedNode != null)
                GetListView().HeaderText = GetTreeView().SelectedNode.Text;
        }

        protected override void OnUListView_ItemDoubleClick(object sender, ItemDoubleClickEvent eventArgs)
        {
            try
            {
                HandleListViewItemDoubleClickOrContextMenuOpen(eventArgs.ViewItemBase);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Depth-first search below nod for the node whose DirectoryInfo tag has the same full path
        /// as strFullName, ignoring case. For example, "C:\Photos\Trip" matches a tag of
        /// "c:\photos\trip". The match is stored in targetNode, and every loop breaks once it is
        /// set. Recursive return values are ignored because the field carries the result.
        /// </summary>
        private TreeNode FindTreeNodeByName(string name, string strFullName, TreeNode nod)
        {
            DirectoryInfo di;
            foreach (TreeNode nd in nod.Nodes)
            {
                if (targetNode != null)
                {
                    break;
                }
                di = nd.Tag as DirectoryInfo;
                if (strFullName.ToLower() == di.FullName.ToLower())
                {
                    targetNode = nd;
                    break;
                }
                else if (targetNode == null)
                {
                    FindTreeNodeByName(name, strFullName, nd);
                }
            }
            return targetNode;
        }

        protected override UdTreeView GetTreeView()
        {
            return this._uTreeView.GetTreeView();
        }

        protected override UListView GetListView()
        {
            return this._uListView;
        }

        /// <summary>
        /// Root folder whose listing is shown when a Photos or album node with a ChildPanel is
        /// selected.
        /// </summary>
        protected override string GetInitialDirectory()
        {
            return Constants.strurDriveMyPhotoFullPath;
        }

        /// <summary>
        /// IsTreeIniting makes the next Activate clear the flag instead of recording history. The
        /// panel also subscribes to "OpenFromWindowsExplorer" on the app messenger.
        /// </summary>
        public override void OneTimeInit(Messenger crossModuleMessenger)
        {
            base.OneTimeInit(crossModuleMessenger);
            base.IsTreeIniting = true;
            GetTreeView().Init(crossModuleMessenger);
            if (null != UAppPanelBase.GetAppLevelMessenger())
            {
                UAppPanelBase.GetAppLevelMessenger().Register(this, new List<string>{"OpenFromWindowsExplorer"});
            }
        }

        /// <summary>
        /// This event gets fired from the list view when its properties change (content changes are handled here)
        /// </summary>
        protected void UPanelPhotosListView_PropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Reacts only to "ContentChanged". A value of 0 hides the play button. Otherwise the
            // button shows only if some view item has Bool_IsFileItem true, so a list of folders
            // only still hides it.
            try
            {
                if ((args is UListViewPropertyChangedEventArgs) && args.PropertyName == "ContentChanged")
                {

                    bool blnAllEmpty = (((UListViewPropertyChangedEventArgs)args).GetPropertyValue()) == 0;
                    if (blnAllEmpty)
                    {
                        GetListView().ShowSlideShowPlayButton(false);
                    }
                    else
                    {
                        ViewSourceBase vsb = GetListViewController().GetViewSource();
                        bool isAnyFileLeft = vsb.IsQualifiedItemFound((int)ViewItemColumnKey.Bool_IsFileItem, true);
                        if (isAnyFileLeft)
                        {
                            GetListView().ShowSlideShowPlayButton(true);
                        }
                        else
                        {
                            GetListView().ShowSlideShowPlayButton(false);
                        }
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Settings load before the controller's Init, so the list view already has its stored
        /// display mode.
        /// </summary>
        protected override void InitListView(Messenger appLevelMessenger)
        {
            try
            {
                LoadPanelSettings();
                _listViewController.Init(appLevelMessenger);
                GetListView().PropertyChanged += new PropertyChangedEventHandler(UPanelPhotosListView_PropertyChanged);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Hides the mini view if it is showing.
        /// </summary>
        private void CloseSilderShow()
        {
            if (uSildeShowMiniView1.Visible)
            {
                uSildeShowMiniView1.Visible = false;
            }
        }

        public override void Deactivate()
        {
            try
            {
                base.Deactivate();

            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Re-broadcasts the list view's current display mode on the app messenger, and sends
        /// nothing for other modes. The inner try keeps a messaging failure from skipping
        /// localization, the header update and focus.
        /// </summary>
        public override void Activate()
        {
            try
            {
                base.Activate();
                try
                {
                    if (_uListView != null)
                    {
                        switch (_uListView.DisplayMode)
                        {
                            case UListViewDisplayMode.ThumbnailsView:
                                UAppPanelBase.GetAppLevelMessenger().NotifyColleagues("UListView_ChangeToThumbnailsView", new object());
                                break;
                            case UListViewDisplayMode.DetailedView:
                                UAppPanelBase.GetAppLevelMessenger().NotifyColleagues("UListView_ChangeToDetailsView", new object());
                                break;
                        }
                    }
                    this._uListView.SetToolTipsToPlaySlide();
                }
                catch
                {

                }
                GetTreeView().LocalizationText();

                if (GetTreeView().SelectedNode != null)
                {
                    GetListView().HeaderText = GetTreeView().SelectedNode.Text;
                }

                GetListView().FocusToListViewPanel();
            }
            catch
            { }

            // History is written outside the try, so it is still recorded if the steps above
            // throw. The first activation after OneTimeInit only clears the flag.
            if (!base.IsTreeIniting)
            {
                WriteHistory(AppPanel.PhotosPanel, new object[] { GetTreeView().SelectedNode });
            }
            else
            {
                base.IsTreeIniting = false;
            }
        }
        /// <summary>
        /// A TreeNodeData tag with a ChildPanel lists the initial directory: "Photos" shows files
        /// only, "AllMyAlbums" shows folders only, and "PhotoAblumn" shows neither. Any other tag
        /// clears both flags and sends the tag as a DirectoryInfo, which is null for a
        /// TreeNodeData.
        /// </summary>
        protected override void OnTreeViewAfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                this.GetListView().Focus();
                TreeNode node = e.Node;
                if ((node != null) && (node.Tag != null))
                {
                    this.uSildeShowMiniView1.Text = node.Text;

                    // Keep track of history of paths visited
                    if (node.Level != 0)
                    {
                        base.WriteHistory(base._appPanel, new object[] { node });
                    }

                    DirectoryInfo diNode = node.Tag as DirectoryInfo;
                    PhotosListViewController plvc = null;
                    if (_listViewController != null)
                    {
                        plvc = _listViewController as PhotosListViewController;
                    }

                    TreeNodeData treeNodeData = node.Tag as TreeNodeData;
                    if (treeNodeData != null && !string.IsNullOrEmpty(treeNodeData.ChildPanel))
                    {
                        diNode = new System.IO.DirectoryInfo(this.GetInitialDirectory());
                        // Returning here also skips the header update and the image buffer clear
                        // below.
                        if (!diNode.Exists)
                        {
                            return;
                        }
                        this.CloseSilderShow();

                        if (treeNodeData.ChildPanel.Equals("Photos"))
                        {
                            plvc.TrackingApp = UsageTrackingApp.MyPhotos;
                            plvc.ShowFolder = false;
                            plvc.ShowFiles = true;
                            // These two properties determine if we need to show directories or files or both in this list.
                            base.GetIntraPanelMessenger().NotifyColleagues("treeViewSelectionChanged", diNode);

                        }
                        else if (treeNodeData.ChildPanel.Equals("AllMyAlbums") || treeNodeData.ChildPanel.Equals("PhotoAblumn"))
                        {
                            plvc.TrackingApp = UsageTrackingApp.MyAlbums;
                            if (treeNodeData.ChildPanel.Equals("PhotoAblumn"))
                            {
                                plvc.ShowFiles = false;
                                plvc.ShowFolder = false;
                            }
                            else
                            {
                                plvc.ShowFolder = true;
                                plvc.ShowFiles = false;
                            }
                            base.GetIntraPanelMessenger().NotifyColleagues("treeViewSelectionChanged", diNode);
                        }
                        // Sent for any ChildPanel value, including ones that match neither branch
                        // and change no controller flags.
                        UAppPanelBase.GetAppLevelMessenger().NotifyColleagues("ClearSearchBox", new object());
                    }
                    else
                    {
                        this.CloseSilderShow();
                        plvc.TrackingApp = UsageTrackingApp.MyAlbums;
                        plvc.ShowFolder = false;
                        plvc.ShowFiles = false;
                        base.GetIntraPanelMessenger().NotifyColleagues("treeViewSelectionChanged", diNode);
                    }
                }
                GetListView().HeaderText = e.Node.Text;

                // Cached images are dropped after each selection that reaches this line.
                ImageDriver.GetInstance().ClearBuffer();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns true as soon as the folder's top level holds one non-hidden file that AppCommon
        /// classes as a photo. Subfolders are not searched.
        /// </summary>
        private bool ShowSlideShowButton(DirectoryInfo di)
        {
            bool bShowButton = false;
            foreach (FileInfo fi in di.GetFiles())
            {
                if (AppCommon.IsSpecificType(fi.FullName, AppPanel.PhotosPanel)
                    && (fi.Attributes & FileAttributes.Hidden) == 0)
                {
                    bShowButton = true;
                    break;
                }
            }
            return bShowButton;
        }

        public override string GetName()
        {
            return LocalizationWrapper.GetLocalizationText("PANEL_PHOTO_PLAYER");
        }

        /// <summary>
        /// Both handled messages expect args to be a ListViewViewItem. Otherwise item is null and
        /// the resulting exception is swallowed. "OpenFromWindowsExplorer" opens the item's path
        /// through the shell's default program.
        /// </summary>
        public override void OnMessageNotification(string message, object args)
        {
            try
            {
                ListViewViewItem item = args as ListViewViewItem;
                switch (message)
                {
                    case "ListViewItemContextMenuOpened":
                        HandleListViewItemDoubleClickOrContextMenuOpen(item);
                        break;
                    case "OpenFromWindowsExplorer":
                        ProcessStartInfo psi = new ProcessStartInfo(item.GetFullName());
                        psi.UseShellExecute = true;
                        System.Diagnostics.Process.Start(psi);
                        break;
                    default:
                        base.OnMessageNotification(message, args);
                        break;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// A folder item selects its node under the first "PhotoAlbumns" tree node, searched
        /// recursively, and expands the parent so the node is visible. A file item clears the image
        /// buffer and plays all files in the view, starting at that item. The file list is built
        /// first but only the file branch uses it.
        /// </summary>
        protected void HandleListViewItemDoubleClickOrContextMenuOpen(ViewItemBase viewItemBase)
        {
            try
            {

                ListViewViewItem item = viewItemBase as ListViewViewItem;
                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_NOTIFYNOTCH_CHANGESTYLE", new object[] { new SolidBrush(Color.Black), true });
                string fileFullName = item.GetFullName();

                List<string> listItems = new List<string>();
                List<ViewItemBase> lv = _listViewController.GetViewSource().GetAllItems();
                foreach (ViewItemBase vib in lv)
                {
                    if (!vib.IsDirectory())
                    {
                        listItems.Add(((ListViewDataItem)vib.DataItem).GetFullName());
                    }
                }

                FileInfo fi = new System.IO.FileInfo(fileFullName);
                if ((fi.Attributes & System.IO.FileAttributes.Directory) != 0)
                {
                    TreeNode[] nodes = _uTreeView.GetTreeView().Nodes.Find("PhotoAlbumns", true);
                    if (nodes != null && nodes.Length > 0)
                    {
                        // Reset so that FindTreeNodeByName does not return the node found by an
                        // earlier call.
                        this.targetNode = null;
                        TreeNode nod = FindTreeNodeByName(fi.Name, fileFullName, nodes[0]);
                        if (nod != null && nod.Parent != null)
                        {
                            nod.Parent.Expand();
                        }
                        if (nod != null)
                        {
                            _uTreeView.GetTreeView().FocusOldNode(nod);
                        }
                    }
                }
                else
                {
                    ImageDriver.GetInstance().ClearBuffer();
                    uSildeShowMiniView1.RefreshFullScreenButton();
                    uSildeShowMiniView1.SlideShowStartPlay(_uListView, listItems, item.GetFullName(), true);
                }
            }
            catch
            {

            }
        }


        /// <summary>
        /// Limits the tree's width to the panel width minus 400, with no practical height limit.
        /// For example, an 800-pixel-wide panel gives a tree at most 400 pixels wide. The UI
        /// manager then re-lays out the child controls.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            try
            {
                base.OnSizeChanged(e);
                _uTreeView.MaximumSize = new System.Drawing.Size(this.Width - 400, 1000000);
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
                // The band is drawn after base painting, so it sits on top of the background.
                GetPanelUIManager().DrawBottomHorizontalBand(pe.Graphics);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Only thumbnails and detailed modes are kept. Any other stored value falls back to
        /// DetailedView before it is applied to the list view.
        /// </summary>
        public override void LoadPanelSettings()
        {
            try
            {
                base.LoadPanelSettings();
                int viewMode = AppCommon.DataPool.AppConfigData.MyPhotosListViewDisplayMode;
                // We support only thumbnails and detailed listings in photos list view
                if ((viewMode != (int)UListViewDisplayMode.DetailedView) &&
                    (viewMode != (int)UListViewDisplayMode.ThumbnailsView))
                {
                    viewMode = (int)UListViewDisplayMode.DetailedView;
                }
                _uListView.DisplayMode = (UListViewDisplayMode)viewMode;
            }
            catch
            {

            }
        }

        public override void SavePanelSettings()
        {
            try
            {
                base.SavePanelSettings();
                // Stores the mode as an int, which LoadPanelSettings reads back and checks.
                AppCommon.DataPool.AppConfigData.MyPhotosListViewDisplayMode = (int)_uListView.DisplayMode;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on explicit disposal, never from the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UPanelPhotos));
            this.splitter1 = new urDrive.WindowsFormsControlLibrary.UdSplitter();
            this._uTreeView = new urDrive.WindowsFormsControlLibrary.UTreeView();
            this._uListView = new urDrive.WindowsFormsControlLibrary.UListView();
            this.uSildeShowMiniView1 = new urDrive.WindowsFormsControlLibrary.SildeShow.USildeShowMiniView();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.Gray;
            this.splitter1.Location = new System.Drawing.Point(137, 0);
            this.splitter1.MinSize = 100;
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 415);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // _uTreeView
            // 
            this._uTreeView.BackColor = System.Drawing.Color.Transparent;
            this._uTreeView.CurrentAppPanel = urDrive.Utility.AppPanel.PhotosPanel;
            this._uTreeView.Dock = System.Windows.Forms.DockStyle.Left;
            this._uTreeView.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._uTreeView.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._uTreeView.Location = new System.Drawing.Point(0, 0);
            this._uTreeView.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._uTreeView.MinimumSize = new System.Drawing.Size(137, 185);
            this._uTreeView.Name = "_uTreeView";
            this._uTreeView.Size = new System.Drawing.Size(137, 415);
            this._uTreeView.TabIndex = 1;
            // 
            // _uListView
            // 
            this._uListView.AllowDropIntoListViewPanel = true;
            this._uListView.AllowedDisplayMode = urDrive.WindowsFormsControlLibrary.UListViewDisplayMode.All;
            this._uListView.AlwaysHideVScrollBar = false;
            this._uListView.BackColor = System.Drawing.Color.Transparent;
            this._uListView.DisplayMode = urDrive.WindowsFormsControlLibrary.UListViewDisplayMode.DetailedView;
            this._uListView.Dock = System.Windows.Forms.DockStyle.Top;
            this._uListView.EnableContextMenu = true;
            this._uListView.EnableToolTip = true;
            this._uListView.ExtraLogicalHeight = 0;
            this._uListView.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._uListView.HeaderText = "Header";
            this._uListView.IsDownloadingListView = true;
            this._uListView.Location = new System.Drawing.Point(138, 0);
            this._uListView.MinimumSize = new System.Drawing.Size(100, 185);
            this._uListView.Name = "_uListView";
            this._uListView.PreferredThumbnailsViewImageHeight = -1;
            this._uListView.PreferredThumbnailsViewImageWidth = -1;
            this._uListView.ShowAdditionalBordersAndOutlines = true;
            this._uListView.ShowHeader = true;
            this._uListView.Size = new System.Drawing.Size(657, 415);
            this._uListView.SmoothScrollFactor = 31;
            this._uListView.TabIndex = 3;
            this._uListView.ThreeDViewItems = false;
            this._uListView.ThumbnailsViewImageHeight = 113;
            this._uListView.ThumbnailsViewImageWidth = 113;
            this._uListView.ThumbnailsViewItemBottomPadding = 6;
            this._uListView.ThumbnailsViewItemHeight = 170;
            this._uListView.ThumbnailsViewItemHSpace = 0;
            this._uListView.ThumbnailsViewItemImageTopPadding = 15;
            this._uListView.ThumbnailsViewItemSidePadding = 6;
            this._uListView.ThumbnailsViewItemTopPadding = 6;
            this._uListView.ThumbnailsViewItemVSpace = 0;
            this._uListView.ThumbnailsViewItemWidth = 140;
            this._uListView.ThumbnailViewItemDisplayStyle = urDrive.WindowsFormsControlLibrary.ThumbnailViewItemStyle.Normal;
            this._uListView.ViewItemComparer = null;
            this._uListView.ViewSource = null;
            // 
            // uSildeShowMiniView1
            // 
            this.uSildeShowMiniView1.BackColor = System.Drawing.Color.Transparent;
            this.uSildeShowMiniView1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.uSildeShowMiniView1.Dock = System.Windows.Forms.DockStyle.Top;
            this.uSildeShowMiniView1.Files = ((System.Collections.Generic.List<string>)(resources.GetObject("uSildeShowMiniView1.Files")));
            this.uSildeShowMiniView1.Location = new System.Drawing.Point(138, 415);
            this.uSildeShowMiniView1.Name = "uSildeShowMiniView1";
            this.uSildeShowMiniView1.Size = new System.Drawing.Size(657, 415);
            this.uSildeShowMiniView1.TabIndex = 4;
            this.uSildeShowMiniView1.Visible = false;
            // 
            // UPanelPhotos
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.uSildeShowMiniView1);
            this.Controls.Add(this._uListView);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this._uTreeView);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UPanelPhotos";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.Size = new System.Drawing.Size(800, 415);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
