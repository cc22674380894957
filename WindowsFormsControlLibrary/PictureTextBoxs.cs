/*
 * Wraps one borderless UDTextBoxs child inside a user-painted, double-buffered control that
 * accepts a transparent BackColor, so whatever is behind it shows through. Text, Font, ForeColor,
 * MaxLength and OnlyAllowedNumber forward to that child, and OnResize keeps it 2 pixels narrower
 * than the control and centred in it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// Control hosting a borderless transparent text box
    /// </summary>
    public class PictureTextBoxs : System.Windows.Forms.Control
    {
        private bool _onlyAllowedNumber;
        private System.ComponentModel.IContainer components;
        private UDTextBoxs udTextBoxs1;

        /// <summary>
        /// The getter returns the cached field, while the setter also pushes the value into the
        /// child text box.
        /// </summary>
        public bool OnlyAllowedNumber
        {
            get { return _onlyAllowedNumber; }
            set {_onlyAllowedNumber = value; udTextBoxs1.OnlyAllowedNumber = value;}
        }

        public int MaxLength
        {
            get { return udTextBoxs1.MaxLength; }
            set { udTextBoxs1.MaxLength = value; }
        }

        public PictureTextBoxs()
        {
            // Must run first, because the forwarding properties below dereference udTextBoxs1.
            this.InitializeComponent();
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            DoubleBuffered = true;
            // Text is redeclared below to forward to the child, so this clears the child's text
            // rather than the base control's.
            Text = "";
            udTextBoxs1.Text = Text;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            udTextBoxs1.Width = this.Width - 2;
            // Example: a 120x30 control with the 14-pixel-high child gives it width 118 and
            // location (1, 8).
            udTextBoxs1.Location = new Point((this.Width - udTextBoxs1.Width) / 2, (this.Height - udTextBoxs1.Height) / 2);
        }

        /// <summary>
        /// Declared with new, so only code holding a PictureTextBoxs reference reaches the child;
        /// through a Control reference the base property is used instead.
        /// </summary>
        public new Font Font
        {
            get { return udTextBoxs1.Font; }
            set { udTextBoxs1.Font = value; }
        }

        public new Color ForeColor
        {
            get { return udTextBoxs1.ForeColor; }
            set { udTextBoxs1.ForeColor = value; }
        }

        public new string Text
        {
            get { return udTextBoxs1.Text; }
            set { udTextBoxs1.Text = value; }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.udTextBoxs1 = new UDTextBoxs();
            this.SuspendLayout();
            // 
            // udTextBoxs1
            // 
            this.udTextBoxs1.BackAlpha = 0;
            this.udTextBoxs1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.udTextBoxs1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.udTextBoxs1.ForeColor = System.Drawing.Color.White;
            this.udTextBoxs1.Location = new System.Drawing.Point(0, 0);
            this.udTextBoxs1.Name = "udTextBoxs1";
            this.udTextBoxs1.Radius = 5;
            this.udTextBoxs1.Size = new System.Drawing.Size(100, 14);
            this.udTextBoxs1.TabIndex = 0;
            // 
            // PictureTextBoxs
            // 
            this.Controls.Add(this.udTextBoxs1);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
