/*
 * Draws a navigation bar whose upper half is split into three dark panels by two notched group
 * dividers, above a black lower half, and hosts a capacity control and an eject image. OnPaint
 * places both dividers at fixed distances from the right border, taken from the two
 * Get...DistanceFromRightBorder methods, so they keep their offset from the right edge as the
 * control is resized. The dark panels leave a small V unpainted under each divider, so a brush
 * given through NotchBrush or SetNotchBrush shows through there. Clicks on the eject image are
 * forwarded to subscribers of UsbEject.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using urDrive;
using urDrive.Utility;




namespace urDrive.WindowsFormsControlLibrary
{
    public class UdNavigationBar : UdUserControlBase
    {

        /// <summary>
        /// Opaque dark grey fill shared by all three upper panels.
        /// </summary>
        private Brush _semiBrushTop = new SolidBrush(System.Drawing.Color.FromArgb(255, 32, 32, 32));
        /// <summary>
        /// While this is null, OnPaint skips the notch fills and the notches keep the transparent
        /// background.
        /// </summary>
        protected Brush _notchBrush;//do NOT instantialize this one, to let ourlogo to take it.
        /// <summary>
        /// Alpha 32 makes the divider strokes a faint translucent grey.
        /// </summary>
        protected System.Drawing.Pen _semiPenGroupDivider = new Pen(System.Drawing.Color.FromArgb(32, 128, 128, 128));
        /// <summary>
        /// Half-width and depth in pixels of each V notch: a notch spans twice this at the top edge
        /// and reaches down to y equal to this value.
        /// </summary>
        protected int _nNotchSize = 5;
 

        public UdNavigationBar()
        {

            InitializeComponent();
        }
        #region Designer related
        private System.ComponentModel.IContainer components;
        private UCapacity uCapacity1;
        private UdImage uEjectImageControl1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        // <summary>
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        // </summary>
        private void InitializeComponent()
        {
            this.uCapacity1 = new urDrive.WindowsFormsControlLibrary.UCapacity();
            this.uEjectImageControl1 = new urDrive.WindowsFormsControlLibrary.UdImage(Properties.Resources.Eject);
            this.SuspendLayout();
            // 
            // uCapacity1
            // 
            this.uCapacity1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uCapacity1.Location = new System.Drawing.Point(7, 10);
            this.uCapacity1.Name = "uCapacity1";
            this.uCapacity1.Size = new System.Drawing.Size(253, 14);
            this.uCapacity1.TabIndex = 4;
            // 
            // uEjectImageControl1
            // 
            this.uEjectImageControl1.Location = new System.Drawing.Point(266, 7);
            this.uEjectImageControl1.Name = "uEjectImageControl1";
            this.uEjectImageControl1.Size = new System.Drawing.Size(20, 20);
            this.uEjectImageControl1.TabIndex = 5;
            this.uEjectImageControl1.Click += new System.EventHandler(this.uEjectImageControl1_Click);
            // 
            // UdNavigationBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.uCapacity1);
            this.Controls.Add(this.uEjectImageControl1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UdNavigationBar";
            this.Size = new System.Drawing.Size(775, 66);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Distances are measured from the right border, so at the designer width of 775 the misc
        /// divider sits at x 638 and the core divider at x 378; a control narrower than 397 pixels
        /// puts the core divider at a negative x.
        /// </summary>
        protected int GetMiscFunctionGroupDividerDistanceFromRightBorder()
        {
            return 137;
        }
        protected int GetCoreFunctionGroupDividerDistanceFromRightBorder()
        {
            return 137 + 260;//397 is where the core function's left group divider is
        }
        #endregion
        #endregion

        #region Description & Notch color related
        
        /// <summary>
        /// Paints in this order: notch fills, the three upper panels around them, the black lower
        /// half, then the divider strokes, so each later step draws over the earlier ones.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            System.Drawing.Drawing2D.GraphicsPath graphicsRect1=new GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath graphicsRect2 = new GraphicsPath();
            System.Drawing.Drawing2D.GraphicsPath graphicsRect3 = new GraphicsPath();
            try
            {
                // Boundary between the dark panels and the black lower half; 33 for a height of
                // 66.
                int halfHeight = Size.Height / 2;
                bool bSingleView = false;
                if (bSingleView)
                {
                    System.Drawing.Rectangle rect = new Rectangle(0, -1, this.Size.Width, this.Height);
                    GraphicsPath rectPath = GDIHelper.CreateGraphicsPath(rect, 1);
                    e.Graphics.FillPath(_semiBrushTop, rectPath);
                }
                else
                {
                    // A failure while filling the notches is discarded here, so the panels are
                    // still painted.
                    try
                    {
                        if (_notchBrush != null)
                        {
                            // Each notch fill is a 10 by 6 rectangle starting one pixel above the
                            // top edge; at width 775 the core one covers x 373 to 382. The panels
                            // painted next cover it except the V between (x-5,-1), (x+5,-1) and
                            // (x,5), which is all that stays visible.
                            int nNotchSize2 = _nNotchSize * 2;
                            int nNotchSize1 = _nNotchSize + 1;
                            e.Graphics.FillRectangle(_notchBrush, new Rectangle(this.Size.Width - GetCoreFunctionGroupDividerDistanceFromRightBorder() - _nNotchSize, -1, nNotchSize2, nNotchSize1));
                            e.Graphics.FillRectangle(_notchBrush, new Rectangle(this.Size.Width - GetMiscFunctionGroupDividerDistanceFromRightBorder() - _nNotchSize, -1, nNotchSize2, nNotchSize1));
                        }
                    }
                    catch
                    {
                    }


                    // Left panel, from the left edge to the core notch, whose left slope runs from
                    // (core-5,-1) down to (core,5).
                    System.Drawing.Point[] rect1 = new Point[] { 
                    new Point(0,-1), 
                    new Point(this.Size.Width-GetCoreFunctionGroupDividerDistanceFromRightBorder()-_nNotchSize,-1), 
                    new Point(this.Size.Width-GetCoreFunctionGroupDividerDistanceFromRightBorder(),_nNotchSize),
                    new Point(this.Size.Width-GetCoreFunctionGroupDividerDistanceFromRightBorder(), halfHeight),
                    new Point(0,halfHeight)};
                    graphicsRect1.AddPolygon(rect1);
                    e.Graphics.FillPath(_semiBrushTop, graphicsRect1);

                    
                    
                    // Middle panel between the two notches; the polygon closes from (core,5) back
                    // to its first point, which forms the core notch's right slope.
                    System.Drawing.Point[] rect2 = new Point[] { 
                    new Point(this.Size.Width-GetCoreFunctionGroupDividerDistanceFromRightBorder()+_nNotchSize,-1), //rightup ✔
                    new Point(this.Size.Width-GetMiscFunctionGroupDividerDistanceFromRightBorder()-_nNotchSize,-1), //leftUp ✔
                    new Point(this.Size.Width-GetMiscFunctionGroupDividerDistanceFromRightBorder(),_nNotchSize) , //MidUp✔

                    //block down

                    new Point(this.Size.Width-GetMiscFunctionGroupDividerDistanceFromRightBorder(), halfHeight), // leftdown✔
                    new Point(this.Size.Width-GetCoreFunctionGroupDividerDistanceFromRightBorder(), halfHeight),//rightdown✔
                    new Point(this.Size.Width-GetCoreFunctionGroupDividerDistanceFromRightBorder(),_nNotchSize)
                    };
                    graphicsRect2.AddPolygon(rect2);
                    e.Graphics.FillPath(_semiBrushTop, graphicsRect2);


                    /*start pure lower*/
                    graphicsRect3.AddLine(this.Size.Width - GetMiscFunctionGroupDividerDistanceFromRightBorder()+_nNotchSize, -1, this.Size.Width, -1);
                    // With the line before, these segments outline the right panel from the misc
                    // notch's right slope to the right edge; FillPath fills the figure as closed.
                    graphicsRect3.AddLine(this.Size.Width, 0, this.Size.Width, halfHeight);
                    graphicsRect3.AddLine(this.Size.Width, this.Size.Height / 2, this.Size.Width - GetMiscFunctionGroupDividerDistanceFromRightBorder(), halfHeight);
                    graphicsRect3.AddLine(this.Size.Width - GetMiscFunctionGroupDividerDistanceFromRightBorder(), halfHeight, this.Size.Width - GetMiscFunctionGroupDividerDistanceFromRightBorder(), _nNotchSize);
                    graphicsRect3.AddLine(this.Size.Width - GetMiscFunctionGroupDividerDistanceFromRightBorder(), _nNotchSize, this.Size.Width - GetMiscFunctionGroupDividerDistanceFromRightBorder()+_nNotchSize, -1);
                    e.Graphics.FillPath(_semiBrushTop, graphicsRect3);
                    
                }
                // Fills from one pixel above halfHeight to the bottom, rows 32 to 66 for height
                // 66, overlapping the panels by one row, and the line then marks that row.
                e.Graphics.FillRectangle(Brushes.Black, 0, halfHeight - 1, this.Size.Width, halfHeight+1);
                e.Graphics.DrawLine(Pens.Black, 0, halfHeight - 1, this.Size.Width, halfHeight - 1);

                // Each divider is two short slopes meeting at (x,5) plus a vertical stroke down to
                // Height - 10, so it runs into the black half; for height 66 it ends at y 56.
                e.Graphics.DrawLine(_semiPenGroupDivider, this.Size.Width - GetMiscFunctionGroupDividerDistanceFromRightBorder() - _nNotchSize, 1, this.Size.Width - GetMiscFunctionGroupDividerDistanceFromRightBorder(), _nNotchSize);
                e.Graphics.DrawLine(_semiPenGroupDivider, this.Size.Width - GetMiscFunctionGroupDividerDistanceFromRightBorder() + _nNotchSize, 1, this.Size.Width - GetMiscFunctionGroupDividerDistanceFromRightBorder(), _nNotchSize);
                e.Graphics.DrawLine(_semiPenGroupDivider, this.Size.Width - GetMiscFunctionGroupDividerDistanceFromRightBorder(), _nNotchSize , this.Size.Width - GetMiscFunctionGroupDividerDistanceFromRightBorder(), this.Height - _nNotchSize * 2); //MidUp✔
                int nCur = this.Size.Width - GetCoreFunctionGroupDividerDistanceFromRightBorder();
                e.Graphics.DrawLine(_semiPenGroupDivider, nCur - _nNotchSize, 1 , nCur, _nNotchSize);
                e.Graphics.DrawLine(_semiPenGroupDivider, nCur + _nNotchSize, 1, nCur, _nNotchSize);
                e.Graphics.DrawLine(_semiPenGroupDivider, nCur, _nNotchSize, nCur, this.Height - _nNotchSize * 2);

            }
            catch
            {
            }
            finally
            {
                // The paths are released even when painting threw, since any exception above is
                // discarded by the empty catch.
                graphicsRect1.Dispose();
                graphicsRect2.Dispose();
                graphicsRect3.Dispose();
            }
        }



        /// <summary>
        /// The setter only stores the brush and does not repaint.
        /// </summary>
        public Brush NotchBrush
        {
            get
            {
                return _notchBrush;
            }
            set
            {
                _notchBrush = value;
            }

        }

        /// <summary>
        /// Refresh repaints at once; with false the new brush appears only at the next paint.
        /// </summary>
        public void SetNotchBrush(Brush brush, bool bRefresh)
        {
            NotchBrush = brush;
            if (bRefresh)
            {
                Refresh();
            }

        }
        #endregion



        

        #region UsbEject Event related
        /// <summary>
        /// Backing delegate for UsbEject; null while nobody is subscribed.
        /// </summary>
        private EventHandler UsbEjectEventHandler = null;
        public event EventHandler UsbEject
        {
            add
            {
                EventHandler handler = UsbEjectEventHandler;
                EventHandler eventHandler;
                // The combined delegate is stored only if the field still holds the one read
                // before; if another thread changed it meanwhile, the loop retries with the newer
                // value so no subscription is lost.
                do
                {
                    eventHandler = handler;
                    System.EventHandler tmpEventHandler = (System.EventHandler)System.Delegate.Combine(eventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref UsbEjectEventHandler, tmpEventHandler, eventHandler);
                }
                while (handler != eventHandler);
            }
            remove
            {
                EventHandler handler = UsbEjectEventHandler;
                EventHandler eventHandler;
                do
                {
                    eventHandler = handler;
                    // Same retry loop as add, using Delegate.Remove; removing a handler that was
                    // never added leaves the list unchanged.
                    System.EventHandler tmpEventHandler = (System.EventHandler)System.Delegate.Remove(eventHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref UsbEjectEventHandler, tmpEventHandler, eventHandler);
                }
                while (handler != eventHandler);
            }
        }
        #endregion

        /// <summary>
        /// Forwards the click to UsbEject subscribers, passing the eject image control as sender
        /// rather than this bar.
        /// </summary>
        private void uEjectImageControl1_Click(object sender, EventArgs e)
        {
            if (UsbEjectEventHandler != null)
            {
                UsbEjectEventHandler(sender, e);
            }
        }
        #region utility
        public Point GetMidYInScreenCoordinate()
        {
            try
            {
                // Same row as the black separator line drawn in OnPaint at halfHeight - 1, which
                // is 32 for height 66; x is the control's left edge.
                int nMidY = Height / 2 - 1;
                Point p = new Point(0, nMidY);
                return PointToScreen(p);
            }
            catch
            {
                // Any failure while converting returns (0,0).
                return new Point();
            }

        }



        #endregion


    }

}
