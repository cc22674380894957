/*
 * Paints a header panel whose header strip is a translucent horizontal gradient with only its
 * top-right corner rounded. It has a gradient top edge, side lines that fade out downward, and a
 * faint line under the header. The constructor and the HeaderHeigh and HeadTextStartX setters copy
 * padding, height and text-start values into the base-class layout fields, so header geometry and
 * title position stay in step. OnPaintBackground paints in a fixed order: the base background,
 * then the header fill, outline and text, and finally the dividing line. It restores the caller's
 * smoothing mode at the end.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using urDrive.Utility;
using System.Drawing.Imaging;
using System.ComponentModel;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UHeaderPanelOneBrush : UHeaderPanel
    {

        /// <summary>
        /// Field initializers run before this body, so the defaults are what get used here. Text
        /// start is 20 + 0*2 = 20, the half height is 36 / 2 = 18, and half_header_Y is 0 + 18 =
        /// 18.
        /// </summary>
        public UHeaderPanelOneBrush()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            
            _nHeaderLeft = left_padding_size;
            _nHeaderTop = top_padding_size;
            
            CORNER_RADIUS = 1;
            CORNER_DIAMETER = 1;
            
            text_X_Start += left_padding_size * 2;
            _nHeaderTextLeft = text_X_Start;
            
            HEADER_HEIGHT = header_heigh;
            half_header_heigh = header_heigh / 2;
            half_header_Y = top_padding_size + half_header_heigh;

            // Centres the title font vertically in the header. For example, a font 14 pixels high
            // gives 18 - 7 + 0 = 11.
            _nHeaderTextTop = half_header_heigh - _fontTitle.Height / 2 + top_padding_size;
         

        }
        public int left_padding_size = 0;
        public int right_padding_size = 6;
        public int top_padding_size = 0;
        public int header_heigh = 36;
        /// <summary>
        /// The setter recomputes every value derived from the height, using the current
        /// top_padding_size. Changing top_padding_size on its own does not refresh them.
        /// </summary>
        public int HeaderHeigh
        {
            get 
            { 
                return this.header_heigh; 
            }
            set 
            { 
                this.header_heigh = value;
                HEADER_HEIGHT = this.header_heigh; 
                this.half_header_heigh = this.header_heigh / 2;
                this.half_header_Y = this.top_padding_size + this.half_header_heigh;
                _nHeaderTextTop = half_header_heigh - _fontTitle.Height / 2 + top_padding_size;
            }
        }
        
        public int text_X_Start = 20;
        /// <summary>
        /// The stored value includes twice the left padding, so a value read back can differ from
        /// the one written. With a left padding of 3, setting 20 returns 26.
        /// </summary>
        public int HeadTextStartX
        {
            get 
            { 
                return this.text_X_Start; 
            }
            set 
            { 
                this.text_X_Start = value + this.left_padding_size * 2;
                _nHeaderTextLeft = text_X_Start;
            }
        }
        private int half_header_Y;
        private int half_header_heigh;
        private int cornerRadius = 7;

        /// <summary>
        /// The base background is painted first, so the header shapes are blended over it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            paintBaseBackgroud(e);

            SmoothingMode origMode = e.Graphics.SmoothingMode;
            Pen semiTransparentPenCF = new Pen(Color.FromArgb(50, 0x87, 0xCE, 0xFA));
            semiTransparentPenCF.Width = 1;
            try
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                int nHeaderWidth = Width - right_padding_size;
                // The header starts one pixel left of the client area and is one pixel wider, so
                // its right edge stays at Width - right_padding_size. For a width of 200, the
                // width becomes 195 and the right edge is -1 + 195 = 194.
                _nHeaderLeft = -1;
                nHeaderWidth += 1;
                DrawHeaderBackground(e.Graphics, _nHeaderLeft,
                        _nHeaderTop, nHeaderWidth, HEADER_HEIGHT, cornerRadius,
                        64);

                DrawHeaderPanelOutline(e.Graphics, _nHeaderLeft,
                            _nHeaderTop, nHeaderWidth);

                base.DrawHeaderText(e.Graphics);
                // Draws a faint line along the bottom edge of the header, at y = HEADER_HEIGHT.
                e.Graphics.DrawLine(semiTransparentPenCF, 0, HEADER_HEIGHT, nHeaderWidth - 1, HEADER_HEIGHT);
            }
            catch
            {
            }
            finally
            {
                // Runs even when drawing throws, so the antialias mode never leaks to later
                // painting with this Graphics.
                e.Graphics.SmoothingMode = origMode;
            }
        }


        public SolidBrush semiBrushTop;
        private void DrawBackColor(Graphics g, int x, int y, int width, int height)
        {
            Brush semiTransparentBrush = new SolidBrush(Color.FromArgb(128, 0, 0, 0));
            GraphicsPath path = new GraphicsPath();
            Rectangle r = new Rectangle(x, y, width, height);
            g.FillRectangle(semiTransparentBrush, r);
        }

        /// <summary>
        /// The path runs along the top edge, through a quarter arc from 270 to 360 degrees at the
        /// top-right, down the right edge and back along the bottom. CloseFigure supplies the
        /// straight left edge. With a radius of 7, the arc's box is 14 by 14 at x + width - 14.
        /// </summary>
        protected override void DrawHeaderBackground(Graphics g, int x, int y, float width, float height, float radius, int ColorComponent_A)
        {
            GraphicsPath p = new GraphicsPath();
            Rectangle rect;
            try
            {
                int diameter = (int)radius * 2;
               
                int fwidth = (int)width;
                rect = new Rectangle(fwidth + x - diameter, y, diameter, diameter);
                p.StartFigure();
                p.AddLine(x, y, x + fwidth - diameter, y);
                p.AddArc(rect, 270, 90);
                p.AddLine(x + fwidth, y + diameter, x + fwidth, y + (int)height);

                p.AddLine(x + fwidth, y + (int)height, x, y + (int)height);
                p.CloseFigure();
                g.Flush();
               
                Rectangle r = new Rectangle(x, y, (int)width, (int)height);
                // Blends from black at alpha 0x4C on the left to dark grey at alpha 0x42 on the
                // right.
                LinearGradientBrush lbAc = new LinearGradientBrush(r, Color.FromArgb(0x4C, 0, 0, 0), Color.FromArgb(0x42, 0x3D, 0x3D, 0x3D),
                    LinearGradientMode.Horizontal);
                
                g.FillPath(lbAc, p);
            }
            catch
            {
            }
            finally
            {
                p.Dispose();
            }
        }

        /// <summary>
        /// Takes focus before the base raises MouseClick, so click handlers see the panel already
        /// focused.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {


            this.Focus();
           
            base.OnMouseClick(e);

        }

        /// <summary>
        /// The top line fades from alpha 0x50 to 0x70 and stops cornerRadius short of the right
        /// edge, where the arc takes over. The side lines start below the arc and end at a quarter
        /// of this.Bottom, which is the control's bottom edge in parent coordinates. A Bottom of
        /// 200 ends them at y 50.
        /// </summary>
        protected override void DrawHeaderPanelOutline(Graphics g, int x, int y, int width)
        {
            Brush b = null;
            Pen p = null;
            Brush b2 = null;
            Pen p2 = null;
            int topLineStartX;
            int topLineEndX;

            try
            {
                topLineStartX = x;
                topLineEndX = x + width - cornerRadius;


                b = new LinearGradientBrush(new Point(topLineStartX, y), new Point(topLineEndX, y), Color.FromArgb(0x50, 0, 0, 0), Color.FromArgb(0x70, 0, 0, 0));
                p = new Pen(b);
                g.DrawLine(p, topLineStartX, y, topLineEndX, y);

                g.DrawArc(_semiPenHeaderBorderArc, new Rectangle(x + width - cornerRadius * 2, y, cornerRadius * 2, cornerRadius * 2), 270, 90);
                int sideLineTopY = y + cornerRadius;
                int sideLineBottomY = this.Bottom / 4;

                // The brush runs from y down to the end of the side lines, so they fade to fully
                // transparent at their lower end.
                b2 = new LinearGradientBrush(new Point(x, y), new Point(x, sideLineBottomY), Color.FromArgb(0x50, 0, 0, 0), Color.FromArgb(0, 0, 0, 0));
                p2 = new Pen(b2);
                g.DrawLine(p2, x, sideLineTopY, x, sideLineBottomY);
                g.DrawLine(p2, x + width, sideLineTopY, x + width, sideLineBottomY);
            }
            catch
            {
            }
            finally
            {
                // Each object is checked for null because an exception can stop the creation
                // sequence before later brushes or pens exist.
                if (b != null)
                {
                    b.Dispose();
                }
                if (p != null)
                {
                    p.Dispose();
                }
                if (b2 != null)
                {
                    b2.Dispose();
                }
                if (p2 != null)
                {
                    p2.Dispose();
                }

            }
        }

        /// <summary>
        /// Releases all resources used by the <see cref="T:System.ComponentModel.Component"/>, if any.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

    }
}
