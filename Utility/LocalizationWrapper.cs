/*
 * Picks the UI language for the program, loads the matching compiled .resources file from the
 * config folder, and caches translated strings in shared state. InitialUrDrive is the entry point:
 * it loads config, may derive a language from the thread's current culture, then calls
 * InitResManagerByLocLanguageCode. That method first filters the configured code against the
 * resource files present and the cultures the runtime knows. The chosen code lives in
 * AppCommon.DataPool.AppConfigData.LanguageCode, and MyResManager and MyCulture, once set, serve
 * every GetLocalizationText lookup. Paths that cannot settle on a language fall back to "en".
 */
using System;
using System.Text;
using System.Web.Services;
using System.IO;
using System.Windows.Forms;
using System.Data;
 

namespace urDrive.Utility
{
    public static class LocalizationWrapper
    {
       
         /// <summary>
         /// Order matters here. Both config loads must finish before the InitialUrDrive flag and
         /// LanguageCode are read. Machine detection must write LanguageCode before
         /// InitResManagerByLocLanguageCode reads it.
         /// </summary>
         public static void InitialUrDrive()
         {
             XMLHelper.InitialUrDriveByConfig();

             XMLHelper.InitialServerVariableByConfig();

             // Detection runs only when the flag is missing, empty or exactly "False", compared
             // case-sensitively. Any other value, such as "True" or "false", keeps the language
             // already stored in config.
             if (string.IsNullOrEmpty(AppCommon.DataPool.AppConfigData.InitialUrDrive) || "False".Equals(AppCommon.DataPool.AppConfigData.InitialUrDrive))
             {
                 LocalizationWrapper.GetLocalMachineLanguageCode();
             }

             // Passing true makes the resource setup first rebuild InstalledLangages and reset an
             // unsupported LanguageCode to "en".
             LocalizationWrapper.InitResManagerByLocLanguageCode(true);
         }
                   
         /// <summary>
         /// Builds the resource manager for the configured language, then refreshes the cached UI
         /// strings. Pass true to check the code against installed resource files first, or false
         /// to use the config value as it stands.
         /// </summary>
         public static void InitResManagerByLocLanguageCode(bool InitialUrDrive)
         {
            if (InitialUrDrive)
            {
                LocalizationWrapper.GetInstalledLanguages();
            }

            // Read after GetInstalledLanguages, so a reset to "en" made there is what gets loaded.
            LocalizationWrapper.LocalizationLanguageCode = AppCommon.DataPool.AppConfigData.LanguageCode;

            // The try covers a null LanguageCode, whose ToLower throws, and a code the CultureInfo
            // constructor rejects; both end in the English setup of the catch below.
            try
            {
                // The name is lowercased, so a config code "zh-CHS" looks for
                // "Resource_zh-chs.resources". strConfigFolderFullPath is joined by plain
                // concatenation, so it must already end with a directory separator for the file to
                // be found inside that folder.
                string LanguageResString = "Resource_" + LocalizationWrapper.LocalizationLanguageCode.ToLower();

                string FilePath = Constants.strConfigFolderFullPath + LanguageResString + ".resources";

                // A missing file switches the manager, the culture, the config value and
                // LocalizationLanguageCode to English together, so later reads of any of them
                // agree.
                if (!File.Exists(FilePath))
                {
                    //use EN version by default.
                    LanguageResString = "Resource_en";
                    LocalizationWrapper.MyResManager = System.Resources.ResourceManager.CreateFileBasedResourceManager("Resource_en", Constants.strConfigFolderFullPath, null);
                    LocalizationWrapper.MyCulture = new System.Globalization.CultureInfo("en");
                    AppCommon.DataPool.AppConfigData.LanguageCode = "en";
                    LocalizationWrapper.LocalizationLanguageCode = "en";
                }
                else
                {
                    LocalizationWrapper.MyResManager = System.Resources.ResourceManager.CreateFileBasedResourceManager(LanguageResString, Constants.strConfigFolderFullPath, null);
                    // The culture is built from the config code as stored, not the lowercased
                    // copy; culture names are matched without regard to case, so both name the
                    // same culture.
                    LocalizationWrapper.MyCulture = new System.Globalization.CultureInfo(AppCommon.DataPool.AppConfigData.LanguageCode);
                }
            }
            catch
            {
                //use EN version by default.
                LocalizationWrapper.MyResManager = System.Resources.ResourceManager.CreateFileBasedResourceManager("Resource_en", Constants.strConfigFolderFullPath, null);
                LocalizationWrapper.MyCulture = new System.Globalization.CultureInfo("en");
                AppCommon.DataPool.AppConfigData.LanguageCode = "en";
            }

            // Every lookup below runs after MyResManager is set, and the results are copied into
            // urDriveVarPool once. Screens reading these fields see a new language only after this
            // method runs again. A key with no text yields the key itself, e.g.
            // "MYFILES_NEWFOLDER".
            AppCommon.DataPool.urDriveVarPool.URDRIVE_SYSTEM_BUTTON_YES = GetLocalizationText("URDRIVE_SYSTEM_BUTTON_YES");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_SYSTEM_BUTTON_OK = GetLocalizationText("URDRIVE_SYSTEM_BUTTON_OK");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_SYSTEM_BUTTON_NO = GetLocalizationText("URDRIVE_SYSTEM_BUTTON_NO");

            AppCommon.DataPool.urDriveVarPool.MYFILES_NEWFOLDER = GetLocalizationText("MYFILES_NEWFOLDER");
            AppCommon.DataPool.urDriveVarPool.MYMUSIC_UNTITLED_PLAYLIST = GetLocalizationText("MYMUSIC_UNTITLED_PLAYLIST");
            AppCommon.DataPool.urDriveVarPool.MYMUSIC_RECENTLY_PLAYED = GetLocalizationText("MYMUSIC_RECENTLY_PLAYED");

            AppCommon.DataPool.urDriveVarPool.MYPHOTOS_UNTITLED_ALBUM = GetLocalizationText("MYPHOTOS_UNTITLED_ALBUM");
            AppCommon.DataPool.urDriveVarPool.MYVIDEOS_UNTITLED_VIDEOCOLLECTION = GetLocalizationText("MYVIDEOS_UNTITLED_VIDEOCOLLECTION");

            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYFILES = GetLocalizationText("URDRIVE_MODULE_MYFILES");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYPHOTOS = GetLocalizationText("URDRIVE_MODULE_MYPHOTOS");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYALBUMS = GetLocalizationText("URDRIVE_MODULE_MYALBUMS");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_VIDEOPLAYER = GetLocalizationText("URDRIVE_MODULE_VIDEOPLAYER");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYMUSIC = GetLocalizationText("URDRIVE_MODULE_MYMUSIC");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYPLAYLISTS = GetLocalizationText("URDRIVE_MODULE_MYPLAYLISTS");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYVIDEOS = GetLocalizationText("URDRIVE_MODULE_MYVIDEOS");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYVIDEOCOLLECTIONS = GetLocalizationText("URDRIVE_MODULE_MYVIDEOCOLLECTIONS");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYAPPSTORE = GetLocalizationText("URDRIVE_MODULE_MYAPPSTORE");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYHELP = GetLocalizationText("URDRIVE_MODULE_MYHELP");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYSETTINGS = GetLocalizationText("URDRIVE_MODULE_MYSETTINGS");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYAPPS = GetLocalizationText("URDRIVE_MODULE_MYAPPS");

            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_GENERAL = GetLocalizationText("URDRIVE_MODULE_GENERAL");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_BACKGROUND = GetLocalizationText("URDRIVE_MODULE_BACKGROUND");
            // Several fields take a key different from their own name, e.g. URDRIVE_MODULE_AVATAR
            // reads "SETTINGS_AVATAR_DEFAULTAVATAR". Renaming a resource key means changing the
            // string here, not the field.
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_AVATAR = GetLocalizationText("SETTINGS_AVATAR_DEFAULTAVATAR");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_USERGUIDE = GetLocalizationText("URDRIVE_MODULE_USERGUIDE");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_HELPVIDEO = GetLocalizationText("URDRIVE_MODULE_HELPVIDEO");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_ABOUT = GetLocalizationText("URDRIVE_MODULE_ABOUT");

            // These account entries read keys from other naming schemes ("DROPDOWN_MENU_..." and
            // "MyAccount_..."), so the resource files must carry those exact keys.
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYACCOUNT = GetLocalizationText("DROPDOWN_MENU_MYACCOUNT");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_ACCOUNTINFO = GetLocalizationText("MyAccount_AccountInfo_HeadTitle");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_EDITACCOUNTINFO = GetLocalizationText("MyAccount_AccountInfo_HeadTitle_Edit");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_EDITPAYMENTINFO = GetLocalizationText("URDRIVE_MODULE_EDITPAYMENTINFO");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_SIGNOUT = GetLocalizationText("URDRIVE_MODULE_SIGNOUT");

            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MUSIC = GetLocalizationText("URDRIVE_MODULE_MUSIC");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_APPS = GetLocalizationText("URDRIVE_MODULE_APPS");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_APPSTORE = GetLocalizationText("URDRIVE_MODULE_APPSTORE");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MUSICSTORE = GetLocalizationText("URDRIVE_MODULE_MUSICSTORE");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_PURCHASEDAPPS = GetLocalizationText("URDRIVE_MODULE_PURCHASEDAPPS");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_DOWNLOADS = GetLocalizationText("URDRIVE_MODULE_DOWNLOADS");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_LIBRARY = GetLocalizationText("URDRIVE_MODULE_LIBRARY");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_STORE = GetLocalizationText("URDRIVE_MODULE_STORE");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_HOME = GetLocalizationText("URDRIVE_MODULE_HOME");

            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_FENNETRONEWS = GetLocalizationText("URDRIVE_MODULE_FENNETRONEWS");

            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYPHOTOS_LIBRARY = GetLocalizationText("URDRIVE_MODULE_MYPHOTOS_LIBRARY");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_ALLMYPHOTOS = GetLocalizationText("URDRIVE_MODULE_ALLMYPHOTOS");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_ALLMYALBUMS = GetLocalizationText("URDRIVE_MODULE_ALLMYALBUMS");

            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYVIDEOS_LIBRARY = GetLocalizationText("URDRIVE_MODULE_MYVIDEOS_LIBRARY");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_ALLMYVIDEOS = GetLocalizationText("URDRIVE_MODULE_ALLMYVIDEOS");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_ALLMYVIDEOSCOLLECTIONS = GetLocalizationText("URDRIVE_MODULE_ALLMYVIDEOSCOLLECTIONS");

            AppCommon.DataPool.urDriveVarPool.URDRIVE_CAPACITY_USED = GetLocalizationText("URDRIVE_CAPACITY_USED");

            AppCommon.DataPool.urDriveVarPool.URDRIVE_MENU_DELETE = GetLocalizationText("URDRIVE_MENU_DELETE");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MENU_RENAME = GetLocalizationText("URDRIVE_MENU_RENAME");
            AppCommon.DataPool.urDriveVarPool.URDRIVE_MENU_HOMEPAGE = GetLocalizationText("URDRIVE_MENU_HOMEPAGE");
            
            AppCommon.DataPool.urDriveVarPool.GridHeader_Name_Caption = GetLocalizationText("GridHeader_Name_Caption");
            AppCommon.DataPool.urDriveVarPool.GridHeader_Download_Caption = GetLocalizationText("GridHeader_Download_Caption");
            AppCommon.DataPool.urDriveVarPool.GridHeader_Size_Caption = GetLocalizationText("GridHeader_Size_Caption");
            
            AppCommon.DataPool.urDriveVarPool.GridHeader_Rating_Caption = GetLocalizationText("GridHeader_Rating_Caption");
            AppCommon.DataPool.urDriveVarPool.GridHeader_Artist_Caption = GetLocalizationText("GridHeader_Artist_Caption");
            AppCommon.DataPool.urDriveVarPool.GridHeader_Album_Caption = GetLocalizationText("GridHeader_Album_Caption");
            AppCommon.DataPool.urDriveVarPool.GridHeader_Genre_Caption = GetLocalizationText("GridHeader_Genre_Caption");
            AppCommon.DataPool.urDriveVarPool.GridHeader_Kind_Caption = GetLocalizationText("GridHeader_Kind_Caption");
            AppCommon.DataPool.urDriveVarPool.GridHeader_Time_Caption = GetLocalizationText("GridHeader_Time_Caption");
            AppCommon.DataPool.urDriveVarPool.GridHeader_DateCreated_Caption = GetLocalizationText("GridHeader_DateCreated_Caption");
            AppCommon.DataPool.urDriveVarPool.GridHeader_DateModified_Caption = GetLocalizationText("GridHeader_DateModified_Caption");
            AppCommon.DataPool.urDriveVarPool.GridHeader_Category_Caption = GetLocalizationText("GridHeader_Category_Caption");

            AppCommon.DataPool.urDriveVarPool.POPUP_QUESTION_WARNING = GetLocalizationText("POPUP_QUESTION_WARNING");
            
            AppCommon.DataPool.urDriveVarPool.MP3PLAYER_UNKNOWN = GetLocalizationText("MP3PLAYER_UNKNOWN");

            AppCommon.DataPool.urDriveVarPool.POPUP_INFO_DEFAULT = GetLocalizationText("POPUP_INFO_DEFAULT");


            // Download manager texts are read from DownloadManager_* keys and stored under
            // DOWNLOADING_* names.
            AppCommon.DataPool.urDriveVarPool.DOWNLOADING_SECONDS = GetLocalizationText("DownloadManager_Sec");
            AppCommon.DataPool.urDriveVarPool.DOWNLOADING_REMAINING = GetLocalizationText("DownloadManager_Left");
            AppCommon.DataPool.urDriveVarPool.DOWNLOADING_STOPPED = GetLocalizationText("DownloadManager_Stopped");
            AppCommon.DataPool.urDriveVarPool.DOWNLOADING_DONE = GetLocalizationText("DownloadManager_Done");
            AppCommon.DataPool.urDriveVarPool.DOWNLOADING_EXTRACTING = GetLocalizationText("DownloadManager_Extracting");
        }

        /// <summary>
        /// Fills InstalledLangages with each entry of Constants.ArrLanguageCodes that has both a
        /// resource file in the config folder and a matching culture in the runtime. It then resets
        /// the configured LanguageCode to "en" when that code is not among them. ArrLanguageCodes
        /// and ArrLanguageNames are parallel arrays, so index i of one must describe the same
        /// language as index i of the other.
        /// </summary>
        public static void GetInstalledLanguages()
        {
            DirectoryInfo DI = new DirectoryInfo(Constants.strConfigFolderFullPath);

            //1. Load all supported culture (Mono reports no Win32 cultures, but its specific ones)
            System.Globalization.CultureInfo[] AllCultures = System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.InstalledWin32Cultures | System.Globalization.CultureTypes.SpecificCultures);
            System.Collections.Hashtable AllCulturesHashtable = new System.Collections.Hashtable();
            foreach (System.Globalization.CultureInfo ci in AllCultures)
            {
                // Keys are the CultureInfo objects and values their lowercase names, e.g. "fr-fr".
                // Only the values are used, for the prefix matching below.
                AllCulturesHashtable[ci] = ci.ToString().ToLower();
            }

            //2: scan for all the resource file..
            //convert the name to CultureInfo
            System.Globalization.CultureInfo tempCI = null;
            string LanguageCode = string.Empty;
            string tempCISting = string.Empty;

            // Each code is handled inside its own try, so a code the CultureInfo constructor
            // rejects is skipped without stopping the scan.
            for (int i = 0; i < Constants.ArrLanguageCodes.Length; i++)
            {
                try
                {
                    tempCI = new System.Globalization.CultureInfo(Constants.ArrLanguageCodes[i]);
                    if (tempCI == null) continue;

                    //check the file existing
                    string ResFilePath = Constants.strConfigFolderFullPath + "Resource_" + Constants.ArrLanguageCodes[i] + ".resources";

                    // The file name uses the code exactly as listed, with no change of case.
                    if (!File.Exists(ResFilePath)) continue;

                    tempCISting = tempCI.ToString().ToLower();

                    // Two Chinese names are mapped to region names so the prefix test can match
                    // them: "zh-chs" becomes "zh-cn" and "zh-cht" becomes "zh-tw". Every other
                    // name gets a trailing "-", so "fr" becomes "fr-" and matches a specific
                    // culture such as "fr-fr".
                    switch (tempCISting) 
                    {
                        case "zh-chs":
                            tempCISting = "zh-cn";
                            break;
                        case "zh-cht":
                            tempCISting = "zh-tw";
                            break;
                        default:
                            tempCISting += "-";
                            break;
                    }

                    // The first culture whose name starts with the prefix is enough. The entry is
                    // set by key, so repeated calls overwrite rather than duplicate, and nothing
                    // here removes entries left from earlier calls.
                    foreach (System.Collections.DictionaryEntry CultureEntry in AllCulturesHashtable)
                    {
                        if (CultureEntry.Value.ToString().StartsWith(tempCISting))
                        {
                            InstalledLangages[Constants.ArrLanguageCodes[i]] = Constants.ArrLanguageNames[i];
                            break;
                        }
                    }
                }
                catch
                {
                    //continue  
                }
            }

            //用户上次选择的语言，如果当前环境未支持则设置为英文
            bool IsLanguageExistInThePool = false;

            // The comparison is exact and case-sensitive, so a stored "EN" does not match the key
            // "en" and is reset to "en".
            foreach (System.Collections.DictionaryEntry CultureEntry in InstalledLangages)
            {
                if (CultureEntry.Key.ToString() == AppCommon.DataPool.AppConfigData.LanguageCode)
                {
                    IsLanguageExistInThePool = true;
                    break;
                }
            }

            if (!IsLanguageExistInThePool) AppCommon.DataPool.AppConfigData.LanguageCode = "en"; 
        }

        /// <summary>
        /// Derives a language code from the current thread culture and stores it in config when it
        /// is one of Constants.ArrLanguageCodes. If the culture's name is not in the runtime's
        /// culture list, nothing changes. Otherwise a known language collapses to a short code:
        /// "ja-jp" becomes "ja", "zh-tw" becomes "zh-cht" and "zh-cn" becomes "zh-chs". Any other
        /// name, such as "ko-kr", is kept whole and passes only if it is listed exactly.
        /// </summary>
        public static void GetLocalMachineLanguageCode()
        {
            //1: Get the current Machine (Culture + Language)
            System.Globalization.CultureInfo MachineCultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;

            //2: Get the System Support Cultures.
            System.Globalization.CultureInfo[] AllCultures = System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.InstalledWin32Cultures | System.Globalization.CultureTypes.SpecificCultures);

            bool isSupportTheCurrentCulture = false;

            foreach (System.Globalization.CultureInfo ci in AllCultures)
            {
                // Names are compared trimmed and lowercase, so this only tests that the thread
                // culture's name appears among the runtime's cultures.
                if (ci.ToString().Trim().ToLower() == MachineCultureInfo.ToString().Trim().ToLower())
                {
                    isSupportTheCurrentCulture = true;
                    break;
                }
            }

            if (isSupportTheCurrentCulture)
            {
                //use current language version
                try
                {
                    LocalizationWrapper.LocalizationLanguageCode = MachineCultureInfo.ToString().ToLower();
                }
                catch
                {
                    //use EN version by default.
                    LocalizationWrapper.LocalizationLanguageCode = "en";
                }

                //change the language code
                if (!string.IsNullOrEmpty(LocalizationWrapper.LocalizationLanguageCode))
                {
                    string machineCultureName = MachineCultureInfo.ToString().ToLower();

                    if (!string.IsNullOrEmpty(LocalizationWrapper.LocalizationLanguageCode))
                    {
                        // Each test accepts the bare language or any region of it. The Chinese
                        // tests key on region instead, so "zh-hk" or "zh-sg" match neither and
                        // keep their full name.
                        if (machineCultureName.StartsWith("ja-") || machineCultureName.Equals("ja"))
                        {
                            LocalizationWrapper.LocalizationLanguageCode = "ja";
                        }
                        else if (machineCultureName.StartsWith("es-") || machineCultureName.Equals("es"))
                        {
                            LocalizationWrapper.LocalizationLanguageCode = "es";
                        }
                        else if (machineCultureName.StartsWith("zh-tw"))
                        {
                            LocalizationWrapper.LocalizationLanguageCode = "zh-cht";
                        }
                        else if (machineCultureName.StartsWith("zh-cn"))
                        {
                            LocalizationWrapper.LocalizationLanguageCode = "zh-chs";
                        }
                        else if (machineCultureName.StartsWith("fr-") || machineCultureName.Equals("fr"))
                        {
                            LocalizationWrapper.LocalizationLanguageCode = "fr";
                        }
                        else if (machineCultureName.StartsWith("it-") || machineCultureName.Equals("it"))
                        {
                            LocalizationWrapper.LocalizationLanguageCode = "it";
                        }
                        else if (machineCultureName.StartsWith("de-") || machineCultureName.Equals("de"))
                        {
                            LocalizationWrapper.LocalizationLanguageCode = "de";
                        }
                        else if (machineCultureName.StartsWith("pt-") || machineCultureName.Equals("pt"))
                        {
                            LocalizationWrapper.LocalizationLanguageCode = "pt";
                        }
                        else if (machineCultureName.StartsWith("en-") || machineCultureName.Equals("en"))
                        {
                            LocalizationWrapper.LocalizationLanguageCode = "en";
                        }
                        else if (machineCultureName.StartsWith("pl-") || machineCultureName.Equals("pl"))
                        {
                            LocalizationWrapper.LocalizationLanguageCode = "pl";
                        }
                        else if (machineCultureName.StartsWith("tr-") || machineCultureName.Equals("tr"))
                        {
                            LocalizationWrapper.LocalizationLanguageCode = "tr";
                        }
                        else if (machineCultureName.StartsWith("ru-") || machineCultureName.Equals("ru"))
                        {
                            LocalizationWrapper.LocalizationLanguageCode = "ru";
                        }
                        else if (machineCultureName.StartsWith("th-") || machineCultureName.Equals("th"))
                        {
                            LocalizationWrapper.LocalizationLanguageCode = "th";
                        }
                        
                    }


                    //check if the language is supported..
                    bool isValidLanguageSet = false;

                    // List entries are trimmed and lowercased before comparison, so an entry "FR "
                    // still matches "fr".
                    foreach (string item in Constants.ArrLanguageCodes)
                    {
                        if (LocalizationWrapper.LocalizationLanguageCode == item.Trim().ToLower())
                        {
                            isValidLanguageSet = true;


                            // Config is written only on a match, which makes the detected language
                            // the one InitResManagerByLocLanguageCode loads next.
                            if (LocalizationWrapper.LocalizationLanguageCode != AppCommon.DataPool.AppConfigData.LanguageCode)
                            {
                                AppCommon.DataPool.AppConfigData.LanguageCode = LocalizationWrapper.LocalizationLanguageCode;
                            }
                            break;
                        }
                    }

                    // On no match only LocalizationLanguageCode is reset. The config LanguageCode
                    // keeps its earlier value, and that value is what
                    // InitResManagerByLocLanguageCode reads.
                    if (!isValidLanguageSet)
                    {
                        //reset to EN
                        LocalizationWrapper.LocalizationLanguageCode = "en";
                    }

                }
            }
        }
  

        /// <summary>
        /// Looks up a key in MyResManager for MyCulture; as an extension on string it can be called
        /// as "KEY".GetLocalizationText(). Found text comes back trimmed, and a missing or empty
        /// entry returns the key unchanged. Any exception, such as a lookup before
        /// InitResManagerByLocLanguageCode has created the manager, returns an empty string.
        /// </summary>
        public static string GetLocalizationText(this string strResName)
        {
           try
            {
                string localedText = MyResManager.GetString(strResName, MyCulture);

                if (!string.IsNullOrEmpty(localedText))
                {
                    return localedText.Trim();
                }
                else
                {
                    return strResName;
                }
            }
            catch
            {
                return string.Empty;
            }
        }
 
        /// <summary>
        /// Null until InitResManagerByLocLanguageCode runs; that method always replaces it together
        /// with MyCulture.
        /// </summary>
        public static System.Resources.ResourceManager MyResManager = null;
        public static System.Globalization.CultureInfo MyCulture = null;
        /// <summary>
        /// Tracks the working language code. It is reassigned on several paths, but only
        /// LanguageCode in config decides which resource file is loaded.
        /// </summary>
        public static string LocalizationLanguageCode = "en"; 
        /// <summary>
        /// Maps each installed code from Constants.ArrLanguageCodes to its display name from
        /// ArrLanguageNames. GetInstalledLanguages fills it and uses it to check the configured
        /// code.
        /// </summary>
        public static System.Collections.Hashtable InstalledLangages = new System.Collections.Hashtable();
    }
}
