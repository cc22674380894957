/*
 * Acts as a close button drawn as a picture box that shows a rollover image while the pointer is
 * over it and the normal image after it leaves. No image is set until the first enter or leave.
 * Every mouse override wraps its work in a try block whose catch discards any exception.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace urDrive.WindowsFormsControlLibrary
{
    public class Mp3Player_Close : PictureBox
    {
        public Mp3Player_Close()
        {
            this.DoubleBuffered = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                base.OnMouseMove(e);
            }
            catch
            {

            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            try
            {
                base.OnMouseEnter(e);
                this.Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_close_rollover;
            }
            catch
            {
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            try
            {
                base.OnMouseLeave(e);
                this.Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_close_normal;
            }
            catch
            {

            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            try
            {
                // Focus moves here before MouseClick is raised, so click handlers run with this
                // control focused.
                this.Focus();
                base.OnMouseClick(e);
            }
            catch
            {

            }
        }
    }
}
