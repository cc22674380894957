using System.Drawing;

namespace urDrive.Components
{
    /// <summary>
    /// A file's shell icon as a picture: large for the thumbnails view, small for the details view.
    /// </summary>
    public class SysIconsWrapper
    {
        public Bitmap GetThumbnailImage(string sFullPath)
        {
            return GetIconImage(sFullPath, 32);
        }

        public Bitmap GetDetailImage(string sFullPath)
        {
            return GetIconImage(sFullPath, 16);
        }

        protected Bitmap GetIconImage(string sFullPath, int nSize)
        {
            using (Icon icon = Icon.ExtractAssociatedIcon(sFullPath))
            using (Bitmap bmpIcon = icon.ToBitmap())
            {
                return new Bitmap(bmpIcon, nSize, nSize);
            }
        }
    }
}
