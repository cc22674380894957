/*
 * A form that clips itself to a rounded rectangle and can be dragged with the left mouse button
 * from anywhere on its surface. MouseDown records the cursor's screen position and the form's
 * location. MouseMove then moves the form by the cursor's offset from that start point. OnPaint
 * rebuilds the form's Region on every paint from a GDIHelper path that uses Radius for the
 * corners. Setting Radius invalidates the form, so the clip shape is redrawn.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary.SildeShow
{
    public class UFormBase : Form
    {
        /// <summary>
        /// These are screen coordinates saved on MouseDown. They are the origin for each drag step.
        /// </summary>
        Point mousePoint;
        Point formPoint;
        public int Radius
        {
            get
            {
                return _Radius;
            }
            set
            {
                _Radius = value;
                this.Invalidate();
            }
        }
        private int _Radius = 5;

        public UFormBase()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
            this.MouseDown += new MouseEventHandler(PopUpBoxForm_MouseDown);
            this.MouseMove += new MouseEventHandler(PopUpBoxForm_MouseMove);
        }

        private void PopUpBoxForm_MouseMove(object sender, MouseEventArgs e)
        {
             if (e.Button == MouseButtons.Left)
             {
                 Point p = Control.MousePosition;
                 // If the button went down at (500,300) with the form at (100,50), and the cursor
                 // is now at (520,310), the form moves to (120,60).
                 this.Location = new Point((p.X - mousePoint.X) + formPoint.X, (p.Y - mousePoint.Y) + formPoint.Y);
             }
        }

        private void PopUpBoxForm_MouseDown(object sender, MouseEventArgs e)
        {
            mousePoint = Control.MousePosition;
            formPoint = this.Location;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
                Graphics g = e.Graphics;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // A new Region is assigned on every paint, so the clip shape follows changes to
                // the size or to Radius.
                System.Drawing.Drawing2D.GraphicsPath gp = GDIHelper.CreateGraphicsPath(-1, -1, this.Width + 1, this.Height + 1, _Radius);
                this.Region = new System.Drawing.Region(gp);
            }
            catch (Exception)
            {
            }
        }

    }
}
