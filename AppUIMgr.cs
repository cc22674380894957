/*
 * Holds every main application panel as a shared static instance and switches which one fills the
 * main form's table. Startup runs in order: SetMainForm stores the form, CreateApplicationPanels
 * builds the panels, and Init wires the panels, bars and buttons to the app-level messenger. Both
 * startup steps push splash progress from 62 up to 95. ShowPanel swaps panels: it removes the
 * current one, initializes and adds the new one, deactivates the old one, activates the new one,
 * and updates the player, the notch style and the current-panel state. GetAppPanel maps each
 * AppPanel value to its panel, and a timer defers the one-time games instruction popup.
 */
using System;
using System.Collections.Generic;

namespace urDrive
{
    using urDrive.Components;
    using urDrive.Utility;
    using System.Windows.Forms;
    using urDrive.WindowsFormsControlLibrary;
    using urDrive.HistoryManager;

    public class AppUIMgr
    {
        /// <summary>
        /// The single shared instance is built when the class is first used. Its private
        /// constructor only prepares the games-instruction timer; the panels are static and are
        /// built separately by CreateApplicationPanels.
        /// </summary>
        public static AppUIMgr _instance = new AppUIMgr();
        public static AppUIMgr GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// Every panel, bar, button and searcher set up in this class is handed this same messenger
        /// object.
        /// </summary>
        protected static Messenger GetAppLevelMessenger()
        {
            return AppCommon.mAppLevelMessenger;
        }

        /// <summary>
        /// Stays null until SetMainForm runs. setMainFormSplash reads this field directly, so it
        /// must be set before CreateApplicationPanels or Init is called.
        /// </summary>
        private static FormMain _frmMain = null;
        private static FormMain GetMainForm()
        {
            return _frmMain;
        }
        public static void SetMainForm(FormMain frm)
        {
            _frmMain = frm;
        }

        /// <summary>
        /// Black at alpha 128 out of 255, so whatever it is drawn over shows through at about half
        /// strength.
        /// </summary>
        protected System.Drawing.Brush _semiSmokedLayerBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, 0, 0, 0));

        /// <summary>
        /// Fires once, 100 ms after ShowPanel enables it for the games panel; the Tick handler
        /// turns it off again straight away.
        /// </summary>
        protected System.Windows.Forms.Timer _tmrShowGamesPanelInstruction;

        private static UPanelWelcome _panelWelcome;
        private static UPanelHomePage _panelHomePage;
        private static UPanelMyFiles _panelMyFiles;
        private static UPanelPhotos _panelPhotos;
        private static UPanelMusic _panelMusic;
        private static UPanelVideos _panelVideos;
        private static UPanelNews _panelNews;
        private static UPanelHelp _panelHelp;
        private static _UPanelSettings _panelSettings;

        private static UPanelGames _panelGames;


        private static UAppStore _uAppStore;

        private static UPanelMyAccount _panelMyAccount;

        private static UPanelAnti_Virus _panelAnti_Virus;


        private static UPanelEULA _panelEULA;

        private static UPanelFoozkids _panelFoozkids;

        private static UPanelNorton _panelNorton;

        /// <summary>
        /// Starts as NONE, so the first ShowPanel has no panel to remove or deactivate. The album
        /// and playlist music views are stored here as apd_Music.
        /// </summary>
        private static AppPanel _currentPanel = AppPanel.NONE;

        public urDrive.Business.UrDriveUrFoozClient urDriveWebClient;

        #region Panels
        public UPanelWelcome GetPanelWelcome()
        {
            return _panelWelcome;
        }

        public UPanelHomePage GetPanelDesktop()
        {
            return _panelHomePage;
        }
        public UPanelMyFiles GetPanelMyFiles()
        {
            return _panelMyFiles;
        }
        public UPanelPhotos GetPanelPhotos()
        {
            return _panelPhotos;
        }
        public UPanelMusic GetPanelMusic()
        {
            return _panelMusic;
        }
        public UPanelVideos GetPanelVideos()
        {
            return _panelVideos;
        }

        public UPanelNews GetPanelNews()
        {
            return _panelNews;
        }

        public UPanelHelp GetPanelHelp()
        {
            return _panelHelp;
        }

        public _UPanelSettings GetPanelSettings()
        {
            return _panelSettings;
        }

        /// <summary>
        /// Reports apd_Music while an album or playlist music view is shown, because ShowPanel
        /// stores those views that way.
        /// </summary>
        public AppPanel CurrentPanel()
        {
            return _currentPanel;
        }

        public UAppStore GetAppStore()
        {
            return _uAppStore;
        }

        public UPanelGames GetPanelGames()
        {
            return _panelGames;
        }

        public UPanelMyAccount GetPanelMyAccount()
        {
            return _panelMyAccount;
        }

        public UPanelAnti_Virus GetPanelAnti_Virus()
        {
            return _panelAnti_Virus;
        }

        public UPanelEULA GetPanelEULA()
        {
            return _panelEULA;
        }

        public UPanelFoozkids GetPanelFoozkids()
        {
            return _panelFoozkids;
        }
        public UPanelNorton GetPanelNorton()
        {
            return _panelNorton;
        }

        #endregion

        #region Searcher Builder Methods

        /// <summary>
        /// Asks the factory for a searcher of the given type. It initializes the searcher with the
        /// app-level messenger only when IsInit is false, so a searcher that is already set up is
        /// not initialized twice. The factory must return a non-null object, because IsInit is read
        /// straight away.
        /// </summary>
        public CSearchBase GetSearchObject(SearchType searchType)
        {
            CSearchBase searchObj = null;

            CSearchCreater cSearch = new CSearchCreater();
            searchObj = cSearch.CreateSearcher(searchType);

            if (!searchObj.IsInit)
            {
                searchObj.Init(GetAppLevelMessenger());
            }

            return searchObj;
        }

        /// <summary>
        /// Like the four accessors below it, this returns null until SetMainForm has stored a form,
        /// so callers must check the result.
        /// </summary>
        public WindowsFormsControlLibrary.USubTitleBar GetSubTitleBar()
        {

            if (GetMainForm() != null)
            {
                return GetMainForm().GetSubTitleBar();
            }
            else
            {
                return null;
            }

        }
        protected UdMainTitleBar GetMainTitleBar()
        {
            if (GetMainForm() != null)
            {
                return GetMainForm().GetMainTitleBar();
            }
            else
            {
                return null;
            }
        }

        protected UdNavigationBar GetNavigationBar()
        {
            if (GetMainForm() != null)
            {
                return GetMainForm().GetNavigationBar();
            }
            else
            {
                return null;
            }
        }
        protected WindowsFormsControlLibrary.UMp3Player GetUMp3Player()
        {
            if (GetMainForm() != null)
            {
                return GetMainForm().GetUMp3Player();
            }
            else
            {
                return null;
            }
        }
        protected WindowsFormsControlLibrary.UNavigationButtonBase GetNavigationButtonHome()
        {
            if (GetMainForm() != null)
            {
                return GetMainForm().GetNavigationButtonHome();
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region Init Method
        /// <summary>
        /// Private, so _instance is the only object of this class. It creates the games-instruction
        /// timer disabled, with a 100 ms interval, and swallows any failure while doing so.
        /// </summary>
        private AppUIMgr()
        {
            try
            {
                this._tmrShowGamesPanelInstruction = new Timer();
                this._tmrShowGamesPanelInstruction.Interval = 100;
                this._tmrShowGamesPanelInstruction.Enabled = false;

                this._tmrShowGamesPanelInstruction.Tick += new EventHandler(_tmrShowGamesPanelInstruction_Tick);

            }
            catch
            {

            }
        }
        /// <summary>
        /// Create UI Panels
        /// </summary>
        public static void CreateApplicationPanels()
        {
            // Each panel is built in turn while the splash bar steps by two, from 62 to 84.
            // SetMainForm must already have run, because every progress update goes through the
            // form's splash.
            _panelWelcome = new UPanelWelcome();
            setMainFormSplash(62);
            _panelHomePage = new UPanelHomePage();
            setMainFormSplash(64);
            _panelMyFiles = new UPanelMyFiles();
            setMainFormSplash(66);
            _panelPhotos = new UPanelPhotos();
            setMainFormSplash(68);
            _panelMusic = new UPanelMusic();
            setMainFormSplash(70);
            _panelVideos = new UPanelVideos();
            setMainFormSplash(72);
            _panelNews = new UPanelNews();
            setMainFormSplash(74);
            _panelHelp = new UPanelHelp();
            setMainFormSplash(76);
            _panelSettings = new _UPanelSettings();
            setMainFormSplash(78);
            _panelGames = new UPanelGames();

            _uAppStore = new UAppStore();
            setMainFormSplash(80);

            _panelMyAccount = new UPanelMyAccount();
            _panelAnti_Virus = new UPanelAnti_Virus();

            setMainFormSplash(82);

            _panelEULA = new UPanelEULA();
            _panelFoozkids = new UPanelFoozkids();

            _panelNorton = new UPanelNorton();
            setMainFormSplash(84);
        }
        /// <summary>
        /// Load application panels' settings, Such as Sort type, Show type,etc.
        /// </summary>
        public static void LoadApplicationPanelsSettings()
        {
            try
            {
                // Only the four media panels load settings here. They share one try block, so an
                // exception in one panel skips the panels after it without any notice.
                _panelMyFiles.LoadPanelSettings();
                _panelPhotos.LoadPanelSettings();
                _panelMusic.LoadPanelSettings();
                _panelVideos.LoadPanelSettings();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Save application panels' settings, Such as Sort type, Show type,etc.
        /// </summary>
        public static void SaveApplicationPanelsSettings()
        {
            try
            {
                // Saves the same four panels as the load method. Here too, an exception in one
                // panel stops the remaining saves silently.
                _panelMyFiles.SavePanelSettings();
                _panelPhotos.SavePanelSettings();
                _panelMusic.SavePanelSettings();
                _panelVideos.SavePanelSettings();
            }
            catch
            {
            }
        }
        private void InitMainBackground()
        {
            // The image path is the background folder path followed by the configured file name.
            // Nothing happens when that file is missing or when no main form has been set.
            if (System.IO.File.Exists(Constants.strBackgroundImageFolderPath + AppCommon.DataPool.AppConfigData.BackgroundImage) &&
                GetMainForm() != null)
            {
                System.IO.FileStream fs = null;

                try
                {

                    fs = new System.IO.FileStream(
                        Constants.strBackgroundImageFolderPath + AppCommon.DataPool.AppConfigData.BackgroundImage,
                        System.IO.FileMode.Open,
                        System.IO.FileAccess.Read);

                    // Image.FromStream needs its stream to stay open for the life of the image.
                    // Copying the image into a new Bitmap removes that need, so the stream can be
                    // closed right after.
                    GetMainForm().BackgroundImage = new System.Drawing.Bitmap(System.Drawing.Image.FromStream(fs, true, false));

                    // The configured text must match an ImageLayout name exactly; for example
                    // "Stretch" gives ImageLayout.Stretch. If parsing throws, the new image stays
                    // on the form with its previous layout.
                    GetMainForm().BackgroundImageLayout =
                        (ImageLayout)Enum.Parse(typeof(ImageLayout),
                        AppCommon.DataPool.AppConfigData.BackgroundLayout);


                    fs.Close();
                }
                catch
                {
                }
                finally
                {
                    // Runs after both success and failure, so the file handle is released either
                    // way.
                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                }

            }
        }


        /// <summary>
        /// Control.Invoke runs SetProgress on the thread that owns the splash window and waits for
        /// it to finish. The progress value is therefore applied before the caller continues.
        /// </summary>
        private static void setMainFormSplash(int number)
        {
            _frmMain.MainForm_Splash.Invoke(new WinSplash.DelegateShowProgress(_frmMain.MainForm_Splash.SetProgress), number);
        }

        /// <summary>
        /// Needs SetMainForm and CreateApplicationPanels first, because the welcome panel and
        /// several main-form calls are used directly. Splash progress continues here from 86 to 95.
        /// </summary>
        public void Init()
        {

            GetPanelWelcome().Init(GetAppLevelMessenger());
            setMainFormSplash(86);
            InitMainBackground();
            setMainFormSplash(89);
            if (GetMainForm() != null)
            {

                GetMainForm().Init(GetAppLevelMessenger());

            }
            if (GetPanelDesktop() != null)
            {
                GetPanelDesktop().ADSBanner.Init(GetAppLevelMessenger());
            }
            if (GetSubTitleBar() != null)
            {
                GetSubTitleBar().Init(GetAppLevelMessenger());
            }

            // The navigation buttons share static setup, so the messenger and the navigation bar
            // are passed once here, before each button's own Init below.
            UNavigationButtonBase.Init(GetAppLevelMessenger());
            UNavigationButtonBase.Init(GetNavigationBar());

            if (GetNavigationButtonHome() != null)
            {
                GetNavigationButtonHome().Init();
            }
            if (GetMainForm().GetNavigationButtonMyFiles() != null)
            {
                GetMainForm().GetNavigationButtonMyFiles().Init();
            }
            if (GetPanelSettings() != null)
            {
                GetPanelSettings().Init(GetAppLevelMessenger());
            }
            if (GetMainForm().GetNavigationButtonMyMusic() != null)
            {
                GetMainForm().GetNavigationButtonMyMusic().Init();
            }
            if (GetMainForm().GetNavigationButtonMyPictures() != null)
            {
                GetMainForm().GetNavigationButtonMyPictures().Init();
            }

            if (GetMainForm().GetNavigationButtonMyVideos() != null)
            {
                GetMainForm().GetNavigationButtonMyVideos().Init();
            }
            setMainFormSplash(90);
            if (GetMainForm().GetNavigationButtonSettings() != null)
            {
                GetMainForm().GetNavigationButtonSettings().Init();
            }

            if (GetMainForm().GetNavigationButtonHelp() != null)
            {
                GetMainForm().GetNavigationButtonHelp().Init();
            }
            if (GetMainForm().GetNavigationButtonNews() != null)
            {
                GetMainForm().GetNavigationButtonNews().Init();
            }
            setMainFormSplash(92);
            if (GetMainForm().GetUMp3Player() != null)
            {
                GetMainForm().GetUMp3Player().Init(GetAppLevelMessenger());
            }

            if (GetAppStore() != null)
            {
                GetAppStore().Init(GetAppLevelMessenger());
            }
            setMainFormSplash(94);
            if (GetPanelEULA() != null)
            {
                GetPanelEULA().Init(GetAppLevelMessenger());
            }

            setMainFormSplash(95);


        }
        #endregion

        /// <summary>
        /// Returns null for any value without a case, NONE included. The three music values share
        /// one panel and differ only in InitAppPanel, which keeps the last music view requested.
        /// Any lookup with a music value rewrites that field, even a lookup made only to remove or
        /// deactivate the panel.
        /// </summary>
        public UAppPanelBase GetAppPanel(AppPanel appPanel)
        {
            switch (appPanel)
            {
                case AppPanel.apd_Welcome:
                    {
                        return this.GetPanelWelcome();
                    }
                case AppPanel.apd_HomePage:
                    {
                        return this.GetPanelDesktop();
                    }
                case AppPanel.apd_MyFiles:
                    {
                        return this.GetPanelMyFiles();
                    }
                case AppPanel.apd_Photo:
                    {
                        return this.GetPanelPhotos();
                    }
                case AppPanel.apd_MusicAlbum:
                    {

                        GetPanelMusic().InitAppPanel = AppPanel.apd_MusicAlbum;
                        return this.GetPanelMusic();
                    }
                case AppPanel.apd_Music:
                    {
                        GetPanelMusic().InitAppPanel = AppPanel.apd_Music;
                        return this.GetPanelMusic();
                    }
                case AppPanel.apd_MusicAlbumPlaylist:
                    {
                        GetPanelMusic().InitAppPanel = AppPanel.apd_MusicAlbumPlaylist;
                        return this.GetPanelMusic();
                    }
                case AppPanel.apd_Video:
                    {
                        return this.GetPanelVideos();
                    }
                case AppPanel.apd_News:
                    {
                        return this.GetPanelNews();
                    }
                case AppPanel.apd_Help:
                    {
                        return this.GetPanelHelp();
                    }
                case AppPanel.apd_Setting:
                    {
                        return this.GetPanelSettings();
                    }
                case AppPanel.apd_Games:
                    {
                        return GetPanelGames();
                    }
                case AppPanel.apd_MyAccount:
                    {
                        return GetPanelMyAccount();
                    }
                case AppPanel.apd_Anti_Virus:
                    {
                        return GetPanelAnti_Virus();
                    }
                case AppPanel.apd_EULA:
                    {
                        return GetPanelEULA();
                    }

                case AppPanel.apd_Foozkids:
                    {
                        return GetPanelFoozkids();
                    }

                case AppPanel.apd_Norton:
                    {
                        return GetPanelNorton();
                    }

            }

            return null;
        }

        public void ShowPanel(AppPanel newPanel)
        {

            // The module-change message and the system-folder creation run on every call, even
            // when the requested panel is already shown and the method returns just after.
            GetAppLevelMessenger().NotifyColleagues("URDRIVE_CHANGEMODULE", newPanel);

            AppCommon.CreateSystemFolderByAppPanel(newPanel);
            // Showing apd_MusicAlbum stores apd_Music as the current panel. A later
            // ShowPanel(apd_Music) therefore stops here, while ShowPanel(apd_MusicAlbum) from
            // apd_Music goes on and re-adds the same music panel.
            if (newPanel == _currentPanel)
            {
                return;
            }

            // GetSubTitleBar returns null without a main form, so this call depends on SetMainForm
            // having run.
            this.GetSubTitleBar().ChangetheStatusByAppPanel(newPanel);

            try
            {
                // Suspends drawing of the main table while panels are swapped. The finally block
                // releases it with IntPtr.Zero, also on the early return just below.
                Win32API.LockWindowUpdate(GetMainForm().GetMainTable().Handle);

                if (this.GetAppPanel(newPanel) == null)
                {
                    // A value with no panel shows a notice and leaves the current panel in place,
                    // because nothing has been removed from the table yet.
                    DialogResultHelper.SysInformation("Coming soon...");
                    return;
                }

                GetMainForm().GetMainTable().Focus();

                // The old panel is taken out of the table before the new one is added, so after
                // the swap the table holds the new panel in place of the old.
                GetMainForm().GetMainTable().Controls.Remove(this.GetAppPanel(_currentPanel));


                // The home page fills the table edge to edge; every other panel gets 5 pixels of
                // left padding.
                if (newPanel == AppPanel.apd_HomePage)
                {
                    GetMainForm().GetMainTable().Padding = new System.Windows.Forms.Padding(0);
                }
                else
                {
                    GetMainForm().GetMainTable().Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
                }

                UAppPanelBase tempAppPanel = this.GetAppPanel(newPanel);
                if (tempAppPanel != null)
                {
                    // Only the home page is recorded in the history manager here.
                    if (newPanel == AppPanel.apd_HomePage)
                    {
                        HistoryManager.HistoryManager.Instance.Add(newPanel);
                    }



                    // Init runs each time a panel is shown, not only the first time, so a panel's
                    // Init is called again on every visit with the same messenger.
                    tempAppPanel.Init(GetAppLevelMessenger());
                }




                if (this.GetAppPanel(newPanel) != null)
                {
                    GetMainForm().GetMainTable().Focus();
                    GetMainForm().GetMainTable().Controls.Add(this.GetAppPanel(newPanel));
                    this.GetAppPanel(newPanel).AdjustLayout();
                    GetMainForm().GetMainTable().Invalidate();
                }

            }
            catch
            {
            }
            finally
            {
                Win32API.LockWindowUpdate(IntPtr.Zero);
            }

            try
            {
                // The previous panel is deactivated only after the new one is already in the
                // table. When the current panel is NONE, as on the first call, there is nothing to
                // deactivate.
                if (_currentPanel != AppPanel.NONE)
                {
                    UAppPanelBase tempAppPanel = this.GetAppPanel(_currentPanel);

                    if (tempAppPanel != null)
                    {
                        tempAppPanel.Deactivate();
                    }

                }

            }
            catch
            {

            }


            // The player stays visible whenever it is playing. Otherwise only the plain apd_Music
            // view shows it, so apd_MusicAlbum and apd_MusicAlbumPlaylist hide an idle player.
            if (this.GetUMp3Player() != null)
            {
                if (this.GetUMp3Player().blnPlaying == true)
                {
                    this.GetUMp3Player().Visible = true;
                }
                else
                {
                    if (newPanel == AppPanel.apd_Music)
                    {
                        if (this.GetUMp3Player() != null)
                        {
                            this.GetUMp3Player().Visible = true;
                        }
                    }
                    else
                    {
                        if (this.GetUMp3Player() != null)
                        {
                            this.GetUMp3Player().Visible = false;
                        }
                    }
                }

            }
            // Album and playlist views are stored as apd_Music, and the early-return check at the
            // start of this method compares against that stored value.
            if (newPanel == AppPanel.apd_MusicAlbum || newPanel == AppPanel.apd_MusicAlbumPlaylist)
            {
                _currentPanel = AppPanel.apd_Music;
            }
            else
            {
                _currentPanel = newPanel;
            }

            try
            {
                // Activate runs last, after the current-panel state and the player visibility have
                // been updated; any exception it throws is swallowed.
                UAppPanelBase appPanel = this.GetAppPanel(newPanel);

                if (appPanel != null)
                {
                    appPanel.Activate();
                }

            }
            catch
            {

            }

            // Settings, help and news send a dark solid brush (RGB 32, 53, 55) to the notch, and
            // the home page sends a transparent one. Every other panel sends nothing, so the notch
            // keeps the last style it was given.
            if (newPanel == AppPanel.apd_Setting
                || newPanel == AppPanel.apd_Help
                || newPanel == AppPanel.apd_News)
            {
                System.Drawing.Brush brush = new System.Drawing.SolidBrush(
                    System.Drawing.Color.FromArgb(32, 53, 55)
                );

                AppCommon.mAppLevelMessenger.NotifyColleagues(
                    "URDRIVE_NOTIFYNOTCH_CHANGESTYLE",
                    new object[] { brush,true});

            }
            else if (newPanel == AppPanel.apd_HomePage)
            {
                AppCommon.mAppLevelMessenger.NotifyColleagues(
                    "URDRIVE_NOTIFYNOTCH_CHANGESTYLE", 
                    new object[] { new System.Drawing.SolidBrush(System.Drawing.Color.Transparent), true });
            }

            try
            {
                // The flag is a string compared with "True" exactly, so "true" or "TRUE" does not
                // show the instruction. The timer holds the popup back until ShowPanel has
                // returned and the message loop runs the tick.
                if (newPanel == AppPanel.apd_Games && AppCommon.DataPool.AppConfigData.ShowGamesPanelInstruction.Equals("True"))
                {
                    this._tmrShowGamesPanelInstruction.Enabled = true;
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Turns the timer off first, so it fires only once. It then dims the games panel behind a
        /// modal popup with localized text, removes the dimming, and stores "False" so the
        /// instruction does not appear on later visits. If anything throws before that last step,
        /// the flag stays "True".
        /// </summary>
        private void _tmrShowGamesPanelInstruction_Tick(object sender, EventArgs e)
        {
            try
            {
                this._tmrShowGamesPanelInstruction.Enabled = false;

                string title = LocalizationWrapper.GetLocalizationText("GAMES_PANEL_SIGN_BOARD_TITLE");
                string message = LocalizationWrapper.GetLocalizationText("GAMES_PANEL_SIGN_BOARD_MESSAGE");

                GetPanelGames().SetDrawOvercastLayer(true);

                frmGamesPanelInfoPopup popupForm = new frmGamesPanelInfoPopup();

                popupForm.SetTitle(title);
                popupForm.SetMessage(message);

                popupForm.ShowDialog(GetMainForm());

                GetPanelGames().SetDrawOvercastLayer(false);

                AppCommon.DataPool.AppConfigData.ShowGamesPanelInstruction = "False";

            }
            catch
            {

            }
        }


    }
}
