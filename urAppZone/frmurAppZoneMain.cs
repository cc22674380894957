/*
 * Hosts a WebBrowser that shows one of four app-store sections, chosen by AppZoneSite, and turns
 * clicks on specially marked page elements into app download jobs. Load picks the start URL from a
 * per-section cache in SystemInfo.hturDriveFiles, the config file or a constant, and FormClosing
 * writes the last web URL back to that cache. Each DoRefresh overload normalizes the local
 * language parameter, swaps in local error pages when offline or unreachable, and sets
 * blnNeedSavedHistory, which DocumentCompleted reads to decide whether to push the page onto
 * urAppZoneHistory. Element handlers are bound in DocumentCompleted and retried by a one-second
 * timer. A click on an element whose id starts with urDrive- calls a web service, checks disk
 * space, records the item through dmManager and queues its icon download.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Management;
using System.Resources;

using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

using Melrito;

using urDrive.Utility;
using urDrive.Entities;
using urDrive.urDriveBLL;

namespace urDrive.urAppZone
{
    public partial class frmurAppZoneMain : ShapedForm
    {
        /// <summary>
        /// MyGetAppClicked is raised with null sender and args once a download item has been saved;
        /// MyunLoginClicked forwards clicks on page elements whose id starts with UNLOGIN.
        /// </summary>
        public event OnurAppZoneEventHandler MyurAppZoneItemClicked;
        public event OnCategoriesEventHandler MyCategoriesClicked;
        public event EventHandler MyGetAppClicked;
        public event EventHandler MyunLoginClicked;

        /// <summary>
        /// Must be set before the form loads: it picks the start page in Load, the cache key
        /// written in FormClosing and the node name prefixed to history entries.
        /// </summary>
        public urAppZoneSite AppZoneSite;

        /// <summary>
        /// Start URL resolved in Load; if it ends up empty, Load starts no first navigation.
        /// </summary>
        private string strHomePage = string.Empty;

        /// <summary>
        /// Read by DocumentCompleted: true records the finished page in urAppZoneHistory. Each
        /// DoRefresh overload sets it, and it keeps that value for links the user follows inside
        /// the browser, so after the parameterless DoRefresh those pages are not recorded until a
        /// DoRefresh with a URL runs.
        /// </summary>
        private bool blnNeedSavedHistory = true;

        /// <summary>
        /// Assigned by the caller; when null, no history is recorded and Load skips clearing it.
        /// </summary>
        public HistoryManager urAppZoneHistory;
        /// <summary>
        /// Created at the end of Load; the download path uses it to look up, save and flag app
        /// items.
        /// </summary>
        private DownloadManagerXMLManager dmManager;
        private NetworkManager networkManager;

        public frmurAppZoneMain()
        {
            InitializeComponent();
        }

        public frmurAppZoneMain(TreeNodObjAttach nodObjAttach, bool isanimation)
        {
            InitializeComponent();
        }

        private void frmurAppZoneMain_Load(object sender, EventArgs e)
        {
            switch (AppZoneSite)
            {
                // For the app store a cached URL is tried first, but when online the cache is
                // overwritten with the configured home page and the history is cleared, so the
                // cached page is reused only when offline. If that config value is empty,
                // strHomePage becomes empty and nothing is loaded.
                case urAppZoneSite.AppStore:
                    if (SystemInfo.hturDriveFiles["AppStoreHistoryURL"] != null)
                    {
                        this.strHomePage = SystemInfo.hturDriveFiles["AppStoreHistoryURL"] as string;
                    }
                    else
                    {
                        this.strHomePage = XMLHelper.ReadDefaultLanguage(Constants.strAppConfigPath, "urAppZoneHomePage");
                        if (string.IsNullOrEmpty(this.strHomePage))
                        {
                            this.strHomePage = Constants.urAppZoneHomePage_URL;
                        }
                    }

                    if (networkManager == null)
                    {
                        networkManager = new NetworkManager();
                    }
                    
                    if(networkManager.IsConnected())
                    {
                        SystemInfo.hturDriveFiles["AppStoreHistoryURL"] = XMLHelper.ReadDefaultLanguage(Constants.strAppConfigPath, "urAppZoneHomePage");
                        this.strHomePage = SystemInfo.hturDriveFiles["AppStoreHistoryURL"] as string;

                        if(urAppZoneHistory != null)
                        {
                            urAppZoneHistory.ClearHistory();
                        }
                    }
                    break;
                // The other sections reuse the URL cached by FormClosing and fall back to their
                // config entry, then to a built-in constant.
                case urAppZoneSite.Featured:
                    if (SystemInfo.hturDriveFiles["FeaturedHistoryURL"] != null)
                    {
                        this.strHomePage = SystemInfo.hturDriveFiles["FeaturedHistoryURL"] as string;
                    }
                    else
                    {
                        this.strHomePage = XMLHelper.ReadDefaultLanguage(Constants.strAppConfigPath, "Featured");
                        if (string.IsNullOrEmpty(this.strHomePage))
                        {
                            this.strHomePage = Constants.Featured_URL;
                        }
                    }
                    break;
                case urAppZoneSite.Top25:
                    if (SystemInfo.hturDriveFiles["Top25HistoryURL"] != null)
                    {
                        this.strHomePage = SystemInfo.hturDriveFiles["Top25HistoryURL"] as string;
                    }
                    else
                    {
                        this.strHomePage = XMLHelper.ReadDefaultLanguage(Constants.strAppConfigPath, "Top25");
                        if (string.IsNullOrEmpty(this.strHomePage))
                        {
                            this.strHomePage = Constants.Top25_URL;
                        }
                    }
                    break;
                case urAppZoneSite.Categories:
                    if (SystemInfo.hturDriveFiles["CategoriesHistoryURL"] != null)
                    {
                        this.strHomePage = SystemInfo.hturDriveFiles["CategoriesHistoryURL"] as string;
                    }
                    else
                    {
                        this.strHomePage = XMLHelper.ReadDefaultLanguage(Constants.strAppConfigPath, "Categories");
                        if (string.IsNullOrEmpty(this.strHomePage))
                        {
                            this.strHomePage = Constants.Categories_URL;
                        }
                    }
                    break;
            }

            if (!string.IsNullOrEmpty(this.strHomePage))
            {
                this.DoRefresh(this.strHomePage);
            }

            if(SystemInfo.CurUser == null)
            {
                this.ClearCookies();
            }

            this.dmManager = new DownloadManagerXMLManager();
        }

        /// <summary>
        ///清除cookie,
        ///让用户每次进入urAppZone唯一界面，都是未登录状态
        /// </summary>
        private void ClearCookies()
        {
            // The cookies are set on the configured home page URL, or its constant fallback,
            // rather than on strHomePage, so they apply whichever section is open. Failures from
            // the native call are swallowed.
            string strUrAppZoneURL = XMLHelper.ReadDefaultLanguage(Constants.strAppConfigPath, "urAppZoneHomePage");
            if (string.IsNullOrEmpty(strUrAppZoneURL))
            {
                strUrAppZoneURL = Constants.urAppZoneHomePage_URL;
            }

            try
            {
                Win32API.InternetSetCookie(strUrAppZoneURL, null, "LoginName=;expires=Sun,22-Feb-9999 00:00:00 GMT");
                Win32API.InternetSetCookie(strUrAppZoneURL, null, "Status=;expires=Sun,22-Feb-9999 00:00:00 GMT");
            }
            catch
            {
                //ignore
            }
        }

        /// <summary>
        /// Navigates to strURL and records the result in history. When offline, strURL is replaced
        /// by the localized unavailable page, or by the en copy if that file is missing. The
        /// language parameter is then normalized, and CheckURL may swap in the not-found page.
        /// </summary>
        public void DoRefresh(string strURL)
        {
            if (networkManager == null)
            {
                networkManager = new NetworkManager();
            }
            networkManager = new NetworkManager();
            if (!networkManager.IsConnected())
            {
                strURL = Constants.strurAppZonePageError + SystemInfo.DefaultLanguage + "\\urAppZoneunavailable.htm";

                if (!File.Exists(strURL))
                {
                    strURL = Constants.strurAppZonePageError + "en" + "\\urAppZoneunavailable.htm";
                }
            }

            if (string.IsNullOrEmpty(strURL)) return;

            if (!string.IsNullOrEmpty(strURL))
            {
                if (strURL.IndexOf("&local=" + SystemInfo.DefaultLanguage) > -1)
                {
                    strURL = strURL.Replace("&local=" + SystemInfo.DefaultLanguage, string.Empty);
                }
                else if (strURL.IndexOf(("&local=" + SystemInfo.DefaultLanguage).Replace("&", string.Empty)) > -1)
                {
                    strURL = strURL.Replace(("&local=" + SystemInfo.DefaultLanguage).Replace("&", string.Empty), string.Empty);
                }
            }

            if (strURL.IndexOf("?") > -1)
            {
                strURL = strURL + "&local=" + SystemInfo.DefaultLanguage;
            }
            else
            {
                strURL = strURL + "?" + "&local=".Replace("&", string.Empty) + SystemInfo.DefaultLanguage;
            }

            // CheckURL runs after the parameter is added, so the HEAD probe targets the exact URL
            // that will be navigated.
            CheckURL(ref strURL);

            this.blnNeedSavedHistory = true;
            // Navigation is asynchronous; history recording and handler binding happen later, in
            // webBrowser1_DocumentCompleted.
            this.webBrowser1.Navigate(strURL, false);
        }

        /// <summary>
        /// Probes an HTTP URL with a HEAD request; other URLs, such as local pages, are left as they
        /// are. On any exception, including an HTTP error status thrown by GetResponse, strURL
        /// becomes the local not-found page.
        /// </summary>
        private void CheckURL(ref string strURL)
        {
            bool blnURLError = false;
            try
            {
                // WebRequest.Create gives a non-HTTP request for absolute file paths, so local
                // error pages return here unchanged. A string that is not a valid URI throws and
                // is treated as an error.
                HttpWebRequest httpWebRequest = WebRequest.Create(strURL) as HttpWebRequest;
                if (httpWebRequest == null) return;
                // The probe runs on the calling thread and can block it for up to 10 seconds per
                // navigation.
                httpWebRequest.Timeout = 10000;
                httpWebRequest.Method = "HEAD";
                // Only success matters; the empty using block just disposes the response so its
                // connection is released.
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                }
            }
            catch
            {
                blnURLError = true;
            }

            if (blnURLError)
            {
                strURL = Constants.strurAppZonePageError + SystemInfo.DefaultLanguage + "\\urAppZonePageNotFound.htm";

                if (!File.Exists(strURL))
                {
                    strURL = Constants.strurAppZonePageError + "en" + "\\urAppZonePageNotFound.htm";
                }
            }
        }

        /// <summary>
        /// Same steps as DoRefresh(string), except that flg decides whether the loaded page is
        /// added to history; passing false loads it without recording an entry.
        /// </summary>
        public void DoRefresh(string strURL, bool flg)
        {
            if (networkManager == null)
            {
                networkManager = new NetworkManager();
            }
            
            if (!networkManager.IsConnected())
            {
                strURL = Constants.strurAppZonePageError + SystemInfo.DefaultLanguage + "\\urAppZoneunavailable.htm";

                if (!File.Exists(strURL))
                {
                    strURL = Constants.strurAppZonePageError + "en" + "\\urAppZoneunavailable.htm";
                }
            }


            if (!string.IsNullOrEmpty(strURL))
            {
                //make sure url's format is http://host/?a=b&local=languageType

                if (strURL.IndexOf("&local=" + SystemInfo.DefaultLanguage) > -1)
                {
                    strURL = strURL.Replace("&local=" + SystemInfo.DefaultLanguage, string.Empty);
                }
                else if (strURL.IndexOf(("&local=" + SystemInfo.DefaultLanguage).Replace("&", string.Empty)) > -1)
                {
                    strURL = strURL.Replace(("&local=" + SystemInfo.DefaultLanguage).Replace("&", string.Empty), string.Empty);
                }
            }

            if (strURL.IndexOf("?") > -1)
            {
                strURL = strURL + "&local=" + SystemInfo.DefaultLanguage;
            }
            else
            {
                strURL = strURL + "?" + "&local=".Replace("&", string.Empty) + SystemInfo.DefaultLanguage;
            }

            CheckURL(ref strURL);
            if (string.IsNullOrEmpty(strURL)) return;
            this.blnNeedSavedHistory = flg;
            webBrowser1.Navigate(strURL, false);
        }

        /// <summary>
        /// Reloads the current page without recording history, and starts the timer so element
        /// handlers are bound again after the reload. When offline it first points the browser at
        /// the localized unavailable page, without the en fallback used by the other overloads.
        /// </summary>
        public void DoRefresh()
        {
            if (networkManager == null)
            {
                networkManager = new NetworkManager();
            }
            
            if (!networkManager.IsConnected())
            {
                string stringFilePath = Constants.strurAppZonePageError + SystemInfo.DefaultLanguage + "\\urAppZoneunavailable.htm";
                this.webBrowser1.Url = new Uri(stringFilePath);

            }
            this.blnNeedSavedHistory = false;
            // Completely makes the browser fetch the page again instead of using its cache.
            this.webBrowser1.Refresh(WebBrowserRefreshOption.Completely);
            this.timer1.Enabled = true;
        }

        /// <summary>
        /// Raises MyurAppZoneItemClicked with the item XML; it is virtual, so a subclass can
        /// intercept the call.
        /// </summary>
        protected virtual void OnMyurAppZoneClicked(string strNavInnerXML)
        {
            if (MyurAppZoneItemClicked != null)
            {
                MyurAppZoneItemClicked(strNavInnerXML);
            }
        }

        /// <summary>
        /// Scans every element of the loaded document and attaches click handlers by id prefix,
        /// compared case-insensitively. Each handler is removed before it is added. Delegates
        /// compare equal by target and method, so the removal matches and repeated scans from the
        /// timer and DocumentCompleted never stack duplicate handlers.
        /// </summary>
        private void AddTheEventTotheURDriveHtmlControl()
        {
            bool blnEnableTimer = false;
            foreach (HtmlElement htmlel in this.webBrowser1.Document.All)
            {
                if (!string.IsNullOrEmpty(htmlel.Id) && htmlel.Id.ToUpper().StartsWith("urDrive-".ToUpper()))
                {
                    htmlel.Click -= new HtmlElementEventHandler(htmlurDriveElement_Click);
                    htmlel.Click += new HtmlElementEventHandler(htmlurDriveElement_Click);
                    blnEnableTimer = true;
                }

                //add Event
                if (!string.IsNullOrEmpty(htmlel.Id) && htmlel.Id.ToUpper().StartsWith("UNLOGIN".ToUpper()))
                {
                    htmlel.Click -= new HtmlElementEventHandler(htmlurDriveElementunLogin_Click);
                    htmlel.Click += new HtmlElementEventHandler(htmlurDriveElementunLogin_Click);
                }
            }

            // The timer stops once at least one urDrive- element has been bound; UNLOGIN elements
            // alone do not stop it.
            if (blnEnableTimer)
            {
                this.timer1.Enabled = false;
            }
        }

        /// <summary>
        /// Fires every second while enabled (DoRefresh() turns it on), binding elements that appear
        /// after DocumentCompleted has run.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            AddTheEventTotheURDriveHtmlControl();
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // DocumentCompleted also fires for frames; waiting for Complete handles the page once,
            // when the whole document is ready.
            if (this.webBrowser1.ReadyState < WebBrowserReadyState.Complete) return;

            AddTheEventTotheURDriveHtmlControl();

            if (this.urAppZoneHistory != null && this.webBrowser1.Url != null && this.blnNeedSavedHistory == true)
            {
                string strNavItem = SystemInfo.AppZoneSiteToNodeName(this.AppZoneSite) + "*" + this.webBrowser1.Url;
                this.urAppZoneHistory.Goto(strNavItem);
            }
        }

        private void htmlurDriveElementunLogin_Click(object sender, HtmlElementEventArgs e)
        {
            if (this.MyunLoginClicked != null)
            {
                this.MyunLoginClicked(sender, e);
            }
        }

        private void htmlurDriveElement_Click(object sender, HtmlElementEventArgs e)
        {
            HtmlElement htmlEl = sender as HtmlElement;
            // The element id, still carrying its urDrive- prefix, is passed on as the app id.
            DoUpdate(htmlEl.Id.ToString().Trim());
        }

        private void DoUpdate(string strAppID)
        {
            if (string.IsNullOrEmpty(strAppID)) return;

            try
            {
                // GetDiskFreeSpace returns bytes free on the application's drive; below
                // Constants.ReservedFreeSpace the user is told and no request is made.
                if (GetDiskFreeSpace() < Constants.ReservedFreeSpace)
                {
                    SystemInfo.SysInformation(string.Format(SystemInfo.MyResManager.GetString("ErrorInfoNotEnoughSpace", SystemInfo.MyCulture), Path.GetPathRoot(Constants.strApplicationStartupPath)));
                    return;
                }

                //get webservice url
                string strurAppZoneWebServiceURL = XMLHelper.ReadDefaultLanguage(Constants.strAppConfigPath, "urAppZoneWS");
                // With no configured endpoint, a built-in web service address is used.
                if (string.IsNullOrEmpty(strurAppZoneWebServiceURL))
                {
                    strurAppZoneWebServiceURL = "http://appstore.example/asweb_new/ws/AppStoreWebService";
                }

                //call the webservice to download the item info
                object objNavXML = DynamicWebServices.InvokeWebService(strurAppZoneWebServiceURL, "getInfoToUrDrive", new object[] { strAppID.ToUpper().Replace("urDrive-".ToUpper(), string.Empty) });

                // The service is called with the id upper-cased and its URDRIVE- prefix removed,
                // so urDrive-ab12 becomes AB12. An empty reply reloads the current page instead.
                if (objNavXML == null || string.IsNullOrEmpty(objNavXML.ToString()))
                {
                    DoRefresh();
                    return;
                }

                string strNavInnerXML = objNavXML.ToString();

                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                // A null XmlResolver stops the parser from fetching external resources referenced
                // by the reply.
                xmlDoc.XmlResolver = null;
                xmlDoc.InnerXml = strNavInnerXML;

                System.Xml.XmlNode newNode = xmlDoc.DocumentElement.SelectSingleNode("/urDrive-applicaion/type");

                // Only replies whose type is download-infos are recorded. If the type node is
                // absent, newNode is null, and the resulting exception is swallowed by the general
                // catch below.
                if (newNode.InnerText == "download-infos")
                {
                    LogTheDownLoadItem(strNavInnerXML);
                }
            }
            catch (IOException ioex)
            {
                // An IOException from the checks or parsing is reported as a download space error;
                // every other exception is ignored.
                if (ioex != null)
                {
                    SystemInfo.SysInformation(SystemInfo.MyResManager.GetString("DownLoadNotEnoughSpace", SystemInfo.MyCulture));
                }
            }
            catch (Exception)
            {
                //ignore
            }

        }

        /// <summary>
        /// Takes the first download-info element, checks free space against its Size, saves or
        /// replaces the item in dmManager, queues its icon and raises MyGetAppClicked. A missing
        /// attribute or a non-numeric size throws and ends silently in the empty catch.
        /// </summary>
        private void LogTheDownLoadItem(string strNavXml)
        {
            try
            {
                if (string.IsNullOrEmpty(strNavXml)) return;

                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.InnerXml = strNavXml;

                System.Xml.XmlNodeList urXmlNodeList = xmlDoc.GetElementsByTagName("download-info");
                if (urXmlNodeList != null && urXmlNodeList.Count > 0)
                {
                    System.Xml.XmlNode urNode = urXmlNodeList[0];
                    string strAppID = urNode.Attributes["ID"].Value;
                    string strAppImage = urNode.Attributes["Image"].Value;
                    string strAppSize = urNode.Attributes["Size"].Value;
                   //calc the free page
                    double iDotLength = 1.0;
                    // Size becomes a digit-only integer plus a scale: the count of digits after
                    // the point, or 0.1 when there is no point.
                    if (strAppSize.IndexOf('.') > -1)
                    {
                        iDotLength = (strAppSize.Substring(strAppSize.IndexOf('.') + 1, strAppSize.Length - strAppSize.IndexOf('.') - 1)).Length;
                        strAppSize = strAppSize.Replace(".", "");
                    }
                    else
                    {
                        iDotLength = 0.1;
                    }
                    // The drive is taken from the first character of the current working
                    // directory, which can be a different drive from the one DoUpdate checks.
                    string carrenPath = System.IO.Directory.GetCurrentDirectory();
                    string pathRoot = carrenPath.Substring(0, 1);
                    DriveInfo di = new DriveInfo(pathRoot);

                    double iDriverInfoDIVIDER = 1024.0;
                    double freeKBytesPage = Convert.ToDouble(di.AvailableFreeSpace) / iDriverInfoDIVIDER;
                    // Free space in KB, times 10, times the scale is compared with the digit-only
                    // size. Example: Size 12.5 gives 125 with scale 1, so the check fails when
                    // free KB times 10 is at most 125. Size 300 gives scale 0.1, so it fails when
                    // free KB is at most 300.
                    if (freeKBytesPage * 10 * iDotLength <= (double.Parse(strAppSize)))
                    {
                        SystemInfo.SysInformation(string.Format(SystemInfo.MyResManager.GetString("ErrorInfoNotEnoughSpace", SystemInfo.MyCulture), Path.GetPathRoot(Constants.strApplicationStartupPath)));
                        return;
                    }

                    //save item
                    if (!this.dmManager.FindAppByAppID(strAppID))
                    {
                        // A new app id is saved directly. An existing one is overwritten only if
                        // the user answers Yes; otherwise the icon and MyGetAppClicked steps are
                        // skipped.
                        this.dmManager.SaveAppItem(urNode, false);
                    }
                    else if (SystemInfo.SysQuestion(SystemInfo.MyResManager.GetString("DownLoadItemExistInformation", SystemInfo.MyCulture)) == DialogResult.Yes)
                    {
                        this.dmManager.SaveAppItem(urNode, true);
                    }
                    else
                    {
                        return;
                    }

                    // Runs for both new and replaced items.
                    this.DownloadKindIcon(strAppID, strAppImage);

                    if (this.MyGetAppClicked != null)
                    {
                        this.MyGetAppClicked(null, null);
                    }

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Queues an icon download only when dmManager reports that the stored image for this app
        /// needs updating; an empty id or URL does nothing.
        /// </summary>
        private void DownloadKindIcon(string strAppID, string strImageURL)
        {
            if (string.IsNullOrEmpty(strAppID)) return;
            if (string.IsNullOrEmpty(strImageURL)) return;

            //Select Now download picture info
            bool blnNeedUpdateImage = this.dmManager.IsNeedUpdateImageByAppID(strAppID, strImageURL);

            //donwload Item's impage
            if (blnNeedUpdateImage)
            {
                AddDownloadJob(strImageURL, strAppID);
            }
        }

        //add job to url
        private void AddDownloadJob(string strImageURL, string strAppID)
        {
            try
            {
                // Nothing is queued when the shared download manager has not been created.
                if (SystemInfo.urDriveDM != null)
                {
                    strAppID += "-Image";
                    long id = 0;
                    string strTempPath = Path.GetTempPath();
                    string strFilename = Path.GetFileName(strImageURL);
                    DownLoadItem downLoadItem = default(DownLoadItem);
                    downLoadItem.AppID = strAppID;
                    downLoadItem.AppName = strFilename;
                    // JobAdd receives the temp folder, the DMImages resource path and the file
                    // name from the URL, with HandleCustomEventOnPicture as the callback for job
                    // status.
                    SystemInfo.urDriveDM.JobAdd(strImageURL, downLoadItem, ref id, strTempPath, Constants.strResources_DMImages_FullPath, strFilename, new EventHandler<DownloadManagerArgs>(this.HandleCustomEventOnPicture));
                }
            }
            catch (IOException ioex)
            {
                if (ioex != null)
                {
                    SystemInfo.SysInformation(string.Format(SystemInfo.MyResManager.GetString("ErrorInfoNotEnoughSpace", SystemInfo.MyCulture), Path.GetPathRoot(Constants.strApplicationStartupPath)));
                }
            }
        }

        /// <summary>
        /// Download callback: updates the image status in dmManager for the app id carried in the
        /// message.
        /// </summary>
        private void HandleCustomEventOnPicture(object sender, DownloadManagerArgs e)
        {
            statusPair statPair = e.Message;
            if (this.dmManager != null)
                this.dmManager.UpdateImageStatus(statPair.AppID);
        }

        public void SearchFiles(string path, string keyword)
        {
            // The keyword is appended as is, with no URL encoding, to the configured search page.
            string strSearchURL = XMLHelper.ReadDefaultLanguage(Constants.strAppConfigPath, "urAppZoneSearchPage") + keyword;
            this.DoRefresh(strSearchURL);
        }

        private void frmurAppZoneMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the last web page, minus its language parameter, under the section's cache key
            // so that Load resumes there next time. Local file pages, such as the error pages,
            // leave the previous cache value untouched.
            if (this.webBrowser1.Url != null && !this.webBrowser1.Url.IsFile)
            {
                string strCurrentPath = this.webBrowser1.Url.ToString();
                if (!string.IsNullOrEmpty(strCurrentPath))
                {
                    if (strCurrentPath.IndexOf("&local=" + SystemInfo.DefaultLanguage) > -1)
                    {
                        strCurrentPath = strCurrentPath.Replace("&local=" + SystemInfo.DefaultLanguage, string.Empty);
                    }
                    else if (strCurrentPath.IndexOf(("&local=" + SystemInfo.DefaultLanguage).Replace("&", string.Empty)) > -1)
                    {
                        strCurrentPath = strCurrentPath.Replace(("&local=" + SystemInfo.DefaultLanguage).Replace("&", string.Empty), string.Empty);
                    }
                }
                switch (AppZoneSite)
                {
                    case urAppZoneSite.AppStore:
                        SystemInfo.hturDriveFiles["AppStoreHistoryURL"] = strCurrentPath;
                        break;
                    case urAppZoneSite.Featured:
                        SystemInfo.hturDriveFiles["FeaturedHistoryURL"] = strCurrentPath;
                        break;
                    case urAppZoneSite.Top25:
                        SystemInfo.hturDriveFiles["Top25HistoryURL"] = strCurrentPath;
                        break;
                    case urAppZoneSite.Categories:
                        SystemInfo.hturDriveFiles["CategoriesHistoryURL"] = strCurrentPath;
                        break;
                }
            }
        }

        /// <summary>
        /// Queries WMI Win32_LogicalDisk for the application's drive. The device id is the path
        /// root without its trailing backslash, so C:\ becomes C:. The FreeSpace value is in bytes.
        /// </summary>
        private static long GetDiskFreeSpace()
        {
            string str = "win32_logicaldisk.deviceid=\"";
            string name = System.IO.Path.GetPathRoot(System.Windows.Forms.Application.StartupPath);
            string str1 = str + name.Trim('\\') + "\"";
            ManagementObject disk = new ManagementObject(str1);
            disk.Get();
            return long.Parse(disk["FreeSpace"].ToString());
        }
    }
}
