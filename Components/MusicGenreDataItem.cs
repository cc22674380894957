/*
 * Represents one genre as a music category entry and parallels the album item, but keys every
 * cache lookup on the genre. The genre column returns the item's name. File list and song count
 * either filter a set playlist's entries by each file's cached genre or use the cache's per-genre
 * map. The thumbnail and children always come from that per-genre map. Exceptions are swallowed
 * throughout, so results fall back to what was collected so far or to defaults.
 */
namespace urDrive.Components
{
   using System.Collections.Generic;
   using System.Reflection;
   using System.Drawing;

   using urDrive.Utility;
   using urDrive.Business;
   
   public class MusicGenreDataItem : MusicCategoryDataItem
   {
      public MusicGenreDataItem(string sGenre, PlayListItem playList)
         : base(sGenre, playList)
      {
      }

      public override string GetProperty(int nPropertyRetrievalKey)
      {
         // Only the Genre column is answered here; every other key goes to the base category
         // handling.
         ViewItemColumnKey viewColumn = (ViewItemColumnKey)nPropertyRetrievalKey;
         if (viewColumn == ViewItemColumnKey.Genre)
         {
            return GetName();
         }

         return base.GetProperty(nPropertyRetrievalKey);
      }

      public override Bitmap GetThumbnailsViewItemImage()
      {
         try
         {
            Bitmap bmpImage = null;

            // The first genre file whose thumbnail is a Bitmap is used; non-Bitmap images and null
            // thumbnails are skipped.
            Dictionary<string, musicMetaData> mapFile2Metadata = DataItemCommon._cacheMetaDataMgr.getMusicinThisGenre(_sCategoryInstanceMember);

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

         // Reached for a genre with no files, no usable Bitmap, or a failed lookup.
         return ResourcesMgr.GetDefaultMusicCover();
      }

      #region MusicCategoryDataItem Members

      protected override List<string> GetFilesList()
      {
         List<string> listFiles = new List<string>();
         try
         {
            if (_playList != null)
            {
                List<MusicItem> musicItemList = PlayListManager.GetInstance().GetMusicEntryFromPlayList(_playList);
                foreach (MusicItem music in musicItemList)
                {
                    // Playlist paths are formed as in the album item, with the entry's FullPath
                    // appended to the music root constant.
                    string path = Constants.strurDriveMyMusicFullPath + music.FullPath;
                    musicMetaData metaData = DataItemCommon._cacheMetaDataMgr.getSpecificMusic(path);

                    // Files missing from the cache are skipped, and the case-sensitive compare
                    // keeps only exact genre matches.
                    if (metaData != null &&
                        string.Compare(_sCategoryInstanceMember, GetCategoryInstanceMemberOf(metaData)) == 0)
                    {
                        listFiles.Add(path);
                    }
                }
                // Returning here keeps playlist results apart from the library-wide genre map
                // below.
                return listFiles;
            }

            Dictionary<string, musicMetaData> mapFile2Metadata = DataItemCommon._cacheMetaDataMgr.getMusicinThisGenre(_sCategoryInstanceMember);

            foreach (mediaMetaData metaData in mapFile2Metadata.Values)
            {
               string strPath = metaData.getPropertyString("fullpath");
               listFiles.Add(strPath);
            }
         }
         catch
         {
         }

         // On an exception, the paths added before it are returned.
         return listFiles;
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
                Dictionary<string, musicMetaData> mapFile2Metadata = DataItemCommon._cacheMetaDataMgr.getMusicinThisGenre(_sCategoryInstanceMember);

                nSongCount = mapFile2Metadata.Count;
            }
         }
         catch
         {
         }

         string strSingularOrPlural;
         // Exactly one song takes the singular unit; zero, including after a failure, takes the
         // plural.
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
            Dictionary<string, musicMetaData> map = DataItemCommon._cacheMetaDataMgr.getMusicinThisGenre(_sCategoryInstanceMember);

            foreach (string key in map.Keys)
            {
               children.Add(key);
            }

            // Returns the genre map's keys; a genre with no files yields an empty list here rather
            // than the base result.
            return children;
         }
         catch
         {
         }

         return base.GetChildren();
      }

      public override string GetCategoryInstanceMemberOf(musicMetaData metaData)
      {
         try
         {
            // getGenres supplies the value compared against this item's genre in the playlist
            // filters; a throw becomes an empty string.
            return metaData.getGenres();
         }
         catch
         {
         }

         return string.Empty;
      }

      #endregion
   }
}
