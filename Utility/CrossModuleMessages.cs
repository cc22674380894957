/*
 * Names, as string constants, the messages that modules send one another.
 * IColleague.OnMessageNotification receives a message only as a string plus an object argument, so
 * two modules agree on a message only when both use the same value. No two values here are equal,
 * so each constant can be its own case label in one switch. Each value repeats its constant's
 * name, with one exception, URDRIVE_ADSREFRESHADSBANNERS. Nothing here fixes which object travels
 * with which message.
 */
namespace urDrive.Utility
{
    /// <summary>
    /// Const strings are copied into every assembly that references them when it is compiled, so
    /// changing a value means rebuilding those assemblies, or old and new strings stop matching.
    /// </summary>
    public static class CrossModuleMessages
    {
        /// <summary>
        /// These search values are separate from URDRIVE_SEARCHMUSIC further down, and they are not
        /// interchangeable with it.
        /// </summary>
        public const string ExecuteSearch = "ExecuteSearch";
        public const string ClearSearchBox = "ClearSearchBox";
        /// <summary>
        /// The two view-switch values differ only after UListView_ChangeTo, so a prefix test on
        /// that text matches both. Only a comparison of the whole string tells them apart.
        /// </summary>
        public const string UListView_ChangeToThumbnailsView = "UListView_ChangeToThumbnailsView";
        public const string UListView_ChangeToDetailsView = "UListView_ChangeToDetailsView";
        /// <summary>
        /// Spelled SildeShow with a capital S here but Sildeshow in the SildeshowControl_ values.
        /// String comparison is case-sensitive by default, so match through the constant.
        /// </summary>
        public const string SildeShowVisibleChanged = "SildeShowVisibleChanged";
        public const string UpdateAvatar = "UpdateAvatar";
        public const string ChangeViewVisibleChanged = "ChangeViewVisibleChanged";
        public const string ReleaseFocus = "ReleaseFocus";

        public const string UListView_ActiveLabeleditor = "UListView_ActiveLabeleditor";
        public const string NavigationButtonRaised = "NavigationButtonRaised";
        /// <summary>
        /// Eight import values form a grid: Files or Folder, times MyFiles, MyPhotos, MyMusic or
        /// MyVideos.
        /// </summary>
        public const string ImportFilesToMyFiles = "ImportFilesToMyFiles";
        public const string ImportFilesToMyPhotos = "ImportFilesToMyPhotos";
        public const string ImportFilesToMyMusic = "ImportFilesToMyMusic";
        public const string ImportFilesToMyVideos = "ImportFilesToMyVideos";
        public const string ImportFolderToMyFiles = "ImportFolderToMyFiles";
        public const string ImportFolderToMyPhotos = "ImportFolderToMyPhotos";
        public const string ImportFolderToMyMusic = "ImportFolderToMyMusic";
        public const string ImportFolderToMyVideos = "ImportFolderToMyVideos";
        /// <summary>
        /// The create values use singular MyFile and MyVideo but plural MyPhotos and MyMusic, in
        /// both names and values.
        /// </summary>
        public const string CreateNewFolderInMyFile = "CreateNewFolderInMyFile";
        public const string CreateNewFolderInMyVideo = "CreateNewFolderInMyVideo";
        public const string CreateNewFolderInMyPhotos = "CreateNewFolderInMyPhotos";
        public const string CreateNewFolderInMyMusic = "CreateNewFolderInMyMusic";
        /// <summary>
        /// The After values use MyFiles, plural, so MyFile above and MyFiles here are different
        /// strings.
        /// </summary>
        public const string AfterCreateNewFolderInMyPhotos = "AfterCreateNewFolderInMyPhotos";
        public const string AfterCreateNewFolderInMyVideo = "AfterCreateNewFolderInMyVideo";
        public const string AfterCreateNewFolderInMyFiles = "AfterCreateNewFolderInMyFiles";
        public const string DoubleClickedItemOnListview = "DoubleClickedItemOnListview";
        /// <summary>
        /// The video value has a doubled S (MYVIDEOSS), so reference the constant rather than
        /// retyping the literal.
        /// </summary>
        public const string MYFILESUPDATELISTVIEWRELOADINGDATA = "MYFILESUPDATELISTVIEWRELOADINGDATA";
        public const string MYPHOTOSUPDATELISTVIEWRELOADINGDATA = "MYPHOTOSUPDATELISTVIEWRELOADINGDATA";
        public const string MYVIDEOSSUPDATELISTVIEWRELOADINGDATA = "MYVIDEOSSUPDATELISTVIEWRELOADINGDATA";
        public const string OpenFromWindowsExplorer = "OpenFromWindowsExplorer";
        public const string MYFILE_DOUBLECLICK_FOLDER = "MYFILE_DOUBLECLICK_FOLDER";

        /// <summary>
        /// From here most values start with URDRIVE_, but a filter on that prefix misses ones such
        /// as MY_MUSIC_PRESET_FILTER_CHANGED, POPUP_ITEM_DOUBLE_CLICK and
        /// UDRIVE_DOWNLAODINGCOUNTER_NOTIFYING.
        /// </summary>
        public const string URDRIVE_UNLOGIN = "URDRIVE_UNLOGIN";
        public const string URDRIVE_REFRESHAPPSTOREPAGE = "URDRIVE_REFRESHAPPSTOREPAGE";
        public const string URDRIVE_APPSTORE_NAVIGATIONHOMEPAGE = "URDRIVE_APPSTORE_NAVIGATIONHOMEPAGE";
        /// <summary>
        /// The value is "URDRIVE_ADSREFRESHBANNERS", without the second ADS. Code that writes the
        /// literal must use that value, not the constant's name.
        /// </summary>
        public const string URDRIVE_ADSREFRESHADSBANNERS = "URDRIVE_ADSREFRESHBANNERS";
        public const string URDRIVE_ADSBANNERCHANGED = "URDRIVE_ADSBANNERCHANGED";
        public const string URDRIVE_HOMEPAGEREFRESH = "URDRIVE_HOMEPAGEREFRESH";
        public const string URDRIVE_CHANGEMODULE = "URDRIVE_CHANGEMODULE";

        public const string URDRIVE_UPDATETREENODE = "URDRIVE_UPDATETREENODE";
        public const string URDRIVE_FEEDBACK = "URDRIVE_FEEDBACK";


        public const string URDRIVE_CHANGEDLANGUAGECODE = "URDRIVE_CHANGEDLANGUAGECODE";

        public const string URDRIVE_SIGNUP = "URDRIVE_SIGNUP";

        //the message when the uiRootNode change the mp3player button status 
        public const string URDRIVE_NOTIFY_MP3PLAYER = "URDRIVE_NOTIFY_MP3PLAYER";

        public const string URDRIVE_NAVIGATIONDOWNLOADING = "URDRIVE_NAVIGATIONDOWNLOADING";

        public const string URDRIVE_MUSICSTORE_ISAVAILABLE = "URDRIVE_MUSICSTORE_ISAVAILABLE";

        //the message when the mp3 file do not exist in music module
        public const string URDRIVE_MUSICFILENOTFOUND = "URDRIVE_MUSICFILENOTFOUND";

        //the message when the user top the one song in one of PlaylistControl which is visiable 
        public const string URDRIVE_MP3PLAYER_START_PLAYING_A_SONG_FROM_VISIBLE_PLAYLIST = "URDRIVE_MP3PLAYER_START_PLAYING_A_SONG_FROM_VISIBLE_PLAYLIST";

        //the message when the mp3player click the next button
        public const string URDRIVE_MP3PLAYER_PREPARE_NEXTSONG = "URDRIVE_MP3PLAYER_PREPARE_NEXTSONG";

        //The message when the music player is invoked by user to play the next song in the playing playlist.  
        public const string URDRIVE_MP3PLAYER_PREPARE_NEXTSONG_INVOKED_BY_USER = "URDRIVE_MP3PLAYER_PREPARE_NEXTSONG_INVOKED_BY_USER";

        //the message when mp3player get need to play next song
        public const string URDRIVE_MP3PLAYER_NEXTSONG = "URDRIVE_MP3PLAYER_NEXTSONG";

        //the message when mp3player need to play previous song
        public const string URDRIVE_MP3PLAYER_PREVIOUSSONG = "URDRIVE_MP3PLAYER_PREVIOUSSONG";

        public const string URDRIVE_MP3PLAYER_PREPARE_PREVIOUSSONG = "URDRIVE_MP3PLAYER_PREPARE_PREVIOUSSONG";

        // message when the treenodetype is changed
        public const string URDRIVE_MP3PLAYER_NOTIFYMP3PLAYER_TREENODETYPE = "URDRIVE_MP3PLAYER_NOTIFYMP3PLAYER_TREENODETYPE";

        /// <summary>
        /// Name and value both read MP3PALYER, unlike the MP3PLAYER around them, so a literal typed
        /// with MP3PLAYER will not match.
        /// </summary>
        public const string URDRIVE_MP3PALYER_PLAYINGMP3 = "URDRIVE_MP3PALYER_PLAYINGMP3";

        // Message to reuqest playing data for each modules (e.g. playlist, song information, controal information etc.) 
        public const string URDRIVE_MP3PLAYER_QUERY_DATA_REQUEST = "URDRIVE_MP3PLAYER_QUERY_DATA_REQUEST";

        public const string URDRIVE_MP3PLAYER_STOP = "URDRIVE_MP3PLAYER_STOP";

        public const string URDRIVE_VIDEO_PLAYINGVIDEO = "URDRIVE_VIDEO_PLAYINGVIDEO";

        public const string URDRIVE_NOTIFY_CACHELISTENER = "URDRIVE_NOTIFY_CACHELISTENER";

        //the message when the notifcationCanvas get style changed or size changed
        public const string URDRIVE_NOTIFYNOTCH_CHANGESTYLE = "URDRIVE_NOTIFYNOTCH_CHANGESTYLE";

        public const string URDRIVE_DRAGFOLDER_MYFILESMODULES = "URDRIVE_DRAGFOLDER_MYFILESMODULES";

        public const string URDRIVE_MYVIDEOS_PLAYVIDEO = "URDRIVE_MYVIDEOS_PLAYVIDEO";
        public const string URDRIVE_DELETEDFOLDER = "URDRIVE_DELETEDFOLDER";

        public const string URDRIVE_SEARCHMUSIC = "URDRIVE_SEARCHMUSIC";
        public const string URDRIVE_MUSICSTORE_NAVIGATIONURL = "URDRIVE_MUSICSTORE_NAVIGATIONURL";

        /// <summary>
        /// The music store and app store NAVIGATIONHOMEPAGE values differ only in the store part,
        /// so compare whole strings.
        /// </summary>
        public const string URDRIVE_MUSICSTORE_NAVIGATIONHOMEPAGE = "URDRIVE_MUSICSTORE_NAVIGATIONHOMEPAGE";
        public const string URDRIVE_MUSICSTORE_PREVIEWSTATUS = "URDRIVE_MUSICSTORE_PREVIEWSTATUS";

        // the Preset Filter in the MyMusics hmi changed.
        public const string MY_MUSIC_PRESET_FILTER_CHANGED = "MY_MUSIC_PRESET_FILTER_CHANGED";

        public const string URDRIVE_PLAYLIST_ADDINGMP3 = "URDRIVE_PLAYLIST_ADDINGMP3";

        public const string URDRIVE_CLEARHEADERTEXT = "URDRIVE_CLEARHEADERTEXT";

        public const string URDRIVE_CHANGEWATERMARKEDTEXT = "URDRIVE_CHANGEWATERMARKEDTEXT";

        /// <summary>
        /// Name and value keep the FAVORIATES and OPENNINGING spelling as it stands.
        /// </summary>
        public const string URDRIVE_FAVORIATES_OPENNINGINGFOLDER = "URDRIVE_FAVORIATES_OPENNINGINGFOLDER";

        //the message when open file from favorite control, 
        public const string URDRIVE_FAVORIATES_NAVIGATINGTOMYFILES = "URDRIVE_FAVORIATES_NAVIGATINGTOMYFILES";

        public const string URDRIVE_WELCOME_GETSTARTED = "URDRIVE_WELCOME_GETSTARTED";

        /// <summary>
        /// NORTONCLICK has no underscore before CLICK, while NORTON_BACKCLICKED has one.
        /// </summary>
        public const string URDRIVE_EULA_NEXTCLICKED = "URDRIVE_EULA_NEXTCLICKED";
        public const string URDRIVE_EULA_BACKCLICKED = "URDRIVE_EULA_BACKCLICKED";
        public const string URDRIVE_EULA_NORTONCLICK = "URDRIVE_EULA_NORTONCLICK";
        public const string URDRIVE_EULA_NORTON_BACKCLICKED = "URDRIVE_EULA_NORTON_BACKCLICKED";

        /// <summary>
        /// This value is a prefix of URDRIVE_MUSICSTORE_PREVIEWSTATUS, just as URDRIVE_SIGNUP is a
        /// prefix of URDRIVE_SIGNUP_FORM. A StartsWith test on the shorter value would accept the
        /// longer one too.
        /// </summary>
        public const string URDRIVE_MUSICSTORE_PREVIEW = "URDRIVE_MUSICSTORE_PREVIEW";
        public const string URDRIVE_SIGNUP_FORM = "URDRIVE_SIGNUP_FORM";
        public const string URDRIVE_SIGNOUT = "URDRIVE_SIGNOUT";
        public const string POPUP_ITEM_DOUBLE_CLICK = "POPUP_ITEM_DOUBLE_CLICK";
        public const string SHOW_APPLICATION_PANEL ="SHOW_APPLICATION_PANEL";
        public const string SHOW_TIMESETTING_PANEL = "SHOW_TIMESETTING_PANEL";

        /// <summary>
        /// Eight values share the SildeshowControl_ prefix, so a receiver can test the prefix first
        /// and then the suffix.
        /// </summary>
        public const string SildeshowControl_Retreat = "SildeshowControl_Retreat";
        public const string SildeshowControl_Play = "SildeshowControl_Play";
        public const string SildeshowControl_Forward = "SildeshowControl_Forward";
        public const string SildeshowControl_FullScreen = "SildeshowControl_FullScreen";
        public const string SildeshowControl_TimeSetting = "SildeshowControl_TimeSetting";
        public const string SildeshowControl_Rotation = "SildeshowControl_Rotation";
        public const string SildeshowControl_Delete = "SildeshowControl_Delete";
        public const string SildeshowControl_Close = "SildeshowControl_Close";

        public const string URDRIVE_WRITE_HISTORY_APPSTORE = "URDRIVE_WRITE_HISTORY_APPSTORE";
        public const string URDRIVE_WRITE_HISTORY_MUSICSTORE = "URDRIVE_WRITE_HISTORY_MUSICSTORE";

        public const string URDRIVE_APPSETTING_AUTOUPDATE = "URDRIVE_APPSETTING_AUTOUPDATE";
        public const string URDRIVE_APPSETTING_ROLLBACK = "URDRIVE_APPSETTING_ROLLBACK";

        public const string URDRIVE_SUBTITLE_VIEWMODE = "URDRIVE_SUBTITLE_VIEWMODE";

        public const string URDRIVE_SUBTITLE_IMPORT_FILE = "URDRIVE_SUBTITLE_IMPORT_FILE";

        public const string URDRIVE_ANTIVIRUS_NORTON = "URDRIVE_ANTIVIRUS_NORTON";

        public const string URDRIVE_MYACCOUNT_SETHOMEICON = "URDRIVE_MYACCOUNT_SETHOMEICON";

        //The message is used to Nav to RootAccount
        public const string URDRIVE_MYACCOUNT_UPDATEINFO = "URDRIVE_MYACCOUNT_UPDATEINFO";

        //The message used to mouse leave in playingBar avatar 
        public const string URDRIVE_HEAD_ICON_MOUSELEAVE = "URDRIVE_HEAD_ICON_MOUSELEAVE";

        /// <summary>
        /// It starts with UDRIVE_, not URDRIVE_, and spells DOWNLAODING as it stands, so a search
        /// for URDRIVE_ or DOWNLOADING misses it.
        /// </summary>
        public const string UDRIVE_DOWNLAODINGCOUNTER_NOTIFYING = "UDRIVE_DOWNLAODINGCOUNTER_NOTIFYING";
    }
}
