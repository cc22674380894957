using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// A panel with a titled header strip across its top: a translucent background with rounded
    /// top corners, a faint outline and the header text. Subclasses change the look by overriding
    /// the two drawing steps.
    /// </summary>
    public class UHeaderPanel : Panel
    {
        protected static Pen _semiPenHeaderBorderArc = new Pen(Color.FromArgb(80, 0, 0, 0));

        public int CORNER_RADIUS = 8;
        public int CORNER_DIAMETER = 16;
        public int HEADER_HEIGHT = 30;

        protected int _nHeaderLeft;
        protected int _nHeaderTop;
        protected int _nHeaderTextLeft = 16;
        protected int _nHeaderTextTop = 8;

        public Font _fontTitle = new Font("Arial", 10F, FontStyle.Bold);

        protected string _sHeaderText = string.Empty;
        public string HeaderText
        {
            get { return _sHeaderText; }
            set { _sHeaderText = value; Invalidate(); }
        }

        public UHeaderPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
        }

        /// <summary>
        /// The panel's plain background, for subclasses that paint their own header over it.
        /// </summary>
        protected void paintBaseBackgroud(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            paintBaseBackgroud(e);
            SmoothingMode oldMode = e.Graphics.SmoothingMode;
            try
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                DrawHeaderBackground(e.Graphics, _nHeaderLeft, _nHeaderTop, Width - _nHeaderLeft - 1, HEADER_HEIGHT, CORNER_RADIUS, 64);
                DrawHeaderPanelOutline(e.Graphics, _nHeaderLeft, _nHeaderTop, Width - _nHeaderLeft - 1);
                DrawHeaderText(e.Graphics);
            }
            finally
            {
                e.Graphics.SmoothingMode = oldMode;
            }
        }

        /// <summary>
        /// Fills the header strip, its top corners rounded by radius, in black of alpha
        /// ColorComponent_A.
        /// </summary>
        protected virtual void DrawHeaderBackground(Graphics g, int x, int y, float width, float height, float radius, int ColorComponent_A)
        {
            float d = radius * 2;
            using (GraphicsPath path = new GraphicsPath())
            using (Brush brush = new SolidBrush(Color.FromArgb(ColorComponent_A, 0, 0, 0)))
            {
                path.AddArc(x, y, d, d, 180, 90);
                path.AddArc(x + width - d, y, d, d, 270, 90);
                path.AddLine(x + width, y + height, x, y + height);
                path.CloseFigure();
                g.FillPath(brush, path);
            }
        }

        /// <summary>
        /// Draws the header's top edge and its two rounded corners.
        /// </summary>
        protected virtual void DrawHeaderPanelOutline(Graphics g, int x, int y, int width)
        {
            g.DrawArc(_semiPenHeaderBorderArc, x, y, CORNER_DIAMETER, CORNER_DIAMETER, 180, 90);
            g.DrawLine(_semiPenHeaderBorderArc, x + CORNER_RADIUS, y, x + width - CORNER_RADIUS, y);
            g.DrawArc(_semiPenHeaderBorderArc, x + width - CORNER_DIAMETER, y, CORNER_DIAMETER, CORNER_DIAMETER, 270, 90);
        }

        protected void DrawHeaderText(Graphics g)
        {
            g.DrawString(_sHeaderText, _fontTitle, Brushes.WhiteSmoke, _nHeaderTextLeft, _nHeaderTextTop);
        }
    }
}
