using System;
using System.Drawing;
using System.IO;

namespace urDrive.Utility
{
    /// <summary>
    /// Makes the small picture of an image file that the lists show.
    /// </summary>
    public class ThumbnailImageWrapper
    {
        private const int ThumbnailSize = 120;

        /// <summary>
        /// The image scaled to fit the thumbnail square, keeping its proportions. The file is read
        /// into memory first, so it is not held open.
        /// </summary>
        public Image GetThumbNail(string sFullPath)
        {
            using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(sFullPath)))
            using (Image source = Image.FromStream(stream))
            {
                double dScale = Math.Min(1.0, Math.Min((double)ThumbnailSize / source.Width, (double)ThumbnailSize / source.Height));
                Bitmap thumbnail = new Bitmap(Math.Max(1, (int)(source.Width * dScale)), Math.Max(1, (int)(source.Height * dScale)));
                using (Graphics g = Graphics.FromImage(thumbnail))
                {
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.DrawImage(source, 0, 0, thumbnail.Width, thumbnail.Height);
                }
                return thumbnail;
            }
        }
    }
}
