using System;
using System.Drawing;
using System.Windows.Forms;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// A borderless balloon window shown beside a control of its owner form, framed in two
    /// colours. It hides itself when the user turns to another window after it was shown.
    /// </summary>
    public class UdBalloonBase : Form
    {
        /// <summary>
        /// The side of the control the balloon appears on.
        /// </summary>
        public enum sdSide
        {
            sdTop,
            sdBottom,
            sdLeft,
            sdRight
        }

        public sdSide tailSide = sdSide.sdBottom;

        private bool _bRoundCorner = true;
        private bool _bFixBalloonLocation;
        private bool _bIsLoading;
        private Color _clrFrameTopLeft = Color.White;
        private Color _clrFrameBottomRight = Color.Gray;

        public UdBalloonBase()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.DoubleBuffered = true;
        }

        public bool RoundCorner
        {
            get { return _bRoundCorner; }
            set { _bRoundCorner = value; SetShape(); }
        }

        /// <summary>
        /// A fixed balloon takes the left edge of its owner form and moves only towards the
        /// control; otherwise it is centred on the control.
        /// </summary>
        public bool FixBalloonLocation
        {
            get { return _bFixBalloonLocation; }
            set { _bFixBalloonLocation = value; }
        }

        /// <summary>
        /// Set once the balloon is on show; from then on, leaving it for another window hides it.
        /// </summary>
        public bool IsLoading
        {
            get { return _bIsLoading; }
            set { _bIsLoading = value; }
        }

        public Color FrameTopLeft
        {
            get { return _clrFrameTopLeft; }
            set { _clrFrameTopLeft = value; Invalidate(); }
        }

        public Color FrameBottomRight
        {
            get { return _clrFrameBottomRight; }
            set { _clrFrameBottomRight = value; Invalidate(); }
        }

        public void setBalloonPosition(Form owner, Control control)
        {
            this.Owner = owner;
            Rectangle rcControl = control.RectangleToScreen(control.ClientRectangle);
            int nLeft = _bFixBalloonLocation ? owner.Left : rcControl.Left + (rcControl.Width - this.Width) / 2;
            int nTop = rcControl.Top + (rcControl.Height - this.Height) / 2;
            switch (tailSide)
            {
                case sdSide.sdTop:
                    nTop = rcControl.Top - this.Height;
                    break;
                case sdSide.sdBottom:
                    nTop = rcControl.Bottom;
                    break;
                case sdSide.sdLeft:
                    nLeft = rcControl.Left - this.Width;
                    break;
                case sdSide.sdRight:
                    nLeft = rcControl.Right;
                    break;
            }
            this.Location = new Point(nLeft, nTop);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (_bIsLoading)
            {
                _bIsLoading = false;
                Hide();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SetShape();
        }

        private void SetShape()
        {
            if (_bRoundCorner && this.Width > 0 && this.Height > 0)
            {
                this.Region = new Region(GDIHelper.CreateGraphicsPath(0, 0, this.Width, this.Height, 8));
            }
            else
            {
                this.Region = null;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen penTopLeft = new Pen(_clrFrameTopLeft))
            using (Pen penBottomRight = new Pen(_clrFrameBottomRight))
            {
                e.Graphics.DrawLine(penTopLeft, 0, 0, this.Width - 1, 0);
                e.Graphics.DrawLine(penTopLeft, 0, 0, 0, this.Height - 1);
                e.Graphics.DrawLine(penBottomRight, this.Width - 1, 0, this.Width - 1, this.Height - 1);
                e.Graphics.DrawLine(penBottomRight, 0, this.Height - 1, this.Width - 1, this.Height - 1);
            }
        }
    }
}
