/*
 * Lists the album, artist or genre values of music items and filters a playlist's songs by one
 * such value, all read from cached metadata. Every method builds a song's full path by prefixing
 * Constants.strurDriveMyMusicFullPath to the item's FullPath and looks it up in one shared
 * CacheMetaManager. Items with no cached metadata are skipped. Exceptions are swallowed, so a
 * caller gets whatever list was built before the failure, which may be empty.
 */
using System.Collections.Generic;

using urDrive.WindowsFormsControlLibrary;
using urDrive.Utility;
using urDrive.Business;

namespace urDrive.Components
{
    public class MusicContentProvider
    {
        /// <summary>
        /// Shared by all the static methods below; the static initializer creates it once, the
        /// first time the class is used.
        /// </summary>
        protected static CacheMetaManager _cacheManager = CacheMetaManager.CreateInstance();
        public MusicContentProvider()
        {
        }

        /// <summary>
        /// Returns one album string per item that has cached metadata, in input order. Duplicates
        /// are kept, so three songs from the same album give three equal entries. A null list
        /// throws inside the try and yields an empty list.
        /// </summary>
        public static List<string> GetAlbums(List<MusicItem> musicItemList)
        {
            List<string> albums = new List<string>();
            try
            {
                string sFullPath = null;
                musicMetaData musicmetaData = null;
                foreach (MusicItem music in musicItemList)
                {
                    // Plain concatenation with no separator added, so FullPath must already be
                    // relative to the music root in a form that joins directly onto it.
                    sFullPath = Constants.strurDriveMyMusicFullPath + music.FullPath;
                    musicmetaData = _cacheManager.getSpecificMusic(sFullPath);
                    if (musicmetaData != null)
                    {
                        albums.Add(musicmetaData.getAlbum());
                    }
                }
            }
            catch
            {
            }
            return albums;
        }

        /// <summary>
        /// Works like GetAlbums but collects the artist of each cached item, with duplicates kept
        /// and input order preserved.
        /// </summary>
        public static List<string> GetArtists(List<MusicItem> musicItemList)
        {
            List<string> artists = new List<string>();
            try
            {
                string sFullPath = null;
                musicMetaData musicmetaData = null;
                foreach (MusicItem music in musicItemList)
                {
                    sFullPath = Constants.strurDriveMyMusicFullPath + music.FullPath;
                    musicmetaData = _cacheManager.getSpecificMusic(sFullPath);
                    if (musicmetaData != null)
                    {
                        artists.Add(musicmetaData.getArtist());
                    }

                }
            }
            catch
            {
            }
            return artists;
        }

        /// <summary>
        /// Works like GetAlbums but collects the string from getGenres for each cached item.
        /// </summary>
        public static List<string> GetGenres(List<MusicItem> musicItemList)
        {
            List<string> genres = new List<string>();
            try
            {
                string sFullPath = null;
                musicMetaData musicmetaData = null;
                foreach (MusicItem music in musicItemList)
                {
                    sFullPath = Constants.strurDriveMyMusicFullPath + music.FullPath;
                    musicmetaData = _cacheManager.getSpecificMusic(sFullPath);
                    if (musicmetaData != null)
                    {
                        genres.Add(musicmetaData.getGenres());
                    }
                }
            }
            catch
            {
            }
            return genres;
        }


        /// <summary>
        /// Loads the playlist's entries from PlayListManager and keeps those whose cached artist,
        /// album or genre equals categoryInstanceMember. The runtime type of categoryInstance picks
        /// which field is compared, and any other type returns an empty list. For example, a
        /// MusicAlbumDataItem with member "Blue" keeps only songs whose cached album is exactly
        /// "Blue".
        /// </summary>
        public static List<MusicItem> GetMusicInCategory(PlayListItem playList, object categoryInstance, string categoryInstanceMember)
        {
            List<MusicItem> lstMusicInCategory = new List<MusicItem>();
            try
            {
                List<MusicItem> lstMusic = PlayListManager.GetInstance().GetMusicEntryFromPlayList(playList);
                if (categoryInstance is MusicArtistDataItem)
                {
                    string sFullPath = null;
                    musicMetaData musicmetaData = null;
                    foreach (MusicItem music in lstMusic)
                    {
                        sFullPath = Constants.strurDriveMyMusicFullPath + music.FullPath;
                        musicmetaData = _cacheManager.getSpecificMusic(sFullPath);
                        // The two-argument string.Compare is case-sensitive, so a member of "rock"
                        // does not match a cached value of "Rock".
                        if (musicmetaData != null && string.Compare(categoryInstanceMember, musicmetaData.getArtist()) == 0)
                        {
                            lstMusicInCategory.Add(music);
                        }
                    }
                }
                else if (categoryInstance is MusicAlbumDataItem)
                {
                    string sFullPath = null;
                    musicMetaData musicmetaData = null;
                    foreach (MusicItem music in lstMusic)
                    {
                        sFullPath = Constants.strurDriveMyMusicFullPath + music.FullPath;
                        musicmetaData = _cacheManager.getSpecificMusic(sFullPath);
                        if (musicmetaData != null && string.Compare(categoryInstanceMember, musicmetaData.getAlbum()) == 0)
                        {
                            lstMusicInCategory.Add(music);
                        }
                    }
                }
                else if (categoryInstance is MusicGenreDataItem)
                {
                    string sFullPath = null;
                    musicMetaData musicmetaData = null;
                    foreach (MusicItem music in lstMusic)
                    {
                        sFullPath = Constants.strurDriveMyMusicFullPath + music.FullPath;
                        musicmetaData = _cacheManager.getSpecificMusic(sFullPath);
                        if (musicmetaData != null && string.Compare(categoryInstanceMember, musicmetaData.getGenres()) == 0)
                        {
                            lstMusicInCategory.Add(music);
                        }
                    }
                }
            }
            catch
            {
            }
            return lstMusicInCategory;
        }
    }
}
