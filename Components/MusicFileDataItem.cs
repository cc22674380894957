/*
 * Provides list-view items for single music files: a plain file item and a playlist entry item.
 * The file item shows its title as the thumbnail view's primary text and reuses its thumbnail
 * image in details view. The playlist item keeps the playlist's MusicItem record for title,
 * artist, album, time and genre. It reads a tag from the file metadata only when that metadata is
 * musicMetaData with its updated flag set, and otherwise from the record. Any empty or failed
 * result becomes the default property value. The playlist item also reports that removing it does
 * not remove the underlying file, and it carries its own deletable flag.
 */
namespace urDrive.Components
{
   using System.Drawing;

   using urDrive.Utility;
   using urDrive.Business;

   /// <summary>
   /// Music File Item
   /// </summary>
   public class MusicFileDataItem : ListViewDataItem
   {
      public MusicFileDataItem(System.IO.FileInfo fileInfo, mediaMetaData mediaMetaData)
         : base(fileInfo, mediaMetaData)
      {
      }

      public override string GetProperty(int nPropertyRetrievalKey)
      {
         try
         {
            ViewItemColumnKey viewColumn = (ViewItemColumnKey)nPropertyRetrievalKey;
            // Primary thumbnail text re-enters GetProperty with the title key, so a subclass
            // override of GetProperty also decides this text.
            if (viewColumn == ViewItemColumnKey.Str_ThumbnailsViewPrimaryProperty)
            {
               return GetProperty((int)ViewItemColumnKey.Str_Title);
            }
         }
         catch
         {
         }

         // If the cast or comparison throws, the request still reaches the base handling.
         return base.GetProperty(nPropertyRetrievalKey);
      }

      public override Bitmap GetDetailsViewItemImage()
      {
         // Details view shows the same image as thumbnails view.
         return GetThumbnailsViewItemImage();
      }
   }

   /// <summary>
   /// Music Item in Playlist
   /// </summary>
   public class MusicPlayListDataItem : MusicFileDataItem
   {
      /// <summary>
      /// The playlist's record for this entry; it supplies the tag values whenever the file
      /// metadata is missing, is not musicMetaData, or is not flagged as updated.
      /// </summary>
      protected MusicItem _xmlMusicItem;

      public MusicPlayListDataItem(System.IO.FileInfo fileInfo, mediaMetaData mediaMetaData, MusicItem musicItem, bool bDeletable = true)
         : base(fileInfo, mediaMetaData)
      {
         _xmlMusicItem = musicItem;

         // Defaults to true through the optional parameter; GetIsDeletable returns it unchanged.
         _bDeletable = bDeletable;
      }

      protected bool _bDeletable;

      public override bool GetBoolProperty(int nPropertyRetrievalKey)
      {
         ViewItemColumnKey viewColumn = (ViewItemColumnKey)nPropertyRetrievalKey;
         // This is false for every playlist entry, whatever _bDeletable holds, so deletability and
         // file removal are answered separately.
         if (viewColumn == ViewItemColumnKey.Bool_RemovingUnderlyingFile)
         {
            return false;
         }

         return base.GetBoolProperty(nPropertyRetrievalKey);
      }

      public override string GetTitle()
      {
         string strTitle = null;

         try
         {
            //上架直接取xml中的信息read_xml
            if (_mediaMetaData != null && _mediaMetaData is musicMetaData && ((musicMetaData)_mediaMetaData).getUpdatedFlag())
            {
               strTitle = base.GetTitle();
            }
            else
            {
               strTitle = _xmlMusicItem.Title;
            }
         }
         catch
         {
         }
         finally
         {
            // Runs even when reading throws, for example when the record is null, so the caller
            // never receives null or an empty title.
            if (string.IsNullOrEmpty(strTitle))
            {
               strTitle = GetDefaultPropertyValue();
            }
         }

         return strTitle;
      }

      public override string GetArtist()
      {
         string strArtist = null;

         try
         {
            //上架直接取xml中的信息read_xml
            if (_mediaMetaData != null && _mediaMetaData is musicMetaData && ((musicMetaData)_mediaMetaData).getUpdatedFlag())
            {
               strArtist = base.GetArtist();
            }
            else
            {
               strArtist = _xmlMusicItem.Artist;
            }
         }
         catch
         {
         }
         finally
         {
            if (string.IsNullOrEmpty(strArtist))
            {
               strArtist = GetDefaultPropertyValue();
            }
         }

         return strArtist;
      }

      public override string GetAlbum()
      {
         string strAlbum = null;

         try
         {
            //上架直接取xml中的信息，read_xml
            if (_mediaMetaData != null && _mediaMetaData is musicMetaData && ((musicMetaData)_mediaMetaData).getUpdatedFlag())
            {
               strAlbum = base.GetAlbum();
            }
            else
            {
               strAlbum = _xmlMusicItem.Album;
            }
         }
         catch
         {
         }
         finally
         {
            if (string.IsNullOrEmpty(strAlbum))
            {
               strAlbum = GetDefaultPropertyValue();
            }
         }

         return strAlbum;
      }

      public override string GetTime()
      {
         string strTime = null;

         try
         {
            //上架直接取xml中的信息，read_xml
            if (_mediaMetaData != null && _mediaMetaData is musicMetaData && ((musicMetaData)_mediaMetaData).getUpdatedFlag())
            {
               strTime = base.GetTime();
            }
            else
            {
               // Only the record's time goes through FormatMp3LengthString; the result of
               // base.GetTime is used as it comes.
               strTime = _xmlMusicItem.Time;
               //格式化时长
               FormatMp3LengthString(ref strTime);
            }
         }
         catch
         {
         }
         finally
         {
            // If formatting throws, strTime keeps whatever value it had at that moment, and that
            // value is used when it is not empty.
            if (string.IsNullOrEmpty(strTime))
            {
               strTime = GetDefaultPropertyValue();
            }
         }

         return strTime;
      }


      public override string GetGenre()
      {
         string strGenre = null;

         try
         {
            //上架直接取xml中的信息，read_xml
            if (_mediaMetaData != null && _mediaMetaData is musicMetaData && ((musicMetaData)_mediaMetaData).getUpdatedFlag())
            {
               strGenre = base.GetGenre();
            }
            else
            {
               strGenre = _xmlMusicItem.Genre;
            }
         }
         catch
         {
         }
         finally
         {
            if (string.IsNullOrEmpty(strGenre))
            {
               strGenre = GetDefaultPropertyValue();
            }
         }

         return strGenre;
      }

      /// <summary>
      /// 判断当前item是否可删除
      /// </summary>
      protected override bool GetIsDeletable()
      {
         // Set only by the constructor flag.
         return _bDeletable;
      }
   }
}
