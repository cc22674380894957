/*
 * Represents one album as a music category entry. It answers the album column with its name and
 * derives its file list, song count, child keys and cover image from the shared metadata cache.
 * When a playlist is set, the file list and song count walk that playlist's entries and keep only
 * files whose cached album equals this item's album. Otherwise they take the cache's album lookup
 * directly; the thumbnail and children always use that album lookup. Each lookup swallows
 * exceptions, so callers receive partial or default results instead of errors.
 */
namespace urDrive.Components
{
   using System.Collections.Generic;
   using System.Reflection;
   using System.Drawing;

   using urDrive.Utility;
   using urDrive.Business;

   /// <summary>
   /// Album Category Data Item
   /// </summary>
   public class MusicAlbumDataItem : MusicCategoryDataItem
   {
      public MusicAlbumDataItem(string sAlbum, PlayListItem playList)
         : base(sAlbum, playList)
      {
      }

      public override string GetProperty(int nPropertyRetrievalKey)
      {
         // The integer key is read as a view column; any column other than the album string falls
         // through to the base category handling.
         ViewItemColumnKey viewColumn = (ViewItemColumnKey)nPropertyRetrievalKey;
         if (viewColumn == ViewItemColumnKey.Str_Album)
         {
            return GetName();
         }

         return base.GetProperty(nPropertyRetrievalKey);
      }

      #region MusicCategoryDataItem Members

      protected override List<string> GetFilesList()
      {
         List<string> listFiles = new List<string>();
         try
         {
            if (_playList != null)
            {
                // Each playlist entry is checked on its own, so the result keeps the playlist's
                // order and holds only that playlist's songs from this album.
                List<MusicItem> musicItemList = PlayListManager.GetInstance().GetMusicEntryFromPlayList(_playList);
                foreach (MusicItem music in musicItemList)
                {
                    // The entry's FullPath is appended to the music root constant to build the
                    // cache lookup key, and that same string is what gets returned.
                    string path = Constants.strurDriveMyMusicFullPath + music.FullPath;
                    musicMetaData metaData = DataItemCommon._cacheMetaDataMgr.getSpecificMusic(path);

                    // Entries the cache does not know are skipped. string.Compare here is
                    // case-sensitive, so an album "Live" does not match "live".
                    if (metaData != null &&
                        string.Compare(_sCategoryInstanceMember, GetCategoryInstanceMemberOf(metaData)) == 0)
                    {
                        listFiles.Add(path);
                    }
                }
                // Returning here keeps playlist-scoped results from being mixed with the
                // whole-library album lookup below.
                return listFiles;
            }

            // Without a playlist, every file the cache files under this album is listed, with each
            // path taken from the metadata's "fullpath" property.
            Dictionary<string, musicMetaData> mapFile2Metadata = DataItemCommon._cacheMetaDataMgr.getMusicinThisAlbum(_sCategoryInstanceMember);

            foreach (mediaMetaData metaData in mapFile2Metadata.Values)
            {
               string strPath = metaData.getPropertyString("fullpath");
               listFiles.Add(strPath);
            }
         }
         catch
         {
         }

         // If anything throws, the paths gathered before the failure are returned, possibly as an
         // empty list.
         return listFiles;
      }

      public override Bitmap GetThumbnailsViewItemImage()
      {
         try
         {
            Bitmap bmpImage = null;

            // The first file whose thumbnail is a Bitmap wins. Images of another Image type fail
            // the as-cast, and the search moves on to the next file.
            Dictionary<string, musicMetaData> mapFile2Metadata = DataItemCommon._cacheMetaDataMgr.getMusicinThisAlbum(_sCategoryInstanceMember);

            foreach (mediaMetaData metaData in mapFile2Metadata.Values)
            {
               Image image = metaData.getThumbnail(metaData.getPropertyString("fullpath"));
               if (image != null)
               {
                  bmpImage = image as Bitmap;
               }

               if (bmpImage != null)
               {
                  return bmpImage;
               }
            }
         }
         catch
         {
         }

         // Reached when the album has no files, no file yields a Bitmap, or a lookup throws.
         return ResourcesMgr.GetDefaultMusicCover();
      }

      public override string GetSongCount()
      {
         int nSongCount = 0;

         try
         {
            if (_playList != null)
            {
                List<MusicItem> musicItemList = PlayListManager.GetInstance().GetMusicEntryFromPlayList(_playList);
                foreach (MusicItem music in musicItemList)
                {
                    string path = Constants.strurDriveMyMusicFullPath + music.FullPath;
                    musicMetaData metaData = DataItemCommon._cacheMetaDataMgr.getSpecificMusic(path);
                    if (metaData != null &&
                        string.Compare(_sCategoryInstanceMember, GetCategoryInstanceMemberOf(metaData)) == 0)
                    {
                        nSongCount++;
                    }
                }
            }
            else
            {
                // Without a playlist, the count is simply the number of entries in the cache's
                // album map.
                Dictionary<string, musicMetaData> mapFile2Metadata = DataItemCommon._cacheMetaDataMgr.getMusicinThisAlbum(_sCategoryInstanceMember);

                nSongCount = mapFile2Metadata.Count;
            }
         }
         catch
         {
         }

         string strSingularOrPlural;
         // Only a count of exactly one takes the singular unit. A count of 3 gives "3 " plus the
         // plural text, and a failed lookup gives "0 " plus the plural text.
         if (nSongCount == 1)
         {
            strSingularOrPlural = LocalizationWrapper.GetLocalizationText("COMMON_STR_SONG_UNIT_SINGULAR");
         }
         else
         {
            strSingularOrPlural = LocalizationWrapper.GetLocalizationText("COMMON_STR_SONG_UNIT_PLURAL");
         }

         return nSongCount.ToString() + " " + strSingularOrPlural;
      }

      public override List<string> GetChildren()
      {
         List<string> children = new List<string>();

         try
         {
            // Children are the album map's keys, not the "fullpath" values used by GetFilesList.
            Dictionary<string, musicMetaData> map = DataItemCommon._cacheMetaDataMgr.getMusicinThisAlbum(_sCategoryInstanceMember);

            foreach (string key in map.Keys)
            {
               children.Add(key);
            }

            return children;
         }
         catch
         {
         }

         // Reached only if the lookup or enumeration throws; an album with no files returns an
         // empty list above.
         return base.GetChildren();
      }

      public override string GetCategoryInstanceMemberOf(musicMetaData metaData)
      {
         try
         {
            // This album name is the key the playlist filters compare against; an exception from
            // the metadata yields an empty string instead of propagating.
            return metaData.getAlbum();
         }
         catch
         {
         }

         return string.Empty;
      }

      #endregion
   }
}
