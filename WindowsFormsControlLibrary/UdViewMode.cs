/*
 * Shows a small image button whose picture depends on two settings: the view mode (thumbnail or
 * list) and whether it is checked. Setting ControlStatus or clicking refreshes the picture.
 * Setting ControlViewMode alone does not, so a caller that changes the mode must also set
 * ControlStatus or call ChangeBackImage. Pressing the mouse moves focus to the control through
 * TakeFocus.
 */
using System;
using System.Windows.Forms;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary.Properties;
using System.Drawing;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UdViewMode : PictureBox, IExplicitSetFocusRequiredControl
    {
        private ViewMode _controlViewMode;
        private ViewControlStatus _controlStatus = ViewControlStatus.Nocheck;

        public ViewControlStatus ControlStatus
        {
            get { return _controlStatus; }
            set
            {
                _controlStatus = value;
                ChangeBackImage();
            }
        }
        public ViewMode ControlViewMode
        {
            get { return _controlViewMode; }
            set
            {
                _controlViewMode = value;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // A click only moves Nocheck to Checked. A checked control stays checked, so
            // unchecking has to come from the ControlStatus setter.
            if (_controlStatus == ViewControlStatus.Nocheck)
            {
                _controlStatus = ViewControlStatus.Checked;
            }

            ChangeBackImage();
        }

        public void ChangeBackImage()
        {
            // Any mode other than Thumbnail, not only a list mode, selects the list images.
            if (ControlViewMode == ViewMode.Thumbnail)
            {
                if (_controlStatus == ViewControlStatus.Checked)
                {
                    this.Image = Resources.BTM_Thumbnailview_activated;
                }
                else
                {
                    this.Image = Resources.BTM_Thumbnailview_inactivated;
                }

            }
            else
            {
                if (_controlStatus == ViewControlStatus.Checked)
                {
                    this.Image = Resources.BTM_Listview_activated;
                }
                else
                {
                    this.Image = Resources.BTM_Listview_inactivated;
                }
            }
            this.Invalidate();
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.Cursor = Cursors.Hand;
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.Cursor = Cursors.Default;
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            TakeFocus();
        }

        public UdViewMode()
        {
            this.DoubleBuffered = true;
            this.BackColor = Color.Transparent;
            this.Size = new Size(35, 18);
            SizeMode = PictureBoxSizeMode.Normal;
            // Runs before ControlViewMode is assigned, so the first picture reflects the enum's
            // default value and the Nocheck status.
            ChangeBackImage();
        }

        /// <summary>
        /// Returns whether Control.Focus succeeded; OnMouseDown ignores the result.
        /// </summary>
        public bool TakeFocus()
        {
            return this.Focus();
        }
    }
}
