using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web.Services;
using System.Windows.Forms;
using global::urDriveBLL;
using urDrive.AutoUpdate;
using urDrive.Entities;
using urDrive.Files;
using urDrive.Libraries;
using urDrive.Libraries.Controls;
using urDrive.urAppZone;
using urDrive.Utility;
using urDrive.urDriveBLL;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using urDrive.Albums;

namespace urDrive.UI
{
    public partial class frmMainForm : System.Windows.Forms.Form
    {
        #region Private members...
        /// <summary>
        /// Designer container for components such as the timers and the image list; Dispose
        /// releases it when the form is disposed with disposing set to true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DocumentContainer documentContainer;
        private RadPanel radMainPanel;
        private RadPanel radPnlBottom;
        private RadMenu radMenu;
        private RadMenuItem radHome;
        private RadMenuItem radFiles;
        private RadMenuItem radAblums;
        private RadMenuItem radMusic;
        private RadMenuItem radVideo;
        private RadMenuItem radNew;
        private RadMenuItem radurAppZone;
        private RadMenuItem radApps;
        private RadPanel radPnlTop;
        public USearchFileControl uSearch;
        public UFormViewPattern uformViewPattern;
        private ImageList imageList;
        private PictureBox picLogoImg;
        private PictureBox picHead;
        private Telerik.WinControls.Themes.Office2007BlackTheme office2007BlackTheme1;
        private RadTreeView radMainTree;
        private RadPanel radTreePanel;
        private UProgressBar uProgressBar1;
        private RadPanel radWelcome;
        private RadDropDownButton MenuDropDown;
        private PictureBox picHelp;
        public UMp3Player uMp3Player1;
        private RadTrackBar TrbProcess;
        public PictureBox picHome;
        private RadDock radMainDock;
        private RadMenuItem radMenuItem1;
        private RadMenuItem radMenuItem2;
        private RadMenuItem radMenuItem3;
        private RadMenuItem radMenuItem7;
        private RadMenuItem radMenuItem8;
        private RadMenuSeparatorItem radMenuSeparatorItem1;
        private RadMenuItem radMenuItem4;
        private RadMenuItem radMenuItem5;
        private RadMenuSeparatorItem radMenuSeparatorItem2;
        private RadMenuItem radMenuItem6;
        private UNavigation urAppZoneNavigation;
        public urDrive.Controls.uHistory uHistory1;
        private ContextMenuStrip contextMenuUser;
        private USlideShowControlerLeft uSlideShowControlerLeft1;
        private System.Windows.Forms.Timer timer1;
        private ToolStripMenuItem tlsUserName;
        private ToolStripMenuItem tlsSignOut;
        private System.Windows.Forms.Timer timer2;
        private urDrive.Libraries.MyGridViewMenu myGridViewMenu;
        private UurAppZoneHistory uurAppZoneHistory1;

        /// <summary>
        /// When true, FormClosing asks the user to confirm before closing. The license refusal path
        /// and the low-disk timer set it to false so the form closes without asking, and FormClosed
        /// runs the uninstaller only while it is false.
        /// </summary>
        public bool CloseAlert = true;
        private UWelcome frmwelcome = null;
        private frmNavigationPop _frmNavigationPop = null;
        private frmProgress _frmProgress = null;
        /// <summary>
        /// Set true by the home and SOS views and false by NavigateToMainForm;
        /// radMenuItem_MouseHover opens the balloon popup only while it is true.
        /// </summary>
        private bool IsHomePage = false;
        /// <summary>
        /// The top menu item whose icon is shown in the selected (shadow) state. Mouse enter and
        /// leave skip this item so hovering does not overwrite its look, and the next click returns
        /// it to its small icon.
        /// </summary>
        private RadMenuItem CurrentClickItem = null;

        /// <summary>
        /// Copied from the license dialog's blnDeleted when the license is refused; FormClosed
        /// reads it together with CloseAlert.
        /// </summary>
        public bool blnUnInstall = false; // Set flag for unInstall urDrive

        private int WinFromHeight;
        private int WinFromWidth;
        /// <summary>
        /// True once InitForm has chosen the welcome panel; UpdateBanner passes it to
        /// UpdateImageManager.
        /// </summary>
        private bool WelcomeShown;
        /// <summary>
        /// Set by the watcher's Unplug event just before the application closes itself; while true,
        /// FormClosing skips the prompt and FormClosed skips usage posting, cookie clearing and the
        /// uninstall step.
        /// </summary>
        private bool blnUnplug;
        /// <summary>
        /// The module currently shown. UpdateTreeView, ExecuteFileRename, ExecuteFileDelete and
        /// node expansion branch on it, so it has to match the tree that is built.
        /// </summary>
        private NavigationItem CurrentNavigationItem;
        /// <summary>
        /// Created in InitForm and handed to every new frmurAppZoneMain. Its entries have the form
        /// nodeName*url, which DoRefreshurAppZone splits when the back and forward buttons are
        /// used.
        /// </summary>
        private HistoryManager urAppZoneHistory;
        /// <summary>
        /// Thread of the splash screen passed into the constructor; CloseProgressWindows aborts it
        /// once loading has finished.
        /// </summary>
        private Thread _splashScreenThread;
        /// <summary>
        /// Built on the background thread in UpdateBanner and left null when there is no network
        /// connection; FormClosed posts usage tracking only when it has been built.
        /// </summary>
        private UpdateImageManager ImageManager;
        /// <summary>
        /// Created once by StartFileWatcher; its OnFileChanged event arrives on the watcher's
        /// thread, which is why the handlers use Invoke.
        /// </summary>
        private FileWatcherManager fileManger;
        /// <summary>
        /// Holds the last file list dropped onto the tree; radMainTree_DragDrop overwrites it on
        /// every drop.
        /// </summary>
        private string[] files;
        private frmNavigationThumbNails uNav;
        private bool blnExistApp;
        /// <summary>
        /// True while ChangefrmSize sees the tall 563-pixel layout; ShowBallonWindow passes it to
        /// frmNavigationPop.
        /// </summary>
        private bool blnMaxWindows;
        private HistoryManager _HistoryManager = new HistoryManager();
        /// <summary>
        /// Set to -1 while tree selections are recorded as history. picHistory_Click sets 2 and
        /// picForward_Click sets 1 before asking the child to navigate, and the Albums branch sets
        /// 0. radMainTree_SelectedNodeChanged skips the history Goto and resets the value to -1
        /// whenever it is not -1, so a selection caused by back or forward is not recorded a second
        /// time.
        /// </summary>
        private int flgHistory = -1;
        /// <summary>
        /// Starts true so that the first ShowNavigation starts UpdateBanner;
        /// DoOtherAffairsInBackground clears it, so the background work starts once per run.
        /// </summary>
        private bool blnCheckAutoUpdate = true;
        /// <summary>
        /// Set by the double-click handlers for the length of one NavigateToMainForm call; while it
        /// is not empty, that call focuses the tree node of this file.
        /// </summary>
        private string NavigationFullPath = string.Empty;
        /// <summary>
        /// Registry of copy threads started by CopyItemInListView; FormClosing clears it.
        /// </summary>
        private ThreadList threadList = new ThreadList();
        /// <summary>
        /// GUID name given to the most recent copy thread; CopyItemInListView uses it as both the
        /// thread name and the registry key.
        /// </summary>
        private string strThreadFlg = string.Empty;
        /// <summary>
        /// Compared with the expanding node's name in radMainTree_NodeExpandedChanged, together
        /// with SystemInfo.blnIsFinishedLoadTreeNodes, to skip rebuilding children of the same node
        /// while a load is still in progress.
        /// </summary>
        private string ExpandedNodeName = string.Empty;

        #endregion

       /// <summary>
       /// Windows message id handled in WndProc; Message.Msg is an int and is widened to long for
       /// the comparison.
       /// </summary>
       private const long WM_GETMINMAXINFO = 0x24;

       /// <summary>
       /// P/Invoke declaration of the Windows multimedia waveOutSetVolume export; SetLastError lets
       /// a caller read the Win32 error code through Marshal.GetLastWin32Error after a failing
       /// call.
       /// </summary>
       [DllImport("winmm.dll", EntryPoint = "waveOutSetVolume", SetLastError = true)]
       public static extern int waveOutSetVolume(int uDeviceID, int dwVolume);

       #region Declare delegate...

        /// <summary>
        /// Signature of AfterCopyProcess, used by the drag-drop thread to run the refresh on the UI
        /// thread through Invoke.
        /// </summary>
        private delegate void AfterCopyDelegate(string[] files, NavigationItem NavItem);

        /// <summary>
        /// Used in frmMainForm_Load to run CloseProgressWindows through Invoke.
        /// </summary>
        private delegate void CloseProgressWindowsDelegate();

        /// <summary>
        /// Used by the watcher handler to run CloseApplication on the UI thread after an Unplug
        /// event.
        /// </summary>
        private delegate void CloseApplicationDelegate();

        /// <summary>
        /// Matches the seven strings of ImageManager's update event so that DoShowUpdateWindow can
        /// be re-invoked on the UI thread with the same arguments.
        /// </summary>
        public delegate void ShowUpdateWindow(string strUUID, string clientSoftID, string SessionID, string strServerURL, string strUpdateFileName, string size, string strClientVer);

        #endregion

        /// <summary>
        /// Standard designer dispose: owned components are released only on an explicit dispose,
        /// never from the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Expects frm to be the frmProgress window that tracks startup. InitializeComponent has to
        /// run before the progress bar is advanced and the dock is anchored, because both touch
        /// designer-created controls.
        /// </summary>
        public frmMainForm(Form frm, Thread splashScreenThread)
        {
            #region Frist load of forum

            _splashScreenThread = splashScreenThread;
            // Keeps the window hidden while loading; InitForm hides and shows it again at the end,
            // once layout and content are ready.
            Hide();

            #endregion

            _frmProgress = frm as frmProgress;
            InitializeComponent();

            // Adds 10 to whatever value the progress bar already has; InitForm later sets absolute
            // values of 35, 45, 85 and 100.
            _frmProgress.ProgressBar.Value1 += 10;
            this.radMainDock.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
        }


        /// <summary>
        /// Load sequence: InitForm builds state and chooses the first view, then five menu items
        /// are moved a few pixels sideways, the dock is styled, and the active-window event is
        /// wired. Progress windows are closed last, after the form has content to show.
        /// </summary>
        private void frmMainForm_Load(object sender, EventArgs e)
        {
            InitForm();
           
            // Fixed pixel nudges to the menu item positions; the dock styling after this uses the
            // same green as documentContainer.
            radHome.Location = new Point(radHome.Location.X - 2, radHome.Location.Y);
            radMusic.Location = new Point(radMusic.Location.X + 2, radMusic.Location.Y);
            radVideo.Location = new Point(radVideo.Location.X + 7, radVideo.Location.Y);
            radNew.Location = new Point(radNew.Location.X + 7, radNew.Location.Y);
            radurAppZone.Location = new Point(radurAppZone.Location.X + 2, radurAppZone.Location.Y);

            this.radMainDock.BorderStyle = BorderStyle.None;
            this.radMainDock.ForeColor = Color.FromArgb(59, 116, 18);
            this.documentContainer.ForeColor = Color.FromArgb(59, 116, 18);
            this.documentContainer.BorderStyle = BorderStyle.None;

            // Each change of active dock window runs DeActiveWindows, so every child form is told
            // whether it is now the active one.
            this.radMainDock.ActiveWindowChanged += new DockWindowEventHandler(radMainDock_ActiveWindowChanged);
            #region Init Systems

            try
            {
                // Invoke from the UI thread runs the delegate synchronously; any failure while
                // closing the progress windows is ignored.
                this.Invoke(new CloseProgressWindowsDelegate(CloseProgressWindows));
            }
            catch
            {
                //Do nothing...
            }

            #endregion
        }

        /// <summary>
        /// Close all progress windows...
        /// </summary>
        private void CloseProgressWindows()
        {
            // Hides the progress form and aborts the splash thread; failures are swallowed so
            // closing the splash screen cannot stop the main form from loading.
            try
            {
                _frmProgress.Hide();
                if (_splashScreenThread != null)
                {
                    _splashScreenThread.Abort();
                }
            }
            catch { }
        }

        #region Member events...

        /// <summary>
        /// Builds the form in a fixed order: watcher, theme and texts first (with progress
        /// updates), then history, menu bounds, the choice between welcome and navigation, event
        /// wiring, the tree context menu and app start-up. It ends with the window in Normal state
        /// and shown. The view chosen by SetStepProcess uses controls whose events are wired only
        /// afterwards.
        /// </summary>
        private void InitForm()
        {
            this.uMp3Player1.MyUmp3itemClick += new EventHandler(MusicFocus);
            // Progress values are absolute steps: 35 after wiring, 45 after the watcher starts, 85
            // after the theme (GetDefaultTheme adds 10 in between), 100 after the texts and
            // history.
            _frmProgress.ProgressBar.Value1 = 35;
            StartFileWatcher();
            _frmProgress.ProgressBar.Value1 = 45;
            GetDefaultTheme();
            _frmProgress.ProgressBar.Value1 = 85;
            SetupTextToControl();
            uformViewPattern.FormViewPatternEvent += new UFormViewPattern.FormViewPatternHander(uformViewPattern_FormViewPatternEvent);
            uformViewPattern.SetupText();

            // Created before any urAppZone form can be opened, because
            // radMainTree_SelectedNodeChanged hands this instance to each new frmurAppZoneMain.
            urAppZoneHistory = new HistoryManager();
            _frmProgress.ProgressBar.Value1 = 100;

            this.radMainDock.AutoDetectMdiChildren = true;

            // All eight module items get the same 37x44 bounds; the drag handlers later hit-test
            // against these Bounds.
            this.radMusic.Bounds = new Rectangle(0, 0, 37, 44);
            this.radHome.Bounds = new Rectangle(0, 0, 37, 44);
            this.radAblums.Bounds = new Rectangle(0, 0, 37, 44);
            this.radFiles.Bounds = new Rectangle(0, 0, 37, 44);
            this.radNew.Bounds = new Rectangle(0, 0, 37, 44);
            this.radVideo.Bounds = new Rectangle(0, 0, 37, 44);
            this.radurAppZone.Bounds = new Rectangle(0, 0, 37, 44);
            this.radApps.Bounds = new Rectangle(0, 0, 37, 44);

            CustomerInfoManager _CustomerInfoManager = new CustomerInfoManager();

            this.ShowInTaskbar = true;

            // The welcome panel shows when either the stored welcome flag is not "Yes" or the
            // license choice is not "Accept". For example, a first run with neither value stored
            // gets the welcome panel, and ChangeWelcomeShow then updates the stored flag for later
            // starts.
            if ((_CustomerInfoManager.LoadWelcomeShow() != "Yes") || (_CustomerInfoManager.LoadCustomerSelectedItem() != "Accept"))
            {
                SetStepProcess(StepProcess.GotoWelcome, NavigationItem.Home);
                _CustomerInfoManager.ChangeWelcomeShow();
                WelcomeShown = true;
            }
            else
                SetStepProcess(StepProcess.GotoNavigation, NavigationItem.Home);

            #region Init events...
            // Search, urAppZone redirect and back/forward history buttons are wired here, after
            // the first view has been chosen.
            this.uSearch.SearchFileEvent += new USearchFileControl.SearchFileHander(uSearch_SearchFileEvent);
            uSearch.SetupTextForSearchLabel();
            urAppZoneNavigation.RediectToNewURL += new OnRediectEventHander(urAppZoneNavigation_RediectToNewURL);
            uHistory1.myEventPicBack_Click += new EventHandler(picHistory_Click);
            uHistory1.myEventPicForward_Click += new EventHandler(picForward_Click);

            //Init dragdrop files to Navigations...
            this.radMenu.DragDrop += new System.Windows.Forms.DragEventHandler(radMenu_DragDrop);
            this.radMenu.DragEnter += new DragEventHandler(radMenu_DragEnter);
            this.radMenu.DragOver += new DragEventHandler(radMenu_DragOver);
            // The foreach casts every entry of radMenu.Items to RadMenuItem, so every top-level
            // entry must be one; each gets hover, enter, leave and mouse-down handlers.
            foreach (RadMenuItem radMenuItem in radMenu.Items)
            {
                radMenuItem.MouseHover += new System.EventHandler(this.radMenuItem_MouseHover);
                radMenuItem.MouseEnter += new System.EventHandler(this.radMenuItem_MouseEnter);
                radMenuItem.MouseLeave += new System.EventHandler(this.radMenuItem_MouseLeave);
                radMenuItem.MouseDown += new MouseEventHandler(radMenuItem_MouseDown);
            }

            uMp3Player1.MySpeakerClicked += new EventHandler(uMp3Player1_MySpeakerClicked);
            // Starts in FormView; RefreshChildForm and radMainTree_SelectedNodeChanged treat
            // FormView like the details view until the user picks a view pattern.
            FormViewPatternEventArgs.CurrentViwPattern = FormViewPattern.FormView;
            #endregion
            uHistory1.Visible = false;
            uSlideShowControlerLeft1.MyMaxButtonClicked += new EventHandler(uSlideShowControlerLeft1_MyMaxButtonClicked);
            uSlideShowControlerLeft1.MyNextButtonClicked += new EventHandler(uSlideShowControlerLeft1_MyNextButtonClicked);
            uSlideShowControlerLeft1.MyPlayButtonClicked += new EventHandler(uSlideShowControlerLeft1_MyPlayButtonClicked);
            uSlideShowControlerLeft1.MyPreButtonClicked += new EventHandler(uSlideShowControlerLeft1_MyPreButtonClicked);
            uSlideShowControlerLeft1.MyStopButtonClicked += new EventHandler(uSlideShowControlerLeft1_MyStopButtonClicked);
            uSlideShowControlerLeft1.MyPhotoLoadClicked += new EventHandler(USlideShowControlerLeftPhotoLoadPath_Click);

            this.radMenuItem1.Click += new EventHandler(radMenuItem1_Click);
            this.radMenuItem2.Click += new EventHandler(radMenuItem2_Click);

            radMainTree.Scroll += new System.Windows.Forms.ScrollEventHandler(radMainTree_Scroll);

            //Init Menu Items...
            InitMenuItem();
            // Sorting defaults to on; NavigateToMainForm turns it off for the Albums, Music and
            // app-store modules.
            radMainTree.Sorted = true;

            #region Init Applications...

            // urDriveManager.Main runs on the UI thread during startup; any exception is ignored
            // so the form still opens.
            try
            {
                urDriveManager urDriveManager = new urDriveManager();
                urDriveManager.Main();
            }
            catch { }

            #endregion


            #region Add moving event...
            this.LocationChanged += new EventHandler(frmMainForm_LocationChanged);
            this.Move += new EventHandler(frmMainForm_Move);
            radMainTree.NodeMouseHover += new RadTreeView.TreeViewEventHandler(radMainTree_NodeMouseHover);

            #endregion

            // Puts the window back into Normal state and hides and shows it, bringing it to screen
            // after the hidden construction.
            WindowState = FormWindowState.Normal;
            this.Hide();
            this.Show();
        }

        /// <summary>
        /// Decides the drop cursor while dragging over the menu. The screen point is tested against
        /// each item's bounds mapped to screen coordinates, and the first match wins: What's New,
        /// app store and My Apps refuse the drop; Home, Files, Albums, Music and Video accept a
        /// copy; anywhere else refuses. The order of checks has to match radMenu_DragEnter so both
        /// report the same effect.
        /// </summary>
        private void radMenu_DragOver(object sender, DragEventArgs e)
        {
            Point p = new Point(e.X, e.Y);

            Rectangle tmpIo ;
            
            tmpIo= this.radNew.RectangleToScreen(this.radNew.Bounds);
            if (tmpIo.Contains(p))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            tmpIo = this.radurAppZone.RectangleToScreen(this.radurAppZone.Bounds);
            if (tmpIo.Contains(p))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            tmpIo = this.radApps.RectangleToScreen(this.radApps.Bounds);
            if (tmpIo.Contains(p))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            tmpIo = this.radHome.RectangleToScreen(this.radHome.Bounds);
            if (tmpIo.Contains(p))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }

            tmpIo = this.radFiles.RectangleToScreen(this.radFiles.Bounds);
            if (tmpIo.Contains(p))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }

            tmpIo = this.radAblums.RectangleToScreen(this.radAblums.Bounds);
            if (tmpIo.Contains(p))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }

            tmpIo = this.radMusic.RectangleToScreen(this.radMusic.Bounds);
            if (tmpIo.Contains(p))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }

            tmpIo = this.radVideo.RectangleToScreen(this.radVideo.Bounds);
            if (tmpIo.Contains(p))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }

            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Scrolling would leave the inline rename box over the wrong node, so the edit is
        /// committed first; when no rename is open _TextBox is null and tb_LostFocus returns at
        /// once.
        /// </summary>
        private void radMainTree_Scroll(object sender, ScrollEventArgs e)
        {
            tb_LostFocus(_TextBox, null);
        }
        /// <summary>
        /// Copies the node's text into its tooltip so names cut off by the narrow tree can still be
        /// read on hover.
        /// </summary>
        private void radMainTree_NodeMouseHover(object sender, RadTreeViewEventArgs e)
        {
            e.Node.ToolTipText = e.Node.Text;
        }
        /// <summary>
        /// When the active child is frmurAppZoneMain, points it at the site that matches the
        /// clicked node and reloads the browser. The direct cast throws for other kinds of content
        /// or when there is no active window, and the catch swallows that.
        /// </summary>
        private void radMainTree_NodeMouseUp(object sender, RadTreeViewMouseEventArgs e)
        {
            try
            {
                ShapedForm currfrm=(ShapedForm)((HostWindow)this.radMainDock.ActiveWindow).Content;
                if (currfrm != null && currfrm.GetType().ToString() == "urDrive.urAppZone.frmurAppZoneMain")
                {
                    frmurAppZoneMain frm = currfrm as frmurAppZoneMain;
                    frm.AppZoneSite = SystemInfo.NodeNameToAppZoneSite(radMainTree.SelectedNode.Name);
                    frm.RefreshBrowser();
                }
            }
            catch { }
        }



        /// <summary>
        /// Any move while maximized puts the window back to Normal at 695x404, so maximizing is
        /// undone as soon as the window is dragged.
        /// </summary>
        private void frmMainForm_Move(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)            
            {
                this.WindowState = FormWindowState.Normal;
                this.Size = new System.Drawing.Size(695, 404);
            }
        }

        /// <summary>
        /// Watches the whole drive that holds the executable: a startup path of E:\App\Bin gives
        /// the root E:\. The watcher is created once, so later calls do nothing.
        /// </summary>
        private void StartFileWatcher()
        {
            string drivepath = Path.GetPathRoot(Application.StartupPath);

            //Init FileWatcher...
            if (fileManger == null)
            {
                fileManger = new FileWatcherManager();
                fileManger.OnFileChanged += new FileChanged(fileManger_OnFileChanged);
                fileManger.FilesListener(drivepath);
            }
        }

        /// <summary>
        /// Runs UpdateBanner on a background thread so that the five-second wait and the network
        /// calls do not block the UI; clearing blnCheckAutoUpdate first stops ShowNavigation from
        /// starting it again.
        /// </summary>
        private void DoOtherAffairsInBackground()
        {
            blnCheckAutoUpdate = false;
            Thread thd = new Thread(UpdateBanner);
            thd.IsBackground = true;
            thd.Start();
        }

        /// <summary>
        /// Asks the active child to run its public radMenuNewFolderFromSelection_Click(null, null)
        /// through reflection. It needs a selected tree node and at least one docked child; a child
        /// without that method is skipped silently.
        /// </summary>
        private void radMenuItem2_Click( object sender, EventArgs e)
        {
          
            if (this.radMainTree.SelectedNode == null) return;

            TreeNodObjAttach _treeNodObjAttach = (TreeNodObjAttach)radMainTree.SelectedNode.Tag;

            Form[] forms = this.radMainDock.MdiChildren;

            if (forms.Length == 0) return;

            ShapedForm currfrm = ((HostWindow)this.radMainDock.ActiveWindow).Content as ShapedForm;
            Type tp = currfrm.GetType();

            #region Refresh Current MdiChild Form
            try
            {

                tp.InvokeMember("radMenuNewFolderFromSelection_Click", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, currfrm, new object[] { null, null });
            }
            catch
            {
            }
            #endregion
        }

        /// <summary>
        /// Stops the slideshow only when the active child's type name is exactly
        /// urDrive.Albums.frmSildeShowMain; every failure, including having no active window, is
        /// swallowed.
        /// </summary>
        private void uSlideShowControlerLeft1_MyStopButtonClicked(object sender, EventArgs e)
        {
            #region Refresh Current MdiChild Form

            try
            {
                Form[] forms = this.radMainDock.MdiChildren;

                if (forms.Length == 0)
                    return;
                ShapedForm currfrm = ((HostWindow)this.radMainDock.ActiveWindow).Content as ShapedForm;

                if (currfrm.GetType().ToString() == "urDrive.Albums.frmSildeShowMain")
                {
                    frmSildeShowMain _frmSildeShowMain = currfrm as frmSildeShowMain;
                    _frmSildeShowMain.StopSlideShow();
                }
            }
            catch { }
            #endregion
        }

        /// <summary>
        /// Steps the slideshow back one image; returns without doing anything unless the active
        /// child is a frmSildeShowMain.
        /// </summary>
        private void uSlideShowControlerLeft1_MyPreButtonClicked(object sender, EventArgs e)
        {
            #region Refresh Current MdiChild Form
            Form[] forms = this.radMainDock.MdiChildren;

            if (forms.Length == 0)
                return;
            ShapedForm currfrm = ((HostWindow)this.radMainDock.ActiveWindow).Content as ShapedForm;
            if (currfrm == null) return;
            frmSildeShowMain _frmSildeShowMain = currfrm as frmSildeShowMain;
            if (_frmSildeShowMain == null) return;

            _frmSildeShowMain.ForwardPreImg();

            #endregion
        }

        /// <summary>
        /// When the active child is not a slideshow, opens a new frmSildeShowMain for the album
        /// path held in the controller's Tag, using the controller's play flag. When it already is
        /// one, selects it and restarts the show. The Tag is set by
        /// frmNavManager_MyAblumnsItemClicked and has to be present before Play is used.
        /// </summary>
        private void uSlideShowControlerLeft1_MyPlayButtonClicked(object sender, EventArgs e)
        {
            #region Refresh Current MdiChild Form
            Form[] forms = this.radMainDock.MdiChildren;

            if (forms.Length == 0)
                return;
            ShapedForm currfrm = ((HostWindow)this.radMainDock.ActiveWindow).Content as ShapedForm;
            if (currfrm == null) return;
            if (currfrm.GetType().ToString() != "urDrive.Albums.frmSildeShowMain")
            {
                TreeNodObjAttach _treeNodObjAttach = new TreeNodObjAttach();
                _treeNodObjAttach.AssemblyName = "urDrive.Albums";
                _treeNodObjAttach.AssemblyFullPath = "urDrive.Albums.frmSildeShowMain";
                // Closing the slideshow runs currfrm_MyACloseClicked, which reselects the photo
                // node in the tree.
                frmSildeShowMain _frmSildeShowMain = new frmSildeShowMain(uSlideShowControlerLeft1.Tag.ToString(), uSlideShowControlerLeft1.blnPlay);
                _frmSildeShowMain.MyACloseClicked += new EventHandler(currfrm_MyACloseClicked);
                if (_frmSildeShowMain != null)
                {
                        try
                        {
                            // Attaching the form as an MDI child lets the dock's
                            // AutoDetectMdiChildren host it; failures while attaching are ignored
                            // and the form is still shown.
                            if (_frmSildeShowMain.MdiParent == null)
                            {
                                _frmSildeShowMain.MdiParent = this;
                            }
                        }
                        catch { }
                    _frmSildeShowMain.Dock = DockStyle.Fill;
                    _frmSildeShowMain.Select();
                    _frmSildeShowMain.Show();
                }
            }
            else
            {
                frmSildeShowMain _frmSildeShowMain = currfrm as frmSildeShowMain;
                if (_frmSildeShowMain == null) return;
                _frmSildeShowMain.Select();
                _frmSildeShowMain.StartSlideShow();
            }


            #endregion
        }

        /// <summary>
        /// Steps the slideshow forward one image; returns without doing anything unless the active
        /// child is a frmSildeShowMain.
        /// </summary>
        private void uSlideShowControlerLeft1_MyNextButtonClicked(object sender, EventArgs e)
        {
            #region Refresh Current MdiChild Form
            Form[] forms = this.radMainDock.MdiChildren;

            if (forms.Length == 0)
                return;
            ShapedForm currfrm = ((HostWindow)this.radMainDock.ActiveWindow).Content as ShapedForm;
            if (currfrm == null) return;
            frmSildeShowMain _frmSildeShowMain = currfrm as frmSildeShowMain;
            if (_frmSildeShowMain == null) return;

            _frmSildeShowMain.ForwardNextImg();

            #endregion

        }

        /// <summary>
        /// Opens the modal full-window slideshow only when the controller's Tag holds a non-empty
        /// album path; otherwise the button does nothing.
        /// </summary>
        private void uSlideShowControlerLeft1_MyMaxButtonClicked(object sender, EventArgs e)
        {
            if (this.uSlideShowControlerLeft1.Tag!=null && !string.IsNullOrEmpty(uSlideShowControlerLeft1.Tag.ToString()))
            {
                frmSildeShowMain1 _frmSildeShowMain1 = new frmSildeShowMain1(uSlideShowControlerLeft1.Tag.ToString());
                _frmSildeShowMain1.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the volume trackbar; TrbProcess_MouseLeave hides it again.
        /// </summary>
        private void uMp3Player1_MySpeakerClicked(object sender, EventArgs e)
        {

            this.TrbProcess.Visible = true;
        }

        /// <summary>
        /// Runs on the watcher's thread. Unplug closes the application on the UI thread. Other
        /// events go to the active docked form by reflection — RemoveDeletedItems(path) for
        /// Deleted, RefreshFileRename(old, new) for Renamed, AddNewItems(path) for Created — and
        /// then update the tree while it is visible. Forms without the matching method are skipped
        /// silently.
        /// </summary>
        private void fileManger_OnFileChanged(FileOperationType OperationType, string strFullName, string strOldFullPath)
        {
            //Init the count for update thread, one folder one thread...
            ulChangeCount += 1;

            // Sets blnUnplug before closing so that FormClosing and FormClosed skip the prompt and
            // their cleanup steps.
            if (FileOperationType.Unplug == OperationType)
            {
                try
                {
                    blnUnplug = true;
                    CloseApplicationDelegate CloseApp = new CloseApplicationDelegate(CloseApplication);
                    this.Invoke(CloseApp);
                }
                catch { }
                return;
            }

            #region Refresh Current MdiChild Form
            Form[] forms = this.radMainDock.MdiChildren;

            // Returns when no child is docked or no dock window is active, so events that arrive
            // while on the home or welcome panel update nothing.
            if (forms.Length == 0 || radMainDock.ActiveWindow == null )
                return;
            // Uses Form here instead of ShapedForm, so any docked form type can receive the
            // reflected call.
            Form currfrm = ((HostWindow)this.radMainDock.ActiveWindow).Content as Form;
            if (currfrm == null)
            {
                return; 
            }
            
            Type tp = currfrm.GetType();
            switch (OperationType)
            {
                // A deletion removes the matching node through UpdateTreeView with flg false;
                // renames and creations below pass true, and for them UpdateTreeView ignores
                // anything that is not a directory.
                case FileOperationType.Deleted:
                    #region Update LayoutControl...
                    try
                    {
                          tp.InvokeMember("RemoveDeletedItems", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, currfrm, new object[] { strFullName });
                     }
                    catch
                    {
                    }
                    #endregion

                    #region Update TreeView...
                    if (this.radMainTree.Visible)
                    {
                        UpdateTreeView(strFullName, false);
                    }
                    #endregion
                    break;

                // The old path comes first and the new path second, which is the order
                // RefreshFileRename receives.
                case FileOperationType.Renamed:
                    #region Refresh Current MdiChild Form
                    try
                    {
                        tp.InvokeMember("RefreshFileRename", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, currfrm, new object[] { strOldFullPath,strFullName });
                    }
                    catch
                    { }
                    #endregion

                    #region Update TreeView...
                    if (this.radMainTree.Visible)
                    {
                        UpdateTreeView(strFullName, true);
                    }
                    #endregion
                    break;

                case FileOperationType.Created:
                    #region Refresh Current MdiChild Form

                    try
                    {
                        tp.InvokeMember("AddNewItems", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, currfrm, new object[] { strFullName });
                    }
                    catch 
                    { }
                    #endregion

                    #region Update TreeView...
                    if (this.radMainTree.Visible)
                    {
                        UpdateTreeView(strFullName, true);
                    }
                    #endregion
                    break;
            }

          

            #endregion
        }

        /// <summary>
        /// Stops the disk manager before closing, then hides, closes and exits; any exception is
        /// swallowed so the exit still goes ahead.
        /// </summary>
        private void CloseApplication()
        {
            try
            {                
                //Init urDrive api watcher...
                if (SystemInfo.urDriveDM != null)
                {
                    SystemInfo.urDriveDM.Stop();
                }

                Hide();
                Close();
                Application.Exit();
            }
            catch { }
        }

        private delegate void ReLoadTreeDelegate(RadTreeNode radNode);

        /// <summary>
        /// Selects the node if needed, then collapses and expands it; the expand raises
        /// radMainTree_NodeExpandedChanged, which clears and rebuilds the node's children from
        /// disk.
        /// </summary>
        private void ReloadTreeNode(RadTreeNode radNode)
        {
            if (!radNode.Selected)
                radNode.Selected = true;

            radNode.Collapse();
            radNode.Expand();
        }

        private delegate void DeleteNodeDelegate(RadTreeNode radNode);

        /// <summary>
        /// Root nodes are never removed here; only nodes that have a parent are deleted.
        /// </summary>
        private void DeleteNode(RadTreeNode radNode)
        {
            if (radNode.Parent != null)
                radNode.Remove();
        }

        /// <summary>
        /// Update TreeView...
        /// </summary>
        /// <param name="FullPath"></param>
        /// <param name="flg"></param>
        private void UpdateTreeView(string FullPath, bool flg)
        {
            // flg true means add or rename and reloads tree nodes; false means delete and removes
            // one node. For add or rename, paths that are not directories return early, as do
            // paths whose attributes cannot be read. For delete, Attributes is never read because
            // the && short-circuits. Tree changes go through radMainTree.Invoke because this runs
            // on the watcher's thread.
            FileInfo info = new FileInfo(FullPath);
            try
            {
                if (flg && (info.Attributes & FileAttributes.Directory) == 0)
                {
                    return;
                }
            }
            catch
            {
                return;
            }

            string strParentNodeName = SystemInfo.ModulePathToNodeName(Path.GetDirectoryName(FullPath), NavigationItem.Files);
            // Node names are derived from the path with the Files module mapping; the deletion
            // search below matches on this name across the whole tree.
            string strNodeName = SystemInfo.ModulePathToNodeName(FullPath, NavigationItem.Files);
            RadTreeNode[] radNodes = null;
            TreeNodObjAttach _TreeNodObjAttach;

            if (flg == true)
            {
                #region Adding And Rename New Items...
                try
                {
                    // In Albums, only changes directly inside the album root folder count: the
                    // second root node (Nodes[1]) is reloaded when the tree has one, and a change
                    // deeper down returns without reloading anything.
                    if (CurrentNavigationItem == NavigationItem.Ablumns)
                    {
                        if (!Path.GetDirectoryName(FullPath).TrimEnd('\\').ToLower().Equals(Constants.strModuleAlbumFullPath.TrimEnd('\\').ToLower()))
                        {
                            return;
                        }

                        ReLoadTreeDelegate LoadSubTree = new ReLoadTreeDelegate(ReloadTreeNode);
                        if (this.radMainTree.Nodes.Count > 1)
                        {
                            this.radMainTree.Invoke(LoadSubTree, this.radMainTree.Nodes[1]);
                        }
                    }

                    // Outside Music the selected node is reloaded as well, so in Albums both the
                    // album root and the selection may be rebuilt.
                    if (CurrentNavigationItem != NavigationItem.Musics)
                    {
                        ReLoadTreeDelegate LoadTree;
                        LoadTree = new ReLoadTreeDelegate(ReloadTreeNode);
                        this.radMainTree.Invoke(LoadTree, this.radMainTree.SelectedNode);
                    }
                }
                catch { }
                #endregion
            }
            else
            {
                #region Delete Items

                try
                {
                    // Several nodes can share a name, so the tag's stored folder decides which
                    // node is the deleted one; the first match is removed and the search stops.
                    radNodes = this.radMainTree.Nodes.Find(strNodeName, true);
                    foreach (RadTreeNode node in radNodes)
                    {
                        if (node.Tag != null)
                        {
                            _TreeNodObjAttach = (TreeNodObjAttach)node.Tag;
                            // Trailing backslashes are trimmed on both sides, and the stored path
                            // goes through Path.GetFullPath. The comparison is ordinal and
                            // case-sensitive, so C:\A and c:\a do not match.
                            if (FullPath.TrimEnd('\\') == Path.GetFullPath(_TreeNodObjAttach.FolderFullPath).TrimEnd('\\'))
                            {
                                DeleteNodeDelegate del = new DeleteNodeDelegate(DeleteNode);
                                this.radMainTree.Invoke(del, node);
                                break;
                            }
                        }
                    }
                }
                catch { }
            }
            #endregion
        }

        /// <summary>
        /// Background work started once from ShowNavigation. It waits five seconds, starts the disk
        /// manager with the temp folder for both paths, then returns if offline. Otherwise it
        /// gathers version, language, country and UUID, builds UpdateImageManager, subscribes to
        /// its update offer, refreshes the What's New image and fetches banner XML from a web
        /// service. Every failure after the disk manager starts is swallowed.
        /// </summary>
        private void UpdateBanner()
        {
             // Delays the background work so that it starts after the home view has settled.
             System.Threading.Thread.Sleep(5000);
            
            if (SystemInfo.urDriveDM != null)
            {
                SystemInfo.urDriveDM.Initialize(Path.GetTempPath(), Path.GetTempPath());
                SystemInfo.urDriveDM.Start();
            }

            string homeBanner = string.Empty;

            try
            {
                NetworkManager _NetworkManager = new NetworkManager();

                if (!_NetworkManager.IsConnected()) return;

                // The software code "1" and OS code "ff" are sent unchanged to UpdateImageManager
                // along with the values read below.
                string strVersion = VersionInfo.GetUrDriveVersion();
                string strSoftCode = "1";
                string strOSCode = "ff";
                string strLanguage, strCountry, strUUID;
                string strPath = "//AppLanguage/DefaultLanguage";
                strLanguage = XMLHelper.ReadDefaultLanguage(Constants.strAppConfigPath, strPath);
                // A missing language setting falls back to "en".
                if (string.IsNullOrEmpty(strLanguage))
                    strLanguage = "en";
                strCountry = XMLHelper.ReadWhatsNew(Constants.strAppConfigPath, Constants.urDriveCountry);
                if (string.IsNullOrEmpty(strCountry))
                    strCountry = "us";
                // A missing country or the value "unknown" both fall back to "us".
                if (strCountry == "unknown")
                    strCountry = "us";

                strUUID = XMLHelper.ReadWhatsNew(Constants.strAppConfigPath, Constants.urDriveUUID);
                if (string.IsNullOrEmpty(strUUID))
                {
                    // A missing UUID is replaced by a new GUID with its dashes removed (32 hex
                    // characters) and saved, so later runs reuse the same value.
                    strUUID = Guid.NewGuid().ToString().Replace("-", "");
                    XMLHelper.WriteFinishUpdated(Constants.strAppConfigPath, "UUID", strUUID);
                }

                // The image manager is subscribed to before UpdateWhatsNewImage runs, so an update
                // offer raised during that call reaches ImageManager_MyUpdateEventHandler.
                ImageManager = new UpdateImageManager(strUUID, strVersion, strSoftCode, strOSCode, strLanguage,
                                                     strCountry, Constants.PIDVID, WelcomeShown);
                ImageManager.MyUpdateEventHandler += new OnUpdateEventHandler(ImageManager_MyUpdateEventHandler);
                ImageManager.UpdateWhatsNewImage();

                string urAppZoneWS = XMLHelper.ReadDefaultLanguage(Constants.strAppConfigPath, "urAppZoneWS");
                // The service URL comes from the config key urAppZoneWS; only a non-null,
                // non-empty result replaces the home banner.
                object obj = DynamicWebServices.InvokeWebService(urAppZoneWS, "getHomeBannerImagesXML", null);
                if (obj != null && !string.IsNullOrEmpty(obj.ToString()))
                {
                    homeBanner = obj.ToString();
                    ImageManager.UpdateHomeBannerImage(homeBanner);
                }
            }
            catch { }
        }



        /// <summary>
        /// Raised by ImageManager on the background thread; Invoke runs DoShowUpdateWindow on the
        /// UI thread and blocks the caller until the dialog has been dealt with.
        /// </summary>
        public void ImageManager_MyUpdateEventHandler(string strUUID,string clientSoftID,string SessionID,string strServerURL,string strUpdateFileName,string size,string strClientVer)
        {

            ShowUpdateWindow showUpdateDelegate = new ShowUpdateWindow(DoShowUpdateWindow);

            this.Invoke(showUpdateDelegate, new object[] { strUUID, clientSoftID, SessionID, strServerURL, strUpdateFileName, size, strClientVer });
        }


        /// <summary>
        /// Offers an update only when clientSoftID parses to a positive integer. If the user
        /// answers Yes in DialogForm and AutoUpdate.exe exists in the startup folder, builds a
        /// pipe-separated argument string and launches it. Exceptions from the dialog onward are
        /// swallowed.
        /// </summary>
        public void DoShowUpdateWindow(string strUUID,string clientSoftID,string SessionID,string strServerURL,string strUpdateFileName,string size,string strClientVer)
        {
           
            if (clientSoftID != null && clientSoftID.Trim().Length > 0 && int.Parse(clientSoftID) > 0)
            {
                // The updater is expected next to the executable; if it is missing, a Yes answer
                // does nothing.
                string fileName = Path.GetFullPath(Application.StartupPath + "\\AutoUpdate.exe");

                try
                {
                    DialogForm frm=new DialogForm(strClientVer,size);
                    // Only DialogResult.Yes continues; any other answer leaves the application
                    // unchanged.
                    if (frm.ShowDialog() == DialogResult.Yes)
                    {
                        if (File.Exists(fileName))
                        {
                            #region UpdateProcess...

                            //Get The Update Path Argument...
                            string strServerPath = strServerURL + Path.GetDirectoryName(strUpdateFileName).TrimEnd('/') +"/";
                            // The server path is the server URL followed by the directory part of
                            // the update file name, ending in a slash; FileName is the last path
                            // segment.
                            string FileName = Path.GetFileName(strUpdateFileName);

                            //Get UUID...
                            if (strUUID.Trim().Length <= 0)
                                strUUID = "00000000-0000-0000-0000-000000000000";

                            //Create the Update Command...
                            if (size.IndexOf('.') > -1)
                                size = size.Substring(0, size.IndexOf('.'));

                            // Argument layout is
                            // UUID|serverPath|fileName|sizeInBytes|clientSoftID. The size is cut
                            // at its first dot and read as megabytes: "12.7" becomes 12, and
                            // 12*1024*1024 gives 12582912. From 2048 upward the int product wraps
                            // to a negative number, because the arithmetic is unchecked.
                            string Args = ("{0}|{1}|{2}|{3}|{4}");
                            Args = string.Format(Args, new object[] { strUUID, strServerPath, FileName, (Convert.ToInt32(Convert.ToInt32(size) * 1024 * 1024)).ToString(), clientSoftID });
                            Process.Start(fileName, Args);
                            #endregion
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Incremented on every watcher event, Unplug included.
        /// </summary>
        private ulong ulChangeCount = 0;

        /// <summary>
        /// History go back...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picHistory_Click(object sender, EventArgs e)
        {
            #region Refresh Current MdiChild Form

            // flgHistory is set to 2 before GoBack so that the tree selection the child makes
            // while going back is not recorded as a new history entry; a child without GoBack, or
            // no active window, is ignored.
            try
            {
                Form[] forms = this.radMainDock.MdiChildren;

                if (forms.Length == 0)
                    return;
                ShapedForm currfrm = ((HostWindow)this.radMainDock.ActiveWindow).Content as ShapedForm;
                Type tp = currfrm.GetType();
                flgHistory = 2;
                tp.InvokeMember("GoBack", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, currfrm, null);
            }
            catch
            {
            }
            #endregion
        }

        /// <summary>
        /// Enables or disables the back and forward buttons from the first non-null static history
        /// manager, checked in the order files, albums, video. GotoOtherFunction clears all three
        /// and recreates only the one for the chosen module, so normally at most one is set; with
        /// none, both buttons are disabled.
        /// </summary>
        private void uHistory_Change()
        {
            if (frmFilesViewDetails1.uHistoryManager != null)
            {
                uHistory1.MyDeleagtePicChange(frmFilesViewDetails1.uHistoryManager.CanGoBack,frmFilesViewDetails1.uHistoryManager.CanGoForward);
                return;
            }

            if (frmAlbumsViewDetails.uAlbumsHistoryManager != null)
            {
                uHistory1.MyDeleagtePicChange(frmAlbumsViewDetails.uAlbumsHistoryManager.CanGoBack, frmAlbumsViewDetails.uAlbumsHistoryManager.CanGoForward);
                return;
            }

            if (urDrive.Video.frmVideoViewDetails.uVideoHistoryManager != null)
            {
                uHistory1.MyDeleagtePicChange(urDrive.Video.frmVideoViewDetails.uVideoHistoryManager.CanGoBack, urDrive.Video.frmVideoViewDetails.uVideoHistoryManager.CanGoForward);
                return;
            }
            
            uHistory1.MyDeleagtePicChange(false, false);
        }


        /// <summary>
        /// Same hit test and order as radMenu_DragOver, so the cursor shown on entering matches the
        /// one shown while moving.
        /// </summary>
        private void radMenu_DragEnter(object sender, DragEventArgs e)
        {
            Point p = new Point(e.X, e.Y);
            Rectangle tmpIo;
           
            tmpIo = this.radNew.RectangleToScreen(this.radNew.Bounds);
            if (tmpIo.Contains(p))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            tmpIo = this.radurAppZone.RectangleToScreen(this.radurAppZone.Bounds);
            if (tmpIo.Contains(p))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            tmpIo = this.radApps.RectangleToScreen(this.radApps.Bounds);
            if (tmpIo.Contains(p))
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            tmpIo = this.radHome.RectangleToScreen(this.radHome.Bounds);
            if (tmpIo.Contains(p))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }

            tmpIo = this.radFiles.RectangleToScreen(this.radFiles.Bounds);
            if (tmpIo.Contains(p))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }

            tmpIo = this.radAblums.RectangleToScreen(this.radAblums.Bounds);
            if (tmpIo.Contains(p))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }

            tmpIo = this.radMusic.RectangleToScreen(this.radMusic.Bounds);
            if (tmpIo.Contains(p))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }

            tmpIo = this.radVideo.RectangleToScreen(this.radVideo.Bounds);
            if (tmpIo.Contains(p))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }

            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Target module item for a menu drop. radMenu_DragDrop sets it from the drop point and
        /// radMenuItem_MouseEnter sets it on hover; a drop that hits none of the five items leaves
        /// the earlier value in place.
        /// </summary>
        private RadMenuItem CurDragRadMenu;
        /// <summary>
        /// Finds which of Home, Files, Albums, Music or Video is under the drop point, then hands
        /// the file list, the point and the window handle to HandleDragDrop on a background thread,
        /// packed in a Hashtable under keys 0, 1 and 2, so copying does not block the UI.
        /// </summary>
        private void radMenu_DragDrop(object sender, DragEventArgs e)
        {
            Point p = new Point(e.X, e.Y);
            Rectangle tmpIo;
            
            tmpIo = this.radHome.RectangleToScreen(this.radHome.Bounds);
            if (tmpIo.Contains(p))
            {
                CurDragRadMenu = radHome;
            }
            else
            {
                tmpIo = this.radFiles.RectangleToScreen(this.radFiles.Bounds);
                if (tmpIo.Contains(p))
                {
                    CurDragRadMenu = radFiles;
                }
                else
                {
                    tmpIo = this.radAblums.RectangleToScreen(this.radAblums.Bounds);
                    if (tmpIo.Contains(p))
                    {
                        CurDragRadMenu = radAblums;
                    }
                    else
                    {
                        tmpIo = this.radMusic.RectangleToScreen(this.radMusic.Bounds);
                        if (tmpIo.Contains(p))
                        {
                            CurDragRadMenu = radMusic;
                        }
                        else
                        {
                            tmpIo = this.radVideo.RectangleToScreen(this.radVideo.Bounds);
                            if (tmpIo.Contains(p))
                            {
                                CurDragRadMenu = radVideo;
                            }
                        }
                    }
                }
            }

            // Non-file drags yield null here; HandleDragDrop then returns without copying.
            string[] files = e.Data.GetData(DataFormats.FileDrop, false) as string[];

            try
            {
                Point mp = new Point(e.X, e.Y);

                // Background thread: the copy must not hold the UI thread, and the window handle
                // travels with the data for HandleDragDrop.
                Thread thd = new Thread(new ParameterizedThreadStart(HandleDragDrop));
                thd.IsBackground = true;
                Hashtable ht = new Hashtable();
                ht.Add(0, files);
                ht.Add(1, mp);
                ht.Add(2, this.Handle);
                thd.Start(ht);

            }
            catch { }
        }

        /// <summary>
        /// Runs on the UI thread after a menu drop. Refreshes the active child when the selected
        /// node belongs to the target module. For Home it also reloads frmNavigationThumbNails by
        /// calling its Load handler directly. The direct cast throws for any other active content,
        /// and the catch swallows that.
        /// </summary>
        private void AfterCopyProcess(string[] files, NavigationItem NavItem)
        {
            if (this.radMainTree.SelectedNode != null)
            {
                TreeNodObjAttach _treeNodObjAttach = (TreeNodObjAttach)radMainTree.SelectedNode.Tag;
                // The selected node's tag must be a TreeNodObjAttach; its module name is mapped to
                // a NavigationItem and compared with the drop target.
                if (NavigationEventArgs.ModuleNameTONavigationItem(_treeNodObjAttach.ModuleName) == NavItem)
                {
                    RefreshChildForm(_treeNodObjAttach);
                }
            }

            if (NavItem == NavigationItem.Home)
            {
                #region Refresh Current MdiChild Form

                try
                {
                    Form[] forms = this.radMainDock.MdiChildren;

                    if (forms.Length == 0)
                        return;
                    // Direct cast; any other active content throws and is swallowed by the
                    // enclosing catch.
                    frmNavigationThumbNails _frmNavigationThumbNails = (frmNavigationThumbNails)((HostWindow)this.radMainDock.ActiveWindow).Content;
                    if (_frmNavigationThumbNails == null)
                        return;
                    _frmNavigationThumbNails.UFormViewThumbNails_Load(null, null);
                }
                catch
                {
                }
                #endregion
            }
        }

        /// <summary>
        /// Background worker for menu drops. It unpacks the Hashtable from radMenu_DragDrop, makes
        /// sure the target module's folder exists, copies through
        /// ListViewManager.DragIntoNavigationBar, then marshals AfterCopyProcess to the UI thread.
        /// Nothing is copied when the drop held no files or no target item is known.
        /// </summary>
        private void HandleDragDrop(object ob)
        {
            Hashtable ht = ob as Hashtable;
            string[] files = ht[0] as string[];
            Point mp = (Point)ht[1];
            IntPtr Handle = (IntPtr)ht[2];

            // files is null for non-file drags, and CurDragRadMenu is null until a drop or hover
            // has set it.
            if (files == null || CurDragRadMenu == null) return;

            try
            {
                string strModuleName = CurDragRadMenu.Tag as string;
                NavigationItem _navItem = NavigationEventArgs.ModuleNameTONavigationItem(strModuleName);

                #region Check NavigationItem is Exist or not...
                // Albums, Music, Video and My Apps folders are built from the startup path plus
                // the folder configured for the module; Home uses its fixed module path; other
                // modules are expected to exist already.
                switch (_navItem)
                {
                    case NavigationItem.MyApps:
                    case NavigationItem.Ablumns:
                    case NavigationItem.Musics:
                    case NavigationItem.Videos:
                        string strFullPath;
                        try
                        {
                            strFullPath = Constants.strApplicationStartupPath + XMLHelper.GetFolderFullPathByModuleName(strModuleName);
                            if (!Directory.Exists(strFullPath))
                            {
                                Directory.CreateDirectory(strFullPath);
                            }
                        }
                        catch
                        {
                        }
                        break;
                    default:
                        if (_navItem == NavigationItem.Home)
                        {
                            if (!Directory.Exists(Constants.strModuleHomeFullPath))
                            {
                                Directory.CreateDirectory(Constants.strModuleHomeFullPath);
                            }
                        }
                        break;
                }
                #endregion

                // The form is passed to the manager, and the window handle goes with the call
                // below.
                ListViewManager listViewManager = new ListViewManager(this);

                listViewManager.DragIntoNavigationBar(files, _navItem, Handle);

                #region Update LayoutControl to finish Java Drag...

                // Invoke blocks this worker until the UI-thread refresh has finished; a failure
                // there is ignored.
                AfterCopyDelegate AfterCopy = new AfterCopyDelegate(AfterCopyProcess);
                try
                {
                    this.Invoke(AfterCopy, new Object[] { files, _navItem });
                }
                catch
                {
                }

                #endregion
            }
            catch
            {
            }
        }

        /// <summary>
        /// Finds the home thumbnails form docked for the home folder and asks it, through
        /// reflection, to add the given files as navigation items.
        /// </summary>
        private void AddNewNavigationItems(string[] files)
        {
            #region Refresh Current MdiChild Form

            Form[] forms = this.radMainDock.MdiChildren;

            if (forms.Length == 0)
                return;

            // The form is found by class name plus the home folder path, so only the home instance
            // is updated.
            frmNavigationThumbNails _frmNavigationThumbNails = (frmNavigationThumbNails)NavigationManager.FindFormInstance(this.radMainDock, "urDrive.UI.frmNavigationThumbNails", Constants.strModuleHomeFullPath);
            if (_frmNavigationThumbNails == null)
                return;

            Type tp = _frmNavigationThumbNails.GetType();
            try
            {
                tp.InvokeMember("AddNavigationitems", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, _frmNavigationThumbNails, new object[] { files, Constants.strModuleHomeFullPath });
            }
            catch
            {
            }

            #endregion
        }

        /// <summary>
        /// Pressing a menu item shows its selected icon at once and then runs the click logic, so
        /// navigation starts on mouse down.
        /// </summary>
        private void radMenuItem_MouseDown(object sender, MouseEventArgs e)
        {
            RadMenuItem radMenuItem = (RadMenuItem)sender;
            ChangeShadowIcon(radMenuItem, radMenuItem.Name);
            radMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Hovering also sets CurDragRadMenu, so a drop that misses every item falls back to the
        /// last item hovered. The current item keeps its selected icon instead of the hover icon.
        /// </summary>
        private void radMenuItem_MouseEnter(object sender, EventArgs e)
        {
            RadMenuItem radMenuItem = (RadMenuItem)sender;
            this.CurDragRadMenu = radMenuItem;
            radMenu.Cursor = Cursors.Hand;

            if (radMenuItem != CurrentClickItem)
                ChangeBigIcon(radMenuItem, radMenuItem.Name);
        }
        /// <summary>
        /// Shared click logic for the module buttons. It anchors the dock, trims memory, and
        /// returns when the menu reports no selected item. Otherwise it clears the search box,
        /// hides the urAppZone history bar, demotes the previously selected item's icon and
        /// promotes the new one. Home shows the navigation view; any other item maps its Tag to a
        /// NavigationItem and calls NavigateToMainForm.
        /// </summary>
        private void radMenuItem_Click(object sender, EventArgs e)
        {
            this.radMainDock.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;

            try
            {
                // Limits the process working set to 1,500,000 bytes; if setting it throws, a full
                // garbage collection runs instead.
                System.Diagnostics.Process proc = System.Diagnostics.Process.GetCurrentProcess();
                proc.MaxWorkingSet = (IntPtr)1500000;
            }
            catch
            {
                try
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                }
                catch
                {
                }
            }

            // GetSelectedItem can be null when the press did not select an item, and then nothing
            // changes.
            if (this.radMenu.GetSelectedItem() == null)
                return;

            this.uSearch.urDriveWatermarkSearchBox1.ClearText();
            uurAppZoneHistory1.Visible = false;
   
            RadMenuItem radMenuItem = this.radMenu.GetSelectedItem() as RadMenuItem;
            #region Change History Icon

            // The previous selection goes back to its small icon before the new one is marked, so
            // only one item looks selected.
            if (CurrentClickItem != null)
                ChangeSmallIcon(CurrentClickItem, CurrentClickItem.Name);

            // Each item's Tag holds its module name as a string; the as-cast gives null for any
            // other tag type.
            string strModuleName = radMenuItem.Tag as string;

            CurrentClickItem = radMenuItem;
            ChangeShadowIcon(radMenuItem, radMenuItem.Name);

            // Home bypasses NavigateToMainForm: the view pattern control is switched to the layout
            // mode and ShowNavigation shows the thumbnails home.
            if (strModuleName == "Home")
            {
                uformViewPattern.CurFunctionItem = FunctionItem.gotoLayoutControl;

                //Recode User's Module Index...
                SystemInfo.RecodeTheModules(NavigationItem.Home);
                ShowNavigation();
                return;
            }
            #endregion

            // The module name is turned into a NavigationItem and carried in fresh
            // NavigationEventArgs, with no focus item or path set.
            NavigationItem _NavItem = NavigationEventArgs.ModuleNameTONavigationItem(strModuleName);
            NavigationEventArgs e1 = new NavigationEventArgs();
            e1.NavigationItem = _NavItem;
            NavigateToMainForm(_NavItem, e1);
        }


        /// <summary>
        /// The hand cursor and the small icon are restored on leave, except on the selected item,
        /// which keeps its selected icon.
        /// </summary>
        private void radMenuItem_MouseLeave(object sender, EventArgs e)
        {
            RadMenuItem radMenuItem = (RadMenuItem)sender;
            if (CurrentClickItem != radMenuItem)
            {
                this.radMenu.Cursor = Cursors.Default;
                ChangeSmallIcon(radMenuItem, radMenuItem.Name);
            }
        }

        /// <summary>
        /// On the home page, hovering an item opens the balloon popup for its module; popup errors
        /// are ignored. The working-set trim then runs on every hover.
        /// </summary>
        private void radMenuItem_MouseHover(object sender, EventArgs e)
        {
            RadMenuItem radMenuItem = (RadMenuItem)sender;
            if (radMenuItem == null) return;

            if (IsHomePage == true)
            {
                string strModuleName = radMenuItem.Tag as string;
                try
                {
                    ShowBallonWindow(strModuleName);
                }
                catch { }
            }

            try
            {

                System.Diagnostics.Process proc = System.Diagnostics.Process.GetCurrentProcess();
                proc.MaxWorkingSet = (IntPtr)1500000;

            }
            catch
            {
                try
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sets the selected-state (_S) image for a known item name and centres it. Any name other
        /// than radHome hides the banner through SystemInfo.BanderVisibleChange, while radHome
        /// shows it again. Unknown names leave the image unchanged.
        /// </summary>
        private void ChangeShadowIcon(RadMenuItem radMenuItem,string Name)
        {
            // BanderVisibleChange is a callback set elsewhere; it is skipped while null.
            if (Name != "radHome" && SystemInfo.BanderVisibleChange != null)
            {
                SystemInfo.BanderVisibleChange(false);
            }

            switch (Name)
            {
                case "radFiles":
                    radMenuItem.Image = global::urDrive.Properties.Resources.Folder_S;
                    break;
                case "radAblums":
                    radMenuItem.Image = global::urDrive.Properties.Resources.Albums_S;
                    break;
                case "radMusic":
                    radMenuItem.Image = global::urDrive.Properties.Resources.Music_S;
                    break;
                case "radVideo":
                    radMenuItem.Image = global::urDrive.Properties.Resources.Video_S;
                    break;
                case "radNew":
                    radMenuItem.Image = global::urDrive.Properties.Resources.WhatsNew_S;
                    break;
                case "radurAppZone":
                    radMenuItem.Image = global::urDrive.Properties.Resources.AppZone_S;
                    break;
                case "radApps":
                    radMenuItem.Image = global::urDrive.Properties.Resources.MyApp_S;
                    break;
                case "radHome":
                    radMenuItem.Image = global::urDrive.Properties.Resources.Home_S;

                    if (SystemInfo.BanderVisibleChange != null)
                    {
                        SystemInfo.BanderVisibleChange(true);
                    }

                    break;
            }
            radMenuItem.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;

        }

        /// <summary>
        /// Restores the normal image for a menu item. The Name argument is replaced by the item's
        /// own Name, so the value passed in has no effect; a null item returns at once.
        /// </summary>
        private void ChangeSmallIcon(RadMenuItem radMenuItem, string Name)
        {
            if (radMenuItem == null) return;
            Name = radMenuItem.Name;
            switch (Name)
            {
                case "radHome":
                    radMenuItem.Image = global::urDrive.Properties.Resources.Home;
                    break;

                case "radFiles":
                    radMenuItem.Image = global::urDrive.Properties.Resources.Folder;
                    break;
                case "radAblums":
                    radMenuItem.Image = global::urDrive.Properties.Resources.Albums;
                    break;
                case "radMusic":
                    radMenuItem.Image = global::urDrive.Properties.Resources.Music;
                    break;
                case "radVideo":
                    radMenuItem.Image = global::urDrive.Properties.Resources.Video;
                    break;
                case "radNew":
                    radMenuItem.Image = global::urDrive.Properties.Resources.what_snew;
                    break;
                case "radurAppZone":
                    radMenuItem.Image = global::urDrive.Properties.Resources.AppZone;
                    break;
                case "radApps":
                    radMenuItem.Image = global::urDrive.Properties.Resources.MyApp;
                    break;
            }
           
            radMenuItem.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Convenience overload that takes the name from the item; null items are ignored.
        /// </summary>
        private void ChangeBigIcon(RadMenuItem radMenuItem)
        {
            if (radMenuItem == null) return;
            ChangeBigIcon(radMenuItem, radMenuItem.Name);
        }
        /// <summary>
        /// Sets the hover (_B) image for a known item name and centres it; unknown names keep the
        /// current image.
        /// </summary>
        private void ChangeBigIcon(RadMenuItem radMenuItem, string Name)
        {
            switch (Name)
            {
                case "radHome":
                    radMenuItem.Image = global::urDrive.Properties.Resources.Home_B;
                    break;

                case "radFiles":
                    radMenuItem.Image = global::urDrive.Properties.Resources.Folder_B;
                    break;
                case "radAblums":
                    radMenuItem.Image = global::urDrive.Properties.Resources.Albums_B;
                    break;
                case "radMusic":
                    radMenuItem.Image = global::urDrive.Properties.Resources.Music_B;
                    break;
                case "radVideo":
                    radMenuItem.Image = global::urDrive.Properties.Resources.Video_B;
                    break;
                case "radNew":
                    radMenuItem.Image = global::urDrive.Properties.Resources.WhatsNew_B;
                    break;
                case "radurAppZone":
                    radMenuItem.Image = global::urDrive.Properties.Resources.AppZone_B;
                    break;
                case "radApps":
                    radMenuItem.Image = global::urDrive.Properties.Resources.MyApp_B;
                    break;
            }
          
            radMenuItem.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Opens the balloon popup for a module. An empty module name shows the "coming soon"
        /// message instead. The popup position comes from the form's centre: a form at (100,50) of
        /// size 695x404 gives (100+347-200, 50+202-60) = (247,192).
        /// </summary>
        private void ShowBallonWindow(string strModuleNameName)
        {
            if (string.IsNullOrEmpty(strModuleNameName))
            {
                SystemInfo.SysInformation(SystemInfo.MyResManager.GetString("prmComoingSoonMessage", SystemInfo.MyCulture));
                return;
            }

            // Offsets of 200 and 60 from the centre place the balloon slightly left of and above
            // the middle of the window.
            Point bp = new Point(this.Left + this.Width / 2 - 200, this.Top + this.Height / 2 - 60);
            
            _frmNavigationPop = new frmNavigationPop(blnMaxWindows);
            _frmNavigationPop.curNavigationItem = NavigationEventArgs.ModuleNameTONavigationItem(strModuleNameName);
            // Home always counts as having no items; other modules ask FileManager whether the
            // module has any.
            if (_frmNavigationPop.curNavigationItem == NavigationItem.Home)
                _frmNavigationPop.blnNoNavigationItem = true;
            else
                _frmNavigationPop.blnNoNavigationItem = !FileManager.IsExistItem(strModuleNameName, _frmNavigationPop.curNavigationItem);

            _frmNavigationPop.ScreenP = bp;
            _frmNavigationPop.ListViewItemClicked += new OnNavigationEventHandler(_frmNavigationPop_ListViewItemClicked);
            _frmNavigationPop.ShowBalloon(this.radMenu.GetSelectedItem());
        }

        /// <summary>
        /// An item picked in the popup navigates to its module first, so the tree is built before
        /// the child node is searched for and focused.
        /// </summary>
        private void _frmNavigationPop_ListViewItemClicked(object sender, NavigationEventArgs e)
        {
            NavigateToMainForm(e.NavigationItem, e);
            FocusItemByFolderName(e);
        }

        /// <summary>
        /// Focus radTreeNode by folder name in _frmNavigationPop item click...
        /// </summary>
        /// <param name="e"></param>
        private void FocusItemByFolderName(NavigationEventArgs e)
        {
            // Searches the whole tree for nodes named FocusChildItemName and selects the first
            // whose stored FolderFullPath equals e.FullPath by exact, case-sensitive comparison;
            // tag or lookup errors are swallowed.
            if (string.IsNullOrEmpty(e.FocusChildItemName))
                return;

            try
            {
                RadTreeNode[] radNodes = radMainTree.Nodes.Find(e.FocusChildItemName, true);
                TreeNodObjAttach _treeNodObjAttach;
                foreach (RadTreeNode node in radNodes)
                {
                    _treeNodObjAttach = (TreeNodObjAttach)node.Tag;
                    if (_treeNodObjAttach.FolderFullPath == e.FullPath)
                    {
                        radMainTree.SelectedNode = node;
                        break;
                    }
                }
            }
            catch { }
        }

        #region Frame Navigation...

        /// <summary>
        /// Dispatches to one of the view setups. Welcome, navigation and internet also hide the
        /// music player; internet clears the MusicOver flag; the other-function path sets player
        /// visibility itself.
        /// </summary>
        private void SetStepProcess(StepProcess step, NavigationItem _NavigationItem)
        {
            switch (step)
            {
                case StepProcess.GotoWelcome:
                    GotoWelcome();
                    this.uMp3Player1.Visible = false;
                    break;
                case StepProcess.GotoSOS:
                    GotoSOS();
                    break;
                case StepProcess.GotoNavigation:
                    GotoNavigation();
                    this.uMp3Player1.Visible = false;
                    break;

                case StepProcess.GotoInternet:
                    GotoInternet();
                    this.uMp3Player1.Visible = false;
                    UMp3Player.MusicOver = false;
                    break;

                case StepProcess.GotoOtherFunction:
                    GotoOtherFunction(_NavigationItem);
                    break;
            }
        }


        /// <summary>
        /// Switches to the welcome screen. It disables maximize, closes every docked child, hides
        /// the top, bottom, tree and dock panels and hosts a UWelcome control in radWelcome at a
        /// fixed 654x332 size at (18,18). Get Started leads on to navigation, and a language change
        /// re-applies the texts.
        /// </summary>
        private void GotoWelcome()
        {
            this.MaximizeBox = false;

            CloseAllForm();

            this.radWelcome.Location = new Point(18, 18);
            this.radWelcome.Size = new Size(654, 332);
            this.radWelcome.ThemeName = "Office2007Black";
            radPnlTop.Visible = false;
            radPnlBottom.Visible = false;
            radMainTree.Visible = false;
            radTreePanel.Visible = false;
            this.radMainDock.Visible = false;
            // A new UWelcome is created on each call and added to radWelcome's controls.
            frmwelcome = new UWelcome();
            frmwelcome.MyLanguageSelectItemChanged += new EventHandler(frmwelcome_MyLanguageSelectItemChanged);
            frmwelcome.GetStartedClickEvent += new EventHandler(frmwelcome_GetStartedClickEvent);

            frmwelcome.Dock = DockStyle.Fill;
            frmwelcome.BackColor = System.Drawing.Color.Transparent;

            radWelcome.Controls.Add(frmwelcome);
            uformViewPattern.CurFunctionItem = FunctionItem.gotoLayoutControl;
            
            picLogoImg.Visible = false;
            picHead.Visible = false;

            this.Activate();
        }

        /// <summary>
        /// MyLanguageSelectItemChanged EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmwelcome_MyLanguageSelectItemChanged(object sender, EventArgs e)
        {
            SetupTextToControl();
        }

        /// <summary>
        /// Do SOS process function..
        /// </summary>
        private void GotoSOS()
        {
            // Opens the login form when UserAccount.inf exists in the record folder, and the
            // registration form otherwise; any error while checking also falls back to the
            // registration form.
            try
            {
                FileInfo file = new FileInfo(Constants.strResourcesFull_LansatecRecordUser + "UserAccount.inf");
                if (file.Exists)
                {
                    GotoSosLogin();
                }
                else
                {
                    GotoSosMain();
                }

            }
            catch (System.Exception)
            {
                GotoSosMain();
            }
        }
        /// <summary>
        /// Do Sos login..
        /// </summary>
        private void GotoSosLogin()
        {

            // Shows the SOS login form with the common SOS layout: dock at (18,69) sized 655x251,
            // top and bottom bars on, tree and search hidden. The player stays visible only while
            // music is playing. A new frmSosLogin is created only when none is docked, and its
            // return button goes back to navigation.
            if (!UMp3Player.MusicPlay)
            {
                this.uMp3Player1.Visible = false;
                TrbProcess.Visible = false;
            }
            UMp3Player.MusicOver = false;
            this.urAppZoneNavigation.Visible = false;
            radMainDock.Location = new Point(18, 69);
            radMainDock.Size = new Size(655, 251);
            radMainDock.Visible = true;
            radWelcome.Visible = false;
            picLogoImg.Visible = true;
            picHead.Visible = true;
            uSearch.Visible = false;

            radPnlBottom.Visible = true;
            radPnlTop.Visible = true;
            radTreePanel.Visible = false;
            // The welcome panel is detached from the main panel so that it cannot cover the dock
            // again.
            radMainPanel.Controls.Remove(radWelcome);

            // Looked up by class name with an empty folder, so only one instance of this form is
            // docked at a time.
            if (NavigationManager.FindFormInstance(radMainDock, "urDrive.UI.frmSosLogin", "") == null)
            {
                frmSosLogin m_NewMDIFrm = new frmSosLogin();
                m_NewMDIFrm.MyReturnClicked += new EventHandler(frmSOS_MyCloseCliked);
                m_NewMDIFrm.MdiParent = this;
                m_NewMDIFrm.Select();
                m_NewMDIFrm.Show();
            }

            
            IsHomePage = true;
            uHistory1.Visible = false;
            MenuDropDown.Visible = false;
            this.MaximizeBox = true;
            this.uformViewPattern.Visible = false;
            ChangefrmSize();
        }


        /// <summary>
        /// Do Sos Main..
        /// </summary>
        private void GotoSosMain()
        {

            // Same layout as GotoSosLogin, and it also stretches radMainPanel to the form height.
            // Skip leads to login, close to navigation, the requirements button to
            // GotoSysRequirements, and success to GotoSuccessfully.
            if (!UMp3Player.MusicPlay)
            {
                this.uMp3Player1.Visible = false;
                TrbProcess.Visible = false;
            }
            UMp3Player.MusicOver = false;
            this.urAppZoneNavigation.Visible = false;
            radMainDock.Location = new Point(18, 69);
            radMainDock.Size = new Size(655, 251);
            radMainDock.Visible = true;
            radWelcome.Visible = false;
            picLogoImg.Visible = true;
            picHead.Visible = true;
            uSearch.Visible = false;

            radPnlBottom.Visible = true;
            radPnlTop.Visible = true;
            radTreePanel.Visible = false;
            // Only this SOS view resizes the main panel; the other SOS views keep its current
            // height.
            radMainPanel.Height = this.Height;
            radMainPanel.Controls.Remove(radWelcome);

            if (NavigationManager.FindFormInstance(radMainDock, "urDrive.UI.frmSosMain", "") == null)
            {
                frmSosMain m_NewMDIFrm = new frmSosMain();
                m_NewMDIFrm.MySkipCliked += new EventHandler(frmSOS_MySkipCliked);
                m_NewMDIFrm.MyCloseCliked += new EventHandler(frmSOS_MyCloseCliked);
                m_NewMDIFrm.MySkipSysRequirementsCliked += new EventHandler(frmSos_btnSysreqCliked);
                m_NewMDIFrm.MySuccessfullCliked += new EventHandler(MySuccessfullCliked);
                m_NewMDIFrm.MdiParent = this;
                m_NewMDIFrm.Select();
                m_NewMDIFrm.Show();
            }

            
            IsHomePage = true;
            uHistory1.Visible = false;
            MenuDropDown.Visible = false;
            this.MaximizeBox = true;
            this.uformViewPattern.Visible = false;
            ChangefrmSize();
        }

        private void MySuccessfullCliked(object sender, EventArgs e)
        {
            GotoSuccessfully();
        }

        /// <summary>
        /// Do Sos Successfully..
        /// </summary>
        private void GotoSuccessfully()
        {
           
            // Expects frmSosMain.fileds as "registration/email", split at '/': "abc/def" gives
            // "abc" and "def", and text after a second slash is dropped. A value without any slash
            // makes the [1] index throw. An empty value leaves the view unchanged.
            if (!string.IsNullOrEmpty(frmSosMain.fileds))
            {
                string regNo = frmSosMain.fileds.Split('/')[0].ToString();
                string email = frmSosMain.fileds.Split('/')[1].ToString();
                if (!UMp3Player.MusicPlay)
                {
                    this.uMp3Player1.Visible = false;
                    TrbProcess.Visible = false;
                }
                UMp3Player.MusicOver = false;
                this.urAppZoneNavigation.Visible = false;
                radMainDock.Location = new Point(18, 69);
                radMainDock.Size = new Size(655, 251);
                radMainDock.Visible = true;
                radWelcome.Visible = false;
                picLogoImg.Visible = true;
                picHead.Visible = true;
                uSearch.Visible = false;

                radPnlBottom.Visible = true;
                radPnlTop.Visible = true;
                radTreePanel.Visible = false;
                radMainPanel.Controls.Remove(radWelcome);

                if (NavigationManager.FindFormInstance(radMainDock, "urDrive.UI.frmSosSuccessfully", "") == null)
                {
                    frmSosSuccessfully m_NewMDIFrm = new frmSosSuccessfully(regNo, email);
                    m_NewMDIFrm.SuccessfullClicked += new EventHandler(frmSOS_MyCloseCliked);
                    m_NewMDIFrm.MdiParent = this;
                    m_NewMDIFrm.Select();
                    m_NewMDIFrm.Show();
                }


                IsHomePage = true;
                uHistory1.Visible = false;
                MenuDropDown.Visible = false;
                this.MaximizeBox = true;
                this.uformViewPattern.Visible = false;
                ChangefrmSize();
            }
        }

        /// <summary>
        /// Do Sos Sys Requirements..
        /// </summary>
        private void GotoSysRequirements()
        {
            // Shows the system requirements form with the common SOS layout; its back button
            // returns to GotoSosMain.
            if (!UMp3Player.MusicPlay)
            {
                this.uMp3Player1.Visible = false;
                TrbProcess.Visible = false;
            }
            UMp3Player.MusicOver = false;
            this.urAppZoneNavigation.Visible = false;
            radMainDock.Location = new Point(18, 69);
            radMainDock.Size = new Size(655, 251);
            radMainDock.Visible = true;
            radWelcome.Visible = false;
            picLogoImg.Visible = true;
            picHead.Visible = true;
            uSearch.Visible = false;

            radPnlBottom.Visible = true;
            radPnlTop.Visible = true;
            radTreePanel.Visible = false;
            radMainPanel.Controls.Remove(radWelcome);

            if (NavigationManager.FindFormInstance(radMainDock, "urDrive.UI.frmSystemRequirements", "") == null)
            {
                frmSystemRequirements m_NewMDIFrm = new frmSystemRequirements();
                m_NewMDIFrm.MybtnBackCliked += new EventHandler(frmSos_MyskipSysreqCliked);
                m_NewMDIFrm.MdiParent = this;
                m_NewMDIFrm.Select();
                m_NewMDIFrm.Show();
            }
            

            
            IsHomePage = true;
            uHistory1.Visible = false;
            MenuDropDown.Visible = false;
            this.MaximizeBox = true;
            this.uformViewPattern.Visible = false;
            ChangefrmSize();
        }

        private void frmSos_MyskipSysreqCliked(object sender, EventArgs e)
        {
            GotoSosMain();
        }

        private void frmSos_btnSysreqCliked(object sender, EventArgs e)
        {
            GotoSysRequirements();
        }
        private void frmSOS_MyCloseCliked(object sender, EventArgs e)
        {
            GotoNavigation();
        }
        private void frmSOS_MySkipCliked(object sender, EventArgs e)
        {
            GotoSosLogin();
        }
        /// <summary>
        /// Closes every docked child form, then trims the working set or, if that throws, forces a
        /// garbage collection.
        /// </summary>
        private void CloseAllForm()
        {
            Form[] forms = this.radMainDock.MdiChildren;

            foreach (Form frm in forms)
            {
                frm.Close();
            }

            //Init GC...
            try
            {

                System.Diagnostics.Process proc = System.Diagnostics.Process.GetCurrentProcess();
                proc.MaxWorkingSet = (IntPtr)1500000;

            }
            catch
            {
                try
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                }
                catch
                {
                }
            }
        }


        /// <summary>
        /// Do start navigation function.
        /// </summary>
        private void GotoNavigation()
        {
            // Hides the window while checking the license. If the license is not yet accepted,
            // frmLicense is shown: a No answer turns off the close prompt, copies the uninstall
            // flag and closes the form, so FormClosed can start the uninstaller; any other answer
            // shows the window and the home view. The whole step swallows exceptions.
            try
            {
                this.Visible = false;

                CustomerInfoManager _CustomerInfoManager = new CustomerInfoManager();
                // The stored choice must be exactly "Accept"; anything else shows the license
                // dialog again.
                if (_CustomerInfoManager.LoadCustomerSelectedItem() != "Accept")
                {
                    string strToPath = string.Empty;
                    frmLicense frmlicense = new frmLicense();
                    if (DialogResult.No == frmlicense.ShowDialog())
                    {
                        this.CloseAlert = false;
                        blnUnInstall = frmlicense.blnDeleted;
                        Close();
                    }
                    else
                    {
                        this.Visible = true;
                        ShowNavigation();
                    }
                }
                else
                {
                    this.Visible = true;
                    ShowNavigation();
                }
                uformViewPattern.Visible = true;
                return;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Show Navigation View Panel...
        /// </summary>
        private void ShowNavigation()
        {
            // Shows the home view. The first call starts the background banner and update work.
            // The dock is laid out at (17,69) sized 656x251, the tree and search are hidden, and
            // the thumbnails home form is found or created through the view pattern handler. Music
            // player controls stay visible only while music is playing.
            if (blnCheckAutoUpdate)
            {
                DoOtherAffairsInBackground();

            }


            try
            {
                radMainDock.Visible = false;
                this.urAppZoneNavigation.Visible = false;
                CurrentNavigationItem = NavigationItem.Home;
                radMainDock.Size = new Size(656, 251);
                radMainDock.Location = new Point(17, 69);
                radMainDock.Visible = true;
                radWelcome.Visible = false;
                picLogoImg.Visible = true;
                picHead.Visible = true;
                uSearch.Visible = false;
                radPnlBottom.Visible = true;
                radPnlTop.Visible = true;
                radTreePanel.Visible = false;
                uformViewPattern.CurFunctionItem = FunctionItem.gotoLayoutControl;

                FormViewPatternEventArgs e = new FormViewPatternEventArgs();
                e.ViewPattern = FormViewPattern.ThumbnailsView;
                // Calling the handler with palThumbnails as sender also makes ChangeIcon highlight
                // the thumbnails button.
                uformViewPattern_FormViewPatternEvent(uformViewPattern.palThumbnails, e);

                radMainPanel.Controls.Remove(radWelcome);
                IsHomePage = true;
                uHistory1.Visible = false;
                MenuDropDown.Visible = false;
                this.MaximizeBox = true;
                // Calling the size handler pins the width to 695 and re-applies the panel heights
                // for the current window height.
                frmMainForm_SizeChanged(null, null);
                this.uformViewPattern.Visible = true;
                this.uurAppZoneHistory1.Visible = false;

                // The user context menu is hidden when the home view is shown.
                contextMenuUser.Visible = false;
                if (!UMp3Player.MusicPlay)
                {
                    this.uMp3Player1.Visible = false;
                    TrbProcess.Visible = false;
                }

                UMp3Player.MusicOver = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Go to internet..
        /// </summary>
        private void GotoInternet()
        {
            // Starts the bundled secure browser launcher from the Resources folder under the
            // startup path; if the process cannot start, a localized message is shown instead.
            string fileName = Constants.strApplicationStartupPath + @"\Resources\SentryBay\Launch_Secure_ID.exe";
            Process proc = new Process();
            proc.StartInfo = new System.Diagnostics.ProcessStartInfo(fileName);
            try
            {
                proc.Start();
            }
            catch
            {
                SystemInfo.SysInformation(SystemInfo.MyResManager.GetString("BroswerFindInformation", SystemInfo.MyCulture));
            }
        }

        /// <summary>
        /// Go to other function 
        /// </summary>
        /// <param name="_NavigationItem"></param>
        private void GotoOtherFunction(NavigationItem _NavigationItem)
        {
            try
            {
                // Other modules use the tree-plus-dock layout: the tree panel is shown and the
                // dock moves to (152,69) at 521x251, so the tree takes the left part of the
                // window.
                this.radMainDock.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
                this.radMainDock.Visible = false;
                radTreePanel.Visible = true;
          
                radMainDock.Size = new Size(521, 251);

                 radMainTree.Visible = true;
          
                radMainDock.Location = new Point(152, 69);
                radMainDock.Visible = true;
           
                radPnlTop.Visible = true;
                this.radPnlBottom.Visible = true;

                uSlideShowControlerLeft1.Visible = false;

                // All three static history managers are cleared first and only the chosen module's
                // is recreated below, which is what uHistory_Change relies on to find at most one.
                urDrive.Video.frmVideoViewDetails.uVideoHistoryManager = null;
                urDrive.Files.frmFilesViewDetails1.uHistoryManager = null;
                frmAlbumsViewDetails.uAlbumsHistoryManager = null;

                switch (_NavigationItem)
                {
                    case NavigationItem.Musics:
                        // Entering Music sets MusicOver and shows the player; every other branch
                        // clears MusicOver except Videos, which leaves it unchanged.
                        if (!UMp3Player.MusicOver)
                        {
                            UMp3Player.MusicOver = true;
                        }
                
                        this.uMp3Player1.Visible = true;
                        break;
                    case NavigationItem.MyApp:
                        uHistory1.Visible = false;
                        UMp3Player.MusicOver = false;
                        break;
                    case NavigationItem.Help:
                        MenuDropDown.Visible = false;
                        this.uformViewPattern.Visible = false;
                        UMp3Player.MusicOver = false;
                        this.uSearch.Visible = false;
                        break;

                    case NavigationItem.Ablumns:
                        uHistory1.Visible = true;
                        uSlideShowControlerLeft1.Visible = true;
                        
                        uSlideShowControlerLeft1.Height = 30;
                        UMp3Player.MusicOver = false;
                        frmAlbumsViewDetails.uAlbumsHistoryManager = new HistoryManager();
                        break;
                    case NavigationItem.Videos:
                        uHistory1.Visible = true;
                        urDrive.Video.frmVideoViewDetails.uVideoHistoryManager = new HistoryManager();
                        break;
                    case NavigationItem.MyApps:
                        uHistory1.Visible = false;
                        UMp3Player.MusicOver = false;
                        break;
                    default:
                        UMp3Player.MusicOver = false;
                        frmFilesViewDetails1.uHistoryManager = new HistoryManager();
                        break;
                }

                // Hides the player and volume bar unless music is playing or the Music module was
                // entered.
                if (!UMp3Player.MusicPlay && _NavigationItem != NavigationItem.Musics)
                {
                    this.uMp3Player1.Visible = false;
                    TrbProcess.Visible = false;
                }
            }
            catch
            {
            }
        }

        #region Tree View events..

        /// <summary>
        /// Handles files dropped on a tree node. Music playlist nodes add each file to that
        /// playlist; album nodes copy into the album folder on a background thread; every other
        /// node copies into the node's folder on a background thread and then re-expands it. Drops
        /// outside any node, or without file data, are ignored, and other errors are shown as a
        /// message.
        /// </summary>
        private void radMainTree_DragDrop(object sender, DragEventArgs e)
        {
            try
            {

                Point p = new Point(e.X, e.Y);
                // The drag point arrives in screen coordinates and must be converted to tree
                // client coordinates before GetNodeAt.
                p = radMainTree.PointToClient(p);
                RadTreeNode radNode = radMainTree.GetNodeAt(p.X, p.Y);
                if (radNode == null)
                    return;

                string[] formats = e.Data.GetFormats();
                if (formats == null || formats.Length == 0) return;

                // Stored in the form's files field, not a local variable.
                files = e.Data.GetData(DataFormats.FileDrop) as string[];
                if (files == null || files.Length == 0)
                    return;

                TreeNodObjAttach attach = (TreeNodObjAttach)radNode.Tag;
                string FolderFullPath;
                switch (attach.ModuleName)
                {
                    case "MyMusic":
                        string strPlayListName = attach.NodeName;
                        PlayListItem playListItem = new PlayListItem();
                        playListItem.PlayListName = strPlayListName;
                        playListItem.PlayListIndex = attach.PlayListIndex;
                        foreach (string file in files)
                        {
                            MusicItem musicItem = new MusicItem();
                            // Stores each path relative to the music folder: with root X:\Music,
                            // the file X:\Music\Pop\a.mp3 becomes \Pop\a.mp3. The Replace is
                            // case-sensitive, so files outside the root keep their full path.
                            string tempPath = Path.GetFullPath(file).TrimEnd('\\').Replace(Path.GetFullPath(Constants.strModuleMusicFullPath.TrimEnd('\\')), "").Trim();
                            musicItem.FullPath = tempPath;

                            // The first file the playlist manager rejects ends the whole drop;
                            // files before it stay added.
                            if (!PlayListManager.AddMusicInPlayList(playListItem, musicItem))
                                return;
                        }
                        break;
                    case "MyAlbums":
                        // The album folder is the full album root path plus the node name, ending
                        // in a backslash.
                        FolderFullPath = Path.GetFullPath(Constants.strModuleAlbumFullPath) + "\\" + attach.NodeName + "\\";
                        CopyItemInListView(files, FolderFullPath);
                        break;
                    default:
                        #region Add items to TreeView Child Nodes...
                        try
                        {
                            // The node's own folder is the copy target; the node is passed too so
                            // that it can be re-expanded afterwards.
                            FolderFullPath = attach.FolderFullPath;
                            Thread thd = new Thread(new ParameterizedThreadStart(DoTreeViewDragDrop));
                            thd.IsBackground = true;
                            Hashtable ht = new Hashtable();
                            ht.Add(0, files);
                            ht.Add(1, FolderFullPath);
                            ht.Add(2, this.Handle);
                            ht.Add(3, radNode);
                            thd.Start(ht);
                        }
                        catch { }
                        #endregion
                        break;
                }
                return;
            }
            catch (Exception ex)
            {
                SystemInfo.SysInformation(ex.Message);
            }
        }


        /// <summary>
        /// Collapse then expand raises radMainTree_NodeExpandedChanged, which rebuilds the node's
        /// children from disk after a copy.
        /// </summary>
        void NodeExpand(RadTreeNode node)
        {
            node.Collapse();
            node.Expand();
        }
        delegate void NodeExpandDel(RadTreeNode node);

        /// <summary>
        /// Copy Files By Drag-drop...
        /// </summary>
        /// <param name="ob"></param>
        private void DoTreeViewDragDrop(object ob)
        {
            // Background worker for tree drops: unpacks files, target folder, window handle and
            // node from keys 0 to 3, copies through TreeListViewManager, then re-expands the node
            // on the UI thread. Errors are swallowed.
            Hashtable ht = ob as Hashtable;
            string[] files = ht[0] as string[];
            string folder = ht[1] as string;
            IntPtr Handle = (IntPtr)ht[2];
            RadTreeNode parentNode = (RadTreeNode)ht[3];
            if (files == null)
                return;

            try
            {
                TreeListViewManager treeListViewManager = new TreeListViewManager();
                treeListViewManager.DoDragDropFiles(folder, files, Handle);

                #region Update LayoutControl to finish Java Drag...

                // Invoke marshals the expand to the UI thread, because tree nodes cannot be
                // changed from this worker.
                NodeExpandDel expand = new NodeExpandDel(NodeExpand);
                this.Invoke(expand, parentNode);
                #endregion
            }
            catch { }
        }

        /// <summary>
        /// Copy Items to new Directory path...
        /// </summary>
        /// <param name="AllFileList"></param>
        /// <param name="fullpath"></param>
        private void CopyItemInListView(string[] AllFileList, string fullpath)
        {
            // Each copy thread gets a fresh GUID as its name and is registered in threadList with
            // state Going before it starts, so FormClosing's ClearItems can reach it.
            strThreadFlg = Guid.NewGuid().ToString();
            Thread thd = new Thread(new ParameterizedThreadStart(AddItemInListView));
            thd.IsBackground = true;
            thd.Name = strThreadFlg;
            Hashtable ht = new Hashtable();
            ht.Add(0, AllFileList);
            ht.Add(1, fullpath);
            SearchThread sth = new SearchThread();
            sth.name = thd.Name;
            sth.thrd = thd;
            sth.state = SearchThreadState.Going;
            threadList.AddItem(sth);
            thd.Start(ht);
        }

        /// <summary>
        /// Thread: Add item in listview...
        /// </summary>
        /// <param name="o"></param>
        private void AddItemInListView(object o)
        {
            // Copies each file into the target folder under its own name and skips names already
            // present, so nothing is overwritten. The first failing copy ends the loop through the
            // outer catch, leaving the rest of the files uncopied.
            try
            {
                Hashtable ht = (Hashtable)o;
                string[] AllFileList = (string[])ht[0];
                string path = (string)ht[1];
                string strThreadItemName = Thread.CurrentThread.Name;
                string filename;
                string toFullPath;
                FileInfo file;
                foreach (string sf in AllFileList)
                {
                    filename = Path.GetFileName(sf);

                    // Target path example: folder X:\Albums\Trip\ and source C:\a\b.jpg give
                    // X:\Albums\Trip\b.jpg, with the trailing backslash trimmed before joining.
                    toFullPath = path.TrimEnd('\\') + "\\" + filename;
                    if (!FileManager.FileExists(toFullPath))
                    {
                        file = new FileInfo(sf);
                        file.CopyTo(toFullPath);
                    }
                }
            }
            catch { }
        }

        #endregion

        /// <summary>
        /// Applies localized texts: the form title, the tooltips of the eight menu items, and the
        /// Help tree menu rebuilt through TreeManager. The welcome screen calls it again when the
        /// language changes.
        /// </summary>
        public void SetupTextToControl()
        {
            LanguageManager.SetupText(this, "CorpName");
            LanguageManager.SetupToolTipsText(this.radHome, "NavMenuradHome_Text");
            LanguageManager.SetupToolTipsText(this.radFiles, "NavMenuradFiles_Text");
            LanguageManager.SetupToolTipsText(this.radAblums, "NavMenuradAlbums_Text");
            LanguageManager.SetupToolTipsText(this.radMusic, "NavMenuradMusic_Text");
            LanguageManager.SetupToolTipsText(this.radVideo, "NavMenuradradVideo_Text");
            LanguageManager.SetupToolTipsText(this.radNew, "radNodMyWhatsNew_Text");
            LanguageManager.SetupToolTipsText(this.radurAppZone, "NavMenuradradurAppZone_Text");
            LanguageManager.SetupToolTipsText(this.radApps, "NavMenuradradMyApp_Text");

            TreeManager _TreeManager = new TreeManager();
            _TreeManager.SetupMenu(radMainTree, "radNodHelp");
        }

        /// <summary>
        /// Setup SystemColor...
        /// </summary>
        private void GetDefaultTheme()
        {
            // Loads theme sources, then registers them; the progress bar goes up 10 between the
            // two steps, and InitForm then sets it to 85.
            URThemeManager _URThemeManager = new URThemeManager();
            _URThemeManager.LoadThemeSource();
            _frmProgress.ProgressBar.Value1 += 10;
            _URThemeManager.AddThemesSource();
        }

        /// <summary>
        /// Cursor feedback for picture buttons: default on leave, hand on enter.
        /// </summary>
        private void Img_MouseLeave(object sender, EventArgs e)
        {
            PictureBox picBoxstrip = (PictureBox)sender;
            picBoxstrip.Cursor = Cursors.Default;
        }
        private void Img_MouseEnter(object sender, EventArgs e)
        {
            PictureBox picBoxstrip = (PictureBox)sender;
            picBoxstrip.Cursor = Cursors.Hand;
        }

        

        #region Double Clicked Navigation icon...
        /// <summary>
        /// Central module navigation. It records the module, sends Internet and MyUParty to the
        /// external launcher, then sets toolbar visibility and menus per module. Home and SOS show
        /// their own views and return early. Other modules get the tree layout, a tree built for
        /// the module, and the module's root node selected (with the navigation args stored in its
        /// tag), which opens the view through SelectedNodeChanged. Finally the module folder is
        /// locked and the size re-applied.
        /// </summary>
        private void NavigateToMainForm(NavigationItem _NavigationItem, NavigationEventArgs e)
        {
            #region Record The Modules...

            //Recode User's Module Index...
            SystemInfo.RecodeTheModules(_NavigationItem);
            #endregion

            // Internet and MyUParty both start the external launcher and change nothing in the
            // window.
            if (_NavigationItem == NavigationItem.Internet)
            {
                GotoInternet();
                return;
            }
            if (_NavigationItem == NavigationItem.MyUParty)
            {
                GotoInternet();
                return;
            }

            // The wait cursor is reset to the arrow at the end, but the early returns for Home and
            // SOS skip that reset.
            Cursor.Current = Cursors.WaitCursor;

            uformViewPattern.CurFunctionItem = FunctionItem.gotoOthersControl;

            MenuDropDown.Visible = false;
            string strModuleName = string.Empty;
            bool blnClickHome = false;

            uformViewPattern.Visible = true;
            IsHomePage = false;

            #region Set parameter...

            CurrentNavigationItem = _NavigationItem;

            this.uSearch.Visible = true;
            radMainTree.Sorted = true;

            #endregion

            // strModuleName is the name of the module's root tree node, which is later built and
            // then searched for.
            switch (_NavigationItem)
            {
                case NavigationItem.Files:
                    strModuleName = "radNodMyFile";
                    MenuDropDown.Visible = true;
                    uHistory1.Visible = true;
                    InitFileMnueItems();
                    ChangeShadowIcon(radFiles, radFiles.Name);
                    break;
                case NavigationItem.Ablumns:
                    flgHistory = 0;
                    strModuleName = "radNodMyPictures";
                    MenuDropDown.Visible = true;
                    InitAlbumsMnueItems();
                    ChangeShadowIcon(radAblums, radAblums.Name);
                    radMainTree.Sorted = false;
                    break;
                case NavigationItem.Videos:
                    strModuleName = "radNodMyVideo";
                    MenuDropDown.Visible = true;
                    uHistory1.Visible = true;
                    InitVideoMnueItems();
                    ChangeShadowIcon(radVideo, radVideo.Name);
                    break;
                case NavigationItem.MyWidGets:
                    MenuDropDown.Visible = false;
                    uHistory1.Visible = false;
                    strModuleName = "radNodWidGets";
                    break;
                case NavigationItem.MyApp:
                    radMainTree.Sorted = false;
                    uformViewPattern.Visible = false;
                    uHistory1.Visible = false;
                    strModuleName = "radNodMyurAppStore";
                    MenuDropDown.Visible = false;
                    ChangeShadowIcon(radurAppZone, radurAppZone.Name);
                    break;
                case NavigationItem.Musics:
                    strModuleName = "radNodMyMusics";
                    MenuDropDown.Visible = true;
                    uHistory1.Visible = false;
                    InitMusicsMnueItems();
                    radMainTree.Sorted = false;
                    ChangeShadowIcon(radMusic, radMusic.Name);
                    break;
                case NavigationItem.Home:
                    MenuDropDown.Visible = false;
                    uHistory1.Visible = false;
                    blnClickHome = true;
                    ShowNavigation();
                    uurAppZoneHistory1.Visible = false;
                    ChangeShadowIcon(radHome, radHome.Name);
                    break;

                case NavigationItem.Help:
                    MenuDropDown.Visible = false;
                    uHistory1.Visible = false;
                    strModuleName = "radNodHelp";
                    MenuDropDown.Visible = false;
                    this.uSearch.Visible = false;
                    break;
                case NavigationItem.WhatsNew:
                    MenuDropDown.Visible = false;   
                    uHistory1.Visible = false;
       
                    strModuleName = "radNodWhatsNew";
 
                    this.uSearch.Visible = false;
                    ChangeShadowIcon(radNew, radNew.Name);
                    this.uformViewPattern.Visible = false;
                    break;
                case NavigationItem.Sos:
                    MenuDropDown.Visible = false;
                    uHistory1.Visible = false;
                    strModuleName = "radNodSos";
                   
                    MenuDropDown.Visible = false;
                    blnClickHome = true;
                    GotoSOS();
                    break;
                case NavigationItem.MyApps:
                    MenuDropDown.Visible = false;
                    uHistory1.Visible = false;
                    strModuleName = "radNodMyApps";
                    MenuDropDown.Visible = false;
                    this.uformViewPattern.Visible = false;
                    break;
            }

            #region Click Home Show Audio Control...
            // Home and SOS have already switched view inside the switch, so tree setup, folder
            // locking and resizing are skipped for them.
            if (blnClickHome == true)
            {
                return;
            }
            #endregion

            // The layout must be in place before the tree is built and a node selected, because
            // selection opens the child form in the dock.
            SetStepProcess(StepProcess.GotoOtherFunction, _NavigationItem);

            if (_NavigationItem != NavigationItem.Home)
            {
                SetupTreeViewByModule(strModuleName);
                RadTreeNode[] radNode = radMainTree.Nodes.Find(strModuleName, true);

                if (radNode.Length > 0)
                {
                    // The navigation args are stored in the root node's tag so the view opened by
                    // the selection can read them; the tag is written back after the change.
                    TreeNodObjAttach _TreeNodObjAttach = (TreeNodObjAttach)radNode[0].Tag;
                    _TreeNodObjAttach.NavigationEventArgs = e;
                    radNode[0].Tag = _TreeNodObjAttach;
                    // Setting SelectedNode raises radMainTree_SelectedNodeChanged, which opens or
                    // refreshes the child form for that folder.
                    radMainTree.SelectedNode = radNode[0];

                    // A child node expands its parent and a root node expands itself, so the
                    // selected node's branch is visible.
                    if (radMainTree.SelectedNode != null && radMainTree.SelectedNode.Parent != null)
                    {
                        radMainTree.SelectedNode.Parent.Expand();
                    }
                    else
                    {
                        radMainTree.SelectedNode.Expand();
                    }


                    // Set only by the double-click handlers; the file's parent folder node is
                    // expanded and the file node selected.
                    if (NavigationFullPath != string.Empty)
                    {
                        frmNavManager_MyFileFolderClicked(NavigationFullPath);
                    }
                }
                else
                {

                    // When the module's root node is missing, the selection is cleared and the
                    // first root node selected, so a selection change is always raised.
                    radMainTree.SelectedNode = null;
                    radMainTree.SelectedNode = radMainTree.Nodes[0];
                }

             
            }

            // Runs after the view is set up; LockModuleFolder is passed the module that was
            // entered.
            NavigationEventArgs.LockModuleFolder(_NavigationItem);

            Cursor.Current = Cursors.Arrow;
            frmMainForm_SizeChanged(null, null);
        }


        /// <summary>
        /// SetupTreeView By Module...
        /// </summary>
        /// <param name="strModuleName"></param>
        private void SetupTreeViewByModule(string strModuleName)
        {
            // Rebuilds the tree for the given module root name through TreeManager.
            TreeManager _TreeManager = new TreeManager();
            _TreeManager.SetupMenu(radMainTree, strModuleName);
        }

        #region uNav events...

        /// <summary>
        /// A double-clicked file is opened with its associated program, and a Win32Exception (no
        /// program or missing file) is ignored. Any other item switches module: Files becomes the
        /// selected menu item and NavigateToMainForm runs with the item's path held in
        /// NavigationFullPath for that one call.
        /// </summary>
        private void uNav_MyListviewItemDoubleClicked(object sender, NavigationEventArgs e)
        {
            if (e.NavigationItemType == "Files")
            {
                Process proc = new Process();
                proc.StartInfo = new System.Diagnostics.ProcessStartInfo(e.FullPath);
                try
                {
                    proc.Start();
                }
                catch (System.ComponentModel.Win32Exception)
                {
                }
            }
            else
            {
                if (CurrentClickItem != null)
                    ChangeSmallIcon(CurrentClickItem, CurrentClickItem.Name);
                this.CurrentClickItem = radFiles;
                // NavigationFullPath is cleared right after the call, so later navigations do not
                // focus this path again.
                NavigationFullPath = e.FullPath;
                NavigateToMainForm(e.NavigationItem, e);
                NavigationFullPath = string.Empty;
            }
        }
        #endregion

        #region Wellcome events...

        /// <summary>
        /// Get Started on the welcome screen moves on to navigation, which still asks for the
        /// license if it has not been accepted.
        /// </summary>
        private void frmwelcome_GetStartedClickEvent(object sender, EventArgs e)
        {
            SetStepProcess(StepProcess.GotoNavigation, NavigationItem.Home);
        }

        #endregion

        #region Carousel events...

        private void unc_MyCarouselItemDoubleClicked(object sender, NavigationEventArgs e)
        {
            // A carousel double-click focuses the item's path for the length of one navigation
            // call, like the list view double-click.
            NavigationFullPath = e.FullPath;
            NavigateToMainForm(e.NavigationItem, e);
            NavigationFullPath = string.Empty;
        }
        #endregion
        #endregion

        #region RadMenu Items...

        /// <summary>
        /// Init file menu...
        /// </summary>
        private void InitFileMnueItems()
        {
            // For Files, only the first drop-down entry is shown, labelled as add file; the second
            // gets its text but stays collapsed.
            this.radMenuItem7.Visibility = ElementVisibility.Collapsed;
            this.radMenuItem8.Visibility = ElementVisibility.Collapsed;

            this.radMenuItem3.Visibility = ElementVisibility.Collapsed;
            this.radMenuItem1.Visibility = ElementVisibility.Visible;
            this.radMenuItem2.Visibility = ElementVisibility.Collapsed;

            this.radMenuItem1.Text = SystemInfo.MyResManager.GetString("radMenuAddFile_Text", SystemInfo.MyCulture);
            this.radMenuItem2.Text = SystemInfo.MyResManager.GetString("radMenuAddFileFromSection_Text", SystemInfo.MyCulture);

            this.radMenuItem4.Visibility = ElementVisibility.Collapsed;
            this.radMenuItem5.Visibility = ElementVisibility.Collapsed;
            this.radMenuItem6.Visibility = ElementVisibility.Collapsed;
        }


        /// <summary>
        /// Show small icons or large icons...
        /// </summary>
        /// <param name="sender">uPlayList object</param>
        /// <param name="e"></param>
        private void uformViewPattern_FormViewPatternEvent(object sender, FormViewPatternEventArgs e)
        {
            // Switches view patterns. In layout mode it finds or creates the home thumbnails form
            // and applies the pattern. In other mode it ignores repeats of the previous pattern,
            // builds a NavigationManager for the selected node, and shows a details or thumbnails
            // form unless one is already docked for that folder. Afterwards it reloads the music
            // hash when the last double-click page was a list or detail page, updates the pattern
            // icons and refreshes the active child with the selected folder.
            uSearch.urDriveWatermarkSearchBox1.ClearText();
            string strFormName;
            switch (uformViewPattern.CurFunctionItem)
            {

                #region Back to home...
                // The home thumbnails form is looked up by class name and home folder; a new one
                // also gets the double-click handler so items can navigate.
                case FunctionItem.gotoLayoutControl:
                    strFormName = "urDrive.UI.frmNavigationThumbNails";
                    frmNavigationThumbNails _frmNavigationThumbNails = (frmNavigationThumbNails)NavigationManager.FindFormInstance(this.radMainDock, strFormName, Constants.strModuleHomeFullPath);
                    if (_frmNavigationThumbNails == null)
                    {
                        _frmNavigationThumbNails = new frmNavigationThumbNails();
                        _frmNavigationThumbNails.curFormViewPattern = e.ViewPattern;

                        _frmNavigationThumbNails.MdiParent = this;
                        _frmNavigationThumbNails.Show();
                        _frmNavigationThumbNails.MyListviewItemDoubleClicked += new OnNavigationEventHandler(uNav_MyListviewItemDoubleClicked);
                    }
                    else
                    {
                        _frmNavigationThumbNails.curFormViewPattern = e.ViewPattern;
                        _frmNavigationThumbNails.DoRefresh();
                        _frmNavigationThumbNails.ChangeView();
                    }



                    break;
                #endregion

                // Other-module views depend on the selected tree node; without a selection, the
                // handler returns before touching icons or refreshing.
                case FunctionItem.gotoOthersControl:
                    #region 1. 2. View *********************************************/
                    //User Detail and thumbView Event...
                    #region Init View...
                    if (FormViewPatternEventArgs.PreViewPattern == e.ViewPattern)
                        return;

                    //Reserved the previous Viewpattern...
                    FormViewPatternEventArgs.PreViewPattern = e.ViewPattern;
                    // blnAddFile is passed to ShowView for a new details or thumbnails form.
                    bool blnAddFile = false;
                    string strDisplayClassName;

                    #region Init Parameter...
                    // The manager is bound to the dock and to the selected node's tag. Albums also
                    // reload the slideshow controller and wire its events, and Music wires the
                    // double-click that plays a track.
                    NavigationManager _NavigationManager = new NavigationManager(this.radMainDock);
                    if (radMainTree.SelectedNode == null) return;
                    _NavigationManager.ObjAttach = (TreeNodObjAttach)(radMainTree.SelectedNode.Tag);
                    #endregion

                    if (NavigationEventArgs.ModuleNameTONavigationItem(_NavigationManager.ObjAttach.ModuleName) == NavigationItem.Ablumns)
                    {
                        uSlideShowControlerLeft1.Reload();
                        _NavigationManager.MyAblumnsClicked += new OnAblumnsEventHandler(frmNavManager_MyAblumnsClicked);
                        _NavigationManager.MyAblumnsItemClicked += new OnAblumnsEventHandler(frmNavManager_MyAblumnsItemClicked);
                    }

                    if (NavigationEventArgs.ModuleNameTONavigationItem(_NavigationManager.ObjAttach.ModuleName) == NavigationItem.Musics)
                    {
                        _NavigationManager.MyMusicItemDoubleClicked += new OnMp3PlayerEventHandler(frmNavManager_MyMusicItemDoubleClicked);
                    }

                    _NavigationManager.MainTreeView = this.radMainTree;
                    #endregion


                    //Set global assembly...
                    switch (e.ViewPattern)
                    {

                        case FormViewPattern.DetailsView:

                            #region *** Reserved the previous Viewpattern... ***

                            if (FormViewPatternEventArgs.PreViewPattern == FormViewPattern.ThumbnailsView)
                                blnAddFile = true;

                            FormViewPatternEventArgs.CurrentViwPattern = FormViewPattern.DetailsView;
                            // The details class path falls back to AssemblyFullPath when the node
                            // has none.
                            strDisplayClassName = _NavigationManager.ObjAttach.strDetailsModePath.Trim().Length == 0 ? _NavigationManager.ObjAttach.AssemblyFullPath
                                                 : _NavigationManager.ObjAttach.strDetailsModePath;

                            // A form for the same class and folder already docked means nothing
                            // new is shown; the refresh at the end of the method still runs.
                            Form currfrm1 = NavigationManager.FindFormInstance(this.radMainDock, strDisplayClassName, _NavigationManager.ObjAttach.FolderFullPath);
                            if (currfrm1 != null)
                            {
                                break;
                            }

                            _NavigationManager.ShowView(this, FormViewPattern.DetailsView, blnAddFile);
                            #endregion

                            break;
                        case FormViewPattern.ThumbnailsView:

                            #region *** Reserved the previous Viewpattern... ***

                            if (FormViewPatternEventArgs.PreViewPattern == FormViewPattern.DetailsView)
                                blnAddFile = true;

                            FormViewPatternEventArgs.CurrentViwPattern = FormViewPattern.ThumbnailsView;
                            strDisplayClassName = _NavigationManager.ObjAttach.strThumbnailsModePath.Trim().Length == 0 ? _NavigationManager.ObjAttach.AssemblyFullPath
                                                  : _NavigationManager.ObjAttach.strThumbnailsModePath;

                            // Thumbnails follow the same rule: a new form only when none for this
                            // class and folder is docked.
                            Form currfrm = NavigationManager.FindFormInstance(this.radMainDock, strDisplayClassName, _NavigationManager.ObjAttach.FolderFullPath);
                            if (currfrm == null)
                            {
                                _NavigationManager.ShowView(this, FormViewPattern.ThumbnailsView, blnAddFile);
                            }

                            #endregion

                            #region Show tools bar while go to thumb view...
                            if (radMainTree.SelectedNode != null)
                            {
                                TreeNodObjAttach objAttach = (TreeNodObjAttach)radMainTree.SelectedNode.Tag;

                                if (objAttach.NodeName == "radNodMyPurchased")
                                {
                                    this.uHistory1.Visible = false;
                                }
                            }
                            #endregion

                            break;
                    }
                    #endregion
                    break;
            }
            // These page names come from SystemInfo.CurrDoubleClick_Page; for any of them, the
            // active child's public LoadMusicHash is called by reflection.
            if ((SystemInfo.CurrDoubleClick_Page == "listViewThumbNails" ||
                SystemInfo.CurrDoubleClick_Page == "listViewDetails" ||
                SystemInfo.CurrDoubleClick_Page == "ViewDetails" ||
                SystemInfo.CurrDoubleClick_Page == "ViewThumbNails"))
            {

                LoadMusicHash();
            }
 
            // sender is the pattern button that was clicked, so its icon is highlighted and the
            // other two reset.
            ChangeIcon(sender);

            // The active child is rebound to the selected node's folder whenever the tree is
            // visible, and the purchased node keeps the history bar hidden.
            if (radMainTree.SelectedNode != null && radMainTree.Visible)
            {
                TreeNodObjAttach m_TreeNodObjAttach = (TreeNodObjAttach)radMainTree.SelectedNode.Tag;
                RefreshChildForm(m_TreeNodObjAttach);

                if (m_TreeNodObjAttach.NodeName == "radNodMyPurchased")
                {
                    this.uHistory1.Visible = false;
                }
            }
        }



        /// <summary>
        /// FilesSearch click event...
        /// </summary>
        /// <param name="strFileFullName"></param>
        private void frmNavManager_MyFileFolderClicked(string strFileFullName)
        {
            // Focuses a file in the tree from its full path. X:\Files\Docs\a.txt gives the parent
            // folder name Docs and the file name a.txt. Nodes named Docs are searched for, and the
            // one whose stored folder equals X:\Files\Docs after GetFullPath is expanded; its
            // direct child named a.txt is selected if present. Only the first matching folder node
            // is considered.
            string strParentFolderName = Path.GetFileName(Path.GetDirectoryName(strFileFullName));
            string strFileName = Path.GetFileName(strFileFullName);
            RadTreeNode[] radNode = radMainTree.Nodes.Find(strParentFolderName, true);
            TreeNodObjAttach _treeNodObjAttach;
            if (radNode != null && radNode.Length > 0)
            {
                foreach (RadTreeNode node in radNode)
                {
                    if (node.Tag != null)
                    {
                        _treeNodObjAttach = (TreeNodObjAttach)node.Tag;
                        // Both sides go through Path.GetFullPath so relative and absolute forms of
                        // the same folder compare equal; the comparison is still case-sensitive.
                        if (Path.GetFullPath(Path.GetDirectoryName(strFileFullName)) == Path.GetFullPath(_treeNodObjAttach.FolderFullPath))
                        {
                            node.Expand();
                            #region Focus Sub tree item...
                            // Searches only the direct children, and only after Expand has created
                            // them.
                            radNode = node.Nodes.Find(strFileName, false);
                            if (radNode.Length > 0)
                            {
                                radMainTree.SelectedNode = radNode[0];
                                return;
                            }
                            else
                            {
                                return;
                            }
                            #endregion
                        }
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Stores the clicked album's path in the controller's Tag, which the Play and Max buttons
        /// read.
        /// </summary>
        private void frmNavManager_MyAblumnsItemClicked(string strFullPath)
        {
            uSlideShowControlerLeft1.Tag = strFullPath;
        }
        /// <summary>
        /// Change Icon...
        /// </summary>
        /// <param name="sender"></param>
        private void ChangeIcon(object sender)
        {

            // Highlights one of the three view pattern buttons by name: the clicked one gets its
            // _02 image and the other two get their _01 images. A null sender changes nothing.
            if (sender != null)
            {
                PictureBox pic = sender as PictureBox;
                switch (pic.Name)
                {
                    case "palDetails":
                        pic.BackgroundImage = global::urDrive.Properties.Resources.Details_02;
                        uformViewPattern.palThumbnails.BackgroundImage = global::urDrive.Properties.Resources.thumbnails_01;
                        uformViewPattern.palCarousel.BackgroundImage = global::urDrive.Properties.Resources.Carousel_01;
                        break;
                    case "palThumbnails":
                        pic.BackgroundImage = global::urDrive.Properties.Resources.thumbnails_02;
                        uformViewPattern.palDetails.BackgroundImage = global::urDrive.Properties.Resources.Details_01;
                        uformViewPattern.palCarousel.BackgroundImage = global::urDrive.Properties.Resources.Carousel_01;
                        break;
                    case "palCarousel":
                        pic.BackgroundImage = global::urDrive.Properties.Resources.Carousel_02;
                        uformViewPattern.palDetails.BackgroundImage = global::urDrive.Properties.Resources.Details_01;
                        uformViewPattern.palThumbnails.BackgroundImage = global::urDrive.Properties.Resources.thumbnails_01;
                        break;
                }
            }
        }
        #endregion
        /// <summary>
        /// Update Refresh By TreeView Click SelectedNode Change...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radMainTree_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            // Opens or refreshes the view for a newly selected tree node. It records the folder in
            // the active history manager unless back or forward caused the change, sets history
            // and menu visibility per node, then either shows a three-mode file view, opens an
            // urAppZone page, or creates the node's own form by reflection. It ends with a garbage
            // collection and the default cursor. An IOException shows the not-enough-space
            // message; other exceptions leave this handler.
            try
            {
                e.Node.Expand();

                this.uurAppZoneHistory1.Visible = false;
                TreeNodObjAttach treeNodObjAttach = (TreeNodObjAttach)radMainTree.SelectedNode.Tag;
                NavigationManager navigationManager = new NavigationManager(this.radMainDock);
                navigationManager.ObjAttach = treeNodObjAttach;
                NavigationItem navigationItem = NavigationEventArgs.ModuleNameTONavigationItem(navigationManager.ObjAttach.ModuleName);
                // History is kept only for folders that exist; the path is normalized with
                // GetFullPath and written back into the tag.
                if (Directory.Exists(treeNodObjAttach.FolderFullPath))
                {
                    string folderFullPath = Path.GetFullPath(treeNodObjAttach.FolderFullPath);
                    treeNodObjAttach.FolderFullPath = folderFullPath;
                    if (frmFilesViewDetails1.uHistoryManager != null)
                    {
                        // Each manager records the folder when flgHistory is -1; otherwise the
                        // flag is reset to -1, so a back or forward move is not recorded again.
                        if (flgHistory == -1)
                        {
                            frmFilesViewDetails1.uHistoryManager.Goto(folderFullPath);
                        }
                        else
                        {
                            flgHistory = -1;
                        }
                    }
                    if (frmAlbumsViewDetails.uAlbumsHistoryManager != null)
                    {
                        if (flgHistory == -1)
                        {
                            frmAlbumsViewDetails.uAlbumsHistoryManager.Goto(folderFullPath);
                        }
                        else
                        {
                            flgHistory = -1;
                        }
                    }
                    if (urDrive.Video.frmVideoViewDetails.uVideoHistoryManager != null)
                    {
                        if (flgHistory == -1)
                        {
                            urDrive.Video.frmVideoViewDetails.uVideoHistoryManager.Goto(folderFullPath);
                        }
                        else
                        {
                            flgHistory = -1;
                        }
                    }
                }
                // The back and forward buttons are re-enabled from the history state that has just
                // been updated.
                this.uHistory_Change();
                switch (treeNodObjAttach.NodeName)
                {
                    // Playlist root nodes only show the drop-down menu; no view is opened for
                    // them.
                    case "radNodMyPlayList":
                        {
                            this.MenuDropDown.Visible = true;
                            return;
                        }
                    case "radNodMyMusic":
                        this.uHistory1.Visible = false;
                        break;
                    case "radNodMyPhoto":
                        this.uHistory1.Visible = false;
                        this.MenuDropDown.Visible = false;
                        break;
                    case "radNodMyAlbums":
                        this.uHistory1.Visible = true;
                        this.MenuDropDown.Visible = true;
                        break;
                    case "radNodMyPurchased":
                        this.uHistory1.Visible = false;
                        break;
                    case "radNodMyurAppStore":
                        this.uHistory1.Visible = false;
                        break;
                    case "radNodMyApps":
                        this.uHistory1.Visible = false;
                        break;
                }
                // Within Albums, the drop-down menu stays only on the album root, and the history
                // bar is shown for the album root and its direct children.
                if (navigationItem == NavigationItem.Ablumns)
                {
                    if (e.Node.Name != "radNodMyAlbums")
                        this.MenuDropDown.Visible = false;

                    if (e.Node.Name == "radNodMyAlbums" || (e.Node.Parent != null && e.Node.Parent.Name == "radNodMyAlbums"))
                        this.uHistory1.Visible = true;
                    else
                        this.uHistory1.Visible = false;
                }
                // The slideshow type keeps the current node name in a static field.
                frmSildeShowMain.strCurrNodeText = treeNodObjAttach.NodeName;

                this.urAppZoneNavigation.Visible = false;

                this.urAppZoneNavigation.Visible = false;

                // Nodes with the three view modes show the pattern buttons and get a details,
                // thumbnails or carousel form; other nodes fall through to the urAppZone or
                // plain-form branch.
                if (treeNodObjAttach.HasThreeMode)
                {
                    uformViewPattern.Visible = true;

                    if (navigationItem == NavigationItem.Musics)
                    {
                        navigationManager.MyMusicItemDoubleClicked += new OnMp3PlayerEventHandler(frmNavManager_MyMusicItemDoubleClicked);
                        if (treeNodObjAttach.NodeName == "radNodMyMusic")
                            UMp3Player.XmlMusicPath = string.Empty;
                        else
                            UMp3Player.XmlMusicPath = e.Node.Text;
                    }
                    else
                        if (navigationItem == NavigationItem.Ablumns)
                        {
                            uSlideShowControlerLeft1.Reload();
                            navigationManager.MyAblumnsClicked += new OnAblumnsEventHandler(frmNavManager_MyAblumnsClicked);
                            navigationManager.MyAblumnsItemClicked += new OnAblumnsEventHandler(frmNavManager_MyAblumnsItemClicked);
                        }
                    navigationManager.MainTreeView = this.radMainTree;
                    
                    // blnAddFile decides whether the active child is rebound at the end; it is
                    // cleared only when a fresh details form has just been created.
                    bool blnAddFile = true;
                    if (FormViewPatternEventArgs.CurrentViwPattern != FormViewPattern.FormView)
                    {
                        // The current pattern is saved as the previous one, so the next identical
                        // pattern click in uformViewPattern_FormViewPatternEvent is ignored.
                        FormViewPatternEventArgs.PreViewPattern = FormViewPatternEventArgs.CurrentViwPattern;
                        string strDisplayClassName = string.Empty;
                        switch (FormViewPatternEventArgs.CurrentViwPattern)
                        {
                            case FormViewPattern.DetailsView:
                                strDisplayClassName = treeNodObjAttach.strDetailsModePath;
                                break;
                            case FormViewPattern.ThumbnailsView:
                                strDisplayClassName = treeNodObjAttach.strThumbnailsModePath;
                                break;
                        }
                        if (NavigationManager.FindFormInstance(radMainDock, strDisplayClassName, treeNodObjAttach.FolderFullPath) == null)
                            navigationManager.ShowView(this, FormViewPatternEventArgs.CurrentViwPattern, false);
                    }
                    else if (NavigationManager.FindFormInstance(radMainDock, treeNodObjAttach.strDetailsModePath, treeNodObjAttach.FolderFullPath) == null)
                    {
                        // In FormView a missing details form is created; the new form is not
                        // rebound below, because blnAddFile is now false.
                        blnAddFile = false;
                        navigationManager.ShowView(this, FormViewPattern.DetailsView, false);
                    }

                    // The button icons follow CurrentViwPattern; FormView and unknown patterns
                    // highlight the details button.
                    switch (FormViewPatternEventArgs.CurrentViwPattern)
                    {
                        case FormViewPattern.DetailsView:
                            ChangeIcon(uformViewPattern.palDetails);
                            break;
                        case FormViewPattern.ThumbnailsView:
                            ChangeIcon(uformViewPattern.palThumbnails);
                            break;
                        case FormViewPattern.CarouselView:
                            ChangeIcon(uformViewPattern.palCarousel);
                            break;
                        default:
                            ChangeIcon(uformViewPattern.palDetails);
                            break;
                    }
                    // A successful rebind returns before the garbage collection and cursor reset
                    // at the end.
                    if (blnAddFile && RefreshChildForm(treeNodObjAttach))
                    {
                        return;
                    }   
                }
                
                else
                {
                    // Plain nodes hide the pattern buttons; a node with a blank AssemblyFullPath
                    // opens nothing.
                    this.uformViewPattern.Visible = false;

                    if (string.IsNullOrEmpty(treeNodObjAttach.AssemblyFullPath.Trim())) return;

                    // The app-store root and its direct children share one frmurAppZoneMain: the
                    // navigation bar and urAppZone history bar are shown and the form is created
                    // or refreshed.
                    if (this.radMainTree.SelectedNode != null && (this.radMainTree.SelectedNode.Name == "radNodMyurAppStore" || (this.radMainTree.SelectedNode.Parent != null && this.radMainTree.SelectedNode.Parent.Name == "radNodMyurAppStore")))
                    {
                        #region Naviagtion Init...

                        this.urAppZoneNavigation.Visible = true;
                        this.uurAppZoneHistory1.Visible = true;
                        urAppZoneNavigation.InitNavigation();


                        #endregion

                        frmurAppZoneMain frmName = null;
                        Form currfrm = NavigationManager.FindFormInstance(this.radMainDock, treeNodObjAttach.AssemblyFullPath, treeNodObjAttach.FolderFullPath);
                        if (currfrm == null)
                        {
                            #region *** Create New urAppZone...

                            // A new urAppZone form shares urAppZoneHistory with the main form,
                            // reports item, category, get-app and login clicks back here, keeps
                            // the tree in its Tag and loads the site for the selected node.
                            frmName = (frmurAppZoneMain)CreateUserControlInstance(treeNodObjAttach);
                            if (frmName == null) return;
                            frmName.urAppZoneHistory = urAppZoneHistory;
                            frmName.MyurAppZoneItemClicked += new OnurAppZoneEventHandler(frmurAppZone_MyurAppZoneItemClicked);
                            frmName.MyCategoriesClicked += new OnCategoriesEventHandler(frmurAppZone_MyCategoriesClicked);
                            frmName.MyGetAppClicked += new OnGetAppClickedEventHandler(frmurAppZone_MyGetAppClicked);
                            frmName.MyunLoginClicked += new EventHandler(frmurAppZone_MyunLoginClicked);
                            frmName.MdiParent = this;
                            frmName.Tag = this.radMainTree;
                            frmName.AppZoneSite = SystemInfo.NodeNameToAppZoneSite(this.radMainTree.SelectedNode.Name);
                            frmName.Show();
                            
                            #endregion
                        }
                        else
                        {
                            #region *** Apply Shortcut... ***

                            // An existing form for this class and folder is reused and its browser
                            // reloaded.
                            frmName = (frmurAppZoneMain)currfrm;
                            frmName.RefreshBrowser();

                            #endregion
                        }
                        frmName.Select();
                    }
                    else
                    {
                        #region frmAppDownload...

                        // For the download node, an already docked frmAppDownload is rebound and
                        // selected, and the main form takes focus when blnExistApp is set; the
                        // lookup below then finds that form and returns.
                        bool blnClickAppDownload = false;
                        if (treeNodObjAttach.AssemblyFullPath == "urDrive.urAppZone.frmAppDownload")
                        {
                            blnClickAppDownload = true;
                            if (this.radMainDock.MdiChildren.Length > 0)
                            {
                                foreach (Form frm in this.radMainDock.MdiChildren)
                                {
                                    if (frm.GetType().ToString() == "urDrive.urAppZone.frmAppDownload")
                                    {
                                        frmAppDownload obj = frm as frmAppDownload;
                                        if (obj != null)
                                        {
                                            if (blnExistApp)
                                                this.Focus();
                                            obj.BindData();

                                            frm.Select();
                                        }
                                        break;
                                    }
                                }
                            }
                        }

                        #endregion

                        // Other nodes get a new form from their assembly and type names only when
                        // none is docked for the same class and folder; otherwise the method
                        // returns before the garbage collection.
                        Form currfrm1 = NavigationManager.FindFormInstance(this.radMainDock, treeNodObjAttach.AssemblyFullPath, treeNodObjAttach.FolderFullPath);
                        if (currfrm1 == null)
                        {
                            #region ***Generator New Form...
                            object obj = CreateUserControlInstance(treeNodObjAttach);
                            if (obj == null) return;
                            else
                            {
                                ShapedForm frm = obj as ShapedForm;
                                frm.Tag = this.radMainTree;
                                if (frm != null)
                                {
                                    if (blnExistApp)
                                    {
                                        if (blnClickAppDownload)
                                            this.Focus();
                                    }
                                    if (frm.MdiParent == null)
                                    {
                                        try
                                        {
                                            frm.MdiParent = this;
                                        }
                                        catch { }
                                    }
                                    frm.Show();
                                    frm.Select();
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                #region Garbage collector...
                // Forces a collection after a view switch, which may have closed or replaced large
                // child forms.
                try
                {
                    GC.Collect();
                }
                catch
                {
                }

                #endregion

                this.Cursor = Cursors.Default;
            }
            catch (System.IO.IOException ex)
            {
                // Only IOException is caught here, reported as not enough space on the drive
                // holding the application.
                if (ex != null)
                {
                    SystemInfo.SysInformation(string.Format(SystemInfo.MyResManager.GetString("ErrorInfoNotEnoughSpace", SystemInfo.MyCulture), Path.GetPathRoot(Constants.strApplicationStartupPath)));
                }
            }
        }

        /// <summary>
        /// Tells every docked child whether it matches the active one by calling its public
        /// DeActiveWindow(bool) through reflection. Children whose type name equals the active
        /// form's type name (compared in lower case) get true and all others get false, so two
        /// children of the same type both receive true. Children without the method are skipped.
        /// </summary>
        private void DeActiveWindows()
        {
            #region Get the current form in current dockcontainer...
            try
            {
                Form[] forms = this.radMainDock.MdiChildren;
                if (forms.Length == 0)
                {
                    return;
                }
                Form targetForm = (Form)((HostWindow)this.radMainDock.ActiveWindow).Content;
                if (targetForm != null)
                {
                    // The type name is compared in lower case.
                    string targetFormTypeName = targetForm.GetType().ToString().ToLower();
                    Type tp = null;
                    foreach (Form form in forms)
                    {
                        try
                        {
                            tp = form.GetType();
                            if (form.GetType().ToString().ToLower() == targetFormTypeName)
                            {
                                tp.InvokeMember("DeActiveWindow", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, form, new object[] { true });
                                
                            }
                            else
                            {
                                tp.InvokeMember("DeActiveWindow", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, form, new object[] { false });
                            }

                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }

            #endregion
        }

        /// <summary>
        /// Runs on every active-window change of the dock, wired in frmMainForm_Load.
        /// </summary>
        private void radMainDock_ActiveWindowChanged(object sender, DockWindowEventArgs e)
        {

            DeActiveWindows();
        }

        /// <summary>
        /// Refresh Current Form...
        /// </summary>
        /// <param name="_treeNodObjAttach"></param>
        private bool RefreshChildForm(TreeNodObjAttach _treeNodObjAttach)
        {
            #region Refresh Current MdiChild Form

            // Rebinds the active child to the node's folder when the child's type belongs to the
            // current view pattern, and returns true on success. Details and FormView call
            // BindEntriesToTreeListView, thumbnails call BindEntriesToListView, carousel calls
            // BindEntriesToControls, each with (folder, "", false). For example, a details path of
            // urDrive.Files.frmFilesViewDetails1 matches an active form of type
            // frmFilesViewDetails1, because the lower-cased type name occurs inside the path.
            Form[] forms = this.radMainDock.MdiChildren;

            if (forms.Length > 0)
            {
                ShapedForm currfrm = (ShapedForm)((HostWindow)this.radMainDock.ActiveWindow).Content;
                if (currfrm == null)
                    return false;
                Type tp = currfrm.GetType();
                string strFormName = currfrm.GetType().Name.ToString().ToLower();

                string strClassName = string.Empty;
                string strFullPath = _treeNodObjAttach.FolderFullPath;
                switch (FormViewPatternEventArgs.CurrentViwPattern)
                {
                    case FormViewPattern.DetailsView:
                    case FormViewPattern.FormView:
                        // The match is a substring test, so any type whose lower-cased name occurs
                        // inside the class path counts as a match.
                        strClassName = _treeNodObjAttach.strDetailsModePath.ToLower();
                        if (strClassName.IndexOf(strFormName) >= 0)
                        {
                            try
                            {
                                tp.InvokeMember("BindEntriesToTreeListView", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, currfrm, new object[] { strFullPath, "" ,false});
                                return true;
                            }
                            catch
                            {
                                return false;
                            }
                        }
                        break;
                    case FormViewPattern.ThumbnailsView:
                        strClassName = _treeNodObjAttach.strThumbnailsModePath.ToLower();
                        if (strClassName.IndexOf(strFormName) >= 0)
                        {
                            try
                            {
                                tp.InvokeMember("BindEntriesToListView", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, currfrm, new object[] { strFullPath, "" ,false});
                                return true;
                            }
                            catch
                            {
                                return false;
                            }
                        }
                        break;
                    case FormViewPattern.CarouselView:
                        strClassName = _treeNodObjAttach.strCarouselModePath.ToLower();
                        if (strClassName.IndexOf(strFormName) >= 0)
                        {
                            try
                            {
                                tp.InvokeMember("BindEntriesToControls", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, currfrm, new object[] { strFullPath, "", false });
                                return true;
                            }
                            catch
                            {
                                return false;
                            }
                        }
                        break;
                }
            }
            // False when nothing is docked, the pattern does not match the active form, or the
            // reflected call fails; callers then treat the view as not refreshed.
            return false;
            #endregion
        }

        /// <summary>
        /// Slide Show Click. Show SlideShow Window...
        /// </summary>
        /// <param name="strFullPath"></param>
        private void frmNavManager_MyAblumnsClicked(string strFullPath)
        {
            // Opens a new slideshow form docked to fill, for the album path, each time an album is
            // clicked; closing it reselects the photo node.
            TreeNodObjAttach _treeNodObjAttach = new TreeNodObjAttach();
            _treeNodObjAttach.AssemblyName = "urDrive.Albums";
            _treeNodObjAttach.AssemblyFullPath = "urDrive.Albums.frmSildeShowMain";
            
            frmSildeShowMain _frmSildeShowMain = new frmSildeShowMain(strFullPath, uSlideShowControlerLeft1.blnPlay);
            _frmSildeShowMain.MyACloseClicked += new EventHandler(currfrm_MyACloseClicked);
            if (_frmSildeShowMain != null)
            {
                    try
                    {
                        if (_frmSildeShowMain.MdiParent == null)
                        {
                            _frmSildeShowMain.MdiParent = this;
                        }
                    }
                    catch { }
                _frmSildeShowMain.Dock = DockStyle.Fill;
                _frmSildeShowMain.Select();
                _frmSildeShowMain.Show();
            }
        }
        //Slide Show Visible = false...
        private void currfrm_MyACloseClicked(object sender, EventArgs e)
        {
            // Clearing the selection first makes the reselect raise SelectedNodeChanged even when
            // the photo node was already selected; the photo node must exist in the tree.
            this.radMainTree.SelectedNode = null;
            string strNodeName = "radNodMyPhoto";
            RadTreeNode[] radNode1 = radMainTree.Nodes.Find(strNodeName, true);
            radMainTree.SelectedNode = radNode1[0];
        }

        /// <summary>
        /// Select TreeNode by double click icon in urMyAppZone...
        /// </summary>
        /// <param name="flg"></param>
        private void frmurAppZone_MyGetAppClicked(bool flg)
        {
            // Stores the flag for the download view and selects the download node, which opens or
            // rebinds frmAppDownload through SelectedNodeChanged.
            string strNodeName = "radNodMyDownload";
            RadTreeNode[] radNode1 = radMainTree.Nodes.Find(strNodeName, true);
            this.blnExistApp = flg;
            radMainTree.SelectedNode = radNode1[0];
        }

        /// <summary>
        /// Logon urFooz...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmurAppZone_MyunLoginClicked(object sender, EventArgs e)
        {
            // Signs in from inside the urAppZone page; on OK the active urAppZone form reloads,
            // and the completion handler sets the avatar.
            frmLogin frm = new frmLogin();
            frm.AfterurFoozSignCompleted += new urFoozSignCompleted(frm_AfterurFoozSignCompleted);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                DoRefreshurAppZone();
            }
        }

        /// <summary>
        /// Categories clicked EventHandler...
        /// </summary>
        /// <param name="strXML"></param>
        private void frmurAppZone_MyCategoriesClicked(string strXML)
        {
            // Category clicks and item clicks both rebuild the navigation bar from the XML they
            // pass.
            urAppZoneNavigation.SetupNavigationByItemID(strXML);
        }

        /// <summary>
        /// Navigation itme clicked EventHandler.
        /// </summary>
        /// <param name="strNavInnerXML"></param>
        private void frmurAppZone_MyurAppZoneItemClicked(string strNavInnerXML)
        {
            urAppZoneNavigation.SetupNavigationByItemID(strNavInnerXML);
        }

        /// <summary>
        /// Create instance by user control type...
        /// </summary>
        /// <param name="_treeNodObjAttach"></param>
        /// <returns></returns>
        private object CreateUserControlInstance(TreeNodObjAttach _treeNodObjAttach)
        {
            // Creates a child form from a node's tag: loads the assembly by name, looks up the
            // type ignoring case without throwing, and creates it through its public parameterless
            // constructor. A missing type shows a message and gives null. A failing constructor
            // shows the not-enough-space message and also returns null.
            object obj = null;
            Assembly assembly = null;

            assembly = Assembly.Load(_treeNodObjAttach.AssemblyName);

            
            if (assembly == null)
            {
                SystemInfo.SysInformation(SystemInfo.MyResManager.GetString("prmNotExistPathMessage", SystemInfo.MyCulture));
                return null;
            }

            // The false and true arguments mean a missing type returns null instead of throwing,
            // and the name is matched without regard to case.
            Type type = assembly.GetType(_treeNodObjAttach.AssemblyFullPath, false, true);

            if (type == null)
            {
                SystemInfo.SysInformation(SystemInfo.MyResManager.GetString("AssemblyName_Error_Info1", SystemInfo.MyCulture));
                return null;
            }
            try
            {
                // Activator.CreateInstance needs a public parameterless constructor; any exception
                // it raises ends in the message below and a null result.
                obj = Activator.CreateInstance(type);
            }
            catch 
            {
                SystemInfo.SysInformation(string.Format(SystemInfo.MyResManager.GetString("ErrorInfoNotEnoughSpace", SystemInfo.MyCulture), Path.GetPathRoot(Constants.strApplicationStartupPath)));
            }

            return obj;
        }

        #endregion

        #endregion

        #region Login urFooz

        /// <summary>
        /// SignIn Do Login work image click...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picHead_Click(object sender, EventArgs e)
        {
            // With nobody signed in, shows the login dialog and on OK reloads the active urAppZone
            // page. With a signed-in user, shows the user menu just below the head picture with a
            // localized sign-out label.
            if (SystemInfo.CurUser == null)
            {
                frmLogin frm = new frmLogin();
                frm.AfterurFoozSignCompleted += new urFoozSignCompleted(frm_AfterurFoozSignCompleted);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    DoRefreshurAppZone();
                }
            }
            else
            {
                // The label is set each time the menu opens, so it follows the current culture.
                tlsSignOut.Text = SystemInfo.MyResManager.GetString("urDrive_TlsSignOut", SystemInfo.MyCulture);
                contextMenuUser.Visible = true;
                contextMenuUser.Show(picHead, new System.Drawing.Point(0, picHead.Height));
            }
        }

       

        /// <summary>
        /// Refresh Current urAppZone...
        /// </summary>
        private void DoRefreshurAppZone()
        {
            // Reloads the active dock window when it is a frmurAppZoneMain; other content, or no
            // active window, is ignored.
            try
            {
                Form[] forms = this.radMainDock.MdiChildren;
                if (forms.Length == 0)
                    return;
                frmurAppZoneMain obj = ((ShapedForm)((HostWindow)this.radMainDock.ActiveWindow).Content) as frmurAppZoneMain;
                if (obj != null)
                {
                    obj.DoRefresh();
                }
            }
            catch { }
        }

        /// <summary>
        /// The avatar is always replaced with the returned image; the user menu name is filled in
        /// only when a user is now signed in.
        /// </summary>
        private void frm_AfterurFoozSignCompleted(Image image, string strResult)
        {
            picHead.Image = image;
            if (SystemInfo.CurUser != null)
            {
                DoSetupSignout();
            }
        }


        /// <summary>
        /// Shows the signed-in user's first and last name in the user menu; it expects
        /// SystemInfo.CurUser to be set.
        /// </summary>
        private void DoSetupSignout()
        {
            tlsUserName.Text = SystemInfo.CurUser.FirstName + " " + SystemInfo.CurUser.LastName;
            
        }




        /// <summary>
        /// SignOut event...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tls_Click(object sender, EventArgs e)
        {
            // Handles the user menu. Sign-out asks for confirmation. Offline, it only clears the
            // local user, avatar and cookies. Online, it asks the sign-out manager to sign out;
            // the completion handler clears the user and cookies, while the name label is cleared
            // at once.
            ToolStripMenuItem tls = sender as ToolStripMenuItem;
            if (tls != null)
            {
                switch (tls.Name)
                {
                    case "tlsSignOut":
                        string strSignOutQuestion = SystemInfo.MyResManager.GetString("urDrive_SignOut", SystemInfo.MyCulture);
                        if (SystemInfo.SysQuestion(strSignOutQuestion) == DialogResult.Yes)
                        {
                            NetworkManager _NetworkManager = new NetworkManager();
                            // Offline sign-out is local only: the user, avatar and cookies are
                            // reset and no server call is made.
                            if (!_NetworkManager.IsConnected())
                            {
                                SystemInfo.SysInformation(SystemInfo.MyResManager.GetString("DisabledInternetConnection", SystemInfo.MyCulture));
                                SystemInfo.CurUser = null;
                                picHead.Image = global::urDrive.Properties.Resources.Head;
                                ClearCookies();
                                return;
                            }
                            // The completion event fires later, so CurUser stays set until
                            // _UrFoozManager_AfterurFoozSignOutCompleted runs.
                            UrFoozManager _UrFoozManager = new UrFoozManager();
                            _UrFoozManager.AfterurFoozSignOutCompleted += new urFoozSignOutCompleted(_UrFoozManager_AfterurFoozSignOutCompleted);
                            _UrFoozManager.DoSignOut();
                            
                            

                            // The name label is cleared right away, before the sign-out completes.
                            this.tlsUserName.Text = "";

                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the local sign-in state whatever the result flag says.
        /// </summary>
        private void _UrFoozManager_AfterurFoozSignOutCompleted(bool blnSucess)
        {
            SystemInfo.CurUser = null;
            picHead.Image = global::urDrive.Properties.Resources.Head;
            ClearCookies();
        }

        /// <summary>
        /// Empties the LoginName and Status cookies for the configured urAppZone home page through
        /// InternetSetCookie; failures are ignored.
        /// </summary>
        private void ClearCookies()
        {
            try
            {
                string urAppzoneURL = XMLHelper.ReadDefaultLanguage(Constants.strAppConfigPath, "urAppZoneHomePage");
                Win32API.InternetSetCookie(urAppzoneURL, null, "LoginName=;expires=Sun,22-Feb-9999 00:00:00 GMT");
                Win32API.InternetSetCookie(urAppzoneURL, null, "Status=;expires=Sun,22-Feb-9999 00:00:00 GMT");
            }
            catch { }
        }

        #endregion

        #region Base Events...

        /// <summary>
        /// Close handling. After an unplug, nothing is done. Otherwise, when CloseAlert is set the
        /// user confirms: No cancels the close, and Yes hides the window and closes all docked
        /// children before the form goes. The thread registry is then cleared.
        /// </summary>
        private void frmMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // An unplug close skips both the prompt and the thread cleanup.
                if (blnUnplug == false)
                {
                    if (this.CloseAlert == true)
                    {
                        #region Close urDrive Application...
                        try
                        {
                            string strDesc = SystemInfo.MyResManager.GetString("CloseMainForm", SystemInfo.MyCulture);
                            if (SystemInfo.SysQuestion(strDesc) == DialogResult.No)
                            {
                                // Cancelling keeps the window open as it was.
                                e.Cancel = true;
                            }
                            else
                            {
                                Hide();
                                //Import parameter value.!!!Must be this position...
                                CloseAllForm();
                            }
                        }
                        catch
                        {
                        }

                        #endregion
                    }
                    //Init Thread list...
                    if (threadList != null)
                        threadList.ClearItems();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// After closing (unless unplugged), posts usage tracking, closes the disk manager, clears
        /// sign-in cookies and, after a license refusal with delete chosen, starts the uninstaller
        /// if it exists. Application.Exit runs in every case.
        /// </summary>
        private void frmMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                #region Exit urDrive Application...
                if (blnUnplug == false)
                {
                    //Init the paraments ...
                    if (ImageManager != null)
                    {
                        ImageManager.PostUsageTrackingToServer();
                    }

                    #region Stopping Hard Disk Manager...
                    if (SystemInfo.urDriveDM != null)
                        SystemInfo.urDriveDM.Close();
                    #endregion

                    #region Sign Out urFooz...
                    ClearCookies();
                    #endregion

                    #region Run Auto UnInstall...

                    // The uninstaller runs only when the close was not confirmed by prompt
                    // (CloseAlert false) and the license dialog asked for deletion.
                    if (!CloseAlert && blnUnInstall)
                    {
                        string fileName = Constants.strunInstallurDrive;
                        //Check is exist uninstall file or not....
                        FileInfo fi = new FileInfo(fileName);
                        if (fi.Exists)
                            Process.Start(fileName);
                    }
                    #endregion
                }
                // Exits the message loop, which also closes any other open windows of the
                // application.
                Application.Exit();
                #endregion
            }
            catch { }
        }

        /// <summary>
        /// Click to go to Home Page...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picHome_Click(object sender, EventArgs e)
        {
            #region Change the Icon...

            // Makes Home the selected menu item: the previous selection goes back to its small
            // icon and the Home item gets its selected icon before the home view shows.
            if (CurrentClickItem != radHome && CurrentClickItem != null)
                ChangeSmallIcon(CurrentClickItem, CurrentClickItem.Name);
            CurrentClickItem = radHome;

            // The Home item is found by its Tag "Home", not by field name.
            foreach (RadMenuItem menu in radMenu.Items)
            {
                string strModuleName = menu.Tag as string;
                if (strModuleName == "Home")
                {
                    ChangeShadowIcon(menu, menu.Name);
                    uformViewPattern.CurFunctionItem = FunctionItem.gotoLayoutControl;

                    //Recode User's Module Index...
                    SystemInfo.RecodeTheModules(NavigationItem.Home);
                    break;
                }
            }
            #endregion
            ShowNavigation();
        }

        #region Search Functions...
        
        /// <summary>
        /// Search Files...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uSearch_SearchFileEvent(object sender, SearchFileEventArgs e)
        {
            // Runs a file search in the active child through its public SearchFiles(folder,
            // keywords). It is skipped without a selected node, and on the app-store root unless
            // the search targets the web page.
            if (this.radMainTree.SelectedNode == null || (radMainTree.SelectedNode.Name == "radNodMyurAppStore" && !e.blnSearchWebPage))
                return;

            TreeNodObjAttach _treeNodObjAttach = (TreeNodObjAttach)this.radMainTree.SelectedNode.Tag;
            string strFullPath = _treeNodObjAttach.FolderFullPath;

            #region Refresh Current MdiChild Form

            Form[] forms = this.radMainDock.MdiChildren;

            if (forms.Length == 0)
                return;
            // The search goes to the active dock window, using the folder of the selected tree
            // node.
            ShapedForm currfrm = ((HostWindow)this.radMainDock.ActiveWindow).Content as ShapedForm;
            Type tp = currfrm.GetType();

            try
            {
                tp.InvokeMember("SearchFiles", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, currfrm, new object[] { strFullPath, e.FileNameKeyWords });
            }
            catch
            {
            }
            #endregion
        }

        #endregion

        #region Use urAppZone as home page...
        /// <summary>
        /// When urAppZone rediect another new url need to refresh navigation in home page 
        /// and user can go to new url by click the uNavigation with mouse on... 2012.04.10
        /// </summary>
        /// <param name="strURL"></param>
        private void urAppZoneNavigation_RediectToNewURL(string strURL)
        {
            // A redirect inside the urAppZone page reloads the app-store root page through
            // DoRefreshurAppZoneByTreeNode.
            DoRefreshurAppZoneByTreeNode("radNodMyurAppStore");
        }
        #endregion

        #endregion

        #region Init RciMenuItems...


        /// <summary>
        /// Init Video menu...
        /// </summary>
        private void InitVideoMnueItems()
        {
            // For Video, only the first drop-down entry shows, labelled as add file, like the
            // Files menu.
            this.radMenuItem7.Visibility = ElementVisibility.Collapsed;
            this.radMenuItem8.Visibility = ElementVisibility.Collapsed;

            this.radMenuItem3.Visibility = ElementVisibility.Collapsed;
            this.radMenuItem4.Visibility = ElementVisibility.Collapsed;
            this.radMenuItem5.Visibility = ElementVisibility.Collapsed;
            this.radMenuItem6.Visibility = ElementVisibility.Collapsed;
            this.radMenuItem2.Visibility = ElementVisibility.Collapsed;
            this.radMenuItem1.Visibility = ElementVisibility.Visible;
            this.radMenuItem1.Text = SystemInfo.MyResManager.GetString("radMenuAddFile_Text", SystemInfo.MyCulture);
            this.radMenuItem2.Text = SystemInfo.MyResManager.GetString("radMenuAddFileFromSection_Text", SystemInfo.MyCulture);

        }
        /// <summary>
        /// Init Albums menu...
        /// </summary>
        private void InitAlbumsMnueItems()
        {
            // For Albums, only the first entry shows, labelled as add album; the second gets its
            // text but stays collapsed.
            this.radMenuItem3.Visibility = ElementVisibility.Collapsed;
            this.radMenuItem4.Visibility = ElementVisibility.Collapsed;
            this.radMenuItem5.Visibility = ElementVisibility.Collapsed;
            this.radMenuItem6.Visibility = ElementVisibility.Collapsed;
            this.radMenuItem7.Visibility = ElementVisibility.Collapsed;
            this.radMenuItem8.Visibility = ElementVisibility.Collapsed;

            this.radMenuItem1.Visibility = ElementVisibility.Visible;
            this.radMenuItem2.Visibility = ElementVisibility.Collapsed;
            this.radMenuItem1.Text = SystemInfo.MyResManager.GetString("radMenuAddAlbum_Text", SystemInfo.MyCulture);
            this.radMenuItem2.Text = SystemInfo.MyResManager.GetString("radMenuAddAlbumFromSection_Text", SystemInfo.MyCulture);

        }
        /// <summary>
        /// Init Musics menu...
        /// </summary>
        private void InitMusicsMnueItems()
        {
            // For Music, both entries show, labelled for adding a playlist and adding a playlist
            // from a selection.
            this.radMenuItem7.Visibility = ElementVisibility.Collapsed;
            this.radMenuItem8.Visibility = ElementVisibility.Collapsed;

            this.radMenuItem3.Visibility = ElementVisibility.Collapsed;
            this.radMenuItem4.Visibility = ElementVisibility.Collapsed;
            this.radMenuItem5.Visibility = ElementVisibility.Collapsed;
            this.radMenuItem6.Visibility = ElementVisibility.Collapsed;
            this.radMenuItem1.Visibility = ElementVisibility.Visible;
            this.radMenuItem2.Visibility = ElementVisibility.Visible;
            this.radMenuItem1.Text = SystemInfo.MyResManager.GetString("radMenuAddPlaylist_Text", SystemInfo.MyCulture);
            this.radMenuItem2.Text = SystemInfo.MyResManager.GetString("radMenuAddPlaylistFromSection_Text", SystemInfo.MyCulture);
        }
        #endregion

        #region Init RadMenu events...

        /// <summary>
        /// Init items...
        /// </summary>
        private void InitMenuItem()
        {
            // Shows the tree context menu's Delete and Rename entries and wires them; it is called
            // once from InitForm, so the handlers are attached once.
            this.myGridViewMenu.radMenuDelete.Visibility = ElementVisibility.Visible;
            this.myGridViewMenu.radMenuDelete.Click += new EventHandler(radMenuDelete_Click);

            this.myGridViewMenu.radMenuRename.Visibility = ElementVisibility.Visible;
            this.myGridViewMenu.radMenuRename.Click += new EventHandler(radMenuRename_Click);


            ChangeMenuText();
        }



        /// <summary>
        /// Public so texts can be re-applied after a language change.
        /// </summary>
        public void ChangeMenuText()
        {
            this.myGridViewMenu.radMenuDelete.Text = SystemInfo.MyResManager.GetString("radMenuDelete_Text", SystemInfo.MyCulture);
            this.myGridViewMenu.radMenuRename.Text = SystemInfo.MyResManager.GetString("radMenuRename_Text", SystemInfo.MyCulture);
        }



        /// <summary>
        /// Update Refresh when radButtonItem1 selected...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updatetree(object sender, EventArgs e)
        {
            // Reads the selected node into a local and changes nothing.
            RadTreeNode sld = radMainTree.SelectedNode;
        }

        /// <summary>
        /// Create new Folder...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radMenuItem1_Click(object sender, EventArgs e)
        {
            // Asks the active child to create a new folder through its public
            // radMenuNewFolder_Click(null, null). In Music, it then opens the inline rename editor
            // on the tree's selected node. Nothing happens without a selected node or a docked
            // child.
            if (this.radMainTree.SelectedNode == null) return;

            TreeNodObjAttach _treeNodObjAttach = (TreeNodObjAttach)radMainTree.SelectedNode.Tag;

            Form[] forms = this.radMainDock.MdiChildren;

            if (forms.Length == 0) return;

            ShapedForm currfrm = ((HostWindow)this.radMainDock.ActiveWindow).Content as ShapedForm;
            Type tp = currfrm.GetType();

            #region Refresh Current MdiChild Form
            try
            {
                tp.InvokeMember("radMenuNewFolder_Click", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, currfrm, new object[] { null, null });
                // The rename editor opens right after creation; tb_LostFocus commits the name when
                // the editor loses focus.
                if (CurrentNavigationItem == NavigationItem.Musics)
                {
                    this.radMenuRename_Click(null, null);
                }
            }
            catch
            {
            }
            #endregion
        }
        #endregion
        /// <summary>
        /// The trackbar is inverted: volume = Maximum − Value, so Maximum 100 with Value 30 gives
        /// 70.
        /// </summary>
        public void ChangeMove()
        {
            UMp3Player.MusicVoulme = TrbProcess.Maximum - TrbProcess.Value;
        }
        /// <summary>
        /// Leaving the volume bar hides it and clears the player's sound flag.
        /// </summary>
        private void TrbProcess_MouseLeave(object sender, EventArgs e)
        {

            TrbProcess.Visible = false;
            UMp3Player.soundflag = false;
        }
        /// <summary>
        /// Double click Give By some object...
        /// </summary>
        /// <param name="strFullPath"></param>
        private void frmNavManager_MyMusicItemDoubleClicked(string strFullPath)
        {
            // Adds the double-clicked path to the player; if that fails, the player is hidden and
            // a generic localized error is shown.
            try
            {
                this.uMp3Player1.AddMutiMp3(strFullPath);
            }
            catch
            {
                this.uMp3Player1.Visible = false;
                SystemInfo.SysInformation(SystemInfo.MyResManager.GetString("ExceptionInfo", SystemInfo.MyCulture));
            }

        }

        /// <summary>
        /// Click Help Page...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picHelp_Click(object sender, EventArgs e)
        {
            // Hides the banner before the Help view opens, then navigates with empty args.
            if (SystemInfo.BanderVisibleChange != null)
            {
                SystemInfo.BanderVisibleChange(false);
            }

            NavigationEventArgs e1 = new NavigationEventArgs();
            NavigateToMainForm(NavigationItem.Help, e1);
        }

        /// <summary>
        /// Change By The Screen Resolution Ratio...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMainForm_SizeChanged(object sender, EventArgs e)
        {
            // Any size change pins the width to 695 and then applies the height-based layout.
            Width = 695;
            
            ChangefrmSize();
        }
        /// <summary>
        /// Applies the layout for the current height. In Normal state the size is forced to 695x404
        /// first. A height of exactly 563 gives the tall layout, any height above 31 the short one
        /// (bounds recorded), and smaller heights the short layout without recording. The location
        /// is saved for WndProc unless it is at or beyond -32000 on either axis.
        /// </summary>
        private void ChangefrmSize()
        {
            if (WindowState == FormWindowState.Normal)
            {
                Size = new Size(695, 404);
            }

            // The tall layout moves the bottom bar from y 319 to 478 and grows three panels from
            // 251 to 410, both changes being 159 pixels, so the bar stays just below the panels.
            if (Height == 563)
            {
                blnMaxWindows = true;
                radPnlBottom.Location = new Point(18, 478);
           
                radTreePanel.Height = 410;
                radMainDock.Height = 410;
                documentContainer.Height = 410;

                WinFromHeight = Height;
                WinFromWidth = Width;
            }
            else if (Height > 31)
            {
                // The short layout restores the 251-pixel panels and records the current bounds.
                blnMaxWindows = false;
                radPnlBottom.Location = new Point(18, 319);
             
                radTreePanel.Height = 251;
                radMainDock.Height = 251;
                documentContainer.Height = 251;


                WinFromHeight = Bounds.Height;
                WinFromWidth = Bounds.Width;
            }
            else
            {
                // Heights of 31 or less get the short layout, but the bounds are not recorded.
                blnMaxWindows = false;
                radPnlBottom.Location = new Point(18, 319);
                radTreePanel.Height = 251;
                radMainDock.Height = 251;
                documentContainer.Height = 251;
            }

            // Positions at or below -32000 are not stored, so WndProc keeps the last position
            // above that value.
            if (Location.X > -32000 && Location.Y > -32000)
            {
                LocationX = Location.X;
                LocationY = Location.Y;
            }
        }
        /// <summary>
        /// Clicking this picture shows the volume trackbar, like the speaker button.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            this.TrbProcess.Visible = true;
        }

        /// <summary>
        /// The tree accepts only file drops, and shows them as a copy.
        /// </summary>
        private void radMainTree_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Remembers the last window position for WndProc, ignoring coordinates at or below -32000.
        /// </summary>
        private void frmMainForm_LocationChanged(object sender, EventArgs e)
        {
            if (Location.X > -32000 && Location.Y > -32000)
            {
                LocationX = Location.X;
                LocationY = Location.Y;
            }
        }
        /// <summary>
        /// Last recorded window position; WndProc uses it as the maximized position.
        /// </summary>
        private int LocationX;
        private int LocationY;
        /// <summary>
        /// Mirrors the Win32 MINMAXINFO layout: five point pairs in this exact order. GetLParam and
        /// StructureToPtr rely on this field order.
        /// </summary>
        public struct MINMAXINFO
        {
            public POINTAPI ptReserved;
            public POINTAPI ptMaxSize;
            public POINTAPI ptMaxPosition;
            public POINTAPI ptMinTrackSize;
            public POINTAPI ptMaxTrackSize;
        }

        /// <summary>
        /// Mirrors a Win32 POINT: two 32-bit integers, x then y.
        /// </summary>
        public struct POINTAPI
        {
            public int x;
            public int y;
        }

        /// <summary>
        /// Handles the window's size and position limits. On WM_GETMINMAXINFO it pins the width to
        /// 695, takes the minimum track size from MinimumSize, takes the maximum track size from
        /// MaximumSize when either dimension is set, and sets the maximized position to the last
        /// recorded location, writing the struct back before the default processing. Every message
        /// then goes to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            Screen currScreen = Screen.FromHandle(Handle); //获得该窗体所在的屏幕

            if (m.Msg == WM_GETMINMAXINFO) //是WM_GETMINMAXINFO消息
            {
                // The width is reset on every limits query, so the window cannot be widened by
                // dragging.
                this.Width = 695;
                //强迫转化下数据，让数据和结构体对应
                MINMAXINFO mmi = (MINMAXINFO)m.GetLParam(typeof(MINMAXINFO));
                //获得该窗体所在屏幕的工作区可用最大值
                int MaxWidth = currScreen.Bounds.Width;
                int MaxHeight = currScreen.Bounds.Height;
                // MinimumSize is copied even when it is zero, which leaves no minimum beyond the
                // system's own.
                mmi.ptMinTrackSize.x = this.MinimumSize.Width; //设置缺省最小宽度
                //设置允许最小高度
                mmi.ptMinTrackSize.y = this.MinimumSize.Height;
                // A MaximumSize of 0x0 means unset; the system's default maximum track size is
                // then left as it is.
                if (this.MaximumSize.Width != 0 || this.MaximumSize.Height != 0)
                {
                    mmi.ptMaxTrackSize.x = this.MaximumSize.Width;//如果设置了，按照设置的值来
                    mmi.ptMaxTrackSize.y = this.MaximumSize.Height;
                }
                // On a secondary screen, x is shifted by the primary screen width: a window last
                // at x 1900 next to a 1920-wide primary gets a maximized x of −20.
                if (currScreen.Primary)
                {
                    mmi.ptMaxPosition.x = LocationX; //最大化到主的位置
                    mmi.ptMaxPosition.y = LocationY;
                    Marshal.StructureToPtr(mmi, m.LParam, true);
                }
                else
                {
                    //非主屏的时候要用非主屏的坐标为主的坐标
                    mmi.ptMaxPosition.x = LocationX - Screen.PrimaryScreen.Bounds.Width;
                    mmi.ptMaxPosition.y = LocationY;
                    Marshal.StructureToPtr(mmi, m.LParam, false);
                }
            }
            // Default processing runs after the struct has been updated, so Windows reads the
            // changed limits.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Right mouse Button Click...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radMainTree_MouseUp(object sender, MouseEventArgs e)
        {
            // Right-click context menu for the tree. Delete and Rename are enabled first so a
            // disabled state from an earlier click does not carry over. Playlist nodes always get
            // the menu. Subfolders in Files, Video and Albums get it too, but module roots and the
            // photo node do not. System folders in Files keep the menu with both entries disabled.
            if (e.Button == MouseButtons.Right)
            {
                if (this.radMainTree.SelectedNode == null)
                    return;

                this.myGridViewMenu.radMenuDelete.Enabled = true;
                this.myGridViewMenu.radMenuRename.Enabled = true;

                TreeNodObjAttach _treeNodObjAttach = (TreeNodObjAttach)radMainTree.SelectedNode.Tag;
                // Playlist nodes return right after showing the menu, skipping the folder checks
                // below.
                if (_treeNodObjAttach.IsBelongPlayList)
                {
                    try
                    {
                        Point pos = (sender as System.Windows.Forms.Control).PointToScreen(e.Location);
                        this.myGridViewMenu.radGridViewMenu.Show(pos.X, pos.Y);
                    }
                    catch { }
                    return;
                }


                // && binds tighter than ||, so this is three alternatives: a Files node other than
                // its root, a Video node other than its root, or an Albums node other than the
                // album root or the photo node.
                if ((_treeNodObjAttach.NodeName != "radNodMyFile" && _treeNodObjAttach.ModuleName == "MyFiles") || _treeNodObjAttach.NodeName != "radNodMyVideo" && _treeNodObjAttach.ModuleName == "MyVideo" || (_treeNodObjAttach.NodeName != "radNodMyAlbums" && _treeNodObjAttach.NodeName != "radNodMyPhoto" && _treeNodObjAttach.ModuleName == "MyAlbums"))
                {
                    try
                    {
                        #region Initialize contenxMenus...
                        Point pos = (sender as System.Windows.Forms.Control).PointToScreen(e.Location);
                        this.myGridViewMenu.radGridViewMenu.Show(pos.X, pos.Y);
                        
                        if (_treeNodObjAttach.NodeName != "radNodMyFile" && _treeNodObjAttach.ModuleName == "MyFiles")
                        {
                            // Created on first use and kept in a static field shared by every
                            // instance of the form.
                            if (_SysFolderManager == null)
                            {
                                _SysFolderManager = new SysFolderManager();
                            }
                            if (_SysFolderManager.IsSysFolder(_treeNodObjAttach.FolderFullPath))
                            {
                                this.myGridViewMenu.radMenuDelete.Enabled = false;
                                this.myGridViewMenu.radMenuRename.Enabled = false;
                            }
                        }
                        #endregion
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Static lazily created manager used to decide whether a folder is a system folder.
        /// </summary>
        private static SysFolderManager _SysFolderManager;

        /// <summary>
        /// Rename items.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radMenuRename_Click(object sender, EventArgs e)
        {
            // Opens an inline rename editor: a TextBox placed over the selected node's bounds,
            // offset by the tree's scroll position, with the old trimmed name in it. The node and
            // old name are kept for the commit, and losing focus commits.
            if (this.radMainTree.SelectedNode == null) return;
            RenameNode = radMainTree.SelectedNode;
            OldName = radMainTree.SelectedNode.Text.Trim();
            Rectangle nodeBounds = radMainTree.SelectedNode.Bounds;

            TextBox tb = new TextBox();
            _TextBox = tb;
            tb.Text = OldName;
            tb.LostFocus += new EventHandler(tb_LostFocus);
            tb.KeyDown += new KeyEventHandler(tb_KeyDown);
            tb.TextChanged += new EventHandler(tb_TextChanged);
            // Node bounds are in scrolled coordinates, so the scroll position is added to place
            // the box over the node.
            Point p = new Point(nodeBounds.X + radMainTree.ScrollPosition.X, nodeBounds.Y + radMainTree.ScrollPosition.Y);
            tb.Bounds = new Rectangle(p.X, p.Y, nodeBounds.Width, nodeBounds.Height);

            radMainTree.Controls.Add(tb);
            tb.Focus();
        }

        /// <summary>
        /// Textbox TextChanged...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tb_TextChanged(object sender, EventArgs e)
        {
            // Checks non-empty text for special characters; the result is not used here, and
            // tb_LostFocus reads SystemInfo.isIllegalCharacter to decide whether to reject the
            // edit.
            TextBox tb = (TextBox)sender;

            if (tb.Text.Length != 0)
            {
                SystemInfo.IsContainsSpecialChar(tb.Text.Trim());
            }
        }

        /// <summary>
        /// Set back to true when the rename editor closes.
        /// </summary>
        private bool allRename = true;
        private RadTreeNode RenameNode;
        private TextBox _TextBox;
        void tb_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter sends Tab, which moves focus away and so commits through tb_LostFocus.
            if (e.KeyData == Keys.Return)
            {
                {
                    SendKeys.Send("{Tab}");
                }
            }
        }

        /// <summary>
        /// tb textbox for file rename LostFocus...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tb_LostFocus(object sender, EventArgs e)
        {
            // Commits or rejects the inline rename. A null sender (the scroll handler with no open
            // editor) returns at once. With an illegal character flagged, the box keeps focus and
            // its last edit is undone, leaving the editor open. Otherwise a non-blank name is
            // applied and the editor is removed.
            if (sender == null)
                return;
            TextBox tb = (TextBox)sender;

            // The editor stays open here, so the user can correct the name.
            if (SystemInfo.isIllegalCharacter)
            {
                tb.Focus();
                //撤销之前的输入.
                tb.Undo();
                return;
            }

            // A blank name closes the editor without renaming anything.
            if (!string.IsNullOrEmpty(tb.Text.Trim()))
            {
                ExecuteFileRename(RenameNode, tb.Text);
            }
            
            tb.Visible = false;

            radMainTree.Controls.Remove(tb);
            _TextBox = null;
            allRename = true;
        }
        #region FileOperations to file system...

        /// <summary>
        /// Delete items...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radMenuDelete_Click(object sender, EventArgs e)
        {
            // Runs the delete for the selected node; errors are swallowed.
            try
            {
                 ExecuteFileDelete();

            }
            catch { }
        }


        #endregion
        #region Disk Information ...

        /// <summary>
        /// Timer...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Disk-space watchdog. When SystemInfo.IsUpdateSpace is false, the timer stops, the
            // close prompt is turned off, a message naming the drive is shown, and the form
            // closes. Otherwise the progress bar re-reads disk info and its result is stored for
            // the next tick.
            try
            {
                if (!SystemInfo.IsUpdateSpace)
                {
                    timer2.Enabled = false;
                    this.CloseAlert = false;
                    string strPath = Directory.GetCurrentDirectory();
                    // The drive letter comes from the current directory: a current directory of
                    // E:\App gives "E", shown as E:\.
                    string _drive = strPath.Substring(0, 1);
                    SystemInfo.SysInformation(string.Format(SystemInfo.MyResManager.GetString("urDrive_RunningDriveSpaceInfo", SystemInfo.MyCulture), _drive + ":\\"));

                    Close();
                }
                else
                {
                    // The stored result decides on the next tick whether the application keeps
                    // running.
                    SystemInfo.IsUpdateSpace = uProgressBar1.SetupDiskInfo();
                }
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// ExecuteFileRename...
        /// </summary>
        /// <param name="radnode"></param>
        /// <param name="NewName"></param>
        private void ExecuteFileRename(RadTreeNode radnode, string NewName)
        {
            // Applies a rename to the selected module. Music renames the playlist, unless the name
            // is unchanged or empty or a sibling already has it (then the editor text is undone);
            // on success the tag and node take the new name. Files, Albums and Videos rename the
            // folder on disk and update the node. The tag is then written back and the active
            // child refreshed.
            if (radnode == null)
                return;
            TreeNodObjAttach attach = (TreeNodObjAttach)radnode.Tag;
            PlayListItem playListItem;
            RadTreeNode[] radnodes = null;
            switch (CurrentNavigationItem)
            {
                case NavigationItem.Musics:

                    playListItem = new PlayListItem();
                    playListItem.PlayListName = OldName;
                    playListItem.PlayListIndex = attach.PlayListIndex;

                    #region Returned...
                    // An unchanged or empty name ends the rename before anything else is checked.
                    if (OldName.Equals(NewName) || (string.IsNullOrEmpty(NewName)))
                    {
                        return;
                    }
                    radnodes = null;
                    #region find childnode...
                    // Root playlists are checked against the root nodes, others against their
                    // siblings.
                    if (radnode.Parent == null)
                        radnodes = radMainTree.Nodes.Find(NewName, false);
                    else
                        radnodes = radnode.Parent.Nodes.Find(NewName, false);

                    if (radnodes != null && radnodes.Length > 0)
                    {
                        _TextBox.Undo();
                        return;
                    }
                    #endregion
                    #endregion

                    // For playlists, the node's FolderFullPath is set to the new playlist name,
                    // not to a disk path.
                    if (PlayListManager.RenamePlayList(playListItem, NewName))
                    {
                        attach.NodeName = NewName;
                        attach.FolderFullPath = NewName;
                        radnode.Text = NewName;
                        radnode.Name = NewName;
                    }

                    break;
                case NavigationItem.Files:
                case NavigationItem.Ablumns:
                case NavigationItem.Videos:
                    FileManager _fileManager = new FileManager(this);
                    // Builds the new path in the parent folder: X:\Files\Old gives
                    // X:\Files\Old\..\, GetFullPath reduces that to X:\Files\, and the new name is
                    // appended to get X:\Files\New.
                    string newname = attach.FolderFullPath.TrimEnd('\\') + "\\..\\";
                    newname = (Path.GetFullPath(newname)).TrimEnd('\\') + "\\" + NewName;
                    #region Retunned...
                    if (OldName.Equals(NewName) || (string.IsNullOrEmpty(NewName)))
                    {
                        return;
                    }

                    #endregion
                    // FileRename is given the old path, the new path and null; when it reports
                    // failure the node is left unchanged.
                    if (_fileManager.FileRename(attach.FolderFullPath, newname, null))
                    {
                        if (radnode.Parent == null)
                        {
                            #region find childnode...
                            radnodes = radMainTree.Nodes.Find(NewName, false);

                            foreach (RadTreeNode node in radnodes)
                            {
                                attach = (TreeNodObjAttach)node.Tag;
                                if (attach.FolderFullPath.ToLower().TrimEnd('\\').Equals(newname.ToLower().TrimEnd('\\')))
                                {
                                    radnode.Remove();
                                    break;
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            #region find childnode...
                            radnodes = radnode.Parent.Nodes.Find(NewName, false);
                            foreach (RadTreeNode node in radnodes)
                            {
                                attach = (TreeNodObjAttach)node.Tag;
                                if (attach.FolderFullPath.ToLower().TrimEnd('\\').Equals(newname.ToLower().TrimEnd('\\')))
                                {
                                    radnode.Remove();
                                    break;
                                }
                            }
                            #endregion
                        }

                        radnode.Text = NewName;
                        radnode.Name = NewName;
                        attach.FolderFullPath = newname;
                    }
                    break;
            }
            // Runs for every module, including after a failed rename, so the view is rebound
            // either way.
            radnode.Tag = attach;
            RefreshChildForm(attach);
        }

        /// <summary>
        /// Trimmed node text captured when the rename editor opens; ExecuteFileRename compares the
        /// new name with it.
        /// </summary>
        private string OldName;

        /// <summary>
        /// ExecuteFileDelete...
        /// </summary>
        private void ExecuteFileDelete()
        {
            // Deletes the selected node's item. Music deletes the playlist and removes its node;
            // if the parent is left without children, the view is rebound with an empty folder
            // path. Files, Albums and Videos delete the folder on disk and remove its node.
            // Afterwards the parent node, if any, is selected.
            TreeNodObjAttach _nodeAttach = (TreeNodObjAttach)this.radMainTree.SelectedNode.Tag;
            RadTreeNode parentnode = null;
            if (this.radMainTree.SelectedNode != null)
            {
                parentnode = this.radMainTree.SelectedNode.Parent;
            }
            switch (CurrentNavigationItem)
            {
                case NavigationItem.Musics:
                    PlayListItem playListItem = new PlayListItem();
                    playListItem.PlayListName = this.radMainTree.SelectedNode.Text.Trim();
                    playListItem.PlayListIndex = _nodeAttach.PlayListIndex;
                    if (PlayListManager.DelPlayList(playListItem))
                    {
                        #region Remove Playlist Folder...
                        if (this.radMainTree.SelectedNode.Parent != null)
                        {
                            this.radMainTree.SelectedNode.Remove();
                        }
                        else
                        {
                            this.radMainTree.Nodes.Remove(this.radMainTree.SelectedNode);
                        }

                        // When the last playlist is gone, the parent's folder path is cleared
                        // before the refresh, so the view shows nothing.
                        if (parentnode.Nodes.Count == 0)
                        {
                            TreeNodObjAttach m_NodeAttach = (TreeNodObjAttach)parentnode.Tag;
                            m_NodeAttach.FolderFullPath = string.Empty;
                            RefreshChildForm(m_NodeAttach);
                        }



                        #endregion
                    }
                    break;
                case NavigationItem.Files:
                case NavigationItem.Ablumns:
                case NavigationItem.Videos:
                    FileManager _fileManager = new FileManager(this);
                    if (_fileManager.DeleteFiles(_nodeAttach.FolderFullPath))
                    {
                        if (this.radMainTree.SelectedNode.Parent != null)
                        {
                            this.radMainTree.SelectedNode.Remove();
                        }
                        else
                        {
                            if (CurrentNavigationItem == NavigationItem.Ablumns )
                            {
                                if (this.radMainTree.SelectedNode.Parent != null)
                                {
                                    this.radMainTree.SelectedNode.Remove();
                                }
                                else
                                {
                                    // The second root node of the Albums tree is never removed.
                                    if (radMainTree.Nodes.Count > 1 && this.radMainTree.SelectedNode != this.radMainTree.Nodes[1])
                                        this.radMainTree.Nodes.Remove(this.radMainTree.SelectedNode);
                                }
                            }
                            else
                            {
                                this.radMainTree.Nodes.Remove(this.radMainTree.SelectedNode);
                            }
                            
                        }
                    }
                    break;
            }
             
            // Selecting the parent opens its view through SelectedNodeChanged.
            if(parentnode != null)
                parentnode.Selected = true;
        }
        /// <summary>
        /// Rebuilds a node's children when it expands. Music playlist roots reload their playlists.
        /// Every other node except the special roots listed has its children cleared and rebuilt by
        /// TreeManager for the current module, and the first root's text is updated when the
        /// builder returns a name. Collapses are ignored.
        /// </summary>
        private void radMainTree_NodeExpandedChanged(object sender, RadTreeViewEventArgs e)
        {
            if (!e.Node.Expanded)
                  return;
            TreeNodObjAttach _treeNodObjAttach = (TreeNodObjAttach)e.Node.Tag;
            // The playlist root is rebuilt by name through TreeManager.LoadPlayList.
            if (CurrentNavigationItem == NavigationItem.Musics && _treeNodObjAttach.NodeName == "radNodMyPlayList")
            {
                TreeManager.LoadPlayList(radMainTree, "radNodMyPlayList");
                return;
            }
            if (e.Node.Name != "radNodMyurAppStore" && e.Node.Name != "radNodMyPhoto" && e.Node.Name != "radNodMyMusic" && e.Node.Name != "radNodMyPurchased" && e.Node.Name != "radNodMyApps" && e.Node.Expanded)
            {
                #region Music...
                // Children are cleared before the checks below, so a node skipped by them stays
                // empty until it is expanded again.
                e.Node.Nodes.Clear();
                #endregion

                // Skips the rebuild when this same node is expanded again while the previous load
                // has not finished.
                if (ExpandedNodeName == e.Node.Name && !SystemInfo.blnIsFinishedLoadTreeNodes)
                {
                    return;
                }
                #region Photo...
                // Albums' child nodes are not rebuilt.
                if (e.Node.Parent != null && e.Node.Parent.Name == "radNodMyAlbums")
                {
                    return;
                }


                #endregion
                // Marks loading as in progress before the builder runs; the re-entry check above
                // reads this flag.
                SystemInfo.blnIsFinishedLoadTreeNodes = false;
                string strRootName = TreeManager.CreateSelectedNodeChildNodes(CurrentNavigationItem, e.Node);
                if (!string.IsNullOrEmpty(strRootName))
                {
                    this.radMainTree.Nodes[0].Text = strRootName;
                }
            }
        }

        /// <summary>
        /// Direction for urAppZone history navigation, used by DoRefreshurAppZone.
        /// </summary>
        public enum EnumurAppZoneHistory
        {
            Pre = 0,
            Next = 1,
        }

        /// <summary>
        /// The history buttons act only when the shared history can move in that direction.
        /// </summary>
        private void uurAppZoneHistory1_MyNextButtonClicked(object sender, EventArgs e)
        {
            if (urAppZoneHistory.CanGoForward)
            {
                DoRefreshurAppZone(EnumurAppZoneHistory.Next);
            }
        }

        private void uurAppZoneHistory1_MyPreButtonClicked(object sender, EventArgs e)
        {
            if (urAppZoneHistory.CanGoBack)
            {
                DoRefreshurAppZone(EnumurAppZoneHistory.Pre);
            }
        }

        /// <summary>
        /// Steps the shared urAppZone history back or forward. Entries are split at '*' into node
        /// name and URL: "radNodMyTop25*x" stores x under Top25HistoryURL. If the selected node has
        /// that name, the active urAppZone form reloads the URL without adding history; otherwise
        /// the named node is selected.
        /// </summary>
        private void DoRefreshurAppZone(EnumurAppZoneHistory _EnumurAppZoneHistory)
        {
            string item = string.Empty;
            switch (_EnumurAppZoneHistory)
            {
                case EnumurAppZoneHistory.Pre:
                    item = urAppZoneHistory.Back();
                    break;
                case EnumurAppZoneHistory.Next:
                    item = urAppZoneHistory.Forward();
                    break;
            }

            string strHistoryNodeName = string.Empty;
            string strHistoryURL = string.Empty;
            // An entry without '*' leaves both parts empty, so the else branch searches for a node
            // with an empty name. A URL that contains '*' is cut at that character.
            if (item.IndexOf("*") > -1)
            {
                strHistoryNodeName = item.Split('*')[0];
                strHistoryURL = item.Split('*')[1];

                switch (strHistoryNodeName)
                {
                    case "radNodMyurAppStore":
                        SystemInfo.hturDriveFiles["AppStoreHistoryURL"] = strHistoryURL;
                        break;
                    case "radNodMyFeatured":
                        SystemInfo.hturDriveFiles["FeaturedHistoryURL"] = strHistoryURL;
                        break;
                    case "radNodMyTop25":
                        SystemInfo.hturDriveFiles["Top25HistoryURL"] = strHistoryURL;
                        break;
                    case "radNodMyCategories":
                        SystemInfo.hturDriveFiles["CategoriesHistoryURL"] = strHistoryURL;
                        break;

                }
            }

            // The active form reloads the URL in place only while the history entry's node is the
            // current selection.
            if (radMainTree.SelectedNode != null && radMainTree.SelectedNode.Name == strHistoryNodeName)
            {
                #region Refresh Current MdiChild Form

                Form[] forms = this.radMainDock.MdiChildren;

                if (forms.Length == 0)
                    return;
                ShapedForm currfrm = ((HostWindow)this.radMainDock.ActiveWindow).Content as ShapedForm;
                if (currfrm == null) return;

                Type tp = currfrm.GetType();

                if (tp.ToString() == "urDrive.urAppZone.frmurAppZoneMain")
                {
                    try
                    {
                        tp.InvokeMember("DoRefresh", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, currfrm, new object[] { strHistoryURL, false });
                    }
                    catch
                    {
                    }
                }
                #endregion 
            }
            else
            {
                // Selecting the node goes through SelectedNodeChanged, which opens or refreshes
                // the urAppZone view.
                FocusurAppZoneTreeNode(strHistoryNodeName);
            }
        }

        /// <summary>
        /// Selects the first node with the given name anywhere in the tree and expands its parent
        /// so the node is visible.
        /// </summary>
        private void FocusurAppZoneTreeNode(string strHistoryNodeName)
        {
            RadTreeNode[] radNodes = radMainTree.Nodes.Find(strHistoryNodeName, true);
            if (radNodes!=null && radNodes.Length > 0)
            {
                radMainTree.SelectedNode = radNodes[0];
                if (radMainTree.SelectedNode.Parent != null)
                {
                    radMainTree.SelectedNode.Parent.Expand();
                }
            }
        }

        /// <summary>
        /// The app-store root cannot be collapsed.
        /// </summary>
        private void radMainTree_NodeExpandedChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            if (e.Node.Name == "radNodMyurAppStore" && e.Node.Expanded)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Clicking the already-selected urAppZone node raises no selection change, so the page is
        /// reloaded here.
        /// </summary>
        private void radMainTree_NodeMouseDown(object sender, RadTreeViewMouseEventArgs e)
        {
            if (this.radMainTree.SelectedNode != null)
            {
                if (this.radMainTree.SelectedNode.Name == "radNodMyurAppStore" || (this.radMainTree.SelectedNode.Parent != null && this.radMainTree.SelectedNode.Parent.Name == "radNodMyurAppStore"))
                {
                    if (e.Node.Name == this.radMainTree.SelectedNode.Name)
                    {
                        DoRefreshurAppZoneByTreeNode(e.Node.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the urAppZone page for a node. The app-store root reloads the home page URL from
        /// config; the featured, top-25 and categories sites select their node instead. It acts
        /// only when the active child is frmurAppZoneMain, and errors are swallowed.
        /// </summary>
        private void DoRefreshurAppZoneByTreeNode(string strNodeName)
        {
            try
            {
                Form[] forms = this.radMainDock.MdiChildren;

                if (forms.Length == 0)
                    return;
                ShapedForm currfrm =(ShapedForm)((HostWindow)this.radMainDock.ActiveWindow).Content as ShapedForm;
                Type tp = currfrm.GetType();

                if (tp.ToString() == "urDrive.urAppZone.frmurAppZoneMain")
                {
                    frmurAppZoneMain obj = (frmurAppZoneMain)currfrm;
                    if (obj != null)
                    {
                        string strURL = string.Empty;

                        urAppZoneSite _urAppZoneSite = SystemInfo.NodeNameToAppZoneSite(strNodeName);
                        switch (_urAppZoneSite)
                        {
                            case urAppZoneSite.AppStore:
                                strURL = XMLHelper.ReadDefaultLanguage(Constants.strAppConfigPath, "urAppZoneHomePage");
                                break;
                            case urAppZoneSite.Featured:
                                strURL = XMLHelper.ReadDefaultLanguage(Constants.strAppConfigPath, "Featured");
                                break;
                            case urAppZoneSite.Top25:
                                strURL = XMLHelper.ReadDefaultLanguage(Constants.strAppConfigPath, "Top25");
                                break;
                            case urAppZoneSite.Categories:
                                strURL = XMLHelper.ReadDefaultLanguage(Constants.strAppConfigPath, "Categories");
                                break;
                        }

                        // The URLs for the other three sites are read but not used; those sites
                        // are opened by selecting their node.
                        if (_urAppZoneSite == urAppZoneSite.AppStore)
                        {
                            obj.DoRefresh(strURL);
                        }
                        else
                        {
                            RadTreeNode[] radNodes = radMainTree.Nodes.Find(strNodeName, true);
                            if (radNodes != null)
                            {
                                radMainTree.SelectedNode = radNodes[0];
                            }
                        }



                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Scrolling the volume bar applies the new volume straight away.
        /// </summary>
        private void TrbProcess_Scroll(object sender, ScrollEventArgs e)
        {
            ChangeMove();
        }

        /// <summary>
        /// flgHistory is set to 1 before GoForward so the child's resulting selection is not
        /// recorded again in history.
        /// </summary>
        private void picForward_Click(object sender, EventArgs e)
        {
            #region Refresh Current MdiChild Form

            Form[] forms = this.radMainDock.MdiChildren;

            if (forms.Length == 0)
                return;
            ShapedForm currfrm = (ShapedForm)((HostWindow)this.radMainDock.ActiveWindow).Content;
            Type tp = currfrm.GetType();
            try
            {
                // The flag is set just before the reflected call, so the selection change the call
                // causes sees it.
                flgHistory = 1;
                tp.InvokeMember("GoForward", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, currfrm, null);
            }
            catch
            {
            }
            #endregion
        }

        /// <summary>
        /// Clips the tree panel's right edge by one pixel on each paint; a 135-wide panel gets a
        /// 134-wide region. base.OnPaint is not called, so handlers attached to this form's Paint
        /// event are not raised.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            radTreePanel.Region = new Region(new Rectangle(0, 0, radTreePanel.Width - 1, radTreePanel.Height));
        }

        /// <summary>
        /// Make MusicIndex a fouce item...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MusicFocus(object sender, EventArgs e)
        {
            // Asks the active child, by reflection, to run its public MusicIndex_click(null, null)
            // when the player reports an item click; a child without it is skipped.
            Form form = this.Parent as Form;

            ShapedForm currfrm = ((HostWindow)this.radMainDock.ActiveWindow).Content as ShapedForm;
            Type tp = currfrm.GetType();
            try
            {
               
                tp.InvokeMember("MusicIndex_click", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, currfrm, new object[] { null, null });
            }
            catch
            {
            }

        }
        /// <summary>
        /// Calls the active child's public LoadMusicHash through reflection; errors are swallowed.
        /// </summary>
        private void LoadMusicHash()
        {
            Form form = this.Parent as Form;

            ShapedForm currfrm = ((HostWindow)this.radMainDock.ActiveWindow).Content as ShapedForm;
            Type tp = currfrm.GetType();
            try
            {
                tp.InvokeMember("LoadMusicHash", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, currfrm, null);
            }
            catch
            {
            }

        }
        /// <summary>
        /// Forwards the controller's photo load click to the active child's public
        /// PhotoLoadPath_Click(null, null) through reflection.
        /// </summary>
        private void USlideShowControlerLeftPhotoLoadPath_Click(object sender, EventArgs e)
        {
            Form form = this.Parent as Form;

            ShapedForm currfrm = ((HostWindow)this.radMainDock.ActiveWindow).Content as ShapedForm;
            Type tp = currfrm.GetType();
            try
            {
                tp.InvokeMember("PhotoLoadPath_Click", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, currfrm, new object[] { null, null });
            }
            catch
            {
            }

        }
    }
}
