/*
 * Supplies list-view items for video folders, video files and favorites entries. A video folder
 * item reports itself as a directory, and its secondary thumbnail text is a localized count of the
 * videos the metadata cache holds for its path. Its time column is blank, its preferred thumbnail
 * size is 113 by 113, and its image is the first cached video's thumbnail or a default album icon.
 * A video file item shows its name without extension as primary text and reuses its thumbnail in
 * details view. A favorites item can act as a games button with its own caption and icon, can be
 * marked to sort last, and reports a target application panel.
 */
namespace urDrive.Components
{
   using System.IO;
   using System.Drawing;
   using System.Collections.Generic;

   using urDrive.Utility;
   using urDrive.Business;



   /// <summary>
   /// Video Folder Item
   /// </summary>
   public class VideoDirectoryDataItem : ListViewDataItem
   {
      public VideoDirectoryDataItem(FileInfo fileInfo)
         : base(fileInfo)
      {
      }

      public override string GetProperty(int nPropertyRetrievalKey)
      {
         ViewItemColumnKey viewColumn = (ViewItemColumnKey)nPropertyRetrievalKey;
         // Secondary thumbnail text becomes the video count, and the time column is emptied
         // because a folder has no duration.
         if (viewColumn == ViewItemColumnKey.ThumbnailsViewSecondaryProperty)
         {
            return GetVideoCount();
         }
         else if (viewColumn == ViewItemColumnKey.Str_Time)
         {
            return string.Empty;
         }

         return base.GetProperty(nPropertyRetrievalKey);
      }

      public override long GetLongProperty(int nPropertyRetrievalKey)
      {
         // Both preferred dimensions are fixed at 113, so folder thumbnails are requested square;
         // other keys go to the base.
         switch ((ViewItemColumnKey)nPropertyRetrievalKey)
         {
            case ViewItemColumnKey.Long_Preferred_ThumbnailsViewItemImage_Width:
               return 113;
            case ViewItemColumnKey.Long_Preferred_ThumbnailsViewItemImage_Height:
               return 113;
            default:
               break;
         }

         return base.GetLongProperty(nPropertyRetrievalKey);
      }

      public virtual string GetVideoCount()
      {
         int nVideoCount = 0;

         try
         {
            // The count is the size of the cache's map for the folder's full path; if the lookup
            // throws, the count stays 0.
            Dictionary<string, videoMetaData> mapFile2Metadata = DataItemCommon._cacheMetaDataMgr.getVideoinFolder(
               _fileInfo.FullName);

            nVideoCount = mapFile2Metadata.Count;
         }
         catch
         {
         }

         string strSingularOrPlural;
         // Only a count of one takes the singular unit; for example, 4 gives "4 " plus the plural
         // video text.
         if (nVideoCount == 1)
         {
            strSingularOrPlural = LocalizationWrapper.GetLocalizationText("COMMON_STR_VIDEO_UNIT_SINGULAR");
         }
         else
         {
            strSingularOrPlural = LocalizationWrapper.GetLocalizationText("COMMON_STR_VIDEO_UNIT_PLURAL");
         }

         return nVideoCount.ToString() + " " + strSingularOrPlural;
      }

      public override bool IsDirectory()
      {
         return true;
      }

      public override Bitmap GetThumbnailsViewItemImage()
      {
         Bitmap bmpImage = null;

         try
         {
            // Only the first video the cache reports for this folder is tried; if that video has
            // no Bitmap thumbnail, no other video is tried.
            mediaMetaData metaData = DataItemCommon._cacheMetaDataMgr.getFirstVideoinFolder(_sFilePath);

            if (metaData != null)
            {
               Image image = metaData.getThumbnail(string.Empty);
               bmpImage = image as Bitmap;
            }
         }
         catch
         {
         }
         finally
         {
            // The finally block also runs after an exception, so a failed lookup still produces
            // the default icon.
            if (bmpImage == null)
            {
               bmpImage = Components.Properties.Resources.photo_album_default_icon;
            }
         }

         return bmpImage;
      }
   }

   /// <summary>
   /// Video File Item
   /// </summary>
   public class VideoFileDataItem : ListViewDataItem
   {
      public VideoFileDataItem(FileInfo fileInfo, mediaMetaData mediaMetaData)
         : base(fileInfo, mediaMetaData)
      {
      }

      public override string GetProperty(int nPropertyRetrievalKey)
      {
         ViewItemColumnKey viewColumn = (ViewItemColumnKey)nPropertyRetrievalKey;
         if (viewColumn == ViewItemColumnKey.Str_ThumbnailsViewPrimaryProperty)
         {
            // Thumbnail primary text drops the file extension; every other column uses the base
            // handling.
            return GetNameWithoutExtension();
         }

         return base.GetProperty(nPropertyRetrievalKey);
      }

      public override System.Drawing.Bitmap GetDetailsViewItemImage()
      {
         // Details view reuses the thumbnail image.
         return GetThumbnailsViewItemImage();
      }
   }

   public class FavoritesListViewDataItem : ListViewDataItem
   {
      /// <summary>
      /// Reported through Bool_LastItemWhenSorting.
      /// </summary>
      protected bool _bLastItemWhenSorting;

      /// <summary>
      /// Switches caption and icon to the games button versions.
      /// </summary>
      protected bool _bIsGamesButton;

      /// <summary>
      /// Holds an AppPanel value as a long so GetLongProperty can return it directly.
      /// </summary>
      protected long _lTargetApplicationPanel;

      public FavoritesListViewDataItem(FileInfo fileInfo)
         : base(fileInfo)
      {
         _bLastItemWhenSorting = false;
         _bIsGamesButton = false;
         // The short constructor makes an ordinary favorite that sorts normally and targets the
         // Games panel.
         _lTargetApplicationPanel = (int)AppPanel.Games;
      }

      public FavoritesListViewDataItem(FileInfo fileInfo, bool bLastItemWhenSorting, bool bIsGamesButton, AppPanel targetAppPanel)
         : base(fileInfo)
      {
         _bLastItemWhenSorting = bLastItemWhenSorting;
         _bIsGamesButton = bIsGamesButton;
         _lTargetApplicationPanel = (int)targetAppPanel;
      }

      protected ViewItemColumnKey _propertyToShow;

      public override string GetProperty(int nPropertyRetrievalKey)
      {
         try
         {
            ViewItemColumnKey viewColumn = (ViewItemColumnKey)nPropertyRetrievalKey;

            if (viewColumn == ViewItemColumnKey.Str_ThumbnailsViewPrimaryProperty)
            {
               // The games caption is checked before _propertyToShow, so a games button always
               // shows its caption.
               if (_bIsGamesButton == true)
               {
                  // Kept as the caption if localization throws.
                  string strGames = "games ...";
                  try
                  {
                     strGames = LocalizationWrapper.GetLocalizationText("URDRIVE_GAMES_CAPTION");
                  }
                  catch
                  {
                  }

                  return strGames;
               }
               else if (this._propertyToShow != default(ViewItemColumnKey))
               {
                  return GetProperty((int)this._propertyToShow);
               }
            }
         }
         catch
         {
         }

         return base.GetProperty(nPropertyRetrievalKey);
      }

      public override Bitmap GetThumbnailsViewItemImage()
      {
         try
         {
            if (_bIsGamesButton == true)
            {
               // Games buttons use a fixed resource icon; every other favorite uses the base
               // image.
               return Components.Properties.Resources.icon_Games;
            }
         }
         catch
         {
         }

         return base.GetThumbnailsViewItemImage();
      }

      public override bool GetBoolProperty(int nPropertyRetrievalKey)
      {
         try
         {
            ViewItemColumnKey viewColumn = (ViewItemColumnKey)nPropertyRetrievalKey;
            if (viewColumn == ViewItemColumnKey.Bool_LastItemWhenSorting)
            {
               // Lets sorting code place this entry after the others.
               return _bLastItemWhenSorting;
            }
         }
         catch
         {
         }

         return base.GetBoolProperty(nPropertyRetrievalKey);
      }

      public override long GetLongProperty(int nPropertyRetrievalKey)
      {
         try
         {
            ViewItemColumnKey viewColumn = (ViewItemColumnKey)nPropertyRetrievalKey;
            if (viewColumn == ViewItemColumnKey.Long_Target_Application_Panel)
            {
               // Answers the target panel given at construction; other long keys go to the base.
               return _lTargetApplicationPanel;
            }
         }
         catch
         {
         }

         return base.GetLongProperty(nPropertyRetrievalKey);
      }
   }
}
