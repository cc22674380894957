/*
 * Maps a SearchType to a searcher object, building each searcher on first request and handing back
 * the same one afterwards. The instances are held in static fields, so every CSearchCreater shares
 * one cache, and a searcher made through one creator is returned by all the others. CreateSearcher
 * picks the field by switch and fills it through CreateSearch only while that field is null.
 */
using urDrive.WindowsFormsControlLibrary;

namespace urDrive
{
    public class CSearchCreater
    {
        /// <summary>
        /// One cached instance per search kind. Each stays null until its case in CreateSearcher
        /// first runs and is never reset here.
        /// </summary>
        protected static CSearchBase _cYahooSearch;
        protected static CSearchBase _cMusicStoreSearch;
        protected static CSearchBase _cAppStoreSearch;
        protected static CSearchBase _cMyFilesSearch;
        protected static CSearchBase _cMyMusicSearch;
        protected static CSearchBase _cMyPhotosSearch;
        protected static CSearchBase _cMyVideosSearch;
        protected static CSearchBase _cMyHelpSearch;

        /// <summary>
        /// Returns the cached searcher for the given type, creating it on the first call. For
        /// example, two calls with SearchType.MyMusicSearch yield the same CMyMusicSearch object.
        /// Any value without a case returns null, so callers must check the result.
        /// </summary>
        public CSearchBase CreateSearcher(SearchType buttonStyle)
        {
            switch (buttonStyle)
            {
                case SearchType.YahooSearch:
                    if (_cYahooSearch == null)
                    {
                        _cYahooSearch = CreateSearch<CYahooSearch>();
                    }
                    return _cYahooSearch;
                case SearchType.MusicStoreSearch:
                    if (_cMusicStoreSearch == null)
                    {
                        _cMusicStoreSearch = CreateSearch<CMusicStoreSearch>();
                    }
                    return _cMusicStoreSearch;
                case SearchType.AppStoreSearch:
                    if (_cAppStoreSearch == null)
                    {
                        _cAppStoreSearch = CreateSearch<CAppStoreSearch>();
                    }
                    return _cAppStoreSearch;
                case SearchType.MyFilesSearch:
                    if (_cMyFilesSearch == null)
                    {
                        _cMyFilesSearch = CreateSearch<CMyFilesSearch>();
                    }
                    return _cMyFilesSearch;
                case SearchType.MyMusicSearch:
                    if (_cMyMusicSearch == null)
                    {
                        _cMyMusicSearch = CreateSearch<CMyMusicSearch>();
                    }
                    return _cMyMusicSearch;
                case SearchType.MyPhotosSearch:
                    if (_cMyPhotosSearch == null)
                    {
                        _cMyPhotosSearch = CreateSearch<CMyPhotosSearch>();
                    }
                    return _cMyPhotosSearch;
                case SearchType.MyVideosSearch:
                    if (_cMyVideosSearch == null)
                    {
                        _cMyVideosSearch = CreateSearch<CMyVideosSearch>();
                    }
                    return _cMyVideosSearch;
                case SearchType.MyHelpSearch:
                    if (_cMyHelpSearch == null)
                    {
                        _cMyHelpSearch = CreateSearch<CMyHelpSearch>();
                    }
                    return _cMyHelpSearch;
                // Unlisted SearchType values create nothing and cache nothing.
                default:
                    return null;
            }

        }

        /// <summary>
        /// The new() constraint lets each searcher class be built through its parameterless
        /// constructor.
        /// </summary>
        private T CreateSearch<T>() where T : CSearchBase, new()
        {
            return new T();
        }

    }

   
    
}
