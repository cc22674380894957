using System;
using System.Windows.Forms;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
    /// <summary>
    /// The music store of the Music panel: the store's pages in a UBrowser. Each page it shows is
    /// sent for the history (URDRIVE_WRITE_HISTORY_MUSICSTORE); where the store does not serve
    /// the user's country it says so (URDRIVE_MUSICSTORE_ISAVAILABLE) and the panel drops it.
    /// </summary>
    public class UMusicStore : UserControl
    {
        private UBrowser _browser;
        private Messenger _appLevelMessenger;
        private string _lastUrl;
        private bool _loadUrlOnetime;

        public UMusicStore()
        {
            _browser = new UBrowser();
            _browser.Dock = DockStyle.Fill;
            _browser.GetBrowser().Navigated += new WebBrowserNavigatedEventHandler(Browser_Navigated);
            this.Controls.Add(_browser);
        }

        /// <summary>
        /// Set once the store has been opened, so showing it again keeps its page.
        /// </summary>
        public bool loadUrlOnetime
        {
            get { return _loadUrlOnetime; }
            set { _loadUrlOnetime = value; }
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
            if (!AppCommon.IsMusicStoreAvaiable)
            {
                if (_appLevelMessenger != null)
                {
                    _appLevelMessenger.NotifyColleagues(CrossModuleMessages.URDRIVE_MUSICSTORE_ISAVAILABLE, new object[] { false });
                }
                return;
            }
            if (string.IsNullOrEmpty(url))
            {
                url = Constants.URDRIVE_MUSICSTORE_HOMEPAGE_URL;
            }
            _lastUrl = url;
            _loadUrlOnetime = true;
            _browser.GetBrowser().Navigate(url, false);
        }

        public void onReadLink(string url)
        {
            RefreshCurrentPage(url, false);
        }

        public void UrDrive_RefreshMusicStore(object args)
        {
            RefreshCurrentPage(_lastUrl, true);
        }

        public string UMusicStoreGetCurrentURL()
        {
            Uri url = _browser.GetBrowser().Url;
            return url != null ? url.ToString() : (_lastUrl ?? string.Empty);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible && !_loadUrlOnetime)
            {
                RefreshCurrentPage(Constants.URDRIVE_MUSICSTORE_HOMEPAGE_URL, false);
            }
        }

        private void Browser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            _lastUrl = e.Url.ToString();
            if (_appLevelMessenger != null)
            {
                _appLevelMessenger.NotifyColleagues(CrossModuleMessages.URDRIVE_WRITE_HISTORY_MUSICSTORE, new object[] { _lastUrl });
            }
        }
    }
}
