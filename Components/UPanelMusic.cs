/*
 * Runs a music panel with a tree on the left and, on the right, one of four views: the music list,
 * the downloads/apps list, or an app-store or music-store page inside a header panel. Tree
 * selections, messenger notifications and history replays all lead to FocusNodeByChildPanel and
 * ActivateChildPanel. These toggle which view is visible and set _listViewType, so GetListView and
 * GetListViewController return the matching list and controller. They also broadcast subtitle and
 * watermark state on the app-level messenger. A one-second timer polls the downloading controller
 * while the Downloads list is shown, and moves the tree to the Apps node once downloads it saw
 * earlier have drained. The music list's display mode is loaded from and saved to the app config
 * data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using urDrive.Business;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
    /// <summary>
    /// Most handlers swallow every exception, so a failing step leaves the views in whatever state
    /// they had reached before the throw.
    /// </summary>
    public class UPanelMusic : UPanelFileBrowserBase, IColleague
    {
        /// <summary>
        /// Selects which of the two list views, and which of the two controllers, GetListView and
        /// GetListViewController return.
        /// </summary>
        public enum ListViewType
        {
            MusicListView = 0,
            DownloadingListView = 1
        }
        /// <summary>
        /// Starts as MusicListView and changes only in ActivateChildPanel: Downloads or Apps set
        /// DownloadingListView, the default branch sets MusicListView, and the store views leave it
        /// unchanged.
        /// </summary>
        private ListViewType _listViewType = ListViewType.MusicListView;
        /// <summary>
        /// Target panel that FocusNodeByChildPanel searches the tree for; while it is None no
        /// branch there matches, so nothing is selected.
        /// </summary>
        private AppPanel _initAppPanel = AppPanel.None;
        public AppPanel InitAppPanel
        {
            get
            {
                return _initAppPanel;
            }
            set
            {
                _initAppPanel = value;
            }
        }
        /// <summary>
        /// Created lazily by GetPanelUIManager on first use and then reused.
        /// </summary>
        protected PanelUIManager _panelUIManager;
        private ListViewControllerBase _listViewController;
        private ListViewControllerBase _downloadingListViewController;
        /// <summary>
        /// True only during the FocusNodeByChildPanel call in the URDRIVE_CLEARHEADERTEXT handler
        /// when its argument is "Initial".
        /// </summary>
        private bool blnInitialStatus;


        /// <summary>
        /// Set by a timer tick that sees a non-empty downloading list, and cleared after
        /// navigating; this makes the switch to Apps happen only after downloads were seen, not on
        /// an empty first tick.
        /// </summary>
        private bool IsNeedNavigationToApps;


        /// <summary>
        /// Builds the UI manager from the splitter and the three right-hand views; if construction
        /// throws, the exception is swallowed and null is returned, which OnSizeChanged and OnPaint
        /// absorb in their own catch blocks.
        /// </summary>
        protected PanelUIManager GetPanelUIManager()
        {
            try
            {
                if (_panelUIManager == null)
                {
                    _panelUIManager = new MyMusicPanelUIManager(this, splitter1, _uListView, uDownloadListView, uHeaderPanelMyMusic);
                }
            }
            catch
            {
            }
            return _panelUIManager;
        }

        /// <summary>
        /// Must stay paired with GetListView: both branch on _listViewType, so the controller
        /// always drives the list that is returned there.
        /// </summary>
        protected override ListViewControllerBase GetListViewController()
        {
            if (_listViewType == ListViewType.MusicListView)
            {
                return _listViewController;
            }else
            {
                return _downloadingListViewController;
            }
        }

        #region Constructor
        /// <summary>
        /// Created in InitializeComponent with a 1000 ms interval and wired to _timer_Tick;
        /// ActivateChildPanel starts and stops it.
        /// </summary>
        private Timer _timer;
        public UPanelMusic()
        {
            // Must run first, because every line after it uses the designer-created controls.
            InitializeComponent();
            //初始化时把some子面板设置为不可见
            _uListView.Visible = true;
            // At start only the music list shows; the downloads list and the header panel that
            // hosts both stores stay hidden until ActivateChildPanel swaps them in.
            uDownloadListView.Visible = false;
            uHeaderPanelMyMusic.Visible = false;

            // The hidden views take the music list's width so they fill the same area when they
            // replace it.
            uDownloadListView.Width = uHeaderPanelMyMusic.Width = _uListView.Width;
            GetTreeView().AfterSelect += OnTreeViewAfterSelect;
            GetTreeView().AfterTreeNodeEdited += UPanelMusic_AfterTreeNodeEdited;
            GetTreeView().NodeMouseDoubleClick += UPanelMusic_NodeMouseDoubleClick;


            this._appPanel = AppPanel.UPanelMusic;

            // Each controller is bound to its own list view and shares the intra-panel messenger;
            // their Init calls happen later in InitListView.
            _listViewController = new MusicListViewController(GetName(), _uListView, GetIntraPanelMessenger());
            _downloadingListViewController = new DownloadingController(GetName(), uDownloadListView, GetIntraPanelMessenger());
            // A finished flash download in the app store moves the tree to the Apps node through
            // NavigationToApps.
            uAppStore1.DownloadedFalshEventHandler += new System.EventHandler(uAppStore1_DownloadedFalshEventHandler);//receive the down loaded flash event
            uDownloadListView.AllowedDisplayMode = WindowsFormsControlLibrary.UListViewDisplayMode.Detail;
            uDownloadListView.ItemDoubleClick += new ItemDoubleClickEventHandler(uDownloadListView_ItemDoubleClick);

            this.Margin = new Padding(3, 0, 3, 0);

            // Installs the static OnThumbnailCreate as the factory the cache meta manager uses for
            // thumbnails.
            CacheMetaManager.ThumbnailCreateDelegateInstance = new ThumbnailCreateDelegate(OnThumbnailCreate);

            try
            {
                // The context-menu-opened message is handled in OnMessageNotification the same way
                // as a double click.
                if (GetIntraPanelMessenger() != null)
                {
                    GetIntraPanelMessenger().Register(this, new string[] { "ListViewItemContextMenuOpened" });
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Double-clicking a store node reloads that store's home page with the refresh flag false;
        /// other nodes are ignored.
        /// </summary>
        void UPanelMusic_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNodeData tag = e.Node.Tag as TreeNodeData;
            if (tag != null)
            {
                if (tag.ChildPanel == "AppStore")
                {
                    uAppStore1.RefreshCurrentPage(Constants.URDRIVE_APPSTORE_HOMEPAGE_URL, false);
                }
                else if (tag.ChildPanel == "MusicStore")
                {
                    uMusicStore1.RefreshCurrentPage(Constants.URDRIVE_MUSICSTORE_HOMEPAGE_URL, false);
                }
            }
        }

        /// <summary>
        /// Acts only when the downloads list shows apps, not active downloads. Flash items open
        /// their URL through Process.Start, other items open the file with its shell association
        /// when it exists, and otherwise a not-found message appears. A data item of another type
        /// makes the cast throw, which is swallowed.
        /// </summary>
        private void uDownloadListView_ItemDoubleClick(object sender, ItemDoubleClickEvent e)
        {
            try
            {
                ListViewDownloadingDataItem item = (ListViewDownloadingDataItem)e.ViewItemBase.DataItem;
                if (!uDownloadListView.IsDownloadingListView && item != null)
                {
                    if (item.IsFlash())
                    {
                        Process.Start(item.GetActualFlashUrl());
                    }
                    else
                    {
                        if (File.Exists(item.GetFullName()))
                        {
                            Process.Start(item.GetFullName());
                        }
                        else
                        {
                            UrDriveCommon.ShowInformation(LocalizationWrapper.GetLocalizationText("PRM_URDRIVE_FILENOTEXIST"), "");
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps the current list header in step with a renamed tree node.
        /// </summary>
        void UPanelMusic_AfterTreeNodeEdited(object sender, EventArgs e)
        {
            if (GetTreeView().SelectedNode != null)
            {
                GetListView().HeaderText = GetTreeView().SelectedNode.Text;
            }
        }

        protected override UdTreeView GetTreeView()
        {
            return _treeView.GetTreeView();
        }

        /// <summary>
        /// Same _listViewType switch as GetListViewController.
        /// </summary>
        protected override UListView GetListView()
        {
            if (_listViewType == ListViewType.MusicListView)
                return _uListView;
            else
                return uDownloadListView;
        }
        #endregion

        #region Virtual Methods in BaseClass

        protected override string GetInitialDirectory()
        {
            return Constants.strurDriveMyMusicFullPath;
        }

        /// <summary>
        /// Base init runs first, then the tree and both stores receive the cross-module messenger,
        /// and the panel subscribes to six app-level messages. IsTreeIniting is set so that the
        /// next Activate skips writing history and clears the flag.
        /// </summary>
        public override void OneTimeInit(Messenger crossModuleMessenger)
        {
            base.OneTimeInit(crossModuleMessenger);
            GetTreeView().Init(crossModuleMessenger);
            uAppStore1.Init(crossModuleMessenger);
            uMusicStore1.Init(crossModuleMessenger);
            if (GetAppLevelMessenger() != null)
            {
                GetAppLevelMessenger().Register(this, new string[] { "URDRIVE_NAVIGATIONDOWNLOADING", "URDRIVE_WRITE_HISTORY_APPSTORE", "URDRIVE_WRITE_HISTORY_MUSICSTORE", "URDRIVE_CLEARHEADERTEXT", "URDRIVE_SEARCHMUSIC", "URDRIVE_MUSICSTORE_ISAVAILABLE" });
            }
            IsTreeIniting = true;
        }

        /// <summary>
        /// Routes both the intra-panel and app-level messages registered in the constructor and
        /// OneTimeInit; any exception, including a bad args shape, is swallowed.
        /// </summary>
        public override void OnMessageNotification(string message, object args)
        {
            try
            {
                switch (message)
                {
                    case "ListViewItemContextMenuOpened":
                        ListViewViewItem item = args as ListViewViewItem;
                        // A context-menu open goes through the same path as a double click, so it
                        // can start playback or open a category.
                        HandleListViewItemDoubleClickOrContextMenuOpen(item);
                        break;
                    case "URDRIVE_NAVIGATIONDOWNLOADING":
                        // Sets the target panel before the search, because FocusNodeByChildPanel
                        // matches nodes against InitAppPanel.
                        InitAppPanel = AppPanel.UPanelDownloading;
                        FocusNodeByChildPanel(_treeView.GetTreeView().Nodes);
                        break;
                    case "URDRIVE_WRITE_HISTORY_APPSTORE":
                        // args is expected as an object array whose first element is the URL.
                        string uRL = ((object[])args)[0] as string;
                        TreeNode AppsNode = null;
                        foreach (TreeNode FatherNode in _treeView.GetTreeView().Nodes)
                        {
                            // Searches the descendants of each root, not the roots themselves, and
                            // stops at the first root containing a node named AppStore.
                            AppsNode = GetNodeByName("AppStore", FatherNode);
                            if (AppsNode != null)
                            {
                                // A two-element entry is what ReadHistory treats as an app-store
                                // URL.
                                WriteHistory(AppPanel.UPanelUWBApp, new object[] { AppsNode, uRL });
                                break;
                            }
                        }
                        // Cleared after the history write whether or not an AppStore node was
                        // found.
                        uAppStore1.URLNeedToShow = "";
                        break;
                    case "URDRIVE_WRITE_HISTORY_MUSICSTORE":
                        string sURL = ((object[])args)[0] as string;
                        TreeNode MusicStoreNode = null;
                        foreach (TreeNode FatherNode in _treeView.GetTreeView().Nodes)
                        {
                            MusicStoreNode = GetNodeByName("MusicStore", FatherNode);
                            if (MusicStoreNode != null)
                            {
                                // The third element makes this a three-element entry, which
                                // ReadHistory sends to the music store.
                                WriteHistory(AppPanel.UPanelTwmusic, new object[] { MusicStoreNode, sURL, "MUSIC" });
                                break;
                            }
                        }
                        break;
                    case "URDRIVE_CLEARHEADERTEXT":
                        // With "Initial", blnInitialStatus stays true only for the following focus
                        // call and is reset right after it; null args throws and is swallowed.
                        if (!String.IsNullOrEmpty(args.ToString()) && "Initial".Equals(args.ToString()))
                        {
                            blnInitialStatus = true;
                        }

                        FocusNodeByChildPanel(_treeView.GetTreeView().Nodes);
                        blnInitialStatus = false;
                        break;
                    case "URDRIVE_SEARCHMUSIC":
                        // Does nothing when no node is selected or the Music node is already
                        // selected; otherwise it refocuses the MyMusic node.
                        if (_treeView.GetTreeView().SelectedNode == null || _treeView.GetTreeView().SelectedNode.Name.Equals("Music")) return;
                        InitAppPanel = AppPanel.UPanelMusic;
                        FocusNodeByChildPanel(_treeView.GetTreeView().Nodes);
                        break;
                    case "URDRIVE_MUSICSTORE_ISAVAILABLE":
                        // On receipt, the first node named MusicStore anywhere in the tree is
                        // removed, then the first named MusicStoreDownloading; args is not read.
                        TreeNode[] nodeList = GetTreeView().Nodes.Find("MusicStore", true);
                        if (nodeList.Length > 0)
                        {
                            nodeList[0].Remove();
                        }
                        nodeList = GetTreeView().Nodes.Find("MusicStoreDownloading", true);
                        if (nodeList.Length > 0)
                        {
                            nodeList[0].Remove();
                        }
                        break;
                    default:
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Depth-first, pre-order search of the descendants of parNod, with parNod itself never
        /// compared; it returns the first node whose Name matches exactly, or null.
        /// </summary>
        private TreeNode GetNodeByName(string nodName, TreeNode parNod)
        {
            foreach (TreeNode node in parNod.Nodes)
            {
                if (node.Name.Equals(nodName))
                {
                    return node;
                }
                else
                {
                    TreeNode found = GetNodeByName(nodName, node);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }
        private static ThumbnailCreator thumbnailCreator = new ThumbnailCreator();
        /// <summary>
        /// Uses a new ThumbnailCreator on each call, not the static field; any exception yields
        /// null instead of a bitmap.
        /// </summary>
        public static Bitmap OnThumbnailCreate(string _filePath)
        {
            try
            {
                ThumbnailCreator tc = new ThumbnailCreator();
                return tc.GetThumbnail(_filePath);
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// The entry shape is chosen by length: 1 reselects the tree node, 2 replays an app-store
        /// URL, and 3 (with a "MUSIC" marker) replays a music-store URL. obj[0] is always cast to
        /// TreeNode, but only the one-element case uses it.
        /// </summary>
        public override void ReadHistory(object[] obj)
        {
            TreeNode node = (TreeNode)obj[0];
            UdTreeView tv = GetTreeView();
            if (tv != null)
            {
                if (obj.Length == 1)
                {
                    tv.SelectedNode = node;
                    tv.Focus();
                    tv.UpdateTreeView();
                }
                else if (obj.Length == 2)
                {
                    // URLNeedToShow is set before onReadLink so the store holds the URL while it
                    // loads.
                    uAppStore1.URLNeedToShow = (string)obj[1];
                    uAppStore1.onReadLink((string)obj[1]);
                }
                else if (obj.Length == 3)
                {
                    uMusicStore1.onReadLink((string)obj[1]);
                }
            }
        }

        /// <summary>
        /// Settings load first so the display mode is known. In Thumbnails mode the preset filters
        /// are shown and the music controller is set to preset filtering. The two controller Init
        /// calls run even if that block throws.
        /// </summary>
        protected override void InitListView(Messenger crossModuleMessenger)
        {
            try
            {
                LoadPanelSettings();
                if (GetListView().DisplayMode == WindowsFormsControlLibrary.UListViewDisplayMode.Thumbnails)
                {
                    UListView uListView = GetListView();
                    // The cast assumes _listViewType is still MusicListView at this point;
                    // otherwise the downloading controller is returned and the cast throws.
                    uListView.ShowMusicPresetFilters(true);
                    ((MusicListViewController)GetListViewController()).SetMusicFilterMode(MusicFilterMode.Preset);
                }
            }
            catch
            {
            }

            _listViewController.Init(crossModuleMessenger);
            _downloadingListViewController.Init(crossModuleMessenger);
        }

        /// <summary>
        /// Activation order: base activation, a toolbar broadcast of the music list's current mode,
        /// a tree refocus on InitAppPanel, then list focus, tree localization, header text, and
        /// history. Each guarded block fails independently.
        /// </summary>
        public override void Activate()
        {
            try
            {
                base.Activate();

                try
                {
                    // Reads _uListView directly, not GetListView, so the broadcast mode is always
                    // the music list's, even while the downloads list is showing.
                    switch (_uListView.DisplayMode)
                    {
                        case WindowsFormsControlLibrary.UListViewDisplayMode.Thumbnails:
                            GetAppLevelMessenger().NotifyColleagues("UListView_ChangeToThumbnailsView", new object());
                            break;
                        case WindowsFormsControlLibrary.UListViewDisplayMode.Detail:
                            GetAppLevelMessenger().NotifyColleagues("UListView_ChangeToDetailsView", new object());
                            break;
                        default:
                            break;
                    }
                    FocusNodeByChildPanel(GetTreeView().Nodes);
                }
                catch
                {
                }
                GetListView().FocusToListViewPanel();
            }
            catch
            {

            }

            GetTreeView().LocalizationText();




            // Runs outside the try blocks, so the header follows the selected node even if
            // activation failed.
            if (GetTreeView().SelectedNode != null)
                GetListView().HeaderText = GetTreeView().SelectedNode.Text;
            // The first Activate after OneTimeInit only clears IsTreeIniting. Later ones record
            // ordinary nodes as one-element history and store nodes through RecordHistory together
            // with their current URL.
            if (IsTreeIniting == false)
            {
                string nodeName = GetTreeView().SelectedNode.Name;
                if (nodeName != "AppStore" && nodeName != "MusicStore")
                {
                    WriteHistory(AppPanel.UPanelMusic, new object[] { GetTreeView().SelectedNode });
                }
                else
                {
                    if (nodeName.Equals("AppStore"))
                    {
                        RecordHistory(AppPanel.UPanelUWBApp);
                    }
                    else if (nodeName.Equals("MusicStore"))
                    {
                        RecordHistory(AppPanel.UPanelTwmusic);
                    }
                }
                // Store, Apps and Downloads nodes turn off subtitle view mode and import file for
                // the app.
                if (nodeName.Equals("MusicStore") || nodeName.Equals("AppStore") || nodeName.Equals("Apps") || nodeName.Equals("Downloads"))
                {
                    AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_SUBTITLE_VIEWMODE", new object[] { "disable" });
                    AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_SUBTITLE_IMPORT_FILE", new object[] { "disable" });
                }
            }
            else
                IsTreeIniting = false;
        }
        /// <summary>
        /// Recursive depth-first search for the first node whose TreeNodeData.ChildPanel pairs with
        /// InitAppPanel: UPanelMusic with MyMusic, UPanelUWBApp with AppStore, UPanelTwmusic with
        /// MusicStore, and UPanelDownloading with Downloads. A match selects the node itself if
        /// tag.SelectedNode is set, else its first child, else the node, then activates that child
        /// panel.
        /// </summary>
        private void FocusNodeByChildPanel(TreeNodeCollection nodList)
        {
            TreeNode tmpNode = null;
            foreach (TreeNode node in nodList)
            {
                // tmpNode ends the loop at this level once a node here has matched.
                if (tmpNode != null)
                    break;

                TreeNodeData tag = node.Tag as TreeNodeData;
                if (tag != null)
                {
                    bool isNeedActivePanel = false;
                    // This branch differs from the others: the panel is activated only when a
                    // selection was made, and the MP3 player is always notified. In this branch
                    // InitAppPanel is UPanelMusic, so the first child is selected whenever there
                    // are children.
                    if (InitAppPanel == AppPanel.UPanelMusic && tag.ChildPanel == "MyMusic")
                    {
                        tmpNode = node;
                        GetTreeView().Focus();
                        if (tag.SelectedNode)
                        {
                            GetTreeView().SelectedNode = node;
                            isNeedActivePanel = true;

                        }
                        else if (node.Nodes.Count > 0)
                        {
                            //点击home发的消息handle时，如果tree控件没有选中任何节点，所以会出个libray文件夹，这个时候就把treeview的第一个节点激活
                            if (GetTreeView().SelectedNode == null || this.blnInitialStatus || this.InitAppPanel == AppPanel.UPanelMusic)
                            {
                                GetTreeView().SelectedNode = node.Nodes[0];
                                isNeedActivePanel = true;
                            }
                        }
                        else
                        {
                            GetTreeView().SelectedNode = node;
                            isNeedActivePanel = true;
                        }
                        if (isNeedActivePanel)
                            ActivateChildPanel(tag.ChildPanel);
                        GetAppLevelMessenger().NotifyColleagues("URDRIVE_MP3PLAYER_NOTIFYMP3PLAYER_TREENODETYPE", new object());

                        break;
                    }
                    else if (InitAppPanel == AppPanel.UPanelUWBApp && tag.ChildPanel == "AppStore")
                    {
                        // Creates the apps folder before the app store shows, if it is missing.
                        PrepareAppsFolder();
                        tmpNode = node;
                        GetTreeView().Focus();
                        if (tag.SelectedNode)
                        {
                            GetTreeView().SelectedNode = node;
                        }
                        else if (node.Nodes.Count > 0)
                        {
                            GetTreeView().SelectedNode = node.Nodes[0];
                        }
                        else
                        {
                            GetTreeView().SelectedNode = node;
                        }
                        ActivateChildPanel(tag.ChildPanel);
                        break;
                    }
                    else if (InitAppPanel == AppPanel.UPanelTwmusic && tag.ChildPanel == "MusicStore")
                    {
                        tmpNode = node;
                        GetTreeView().Focus();
                        if (tag.SelectedNode)
                        {
                            GetTreeView().SelectedNode = node;
                        }
                        else if (node.Nodes.Count > 0)
                        {
                            GetTreeView().SelectedNode = node.Nodes[0];
                        }
                        else
                        {
                            GetTreeView().SelectedNode = node;
                        }
                        ActivateChildPanel(tag.ChildPanel);
                        break;
                    }
                    else if (InitAppPanel == AppPanel.UPanelDownloading && tag.ChildPanel == "Downloads")
                    {
                        tmpNode = node;
                        GetTreeView().Focus();
                        if (tag.SelectedNode)
                        {
                            GetTreeView().SelectedNode = node;
                        }
                        else if (node.Nodes.Count > 0)
                        {
                            GetTreeView().SelectedNode = node.Nodes[0];
                        }
                        else
                        {
                            GetTreeView().SelectedNode = node;
                        }
                        ActivateChildPanel(tag.ChildPanel);
                        break;
                    }
                }
                if (tmpNode != null)
                    break;

                // Descends into child nodes only after this node failed to match.
                if (node.Nodes.Count > 0)
                {
                    FocusNodeByChildPanel(node.Nodes);
                }
            }
        }

        /// <summary>
        /// Only a missing folder triggers both creation and the folder lock; when the folder
        /// already exists, neither step runs.
        /// </summary>
        private void PrepareAppsFolder()
        {
            if (!Directory.Exists(Constants.strurDriveMyAppsFullPath))
            {
                Directory.CreateDirectory(Constants.strurDriveMyAppsFullPath);
                AppCommon.LockurDriveSystemFolders(AppPanel.UPanelUWBAppLay);
            }
        }

        private void RecordHistory(AppPanel appanel)
        {
            switch (appanel)
            {
                case AppPanel.UPanelUWBApp:
                    String url = uAppStore1.UAppStoreGetCurrentURL();
                    {
                        if (url.StartsWith("http") && !"about:blank".Equals(url))
                        {
                            WriteHistory(AppPanel.UPanelUWBApp, new object[] { GetTreeView().SelectedNode, uAppStore1.UAppStoreGetCurrentURL() });
                        }
                    }
                    break;
                case AppPanel.UPanelTwmusic:
                    String murl = uMusicStore1.UMusicStoreGetCurrentURL();
                    if (murl.StartsWith("http") && !"about:blank".Equals(murl))
                    {
                        WriteHistory(AppPanel.UPanelTwmusic, new object[] { GetTreeView().SelectedNode, murl, "MUSIC" });
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Marks history as written. Nodes other than roots and stores are written as one-element
        /// entries. The child panel is then chosen from the node's TreeNodeData or PlayListItem
        /// tag.
        /// </summary>
        protected override void OnTreeViewAfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNodeData tag = e.Node.Tag as TreeNodeData;
            TreeNode curNode = e.Node;
            this.HasHistoryBeenWritten = true;
            // Root nodes and the two store nodes write no node-only history here. Store visits are
            // recorded with their URL through RecordHistory.
            if (curNode.Level != 0 && curNode.Name != "AppStore" && curNode.Name != "MusicStore")
            {
                WriteHistory(_appPanel, new object[] { curNode });
            }

            if (tag != null)
            {
                // Shows a placeholder message and returns before the header update, so the list
                // headers keep their previous text.
                if (tag.ChildPanel == "PurchasedApp")
                {
                    AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_SUBTITLE_VIEWMODE", new object[] { "disable" });
                    AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_SUBTITLE_IMPORT_FILE", new object[] { "disable" });
                    UrDriveCommon.ShowInformation("Coming soon...", "");
                    return;
                }
                else if (tag.ChildPanel == "Apps" || tag.ChildPanel == "Downloads")
                {
                    // PreActivateChildPanel sets the downloading flag before the base class loads
                    // the list, and ActivateChildPanel then swaps the view in.
                    PreActivateChildPanel(tag.ChildPanel);
                    base.OnTreeViewAfterSelect(sender, e);
                    ActivateChildPanel(tag.ChildPanel);

                }
                else if (tag.ChildPanel != "AppStore")
                {
                    // Activating first sets _listViewType, so the base load goes through the
                    // matching list and controller.
                    ActivateChildPanel(tag.ChildPanel);
                    base.OnTreeViewAfterSelect(sender, e);

                }
                else
                {
                    // AppStore skips the base handler, so no list is loaded for it.
                    ActivateChildPanel(tag.ChildPanel);
                }

            }
            else
            {
                // A PlayListItem node notifies the player and reloads the music view source
                // through ActivateChildPanel; any untagged node also re-enables subtitle view mode
                // before the base load.
                PlayListItem playListItem = e.Node.Tag as PlayListItem;
                if (playListItem != null)
                {
                    GetAppLevelMessenger().NotifyColleagues("URDRIVE_MP3PLAYER_NOTIFYMP3PLAYER_TREENODETYPE", playListItem);
                    ActivateChildPanel("MyMusic", true);
                }
                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_SUBTITLE_VIEWMODE", new object[] { "enable" });
                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_SUBTITLE_IMPORT_FILE", new object[] { "disable" });
                base.OnTreeViewAfterSelect(sender, e);
            }

            // Both lists get the header, so whichever is shown next is already labelled.
            _uListView.HeaderText = e.Node.Text;
            uDownloadListView.HeaderText = e.Node.Text;


        }

        /// <summary>
        /// Only Downloads and Apps are affected: Downloads sets the flag to true and Apps sets it
        /// to false.
        /// </summary>
        private void PreActivateChildPanel(String childPanel, bool bLoadPlayList = false)
        {
            if (childPanel == "Downloads" || childPanel == "Apps")
            {
                uDownloadListView.IsDownloadingListView = (childPanel == "Downloads") ? true : false;
            }
        }

        /// <summary>
        /// Switches the right-hand area to one view. The timer is disabled on entry, and only the
        /// Downloads branch starts it again.
        /// </summary>
        private void ActivateChildPanel(String childPanel, bool bLoadPlayList = false)
        {

            _timer.Enabled = false;
            // Store branch: both lists are hidden and the header panel that hosts both stores is
            // shown, with exactly one store visible and docked to fill it.
            if (childPanel == "AppStore" || childPanel == "MusicStore" || childPanel == "MusicStoreDownloading")
            {
                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_SUBTITLE_VIEWMODE", new object[] { "disable" });
                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_SUBTITLE_IMPORT_FILE", new object[] { "disable" });

                _uListView.Visible = false;
                _uListView.Enabled = false;

                uDownloadListView.Visible = false;
                uDownloadListView.Enabled = false;

                uHeaderPanelMyMusic.Visible = true;
                uHeaderPanelMyMusic.Enabled = true;

                if (childPanel == "AppStore")
                {
                    // History for the current app-store URL is recorded before the store is
                    // focused, the connection is checked, and the store is shown.
                    RecordHistory(AppPanel.UPanelUWBApp);
                    //App Store Panel
                    uMusicStore1.Visible = false;
                    uAppStore1.Focus();
                    uAppStore1.CheckInternetConnectionWhenActiving();
                    uAppStore1.Visible = true;
                    uAppStore1.Dock = DockStyle.Fill;
                    GetAppLevelMessenger().NotifyColleagues("URDRIVE_CHANGEWATERMARKEDTEXT", AppPanel.UPanelUWBApp);
                }
                else
                {
                    RecordHistory(AppPanel.UPanelTwmusic);
                    //Music Store Panel
                    uAppStore1.Visible = false;
                    uMusicStore1.Focus();
                    uMusicStore1.Visible = true;
                    uMusicStore1.Dock = DockStyle.Fill;
                    GetAppLevelMessenger().NotifyColleagues("URDRIVE_CHANGEWATERMARKEDTEXT", AppPanel.UPanelTwmusic);
                }
            }
            else if (childPanel == "MusicStore")
            {
                RecordHistory(AppPanel.UPanelTwmusic);

                uHeaderPanelMyMusic.Visible = false;
                uHeaderPanelMyMusic.Enabled = false;

                uDownloadListView.Visible = false;
                uDownloadListView.Enabled = false;

                _uListView.Focus();
                _uListView.Visible = true;
                _uListView.Enabled = true;
            }
            else if (childPanel == "Downloads" || childPanel == "Apps")
            {
                // Subtitle view mode and import file are turned off, and _listViewType is switched
                // so the downloading controller drives the visible list.
                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_SUBTITLE_VIEWMODE", new object[] { "disable" });
                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_SUBTITLE_IMPORT_FILE", new object[] { "disable" });
                PrepareAppsFolder();
                _listViewType = ListViewType.DownloadingListView;

                uMusicStore1.Visible = false;
                uAppStore1.Visible = false;

                _uListView.Visible = false;
                _uListView.Enabled = false;

                uHeaderPanelMyMusic.Visible = false;
                uHeaderPanelMyMusic.Enabled = false;

                uDownloadListView.Focus();
                uDownloadListView.Visible = true;
                uDownloadListView.Enabled = true;
                // Downloads polls its progress every second through the timer; Apps stops the
                // polling and shows apps instead.
                if (childPanel == "Downloads")
                {
                    uDownloadListView.IsDownloadingListView = true;
                    _timer.Start();
                }
                else
                {
                    _timer.Stop();
                    uDownloadListView.IsDownloadingListView = false;
                }
                GetAppLevelMessenger().NotifyColleagues("URDRIVE_CHANGEWATERMARKEDTEXT", AppPanel.UPanelMusic);
            }
            else  //mymusic
            {
                // Any other child panel name is treated as My Music and re-enables both subtitle
                // features.
                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_SUBTITLE_VIEWMODE", new object[] { "enable" });
                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_SUBTITLE_IMPORT_FILE", new object[] { "enable" });
                _listViewType = ListViewType.MusicListView;
                // _listViewType was set just above, so GetListViewController returns the music
                // controller when the source is reinitialized.
                if (bLoadPlayList)
                {
                    GetListViewController().ReinitViewSource();
                }

                //My Music Panel
                uMusicStore1.Visible = false;
                uAppStore1.Visible = false;
                uDownloadListView.Visible = false;
                uDownloadListView.Enabled = false;

                uHeaderPanelMyMusic.Visible = false;
                uHeaderPanelMyMusic.Enabled = false;

                _uListView.Focus();
                _uListView.Visible = true;
                _uListView.Enabled = true;
                GetAppLevelMessenger().NotifyColleagues("URDRIVE_CHANGEWATERMARKEDTEXT", AppPanel.UPanelMusic);
            }
        }

        public override string GetName()
        {
            return LocalizationWrapper.GetLocalizationText("PANEL_MUSIC_PLAYER");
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
        /// Category items, such as an album or all music, switch to normal filtering and load their
        /// contents. For a song whose file is missing while a playlist node is selected, the user
        /// is asked whether to remove it from the playlist. The song is then sent to the player
        /// whether or not the file exists.
        /// </summary>
        protected void HandleListViewItemDoubleClickOrContextMenuOpen(ViewItemBase viewItemBase)
        {
            try
            {
                ListViewViewItem listViewViewItem = viewItemBase as ListViewViewItem;

                if (listViewViewItem.DataItem is MusicCategoryDataItem) //专辑 全部音乐
                {
                    ((MusicListViewController)GetListViewController()).SetMusicFilterMode(MusicFilterMode.Normal);
                    GetListViewController().StartBulkInitListView(listViewViewItem.DataItem);
                }
                else
                {
                    //在资源管理器中把歌曲文件删除之后，如果在application中播这首歌，则会报找不到文件的系统错误。
                    if (GetTreeView().SelectedNode.Tag != null && !File.Exists(listViewViewItem.GetFullName()))
                    {
                        PlayListItem playListItem = GetTreeView().SelectedNode.Tag as PlayListItem;
                        if (playListItem != null)
                        {
                            DialogResult result = DialogResultHelper.SysQuestion(LocalizationWrapper.GetLocalizationText("PRM_URDRIVE_MP3NOTEXISTS"));
                            if (result == DialogResult.Yes)
                            {
                                try
                                {
                                    MusicItem musicItem = new MusicItem();
                                    musicItem.MusicName = Path.GetFileName(listViewViewItem.GetFullName());
                                    // Upper-cases the path and strips the upper-cased music root.
                                    // For example, root "D:\Music" and file "D:\Music\Pop\a.mp3"
                                    // give "\POP\A.MP3".
                                    musicItem.FullPath = listViewViewItem.GetFullName().ToUpper().Replace(Constants.strurDriveMyMusicFullPath.ToUpper(), "").Trim();
                                    if (PlayListManager.GetInstance().DeleteMusicFromPlayList(playListItem, musicItem))
                                    {
                                        ((MusicListViewController)_listViewController).RemoveItem(listViewViewItem.DataItem);
                                    }

                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    // Player input is built from the full path plus the title, artist, album and
                    // time columns of the list item.
                    IMp3PlayerInput input = new Mp3PlayerInput(listViewViewItem.GetFullName(),
                        listViewViewItem.GetProperty((int)ViewItemColumnKey.Str_Title), listViewViewItem.GetProperty((int)ViewItemColumnKey.Artist), listViewViewItem.GetProperty((int)ViewItemColumnKey.Str_Album), listViewViewItem.GetProperty((int)ViewItemColumnKey.Str_Time));
                    MusicPlaybackManager.GetInstance().VisiblePlaylistPlayed(listViewViewItem.GetFullName());
                    GetAppLevelMessenger().NotifyColleagues("URDRIVE_NOTIFY_MP3PLAYER", input);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region AppStore
        public void UrDrive_RefreshAppStorePage(object args)
        {
            try
            {
                uAppStore1.UrDrive_RefreshAppStorePage(args);
            }
            catch
            {
            }
        }
        #endregion

        #region MusicStore
        public void UrDrive_RefreshMusicStore(object args)
        {
            try
            {
                uMusicStore1.UrDrive_RefreshMusicStore(args);
            }
            catch
            {
            }
        }
        #endregion

        #region refresh Page
        /// <summary>
        /// UPanelTwmusic reloads the music store; every other value of _initAppPanel, None
        /// included, reloads the app store.
        /// </summary>
        public void RefreshPage(string strURL, bool isFromRefresh = false)
        {
            if (_initAppPanel == AppPanel.UPanelTwmusic)
            {
                uMusicStore1.RefreshCurrentPage(strURL, isFromRefresh);
            }
            else
            {
                uAppStore1.RefreshCurrentPage(strURL, isFromRefresh);
            }
        }
        #endregion

        /// <summary>
        /// Stops itself whenever the visible list is not in downloading mode. Example: first tick
        /// with count 2 sets the flag; next tick with count 0 stops the timer, navigates to Apps
        /// and clears the flag. A first tick with count 0 stops the timer without navigating.
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            if (GetListView().IsDownloadingListView == true)
            {
                if (_downloadingListViewController != null)
                {
                    DownloadingController _controller = _downloadingListViewController as DownloadingController;
                    _controller.UpdateListView();
                    if (_controller.GetViewSource().Count() <= 0)
                    {
                        _timer.Stop();
                        if (IsNeedNavigationToApps == true)
                        {
                            NavigationToApps();
                            IsNeedNavigationToApps = false;
                        }
                    }
                    else
                    {
                        IsNeedNavigationToApps = true;
                    }
                }
            }
            else
            {
                _timer.Stop();
            }
        }
        private void uAppStore1_DownloadedFalshEventHandler(object sender, EventArgs e)
        {
            NavigationToApps();
        }

        /// <summary>
        /// Takes the first node named Apps anywhere in the tree whose ChildPanel is also Apps. It
        /// clears the visible list and selects that node, which raises AfterSelect and activates
        /// the Apps view.
        /// </summary>
        private void NavigationToApps()
        {
            TreeNode[] nodeList = GetTreeView().Nodes.Find("Apps", true);
            TreeNodeData tag = null;
            foreach (TreeNode targetNode in nodeList)
            {
                tag = targetNode.Tag as TreeNodeData;
                if (tag != null)
                {
                    if (tag.ChildPanel == "Apps")
                    {
                        GetListView().Clear(true);
                        _uListView.IsDownloadingListView = false;
                        GetTreeView().SelectedNode = targetNode;
                        break;
                    }
                }
            }
        }

        #region Drawing
        /// <summary>
        /// Child layout is redone after the base resize, so the manager sees the new size.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            try
            {
                base.OnSizeChanged(e);
                GetPanelUIManager().AdjustChildControls();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws the bottom band after base painting, and returns focus to the app store whenever
        /// it is visible.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                base.OnPaint(pe);
                GetPanelUIManager().DrawBottomHorizontalBand(pe.Graphics);
                if (uAppStore1.Visible)
                {
                    uAppStore1.GetFocuses();
                }
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Any stored value other than Detail or Thumbnails falls back to Detail; only the music
        /// list is set, not the downloads list.
        /// </summary>
        public override void LoadPanelSettings()
        {
            try
            {
                base.LoadPanelSettings();
                int displayMode = AppCommon.DataPool.AppConfigData.MyMusicListViewDisplayMode;
                if (displayMode != (int)UListViewDisplayMode.Detail && displayMode != (int)UListViewDisplayMode.Thumbnails)
                {
                    displayMode = (int)UListViewDisplayMode.Detail;
                }
                _uListView.DisplayMode = (UListViewDisplayMode)displayMode;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves the music list's mode even while the downloads list is the one showing.
        /// </summary>
        public override void SavePanelSettings()
        {
            try
            {
                base.SavePanelSettings();
                AppCommon.DataPool.AppConfigData.MyMusicListViewDisplayMode = (int)_uListView.DisplayMode;
            }
            catch
            {
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Designer-created controls; the constructor, ActivateChildPanel and the UI manager depend
        /// on these fields.
        /// </summary>
        private urDrive.WindowsFormsControlLibrary.UTreeView _treeView;
        private urDrive.WindowsFormsControlLibrary.UdSplitter splitter1;
        private UListView _uListView;
        private UHeaderPanelOneBrush uHeaderPanelMyMusic;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the timer, so disposing it also disposes _timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private UAppStore uAppStore1;
        private UMusicStore uMusicStore1;
        private UListView uDownloadListView;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitter1 = new urDrive.WindowsFormsControlLibrary.UdSplitter();
            this.uHeaderPanelMyMusic = new urDrive.WindowsFormsControlLibrary.UHeaderPanelOneBrush();
            this.uAppStore1 = new Components.UAppStore();
            this.uMusicStore1 = new Components.UMusicStore();
            this._uListView = new urDrive.WindowsFormsControlLibrary.UListView();
            this._treeView = new urDrive.WindowsFormsControlLibrary.UTreeView();
            this.uDownloadListView = new urDrive.WindowsFormsControlLibrary.UListView();
            this._timer = new System.Windows.Forms.Timer(this.components);
            this.uHeaderPanelMyMusic.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.Gray;
            this.splitter1.Location = new System.Drawing.Point(137, 0);
            this.splitter1.MaximumSize = new System.Drawing.Size(1800, 0);
            this.splitter1.MinSize = 1;
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 415);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // uHeaderPanelMyMusic
            // 
            this.uHeaderPanelMyMusic.BackColor = System.Drawing.Color.Transparent;
            this.uHeaderPanelMyMusic.Controls.Add(this.uAppStore1);
            this.uHeaderPanelMyMusic.Controls.Add(this.uMusicStore1);
            this.uHeaderPanelMyMusic.Dock = System.Windows.Forms.DockStyle.Top;
            this.uHeaderPanelMyMusic.HeaderHeigh = 36;
            this.uHeaderPanelMyMusic.HeaderText = "Header";
            this.uHeaderPanelMyMusic.HeadTextStartX = 20;
            this.uHeaderPanelMyMusic.Location = new System.Drawing.Point(138, 0);
            this.uHeaderPanelMyMusic.Name = "uHeaderPanelMyMusic";
            this.uHeaderPanelMyMusic.Size = new System.Drawing.Size(657, 415);
            this.uHeaderPanelMyMusic.TabIndex = 3;
            // 
            // uAppStore1
            // 
            this.uAppStore1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uAppStore1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.uAppStore1.LastUrl = null;
            this.uAppStore1.loadUrlOnetime = false;
            this.uAppStore1.Location = new System.Drawing.Point(0, 0);
            this.uAppStore1.Name = "uAppStore1";
            this.uAppStore1.Size = new System.Drawing.Size(657, 415);
            this.uAppStore1.TabIndex = 0;
            // 
            // uMusicStore1
            // 
            this.uMusicStore1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uMusicStore1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.uMusicStore1.loadUrlOnetime = false;
            this.uMusicStore1.Location = new System.Drawing.Point(0, 0);
            this.uMusicStore1.Name = "uMusicStore1";
            this.uMusicStore1.Size = new System.Drawing.Size(657, 415);
            this.uMusicStore1.TabIndex = 0;
            // 
            // _uListView
            // 
            this._uListView.AllowDropIntoListViewPanel = true;
            this._uListView.AllowedDisplayMode = urDrive.WindowsFormsControlLibrary.UListViewDisplayMode.All;
            this._uListView.AlwaysHideVScrollBar = false;
            this._uListView.BackColor = System.Drawing.Color.Transparent;
            this._uListView.DisplayMode = urDrive.WindowsFormsControlLibrary.UListViewDisplayMode.Detail;
            this._uListView.Dock = System.Windows.Forms.DockStyle.Top;
            this._uListView.EnableContextMenu = true;
            this._uListView.EnableToolTip = true;
            this._uListView.ExtraLogicalHeight = 0;
            this._uListView.Font = new System.Drawing.Font("Arial", 10F);
            this._uListView.HeaderText = "Header";
            this._uListView.IsAppsListView = false;
            this._uListView.IsDownloadingListView = true;
            this._uListView.Location = new System.Drawing.Point(138, 830);
            this._uListView.MinimumSize = new System.Drawing.Size(100, 185);
            this._uListView.Name = "_uListView";
            this._uListView.PreferredThumbnailsViewImageHeight = -1;
            this._uListView.PreferredThumbnailsViewImageWidth = -1;
            this._uListView.ShowAdditionalBordersAndOutlines = true;
            this._uListView.ShowHeader = true;
            this._uListView.Size = new System.Drawing.Size(657, 415);
            this._uListView.SmoothScrollFactor = 31;
            this._uListView.TabIndex = 2;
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
            this._uListView.ThumbnailViewItemDisplayStyle = urDrive.WindowsFormsControlLibrary.ThumbnailViewItemStyle.Simple;
            this._uListView.ViewItemComparer = null;
            this._uListView.ViewSource = null;
            // 
            // _treeView
            // 
            this._treeView.BackColor = System.Drawing.Color.Transparent;
            this._treeView.CurrentAppPanel = urDrive.Utility.AppPanel.UPanelMusic;
            this._treeView.Dock = System.Windows.Forms.DockStyle.Left;
            this._treeView.Font = new System.Drawing.Font("Arial", 10F);
            this._treeView.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._treeView.Location = new System.Drawing.Point(0, 0);
            this._treeView.Margin = new System.Windows.Forms.Padding(0);
            this._treeView.MaximumSize = new System.Drawing.Size(540, 0);
            this._treeView.MinimumSize = new System.Drawing.Size(137, 185);
            this._treeView.Name = "_treeView";
            this._treeView.Size = new System.Drawing.Size(137, 415);
            this._treeView.TabIndex = 0;
            // 
            // uDownloadListView
            // 
            this.uDownloadListView.AllowDropIntoListViewPanel = true;
            this.uDownloadListView.AllowedDisplayMode = urDrive.WindowsFormsControlLibrary.UListViewDisplayMode.All;
            this.uDownloadListView.AlwaysHideVScrollBar = false;
            this.uDownloadListView.BackColor = System.Drawing.Color.Transparent;
            this.uDownloadListView.DisplayMode = urDrive.WindowsFormsControlLibrary.UListViewDisplayMode.Detail;
            this.uDownloadListView.Dock = System.Windows.Forms.DockStyle.Top;
            this.uDownloadListView.EnableContextMenu = true;
            this.uDownloadListView.EnableToolTip = true;
            this.uDownloadListView.ExtraLogicalHeight = 0;
            this.uDownloadListView.Font = new System.Drawing.Font("Arial", 10F);
            this.uDownloadListView.HeaderText = "Header";
            this.uDownloadListView.IsAppsListView = false;
            this.uDownloadListView.IsDownloadingListView = true;
            this.uDownloadListView.Location = new System.Drawing.Point(138, 415);
            this.uDownloadListView.MinimumSize = new System.Drawing.Size(100, 185);
            this.uDownloadListView.Name = "uDownloadListView";
            this.uDownloadListView.PreferredThumbnailsViewImageHeight = -1;
            this.uDownloadListView.PreferredThumbnailsViewImageWidth = -1;
            this.uDownloadListView.ShowAdditionalBordersAndOutlines = true;
            this.uDownloadListView.ShowHeader = true;
            this.uDownloadListView.Size = new System.Drawing.Size(657, 415);
            this.uDownloadListView.SmoothScrollFactor = 31;
            this.uDownloadListView.TabIndex = 3;
            this.uDownloadListView.ThreeDViewItems = false;
            this.uDownloadListView.ThumbnailsViewImageHeight = 100;
            this.uDownloadListView.ThumbnailsViewImageWidth = 100;
            this.uDownloadListView.ThumbnailsViewItemBottomPadding = 6;
            this.uDownloadListView.ThumbnailsViewItemHeight = 160;
            this.uDownloadListView.ThumbnailsViewItemHSpace = 0;
            this.uDownloadListView.ThumbnailsViewItemImageTopPadding = 15;
            this.uDownloadListView.ThumbnailsViewItemSidePadding = 6;
            this.uDownloadListView.ThumbnailsViewItemTopPadding = 6;
            this.uDownloadListView.ThumbnailsViewItemVSpace = 0;
            this.uDownloadListView.ThumbnailsViewItemWidth = 140;
            this.uDownloadListView.ThumbnailViewItemDisplayStyle = urDrive.WindowsFormsControlLibrary.ThumbnailViewItemStyle.Simple;
            this.uDownloadListView.ViewItemComparer = null;
            this.uDownloadListView.ViewSource = null;
            // 
            // _timer
            // 
            this._timer.Interval = 1000;
            this._timer.Tick += new System.EventHandler(this._timer_Tick);
            // 
            // UPanelMusic
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._uListView);
            this.Controls.Add(this.uDownloadListView);
            this.Controls.Add(this.uHeaderPanelMyMusic);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this._treeView);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UPanelMusic";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.Size = new System.Drawing.Size(800, 415);
            this.uHeaderPanelMyMusic.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }

}
