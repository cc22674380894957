/*
 * Represents a single photo that is titled by its name without extension, drawn without an item
 * background, and shown with the same thumbnail in details and thumbnail views.
 */
using System.Drawing;

using urDrive.Business;
using urDrive.Utility;
namespace urDrive.Components
{
    public class PhotoFileDataItem : ListViewDataItem
    {
        public PhotoFileDataItem(System.IO.FileInfo fileInfo, mediaMetaData mediaMetaData)
            : base(fileInfo, mediaMetaData)
        {
        }

        public override string GetProperty(int nPropertyRetrievalKey)
        {
            switch ((ViewItemColumnKey)nPropertyRetrievalKey)
            {
                // Since IsDirectory is false, the extension is always removed, e.g. "beach.jpg"
                // shows as "beach".
                case ViewItemColumnKey.Str_ThumbnailsViewPrimaryProperty:   return this.GetNameWithoutExtension();

                default:                                                    return base.GetProperty(nPropertyRetrievalKey);
            }
        }

        public override bool GetBoolProperty(int nPropertyRetrievalKey)
        {
            switch ((ViewItemColumnKey)nPropertyRetrievalKey)
            {
                case ViewItemColumnKey.DrawItemBackground:  return false;

                default:                                    return base.GetBoolProperty(nPropertyRetrievalKey);
            }
        }

        public override bool IsDirectory()
        {
            return false;
        }

        public override bool GetDrawItemBackground()
        {
            return false;
        }

        /// <summary>
        /// The details view reuses the thumbnail path, so it shows the metadata or system thumbnail
        /// instead of a details icon.
        /// </summary>
        public override Bitmap GetDetailsViewItemImage()
        {
            return this.GetThumbnailsViewItemImage();
        }
    }
}
