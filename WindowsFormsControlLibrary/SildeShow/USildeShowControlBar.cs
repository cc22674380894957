/*
 * Builds a transparent overlay bar whose buttons drive the ImageDriver singleton: back, forward,
 * rotate, play/pause toggle, delete after a confirmation, an interval chosen from a popup, and
 * full screen. The constructor creates every child before layout resumes and subscribes to the
 * driver's play-status event, which swaps the play icon on the UI thread. OnLayout centres nine
 * controls in 40-pixel slots along a 44-pixel bottom strip, and OnPaint backs that strip with a
 * translucent rounded rectangle. Close is raised by the close button and by the full-screen button
 * in its mini state.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary.SildeShow
{
    /// <summary>
    /// The buttons over the slide show: back, play/pause, forward, rotate, delete, the time
    /// setting, full screen and close. They drive ImageDriver; close and leaving full screen go out
    /// through Close. EventClick tells (as a boxed bool) whether the bar may hide: false while the
    /// time setting is open.
    /// </summary>
    public class USildeShowControlBar : UserControl
    {
        /// <summary>
        /// Interval choices in seconds; each becomes a popup label whose Tag holds the boxed int
        /// that TimeSetting_Click and ShowTimePopup cast back.
        /// </summary>
        private static readonly int[] TimeSettings = new int[] { 3, 5, 10, 15, 20 };
        private const int StripHeight = 44;
        /// <summary>
        /// Width given to each strip control; OnPaint's background assumes nine such slots.
        /// </summary>
        private const int ButtonSlot = 40;

        public USildeShowButton butFullScreen;
        private USildeShowButton _butLeft;
        private USildeShowButton _butPlay;
        private USildeShowButton _butRight;
        private USildeShowButton _butRotation;
        private USildeShowButton _butDelete;
        private USildeShowButton _butTime;
        private USildeShowButton _butClose;
        private USildShowLine _line1;
        private USildShowLine _line2;
        private UdPopUpBase _popupTime;
        private ToolTip _toolTip;
        private Brush _semiBrush = new SolidBrush(Color.FromArgb(160, 0, 0, 0));

        public event EventHandler Close;
        public event EventHandler EventClick;

        public USildeShowControlBar()
        {
            // UserPaint with SupportsTransparentBackColor allows the Transparent BackColor below;
            // ResizeRedraw repaints because the strip's position depends on Height.
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint
                     | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
            // Layout stays suspended until every button exists, since OnLayout touches all of
            // them.
            SuspendLayout();
            _toolTip = new ToolTip();
            // NewButton uses _toolTip, so the tooltip must be created first.
            _butLeft = NewButton(SildeShowButtonStyle.Left, CrossModuleMessages.SildeshowControl_Retreat);
            _butPlay = NewButton(SildeShowButtonStyle.Play, CrossModuleMessages.SildeshowControl_Play);
            _butRight = NewButton(SildeShowButtonStyle.Right, CrossModuleMessages.SildeshowControl_Forward);
            _butRotation = NewButton(SildeShowButtonStyle.Rotation, CrossModuleMessages.SildeshowControl_Rotation);
            _butDelete = NewButton(SildeShowButtonStyle.Delete, CrossModuleMessages.SildeshowControl_Delete);
            _butTime = NewButton(SildeShowButtonStyle.PlayTime, CrossModuleMessages.SildeshowControl_TimeSetting);
            butFullScreen = NewButton(SildeShowButtonStyle.FullScreen, CrossModuleMessages.SildeshowControl_FullScreen);
            _butClose = NewButton(SildeShowButtonStyle.CloseBlack, CrossModuleMessages.SildeshowControl_Close);
            _line1 = new USildShowLine();
            _line2 = new USildShowLine();
            // In the 44-pixel strip a 30-pixel separator gets a top offset of (44 - 30) / 2 = 7.
            _line1.Height = _line2.Height = 30;
            Controls.Add(_line1);
            Controls.Add(_line2);

            _butLeft.Click += delegate { ImageDriver.GetInstance().Backward(); };
            _butRight.Click += delegate { ImageDriver.GetInstance().Next(); };
            _butRotation.Click += delegate { ImageDriver.GetInstance().Rotation(); };
            _butPlay.Click += new EventHandler(_butPlay_Click);
            _butDelete.Click += new EventHandler(_butDelete_Click);
            _butTime.Click += new EventHandler(_butTime_Click);
            butFullScreen.Click += new EventHandler(butFullScreen_Click);
            _butClose.Click += new EventHandler(OnClose);

            _popupTime = new UdPopUpBase();
            _popupTime.BackColor = Color.FromArgb(32, 32, 32);
            _popupTime.Visible = false;
            // Five 36-pixel labels plus 4 pixels on each side: 5 * 36 + 8 = 188 wide; the height
            // leaves room for the pointer triangle.
            _popupTime.Size = new Size(TimeSettings.Length * 36 + 8, 30 + _popupTime.TriangleHeight);
            for (int i = 0; i < TimeSettings.Length; i++)
            {
                Label label = new Label();
                label.Text = TimeSettings[i] + "s";
                label.Tag = TimeSettings[i];
                label.ForeColor = Color.White;
                label.BackColor = Color.Transparent;
                label.TextAlign = ContentAlignment.MiddleCenter;
                label.Cursor = Cursors.Hand;
                label.SetBounds(4 + i * 36, 4, 36, 22);
                label.Click += new EventHandler(TimeSetting_Click);
                _popupTime.Controls.Add(label);
            }
            Controls.Add(_popupTime);
            ResumeLayout(false);

            ImageDriver.GetInstance().OnPlayButtonStatusChange += new EventHandler(ImageDriver_OnPlayButtonStatusChange);
        }

        private USildeShowButton NewButton(SildeShowButtonStyle style, string strTooltipKey)
        {
            USildeShowButton button = new USildeShowButton();
            button.ButtonStyle = style;
            button.BackColor = Color.Transparent;
            _toolTip.SetToolTip(button, LocalizationWrapper.GetLocalizationText(strTooltipKey));
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Raises Close; a close that comes from a key or from nowhere counts as the close button.
        /// </summary>
        public void OnClose(object sender, EventArgs e)
        {
            if (Close != null)
            {
                // A sender that is not a strip button is replaced by _butClose, so handlers always
                // see a button.
                Close(sender is USildeShowButton ? sender : _butClose, e);
            }
        }

        /// <summary>
        /// Restores the icon only; ImageDriver.IsFullScreen is left as it is.
        /// </summary>
        public void ResetFullScreenButton()
        {
            butFullScreen.ButtonStyle = SildeShowButtonStyle.FullScreen;
        }

        private void _butPlay_Click(object sender, EventArgs e)
        {
            if (ImageDriver.GetInstance().Status == PlayButtonStatus.Play)
            {
                ImageDriver.GetInstance().Pause();
            }
            else
            {
                ImageDriver.GetInstance().Play();
            }
        }

        private void _butDelete_Click(object sender, EventArgs e)
        {
            // Read before Pause, which would change Status, so Delete learns whether the show was
            // running before the dialog.
            bool bPlaying = ImageDriver.GetInstance().Status == PlayButtonStatus.Play;
            ImageDriver.GetInstance().Pause();
            if (DialogResultHelper.SysQuestion(LocalizationWrapper.GetLocalizationText("PRM_DELETEINFO")) == DialogResult.Yes)
            {
                ImageDriver.GetInstance().Delete(bPlaying);
            }
        }

        private void butFullScreen_Click(object sender, EventArgs e)
        {
            // The icon carries the state: FullScreen means windowed. In the MiniScreen state the
            // click raises Close instead of clearing IsFullScreen.
            if (butFullScreen.ButtonStyle == SildeShowButtonStyle.FullScreen)
            {
                butFullScreen.ButtonStyle = SildeShowButtonStyle.MiniScreen;
                ImageDriver.GetInstance().IsFullScreen = true;
            }
            else
            {
                OnClose(butFullScreen, e);
            }
        }

        private void _butTime_Click(object sender, EventArgs e)
        {
            ShowTimePopup(!_popupTime.Visible);
        }

        private void TimeSetting_Click(object sender, EventArgs e)
        {
            ImageDriver.GetInstance().TimeSetting((int)((Label)sender).Tag);
            ShowTimePopup(false);
        }

        private void ShowTimePopup(bool bShow)
        {
            if (bShow)
            {
                // Interval is in milliseconds and divides to whole seconds, e.g. 5000 gives 5 and
                // highlights "5s"; a value not in the list highlights nothing.
                int nCurrent = ImageDriver.GetInstance().Interval / 1000;
                // The cast below relies on every popup child being one of the labels added in the
                // constructor.
                foreach (Control label in _popupTime.Controls)
                {
                    label.ForeColor = (int)label.Tag == nCurrent ? Color.FromArgb(0, 147, 216) : Color.White;
                }
                // Puts the triangle's tip under the time button's centre, clamped at the left
                // edge, with the popup's bottom on the strip's top.
                _popupTime.Location = new Point(Math.Max(0, _butTime.Left + _butTime.Width / 2 - _popupTime.TriangleX - _popupTime.TriangleWidth / 2),
                                                Height - StripHeight - _popupTime.Height);
                // Brought to front so the strip's buttons do not cover it.
                _popupTime.BringToFront();
            }
            _popupTime.Visible = bShow;
            if (EventClick != null)
            {
                // The sender is a boxed bool: true once the popup is closed, meaning the bar may
                // hide again.
                EventClick(!bShow, EventArgs.Empty);
            }
        }

        private void ImageDriver_OnPlayButtonStatusChange(object sender, EventArgs e)
        {
            // The driver may raise this off the UI thread; BeginInvoke reposts it without blocking
            // the caller.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(ImageDriver_OnPlayButtonStatusChange), sender, e);
                return;
            }
            // The sender is a boxed PlayButtonStatus; the icon shows the next action, so a playing
            // show shows Pause.
            _butPlay.ButtonStyle = (PlayButtonStatus)sender == PlayButtonStatus.Play ? SildeShowButtonStyle.Pause : SildeShowButtonStyle.Play;
        }

        /// <summary>
        /// The buttons sit in slots along a strip at the bottom, the close button at the top right.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Array order is the left-to-right order on screen.
            Control[] strip = new Control[] { _butLeft, _butPlay, _butRight, _line1, _butRotation, _butDelete, _line2, _butTime, butFullScreen };
            // Centres the 360-pixel row, e.g. Width 800 gives (800 - 360) / 2 = 220.
            int nLeft = (Width - strip.Length * ButtonSlot) / 2;
            int nTop = Height - StripHeight;
            foreach (Control control in strip)
            {
                // Centres each control in its slot, e.g. a 32-pixel button gets (40 - 32) / 2 = 4
                // pixels of margin.
                control.Location = new Point(nLeft + (ButtonSlot - control.Width) / 2, nTop + (StripHeight - control.Height) / 2);
                nLeft += ButtonSlot;
            }
            _butClose.Location = new Point(Width - _butClose.Width - 10, 10);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Nine slots plus 10 pixels on each side: 380 pixels wide; the height of StripHeight -
            // 4 leaves a 4-pixel gap at the bottom.
            int nWidth = 9 * ButtonSlot + 20;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = GDIHelper.CreateGraphicsPath((Width - nWidth) / 2, Height - StripHeight, nWidth, StripHeight - 4, 8))
            {
                e.Graphics.FillPath(_semiBrush, path);
            }
        }
    }
}
