/*
 * A user control that acts as the clickable header of a drop-down: a read-only UdTextBox fills the
 * area and shows the title, and a picture box docked right shows the arrow. Four inputs feed the
 * single MyTitleClicked event, each passing its original sender: a click on the text box, a mouse
 * press on its inner TransparentTextBox, a click on the arrow, and a click on the control itself.
 * OnPaint rebuilds the control's clipping region from a GDIHelper path on every paint. The colour
 * and BackColor properties forward to the text box instead of keeping their own state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UdComboBoxTitle : System.Windows.Forms.UserControl
    {
        private GDIHelper gdiHelper = new GDIHelper();

        #region 成员变量
        private int _myComboBoxTitleAlpha = 200;
        /// <summary>
        /// Radius handed to GDIHelper.CreateGraphicsPath in OnPaint; a change takes effect at the
        /// next paint.
        /// </summary>
        private int _myComboBoxTitleRoundRadius = 6;
        private Color _gradientStartingBackColor = Constants.LinearGradientStartingColor;
        private Color _gradientEndBackColor = Constants.LinearGradientEndColor;
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required by the Designer
        /// </summary>
        private System.ComponentModel.IContainer components;



        private UdTextBox lblTitle;
        private System.Windows.Forms.PictureBox picDown;
        private bool _blnlstDetailHide;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The BackColor assigned near the end goes to lblTitle through the override at the bottom
        /// of the class, because lblTitle already exists at that point.
        /// </summary>
        private void InitializeComponent()
        {
            this.picDown = new System.Windows.Forms.PictureBox();
            this.lblTitle = new UdTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.picDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // picDown
            // 
            this.picDown.Dock = System.Windows.Forms.DockStyle.Right;
            this.picDown.Image = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.down;
            this.picDown.Location = new System.Drawing.Point(165, 0);
            this.picDown.Name = "picDown";
            this.picDown.Size = new System.Drawing.Size(23, 24);
            this.picDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picDown.TabIndex = 4;
            this.picDown.TabStop = false;
            this.picDown.Click += new System.EventHandler(this.picDown_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.BorderColor = System.Drawing.Color.Black;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.ForeColor = Color.WhiteSmoke;
            this.lblTitle.IsSearchTextBox = false;
            this.lblTitle.LinearGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(189)))), ((int)(((byte)(198)))));
            this.lblTitle.LinearGradientStart = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(150)))), ((int)(((byte)(160)))));
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.PassworChar = '\0';
            this.lblTitle.ReadOnly = true;
            this.lblTitle.Size = new System.Drawing.Size(188, 24);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.TabStop = false;
            this.lblTitle.UsedInComboBox = false;
            // 
            // UdComboBoxTitle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.picDown);
            this.Controls.Add(this.lblTitle);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "UdComboBoxTitle";
            this.Size = new System.Drawing.Size(188, 24);
            this.Load += new System.EventHandler(this.MyComboBoxTitle_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// 哪些值(Picturebox=>lstDetail用来保持当前的回单是否按下来显示或者显示上下合理来回切换)
        /// </summary>
        public event EventHandler MyTitleClicked;

        /// <summary>
        /// Overrides two designer values: the text colour becomes Black instead of WhiteSmoke, and
        /// UsedInComboBox becomes true.
        /// </summary>
        public UdComboBoxTitle()
        {
            InitializeComponent();
            //下来文本前置颜色设定
            lblTitle.ForeColor = Color.Black;

            this.lblTitle.Click += new EventHandler(this.lblTitle_Click);
            // The inner TransparentTextBox is hooked on MouseDown, so a click there raises
            // MyTitleClicked on press rather than on release.
            this.lblTitle.TransparentTextBox.MouseDown += new MouseEventHandler(lblTitle_Click);
            //绘图前置为代表当前的是ComboBos的Title
            this.lblTitle.UsedInComboBox = true;

            this.DoubleBuffered = true;
        }

        #region Description&Attribute

        [DefaultValue(typeof(string), "Hello,Taylor;")]
        public string Title
        {
            get
            {
                // The getter trims, so a value set with leading or trailing spaces reads back
                // without them.
                return lblTitle.Text.Trim();
            }
            set
            {
                lblTitle.Text = value;
                // Collapses the selection to the start of the text, so the read-only box shows no
                // highlighted text after an update.
                this.lblTitle.TransparentTextBox.Select(0, 0);
            }
        }
        /// <summary>
        /// 当前Title的整个Region值
        /// <value>高度值</value>
        /// </summary>
        public int TitleHeight
        {
            get
            {
                return this.Height;
            }

            set
            {
                // Keeps the control, the text box and the arrow at one height and makes the arrow
                // square; for example, 30 gives a 30 by 30 arrow beside a text box that fills the
                // rest.
                this.Height = value;
                this.picDown.Height = this.lblTitle.Height = value;
                this.picDown.Width = value;
            }
        }
        /// <summary>
        /// 查看当前是否返回的DEtails信息列表是否被点击过
        /// </summary>
        [DefaultValue(typeof(bool), "false")]
        public bool blnlstDetailHide
        {
            get { return _blnlstDetailHide; }
            set { _blnlstDetailHide = value; }
        }
        /// <summary>
        /// 官方輸入方式的MyComboBoxTitle輸入方式Alpha值
        /// </summary>
        [DefaultValue(typeof(int), "200")]
        public int MyComboBoxTitleAlpha
        {
            get { return _myComboBoxTitleAlpha; }
            set { _myComboBoxTitleAlpha = value; }
        }

        /// <summary>
        /// 自定义MyCOmboBoxAlpha的弧线半径
        /// </summary>
        [DefaultValue(typeof(int), "6")]
        public int MyComboBoxTitleRoundRadius
        {
            get { return _myComboBoxTitleRoundRadius; }
            set { _myComboBoxTitleRoundRadius = value; }
        }

        [DefaultValue(typeof(Color), "Black")]
        public Color GradientStartingBackColor
        {
            get { return this.lblTitle.LinearGradientStart; }
            set { this.lblTitle.LinearGradientStart = value; }
        }
        [DefaultValue(typeof(Color), "Black")]
        public Color GradientEndBackColor
        {
            get { return this.lblTitle.LinearGradientEnd; }
            set { this.lblTitle.LinearGradientEnd = value; }
        }
        #endregion

        /// <summary>
        /// 重写MyLB_Title_Name的图像Paint效果
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            /*加上下面代码为了获取到不要黑边*/
            Rectangle rect = new Rectangle(-1, -1, this.Width + 1, this.Height + 1);
            // The rectangle starts at -1,-1 and reaches one pixel past the size, so the path's
            // edge falls just outside the visible area.
            System.Drawing.Drawing2D.GraphicsPath graphicsPath = GDIHelper.CreateGraphicsPath(rect, this._myComboBoxTitleRoundRadius);

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias; //反锯齿
            e.Graphics.FillPath(new SolidBrush(Color.Transparent), graphicsPath); //填充颜色
            // Setting Region clips both painting and mouse hit testing to the path, so points
            // outside the rounded corners neither draw nor receive clicks.
            this.Region = new Region(graphicsPath);//更改区域
            graphicsPath.Dispose();
        }

        /// <summary>
        /// Relays the event with the inner sender, so subscribers see lblTitle or its inner text
        /// box as sender rather than this control.
        /// </summary>
        private void lblTitle_Click(object sender, EventArgs e)
        {
            if (this.MyTitleClicked != null)
            {
                this.MyTitleClicked(sender, e);

            }
        }
        private void MyComboBoxTitle_Load(object sender, EventArgs e)
        {
            // The control's own Click is hooked at Load rather than in the constructor, so clicks
            // on the bare control raise MyTitleClicked only after Load has run.
            this.Click += new EventHandler(MyComboBoxTitle_Click);
        }

        private void MyComboBoxTitle_Click(object sender, EventArgs e)
        {
            if (this.MyTitleClicked != null)
            {
                this.MyTitleClicked(sender, e);
            }
        }

        private void picDown_Click(object sender, EventArgs e)
        {
            if (this.MyTitleClicked != null)
            {
                this.MyTitleClicked(sender, e);
            }

        }

        /// <summary>
        /// Both get and set act on the text box, and this code never sets the user control's own
        /// base back colour.
        /// </summary>
        public override System.Drawing.Color BackColor
        {
            get
            {
                return this.lblTitle.BackColor;
            }
            set
            {
                this.lblTitle.BackColor = value;
            }
        }
    }
}
