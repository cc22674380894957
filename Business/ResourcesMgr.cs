/*
 * Returns the embedded music cover bitmap from the project resources, or null if reading that
 * resource throws.
 */
using System.Drawing;
using urDrive.Business.Properties;

namespace urDrive.Business
{
    public class ResourcesMgr
    {
        public static Bitmap GetDefaultMusicCover()
        {
            Bitmap b = null;
            try
            {
                 b = urDrive.Business.Properties.Resources.musicCover;
            }
            catch{}
            return b;
        }
    }
}
