using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Win32;

using System.IO;

using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary.Properties;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// Implements IColleague so the app-level messenger can deliver notifications to
    /// OnMessageNotification; Init registers the tree for the message names it answers.
    /// </summary>
    public class UdTreeView : TreeView, IColleague
    {
        #region Parameters
        #region Settable Colleague Parameters
        /// <summary>
        /// Raised with a null sender and null arguments after a folder or playlist is renamed in
        /// DoRename, and after the watcher reports a rename of the folder that is currently
        /// selected.
        /// </summary>
        public event EventHandler AfterTreeNodeEdited; 
        /// <summary>
        /// Picks the library root that FileWatcherRaisingEvents watches and the reload message that
        /// ReloadListview sends; a "URDRIVE_CHANGEMODULE" notification overwrites it. It starts as
        /// TreeView, which matches no case in FileWatcherRaisingEvents.
        /// </summary>
        private AppPanel _appPanel = AppPanel.TreeView; 
        public AppPanel CurrentAppPanel
        {
            get { return this._appPanel; }
            // Only stores the value; the watcher is not re-pointed here, so StartFileWatcher must
            // be called after the panel is set for the watcher to follow it.
            set 
            {
                _appPanel = value; 
            }
        }
        /// <summary>
        /// Enables the watcher for the current panel's library folder. If the panel has no library
        /// folder or that folder does not exist, the watcher stays disabled.
        /// </summary>
        public void StartFileWatcher()
        {
            FileWatcherRaisingEvents();
        }
        #endregion
        /// <summary>
        /// Pixel height of a measured "X" in the current font; OnFontChanged refreshes it through
        /// GetFontHeight.
        /// </summary>
        private int myFontHeight = 10;
        private bool myCaretState = true;
        /// <summary>
        /// Back color whose RGB GetBitmaps remaps in the captured image; the BackColor setter keeps
        /// it in step with the base property.
        /// </summary>
        private Color myBackColor = Color.White;
        /// <summary>
        /// Alpha, 0 to 255, given to back-color pixels in the overlay image; 10 leaves the
        /// background almost fully see-through.
        /// </summary>
        private int myBackAlpha = 10;
        /// <summary>
        /// The brushes are static, so every instance shares them and none is disposed per control.
        /// </summary>
        private static SolidBrush mySolidWhiteBrush = new SolidBrush(Color.White);
        private static SolidBrush mySolidTransparentBrush = new SolidBrush(Color.Transparent);
        /// <summary>
        /// Gray text color for nodes that are neither selected nor highlighted.
        /// </summary>
        private static SolidBrush mySolidFontBrush = new SolidBrush(Color.FromArgb(150, 150, 150));
        /// <summary>
        /// Near-black fill behind the selected node, also used for the digits of the download
        /// counter.
        /// </summary>
        private static SolidBrush mySelectedTreeNodeBackgroundBrush = new SolidBrush(Color.FromArgb(1, 1, 1));


        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first: it creates the components container that the tooltip
        /// joins, the hover timer, the context menu and the rename label. InitFileSystemWatcher
        /// then builds the watcher but leaves it disabled until StartFileWatcher.
        /// </summary>
        public UdTreeView()
		{
            InitializeComponent();
            InitFileSystemWatcher();

            // For images with several frames, each frame change calls onFrameChanged, which
            // invalidates the tree so the expand and collapse marks animate.
            ImageAnimator.Animate(plusImage, this.onFrameChanged); 
            ImageAnimator.Animate(subImage, this.onFrameChanged);

            // Created with the components container, so it is disposed with the other components
            // in Dispose.
            this.toolTip1 = new ToolTip(this.components);
            this.toolTip1.InitialDelay = 2000;//UI 显示提示信息所需的延迟时间（以毫秒为单位）

            // The overlay is docked to fill, so it covers the whole tree and shows the
            // alpha-blended capture built in WndProc; because it sits on top, it passes mouse
            // messages on to the tree.
            this.myPictureBox = new uPictureBox();
            this.Controls.Add(myPictureBox);

            // A 16 by 16 busy indicator that OnDrawNode moves next to the "Downloads" node and
            // hides while the download counter is zero.
            _loadingCircle = new PictureBox();
            _loadingCircle.Size = new Size(16, 16);
            _loadingCircle.Image = Resources.downloading;
            _loadingCircle.SizeMode = PictureBoxSizeMode.StretchImage;
            _loadingCircle.Visible = true;
            this.Controls.Add(_loadingCircle);


            myPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BackColor = myBackColor;
            // Double buffering cuts flicker on repaints; UserPaint is left out here because
            // GetBitmaps switches it off and on around each capture.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint
                            | ControlStyles.DoubleBuffer
                            | ControlStyles.OptimizedDoubleBuffer,
                            true);

            this.UpdateStyles();

           
            // Wheel scrolling raises Scroll so listeners can follow the new position; the native
            // WM_VSCROLL is not relied on for wheel movement.
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.UdTreeView_MouseWheel);
           
        }
        #endregion

        /// <summary>
        /// The argument is not read: registration goes through AppCommon.mAppLevelMessenger,
        /// nothing happens while that is null, and any exception from Register is swallowed.
        /// </summary>
        public void Init(Messenger appLevelMessenger)
        {
            try
            {
                if (null != AppCommon.mAppLevelMessenger)
                {
                    // These names must match the strings that OnMessageNotification compares
                    // against, or the notifications reach the tree and are ignored.
                    AppCommon.mAppLevelMessenger.Register(this, new string[] {
                                                            "CreateNewFolderInMyMusic",
                                                            "URDRIVE_DRAGFOLDER_MYFILESMODULES",
                                                            "URDRIVE_DELETEDFOLDER",                                                            
                                                            "SildeShowVisibleChanged"});

                }
            }
            catch
            { }
        }
        /// <summary>
        /// Scroll carries no arguments, so a handler has to read the current scroll position
        /// itself.
        /// </summary>
        public delegate void delScroll();
        public event delScroll Scroll;

        /// <summary>
        /// Forwards every wheel movement to Scroll without checking whether the tree can actually
        /// scroll.
        /// </summary>
        private void UdTreeView_MouseWheel(object sender, MouseEventArgs e)
        {
            if (Scroll != null)
                Scroll();
        }

        /// <summary>
        /// Fresh bitmaps are made at the new client size, skipped when a side is zero (for example
        /// while minimized); clearing myUpToDate forces a new capture on the next WM_PAINT.
        /// </summary>
        protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
            if (this.ClientRectangle.Width > 0 && this.ClientRectangle.Height > 0)
            {
                this.myBitmap = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
                this.myAlphaBitmap = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
            }
            this.myUpToDate = false;
            this.Invalidate();
		}

        /// <summary>
        /// Nodes whose TreeNodeData has AllowedClicked false cannot be collapsed, so library
        /// headers stay open; exceptions are swallowed.
        /// </summary>
        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            try
            {
                TreeNodeData ndMsg = e.Node.Tag as TreeNodeData;
                if (ndMsg != null && !ndMsg.AllowedClicked)
                {
                    e.Cancel = true;
                }
                base.OnBeforeCollapse(e);
            }
            catch
            {
            }
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
        }

		/// <summary>
		/// Key input can move the selection, so the capture is marked stale and redrawn; the same
		/// holds for the key-press and key-up handlers.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			this.myUpToDate = false;
			this.Invalidate();
        }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            this.myUpToDate = false;
            this.Invalidate();
            // F2 starts the in-place editor for the selected node unless it is already open;
            // EnableTreeNodeEditByTreeNode refuses library roots, TreeNodeData nodes and playlists
            // with index -1.
            if (e.KeyData == Keys.F2)
            {
                if (!lbTreeNodeEditor.Visible && this.SelectedNode != null)
                {
                    EnableTreeNodeEditByTreeNode(this.SelectedNode);
                }
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			this.myUpToDate = false;
			this.Invalidate();
        }

        /// <summary>
        /// Only invalidates; myUpToDate is left as it is, so the next WM_PAINT reuses the existing
        /// capture unless another handler has marked it stale.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			this.Invalidate();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        { 
           base.OnMouseDoubleClick(e);
			this.myUpToDate = false;
			this.Invalidate();
        }

        /// <summary>
        /// The position is read from Cursor.Position rather than from e, because WndProc calls this
        /// method with MouseEventArgs whose coordinates are all zero.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    Point point = Cursor.Position;//获取鼠标坐标
                    Point pt = this.PointToClient(point);
                    if (this.SelectedNode != null)
                    {
                        if ((!this.SelectedNode.Bounds.Contains(pt)))
                        {
                            // Clearing the items leaves an empty menu when the right click misses
                            // the selected node, so no menu appears for a node the user did not
                            // click on.
                            this.contextMenu.MenuItems.Clear();
                        }
                        else
                        {
                            // A hit on the selected node puts Rename, Delete and Home Page back
                            // into the menu that OnAfterSelect attached to the node.
                            this.contextMenu.MenuItems.AddRange(
                                new System.Windows.Forms.MenuItem[] 
                                {this.menuRename, this.menuDel, this.menuHomePage}); //添加节点的菜单项
                        }
                    }
                }
            }
            catch
            {
            
            }
            base.OnMouseClick(e);
            this.Invalidate();
        }

        protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			this.myUpToDate = false;
			this.Invalidate();
		}

		protected override void OnGiveFeedback(GiveFeedbackEventArgs gfbevent)
		{
			base.OnGiveFeedback(gfbevent);
			this.myUpToDate = false;
			this.Invalidate();
		}

		protected override void OnChangeUICues(UICuesEventArgs e)
		{
			base.OnChangeUICues(e);
			this.myUpToDate = false;
			this.Invalidate();
		}

        /// <summary>
        /// Focus changes can change how the native control draws, so both capture flags are cleared
        /// and the overlay is rebuilt.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.myCaretUpToDate = false;
            this.myUpToDate = false;
            this.Invalidate();
        }

        /// <summary>
        /// When a folder has just been created, AppCommon.NewFolderFullPath holds its path;
        /// expanding its parent selects the node whose DirectoryInfo path matches
        /// case-insensitively. The pending path is then cleared whether or not a node matched, and
        /// the expanded node's children are sorted by number.
        /// </summary>
        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            try
            {
                if (!string.IsNullOrEmpty(AppCommon.NewFolderFullPath))
                {
                    DirectoryInfo dirInfoNewTemp = new DirectoryInfo(AppCommon.NewFolderFullPath);
                    if (null != dirInfoNewTemp && dirInfoNewTemp.Exists)
                    {
                        string strTreeNodeName = dirInfoNewTemp.Name.ToString();
                        // Find searches node keys, so this relies on new folder nodes having Name
                        // set to the folder name, as ProcessTreeNode does.
                        TreeNode[] dtNodes = this.Nodes.Find(strTreeNodeName, true);

                        foreach (TreeNode dtNodeTemp in dtNodes)
                        {
                            dirInfoNewTemp = dtNodeTemp.Tag as DirectoryInfo;
                            if (null != dirInfoNewTemp &&
                                dtNodeTemp.Name == strTreeNodeName &&
                                AppCommon.NewFolderFullPath.ToLower() == dirInfoNewTemp.FullName.ToLower())
                            {
                                this.SelectedNode = dtNodeTemp;
                                break;
                            }
                        }
                    }
                    AppCommon.NewFolderFullPath = string.Empty;
                }

                SortTreeNodesByNumber(e.Node);

            }
            catch
            { 
            }
        }

        /// <summary>
        /// Marks the capture stale and disposes the hover timer; any exception on the way is
        /// swallowed.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            try
            {
                base.OnLostFocus(e);
                this.myCaretUpToDate = false;
                this.myUpToDate = false;
                this.Invalidate();
                myTimer1.Dispose();
            }
            catch
            { }
        }

        /// <summary>
        /// Once the control has painted, UserPaint is turned off around the base call so the native
        /// control handles the font change with its own drawing, the same toggle the BorderStyle
        /// setter uses.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            if (myPaintedFirstTime)
            {
             this.SetStyle(ControlStyles.UserPaint, false);
            }
            base.OnFontChanged(e);
            if (myPaintedFirstTime)
            {
                this.SetStyle(ControlStyles.UserPaint, true);
            }
            // GetFontHeight creates a Graphics, so this needs a window handle.
            myFontHeight = GetFontHeight();
            this.myUpToDate = false;
			this.Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			this.myUpToDate = false;
			this.Invalidate();
        }

        #region FileWatcher
        protected FileSystemWatcher _fileSystemWatcher;

        /// <summary>
        /// The watcher starts disabled with no path; it reports only directory-name changes, so
        /// file edits raise nothing. Doubling InternalBufferSize (8 KB by default) leaves more room
        /// before a burst of changes overflows the buffer.
        /// </summary>
        protected virtual void InitFileSystemWatcher()
        {
            try
            {
                _fileSystemWatcher = new FileSystemWatcher();
                _fileSystemWatcher.EnableRaisingEvents = false;
                _fileSystemWatcher.InternalBufferSize *= 2;
                _fileSystemWatcher.NotifyFilter = NotifyFilters.DirectoryName;
                _fileSystemWatcher.Created += new FileSystemEventHandler(this._fileSystemWatcher_Created);
                _fileSystemWatcher.Deleted += new FileSystemEventHandler(this._fileSystemWatcher_Deleted);
                _fileSystemWatcher.Renamed += new RenamedEventHandler(this._fileSystemWatcher_Renamed);
            }
            catch { }
        }
            
        /// <summary>
        /// Maps the current panel to its library root and enables events only when that folder
        /// exists; for any other panel the watcher keeps its previous state. IncludeSubdirectories
        /// makes changes in nested folders arrive as well.
        /// </summary>
        protected virtual void FileWatcherRaisingEvents()
        {
         
            if (this._fileSystemWatcher != null)
            {
                bool result = false; 
                 switch (this._appPanel)
                 {
                     case AppPanel.MyPhoto:
                         if (Directory.Exists(Constants.strurDriveMyPhotoFullPath))
                         {
                             this._fileSystemWatcher.Path = Constants.strurDriveMyPhotoFullPath;
                             result = true; 
                         }
                         break;
                     case AppPanel.MyMusic:
                         if (Directory.Exists(Constants.strurDriveMyMusicFullPath))
                         {
                             this._fileSystemWatcher.Path = Constants.strurDriveMyMusicFullPath;
                             result = true; 
                         }
                         break;
                     case AppPanel.MyVideos:
                         if (Directory.Exists(Constants.strurDriveMyVideosFullPath))
                         {
                             this._fileSystemWatcher.Path = Constants.strurDriveMyVideosFullPath;
                             result = true; 

                         }
                         break;
                     case AppPanel.MyFiles:
                         if (Directory.Exists(Constants.strurDriveMyFilesFullPath))
                         {
                             this._fileSystemWatcher.Path = Constants.strurDriveMyFilesFullPath;
                             result = true; 
                         }
                         break;
                 }
                 if (result)
                 {
                     this._fileSystemWatcher.EnableRaisingEvents = true;
                     this._fileSystemWatcher.IncludeSubdirectories = true;
                 }

            }
        }

        /// <summary>
        /// Watcher events arrive on a worker thread. The node is found by the old path and name,
        /// and the new path is kept in strRenamedFullPath for ProcessTreeNode to apply.
        /// </summary>
        private void _fileSystemWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            try
            {
                this._type = FileWatcherType.Renamed; 
                this.strRenamedFullPath = e.FullPath;
                this.ProcessFolderByFileWatcher(e.OldFullPath, e.OldName);
            }
            catch
            { }
         }

        /// <summary>
        /// strRenamedFullPath is cleared so a rename left over from an earlier event cannot be
        /// applied to a deletion.
        /// </summary>
        private void _fileSystemWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            try
            {
                this._type = FileWatcherType.Deleted;
                this.strRenamedFullPath = string.Empty;
                this.ProcessFolderByFileWatcher(e.FullPath, e.Name);
            }
            catch
            { }        
        }

        /// <summary>
        /// Removes nodes tagged with a DirectoryInfo whose Exists is false, and descends into a
        /// node's children only while nothing has been removed in this collection.
        /// </summary>
        private void ClearInvalidNodes(TreeNodeCollection collection)
        {
            DirectoryInfo directoryInfo = null;
            bool isDelete = false;
            foreach (TreeNode node in collection)
            {
                directoryInfo = node.Tag as DirectoryInfo;
                if (directoryInfo !=null && !directoryInfo.Exists)
                {
                    node.Remove(); 
                    isDelete = true; 
                }
                 
                if (!isDelete)
                {
                    ClearInvalidNodes(node.Nodes); 
                }
            }

        }

        /// <summary>
        /// The MyMusic panel shows playlists rather than folders, so folder creations there are
        /// ignored. oldSelectedTreeNode is cleared here and set again by ProcessTreeNode just
        /// before the new node is inserted.
        /// </summary>
        private void _fileSystemWatcher_Created(object sender, FileSystemEventArgs e)
        {
            if (this.CurrentAppPanel == AppPanel.MyMusic)
                return;
            oldSelectedTreeNode = null;
            this._type = FileWatcherType.Created;
            this.strRenamedFullPath = string.Empty;
            this.ProcessFolderByFileWatcher(e.FullPath, e.Name);

        }
        /// <summary>
        /// Finds the node key of the changed folder's parent: for "…\Docs\New" the parent is
        /// "…\Docs" with key "Docs". Library roots are shown under fixed keys instead of their
        /// folder names, so the MyFiles root maps to "MyFiles", and the photo and video roots map
        /// to "PhotoAlbumns" and "VideoCollections" only in their own panel.
        /// </summary>
        private void ProcessFolderByFileWatcher(string strFullPath, string strCurrentFolderName)
        {
            
            string strParFolderFullName = Path.GetDirectoryName(strFullPath);
            string strParFolderName = Path.GetFileName( strParFolderFullName);
            // A backslash is added before comparing with the MyFiles constant, and
            // OnMessageNotification joins that constant to a folder name with no separator, so the
            // constant is compared as a path ending in a backslash.
            if (string.Compare(Path.GetFullPath(strParFolderFullName + @"\"), Constants.strurDriveMyFilesFullPath, true) == 0)
            {
                strParFolderName = "MyFiles";
                strParFolderFullName = Constants.strurDriveMyFilesFullPath;
            }
            else if (strParFolderFullName.ToLower() == (Constants.strurDriveMyPhotoFullPath.ToLower()) && _appPanel == AppPanel.MyPhoto)
            { 
                strParFolderName = "PhotoAlbumns"; 
            }
            else if (strParFolderFullName.ToLower() == (Constants.strurDriveMyVideosFullPath.ToLower()) && _appPanel == AppPanel.MyVideos)
            { 
                strParFolderName = "VideoCollections"; 
            }
            
          
            ProcessFolderByModule(strParFolderName, strFullPath, strParFolderFullName);

 
        }

        /// <summary>
        /// Searches the whole tree for nodes with the parent's key and takes the first whose path
        /// matches case-insensitively, using GetFullPath for TreeNodeData tags and FullName for
        /// DirectoryInfo tags. The change is applied through Invoke, which runs ProcessTreeNode on
        /// the UI thread and blocks the watcher thread until it finishes; exceptions from it are
        /// swallowed.
        /// </summary>
        private void ProcessFolderByModule(string ParFolderName, string strFullPath, string strParFolderFullName)
        {

            TreeNode[] dt = this.Nodes.Find(ParFolderName, true);
            TreeNodeData tagMyView = null;
            DirectoryInfo _dirInfoTemp = null;
            foreach (TreeNode nodeTemp in dt)
            {
                if (nodeTemp.Tag != null)
                {
                    tagMyView = nodeTemp.Tag as TreeNodeData;
                    if (tagMyView != null)
                    {
                        if (String.Compare(tagMyView.GetFullPath(), strParFolderFullName, true) != 0) continue;
                        try
                        {
                            
                            this.Invoke(new ProcessTreeViewNodeEventHandler(ProcessTreeNode), nodeTemp, strFullPath);
                        }
                        catch
                        { }
                        break;
                    }
                    _dirInfoTemp = nodeTemp.Tag as DirectoryInfo;

                    if (String.Compare(_dirInfoTemp.FullName, strParFolderFullName, true) == 0)
                    {

                        try
                        {
                            this.Invoke(new ProcessTreeViewNodeEventHandler(ProcessTreeNode), nodeTemp, strFullPath);
                        }
                        catch 
                        { }
                        break;
                    }
                }
            }        
        }
        /// <summary>
        /// Signature used to marshal a watcher change to the UI thread: the parent node and the
        /// full path of the changed folder.
        /// </summary>
        public delegate void ProcessTreeViewNodeEventHandler(TreeNode nod,string strFullPath);
        /// <summary>
        /// nod is the parent folder's node and _type, set by the watcher handler before the Invoke,
        /// chooses the work. A creation inserts a new child; a deletion or rename searches nod's
        /// subtree for the old folder's key and handles the first node whose path matches.
        /// </summary>
        private void ProcessTreeNode(TreeNode nod, string strFullPath)
        {

            try
            {
                string strRootName = Path.GetFileName(strFullPath);
                if (this._type == FileWatcherType.Created)
                {
                    oldSelectedTreeNode = this.SelectedNode;
                    DirectoryInfo newDirInfo = new DirectoryInfo(strFullPath);

                    // Hidden folders and folders that are already gone by the time the UI thread
                    // runs get no node.
                    if (newDirInfo == null || !newDirInfo.Exists || (newDirInfo.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                        return;

                    this.Focus();

                    // Name and Text both start as the folder name; Name is the key that Find and
                    // the sorting code rely on.
                    TreeNode childNode = new TreeNode(newDirInfo.Name);
                    childNode.Name = newDirInfo.Name;
                    childNode.Tag = newDirInfo;
                    this.AppendChildNodeBySorting(nod, childNode);

                    // The "--" placeholder gives the node a child, so OnDrawNode draws a plus mark
                    // for it.
                    if (FileManager.CheckIsExistAppearanceFolder(newDirInfo))
                    {
                        childNode.Nodes.Add("--");
                    }
                    this.Refresh();
                    // Sorting lays the tree out again, which takes the focus (the list's rename
                    // box opens after it, or it would close at once) and moves the selection off
                    // a node it sorts, to the next node or to none.
                    SortTreeNodesByNumber(nod);
                    // The selection captured before the insert is put back if sorting moved it,
                    // but only while that node still belongs to this tree.
                    if (this.SelectedNode != this.oldSelectedTreeNode)
                    {
                        if (this.oldSelectedTreeNode != null && this.oldSelectedTreeNode.TreeView == this)
                        {
                            this.SelectedNode = oldSelectedTreeNode;
                        }
                    }
                    // A folder made through the application leaves its path pending; the list view
                    // is asked to open its label editor on it, and the path is cleared so this
                    // happens once.
                    if (!string.IsNullOrEmpty(AppCommon.NewFolderFullPath))
                    {
                        AppCommon.mAppLevelMessenger.NotifyColleagues("UListView_ActiveLabeleditor", AppCommon.NewFolderFullPath);
                       
                        AppCommon.NewFolderFullPath = string.Empty;
                    }
                    return;
                }
                // strRootName is the old folder's name, which is also its node key; for a deletion
                // of "…\Docs\Old" the search key is "Old".
                TreeNode[] dt = nod.Nodes.Find(strRootName, true);
                if (dt != null && dt.Length > 0)
                {
                    TreeNodeData tagMyView = null;
                    DirectoryInfo _dirInfoTemp = null;
                    foreach (TreeNode nodeTemp in dt)
                    {
                        tagMyView = nodeTemp.Tag as TreeNodeData;
                        if (tagMyView != null)
                        {
                            // Library nodes tagged with TreeNodeData are matched by GetFullPath
                            // against the old path, case-insensitively.
                            if (string.Compare(tagMyView.GetFullPath(), strFullPath, true) != 0) continue;
                            if (this._type == FileWatcherType.Deleted)
                            {
                                this.Focus();
                                nodeTemp.Remove();

                                
                                // The parent's expansion is read before UpdateTreeView relays the
                                // tree out, so it can be put back afterwards; the photo and video
                                // collection roots are always left expanded.
                                bool isExpanded = nod.IsExpanded;
                                this.UpdateTreeView();
                               
                                if ((nod.Name == "PhotoAlbumns") || (nod.Name == "VideoCollections"))
                                {
                                    nod.Expand();
                                }
                                else
                                { 
                                    if(!isExpanded)
                                    {
                                        nod.Collapse();
                                    }
                                }
                               


                                this.Refresh(); 
                                break;
                            }
                            // For a match that is neither a deletion nor a rename, nothing changes
                            // and the search ends.
                            if (this._type != FileWatcherType.Renamed)
                            {
                                break;
                            }
                            // The node's key, text and tag all take the new folder, so a library
                            // node's TreeNodeData tag becomes a DirectoryInfo from here on.
                            _dirInfoTemp = new DirectoryInfo(this.strRenamedFullPath);
                            nodeTemp.Name = _dirInfoTemp.Name;

                            nodeTemp.Text = _dirInfoTemp.Name;
                            nodeTemp.Tag = _dirInfoTemp;

                            try
                            {
                                if (SelectedNode != null && tagMyView != null)
                                {
                                    this.ReloadListview(_dirInfoTemp);
                                }
                            }
                            catch { }
                            this.UpdateTreeView(); 
                            break;
                        }
                        // Folder nodes are matched by their DirectoryInfo path against the old
                        // path, ignoring case.
                        _dirInfoTemp = nodeTemp.Tag as DirectoryInfo;
                        if (_dirInfoTemp != null && (_dirInfoTemp.FullName.ToLower() == (strFullPath.ToLower())))
                        {
                            if (this._type == FileWatcherType.Deleted)
                            {
                                this.Focus();                                
                                nodeTemp.Remove();
                                
                                // The selected node is read before UpdateTreeView, and
                                // FocusOldNode then selects it again by name and path, so the
                                // selection and its expansion survive the removal.
                                bool isExpanded = SelectedNode.IsExpanded;
                                TreeNode _selectedTreeNodeTemp = this.SelectedNode;
                                    this.UpdateTreeView();
                                this.FocusOldNode(_selectedTreeNodeTemp);

                                if ((nod.Name == "PhotoAlbumns") || (nod.Name == "VideoCollections"))
                                {
                                    nod.Expand();
                                }
                                else
                                {
                                    if (!isExpanded)
                                    {
                                        _selectedTreeNodeTemp.Collapse();
                                    }
                                    else
                                    {
                                        _selectedTreeNodeTemp.Expand();
                                    }
                                }
                                this.Refresh();
                                break;
                            }
                            if (this._type != FileWatcherType.Renamed)
                            {
                                break;
                            }
                            this.Focus();
                            // strRenamedFullPath holds the new path passed on by the Renamed
                            // handler.
                            DirectoryInfo _dirInfoNewTemp = new DirectoryInfo(this.strRenamedFullPath);
                            nodeTemp.Name = _dirInfoNewTemp.Name;

                            nodeTemp.Text = _dirInfoNewTemp.Name;
                            nodeTemp.Tag = _dirInfoNewTemp;
                            try
                            {
                                // When the renamed folder is the selected node (its new path
                                // compared case-sensitively), editors are told through
                                // AfterTreeNodeEdited and the list view reloads; when the
                                // selection is not a folder node the list view reloads anyway; any
                                // other folder selection is left alone.
                                if (SelectedNode != null && SelectedNode.Tag is DirectoryInfo)
                                {
                                    if (((DirectoryInfo)SelectedNode.Tag).FullName == strRenamedFullPath)
                                    {
                                        if (AfterTreeNodeEdited != null)
                                        {
                                            AfterTreeNodeEdited.Invoke(null, null);
                                        }
                                        ReloadListview(_dirInfoNewTemp);
                                    }
                                }
                                else
                                { 
                                    ReloadListview(_dirInfoNewTemp); 
                                }
                                
                              
                                // LockWindowUpdate stops drawing while the selected node is
                                // collapsed and expanded to refresh its children, and the
                                // IntPtr.Zero call lets drawing resume.
                                Win32API.LockWindowUpdate(this.Handle);
                                
                                if (SelectedNode != null)
                                {
                                    bool isExpanded = SelectedNode.IsExpanded;
                                    if (isExpanded)
                                    {
                                        SelectedNode.Collapse();
                                        SelectedNode.Expand();
                                    }
                                }
                                
                                Win32API.LockWindowUpdate(IntPtr.Zero);

                                this.UpdateTreeView(); 
                            }
                            catch
                            { }
                            this.Refresh();
                            break;
                        }

                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Changing the height by one and back runs OnResize and OnSizeChanged, which rebuild the
        /// capture bitmaps, mark the capture stale, invalidate and refresh the external scroll
        /// bars.
        /// </summary>
        public void UpdateTreeView()
        {
            this.Height += 1;
            this.Height -= 1;
        }

        /// <summary>
        /// Selects the node that stands for the same existing folder as selectNode, matched by key
        /// and case-insensitive path; this lets callers reselect a folder after its node has been
        /// moved or the tree relaid out. Nothing happens when selectNode holds no DirectoryInfo or
        /// no node matches.
        /// </summary>
        public void FocusOldNode(TreeNode selectNode)
        {
            if (selectNode.Tag is DirectoryInfo)
            {
                TreeNode[] dt = this.Nodes.Find(selectNode.Name, true);
                DirectoryInfo _dirInfoNewTemp = null;
                string strFullPath = ((DirectoryInfo)selectNode.Tag).FullName.ToLower();
                foreach (TreeNode nodeTemp in dt)
                {
                    _dirInfoNewTemp = nodeTemp.Tag as DirectoryInfo;
                    if (_dirInfoNewTemp != null &&
                        _dirInfoNewTemp.Exists &&
                        _dirInfoNewTemp.Name == selectNode.Name &&
                        strFullPath == _dirInfoNewTemp.FullName.ToLower())
                    {
                        this.SelectedNode = nodeTemp;
                        this.Focus();
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same lookup as the TreeNode overload but starting from a path; nothing happens when the
        /// folder does not exist, for example right after a failed rename.
        /// </summary>
        public void FocusOldNode(string strFullPath)
        {
            DirectoryInfo dirInfoTemp = new DirectoryInfo(strFullPath);
            if (null != dirInfoTemp && dirInfoTemp.Exists)
            {
                string strTreeNodeName = dirInfoTemp.Name.ToString();
                TreeNode[] dtNodes = this.Nodes.Find(strTreeNodeName, true);
                DirectoryInfo _dirInfoNewTemp = null;
                string strCompare = dirInfoTemp.FullName.ToLower();
                foreach (TreeNode nodeTemp in dtNodes)
                {
                    _dirInfoNewTemp = nodeTemp.Tag as DirectoryInfo;
                    if (_dirInfoNewTemp != null &&
                        _dirInfoNewTemp.Exists &&
                        _dirInfoNewTemp.Name == strTreeNodeName &&
                        strCompare == _dirInfoNewTemp.FullName.ToLower())
                    {
                        this.SelectedNode = nodeTemp;
                        this.Focus();
                        break;
                    }
                }
            }
        }

      

        /// <summary>
        /// Inserts into children assumed to be in String.Compare order (culture-aware,
        /// case-sensitive). With children "A", "C", "E" and a new "D": it is not at or before "A"
        /// nor at or after "E", so the loop stops at "E", inserts at index 2, and gives A, C, D, E.
        /// </summary>
        private void AppendChildNodeBySorting(TreeNode curNode, TreeNode tnNewNode)
        {
            bool isExpanded = curNode.IsExpanded;
		    if (curNode.Nodes.Count == 0)
		    {
                curNode.Nodes.Add(tnNewNode);
		    }
		    else if (String.Compare(tnNewNode.Text, curNode.Nodes[0].Text) <= 0)
		    {
                curNode.Nodes.Insert(0, tnNewNode);
		    }
		    else if (String.Compare(tnNewNode.Text, curNode.Nodes[curNode.Nodes.Count-1].Text) >= 0)
		    {
                curNode.Nodes.Add(tnNewNode); 
		    }
		    else
		    {
			    foreach (TreeNode node in curNode.Nodes)
			    {
				    if (String.Compare(tnNewNode.Text, node.Text) < 0)
				    {
					    curNode.Nodes.Insert(node.Index, tnNewNode); 
					    break;
				    }
			    }
		    }
            // In an expanded parent, a pending new folder selects the parent (or the new node
            // itself at the top level) so the list view shows where it went. Otherwise the current
            // selection and its expansion are remembered, the tree is relaid out, and both are put
            // back.
            if (curNode.IsExpanded)
            {
                TreeNode selectedTreeNodeTemp = this.SelectedNode;

                if (!string.IsNullOrEmpty(AppCommon.NewFolderFullPath))
                {
                    if (tnNewNode.Parent != null)
                    {
                        if (!tnNewNode.Parent.IsSelected)
                        {
                            this.SelectedNode = tnNewNode.Parent;
                        }
                    }
                    else
                    {
                        this.SelectedNode = tnNewNode;
                    }
                    this.Focus();
                    this.UpdateTreeView();
                    return; 
                }
                // This expects a selected node; selectedTreeNodeTemp is used without a null check.
                isExpanded = selectedTreeNodeTemp.IsExpanded;
                this.UpdateTreeView();

                this.FocusOldNode(selectedTreeNodeTemp);
                if (isExpanded)
                    this.SelectedNode.Expand();
                else
                    this.SelectedNode.Collapse(); 
            }
            else
            { 
                
                // In a collapsed parent, the PhotoAlbumns, VideoCollections and MyFiles roots are
                // expanded so the new folder shows; other parents stay collapsed after relayout if
                // they were collapsed before.
                if (!string.IsNullOrEmpty(AppCommon.NewFolderFullPath))
                { 
                    if ((curNode.Name == "PhotoAlbumns") || (curNode.Name == "VideoCollections") || (curNode.Name == "MyFiles"))
                    { 
                        curNode.Expand();
                        return; 
                    }
                }
                else
                {
                    this.UpdateTreeView();

                    if ((curNode.Name == "PhotoAlbumns") || (curNode.Name == "VideoCollections") || (curNode.Name == "MyFiles"))
                    {
                        curNode.Expand();
                        return;
                    }
                    if(!isExpanded)
                    {
                        curNode.Collapse();
                    }
                }
            }
        }

        /// <summary>
        /// Sends the list view the reload message for the current panel; every panel other than
        /// photo and video uses the MyFiles message. In the photo and video panels, a selected
        /// library node (TreeNodeData) makes the list reload that library's root rather than the
        /// folder passed in.
        /// </summary>
        private void ReloadListview(DirectoryInfo di)
        {
            string strNotification = "MYFILESUPDATELISTVIEWRELOADINGDATA";
            if (_appPanel == AppPanel.MyPhoto)
            {
                strNotification = "MYPHOTOSUPDATELISTVIEWRELOADINGDATA";
                if (this.SelectedNode != null && this.SelectedNode.Tag is TreeNodeData)
                {
                    di = new DirectoryInfo(Constants.strurDriveMyPhotoFullPath);
                }
            }
            else if (_appPanel == AppPanel.MyVideos)
            {
                strNotification = "MYVIDEOSSUPDATELISTVIEWRELOADINGDATA";
                if (this.SelectedNode != null && this.SelectedNode.Tag is TreeNodeData)
                {
                    di = new DirectoryInfo(Constants.strurDriveMyVideosFullPath); 
                }
            }
            AppCommon.mAppLevelMessenger.NotifyColleagues(strNotification, di);
        }
        #endregion
        #region Overrid Event
        /// <summary>
        /// The drag flag is reset on each selection and set again only for the Photos, Videos and
        /// MyMusic panels. A selection of nothing, or of a node with blank text, is undone by going
        /// back to oldTreeNode.
        /// </summary>
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            AppCommon.DisableCursorDraggingStatus = false;
            if (e == null || e.Node == null || string.IsNullOrEmpty(e.Node.Text.Trim()))
            {
                if (this.oldTreeNode != null)
                {
                    this.SelectedNode = oldTreeNode;
                }
                return;
            }
            try
            {
                TreeNodeData ndMsg = e.Node.Tag as TreeNodeData;
                if (ndMsg != null)
                {
                    // Nodes that may not be clicked bounce the selection. For the PLAYLISTS header
                    // with no playlists, the selection goes back to the previous node or, if there
                    // was none, is cleared along with the header text; with playlists, it goes to
                    // the previous node or else the first playlist. Setting SelectedNode raises
                    // AfterSelect again for the new node.
                    if (!ndMsg.AllowedClicked)
                    {
                        if (e.Node.Name.ToUpper() == "PLAYLISTS")
                        {
                            if (e.Node.Nodes.Count == 0)
                            {
                                if (oldTreeNode == null)
                                {
                                    SelectedNode = null;
                                    AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_CLEARHEADERTEXT", new Object());
                                }
                                else
                                {
                                    SelectedNode = oldTreeNode;
                                }
                            }
                            else
                            {
                                if (oldTreeNode != null)
                                {
                                    SelectedNode = oldTreeNode;
                                }
                                else
                                {
                                    SelectedNode = e.Node.Nodes[0];
                                }
                            }
                        }
                        else
                        {
                            SelectedNode = this.oldTreeNode;
                        }
                        return;
                    }
                
                 if (ndMsg.ChildPanel == "Photos" || ndMsg.ChildPanel == "Videos" || ndMsg.ChildPanel =="MyMusic")
                    {
                        AppCommon.DisableCursorDraggingStatus = true; 
                    }
                }
                else if (null != AppCommon.mAppLevelMessenger)
                {
                    // Folder and playlist nodes (anything not tagged TreeNodeData) ask the
                    // colleagues to show their view.
                    AppCommon.mAppLevelMessenger.NotifyColleagues("ChangeViewVisibleChanged", true);
                }
                // base.OnAfterSelect raises AfterSelect to subscribers only for selections that
                // were not bounced above, and only those become oldTreeNode.
                base.OnAfterSelect(e);
                e.Node.ContextMenu = this.contextMenu;//设置ContextMenu的一个属性，即关联TreeNode
                UpdateStatusContentMenu(e.Node);

                this.oldTreeNode = e.Node;
                this.Focus();
            }
            catch
            { }
        }

        #endregion
        #region IColleague Members

        /* 存储上一次选中的Node*/
        private TreeNode oldTreeNode;

        /// <summary>
        /// URDRIVE_CHANGEMODULE expects an AppPanel in args and CreateNewFolderInMyMusic a base
        /// name for the new playlist. The other messages are handled after the switch because both
        /// of its cases return.
        /// </summary>
        public void OnMessageNotification(string message, object args)
        {
            switch (message)
            {
                case "URDRIVE_CHANGEMODULE":  //切换模块
                    {
                        this._appPanel = (AppPanel)args;
                         return;
                    }
                case "CreateNewFolderInMyMusic":
                    {
                        this.CreatePlayList(args);    //在 "MyMusic" 新建一个"PlayList"
                         return;
                    }
            }
            // args is { panel, path } as menuDel_Click sends it. The tree reacts only when the
            // deletion came from another panel and this tree shows folders: if its selected folder
            // is the deleted path (compared ignoring case, since the sender lower-cases it), the
            // selection moves to the previous sibling, else the next, else the parent.
            if (message == "URDRIVE_DELETEDFOLDER")
            {
                try
                {
                    if (((object[])args).Length < 2)
                    {
                        return; 
                    }
                    if (this._appPanel != (AppPanel)((object[])args)[0])
                    {
                        if (_appPanel == AppPanel.MyFiles || _appPanel == AppPanel.MyPhoto || _appPanel == AppPanel.MyVideos)
                        {
                            if (SelectedNode != null && SelectedNode.Tag != null && SelectedNode.Tag is DirectoryInfo &&
                                String.Compare(((DirectoryInfo)SelectedNode.Tag).FullName, (((object[])args)[1]).ToString(), true) == 0)
                            {
                                if (this.SelectedNode.PrevNode != null)
                                {
                                    this.SelectedNode = this.SelectedNode.PrevNode;
                                }
                                else if (this.SelectedNode.NextNode != null)
                                {
                                    this.SelectedNode = this.SelectedNode.NextNode;
                                }
                                else if (this.SelectedNode.Parent != null)
                                {
                                    this.SelectedNode = this.SelectedNode.Parent;
                                }
                            }
                        }
                    }
                
                }
                catch
                { }
            }
            else if (message == "URDRIVE_DRAGFOLDER_MYFILESMODULES")
            {
                // args is the path of the folder dropped into MyFiles; it is treated as a creation
                // of "root + name" under the MyFiles root, and the top-level MyFiles node is then
                // collapsed and expanded so its children are redrawn.
                if (this.SelectedNode != null)
                {
                    DirectoryInfo dirInfoMyFiles = this.SelectedNode.Tag as DirectoryInfo;
                    // Only a tree whose selected node holds a folder takes the dropped folder; a
                    // TreeNodeData tag, as a library node has, leaves this tree as it is.
                    if (dirInfoMyFiles != null && dirInfoMyFiles.FullName != Constants.strurDriveMyFilesFullPath)
                    {
                        this._type = FileWatcherType.Created;
                        this.strRenamedFullPath = string.Empty;
                        string strRootName = Path.GetFileName(args.ToString());
                        ProcessFolderByFileWatcher(Constants.strurDriveMyFilesFullPath + strRootName, strRootName);

                        foreach (TreeNode treeNodeTemp in this.Nodes)
                        {
                            dirInfoMyFiles = treeNodeTemp.Tag as DirectoryInfo;
                            if (treeNodeTemp.Name == "MyFiles" && dirInfoMyFiles != null &&
                                dirInfoMyFiles.FullName == Constants.strurDriveMyFilesFullPath)
                            {
                                treeNodeTemp.Collapse();
                                treeNodeTemp.Expand();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works on the first top-level node whose TreeNodeData.ChildPanel is PLAYLISTS.
        /// PlayListManager supplies the next index and a name derived from args; if AddPlayList
        /// fails no node is added. Otherwise the new node is tagged with its PlayListItem,
        /// selected, and opened in the rename editor at once.
        /// </summary>
        private void CreatePlayList(object args)
        {
            this.Cursor = Cursors.WaitCursor;
            TreeNodeData nodInfo = null;
            foreach (TreeNode nodMyMusic in this.Nodes)
            {
                nodInfo = nodMyMusic.Tag as TreeNodeData;
                if (nodInfo != null && nodInfo.ChildPanel.ToUpper().Equals("PLAYLISTS"))
                {
                    PlayListItem item = new PlayListItem();
                    item.PlayListIndex = PlayListManager.GetInstance().GetMaxPlayListIndex();
                    item.PlayListName = PlayListManager.GetInstance().GetLastNameInPlayList(args.ToString());
                    if (!PlayListManager.GetInstance().AddPlayList(item))
                    {
                        break;
                     }
                    TreeNode treeNodePlayList = new TreeNode();
                    treeNodePlayList.Name = item.PlayListName;
                    treeNodePlayList.Text = item.PlayListName;
                    treeNodePlayList.Tag = item;
                    nodMyMusic.Nodes.Add(treeNodePlayList);
                    SelectedNode = treeNodePlayList; 
                    this.Focus();
                    EnableTreeNodeEditByTreeNode(treeNodePlayList);
                    break;
                }

            }
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region Custom Scrollbar
        /// <summary>
        /// Win32 message and scroll-bar identifiers; the nested uPictureBox reads the same
        /// constants from the enclosing class.
        /// </summary>
        private const int WM_PAINT = 0x000F;
        private const int WM_HSCROLL = 0x0114;
        private const int WM_VSCROLL = 0x0115;
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_LBUTTONDBLCLK = 0x0203;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_MOUSELEAVE = 0x02A3;
        private const int WM_CONTEXTMENU = 0x007B;
        private const int SB_HORZ = 0;
        private const int SB_VERT = 1;

        /// <summary>
        /// base.WndProc runs first so the native control updates its state, and the native scroll
        /// bars are hidden after every message so only the external UdScrollBarEx bars show. Each
        /// message kind then feeds the overlay, the external bars or the tooltip.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);
            Win32API.ShowScrollBar(this.Handle, SB_HORZ, false);
            Win32API.ShowScrollBar(this.Handle, SB_VERT, false);
            if (m.Msg == WM_PAINT)
            {
                // myPaintedFirstTime tells OnFontChanged and the BorderStyle setter that UserPaint
                // is now being toggled and must be switched off around their base calls.
                myPaintedFirstTime = true;

                if (!myUpToDate || !myCaretUpToDate)
                {
                    // A new capture is taken only when a handler marked it stale; otherwise the
                    // overlay is rebuilt from the existing myAlphaBitmap without calling
                    // GetBitmaps.
                    GetBitmaps();
                }

                myUpToDate = true;
                myCaretUpToDate = true;

                // If there is an old Image, clean it up.
                if (this.myPictureBox.Image != null)
                {
                    this.myPictureBox.Image.Dispose();
                    this.myPictureBox.Image = null;
                }

                /* Use this code to assign the Alpha version of the bitmap to the PictureBox control */
                this.myPictureBox.Image = (Image)myAlphaBitmap.Clone();

            }
            else if (m.Msg == WM_HSCROLL
                || m.Msg == WM_VSCROLL)
            {

                // Scrolling moves the visible nodes, so listeners are told and the capture is
                // retaken.
                if (Scroll != null)
                     Scroll();
                myUpToDate = false;
                this.Invalidate();
            }
            else if (m.Msg == WM_LBUTTONDOWN)
            {
                // Button-down messages posted by the overlay land here. The overlay fills the
                // client area, so its coordinates are the tree's own and base.WndProc has already
                // selected the node under the pointer; the external vertical bar is then synced to
                // the native position.
                int nPos = Win32API.GetScrollPos(this.Handle, SB_VERT);


                if (_verticalScrollBar != null)
                {
                    _verticalScrollBar.Value = nPos;
                }
                myUpToDate = false; 
                // Synthetic arguments: left button, two clicks, all coordinates zero; OnMouseClick
                // reads the real pointer position from Cursor.Position.
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0);
                OnMouseClick(e);
                this.Invalidate();  
            }

            else if (m.Msg == WM_RBUTTONDOWN

                || m.Msg == WM_LBUTTONDBLCLK)
            {
                // Right button-down and double-click both run the double-click and click handlers
                // with left-button arguments, so OnMouseClick's right-button branch is not reached
                // from here.
                int nPos = Win32API.GetScrollPos(this.Handle, SB_VERT);

                if (_verticalScrollBar != null)
                {
                    _verticalScrollBar.Value = nPos;
                }
                myUpToDate = false;
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0);

                OnMouseDoubleClick(e);
                OnDoubleClick(new EventArgs()); 
                OnMouseClick(e); 
            }
            else if (m.Msg == WM_MOUSEMOVE)
            {
                
                // A nonzero WParam means a mouse button or modifier key is held while moving (the
                // MK_ flags), as during a drag, so the capture is redone.
                if (m.WParam.ToInt32() != 0)
                {
                    myUpToDate = false; 

                    this.Invalidate();              
                }    
                Point ptMouse = Cursor.Position;
                Point ptMouseClicked = this.PointToClient(ptMouse);
                TreeNode nod = this.GetNodeAt(ptMouseClicked);
                if (nod != null)
                {                    
                    // The tooltip is placed 20 pixels below the pointer so it does not cover the
                    // node text.
                    ptMouseClicked.Y = ptMouseClicked.Y + 20;
                    this.ptToolTips = ptMouseClicked;
                    this.strToolTips = nod.Text; 
                    // Hovering starts a one-second timer whose Tick counts hoverTicks up. Leaving
                    // every node resets hoverTicks to 0, so the tooltip appears only after several
                    // ticks on a node.
                    myTimer1.Start();
                }
                else
                {
                    // Leaving every node stops the timer, clears the pending text and point,
                    // resets the tick count and hides any tooltip.
                    myTimer1.Stop();
                    this.strToolTips = string.Empty; 
                    this.ptToolTips = Point.Empty; 
                    hoverTicks = 0; 
                    toolTip1.Hide(this); 
                }
            }
            // Both ranges are read after every message so any change in scrollable size reaches
            // the external bars.
            int horzPosMin = 0, horzPosMax = 0, vertPosMin = 0, vertPosMax = 0;
            Win32API.GetScrollRange(this.Handle, SB_HORZ, out horzPosMin, out horzPosMax);

            Win32API.GetScrollRange(this.Handle, SB_VERT, out vertPosMin, out vertPosMax);//设置滚动条的值


            // The external scroll bars are updated only when either native scroll maximum changes.
            // This keeps them from being rebuilt on every message. SB_HORZ fills horzPos* and
            // SB_VERT fills vertPos*.
            if (vertPosMax != this._verticalScrollMaxValue || horzPosMax != this._horizontalScrollMaxValue)
            {
                if (_verticalScrollBar != null)
                {
                    _verticalScrollBar.UpdateScrollBar(this.Handle);
                    // The vertical bar is stretched to the control's height each time it is
                    // rebuilt.
                    _verticalScrollBar.Height = Height;
                }
                _verticalScrollMaxValue = vertPosMax;
                if (_horizontalScrollBar != null)
                {
                    _horizontalScrollBar.UpdateScrollBar(this.Handle);
                }
                _horizontalScrollMaxValue = horzPosMax;
            }
        }
        /// <summary>
        /// The built-in label edit is always cancelled; the custom label editor is opened instead
        /// when EnableTreeNodeEditByTreeNode allows it.
        /// </summary>
        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            e.CancelEdit = true; 
            base.OnBeforeLabelEdit(e);
            EnableTreeNodeEditByTreeNode(e.Node); 
        }


        /// <summary>
        /// Renaming is refused for TreeNodeData nodes, for the photo, music, video, apps and
        /// MyFiles roots (paths compared ignoring case), and for playlists whose index is -1. The
        /// check looks at nod, but EnableTreeNodeEdit places the editor over SelectedNode.
        /// </summary>
        private void EnableTreeNodeEditByTreeNode(TreeNode nod)
        {
            if (nod!=null)
            {
                bool isAccess = true;
                TreeNodeData tagMyView = nod.Tag as TreeNodeData;
                if (tagMyView != null)
                {
                    isAccess = false;
                }
                else if (nod.Tag is DirectoryInfo)
                {
                    DirectoryInfo dirInfoTemp = nod.Tag as DirectoryInfo;
                    string _fullPhotoLibraryPath = Constants.strurDriveMyPhotoFullPath;
                    string _fullMusicLibraryPath = Constants.strurDriveMyMusicFullPath;
                    string _fullVideoLibraryPath = Constants.strurDriveMyVideosFullPath;
                    string _fullAppLibraryPath = Constants.strurDriveMyAppsFullPath;
                    string _fullMyFilesLibraryPath = Constants.strurDriveMyFilesFullPath;

                    if (dirInfoTemp.FullName.ToLower() == _fullPhotoLibraryPath.ToLower()
                        || dirInfoTemp.FullName.ToLower() == _fullMusicLibraryPath.ToLower()
                        || dirInfoTemp.FullName.ToLower() == _fullVideoLibraryPath.ToLower()
                        || dirInfoTemp.FullName.ToLower() == (_fullAppLibraryPath.ToLower())
                        || dirInfoTemp.FullName.ToLower() == (_fullMyFilesLibraryPath.ToLower()))
                    {
                        isAccess = false;

                    }
                }
                else if (nod.Tag is PlayListItem)
                {
                    PlayListItem item = nod.Tag as PlayListItem;
                    if (item.PlayListIndex == -1) isAccess = false;
                }
                if (isAccess)
                {
                    EnableTreeNodeEdit();
                }
            }
        }
        /// <summary>
        /// Focuses the tree on every size change and rebuilds both external bars from the native
        /// scroll state.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.Focus();
            if (_verticalScrollBar != null)
            {
                _verticalScrollBar.UpdateScrollBar(this.Handle);
                _verticalScrollBar.Height = Height;
            }
            if (_horizontalScrollBar != null)
            {
                _horizontalScrollBar.UpdateScrollBar(this.Handle);
            }
        }
        #region Properties


        /// <summary>
        /// The components container owns the hover timer and the tooltip, so disposing it disposes
        /// them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Clean up any components being used.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }




        /// <summary>
        /// Hides the base property, so this logic runs only when the property is set through a
        /// UdTreeView reference. Dropping both bitmaps makes GetBitmaps build them again at the new
        /// client size.
        /// </summary>
        public new BorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }
            set
            {
                if (this.myPaintedFirstTime)
                {
                    this.SetStyle(ControlStyles.UserPaint, false);
                }
                // Must be set before we set the border style to special, otherwise we get two borders.
                base.BorderStyle = value;
                if (this.myPaintedFirstTime)
                {
                    this.SetStyle(ControlStyles.UserPaint, true);
                }
                myBitmap = null;
                myAlphaBitmap = null;
                myUpToDate = false;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The getter returns the color with alpha 255, since FromArgb with three parts is opaque.
        /// GetBitmaps sets BackColor to the BackAlpha version, and that goes through this setter
        /// too: with White and alpha 10, the base becomes (10, 255, 255, 255) while the getter
        /// still returns opaque white. The setter does not invalidate.
        /// </summary>
        public new Color BackColor
        {
            get
            {
                Color c = base.BackColor;
                return Color.FromArgb(c.R, base.BackColor.G, base.BackColor.B);
            }
            set
            {


                myBackColor = value;
                base.BackColor = value;

                myUpToDate = false;
            }
        }
        

        /// <summary>
        /// External bar supplied by the owner; WndProc and OnSizeChanged refresh it from this
        /// control's handle. It must be set before any rename starts, since EnableTreeNodeEdit
        /// reads its Visible without a null check.
        /// </summary>
        public UdScrollBarEx VerticalScrollBar
        { 
            get { return _verticalScrollBar; }
            set 
            {
                _verticalScrollBar = value;
            }
        }
        /// <summary>
        /// External horizontal bar; unlike the vertical one, its height is never adjusted here.
        /// </summary>
        public UdScrollBarEx HorizontalScrollBar
        {
            get { return _horizontalScrollBar; }
            set
            {
                _horizontalScrollBar = value;
            }
        }
        
        /// <summary>
        /// Measures a single "X" and truncates the height to whole pixels.
        /// </summary>
        private int GetFontHeight()
        {
            Graphics myGraphics = this.CreateGraphics();
            SizeF size = myGraphics.MeasureString("X", this.Font);
            myGraphics.Dispose();
            return (int)size.Height;
        }

        /// <summary>
        /// Rebuilds myBitmap when either bitmap is missing or its size differs from Width and
        /// Height, then creates it at ClientRectangle size; the two sizes agree while BorderStyle
        /// is None, as InitializeComponent sets it. The alpha bitmap is rebuilt on every call.
        /// </summary>
        private void GetBitmaps()
        {
            if (this.myBitmap == null || this.myAlphaBitmap == null
                || this.myBitmap.Width != this.Width || this.myBitmap.Height != this.Height
                || this.myAlphaBitmap.Width != this.Width || this.myAlphaBitmap.Height != this.Height)
            {
                if (this.myBitmap != null)
                {
                    this.myBitmap = null;
                }
                if (this.myAlphaBitmap != null)
                {
                    this.myAlphaBitmap = null;
                }
            }
            if (this.myBitmap == null)
            {
                // A new bitmap has no capture in it yet, so the capture flag is cleared to force
                // one.
                this.myBitmap = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
                this.myUpToDate = false;
            }
            if (this.myUpToDate == false)
            {
                /* We need to turn off our custom Paint event handler, since CaptureWindow() will write
                 * into the Bitmap object the results of the control itself drawing itself. */
                this.SetStyle(ControlStyles.UserPaint, false);

                /* Ask Windows to draw the control into our Bitmap object */
                Win32API.CaptureWindow(this, ref myBitmap);

                /* Re-enable the UserPaint style so that we can see if the user is trying to draw */
                this.SetStyle(ControlStyles.UserPaint, true);

                /* Enable the ability to have a transparent BackColor so that the remap table transaction 
                 * (to make a bitmap transparent later on) does not have to deal with crafty values. */
                this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

                /* Assign the backcolor to the real control */
                this.BackColor = Color.FromArgb(myBackAlpha, myBackColor);

             }

            /* Make a rectangle which is the same size as the bitmap we captured above */
            Rectangle r = new Rectangle(0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);

            /* Make an ImageAttributes object which we can use to do our dirty deed */
            ImageAttributes ia = new ImageAttributes();

            /* Create a transparency table for the ImageAttributes object */
            ColorMap[] cmap = new ColorMap[1];
            // The remap turns only pixels exactly equal to the opaque back color into the
            // BackAlpha version; text, marks and the selection band keep full alpha. With White
            // and alpha 10, each (255, 255, 255, 255) pixel becomes (10, 255, 255, 255).
            cmap[0] = new ColorMap();
            cmap[0].OldColor = Color.FromArgb(255, myBackColor);
            cmap[0].NewColor = Color.FromArgb(myBackAlpha, myBackColor);

            /* Assign the transparency tanber to the ImageAttributes object */
            ia.SetRemapTable(cmap);

            // The previous alpha bitmap is disposed before being replaced, since the overlay holds
            // only a clone of it.
            if (this.myAlphaBitmap != null)
            {
                this.myAlphaBitmap.Dispose();
            }

            /* Create a dummy bitmap to hold the alpha version of the screen capture... */
            this.myAlphaBitmap = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);

            /* ... and get a graphics object to the bitmap, so that we can draw into it. */
            Graphics g = Graphics.FromImage(this.myAlphaBitmap);

            /* Draw the captured bitmap into the dummy bitmap, using our ImageAttributes object 
             * to properly do transparency. */
            g.DrawImage(this.myBitmap, r, 0, 0,
            this.ClientRectangle.Width, this.ClientRectangle.Height,
            GraphicsUnit.Pixel, ia);

            /* Free the graphics object */
            g.Dispose();
        }

        #endregion
       
       
        #endregion           

        #region "Miscellaneous Events"
        /// <summary>
        /// The timer ticks every 1000 ms from its first Start, so the tooltip appears on the third
        /// tick, about three seconds after the pointer reaches a node, and stays for 2000 ms.
        /// hoverTicks is reset only when the pointer leaves all nodes.
        /// </summary>
        private void myTimer1_Tick(object sender, System.EventArgs e)
        {
            hoverTicks++; 
            if (hoverTicks > 2 && !string.IsNullOrEmpty(this.strToolTips) && !this.ptToolTips.IsEmpty)
            {
                myTimer1.Stop(); 
                this.toolTip1.Show(this.strToolTips, this, ptToolTips, 2000);
            }

        }

        #region Control overridings
        #region private fields
        private ToolTip toolTip1;
        /// <summary>
        /// Last native scroll maxima the external bars were built from; WndProc compares new maxima
        /// against them.
        /// </summary>
        private int _verticalScrollMaxValue = 0;
        private int _horizontalScrollMaxValue = 0;
        private uPictureBox myPictureBox; 
        /// <summary>
        /// Public so owners can reach the download indicator; OnDrawNode controls its position and
        /// visibility.
        /// </summary>
        public PictureBox _loadingCircle;
        /// <summary>
        /// False means the window must be captured again into myBitmap on the next WM_PAINT; many
        /// handlers clear it before invalidating.
        /// </summary>
        private bool myUpToDate;
        /// <summary>
        /// Cleared by focus changes; WM_PAINT treats it like myUpToDate and sets both to true
        /// afterwards.
        /// </summary>
        private bool myCaretUpToDate;
        /// <summary>
        /// Set on the first WM_PAINT and never cleared.
        /// </summary>
        private bool myPaintedFirstTime;
        /// <summary>
        /// Raw capture of the control's own drawing; myAlphaBitmap holds the remapped version, and
        /// the overlay shows a clone of that.
        /// </summary>
        private Bitmap myBitmap;
        private Bitmap myAlphaBitmap;
        private System.Windows.Forms.Timer myTimer1;
        private UdScrollBarEx _verticalScrollBar;
        private UdScrollBarEx _horizontalScrollBar;
        #endregion

        /// <summary>
        /// Selection saved before a watcher-created node is inserted and restored after sorting;
        /// the Created handler and the playlist deletion clear it.
        /// </summary>
        private TreeNode oldSelectedTreeNode;

        #endregion
        #endregion "Miscellaneous Events"
        /// <summary>
        /// Text and point of the tooltip waiting for the hover timer; an empty text or point stops
        /// it from showing.
        /// </summary>
        private String strToolTips = string.Empty;
        private Point ptToolTips = Point.Empty;
        int hoverTicks = 0; 
        #region Enum
        /// <summary>
        /// Kind of watcher change being applied; Unknown only until the first event arrives.
        /// </summary>
        enum FileWatcherType
        {
            Created,
            Deleted,
            Renamed,
            Unknown
        }
        #endregion
        #region Private variables
        /// <summary>
        /// Shared between the watcher handlers, which set it on a worker thread, and
        /// ProcessTreeNode, which reads it on the UI thread during the Invoke.
        /// </summary>
        private FileWatcherType _type=FileWatcherType.Unknown;
        /// <summary>
        /// New full path of a renamed folder; empty for creations and deletions.
        /// </summary>
        private string strRenamedFullPath = String.Empty;
        
        #endregion
        #region TreeView
        private IContainer components;
        private System.Windows.Forms.ContextMenu contextMenu;
        private System.Windows.Forms.MenuItem menuRename;
        private System.Windows.Forms.MenuItem menuDel;
        private System.Windows.Forms.MenuItem menuHomePage;
        /// <summary>
        /// Label control used as the rename box; its ValidText flag tells the LostFocus handler
        /// whether to commit or to take the focus back.
        /// </summary>
        private UdTreeNodeLabel lbTreeNodeEditor;
        /// <summary>
        /// Invoked after a successful folder rename, with the new path as the sender and null
        /// arguments.
        /// </summary>
        public event EventHandler AfterRenamingFolderOnTreeView;
        /// <summary>
        /// Node keys are left alone and only Text changes, so lookups by key keep working. In the
        /// MyFiles panel only the MYFILES root is retitled; in other panels top-level nodes and
        /// their direct children take the localized text whenever the lookup returns something
        /// non-empty.
        /// </summary>
        public void LocalizationText()
        {
            try
            {
                string strText = string.Empty; 
                foreach (TreeNode nodTemp in this.Nodes)
                {
                    if (this.CurrentAppPanel == AppPanel.MyFiles)
                    {
                        if (nodTemp.Name.ToUpper() == "MYFILES")
                        {
                            nodTemp.Text = AppCommon.GetLocalizationTextByNodName(nodTemp.Name);
                            break; 
                        }
                    }
                    else
                    {
                        strText = AppCommon.GetLocalizationTextByNodName(nodTemp.Name);
                        if (!string.IsNullOrEmpty(strText))
                        {
                            nodTemp.Text = strText;
                        }
                        if (nodTemp.Nodes.Count > 0)
                        {
                            foreach (TreeNode childNode in nodTemp.Nodes)
                            {
                                strText = AppCommon.GetLocalizationTextByNodName(childNode.Name);
                                if (!string.IsNullOrEmpty(strText))
                                {
                                    childNode.Text = strText;
                                }
                            }
                        }
                    }
                }
                Focus();
                Refresh();
            }
            catch
            { }
        }
        #region Component Designer generated code
        /// <summary>
        /// OwnerDrawAll hands every node's drawing to OnDrawNode, and the rename label is added
        /// hidden as a child control. The container is created before the timer because the timer
        /// joins it.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.components = new System.ComponentModel.Container();
            this.myTimer1 = new System.Windows.Forms.Timer(this.components);
            this.myTimer1.Interval = 1000;
            this.myTimer1.Tick += new System.EventHandler(myTimer1_Tick);
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.menuRename = new System.Windows.Forms.MenuItem();
            this.menuDel = new System.Windows.Forms.MenuItem();
            this.menuHomePage = new System.Windows.Forms.MenuItem();
            this.contextMenu.MenuItems.AddRange(
                new System.Windows.Forms.MenuItem[] {this.menuRename, this.menuDel, this.menuHomePage});

            // contextMenu 
            this.contextMenu.Name = "contextMenu";
            // menuRename
            this.menuRename.Name = "menuRename";
            this.menuRename.Text = "Rename";
            // menuHomePage
            this.menuRename.Click += new System.EventHandler(this.menuRename_Click);
            this.menuHomePage.Name = "menuHomePage";
            this.menuHomePage.Text = "Home Page";
            this.menuHomePage.Click += new System.EventHandler(this.menuHomePage_Click);
             this.lbTreeNodeEditor = new UdTreeNodeLabel();
            this.lbTreeNodeEditor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lbTreeNodeEditor_KeyPress);
            this.lbTreeNodeEditor.Visible = false;
            //
            // lbTreeNodeEditor
            //
            this.lbTreeNodeEditor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbTreeNodeEditor.CausesValidation = true;
            this.lbTreeNodeEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbTreeNodeEditor_KeyDown);
            this.lbTreeNodeEditor.LostFocus += new System.EventHandler(this.lbTreeNodeEditor_LostFocus);
            this.lbTreeNodeEditor.AutoSize = true;
            this.Controls.Add(this.lbTreeNodeEditor);

            this.menuDel.Name = "menuDel";
            this.menuDel.Text = "Delete";
            this.menuDel.Click += new System.EventHandler(this.menuDel_Click);

            this.BorderStyle = System.Windows.Forms.BorderStyle.None;

            this.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ItemHeight = 25;
            this.LineColor = System.Drawing.Color.Black;
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #region Context Menu

        /// <summary>
        /// A character from the special-character list marks the text invalid and turns the
        /// keystroke into Escape (27), so the character is never typed, then shows the
        /// illegal-character message.
        /// </summary>
        private void lbTreeNodeEditor_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            
            if (AppCommon.DataPool.lstSpecialCharacters.Contains(e.KeyChar.ToString()))
            {
                this.lbTreeNodeEditor.ValidText = false;
                e.KeyChar = (char)Keys.Escape;
                string strIllegalCharMessage = LocalizationWrapper.GetLocalizationText("PRM_URDRIVE_ILLEGALCHARACTER");
                DialogResultHelper.SysInformation(strIllegalCharMessage); 
                // Once the message is answered the editor takes the focus back. It is also made
                // the form's active control, the one the window's activation focuses (else the
                // screen that holds the tree, and the edit would end).
                this.lbTreeNodeEditor.Focus();
                this.FindForm().ActiveControl = this.lbTreeNodeEditor;
            }
            else
            {
                this.lbTreeNodeEditor.ValidText = true;
            }
        }

        /// <summary>
        /// An invalid mark means the message box took the focus: the editor takes it back and the
        /// mark is reset without renaming. Any other loss of focus commits the edit through
        /// DoRename.
        /// </summary>
        private void lbTreeNodeEditor_LostFocus(object sender, System.EventArgs e)
        {
            if (!this.lbTreeNodeEditor.ValidText)
            {
                this.lbTreeNodeEditor.Focus(); 
                this.lbTreeNodeEditor.ValidText = true;
                return;
            }
            DoRename(); 
        }

        /// <summary>
        /// Enter commits; DoRename hides the editor, and a later LostFocus call to DoRename finds
        /// the text cleared or unchanged and does nothing.
        /// </summary>
        void lbTreeNodeEditor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                DoRename();
            }
        }

        /// <summary>
        /// "Recently Played" is matched on its shown text; the other rename limits are applied only
        /// on the F2 and label-edit paths.
        /// </summary>
        void menuRename_Click(object sender, EventArgs e)
        {
            if(this.SelectedNode != null&& this.SelectedNode.Text != "Recently Played")
            {
                EnableTreeNodeEdit();
            }
        }

        /// <summary>
        /// Assumes a selected node. The editor spans from the node's left edge to the control's
        /// right edge, less 15 pixels while the vertical bar is visible: Width 200 and node X 30
        /// give 155. It sits 2 pixels below the node's top.
        /// </summary>
        private void EnableTreeNodeEdit()
        {
            this.lbTreeNodeEditor.Text = string.Empty; 
            this.lbTreeNodeEditor.Text = this.SelectedNode.Text;
            int _lbTreeNodeEditorWidth = _verticalScrollBar.Visible ? this.Width - this.SelectedNode.Bounds.Location.X - 15 : this.Width - this.SelectedNode.Bounds.Location.X;
            this.lbTreeNodeEditor.Bounds = new Rectangle(this.SelectedNode.Bounds.Location.X, this.SelectedNode.Bounds.Location.Y + 2,
                _lbTreeNodeEditorWidth, this.SelectedNode.Bounds.Size.Height);
            this.lbTreeNodeEditor.CausesValidation = true;
            this.lbTreeNodeEditor.Visible = true;
            this.lbTreeNodeEditor.Focus();
            this.lbTreeNodeEditor.Select();
            this.lbTreeNodeEditor.BringToFront();
        }

        /// <summary>
        /// Stops at the first illegal character, shows the message, clears the editor and returns
        /// false; an empty string passes.
        /// </summary>
        private bool CheckRenameStringValidation(string strOriginal)
        {
            bool isValidationSuccess = true;

            foreach (char charTemp in strOriginal)
            {
                if (AppCommon.DataPool.lstSpecialCharacters.Contains(charTemp.ToString()))
                {
                     String strIllegalCharMessage = LocalizationWrapper.GetLocalizationText("PRM_URDRIVE_ILLEGALCHARACTER");
                     DialogResultHelper.SysInformation(strIllegalCharMessage);
                     isValidationSuccess = false;
                    this.lbTreeNodeEditor.Text = string.Empty; 
                    break; 
                   
                }
            }
            return isValidationSuccess; 
        }

        /// <summary>
        /// The editor is hidden before any check, so a failed validation also closes it. Empty or
        /// unchanged text does nothing. Folder nodes are moved on disk, playlists are renamed
        /// through PlayListManager, and other nodes update XMLHelper by their NodName and type
        /// without changing their text here.
        /// </summary>
        private void DoRename()
        {
            try
            {
                this.lbTreeNodeEditor.SendToBack();
                this.lbTreeNodeEditor.Size = new Size(0, 0);
                this.lbTreeNodeEditor.Visible = false;
                if (!CheckRenameStringValidation(this.lbTreeNodeEditor.Text.Trim()))
                {
                    return;
                }
                if (!string.IsNullOrEmpty(this.lbTreeNodeEditor.Text.Trim()) &&
                    !this.lbTreeNodeEditor.Text.Trim().Equals(this.SelectedNode.Text.Trim()))
                {
                    DirectoryInfo dirInfo = this.SelectedNode.Tag as DirectoryInfo;
                    if (dirInfo != null && dirInfo.Exists)
                    {
                        string strSourceName = dirInfo.FullName;
                        string strDestName = Path.GetDirectoryName(dirInfo.FullName).TrimEnd('\\') + "\\" + this.lbTreeNodeEditor.Text;
                        try
                        {
                            // A case-only change such as "photos" to "Photos" gives equal paths
                            // when case is ignored, so the folder is moved through a "_temp" name
                            // in two steps.
                            if (String.Compare(strSourceName, strDestName, true) == 0)
                            {
                                Directory.Move(strSourceName, (strSourceName + "_temp"));
                                Directory.Move((strSourceName + "_temp"), strDestName);
                            }
                            else
                            {
                                Directory.Move(strSourceName, strDestName);
                            }
                            this.SelectedNode.Name = this.lbTreeNodeEditor.Text.Trim();
                            this.SelectedNode.Text = this.lbTreeNodeEditor.Text.Trim();

                            this.SelectedNode.Tag = new DirectoryInfo(strDestName);
                            if (this.AfterTreeNodeEdited != null)
                            {
                                this.AfterTreeNodeEdited.Invoke(null, null);
                            }
                            // Collapse and expand reload the renamed node's children. Sorting the
                            // parent then rebuilds its child list and collapses every child, so
                            // the node is reselected by its new path and its expansion is put
                            // back.
                            bool isExpanded = this.SelectedNode.IsExpanded;
                            this.SelectedNode.Collapse();
                            this.SelectedNode.Expand();

                            this.Focus(); 
                           if(this.AfterRenamingFolderOnTreeView != null)
                           {
                               this.AfterRenamingFolderOnTreeView.Invoke(strDestName, null);
                           }
                            this.SortSelectedNodeParent(true);
                           this.FocusOldNode(strDestName);
                           if (isExpanded && SelectedNode!=null)
                           {
                               SelectedNode.Expand();
                           }    
                        }
                        catch(System.Exception err)
                        {
                            // Failed moves show the exception message, passed through
                            // localization, and leave the node unchanged.
                            DialogResultHelper.SysInformation(LocalizationWrapper.GetLocalizationText(err.Message.ToString()));
                        }
                    }
                    else
                    {
                        PlayListItem item = this.SelectedNode.Tag as PlayListItem;
                        if (item != null)
                        {
                            try
                            {
                                if (PlayListManager.GetInstance().RenamePlayList(item, this.lbTreeNodeEditor.Text.Trim()))
                                {
                                    SelectedNode.Name = this.lbTreeNodeEditor.Text.Trim();
                                    SelectedNode.Text = this.lbTreeNodeEditor.Text.Trim();

                                    item.PlayListName = this.lbTreeNodeEditor.Text.Trim(); 
                                    SelectedNode.Tag = item; 
                                    if(this.AfterTreeNodeEdited!=null)
                                    {
                                        AfterTreeNodeEdited.Invoke(null, null); 
                                    }
                                    this.Focus(); 
                                }
                            }
                            catch(System.Exception err)
                            {
                                DialogResultHelper.SysInformation(LocalizationWrapper.GetLocalizationText(err.Message.ToString()));
                            }
                       }
                        else
                        {
                            
                            // The cast assumes a TreeNodeData tag once the folder and playlist
                            // cases are ruled out.
                            TreeNodeData tag = (TreeNodeData)this.SelectedNode.Tag;
                            XMLHelper.UpdateTreeManagerTextByNodeName(tag.NodName, tag.type);
                        }
                    }
                    this.lbTreeNodeEditor.Text = string.Empty;
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Requires a selected node that has a parent. The children are sorted with
        /// TreeNodeComparer and then by number, the list is cleared and refilled, and each child is
        /// collapsed, which loses the selection; callers reselect afterwards.
        /// </summary>
        private void SortSelectedNodeParent(bool setMeAsSelected)
        {
            TreeNodeCollection nodes = this.SelectedNode.Parent.Nodes;
            ArrayList anod = new ArrayList();

            foreach (TreeNode nod in nodes)
            {
                anod.Add(nod);
            }
            anod.Sort(new TreeNodeComparer());
            TreeNode parentNode = this.SelectedNode.Parent;
            this.SelectedNode.Parent.Nodes.Clear();

            anod = SortTreeNodesByNumber(anod); 
            foreach (TreeNode item in anod)
            {
                parentNode.Nodes.Add(item);
                item.Collapse(); 
            }
        }

        /// <summary>
        /// Rebuilds node's children in number order, then for each child reported as expanded after
        /// re-adding, expands it and sorts its children too; each call ends with a relayout through
        /// UpdateTreeView.
        /// </summary>
        private void SortTreeNodesByNumber(TreeNode node)
        {
            ArrayList list = new ArrayList(); 
            foreach (TreeNode node2 in node.Nodes)
            {
                list.Add(node2);
            }
            //sort 
            list = SortTreeNodesByNumber(list);  
            node.Nodes.Clear();
            foreach (TreeNode n in list)
            {
                node.Nodes.Add(n);
                if (n.IsExpanded)
                {
                    n.Expand();
                    SortTreeNodesByNumber(n); 
                }
            }
            this.UpdateTreeView(); 
        }

        /// <summary>
        /// For each position i, the number between the first '(' and the last ')' of its key
        /// becomes the bar. A later key that starts with i's prefix, contains '(' and ends with ')'
        /// is swapped in when its number is lower. For "New (3)" then "New (2)": the prefix is
        /// "New", 2 is below 3, so the pair swaps. A key without parentheses keeps number -1, and a
        /// failed parse yields 0, so such keys are never swapped in.
        /// </summary>
        private ArrayList SortTreeNodesByNumber(ArrayList list)
        {

            if (list != null && list.Count > 0)
            {
                string nameTemp = string.Empty; 
                string strNodeName = string.Empty; 
                object obj = null;
                int number = -1;
                string prefixStringOriginal="";

                for (int i = 0; i < list.Count; i++)
                {
                    number = -1;
                    strNodeName = ((TreeNode)list[i]).Name; 
					int xPosStart=-1;
					int xPosEnd=-1;
						xPosStart = strNodeName.IndexOf('(');
						xPosEnd = strNodeName.LastIndexOf(')');
						if(xPosStart > -1 && xPosEnd > -1)
						{
	                        int.TryParse(strNodeName.Substring(xPosStart + 1, xPosEnd - xPosStart -1), out number); 
							// This assumes a space before '(', as in "Name (2)"; a name starting
							// with '(' has an empty prefix.
							prefixStringOriginal =strNodeName.Substring(0, Math.Max(0, xPosStart-1));
						}
						else
						{
							prefixStringOriginal = strNodeName;
						}
                    for (int j = i + 1; j < list.Count; j++)
                    {
                        nameTemp = ((TreeNode)list[j]).Name;
                        if (nameTemp.StartsWith(prefixStringOriginal))
                        {                           
                            if (nameTemp.IndexOf('(') > -1  && nameTemp.EndsWith(")"))
                            {
                                int numberTemp2 = -1;
								int xPosStart2 = -1;
								int xPosEnd2 = -1;
								xPosStart2 = nameTemp.IndexOf('(');
								xPosEnd2 = nameTemp.LastIndexOf(')');
                                try
                                {
									numberTemp2 = -1; 
                                    int.TryParse(nameTemp.Substring(xPosStart2 + 1, xPosEnd2 - xPosStart2 - 1), out numberTemp2);
                                    if (numberTemp2 < number)
                                    {
                                        number = numberTemp2; 
                                        obj = list[i];
                                        
                                        list[i] = list[j];
                                        list[j] = obj;
                                    }
                                }
                                catch
                                { }                          
                            }

                        }
                    }

                }
            }
            return list;
        }

        

        /// <summary>
        /// The cast assumes a TreeNodeData tag; UpdateStatusContentMenu shows this item only for
        /// the AppStore and MusicStore nodes. AppStore goes to the app store home page and any
        /// other node to the music store's.
        /// </summary>
        void menuHomePage_Click(object sender, EventArgs e)
        {
            if (this.SelectedNode != null)
            {
                TreeNodeData nodInfo = (TreeNodeData)this.SelectedNode.Tag;

                //The following code sends a message to switch to StoreControl. 
                if (nodInfo.NodName == "AppStore")
                {
                    AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_APPSTORE_NAVIGATIONHOMEPAGE", new Object());
                }
                else
                {
                    AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_MUSICSTORE_NAVIGATIONHOMEPAGE", new Object());
                }
            }
        }

        /**************Delete node************/
        void menuDel_Click(object sender, EventArgs e)
        {
            // Nothing is deleted without a Yes, and TreeNodeData nodes are never deleted. A folder
            // is deleted recursively unless it is the root of the drive the application runs from,
            // then every colleague is told with the panel and the lower-cased path, and its node
            // is removed.
            try
            {
                if (this.SelectedNode != null && this.SelectedNode.Text != "Recently Played")
                {
                    DialogResult result = DialogResultHelper.SysQuestion(LocalizationWrapper.GetLocalizationText("PRM_DELETEINFO"));
                    if (result != DialogResult.Yes)
                    { 
                        return; 
                    }

                    TreeNode parentNode = this.SelectedNode.Parent;
                    TreeNodeData ndMsg = this.SelectedNode.Tag as TreeNodeData;
                    if (ndMsg == null)
                    {
                        DirectoryInfo dirInfo = this.SelectedNode.Tag as DirectoryInfo;
                        if (dirInfo != null && dirInfo.FullName.ToLower() != (Path.GetPathRoot(Application.StartupPath).ToLower()))
                        {
                            String strTempPath = dirInfo.FullName.ToLower();
                            dirInfo.Delete(true);
                            AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_DELETEDFOLDER",
                                    new object[] { this._appPanel, strTempPath });
                            if (parentNode != null)
                            {
                                this.Focus();
                                parentNode.Nodes.Remove(this.SelectedNode);
                            }
                        }
                        else
                        {
                            PlayListItem item = this.SelectedNode.Tag as PlayListItem;
                            if (item != null)
                            {
                                try
                                {
                                    if (PlayListManager.GetInstance().DeletePlayList(item))
                                    {
                                        if (parentNode != null)
                                        {
                                            this.Focus();
                                            // The next selection is chosen before removal: next
                                            // sibling, else previous, else the parent. Both
                                            // remembered nodes are cleared first so that
                                            // OnAfterSelect cannot send the selection back to the
                                            // removed node.
                                            TreeNode _selectedNodeTemp = null; 
                                            if (SelectedNode.NextNode != null)
                                            {
                                                _selectedNodeTemp = SelectedNode.NextNode; 
                                            }
                                            else if (SelectedNode.PrevNode != null)
                                            {
                                                _selectedNodeTemp = SelectedNode.PrevNode;
                                            }
                                            else
                                            {
                                                _selectedNodeTemp = parentNode;
                                            }
                                            this.oldTreeNode = null;
                                            this.oldSelectedTreeNode = null; 
                                            parentNode.Nodes.Remove(this.SelectedNode);
                                            
                                            SelectedNode = _selectedNodeTemp;
                                            oldSelectedTreeNode = _selectedNodeTemp;
                                        }
                                    }
                                }
                                catch (System.Exception err)
                                {
                                    DialogResultHelper.SysInformation(err.Message.ToString(), "urDrive");
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception err)
            {
                DialogResultHelper.SysInformation(err.Message.ToString());
            }
        }
        #endregion

        #region Slide show
        /// <summary>
        /// Values above 255 are clamped to 255; negative values are stored as given. A change marks
        /// the capture stale so the overlay is rebuilt with the new alpha.
        /// </summary>
        [Category("Appearance")]
        [Description("The alpha value used to blend the control's background. Valid values are 0 through 255.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public int BackAlpha
        {
            get
            {
                return this.myBackAlpha;
            }
            set
            {
                int tempvalue = value;
                if (tempvalue > 255)
                {
                    tempvalue = 255;
                }

                this.myBackAlpha = tempvalue;
                myUpToDate = false;
                this.Invalidate();
            }
        }        

        #endregion

        #region Internal
        ///*-----draw child node tag-------*/ 
        private void onFrameChanged(object sender, EventArgs e)
        {
            this.Invalidate(); 
        }
        /// <summary>
        /// Expand and collapse marks, drawn 7 by 7 pixels by OnDrawNode to the left of each node
        /// that has children.
        /// </summary>
        private Image plusImage=Resources.plus; 
        private Image subImage= Resources.sub;
        /// <summary>
        /// Gradient colors kept for their properties; the DefaultValue attributes match these
        /// starting values.
        /// </summary>
        private Color _linearGradientStartingColor = Color.FromArgb(20, 20, 20);
        private Color _linearGradientEndColor = Color.FromArgb(0, 0, 0);
        [Description("A Color structure that represents the starting color of the linear gradient.")]
        [DefaultValue(typeof(Color), "20, 20, 20")]
        public Color LinearGradientStartingColor
        {
            get
            {
                return this._linearGradientStartingColor;
            }
            set
            {
                this._linearGradientStartingColor = value;
            }
        }

        [DefaultValue(typeof(Color), "0, 0, 0")]
        [Description("A Color structure that represents the end color of the linear gradient.")]
        public Color LinearGradientEndColor
        {
            get
            {
                return this._linearGradientEndColor;
            }
            set
            {
                this._linearGradientEndColor = value;
            }
        }
        private GDIHelper gdiHelper = new GDIHelper();
       
        
        /// <summary>
        /// In OwnerDrawAll mode e.Bounds spans the whole row, so the selection band covers the full
        /// width while text and marks are placed from the node's label bounds. Other rows are
        /// filled with a fully transparent brush, which leaves the pixels under them as they were.
        /// </summary>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            try
            {
                Brush textBrush = mySolidFontBrush;
                if (e.Node.IsSelected && !string.IsNullOrEmpty(e.Node.Text))
                {
                    GraphicsPath path0 = new GraphicsPath();
                    path0.AddRectangle(e.Bounds);
                    e.Graphics.FillPath(mySelectedTreeNodeBackgroundBrush, path0);

                    textBrush = mySolidWhiteBrush;
                }
                else
                {
                    GraphicsPath path0 = new GraphicsPath();
                    path0.AddRectangle(e.Bounds);
                    e.Graphics.FillPath(mySolidTransparentBrush, path0);
                }
                if (e.Node.Tag != null)
                {
                    TreeNodeData ndInfo = e.Node.Tag as TreeNodeData;
                    // Nodes whose TreeNodeData Highlight is the string "True" draw white text even
                    // when not selected.
                    if (ndInfo != null && "True".Equals(ndInfo.Highlight))
                    {
                        textBrush = mySolidWhiteBrush;
                    }
                }
                if (e.Node.IsExpanded && e.Node.Nodes.Count > 0)
                {
                    e.Graphics.DrawImage(subImage, new Rectangle(e.Node.Bounds.X - 10, e.Node.Bounds.Y + 6, 7, 7));
                }
                else if (!(e.Node.IsExpanded) && e.Node.Nodes.Count > 0)
                {

                    e.Graphics.DrawImage(plusImage, new Rectangle(e.Node.Bounds.X - 10, e.Node.Bounds.Y + 6, 7, 7));
                }
                Font f = e.Node.NodeFont == null ? this.Font : e.Node.NodeFont;

                e.Graphics.DrawString(e.Node.Text, f, textBrush, e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + 1);
                // The "Downloads" node carries a badge with AppCommon.DownloadingCounter at its
                // right edge. With node X 20 and width 60 the badge sits at 80, one digit at 81
                // and two or more digits at 78; the indicator goes to 95. The indicator is placed
                // only when it is hidden, and its image is chosen from
                // AppCommon.ExistDownloadingbObject.
                if (e.Node.Name == "Downloads")
                {
                    if (AppCommon.DownloadingCounter > 0)
                    {
                        e.Graphics.DrawImage(Resources.Download_number_box_bg, e.Node.Bounds.Location.X + e.Node.Bounds.Width, e.Node.Bounds.Location.Y + 2);
                        if (AppCommon.DownloadingCounter.ToString().Length >= 2)
                        {
                            e.Graphics.DrawString(AppCommon.DownloadingCounter.ToString(), f, mySelectedTreeNodeBackgroundBrush, e.Node.Bounds.Location.X + e.Node.Bounds.Width - 2, e.Node.Bounds.Location.Y + 2);
                        }
                        else
                        {
                            e.Graphics.DrawString(AppCommon.DownloadingCounter.ToString(), f, mySelectedTreeNodeBackgroundBrush, e.Node.Bounds.Location.X + e.Node.Bounds.Width + 1, e.Node.Bounds.Location.Y + 2);
                        }
 
                        if (!_loadingCircle.Visible)
                        {
                            _loadingCircle.Location = new Point(e.Node.Bounds.Location.X + e.Node.Bounds.Width + 15, e.Node.Bounds.Location.Y + 1);
                            _loadingCircle.Visible = true;
                            _loadingCircle.BringToFront();
                        }
                        _loadingCircle.Image = AppCommon.ExistDownloadingbObject ? Resources.downloading : Resources.downloading_Static;
                    }
                    else
                    {                      
                        _loadingCircle.Visible = false;
                    }
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Every item is enabled first and then narrowed by the tag. TreeNodeData nodes cannot be
        /// renamed or deleted and show Home Page only for AppStore and MusicStore. Library roots,
        /// including Favorites, and playlists with index -1 lose rename and delete. The item texts
        /// are refreshed from the data pool on every selection.
        /// </summary>
        private void UpdateStatusContentMenu(TreeNode nod)
        {
            this.menuDel.Enabled = true;
            this.menuRename.Enabled = true;
            this.menuHomePage.Visible = true; 
            this.menuDel.Text = AppCommon.DataPool.urDriveVarPool.URDRIVE_MENU_DELETE;
            this.menuRename.Text = AppCommon.DataPool.urDriveVarPool.URDRIVE_MENU_RENAME;
            this.menuHomePage.Text = AppCommon.DataPool.urDriveVarPool.URDRIVE_MENU_HOMEPAGE; 

            TreeNodeData ndInfo = null;
            DirectoryInfo nodInfo = null;
            ndInfo = nod.Tag as TreeNodeData;
            if (ndInfo != null)
            {
                this.menuDel.Enabled = false;
                this.menuRename.Enabled = false;
                if (ndInfo.NodName == "AppStore" || ndInfo.NodName == "MusicStore")
                {
                    this.menuHomePage.Visible = true;
                }
                else
                {
                    this.menuHomePage.Visible = false;
                }
            }
            else
            {
                this.menuHomePage.Visible = false; 
                nodInfo = nod.Tag as DirectoryInfo;
                if (nodInfo != null)
                {
                    string _fullPhotoLibraryPath = Constants.strurDriveMyPhotoFullPath;
                    string _fullMusicLibraryPath = Constants.strurDriveMyMusicFullPath;
                    string _fullVideoLibraryPath = Constants.strurDriveMyVideosFullPath;
                    string _fullAppLibraryPath = Constants.strurDriveMyAppsFullPath;
                    string _fullMyFilesLibraryPath = Constants.strurDriveMyFilesFullPath;
                    string _fullFavoritesLibraryPath = Constants.strurDriveFavoritesFullPath;
                    if (nodInfo.FullName.ToLower() == _fullPhotoLibraryPath.ToLower()
                        || nodInfo.FullName.ToLower() == _fullMusicLibraryPath.ToLower()
                        || nodInfo.FullName.ToLower() == _fullVideoLibraryPath.ToLower()
                        || nodInfo.FullName.ToLower() == (_fullAppLibraryPath.ToLower())
                        || nodInfo.FullName.ToLower() == (_fullMyFilesLibraryPath.ToLower())
                        || nodInfo.FullName.ToLower()==_fullFavoritesLibraryPath.ToLower())
                    {
                        this.menuDel.Enabled = false;
                        this.menuRename.Enabled = false;
                    }
                }
                else if (nod.Tag is PlayListItem)
                {
                    PlayListItem item = nod.Tag as PlayListItem;
                    if (item.PlayListIndex == -1)
                    {
                        this.menuDel.Enabled = false;
                        this.menuRename.Enabled = false;
                    }
                }
            }
        }
        #endregion
        #region my custom components
        /// <summary>
        /// An internal PictureBox which is used to overlay on the visible area
        /// of the control to do Alpha composition and painting.
        /// </summary>
        private class uPictureBox : System.Windows.Forms.PictureBox
        {
            #region Members
            #region Private Fields

            /// <summary>
            /// Parameters of the last forwarded mouse move; starting at -1 makes sure the first
            /// move is always forwarded.
            /// </summary>
            private long _lLastLParam = -1;
            private long _lLastWParam = -1;

            #endregion

            #endregion

            #region Methods
            #region Public Methods
            public uPictureBox()
            {
                // Not selectable, so the overlay never takes focus away from the tree underneath.
                this.SetStyle(ControlStyles.Selectable, false);

                this.SetStyle(ControlStyles.UserPaint, true);
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(ControlStyles.DoubleBuffer, true);

                this.Cursor = null;
                this.Enabled = true;
                this.SizeMode = PictureBoxSizeMode.Normal;
            }
            #region Overridings
            /*----------------------------*/
            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                // The propose is to forward messages received in this Window to the Parent.
                // This will allow 
                // 1) The Parent to display contextMenus
                // 2) The Parent to handle focus setting

                try
                {
                    // PostMessage queues these for the tree without waiting, and base.WndProc
                    // still handles them here as well. WM_MOUSELEAVE is passed on so the tree
                    // learns when the pointer has left the overlay.
                    if (m.Msg == WM_LBUTTONDOWN
                        || m.Msg == WM_RBUTTONDOWN
                        || m.Msg == WM_LBUTTONDBLCLK
                        || m.Msg == WM_MOUSELEAVE)
                    {
                        /* Forward these messages to our parent */
                        Win32API.PostMessage(this.Parent.Handle,
                            (uint)m.Msg,
                            m.WParam,
                            m.LParam);
                    }
                    else if (m.Msg == WM_MOUSEMOVE)
                    {
                        // Do not forward two MouseMove messages that arrived successively
                        long lLParam = m.LParam.ToInt64();
                        long lWParam = m.WParam.ToInt64();
                        // A move is forwarded only when its position or key flags differ from the
                        // last one, so repeated identical moves do not make the tree recapture or
                        // restart the hover timer.
                        if (lLParam != this._lLastLParam || lWParam != this._lLastWParam)
                        {
                            this._lLastLParam = m.LParam.ToInt64();
                            this._lLastWParam = m.WParam.ToInt64();

                            // Forward the mousemove message to our parent
                            Win32API.PostMessage(this.Parent.Handle,
                                (uint)m.Msg,
                                m.WParam,
                                m.LParam);
                        }
                    }
                    else if (m.Msg == WM_CONTEXTMENU)
                    {
                        // The parent opens its menu from the forwarded button-down, so this is not passed on.
                        return;
                    }
                    else if (m.Msg == WM_LBUTTONUP)
                    {
                        // Button-up is not forwarded; the tree is only invalidated so the overlay
                        // shows the state after the click.
                        this.Parent.Invalidate();
                    }

                    // Every message except WM_CONTEXTMENU still reaches the picture box's own
                    // handling; exceptions are swallowed.
                    base.WndProc(ref m);
                }
                catch
                {
                }
            }
            #endregion

            #endregion
            #endregion			
        }
        #endregion

	}
}
