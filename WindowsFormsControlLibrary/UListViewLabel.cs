/*
 * A Label that paints its own translucent black background and draws its text in white, on one
 * line with ellipsis trimming, inside fixed margins. OnPaintBackground picks the shape: when
 * HalfTopArcPaint is set, a fill with both top corners rounded through GDIHelper (or a plain
 * rectangle when extra borders are turned off); otherwise a shape with only the top-right corner
 * rounded. OnPaint then draws the text, its width set by the control width or by a right boundary
 * given through SetTextRightBoundary. Extended properties come through Init; until then
 * ShowAdditionalBordersAndOutlines reads as true and setting it does nothing.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UListViewLabel : Label
    {
        protected static int DEFAULT_TEXT_LEFT_MARGIN = 15;
        protected static int DEFAULT_TEXT_RIGHT_MARGIN = 3;
        protected static int DEFAULT_TEXT_TOP_MARGIN = 7;
        /// <summary>
        /// Evaluated once during type initialization, after the two fields above (15 + 3 = 18), so
        /// later changes to the left or right margin do not update it.
        /// </summary>
        protected static int DEFAULT_TEXT_HORIZONTAL_MARGIN = UListViewLabel.DEFAULT_TEXT_LEFT_MARGIN + UListViewLabel.DEFAULT_TEXT_RIGHT_MARGIN;
        
        /// <summary>
        /// Alpha 76 of 255, about 30 percent opaque black, shared by every instance and used by
        /// DrawBackground_Version2.
        /// </summary>
        protected static Brush _semiBrushBackground = new SolidBrush(Color.FromArgb(76, 0, 0, 0));
        /// <summary>
        /// A clone, so the flags set in the constructor change this shared copy and not the
        /// library's GenericTypographic instance.
        /// </summary>
        protected static StringFormat _sfText = (StringFormat)StringFormat.GenericTypographic.Clone();
        
        /// <summary>
        /// Alpha 128, about half-opaque black, used only by the rounded-top background drawn when
        /// HalfTopArcPaint is true.
        /// </summary>
        private Brush webBackgroudBrush = new SolidBrush(Color.FromArgb(128, 0, 0, 0));
        
        /////////////////////////////////////////////////////////////////////
        #region Designer generated code

        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);            
        }       

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        /////////////////////////////////////////////////////////////////////

        protected UListViewExtendedProperties _uListViewExtendedProperties;

        public bool ShowAdditionalBordersAndOutlines
        {
            get
            {
                // With no extended properties attached, borders and outlines count as shown.
                return _uListViewExtendedProperties == null || _uListViewExtendedProperties.ShowAdditionalBordersAndOutlines;
            }
            set
            {
                // Without extended properties the assigned value is dropped, so the getter still
                // returns true.
                if (_uListViewExtendedProperties != null)
                    _uListViewExtendedProperties.ShowAdditionalBordersAndOutlines = value;
            }
        }

        /// <summary>
        /// -1 means no boundary: the text width is then derived from the control's own Width.
        /// </summary>
        protected int _nTextRightBoundary = -1;
        /// <summary>
        /// Backs HalfTopArcPaint and selects which background OnPaintBackground draws.
        /// </summary>
        private bool needHalfTopArc;

        public UListViewLabel()
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                this.InitializeComponent();

                // These flags are OR-ed into the static format that all instances share; repeating
                // the OR on each construction leaves the same flags.
                _sfText.FormatFlags |= StringFormatFlags.NoWrap;
                _sfText.FormatFlags |= StringFormatFlags.LineLimit;
                _sfText.Trimming = StringTrimming.EllipsisCharacter;

                _uListViewExtendedProperties = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores the reference as given; ShowAdditionalBordersAndOutlines reads and writes through
        /// it from then on.
        /// </summary>
        public void Init(UListViewExtendedProperties extendedProperties)
        {
            _uListViewExtendedProperties = extendedProperties;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                // Example: Width 200 with no boundary gives x 15 and width 200 - 18 - 1 = 181, so
                // text ends at 196; a boundary of 150 gives width 131, ending at 146, i.e. 4
                // pixels left of the boundary.
                Rectangle rcText = new Rectangle(UListViewLabel.DEFAULT_TEXT_LEFT_MARGIN, UListViewLabel.DEFAULT_TEXT_TOP_MARGIN, 
                    (_nTextRightBoundary == -1 ? 
                        Width - UListViewLabel.DEFAULT_TEXT_HORIZONTAL_MARGIN - 1 : 
                        _nTextRightBoundary - UListViewLabel.DEFAULT_TEXT_HORIZONTAL_MARGIN - 1), 
                    Height - UListViewLabel.DEFAULT_TEXT_TOP_MARGIN - 1);
                // Any exception while drawing is swallowed, so a failed paint leaves the text
                // missing without an error.
                pe.Graphics.DrawString(Text, Font, Brushes.White, rcText, _sfText);
            }
            catch
            {
            }
        }

        public bool HalfTopArcPaint
        {
            get { return needHalfTopArc; }
            set { needHalfTopArc = value; }
        }

        public int GetTextRightBoundary()
        {
            return _nTextRightBoundary;
        }

        public void SetTextRightBoundary(int nTextRightBoundary)
        {
            _nTextRightBoundary = nTextRightBoundary;
        }

        private void DrawBackgroundForWeb(Graphics g, float x, float y, float width, float height, float radius)
        {
            // The caller's smoothing mode is saved so the finally block can restore it even if
            // filling throws.
            SmoothingMode oldMode = g.SmoothingMode;
            GraphicsPath path = null;
            try
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                if (ShowAdditionalBordersAndOutlines)
                {
                    // Float coordinates are truncated to integers to build the rectangle for the
                    // rounded-top path.
                    path = urDrive.Utility.GDIHelper.CreateTopTwoArcGraphicsPath(new Rectangle((int)x, (int)y, (int)width, (int)height), radius);
                    g.FillPath(webBackgroudBrush, path);
                }
                else
                {
                    g.FillRectangle(webBackgroudBrush, new Rectangle((int)x, (int)y, (int)width, (int)height));
                }
            }
            catch { }
            finally
            {
                g.SmoothingMode = oldMode;
                if (path != null)
                {
                    path.Dispose();
                }
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The base background is painted first so the translucent fills below blend over it.
            base.OnPaintBackground(e);

            // Arc boxes are 2 x radius wide, so corners are 14 pixels across.
            const int roundRectRadius = 7;

            if (needHalfTopArc)
            {
                DrawBackgroundForWeb(e.Graphics, 0, 0, Width, Height, roundRectRadius);                
                return;
            }
            DrawBackground_Version2(e.Graphics, 0, 0, Width, Height, roundRectRadius);
        }

        protected void DrawBackground_Version2(Graphics g, float x, float y, float width, float height, float radius)
        {
            SmoothingMode oldMode = g.SmoothingMode;
            GraphicsPath path = new GraphicsPath();
            try
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;                

                // With width 200 and radius 7 the top edge runs to x 186, where the 14 x 14 arc
                // box begins; the arc sweeps from the top (270 degrees) to the right side.
                path.AddLine(x, y, x + width - radius * 2, y); // top
                path.AddArc(x + width - radius * 2, y, radius * 2, radius * 2, 270, 90);
                path.AddLine(x + width, y + radius * 2, x + width, y + height); // right       

                path.AddLine(x + width, y + height, x, y + height); // bottom
                path.AddLine(x, y + height, x, y); // left

                path.CloseFigure();

                g.FillPath(UListViewLabel._semiBrushBackground, path);
            }
            catch { }
            finally
            {
                g.SmoothingMode = oldMode;
                // The path is created before the try, so it is disposed on every path out.
                path.Dispose();
            }
        }

        /// <summary>
        /// Fills the top half, with both top corners rounded, in black at 60 percent of
        /// ColorComponent_A (200 gives alpha 120), and the bottom half with a gradient fading down
        /// from alpha 96 to transparent.
        /// </summary>
        protected void DrawBackground_Version1_Momentum_TwoToneRoundRect(Graphics g, float x, float y, float width, float height, float radius, int ColorComponent_A)
        {
            SmoothingMode oldMode = g.SmoothingMode;
            GraphicsPath outline = new GraphicsPath();
            GraphicsPath outline2 = new GraphicsPath();
            try
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;

                outline.AddLine(x + radius, y, x + width - radius * 2, y); // top
                outline.AddArc(x + width - radius * 2, y, radius * 2, radius * 2, 270, 90);
                outline.AddLine(x + width, y + radius, x + width, y + height / 2); // right
                outline.AddLine(x + width - radius * 2, y + height / 2, x, y + height / 2); // bottom                
                outline.AddLine(x, y + height / 2, x, y + radius);
                outline.AddArc(x, y, radius * 2, radius * 2, 180, 90);
                outline.CloseFigure();

                // The half height is truncated: height 31 gives mid at y + 15, while the top
                // shape's lower edge uses the unrounded 15.5.
                float mid = y + (int)(height / 2);
                outline2.AddLine(x, mid, x + width, mid); // top
                outline2.AddLine(x + width, mid, x + width, y + height); // right
                outline2.AddLine(x + width, y + height, x, y + height); // bottom
                outline2.AddLine(x, y + height / 2, x, mid); // left
                outline2.CloseFigure();

                int nAlpha = (int)((double)ColorComponent_A * 0.6);
                Brush topBrush = new SolidBrush(Color.FromArgb(nAlpha, 0, 0, 0));
                g.FillPath(topBrush, outline);

                // The gradient rectangle uses the control's Width and Height and starts one pixel
                // above mid, not the x, y, width and height parameters.
                using (Brush bottomHalfBrush = new LinearGradientBrush(new Rectangle(0, (int)mid - 1, this.Width, this.Height),
                    Color.FromArgb(96, 0, 0, 0),
                    Color.FromArgb(0, 0, 0, 0),
                    90f))
                    g.FillPath(bottomHalfBrush, outline2);
            }
            catch { }
            finally
            {
                g.SmoothingMode = oldMode;
                outline.Dispose();
                outline2.Dispose();
            }
        }
    }
}
