/*
 * A double-buffered splitter that paints its background black and draws a dim gray vertical line
 * down its middle.
 */
using System.Windows.Forms;
using System.Drawing;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UdSplitter:Splitter
    {
        private Pen pen = new Pen(Color.DimGray);
        private Brush brush = new SolidBrush(Color.Black);

        public UdSplitter()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;//设置本窗体
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            e.Graphics.FillRectangle(brush, e.ClipRectangle);
            // The line sits at half the width; a 5-pixel splitter draws it at x = 2 because of
            // integer division.
            e.Graphics.DrawLine(pen, new Point(this.Width / 2, 0), new Point(this.Width / 2, this.Height));
        }
    }
}
