using System;
using System.Windows.Forms;
using System.Drawing;
using urDrive.Components.Properties;

namespace urDrive.Components
{
    /// <summary>
    /// The left arrow of the home page's tile row, the mirror of UdRightArrow: its image follows
    /// the mouse state, and the inactivated image is its resting look.
    /// </summary>
    public class UdLeftArrow : PictureBox
    {
        private bool _isActive = true;

        public UdLeftArrow()
        {

        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // While inactive, mouse events change neither the image nor the cursor.
            if (_isActive)
            {
                this.Image = Resources.Btn_left_click;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_isActive)
            {
                this.Image = Resources.Btn_left_normal;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (_isActive)
            {
                this.Cursor = Cursors.Hand;
                this.Image = Resources.Btn_left_normal;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (_isActive)
            {
                this.Cursor = Cursors.Default;
                this.Image = Resources.Btn_left_inactivated;
            }
        }

        /// <summary>
        /// Setting this always resets the image to the resting one. Setting it to false also hides
        /// the control.
        /// </summary>
        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                _isActive = value;
                this.Image = Resources.Btn_left_inactivated;
                this.Visible = value;
            }
        }
    }
}
