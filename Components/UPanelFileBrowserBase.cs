/*
 * Base panel for a file browser: a folder tree and a list view, which subclasses supply through
 * the Get* overrides. OneTimeInit wires the list view to the cross-module messenger, builds the
 * tree, and announces the starting folder on a per-panel messenger under
 * "treeViewSelectionChanged". Later tree selections send the same message. Photo, video and music
 * panels get their trees from TreeManager. Any other panel gets a "MyFiles" root filled
 * recursively with non-hidden subfolders. Activate and Deactivate toggle the list view
 * controller's Active flag.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

using urDrive.Business;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
    public partial class UPanelFileBrowserBase : UAppPanelBase,IColleague
    {
        /// <summary>
        /// Its value when InitTreeView runs picks the tree-building branch, and it is the panel
        /// that history is written under.
        /// </summary>
        protected AppPanel _appPanel;
        /// <summary>
        /// One per panel, created in the constructor, separate from the static application-level
        /// messenger.
        /// </summary>
        protected Messenger _intraPanelMessenger;

        protected static int _nListViewMinimumWidth = 200;

        /// <summary>
        /// While true, OnTreeViewAfterSelect skips writing history.
        /// </summary>
        protected bool HasHistoryBeenWritten = false;

        protected Messenger GetIntraPanelMessenger() { return _intraPanelMessenger; }

        public UPanelFileBrowserBase()
        {
            InitializeComponent();
            _intraPanelMessenger = new Messenger();
        }

        //****************************************** Abstract Events & Methods ****************************************************
        protected virtual UListView GetListView() { return null; }
        protected virtual UdTreeView GetTreeView() { return null; }
        /// <summary>
        /// Root folder for the "MyFiles" tree and the fallback directory announced by OneTimeInit
        /// and Activate.
        /// </summary>
        protected virtual string GetInitialDirectory() { return "C:\\"; }
        protected virtual ListViewControllerBase GetListViewController() { return null; }

        //****************************************** Virtual  Events & Methods ****************************************************
        public override void OneTimeInit(Messenger crossModuleMessenger)
        {
            base.OneTimeInit(crossModuleMessenger);

            // No null check here, so GetListView and GetTreeView must be overridden. With the base
            // versions, this call throws, Init swallows it, and the panel stays uninitialized.
            GetListView().Init(crossModuleMessenger);

            CreateListViewEventHandler();

            InitTreeView();
            if(GetTreeView() != null)
                GetTreeView().AfterRenamingFolderOnTreeView += new EventHandler(UPanelFileBrowserBase_AfterRenamingFolderOnTreeView);

            InitListView(crossModuleMessenger);

            try
            {
                // If the selected node's Tag is not TreeNodeData, such as the DirectoryInfo set on
                // the "MyFiles" root, that Tag is sent as is. If it is TreeNodeData, a
                // DirectoryInfo for the initial directory is sent instead. With no selected node
                // the access throws and nothing is sent.
                TreeNodeData treeNodeData = GetTreeView().SelectedNode.Tag as TreeNodeData;

                if (treeNodeData == null)
                {
                    GetIntraPanelMessenger().NotifyColleagues("treeViewSelectionChanged", GetTreeView().SelectedNode.Tag);
                }
                else
                {
                    DirectoryInfo directoryInfo = new DirectoryInfo(GetInitialDirectory());
                    GetIntraPanelMessenger().NotifyColleagues("treeViewSelectionChanged", directoryInfo);
                }
            }
            catch { }

        }

        /// <summary>
        /// Treats the sender's ToString as the renamed folder's path and tells the controller only
        /// when that folder exists.
        /// </summary>
        void UPanelFileBrowserBase_AfterRenamingFolderOnTreeView(object sender, EventArgs e)
        {
            if (this.GetListViewController() != null)
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(sender.ToString());
                if (directoryInfo.Exists)
                {
                    GetListViewController().OnTreeViewSelectionRenamed(directoryInfo);
                }
            }
        }

        protected void CreateListViewEventHandler()
        {
            try
            {
                if (GetListView() != null)
                {
                    // This method's caller is OneTimeInit, so the handler is attached during
                    // one-time setup.
                    GetListView().ItemDoubleClick += OnUListView_ItemDoubleClick;
                }
            }
            catch
            {
            }
        }

        public override void Activate()
        {
            base.Activate();

            try
            {
                // Inside a try because the controller may be null.
                GetListViewController().Active = true;

            }
            catch { }

            // When the data source is in filtered mode and the selected node holds TreeNodeData,
            // the controller is pointed back at the initial directory. The filter flag is cleared
            // in either case, so this happens once per filtered state.
            if (GetListViewController() != null && GetListViewController().GetDataSource().FilterDataSource == true && GetTreeView().SelectedNode != null)
            {
                if (GetTreeView().SelectedNode.Tag is TreeNodeData)
                {
                    DirectoryInfo directoryInfo = new DirectoryInfo(GetInitialDirectory());
                    if (directoryInfo != null && directoryInfo.Exists)
                    {
                        GetListViewController().OnTreeViewSelectionChanged(directoryInfo);
                    }
                }
                GetListViewController().GetDataSource().FilterDataSource = false;
            }
        }

        public override void Deactivate()
        {
            base.Deactivate();
            try
            {
                GetListViewController().Active = false;
            }
            catch { }

        }


        protected virtual void InitListView(Messenger crossModuleMessenger)
        {

        }

        //Ititialize the treeview.
        protected virtual void InitTreeView()
        {
            try
            {
                string sInitialDirectoryPath = GetInitialDirectory();
                switch (_appPanel)
                {
                    case AppPanel.urDriveSystem_Photo:
                    case AppPanel.urDriveSystem_Video:
                    case AppPanel.urDriveSystem_Music:
                        {
                            try
                            {
                                TreeManager treeMgr = new TreeManager();
                                // TreeManager builds the module trees. The photo and video folder
                                // nodes are then filled from disk after this switch.
                                treeMgr.SetupDataByModule(GetTreeView(), _appPanel);
                            }
                            catch
                            {
                                // No operation.
                            }
                            break;
                        }

                    default:
                        {
                            try
                            {
                                //Fill the tree view.
                                GetTreeView().BeginUpdate();
                                // Clearing first means a repeated call rebuilds the tree instead
                                // of appending a second root.
                                GetTreeView().Nodes.Clear();

                                DirectoryInfo MyFilesinfo = new DirectoryInfo(sInitialDirectoryPath);

                                string sBaseDirName = AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYFILES;

                                TreeNode tnParent = GetTreeView().Nodes.Add(sBaseDirName);
                                tnParent.Name = "MyFiles";
                                tnParent.Tag = MyFilesinfo;
                                this.RecursiveInitTreeView(sInitialDirectoryPath, tnParent);

                                GetTreeView().SelectedNode = tnParent;
                                GetTreeView().SelectedNode.Expand();
                            }
                            catch
                            {
                            }
                            finally
                            {
                                // Pairs with BeginUpdate so the tree redraws even when filling
                                // throws.
                                GetTreeView().EndUpdate();
                            }
                            break;
                        }
                }

                TreeNode[] tNodeArray = null;

                // Find with false searches only top-level nodes. The matching photo or video node
                // gets the initial directory's subfolders added beneath it and is expanded.
                if (_appPanel == AppPanel.urDriveSystem_Photo)
                {
                    tNodeArray = GetTreeView().Nodes.Find("PhotoAlbumns", false);
                    if (tNodeArray != null && tNodeArray.Length > 0)
                    {
                        this.RecursiveInitTreeView(sInitialDirectoryPath, tNodeArray[0]);
                        tNodeArray[0].Expand();
                    }
                }
                else if (_appPanel == AppPanel.urDriveSystem_Video)
                {
                    tNodeArray = GetTreeView().Nodes.Find("VideoCollections", false);
                    if (tNodeArray != null && tNodeArray.Length > 0)
                    {
                        this.RecursiveInitTreeView(sInitialDirectoryPath, tNodeArray[0]);
                        tNodeArray[0].Expand();
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Adds each non-hidden subfolder as a child named after the folder, with its DirectoryInfo
        /// as the Tag, and recurses depth-first. Hidden folders and everything under them are
        /// skipped. If listing or adding throws at one level, the remaining siblings there are
        /// dropped, but nodes already added stay.
        /// </summary>
        protected virtual void RecursiveInitTreeView(string sParentDirectory, TreeNode tnParent)
        {
            if (tnParent == null)
            {
                return;
            }
            try
            {
                string[] sDirArray = Directory.GetDirectories(sParentDirectory);
                DirectoryInfo diInfo = null;
                TreeNode tnChild = null;
                foreach (string sDir in sDirArray)
                {
                    diInfo = new DirectoryInfo(sDir);
                    if (diInfo != null && diInfo.Exists && ((diInfo.Attributes & FileAttributes.Hidden) == 0))
                    {
                        tnChild = tnParent.Nodes.Add(diInfo.Name);
                        tnChild.Name = diInfo.Name;
                        tnChild.Tag = diInfo;

                        RecursiveInitTreeView(sDir, tnChild);
                    }
                }
            }
            catch
            {
                ////no operation
            }
        }

        //Tree view OnSelect event handler
        protected virtual void OnTreeViewAfterSelect(object sender, TreeViewEventArgs e)
        {
            // Writes history as a one-element array holding the node, unless it is suppressed,
            // then broadcasts the node's Tag (a DirectoryInfo or TreeNodeData) to the panel's
            // colleagues.
            TreeNode selectedNode = e.Node;
            if (selectedNode != null)
            {
                try
                {
                    if (!HasHistoryBeenWritten)
                        WriteHistory(_appPanel, new object[] { selectedNode });

                    GetIntraPanelMessenger().NotifyColleagues("treeViewSelectionChanged", selectedNode.Tag);
                }
                catch
                {
                    // No operations.
                }
            }
        }
        public override void ReadHistory(object[] obj)
        {
            // Expects obj[0] to be the TreeNode stored by OnTreeViewAfterSelect. Any other content
            // makes this cast throw, and nothing here catches it.
            TreeNode selectedNode = (TreeNode)obj[0];


            UdTreeView udTreeView = GetTreeView();
            if (udTreeView != null)
            {
                udTreeView.SelectedNode = selectedNode;
                udTreeView.Focus();
                udTreeView.UpdateTreeView();
            }

            
        }
        /// <summary>
        /// Opens the item's file with its associated program through Process.Start. A null item or
        /// a failed launch is ignored.
        /// </summary>
        protected virtual void OnUListView_ItemDoubleClick(object sender, ItemDoubleClickEvent eventArgs)
        {
            ListViewViewItem viewItem = eventArgs.ViewItemBase as ListViewViewItem;

            try
            {
                System.Diagnostics.Process.Start(viewItem.GetFullName());
            }
            catch
            {
                //No operation
            }
        }
        //****************************************** Interface Implementation ****************************************************
        public virtual void OnMessageNotification(string message, object args)
        {

        }

    }
}
