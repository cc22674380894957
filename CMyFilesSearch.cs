/*
 * Searches local files: it first switches the UI to the MyFiles panel, then hands the keyword and
 * search type to the base class search.
 */
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive
{
    /// <summary>
    /// Local MyFiles Search
    /// </summary>
    public class CMyFilesSearch : CSearchBase
    {
        #region Constructor
        public CMyFilesSearch()
            : base()
        {
        }
        #endregion

        public override void DoSearch(string keyWord, SearchType searchType)
        {
            ShowSearchedPanel(AppPanel.apd_MyFiles);

            base.DoSearch(keyWord, searchType);
        }

    }
}
