/*
 * Runs the main window as a colleague of the application-level messenger. It hands its bars,
 * navigation buttons and main table to AppUIMgr, which builds and shows the panels. It turns
 * clicks from buttons, tiles and bars, and routed messages, into panel changes, dialogs or
 * external programs. The constructor's steps must stay in order: the background work, then
 * InitializeComponent, then AppUIMgr's set-up, whose Init calls back into Init here to wire the
 * handlers. Every panel change goes through ShowPanel, which records the current panel and locks
 * or frees the bars for the first-run steps.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using urDrive.Business;
using urDrive.Components;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive
{
    /// <summary>
    /// The main window: the title bar, the subtitle bar, the navigation bar with its buttons and
    /// the main table that AppUIMgr shows the panels in. It routes the clicks of the bars and the
    /// home page and the messages that no panel handles.
    /// </summary>
    public partial class FormMain : Form, IColleague
    {
        /// <summary>
        /// Set when the user ejects the drive; the program's exit then runs the eject tool.
        /// </summary>
        public static bool usbEject = false;

        /// <summary>
        /// Kept so that OnShown can push the splash to 100 once the first panel is on screen.
        /// </summary>
        private WinSplash _splash;
        /// <summary>
        /// Null until Init runs. The login and sign-up dialogs get it so they can post their
        /// results back to this form.
        /// </summary>
        private Messenger mAppLevelMessenger;

        /// <summary>
        /// Fills the shared lists and tables the panels read, then builds the window and the
        /// panels while the splash counts on (to 95) and reads the panels' settings.
        /// </summary>
        public FormMain(WinSplash splash)
        {
            _splash = splash;
            // Must run before the panels are created below, since they read what it fills.
            new UrDriveBackgroundworker().DoWork();
            InitializeComponent();
            // The bars exist only after InitializeComponent, and Init below subscribes to them
            // when AppUIMgr's Init calls back, so these calls cannot move above it.
            AppUIMgr.SetMainForm(this);
            AppUIMgr.CreateApplicationPanels();
            AppUIMgr.GetInstance().Init();
            AppUIMgr.LoadApplicationPanelsSettings();
        }

        /// <summary>
        /// OnShown calls SetProgress through Invoke, so the splash's own thread runs it.
        /// </summary>
        public WinSplash MainForm_Splash
        {
            get { return _splash; }
        }

        #region Bars and table
        public USubTitleBar GetSubTitleBar()
        {
            return uSubTitleBar1;
        }

        public UdMainTitleBar GetMainTitleBar()
        {
            return udMainTitleBar1;
        }

        public UdNavigationBar GetNavigationBar()
        {
            return udNavigationBar1;
        }

        public UMp3Player GetUMp3Player()
        {
            // The player lives inside the main title bar. It is exposed here so callers need not
            // know that.
            return udMainTitleBar1.mp3Player1;
        }

        public UNavigationButtonBase GetNavigationButtonHome()
        {
            return uNavigationButtonHome1;
        }

        public UNavigationButtonBase GetNavigationButtonMyFiles()
        {
            return uNavigationButtonMyFiles1;
        }

        public UNavigationButtonBase GetNavigationButtonMyMusic()
        {
            return uNavigationButtonMyMusic1;
        }

        public UNavigationButtonBase GetNavigationButtonMyPictures()
        {
            return uNavigationButtonMyPictures1;
        }

        public UNavigationButtonBase GetNavigationButtonMyVideos()
        {
            return uNavigationButtonMyVideos1;
        }

        public UNavigationButtonBase GetNavigationButtonSettings()
        {
            return uNavigationButtonSettings1;
        }

        public UNavigationButtonBase GetNavigationButtonHelp()
        {
            return uNavigationButtonHelp1;
        }

        public UNavigationButtonBase GetNavigationButtonNews()
        {
            return uNavigationButtonNews1;
        }

        /// <summary>
        /// A new array on every call, ordered left to right as the designer places the buttons (x
        /// 295 to 735). Init subscribes to each entry and LockBarsOnFirstRun enables or disables
        /// each one, so a new button must be added here to get both.
        /// </summary>
        private UNavigationButtonBase[] NavigationButtons()
        {
            return new UNavigationButtonBase[] { uNavigationButtonNews1, uNavigationButtonHome1, uNavigationButtonMyFiles1,
                uNavigationButtonMyMusic1, uNavigationButtonMyPictures1, uNavigationButtonMyVideos1, uNavigationButtonSettings1, uNavigationButtonHelp1 };
        }

        /// <summary>
        /// The fill-docked panel between the subtitle bar and the navigation bar (800 x 484 at y
        /// 76) that panels are shown in.
        /// </summary>
        public UdMainPanelEx GetMainTable()
        {
            return udMainPanelEx1;
        }
        #endregion

        /// <summary>
        /// Called by AppUIMgr.Init: listens to the messages it routes and to the clicks of the
        /// bars, the navigation buttons, the head and the home page's tiles.
        /// </summary>
        public void Init(Messenger appLevelMessenger)
        {
            mAppLevelMessenger = appLevelMessenger;
            // Only the names listed here reach HandleMessage. A new case there needs its name
            // added here too.
            mAppLevelMessenger.Register(this, new string[] {
                CrossModuleMessages.URDRIVE_WELCOME_GETSTARTED,
                CrossModuleMessages.URDRIVE_EULA_NEXTCLICKED,
                CrossModuleMessages.URDRIVE_EULA_BACKCLICKED,
                CrossModuleMessages.URDRIVE_EULA_NORTONCLICK,
                CrossModuleMessages.URDRIVE_EULA_NORTON_BACKCLICKED,
                CrossModuleMessages.URDRIVE_FEEDBACK,
                CrossModuleMessages.URDRIVE_SIGNUP_FORM,
                CrossModuleMessages.URDRIVE_SIGNUP,
                CrossModuleMessages.URDRIVE_SIGNOUT,
                CrossModuleMessages.URDRIVE_NOTIFYNOTCH_CHANGESTYLE,
                CrossModuleMessages.SHOW_APPLICATION_PANEL,
                CrossModuleMessages.URDRIVE_FAVORIATES_NAVIGATINGTOMYFILES,
                CrossModuleMessages.URDRIVE_ANTIVIRUS_NORTON,
                CrossModuleMessages.URDRIVE_APPSETTING_AUTOUPDATE });
            // The title bar listens to the same messenger as this form.
            udMainTitleBar1.Init(appLevelMessenger);

            foreach (UNavigationButtonBase button in NavigationButtons())
            {
                button.UNavigationItemMouseClicked += new NavigationItemEventHandler(navigationButton_Clicked);
            }
            // The desktop panel must already exist, which the constructor's
            // CreateApplicationPanels ensures. Its tiles go through OpenApplication, not
            // ShowPanel, so AppPanel_* values get mapped.
            AppUIMgr.GetInstance().GetPanelDesktop().UNavigationItemMouseClicked += new NavigationItemEventHandler(homePageTile_Clicked);

            uSubTitleBar1.SearchClick += new USubTitleBar.SearchDelegate(uSubTitleBar1_SearchClick);
            uSubTitleBar1.ForwardClick += new EventHandler(uSubTitleBar1_ForwardClick);
            uSubTitleBar1.NextClick += new EventHandler(uSubTitleBar1_NextClick);
            uSubTitleBar1.HomePageClick += new EventHandler(uSubTitleBar1_HomePageClick);
            udNavigationBar1.UsbEject += new EventHandler(udNavigationBar1_UsbEject);
            udMainTitleBar1.HeadIconClicked += new EventHandler(udMainTitleBar1_HeadIconClicked);
        }

        /// <summary>
        /// The first panel: the welcome on the first run, else the home page. The splash goes.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // With InitialUrDrive empty or "False" the welcome opens and the bars lock; with
            // "True" the home page opens with everything enabled.
            ShowPanel(IsFirstRun() ? AppPanel.apd_Welcome : AppPanel.apd_HomePage);
            // Invoke waits until the splash's thread has applied 100.
            MainForm_Splash.Invoke(new WinSplash.DelegateShowProgress(MainForm_Splash.SetProgress), 100);
            // Brings the main window to the front after the splash.
            Activate();
            // The start-up check passes false. The URDRIVE_APPSETTING_AUTOUPDATE message passes
            // its own flag instead.
            if (IsUpdateDue()) CheckForUpdate(false);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Panel settings are saved on every close, including after an eject or an uninstall
            // choice, before the after-close background work runs.
            AppUIMgr.SaveApplicationPanelsSettings();
            new UrDriveBackgroundworker().DoWorkAfterClosingApp();
            base.OnFormClosed(e);
        }

        private static bool IsFirstRun()
        {
            // Only null, "" or exactly "False" count as a first run. The comparison is ordinal, so
            // "false" does not match. HandleMessage writes "True" when the apd_Norton choice is
            // made.
            string initial = AppCommon.DataPool.AppConfigData.InitialUrDrive;
            return string.IsNullOrEmpty(initial) || "False".Equals(initial);
        }

        /// <summary>
        /// The licence, in the first .rtf of its language's folder.
        /// </summary>
        private void ShowEULA()
        {
            // The language code is appended directly to the path constant with no separator added.
            // For example, code "en" gives the constant followed by "en".
            string folder = Constants.strEULAFullpath + AppCommon.DataPool.AppConfigData.LanguageCode;
            if (Directory.Exists(folder))
            {
                // Only the first .rtf that GetFiles returns is used. With no folder or no file the
                // panel keeps whatever document it had, and it is still shown.
                foreach (string file in Directory.GetFiles(folder, "*.rtf"))
                {
                    AppUIMgr.GetInstance().GetPanelEULA().SetEULADocumentation(file);
                    break;
                }
            }
            ShowPanel(AppPanel.apd_EULA);
        }

        private void ShowPanel(AppPanel panel)
        {
            // Set before the panel is shown. The feedback dialog reads it to know which panel it
            // was opened from.
            AppCommon.CurrentAppPanel = panel;
            LockBarsOnFirstRun(panel);
            AppUIMgr.GetInstance().ShowPanel(panel);
        }

        /// <summary>
        /// On the first run the welcome, the licence and the Norton offer lock the bars and hide
        /// the head: nothing opens before the licence is accepted and the Norton choice made.
        /// </summary>
        private void LockBarsOnFirstRun(AppPanel panel)
        {
            // The lock depends on the config, not on the step. Once "True" is saved, reaching
            // apd_Norton later through the antivirus message leaves the bars enabled.
            bool locked = IsFirstRun() && (panel == AppPanel.apd_Welcome || panel == AppPanel.apd_EULA || panel == AppPanel.apd_Norton);
            udMainTitleBar1.uHead1.Visible = !locked;
            uSubTitleBar1.Enabled = !locked;
            udNavigationBar1.Enabled = !locked;
            foreach (UNavigationButtonBase button in NavigationButtons())
            {
                button.Enabled = !locked;
            }
        }

        #region Clicks
        private void navigationButton_Clicked(object sender, NavigationEventArgs e)
        {
            // Navigation buttons go straight to ShowPanel, so their items must already be panel
            // values rather than AppPanel_* tile values.
            ShowPanel(e.NavigationItem);
        }

        /// <summary>
        /// A tile opens its panel; Browse and the social sites open the browser and Back up its
        /// program, both on the drive.
        /// </summary>
        private void homePageTile_Clicked(object sender, NavigationEventArgs e)
        {
            OpenApplication(e.NavigationItem);
        }

        private void OpenApplication(AppPanel application)
        {
            // AppPanel_* tile values map to apd_* panels or to external programs. Any other value
            // is shown as a panel as it is.
            switch (application)
            {
                case AppPanel.AppPanel_AntiVirus:
                    ShowPanel(AppPanel.apd_Anti_Virus);
                    break;
                case AppPanel.AppPanel_ForKids:
                    ShowPanel(AppPanel.apd_Foozkids);
                    break;
                case AppPanel.AppPanel_Games:
                    ShowPanel(AppPanel.apd_Games);
                    break;
                case AppPanel.AppPanel_Store:
                    ShowPanel(AppPanel.apd_MusicAlbum);
                    break;
                case AppPanel.AppPanel_MusicStore:
                    ShowPanel(AppPanel.apd_MusicAlbumPlaylist);
                    break;
                case AppPanel.AppPanel_Browse:
                    // Browse starts the browser with no argument. The social-site tiles below
                    // start the same program with the site's constant as the argument.
                    StartProgram(Constants.strurDriveSentryBayFullPath, string.Empty);
                    break;
                case AppPanel.AppPanel_BackUp:
                    StartProgram(Constants.strurDriveDmailerBackupFullPath, string.Empty);
                    break;
                case AppPanel.AppPanel_Facebook:
                    StartProgram(Constants.strurDriveSentryBayFullPath, Constants.strFacebook);
                    break;
                case AppPanel.AppPanel_Youtube:
                    StartProgram(Constants.strurDriveSentryBayFullPath, Constants.strYoutube);
                    break;
                case AppPanel.AppPanel_Twitter:
                    StartProgram(Constants.strurDriveSentryBayFullPath, Constants.strTwitter);
                    break;
                default:
                    ShowPanel(application);
                    break;
            }
        }

        private static void StartProgram(string path, string arguments)
        {
            try
            {
                // Any exception from starting the process, such as a missing file, is caught and
                // shown as a "Coming soon..." notice.
                Process.Start(path, arguments);
            }
            catch
            {
                DialogResultHelper.SysInformation("Coming soon...");
            }
        }

        private void uSubTitleBar1_SearchClick(SearchEventArgs e)
        {
            // The search object is picked by the search type and also receives that type along
            // with the text.
            AppUIMgr.GetInstance().GetSearchObject(e.SearchTypeArgs).DoSearch(e.Text, e.SearchTypeArgs);
        }

        private void uSubTitleBar1_ForwardClick(object sender, EventArgs e)
        {
            // ForwardClick steps back through the history.
            HistoryManager.HistoryManager.Instance.GoBack();
        }

        private void uSubTitleBar1_NextClick(object sender, EventArgs e)
        {
            // NextClick steps forward through the history.
            HistoryManager.HistoryManager.Instance.MoveNext();
        }

        private void uSubTitleBar1_HomePageClick(object sender, EventArgs e)
        {
            ShowPanel(AppPanel.apd_HomePage);
        }

        private void udMainTitleBar1_HeadIconClicked(object sender, EventArgs e)
        {
            ShowPanel(AppPanel.apd_MyAccount);
        }

        private void udNavigationBar1_UsbEject(object sender, EventArgs e)
        {
            // Set before Close so the exit that follows sees the eject request.
            usbEject = true;
            Close();
        }
        #endregion

        #region Messages
        /// <summary>
        /// Messages sent from other threads (the account client's answers) are handled on the
        /// window's thread; the signed-in user changes at once.
        /// </summary>
        public void OnMessageNotification(string message, object args)
        {
            // Runs before the thread check, so the user object is reset even while the rest of the
            // handling waits in the window's queue.
            if (message == CrossModuleMessages.URDRIVE_SIGNOUT)
            {
                AppCommon.currentUrFoozUser = new UrFoozUser();
            }
            if (InvokeRequired)
            {
                // BeginInvoke does not wait, so the sender returns before the message is handled.
                BeginInvoke(new Action<string, object>(HandleMessage), message, args);
            }
            else
            {
                HandleMessage(message, args);
            }
        }

        private void HandleMessage(string message, object args)
        {
            switch (message)
            {
                case CrossModuleMessages.URDRIVE_WELCOME_GETSTARTED:
                    ShowEULA();
                    break;
                case CrossModuleMessages.URDRIVE_EULA_NEXTCLICKED:
                    // args is an object[] whose first element is the choice. ACC leads to
                    // apd_Norton, DEC_Uninstall starts the uninstaller and closes, and any other
                    // value just closes.
                    switch ((EULARadioButtonSelect)((object[])args)[0])
                    {
                        case EULARadioButtonSelect.ACC:
                            ShowPanel(AppPanel.apd_Norton);
                            break;
                        case EULARadioButtonSelect.DEC_Uninstall:
                            StartProgram(Constants.strunInstallurDrive, string.Empty);
                            Close();
                            break;
                        default:
                            Close();
                            break;
                    }
                    break;
                case CrossModuleMessages.URDRIVE_EULA_BACKCLICKED:
                    ShowPanel(AppPanel.apd_Welcome);
                    break;
                case CrossModuleMessages.URDRIVE_EULA_NORTONCLICK:
                    // The licence is accepted: the next start goes straight to the home page.
                    AppCommon.DataPool.AppConfigData.InitialUrDrive = "True";
                    XMLHelper.SaveInitialUrDrive();
                    // The first element of args chooses the panel: Accept opens apd_Anti_Virus,
                    // anything else the home page. Because InitialUrDrive is now "True", this
                    // ShowPanel unlocks the bars.
                    ShowPanel((EULANortonButtonSelect)((object[])args)[0] == EULANortonButtonSelect.Accept ? AppPanel.apd_Anti_Virus : AppPanel.apd_HomePage);
                    break;
                case CrossModuleMessages.URDRIVE_EULA_NORTON_BACKCLICKED:
                    ShowEULA();
                    break;
                case CrossModuleMessages.URDRIVE_FEEDBACK:
                    // Modal and owned by this form, so the main window waits until feedback is
                    // closed.
                    new frmFeedback(AppCommon.CurrentAppPanel).ShowDialog(this);
                    break;
                case CrossModuleMessages.URDRIVE_SIGNUP_FORM:
                    // "SIGNUP" comes from the sign-up dialog once the new account is signed in.
                    if ("SIGNUP".Equals(args) || new frmLogIn(false, mAppLevelMessenger, false).ShowDialog(this) == DialogResult.OK)
                    {
                        // The head shows the email of the user set by the login or sign-up flow.
                        udMainTitleBar1.uHead1.lbName.Text = AppCommon.currentUrFoozUser.Email;
                        udMainTitleBar1.uHead1.SignedInLabelChange(false);
                        udMainTitleBar1.uHead1.Invalidate();
                    }
                    break;
                case CrossModuleMessages.URDRIVE_SIGNUP:
                    new frmSignUp(mAppLevelMessenger).ShowDialog(this);
                    break;
                case CrossModuleMessages.URDRIVE_SIGNOUT:
                    // The user object was already replaced in OnMessageNotification. Here only the
                    // head is cleared, on the window's thread.
                    udMainTitleBar1.uHead1.ResetContent();
                    udMainTitleBar1.uHead1.Invalidate();
                    break;
                // args must be a boxed long. A boxed int would fail the unboxing with
                // InvalidCastException. The value goes through OpenApplication, so tile numbers
                // map just as on the home page.
                case CrossModuleMessages.SHOW_APPLICATION_PANEL:
                    // A favorite names the application it opens by its panel's number.
                    OpenApplication((AppPanel)(long)args);
                    break;
                case CrossModuleMessages.URDRIVE_FAVORIATES_NAVIGATINGTOMYFILES:
                    ShowPanel(AppPanel.apd_MyFiles);
                    break;
                case CrossModuleMessages.URDRIVE_ANTIVIRUS_NORTON:
                    ShowPanel(AppPanel.apd_Norton);
                    break;
                case CrossModuleMessages.URDRIVE_APPSETTING_AUTOUPDATE:
                    // args is an object[] whose first element is the bool passed on to
                    // CheckForUpdate.
                    CheckForUpdate((bool)((object[])args)[0]);
                    break;
                case CrossModuleMessages.URDRIVE_NOTIFYNOTCH_CHANGESTYLE:
                    // args is an object[] holding the brush at index 0 and a bool at index 1, both
                    // passed to the navigation bar.
                    udNavigationBar1.SetNotchBrush((Brush)((object[])args)[0], (bool)((object[])args)[1]);
                    break;
            }
        }
        #endregion
    }
}
