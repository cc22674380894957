/*
 * A right-arrow picture box that swaps images on mouse events: the pressed image on mouse down,
 * the normal image on hover and mouse up, and the inactivated image once the pointer leaves. Swaps
 * and the hand cursor happen only while active, and IsActive also shows or hides the control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using urDrive.Components.Properties;

namespace urDrive.Components
{
    public class UdRightArrow : PictureBox
    {
        private bool _isActive = true;
        protected Image _clickImage = Resources.Btn_right_click;
        protected Image _normalImage = Resources.Btn_right_normal;
        protected Image _inactivatedImage = Resources.Btn_right_inactivated;

        public UdRightArrow()
        {

        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (_isActive)
            {
                this.Image = _clickImage;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_isActive)
            {
                this.Image = _normalImage;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (_isActive)
            {
                this.Cursor = Cursors.Hand;
                this.Image = _normalImage;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // The inactivated image doubles as the idle look after the pointer leaves, not only
            // the disabled one.
            if (_isActive)
            {
                this.Cursor = Cursors.Default;
                this.Image = _inactivatedImage;
            }
        }

        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                _isActive = value;
                // Resets to the idle image for either value, so a control made visible again
                // starts unhighlighted.
                this.Image = _inactivatedImage;
                this.Visible = value;
            }
        }
    }
}
