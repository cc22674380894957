/*
 * A FlowLayoutPanel that double buffers its painting and uses the Win32 LockWindowUpdate call to
 * hold back redraws while the user scrolls. Drawing is locked at the first scroll event of a
 * gesture. During thumb dragging it is briefly unlocked for a synchronous Refresh and then locked
 * again. Every other scroll event unlocks drawing and invalidates the panel.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UdFlowLayoutPanelLight : FlowLayoutPanel
    {
        private IContainer components = null;

        /// <summary>
        /// Passing a window handle disables drawing in that window; passing IntPtr.Zero re-enables
        /// it.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool LockWindowUpdate(IntPtr hWnd);

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// A plain alias for Width; setting it resizes the panel.
        /// </summary>
        public int WidthFlowLayoutPanel
        {
            get { return this.Width; }

            set { this.Width = value; }
        }

        public UdFlowLayoutPanelLight()
        {
            InitializeComponent();
            PostInitializeComponent();
        }

        /// <summary>
        /// Registers with the given container before initialising, so the panel is disposed
        /// together with that container.
        /// </summary>
        public UdFlowLayoutPanelLight(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
            PostInitializeComponent();
        }

        private void PostInitializeComponent()
        {
            //Set Buffered effect for the whole class .
            this.DoubleBuffered = true;
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            if (se.Type == ScrollEventType.First)
            {
                LockWindowUpdate(this.Handle);
            }
            else if (se.Type == ScrollEventType.ThumbTrack)
            {
                LockWindowUpdate(IntPtr.Zero);
                this.Refresh();
                LockWindowUpdate(this.Handle);
            }
            else
            {
                LockWindowUpdate(IntPtr.Zero);
                this.Invalidate();
                // In case the workaround fails.
                LockWindowUpdate(IntPtr.Zero);
            }
            base.OnScroll(se);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
    }
}
