/*
 * Draws one selectable text row as an owner-painted control that highlights itself while the
 * pointer is over it. Mouse enter and leave set or clear the selection flag and invalidate, and
 * OnPaint reads that flag to pick both the fill color and the text color. The IsSelected and
 * SelectedBackColor setters also repaint, but the next enter or leave event overrides any
 * selection set from outside.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace urDrive.WindowsFormsControlLibrary.ComboBoxView
{
    public class Item : Control
    {
        private bool _IsSelected;
        private Color _SelectedBackColor = Color.FromArgb(0x85, 0x8b, 0x87);
        /// <summary>
        /// Vertical text offset in pixels from the top edge; the left offset is fixed at 5 in
        /// OnPaint.
        /// </summary>
        private int _topSpancing = 4;

        public Item()
        {
            // UserPaint makes OnPaint draw the whole control, and SupportsTransparentBackColor
            // lets BackColor be transparent.
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor |
                   ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
            this.Height = 20;

            this.Font = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel, 0x86);
            this.MouseEnter += new EventHandler(Item_MouseEnter);
            this.MouseLeave += new EventHandler(Item_MouseLeave);
        }

        void Item_MouseLeave(object sender, EventArgs e)
        {
            // Clears the highlight whatever set it, including an earlier IsSelected assignment.
            _IsSelected = false;  
            Invalidate();
        }

        void Item_MouseEnter(object sender, EventArgs e)
        {
            _IsSelected = true;
            Invalidate();            
        }

        public Item(string text)
            : this()
        {
            this.Text = text;
        }

        public Color SelectedBackColor
        {
            get
            {
                return _SelectedBackColor;
            }
            set
            {
                this._SelectedBackColor = value;
                Invalidate();
            }
        }
        public bool IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                this._IsSelected = value;
                Invalidate();
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (_IsSelected)
            {
                g.FillRectangle(new SolidBrush(this._SelectedBackColor), this.ClientRectangle);
            }
            else
            {
                g.FillRectangle(new SolidBrush(this.BackColor), this.ClientRectangle);
            }
            if (_IsSelected)
            {
                // White is fixed here rather than taken from a property, so highlighted text color
                // can't be changed from outside.
                g.DrawString(this.Text, this.Font, new SolidBrush(Color.White), 5F, _topSpancing);
            }
            else
            {
                g.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor), 5F, _topSpancing);
            }
        }
    }  
}
