/*
 * A panel that works as a drop-down menu: a vertical stack of clickable text labels over a filled,
 * rounded outline. InitDropDownMenuPanel sizes the panel at one label height per entry. It builds
 * the labels on its first call and only changes their text on later calls. Hovering a label
 * highlights it and gives the panel focus. Leaving a label restores its colors and raises
 * mTHeadIconMovedLeave if the cursor is near the side or bottom edges; losing focus raises the
 * same event. A click hands the label's text to LabelClickCallback, and OnPaint fills the rounded
 * path and clips the control's Region to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UDropDownMenuPanel : UPanel
    {
        private IContainer components;
        int _mylabelNumer = 0;

        public delegate void _mylabelClickFunDele(string labelName);

        /// <summary>
        /// Called with the clicked label's Text; while null, clicks do nothing.
        /// </summary>
        public _mylabelClickFunDele LabelClickCallback;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        /// <summary>
        /// Fill color used by OnPaint; the public BackColor property reads and writes this field
        /// rather than the base color.
        /// </summary>
        Color _BackColor = Color.WhiteSmoke;
        /// <summary>
        /// Corner radius in pixels, also used by MouseLeave_ForLabel as the width of the left and
        /// right edge bands that count as leaving the panel.
        /// </summary>
        int _Radius = 1;
        /// <summary>
        /// Alpha passed to Color.FromArgb when filling; it must stay within 0 to 255.
        /// </summary>
        int _Alpha = 255;
        /// <summary>
        /// Height of each label row; the panel height is this times the label count, so set it
        /// before InitDropDownMenuPanel.
        /// </summary>
        int _mylabelHeight = 22;
        /// <summary>
        /// Labels created by the first InitDropDownMenuPanel call, top to bottom; later calls reuse
        /// them by index.
        /// </summary>
        List<Label> myLabelList = new List<Label>();

        #region 微软控件

        /// <summary>
        /// Raised by OnLostFocus and by MouseLeave_ForLabel when the cursor ends up near the
        /// panel's sides or bottom.
        /// </summary>
        public event EventHandler mTHeadIconMovedLeave;

        #endregion


        #region 构造

        public UDropDownMenuPanel()
        {
            InitializeComponent();
            // Painting background and OnPaint into one buffer keeps the filled path from
            // flickering on repaint.
            this.SetStyle(
            ControlStyles.AllPaintingInWmPaint |
            ControlStyles.OptimizedDoubleBuffer, true);

            this.DoubleBuffered = true;
        }

        #endregion

        /// <summary>
        /// 下拉菜单里面lable的高度，default 22
        /// </summary>
        public int LabelHeight { get { return _mylabelHeight; } set { _mylabelHeight = value; } }

        #region Rectangle Properties
        /// <summary>
        /// 获取和设置按钮的圆滑角度
        /// </summary>
        public int Radius
        {
            get { return _Radius; }
            set { _Radius = value; this.Invalidate(); }
        }

        /// <summary>
        /// 透明度
        /// </summary>
        public int Alpha
        {
            get { return _Alpha; }
            set { _Alpha = value; this.Invalidate(); }
        }

        /// <summary>
        /// 底色
        /// </summary>
        public new Color BackColor
        {
            get { return _BackColor; }
            // The base color is forced transparent so that the only visible color is the path fill
            // OnPaint draws from _BackColor.
            set { _BackColor = value; base.BackColor = Color.Transparent; this.Invalidate(); }
        }
        #endregion

        #region 初始化函数
        /// <summary>
        /// 初始化下拉菜单标签
        /// </summary>
        /// <param name="LabelNameArr">下拉菜单label名称</param>
        /// <param name="numOfLabel">下拉菜单label名称数量</param>
        /// <param name="LabelWidth">下拉菜单label宽度</param>
        public void InitDropDownMenuPanel(string[] LabelNameArr, int numOfLabel, int LabelWidth)
        {
            // Example: four names with the default row height of 22 give a panel 88 pixels tall.
            _mylabelNumer = numOfLabel;
            this.Width = LabelWidth;
            this.Height = _mylabelHeight * numOfLabel;

            if (LabelNameArr != null)
            {
                // Labels are built only once, so the count and width from the first call persist.
                // On every call numOfLabel must not exceed LabelNameArr.Length, and on later calls
                // it must not exceed the number of labels first created.
                if (myLabelList.Count == 0)
                {
                    for (int i = 0; i < numOfLabel; i++)
                    {
                        Label MyLabel = new Label();
                        MyLabel.AutoSize = false;
                        MyLabel.Font = new Font(("Arial"), (float)(9), FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                        MyLabel.ForeColor = Color.Black;
                        // Each label is placed directly below the previous one; the third label (i
                        // = 2) starts at y = 44 with the default height.
                        MyLabel.Location = new Point(0, i * _mylabelHeight);
                        MyLabel.Margin = new Padding(4, 0, 4, 0);
                        MyLabel.Name = " label";
                        MyLabel.Width = LabelWidth;
                        MyLabel.Height = _mylabelHeight - 0;
                        MyLabel.TabIndex = 2;
                        MyLabel.Text = LabelNameArr[i];
                        MyLabel.BackColor = Color.Transparent;
                        MyLabel.BorderStyle = BorderStyle.None;
                        MyLabel.TextAlign = ContentAlignment.MiddleRight;
                        // All labels share these handlers, which find the label through the sender
                        // argument.
                        MyLabel.MouseMove += new MouseEventHandler(MouseMove_ForLabel);
                        MyLabel.MouseLeave += new EventHandler(MouseLeave_ForLabel);
                        MyLabel.MouseClick += new MouseEventHandler(MouseClick_ForLabel);
                        this.Controls.Add(MyLabel);

                        myLabelList.Add(MyLabel);
                    }
                }
                else
                {
                    for (int i = 0; i < numOfLabel; i++)
                    {
                        myLabelList[i].Text = LabelNameArr[i];
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// 重绘
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            Graphics g = pe.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // The path spans the whole client area, so the fill and the clip region both match the
            // control's size.
            GraphicsPath ButtonPath = CreateGraphicsPath(0, 0,
                this.Width, this.Height, _Radius);
            // Fills with BackColor at the current Alpha; e.g. Alpha 128 gives a half-transparent
            // fill.
            g.FillPath(new SolidBrush(Color.FromArgb(_Alpha, _BackColor)), ButtonPath);
            SolidBrush ButtonColorBrush = new SolidBrush(Color.FromArgb(30, Color.Gainsboro));

            Pen ButtonBorder = new Pen(Color.Black, 1f);

            // Setting Region to the path cuts the control to the rounded shape, so the corners
            // outside it are neither painted nor hit by the mouse.
            this.Region = new Region(ButtonPath);
        }

        /// <summary>
        /// 失去焦点
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLostFocus(EventArgs e)
        {

            // Because hovering a label focuses the panel, moving focus elsewhere later ends up
            // here and reports the menu as left.
            base.OnLostFocus(e);
            if (mTHeadIconMovedLeave != null)
            {
                mTHeadIconMovedLeave(this, e);
            }
        }

        #region Label watch

        private void MouseMove_ForLabel(object sender, EventArgs e)
        {
            Label label = sender as Label;
            // Hover state: dark gray background with light text, undone in MouseLeave_ForLabel.
            label.BackColor = Color.FromArgb(255, 68, 68, 68);
            label.ForeColor = Color.WhiteSmoke;

            // Taking focus here is what lets OnLostFocus fire once the user moves on to something
            // else.
            this.Focus();
        }


        private void MouseLeave_ForLabel(object sender, EventArgs e)
        {
            Label label = sender as Label;
            label.BackColor = Color.Transparent;
            label.ForeColor = Color.Black;

            //判断鼠标位置不在控件上时触发 mTHeadIconMovedLeave

            Point p = PointToClient(Cursor.Position);

            // The cursor counts as outside when it is within Radius of the left or right edge,
            // past them, or on or below the last row. With Width 120 and Radius 1 this means X <
            // 1, X > 119, or Y > Height - 1. Moving between labels or off the top does not raise
            // the event.
            if ((p.X < _Radius) || (p.X > (this.Width - _Radius)) || (p.Y > (this.Height - 1)))
            {
                if (mTHeadIconMovedLeave != null)
                {
                    mTHeadIconMovedLeave(this, e);
                }
            }

        }

        private void MouseClick_ForLabel(object sender, EventArgs e)
        {
            Label label = sender as Label;

            if (LabelClickCallback != null)
            {
                // The label's visible text, not its Name, identifies the chosen entry.
                LabelClickCallback(label.Text);
            }
        }
        #endregion

        #region 各种画图函数
        /// <summary>
        /// 全部画图函数
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        private GraphicsPath CreateGraphicsPath(int x, int y,
            int width, int height, int radius)
        {
            // The path runs clockwise from the top edge. Each corner is an arc of diameter 2 *
            // radius, and GraphicsPath joins consecutive segments with straight lines.
            GraphicsPath MyPath = new GraphicsPath();

            MyPath.AddLine(x + radius, y, x + width - (radius * 2), y);
            MyPath.AddArc(x + width - (radius * 2), y, radius * 2, radius * 2, 270, 90);
            MyPath.AddLine(x + width, y + radius, x + width, y + height - (radius * 2));
            MyPath.AddArc(x + width - (radius * 2), y + height - (radius * 2),
                radius * 2, radius * 2, 0, 90);
            MyPath.AddLine(x + width - (radius * 2), y + height, x + radius, y + height);
            MyPath.AddArc(x, y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            MyPath.AddLine(x, y + height - (radius * 2), x, y + radius);
            MyPath.AddArc(x, y, radius * 2, radius * 2, 180, 90);
            // Closing the figure joins the last arc back to the start of the top edge so the fill
            // and Region form one closed shape.
            MyPath.CloseFigure();

            return MyPath;
        }


        /// <summary>
        /// 上半部宽度为width，下半部宽度为width-行头宽度的画图函数
        /// </summary>
        /// <param name="x">起点X坐标</param>
        /// <param name="y">起点Y坐标</param>
        /// <param name="width">宽</param>
        /// <param name="height">高</param>
        /// <param name="radius">Radius变量</param>
        /// <returns></returns>
        private GraphicsPath CreateTopPath(int x, int y,
            int width, int height, int radius)
        {
            // Builds only the upper half: rounded top corners, sides down to height / 2, then a
            // straight line across at height / 2; the figure is not closed.
            GraphicsPath MyPath = new GraphicsPath();

            MyPath.AddLine(x + radius, y, x + width - (radius * 2), y);
            MyPath.AddArc(x + width - (radius * 2), y, radius * 2, radius * 2, 270, 90);
            MyPath.AddLine(x + width, y + radius, x + width, height / 2);
            MyPath.AddLine(0, height / 2, width, height / 2);
            MyPath.AddLine(x, height / 2, x, y + radius);
            MyPath.AddArc(x, y, radius * 2, radius * 2, 180, 90);

            return MyPath;
        }
        #endregion


    }
}
