/*
 * Draws a title-bar background: a solid top half and a darker bottom half with faint lines along
 * the top and bottom edges. It also shows or hides a logo picture box when the control loads. The
 * constructor turns on double buffering and then builds the logo child. OnPaintBackground calls
 * the drawing routine with fixed colours and a radius of 1. The Load handler reads isNeedIcon, so
 * that field must be set before the control loads.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// A custom titlebar for forms.
    ///  1) Places a picture box on the titlebar 
    /// </summary>
    public class UdEULATitleBar : UdUserControlBase
    {
        #region Constructors - no parameters
        /// <summary>
        /// Public constructor.
        /// </summary>
        public UdEULATitleBar()
        {
            // Double buffering lets the custom background repaint with less flicker.
            DoubleBuffered = true;
            InitializeComponent();
        }
        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Designer generated code
        private IContainer components;
        private PictureBox picLogo;

        private void InitializeComponent()
        {
            picLogo = new PictureBox();
            ((ISupportInitialize)picLogo).BeginInit();
            this.SuspendLayout();
            // 
            // picLogo
            // 
            picLogo.Image = Properties.Resources.prinodor_logo;
            picLogo.Location = new Point(14, 14);
            picLogo.Name = "picLogo";
            picLogo.Size = new Size(85, 18);
            picLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            picLogo.TabIndex = 3;
            picLogo.TabStop = false;
            // 
            // UdEULATitleBar
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.Transparent;
            ColorComponent_A = 255;
            this.Controls.Add(picLogo);
            this.Font = new Font("Arial", 8.25F);
            this.Name = "UdEULATitleBar";
            this.Size = new Size(792, 48);
            this.Load += new System.EventHandler(this.UdEULATitleBar_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region members
        /// <summary>
        /// Only the Load handler reads this, so changing it after load does not show or hide the
        /// logo.
        /// </summary>
        public bool isNeedIcon = true;
        #endregion
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            // A radius of 1 makes the corner arcs nearly square.
            float radius = 1;
            Color topColor = Color.FromArgb(255, 34, 56, 73);
            Color bottomColor = Color.FromArgb(255, 2, 14, 23);

            this.DrawTwoToneRoundRectForEULATITLE(e.Graphics, topColor, bottomColor, 0, 0, this.Width, this.Height, radius);
        }
        public void DrawTwoToneRoundRectForEULATITLE(Graphics g, Color cTopHalf, Color cBottomHalf, float x, float y, float width, float height, float radius)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // The top path runs from the top-left corner past the top-right arc, down to the
            // midline, back left, and up into the top-left arc.
            GraphicsPath topHalf = new GraphicsPath();
            topHalf.AddLine(x + radius, y, x + width - (radius * 2), y);
            topHalf.AddArc(x + width - (radius * 2), y, radius * 2, radius * 2, 270, 90);
            topHalf.AddLine(x + width, y + radius, x + width, y + height / 2);
            topHalf.AddLine(x + width - (radius * 2), y + height / 2, x, y + height / 2);
            topHalf.AddLine(x, y + height / 2, x, y + radius);
            topHalf.AddArc(x, y, radius * 2, radius * 2, 180, 90);
            topHalf.CloseFigure();

            GraphicsPath bottomHalf = new GraphicsPath();
            // This truncates half the height, so 48 gives 24 and 49 gives 24. The top path uses
            // 24.5 for a height of 49, so the halves overlap instead of leaving a gap.
            float newY = y + (int)(height / 2);
            bottomHalf.AddLine(x, newY, x + width, newY);
            bottomHalf.AddLine(x + width, newY, x + width, y + height - (radius * 2));
            bottomHalf.AddArc(x + width - (radius * 2), y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
            bottomHalf.AddLine(x + width - (radius * 2), y + height, x + radius, y + height);
            bottomHalf.AddArc(x, y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            bottomHalf.AddLine(x, y + height / 2 - (radius * 2), x, newY);
            bottomHalf.CloseFigure();

            Brush topBrush = new SolidBrush(cTopHalf);
            Rectangle rect = new Rectangle((int)x, (int)y, (int)width, (int)height);
            // Both gradient stops are cBottomHalf, so the bottom half renders as one colour.
            LinearGradientBrush bottomBrush = new LinearGradientBrush(rect, cBottomHalf, cBottomHalf,
                LinearGradientMode.Vertical);

            g.FillPath(topBrush, topHalf);
            // The bottom half is filled after the top half, so it covers any overlap strip.
            g.FillPath(bottomBrush, bottomHalf);
            
            Pen pen = new Pen(Color.FromArgb(100, 0, 0, 0));
            // With x at 0, as OnPaintBackground passes it, these lines span the full width on the
            // first and last pixel rows.
            g.DrawLine(pen, x, y, width, y);
            g.DrawLine(pen, x, y + height - 1, width, y + height - 1);

            // The paths, brushes and pen are created on each paint and released here.
            topHalf.Dispose();
            bottomHalf.Dispose();
            topBrush.Dispose();
            bottomBrush.Dispose();
            pen.Dispose();
        }

        private void UdEULATitleBar_Load(object sender, System.EventArgs e)
        {
            if (isNeedIcon)
            {
                // This restores the designer position of (14, 14).
                picLogo.Visible = true;
                picLogo.Top=14;
                picLogo.Left = 14;
            }
            else
            {
                picLogo.Visible = false;
                picLogo.Hide();
            }
        }

    }
}
