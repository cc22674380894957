/*
 * Gathers the program's shared settings in one static class: file system locations derived from
 * the executable's startup folder, web addresses, size limits, UI dimensions, update-log markers
 * and a large set of text keys. Fields marked static readonly are computed once, when the class is
 * initialized, so every path reflects Application.StartupPath at that moment. Const fields are
 * copied into each caller at compile time, so changing one means rebuilding those callers too.
 * Most key constants hold a string equal to their own name, but several do not, and a few fields
 * are plain writable statics.
 */
using System;
using System.Windows.Forms;
using System.IO;
namespace prinoDor.AutoUpdate.Library
{
    public class Constants
    {
        public static readonly string ThemeName = "Office2007BlackTheme";
        public static readonly string strConfigFullPath = System.Windows.Forms.Application.StartupPath + "\\..\\Config\\";
        public static readonly string strResourcesFullPath = System.Windows.Forms.Application.StartupPath + "\\..\\Resources\\";
        /// <summary>
        /// Nested under Resources; like its parent entry it is unresolved and ends with a
        /// backslash.
        /// </summary>
        public static readonly string strResources_DMImages_FullPath = System.Windows.Forms.Application.StartupPath + "\\..\\Resources\\DMImages\\";
        /// <summary>
        /// This path and the next have no trailing backslash, so a file name added to either needs
        /// its own separator.
        /// </summary>
        public static readonly string strResourcesFull_WhatsNew_Path = System.Windows.Forms.Application.StartupPath + "\\..\\Resources\\WhatsNew";
        public static readonly string strResourcesFull_HomeBannerImage_Path = System.Windows.Forms.Application.StartupPath + "\\..\\Resources\\HomeBannerImage";
        /// <summary>
        /// Points at an executable file rather than a folder; the path is neither normalized nor
        /// checked for existence here.
        /// </summary>
        public static readonly string strResourcesFull_LansatecClient = System.Windows.Forms.Application.StartupPath + "\\..\\Resources\\SOSclient\\SOSclient.exe";
        /// <summary>
        /// Holds the same string as strResourcesFullPath, trailing backslash included.
        /// </summary>
        public static readonly string strResourcesFull_LansatecRecordUser = System.Windows.Forms.Application.StartupPath + "\\..\\Resources\\";
        /// <summary>
        /// All of them name the one "Config" folder, spelt alike for case-sensitive file systems.
        /// </summary>
        public static readonly string strAppConfigPath = Application.StartupPath + "\\..\\Config\\AppConfig.xml";
        /// <summary>
        /// The file read here is named TreeMannger.xml letter for letter, so this spelling must
        /// match the file kept in Config.
        /// </summary>
        public static readonly string strTreeManagerFullPath = Application.StartupPath + "\\..\\Config\\TreeMannger.xml";
        /// <summary>
        /// The Config file paths keep the ".." segment unresolved, like the folder paths above;
        /// only the entries wrapped in Path.GetFullPath are normalized.
        /// </summary>
        public static readonly string strNavigationItemFullPath = System.Windows.Forms.Application.StartupPath + "\\..\\Config\\NavigationItems.xml";
        public static readonly string strMusicLibraryFullPath = System.Windows.Forms.Application.StartupPath + "\\..\\Config\\MusicLibrary.xml";
        /// <summary>
        /// The only entry that is the startup folder itself, passed through Path.GetFullPath so
        /// that it is absolute and normalized.
        /// </summary>
        public static readonly string strApplicationStartupPath = Path.GetFullPath(System.Windows.Forms.Application.StartupPath);
        public static readonly string strDMConfigFullPath = System.Windows.Forms.Application.StartupPath + "\\..\\Config\\DMConfig.xml";
        public static readonly string strModuleFileFullPath = Path.GetFullPath(System.Windows.Forms.Application.StartupPath + "\\..\\..\\Files");
        public static readonly string strModuleAlbumFullPath = Path.GetFullPath(System.Windows.Forms.Application.StartupPath + "\\..\\..\\Photos");
        public static readonly string strModuleMusicFullPath = Path.GetFullPath(System.Windows.Forms.Application.StartupPath + "\\..\\..\\Music");
        public static readonly string strModuleAppsFullPath = Path.GetFullPath(System.Windows.Forms.Application.StartupPath + "\\..\\..\\Apps");
        /// <summary>
        /// The five module folders (Files, Photos, Music, Apps and Video) all resolve to siblings
        /// under the same root two levels up.
        /// </summary>
        public static readonly string strModuleVideoFullPath = Path.GetFullPath(System.Windows.Forms.Application.StartupPath + "\\..\\..\\Video");
        /// <summary>
        /// Same unresolved Resources base as above, with a trailing backslash.
        /// </summary>
        public static readonly string strBanerFullpath = System.Windows.Forms.Application.StartupPath + "\\..\\Resources\\AdsBanner\\";
        public static readonly string strurDriveRoot = Path.GetFullPath(System.Windows.Forms.Application.StartupPath + "\\..\\..\\").TrimEnd(new char[] { '\\' });
        /// <summary>
        /// These three name files at that same resolved root, beside the module folders; they are
        /// resolved paths, not checked for existence.
        /// </summary>
        public static readonly string strunInstallurDrive = Path.GetFullPath(System.Windows.Forms.Application.StartupPath + "\\..\\..\\unInstaller.exe");
        public static readonly string strurDriveShortCut = Path.GetFullPath(System.Windows.Forms.Application.StartupPath + "\\..\\..\\urDrive.exe");
        public static readonly string strurDriveAutoRun = Path.GetFullPath(System.Windows.Forms.Application.StartupPath + "\\..\\..\\autorun.inf");
        /// <summary>
        /// A full path to one HTML file, built unresolved like the other Resources entries.
        /// </summary>
        public static readonly string strHelphtmlPath = System.Windows.Forms.Application.StartupPath + "\\..\\Resources\\help\\help.html";
        /// <summary>
        /// FromArgb takes alpha, red, green and blue in that order. Alpha 230 of 255 with equal
        /// channels of 230 gives a slightly transparent light grey.
        /// </summary>
        public static readonly System.Drawing.Color ListViewLinesBackColor = System.Drawing.Color.FromArgb(230, 230, 230, 230);

        /// <summary>
        /// The current update log and its previous copy both live in the Config folder.
        /// </summary>
        public static readonly string strUpdateLogFilePath = System.Windows.Forms.Application.StartupPath + "\\..\\Config\\update.log";
        /// <summary>
        /// Both log paths are left unresolved, like the other Config entries.
        /// </summary>
        public static readonly string strUpdateLogFilePath_Old = System.Windows.Forms.Application.StartupPath + "\\..\\Config\\update_old.log";

        /// <summary>
        /// These hold the key names themselves (UUID, region and country), not any device or
        /// location value.
        /// </summary>
        public static readonly string urDriveUUID = "UUID";
        public static readonly string urDriveRegion = "region";
        public static readonly string urDriveCountry = "country";

        public static readonly string UpdateWhatsNew = "UpdateWhatsNew";
        /// <summary>
        /// 程序的名字
        /// </summary>
        public static readonly string AssemblyName = "urDrive";
        public const string Carousel = "radTreeNode2";
        /// <summary>
        /// A literal web address. The five _URL fields below differ: each holds only its own name.
        /// </summary>
        public static readonly string banerUrl = "http://www.banner.example/flash/consumer.asp";
        public static readonly string FORGET_PASSWORD_URL = "FORGET_PASSWORD_URL";
        public static readonly string SIGN_UP_URL = "SIGN_UP_URL";
        public static readonly string SIGNIN_URL = "SIGNIN_URL";
        public static readonly string SIGNINOUT_URL = "SIGNINOUT_URL";
        public static readonly string GETINFO_URL = "GETINFO_URL";
        /// <summary>
        /// Both backup links are static readonly rather than const, so assemblies that read them
        /// pick up a changed value without being rebuilt, unlike the const service endpoints
        /// further down.
        /// </summary>
        public static readonly string strSosonlinebackupUrl = "http://demo.backup.example/MyAccount/Login.aspx";
        public static readonly string strSosonlingLoginUrl = "http://www.backup.example/business/backup-for-business.htm";

        /// <summary>
        /// The integer product 1024 * 1024 * 10 = 10485760 is computed at compile time and stored
        /// as a double; as a byte count it is 10 MiB.
        /// </summary>
        public const double urDriveSaftySpace = 1024 * 1024 * 10;

        /// <summary>
        /// 65536 = 64 × 1024, kept as a long. This is a different type from the double
        /// urDriveSaftySpace above, so comparisons against the two limits use different numeric
        /// types.
        /// </summary>
        public static readonly long ReservedFreeSpace = 65536L;    //预留空间: 64K

        /// <summary>
        /// These six are neither const nor readonly, so any code can reassign them at run time, and
        /// every later reader sees the new value.
        /// </summary>
        public static string Login_SignIn = "Login_Signin";
        public static string Login_Email = "Login_Email";
        public static string Login_Password = "Login_Password";
        public static string Login_ForgotPwd = "Login_ForgotPassword";
        public static string Login_SignUp = "Login_SignUp";
        public static string Login_Cancel = "Login_Cancel";



        /// <summary>
        /// 语言版本
        /// </summary>

        public static string[] strLanguageCode = new string[] { "en", "zh-chs", "zh-cht", "fr", "it", "de", "es", "pt", "pl", "ru", "tr", "ja", "th" };
        /// <summary>
        /// Parallel to strLanguageCode above: entry i names the language whose code is at index i.
        /// For example, index 0 is en and English, and index 12 is th and Thai. Both arrays hold 13
        /// entries and must stay in the same order. Neither array is readonly, so the arrays and
        /// their elements can be replaced at run time.
        /// </summary>
        public static string[] strLanguageName = new string[] { "English", "Chinese - Simplified", "Chinese - Traditional", "French", "Italian", "German", "Spanish", "Portuguese", "Polish", "Russian", "Turkish", "Japanese", "Thai" };
        /// <summary>
        /// Entries take the VID/PID form the trailing comment names, one string per device. The
        /// array is writable like the two above.
        /// </summary>
        public static string[] strUSBlib = new string[] { "0951/162A" };        //DT2 VID/PID库


        public const string strSpecialCharacters = "[-?!@#$%^&*()_+={}[]|\\;:,./<>]+";
        //multilanguage
        /// <summary>
        /// 消除重复实例提示
        /// </summary>
        public const string Duplicate_Instance = "Duplicate_Instance";

        /// <summary>
        /// Unlike the key constants around them, these three hold finished English sentences rather
        /// than key names.
        /// </summary>
        public const string STR_Update_NOT_ENOUGH_SPACE = "There is not enough space for updating on urDrive";
        public const string STR_Update_LOGFILE_ERR = "Updating Log file error";
        public const string STR_Update_UNKNOW_ERR = "Updating unknow error";

        /// <summary>
        /// Markers for the update log. Those beginning with &gt;&gt; name a stage, and the
        /// angle-bracketed ones, such as &lt;filesize&gt; or &lt;currentTime&gt;, label a value
        /// field.
        /// </summary>
        public const string STR_Update_LOG_STARTUPDATE_FIELD = ">>start updating";
        public const string STR_Update_LOG_FIELD_VALUE_CLIENTID = "<clientsoftID>";
        public const string STR_Update_LOG_FIELD_VALUE_FILESIZE = "<filesize>";
        public const string STR_Update_LOG_DOWNING_FIELD = ">>downloading update patch file";
        public const string STR_Update_LOG_FIELD_VALUE_CURRENTTIME = "<currentTime>";
        public const string STR_Update_LOG_DOWN_FIELD = ">>download compeleted";
        public const string STR_Update_LOG_STARTINSTALL_FIELD = ">>start installing";
        public const string STR_Update_LOG_LOADCONFIG_FIELD = ">>loading configuration information";
        public const string STR_Update_LOG_INSTALLSETP1_FIELD = ">>install step one : change files";
        public const string STR_Update_LOG_INSTALLSETP2_FIELD = ">>install step two : delete files";
        /// <summary>
        /// The three step-two detail strings carry no &gt;&gt; prefix, unlike the stage markers.
        /// </summary>
        public const string STR_Update_LOG_INSTALLSETP2_FIELD_DELETE_PRE_FILE = "deleting previous version's outdated files";
        public const string STR_Update_LOG_INSTALLSETP2_FIELD_DELETE_OLD_LOG = "deleting old log file";
        public const string STR_Update_LOG_INSTALLSETP2_FIELD_DELETE_TEMP_FILE = "deleting download temp files";
        public const string STR_Update_LOG_FINISHUPDATE_FIELD = ">>update complete";
        public const string STR_Update_LOG_FIELD_VALUE_FINISHTIME = "<finishTime>";
        /// <summary>
        /// Both begin with a space, so they read as suffixes for text placed before them. The
        /// replace marker uses =&gt; and the copy marker uses =&lt;.
        /// </summary>
        public const string STR_Update_LOG_REPLACE = " =>has been replaced completely";
        public const string STR_Update_LOG_NEW = " =<has been copyed to destination directory completely";


        /// <summary>
        /// Plain text markers rather than keys: a prefix ending in a hyphen, and a fixed word.
        /// </summary>
        public const string Sign_urDrive_urAppStore = "urDrive-";
        public const string Sign_urDrive_urAppStore_UNLOGIN = "UNLOGIN";
        /// <summary>
        /// From here on most constants simply repeat their own name as the value.
        /// </summary>
        public const string CorpName = "CorpName";
        public const string CloseMainForm = "CloseMainForm";
        public const string MessageBoxTitle = "MessageBoxTitle";
        public const string MessageBoxOK = "MessageBox_Ok";
        public const string MessageBoxYes = "MessageBox_Yes";
        public const string MessageBoxNo = "MessageBox_No";
        public const string LoadMessageInfo = "LoadMessageInfo";
        //navigation
        //home
        public const string radHomeNode_Text = "radHomeNode_Text";
        //Library
        public const string radNodeLib_Text = "radNodeLib_Text";
        public const string radNodMyFile_Text = "radNodMyFile_Text";
        public const string radNodMyMedia_Text = "radNodMyMedia_Text";
        public const string radNodApp_Text = "radNodApp_Text";
        public const string radNodAlbums_Text = "radNodAlbums_Text";
        public const string radNodPlayList_Text = "radNodPlayList_Text";

        public const string radNodAppZone_Text = "radNodAppZone_Text";
        public const string radNodShopAppZone_Text = "radNodShopAppZone_Text";
        public const string radNodPurchased_Text = "radNodPurchased_Text";

        public const string radNodWidGets_Text = "radNodWidGets_Text";
        public const string radNodPcPerforMance_Text = "radNodPcPerforMance_Text";
        //Apps
        public const string radNodBackUp_Text = "radNodBackUp_Text";
        public const string radNodShareStuff_Text = "radNodShareStuff_Text";
        //rightbutton menu
        public const string radMenuNewFolder_Text = "radMenuNewFolder_Text";
        public const string radMenuArrangeBy_Text = "radMenuArrangeBy_Text";
        public const string radMenuArrangeByName_Text = "radMenuArrangeByName_Text";
        public const string radMenuArrangeByDateModified_Text = "radMenuArrangeByDateModified_Text";
        /// <summary>
        /// The doubled u in radMenuuArrangeByType_Text appears in both the field name and the
        /// value, so both must be kept as written.
        /// </summary>
        public const string radMenuuArrangeByType_Text = "radMenuuArrangeByType_Text";
        public const string radMenuArrangeBySize_Text = "radMenuArrangeBySize_Text";

        public const string radMenuDelete_Text = "radMenuDelete_Text";
        public const string radMenuCut_Text = "radMenuCut_Text";
        public const string radMenuMove_Text = "radMenuMove_Text";
        public const string radMenuCopy_Text = "radMenuCopy_Text";
        public const string radMenuPaste_Text = "radMenuPaste_Text";
        public const string radMenuRename_Text = "radMenuRename_Text";
        public const string radMenuSearch_Text = "radMenuSearch_Text";
        public const string radMenuAddFile_Text = "radMenuAddFile_Text";
        public const string radMenuRefresh_Text = "radMenuRefresh_Text";

        //Nav
        public const string Nav_BrowserItem_Text = "Nav_BrowserItem_Text";
        public const string Nav_WidgetsItem_Text = "Nav_WidgetsItem_Text";
        /// <summary>
        /// The value is radNodWhatsNew_Text, not the field's own name, so reading
        /// Nav_WhatsNewItem_Text yields the same string as any key spelt radNodWhatsNew_Text.
        /// </summary>
        public const string Nav_WhatsNewItem_Text = "radNodWhatsNew_Text";
        public const string Nav_urAppZone_Text = "Nav_urAppZone_Text";
        public const string Internet_IE7_Text = "Internet_IE7_Text";
        public const string Internet_FireFox_Text = "Internet_FireFox_Text";
        public const string NavMenuradHome_Text = "NavMenuradHome_Text";
        public const string NavMenuradHome_Desc = "NavMenuradHome_Desc";
        public const string NavMenuradFiles_Text = "NavMenuradFiles_Text";
        public const string NavMenuradFiles_Desc = "NavMenuradFiles_Desc";
        public const string NavMenuradAlbums_Text = "NavMenuradAlbums_Text";
        public const string NavMenuradAlbums_Desc = "NavMenuradAlbums_Desc";
        public const string NavMenuradMusic_Text = "NavMenuradMusic_Text";
        public const string NavMenuradMusic_Desc = "NavMenuradMusic_Desc";
        public const string NavMenuradradVideo_Text = "NavMenuradradVideo_Text";
        public const string NavMenuradradVideo_Desc = "NavMenuradradVideo_Desc";
        /// <summary>
        /// Another value that differs from its field name: NavMenuradradNew_Text yields
        /// radNodMyWhatsNew_Text.
        /// </summary>
        public const string NavMenuradradNew_Text = "radNodMyWhatsNew_Text";
        public const string NavMenuradradSOS_Text = "NavMenuradradSOS_Text";
        public const string NavMenuradradMyApp_Text = "NavMenuradradMyApp_Text";
        public const string NavMenuradradMyApp_Desc = "NavMenuradradMyApp_Desc";
        public const string NavMenuradradurAppZone_Text = "NavMenuradradurAppZone_Text";
        //for urgent  使用sharp进行多语言布局的，不能设定对应的参数值 
        /// <summary>
        /// Diectory name
        /// </summary>
        public const string FuncMyFiles = "MyFiles";
        public const string FuncMyMusic = "MyMusic";
        public const string FuncMyAlbums = "MyAlbums";
        public const string FuncMyVideo = "MyVideo";
        public const string FuncMyStore = "MyStore";
        /// <summary>
        /// From here several values drop the My that their field names carry: FuncMyHome gives
        /// Home, FuncMyWidgets gives Widgets and FuncMyBrowser gives Browser.
        /// </summary>
        public const string FuncMyHome = "Home";
        public const string FuncMyWidgets = "Widgets";
        /// <summary>
        /// This value contains a space, so any path or key built from FuncMyAppZone contains one
        /// too.
        /// </summary>
        public const string FuncMyAppZone = "urApp Zone";
        public const string FuncMyBrowser = "Browser";
        public const string FuncMySentryBay = "SentryBay";
        public const string FuncRoboform = "Roboform";
        public const string FuncBabylon = "Babylon";
        public const string FuncMyWhatsNew = "MyWhatsNew";
        public const string FuncMySos = "MySos";

        public const string FuncMyApps = "MyApps";
        //grid header,
        public const string GridHeader_Name_Caption = "GridHeader_Name_Caption";
        public const string GridHeader_DateCreated_Caption = "GridHeader_DateCreated_Caption";
        public const string GridHeader_DateModified_Caption = "GridHeader_DateModified_Caption";
        public const string GridHeader_Size_Caption = "GridHeader_Size_Caption";
        public const string GridHeader_Kind_Caption = "GridHeader_Kind_Caption";
        public const string GridHeader_Album_Caption = "GridHeader_Album_Caption";
        public const string GridHeader_Time_Caption = "GridHeader_Time_Caption";
        public const string GridHeader_Genre_Caption = "GridHeader_Genre_Caption";
        public const string GridHeader_Artist_Caption = "GridHeader_Artist_Caption";
        public const string GridHeader_Title_Caption = "GridHeader_Title_Caption";
        public const string GridHeader_No_Caption = "GridHeader_No_Caption";


        public const string NewFolder_Text = "NewFolder_Text";
        public const string UntitledAlbum_Text = "UntitledAlbum_Text";
        public const string UntitledPlaylist_Text = "UntitledPlaylist_Text";
        public const string ThreeViewsEnum_Details = "ThreeViewsEnum_Details";
        public const string ThreeViewsEnum_Thumbnails = "ThreeViewsEnum_Thumbnails";
        public const string ThreeViewsEnum_Carousel = "ThreeViewsEnum_Carousel";
        //footer
        public const string Capacity_Used = "Capacity_Used";
        public const string Capacity_Free = "Capacity_Free";
        /// <summary>
        /// Search_Text is the only key in this footer group whose value, Search, differs from its
        /// field name.
        /// </summary>
        public const string Search_Text = "Search";
        //thumbnail size
        public const int Thumbnails_Size_Width = 50;
        /// <summary>
        /// Sizes kept as plain ints. Thumbnails are 50 by 50, with row and column spacing of 80 and
        /// 100. The large icon is 100 by 75, a 4:3 shape, and the small one is 16 by 16.
        /// </summary>
        public const int Thumbnails_Size_Height = 50;
        public const int Thumbnails_Rows_Space = 80;
        public const int Thumbnails_Column_Space = 100;
        public const int Thumbnails_largeIcon_Width = 100;
        public const int Thumbnails_largeIcon_Heigth = 75;
        public const int Thumbnails_smallIcon_Width = 16;
        public const int Thumbnails_smallIcon_Heigth = 16;
        public const int CarouselTextLocation_Height = 34;
        /// <summary>
        /// Spellings such as prmNotGreated and prmComoingSoonMessage are the key text itself, not
        /// only the field name, so they must be kept exactly as written.
        /// </summary>
        public const string prmNotGreated = "prmNotGreated";
        public const string prmDeleteInfo = "prmDeleteInfo";
        public const string prmConfirmTitle = "prmConfirmTitle";
        public const string prmUninstaller = "prmUninstaller";
        public const string prmUninstallerMessage = "prmUninstallerMessage";
        public const string prmUninstallerErrorMessage = "prmUninstallerErrorMessage";
        public const string prmUninstallerSuccessMessage = "prmUninstallerSuccessMessage";
        public const string prmNotExistPathMessage = "prmNotExistPathMessage";
        public const string prmAssemblyTypeWrongMessage = "prmAssemblyTypeWrongMessage";
        public const string prmEmailEmptyMessage = "prmEmailEmptyMessage";
        public const string prmPasswordEmptyMessage = "prmPasswordEmptyMessage";
        public const string prmNetworkMessage = "prmNetworkMessage";
        public const string prmComoingSoonMessage = "prmComoingSoonMessage";
        public const string prmLoginCheckErrorMessage = "prmLoginCheckErrorMessage";

        public const string AssemblyName_Error_Info1 = "AssemblyName_Error_Info1";
        //XML的配置文件名_国家_语言_自定义KEY名               
        //warning;
        public const string FileAlreadyExist = "FileAlreadyExist";

        //xml
        public const string NewPlayList_Text = "NewPlayList_Text";
        public const string radMenuAddAlbum_Text = "radMenuAddAlbum_Text";
        public const string radMenuAddAlbumFromSection_Text = "radMenuAddAlbumFromSection_Text";
        public const string radMenuExport_Text = "radMenuExport_Text";
        public const string radMenuPrint_Text = "radMenuPrint_Text";
        public const string radMenuAddPlaylist_Text = "radMenuAddPlaylist_Text";
        public const string radMenuAddPlaylistFromSection_Text = "radMenuAddPlaylistFromSection_Text";
        public const string radMenuAddFileFromSection_Text = "radMenuAddFileFromSection_Text";

        public const string DirectoryReplace_Info = "DirectoryReplace_Info";
        public const string DirectoryReplace_Caption = "DirectoryReplace_Caption";
        public const string FolderMerge_Info = "FolderMerge_Info";
        public const string FileExist_Info = "FileExist_Info";
        public const string FileReplace_Info = "FileReplace_Info";
        public const string FileReplace_Caption = "FileReplace_Caption";
        /// <summary>
        /// These twelve names match entries of strLanguageName exactly; for example,
        /// strCultureInfo_EN equals strLanguageName[0]. Thai appears in that array but has no
        /// constant here.
        /// </summary>
        public const string strCultureInfo_ZH_Simplified = "Chinese - Simplified";
        public const string strCultureInfo_ZH_Traditional = "Chinese - Traditional";
        public const string strCultureInfo_EN = "English";
        public const string strCultureInfo_FR = "French";
        public const string strCultureInfo_IT = "Italian";
        public const string strCultureInfo_DE = "German";
        public const string strCultureInfo_ES = "Spanish";
        public const string strCultureInfo_PT = "Portuguese";
        public const string strCultureInfo_PL = "Polish";
        public const string strCultureInfo_TR = "Turkish";
        public const string strCultureInfo_JA = "Japanese";
        public const string strCultureInfo_RU = "Russian";

        /// <summary>
        /// 信息
        /// </summary>
        public const string FirstCharacterAlphabet = "FirstCharacterAlphabet";
        public const string ErrorInformation = "ErrorInformation";
        public const string InfoEmpty = "InfoEmpty";
        /// <summary>
        /// The field is InfoPassword but the value is PasswordMisMatch, so anything matched against
        /// this key uses that spelling.
        /// </summary>
        public const string InfoPassword = "PasswordMisMatch";
        public const string EmailError = "EmailError";
        public const string UserNameAlreadyTaken = "UserNameAlreadyTaken";
        public const string PasswordLengthError = "PasswordLengthError";
        public const string InfoSOSapplication = "InfoSOSapplication";
        public const string FirstNameLength = "FirstNameLength";
        public const string UserNamelength = "UserNamelength";
        public const string UserUnavailable = "UserUnavailable";
        public const string UserInformation = "UserInformation";
        public const string FirstNameInformation = "FirstNameInformation";
        public const string SpecialInformation = "SpecialInformation";
        public const string AnswerInfromation = "AnswerInfromation";
        public const string BlankInformation = "BlankInformation";
        public const string RemovePortableDisk = "RemovePortableDisk";
        public const string prmDeleteHomeInfo = "prmDeleteHomeInfo";
        public const string ErrorInfoNotEnoughSpace = "ErrorInfoNotEnoughSpace";

        /// <summary>
        /// Service endpoints held as const. Each compiled caller keeps its own copy of the address,
        /// so changing one requires rebuilding every assembly that reads it. The first uses https
        /// and the second plain http.
        /// </summary>
        public const string SosWebSerivce = "https://secure.backup.example/WebAPI/BackupAPI/BackupAPI.asmx";
        public const string urAppZoneWebSerivce = "http://appstore.example/asweb_new/ws/AppStoreWebService";



        //License
        public const string License_Accept = "License_Accept";
        public const string License_DeclineAndClose = "License_DeclineAndClose";
        public const string License_DeclineAndUninstall = "License_DeclineAndUninstall";
        public const string License_Text = "License_Text";
        public const string License_Agreement = "License_Agreement";
        public const string License_Next = "License_Next";


        public const string urDriveMedia_Desc_FirstSelection = "urDriveMedia_Desc_FirstSelection";
        public const string urDriveMedia_Desc_SecondSelection = "urDriveMedia_Desc_SecondSelection";
        public const string urDrive_TlsSignOut = "urDrive_TlsSignOut";
        public const string urDrive_SignOut = "urDrive_SignOut";

        public const string Mp3PlayerLoop = "Mp3PlayerLoop";
        public const string Mp3PlayerRandom = "Mp3PlayerRandom";
        public const string Mp3PlayerSound = "Mp3PlayerSound";
        public const string Mp3PlayerClose = "Mp3PlayerClose";
        public const string Mp3PlayerPlay = "Mp3PlayerPlay";
        public const string Mp3PlayerForward = "Mp3PlayerForward";
        public const string Mp3PlayerNext = "Mp3PlayerNext";

        public const string WebExceptionError = "WebExceptionError";
        public const string XmlExceptionError = "XmlExceptionError";
        public const string NotSupportedExceptionError = "NotSupportedExceptionError";
        public const string ArgumentExceptionError = "ArgumentExceptionError";
        public const string ExceptionError = "ExceptionError";

        public const string AutoUpdateInFormation = "AutoUpdateInFormation";
        public const string SignOutInformation = "SignOutInformation";

        public const string BroswerFindInformation = "BroswerFindInformation";
        public const string DownLoadItemExistInformation = "DownLoadItemExistInformation";
        public const string DownLoadNotEnoughSpace = "DownLoadNotEnoughSpace";
        public const string NetworkConnection = "NetworkConnection";

        /// <summary>
        /// In this block most values are upper-case keys that differ from the field names. For
        /// example, Form_CheckUpdates_Content_msg yields AUTOUPDATE_CHECKUPDATE_CONTENT_MSG, while
        /// Form_CheckUpdates_Content_Current still repeats its own name.
        /// </summary>
        public const string Form_CheckUpdates_Content_msg = "AUTOUPDATE_CHECKUPDATE_CONTENT_MSG";
        public const string Form_CheckUpdates_Content_Current = "Form_CheckUpdates_Content_Current";
        public const string Update = "AUTOUPDATE_UPDATE_MSG";
        /// <summary>
        /// butOk, butNO and butYES use URDRIVE_SYSTEM_BUTTON_ keys rather than the MessageBox_ keys
        /// of MessageBoxOK, MessageBoxYes and MessageBoxNo, so the two button sets are looked up
        /// separately.
        /// </summary>
        public const string butOk = "URDRIVE_SYSTEM_BUTTON_OK";
        public const string butNO = "URDRIVE_SYSTEM_BUTTON_NO";
        public const string butYES = "URDRIVE_SYSTEM_BUTTON_YES";
        /// <summary>
        /// butCancel, Form_CheckUpdates_ButCancel and Form_AutoUpdates_ButCancel all hold
        /// PHOTOS_SET_TIMER_BUTTONCANCEL, so the three cancel buttons share one key.
        /// </summary>
        public const string butCancel = "PHOTOS_SET_TIMER_BUTTONCANCEL";
        public const string DownLoadfailed = "DownLoadfailed";
        /// <summary>
        /// The value is spelt AUTOUPDATE_DONWLOADCANCEL_MSG, and anything matched against this key
        /// must use that spelling letter for letter.
        /// </summary>
        public const string DownCancel = "AUTOUPDATE_DONWLOADCANCEL_MSG";
        public const string Form_CheckUpdates_title = "AUTOUPDATE_CHECKUPDATE_TITLE";
        public const string Form_CheckUpdates_Content = "AUTOUPDATE_CHECKUPDATE_Content";
        public const string Form_CheckUpdates_ButUpdate = "AUTOUPDATE_CHECKUPDATE_BUTUPDATE";
        public const string Form_CheckUpdates_ButCancel = "PHOTOS_SET_TIMER_BUTTONCANCEL";
        public const string Form_AutoUpdates_Download = "AUTOUPDATE_DOWNLOAD";
        public const string Form_AutoUpdates_Installation = "AUTOUPDATE_INSTALLATION";
        public const string Form_AutoUpdates_ButCancel = "PHOTOS_SET_TIMER_BUTTONCANCEL";
        public const string UpdatedSuccessfully = "AUTOUPDATE_UPDATESUCCESSFULLY";
        public const string Updatedfailed = "AUTOUPDATE_UPDATEFAILED";
        /// <summary>
        /// These two repeat their own names, unlike the AUTOUPDATE_ keys around them.
        /// </summary>
        public const string ClosedurDrive = "ClosedurDrive";
        public const string DisabledInternetConnection = "DisabledInternetConnection";
        /// <summary>
        /// Retry reuses the AUTOUPDATE_CHECKUPDATE_ prefix of the check-updates window keys.
        /// </summary>
        public const string Retry = "AUTOUPDATE_CHECKUPDATE_RETRY";

    }
}
