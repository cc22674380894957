using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using urDrive.AutoUpdate;
using urDrive.Business;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
    /// <summary>
    /// The app store of the Music panel: the store's pages in a UBrowser. Each page it shows is
    /// sent for the history (URDRIVE_WRITE_HISTORY_APPSTORE), a download link downloads its app
    /// and turns the panel to its downloads (URDRIVE_NAVIGATIONDOWNLOADING), and without a
    /// connection the drive's own error page is shown.
    /// </summary>
    public class UAppStore : UserControl
    {
        /// <summary>
        /// For a flash app from the store, which needs no download: the panel then shows the Apps
        /// list. (The store's own protocol that tells one is not in the tree.)
        /// </summary>
        public event EventHandler DownloadedFalshEventHandler;

        private UBrowser _browser;
        private Messenger _appLevelMessenger;
        private string _lastUrl;
        private bool _loadUrlOnetime;
        private string _urlNeedToShow = string.Empty;

        public UAppStore()
        {
            _browser = new UBrowser();
            _browser.Dock = DockStyle.Fill;
            _browser.GetBrowser().Navigating += new WebBrowserNavigatingEventHandler(Browser_Navigating);
            _browser.GetBrowser().Navigated += new WebBrowserNavigatedEventHandler(Browser_Navigated);
            this.Controls.Add(_browser);
        }

        /// <summary>
        /// The last page asked for or shown.
        /// </summary>
        public string LastUrl
        {
            get { return _lastUrl; }
            set { _lastUrl = value; }
        }

        /// <summary>
        /// Set once the store has been opened, so showing it again keeps its page.
        /// </summary>
        public bool loadUrlOnetime
        {
            get { return _loadUrlOnetime; }
            set { _loadUrlOnetime = value; }
        }

        /// <summary>
        /// The page the history asks for.
        /// </summary>
        public string URLNeedToShow
        {
            get { return _urlNeedToShow; }
            set { _urlNeedToShow = value; }
        }

        public void Init(Messenger appLevelMessenger)
        {
            _appLevelMessenger = appLevelMessenger;
        }

        /// <summary>
        /// Opens the page, or the store's home page when none is given.
        /// </summary>
        public void RefreshCurrentPage(string url, bool isFromRefresh)
        {
            if (string.IsNullOrEmpty(url))
            {
                url = Constants.URDRIVE_APPSTORE_HOMEPAGE_URL;
            }
            _lastUrl = url;
            _loadUrlOnetime = true;
            _browser.GetBrowser().Navigate(url, false);
        }

        public void onReadLink(string url)
        {
            RefreshCurrentPage(url, false);
        }

        public void UrDrive_RefreshAppStorePage(object args)
        {
            RefreshCurrentPage(_lastUrl, true);
        }

        public string UAppStoreGetCurrentURL()
        {
            Uri url = _browser.GetBrowser().Url;
            return url != null ? url.ToString() : (_lastUrl ?? string.Empty);
        }

        /// <summary>
        /// Without a connection the error page is shown; with one, the home page the first time.
        /// </summary>
        public void CheckInternetConnectionWhenActiving()
        {
            if (!new NetworkManager().IsConnected())
            {
                _loadUrlOnetime = false;
                _browser.GetBrowser().Navigate(Constants.URDRIVE_APPSTORE_PAGEERROR_FOLDER + Constants.lstErrorPage[2], false);
            }
            else if (!_loadUrlOnetime)
            {
                RefreshCurrentPage(Constants.URDRIVE_APPSTORE_HOMEPAGE_URL, false);
            }
        }

        public void GetFocuses()
        {
            _browser.GetBrowser().Focus();
        }

        private void Browser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            string url = e.Url.ToString();
            if (url.StartsWith(Constants.URDRIVE_URAPPZONE_DOWNLOAD_URL, StringComparison.OrdinalIgnoreCase))
            {
                e.Cancel = true;
                if (DownloadApp(HttpUtility.ParseQueryString(e.Url.Query)["id"]) && _appLevelMessenger != null)
                {
                    _appLevelMessenger.NotifyColleagues(CrossModuleMessages.URDRIVE_NAVIGATIONDOWNLOADING, new object[] { url });
                }
            }
        }

        /// <summary>
        /// The link's app (download.do?id=...): its download info comes from the store's web
        /// service (getInfoToUrDrive), the drive must have room for it, and it is saved (an app
        /// already there only when the user agrees) before its icon and its zip are queued. Gives
        /// whether it was queued.
        /// </summary>
        private bool DownloadApp(string strAppID)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // No external DTDs or entities are fetched while parsing the service's reply.
                xmlDoc.XmlResolver = null;
                using (WebClient client = new WebClient())
                {
                    xmlDoc.LoadXml(client.DownloadString(Constants.URDRIVE_URAPPZONE_WEBSERVICES_URL + "/getInfoToUrDrive?id=" + HttpUtility.UrlEncode(strAppID)));
                }
                XmlNode urNode = xmlDoc.SelectSingleNode("/urDrive-applicaion[type='download-infos']//download-info");
                if (urNode == null)
                {
                    return false;
                }
                // Size is in kilobytes; the reserved space stays free beside the app.
                double dSize = double.Parse(urNode.Attributes["Size"].Value, CultureInfo.InvariantCulture) * 1024;
                DriveInfo drive = new DriveInfo(USBDiskWrapper.DriveMountPoint);
                if (drive.AvailableFreeSpace - Constants.ReservedFreeSpace <= dSize)
                {
                    UrDriveCommon.ShowInformation(string.Format(LocalizationWrapper.GetLocalizationText("ErrorInfoNotEnoughSpace"), AppCommon.DriverLetter));
                    return false;
                }
                AppDownloadManager dmManager = new AppDownloadManager();
                bool blnExists = dmManager.FindAppByAppID(urNode.Attributes["ID"].Value) != null;
                if (blnExists && UrDriveCommon.ShowQuestion("DownLoadItemExistInformation") != DialogResult.Yes)
                {
                    return false;
                }
                dmManager.DownloadApp(dmManager.SaveAppItem(urNode, blnExists, false), urNode.Attributes["DownloadUrl"].Value);
                return true;
            }
            catch
            {
                // No answer, or no download info in it: the page stays as it is.
                return false;
            }
        }

        private void Browser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            _lastUrl = e.Url.ToString();
            if (_appLevelMessenger != null)
            {
                _appLevelMessenger.NotifyColleagues(CrossModuleMessages.URDRIVE_WRITE_HISTORY_APPSTORE, new object[] { _lastUrl });
            }
        }
    }
}
