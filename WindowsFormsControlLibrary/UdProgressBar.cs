/*
 * Draws a progress bar as a custom control: a darkened background clipped to a rounded path, two
 * thin border lines, and a vertical gradient fill whose width is proportional to Value within
 * Minimum and Maximum. The Minimum and Maximum setters adjust the other bound and Value so that
 * Minimum <= Value <= Maximum holds, while the Value setter throws instead of clamping.
 * PerformStep and Increment add to Value and cap it at Maximum; PerformStepBack and Decrement
 * subtract and stop at Minimum. Most setters invalidate so the next paint reflects the change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using urDrive.Utility;
namespace urDrive.WindowsFormsControlLibrary
{
    [ToolboxBitmap(typeof(ProgressBar)), Description("Progress Bar")]
    public class UdProgressBar : Control
    {

        public UdProgressBar( )
        {
            this.Size=new Size(150,15);
            // ResizeRedraw repaints on every resize, which the fill needs because its width is
            // computed from Width.
            SetStyle(ControlStyles.ResizeRedraw|ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer,true);
            SetStyle(ControlStyles.SupportsTransparentBackColor,true);
            BackColor=Color.Transparent;
        }

        #region Member Attributes

        /// <summary>
        /// Corner radius passed to the path builder in OnPaint; the setter only invalidates when
        /// the value actually changes.
        /// </summary>
        private int _Radius=5;
        public int Radius
        {
            get{return _Radius;}
            set
            {
                if(_Radius!=value)
                {
                    _Radius=value;
                    Invalidate();
                }
            }
        }
        #endregion

        #region Public Properties

        private Color _BarUpColor=Color.FromArgb(34,162, 222);
        [DefaultValue(typeof(Color), "34,162, 222"), Category("ProgressBar"), Description("ProgressBar BarUpColor")]
        public Color BarUpColor
        {
            get{return _BarUpColor;}
            // Neither this setter nor BarDownColor's invalidates, so a new bar color appears only
            // at the next repaint.
            set{ _BarUpColor=value;}
        }
        
        private Color _BarDownColor=Color.FromArgb(22, 137, 208);
        [DefaultValue(typeof(Color), "22, 137, 208"), Category("ProgressBar"), Description("ProgressBar BarDownColor")]
        public Color BarDownColor
        {
            get{return _BarDownColor;}
            set{ _BarDownColor=value;} 
        }
        

        private Color _BackgroundColor=Color.Black;
        [Category("ProgressBar"), Description("ProgressBar BackgroundColor")]
        public Color BackgroundColor
        {
        	get{return _BackgroundColor;} 
        	set {_BackgroundColor=value;Invalidate();} 
        }
        
        private int _Value=0;
        [Category("ProgressBar"), RefreshProperties(RefreshProperties.All), Description("The current value for the ProgressBar, in the range specified by the Minimum and Maximum properties.")]
        public int Value
        {
            get{return _Value;}
            set
            { 
                // Out-of-range values throw rather than clamp: with Minimum 0 and Maximum 100,
                // setting 101 or -1 raises ArgumentException and leaves Value unchanged.
                if(value<_Minimum)
                {
                    throw new ArgumentException("'" + value + "' is not a valid value for 'Value'.\n" +"'Value' must be between 'Minimum' and 'Maximum'.");
                    
                }
                else if(value>_Maximum)
                {
                    throw new ArgumentException("'" + value + "' is not a valid value for 'Value'.\n" +"'Value' must be between 'Minimum' and 'Maximum'.");
                }
                
                
                _Value=value;
                Invalidate();
            }
        }

        private int _Minimum=0;
        [RefreshProperties(RefreshProperties.All), Category("ProgressBar"), Description("The lower bound of the range this ProgressBar is working with.")] public int Minimum
        {   
            get{return _Minimum;}
            set
            {
                // Raising Minimum drags Maximum and Value up with it: with Maximum 100 and Value
                // 40, setting Minimum to 150 makes all three 150.
                _Minimum=value;
                if(_Minimum>_Maximum)
                    _Maximum=_Minimum;
                if(_Minimum>_Value)
                    _Value=_Minimum;
                Invalidate();
            }
        }
        private int _Maximum=100;
        [RefreshProperties(RefreshProperties.All),Category("ProgressBar"), Description("The uppper bound of the range this ProgressBar is working with.")] public int Maximum
        {
            get{return _Maximum;}
            set
            {
                // Lowering Maximum pulls Value and Minimum down: with Minimum 0 and Value 40,
                // setting Maximum to -10 leaves Value and Minimum at -10.
                _Maximum=value;
                if(_Maximum<_Value)
                    _Value=_Maximum;
                if(_Maximum<_Minimum)
                    _Minimum=_Maximum;

                Invalidate();
            }
        }

        /// <summary>
        /// Amount PerformStep adds and PerformStepBack subtracts.
        /// </summary>
        private int _Step=10;
        [Category("ProgressBar"), Description("The amount to jump the current value of the control by when the Step() method is called.")]
        public int Step
        {
            get{return _Step;}
            set{_Step=value;Invalidate();}
        }
        


        private Color _BorderColor=Color.FromArgb(51,51,51);
        [DefaultValue(typeof(Color), "Gray"), Category("ProgressBar"), Description("The border color of ProgressBar")]
        public Color BorderColor
        {
            get{return _BorderColor;}
            set{_BorderColor=value;Invalidate();}
        }

        #endregion
        #region Member functions

        public void PerformStep()
        {
            // With Value 95, Maximum 100 and Step 10, Value becomes 105 and is capped at 100; a
            // Value already at Maximum is left there.
            if (_Value < _Maximum)
            {
                _Value += _Step;
                if (_Value > _Maximum)
                    _Value = _Maximum;
            }
            else
            {
                _Value = _Maximum;
            }
            Invalidate();
        }

        public void PerformStepBack()
        {
            if (_Value > _Minimum)
            {
                _Value -= _Step;
                if (_Value < _Minimum)
                    _Value = _Minimum;
            }
            else
            {
                _Value = _Minimum;
            }
            Invalidate();
        }
        public void Increment(int value)
        {
            // Same capping as PerformStep but with the caller's amount: Increment(30) from 80 with
            // Maximum 100 gives 100.
            if (_Value < _Maximum)
            {
                _Value += value;
                if (_Value > _Maximum)
                    _Value = _Maximum;
            }
            else
            {
                _Value = _Maximum;
            }
            Invalidate();
        }
        public void Decrement(int value)
        {
            // Mirror of Increment: Decrement(30) from 20 with Minimum 0 gives 0.
            if (_Value > _Minimum)
            {
                _Value -= value;
                if (_Value < _Minimum)
                    _Value = _Minimum;
            }
            else
            {
                _Value = _Minimum;
            }
            Invalidate();
        }
        #endregion

        #region Eents handler
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // Skips painting while the control has no area.
                if(Width>0&&Height>0)
                {
                    e.Graphics.SmoothingMode=SmoothingMode.AntiAlias;
                    GraphicsPath graphicsPath=GDIHelper.CreateGraphicsPath(-1,-1,Width+1,Height+1,_Radius);

                    Brush backgroundBrush=new SolidBrush(ControlPaint.Dark(_BackgroundColor));
                    e.Graphics.FillPath(backgroundBrush,graphicsPath);

                    // Setting Region to the path clips the control's drawing and mouse hit testing
                    // to that shape.
                    this.Region=new Region(graphicsPath);
                    backgroundBrush.Dispose();

                    // An empty range would divide by zero in the fill-width formula, so only the
                    // border is drawn.
                    if(_Maximum==_Minimum)
                    {
                        DrawBorder(e.Graphics,0);
                        return ;
                    }
                    if (_Value == _Minimum)
                    {
                        DrawBorder(e.Graphics, 0);
                        return;
                    }

                    // Integer arithmetic truncates: Width 150, Minimum 0, Maximum 100, Value 40
                    // gives 150*40/100 = 60 pixels; Value 1 of 0..200 gives 150/200 = 0, handled
                    // next.
                    int fillWidth=Width*(_Value-_Minimum)/(_Maximum-_Minimum);
                    if (fillWidth == 0)
                    {
                        DrawBorder(e.Graphics, fillWidth);
                        return;
                    }
                    // The border is drawn before the fill, so the fill is painted over any border
                    // pixels it overlaps.
                    DrawBorder(e.Graphics,fillWidth);

                    Rectangle fillRectangle=new Rectangle(0,0,fillWidth-1,Height-1);
                    // The vertical gradient starts from a lightened BarUpColor at the top;
                    // SetBlendTriangularShape(0.9F) makes BarDownColor peak at 90% of the height
                    // and fade back toward the lighter color at the bottom.
                    LinearGradientBrush fillGradientBrush = new LinearGradientBrush(fillRectangle, ControlPaint.Light(_BarUpColor), _BarDownColor  , LinearGradientMode.Vertical  );
                    fillGradientBrush.SetBlendTriangularShape(0.9F);
                    e.Graphics.FillRectangle(fillGradientBrush, fillRectangle);
                    graphicsPath.Dispose();
                }
            }
            catch{}

        }

        /// <summary>
        /// Draws full-width lines at y = 1 and y = Height - 1 in a darkened BorderColor with a 0.30
        /// pen.
        /// </summary>
        protected void DrawBorder(Graphics g,int fillWidth)
        {
            try
            {
                Color borderColor=ControlPaint.Dark(_BorderColor);
                g.DrawLine(new Pen(borderColor,0.30f),new Point(0,1),new Point(Width,1));
                g.DrawLine(new Pen(borderColor, 0.30f), new Point(0,  Height-1), new Point(Width,Height-1));
            }
            catch
            { }
        }
        #endregion
    }
}
