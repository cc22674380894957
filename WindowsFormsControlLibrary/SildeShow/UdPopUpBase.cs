/*
 * Draws a panel as a rounded balloon with a triangular pointer, filled with a colour at an
 * adjustable opacity and outlined by a border. Each appearance property stores its value and
 * invalidates the control, except BackColor. OnPaint builds the outline from these values with
 * GDIHelper, fills and strokes it, and then uses the same path as the control's region. As a
 * result, anything outside the balloon is neither drawn nor clickable.
 */
namespace urDrive.WindowsFormsControlLibrary.SildeShow
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using urDrive.Utility;

    public class UdPopUpBase : Panel
    {
        private System.ComponentModel.IContainer components;
        private int _BorderSize;
        /// <summary>
        /// The defaults give a 5-pixel corner radius and a 30×23 pointer at offset 50.
        /// </summary>
        private int _Radius = 5;
        private int _TriangleWidth = 30;
        private int _TriangleHeight = 23;
        private int _TriangleX = 50;
        private Color _backColor = Color.Black;
        private Color _BorderColor = Color.White;
        /// <summary>
        /// Used as the alpha for Color.FromArgb, so it must stay within 0–255. Outside that range
        /// painting throws, the exception is swallowed, and nothing is drawn.
        /// </summary>
        private int _Alpha = 255;

        public UdPopUpBase()
        {
            this.InitializeComponent();
            // User painting with double buffering avoids flicker. Transparent back-colour support
            // is needed because the base BackColor is forced to Transparent.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
        }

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
            this.components = new System.ComponentModel.Container();
        }

        public int Alpha
        {
            get
            {
                return this._Alpha;
            }
            set
            {
                this._Alpha = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Hides the base property. The base is set to Transparent so only the balloon shape shows,
        /// and the chosen colour is kept for OnPaint's fill. Setting it does not call Invalidate.
        /// </summary>
        public new Color BackColor
        {
            get
            {
                return this._backColor;
            }
            set
            {
                base.BackColor = Color.Transparent;
                this._backColor = value;
            }
        }

        public int BorderSize
        {
            get
            {
                return this._BorderSize;
            }
            set
            {
                this._BorderSize = value;
                this.Invalidate();
            }
        }

        public Color BorderColor
        {
            get
            {
                return this._BorderColor;
            }
            set
            {
                this._BorderColor = value;
                this.Invalidate();
            }
        }

        public int Radius
        {
            get
            {
                return this._Radius;
            }
            set
            {
                this._Radius = value;
                this.Invalidate();
            }
        }

        public int TriangleWidth
        {
            get
            {
                return this._TriangleWidth;
            }
            set
            {
                this._TriangleWidth = value;
                this.Invalidate();
            }
        }

        public int TriangleHeight
        {
            get
            {
                return this._TriangleHeight;
            }
            set
            {
                this._TriangleHeight = value;
                this.Invalidate();
            }
        }

        public int TriangleX
        {
            get
            {
                return this._TriangleX;
            }
            set
            {
                this._TriangleX = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
                Graphics graphics = e.Graphics;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // Only Height minus TriangleHeight is given as the body height, which leaves room
                // in the control for the pointer. The bounds start at -1 and are one pixel larger.
                GraphicsPath path = GDIHelper.CreateGraphicsPathPopup(-1, -1, (this.Width + 1), ((this.Height - this._TriangleHeight) + 1), this._Radius, this._TriangleWidth, this._TriangleHeight, this._TriangleX);
                graphics.FillPath(new SolidBrush(Color.FromArgb(this._Alpha, this._backColor)), path);
                graphics.DrawPath(new Pen(this._BorderColor, (float)this._BorderSize), path);
                // The region is rebuilt on every paint, so it follows changes to size and shape.
                this.Region = new Region(path);
            }
            catch
            {
            }
        }
    }
}
