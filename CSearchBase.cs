using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive
{
    /// <summary>
    /// A searcher of the subtitle bar's search box. The base search hands the keyword and the
    /// search type to the lists of the panel on screen through the "ExecuteSearch" message.
    /// </summary>
    public class CSearchBase : ISearch
    {
        private Messenger _appLevelMessenger;
        private bool _isInit;

        public CSearchBase()
        {
        }

        public bool IsInit
        {
            get { return _isInit; }
        }

        public void Init(Messenger appLevelMessenger)
        {
            _appLevelMessenger = appLevelMessenger;
            _isInit = true;
        }

        protected Messenger GetAppLevelMessenger()
        {
            return _appLevelMessenger;
        }

        public virtual void DoSearch(string keyWord, SearchType searchType)
        {
            GetAppLevelMessenger().NotifyColleagues(CrossModuleMessages.ExecuteSearch, new object[] { keyWord, searchType });
        }

        /// <summary>
        /// Shows the panel whose list is searched, when another is on screen, before the search.
        /// AppCommon.CurrentAppPanel is set before ShowPanel.
        /// </summary>
        protected static void ShowSearchedPanel(AppPanel panel)
        {
            if (AppUIMgr.GetInstance().CurrentPanel() != panel)
            {
                AppCommon.CurrentAppPanel = panel;
                AppUIMgr.GetInstance().ShowPanel(panel);
            }
        }

        /// <summary>
        /// Shows the store of the Music panel and sends its browser to the store's search address
        /// (from the settings) with the words, URL-encoded.
        /// </summary>
        protected void SearchStore(AppPanel store, string searchUrl, string keyWord)
        {
            AppCommon.CurrentAppPanel = store;
            AppUIMgr.GetInstance().ShowPanel(store);
            AppUIMgr.GetInstance().GetPanelMusic().RefreshPage(searchUrl + System.Web.HttpUtility.UrlEncode(keyWord));
        }
    }

    /// <summary>
    /// Music store search.
    /// </summary>
    public class CMusicStoreSearch : CSearchBase
    {
        public override void DoSearch(string keyWord, SearchType searchType)
        {
            SearchStore(AppPanel.UPanelTwmusic, Constants.URDRIVE_MUSICSTORE_SEARCH_URL, keyWord);
        }
    }

    /// <summary>
    /// App store search.
    /// </summary>
    public class CAppStoreSearch : CSearchBase
    {
        public override void DoSearch(string keyWord, SearchType searchType)
        {
            SearchStore(AppPanel.UPanelUWBApp, Constants.URDRIVE_APPSTORE_SEARCH_URL, keyWord);
        }
    }

    /// <summary>
    /// Local My Photos search.
    /// </summary>
    public class CMyPhotosSearch : CSearchBase
    {
        public override void DoSearch(string keyWord, SearchType searchType)
        {
            ShowSearchedPanel(AppPanel.apd_Photo);
            base.DoSearch(keyWord, searchType);
        }
    }

    /// <summary>
    /// Local My Videos search.
    /// </summary>
    public class CMyVideosSearch : CSearchBase
    {
        public override void DoSearch(string keyWord, SearchType searchType)
        {
            ShowSearchedPanel(AppPanel.apd_Video);
            base.DoSearch(keyWord, searchType);
        }
    }

    /// <summary>
    /// Help search.
    /// </summary>
    public class CMyHelpSearch : CSearchBase
    {
        public override void DoSearch(string keyWord, SearchType searchType)
        {
            ShowSearchedPanel(AppPanel.apd_Help);
            base.DoSearch(keyWord, searchType);
        }
    }
}
