/*
 * A 21 by 21 back button drawn as a picture box, showing its normal image at rest and its click
 * image while a mouse button is held down. It has no enabled state, so every press swaps the
 * image.
 */
using System.Windows.Forms;
using System.Drawing;

namespace urDrive.WindowsFormsControlLibrary
{
    public class Mp3Player_Back : PictureBox
    {
        public Mp3Player_Back()
            : base()
        {
            //双缓冲
            this.DoubleBuffered = true;
            this.Size = new System.Drawing.Size(21, 21);
            this.SizeMode = PictureBoxSizeMode.CenterImage;
            this.BackColor = Color.Transparent;
            this.Image = Properties.Resources.BTN_back_normal;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.Image = Properties.Resources.BTN_back_click;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.Image = Properties.Resources.BTN_back_normal;
        }
    }
}
