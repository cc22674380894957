/*
 * Paints a panel background as a rounded rectangle filled with a vertical gradient from
 * LinearGradientStartingColor at the top to LinearGradientEndColor at the bottom.
 * OnPaintBackground first lets the base paint the transparent backdrop, then calls DrawRoundRect
 * over the full client size with a radius of 9. The color setters don't invalidate, so new colors
 * appear at the next repaint.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UdWelcomeRolloverBackground : Panel
    {
        public UdWelcomeRolloverBackground()
        {
            this.DoubleBuffered = true;
            this.BackColor = Color.Transparent;
        }

        private Color _linearGradientStartingColor = Color.FromArgb(180, 25, 68, 85);
        public Color LinearGradientStartingColor
        {
            get { return _linearGradientStartingColor; }
            set { _linearGradientStartingColor = value; }
        }

        private int ColorComponent_A = 100;
        private Color _linearGradientEndColor = Color.FromArgb(100/* ColorComponent_A */, 164, 189, 194);
        public Color LinearGradientEndColor
        {
            get { return _linearGradientEndColor; }
            set { _linearGradientEndColor = value; }
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Pen borderPen = new Pen(Color.Black);
            int radius = 9;
            DrawRoundRect(e.Graphics, borderPen, 0, 0, this.Width, this.Height, radius);
        }

        /// <summary>
        /// Builds the outline clockwise from the top edge, joining straight sides with four
        /// 90-degree arcs of diameter 2 × radius; with width 200 and radius 9 the top-right arc
        /// sits in the square from x 182 to 200, y 0 to 18.
        /// </summary>
        public void DrawRoundRect(Graphics g, Pen p, float x, float y, float width, float height, float radius)
        {

            // The smoothing mode stays set on this Graphics for anything drawn after it in the
            // same paint pass.
            g.SmoothingMode = SmoothingMode.AntiAlias;

            GraphicsPath gp = new GraphicsPath();
            gp.AddLine(x + radius, y, x + width - (radius * 2), y);
            gp.AddArc(x + width - (radius * 2), y, radius * 2, radius * 2, 270, 90);
            gp.AddLine(x + width, y + radius, x + width, y + height - (radius * 2));
            gp.AddArc(x + width - (radius * 2), y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
            gp.AddLine(x + width - (radius * 2), y + height, x + radius, y + height);
            gp.AddArc(x, y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            gp.AddLine(x, y + height - (radius * 2), x, y + radius);
            gp.AddArc(x, y, radius * 2, radius * 2, 180, 90);
            gp.CloseFigure();

            // The gradient spans the rounded rectangle, so a partial repaint matches the full one.
            LinearGradientBrush linearGradientBrush = new LinearGradientBrush(new RectangleF(x, y, width, height), _linearGradientStartingColor,
             _linearGradientEndColor, LinearGradientMode.Vertical);


            g.FillPath(linearGradientBrush, gp);
            gp.Dispose();
        }
    }
}
