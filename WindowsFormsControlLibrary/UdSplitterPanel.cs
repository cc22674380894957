/*
 * A panel with double buffering, a fixed 14-pixel height and a dark grey-brown background.
 */
using System.Windows.Forms;
using System.Drawing;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UdSplitterPanel : Panel
    {
        public UdSplitterPanel()
        {
            this.DoubleBuffered = true;
            this.Height = 14;
            this.BackColor = Color.FromArgb(96, 92, 85);
        }
    }
}
