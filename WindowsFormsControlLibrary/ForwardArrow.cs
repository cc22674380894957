/*
 * Shows a right-arrow button as an image that changes with press and enabled state. IsEnable swaps
 * between the active and inactive images, and while it is false the click, mouse-down and mouse-up
 * overrides skip the base calls, so those events don't reach subscribers and the image stays
 * inactive. While enabled, pressing shows the click image and releasing restores the normal one.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace urDrive.WindowsFormsControlLibrary
{
    public class ForwardArrow : PictureBox
    {
        private bool _IsEnable = true;

        public ForwardArrow()
        {
            this.DoubleBuffered = true;
            this.Size = new Size(17, 18);//Forward ;            
            SizeMode = PictureBoxSizeMode.CenterImage;
            this.BackColor = Color.Transparent;
            this.Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.button_right_arrow;
        }

        protected override void OnClick(EventArgs e)
        {
            // This flag is separate from Control.Enabled, which this class never changes.
            if (this.IsEnable)
            {
                base.OnClick(e);
            }
        }

        public bool IsEnable
        {
            get
            {
                return _IsEnable;
            }
            set
            {
                this._IsEnable = value;
                this.IsEnableChanged();
            }
        }

        private void IsEnableChanged()
        {
            if (_IsEnable)
            {
                this.Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.button_right_arrow;
            }
            else
            {
                this.Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.button_right_arrow_inactivated;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (_IsEnable)
            {
                base.OnMouseDown(e);
                // Set after the base call, so MouseDown handlers run before the pressed image
                // appears.
                this.Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.button_right_arrow_click;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (_IsEnable)
            {
                base.OnMouseUp(e);
                this.Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.button_right_arrow;
            }
        }
    }
}
