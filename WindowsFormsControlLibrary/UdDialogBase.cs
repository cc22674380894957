/*
 * A borderless dark dialog base form that paints its own rounded outline, title text, separator
 * lines and close button, and clips the window to a rounded region on each paint. Title height,
 * text, font and the two optional lines invalidate when set, so the next OnPaint redraws with
 * them. A mouse press releases capture and sends a message to the form's own handle. It then
 * closes the form if the press fell inside the close button rectangle recorded by the last paint.
 * A timer tick raises Opacity in 0.1 steps up to Alaph.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
	/// <summary>
	/// UdDialogBase Base
	/// </summary>
	public class UdDialogBase : Form
	{
		private int _Radius = 6;

        [Category("Title")]
        public int TitleHeight
        {
            get { return _titleHeight; }
            set
            {
                _titleHeight = value;
                this.Invalidate();
            }
        }

		/// <summary>
		/// Radius is read by OnPaint for both the clipping region and the fill path; setting it
		/// does not invalidate, so a new value shows on the next repaint.
		/// </summary>
		public int Radius
		{
			get{return _Radius;}
			set{_Radius=value;}
		}
		public double BASEOpacity
		{
			get{ return this.Opacity;}
			set{this.Opacity=value;}
		}

		private int _titleHeight = 33;
		private Timer _timer = new Timer();
		private Rectangle closeImageRent;
		private string tilteText = string.Empty;
		private Font titleFont=new Font("Arial",10.5f,FontStyle.Bold);
		private ButtonState _buttonState;
		
		private double alaph=1.0;
		/// <summary>
		/// set the Alaph for this form
		/// </summary>
		[DefaultValue(typeof(double),"1"),Description("set the Alaph for this form")]
		public double Alaph
		{
			get{return alaph;}
			set{alaph=value;}
		}

		/// <summary>
		/// 最小化标题文字
		/// </summary>
		[Category("Title")]
		public string TilteText
		{
			set {tilteText = value;this.Invalidate(); }
			get {return tilteText;}
		}

		/// <summary>
		/// 最小化标题文字字体
		/// </summary>
		[Category("Title")]
		public Font TitleFont
		{
			set {titleFont = value;this.Invalidate(); }
			get {return titleFont;}
		}

		private bool showMiddleLine;
		/// <summary>
		/// is show middle line setting
		/// </summary>
		[DefaultValue(typeof(bool),"false"),Description("is show middle line setting")]
		public bool ShowMiddleLine
		{
			get{return this.showMiddleLine;}
			set{showMiddleLine=value;this.Invalidate();}
		}

		private bool feedbackLine;
		/// <summary>
		/// Feedback Line on show
		/// </summary>
		[Description("Feedback Line on show"),DefaultValue(typeof(bool),"false")]
		public bool FeedbackLine
		{
			get{return this.feedbackLine;}
			set{feedbackLine = value;this.Invalidate();}
		}

		public UdDialogBase()
		{
			FormBorderStyle = FormBorderStyle.None;
			Opacity = 1.0;
			this.BackColor=Color.Black;
			ShowMiddleLine = false;
		}
		/// <summary>
		/// Each tick, 50 ms apart once OnLoad has set the interval, adds 0.1 and clamps to alaph.
		/// Starting at 0.5 with alaph 0.95, the fifth tick reaches 1.0, which is clamped to 0.95
		/// and stops the timer.
		/// </summary>
		private void _timer_Tick(object sender, EventArgs e)
		{
			this.Opacity += 0.1;
			if (this.Opacity >= alaph)
			{
				this.Opacity = alaph;
				_timer.Stop();
			}
		}

		/// <summary>
		/// 获取显示的关闭按钮图标
		/// 从本身资源文件获取，如果用户自己绘制，重写此方法
		/// </summary>
		/// <returns></returns>
		protected virtual Image GetCloseImage()
		{
			return Properties.Resources.Close;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Invalidate();
		}

		protected override void OnLoad(EventArgs e)
		{
			_timer.Interval = 50;
			_timer.Tick += new EventHandler(_timer_Tick);
			this.CenterToParent();
			base.OnLoad(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// The region is rebuilt on every paint so it follows the current Width, Height and
			// Radius; the path starts at -1,-1 and reaches one pixel past the width and height.
			Region = new Region(GDIHelper.CreateGraphicsPath(-1, -1, Width + 1, Height + 1, _Radius));
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			DrawBackground(e.Graphics);
			DrawLines(e.Graphics);
			DrawCaption(e.Graphics);
		    DrawCloseButton(e.Graphics);
		}

		private void DrawBackground(Graphics g)
		{
			ColorBlend cb = new ColorBlend();
			Color color1 = ControlPaint.Light(Color.FromArgb(32, 32, 32));
			Color color2 = ControlPaint.Dark(color1);
			Color color3 = ControlPaint.Dark(color2);
			Color color4 = ControlPaint.Dark(color3);
			cb.Colors = new Color[] { color1, color2 };
			// The four positions pair with the four colors assigned next, each darker than the one
			// before. The top 15 percent shades from color1 to color2, and the rest darkens down
			// to color4.
			cb.Positions = new float[] { 0f, 0.15f, 0.65f, 1f };
			cb.Colors = new Color[] { color1, color2, color3, color4 };
			LinearGradientBrush lgb = new LinearGradientBrush(ClientRectangle, color1, color4, LinearGradientMode.Vertical);
			lgb.InterpolationColors = cb;
			g.FillPath(lgb,
				GDIHelper.CreateGraphicsPath( -1, -1,
				                             Width + 1, Height + 1, _Radius));
		}

		private void DrawLines(Graphics g)
		{
			Pen myPen = new Pen(ControlPaint.Light(Color.FromArgb(85, 85, 85)), 1);

			// Title separator at y equal to TitleHeight, 33 by default, inset 4 px on the left and
			// 8 px on the right.
			g.DrawLine(myPen, new Point(4, _titleHeight), new Point(Width - 8, _titleHeight));

			//顶部边线
			g.DrawLine(myPen, new PointF(4, -0.5f), new PointF(Width - 4, -0.5f));
			Rectangle rect = new Rectangle(-1, -1, Width + 1, Height + 1);
			g.DrawArc(myPen, rect.X, rect.Y, _Radius * 2, _Radius * 2, 180, 90);
			g.DrawArc(myPen, rect.X + rect.Width - _Radius * 2, rect.Y, _Radius * 2, _Radius * 2, 270, 90);
			g.DrawLine(myPen, new Point(0, 4), new Point(0, Height - 4));
			if (ShowMiddleLine)
			{
				// With the default title height of 33, the middle divider runs at half the width
				// from y 63 down to 30 px above the bottom edge.
				g.DrawLine(myPen, new PointF(Width / 2, _titleHeight + 30), new PointF(Width / 2, Height-30));
			}
			if (feedbackLine)
			{
				// The feedback line sits at a fixed y of 188 whatever the form height.
				g.DrawLine(myPen, new PointF(4, 188), new PointF(Width - 8, 188));
			}
		}

		private void DrawCaption(Graphics g)
		{
			SizeF size = g.MeasureString(tilteText, titleFont);
			// Centers the text vertically in the title band: a measured height of 17 gives y = (33
			// - 17) / 2 = 8.
			g.DrawString(tilteText, titleFont, new SolidBrush(Color.White), 
				new PointF(14, (_titleHeight - size.Height) / 2));
		}

	    private void DrawCloseButton(Graphics g)
		{
			Image bgImg = _buttonState == ButtonState.Normal? Properties.Resources.BTN_popup_close:Properties.Resources.BTN_popup_close_click;
            g.DrawImage(bgImg, new Point(Width - bgImg.Size.Width - 9,8));
			// The stored rectangle matches where the image was drawn, and OnMouseDown hit-tests
			// against it. Before the first paint it is empty, so no press can close the form.
			closeImageRent = new Rectangle(Width - bgImg.Size.Width - 9, 8, bgImg.Width, bgImg.Height);
		}
		

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Capture is released and the message sent before the close hit test runs, so
			// SendMessage has returned by the time Close may be called.
			Win32API.ReleaseCapture();
			Win32API.SendMessage(Handle, 0x112, 0xF012, 0);
			if (closeImageRent.Contains(e.Location))
			{
				_buttonState=ButtonState.Clicked;
				Close();
			}
		}


	    #region ~Windows Form 设计器生成的代码 ~

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UdDialogBase));
            this.SuspendLayout();
            // 
            // UdDialogBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 238);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "UdDialogBase";
            this.ResumeLayout(false);
		}

		#endregion
	}
}
