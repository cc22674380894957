/*
 * Gathers in one object the values that other code reads as shared settings and display text:
 * lists of supported media filters and special characters, user settings with their defaults,
 * three strings supplied by the server, and captions for buttons, modules, menus and grid headers.
 * The lists start empty and the settings start at the defaults written here, so whatever fills or
 * changes them does so by assigning the public fields directly. Grid columns get their header text
 * from GetString by passing an UrDriveVariablesSelectorEnum value. Several selector names share
 * one numeric value, so a column named after a data property gets the caption mapped to that
 * shared value.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;


#endregion

namespace urDrive.Utility
{
    /// <summary>
    /// The outer class has no logic of its own and every member is a public field with no checks,
    /// so any holder of an instance can replace a list or a nested object outright, and every later
    /// reader of that instance sees the replacement.
    /// </summary>
    public class DataPoolsWrapper
    {
        #region Variable
        #region AppConfigData


        #endregion
        #endregion

        #region Supported Files
        #region Photo File Filter
        /// <summary>
        /// The three media filter lists start empty and nothing in this class adds to them, so a
        /// Contains test against an unfilled list is false for every value.
        /// </summary>
        public List<string> lstPhotoFilter = new List<string>();
        #endregion

        #region Video File Filter
        public List<string> lstVideoFilter = new List<string>();
        #endregion

        #region Music File Filter
        public List<string> lstMusicFilter = new List<string>();
        #endregion
        #endregion


        #region Special Characters
        /// <summary>
        /// Starts empty like the filters above, so it holds nothing to test against until something
        /// fills it.
        /// </summary>
        public List<string> lstSpecialCharacters = new List<string>();
        #endregion

        #region Class Separation

        #region Public ModAppConfig,moare AppConfigData
        /// <summary>
        /// Several yes/no choices here (InitialUrDrive, RollOverSetting, PreviewWindowSetting,
        /// ShowGamesPanelInstruction) are kept as the strings "True" and "False", while
        /// SlideShowRepeat and IsShowAutoUpdateCancelConfirm are real bools. Code reading the
        /// string ones must compare text, and a value in other casing is not equal to "True".
        /// </summary>
        public class ModAppConfig
        {
            #region Variable

            // for listview
            public int MyFilesListViewDisplayMode;
            public int MyPhotosListViewDisplayMode;
            public int MyMusicListViewDisplayMode;
            public int MyVideosListViewDisplayMode;

            /// <summary>
            /// Both IDs default to the text "0", not to a number or an empty string.
            /// </summary>
            public string FennetroNewsID = "0";
            public string ADSBannerID = "0";

            /// <summary>
            /// Country and Region both default to "us" but are separate fields, so changing one
            /// leaves the other as it was.
            /// </summary>
            public string Country = "us";
            public string LanguageCode = "en";

            public string InitialUrDrive = "False";
            public string Region = "us";

            /// <summary>
            /// These defaults are bare file names with no folder part.
            /// </summary>
            public string BackgroundImage = "backgroud_aurora.jpg";
            public string BackgroundLayout = "None";
            public string AvatarIco = "Head.png";

            /// <summary>
            /// Starts at 50, and nothing here limits it to a range.
            /// </summary>
            public int MP3PlayerVolume = 50;
            public string RollOverSetting = "True";
            public string PreviewWindowSetting = "False";

            /// <summary>
            /// The slide-show interval defaults to 3000, and the show repeats by default.
            /// </summary>
            public int SildeShowTimerInterval = 3000;
            public bool SlideShowRepeat = true;

            public string UUID = string.Empty;

            public bool IsShowAutoUpdateCancelConfirm = true;

            /// <summary>
            /// This is a free string rather than an enum, defaulting to "None", so any text can be
            /// stored as a choice.
            /// </summary>
            public string userUpdateChoose = "None";

            /// <summary>
            /// new DateTime(1) is one tick after DateTime.MinValue, so almost any real timestamp
            /// compares later than this default.
            /// </summary>
            public DateTime AutoUpdateLastModifyTime = new DateTime(1);

            public string ShowGamesPanelInstruction = "True";

            #endregion
        }
        #endregion

        #region ModServerVarConfig
        /// <summary>
        /// 存储服务端配置信息
        /// </summary>
        public class ModServerVarConfig
        {
            #region Variable

            /// <summary>
            /// All three start as empty strings rather than null, so string methods can be called
            /// on them before they are filled.
            /// </summary>
            public string URL = string.Empty;
            public string NAVIGATIONCAPTION = string.Empty;
            public string VISIBILITY = string.Empty;
            #endregion
        }
        #endregion

        #region UrDriveVariables
        /// <summary>
        /// Display text is held in instance fields rather than constants, so each value can be
        /// reassigned at run time. GetString reads the current field value on each call, so a
        /// reassignment shows up in every grid header requested afterwards.
        /// </summary>
        public class UrDriveVariables
        {

            #region System Button
            public string URDRIVE_SYSTEM_BUTTON_OK = "OK";

            public string URDRIVE_SYSTEM_BUTTON_NO = "NO";

            public string URDRIVE_SYSTEM_BUTTON_YES = "YES";

            public string VARIABLE_BUTTON_CANCEL = "CANCEL";
            #endregion

            #region Flags
            /// <summary>
            /// The value of this flag is its own name.
            /// </summary>
            public string URDRIVE_CAPACITY_USED = "URDRIVE_CAPACITY_USED";

            /// <summary>
            /// The tempolary Folder Name after click NewFolder
            /// </summary>
            public string MYFILES_NEWFOLDER = "New Folder";

            /// <summary>
            /// The new play list's name when create new play list 
            /// </summary>
            public string MYMUSIC_UNTITLED_PLAYLIST = "New Playlist";

            /// <summary>
            /// The Name of Recently Played Play List
            /// </summary>
            public string MYMUSIC_RECENTLY_PLAYED = "Recently Played";

            public string MYPHOTOS_UNTITLED_ALBUM = "Untitled Album";

            public string MYVIDEOS_UNTITLED_VIDEOCOLLECTION = "Untitled Video Collection";
            #endregion

            #region Module
            /// <summary>
            /// Captions are not unique. URDRIVE_MODULE_MYAPPSTORE and URDRIVE_MODULE_APPSTORE are
            /// both "App Store", and URDRIVE_MODULE_LIBRARY, URDRIVE_MODULE_MYPHOTOS_LIBRARY and
            /// URDRIVE_MODULE_MYVIDEOS_LIBRARY are all "Library", so code that finds a module by
            /// its caption text cannot tell these apart.
            /// </summary>
            public string URDRIVE_MODULE_MYFILES = "My Files";
            public string URDRIVE_MODULE_MYPHOTOS = "My Photos";
            public string URDRIVE_MODULE_MYALBUMS = "Photo Albums";
            public string URDRIVE_MODULE_MYMUSIC = "My Music";
            public string URDRIVE_MODULE_MYPLAYLISTS = "My Playlists";
            public string URDRIVE_MODULE_MYVIDEOS = "My Videos";
            public string URDRIVE_MODULE_MYVIDEOCOLLECTIONS = "Videos Collections";
            public string URDRIVE_MODULE_STORE = "Store";
            public string URDRIVE_MODULE_MYAPPSTORE = "App Store";
            public string URDRIVE_MODULE_MYHELP = "Help";
            public string URDRIVE_MODULE_MYSETTINGS = "Settings";
            public string URDRIVE_MODULE_MYAPPS = "My Apps";

            public string URDRIVE_MODULE_GENERAL = "General";
            public string URDRIVE_MODULE_BACKGROUND = "Background";
            public string URDRIVE_MODULE_AVATAR = "Avatar";
            public string URDRIVE_MODULE_USERGUIDE = "User Guide";
            public string URDRIVE_MODULE_HELPVIDEO = "Help Video";
            public string URDRIVE_MODULE_ABOUT = "About";

            public string URDRIVE_MODULE_MYACCOUNT = "My Account";
            public string URDRIVE_MODULE_ACCOUNTINFO = "Account Information";
            public string URDRIVE_MODULE_EDITACCOUNTINFO = "Edit Account Information";
            public string URDRIVE_MODULE_EDITPAYMENTINFO = "Edit PaymentInfo";
            public string URDRIVE_MODULE_SIGNOUT = "Sign Out";

            public string URDRIVE_MODULE_MUSIC = "Music";
            public string URDRIVE_MODULE_APPS = "Apps";
            public string URDRIVE_MODULE_APPSTORE = "App Store";
            public string URDRIVE_MODULE_MUSICSTORE = "Music Store";
            public string URDRIVE_MODULE_PURCHASEDAPPS = "Purchased Apps";

            public string URDRIVE_MODULE_DOWNLOADS = "Downloads";

            public string URDRIVE_MODULE_LIBRARY = "Library"; //My Music  My Photos My Videos

            public string URDRIVE_MODULE_HOME = "Home";
            public string URDRIVE_MODULE_FENNETRONEWS = "Fennetro News";
            public string URDRIVE_MODULE_VIDEOPLAYER = "Video Player";

            public string URDRIVE_MODULE_MYPHOTOS_LIBRARY = "Library"; //My Photos

            public string URDRIVE_MODULE_ALLMYPHOTOS = "All My Photos";
            public string URDRIVE_MODULE_ALLMYALBUMS = "All My Albums";

            public string URDRIVE_MODULE_MYVIDEOS_LIBRARY = "Library"; //My Videos

            public string URDRIVE_MODULE_ALLMYVIDEOS = "All My Videos";
            public string URDRIVE_MODULE_ALLMYVIDEOSCOLLECTIONS = "All My Video Collections";
            #endregion

            #region Menu
            public string URDRIVE_MENU_DELETE = "Delete";

            public string URDRIVE_MENU_RENAME = "Rename";

            public string URDRIVE_MENU_HOMEPAGE = "Home Page";
            #endregion

            #region GridHeader_Caption

            public string GridHeader_Download_Caption = "Download";

            public string GridHeader_Name_Caption = "Name";

            public string GridHeader_Size_Caption = "Size";

            public string GridHeader_Rating_Caption = "Rating";

            public string GridHeader_Artist_Caption = "Artist";

            public string GridHeader_Album_Caption = "Album";

            public string GridHeader_Genre_Caption = "Genre";

            /// <summary>
            /// The field is named Kind but its default text is "Type".
            /// </summary>
            public string GridHeader_Kind_Caption = "Type";
            public string GridHeader_Time_Caption = "Time";

            public string GridHeader_Category_Caption = "Category"; //for repository

            public string GridHeader_DateCreated_Caption = "Created Date";

            public string GridHeader_DateModified_Caption = "Modified Date";
            #endregion

            #region POPUP_QUESTION_WARNING
            public string POPUP_QUESTION_WARNING = "Warning";
            #endregion

            #region MP3Player
            public string MP3PLAYER_UNKNOWN = "Unknown";
            #endregion

            #region POPUP_INFO_DEFAULT
            public string POPUP_INFO_DEFAULT = "Information";
            #endregion

            #region Downloading
            public string DOWNLOADING_SECONDS = "second(s)";

            public string DOWNLOADING_REMAINING = "remaining";

            public string DOWNLOADING_STOPPED = "Stopped";

            public string DOWNLOADING_DONE = "Done";

            public string DOWNLOADING_EXTRACTING = "Extracting";
            #endregion

            /// <summary>
            /// Picks a caption with a switch on the selector's numeric value, so an alias resolves
            /// through the member it equals. For example, CreationTime equals
            /// GridHeader_Kind_Caption, which is 4, so GetString(CreationTime) returns "Type".
            /// </summary>
            public string GetString(UrDriveVariablesSelectorEnum var)
            {
                switch (var)
                {
                    case UrDriveVariablesSelectorEnum.GridHeader_Name_Caption:
                        return GridHeader_Name_Caption;
                    // PERCENTAGE shares the value 2 with this member, so a percentage column gets
                    // the "Download" caption.
                    case UrDriveVariablesSelectorEnum.GridHeader_DownLoad_Caption:
                        return GridHeader_Download_Caption;
                    case UrDriveVariablesSelectorEnum.GridHeader_Size_Caption:
                        return GridHeader_Size_Caption;
                    case UrDriveVariablesSelectorEnum.GridHeader_Rating_Caption:
                        return GridHeader_Rating_Caption;
                    case UrDriveVariablesSelectorEnum.GridHeader_Artist_Caption:
                        return GridHeader_Artist_Caption;
                    case UrDriveVariablesSelectorEnum.GridHeader_Album_Caption:
                        return GridHeader_Album_Caption;
                    case UrDriveVariablesSelectorEnum.GridHeader_Genre_Caption:
                        return GridHeader_Genre_Caption;
                    case UrDriveVariablesSelectorEnum.GridHeader_Kind_Caption:
                        return GridHeader_Kind_Caption;
                    case UrDriveVariablesSelectorEnum.GridHeader_DateCreated_Caption:
                        return GridHeader_DateCreated_Caption;
                    case UrDriveVariablesSelectorEnum.GridHeader_DateModified_Caption:
                        return GridHeader_DateModified_Caption;
                    case UrDriveVariablesSelectorEnum.GridHeader_Time_Caption:
                        return GridHeader_Time_Caption;
                    case UrDriveVariablesSelectorEnum.GridHeader_Category_Caption:
                        return GridHeader_Category_Caption;
                    // No field backs this caption, so reassigning a field cannot change
                    // "Operations".
                    case UrDriveVariablesSelectorEnum.GridHeader_Operation_Caption:
                        return "Operations";
                    // None (0), its alias __NONEXISTENT__, Year (14) and any number cast from
                    // outside 0 to 14 all land here and return an empty string rather than
                    // throwing.
                    default:
                        return string.Empty;

                }

            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Selects a grid header caption for GetString. The order of the members sets their numeric
        /// values, so reordering changes any value that has been stored or compared as a number.
        /// The names after Year are the callers' column names, each set to the caption of the
        /// value its column shows.
        /// </summary>
        public enum UrDriveVariablesSelectorEnum
        {
            /// <summary>
            /// None is 0, the default value of an unassigned selector field, so such a field yields
            /// an empty caption.
            /// </summary>
            None,
            GridHeader_Name_Caption,
            GridHeader_DownLoad_Caption,
            GridHeader_Size_Caption,
            GridHeader_Kind_Caption,
            GridHeader_Rating_Caption,
            GridHeader_Artist_Caption,
            GridHeader_Album_Caption,
            GridHeader_Genre_Caption,
            GridHeader_DateCreated_Caption,
            GridHeader_DateModified_Caption,
            GridHeader_Time_Caption,
            GridHeader_Category_Caption,
            GridHeader_Operation_Caption,
            /// <summary>
            /// Year is 14, the last distinct value, and GetString has no case for it. Every name
            /// after it reuses an earlier number rather than adding a new one.
            /// </summary>
            Year,
            /// <summary>
            /// Because these aliases share values with the members above, ToString or Enum.GetName
            /// on such a value may return any one of the names that share it. A switch over this
            /// enum also cannot have a case for both an alias and its target.
            /// </summary>
            __NONEXISTENT__ = None,
            NAME = GridHeader_Name_Caption,
            Name = GridHeader_Name_Caption,
            OriginalNameKey = GridHeader_Name_Caption,
            UrDriveName = GridHeader_Name_Caption,
            PERCENTAGE = GridHeader_DownLoad_Caption,
            SIZE = GridHeader_Size_Caption,
            Size = GridHeader_Size_Caption,
            TYPE = GridHeader_Kind_Caption,
            CreationTime = GridHeader_Kind_Caption,
            Location = GridHeader_Kind_Caption,
            RATING = GridHeader_Rating_Caption,
            Artist = GridHeader_Artist_Caption,
            UrDriveAttribute = GridHeader_Artist_Caption,
            Collection = GridHeader_Album_Caption,
            UrDriveCreationTime = GridHeader_Album_Caption,
            UrDriveFullPath = GridHeader_Genre_Caption,
            CREATED_DATE = GridHeader_DateCreated_Caption,
            LastWriteTime = GridHeader_DateCreated_Caption,
            DateModified = GridHeader_DateCreated_Caption,
            MODIFIED_DATE = GridHeader_DateModified_Caption,
            LastAccessTime = GridHeader_DateModified_Caption,
            DateAccessed = GridHeader_DateModified_Caption,
            Duration = GridHeader_Time_Caption,
            UrDriveModifyTime = GridHeader_Time_Caption,
            CATEGORY = GridHeader_Category_Caption

        }


        #region Instance

        /// <summary>
        /// Each new wrapper creates its own three objects, so two wrappers share settings only if
        /// one is given the other's objects.
        /// </summary>
        public UrDriveVariables urDriveVarPool = new UrDriveVariables();
        public ModAppConfig AppConfigData = new ModAppConfig();
        public ModServerVarConfig AppServerVarData = new ModServerVarConfig();

        #endregion

    }
}
