/*
 * Fills the panel's whole area with a stored color at an adjustable alpha, while the real Control
 * background stays transparent so the parent shows through the blend. Both setters invalidate, so
 * OnPaint redraws with the new values; ScrollVisible toggles scroll bars through Win32API.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UdPanel : Panel
    {
        private IContainer components = null;
        [DllImport("user32.dll", EntryPoint = "LockWindowUpdate")]
        private static extern bool LockWindowUpdate(IntPtr hWnd);
        public int Alpha
        {
            get
            {
                return this._Alpha;
            }
            set
            {
                // No range check here; a value outside 0 to 255 makes Color.FromArgb throw on the
                // next paint.
                this._Alpha = value;
                base.Invalidate();
            }
        }
        /// <summary>
        /// Hides Control.BackColor, so code holding this as a Control or Panel reaches the base
        /// property instead.
        /// </summary>
        public new Color BackColor
        {
            get { return this._BackColor; }
            set
            {
                this._BackColor = value;
                // Base stays Transparent so the translucent fill blends with the parent.
                base.BackColor = Color.Transparent;
                this.Invalidate();
            }
        }

        public UdPanel()
        {
            this.InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            base.BackColor = Color.Transparent;
            this.DoubleBuffered = true;
        }
        /// <summary>
        /// Not calling base suppresses the MouseWheel event and wheel scrolling.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // For example, Alpha 128 with White draws a half-opaque white layer over the whole
            // control.
            e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(this.Alpha, this._BackColor)), 0, 0, this.Width, this.Height);
        }
        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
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

        public void ScrollVisible(bool Visible)
        {
            Win32API.ShowScrollBar(Handle, 1, Visible);
            Win32API.ShowScrollBar(Handle, 0, Visible);
        }

        private Color _BackColor = Color.White;
        private int _Alpha = 255;
    }
}
