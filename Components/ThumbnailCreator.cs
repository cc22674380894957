using System.Drawing;
using urDrive.Utility;

namespace urDrive.Components
{
    /// <summary>
    /// The thumbnail of a picture file; throws for a file that is no picture.
    /// </summary>
    public class ThumbnailCreator
    {
        protected ThumbnailImageWrapper _thumbnailImageWrapper = new ThumbnailImageWrapper();

        public Bitmap GetThumbnail(string sFilePath)
        {
            return (Bitmap)_thumbnailImageWrapper.GetThumbNail(sFilePath);
        }
    }
}
