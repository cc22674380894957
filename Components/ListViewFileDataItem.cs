/*
 * Represents a file whose thumbnail comes from a wrapper that is fetched lazily from
 * _cacheMetaDataMgr by lowercase path, not from the attached metadata, with the system thumbnail
 * as fallback. Its preferred thumbnail size depends on whether that wrapper has been loaded yet.
 */
using System.IO;
using System.Drawing;
using System.IO.MemoryMappedFiles;

using urDrive.Business;
using urDrive.Utility;
namespace urDrive.Components
{
    public class ListViewFileDataItem : ListViewDataItem
    {
        /// <summary>
        /// Stays null until GetThumbnailOfImageFile finds a wrapper; a null lookup is retried on
        /// the next call.
        /// </summary>
        protected ImageWrapper4MyFile _thumbnailImgWrapper;

        public ListViewFileDataItem(FileInfo fileInfo)
            : base(fileInfo)
        {
            this._thumbnailImgWrapper = null;
        }

        public ListViewFileDataItem(FileInfo fileInfo, mediaMetaData mediaMetaData)
            : base(fileInfo, mediaMetaData)
        {
            this._thumbnailImgWrapper = null;
        }

        /// <summary>
        /// Always a file, so Bool_Removal_NameExt is true and extensions are stripped.
        /// </summary>
        public override bool IsDirectory()
        {
            return false;
        }

        public override long GetLongProperty(int nPropertyRetrievalKey)
        {
            switch ((ViewItemColumnKey)nPropertyRetrievalKey)
            {
                // Reports 96 by 96 only after a wrapper has loaded and -1 before that, so the
                // answer can change once GetThumbnailOfImageFile has run.
                case ViewItemColumnKey.Long_Preferred_ThumbnailsViewItemImage_Width:if (this._thumbnailImgWrapper != null)   return 96;
                                                                            else                                            return -1;
                case ViewItemColumnKey.Long_Preferred_ThumbnailsViewItemImage_Height:if (this._thumbnailImgWrapper != null)  return 96;
                                                                            else                                            return -1;
                default:                                                    return base.GetLongProperty(nPropertyRetrievalKey);
            }

            
        }
        

        /// <summary>
        /// Replaces the metadata-based lookup entirely; the same lowercase key finds the wrapper
        /// and then its thumbnail.
        /// </summary>
        public override Bitmap GetThumbnailOfImageFile()
        {
            Bitmap bmpThumbnail = null;

            try
            {
                if (this._thumbnailImgWrapper == null)
                {
                    this._thumbnailImgWrapper = _cacheMetaDataMgr.getMediaThumb4MyFile(this._sKey);
                    
                }

                if (this._thumbnailImgWrapper != null)
                {
                    Image img = this._thumbnailImgWrapper.getThumbnail(this._sKey);
                    bmpThumbnail = (img as Bitmap);                  
                }

                if (bmpThumbnail == null)
                {
                    bmpThumbnail = sysIcons.GetThumbnailImage(this._fileInfo.FullName);
                }
                
            }
            catch
            {
            }

            return bmpThumbnail;
        }
    }
}
