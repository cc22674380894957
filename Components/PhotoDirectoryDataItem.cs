/*
 * Represents a photo folder in thumbnail view. Its secondary text is the number of cached images
 * in the folder, and its picture is the thumbnail of the first cached image, with a default album
 * icon as fallback. Its album is the parent folder name taken from the path.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;

using urDrive.Business;
using urDrive.Utility;
namespace urDrive.Components
{
    public class PhotoDirectoryDataItem : ListViewDataItem
    {
        public PhotoDirectoryDataItem(System.IO.FileInfo fileInfo)
            : base(fileInfo)
        {
        }

        public override string GetProperty(int nPropertyRetrievalKey)
        {
            switch ((ViewItemColumnKey)nPropertyRetrievalKey)
            {
                case ViewItemColumnKey.ThumbnailsViewSecondaryProperty:     return this.GetPhotoCount();

                default:                                                    return base.GetProperty(nPropertyRetrievalKey);
            }
            
        }

        public override long GetLongProperty(int nPropertyRetrievalKey)
        {
            switch ((ViewItemColumnKey)nPropertyRetrievalKey)
            {
                // The preferred thumbnail box is a fixed 113 by 113 for every folder.
                case ViewItemColumnKey.Long_Preferred_ThumbnailsViewItemImage_Width:        return 113;
                case ViewItemColumnKey.Long_Preferred_ThumbnailsViewItemImage_Height:       return 113;
                default:                                                                    return base.GetLongProperty(nPropertyRetrievalKey);
            }
        }

        /// <summary>
        /// Counts the images _cacheMetaDataMgr holds for this folder; a failure leaves 0, and only
        /// exactly 1 uses the singular unit.
        /// </summary>
        public virtual string GetPhotoCount()
        {
            int nPhotoCount = 0;

            try
            {
                Dictionary<string, imageMetaData> imageMDs = _cacheMetaDataMgr.getImagesinFolder(this._fileInfo.FullName);

                nPhotoCount = imageMDs.Count;
            }
            catch
            {
            }

            string sUnit = urDrive.Utility.LocalizationWrapper.GetLocalizationText((nPhotoCount == 1 ? "COMMON_STR_PHOTO_UNIT_SINGULAR" : "COMMON_STR_PHOTO_UNIT_PLURAL"));


            return nPhotoCount.ToString() + " " + sUnit;
        }


        public override bool IsDirectory()
        {
            return true;
        }

        public override string GetAlbum()
        {
            string sAlbum = string.Empty;

            try
            {
                try
                {
                    // Splits on both separator styles and takes the second-to-last segment, e.g.
                    // "D:\Pics\Trip\Beach" gives "Trip". A one-segment path throws and ends as the
                    // unknown text. A trailing separator leaves an empty last segment, so the
                    // folder's own name is taken instead.
                    string[] Values = this._sFilePath.Split('\\', '/');
                    sAlbum = Values[Values.Length - 2];
                }
                catch
                {
                }
            }
            finally
            {
                if (string.IsNullOrEmpty(sAlbum))
                {
                    sAlbum = urDrive.Utility.LocalizationWrapper.GetLocalizationText("MP3PLAYER_UNKNOWN");
                }
            }

            return sAlbum;
        }
        
        public override Bitmap GetThumbnailsViewItemImage()
        {
            Bitmap bmp = null;
            try
            {
                try
                {
                    // Requests the first cached image's thumbnail with an empty key; the finally
                    // block supplies the default album icon whenever no Bitmap results.
                    imageMetaData imd = _cacheMetaDataMgr.getFirstImageinFolder(this._sFilePath);

                    if (imd != null)
                    {
                        Image img = imd.getThumbnail(string.Empty);
                        bmp = (img as Bitmap);
                    }
                }
                catch
                {                    
                }
            }
            finally
            {
                if (bmp == null)
                {
                    bmp = urDrive.Components.Properties.Resources.photo_album_default_icon;
                }
            }

            return bmp;
        }
    }
}
