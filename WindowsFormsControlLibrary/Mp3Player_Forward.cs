/*
 * Shows a 21 by 21 forward button whose image switches to the click version while a mouse button
 * is held and back to the normal version on release.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace urDrive.WindowsFormsControlLibrary
{    
    public class Mp3Player_Forward : PictureBox
    {
        public Mp3Player_Forward()
        {
            this.DoubleBuffered = true;
            this.Size = new Size(21, 21);//forward .            
            SizeMode = PictureBoxSizeMode.CenterImage;
            this.BackColor = Color.Transparent;
            this.Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_forward_normal;
        }      
        
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Swapped after the base call, so MouseDown subscribers run before the pressed image
            // is shown.
            this.Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_forward_click;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_forward_normal;
        }
    }
}
