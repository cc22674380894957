/*
 * A label that scrolls its title from right to left. A 50 ms timer, started in the constructor,
 * moves the text one pixel left on each tick and asks for a repaint. OnPaint draws the title at
 * that position in a fixed Arial font. The position returns to the right edge when the title text
 * changes or when the text has fully left the control.
 */
namespace urDrive.WindowsFormsControlLibrary
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class UdMp3Title : Label
    {
        private Timer _timer;
        private string _songTitle = string.Empty;
        private bool _blnLoadedTitle;
        private float paintX;
        private PointF textPosition;
        private string lastTitle;
        private Graphics g;
        private SizeF titleSize;
        private Color c = Color.Transparent;
        /// <summary>
        /// The same font is used for measuring in the tick and for drawing, so the wrap-around
        /// point matches the painted width.
        /// </summary>
        private Font font = new Font("Arial", 7.9f);

        public UdMp3Title()
        {
            this.BackColor = Color.Transparent;
            this.DoubleBuffered = true;
            this._timer = new Timer();
            this._timer.Interval = 50;
            this._timer.Tick += new EventHandler(this._timer_Tick);
            // The control's default width at this point; the scroll position actually starts from
            // textPosition, which the first tick sets to the width.
            this.paintX = base.Width;
            this._songTitle = "Song Title: unknown - Artist: unknown - Album: unknown";
            this._timer.Start();
        }

        public bool blnLoadedTitle
        {
            get
            {
                return this._blnLoadedTitle;
            }
            set
            {
                this._blnLoadedTitle = value;
            }
        }

        public string SongTitle
        {
            get
            {
                return this._songTitle;
            }
            set
            {
                this._songTitle = value;
            }
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            try
            {
                this.g = base.CreateGraphics();
                this.titleSize = this.g.MeasureString(this._songTitle, this.font);
                // A new title restarts at the right edge. Otherwise the text moves one pixel left.
                if (this.lastTitle != this._songTitle)
                {
                    this.textPosition = new PointF((float)base.Size.Width, 1f);
                    this.lastTitle = this._songTitle;
                }
                else
                {
                    this.textPosition = new PointF(this.textPosition.X - 1f, 1f);
                }
                // With a 200-pixel control and a 300-pixel title, the text travels from 200 to
                // -300, which takes 500 ticks or about 25 seconds, before it restarts.
                if (this.textPosition.X <= -this.titleSize.Width)
                {
                    this.textPosition = new PointF((float)base.Size.Width, 1f);
                }
                // The graphics object is only used for measuring and is released on every tick.
                this.g.Dispose();
                this.Invalidate();
            }
            catch
            {
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawString(this._songTitle, this.font, new SolidBrush(base.ForeColor), this.textPosition);
        }
        protected override void Dispose(bool disposing)
        {
            try
            {
                base.Dispose(disposing);
                // Runs after the base dispose. Any exception from either call is swallowed.
                this._timer.Stop();
            }
            catch
            {
            }
        }
    }
}
