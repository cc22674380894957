/*
 * A small arrow button built on PictureBox that shows a normal, pressed or inactive image and
 * ignores clicks and mouse presses while disabled. Setting IsEnable stores the flag and redraws
 * the arrow straight away through IsEnableChanged. When enabled, OnMouseDown shows the pressed
 * image and OnMouseUp puts the normal image back.
 */
using System.Windows.Forms;
using System.Drawing;
using urDrive.Utility;
using static urDrive.Utility.AppCommon;
using System;

namespace urDrive.WindowsFormsControlLibrary
{
    #region urDrive Dependant Control
    public class PreviousArrow : PictureBox
    {
        /// <summary>
        /// Starts true, so a new arrow takes clicks and matches the normal image set in the
        /// constructor.
        /// </summary>
        private bool _IsEnable = true;
        public PreviousArrow()
        {
            this.DoubleBuffered = true;
            this.Size = new Size(17, 18);
            this.SizeMode = PictureBoxSizeMode.CenterImage;
            this.BackColor = Color.Transparent;
            this.Image = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.button_left_arrow;


        }
        /// <summary>
        /// Gets or sets a value indicating whether the previous arrow is enabled
        /// </summary>
        public bool IsEnable
        {
            get { return _IsEnable; }
            set
            {
                _IsEnable = value;
                this.IsEnableChanged();
            }
        }
        /// <summary>
        /// Click subscribers run only through base.OnClick, so skipping it while disabled keeps
        /// them from firing at all.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (this.IsEnable)
            {
                base.OnClick(e);
            }
        }


        /// <summary>
        /// Picks the image from the stored flag; both images come from the control library's
        /// resources.
        /// </summary>
        private void IsEnableChanged()
        {
            if (_IsEnable)
            {
                this.Image = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.button_left_arrow;
            }
            else
            {
                this.Image = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.button_left_arrow_inactivated;
            }
        }

        /// <summary>
        /// While disabled, base is skipped so MouseUp handlers don't run, and the inactive image
        /// stays in place.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (_IsEnable)
            {
                base.OnMouseUp(e);
                this.Image = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.button_left_arrow;
            }
        }
        /// <summary>
        /// The pressed image stays until the next enabled mouse-up or IsEnable change.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (_IsEnable)
            {
                base.OnMouseDown(e);
                this.Image = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.button_left_arrow_click;
            }
        }
    }
    #endregion
}
