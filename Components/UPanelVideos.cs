/*
 * Shows a video folder tree beside a list view and an embedded video player, with only one of the
 * list or the player visible at a time depending on the selected tree node. A tree selection sets
 * the VideoListViewController's file and folder flags and tracking app, then sends
 * "treeViewSelectionChanged" on the intra-panel messenger. Double-clicking a list item, or opening
 * its context menu, either moves the tree to the matching folder under the "VideoCollections" node
 * or passes the file to PlayVideo, which opens it through the shell. App-level messages request
 * playback by path or pause the embedded player when MP3 playback starts. The list display mode is
 * read from and written to the app config data, and most handlers use empty catch blocks, so a
 * failure just ends that handler.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using urDrive.Business;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
    public class UPanelVideos : UPanelFileBrowserBase
    {
        /// <summary>
        /// Created in the constructor as a VideoListViewController; OnTreeViewAfterSelect casts it
        /// back to that type to set ShowFolder, ShowFiles and TrackingApp.
        /// </summary>
        ListViewControllerBase _listViewController;
        protected PanelUIManager _panelUIManager;

        #region Methods

        #region Override
        protected override ListViewControllerBase GetListViewController()
        {
            return _listViewController;
        }
        /// <summary>
        /// Built lazily on the first call from OnSizeChanged or OnPaint, wrapping the splitter,
        /// list view and player. If construction throws, null is returned and the caller's own
        /// catch ends that resize or paint step.
        /// </summary>
        protected PanelUIManager GetPanelUIManager()
        {
            try
            {
                if (_panelUIManager == null)
                {
                    _panelUIManager = new MyVideosPanelUIManager(this, _splitter, _uListView,udVideoPlayer1);
                }
            }
            catch
            {

            }
            return _panelUIManager;
        }

        /// <summary>
        /// args is the video path for the play message and a ListViewViewItem for the context-menu
        /// message. The context-menu case reuses the double-click logic, and messages not handled
        /// here fall through to the base class.
        /// </summary>
        public override void OnMessageNotification(string message, object args)
        {
            try
            {
                ListViewViewItem item;
                switch (message)
                {
                    case "URDRIVE_MYVIDEOS_PLAYVIDEO":
                        this.PlayVideo(args.ToString());
                        break;
                    case "ListViewItemContextMenuOpened":
                        item = args as ListViewViewItem;
                        this.HandleListViewItemDoubleClickOrContextMenuOpen(item);
                        break;
                    case "URDRIVE_MP3PALYER_PLAYINGMP3":
                        this.udVideoPlayer1.PauseVideo();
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
        #endregion

        #region Public Methods
        /// <summary>
        /// InitializeComponent must run first, because GetTreeView and the handler hookups read the
        /// designer-created controls. The controller is named with the localized GetName text. On
        /// the intra-panel messenger, only context-menu openings are registered here.
        /// </summary>
        public UPanelVideos()
        {
            InitializeComponent();
            this.GetTreeView().AfterSelect += new TreeViewEventHandler(this.OnTreeViewAfterSelect);
            this.GetTreeView().BeforeExpand += new TreeViewCancelEventHandler(this.UPanelVideos_BeforeExpand);
            this.GetTreeView().AfterTreeNodeEdited += new System.EventHandler(this.UPanelVideos_AfterTreeNodeEdited);
            this.udVideoPlayer1.AfterClickedCloseVideoEventHandler += new System.EventHandler(this.udVideoPlayer1_AfterClickedCloseVideoEventHandler);
            this._appPanel = Utility.AppPanel.MyVideos;
            this._listViewController = new VideoListViewController(this.GetName(), this._uListView, this.GetIntraPanelMessenger());
            this.Margin = new Padding(3, 0, 3, 0);
            this.Load += new EventHandler(this.UPanelVideos_Load);
            try
            {
                if (this.GetIntraPanelMessenger() != null)
                {
                    this.GetIntraPanelMessenger().Register(this,
                         new string[] { "ListViewItemContextMenuOpened" });
                } 
            }
            catch
            {


            }
           
        }

        /// <summary>
        /// The tree's file watcher starts on Load rather than in the constructor, so it runs only
        /// once the control is actually loaded.
        /// </summary>
        void UPanelVideos_Load(object sender, EventArgs e)
        {
            this.GetTreeView().StartFileWatcher();
        }
   
      
        /// <summary>
        /// A node's Tag holds a single object, so at most one of the two casts succeeds. Children
        /// are cleared and rebuilt from disk on every expansion, so an expanded folder reflects its
        /// current contents rather than a cached list.
        /// </summary>
        void UPanelVideos_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            DirectoryInfo dirInfo = e.Node.Tag as DirectoryInfo;
            TreeNodeData tdndata = e.Node.Tag as TreeNodeData;
            if (dirInfo != null || (tdndata != null && tdndata.NodName == "VideoCollections"))
            {
                string dirName = string.Empty;
                if (dirInfo != null)
                {
                    dirName = dirInfo.FullName;
                }

                if (tdndata != null)
                {
                    dirName = tdndata.GetFullPath();
                }
                this.Focus(); 
                e.Node.Nodes.Clear();
                this.RecursiveInitTreeView(dirName, e.Node); 
            }
        }

        /// <summary>
        /// Closing the player stops playback and goes back to the list through the "Videos" branch
        /// of ActiveChildPanel.
        /// </summary>
        void udVideoPlayer1_AfterClickedCloseVideoEventHandler(object sender, EventArgs e)
        {
            this.udVideoPlayer1.StopVideo(); 
            this.ActiveChildPanel("Videos");
        }

        /// <summary>
        /// Keeps the list header in step with a renamed tree node.
        /// </summary>
        void UPanelVideos_AfterTreeNodeEdited(object sender, EventArgs e)
        {
            if (this.GetTreeView().SelectedNode != null) 
                this.GetListView().HeaderText = this.GetTreeView().SelectedNode.Text; 
        }
       

        #region ActiveChild
        /// <summary>
        /// The three list-type names show the list view and send "enable" for subtitle view mode.
        /// Any other string shows the player and sends "disable". For example, "Videos" hides
        /// udVideoPlayer1, while "Player" would hide _uListView.
        /// </summary>
        private void ActiveChildPanel(string panel)
        {
            if (panel == "Videos" || panel == "VideoCollections" || panel == "AllMyVideosCollections")
            {
                this._uListView.Focus(); 
                this.udVideoPlayer1.Visible = false;
                this._uListView.Visible = true;
                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_SUBTITLE_VIEWMODE", new object[] { "enable" });

            }
            else
            {
                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_SUBTITLE_VIEWMODE", new object[] { "disable" });
                this.udVideoPlayer1.Focus();
                this._uListView.Visible = false;

                this.udVideoPlayer1.Visible = true; 
            }
        }
        #endregion
        #region common
        /// <summary>
        /// The localized text is also the name given to the list view controller in the
        /// constructor.
        /// </summary>
        public override string GetName()
        {
          return  LocalizationWrapper.GetLocalizationText("PANEL_VIDEO_PLAYER");
        }
        protected override UdTreeView GetTreeView()
        {
            return this._uTreeView.GetTreeView();
        }
        protected override UListView GetListView()
        {
            return this._uListView;
        }

        protected override string GetInitialDirectory()
        {
           return Constants.strurDriveMyVideosFullPath; 
        }
        /// <summary>
        /// The base initialization runs first, then the tree is initialized. IsTreeIniting is then
        /// set so that the next Activate skips writing a history entry for the initial selection.
        /// </summary>
        public override void OneTimeInit(Messenger appLevelMessenger)
        {
            base.OneTimeInit(appLevelMessenger);

            // Subscribes, once, to play-video requests and to notices that music has started
            // playing.
            if (UAppPanelBase.GetAppLevelMessenger() != null)
            {

                UAppPanelBase.GetAppLevelMessenger().Register(this, 
                    new string[] { "URDRIVE_MYVIDEOS_PLAYVIDEO","URDRIVE_MP3PALYER_PLAYINGMP3" });
            }
            this.GetTreeView().Init(appLevelMessenger);
            this.IsTreeIniting = true;
        }

        /// <summary>
        /// Settings load before the controller's Init, so the list's display mode is already set
        /// when the controller starts filling it.
        /// </summary>
        protected override void InitListView(Messenger appLevelMessenger)
        {
            LoadPanelSettings();
            this._listViewController.Init(appLevelMessenger);
        }

        /// <summary>
        /// The current display mode is broadcast on the app-level messenger so colleagues can match
        /// it. It is inside its own try, so a failure there does not stop the focus, history and
        /// header steps that follow.
        /// </summary>
        public override void Activate()
        {
            try
            {
                base.Activate();
                try
                {
                    switch (this._uListView.DisplayMode)
                    {
                        case UListViewDisplayMode.Details:
                            UAppPanelBase.GetAppLevelMessenger().NotifyColleagues("UListView_ChangeToDetailsView", new object());
                            break;
                        case UListViewDisplayMode.ThumbnailView:
                            UAppPanelBase.GetAppLevelMessenger().NotifyColleagues("UListView_ChangeToThumbnailsView", new object());
                            break;
                        default:
                            break;
                    }
                }
                catch { }
                this.GetTreeView().LocalizationText();                
                this.GetListView().FocusToListViewPanel();
                // The first activation after OneTimeInit only clears the flag, and every later
                // activation records the selected node in history.
                if (!this.IsTreeIniting)
                    this.WriteHistory(AppPanel.MyVideos, new object[] { this.GetTreeView().SelectedNode });
                else
                    this.IsTreeIniting = false;
                if (this.GetTreeView().SelectedNode != null)
                    this.GetListView().HeaderText = this.GetTreeView().SelectedNode.Text;
            }
            catch
            { 
            }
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
        /// Holds the search result across recursive FindTreeNodeByName calls, so it must be null
        /// before each search. HandleListViewItemDoubleClickOrContextMenuOpen resets it both before
        /// and after searching.
        /// </summary>
        TreeNode targetNode = null;
        /// <summary>
        /// Does a depth-first walk that only descends into DirectoryInfo-tagged nodes and compares
        /// full paths after lowercasing both. For example, with "D:\Videos\Trip" as the path, each
        /// non-matching folder child is searched in turn until a match is stored in targetNode;
        /// every enclosing loop then stops at its next check.
        /// </summary>
        private TreeNode FindTreeNodeByName(string name, string strFullName, TreeNode nod)
        {
            DirectoryInfo dInfo;

            foreach (TreeNode tNod in nod.Nodes)
            {
                if (targetNode != null)
                    break;

                dInfo = tNod.Tag as DirectoryInfo;
                if (dInfo != null)
                {
                    if (strFullName.ToLower() == dInfo.FullName.ToLower())
                    {
                        targetNode = tNod;
                        break;
                    }
                    else if (targetNode == null)
                    {
                        this.FindTreeNodeByName(name, strFullName, tNod);
                    }
                }
            }

            return targetNode;


        }
        private void PlayVideo(string strVideoFullPath)
        {
            // An invalid path string makes the FileInfo constructor throw, and the catch blocks of
            // both callers absorb it.
            FileInfo fInf = new FileInfo(strVideoFullPath);
            // Only existing files whose lowercased extension is in the video filter are opened.
            // The shell opens them in the system default player, and a failed start is ignored.
            // The MP3 player pauses for the video.
            if (fInf.Exists && AppCommon.DataPool.lstVideoFilter.Contains(fInf.Extension.ToLower()))
            {
                GetAppLevelMessenger().NotifyColleagues(CrossModuleMessages.URDRIVE_VIDEO_PLAYINGVIDEO, new object());
                try
                {
                    System.Diagnostics.Process.Start(strVideoFullPath);
                }
                catch { }

            }
        }
        #endregion
        #region panel UI related
        /// <summary>
        /// Level-0 nodes are not written to history. A TreeNodeData node with a ChildPanel of
        /// "Videos" lists files only, "AllMyVideosCollections" lists folders only, and
        /// "VideoCollections" lists neither, each of them for the initial directory. Any other
        /// ChildPanel value sends no selection change, but it still clears the search box and,
        /// through ActiveChildPanel, shows the player.
        /// </summary>
        protected override void OnTreeViewAfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode clkNode = e.Node;

            if (clkNode != null && clkNode.Tag != null)
            {
                if (clkNode.Level != 0)
                {
                    WriteHistory(this._appPanel, new object[] { clkNode });
                }
                VideoListViewController objVideoListViewController = null;
                if (this._listViewController != null)
                    objVideoListViewController = this._listViewController as VideoListViewController;

                TreeNodeData tNodeData = clkNode.Tag as TreeNodeData;

                if (tNodeData != null && !string.IsNullOrEmpty(tNodeData.ChildPanel))
                {
                    DirectoryInfo dInfo = new DirectoryInfo(this.GetInitialDirectory());
                    // Returning here also skips the header update and the Refresh at the end.
                    if (!dInfo.Exists)
                        return;
                    if ("Videos".Equals(tNodeData.ChildPanel))
                    {
                        objVideoListViewController.TrackingApp = UsageTrackingApp.MyVideo;
                        objVideoListViewController.ShowFolder = false;
                        objVideoListViewController.ShowFiles = true;

                        this.GetIntraPanelMessenger().NotifyColleagues("treeViewSelectionChanged", dInfo);

                    }
                    else if ("AllMyVideosCollections".Equals(tNodeData.ChildPanel) || "VideoCollections".Equals(tNodeData.ChildPanel))
                    {
                        objVideoListViewController.TrackingApp = UsageTrackingApp.MyVideoCollection;
                        if ("VideoCollections".Equals(tNodeData.ChildPanel))
                        {
                            objVideoListViewController.ShowFiles = false;
                            objVideoListViewController.ShowFolder = false;
                        }
                        else
                        {
                            objVideoListViewController.ShowFolder = true;
                            objVideoListViewController.ShowFiles = false;
                        }
                        this.GetIntraPanelMessenger().NotifyColleagues("treeViewSelectionChanged", dInfo);
                    }
                    UAppPanelBase.GetAppLevelMessenger().NotifyColleagues("ClearSearchBox", new object());
                    ActiveChildPanel(tNodeData.ChildPanel);
                }
                else
                {
                    // Other tagged nodes, such as DirectoryInfo folders, list neither files nor
                    // folders and use the tag's string form as the folder path.
                    objVideoListViewController.TrackingApp = UsageTrackingApp.MyVideoCollection;
                    objVideoListViewController.ShowFolder = false;
                    objVideoListViewController.ShowFiles = false;
                    this.GetIntraPanelMessenger().NotifyColleagues("treeViewSelectionChanged", new DirectoryInfo(clkNode.Tag.ToString()));
                    ActiveChildPanel("VideoCollections");
                }
            }
            // This runs for every selection that does not return early, including nodes whose Tag
            // is null.
            GetListView().HeaderText = e.Node.Text;
            this.Refresh();
        }
        /// <summary>
        /// A directory is looked up under the first node named "VideoCollections", searching all
        /// its descendants. Its parent is expanded so the node is visible before it is focused. Any
        /// other path is passed to PlayVideo, which checks that the file exists and has a video
        /// extension.
        /// </summary>
        protected void HandleListViewItemDoubleClickOrContextMenuOpen(ViewItemBase viewItemBase)
        {
            try
            {
                ListViewViewItem item = viewItemBase as ListViewViewItem;
                // The path keeps the drive's case, which a case-sensitive drive needs; the tree
                // lookup lowercases both sides.
                string strFullName = item.GetFullName();
                FileInfo fInfo = new FileInfo(strFullName);

                if ((fInfo.Attributes & FileAttributes.Directory) != 0)
                {
                    TreeNode[] collectionNodes = this._uTreeView.GetTreeView().Nodes.Find("VideoCollections", true);
                    if (collectionNodes != null && collectionNodes.Length > 0)
                    {
                        targetNode = null;
                        TreeNode tNod = this.FindTreeNodeByName(fInfo.Name, strFullName, collectionNodes[0]);
                        TreeNode parentNode = tNod == null ? null : tNod.Parent;

                        if (parentNode != null)
                        {
                            parentNode.Expand();
                        }
                        targetNode = null;

                        if (tNod != null)
                        {
                            this._uTreeView.GetTreeView().FocusOldNode(tNod);
                        }

                    }
                }

                else
                {
                    this.PlayVideo(strFullName);
                }
            }
            catch
            {

            }
        }


        /// <summary>
        /// The tree is capped at the panel width minus 400, so the list or player keeps that space.
        /// For example, an 800-pixel panel limits the tree to 400 pixels. The UI manager then lays
        /// out the children.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            try
            {
                base.OnSizeChanged(e);
                this._uTreeView.MaximumSize = new Size(this.Width - 400, 1000000);
                GetPanelUIManager().AdjustChildControls();
            }
            catch
            {

            }
        }
        /// <summary>
        /// The bottom band is drawn after the base paint, so it sits on top of the background.
        /// </summary>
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

        #endregion
        #region setting
        /// <summary>
        /// Any stored value other than Details or ThumbnailView falls back to Details. For example,
        /// a stored value of 5 gives Details.
        /// </summary>
        public override void LoadPanelSettings()
        {
            try
            {
                base.LoadPanelSettings();
                int iDisplayMode = 0;

                iDisplayMode = AppCommon.DataPool.AppConfigData.MyVideosListViewDisplayMode;
                if (iDisplayMode != (int)UListViewDisplayMode.Details && iDisplayMode != (int)UListViewDisplayMode.ThumbnailView)
                    iDisplayMode = (int)UListViewDisplayMode.Details;

                this._uListView.DisplayMode = (UListViewDisplayMode)iDisplayMode;
            }
            catch
            {

            }

        }

        /// <summary>
        /// The mode is stored as its int value, which LoadPanelSettings reads back and validates.
        /// </summary>
        public override void SavePanelSettings()
        {
            try
            {
                base.SavePanelSettings();
                AppCommon.DataPool.AppConfigData.MyVideosListViewDisplayMode = (int)this._uListView.DisplayMode;

            }
            catch
            {

            }

        }
        #endregion
        #endregion
     
        /// <summary>
        /// Only the designer's components container is disposed here; the child controls belong to
        /// Controls and are disposed by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }  

        #endregion

        #region Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        UTreeView _uTreeView;
        UdSplitter _splitter;
        UListView _uListView;
        UdVideoPlayer udVideoPlayer1;


        /// <summary>
        /// Docking is processed in reverse z-order and the tree is added last, so it docks left
        /// first. The list view and player then dock at the top of the remaining space, and
        /// ActiveChildPanel keeps only one of them visible.
        /// </summary>
        private void InitializeComponent()
        {
            this._uTreeView = new UTreeView();
            this._splitter = new UdSplitter();
            this._uListView = new UListView();
            this.udVideoPlayer1 = new urDrive.WindowsFormsControlLibrary.UdVideoPlayer();
            this.SuspendLayout();
            // 
            // _uTreeView
            // 
            this._uTreeView.BackColor = System.Drawing.Color.Transparent;
            this._uTreeView.CurrentAppPanel = urDrive.Utility.AppPanel.MyVideos;
            this._uTreeView.Dock = System.Windows.Forms.DockStyle.Left;
            this._uTreeView.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._uTreeView.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._uTreeView.Location = new System.Drawing.Point(0, 0);
            this._uTreeView.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._uTreeView.MinimumSize = new System.Drawing.Size(137, 171);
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
            this._splitter.TabIndex = 1;
            this._splitter.TabStop = false;
            // 
            // _uListView
            // 
            this._uListView.AlwaysHideVScrollBar = false;
            this._uListView.BackColor = System.Drawing.Color.Transparent;
            this._uListView.DisplayMode = urDrive.WindowsFormsControlLibrary.UListViewDisplayMode.Details;
            this._uListView.Dock = System.Windows.Forms.DockStyle.Top;
            this._uListView.EnableContextMenu = true;
            this._uListView.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._uListView.HeaderText = "Header";
            this._uListView.IsDownloadingListView = true;
            this._uListView.Location = new System.Drawing.Point(138, 0);
            this._uListView.MinimumSize = new System.Drawing.Size(100, 185);
            this._uListView.Name = "_uListView";
            this._uListView.PreferredThumbnailsViewImageHeight = -1;
            this._uListView.PreferredThumbnailsViewImageWidth = -1;
            this._uListView.ShowHeader = true;
            this._uListView.Size = new System.Drawing.Size(657, 415);
            this._uListView.SmoothScrollFactor = 1000;
            this._uListView.TabIndex = 2;
            this._uListView.ThreeDViewItems = false;
            this._uListView.ThumbnailsViewImageHeight = 113;
            this._uListView.ThumbnailsViewImageWidth = 113;
            this._uListView.ThumbnailsViewItemHeight = 170;
            this._uListView.ThumbnailsViewItemHSpace = 0;
            this._uListView.ThumbnailsViewItemImageTopPadding = 15;
            this._uListView.ThumbnailsViewItemVSpace = 0;
            this._uListView.ThumbnailsViewItemWidth = 140;
            this._uListView.ThumbnailViewItemDisplayStyle = urDrive.WindowsFormsControlLibrary.ThumbnailViewItemStyle.Compact;
            this._uListView.ViewItemComparer = null;
            this._uListView.ViewSource = null;
            // 
            // udVideoPlayer1
            // 
            this.udVideoPlayer1.BackColor = System.Drawing.Color.Transparent;
            this.udVideoPlayer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.udVideoPlayer1.Location = new System.Drawing.Point(187, 20);
            this.udVideoPlayer1.Name = "udVideoPlayer1";
            this.udVideoPlayer1.Size = new System.Drawing.Size(567, 380);
            this.udVideoPlayer1.TabIndex = 3;
            // 
            // UPanelVideos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.udVideoPlayer1);
            this.Controls.Add(this._uListView);
            this.Controls.Add(this._splitter);
            this.Controls.Add(this._uTreeView);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UPanelVideos";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.Size = new System.Drawing.Size(800, 415);
            this.ResumeLayout(false);

        }


        #endregion
    }
}
