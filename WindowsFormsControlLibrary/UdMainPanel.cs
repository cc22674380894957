using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UdMainPanel:Panel
    {
        /// <summary>
        /// Drawing happens off-screen without a separate background erase, so redraws do not
        /// flicker.
        /// </summary>
        public UdMainPanel()
        {
            
                // Set the style of the control to use double buffering
                this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
                // Applies the changed styles to this control.
                this.UpdateStyles();
        }
    }
}
