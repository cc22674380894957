using System;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// The close box of the ads banner; it shows the hand cursor over it.
    /// </summary>
    public class UdADSBannerClose : PictureBox
    {
        public UdADSBannerClose()
        {
            Cursor = Cursors.Hand;
        }
    }
}
