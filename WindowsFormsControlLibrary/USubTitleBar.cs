/*
 * Builds the sub-title toolbar that holds the history navigation, view-mode switch, new-folder,
 * import, feedback and search controls laid out in the designer part. Clicks from the history and
 * search controls are passed upward as this control's own events. Everything else goes through a
 * shared Messenger: Init registers the control for a set of message names, and
 * OnMessageNotification answers them by changing visibility, search text and tooltips. Outgoing
 * messages for view changes and import requests pick their name from AppCommon.CurrentAppPanel, so
 * they need Init to have supplied a messenger first.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using urDrive.WindowsFormsControlLibrary.SubTitleBar;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    public partial class USubTitleBar : UdUserControlBase, IColleague
    {
        #region Delegate Prop

        /// <summary>
        /// Search callback that carries only the event args and no sender, unlike the EventHandler
        /// events below.
        /// </summary>
        public delegate void SearchDelegate(SearchEventArgs e);

        /// <summary>
        /// Raised with the history control's own sender and args from its home, back and next
        /// buttons; the handlers below only pass them on when someone has subscribed.
        /// </summary>
        public event EventHandler HomePageClick;
        public event EventHandler ForwardClick;
        public event EventHandler NextClick;
        public event SearchDelegate SearchClick;

        #endregion

        #region IColleague Members

        /// <summary>
        /// Taken in the constructor; Init hooks its ImportFiles and ImportFolder events, which lead
        /// to the same import messages as the context menu items.
        /// </summary>
        private frmTooltips _frmTooltips;//importfile frmtooltips
        /// <summary>
        /// Set by Init and null until then, so the methods that notify colleagues must not run
        /// before Init.
        /// </summary>
        protected Messenger mAppLevelMessenger = null;
        //right click the importfile context menu
        protected ContextMenu _ctxMenu = null;
        /// <summary>
        /// Both items are created on the first click of the import button and reused after; index 0
        /// is the files item and index 1 the folder item, by the order they are added.
        /// </summary>
        protected MenuItem _mnuItemAddFiles = null;
        protected MenuItem _mnuItemAddFolder = null;

        protected Messenger GetAppLevelMessenger()
        {
            return mAppLevelMessenger;
        }

        /// <summary>
        /// Stores the messenger, registers this control for the messages it handles, then passes
        /// the same messenger to four child controls. A null messenger skips registration but is
        /// still handed to the children. Any exception is swallowed, so a failure partway leaves
        /// the later steps undone with no sign to the caller.
        /// </summary>
        public void Init(Messenger appLevelMessenger)
        {
            try
            {
                mAppLevelMessenger = appLevelMessenger;
                if (GetAppLevelMessenger() != null)
                {
                    // These names must match the case labels in OnMessageNotification exactly,
                    // spelling included, or the message is never handled.
                    GetAppLevelMessenger().Register(this, new string[] { 
                        "ClearSearchBox", 
                        "UListView_ChangeToThumbnailsView", 
                        "UListView_ChangeToDetailsView",
                        "SildeShowVisibleChanged",
                        "ChangeViewVisibleChanged",
                        "URDRIVE_CHANGEWATERMARKEDTEXT",
                        "URDRIVE_CHANGEDLANGUAGECODE",
                        "URDRIVE_CHANGEMODULE"});
                }
                //Init New Folder
                udNewFolder1.Init(appLevelMessenger);
                //Init FeedBack
                udFeedBack1.Init(appLevelMessenger);
                //Init SearchBar
                searchBar1.Init(appLevelMessenger);
                //Init Importfiles and Folder
                udImportFile.Init(appLevelMessenger);
                // Links the tooltip form's import requests to the same panel-based messages that
                // the context menu items send.
                _frmTooltips.ImportFiles += new ImportFilesEventHandler(_frmTooltips_ImportFiles);
                _frmTooltips.ImportFolder += new ImportFolderEventHandler(_frmTooltips_ImportFolder);
            }
            catch
            { }
        }

        /// <summary>
        /// Notifies the colleagueswith changed view.
        /// </summary>
        public void NotifyColleagueswithChangedView(ViewMode _viewMode)
        {
            // Thumbnail selects the thumbnail message; every other ViewMode value, not just
            // Details, sends the details message.
            string _strMessageName = _viewMode == ViewMode.ListView_Thumbnail ? "UListView_ChangeToThumbnailsView" : "UListView_ChangeToDetailsView";
            // The args object carries no data; only the message name matters.
            GetAppLevelMessenger().NotifyColleagues(_strMessageName,new object());
        }

        #endregion

        #region Constructions

        public USubTitleBar()
        {
            // InitializeComponent must come first, because it creates the child controls whose
            // events are subscribed next.
            InitializeComponent();
            this.SizeChanged += new EventHandler(USubTitleBar_SizeChanged);
            uHistory1.HomePageClick += new EventHandler(uHistory1_HomePageButtonClicked);
            uHistory1.ForwardClick += new EventHandler(uHistory1_ForwardClick);
            uHistory1.NextClick += new EventHandler(uHistory1_NextClick);
            searchBar1.OnSearch += new SearchBar.EventSearch(searchBar1_OnSearch);
            UdViewMode.AfterViewChanged += new ViewModeEventHandler(UdViewMode_AfterViewChanged);
            DoubleBuffered = true;//双缓冲，消除鼠标滑过背景重绘出现的闪烁现象

            searchBar1.ForeColor = Color.FromArgb(75, 67, 65);

            //Init importfile and folder frm tooltips.
            _frmTooltips = frmTooltips.GetInstance();
            // Sets tooltips for the panel current at construction; they are rebuilt when the
            // language or module messages arrive.
            LocalizationText();
        }      

        #endregion

        #region Search bar

        /// <summary>
        /// Does nothing unless someone subscribes; otherwise the search text and type are copied
        /// into a new SearchEventArgs.
        /// </summary>
        private void searchBar1_OnSearch(string Text, SearchType type)
        {
            if (SearchClick != null)
            {
                SearchEventArgs e = new SearchEventArgs();
                e.Text = Text;
                e.SearchTypeArgs = type;
                SearchClick(e);
            }
        }
        /// <summary>
        /// Forwarded unchanged, so subscribers see the history control's button as sender.
        /// </summary>
        private void uHistory1_NextClick(object sender, EventArgs e)
		{
			if (NextClick != null)
			{
				NextClick(sender, e);
			}
		}
		private void uHistory1_ForwardClick(object sender, EventArgs e)
		{
			if (ForwardClick != null)
			{
				ForwardClick(sender, e);
			}
		}
		private void uHistory1_HomePageButtonClicked(object sender, EventArgs e)
		{
			if (HomePageClick != null)
			{
				HomePageClick(sender, e);
			}
		}

        /// <summary>
        /// A view chosen with this control's buttons is published to the rest of the app through
        /// the messenger.
        /// </summary>
        private void UdViewMode_AfterViewChanged(ViewModeControlEventArgs args)
        {
            NotifyColleagueswithChangedView(args._ViewMode);
        }

        /// <summary>
        /// Keeps the search bar right-aligned with a 10-pixel margin, since it has no anchor of its
        /// own. With the designer width 679 and a 201-wide bar, x = 679 - 201 - 10 = 468, and y
        /// stays at 6.
        /// </summary>
        private void USubTitleBar_SizeChanged(object sender, EventArgs e)
        {
            Point p = new Point(this.Width - searchBar1.Width - 10, 6);
            searchBar1.Location = p;
        }
        #endregion
        public void OnMessageNotification(string message, object args)
        {
            // Handles the names registered in Init; any other name falls through with no action.
            switch (message)
            {
               case "ClearSearchBox":
                    try
                    {
                        searchBar1.searchTextBox.ClearText();
                    }
                    catch
                    { }
                    break;
                // Only changes how the view-mode buttons show the active view, for a change made
                // elsewhere.
                case "UListView_ChangeToThumbnailsView":
                    try
                    {
                        UdViewMode.UpdateControlToActivatedStatus(ViewMode.ListView_Thumbnail);
                    }
                    catch
                    { }
                    break;
                case "UListView_ChangeToDetailsView":
                    try
                    {
                        UdViewMode.UpdateControlToActivatedStatus(ViewMode.ListView_Details);
                    }
                    catch
                    { }
                    break;
                // args must be a bool: true hides the view-mode control, false shows it. This case
                // and the next have no try block, so a non-bool args throws to the caller.
                case "SildeShowVisibleChanged":
                    this.UdViewMode.Visible = !((bool)args);
                    break;
                // The same bool sets both the new-folder button and the view-mode control.
                case "ChangeViewVisibleChanged":
                    udNewFolder1.Visible = ((bool)args);
                    this.UdViewMode.Visible = ((bool)args);
                    break;
                // args is an AppPanel; the new-folder button is shown only for MyMusic and hidden
                // for every other panel, the other music panels included.
                case "URDRIVE_CHANGEWATERMARKEDTEXT":
                    try
                    {
                        searchBar1.SetDefault((AppPanel)args);
                        if (((AppPanel)args) == AppPanel.MyMusic)
                        {
                            udNewFolder1.Visible = true;
                        }else
                        {
                            udNewFolder1.Visible = false;
                        }
                    }
                    catch
                    { }

                    break;
                 // Both messages rebuild the tooltips, since their texts depend on the language
                 // and on the current panel.
                 case "URDRIVE_CHANGEDLANGUAGECODE":
                case "URDRIVE_CHANGEMODULE":
                    LocalizationText();
                    break;
            }
        }

        /// <summary>
        /// Chooses tooltip texts from AppCommon.CurrentAppPanel. For a panel that none of the
        /// branches match, the new-folder and import tooltips keep whatever text they had before;
        /// the feedback, view-mode and history tooltips are set in every case.
        /// </summary>
        private void LocalizationText()
        {
            //Init New Folder
            if (AppCommon.CurrentAppPanel == AppPanel.MyFiles)
            {
                toolTip1.SetToolTip(udNewFolder1, LocalizationWrapper.GetLocalizationText("URDRIVE_MYFILE_NEWFOLDER_TOOLTIPS"));
            }
            else if (AppCommon.CurrentAppPanel == AppPanel.MyPhotos)
            {
                toolTip1.SetToolTip(udNewFolder1, LocalizationWrapper.GetLocalizationText("URDRIVE_MYPHOTOS_NEWFOLDER_TOOLTIPS"));
            }
            else if (AppCommon.CurrentAppPanel == AppPanel.MyVideos)
            {
                toolTip1.SetToolTip(udNewFolder1, LocalizationWrapper.GetLocalizationText("URDRIVE_MYVIDEOS_NEWFOLDER_TOOLTIPS"));
            }
            else if (AppCommon.CurrentAppPanel == AppPanel.MyMusic || AppCommon.CurrentAppPanel == AppPanel.MyMusicTrack || AppCommon.CurrentAppPanel == AppPanel.MyMusicAlbum || AppCommon.CurrentAppPanel == AppPanel.MyMusicArtist)
            {
                // All four music panels share one new-folder tooltip, while the import tooltip
                // below is set only for MyMusic itself.
                toolTip1.SetToolTip(udNewFolder1, LocalizationWrapper.GetLocalizationText("URDRIVE_MYMUSIC_NEWFOLDER_TOOLTIPS"));
            }
            //Init importfile and folder frm tooltips.
            switch (AppCommon.CurrentAppPanel)
            {
                case AppPanel.MyFiles:
                    toolTip1.SetToolTip(udImportFile, LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_FILES_AND_FOLDERS_TO_USB"));
                    break;
                case AppPanel.MyPhotos:
                    toolTip1.SetToolTip(udImportFile, LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_PHOTOS_AND_ALBUMS_TO_USB"));
                    break;
                case AppPanel.MyMusic:
                    toolTip1.SetToolTip(udImportFile, LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_TRACKS_AND_ALBUMS_TO_USB"));
                    break;
                case AppPanel.MyVideos:
                    toolTip1.SetToolTip(udImportFile, LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_VIDEOS_AND_COLLECTIONS_TO_USB"));
                    break;
            }
            //Init FeedBack
            toolTip1.SetToolTip(udFeedBack1, LocalizationWrapper.GetLocalizationText("URDRIVE_FEEDBACK_TOOLTIPS"));
            //Init changeView Button
            toolTip1.SetToolTip(this.UdViewMode.udViewModeDetail, LocalizationWrapper.GetLocalizationText("URDRIVE_VIEWMODE_DETAILVIEW_TOOLTIPS"));
            toolTip1.SetToolTip(this.UdViewMode.udViewModeThumbnail, LocalizationWrapper.GetLocalizationText("URDRIVE_VIEWMODE_THUMBNAILVIEW_TOOLTIPS"));
            //Init History
            toolTip1.SetToolTip(uHistory1.homePageButton1, LocalizationWrapper.GetLocalizationText("URDRIVE_HOMEPAGE_HOME_TOOLTIPS"));
            // butForward gets the previous-page text and butNext the forward text.
            toolTip1.SetToolTip(uHistory1.butForward, LocalizationWrapper.GetLocalizationText("URDRIVE_HISTORY_PREVIOUS_TOOLTIPS"));
            toolTip1.SetToolTip(uHistory1.butNext, LocalizationWrapper.GetLocalizationText("URDRIVE_HISTORY_FORWARD_TOOLTIPS"));
        }

        /// <summary>
        /// true hides the view-mode control and false shows it; a later ChangetheStatusByAppPanel
        /// or message can change it again.
        /// </summary>
        public void DisableViewModeBar(bool isDisable)
        {
            if (isDisable)
            {
                this.UdViewMode.Visible = false;
            }
            else
            {
                this.UdViewMode.Visible = true;
            }
        }
        /// <summary>
        /// true hides the import button; ChangetheStatusByAppPanel sets this button's visibility
        /// again for most panels.
        /// </summary>
        public void DisableImportFilesButton(bool isDisable)
        {
            if (isDisable)
            {
                this.udImportFile.Visible = false;
            }
            else
            {
                this.udImportFile.Visible = true;
            }
        }

        private void udImportFile_MouseEnter(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Shows the import menu under the button. The menu is built once, and its two item texts
        /// are replaced on every click to match the current panel, so the initial English texts
        /// never appear. Any exception is swallowed and no menu shows.
        /// </summary>
        private void udImportFile_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (_ctxMenu == null)
                {
                    _ctxMenu = new ContextMenu();
                    _mnuItemAddFiles = new MenuItem();
                    _mnuItemAddFiles.Text = "Add Files";
                    _mnuItemAddFiles.Click += new EventHandler(_mnuItemAddFiles_Click);
                    _mnuItemAddFolder = new MenuItem();
                    _mnuItemAddFolder.Text = "Add Folder";
                    _mnuItemAddFolder.Click += new EventHandler(_mnuItemAddFolder_Click);

                    _ctxMenu.MenuItems.Add(_mnuItemAddFiles);
                    _ctxMenu.MenuItems.Add(_mnuItemAddFolder);
                }

                // Music sub-panels such as MyMusicAlbum are not MyMusic, so they get the default
                // files and folders texts.
                switch (AppCommon.CurrentAppPanel)
                {
                    case AppPanel.MyPhotos:
                        _ctxMenu.MenuItems[0].Text = LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_PHOTOS") + "...";
                        _ctxMenu.MenuItems[1].Text = LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_ALBUMS") + "...";
                        break;
                    case AppPanel.MyMusic:
                        _ctxMenu.MenuItems[0].Text = LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_TRACKS") + "...";
                        _ctxMenu.MenuItems[1].Text = LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_ALBUMS") + "...";
                        break;
                    case AppPanel.MyVideos:
                        _ctxMenu.MenuItems[0].Text = LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_VIDEOS") + "...";
                        _ctxMenu.MenuItems[1].Text = LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_COLLECTIONS") + "...";
                        break;
                    default:
                        _ctxMenu.MenuItems[0].Text = LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_FILES") + "...";
                        _ctxMenu.MenuItems[1].Text = LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_FOLDERS") + "...";
                        break;
                }

                this.udImportFile.Focus();
                // The point is in this control's coordinates, at the button's left edge just below
                // it: with the designer layout that is (387, 6 + 18) = (387, 24).
                _ctxMenu.Show(this, new Point(this.udImportFile.Left, this.udImportFile.Top + this.udImportFile.Height));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets which toolbar controls are visible for a panel, then resets the search bar's
        /// default for it. The home icon is hidden first and shown again only for Service.
        /// </summary>
        public void ChangetheStatusByAppPanel(AppPanel _appPanel)
        {
            this.uHistory1.IsHiddenHomeIcon = true;
            switch (_appPanel)
            {
                case AppPanel.Feedback:
                case AppPanel.SongInformation:
                case AppPanel.Settings:
                case AppPanel.MyMusicAlbumSongList:
                case AppPanel.Help:
                case AppPanel.Backup:
                    this.UdViewMode.Visible = false;
                    udNewFolder1.Visible = false;
                    udImportFile.Visible = false;
                    searchBar1.Visible = true;
                    break;
                case AppPanel.Service:
                    searchBar1.Visible = true;
                    this.UdViewMode.Visible = false;
                    udNewFolder1.Visible = false;
                    udImportFile.Visible = false;
                    this.uHistory1.IsHiddenHomeIcon = false;
                    break;
                case AppPanel.MyMusicAlbum:
                case AppPanel.MyMusicTrack:
                    this.UdViewMode.Visible = false;
                    udNewFolder1.Visible = true;
                    udImportFile.Visible = false;
                    searchBar1.Visible = true;
                    break;
                // SlideShow hides only the view-mode control; the other buttons and the search bar
                // keep whatever visibility they had.
                case AppPanel.SlideShow:
                    this.UdViewMode.Visible = false;
                    break;
                default:
                    this.UdViewMode.Visible = true;
                    udNewFolder1.Visible = true;
                    udImportFile.Visible = true;
                    searchBar1.Visible = true;
                    break;
            }
            // Runs for every panel, after the visibility switch.
            searchBar1.SetDefault(_appPanel);
        }

        //Impoetfiles and Impoetfolder
        private void _frmTooltips_ImportFiles(object sender, EventArgs args)
        {
            // Maps the current panel to an import-files message; any panel other than the four
            // listed sends nothing.
            switch (AppCommon.CurrentAppPanel)
            {
                case AppPanel.MyFiles:
                    GetAppLevelMessenger().NotifyColleagues("ImportFilesToMyFiles", new object());
                    break;
                case AppPanel.MyPhotos:
                    GetAppLevelMessenger().NotifyColleagues("ImportFilesToMyPhotos", new object());
                    break;
                case AppPanel.MyMusic:
                    GetAppLevelMessenger().NotifyColleagues("ImportFilesToMyMusic", new object());
                    break;
                case AppPanel.MyVideos:
                    GetAppLevelMessenger().NotifyColleagues("ImportFilesToMyVideos", new object());
                    break;
            }
        }

        /// <summary>
        /// Uses the same panel-to-message mapping as _mnuItemAddFolder_Click; the two must be
        /// changed together.
        /// </summary>
        private void _frmTooltips_ImportFolder(object sender, EventArgs args)
        {
            switch (AppCommon.CurrentAppPanel)
            {
                case AppPanel.MyFiles:
                    GetAppLevelMessenger().NotifyColleagues("ImportFolderToMyFiles", new object());
                    break;
                case AppPanel.MyPhotos:
                    GetAppLevelMessenger().NotifyColleagues("ImportFolderToMyPhotos", new object());
                    break;
                case AppPanel.MyMusic:
                    GetAppLevelMessenger().NotifyColleagues("ImportFolderToMyMusic", new object());
                    break;
                case AppPanel.MyVideos:
                    GetAppLevelMessenger().NotifyColleagues("ImportFolderToMyVideos", new object());
                    break;
            }
        }

        /// <summary>
        /// Uses the same mapping as _frmTooltips_ImportFiles, so the menu item and the tooltip form
        /// request the same import.
        /// </summary>
        private void _mnuItemAddFiles_Click(object sender, EventArgs e)
        {
            switch (AppCommon.CurrentAppPanel)
            {
                case AppPanel.MyFiles:
                    GetAppLevelMessenger().NotifyColleagues("ImportFilesToMyFiles", new object());
                    break;
                case AppPanel.MyPhotos:
                    GetAppLevelMessenger().NotifyColleagues("ImportFilesToMyPhotos", new object());
                    break;
                case AppPanel.MyMusic:
                    GetAppLevelMessenger().NotifyColleagues("ImportFilesToMyMusic", new object());
                    break;
                case AppPanel.MyVideos:
                    GetAppLevelMessenger().NotifyColleagues("ImportFilesToMyVideos", new object());
                    break;
            }
        }

        /// <summary>
        /// The folder counterpart of the handler above; it also needs Init to have supplied a
        /// messenger.
        /// </summary>
        private void _mnuItemAddFolder_Click(object sender, EventArgs e)
        {
            switch (AppCommon.CurrentAppPanel)
            {
                case AppPanel.MyFiles:
                    GetAppLevelMessenger().NotifyColleagues("ImportFolderToMyFiles", new object());
                    break;
                case AppPanel.MyPhotos:
                    GetAppLevelMessenger().NotifyColleagues("ImportFolderToMyPhotos", new object());
                    break;
                case AppPanel.MyMusic:
                    GetAppLevelMessenger().NotifyColleagues("ImportFolderToMyMusic", new object());
                    break;
                case AppPanel.MyVideos:
                    GetAppLevelMessenger().NotifyColleagues("ImportFolderToMyVideos", new object());
                    break;
            }
        }
    }
}
