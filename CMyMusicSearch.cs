/*
 * Shows the song search panel, broadcasts a non-empty keyword and its search type as a
 * URDRIVE_SEARCHMUSIC message, then runs the base search.
 */
using System;
using urDrive.Business;
using urDrive.WindowsFormsControlLibrary;
using System.Windows.Forms;
using urDrive.Utility;

namespace urDrive
{
    public class CMyMusicSearch : CSearchBase
    {
        public CMyMusicSearch()
            : base()
        {
        }
        public override void DoSearch(string keyWord,SearchType searchType)
        {
            ShowSearchedPanel(AppPanel.SEARCH_SONGS);

            // A null or empty keyword still shows the panel and reaches the base search.
            if (!String.IsNullOrEmpty(keyWord))
            {
                GetAppLevelMessenger().NotifyColleagues("URDRIVE_SEARCHMUSIC", (object)new object[] { keyWord, searchType });
            }     
            
            base.DoSearch(keyWord,searchType);
        }
        
        
        
    }
}
