/*
 * A Panel whose only change is turning on double buffering to cut repaint flicker.
 */
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UdWelcomePanel : Panel
    {
        public UdWelcomePanel()
        {
            this.DoubleBuffered = true;
        }
    }
}
