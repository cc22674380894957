using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// A user control over a background of the colour Colorcomponent_R/G/B (black by default)
    /// whose alpha is ColorComponent_A (0 leaves the parent showing through).
    /// </summary>
    public class UdUserControlBase : UserControl
    {
        private int _nColorComponentA = 0;
        private byte _nColorComponentR = 0;
        private byte _nColorComponentG = 0;
        private byte _nColorComponentB = 0;

        public UdUserControlBase()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public int ColorComponent_A
        {
            get { return _nColorComponentA; }
            set { _nColorComponentA = value; Invalidate(); }
        }

        public byte Colorcomponent_R
        {
            get { return _nColorComponentR; }
            set { _nColorComponentR = value; Invalidate(); }
        }

        public byte Colorcomponent_G
        {
            get { return _nColorComponentG; }
            set { _nColorComponentG = value; Invalidate(); }
        }

        public byte Colorcomponent_B
        {
            get { return _nColorComponentB; }
            set { _nColorComponentB = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (_nColorComponentA > 0)
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(_nColorComponentA, _nColorComponentR, _nColorComponentG, _nColorComponentB)))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
        }

        public void DrawTwoToneRoundRectForLogininBar(Graphics g, Pen pen, int x, int y, int width, int height, int radius)
        {
            DrawTwoToneRoundRect(g, pen, x, y, width, height, radius);
        }

        public void DrawTwoToneRoundRectForMainTitleBar(Graphics g, Pen pen, float x, float y, int width, int height, int radius)
        {
            DrawTwoToneRoundRect(g, pen, x, y, width, height, radius);
        }

        /// <summary>
        /// A round rectangle in two tones: the top half in the control's colour at six tenths of
        /// ColorComponent_A, the bottom half fading from dark to clear, edged with the pen.
        /// </summary>
        private void DrawTwoToneRoundRect(Graphics g, Pen pen, float x, float y, float width, float height, float radius)
        {
            if (width <= 0 || height <= 0)
            {
                return;
            }
            SmoothingMode oldMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float d = radius * 2;
            float mid = y + (int)(height / 2);
            using (GraphicsPath topHalf = new GraphicsPath())
            using (GraphicsPath bottomHalf = new GraphicsPath())
            using (GraphicsPath outline = new GraphicsPath())
            using (Brush topBrush = new SolidBrush(Color.FromArgb((int)(_nColorComponentA * 0.6), _nColorComponentR, _nColorComponentG, _nColorComponentB)))
            using (Brush bottomBrush = new LinearGradientBrush(new RectangleF(x, mid - 1, width, height - mid + y + 1),
                                                               Color.FromArgb(96, 0, 0, 0), Color.FromArgb(0, 0, 0, 0), 90f))
            {
                topHalf.AddArc(x, y, d, d, 180, 90);
                topHalf.AddArc(x + width - d - 1, y, d, d, 270, 90);
                topHalf.AddLine(x + width - 1, mid, x, mid);
                topHalf.CloseFigure();
                bottomHalf.AddLine(x, mid, x + width - 1, mid);
                bottomHalf.AddArc(x + width - d - 1, y + height - d - 1, d, d, 0, 90);
                bottomHalf.AddArc(x, y + height - d - 1, d, d, 90, 90);
                bottomHalf.CloseFigure();
                outline.AddArc(x, y, d, d, 180, 90);
                outline.AddArc(x + width - d - 1, y, d, d, 270, 90);
                outline.AddArc(x + width - d - 1, y + height - d - 1, d, d, 0, 90);
                outline.AddArc(x, y + height - d - 1, d, d, 90, 90);
                outline.CloseFigure();
                g.FillPath(topBrush, topHalf);
                g.FillPath(bottomBrush, bottomHalf);
                g.DrawPath(pen, outline);
            }
            g.SmoothingMode = oldMode;
        }
    }
}
