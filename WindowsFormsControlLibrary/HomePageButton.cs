/*
 * A 23 by 18 picture-box button that shows one of three home images: normal, pressed while a mouse
 * button is down, and inactive when disabled. The IsEnable flag gates click and mouse up/down
 * handling, so a disabled button raises no Click and keeps its inactive image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    public class HomePageButton :PictureBox
    {
        public HomePageButton()
            : base()
        {
            //双缓冲
            this.DoubleBuffered = true;
            this.Size = new System.Drawing.Size(23, 18);

            this.SizeMode = PictureBoxSizeMode.CenterImage;
            this.BackColor = Color.Transparent;
            this.Image = Properties.Resources.button_home;
        }

        /// <summary>
        /// Click is raised only while enabled; when disabled the event stops here and never reaches
        /// subscribers.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (_IsEnable)
            {
                base.OnClick(e);
            }
        }
        private bool _IsEnable = true;
        public bool IsEnable 
        {
            get { return _IsEnable; }
            set 
            {
                // The flag is stored before the image swap because IsEnableChanged reads _IsEnable
                // to pick the image.
                _IsEnable = value;
                IsEnableChanged();
            }
        }

        private void IsEnableChanged()
        {
            if (_IsEnable)
            {
                this.Image = Properties.Resources.button_home;
            }
            else
            {
                this.Image = Properties.Resources.button_home_inactivated;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (_IsEnable)
            {
                base.OnMouseUp(e);
                this.Image = Properties.Resources.button_home;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (_IsEnable)
            {
                base.OnMouseDown(e);
                this.Image = Properties.Resources.button_home_click;
            }
        }
    }
}
