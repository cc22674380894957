/*
 * A list-style row control that paints an optional icon at the left and its text beside it,
 * filling the background with a highlight color while the pointer is over it. The two-argument
 * constructor wires the mouse enter and leave handlers that toggle _IsSelected and repaint, so
 * only items built that way highlight on hover. OnPaint reads _IsSelected to choose both the
 * background fill and the text color.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace urDrive.WindowsFormsControlLibrary
{
    public class ImageItem : Control
    {
        public ImageItem()
        {
            InitializeComponent();
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);//设置双缓存，这样背影才能透明

            //双缓冲
            this.DoubleBuffered = true;
        }

        private Image _Image;

        private Color _SelectedBackColor = Color.FromArgb(75, 67, 65);

        private bool _IsSelected;

        public Image Image
        {
            get { return _Image; }
            // Setting the image does not invalidate, so a new image appears only on the next
            // repaint.
            set { _Image = value; }
        }

        public Color SelectedBackColor
        {
            get { return _SelectedBackColor; }
            set { _SelectedBackColor = value; }
        }

        public bool IsSelected
        {
            get { return _IsSelected; }
            // This setter lets callers turn the highlight on or off directly; the next mouse enter
            // or leave overrides it.
            set { _IsSelected = value; this.Invalidate(); }
        }

        private int _LeftSpacing = 5;
        private int _topSpancing = 1;
        private IContainer components;

        public ImageItem(Image image,string text):this()
        {
            base.BackColor = Color.Transparent;
            _Image = image;
            this.Text = text;
            MouseEnter += new EventHandler(ImageItem_MouseEnter);
            MouseLeave += new EventHandler(ImageItem_MouseLeave);
            if (_Image != null)
            {
                // Height is fixed at 20 only when an icon is given; without one the default
                // control height stays.
                this.Height = 20;
            }
            this.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
        }

       /// <summary>
       /// 鼠标进入
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        void ImageItem_MouseEnter(object sender, EventArgs e)
        {
            _IsSelected = true;
            this.Invalidate();
        }

       /// <summary>
       /// 鼠标离开
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        void ImageItem_MouseLeave(object sender, EventArgs e)
        {
            _IsSelected = false;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            //平滑边缘，提高绘制质量
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (_IsSelected)
            {
               
                    g.FillRectangle(new SolidBrush(_SelectedBackColor), ClientRectangle);
                
            }
            else
            {
                g.FillRectangle(new SolidBrush(this.BackColor),ClientRectangle);
               
            }
            if (this.Image != null)
            {
                // The icon is drawn at its natural size from (5, 1), so an icon wider than 20
                // pixels runs under the text that starts at x = 25.
                g.DrawImage(this.Image, _LeftSpacing, _topSpancing, this.Image.Width, this.Image.Height);
            }
            // Selected rows use white text on the highlight color; otherwise ForeColor is drawn
            // over BackColor, which the two-argument constructor sets transparent.
            if (_IsSelected)
            {
                g.DrawString(this.Text, this.Font, new SolidBrush(Color.White), 25, _topSpancing);
            }
            else
            {
                g.DrawString(this.Text, this.Font, new SolidBrush(ForeColor), 25, _topSpancing);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
