/*
 * Lays out a vertical list of ImageItem controls inside a double-buffered panel that hides itself
 * when it loses focus. Add appends an item and resizes the panel. The child controls are only
 * positioned and attached during OnPaint through AddItem, so new items show up on the next
 * repaint. clearAll empties both the child controls and the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    public class ImageItems : Control
    {
        public List<ImageItem> DataSource
        {
            get { return _DataSource; }
            set { _DataSource = value; }
        }
        private List<ImageItem> _DataSource = new List<ImageItem>();

        private int itemHeight = 20;
        private int _LeftSpacing = 0;
        private int _TopSpancing = 0;
        private int itemWidth = 0;
        private System.ComponentModel.IContainer components;

        public ImageItems()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
            this.LostFocus += new EventHandler(ImageItems_LostFocus);
        }

        /// <summary>
        /// Losing focus hides the panel, so it closes as soon as the user clicks elsewhere.
        /// </summary>
        private void ImageItems_LostFocus(object sender, EventArgs e)
        {
            Hide();
        }


        public void Add(ImageItem item)
        {
            _DataSource.Add(item);
            // Item width follows the panel width: with Width 100 and _LeftSpacing 0, each item
            // becomes 132 pixels wide.
            itemWidth = this.Width - _LeftSpacing * 2+32;
            // Each item takes 20 pixels, so three items give a height of 60 plus _TopSpancing.
            this.Height = _DataSource.Count * itemHeight + _TopSpancing;
        }
        public void clearAll()
        {
            this.Controls.Clear();
            _DataSource.Clear();
            itemWidth = 0;
            this.Height = 0;
            Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // The region is rebuilt from the current Width and Height on every paint, so after a
            // resize the control is clipped to its new size.
            GraphicsPath path = urDrive.Utility.GDIHelper.CreateGraphicsPath(-1, -1, Width, Height, 5);
            this.Region = new Region(path);

            AddItem();
        }
        /// <summary>
        /// Places item i at _TopSpancing + i * 20 and stretches it to itemWidth, so list order
        /// becomes top-to-bottom order.
        /// </summary>
        private void AddItem()
        {
            for (int i = 0; i < _DataSource.Count; i++)
            {
                ImageItem item = _DataSource[i];
                item.Width = itemWidth;
                item.Location = new Point(_LeftSpacing, _TopSpancing + i * itemHeight);
                this.Controls.Add(item);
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
