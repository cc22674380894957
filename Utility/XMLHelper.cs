/*
 * Persists the application's settings in two XML files: the app config file at
 * Constants.strAppConfigFullPath, and a per-language server-variable file whose path is
 * Constants.strServerVarConfigFullPath plus AppConfigData.LanguageCode plus ".xml".
 * InitialUrDriveByConfig copies app config values into AppCommon.DataPool.AppConfigData, the
 * Mp3PlayerInfo singleton and the Constants URL fields. InitialServerVariableByConfig builds
 * objPanel objects into AppCommon.SavedPanels and SecondPanels from the region's OnlineItem
 * element. Each save method reloads its file from disk, overwrites the matching elements from
 * those in-memory objects and saves, so values in elements that no case names keep their file
 * text. There is one static lock object per file, and it serializes these read-modify-write cycles
 * within the process. ReadAppConfigByNodeName reads single values from any XML file and records
 * them in a static string cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace urDrive.Utility
{
    /// <summary>
    /// All members are static, so the cache, the two lock objects and the files they guard are
    /// shared by every caller in the process; the class holds no per-instance data.
    /// </summary>
    public class XMLHelper
    {
        /// <summary>
        /// Maps keys built by htXMLCacheGetKey to string values read by ReadAppConfigByNodeName.
        /// Entries are only added or overwritten, never removed, so a value stays cached after its
        /// file changes until the same key is read again. Empty values are never stored.
        /// </summary>
        private static Hashtable htXMLCache = new Hashtable();
        /// <summary>
        /// Taken by each method that loads or writes the app config file: InitialUrDriveByConfig,
        /// SaveAppConfigByNodeName, SaveInitialUrDrive, InitializeDefaultValues and SaveAppConfig.
        /// The lock is held across the whole load-edit-save, so two saves in this process cannot
        /// interleave and drop each other's changes.
        /// </summary>
        private static object objAppConfig = new object();
        /// <summary>
        /// The matching lock for the per-language server-variable file. It is taken by
        /// InitialServerVariableByConfig, SaveNewPanel, SaveServerVarByNodeName,
        /// UpdatePanelsVisiblities and SaveServerVarConfig.
        /// </summary>
        private static object objServerVariableConfig = new object();

        #region XMLHelper Cache Methods

        /// <summary>
        /// Generate unique key for the hash table.
        /// </summary>
        /// <param name="sFile">XML file name</param>
        /// <param name="sPath">Path within file</param>
        /// <param name="sNode">Node attribute</param>
        /// <returns>Unique key assembled from method params</returns>
        private static string htXMLCacheGetKey ( string sFile, string sPath, string sNode )
        {
            //if full path was passed in, trim to just name (to truely unique from dir)
            int nIdx = sFile.LastIndexOf('\\');
            // Only a backslash after the first character counts, so "C:\cfg\App.xml" becomes
            // "App.xml", while forward-slash paths stay whole. As a result, two files with the
            // same name in different folders share cache keys.
            if ( nIdx > 0 )
                sFile = sFile.Substring(nIdx + 1);

            // Upper-casing makes keys case-insensitive. For example, file "C:\cfg\App.xml", path
            // "Settings/Lang" and node "code" give "APP.XML_SETTINGS/LANG_CODE". A null argument
            // throws here, and both callers catch that.
            return sFile.ToUpper() + "_" + sPath.ToUpper() + "_" + sNode.ToUpper();
        }


        /// <summary>
        /// Find value in hash table cache.
        /// </summary>
        /// <param name="sFile">XML file name</param>
        /// <param name="sPath">Path within file</param>
        /// <param name="sNode">Node attribute</param>
        /// <returns>Cached value</returns>
        private static string htXMLCacheFind ( string sFile, string sPath, string sNode )
        {

            // Stays null on a cache miss or on any exception, so a caller cannot tell "not cached"
            // apart from "key could not be built".
            string sValue = null;

            try
            {
                string sKey = htXMLCacheGetKey(sFile, sPath, sNode);
                // The Hashtable indexer returns null for a missing key, and "as string" also
                // yields null for a non-string value, so a plain miss raises no exception.
                sValue = htXMLCache[sKey] as string;
            }
            catch (Exception exp)
            {
            }

            return sValue;
        }


        /// <summary>
        /// Stores value into cache, used for update too!
        /// </summary>
        /// <param name="sFile">XML file name</param>
        /// <param name="sPath">Path within file</param>
        /// <param name="sNode">Node attribute</param>
        /// <param name="sValue">Value to cache</param>        
        private static void htXMLCacheUpdate ( string sFile, string sPath, string sNode, string sValue )
        {
            // Caching is best effort. Any failure, such as a null argument during key building, is
            // swallowed, and the caller carries on without the entry.
            try
            {
                //save another call on the hash
                if ( string.IsNullOrEmpty(sValue) )
                    return;

                // Because of the early return above, a value read as empty leaves any older cached
                // value for the same key in place instead of clearing it.
                string sKey = htXMLCacheGetKey(sFile, sPath, sNode);

                //already in cache, need to refresh
                if ( htXMLCache[sKey] != null )
                {
                    // Hashtable.Add throws ArgumentException for a key that is already present.
                    // That is why an existing key is overwritten through the indexer, and the
                    // method returns before reaching Add.
                    htXMLCache[sKey] = sValue;
                    return;
                }

                htXMLCache.Add(sKey, sValue);

            }
            catch (System.Exception exp)
            {
            }
        }



        #endregion


        /// <summary>
        /// Loads the settings file into AppConfigData and the player, and derives the web service
        /// URLs from it. If the file cannot be parsed, the main file is deleted, replaced by the
        /// backup copy, and that is loaded once.
        /// </summary>
        public static void InitialUrDriveByConfig()
        {
            // Set only when the UUID element exists but is empty. The generated id is then written
            // back to the file after the lock block ends, so later runs read the same id.
            bool bSetNewGuid = false;
            // The C# lock is re-entrant for the same thread, so the nested save can take it again
            // without blocking.
            lock (objAppConfig)
            {
                // Built fresh on every call, and nothing from a previous load is kept. Any element
                // absent from the file leaves the matching AppConfigData field at its earlier
                // value.
                XmlDocument doc = new XmlDocument();                    
                try
                {
                    // Fails both for a missing file and for XML that does not parse, and either
                    // case goes to the recovery path below.
                    doc.Load(Constants.strAppConfigFullPath);
                }
                catch
                {
                    // File.Copy without an overwrite flag throws when the target exists, so the
                    // main file is deleted first. If no backup exists, doc stays empty and the
                    // method carries on with nothing to read.
                    try
                    {
                        if (System.IO.File.Exists(Constants.strAppConfigFullPath))
                        {
                            System.IO.File.Delete(Constants.strAppConfigFullPath);
                        }
                        // The copy becomes the new main file, so later saves write over the
                        // restored copy while the backup file itself is left as it was.
                        if (System.IO.File.Exists(Constants.strAppConfigBackupFullPath))
                        {
                            System.IO.File.Copy(Constants.strAppConfigBackupFullPath, Constants.strAppConfigFullPath);
                            // One retry, from the backup: a corrupt backup ends here too.
                            doc.Load(Constants.strAppConfigFullPath);
                        }
                    }
                    catch { return; }
                }
                // A failed recovery has already returned above. After an empty load, such as when
                // no backup existed, DocumentElement is null and the loop is skipped. Every
                // AppConfigData field and Constants URL then keeps its previous value.
                XmlNode rootNode = doc.DocumentElement;
                if (rootNode != null)
                {
                    // Only direct children of the root are examined, matched by exact,
                    // case-sensitive element name. Unknown elements are ignored. If a name appears
                    // twice, the later element wins because it is assigned last.
                    foreach (XmlNode node in rootNode.ChildNodes)
                    {
                        switch (node.Name)
                        {

                            case "FennetroNewsID":
                                // Text values, including flag-like ones such as InitialUrDrive or
                                // RollOverSetting, are copied verbatim as strings and are not
                                // checked here.
                                AppCommon.DataPool.AppConfigData.FennetroNewsID = node.InnerText;
                                break;
                            case "ADSBannerID":
                                AppCommon.DataPool.AppConfigData.ADSBannerID = node.InnerText;
                                break;
                            case "LanguageCode":
                                AppCommon.DataPool.AppConfigData.LanguageCode = node.InnerText;
                                break;
                            case "InitialUrDrive":
                                AppCommon.DataPool.AppConfigData.InitialUrDrive = node.InnerText;
                                break;
                            case "ShowGamesPanelInstruction":
                                AppCommon.DataPool.AppConfigData.ShowGamesPanelInstruction = node.InnerText;
                                break;
                            case "Country":
                                AppCommon.DataPool.AppConfigData.Country = node.InnerText;
                                break;
                            case "Region":
                                AppCommon.DataPool.AppConfigData.Region = node.InnerText;
                                break;
                            case "BackgroundImage":
                                AppCommon.DataPool.AppConfigData.BackgroundImage = node.InnerText;
                                break;
                            case "BackgroundLayout":
                                AppCommon.DataPool.AppConfigData.BackgroundLayout = node.InnerText;
                                break;
                            case "AvatarIco":
                                AppCommon.DataPool.AppConfigData.AvatarIco = node.InnerText;
                                break;
                            case "RollOverSetting":
                                AppCommon.DataPool.AppConfigData.RollOverSetting = node.InnerText;
                                break;
                            case "PreviewWindowSetting":
                                AppCommon.DataPool.AppConfigData.PreviewWindowSetting = node.InnerText;
                                break;
                            case "MP3PlayerVolume":
                                try
                                {
                                    // There is no range check: "150" is stored as 150. Text that
                                    // int.Parse rejects, such as "abc" or an empty element, falls
                                    // back to 50, the same default InitializeDefaultValues writes.
                                    AppCommon.DataPool.AppConfigData.MP3PlayerVolume = int.Parse(node.InnerText);
                                }
                                catch
                                {
                                    AppCommon.DataPool.AppConfigData.MP3PlayerVolume = 50;
                                }
                                break;
                            case "MP3PlayerLoopSetting":
                                try
                                {
                                    // The integer cast into Mp3LoopingMode does not check that the
                                    // number names a defined member, so any integer is passed on
                                    // to SetLoopingMode. Only text that fails to parse selects
                                    // Inactivated. SaveAppConfig writes this value back as the
                                    // enum's integer.
                                    Mp3PlayerInfo.GetInstance().SetLoopingMode((Mp3LoopingMode)int.Parse(node.InnerText));
                                }
                                catch
                                {
                                    Mp3PlayerInfo.GetInstance().SetLoopingMode(Mp3LoopingMode.Inactivated);
                                }
                                break;
                            case "MP3PlayerRandomSetting":
                                try
                                {
                                    // Any non-zero integer enables shuffle: "0" gives off, "1" or
                                    // "2" give on, and non-numeric text gives off. SaveAppConfig
                                    // writes the setting back as "1" or "0".
                                    Mp3PlayerInfo.GetInstance().SetShuffle(((int.Parse(node.InnerText) == 0) ? false : true));
                                }
                                catch
                                {
                                    Mp3PlayerInfo.GetInstance().SetShuffle(false);
                                }
                                break;
                            case "SildeShowTimerInterval":
                                // Unlike the volume, this parse has no fallback. Text that
                                // int.Parse rejects throws out of the method, so later elements
                                // and the UUID write-back are skipped.
                                AppCommon.DataPool.AppConfigData.SildeShowTimerInterval = int.Parse(node.InnerText);
                                break;
                            case "SlideShowRepeat":
                                // bool.Parse accepts "True" or "false" in any letter case, with
                                // surrounding whitespace, which matches the "True"/"False" that
                                // SaveAppConfig writes. A value of "1" or an empty element throws
                                // out of the method.
                                AppCommon.DataPool.AppConfigData.SlideShowRepeat = bool.Parse(node.InnerText);
                                break;
                            case "UUID":
                                AppCommon.DataPool.AppConfigData.UUID = node.InnerText;
                                // An element with no text counts as empty. If the UUID element is
                                // missing altogether, this case never runs and no id is generated.
                                if (string.IsNullOrEmpty(AppCommon.DataPool.AppConfigData.UUID))
                                {
                                    // Guid.ToString() gives 36 characters in the hyphenated form;
                                    // removing the four hyphens leaves 32 hexadecimal digits.
                                    AppCommon.DataPool.AppConfigData.UUID = System.Guid.NewGuid().ToString().Replace("-", "");
                                    bSetNewGuid = true;
                                }
                                break;
                            case "WebServiceURL":
                                // Each server element is handled in its own try. A child that
                                // lacks a URL attribute makes Attributes["URL"] null and throws,
                                // but it is skipped without stopping the other children or the
                                // outer loop.
                                foreach (XmlNode childNode in node.ChildNodes)
                                {
                                    try
                                    {
                                        switch (childNode.Name)
                                        {
                                            case "FennetroServer":
                                                // Endpoint URLs are built by plain concatenation, so
                                                // the URL attribute has to end with a slash. A base
                                                // ending in "/api/" gives ".../api/set-session?",
                                                // while "/api" would give ".../apiset-session?".
                                                Constants.URDRIVE_WEBSERVICE_URL = childNode.Attributes["URL"].Value;
                                                Constants.SET_SESSION_URL = Constants.URDRIVE_WEBSERVICE_URL + "set-session?";
                                                Constants.SET_SESSION_URL_FORUPDATEPANEL = Constants.URDRIVE_WEBSERVICE_URL + "update-panel-detail";
                                                Constants.URFOOZ_SESSIONSTART_URL = Constants.URDRIVE_WEBSERVICE_URL + "set-urfooz-session?";
                                                Constants.URFOOZ_SESSIONEND_URL = Constants.URDRIVE_WEBSERVICE_URL + "set-urfooz-session-end?";
                                                Constants.GET_DASHBANNER_URL = Constants.URDRIVE_WEBSERVICE_URL + "get-banners/dashboard?";
                                                Constants.GET_WHATSNEWBANNER_URL = Constants.URDRIVE_WEBSERVICE_URL + "get-banners/whatsnew?";
                                                Constants.FEEDBACK_URL = Constants.URDRIVE_WEBSERVICE_URL + "set-feedback?";
                                                Constants.WEB_GET_CLIENT_URL = Constants.URDRIVE_WEBSERVICE_URL + "get-client?";
                                                Constants.WEB_GET_CLIENT_ID = Constants.URDRIVE_WEBSERVICE_URL + "get-client-latest?";
                                                Constants.GETLATESTDASHBANNER = Constants.URDRIVE_WEBSERVICE_URL + "get-banner-latest?";
                                                Constants.CommitUseageTrackingUrl = Constants.URDRIVE_WEBSERVICE_URL + "set-nav-click?";
                                                // The account service stands on the host of the web services.
                                                string sServiceHost = new Uri(Constants.URDRIVE_WEBSERVICE_URL).GetLeftPart(UriPartial.Authority);
                                                Constants.URFOOZ_SIGNIN_URL = sServiceHost + new Uri(Constants.URFOOZ_SIGNIN_URL).PathAndQuery;
                                                // Same host swap as for sign-in, applied to the
                                                // sign-up URL.
                                                Constants.URFOOZ_SIGNUP_URL = sServiceHost + new Uri(Constants.URFOOZ_SIGNUP_URL).PathAndQuery;
                                                break;
                                            case "AppStoreServer":
                                                // The suffixes below start with "/", so this
                                                // attribute is joined without a separator. The home
                                                // page becomes host + "/web/home.do", built through
                                                // URDRIVE_APPSTORE_URL.
                                                Constants.URDRIVE_APPSTORE_HOST = childNode.Attributes["URL"].Value;
                                                Constants.URDRIVE_APPSTORE_URL = Constants.URDRIVE_APPSTORE_HOST + @"/web/";
                                                Constants.URDRIVE_APPSTORE_HOMEPAGE_URL = Constants.URDRIVE_APPSTORE_URL + "home.do";                                                
                                                Constants.URDRIVE_APPSTORE_SEARCH_URL = Constants.URDRIVE_APPSTORE_HOST + @"/web/searchItemResults.do?keyword=";
                                                Constants.URDRIVE_URAPPZONE_WEBSERVICES_URL = Constants.URDRIVE_APPSTORE_HOST + @"/ws/AppStoreWebService";
                                                Constants.URDRIVE_URAPPZONE_DOWNLOAD_URL = Constants.URDRIVE_APPSTORE_HOST + @"/web/item/download.do?";
                                                break;
                                            case "MusicStoreServer":
                                                // Same joining rule as the app store: the host is
                                                // followed directly by paths that start with "/",
                                                // giving for example host + "/musicstore/home.do".
                                                Constants.URDRIVE_MUSICSTORE_HOST = childNode.Attributes["URL"].Value;
                                                Constants.URDRIVE_MUSICSTORE_HOMEPAGE_URL = Constants.URDRIVE_MUSICSTORE_HOST + "/musicstore/home.do";
                                                Constants.URDRIVE_MUSICSTORE_SEARCH_URL = Constants.URDRIVE_MUSICSTORE_HOST + "/musicstore/search.do?key=";
                                                Constants.URDRIVE_MUSICSTORE_SUCCESS_URL = Constants.URDRIVE_MUSICSTORE_HOST + "/musicstore/success.do";
                                                Constants.URDRIVE_MUSICSTORE_ACCESS_URL = Constants.URDRIVE_MUSICSTORE_HOST + "/musicstore/accesstoken.do";
                                                break;
                                        }
                                    }
                                    catch (Exception exp)
                                    {
                                    }
                                }
                                break;
                            case "AutoUpdate":
                                foreach (XmlNode childNode in node.ChildNodes)
                                {
                                    // Read before the inner switch and outside any try. A child
                                    // element without a Value attribute, or a non-element child
                                    // such as a comment whose Attributes is null, throws out of
                                    // the whole method.
                                    string value = childNode.Attributes["Value"].Value;
                                    switch (childNode.Name)
                                    {
                                        case "AutoUpdateChoice":
                                            try
                                            {
                                                // An exact, case-sensitive match against four
                                                // allowed choices. Anything else, such as "days5" or
                                                // an empty string, is stored as "None".
                                                if( value.Equals("None") || value.Equals("Days5") 
                                                    || value.Equals("Days30") || value.Equals("Never") )
                                                    AppCommon.DataPool.AppConfigData.userUpdateChoose = value;
                                                else
                                                    AppCommon.DataPool.AppConfigData.userUpdateChoose = "None"; 
                                            }
                                            catch(Exception exp)
                                            {
                                                AppCommon.DataPool.AppConfigData.userUpdateChoose = "None";                                               
                                            }
                                            break;
                                        case "AutoUpdateLastModifyTime":
                                            try
                                            {
                                                // An empty value maps to new DateTime(1), one tick
                                                // after DateTime.MinValue, so it compares earlier
                                                // than any real timestamp. Text that DateTime.Parse
                                                // rejects maps to DateTime.Now instead. Parsing uses
                                                // the current culture and reads back the text
                                                // SaveAppConfig writes with "yyyy/MM/dd HH:mm:ss".
                                                if (!string.IsNullOrEmpty(value))
                                                    AppCommon.DataPool.AppConfigData.AutoUpdateLastModifyTime = DateTime.Parse(value);
                                                else
                                                    AppCommon.DataPool.AppConfigData.AutoUpdateLastModifyTime = new DateTime(1);
                                            }
                                            catch(Exception exp)
                                            {
                                                AppCommon.DataPool.AppConfigData.AutoUpdateLastModifyTime = DateTime.Now;
                                            }
                                            break;
                                        case "AutoUpdateCancelPopUp":
                                            try
                                            {
                                                // Compared after trimming and lower-casing, so "
                                                // TRUE " counts as true. Any other text leaves
                                                // IsShowAutoUpdateCancelConfirm at its earlier value
                                                // rather than resetting it.
                                                if( value.Trim().ToLower().Equals("false") )
                                                    AppCommon.DataPool.AppConfigData.IsShowAutoUpdateCancelConfirm = false ;
                                                else if( value.Trim().ToLower().Equals("true") )
                                                    AppCommon.DataPool.AppConfigData.IsShowAutoUpdateCancelConfirm = true ;
                                            }
                                            catch (Exception exp)
                                            {
                                                AppCommon.DataPool.AppConfigData.IsShowAutoUpdateCancelConfirm = false;                                                
                                            }
                                            break;
                                    }
                                }
                                break;
                            case "MyFilesListViewDisplayMode":
                                // These four display modes are parsed without a fallback, so
                                // non-numeric text throws out of the method, as it does for
                                // SildeShowTimerInterval.
                                AppCommon.DataPool.AppConfigData.MyFilesListViewDisplayMode = int.Parse(node.InnerText);
                                break;
                            case "MyPhotosListViewDisplayMode":
                                AppCommon.DataPool.AppConfigData.MyPhotosListViewDisplayMode = int.Parse(node.InnerText);
                                break;
                            case "MyMusicListViewDisplayMode":
                                AppCommon.DataPool.AppConfigData.MyMusicListViewDisplayMode = int.Parse(node.InnerText);
                                break;
                            case "MyVideosListViewDisplayMode":
                                AppCommon.DataPool.AppConfigData.MyVideosListViewDisplayMode = int.Parse(node.InnerText);
                                break;
                        }
                    }
                }
            }
            // Runs after the lock block ends. SaveAppConfigByNodeName takes objAppConfig itself,
            // reloads the file and writes only the UUID element.
            if (bSetNewGuid)
            {
                SaveAppConfigByNodeName("UUID", AppCommon.DataPool.AppConfigData.UUID);
            }
        }

        /// <summary>
        /// Rebuilds both in-memory panel lists from the current language's server-variable file.
        /// The region is chosen by comparing Region with the first attribute of each OnlineItem's
        /// parent, and the first OnlineItem in the document is used when none matches.
        /// </summary>
        public static void InitialServerVariableByConfig()
        {
            lock (objServerVariableConfig)
            {
                XmlDocument doc = new XmlDocument();
                try
                {
                    // Load errors are swallowed. A missing or malformed file leaves doc empty, so
                    // rootNode is null and no panels are built, but the lists below are still
                    // cleared.
                    doc.Load(Constants.strServerVarConfigFullPath + AppCommon.DataPool.AppConfigData.LanguageCode + ".xml");
                }
                catch
                {
                }
                XmlNode rootNode = doc.DocumentElement;
                // Searches the whole document in document order, so an OnlineItem at any depth
                // counts, and the position found here is the one used below.
                XmlNodeList listOnlineItem = doc.GetElementsByTagName("OnlineItem");
                int index = 0;

                for (int i = 0; i < listOnlineItem.Count; i++)
                {
                    // Attributes[0] is the parent's first attribute, whatever its name, so
                    // attribute order in the file matters. Both sides are lower-cased and trimmed,
                    // so a parent attribute " US " matches Region "us". A parent without
                    // attributes throws here.
                    if (listOnlineItem[i].ParentNode.Attributes[0].Value.ToLower().Trim() == AppCommon.DataPool.AppConfigData.Region.ToLower().Trim())
                    {
                        index = i;
                        break;
                    }
                }

                // Clearing before filling makes a reload replace the panels rather than add to
                // them. Both lists are cleared and then receive the same panels in the same order.
                if (AppCommon.SavedPanels != null && AppCommon.SavedPanels.Count != 0)
                {
                    AppCommon.SavedPanels.Clear();
                }
                if (AppCommon.SecondPanels != null && AppCommon.SecondPanels.Count != 0)
                {
                    AppCommon.SecondPanels.Clear();
                }
                if (rootNode != null)
                {
                    // Each child element of the selected OnlineItem becomes one panel. The child's
                    // own element name is not read; the panel's Name comes from its "Name" child
                    // element.
                    foreach (XmlNode node in listOnlineItem[index].ChildNodes)
                    {
                        if (node != null)
                        {
                            // Starts from objPanel's defaults, and any field without a matching
                            // child element keeps that default.
                            objPanel panel = new objPanel();
                            foreach (XmlNode childNode in node.ChildNodes)
                            {
                                if (childNode != null)
                                {

                                    // Matched by exact, case-sensitive element name. Unknown
                                    // children are ignored, and a repeated child overwrites the
                                    // earlier value.
                                    switch (childNode.Name)
                                    {
                                        case "Version":
                                            panel.Version = childNode.InnerText;
                                            break;
                                        case "URL":
                                            panel.URL = childNode.InnerText;
                                            break;
                                        case "Name":
                                            panel.Name = childNode.InnerText;
                                            break;
                                        case "NavigationCaption":
                                            panel.NavigationCaption = childNode.InnerText;
                                            break;
                                        case "Index":
                                            // Parsed without a fallback, so non-numeric Index text
                                            // throws out of the method. Both lists then hold only
                                            // the panels added so far.
                                            panel.Index = int.Parse(childNode.InnerText);
                                            break;
                                        case "ToolTips":
                                            panel.ToolTips = childNode.InnerText;
                                            break;
                                        case "NavigationIconDefault":
                                            // At load, the current and "Old" icon names start
                                            // equal. Both are then resolved to image paths through
                                            // AppCommon.GetImageFullPathFromDownloadImageForPanels.
                                            panel.NavigationIconDefault = childNode.InnerText;
                                            panel.NavigationIconOldDefault = childNode.InnerText;
                                            panel.NavigationIconDefaultImage =
                                                AppCommon.GetImageFullPathFromDownloadImageForPanels(panel.NavigationIconDefault);
                                            panel.OldNavigationIconDefaultImage =
                                                AppCommon.GetImageFullPathFromDownloadImageForPanels(panel.NavigationIconOldDefault);
                                            break;
                                        case "NavigationIconClicked":
                                            panel.NavigationIconClicked = childNode.InnerText;
                                            panel.NavigationIconOldClicked = childNode.InnerText;
                                            panel.NavigationIconClickedImage =
                                                AppCommon.GetImageFullPathFromDownloadImageForPanels(panel.NavigationIconClicked);
                                            panel.OldNavigationIconClickedImage =
                                                AppCommon.GetImageFullPathFromDownloadImageForPanels(panel.NavigationIconOldClicked);
                                            break;
                                        case "OpenWithBrowser":
                                            panel.OpenBrowser = childNode.InnerText;
                                            break;
                                        case "IsDownloadItem":
                                            panel.IsDownloadItem = childNode.InnerText;
                                            break;
                                        case "BannerPhotoName":
                                            panel.BannerPhotoName = childNode.InnerText;
                                            panel.BannerOldPhotoName = childNode.InnerText;
                                            panel.BannerPhotoNameImage =
                                                AppCommon.GetImageFullPathFromDownloadImageForPanels(panel.BannerPhotoName);
                                            panel.OldBannerPhotoNameImage =
                                                AppCommon.GetImageFullPathFromDownloadImageForPanels(panel.BannerOldPhotoName);
                                            break;
                                        case "BannerTitle":
                                            panel.BannerTitle = childNode.InnerText;
                                            break;
                                        case "BannerTitleColor":
                                            panel.BannerTitleColor = childNode.InnerText;
                                            break;
                                        case "BannerFirstLine":
                                            panel.BannerFirstLine = childNode.InnerText;
                                            break;
                                        case "BannerSecondLine":
                                            panel.BannerSecondLine = childNode.InnerText;
                                            break;
                                        case "BannerThirdLine":
                                            panel.BannerThirdLine = childNode.InnerText;
                                            break;
                                        case "BannerFourthLine":
                                            panel.BannerFourthLine = childNode.InnerText;
                                            break;
                                        case "SubTitleforNorton":
                                            panel.SubTitleforNorton = childNode.InnerText;
                                            break;
                                        case "SubTitleforBrowse":
                                            panel.SubTitleforBrowse = childNode.InnerText;
                                            break;
                                        case "Visible":
                                            panel.Visible = childNode.InnerText;
                                            break;
                                        case "StandaloneSoftwareItems":
                                            // Expected shape: one child per region, carrying a
                                            // Name attribute, whose first child holds DownloadUrl,
                                            // Name, ExecutiveRelativePath and Version attributes.
                                            // A region with no child still adds an item with only
                                            // Region set, and a missing attribute throws.
                                            List<StandaloneSoftwareItem> listsSofts = new List<StandaloneSoftwareItem>();
                                            XmlNodeList  regions = childNode.ChildNodes;
                                            foreach (XmlNode softitem in regions)
                                            {
                                                StandaloneSoftwareItem tmpStanditem = new StandaloneSoftwareItem();
                                                tmpStanditem.Region = softitem.Attributes["Name"].Value;
                                                if (softitem.FirstChild != null)
                                                {
                                                    tmpStanditem.DownloadUrl = softitem.FirstChild.Attributes["DownloadUrl"].Value;
                                                    tmpStanditem.Name = softitem.FirstChild.Attributes["Name"].Value;
                                                    tmpStanditem.RelativePath = softitem.FirstChild.Attributes["ExecutiveRelativePath"].Value;
                                                    tmpStanditem.Version = softitem.FirstChild.Attributes["Version"].Value;
                                                 } 
                                                listsSofts.Add(tmpStanditem);
                                            }
                                            // Replaces any earlier list if the element appears
                                            // twice, so only the last StandaloneSoftwareItems
                                            // element counts.
                                            panel.SSI = listsSofts;
                                            break;
                                    }
                                }
                            }

                            if (panel != null)
                            {
                                // The same objPanel instance goes into both lists. A change made
                                // through one list is seen through the other, and index i names
                                // the same panel in both.
                                AppCommon.SavedPanels.Add(panel);
                                AppCommon.SecondPanels.Add(panel);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites the text of the first direct child of the root named nodeName, compared exactly
        /// and case-sensitively. If no child matches, the file is still saved with its content
        /// unchanged.
        /// </summary>
        public static void SaveAppConfigByNodeName(string nodeName, string value)
        {
            lock (objAppConfig)
            {
                FileInfo file = new FileInfo(Constants.strAppConfigFullPath);
                // FileInfo.Attributes throws FileNotFoundException when the file does not exist.
                // Setting Normal drops every attribute, not only ReadOnly, before the save below
                // writes the file.
                if ((file.Attributes & FileAttributes.ReadOnly) != 0)
                {
                    file.Attributes = FileAttributes.Normal;
                }

                XmlDocument doc = new XmlDocument();
                // Not guarded, so a missing or malformed file throws to the caller; the lock
                // statement still releases objAppConfig.
                doc.Load(Constants.strAppConfigFullPath);
                XmlNode rootNode = doc.DocumentElement;
               
                foreach (XmlNode node in rootNode.ChildNodes)
                {
                    if (node.Name == nodeName)
                    {
                        // Setting InnerText replaces all content of the element, including any
                        // child elements, with a single text node.
                        node.InnerText = value;
                        break;
                    }
                }
                try
                {
                    // Save failures are swallowed, and the caller gets no signal that the value
                    // was not written.
                    doc.Save(Constants.strAppConfigFullPath);
                }
                catch (Exception exp)
                {
                }
            }
        }


        /// <summary>
        /// Appends the panel as a new element under the current region's OnlineItem and saves,
        /// without checking for an existing panel of the same name. Here the region comparison is
        /// exact, so a parent attribute "US" does not match Region "us" and the first OnlineItem is
        /// used.
        /// </summary>
        public static void SaveNewPanel(objPanel panel)
        {
            lock (objServerVariableConfig)
            {
                XmlDocument doc = new XmlDocument();
                // Outside any try, so a missing or malformed file throws to the caller.
                doc.Load(Constants.strServerVarConfigFullPath + AppCommon.DataPool.AppConfigData.LanguageCode + ".xml");
                int index = 0;

                XmlNodeList listOnlineItem = doc.GetElementsByTagName("OnlineItem");
                for (int i = 0; i < listOnlineItem.Count; i++)
                {
                    if (listOnlineItem[i].ParentNode.Attributes[0].Value == AppCommon.DataPool.AppConfigData.Region)
                    {
                        index = i;
                        break;
                    }
                }
                XmlNode panelRegionNode = listOnlineItem[index];

                // CreateOnlinePanel changes only the in-memory document. The save below makes the
                // change persistent, and the in-memory panel lists are not touched.
                CreateOnlinePanel(panel, doc, panelRegionNode);

                try
                {
                    // If the save fails, the new element is lost, since the document is discarded
                    // when the method returns.
                    doc.Save(Constants.strServerVarConfigFullPath + AppCommon.DataPool.AppConfigData.LanguageCode + ".xml");
                }
                catch (Exception exp)
                {
                }
            }
        }
        /// <summary>
        /// Merges one panel into its existing element. Fields left null or empty on the panel keep
        /// their XML text, so this path can change values but never blank them. The Name element
        /// has no case, so the name SaveServerVarByNodeName matched on stays as it is.
        /// </summary>
        private static void UpdateOnlinePanel(XmlNode parNode, objPanel panel, XmlNode currentPanelNode, XmlDocument doc)
        {
            #region maintenance standalone software information

            // When the element has no StandaloneSoftwareItems child yet, this block builds one
            // from panel.SSI. An existing one is merged entry by entry in the loop below.
            if (panel.SSI != null && panel.SSI.Count > 0)
            {
                XmlNodeList standalones = currentPanelNode.SelectNodes("StandaloneSoftwareItems");
                if (standalones == null || standalones.Count == 0)
                {
                    XmlElement StandaloneSISoft;
                    StandaloneSISoft = doc.CreateElement("StandaloneSoftwareItems");

                    foreach (StandaloneSoftwareItem item in panel.SSI)
                    {
                        XmlElement childNode;
                        childNode = doc.CreateElement("Region");
                        // The attribute is appended empty, and SetAttribute then sets the value of
                        // the attribute already present with that name.
                        XmlAttribute attrRegion = doc.CreateAttribute("Name");
                        childNode.Attributes.Append(attrRegion);
                        childNode.SetAttribute("Name", item.Region);
                        XmlElement software;
                        software = doc.CreateElement("Software");
                        XmlAttribute soaName = doc.CreateAttribute("Name");
                        software.Attributes.Append(soaName);
                        software.SetAttribute("Name", item.Name);
                        XmlAttribute soaVersion = doc.CreateAttribute("Version");
                        software.Attributes.Append(soaVersion);
                        software.SetAttribute("Version", item.Version);

                        XmlAttribute soaDownload = doc.CreateAttribute("DownloadUrl");
                        software.Attributes.Append(soaVersion);
                        software.SetAttribute("DownloadUrl", item.DownloadUrl);
                        XmlAttribute soaReletive = doc.CreateAttribute("ExecutiveRelativePath");
                        software.Attributes.Append(soaReletive);
                        software.SetAttribute("ExecutiveRelativePath", item.RelativePath);

                        // AppendChild moves a node that is already in the tree. Appending
                        // StandaloneSISoft once per item therefore still leaves a single container
                        // as the last child of the panel element.
                        StandaloneSISoft.AppendChild(childNode);
                        childNode.AppendChild(software);
                        currentPanelNode.AppendChild(StandaloneSISoft); 
                    }
                }
            }
            #endregion
            // The loop visits the children as they are now, including a container just added
            // above. For that container, the case below finds every region already present and
            // rewrites the same values.
            foreach (XmlNode current in currentPanelNode.ChildNodes)
            {
                switch (current.Name)
                {
                    case "Version":
                        // The pattern for the cases below: a null or empty panel value keeps the
                        // current text.
                        current.InnerText = (string.IsNullOrEmpty(panel.Version)) ? current.InnerText : panel.Version;
                        break;
                    case "URL":
                        current.InnerText = (string.IsNullOrEmpty(panel.URL)) ? current.InnerText : panel.URL;                            
                        break;
                    case "Visible":
                        current.InnerText = (string.IsNullOrEmpty(panel.Visible)) ? current.InnerText : panel.Visible;
                        break;
                    case "NavigationCaption":
                        current.InnerText = (string.IsNullOrEmpty(panel.NavigationCaption)) ? current.InnerText : panel.NavigationCaption;
                        break;
                    case "Index":
                        // int.ToString is never empty, so Index is always overwritten; a panel
                        // whose Index is 0 writes "0".
                        current.InnerText = (string.IsNullOrEmpty(panel.Index.ToString())) ? current.InnerText : panel.Index.ToString();
                        break;
                    case "ToolTips":
                        current.InnerText = (string.IsNullOrEmpty(panel.ToolTips)) ? current.InnerText : panel.ToolTips;
                        break;
                    case "NavigationIconDefault" :
                        current.InnerText = (string.IsNullOrEmpty(panel.NavigationIconDefault)) ? current.InnerText : panel.NavigationIconDefault;
                        break;
                    case "NavigationIconClicked":
                        current.InnerText = (string.IsNullOrEmpty(panel.NavigationIconClicked)) ? current.InnerText : panel.NavigationIconClicked;
                        break;
                    case "OpenWithBrowser":
                        current.InnerText = (string.IsNullOrEmpty(panel.OpenBrowser)) ? current.InnerText : panel.OpenBrowser;
                        break;
                    case "IsDownloadItem":
                        current.InnerText = (string.IsNullOrEmpty(panel.IsDownloadItem)) ? current.InnerText : panel.IsDownloadItem;
                        break;
                    case "BannerPhotoName":
                        current.InnerText = (string.IsNullOrEmpty(panel.BannerPhotoName)) ? current.InnerText : panel.BannerPhotoName;
                        break;
                    case "BannerTitle":
                        current.InnerText = (string.IsNullOrEmpty(panel.BannerTitle)) ? current.InnerText : panel.BannerTitle;
                        break;
                    case "BannerTitleColor":
                        current.InnerText = (string.IsNullOrEmpty(panel.BannerTitleColor)) ? current.InnerText : panel.BannerTitleColor;
                        break;
                    case "BannerFirstLine":
                        current.InnerText = (string.IsNullOrEmpty(panel.BannerFirstLine)) ? current.InnerText : panel.BannerFirstLine;
                        break;
                    case "BannerSecondLine":
                        current.InnerText = (string.IsNullOrEmpty(panel.BannerSecondLine)) ? current.InnerText : panel.BannerSecondLine;
                        break;
                    case "BannerThirdLine":
                        current.InnerText = (string.IsNullOrEmpty(panel.BannerThirdLine)) ? current.InnerText : panel.BannerThirdLine;
                        break;
                    case "BannerFourthLine": 
                        current.InnerText = (string.IsNullOrEmpty(panel.BannerFourthLine)) ? current.InnerText : panel.BannerFourthLine;
                        break;
                    case "SubTitleforNorton":
                        current.InnerText = (string.IsNullOrEmpty(panel.SubTitleforNorton)) ? current.InnerText : panel.SubTitleforNorton;
                        break;
                    case "SubTitleforBrowse":
                        current.InnerText = (string.IsNullOrEmpty(panel.SubTitleforBrowse)) ? current.InnerText : panel.SubTitleforBrowse;
                        break;
                    // For each software item, the region child with the same Name attribute,
                    // compared exactly, has its first child's four attributes overwritten. A
                    // region that is not found gets a new Region/Software pair appended. Regions
                    // present in the XML but absent from panel.SSI are kept.
                    case "StandaloneSoftwareItems":
                        string curRegion = string.Empty;
                        foreach (StandaloneSoftwareItem item in panel.SSI)
                        {
                            bool hasOld = false;
                            foreach (XmlNode childNode in current.ChildNodes)
                            {
                                curRegion = childNode.Attributes["Name"].Value;
                                if (item.Region.Equals(curRegion))
                                {
                                    if (childNode.ChildNodes.Count > 0)
                                    {
                                        // A matched region with no child is left as it is, yet
                                        // still counts as found, so no new Software element is
                                        // added for it.
                                        childNode.ChildNodes[0].Attributes["Name"].Value = item.Name;
                                        childNode.ChildNodes[0].Attributes["Version"].Value = item.Version;
                                        childNode.ChildNodes[0].Attributes["DownloadUrl"].Value = item.DownloadUrl;
                                        childNode.ChildNodes[0].Attributes["ExecutiveRelativePath"].Value = item.RelativePath;
                                    }
                                    hasOld = true;
                                    break;
                                }
                            }
                            // The append happens after the inner loop over current.ChildNodes has
                            // finished for this item, so that enumeration is not disturbed. Later
                            // items can then match the new region.
                            if (!hasOld)
                            {
                                XmlElement childNode;
                                childNode = doc.CreateElement("Region");
                                XmlAttribute attrRegion = doc.CreateAttribute("Name");
                                childNode.Attributes.Append(attrRegion);
                                childNode.SetAttribute("Name", item.Region);
                                XmlElement software;
                                software = doc.CreateElement("Software");
                                XmlAttribute soaName = doc.CreateAttribute("Name");
                                software.Attributes.Append(soaName);
                                software.SetAttribute("Name", item.Name);
                                XmlAttribute soaVersion = doc.CreateAttribute("Version");
                                software.Attributes.Append(soaVersion);
                                software.SetAttribute("Version", item.Version);

                                XmlAttribute soaDownload = doc.CreateAttribute("DownloadUrl");
                                software.Attributes.Append(soaVersion);
                                software.SetAttribute("DownloadUrl", item.DownloadUrl);
                                XmlAttribute soaReletive = doc.CreateAttribute("ExecutiveRelativePath");
                                software.Attributes.Append(soaReletive);
                                software.SetAttribute("ExecutiveRelativePath", item.RelativePath);

                                childNode.AppendChild(software);
                                current.AppendChild(childNode);
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Builds the full panel element in a fixed order and appends it as the last child of
        /// parNode. It does not save, so callers save the document afterwards.
        /// </summary>
        private static void CreateOnlinePanel(objPanel panel, XmlDocument doc, XmlNode parNode)
        {
            XmlElement panelNode;
            // The panel's Name becomes both the element's tag and the text of its Name child, so
            // Name has to be usable as an XML element name.
            panelNode = doc.CreateElement(panel.Name);

            XmlElement childNode;
            childNode = doc.CreateElement("Version");
            childNode.InnerText = panel.Version;
            panelNode.AppendChild(childNode);

            childNode = doc.CreateElement("URL");
            childNode.InnerText = panel.URL;
            panelNode.AppendChild(childNode);

            childNode = doc.CreateElement("Name");
            childNode.InnerText = panel.Name;
            panelNode.AppendChild(childNode);

            childNode = doc.CreateElement("Visible");
            // ToLower is called on Visible directly, so a panel with a null Visible throws here.
            // The other string fields are assigned as given.
            childNode.InnerText = panel.Visible.ToLower();
            panelNode.AppendChild(childNode);

            childNode = doc.CreateElement("NavigationCaption");
            childNode.InnerText = panel.NavigationCaption;
            panelNode.AppendChild(childNode);

            childNode = doc.CreateElement("Index");
            childNode.InnerText = panel.Index.ToString();
            panelNode.AppendChild(childNode);

            childNode = doc.CreateElement("ToolTips");
            childNode.InnerText = panel.ToolTips;
            panelNode.AppendChild(childNode);

            childNode = doc.CreateElement("NavigationIconDefault");
            childNode.InnerText = panel.NavigationIconDefault;
            panelNode.AppendChild(childNode);

            childNode = doc.CreateElement("NavigationIconClicked");
            childNode.InnerText = panel.NavigationIconClicked;
            panelNode.AppendChild(childNode);

            childNode = doc.CreateElement("OpenWithBrowser");
            childNode.InnerText = panel.OpenBrowser;
            panelNode.AppendChild(childNode);

            childNode = doc.CreateElement("IsDownloadItem");
            childNode.InnerText = panel.IsDownloadItem;
            panelNode.AppendChild(childNode);

            childNode = doc.CreateElement("BannerPhotoName");
            childNode.InnerText = panel.BannerPhotoName;
            panelNode.AppendChild(childNode);

            childNode = doc.CreateElement("BannerTitle");
            childNode.InnerText = panel.BannerTitle;
            panelNode.AppendChild(childNode);

            childNode = doc.CreateElement("BannerTitleColor");
            childNode.InnerText = panel.BannerTitleColor;
            panelNode.AppendChild(childNode);

            childNode = doc.CreateElement("BannerFirstLine");
            childNode.InnerText = panel.BannerFirstLine;
            panelNode.AppendChild(childNode);

            childNode = doc.CreateElement("BannerSecondLine");
            childNode.InnerText = panel.BannerSecondLine;
            panelNode.AppendChild(childNode);

            childNode = doc.CreateElement("BannerThirdLine");
            childNode.InnerText = panel.BannerThirdLine;
            panelNode.AppendChild(childNode);

            childNode = doc.CreateElement("BannerFourthLine");
            childNode.InnerText = panel.BannerFourthLine;
            panelNode.AppendChild(childNode);

            childNode = doc.CreateElement("SubTitleforNorton");
            childNode.InnerText = panel.SubTitleforNorton;
            panelNode.AppendChild(childNode);

            childNode = doc.CreateElement("SubTitleforBrowse");
            childNode.InnerText = panel.SubTitleforBrowse;
            panelNode.AppendChild(childNode);

            // The container is written only for a non-empty SSI list, so a panel without software
            // items gets no StandaloneSoftwareItems element.
            if (panel.SSI != null && panel.SSI.Count > 0)
            {
                childNode = doc.CreateElement("StandaloneSoftwareItems");

                foreach (StandaloneSoftwareItem item in panel.SSI)
                {
                    XmlElement standaloneSoftware;
                    standaloneSoftware = doc.CreateElement("Region");
                    XmlAttribute attrRegion = doc.CreateAttribute("Name");
                    standaloneSoftware.Attributes.Append(attrRegion);
                    standaloneSoftware.SetAttribute("Name", item.Region);
                    XmlElement software;
                    software = doc.CreateElement("Software");
                    XmlAttribute soaName = doc.CreateAttribute("Name");
                    software.Attributes.Append(soaName);
                    software.SetAttribute("Name", item.Name);
                    XmlAttribute soaVersion = doc.CreateAttribute("Version");
                    software.Attributes.Append(soaVersion);
                    software.SetAttribute("Version", item.Version);

                    XmlAttribute soaDownload = doc.CreateAttribute("DownloadUrl");
                    software.Attributes.Append(soaVersion);
                    software.SetAttribute("DownloadUrl", item.DownloadUrl);
                    XmlAttribute soaReletive = doc.CreateAttribute("ExecutiveRelativePath");
                    software.Attributes.Append(soaReletive);
                    software.SetAttribute("ExecutiveRelativePath", item.RelativePath);

                    // As in UpdateOnlinePanel, re-appending the same container moves it. The panel
                    // element ends with a single StandaloneSoftwareItems holding one Region per
                    // item.
                    childNode.AppendChild(standaloneSoftware);
                    standaloneSoftware.AppendChild(software);
                    panelNode.AppendChild(childNode);
                }
            }

            parNode.AppendChild(panelNode);
        }
        /// <summary>
        /// Writes every panel in AppCommon.SavedPanels into the OnlineItem whose parent's first
        /// attribute equals nodeRegionName exactly. Existing panel elements are merged through
        /// UpdateOnlinePanel, and new ones are created through CreateOnlinePanel.
        /// </summary>
        public static void SaveServerVarByNodeName(string nodeRegionName, object value)
        {
            lock (objServerVariableConfig)
            {
                FileInfo file = new FileInfo(Constants.strServerVarConfigFullPath + AppCommon.DataPool.AppConfigData.LanguageCode + ".xml");
                if ((file.Attributes & FileAttributes.ReadOnly) != 0)
                {
                    file.Attributes = FileAttributes.Normal;
                }

                XmlDocument doc = new XmlDocument();
                doc.Load(Constants.strServerVarConfigFullPath + AppCommon.DataPool.AppConfigData.LanguageCode + ".xml");
                XmlNode rootNode = doc.DocumentElement;
                // Starts at -1, so an unmatched region writes nothing and skips the save, whereas
                // the other region lookups fall back to the first OnlineItem.
                int index = -1;
                XmlNodeList listOnlineItem = doc.GetElementsByTagName("OnlineItem");
                for (int i = 0; i < listOnlineItem.Count; i++)
                {
                    if (listOnlineItem[i].ParentNode.Attributes[0].Value == nodeRegionName)
                    {
                        index = i;
                        break;
                    }
                }

                if (index > -1)
                {
                    XmlNode panelRegionNode = listOnlineItem[index];

                    XmlNodeList listChildren;

                    bool hasOld = false;

                    // Matching uses the text of each element's first Name child, compared exactly
                    // with panel.Name, and elements without a Name child are passed over. Panel
                    // elements whose name no saved panel carries stay in the file.
                    foreach (objPanel panel in AppCommon.SavedPanels)
                    {
                        foreach (XmlNode child in panelRegionNode.ChildNodes)
                        {
                            listChildren = child.SelectNodes("Name");
                            if (listChildren.Count > 0)
                            {
                                string name = child.SelectNodes("Name")[0].InnerText;
                                if (panel.Name.Equals(name))
                                {
                                    hasOld = true;
                                    UpdateOnlinePanel(panelRegionNode, panel, child, doc);

                                    break;
                                }
                            }
                        }
                        // No element matched, so the panel is appended as a new element. hasOld is
                        // reset below, so each panel's search starts fresh.
                        if (!hasOld)
                        {
                            CreateOnlinePanel(panel, doc, panelRegionNode);
                        }
                        hasOld = false;
                    }

                    try
                    {
                        // Save failures are swallowed, and the merged changes are then lost with
                        // the discarded document.
                        doc.Save(Constants.strServerVarConfigFullPath + AppCommon.DataPool.AppConfigData.LanguageCode + ".xml");
                    }
                    catch (Exception exp)
                    {
                    }
                }
            }
        }



        /// <summary>
        /// Writes only the InitialUrDrive element from AppConfigData. A file without that element
        /// is saved unchanged.
        /// </summary>
        public static void SaveInitialUrDrive()
        {
            lock (objAppConfig)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Constants.strAppConfigFullPath);
                XmlNode rootNode = doc.DocumentElement;
                bool result = false;
                foreach (XmlNode node in rootNode.ChildNodes)
                {
                    switch (node.Name)
                    {
                        case "InitialUrDrive":
                            node.InnerText = AppCommon.DataPool.AppConfigData.InitialUrDrive;
                            result = true;
                            break;
                    }
                    // The flag ends the outer loop after the first InitialUrDrive element, so any
                    // later element of that name keeps its text.
                    if (result)
                        break;

                }
                try
                {
                    doc.Save(Constants.strAppConfigFullPath);
                }
                catch
                {
                }
            }
        }


        /// <summary>
        /// 初始化AppConfig.xml文件
        /// </summary>

        public static void InitializeDefaultValues()
        {
            // The switch changes only the loaded document, not AppConfigData or the player, and
            // elements missing from the file are not created. MP3PlayerLoopSetting,
            // MP3PlayerRandomSetting, SlideShowRepeat and WebServiceURL keep their file text.
            // Because UUID is cleared, the next InitialUrDriveByConfig generates and saves a new
            // id.
            lock (objAppConfig)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Constants.strAppConfigFullPath);
                XmlNode rootNode = doc.DocumentElement;
                foreach (XmlNode node in rootNode.ChildNodes)
                {
                    switch(node.Name)
                    {
                        case "FennetroNewsID":
                            node.InnerText = string.Empty;
                            break;
                        case "ADSBannerID":
                            node.InnerText = string.Empty;
                            break; 
                        case "LanguageCode":
                            // Once AppConfigData is reloaded, this also changes which
                            // server-variable file is used: its path then ends in "en.xml".
                            node.InnerText = "en";
                            break;
                        case "InitialUrDrive":
                            node.InnerText = "False";
                            break;
                        case "ShowGamesPanelInstruction":
                            node.InnerText = "True";
                            break;
                        case "Country":
                            node.InnerText = "us";
                            break;
                        case "Region":
                            node.InnerText = "us";
                            break;
                        case "BackgroundImage":
                            node.InnerText = "Desert.dat";
                            break;
                        case "BackgroundLayout":
                            node.InnerText = "Stretch";
                            break;
                        case "AvatarIco":
                            node.InnerText = "6ff55eae-7509-4272-8819-29d25e16c5f4.jpg";
                            break;
                        case "RollOverSetting":
                            node.InnerText = "True";
                            break;
                        case "PreviewWindowSetting":
                            node.InnerText = "False";
                            break;
                        case "MP3PlayerVolume":
                            node.InnerText = "50";
                            break;
                        case "UUID":
                            node.InnerText =string.Empty;
                            break;
                        case "SildeShowTimerInterval":
                            node.InnerText ="3000";
                            break;
                        case "AutoUpdate":
                            foreach (XmlNode childNode in node.ChildNodes)
                            {
                                string value = string.Empty;
                                switch (childNode.Name)
                                {
                                    case "AutoUpdateChoice":
                                        value = "None"                                            ;
                                        break;
                                    case "AutoUpdateLastModifyTime":
                                        value = string.Empty;
                                        break;
                                    case "AutoUpdateCancelPopUp":
                                        value = "True";
                                        break;
                                    
                                }
                                // Children other than the three named ones get an empty Value. An
                                // AutoUpdateLastModifyTime left empty reads back as new
                                // DateTime(1) on the next load. A child without a Value attribute
                                // throws out of the method, since the try below covers only the
                                // save and what follows it.
                                childNode.Attributes["Value"].Value = value;
                            }
                            break; 
                        case "MyFilesListViewDisplayMode":
                            node.InnerText ="0";
                            break;
                        case "MyPhotosListViewDisplayMode":
                            node.InnerText ="0";
                            break;
                        case "MyMusicListViewDisplayMode":
                            node.InnerText ="0";
                            break;
                        case "MyVideosListViewDisplayMode":
                            node.InnerText ="0";
                            break;                             
                    }
                }
                try
                {
                    // The success message is shown only after the save and
                    // LocalizationWrapper.InitialUrDrive both return. An exception from either
                    // shows the failure message with its text instead.
                    doc.Save(Constants.strAppConfigFullPath);
                    LocalizationWrapper.InitialUrDrive();                       
                    MessageBox.Show("Initialize default values successfully.", "urDrive", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception exp)
                {
                    MessageBox.Show("Initialize default values  unsuccessfully.\r\nDetail Information:\r\n" + exp.Message.ToString(), "urDrive", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }


        /// <summary>
        /// Writes the in-memory settings back over the elements the file already has; elements
        /// missing from the file are not created. RollOverSetting, PreviewWindowSetting and
        /// WebServiceURL have no case here, so those elements keep their file text.
        /// </summary>
        public static void SaveAppConfig()
        {
            lock (objAppConfig)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Constants.strAppConfigFullPath);
                XmlNode rootNode = doc.DocumentElement;
                foreach (XmlNode node in rootNode.ChildNodes)
                {
                    switch (node.Name)
                    {
                        case "FennetroNewsID":
                            node.InnerText = AppCommon.DataPool.AppConfigData.FennetroNewsID;
                            break;
                        case "ADSBannerID":
                            node.InnerText = AppCommon.DataPool.AppConfigData.ADSBannerID;
                            break;
                        case "LanguageCode":
                            node.InnerText = AppCommon.DataPool.AppConfigData.LanguageCode;
                            break;
                        case "InitialUrDrive":
                            node.InnerText = AppCommon.DataPool.AppConfigData.InitialUrDrive;
                            break;
                        case "ShowGamesPanelInstruction":
                            node.InnerText = AppCommon.DataPool.AppConfigData.ShowGamesPanelInstruction;
                            break;
                        case "Country":
                            node.InnerText = AppCommon.DataPool.AppConfigData.Country;
                            break;
                        case "Region":
                            node.InnerText = AppCommon.DataPool.AppConfigData.Region;
                            break;
                        case "BackgroundImage":
                            node.InnerText = AppCommon.DataPool.AppConfigData.BackgroundImage;
                            break;
                        case "BackgroundLayout":
                            node.InnerText = AppCommon.DataPool.AppConfigData.BackgroundLayout;
                            break;
                        case "AvatarIco":
                            node.InnerText = AppCommon.DataPool.AppConfigData.AvatarIco;
                            break;

                        case "MP3PlayerVolume":
                            try
                            {
                                node.InnerText = AppCommon.DataPool.AppConfigData.MP3PlayerVolume.ToString();
                            }
                            catch
                            {
                                // This fallback matches the volume default used on load and by
                                // InitializeDefaultValues.
                                node.InnerText = 50.ToString();
                            }
                            break;

                        case "MP3PlayerLoopSetting":
                            try
                            {
                                // Written as the enum's integer, which the load casts back to
                                // Mp3LoopingMode.
                                node.InnerText = ((int)Mp3PlayerInfo.GetInstance().GetLoopingMode()).ToString();
                            }
                            catch
                            {
                                node.InnerText = (0).ToString();
                            }
                            break;
                        case "MP3PlayerRandomSetting":
                            try
                            {
                                // Shuffle is stored as "1" or "0", and the load treats any
                                // non-zero number as on.
                                node.InnerText = ((Mp3PlayerInfo.GetInstance().GetShuffle()) ? 1 : 0).ToString();
                            }
                            catch
                            {
                                node.InnerText = (0).ToString();
                            }
                            break;
                        case "UUID":
                            node.InnerText = AppCommon.DataPool.AppConfigData.UUID;
                            break;
                        case "SildeShowTimerInterval":
                            node.InnerText = AppCommon.DataPool.AppConfigData.SildeShowTimerInterval.ToString();
                            break;
                        case "SlideShowRepeat":
                            // bool.ToString gives "True" or "False", which bool.Parse accepts on
                            // load.
                            node.InnerText = AppCommon.DataPool.AppConfigData.SlideShowRepeat.ToString();
                            break;
                        case "AutoUpdate":
                            foreach (XmlNode childNode in node.ChildNodes)
                            {
                                string value = "";
                                switch (childNode.Name)
                                {
                                    case "AutoUpdateChoice":
                                        value = AppCommon.DataPool.AppConfigData.userUpdateChoose;
                                        break;
                                    case "AutoUpdateLastModifyTime":
                                        // HH is the 24-hour clock, so 2 PM is written as 14. The
                                        // "/" in a custom format is replaced by the current
                                        // culture's date separator, and the load parses the text
                                        // with the current culture.
                                        value = AppCommon.DataPool.AppConfigData.AutoUpdateLastModifyTime.ToString("yyyy/MM/dd HH:mm:ss");
                                        break;
                                    case "AutoUpdateCancelPopUp":
                                        // Also written as "True" or "False", which the load
                                        // compares case-insensitively after trimming.
                                        value = AppCommon.DataPool.AppConfigData.IsShowAutoUpdateCancelConfirm.ToString() ;
                                        break;
                                }
                                // Any AutoUpdate child not named above gets an empty Value.
                                childNode.Attributes["Value"].Value = value;
                            }
                            break;
                        case "MyFilesListViewDisplayMode":
                            node.InnerText = AppCommon.DataPool.AppConfigData.MyFilesListViewDisplayMode.ToString();
                            break;
                        case "MyPhotosListViewDisplayMode":
                            node.InnerText = AppCommon.DataPool.AppConfigData.MyPhotosListViewDisplayMode.ToString();
                            break;
                        case "MyMusicListViewDisplayMode":
                            node.InnerText = AppCommon.DataPool.AppConfigData.MyMusicListViewDisplayMode.ToString();
                            break;
                        case "MyVideosListViewDisplayMode":
                            node.InnerText = AppCommon.DataPool.AppConfigData.MyVideosListViewDisplayMode.ToString();
                            break;
                    }
                }
                try
                {
                    doc.Save(Constants.strAppConfigFullPath);
                }
                catch
                {
                }
            }
        }


        /// <summary>
        /// For each given panel, updates Visible, Index, IsDownloadItem and Version of the matching
        /// panel elements in the current region. It also copies IsDownloadItem into the in-memory
        /// lists, and saves only if some element matched.
        /// </summary>
        public static void UpdatePanelsVisiblities(List<objPanel> lstPanels)
        {
            lock (objServerVariableConfig)
            {
                XmlDocument doc = new XmlDocument();
                // Outside any try, so a missing or malformed file throws to the caller before any
                // in-memory panel is changed.
                doc.Load(Constants.strServerVarConfigFullPath + AppCommon.DataPool.AppConfigData.LanguageCode + ".xml");
                int index = 0;

                XmlNodeList listOnlineItem = doc.GetElementsByTagName("OnlineItem");
                for (int i = 0; i < listOnlineItem.Count; i++)
                {
                    // Uses the same lower-cased, trimmed comparison as
                    // InitialServerVariableByConfig, and the first OnlineItem is used when none
                    // matches.
                    if (listOnlineItem[i].ParentNode.Attributes[0].Value.ToLower().Trim() == AppCommon.DataPool.AppConfigData.Region.ToLower().Trim())
                    {
                        index = i;
                        break;
                    }
                }

                // With no OnlineItem at all, nothing is updated in the file or in memory, and
                // nothing is saved.
                if (listOnlineItem != null && listOnlineItem.Count > 0)
                {
                      // Declared outside the panel loop and never reset, so a single match among
                      // all the panels is enough for the save below.
                      bool isOld = false;
                    foreach (objPanel panel in lstPanels)
                    {
                        // The search does not stop at the first match: every element whose Name
                        // text is a suffix of panel.Name is updated. For panel.Name "MyGames",
                        // elements named "Games" and "MyGames" both match, and an element with an
                        // empty Name matches every panel.
                        foreach (XmlNode child in listOnlineItem[index].ChildNodes)
                        {
                            XmlNodeList listChildren = child.SelectNodes("Name");
                            if (listChildren.Count > 0)
                            {
                                string name = child.SelectNodes("Name")[0].InnerText;
                                if (panel.Name.EndsWith(name))
                                {
                                    isOld = true;
                                    listChildren = child.SelectNodes("Visible");
                                    if (listChildren.Count > 0)
                                    {
                                        listChildren[0].InnerText = panel.Visible;
                                    }
                                    
                                     // Visible is written twice, and the second, lower-cased write
                                     // is the one kept, so "True" ends up as "true", the spelling
                                     // CreateOnlinePanel also uses.
                                     listChildren = child.SelectNodes("Visible");
                                    if (listChildren.Count > 0)
                                    {
                                        listChildren[0].InnerText = panel.Visible.ToString().ToLower() ;
                                    }
                                    listChildren = child.SelectNodes("Index");
                                    if (listChildren.Count > 0)
                                    {
                                        listChildren[0].InnerText = panel.Index.ToString();
                                    }
                                    listChildren = child.SelectNodes("IsDownloadItem");
                                    if (listChildren.Count > 0)
                                    {
                                        listChildren[0].InnerText = panel.IsDownloadItem;
                                    }

                                    listChildren = child.SelectNodes("Version");
                                    if (listChildren.Count > 0)
                                    {
                                        listChildren[0].InnerText = panel.Version;
                                    }
                                }
                            }
                        }
                        bool oldIsExist = false;
                        int indexInner = -1;
                        // The suffix test runs the other way here: the first saved panel whose
                        // Name ends with panel.Name is chosen, and indexInner is its position.
                        foreach (objPanel innerpanel in AppCommon.SavedPanels)
                        {
                            indexInner++;
                            if (innerpanel.Name.EndsWith(panel.Name))
                            {
                                oldIsExist = true;
                                break;
                            }
                        }
                        if (oldIsExist)
                        {
                            // The same position is used in SecondPanels, which relies on both
                            // lists keeping the order InitialServerVariableByConfig gives them.
                            // When both lists hold the same instance at that position, both lines
                            // set the same object.
                            AppCommon.SavedPanels[indexInner].IsDownloadItem = panel.IsDownloadItem;
                            AppCommon.SecondPanels[indexInner].IsDownloadItem = panel.IsDownloadItem;
                        }
                    }
                    try
                    {
                        // Skipped when no element matched, which leaves the file untouched.
                        if(isOld)
                            doc.Save(Constants.strServerVarConfigFullPath + AppCommon.DataPool.AppConfigData.LanguageCode + ".xml");
                    }
                    catch
                    {
                    }
                }
            }
        }


        /// <summary>
        /// Loads the current language's server-variable file and looks for child elements named
        /// exactly URL, NAVIGATIONCAPTION or VISIBILITY under each child of the root. For each one
        /// found, it assigns the matching AppServerVarData value to the InnerText of that root
        /// child, then saves; save errors are swallowed.
        /// </summary>
        public static void SaveServerVarConfig()
        {
            lock (objServerVariableConfig)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Constants.strServerVarConfigFullPath + AppCommon.DataPool.AppConfigData.LanguageCode + ".xml");
                XmlNode rootNode = doc.DocumentElement;
                foreach (XmlNode node in rootNode.ChildNodes)
                {
                    foreach (XmlNode childNode in node)
                    {
                        switch (childNode.Name)
                        {
                            case "URL":
                                node.InnerText = AppCommon.DataPool.AppServerVarData.URL;
                                break;
                            case "NAVIGATIONCAPTION":
                                node.InnerText = AppCommon.DataPool.AppServerVarData.NAVIGATIONCAPTION;
                                break;
                            case "VISIBILITY":
                                node.InnerText = AppCommon.DataPool.AppServerVarData.VISIBILITY;
                                break;
                        }
                    }
                }
                try
                {
                    doc.Save(Constants.strServerVarConfigFullPath + AppCommon.DataPool.AppConfigData.LanguageCode + ".xml");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Reads one value from any XML file. An attribute is used when the node has attributes,
        /// and the node's text otherwise; a path that matches no node gives an empty value. The
        /// value is then cached, unless it is empty.
        /// </summary>
        public static string ReadAppConfigByNodeName(string strFullPath, string strNodePath, string strNodeAttributes)
        {
            // Returned unchanged when the path selects no node, so the caller gets an empty string
            // rather than null.
            string nodeValue = string.Empty;

            // XmlResolver is set to null, so external DTDs and entities referenced by the file are
            // not fetched while loading.
            XmlTextReader rdr = new XmlTextReader(strFullPath);
            rdr.XmlResolver = null;
            XmlDocument document = new XmlDocument();
            document.Load(rdr);

            XmlNode rootNode = document.DocumentElement;
            // strNodePath is an XPath evaluated from the root element. For example,
            // "Settings/Lang" selects the first Lang child of a Settings child of the root, and an
            // invalid expression throws.
            XmlNode selectedNode = rootNode.SelectSingleNode(strNodePath);

            // When the node has any attribute, only the named attribute is read and the node's
            // text is ignored. A node that has attributes but none named strNodeAttributes makes
            // Attributes[...] null and throws.
            if (selectedNode != null && selectedNode.Attributes.Count > 0)
            {
                nodeValue = selectedNode.Attributes[strNodeAttributes].Value;
            }
            else if (selectedNode != null)
            {
                nodeValue = selectedNode.InnerText;
            }
            // Closes the reader on the normal path; the document already holds everything it read.
            rdr.Close();

            // Caching happens only after a successful read. A failure above throws before this
            // line and leaves the cache as it was.
            htXMLCacheUpdate(strFullPath, strNodePath, strNodeAttributes, nodeValue);
            return nodeValue;
        }

        public static void UpdateTreeManagerTextByNodeName(string nod, TreeNodeType type)
        {
        }
    }
}
