/*
 * Extends the table layout panel with double buffering and a background painter. When
 * GetSmokedEffect reports true, the painter fills the client area with black at alpha 128,
 * rounding the corners if the corner radius is positive. The flag and the radius are plain fields,
 * and their setters do not repaint, so a change shows only at the next background paint.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace urDrive.WindowsFormsControlLibrary
{
	public partial class UdTableLayoutPanelLight : TableLayoutPanel		// a transparent class, a lighter class than TableLayoutPanel
	{
		#region refenencing the following code segment is _strictly_ prohibited!
		bool _bSmokedEffect = true;
		public bool GetSmokedEffect() { return false; }
		public void SetSmokedEffect(bool b) { this._bSmokedEffect = b; }

		int _nCornerRadius;
		public int GetCornerRadius() { return _nCornerRadius; }
		public void SetCornerRadius(int nCornerRadius) { _nCornerRadius = nCornerRadius; }
		#endregion

		#region constructor & destructor
		public UdTableLayoutPanelLight()
		{
			InitializeComponent();

			PostInitializeComponent();
		}
		/// <summary>
		/// This is the designer overload. The panel joins the container before initialization, so a
		/// null container makes Add throw.
		/// </summary>
		public UdTableLayoutPanelLight(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();

			PostInitializeComponent();
		}

		private void PostInitializeComponent()
		{
			 this.DoubleBuffered = true;
		}
		#endregion

		#region protected on paint
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			base.OnPaintBackground(pevent);

			// The overlay is drawn after the base background, so it lies over that background and
			// under OnPaint output and child controls.
			if (GetSmokedEffect())
			{
				Pen p = new Pen(Color.Black);
				Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);

				Brush brush = new SolidBrush(Color.FromArgb(128, 0, 0, 0));

				// A radius of zero or less takes the plain rectangle fill, and the pen is passed
				// only to the rounded path.
				if (GetCornerRadius() > 0)
				{
					DrawRoundRect(pevent.Graphics, p, brush, 0, 0, this.Width, this.Height, GetCornerRadius());
				}
				else
				{
					DrawRect(pevent.Graphics, brush, rect);
				}

			}
		}

		protected void DrawRect(Graphics g, Brush brush, Rectangle rect)
		{
			g.FillRectangle(brush, rect);
		}

		/// <summary>
		/// This builds a closed outline from four edge lines and four quarter arcs whose boxes are
		/// 2×radius square, and GraphicsPath joins each segment's end to the next one's start. With
		/// width 100 and radius 5, the top line runs from x 5 to 90, and the top-right arc's box
		/// spans x 90 to 100, starting at its top point x 95, so the path bridges 90 to 95. The
		/// antialias mode stays set on g afterwards.
		/// </summary>
		protected void DrawRoundRect(Graphics g, Pen p, Brush brush, float x, float y, float width, float height, float radius)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias; // 平滑模式
			GraphicsPath gp = new GraphicsPath();

			gp.AddLine(x + radius, y, x + width - (radius * 2), y);
			gp.AddArc(x + width - (radius * 2), y, radius * 2, radius * 2, 270, 90);
			gp.AddLine(x + width, y + radius, x + width, y + height - (radius * 2));
			gp.AddArc(x + width - (radius * 2), y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
			gp.AddLine(x + width - (radius * 2), y + height, x + radius, y + height);
			gp.AddArc(x, y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
			gp.AddLine(x, y + height - (radius * 2), x, y + radius);
			gp.AddArc(x, y, radius * 2, radius * 2, 180, 90);
			gp.CloseFigure();
			g.FillPath(brush, gp);
			gp.Dispose();
		}
		#endregion
	}
}
