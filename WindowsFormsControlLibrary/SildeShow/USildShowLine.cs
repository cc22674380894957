/*
 * A thin divider control for the slide show that draws a line image chosen by Orientation.
 * BackColor stays transparent and AutoSize stays false whatever callers assign, and changing
 * Orientation repaints. Painting goes from OnPaint to DrawLine, and both catch every exception.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using urDrive.WindowsFormsControlLibrary.Properties;

namespace urDrive.WindowsFormsControlLibrary.SildeShow
{
    public class USildShowLine : System.Windows.Forms.Control
    {
        private IContainer components;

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
        private Brush _semiBrush = new SolidBrush(Color.FromArgb(128,0x00,0x00,0x00));

        private Orientation _Orientation=Orientation.Vertical;//相对父控件而言，如果水平放到切线上则为垂直，反之亦然。
        public USildShowLine()
            : base()
        {
            InitializeComponent();
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);//设置双缓存，这样背影才能透明
            DoubleBuffered = true;
        }


        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // The assigned value is ignored; every set stores Color.Transparent, so the line
                // image shows over whatever is behind it.
                base.BackColor = Color.Transparent;
            }
            
        }

        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                // Any assignment, including true, leaves AutoSize off, so the size set by the
                // parent or by DrawLine holds.
                base.AutoSize = false;
            }
        }

        public Orientation Orientation
        {
            get { return _Orientation; }
            set
            {
                _Orientation = value;
                this.Invalidate();
            }
        }
        
        
       

        protected override void OnPaint(PaintEventArgs e)
        {
            // The empty catch keeps a paint error from propagating out of the paint handler.
            try
            {
                
                base.OnPaint(e);
                DrawLine(e.Graphics);
            }
            catch
            { }
        }

        private void DrawLine(Graphics g)
        {
            try
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                switch (_Orientation)
                {
                    case Orientation.Horizontal:
                        // Horizontal stretches the image to fill the whole client area; for
                        // example, a 200 by 3 control draws the image at 200 by 3.
                        g.DrawImage(Resources.HorizontalLine, 0, 0, Width, Height);
                        break;
                    case Orientation.Vertical:
                        // Vertical forces the width to 3 pixels on each paint and draws the image
                        // unscaled from the top-left corner.
                        Width = 3;
                        g.DrawImage(Resources.line, 0, 0);
                        break;
                }
            }
            catch
            { }
        }
    }
}
