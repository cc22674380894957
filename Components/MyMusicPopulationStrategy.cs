/*
 * Decides which list view items appear on the music page, based on the filter and drill-in state
 * that callers set through the properties. When _currentMusicFilter is None the list shows tracks,
 * optionally narrowed to one album, artist or genre by _currentDrilledInCategory and its name.
 * Otherwise the list shows category entries built by the CreateListViewFolderDataItem overloads.
 * Each factory method returns null, meaning no item, when the state excludes the input or when
 * construction throws.
 */
using System.Windows.Forms;
using System.ComponentModel;

using urDrive.Utility;
using urDrive.Business;
using urDrive.WindowsFormsControlLibrary;
using System.IO;

namespace urDrive.Components
{
    public class MyMusicPopulationStrategy : ListViewPopulationStrategyBase
    {
        #region Member Variables

        /// <summary>
        /// Picks the list mode: None lists tracks, while Album, Artist or Genre lists category
        /// entries instead of tracks.
        /// </summary>
        protected MusicFilterMode _currentMusicFilter;
        /// <summary>
        /// Only read while _currentMusicFilter is None; names which metadata property must match
        /// _currentDrilledInCateogryName.
        /// </summary>
        protected MusicFilterMode _currentDrilledInCategory;
        protected string _currentDrilledInCateogryName = string.Empty;

        /// <summary>
        /// A non-empty value stops CreateListViewFolderDataItem(string, PropertyChangedEventArgs)
        /// from creating any category item.
        /// </summary>
        protected string _currentPlayListName = string.Empty;
        protected int _nCurrentPlayListIndex;
        #endregion

        #region Properties

        public MusicFilterMode CurrentMusicFilter
        {
            get { return _currentMusicFilter; }
            set { _currentMusicFilter = value; }
        }
        public MusicFilterMode CurrentDrilledInCategory
        {
            get { return _currentDrilledInCategory; }
            set { _currentDrilledInCategory = value; }
        }
        public string CurrentDrilledInCategoryName
        {
            get { return _currentDrilledInCateogryName; }
            set { _currentDrilledInCateogryName = value; }
        }
        public string CurrentPlayListName
        {
            get { return _currentPlayListName; }
            set { _currentPlayListName = value; }
        }
        public int CurrentPlayListIndex
        {
            get { return _nCurrentPlayListIndex; }
            set { _nCurrentPlayListIndex = value; }
        }
        #endregion

        #region Abstract Methods

        /// <summary>
        /// Tracks are produced only in None mode; any other filter returns null, so tracks stay
        /// hidden while category entries are listed. For example, with the drill-in set to Artist
        /// and the name "X", a file whose "artist" property equals "X" becomes a MusicFileDataItem
        /// and all other files return null.
        /// </summary>
        public override DataItemBase CreateListViewFileDataItem(FileInfo fileInfo, mediaMetaData mediaMetaData)
        {
            DataItemBase dataItem = null;

            try
            {
                if (_currentMusicFilter == MusicFilterMode.None)
                {
                    bool bShouldInclude = false;
                    // With no drill-in category every file in None mode is included.
                    if (_currentDrilledInCategory == MusicFilterMode.None)
                        bShouldInclude = true;
                    else
                    {
                        switch (_currentDrilledInCategory)
                        {
                            case MusicFilterMode.Album:
                                // String == is an exact, case-sensitive match, so a value that
                                // differs only in letter case is excluded.
                                if (mediaMetaData.getPropertyString("album") == _currentDrilledInCateogryName)
                                    bShouldInclude = true;
                                break;
                            case MusicFilterMode.Artist:
                                if (mediaMetaData.getPropertyString("artist") == _currentDrilledInCateogryName)
                                    bShouldInclude = true;
                                break;
                            case MusicFilterMode.Genre:
                                // Genre compares the whole "genres" property string, so a file
                                // with several genres matches only if that full string equals the
                                // name.
                                if (mediaMetaData.getPropertyString("genres") == _currentDrilledInCateogryName)
                                    bShouldInclude = true;
                                break;
                        }
                    }

                    if (bShouldInclude)
                    {
                        dataItem = new MusicFileDataItem(fileInfo, mediaMetaData);
                    }
                }
            }
            catch
            {
            }

            return dataItem;
        }

        /// <summary>
        /// Search results skip every filter and drill-in check: any file whose item builds without
        /// an exception is returned.
        /// </summary>
        public override DataItemBase CreateListViewFileDataItemForSearch(FileInfo fileInfo, mediaMetaData mediaMetaData)
        {
            DataItemBase dataItem = null;

            try
            {
                dataItem = new MusicFileDataItem(fileInfo, mediaMetaData);
            }
            catch
            {
            }

            return dataItem;
        }

        /// <summary>
        /// Creates the category entry that matches the current filter, passing the playlist through
        /// unchanged; None mode returns null because that mode lists tracks, not categories.
        /// </summary>
        public override DataItemBase CreateListViewFolderDataItem(string sMusicCategory, 
                                                                  PlayListItem playList)
        {
            DataItemBase dataItem = null;

            try
            {
                switch (_currentMusicFilter)
                {
                    case MusicFilterMode.None:
                        dataItem = null;
                        break;
                    case MusicFilterMode.Album:
                        dataItem = new MusicAlbumDataItem(sMusicCategory, playList);
                        break;
                    case MusicFilterMode.Artist:
                        dataItem = new MusicArtistDataItem(sMusicCategory, playList);
                        break;
                    case MusicFilterMode.Genre:
                        dataItem = new MusicGenreDataItem(sMusicCategory, playList);
                        break;
                }
            }
            catch
            {
            }

            return dataItem;
        }

        /// <summary>
        /// Builds a category entry from a change notification, with a null playlist. The item is
        /// created only when no playlist name is set and the args are the added-event type that
        /// matches the current filter. For example, in Album mode a MusicArtistMusicAddedEventArgs
        /// gives null.
        /// </summary>
        public override DataItemBase CreateListViewFolderDataItem(string sMusicCategory, 
                                                                  PropertyChangedEventArgs args)
        {
            DataItemBase dataItem = null;

            try
            {
                // Leaves through the finally-free try with dataItem still null, so the caller gets
                // null.
                if (!string.IsNullOrEmpty(_currentPlayListName))
                    return dataItem;

                switch (_currentMusicFilter)
                {
                    case MusicFilterMode.None:
                        dataItem = null;
                        break;
                    case MusicFilterMode.Album:
                        MusicAlbumMusicAddedEventArgs albumArgs = args as MusicAlbumMusicAddedEventArgs;
                        if (albumArgs != null)
                            dataItem = new MusicAlbumDataItem(sMusicCategory, null);
                        break;
                    case MusicFilterMode.Artist:
                        MusicArtistMusicAddedEventArgs artistArgs = args as MusicArtistMusicAddedEventArgs;
                        if (artistArgs != null)
                            dataItem = new MusicArtistDataItem(sMusicCategory, null);
                        break;
                    case MusicFilterMode.Genre:
                        MusicGenreMusicAddedEventArgs genreArgs = args as MusicGenreMusicAddedEventArgs;
                        if (genreArgs != null)
                            dataItem = new MusicGenreDataItem(sMusicCategory, null);
                        break;
                }
            }
            catch
            {
            }

            return dataItem;
        }

        #endregion
    }
}
