/*
 * A transparent, double-buffered panel that paints a rounded, translucent dark backdrop with a
 * header divider and header text instead of a solid background. The constructor turns the padding
 * and header height fields into cached header and text positions. OnPaintBackground passes those
 * positions to DrawHeaderBackground and DrawHeaderText, both virtual so subclasses can redraw
 * either part. Drawing errors are swallowed, and the earlier smoothing mode is restored in a
 * finally block.
 */
namespace urDrive.WindowsFormsControlLibrary
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using urDrive.Utility;

    /// <summary>
    /// 设置面板背景Panel
    /// </summary>
    public class UdSettingBackGroudPanel : Panel
    {
        /// <summary>
        /// These are static, so every instance and subclass shares the same colors, pens and
        /// brushes; disposing one of the shared pens or brushes would affect every panel.
        /// </summary>
        protected static Color _clrDarkerBlack = Color.FromArgb(112, 0x0, 0x0, 0x0);
        protected static Color _clrMediumBlack = Color.FromArgb(80, 0x0, 0x0, 0x0);
        
        protected static Color _clrTransparent = Color.FromArgb(0, 0x0, 0x0, 0x0);
        protected static Pen _semiPenHeaderBorderArc = new Pen(_clrMediumBlack);

        protected static Brush _semiBrushHeaderTopHalf = new SolidBrush(Color.FromArgb(200, 0x0, 0x0, 0x0));

        protected static Brush _verticalBorderGradientBrush = null;
        protected static Pen _verticalBorderGradientPen = null;

        protected static int DEFAULT_CORNER_RAIDUS = 8;
        protected static int DEFAULT_HEADER_HEIGHT = 30;

        /// <summary>
        /// The padding fields are read only by the constructor, where they are still 0, so the
        /// cached header origin is 0,0 unless other code overwrites the cached _nHeader fields.
        /// </summary>
        public int LEFT_PADDING;
        public int TOP_PADDING;
        public int RIGHT_PADDING;
        public int BOTTOM_PADDING;

        protected int _nHeaderLeft;
        protected int _nHeaderTop;
        protected int _nHeaderHalfHeight;
        protected int _nHeaderMidY;
        protected int _nHeaderTextLeft;
        protected int _nHeaderTextTop;

        protected Brush _semiGradientBrushHeaderBottomHalf;

        protected int _nVerticalBorderTopY;
        protected int _nVerticalBorderBottomY;

        private IContainer components = null;

        /// <summary>
        /// 获取或设置HeaderText
        /// </summary>
        public string HeaderText
        {
            get
            {
                return this._sHeaderText;
            }
            set
            {
                this._sHeaderText = value;
            }
        }

        /// <summary>
        /// The initial header text comes from the localization lookup when the panel is created.
        /// Setting HeaderText does not invalidate, so a new value shows on the next repaint.
        /// </summary>
        protected string _sHeaderText = LocalizationWrapper.GetLocalizationText("COMMON_STR_HEADER");
        /// <summary>
        /// 标题头文字字体
        /// </summary>
        public Font _fontTitle = new Font("Arial", 10F, FontStyle.Bold);

        /// <summary>
        /// These are copied once from the static defaults. CORNER_DIAMETER does not follow later
        /// changes to CORNER_RADIUS, and the constructor's cached header values do not follow later
        /// changes to HEADER_HEIGHT.
        /// </summary>
        public int CORNER_RADIUS = DEFAULT_CORNER_RAIDUS;
        public int CORNER_DIAMETER = (DEFAULT_CORNER_RAIDUS * 2);
        public int HEADER_HEIGHT = DEFAULT_HEADER_HEIGHT;

        public UdSettingBackGroudPanel()
        {
            this.InitializeComponent();

            this.BackColor = Color.Transparent;
            this.DoubleBuffered = true;

            this._nHeaderLeft = LEFT_PADDING;
            this._nHeaderTop = TOP_PADDING;
            // With the default header height of 30 and zero padding, this gives a half height of
            // 15, a mid line at 15, a text top of 10 and a vertical border top of 8.
            this._nHeaderHalfHeight = (HEADER_HEIGHT / 2);
            this._nHeaderMidY = this._nHeaderTop + this._nHeaderHalfHeight;

            this._nHeaderTextLeft = 16;
            this._nHeaderTextTop = this._nHeaderHalfHeight - 5;

            this._nVerticalBorderTopY = this._nHeaderTop + CORNER_RADIUS;
            // The bottom border position is a fixed 100, not tied to Height.
            this._nVerticalBorderBottomY = 100;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            SmoothingMode oldSmoothingMode = e.Graphics.SmoothingMode;
            try
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                // The backdrop spans the full control size, starting at the cached header origin.
                DrawHeaderBackground(e.Graphics,
                    this._nHeaderLeft,
                    this._nHeaderTop,
                    this.Width,
                    this.Height,
                    this.CORNER_RADIUS,
                    64);

                DrawHeaderText(e.Graphics);
            }
            catch
            {
            }
            finally
            {
                e.Graphics.SmoothingMode = oldSmoothingMode;
            }
        }

        protected virtual void DrawHeaderBackground(Graphics g, int x, int y, float width, float height, float radius, int ColorComponent_A)
        {
            GraphicsPath gp = new GraphicsPath();

            // For x 0, y 0, width 200, height 100 and radius 8, the bounds are iLeft 1,
            // iHorizontalTop 9, iHorizontalBottom 183 and iRight 199, and iTop 1, iVerticalTop 9,
            // iVerticalBottom 83 and iBottom 99. Each corner arc sits in a 16 px square placed at
            // these points.
            int iLeft = x + 1;
            int iHorizontalTop = x + (int)(radius) + 1;
            int iHorizontalBottom = x + (int)(width) - (int)(radius * 2) - 1;
            int iRight = x + (int)(width) - 1;

            int iTop = y + 1;
            int iVerticalTop = y + (int)(radius) + 1;
            int iVerticalBottom = y + (int)(height) - (int)(radius * 2) - 1;
            int iBottom = y + (int)(height) - 1;

            try
            {
                // The outline runs clockwise: top edge, top-right arc, right edge, bottom-right
                // arc, bottom edge leftward, bottom-left arc, left edge upward and top-left arc.
                // CloseFigure then joins the end back to the start.
                gp.AddLine(iHorizontalTop, iTop, iHorizontalBottom, iTop);
                gp.AddArc(iHorizontalBottom, iTop, radius * 2, radius * 2, 270, 90);
                gp.AddLine(iRight, iVerticalTop, iRight, iVerticalBottom);
                gp.AddArc(iHorizontalBottom, iVerticalBottom, radius * 2, radius * 2, 0, 90);
                gp.AddLine(iHorizontalBottom, iBottom, iHorizontalTop, iBottom);
                gp.AddArc(iLeft, iVerticalBottom, radius * 2, radius * 2, 90, 90);
                gp.AddLine(iLeft, iVerticalBottom, iLeft, iVerticalTop);
                gp.AddArc(iLeft, iTop, radius * 2, radius * 2, 180, 90);

                gp.CloseFigure();

                // The fill brush is disposed and rebuilt on each paint so it spans the current
                // Width and Height. Both gradient ends are the same black with alpha 100, so the
                // fill is an even translucent black.
                if (this._semiGradientBrushHeaderBottomHalf != null) this._semiGradientBrushHeaderBottomHalf.Dispose();
                this._semiGradientBrushHeaderBottomHalf = new LinearGradientBrush(
                    new Rectangle(0, 0, this.Width, this.Height),
                    Color.FromArgb(100, 0x0, 0x0, 0x0),
                    Color.FromArgb(100, 0x0, 0x0, 0x0),
                    90);

                // 背景画刷
                g.FillPath(this._semiGradientBrushHeaderBottomHalf, gp);

                Pen semiPenTopHalfBottomBorder = new Pen(Color.FromArgb(128, 77, 120, 113));
                // The header divider sits one pixel below iTop plus HEADER_HEIGHT, at y 32 with
                // the defaults, across the full inner width.
                g.DrawLine(semiPenTopHalfBottomBorder,
                    iLeft,
                    iTop + this.HEADER_HEIGHT + 1,
                    iRight,
                    iTop + this.HEADER_HEIGHT + 1);
                semiPenTopHalfBottomBorder.Dispose();

                Pen roundPen = new Pen(Color.FromArgb(100, 0x0, 20, 38), 1F);

                // Top border
                g.DrawLine(roundPen, iHorizontalTop, iTop, iHorizontalBottom + radius, iTop);

                // Bottom border
                g.DrawLine(roundPen, iHorizontalTop, iBottom, iHorizontalBottom + radius, iBottom);

                // Left border
                g.DrawArc(roundPen, iLeft, iTop, radius * 2, radius * 2, 180, 90);

                // Right border
                g.DrawArc(roundPen, iHorizontalBottom, iTop, radius * 2, radius * 2, 270, 90);

                // Left border
                g.DrawArc(roundPen, iLeft, iVerticalBottom, radius * 2, radius * 2, 90, 90);

                // Right border
                g.DrawArc(roundPen, iHorizontalBottom, iVerticalBottom, radius * 2, radius * 2, 0, 90);

                // Left border
                g.DrawLine(roundPen, iLeft, iVerticalTop, iLeft, iVerticalBottom + radius);

                // Right border
                g.DrawLine(roundPen, iRight, iVerticalTop, iRight, iVerticalBottom + radius);
                roundPen.Dispose();
            }
            catch
            {
            }
            finally
            {
                gp.Dispose();
            }
        }

        /// <summary>
        /// 绘制控件Header的显示文字
        /// </summary>
        protected virtual void DrawHeaderText(Graphics g)
        {
            try
            {
                // The text is drawn at the cached offsets, 16 and 10 with the defaults, and does
                // not move when padding changes after construction.
                g.DrawString(this._sHeaderText, this._fontTitle, Brushes.WhiteSmoke, this._nHeaderTextLeft, this._nHeaderTextTop);
            }
            catch { }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }

        #region 自动生成代码

        /// <summary>
        /// The component container is released only on explicit disposal, while base disposal runs
        /// in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }

        #endregion
    }
}
