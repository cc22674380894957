namespace urDrive.Utility
{
    /// <summary>
    /// Screens, views and module keys of the client. The parts of the tree spell the same panel
    /// differently, so the extra spellings are aliases that share the canonical member's value;
    /// two names with one value must never be case labels of the same switch, and ToString
    /// returns any one of them. Values are explicit because they are also stored as numbers
    /// (Long_Target_Application_Panel, default 31 = AppPanel_Games).
    /// </summary>
    public enum AppPanel
    {
        // Panels AppUIMgr.GetAppPanel knows, in its order.
        apd_Welcome = 0,
        apd_HomePage = 1,
        apd_MyFiles = 2,
        apd_Photo = 3,
        apd_MusicAlbum = 4,
        apd_Music = 5,
        apd_MusicAlbumPlaylist = 6,
        apd_Video = 7,
        apd_News = 8,
        apd_Help = 9,
        apd_Setting = 10,
        apd_Games = 11,
        apd_MyAccount = 12,
        apd_Anti_Virus = 13,
        apd_EULA = 14,
        apd_Foozkids = 15,
        apd_Norton = 16,

        // No panel, and the history and search states of AppUIMgr / HistoryManager.
        NONE = 17,
        INVALID_DATA = 18,
        LOADING = 19,
        SEARCH_RESULT = 20,
        SEARCH_NO_RESULT = 21,
        SEARCH_SONGS_NO_RESULT = 22,
        PROFILE_CREATE_FORM = 23,
        FRIEND_LIST = 24,
        DISCONNECTED = 25,

        // Home page tiles, in UPanelHomePage's designer order.
        AppPanel_AntiVirus = 26,
        AppPanel_Browse = 27,
        AppPanel_BackUp = 28,
        AppPanel_ForKids = 29,
        AppPanel_Store = 30,
        AppPanel_Games = 31,
        AppPanel_MusicStore = 32,
        AppPanel_Facebook = 33,
        AppPanel_Youtube = 34,
        AppPanel_Twitter = 35,

        // Music panel child view, folder-lock and tree-module keys.
        UPanelDownloading = 36,
        UPanelUWBAppLay = 37,
        Favorites = 38,
        Mix = 39,
        MusicControlView = 40,
        BannerManagerPanel = 41,
        Advertising = 42,
        CommunityNetworkPanel = 43,
        AccountManger = 44,

        // Welcome preview tiles, icon_1 .. icon_6.
        Upload = 45,
        Injection = 46,
        Templates = 47,
        ReInstall = 48,
        DriveMap = 49,
        Preferences = 50,

        // Subtitle-bar and new-folder views that no sender uses yet.
        Feedback = 51,
        SongInformation = 52,
        MyMusicAlbumSongList = 53,
        Service = 54,
        MyMusicAlbum = 55,
        MyMusicTrack = 56,
        MyMusicArtist = 57,
        SlideShow = 58,
        MyPlaylist = 59,
        MyMusicPlaylist = 60,
        Dashboard = 61,
        Start = 62,
        frmPopup = 63,

        // UdWelcomePreviewItem entries.
        APP_MYMUSIC = 64,
        APP_BLUETOOTH = 65,
        APP_PANDORAIR = 66,
        APP_ANTIVIRUS = 67,
        APP_VOICE = 68,
        APP_TUNEIN = 69,
        APP_SETTINGS = 70,

        // UNavigationButtonBase label positions.
        register_dashboard = 71,
        assistant_mode = 72,
        driver_mode = 73,
        register_mydrive = 74,
        register_traffic = 75,
        register_more = 76,
        register_messages = 77,
        register_mail = 78,
        bluetooth = 79,
        wifi = 80,
        wifi_setting = 81,
        disable_all = 82,
        data_email = 83,

        // Home: nav button, history home test, new-folder section.
        HOME = apd_HomePage,
        Home = apd_HomePage,
        PageHomePanel = apd_HomePage,

        // My Files: nav button, subtitle bar, tree, import button, search category, popup target.
        MYFILES = apd_MyFiles,
        MyFiles = apd_MyFiles,
        CLOUDDISK = apd_MyFiles,
        t_MyFilesControl = apd_MyFiles,
        Files = apd_MyFiles,

        // Photos: panel, history, tree, import, search, slide show, file type.
        MYPICTURES = apd_Photo,
        MyPhotos = apd_Photo,
        MyPhoto = apd_Photo,
        PhotosPanel = apd_Photo,
        urDriveSystem_Photo = apd_Photo,
        PHOTOU_GALLERY = apd_Photo,
        t_MyPhotosControl = apd_Photo,
        PictureManagement = apd_Photo,
        PicPanel = apd_Photo,
        screen_panel_1_props_Image = apd_Photo,
        Photos = apd_Photo,

        // App store view of the music panel.
        UPanelUWBApp = apd_MusicAlbum,
        t_AppStoreControl = apd_MusicAlbum,

        // My Music: panel, history, tree, import, search, music search, file type.
        MYMUSIC = apd_Music,
        MyMusic = apd_Music,
        UPanelMusic = apd_Music,
        urDriveSystem_Music = apd_Music,
        MY_MUSIC = apd_Music,
        t_MyMusicControl = apd_Music,
        SEARCH_SONGS = apd_Music,
        MusicPanel = apd_Music,
        screen_panel_2_props_Music = apd_Music,
        MUSIC = apd_Music,

        // Music store view of the music panel.
        UPanelTwmusic = apd_MusicAlbumPlaylist,
        t_MusicStoreControl = apd_MusicAlbumPlaylist,

        // Videos: panel, history, tree, import, search, file type, popup target.
        MYVIDEOS = apd_Video,
        MyVideos = apd_Video,
        urDriveSystem_Video = apd_Video,
        MY_VIDEOS = apd_Video,
        t_MyVideosControl = apd_Video,
        VideoPanel = apd_Video,
        screen_panel_3_props_Video = apd_Video,
        Video = apd_Video,

        // News: nav button and history.
        NEWS = apd_News,
        AP_NEWS = apd_News,

        // Help: nav button, subtitle bar, search category.
        MyHelpGuide = apd_Help,
        Help = apd_Help,
        t_HelpControl = apd_Help,

        // Settings: nav button and subtitle bar.
        SETTINGS = apd_Setting,
        Settings = apd_Setting,

        // Anti-virus and Fooz Kids panels write history under these names.
        magic_disc_download = apd_Anti_Virus,
        foozkids = apd_Foozkids,

        // Defaults that mean "no panel yet".
        Non = NONE,
        None = NONE,
        none = NONE,
        NONE_PANEL = NONE,
        UNKNOWN = NONE,
        AppPanel_Unknown = NONE,
        TreeView = NONE,

        // Home tile -> roll-over and Form1 / Form2 spellings of the same tile.
        AntiVirusArea = AppPanel_AntiVirus,
        Antivirus = AppPanel_AntiVirus,
        AntiVirus = AppPanel_AntiVirus,
        Browser = AppPanel_Browse,
        BrowserHome = AppPanel_Browse,
        Browse = AppPanel_Browse,
        BackupArea = AppPanel_BackUp,
        Backup = AppPanel_BackUp,
        BackUp = AppPanel_BackUp,
        Foozkids = AppPanel_ForKids,
        FoozKids = AppPanel_ForKids,
        Store = AppPanel_Store,
        Games = AppPanel_Games,
        AppPanel_Music = AppPanel_MusicStore,
        Music = AppPanel_MusicStore,
        UrMusic = AppPanel_MusicStore,
        Facebook = AppPanel_Facebook,
        SocialFacebook = AppPanel_Facebook,
        Youtube = AppPanel_Youtube,
        SocialYoutube = AppPanel_Youtube,
        Twitter = AppPanel_Twitter,
        SocialTwitter = AppPanel_Twitter,

        // Downloads view of the music panel and its search category.
        t_DownloadMgrControl = UPanelDownloading,

        // Both lock the Favorites folder.
        favorites = Favorites,

        // Welcome preview spellings in UPanelWelcome (by Tag 0 .. 5).
        BACKUP = Upload,
        MEDIA = Injection,
        UPAYDRIVE = Templates,
        HIDE_DRIVE = ReInstall,
        LOCK = DriveMap,
        DESKTOP_DRAG_TO_SHRED = Preferences
    }
}
