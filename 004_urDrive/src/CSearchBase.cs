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
    }

    /// <summary>
    /// Music store search.
    /// </summary>
    public class CMusicStoreSearch : CSearchBase
    {
    }

    /// <summary>
    /// App store search.
    /// </summary>
    public class CAppStoreSearch : CSearchBase
    {
    }

    /// <summary>
    /// Local My Photos search.
    /// </summary>
    public class CMyPhotosSearch : CSearchBase
    {
    }

    /// <summary>
    /// Local My Videos search.
    /// </summary>
    public class CMyVideosSearch : CSearchBase
    {
    }

    /// <summary>
    /// Help search.
    /// </summary>
    public class CMyHelpSearch : CSearchBase
    {
    }
}
