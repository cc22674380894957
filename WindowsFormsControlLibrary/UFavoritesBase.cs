/*
 * Draws a translucent tab with a star, a title and an arrow above a black panel, and toggles
 * between collapsed and expanded by clicks on the title area. Expanding moves the control up by
 * JumpDistance and grows its height by the same amount, so the bottom edge stays put; collapsing
 * reverses both. OnPaint computes titleRent, which OnMouseDown then hit-tests, so clicks do
 * nothing until the first paint. Each expand or collapse sends a notch style message through the
 * app messenger with a black or transparent brush. Losing focus collapses the tab, and a drag
 * entering the tooltip label expands it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using urDrive.WindowsFormsControlLibrary.Properties;

using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    public partial class UFavoritesBase : UserControl
    {
        /// <summary>
        /// Base tab size before the per-language extra width is added in OnPaint.
        /// </summary>
        private const int titleWidth = 110;
        private const int titleHeight = 28;

        /// <summary>
        /// Up means collapsed and Down means expanded; it picks the arrow image and which way a
        /// click toggles.
        /// </summary>
        protected ArrowState arrowState;

        /// <summary>
        /// Pixels the control moves up and grows when expanded, and moves back and shrinks when
        /// collapsed.
        /// </summary>
        protected int JumpDistance = 200;
        private string title = "Favorites";

        public UFavoritesBase()
        {
            InitializeComponent();

            this.BackColor = Color.Transparent;

            this.DoubleBuffered = true;

            // Starts collapsed at 30 pixels, the tab height plus 2.
            this.Height = titleHeight + 2;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            int vertMargin = 4;
            int horiMargin = 5;

            // With the constants, the inner title box is 110 - 10 = 100 wide and 28 - 8 = 20 high,
            // before extraTabWidth.
            int titleRentWidth = titleWidth - horiMargin * 2;
            int titleRentHeight = titleHeight - vertMargin * 2;

            int arrowWidth = 10;
            int arrowHeight = 5;

            const int _Tab_Height = 36;

            const int _Xpos = 9;

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            Rectangle mainRent = this.ClientRectangle;
            int extraTabWidth = 0;

            // Widens both the tab shape and the title box for these language codes, for example
            // "tr" gives a 150 wide tab and a 140 wide title box.
            if (AppCommon.DataPool.AppConfigData.LanguageCode == "de" || AppCommon.DataPool.AppConfigData.LanguageCode == "ru" || AppCommon.DataPool.AppConfigData.LanguageCode == "ja" || AppCommon.DataPool.AppConfigData.LanguageCode == "th")
            {
                extraTabWidth = 20;
            }
            else if (AppCommon.DataPool.AppConfigData.LanguageCode == "tr")
            {
                extraTabWidth = 40;
            }
            else
            {
                extraTabWidth = 0;
            }

            #region UI View Section

            using (GraphicsPath titlePath = GDIHelper.CreateFavoritesGraphicsPath(mainRent, titleWidth + extraTabWidth, titleHeight, 10))
            {
                // Clips the control to the tab path, so hit-testing and drawing outside that shape
                // are cut off; it is rebuilt on every paint.
                this.Region = new Region(titlePath);

                e.Graphics.FillPath(new SolidBrush(Color.FromArgb(120, 255, 255, 255)), titlePath);
            }

            // Black panel starting 9 pixels in from each side and 36 pixels down, filling the
            // remaining height.
            Rectangle linksRect = new Rectangle(_Xpos, _Tab_Height, mainRent.Width - _Xpos * 2, mainRent.Height - _Tab_Height);

            e.Graphics.FillRectangle(new SolidBrush(Color.Black), linksRect);

            // Stored for OnMouseDown hit-testing; with mainRent at the origin it is (5, 5, 100,
            // 20) for languages with no extra width.
            titleRent = new Rectangle(mainRent.X + horiMargin, mainRent.Y + vertMargin + 1, titleRentWidth + extraTabWidth, titleRentHeight);
            e.Graphics.FillPath(new SolidBrush(Color.FromArgb(150, 0, 0, 0)), GDIHelper.CreateGraphicsPath(titleRent, 5));

            e.Graphics.DrawImage(Resources.Favorite_tab_star, titleRent.X + 4, titleRent.Y + 2, 17, 15);

            // Text starts 24 pixels in, past the star, and is centered vertically on its measured
            // height.
            e.Graphics.DrawString(title, Font, new SolidBrush(Color.White),
                 titleRent.X + 24, titleRent.Y + (titleRent.Height - e.Graphics.MeasureString(title, Font).Height) / 2);

            // Arrow sits 15 pixels from the title box's right edge; with a 20 high box at Y 5, Y
            // is 5 + 15 / 2 + 2 = 14 using integer division.
            if (arrowState == ArrowState.Down)
                e.Graphics.DrawImage(Resources.Favorite_tab_arrow_down, titleRent.X + titleRent.Width - arrowWidth - 5, titleRent.Y + (titleRent.Height - arrowHeight) / 2 + 2, arrowWidth, arrowHeight);
            else
                e.Graphics.DrawImage(Resources.Favorite_tab_arrow_up, titleRent.X + titleRent.Width - arrowWidth - 5, titleRent.Y + (titleRent.Height - arrowHeight) / 2 + 2, arrowWidth, arrowHeight);

            #endregion
        }

        #region Old Code


        private Rectangle titleRent;
        /// <summary>
        /// Set when a focus loss collapses the tab, so the next click on an Up tab is swallowed
        /// instead of reopening it at once.
        /// </summary>
        private bool isExecLostFocus;
        private bool isMouseContainedInTitleRent;
        /// <summary>
        /// True while expanded by a click or drag; OnLostFocus collapses the tab only while this is
        /// set.
        /// </summary>
        private bool isUp;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (titleRent.Contains(e.Location))
            {
                if (arrowState == ArrowState.Up)
                {
                    // Consumes the flag, so only the first click after a focus-loss collapse is
                    // ignored.
                    if (isExecLostFocus)
                    {
                        isExecLostFocus = false;
                        return;
                    }

                    // Subclass hook runs before the move and resize.
                    JumpClick();

                    arrowState = ArrowState.Down;

                    this.Location = new Point(this.Location.X, this.Location.Y - JumpDistance);
                    this.Height = this.Height + JumpDistance;

                    this.Invalidate(true);

                    AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_NOTIFYNOTCH_CHANGESTYLE", new Object[] { new SolidBrush(Color.Black), true });
                    isUp = true;
                }
                else
                {
                    arrowState = ArrowState.Up;
                    isUp = false;

                    this.Location = new Point(this.Location.X, this.Location.Y + JumpDistance);
                    this.Height = this.Height - JumpDistance;

                    this.Invalidate(true);

                    AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_NOTIFYNOTCH_CHANGESTYLE", new Object[] { new SolidBrush(Color.Transparent), true });
                }
            }
        }
        /// <summary>
        /// Drag-driven expand: it only expands, and only while the drag flag says the pointer is
        /// over the label.
        /// </summary>
        private void MouseDownAct()
        {
            if (arrowState == ArrowState.Up)
            {
                if (isExecLostFocus)
                {
                    isExecLostFocus = false;
                    return;
                }

                if (isMouseContainedInTitleRent)
                {
                    JumpClick();

                    arrowState = ArrowState.Down;

                    this.Location = new Point(this.Location.X, this.Location.Y - JumpDistance);
                    this.Height = this.Height + JumpDistance;

                    this.Invalidate(true);

                    AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_NOTIFYNOTCH_CHANGESTYLE", new Object[] { new SolidBrush(Color.Black), true });

                    isUp = true;
                }
            }
        }

        /// <summary>
        /// Empty here; subclasses override it to act when the tab starts expanding.
        /// </summary>
        protected virtual void JumpClick()
        {

        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            if (isUp)
            {
                // Marks the collapse so a click arriving right after it does not reopen the tab.
                isExecLostFocus = true;
                isUp = false;
                this.Location = new Point(this.Location.X, this.Location.Y + JumpDistance);
                this.Height = this.Height - JumpDistance;

                this.Invalidate(true);

                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_NOTIFYNOTCH_CHANGESTYLE", new Object[] { new SolidBrush(Color.Transparent), true });

                arrowState = ArrowState.Up;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Repaints so the Region and the black panel follow the new height.
            this.Invalidate();
        }

        #endregion

        #region Properties

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        #endregion

        /// <summary>
        /// Forwards label clicks to the control's own handler, so the tooltip label does not block
        /// the title toggle.
        /// </summary>
        private void lblTooltipActivator_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        public void UpdateTabTooltip(string sNewTooltip)
        {
            toolTip.SetToolTip(lblTooltipActivator, sNewTooltip);
        }

        /// <summary>
        /// Dragging onto the label expands the tab without a click.
        /// </summary>
        private void lblTooltipActivator_DragEnter(object sender, DragEventArgs e)
        {
            isMouseContainedInTitleRent = true;

            MouseDownAct();
        }

        private void lblTooltipActivator_DragLeave(object sender, EventArgs e)
        {
            isMouseContainedInTitleRent = false;
        }
    }
}
