/*
 * Holds the client's shared fixed values in one static class: drawing margins and thumbnail sizes,
 * key codes, names of configuration and localization entries, composite-format templates for
 * web-service query text, service base addresses, and file-system paths computed from the folder
 * of the running executable. There are no method bodies; all behaviour is static initialization,
 * which runs the field initializers once, top to bottom, before the first static field is read.
 * Many addresses and paths are built by concatenating a field declared earlier, so they capture
 * that field's value at that moment, and reassigning a mutable host field later does not change
 * what was built from it. Base addresses ending in '?' and the data templates, which produce query
 * text without a leading '?', concatenate into a full request address.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace urDrive.Utility
{
    /// <summary>
    /// Only static members, so an instance carries no state. const members are compile-time
    /// literals copied into every place that reads them, so reading KEY_ENTER does not run the type
    /// initializer, while reading a static field such as strAppConfigFullPath does. If any field
    /// initializer throws, for instance Path.GetFullPath on an unusable start path, the runtime
    /// raises TypeInitializationException and every later read of a static field in this class
    /// fails the same way. Inside this class the simple name TimeSpan means the int constant
    /// declared below, not System.TimeSpan, so the struct needs its full name here.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Process-wide flag that starts as false; it is a plain mutable static field with no
        /// locking, so whichever code assigns it last decides what every later reader sees, on any
        /// thread.
        /// </summary>
        public static bool bNortonInstalled = false;
        /// <summary>
        /// static readonly rather than const: its value is read from this field at run time instead
        /// of being copied into other assemblies at compile time, so changing the text only needs
        /// this assembly rebuilt.
        /// </summary>
        public static readonly string URDRIVE_UDISK_MANUFACTURER = "FENNETRO";
        /// <summary>
        /// The following constants is used for Winform GDI Drawing.
        /// </summary>
        public const int MarginLeft = 3;
        /// <summary>
        /// Horizontal margins are 3 on each side and vertical ones 0; for a cell 100 wide,
        /// subtracting MarginLeft and MarginRight leaves 94 for content while the height stays
        /// whole. These are unrelated to Margin_Right further down, which is 140.
        /// </summary>
        public const int MarginRight = 3;
        public const int MarginTop = 0;
        public const int MarginBottom = 0;
        /// <summary>
        /// The url for the anti-virus service.
        /// </summary>
        public const string urDrive_ANTI_VIRUS = "http://us.norton.com/nortonlive/urdrive/index.jsp?lg=";
        /// <summary>
        /// The url for the SollaniaKids service.
        /// </summary>
        public const string urDrive_FOOZKIDS = "https://www.portal.example/sollania-kids/homepage/partner/fennetro?act-local=";
        /// <summary>
        /// The staging server URL.
        /// </summary>
        public const string stagingServer_URL = "http://staging.example/";
        /// <summary>
        /// The fourth columun set of key-value pair for AppConfig.xml file.
        /// </summary>
        public const string con_urAppZoneHomePage = "urAppZoneHomePage";
        /// <summary>
        /// The list views' messages: the cross-module message names.
        /// </summary>
        public const string MSG_LISTVIEW_EXECUTE_SEARCH = CrossModuleMessages.ExecuteSearch;
        /// <summary>
        /// Each MSG_LISTVIEW constant is an alias of a CrossModuleMessages member and so holds
        /// exactly the same string; the language only allows this because that member is itself a
        /// constant. Comparisons and switch labels give the same result with either name, and a
        /// change to the text in CrossModuleMessages reaches these on the next build.
        /// </summary>
        public const string MSG_LISTVIEW_CHANGE_TO_DETAILS_VIEW = CrossModuleMessages.UListView_ChangeToDetailsView;
        public const string MSG_LISTVIEW_CHANGE_TO_THUMBNAILS_VIEW = CrossModuleMessages.UListView_ChangeToThumbnailsView;
        public const string MSG_LISTVIEW_UPDATE_LABELEDITOR = CrossModuleMessages.UListView_ActiveLabeleditor;
        /// <summary>
        /// Plain tag strings whose value equals the suffix of the field name, e.g. con_Top25 is
        /// "Top25"; the == operator on strings is an ordinal, case-sensitive check, so "top25"
        /// would not match.
        /// </summary>
        public const string con_Featured = "Featured";
        public const string con_Top25 = "Top25";
        public const string con_Categories = "Categories";
        /// <summary>
        /// Key names, not addresses: con_urAppZoneHostAddress holds the text
        /// "urAppZoneHostAddress", and the address itself lives under that key in the
        /// configuration, like con_urAppZoneHomePage above.
        /// </summary>
        public const string con_urAppZoneHostAddress = "urAppZoneHostAddress";
        public const string con_urAppZoneSearchPage = "urAppZoneSearchPage";
        public const string con_urAppZoneWS = "urAppZoneWS";
        public const string con_MySosWS = "MySosWS";
        /// <summary>
        /// Config key for Forget & SignUp 
        /// </summary>
        public const string con_FORGET_PASSWORD_URL = "FORGET_PASSWORD_URL";
        /// <summary>
        /// Like con_FORGET_PASSWORD_URL above, these hold configuration key names ending in _URL,
        /// not addresses; each value repeats the part of the field name after con_, e.g.
        /// con_GETCLIENT_URL is "GETCLIENT_URL". Address fields with matching stems, such as
        /// GETCLIENT, are built separately from UrDriveAppUrl further down, and nothing in this
        /// class links a key to one of them.
        /// </summary>
        public const string con_SIGN_UP_URL = "SIGN_UP_URL";
        public const string con_SETSESSION_URL = "SETSESSION_URL";
        public const string con_GETWHATSBANNER_URL = "GETWHATSBANNER_URL";
        public const string con_GETDASHBANNER_URL = "GETDASHBANNER_URL";
        public const string con_GETLATESTDASHBANNER_URL = "GETLATESTDASHBANNER_URL";
        public const string con_GETLATESTCLIENT_URL = "GETLATESTCLIENT_URL";
        public const string con_USAGETRACKING_URL = "USAGETRACKING_URL";
        public const string con_GETCLIENT_URL = "GETCLIENT_URL";
        /// <summary>
        /// The following parameters is used for CheckURDriveAppStoreIsExists method.
        /// </summary>
        public const string URDRIVE_APPSTORE_APPEXIST = "URDRIVE_APPSTORE_APPEXIST";
        public const string PRM_URDRIVE_APPSTORE_NEEDOWN = "PRM_URDRIVE_APPSTORE_NEEDOWN";
        /// <summary>
        /// The following parameters is used for PIN paramter passing.
        /// </summary>
        public const string URDRIVE_APPSTORE_NEEDLOGIN_TOTEM = "NEED-LOG";
        /// <summary>
        /// Several of these markers are prefixes of, or contained in, one another: "UR-DL" starts
        /// with URDRIVE_APPSTORE_DOWNLOAD_ATTRIBUTENAME ("UR-"), and "RE-FL-" contains "FL-"
        /// without starting with it. Code that classifies a string with StartsWith or Contains must
        /// test the longer marker first; otherwise "UR-DL..." is taken as a plain "UR-" match, and
        /// under Contains "RE-FL-..." as a "FL-" match.
        /// </summary>
        public const string URDRIVE_APPSTORE_TOTEM_URDL = "UR-DL";
        public const string URDRIVE_APPSTORE_TOTEM_REURDL = "RE-UR-DL";
        public const string URDRIVE_APPSTORE_NEEDOWN_TOTEM = "NEED-OWN";
        public const string URDRIVE_APPSTORE_BOUGHT_TOTEM = "AT-";
        public const string URDRIVE_APPSTORE_FLASH_TOTEM = "FL-";
        public const string URDRIVE_APPSTORE_DUPLICATE_FLASH_TOTEM = "RE-FL-";
        public const string URDRIVE_APPSTORE_SUBMIT_TOTEM = "SUB";
        public const string URDRIVE_APPSTORE_NEEDLOGIN_ATTRIBUTENAME = "ur_id";
        public const string URDRIVE_APPSTORE_DOWNLOAD_ATTRIBUTENAME = "UR-";
        /// <summary>
        /// The following parameters is used for MusicStore.
        /// </summary>
        public const string URDRIVE_MUSICSTORE_PREVIEW = "urdrivepreview";
        /// <summary>
        /// A prefix ending in an underscore, 14 characters long, so whatever follows it is
        /// recovered with Substring(14): "process_click_42" gives "42".
        /// </summary>
        public const string URDRIVE_MUSICSTORE_DOWNLOADING_TRACK_PRESTR = "process_click_";

        /// <summary>
        /// Three-character prefix: "BI-123".Substring(3) yields "123". None of the store markers
        /// above starts with "BI", so a StartsWith test on it cannot be claimed by them.
        /// </summary>
        public const string URDRIVE_APPSTORE_GETITAEMINFOR_PREFIX = "BI-";

        /// <summary>
        /// Starts with '&amp;', so it continues a query that already has a parameter: "home.do?x=1"
        /// + localizationParam + "en" gives "home.do?x=1&amp;local=en". The status field further
        /// down works the same way.
        /// </summary>
        public const string localizationParam = "&local=";

        /// <summary>
        /// The following parameters is used for AppStore and MusicStore.
        /// </summary>
        public const string URDRIVE_APPSTORE_UNLOGIN = "UNLOGIN";
        public const string urDriveUUID = "UUID";
        public const string MusicStore = "MusicStore";
        /// <summary>
        /// Ends in '?', ready for the four-placeholder DATAPLATE template below it:
        /// string.Format(URDRIVE_MUSICSTORE_DATAPLATE, "s1", "k1", "e1", "r1") yields
        /// session_key=s1&amp;api_key=k1&amp;email=e1, then the fixed store parameter, then
        /// &amp;return_url=r1. The template does no escaping, so an e-mail or return address
        /// containing '&amp;' or '=' has to be URL-encoded before it is passed in, or it splits
        /// into extra parameters.
        /// </summary>
        public const string URDRIVE_MUSICSTORE_GETLOGINURL = "http://services.example/musicstore/get-login-url?";
        /// <summary>
        /// The following parameters is used for MusicStore.
        /// </summary>
        public const string URDRIVE_MUSICSTORE_DATAPLATE = "session_key={0}&api_key={1}&email={2}&store=7digital.com&return_url={3}";
        /// <summary>
        /// Three arguments fill co, lang and did in that order; fid and dt are fixed text.
        /// string.Format with ("us", "en", "d1") gives "co=us&amp;lang=en&amp;did=d1" followed by
        /// the fixed fid and dt pairs; fewer than three arguments throws FormatException, and extra
        /// ones are ignored.
        /// </summary>
        public const string URDRIVE_MUSICSTOREHOMEPAGE_DATAPLATE = "co={0}&lang={1}&did={2}&fid=YOUR_FID&dt=thumbdrive";
        /// <summary>
        /// The following parameters is used for MusicStore WebServices
        /// </summary>
        public const string URDRIVE_MUSICSTORE_GETHOMEPAGEURL = "http://musicdirectory.example/getmusic/GetMusicDirectory.svc/location?";
        /// <summary>
        /// Ends in '?', like URDRIVE_MUSICSTORE_GETHOMEPAGEURL above, so query text is appended
        /// directly without a separator of its own.
        /// </summary>
        public const string URDRIVE_MUSICSTORE_GETMUSICLATEST = "http://services.example/webservices/get-music-latest?";
        /// <summary>
        /// Unlike the addresses around it, this starts with '?' and carries two fixed parameters,
        /// so it begins a query and belongs after a path without one; after an address already
        /// ending in '?' the result would contain "??".
        /// </summary>
        public const string URDRIVE_MUSICSTORE_FUHUID = "?shop=YOUR_SHOP_ID&partner=YOUR_PARTNER_ID";

        /// <summary>
        /// The following constants is used for Localization methodology.
        /// </summary>
        public const string strCultureInfo_ZH_Simplified = "简体中文 (Simplified Chinese)";
        /// <summary>
        /// Display names, one per language; the identical texts are repeated as literals in
        /// ArrLanguageNames near the bottom rather than referenced, so editing one copy leaves the
        /// other unchanged and the two must be kept equal by hand.
        /// </summary>
        public const string strCultureInfo_ZH_Traditional = "繁體中文(Traditional Chinese)";
        public const string strCultureInfo_EN = "English";
        public const string strCultureInfo_FR = "Français (French)";
        public const string strCultureInfo_IT = "Italiano (Italian)";
        public const string strCultureInfo_DE = "Deutsch (German)";
        public const string strCultureInfo_ES = "Español (Spanish)";
        public const string strCultureInfo_PT = "Português (Portuguese)";
        public const string strCultureInfo_PL = "Polski (Polish)";
        public const string strCultureInfo_TR = "Türkçe (Turkish)";
        public const string strCultureInfo_JA = "日本語 (Japanese)";
        public const string strCultureInfo_RU = "Русский (Russian)";
        public const string strCultureInfo_TH = "ไทย คำพูด  (Thai)";

        /// <summary>
        /// Short codes paired by suffix with the display names above, e.g. strLanguageCode_PL "pl"
        /// with strCultureInfo_PL. The two Chinese entries follow the older .NET zh-CHS / zh-CHT
        /// naming in lower case rather than zh-Hans / zh-Hant. ArrLanguageCodes lists the same 13
        /// codes in another order (English first, ru before tr and ja), so an index into that array
        /// must not be mapped through the order of these declarations.
        /// </summary>
        public const string strLanguageCode_ZH_Simplified = "zh-chs";
        public const string strLanguageCode_ZH_Traditional = "zh-cht";
        public const string strLanguageCode_EN = "en";
        public const string strLanguageCode_FR = "fr";
        public const string strLanguageCode_IT = "it";
        public const string strLanguageCode_DE = "de";
        public const string strLanguageCode_ES = "es";
        public const string strLanguageCode_PT = "pt";
        public const string strLanguageCode_PL = "pl";
        public const string strLanguageCode_TR = "tr";
        public const string strLanguageCode_JA = "ja";
        public const string strLanguageCode_RU = "ru";
        public const string strLanguageCode_TH = "th";
        /// <summary>
        /// The following constants is used for urSollaniaHelper.cs.
        /// </summary>
        public const string EncryptKey = "YOUR_ENCRYPT_KEY";
        /// <summary>
        /// The following constants is used for CheckDriveSpace
        /// </summary>
        public const double urDriveSaftySpace = 1024 * 1024 * 10;
        /// <summary>
        /// The following constants is used for sollaniaCenterHelper
        /// </summary>
        public const string SETSESSION_DATATEMPLATE = "apikey={0}&uuid={1}&clientver={2}&bannerver={3}&browser={4}&language={5}&country={6}&pidvid={7}&ip={8}&autoupdate={9}";
        /// <summary>
        /// Like SETSESSION_DATATEMPLATE above, which needs ten arguments {0} to {9}, each template
        /// here is a composite format string: string.Format must receive at least the highest index
        /// plus one arguments or it throws FormatException. This one takes three, e.g. ("k", "m",
        /// "pw") gives "api_key=k&amp;email=m&amp;password=pw"; values go in unescaped, so any
        /// containing '&amp;', '=' or '+' must be URL-encoded first.
        /// </summary>
        public const string URFOOZ_SIGNIN_DATATEMPLATE = "api_key={0}&email={1}&password={2}";
        public const string URFOOZ_GETUSERINFO_DATATEMPLATE = "api_key={0}&session_key={1}";
        /// <summary>
        /// URFOOZ_SESSIONSTART_DATATEMPLATE, URFOOZ_SESSIONEND_DATATEMPLATE and SESSION_END_DATA
        /// hold identical text, so the same three arguments give the same query for start and end;
        /// which service receives it depends only on the address it is appended to, such as
        /// URFOOZ_SESSIONSTART_URL or URFOOZ_SESSIONEND_URL.
        /// </summary>
        public const string URFOOZ_SESSIONSTART_DATATEMPLATE = "apikey={0}&urfoozid={1}&sessid={2}";
        public const string URFOOZ_SESSIONEND_DATATEMPLATE = "apikey={0}&urfoozid={1}&sessid={2}";
        /// <summary>
        /// The bannerids slot is a single placeholder, so several ids can only pass through {3} as
        /// one string that is already joined.
        /// </summary>
        public const string GET_BANNER_DATATEMPLATE = "apikey={0}&uuid={1}&sessid={2}&bannerids={3}";
        /// <summary>
        /// Same text as URFOOZ_GETUSERINFO_DATATEMPLATE two lines up, so both produce the same
        /// output for the same two arguments.
        /// </summary>
        public const string SIGNINOUT_DATA_TEMPLATE = "api_key={0}&session_key={1}";
        public const string SESSION_END_DATA = "apikey={0}&urfoozid={1}&sessid={2}";
        /// <summary>
        /// {3} carries free-form comment text; a space, '&amp;' or '=' in it would land raw in the
        /// query and break the parameter list, so it needs URL-encoding before formatting.
        /// </summary>
        public const string FEEDBACK_DATA = "sessid={0}&emailAddr={1}&check_list={2}&comment={3}";
        /// <summary>
        /// Eight arguments in order: email, password, first name, last name, the opt-in flag, then
        /// ver, model and uuid, the same three parameter names that URFOOZSERVER_SUFFIX supplies.
        /// </summary>
        public const string URFOOZ_SIGNUP_DATA_TEMPLATE = "email={0}&password={1}&first_name={2}&last_name={3}&email_opt_in={4}&ver={5}&model={6}&uuid={7}";
        public const string URFOOZ_ACCOUNTUP_DATA_TEMPLATE = "session_key={0}&api_key={1}&old_pass={2}";
        /// <summary>
        /// Despite the _URL suffix this is query text, not an address: five arguments, appended
        /// after an address ending in '?'. GET_CLIENTSOFTWARE_ID below is query text too and takes
        /// six arguments.
        /// </summary>
        public const string GET_CLIENTSOFTWARE_URL = "apikey={0}&uuid={1}&sessid={2}&clientid={3}&autoupdateid={4}";
        /// <summary>
        /// The following constants is used for get the latest clientVersion.
        /// </summary>
        public const string GET_CLIENTSOFTWARE_ID = "apikey={0}&uuid={1}&sessid={2}&clientver={3}&browser={4}&autoupdate={5}";
        /// <summary>
        /// The following constans is used for endKeypress and mouse eventing for Tree.
        /// </summary>
        public const int KEY_ENTER = 13;
        /// <summary>
        /// KEY_ENTER above and these values equal the System.Windows.Forms.Keys members of the same
        /// name (Keys.Enter 13, Keys.Escape 27, Keys.Left 37, Keys.Delete 46), so (int)e.KeyCode
        /// compares with them directly. KeyCode carries no modifier bits, so Ctrl+C still gives 67
        /// and the Control state is read separately; KeyData would include the modifier flag and no
        /// longer equal 67.
        /// </summary>
        public const int KEY_ESC = 27;
        public const int KEY_LEFT_ARROW = 37;
        public const int KEY_UP_ARROW = 38;
        public const int KEY_RIGHT_ARROW = 39;
        public const int KEY_DOWN_ARROW = 40;
        public const int KEY_DEL = 46;
        /// <summary>
        /// Letter codes are the upper-case ASCII values ('A' is 65, 'C' 67, 'V' 86, 'X' 88) whether
        /// or not Shift is held, because key codes identify the key, not the character typed.
        /// </summary>
        public const int KEY_A = 65;
        public const int KEY_C = 67;
        public const int KEY_V = 86;
        public const int KEY_X = 88;
        /// <summary>
        /// F2 is 113 and F5 is 116 because function-key codes start at 112 for F1.
        /// </summary>
        public const int KEY_F2 = 113;
        public const int KEY_F5 = 116;
        /// <summary>
        /// The following constants is used for GetMp3TAGInfo 
        /// </summary>
        public const string strMp3DefaultTitle = "Song Title: unknown - Artist: unknown - Album: unknown";
        /// <summary>
        /// The following constants is used for ulocalXMLHelper.cs.
        /// </summary>
        public const string FENNETRO_NEWS_ID = "FennetroNewsID";
        /// <summary>
        /// Element or key names, not data. URDRIVECLIENT_COUNTRY is "Country" with a capital C,
        /// while urDriveCountry further down is "country" in lower case; XML names are
        /// case-sensitive, so the two never match the same element.
        /// </summary>
        public const string ADSBANNER_ID = "ADSBannerID";
        public const string LANGUAGE_CODE = "LanguageCode";
        public const string INITIAL_URDRIVE = "InitialUrDrive";
        public const string URDRIVECLIENT_COUNTRY = "Country";
        public const string URDRIVECLIENT_REGION = "Region";
        /// <summary>
        /// Fixed values rather than key names; ClientBannerVersion is the string "1", so it can
        /// fill a text slot such as bannerver in SETSESSION_DATATEMPLATE without conversion.
        /// </summary>
        public const string ClientBrowserType = "ff";
        public const string ClientBannerVersion = "1";
        /// <summary>
        /// The following constants is used for GetFennetroNews, GetADSBanner
        /// </summary>
        public const int TimeSpan = 10;
        /// <summary>
        /// The following constants is used for GetLocalApplicationSetting
        /// </summary>
        public const string BACKGROUND_IMAGE = "BackgroundImage";
        /// <summary>
        /// Setting names; the stored entry is found by the string value, so changing a value, even
        /// its spelling, stops matching any entry already saved under the old text.
        /// </summary>
        public const string BACKGROUND_LAYOUT = "BackgroundLayout";
        public const string AVATARICO = "AvatarIco";
        public const string ROLLOVER_SETTINGS = "RollOverSetting";
        public const string PREVIEWWINDOW_SETTINGS = "PreviewWindowSetting";
        public const string MP3PLAYERVOLUME = "MP3PlayerVolume";
        public const string MP3PLAYER_LOOP_SETTING = "MP3PlayerLoopSetting";
        public const string MP3PLAYER_RANDOM_SETTING = "MP3PlayerRandomSetting";
        /// <summary>
        /// Field name and value are both spelled SildeShowTimerInterval; because the value is the
        /// lookup key, respelling it would lose any interval already stored under this text.
        /// </summary>
        public const string SildeShowTimerInterval = "SildeShowTimerInterval";
        public const string SlideShowRepeat = "SlideShowRepeat";
        /// <summary>
        /// From here the values no longer always mirror the field names: WEBSERVICEURL_APPSTORE
        /// holds "AppStoreServer" and AUTOUPDATE_CANCELCONFIRM holds "AutoUpdateCancelPopUp".
        /// Stored settings are matched by the value, so search data files for it, not for the
        /// identifier.
        /// </summary>
        public const string WEBSERVICEURL = "WebServiceURL";
        public const string WEBSERVICEURL_FENNETRO = "FennetroServer";
        public const string WEBSERVICEURL_APPSTORE = "AppStoreServer";
        public const string AUTOUPDATE = "AutoUpdate";
        public const string AUTOUPDATE_CHOICE = "AutoUpdateChoice";
        public const string AUTOUPDATE_LASTTIME = "AutoUpdateLastModifyTime";
        public const string AUTOUPDATE_CANCELCONFIRM = "AutoUpdateCancelPopUp";
        /// <summary>
        /// One display-mode key per module (files, photos, music, videos), so each list view's mode
        /// is stored under its own name instead of one shared setting.
        /// </summary>
        public const string MyFilesListViewDisplayMode = "MyFilesListViewDisplayMode";
        public const string MyPhotosListViewDisplayMode = "MyPhotosListViewDisplayMode";
        public const string MyMusicListViewDisplayMode = "MyMusicListViewDisplayMode";
        public const string MyVideosListViewDisplayMode = "MyVideosListViewDisplayMode";
        public const string ShowGamesPanelInstruction = "ShowGamesPanelInstruction";
        public const string URLYOUTUBE = "URLYOUTUBE";
        public const string NAVIGATIONCAPTIONYOUTUBE = "NAVIGATIONCAPTIONYOUTUBE";
        /// <summary>
        /// Localization keys.
        /// </summary>
        public const string URDRIVE_FENNETRO_COMPANY = "URDRIVE_FENNETRO_COMPANY";
        /// <summary>
        /// Resource keys for localized text. The key looked up is the value, which in some cases
        /// differs from the field name: LOGIN_SIGNUIN holds "LOGIN_SIGNIN", CONTEXT_MENU_RENAME
        /// holds "URDRIVE_MENU_RENAME", UninstallerMessage holds "prmUninstallerMessage". When
        /// adding a translation or tracing a missing string, search the resource files for the
        /// value.
        /// </summary>
        public const string URDRIVE_CAPACITY_USED = "URDRIVE_CAPACITY_USED";
        public const string prmLoginCheckErrorMessage = "PRM_LOGINCHECK_ERRORMESSAGE";
        public const string prmNetworkMessage = "PRM_NETWORK_NOTRESPONDINGMESSAGE";
        public const string DisabledInternetConnection = "DISABLED_INTERNET_CONNECTION";
        public const string PRM_CLOSING_URDRIVE = "PRM_CLOSING_URDRIVE";
        public const string PRM_FILE_RENAME_WITH_UNRECOGNIZED_EXTENSION = "PRM_FILE_RENAME_WITH_UNRECOGNIZED_EXTENSION";
        public const string URDRIVE_LAUNCH_URDRIVESPACEINFO = "URDRIVE_LAUNCH_URDRIVESPACEINFO";
        public const string URDRIVE_RUNNING_URDRIVERUNNINGDRIVESPACEINFO = "URDRIVE_RUNNING_URDRIVERUNNINGDRIVESPACEINFO";
        public const string URDRIVE_SYSTEMINFO_AUTHENATICATION = "URDRIVE_SYSTEMINFO_AUTHENATICATION";
        /// <summary>
        /// These three keys cover the OK, Yes and No captions, so a dialog can take its button text
        /// from the same resource set as its message text.
        /// </summary>
        public const string URDRIVE_SYSTEM_BUTTON_OK = "URDRIVE_SYSTEM_BUTTON_OK";
        public const string URDRIVE_SYSTEM_BUTTON_YES = "URDRIVE_SYSTEM_BUTTON_YES";
        public const string URDRIVE_SYSTEM_BUTTON_NO = "URDRIVE_SYSTEM_BUTTON_NO";
        public const string UninstallerMessage = "prmUninstallerMessage";
        public const string MYFILES_NEWFOLDER = "MYFILES_NEWFOLDER";
        public const string MYMUSIC_UNTITLED_PLAYLIST = "MYMUSIC_UNTITLED_PLAYLIST";
        public const string MYMUSIC_RECENTLY_PLAYED = "MYMUSIC_RECENTLY_PLAYED";
        public const string URDRIVE_MODULE_MYPURCHASEDMUSIC = "URDRIVE_MODULE_MYPURCHASEDMUSIC";
        public const string MYPHOTOS_UNTITLED_ALBUM = "MYPHOTOS_UNTITLED_ALBUM";
        public const string MYVIDEOS_UNTITLED_VIDEOCOLLECTION = "MYVIDEOS_UNTITLED_VIDEOCOLLECTION";
        public const string PRM_DELETE_CONFIRMATION_PROMPT = "PRM_DELETE_CONFIRMATION_PROMPT";
        public const string PRM_DELETE_CONFIRMATION_PROMPT_GENERIC = "PRM_DELETE_CONFIRMATION_PROMPT_GENERIC";
        public const string PRM_DELETE_READ_ONLY_CONFIRMATION_PROMPT_GENERIC = "PRM_DELETE_READ_ONLY_CONFIRMATION_PROMPT_GENERIC";
        public const string ErrorInfoNotEnoughSpace = "ErrorInfoNotEnoughSpace";
        /// <summary>
        /// These are keys, whereas strMp3DefaultTitle above is fixed English text; anything shown
        /// through that constant stays in English whichever language is selected.
        /// </summary>
        public const string MP3PLAYER_SONGTITLE = "MP3PLAYER_SONGTITLE";
        public const string MP3PLAYER_SONGARTIST = "MP3PLAYER_SONGARTIST";
        public const string MP3PLAYER_SONGALBUM = "MP3PLAYER_SONGALBUM";
        public const string MP3PLAYER_UNKNOWN = "MP3PLAYER_UNKNOWN";
        public const string MP3PLAYER_TOOLTIPS_BACK = "MP3PLAYER_TOOLTIPS_BACK";
        public const string MP3PLAYER_TOOLTIPS_PLAY = "MP3PLAYER_TOOLTIPS_PLAY";
        public const string MP3PLAYER_TOOLTIPS_PAUSE = "MP3PLAYER_TOOLTIPS_PAUSE";
        public const string MP3PLAYER_TOOLTIPS_FORWARD = "MP3PLAYER_TOOLTIPS_FORWARD";
        public const string MP3PLAYER_TOOLTIPS_REPEAT = "MP3PLAYER_TOOLTIPS_REPEAT";
        public const string MP3PLAYER_TOOLTIPS_SHUFFLE = "MP3PLAYER_TOOLTIPS_SHUFFLE";
        public const string MP3PLAYER_TOOLTIPS_VOLUME = "MP3PLAYER_TOOLTIPS_VOLUME";
        public const string LOGIN_FEEDBACK_DES = "FEEDBACK_ASKLOGIN";
        public const string LOGIN_WINDOWS_TITLE = "LOGIN_WINDOWS_TITLE";
        public const string LOGIN_DESCRIPTION = "LOGIN_DESCRIPTION";
        public const string LOGIN_EMAIL = "LOGIN_EMAIL";
        public const string LOGIN_PASSWORD = "LOGIN_PASSWORD";
        public const string LOGIN_FORGEETPASSWORD = "LOGIN_FORGEETPASSWORD";
        public const string LOGIN_SIGNUIN = "LOGIN_SIGNIN";
        public const string LOGIN_SIGNUP = "LOGIN_SIGNUP";
        public const string LOGIN_CANCEL = "LOGIN_CANCEL";
        public const string LOGIN_NOTMEMBER = "LOGIN_NOTMEMBER";
        public const string LOGIN_FORFREE = "LOGIN_FORFREE";
        /// <summary>
        /// Field names use the prm camel-case form while the values use the upper-case PRM_ form,
        /// e.g. prmEmailEmptyMessage holds "PRM_EMAIL_EMPTYMESSAGE".
        /// </summary>
        public const string prmEmailEmptyMessage = "PRM_EMAIL_EMPTYMESSAGE";
        public const string prmPasswordEmptyMessage = "PRM_PASSWORD_EMPTYMESSAGE";
        public const string PRM_DELETEINFO = "PRM_DELETEINFO";
        public const string URDRIVE_MODULE_MYFILES = "URDRIVE_MODULE_MYFILES";
        public const string URDRIVE_MODULE_MYPHOTOS = "URDRIVE_MODULE_MYPHOTOS";
        public const string URDRIVE_MODULE_MYALBUMS = "URDRIVE_MODULE_MYALBUMS";
        public const string URDRIVE_MODULE_VIDEOPLAYER = "URDRIVE_MODULE_VIDEOPLAYER";
        public const string URDRIVE_MODULE_MYMUSIC = "URDRIVE_MODULE_MYMUSIC";
        public const string URDRIVE_MODULE_MYPLAYLISTS = "URDRIVE_MODULE_MYPLAYLISTS";
        public const string URDRIVE_MODULE_MYVIDEOS = "URDRIVE_MODULE_MYVIDEOS";
        public const string URDRIVE_MODULE_MYVIDEOCOLLECTIONS = "URDRIVE_MODULE_MYVIDEOCOLLECTIONS";
        public const string URDRIVE_MODULE_MYAPPSTORE = "URDRIVE_MODULE_MYAPPSTORE";
        public const string URDRIVE_MODULE_MYHELP = "URDRIVE_MODULE_MYHELP";
        public const string URDRIVE_MODULE_MYSETTINGS = "URDRIVE_MODULE_MYSETTINGS";
        public const string URDRIVE_MODULE_MYAPPS = "URDRIVE_MODULE_MYAPPS";
        public const string URDRIVE_MODULE_GENERAL = "URDRIVE_MODULE_GENERAL";
        public const string URDRIVE_MODULE_BACKGROUND = "URDRIVE_MODULE_BACKGROUND";
        public const string URDRIVE_MODULE_AVATAR = "URDRIVE_MODULE_AVATAR";
        public const string URDRIVE_MODULE_USERGUIDE = "URDRIVE_MODULE_USERGUIDE";
        public const string URDRIVE_MODULE_HELPVIDEO = "URDRIVE_MODULE_HELPVIDEO";
        public const string URDRIVE_MODULE_ABOUT = "URDRIVE_MODULE_ABOUT";
        /// <summary>
        /// These three point at keys outside the URDRIVE_MODULE_ family: "DROPDOWN_MENU_MYACCOUNT",
        /// "MyAccount_AccountInfo_HeadTitle", and that same key plus "_Edit". Their captions
        /// therefore share text with anything else using those keys, and the resource entries carry
        /// these exact names.
        /// </summary>
        public const string URDRIVE_MODULE_MYACCOUNT = "DROPDOWN_MENU_MYACCOUNT";
        public const string URDRIVE_MODULE_ACCOUNTINFO = "MyAccount_AccountInfo_HeadTitle";
        public const string URDRIVE_MODULE_EDITACCOUNTINFO = "MyAccount_AccountInfo_HeadTitle_Edit";
        public const string URDRIVE_MODULE_EDITPAYMENTINFO = "URDRIVE_MODULE_EDITPAYMENTINFO";
        public const string URDRIVE_MODULE_SIGNOUT = "URDRIVE_MODULE_SIGNOUT";
        public const string URDRIVE_MODULE_MUSIC = "URDRIVE_MODULE_MUSIC";
        public const string URDRIVE_MODULE_APPS = "URDRIVE_MODULE_APPS";
        public const string URDRIVE_MODULE_APPSTORE = "URDRIVE_MODULE_APPSTORE";
        public const string URDRIVE_MODULE_MUSICSTORE = "URDRIVE_MODULE_MUSICSTORE";
        public const string URDRIVE_MODULE_PURCHASEDAPPS = "URDRIVE_MODULE_PURCHASEDAPPS";
        public const string URDRIVE_MODULE_DOWNLOADS = "URDRIVE_MODULE_DOWNLOADS";
        public const string URDRIVE_MODULE_LIBRARY = "URDRIVE_MODULE_LIBRARY";
        public const string URDRIVE_MODULE_STORE = "URDRIVE_MODULE_STORE";
        public const string URDRIVE_MODULE_HOME = "URDRIVE_MODULE_HOME";
        public const string URDRIVE_MODULE_FENNETRONEWS = "URDRIVE_MODULE_FENNETRONEWS";
        public const string URDRIVE_FENNETRONEW_TITLE = "URDRIVE_FENNETRONEW_TITLE";
        public const string URDRIVE_MODULE_MYPHOTOS_LIBRARY = "URDRIVE_MODULE_MYPHOTOS_LIBRARY";
        public const string URDRIVE_MODULE_ALLMYPHOTOS = "URDRIVE_MODULE_ALLMYPHOTOS";
        public const string URDRIVE_MODULE_ALLMYALBUMS = "URDRIVE_MODULE_ALLMYALBUMS";
        public const string URDRIVE_SLIDESHOW_LOADING = "URDRIVE_SLIDESHOW_LOADING";
        public const string URDRIVE_MODULE_MYVIDEOS_LIBRARY = "URDRIVE_MODULE_MYVIDEOS_LIBRARY";
        public const string URDRIVE_MODULE_ALLMYVIDEOS = "URDRIVE_MODULE_ALLMYVIDEOS";
        public const string URDRIVE_MODULE_ALLMYVIDEOSCOLLECTIONS = "URDRIVE_MODULE_ALLMYVIDEOSCOLLECTIONS";
        public const string URDRIVE_SETTING_UPLOADFAILED = "URDRIVE_SETTING_UPLOADFAILED";
        public const string URDRIVE_SETTING_DELETE_PLSSELECTONE = "URDRIVE_SETTING_DELETE_PLSSELECTONE";
        public const string URDRIVE_SETTING_DELETE_WARNNING = "URDRIVE_SETTING_DELETE_WARNNING";
        public const string URDRIVE_SETTING_DELETE_FAILED = "URDRIVE_SETTING_DELETE_FAILED";
        public const string URDRIVE_SETTING_DELETE_CURRENTBACKGROUND = "URDRIVE_SETTING_DELETE_CURRENTBACKGROUND";
        public const string URDRIVE_SETTING_DELETE_CURRENTAVATAR = "URDRIVE_SETTING_DELETE_CURRENTAVATAR";
        /// <summary>
        /// One search-scope key per target; the suffix keeps its mixed case, e.g.
        /// "SEARCHBAR_SEARCHTYPE_MyFiles", and a default ResourceManager lookup is case-sensitive,
        /// so the resource entry must match exactly.
        /// </summary>
        public const string SEARCHBAR_SEARCHTYPE_Yahoo = "SEARCHBAR_SEARCHTYPE_Yahoo";
        public const string SEARCHBAR_SEARCHTYPE_AppStore = "SEARCHBAR_SEARCHTYPE_AppStore";
        public const string SEARCHBAR_SEARCHTYPE_MusicStore = "SEARCHBAR_SEARCHTYPE_MusicStore";
        public const string SEARCHBAR_SEARCHTYPE_MyFiles = "SEARCHBAR_SEARCHTYPE_MyFiles";
        public const string SEARCHBAR_SEARCHTYPE_MyMusic = "SEARCHBAR_SEARCHTYPE_MyMusic";
        public const string SEARCHBAR_SEARCHTYPE_MyPhotos = "SEARCHBAR_SEARCHTYPE_MyPhotos";
        public const string SEARCHBAR_SEARCHTYPE_MyVideos = "SEARCHBAR_SEARCHTYPE_MyVideos";
        public const string SEARCHBAR_SEARCHTYPE_Help = "SEARCHBAR_SEARCHTYPE_Help";
        public const string Help_Search = "Help_Search";
        public const string Help_Next = "Help_Next";
        public const string Help_Previous = "Help_Previous";
        public const string Help_NoResults = "Help_NoResults";
        public const string PHOTOS_DELETEPHOTO = "PHOTOS_DELETEPHOTO";
        public const string PHOTOS_SET_TIMER_INTERVAL = "PHOTOS_SET_TIMER_INTERVAL";
        public const string PHOTOS_SET_TIMER_TITLE = "PHOTOS_SET_TIMER_TITLE";
        public const string PHOTOS_SET_TIMER_CONTENTTEXT1 = "PHOTOS_SET_TIMER_CONTENTTEXT1";
        public const string PHOTOS_SET_TIMER_CONTENTTEXT2 = "PHOTOS_SET_TIMER_CONTENTTEXT2";
        public const string PHOTOS_SET_TIMER_BUTTONOK = "PHOTOS_SET_TIMER_BUTTONOK";
        public const string PHOTOS_SET_TIMER_BUTTONCANCEL = "PHOTOS_SET_TIMER_BUTTONCANCEL";
        public const string PHOTOS_SET_TIMER_CHECKTEXT = "PHOTOS_SET_TIMER_CHECKTEXT";
        public const string PHOTOS_DIALOG_TITLE = "PHOTOS_DIALOG_TITLE";
        public const string SETTINGS_GENERAL_TITLE = "SETTINGS_GENERAL_TITLE";
        public const string SETTINGS_GENERAL_LAB_LANGUAGE = "SETTINGS_GENERAL_LAB_LANGUAGE";
        public const string SETTINGS_GENERAL_LAB_UNINSTALLER = "SETTINGS_GENERAL_LAB_UNINSTALLER";
        public const string SETTINGS_GENERAL_BUT_UNINSTALLER = "SETTINGS_GENERAL_BUT_UNINSTALLER";
        public const string SETTINGS_GENERAL_LAB_SOFTWAREUPDATE = "SETTINGS_GENERAL_LAB_SOFTWAREUPDATE";
        public const string SETTINGS_GENERAL_BUT_SOFTWAREUPDATE = "SETTINGS_GENERAL_BUT_SOFTWAREUPDATE";
        public const string SETTINGS_BACKGROUND_TITLE = "SETTINGS_BACKGROUND_TITLE";
        public const string SETTINGS_BACKGROUND_LAB_DESCRIPTION = "SETTINGS_BACKGROUND_LAB_DESCRIPTION";
        public const string SETTINGS_BACKGROUND_LAB_IMAGEBROWSER = "SETTINGS_BACKGROUND_LAB_IMAGEBROWSER";
        public const string SETTINGS_BACKGROUND_LAB_PREVIEW = "SETTINGS_BACKGROUND_LAB_PREVIEW";
        /// <summary>
        /// This and the next two values use the SETTING_BACKGROUD_ spelling, not
        /// SETTINGS_BACKGROUND_, and the resource entries have to carry that exact text.
        /// </summary>
        public const string SETTINGS_BACKGROUND_BUT_CHOOSE = "SETTING_BACKGROUD_UPLOAD";
        public const string SETTINGS_BACKGROUND_BUT_APPLY = "SETTINGS_BACKGROUND_BUT_APPLY";
        public const string SETTING_BACKGROUD_SELECT = "SETTING_BACKGROUD_SELECT";
        public const string SETTING_BACKGROUD_REMOVE = "SETTING_BACKGROUD_REMOVE";
        public const string SETTINGS_AVATAR_TITLE = "SETTINGS_AVATAR_DEFAULTAVATAR";
        public const string SETTINGS_AVATAR_LAB_DESCRIPTION = "SETTINGS_AVATAR_LAB_DESCRIPTION";
        public const string SETTINGS_AVATAR_DEFAULTAVATAR = "SETTINGS_AVATAR_SELECT";
        public const string SETTINGS_AVATAR_BUT_CHOOSE = "SETTINGS_AVATAR_BUT_CHOOSE";
        public const string SETTINGS_AVATAR_BUT_APPLY = "SETTINGS_AVATAR_BUT_APPLY";
        public const string SETTINGS_GENERAL_LAB_LANGUAGE_DESCRIPTION = "SETTINGS_GENERAL_LAB_LANGUAGE_DESCRIPTION";
        public const string SETTINGS_GENERAL_LAB_SOFTWAREUPDATE_DESCRIPTION = "SETTINGS_GENERAL_LAB_SOFTWAREUPDATE_DESCRIPTION";
        public const string SETTINGS_GENERAL_LAB_UNINSTALLER_DESCRIPTION = "SETTINGS_GENERAL_LAB_UNINSTALLER_DESCRIPTION";
        public const string SETTINGS_GENERAL_LAB_ROLLOVER = "SETTINGS_GENERAL_LAB_ROLLOVER";
        public const string SETTINGS_GENERAL_LAB_ROLLOVER_DESCRIPTION = "SETTINGS_GENERAL_LAB_ROLLOVER_DESCRIPTION";
        public const string SETTINGS_GENERAL_PREVIEWWINDOW_HEADER = "SETTINGS_GENERAL_PREVIEWWINDOW_HEADER";
        public const string SETTINGS_GENERAL_PREVIEWWINDOW_DESCRIPTION = "SETTINGS_GENERAL_PREVIEWWINDOW_DESCRIPTION";
        public const string WELCOME_TITLE = "WELCOME_TITLE";
        public const string WELCOME_BACKUP = "WELCOME_BACKUP";
        public const string WELCOME_MUSIC = "WELCOME_GAMES";
        public const string WELCOME_GAMES = "WELCOME_LABEL_FOOZKID";
        public const string WELCOME_SAFELY = "WELCOME_SAFELY";
        public const string WELCOME_APPZONE = "WELCOME_APPZONE";
        public const string WELCOME_STARTE = "WELCOME_STARTE";
        public const string WELCOME_MORE = "WELCOME_MORE";
        public const string URDRIVE_WELCOMEPANEL_FEATURESCAHNGEDWITHOUTNOTIC = "URDRIVE_WELCOMEPANEL_FEATURESCAHNGEDWITHOUTNOTIC";
        public const string WELCOME_NORTON = "WELCOME_NORTON";
        public const string WELCOME_NORTON_ICON = "WELCOME_LABEL_NORTON";
        public const string URDRIVE_WELCOMEPANEL_UDFENNETROBANNER = "URDRIVE_WELCOMEPANEL_UDFENNETROBANNER";
        public const string URDRIVE_WELCOMEPANEL_ANTIVIRUS_LABEL = "URDRIVE_WELCOMEPANEL_ANTIVIRUS_LABEL";
        public const string URDRIVE_WELCOMEPANEL_ANTIVIRUS_CONTENT = "URDRIVE_WELCOMEPANEL_ANTIVIRUS_CONTENT";
        public const string URDRIVE_WELCOMEPANEL_BROWSE_LABEL = "URDRIVE_WELCOMEPANEL_BROWSE_LABEL";
        public const string URDRIVE_WELCOMEPANEL_BROWSE_CONTENT_1 = "URDRIVE_WELCOMEPANEL_BROWSE_CONTENT_1";
        public const string URDRIVE_WELCOMEPANEL_BROWSE_CONTENT_2 = "URDRIVE_WELCOMEPANEL_BROWSE_CONTENT_2";
        public const string ROLLVOER_BROWSE_WELCOMEPAGE = "ROLLVOER_BROWSE_WELCOMEPAGE";
        public const string URDRIVE_WELCOMEPANEL_BACKUP_LABEL = "URDRIVE_WELCOMEPANEL_BACKUP_LABEL";
        public const string URDRIVE_WELCOMEPANEL_BACKUP_CONTENT = "URDRIVE_WELCOMEPANEL_BACKUP_CONTENT";
        public const string URDRIVE_WELCOMEPANEL_FOOZKIDS_LABEL = "URDRIVE_WELCOMEPANEL_FOOZKIDS_LABEL";
        public const string URDRIVE_WELCOMEPANEL_FOOZKIDS_CONTENT = "URDRIVE_WELCOMEPANEL_FOOZKIDS_CONTENT";
        public const string URDRIVE_WELCOMEPANEL_GAMES_LABEL = "URDRIVE_WELCOMEPANEL_GAMES_LABEL";
        public const string URDRIVE_WELCOMEPANEL_GAMES_CONTENT = "URDRIVE_WELCOMEPANEL_GAMES_CONTENT";
        public const string URDRIVE_WELCOMEPANEL_STORE_LABEL = "URDRIVE_WELCOMEPANEL_STORE_LABEL";
        public const string URDRIVE_WELCOMEPANEL_STORE_CONTENT = "URDRIVE_WELCOMEPANEL_STORE_CONTENT";
        /// <summary>
        /// Thumbnail sizes are square: 32 by 32 for the large form and 16 by 16 for small icons, so
        /// a large image covers four times the pixels of a small one (1024 against 256).
        /// Thumbnails_smallIcon_Heigth must be referenced with that exact spelling.
        /// </summary>
        public const int Thumbnails_Size_Width = 32;
        public const int Thumbnails_Size_Height = 32;
        public const int Thumbnails_smallIcon_Width = 16;
        public const int Thumbnails_smallIcon_Heigth = 16;
        public const string URDRIVE_ANTI_VIRUS_CAPTION = "URDRIVE_ANTI_VIRUS_CAPTION";
        public const string URDRIVE_BROWSE_CAPTION = "URDRIVE_BROWSE_CAPTION";
        public const string URDRIVE_BACKUP_CAPTION = "URDRIVE_BACKUP_CAPTION";
        public const string URDRIVE_GAMES_CAPTION = "URDRIVE_GAMES_CAPTION";
        public const string URDRIVE_MUSIC_CAPTION = "URDRIVE_MUSIC_CAPTION";
        public const string URDRIVE_STORE_CAPTION = "URDRIVE_STORE_CAPTION";
        public const string URDRIVE_FOOZKIDS_CAPTION = "URDRIVE_FOOZKIDS_CAPTION";
        public const string URDRIVE_FACEBOOK_CAPTION = "URDRIVE_FACEBOOK_CAPTION";
        public const string URDRIVE_YOUTUBE_CAPTION = "URDRIVE_YOUTUBE_CAPTION";
        public const string URDRIVE_YOUKU_CAPTION = "URDRIVE_YOUKU_CAPTION";
        public const string URDRIVE_TWITTER_CAPTION = "URDRIVE_TWITTER_CAPTION";
        /// <summary>
        /// The ROLLVOER and DESCRITPTION spellings appear in both names and values, so resource
        /// entries use them too; among the rollover text keys only ROLLOVER_CLOSE_TEXT is spelled
        /// ROLLOVER. Groups have three or four description keys (anti-virus, browse, backup and the
        /// kids group four; the others three), so a loop over numbered keys must stop at its own
        /// group's count.
        /// </summary>
        public const string ROLLVOER_ANTI_VIRUS_CAPTION = "ROLLVOER_ANTI_VIRUS_CAPTION";
        public const string ROLLVOER_ANTI_VIRUS_DESCRITPTION1 = "ROLLVOER_ANTI_VIRUS_DESCRITPTION1";
        public const string ROLLVOER_ANTI_VIRUS_DESCRITPTION2 = "ROLLVOER_ANTI_VIRUS_DESCRITPTION2";
        public const string ROLLVOER_ANTI_VIRUS_DESCRITPTION3 = "ROLLVOER_ANTI_VIRUS_DESCRITPTION3";
        public const string ROLLVOER_ANTI_VIRUS_DESCRITPTION4 = "ROLLVOER_ANTI_VIRUS_DESCRITPTION4";
        public const string ROLLVOER_ANTI_VIRUS_FOR_PCSCAN = "ROLLVOER_ANTI_VIRUS_FOR_PCSCAN";
        public const string ROLLVOER_BROWSE_CAPTION = "ROLLVOER_BROWSE_CAPTION";
        public const string ROLLVOER_BROWSE_DESCRITPTION1 = "ROLLVOER_BROWSE_DESCRITPTION1";
        public const string ROLLVOER_BROWSE_DESCRITPTION2 = "ROLLVOER_BROWSE_DESCRITPTION2";
        public const string ROLLVOER_BROWSE_DESCRITPTION3 = "ROLLVOER_BROWSE_DESCRITPTION3";
        public const string ROLLVOER_BROWSE_DESCRITPTION4 = "ROLLVOER_BROWSE_DESCRITPTION4";
        public const string ROLLVOER_BACKUP_CAPTION = "ROLLVOER_BACKUP_CAPTION";
        public const string ROLLVOER_BACKUP_DESCRITPTION1 = "ROLLVOER_BACKUP_DESCRITPTION1";
        public const string ROLLVOER_BACKUP_DESCRITPTION2 = "ROLLVOER_BACKUP_DESCRITPTION2";
        public const string ROLLVOER_BACKUP_DESCRITPTION3 = "ROLLVOER_BACKUP_DESCRITPTION3";
        public const string ROLLVOER_BACKUP_DESCRITPTION4 = "ROLLVOER_BACKUP_DESCRITPTION4";
        public const string ROLLVOER_GAMES_CAPTION = "ROLLVOER_GAMES_CAPTION";
        public const string ROLLVOER_GAMES_DESCRITPTION1 = "ROLLVOER_GAMES_DESCRITPTION1";
        public const string ROLLVOER_GAMES_DESCRITPTION2 = "ROLLVOER_GAMES_DESCRITPTION2";
        public const string ROLLVOER_GAMES_DESCRITPTION3 = "ROLLVOER_GAMES_DESCRITPTION3";
        public const string ROLLVOER_APPSTORE_CAPTION = "ROLLVOER_APPSTORE_CAPTION";
        public const string ROLLVOER_APPSTORE_DESCRITPTION1 = "ROLLVOER_APPSTORE_DESCRITPTION1";
        public const string ROLLVOER_APPSTORE_DESCRITPTION2 = "ROLLVOER_APPSTORE_DESCRITPTION2";
        public const string ROLLVOER_APPSTORE_DESCRITPTION3 = "ROLLVOER_APPSTORE_DESCRITPTION3";
        public const string ROLLVOER_FOOZKIDS_CAPTION = "ROLLVOER_FOOZKIDS_CAPTION";
        public const string ROLLVOER_FOOZKIDS_DESCRITPTION1 = "ROLLVOER_FOOZKIDS_DESCRITPTION1";
        public const string ROLLVOER_FOOZKIDS_DESCRITPTION2 = "ROLLVOER_FOOZKIDS_DESCRITPTION2";
        public const string ROLLVOER_FOOZKIDS_DESCRITPTION3 = "ROLLVOER_FOOZKIDS_DESCRITPTION3";
        public const string ROLLVOER_FOOZKIDS_DESCRITPTION4 = "ROLLVOER_FOOZKIDS_DESCRITPTION4";
        public const string ROLLVOER_MUSIC_CAPTION = "ROLLVOER_MUSIC_CAPTION";
        public const string ROLLVOER_MUSIC_DESCRITPTION1 = "ROLLVOER_MUSIC_DESCRITPTION1";
        public const string ROLLVOER_MUSIC_DESCRITPTION2 = "ROLLVOER_MUSIC_DESCRITPTION2";
        public const string ROLLVOER_MUSIC_DESCRITPTION3 = "ROLLVOER_MUSIC_DESCRITPTION3";
        public const string ROLLVOER_FACEBOOK_CAPTION = "ROLLVOER_FACEBOOK_CAPTION";
        public const string ROLLVOER_FACEBOOK_DESCRITPTION1 = "ROLLVOER_FACEBOOK_DESCRITPTION1";
        public const string ROLLVOER_FACEBOOK_DESCRITPTION2 = "ROLLVOER_FACEBOOK_DESCRITPTION2";
        public const string ROLLVOER_FACEBOOK_DESCRITPTION3 = "ROLLVOER_FACEBOOK_DESCRITPTION3";
        public const string ROLLVOER_TWITTER_CAPTION = "ROLLVOER_TWITTER_CAPTION";
        public const string ROLLVOER_TWITTER_DESCRITPTION1 = "ROLLVOER_TWITTER_DESCRITPTION1";
        public const string ROLLVOER_TWITTER_DESCRITPTION2 = "ROLLVOER_TWITTER_DESCRITPTION2";
        public const string ROLLVOER_TWITTER_DESCRITPTION3 = "ROLLVOER_TWITTER_DESCRITPTION3";
        public const string ROLLVOER_YOUTUBE_CAPTION = "ROLLVOER_YOUTUBE_CAPTION";
        public const string ROLLVOER_YOUTUBE_DESCRITPTION1 = "ROLLVOER_YOUTUBE_DESCRITPTION1";
        public const string ROLLVOER_YOUTUBE_DESCRITPTION2 = "ROLLVOER_YOUTUBE_DESCRITPTION2";
        public const string ROLLVOER_YOUTUBE_DESCRITPTION3 = "ROLLVOER_YOUTUBE_DESCRITPTION3";
        public const string ROLLOVER_CLOSE_TEXT = "ROLLOVER_CLOSE_TEXT";
        public const string radNodMyDownload_Text = "radNodMyDownload_Text";
        public const string radNodMyCategories_Text = "radNodMyCategories_Text";
        public const string radMenuRename_Text = "radMenuRename_Text";
        public const string GridHeader_Name_Caption = "GridHeader_Name_Caption";
        public const string GridHeader_DateCreated_Caption = "GridHeader_DateCreated_Caption";
        public const string GridHeader_DateModified_Caption = "GridHeader_DateModified_Caption";
        public const string GridHeader_Size_Caption = "GridHeader_Size_Caption";
        public const string GridHeader_Kind_Caption = "GridHeader_Kind_Caption";
        public const string GridHeader_Album_Caption = "GridHeader_Album_Caption";
        public const string GridHeader_Time_Caption = "GridHeader_Time_Caption";
        public const string GridHeader_Artist_Caption = "GridHeader_Artist_Caption";
        public const string GridHeader_Genre_Caption = "GridHeader_Genre_Caption";
        public const string GridHeader_Rating_Caption = "GridHeader_Rating_Caption";
        public const string GridHeader_Download_Caption = "GridHeader_Download_Caption";
        public const string GridHeader_Category_Caption = "GridHeader_Category_Caption";
        public const string COMMON_STR_HEADER = "COMMON_STR_HEADER";
        public const string COMMON_STR_100_PERCENT_COMPLETED = "COMMON_STR_100_PERCENT_COMPLETED";
        public const string COMMON_STR_BUTTON = "COMMON_STR_BUTTON";
        public const string COMMON_STR_DESKTOP = "COMMON_STR_DESKTOP";
        public const string COMMON_STR_WELCOME = "COMMON_STR_WELCOME";
        /// <summary>
        /// Each unit has only a singular and a plural key, so whatever count logic chooses between
        /// them has exactly two forms to work with in every language.
        /// </summary>
        public const string COMMON_STR_PHOTO_UNIT_SINGULAR = "COMMON_STR_PHOTO_UNIT_SINGULAR";
        public const string COMMON_STR_PHOTO_UNIT_PLURAL = "COMMON_STR_PHOTO_UNIT_PLURAL";
        public const string COMMON_STR_SONG_UNIT_SINGULAR = "COMMON_STR_SONG_UNIT_SINGULAR";
        public const string COMMON_STR_SONG_UNIT_PLURAL = "COMMON_STR_SONG_UNIT_PLURAL";
        public const string COMMON_STR_VIDEO_UNIT_SINGULAR = "COMMON_STR_VIDEO_UNIT_SINGULAR";
        public const string COMMON_STR_VIDEO_UNIT_PLURAL = "COMMON_STR_VIDEO_UNIT_PLURAL";
        public const string COMMON_STR_5_STARS = "COMMON_STR_5_STARS";
        public const string COMMON_STR_INTERNET = "COMMON_STR_INTERNET";
        public const string COMMON_IMPORT_FILES_TO_USB = "COMMON_IMPORT_FILES_TO_USB";
        public const string COMMON_STR_FILES = "COMMON_STR_FILES";
        public const string COMMON_STR_ALL_SUPPORTED_FILES = "COMMON_STR_ALL_SUPPORTED_FILES";
        public const string COMMON_STR_IMPORT = "COMMON_STR_IMPORT";
        public const string COMMON_STR_IMPORT_FILES = "COMMON_STR_IMPORT_FILES";
        public const string COMMON_STR_IMPORT_FOLDERS = "COMMON_STR_IMPORT_FOLDERS";
        public const string COMMON_STR_IMPORT_PHOTOS = "COMMON_STR_IMPORT_PHOTOS";
        public const string COMMON_STR_IMPORT_ALBUMS = "COMMON_STR_IMPORT_ALBUMS";
        public const string COMMON_STR_IMPORT_TRACKS = "COMMON_STR_IMPORT_TRACKS";
        public const string COMMON_STR_IMPORT_VIDEOS = "COMMON_STR_IMPORT_VIDEOS";
        public const string COMMON_STR_IMPORT_COLLECTIONS = "COMMON_STR_IMPORT_COLLECTIONS";
        public const string COMMON_STR_IMPORT_FILES_AND_FOLDERS_TO_USB = "COMMON_STR_IMPORT_FILES_AND_FOLDERS_TO_USB";
        public const string COMMON_STR_IMPORT_PHOTOS_AND_ALBUMS_TO_USB = "COMMON_STR_IMPORT_PHOTOS_AND_ALBUMS_TO_USB";
        public const string COMMON_STR_IMPORT_TRACKS_AND_ALBUMS_TO_USB = "COMMON_STR_IMPORT_TRACKS_AND_ALBUMS_TO_USB";
        public const string COMMON_STR_IMPORT_VIDEOS_AND_COLLECTIONS_TO_USB = "COMMON_STR_IMPORT_VIDEOS_AND_COLLECTIONS_TO_USB";
        public const string CONTEXT_MENU_OPEN = "CONTEXT_MENU_OPEN";
        public const string CONTEXT_MENU_CUT = "CONTEXT_MENU_CUT";
        public const string CONTEXT_MENU_COPY = "CONTEXT_MENU_COPY";
        public const string CONTEXT_MENU_PASTE = "CONTEXT_MENU_PASTE";
        public const string CONTEXT_MENU_RENAME = "URDRIVE_MENU_RENAME";
        public const string URDRIVE_MENU_DELETE = "URDRIVE_MENU_DELETE";
        public const string URDRIVE_MENU_HOMEPAGE = "URDRIVE_MENU_HOMEPAGE";
        public const string CONTEXT_MENU_SELECT_ALL = "CONTEXT_MENU_SELECT_ALL";
        public const string CONTEXT_MENU_DESELECT_ALL = "CONTEXT_MENU_DESELECT_ALL";
        public const string CONTEXT_MENU_REFRESH = "CONTEXT_MENU_REFRESH";
        public const string CONTEXT_MENU_CREATE_NEW_PLAYLIST = "CONTEXT_MENU_CREATE_NEW_PLAYLIST";
        public const string CONTEXT_MENU_ADD_TO_PLAYLIST = "CONTEXT_MENU_ADD_TO_PLAYLIST";
        public const string CONTEXT_MENU_OPENFROMWINDOWSEXPLORER = "CONTEXT_MENU_OPENFROMWINDOWSEXPLORER";
        public const string ERROR_MSG_INVALID_DIRECTORY_NAME = "ERROR_MSG_INVALID_DIRECTORY_NAME";
        public const string ERROR_MSG_INVALID_FILE_NAME = "ERROR_MSG_INVALID_FILE_NAME";
        public const string ERROR_MSG_UNKNOWN_DIRECTORY_CREATION_EXCEPTION = "ERROR_MSG_UNKNOWN_DIRECTORY_CREATION_EXCEPTION";
        public const string ERROR_MSG_YOU_MUST_TYPE_A_FILE_NAME = "ERROR_MSG_YOU_MUST_TYPE_A_FILE_NAME";
        public const string ERROR_MSG_PHYSICAL_FILE_MISSING_WHEN_RENAMING_ITEM = "ERROR_MSG_PHYSICAL_FILE_MISSING_WHEN_RENAMING_ITEM";
        public const string PANEL_PHOTO_PLAYER = "PANEL_PHOTO_PLAYER";
        public const string PANEL_MUSIC_PLAYER = "PANEL_MUSIC_PLAYER";
        public const string PANEL_VIDEO_PLAYER = "PANEL_VIDEO_PLAYER";
        public const string URDRIVE_MUSIC_MODULE_ALL_MUSIC = "URDRIVE_MUSIC_MODULE_ALL_MUSIC";
        public const string MORE = "MORE";
        public const string MORE_WITH_ELLIPSIS = "MORE_WITH_ELLIPSIS";
        public const string URDRIVE_FAVORITES_TAB_TOOLTIPS = "URDRIVE_FAVORITES_TAB_TOOLTIPS";
        public const string URDRIVE_FAVORITES_BOX_TOOLTIPS = "URDRIVE_FAVORITES_BOX_TOOLTIPS";
        public const string GAMES_PANEL_SIGN_BOARD_TITLE = "GAMES_PANEL_SIGN_BOARD_TITLE";
        public const string GAMES_PANEL_SIGN_BOARD_MESSAGE = "GAMES_PANEL_SIGN_BOARD_MESSAGE";
        public const string URDRIVE_FAVORITES_CAPTION = "URDRIVE_FAVORITES_CAPTION";
        public const string MYMUSIC_PLAYLIST_TEXT = "MYMUSIC_PLAYLIST_TEXT";
        public const string POPUP_HOME_CAPTION = "POPUP_HOME_CAPTION";
        public const string POPUP_HOME_DESCRIPTION = "POPUP_HOME_DESCRIPTION";
        public const string POPUP_FILE_CAPTION = "POPUP_FILE_CAPTION";
        public const string POPUP_FILE_DESCRIPTION = "POPUP_FILE_DESCRIPTION";
        public const string POPUP_PHOTO_CAPTION = "POPUP_PHOTO_CAPTION";
        public const string POPUP_PHOTO_DESCRIPTION = "POPUP_PHOTO_DESCRIPTION";
        public const string POPUP_MUSIC_CAPTION = "POPUP_MUSIC_CAPTION";
        public const string POPUP_MUSIC_DESCRIPTION = "POPUP_MUSIC_DESCRIPTION";
        public const string POPUP_VIDEO_CAPTION = "POPUP_VIDEO_CAPTION";
        public const string POPUP_VIDEO_DESCRIPTION = "POPUP_VIDEO_DESCRIPTION";
        public const string POPUP_QUESTION_WARNING = "POPUP_QUESTION_WARNING";
        public const string POPUP_INFO_DEFAULT = "POPUP_INFO_DEFAULT";
        public const string EJECTUSB_MESSAGE_TEXT = "EJECTUSB_MESSAGE_TEXT";
        public const string PRM_URDRIVE_FILENOTEXIST = "PRM_URDRIVE_FILENOTEXIST";
        public const string PRM_URDRIVE_ILLEGALCHARACTER = "PRM_URDRIVE_ILLEGALCHARACTER";
        public const string PRM_URDRIVE_MP3NOTEXISTS = "PRM_URDRIVE_MP3NOTEXISTS";
        /// <summary>
        /// Unrelated to MarginRight near the top, which is 3; the names differ only by an
        /// underscore, so picking the wrong one still compiles and shifts the layout by 137.
        /// </summary>
        public const int Margin_Right = 140;
        /// <summary>
        /// DownloadManager_EXTRACTING below holds "DownloadManager_Extracting", differing from its
        /// field name in case, so the resource entry uses the mixed-case form.
        /// </summary>
        public const string DownloadManager_Sec = "DownloadManager_Sec";
        public const string DownloadManager_Left = "DownloadManager_Left";
        public const string DownloadManager_Stopped = "DownloadManager_Stopped";
        public const string DownloadManager_Done = "DownloadManager_Done";
        public const string DownloadManager_EXTRACTING = "DownloadManager_Extracting";
        public const int FileNameLength = 50;
        /// <summary>
        /// Registry subkey paths without a hive prefix, so the hive is chosen when they are opened.
        /// The 64-bit variant goes through Wow6432Node, where 64-bit Windows keeps the uninstall
        /// entries written by 32-bit programs, so checking both covers either installer bitness.
        /// Registry key names are case-insensitive, so "Software" and "SOFTWARE" or
        /// "Currentversion" and "CurrentVersion" reach the same keys.
        /// </summary>
        public const string RegistKey_SollaniaKidsSoftware_32BIT = @"Software\Microsoft\Windows\Currentversion\Uninstall\SollaniaKids";
        public const string RegistKey_NortonSoftware_32BIT = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\NortonPCCheckup";
        public const string RegistKey_NortonSoftware_64BIT = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\NortonPCCheckup";
        public const string URDRIVE_FEEDBACK_TOOLTIPS = "URDRIVE_FEEDBACK_TOOLTIPS";
        /// <summary>
        /// The values end in _TOOLTIPS although the field names do not, so the resource entries
        /// carry the longer names.
        /// </summary>
        public const string URDRIVE_VIEWMODE_DETAILVIEW = "URDRIVE_VIEWMODE_DETAILVIEW_TOOLTIPS";
        public const string URDRIVE_VIEWMODE_THUMBNAILVIEW = "URDRIVE_VIEWMODE_THUMBNAILVIEW_TOOLTIPS";
        public const string URDRIVE_HOMEPAGE_HOME_TOOLTIPS = "URDRIVE_HOMEPAGE_HOME_TOOLTIPS";
        public const string URDRIVE_HISTORY_PREVIOUS_TOOLTIPS = "URDRIVE_HISTORY_PREVIOUS_TOOLTIPS";
        public const string URDRIVE_HISTORY_FORWARD_TOOLTIPS = "URDRIVE_HISTORY_FORWARD_TOOLTIPS";
        public const string URDRIVE_MYFILE_NEWFOLDER_TOOLTIPS = "URDRIVE_MYFILE_NEWFOLDER_TOOLTIPS";
        public const string URDRIVE_MYPHOTOS_NEWFOLDER_TOOLTIPS = "URDRIVE_MYPHOTOS_NEWFOLDER_TOOLTIPS";
        public const string URDRIVE_MYVIDEOS_NEWFOLDER_TOOLTIPS = "URDRIVE_MYVIDEOS_NEWFOLDER_TOOLTIPS";
        public const string URDRIVE_MYMUSIC_NEWFOLDER_TOOLTIPS = "URDRIVE_MYMUSIC_NEWFOLDER_TOOLTIPS";
        public const string URDRIVE_MYPHOTO_SLIDESHOW_PLAYBUTTON_TOOLTIPS = "URDRIVE_MYPHOTO_SLIDESHOW_PLAYBUTTON_TOOLTIPS";
        public const string URDRIVE_SIGNIN_TOOLTIPS = "URDRIVE_SIGNIN_TOOLTIPS";
        public const string URDRIVE_REST_APIKEY = "YOUR_REST_API_KEY";
        public const int URDRIVE_REST_TIMEOUT = 10000;
        public const string URDRIVE_INITIALIZEPARAMETERS = "Initialize urDrive";
        /// <summary>
        /// Starts with '&amp;', so it goes after query text that already has a parameter:
        /// "email=m&amp;password=p" + string.Format(URFOOZSERVER_SUFFIX, "2", "X", "u1") gives
        /// "email=m&amp;password=p&amp;ver=2&amp;model=X&amp;uuid=u1". Three placeholders; fewer
        /// arguments throw FormatException.
        /// </summary>
        public const string URFOOZSERVER_SUFFIX = "&ver={0}&model={1}&uuid={2}";
        /// <summary>
        /// MyAccount Structure
        /// </summary>
        public static Color LinearGradientStartingColor = Color.FromArgb(77, 77, 77);
        /// <summary>
        /// Dark to lighter grey: each channel rises from 77 to 135, a span of 58, so a linear
        /// gradient between the two lightens by the same amount in red, green and blue. Both are
        /// mutable static fields, so an assignment anywhere changes them for every later reader.
        /// </summary>
        public static Color LinearGradientEndColor = Color.FromArgb(135, 135, 135);
        /// <summary>
        /// For Myfiles
        /// </summary>
        public static Color MyAppsDownloadProgressBarForeColor = Color.FromArgb(34, 162, 222);
        /// <summary>
        /// Built once from the colour's value during type initialization, so assigning a new
        /// MyAppsDownloadProgressBarForeColor later does not recolour this brush. The single
        /// SolidBrush is shared by every reader, so no user may dispose it; drawing with a disposed
        /// GDI+ brush fails.
        /// </summary>
        public static Brush MyAppsDownloadProgressBarForeBrush = new SolidBrush(MyAppsDownloadProgressBarForeColor);
        /// <summary>
        /// config file path
        /// </summary>
        public static readonly string strConfigFolderFullPath = Application.StartupPath + @"\..\Config\";
        public static readonly string strAppConfigFullPath = Application.StartupPath + @"\..\Config\AppConfig.xml";
        /// <summary>
        /// Ends in "ServerVarConfig_" with no extension, so it names no file by itself; text has to
        /// be appended before it points at one.
        /// </summary>
        public static readonly string strServerVarConfigFullPath = Application.StartupPath + @"\..\Config\ServerVarConfig_";
        /// <summary>
        /// The lower-case "config" reaches the same folder as "Config" above because Windows file
        /// names are case-insensitive, though the strings differ under ordinal comparison.
        /// </summary>
        public static readonly string strurDriveSoftDog = Application.StartupPath + @"\..\config\pconfig.dat";
        public static readonly string strResourcesFullPath = Application.StartupPath + @"\..\Resources\";
        /// <summary>
        /// Built from strResourcesFullPath on the line above. Static initializers run in
        /// declaration order and a field read before its own initializer has run is still null;
        /// string concatenation treats null as empty, so moving this line above
        /// strResourcesFullPath would silently give the relative path "StandaloneSoftwares\"
        /// instead of throwing. The same holds for every field below that reuses another path
        /// field.
        /// </summary>
        public static readonly string strStandaloneSoftwares = strResourcesFullPath + @"StandaloneSoftwares\";

        public static readonly string strBanersFullpath = Application.StartupPath + @"\..\Resources\AdsBanner\";
        public static readonly string strurDriveDMImageFullpath = Application.StartupPath + @"\..\Resources\DMImages\";
        /// <summary>
        /// The fixed fallback image inside the DMImages folder of the line above, spelled out in
        /// full rather than built from that field.
        /// </summary>
        public static readonly string strurDriveDMDefaultImageFullpath = Application.StartupPath + @"\..\Resources\DMImages\Default.png";
        public static readonly string strFennetroNewsFullpath = Application.StartupPath + @"\..\Resources\FennetroNews\";
        public static readonly string strUserGuideFullpath = Application.StartupPath + @"\..\Resources\UserGuide\";
        public static readonly string strEULAFullpath = Application.StartupPath + @"\..\Resources\Licenses\";
        public static readonly string strOpenSourceLicenses = Application.StartupPath + @"\..\Resources\OpenSourceLicenses\";
        public static readonly string strPCCheckupLicenses = Application.StartupPath + @"\..\Resources\PC Checkup license\";
        public static readonly string strDashBannerDownloadFullPath = Application.StartupPath + @"\..\Config\AdsDownload.xml";
        public static readonly string strurDriveDMFullPath = Application.StartupPath + @"\..\Config\DMConfig.xml";

        public static readonly string strurDriveGamesListImages = strResourcesFullPath + @"GamesListImages\";
        public static readonly string strGamelistFullPath = Application.StartupPath + @"\..\Config\GamesList.xml";
        public static readonly string strFennetroNewsDownloadFullPath = Application.StartupPath + @"\..\Config\FennetroNewsDownload.xml";
        public static readonly string strTreeManagerFullPath = Application.StartupPath + @"\..\Config\TreeManager.xml";
        public static readonly string strBackgroundImageFolderPath = strResourcesFullPath + @"Background\";
        public static readonly string strAvatarFolderPath = strResourcesFullPath + @"Avatar\";
        public static readonly string strMusicLibraryFullPath = Application.StartupPath + @"\..\Config\MusicLibrary.xml";
        /// <summary>
        /// The error pages and the folders on the disk.
        /// </summary>
        public static readonly string URDRIVE_APPSTORE_PAGEERROR_FOLDER = Application.StartupPath + @"\..\Resources\ErrorPage\";
        /// <summary>
        /// Built from the error-page folder on the line above under the same ordering rule, giving
        /// "...\Resources\ErrorPage\Loading\loading.htm"; the folder's trailing '\' is why this
        /// suffix starts without one.
        /// </summary>
        public static readonly string strurDriveLoadingPageFullpath = URDRIVE_APPSTORE_PAGEERROR_FOLDER + @"Loading\loading.htm";
        public static readonly string strurDriveMyPhotoFullPath = Path.GetFullPath(Application.StartupPath + @"\..\..\Photos");
        public static readonly string strurDriveMyMusicFullPath = Path.GetFullPath(Application.StartupPath + @"\..\..\Music");
        public static readonly string strurDriveMyVideosFullPath = Path.GetFullPath(Application.StartupPath + @"\..\..\Video");
        public static readonly string strurDriveMyAppsFullPath = Path.GetFullPath(Application.StartupPath + @"\..\..\Apps");
        public static readonly string strurDriveFavoritesFullPath = Path.GetFullPath(Application.StartupPath + @"\..\..\Favorites");
        /// <summary>
        /// Unlike its drive-root neighbours, this goes through the unnormalized resources prefix,
        /// so it keeps its '..' and ends with a separator.
        /// </summary>
        public static readonly string strurDriveGamesFullPath = strResourcesFullPath + @"Games\";
        /// <summary>
        /// Root of the drive, two levels above the start path, for example "E:\" for
        /// "E:\urDrive\bin". All of the drive is shown under My Files.
        /// </summary>
        public static readonly string strurDriveMyFilesFullPath = Path.GetFullPath(Application.StartupPath + @"\..\..\");
        /// <summary>
        /// The same root, for example "E:\"; it ends with a separator.
        /// </summary>
        public static readonly string strurDriveDriveLetter = strurDriveMyFilesFullPath;
        public static readonly string strunInstallurDrive = Path.GetFullPath(Application.StartupPath + @"\..\..\unInstaller.exe");
        public static readonly string strurDriveShortCut = Path.GetFullPath(Application.StartupPath + @"\..\..\urDrive.exe");
        public static readonly string strurDriveAutoRun = Path.GetFullPath(Application.StartupPath + @"\..\..\autorun.inf");
        public static readonly string strurDriveFolder = Application.StartupPath;
        public static readonly string strurDriveGameLauncher = strurDriveFolder + @"\urDriveGame.exe";
        /// <summary>
        /// The defined constants file path for urDrive 
        /// </summary>
        public static readonly string strurDriveSentryBayFullPath = strResourcesFullPath + @"MaxthonPortable\Bin\Maxthon.exe";

        public static readonly string strFacebook = @"http://www.facebook.com/";
        public static readonly string strYoutube = @"http://www.youtube.com/";
        public static readonly string strTwitter = @"http://twitter.com/";

        public static readonly string strurDriveDmailerBackupFullPath = strResourcesFullPath + @"V-drive\V-drive.exe";
        public static readonly string strurDriveThumbnailImageFullPath = strResourcesFullPath + @"ThumbnailImages\";

        public static readonly string strurDriveHomePageFullPath = strResourcesFullPath + @"HomePage\";
        /// <summary>
        /// The defined Backup config file path
        /// </summary>
        public static readonly string strAppConfigBackupFullPath = Application.StartupPath + @"\..\Config\AppConfig.dat";
        /// <summary>
        /// Unlike strServerVarConfigFullPath above, which is only a prefix ending in '_', this is a
        /// complete file name in the same Config folder.
        /// </summary>
        public static readonly string strServerVarBackupFullPath = Application.StartupPath + @"\..\Config\ServerVarConfig.dat";
        public static readonly string strMoreImagePath = Application.StartupPath + @"\..\Resources\Images\more.png";

        public static readonly string strGamesImagePath = Application.StartupPath + @"\..\Resources\Images\games.png";

        public static readonly string strLoadingImagePath = Application.StartupPath + @"\..\Resources\Images\loading.gif";
        /// <summary>
        /// For Config Files.
        /// </summary>
        public static readonly string urDriveCountry = "country";
        public static readonly string UpdateWhatsNew = "UpdateWhatsNew";

        /// <summary>
        /// "Favorites" is the same text as the last folder name in strurDriveFavoritesFullPath.
        /// </summary>
        public const string URDRIVE_LEFTTREENODE_FAVORITES = "Favorites";
        /// <summary>
        /// status followed by unlogin gives "&amp;status=unlogin", a parameter appended after an
        /// existing query; URDRIVE_APPSTORE_UNLOGIN is "UNLOGIN" in upper case and so is a
        /// different string.
        /// </summary>
        public const string status = "&status=";
        public const string unlogin = "unlogin";
        public static readonly string AssemblyName = "urDrive";
        /// <summary>
        /// 65,536 is 64 × 1024, while MaxMemoryValue at 20,000,000 is a round decimal figure, not a
        /// multiple of 1024. Both are long, so comparisons with long values such as
        /// DriveInfo.AvailableFreeSpace need no cast.
        /// </summary>
        public static readonly long ReservedFreeSpace = 65536;
        public const long MaxMemoryValue = 20000000;
        /// <summary>
        /// Ends with "returnurl=" awaiting a value; a return address carries its own '?' and
        /// '&amp;', so it must be URL-encoded before being appended or its parameters merge into
        /// this query.
        /// </summary>
        public static readonly string URDRIVE_MUSICSTORE_UNLOGINTOTEM = "login.aspx?returnurl=";
        /// <summary>
        /// Set UrDrive Server Host Address
        /// </summary>
        public static string URDRIVE_APPSTORE_HOST = "https://store.example/asweb";
        /// <summary>
        /// Built from URDRIVE_APPSTORE_HOST during type initialization. The host field is mutable,
        /// but reassigning it afterwards leaves all five addresses pointing at the old host unless
        /// each is reassigned as well. The home page goes through two steps, host + "/web/" into
        /// URDRIVE_APPSTORE_URL, then + "home.do", so it relies on both fields being declared
        /// before it.
        /// </summary>
        public static string URDRIVE_APPSTORE_URL = URDRIVE_APPSTORE_HOST + "/web/";
        public static string URDRIVE_APPSTORE_HOMEPAGE_URL = URDRIVE_APPSTORE_URL + "home.do";
        /// <summary>
        /// Ends with "keyword=", so the search text is appended directly; text with spaces or
        /// '&amp;' needs Uri.EscapeDataString first.
        /// </summary>
        public static string URDRIVE_APPSTORE_SEARCH_URL = URDRIVE_APPSTORE_HOST + "/web/searchItemResults.do?keyword=";
        public static string URDRIVE_URAPPZONE_WEBSERVICES_URL = URDRIVE_APPSTORE_HOST + "/ws/AppStoreWebService";
        /// <summary>
        /// Ends in '?', so download query text follows it without a separator.
        /// </summary>
        public static string URDRIVE_URAPPZONE_DOWNLOAD_URL = URDRIVE_APPSTORE_HOST + "/web/item/download.do?";

        public static readonly string MySosWS_URL = "https://secure.sosonlinebackup.com/WebAPI/SosFennetroAPI/SosFennetroAPI.asmx";

        /// <summary>
        /// Variable for Sign Up
        /// </summary>
        public static readonly string FORGET_PASSWORD = "https://www.portal.example/p/fennetro-urdrive/forgot-password?lang_tag=";
        /// <summary>
        /// Like FORGET_PASSWORD above, this ends with "lang_tag=" awaiting a value, so a code such
        /// as strLanguageCode_DE is appended directly, giving "...lang_tag=de". Being readonly,
        /// these cannot be redirected at run time, unlike URFOOZ_SIGNUP_URL further down.
        /// </summary>
        public static readonly string SIGN_UP = "https://www.portal.example/p/fennetro-urdrive/sign-up?lang_tag=";

        /// <summary>
        /// Variable for afetr login
        /// </summary>
        public static readonly string URFOOZ_COM_URL = @"https://www.portal.example/services/";
        /// <summary>
        /// The API KEY used by sollaniaCenter.SetSession
        /// </summary>
        public static string URFOOZ_SESSION_API_KEY = "YOUR_SESSION_API_KEY";
        /// <summary>
        /// Set WebService URL
        /// </summary>
        public static readonly string UrDriveAppUrl = @"https://app.example/webservices/";
        /// <summary>
        /// From here to SESSION_START_URL, every address except WebServiceURL_Uninstall is
        /// UrDriveAppUrl plus a path ending in '?', fixed at type initialization; appending
        /// formatted query text completes it, e.g. SETSESSION +
        /// string.Format(SETSESSION_DATATEMPLATE, ten values) gives
        /// ".../set-session?apikey=...&amp;autoupdate=...". Fields without readonly, such as
        /// CommitUseageTrackingUrl, can be replaced at run time without affecting readonly ones
        /// holding the same text, such as USAGETRACKING.
        /// </summary>
        public static readonly string SETSESSION = UrDriveAppUrl + @"set-session?";
        public static readonly string GETWHATSBANNER = UrDriveAppUrl + @"get-banners/whatsnew?";
        public static readonly string GETDASHBANNER = UrDriveAppUrl + @"get-banners/dashboard?";
        public static readonly string GETCLIENT = UrDriveAppUrl + @"get-client?";
        public static readonly string USAGETRACKING = UrDriveAppUrl + @"set-nav-click?";
        public static string GETLATESTDASHBANNER = UrDriveAppUrl + @"get-banner-latest?";
        public static string GETLATESTPANELS = UrDriveAppUrl + @"get-panel-latest?";
        public static readonly string GETLATESTCLIENT = UrDriveAppUrl + @"get-client-latest?";
        public static string CommitUseageTrackingUrl = UrDriveAppUrl + @"set-nav-click?";
        public static readonly string SETPARTNERSIGNUP = UrDriveAppUrl + @"set-partner-signup?";
        /// <summary>
        /// The query is assembled during initialization from URFOOZ_SESSION_API_KEY as that field
        /// stood then, since it is declared above; a later assignment to URFOOZ_SESSION_API_KEY is
        /// not reflected here. The address ends with "&amp;uuid=", so the identifier is appended
        /// directly.
        /// </summary>
        public static readonly string WebServiceURL_Uninstall = UrDriveAppUrl + @"set-uninstall/v2?apikey=" + URFOOZ_SESSION_API_KEY + @"&uuid=";
        public static readonly string SESSION_END_URL = UrDriveAppUrl + @"set-urfooz-session-end?";
        public static readonly string SESSION_START_URL = UrDriveAppUrl + @"set-urfooz-session?";
        /// <summary>
        /// Key names, not addresses: FORGET_PASSWORD_URL holds the same text as the const
        /// con_FORGET_PASSWORD_URL, and SIGN_UP_URL the same as con_SIGN_UP_URL, so either form
        /// works as the configuration key; the actual addresses in this class are FORGET_PASSWORD
        /// and SIGN_UP.
        /// </summary>
        public static readonly string FORGET_PASSWORD_URL = "FORGET_PASSWORD_URL";
        public static readonly string SIGN_UP_URL = "SIGN_UP_URL";
        /// <summary>
        /// Get the UUID
        /// </summary>
        public static string PIDVID = "";
        /// <summary>
        /// Mutable process-wide strings with no locking; whatever is assigned last is what every
        /// later reader sees.
        /// </summary>
        public static string SerialNumber = "";
        /// <summary>
        /// The Musicstore's url address.
        /// </summary>
        public static string URDRIVE_MUSICSTORE_HOST = "http://music.example";
        /// <summary>
        /// Four addresses built from URDRIVE_MUSICSTORE_HOST during initialization; as with the
        /// app-store group, replacing the host later leaves them unchanged. Only the search address
        /// ends with a parameter awaiting a value, "key=", so text appended there needs
        /// URL-encoding if it may hold spaces or '&amp;'.
        /// </summary>
        public static string URDRIVE_MUSICSTORE_HOMEPAGE_URL = URDRIVE_MUSICSTORE_HOST + "/musicstore/home.do";
        public static string URDRIVE_MUSICSTORE_SEARCH_URL = URDRIVE_MUSICSTORE_HOST + "/musicstore/search.do?key=";
        public static string URDRIVE_MUSICSTORE_SUCCESS_URL = URDRIVE_MUSICSTORE_HOST + "/musicstore/success.do";
        public static string URDRIVE_MUSICSTORE_ACCESS_URL = URDRIVE_MUSICSTORE_HOST + "/musicstore/accesstoken.do";
        /// <summary>
        /// For SettingPage Language.
        /// </summary>
        public static string[] ArrLanguageCodes = new string[13] { "en", "zh-chs", "zh-cht", "fr", "it", "de", "es", "pt", "pl", "ru", "tr", "ja", "th" };
        /// <summary>
        /// A separate ten-entry code list, not index-aligned with ArrLanguageCodes above: it has
        /// "cn" and "jp" where ArrLanguageCodes has "zh-chs", "zh-cht" and "ja", and it has no "tr"
        /// or "th". A code from the settings list therefore has to be translated before it is
        /// matched here; "ja" itself is not found.
        /// </summary>
        public static string[] ArrKaspersky = new string[] { "en", "de", "fr", "it", "pt", "es", "pl", "ru", "cn", "jp" };
        /// <summary>
        /// Index-aligned with ArrLanguageCodes: position i of one describes position i of the
        /// other, e.g. index 1 is "zh-chs" with Simplified Chinese, index 9 "ru" with Russian,
        /// index 10 "tr" with Turkish. The explicit size 13 in both declarations must equal the
        /// number of initializers or the compiler rejects it, so adding a language means raising
        /// both sizes and inserting at the same index in both. The arrays are public and not
        /// readonly, so any code can replace or edit them.
        /// </summary>
        public static string[] ArrLanguageNames = new string[13] { "English",
                                                                   "简体中文 (Simplified Chinese)",
                                                                   "繁體中文(Traditional Chinese)",
                                                                   "Français (French)",
                                                                   "Italiano (Italian)",
                                                                   "Deutsch (German)",
                                                                   "Español (Spanish)",
                                                                   "Português (Portuguese)",
                                                                   "Polski (Polish)",
                                                                   "Русский (Russian)",
                                                                   "Türkçe (Turkish)",
                                                                   "日本語 (Japanese)",
                                                                   "ไทย คำพูด  (Thai)" };
        /// <summary>
        /// The error page file names.
        /// </summary>
        public static string[] lstErrorPage = new string[3] { "urAppZoneNotCompleteRequest.htm", "urAppZonePageNotFound.htm", "urAppZoneunavailable.htm" };
        /// <summary>
        /// The public class for PIDVID list template.
        /// This static variable is used for authenticating the the real urDrive Disk flag,PIDVID (VID/PID) is a flag for the supported manufacturers.
        /// </summary>
        public static string[] ArrPIDVIDlib = new string[] { "0951/162D", "0951/162F", "0951/1641", "0951/1642", "0951/1643", "0951/1644", "0951/1646",
                                                             "0951/1647", "0951/1653", "0951/1657", "0951/1660", "0951/1661", "0951/1662", "0951/1663",
                                                             "0951/1664", "0951/1665", "0930/6544", "0930/6545", "0951/1649", "13FE/5200" };
        /// <summary>
        /// ArrPIDVIDlib above has 20 entries, each two four-character groups joined by '/', with
        /// letters in upper case ("162D"), so an ordinal comparison against a lower-case form such
        /// as "162d" does not match. The single entry here is also the last entry of ArrPIDVIDlib,
        /// so a value can match both lists; the arrays are not linked, and editing one leaves the
        /// other unchanged.
        /// </summary>
        public static string[] ArrPIDVIDWithFENNETROManufacturer = new string[] { "13FE/5200" };
        /// <summary>
        /// The following class is used for sollaniaCenter.cs using in Get URL.
        /// </summary>
        public static readonly string URFOOZ_API_KEY = "YOUR_API_KEY";
        public static readonly string URDRIVE_API_KEY = "YOUR_SESSION_API_KEY";
        /// <summary>
        /// URDrive Server Environment Intial Host Address
        /// </summary>
        public static string URDRIVE_WEBSERVICE_URL = @"https://app.example/webservices/";
        /// <summary>
        /// URFOOZ_WEBSERVICE_URL has the same text as URFOOZ_COM_URL further up, and
        /// URDRIVE_WEBSERVICE_URL just above the same as UrDriveAppUrl, yet they are separate
        /// fields. The addresses below are built from these, those above from the earlier ones, so
        /// a change to one base reaches only its own group, and only if made before type
        /// initialization.
        /// </summary>
        public static readonly string URFOOZ_WEBSERVICE_URL = @"https://www.portal.example/services/";
        /// <summary>
        /// URDrive SignUp Service URL
        /// </summary>
        public static string URFOOZ_SIGNUP_URL = "https://www.portal.example/p/fennetro-urdrive/sign-up?";
        /// <summary>
        /// Ends in '?', so the three-argument output of URFOOZ_ACCOUNTUP_DATA_TEMPLATE can follow
        /// it directly.
        /// </summary>
        public static readonly string URFOOZ_ACCOUNTUP_URL = URFOOZ_WEBSERVICE_URL + @"user/change-settings?";
        /// <summary>
        /// URDrive SignIn Service URL
        /// </summary>
        public static string SET_SESSION_URL = URDRIVE_WEBSERVICE_URL + @"set-session?";
        /// <summary>
        /// SET_SESSION_URL above and this field start from the mutable URDRIVE_WEBSERVICE_URL;
        /// assigning that base a new value after initialization moves none of them, so switching
        /// environments means reassigning each derived field as well.
        /// </summary>
        public static string SET_SESSION_URL_FORUPDATEPANEL = URDRIVE_WEBSERVICE_URL + @"update-panel-detail?";
        /// <summary>
        /// URFOOZ_SIGNIN_URL, URFOOZ_GETUSERINFO_URL and SIGNINOUT_DATA_URL end at the path with no
        /// '?', unlike the rest of this group, so a data template appended to them directly would
        /// not begin a query string.
        /// </summary>
        public static string URFOOZ_SIGNIN_URL = URFOOZ_WEBSERVICE_URL + @"user/sign-in";
        public static readonly string URFOOZ_GETUSERINFO_URL = URFOOZ_WEBSERVICE_URL + @"user/get-info";
        public static string URFOOZ_SESSIONSTART_URL = URDRIVE_WEBSERVICE_URL + @"set-urfooz-session?";
        public static string URFOOZ_SESSIONEND_URL = URDRIVE_WEBSERVICE_URL + @"set-urfooz-session-end?";
        public static string GET_DASHBANNER_URL = URDRIVE_WEBSERVICE_URL + @"get-banners/dashboard?";
        public static string GET_WHATSNEWBANNER_URL = URDRIVE_WEBSERVICE_URL + @"get-banners/whatsnew?";
        public static readonly string SIGNINOUT_DATA_URL = URFOOZ_WEBSERVICE_URL + @"user/sign-out";
        /// <summary>
        /// Ends in '?', and FEEDBACK_DATA supplies four arguments of query text to follow it.
        /// </summary>
        public static string FEEDBACK_URL = URDRIVE_WEBSERVICE_URL + @"set-feedback?";
        /// <summary>
        /// Updater, beside the client in bin (where the start looks for it too)
        /// </summary>
        public static readonly string Auto_Update_Path = Path.Combine(Application.StartupPath, "AutoUpdate.exe");
        public static string WEB_GET_CLIENT_URL = URDRIVE_WEBSERVICE_URL + @"get-client?";
        /// <summary>
        /// Mutable, unlike GETLATESTCLIENT, which holds the same text as readonly; reassigning one
        /// leaves the other untouched.
        /// </summary>
        public static string WEB_GET_CLIENT_ID = URDRIVE_WEBSERVICE_URL + @"get-client-latest?";
    }
}
