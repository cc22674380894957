/*
 * Shows a translucent dark bar with a checkbox for including the Norton offer, two explanatory
 * labels and two image buttons. Init stores the application messenger and checks the box, and
 * InitLanguage fills all texts from LocalizationWrapper. The checkbox state decides both the right
 * button's Accept or Decline caption and whether the acceptance label is visible. Button clicks
 * become messenger notifications: the left button sends a back message, and the right one sends
 * the Accept or Decline choice.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UdEULANortonCheckBar : UdUserControlBase
    {
        /// <summary>
        /// Null until Init is called; both click handlers use it through GetAppLevelMessenger
        /// without a null check, so clicks require Init to have run first.
        /// </summary>
        protected urDrive.Utility.Messenger mAppLevelMessenger;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private UdButtonImgBg udButtonImgBg1;
        private UdButtonImgBg udButtonImgBg2;
        private CheckBox checkBoxIncludeNorton;
        private Label labelNote;
        private Label labelAccept;

        protected Messenger GetAppLevelMessenger()
        {
            return mAppLevelMessenger;
        }

        public UdEULANortonCheckBar()
        {
            InitializeComponent();

            this.DoubleBuffered = true;

            // The inner picture boxes of each button get their own MouseClick handlers, so a click
            // landing on any of the three pieces reaches the same handler as the button's own
            // Click wired in InitializeComponent.
            this.udButtonImgBg1.pictureBox_left.MouseClick += new MouseEventHandler(udButtonImgBg1_Click);
            this.udButtonImgBg1.pictureBox_mid.MouseClick += new MouseEventHandler(udButtonImgBg1_Click);
            this.udButtonImgBg1.pictureBox_right.MouseClick += new MouseEventHandler(udButtonImgBg1_Click);

            this.udButtonImgBg2.pictureBox_left.MouseClick += new MouseEventHandler(udButtonImgBg2_Click);
            this.udButtonImgBg2.pictureBox_mid.MouseClick += new MouseEventHandler(udButtonImgBg2_Click);
            this.udButtonImgBg2.pictureBox_right.MouseClick += new MouseEventHandler(udButtonImgBg2_Click);

            // Runs after InitializeComponent, so these Arial 12 bold fonts replace the Arial 14
            // regular fonts set in the designer code.
            udButtonImgBg1.TextFont = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            udButtonImgBg2.TextFont = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        }


        /// <summary>
        /// Right-aligns the buttons with a 19 pixel right margin and a 15 pixel gap between them.
        /// With the designer sizes on a 730 wide bar, the right button goes to 730 - 108 - 19 = 603
        /// and the left one to 603 - 15 - 103 = 485.
        /// </summary>
        public void refreshButtonPosisiton()
        {
            this.udButtonImgBg2.Left = this.Width - this.udButtonImgBg2.Width - 19;
            this.udButtonImgBg1.Left = this.udButtonImgBg2.Left - 15 - this.udButtonImgBg1.Width;
        }

        public void InitLanguage()
        {
            this.checkBoxIncludeNorton.Text = LocalizationWrapper.GetLocalizationText("NORTON_CHECKBOX_INCLUDE");
            this.labelNote.Text = LocalizationWrapper.GetLocalizationText("NORTON_LABEL_NOTE");
            this.labelAccept.Text = LocalizationWrapper.GetLocalizationText("NORTON_LABEL_ACCEPT");

            this.udButtonImgBg1.ButtonString = LocalizationWrapper.GetLocalizationText("URDRIVE_EULA_BACKBOTTON").Trim();

            // The right button's caption follows the checkbox in the same way
            // checkBoxIncludeNorton_CheckedChanged sets it, so the caption stays consistent
            // whichever of the two runs last.
            if (this.checkBoxIncludeNorton.Checked)
            {
                this.udButtonImgBg2.ButtonString = LocalizationWrapper.GetLocalizationText("NORTON_BUTTON_ACCEPT").Trim();
            }
            else
            {
                this.udButtonImgBg2.ButtonString = LocalizationWrapper.GetLocalizationText("NORTON_BUTTON_DECLINE").Trim();
            }
        }

        public void Init(urDrive.Utility.Messenger appLevelMessenger)
        {
            this.mAppLevelMessenger = appLevelMessenger;
            // The designer leaves the box unchecked, so setting it here raises CheckedChanged on
            // the first call, which shows the acceptance label and sets the Accept caption.
            this.checkBoxIncludeNorton.Checked = true;
        }

        private void udButtonImgBg1_Click(object sender, EventArgs e)
        {
            GetAppLevelMessenger().NotifyColleagues("URDRIVE_EULA_NORTON_BACKCLICKED", null);
        }


        private void udButtonImgBg2_Click(object sender, EventArgs e)
        {
            EULANortonButtonSelect clickType = EULANortonButtonSelect.BUTTON_SELECT_ACCEPT;

            if (checkBoxIncludeNorton.Checked)
            {
                clickType = EULANortonButtonSelect.BUTTON_SELECT_ACCEPT;
            }
            else
            {
                clickType = EULANortonButtonSelect.BUTTON_SELECT_DECLINE;
            }

            // The choice is sent wrapped in a one-element object array; the initial value set
            // above is replaced in both branches.
            GetAppLevelMessenger().NotifyColleagues("URDRIVE_EULA_NORTONCLICK", new object[] { clickType });
        }


        /// <summary>
        /// Keeps labelAccept and the right button's caption in step with the box: checked shows the
        /// label with the Accept caption, and unchecked hides it with the Decline caption.
        /// </summary>
        private void checkBoxIncludeNorton_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxIncludeNorton.Checked)
            {
                labelAccept.Visible = true;
                this.udButtonImgBg2.ButtonString = LocalizationWrapper.GetLocalizationText("NORTON_BUTTON_ACCEPT").Trim();
            }
            else
            {
                this.labelAccept.Visible = false;
                this.udButtonImgBg2.ButtonString = LocalizationWrapper.GetLocalizationText("NORTON_BUTTON_DECLINE").Trim();
            }
        }

        //圆角矩形(基准点X,基准点Y,宽度,高度,倒角半径) 
        private GraphicsPath CreateGraphicsPath(int x, int y, int width, int height, int radius)
        {
            //声明呈现图形
            GraphicsPath gp = new GraphicsPath();

            //横线-顶
            gp.AddLine(x + radius, y, x + width - (radius * 2), y);

            //角-右上
            gp.AddArc(x + width - (radius * 2), y, radius * 2, radius * 2, 270, 90);

            //竖线-右
            gp.AddLine(x + width, y + radius, x + width, y + height - (radius * 2));

            //角-右下
            gp.AddArc(x + width - (radius * 2), y + height - (radius * 2), radius * 2, radius * 2, 0, 90);

            //横线-底
            gp.AddLine(x + width - (radius * 2), y + height, x + radius, y + height);

            //角-左下
            gp.AddArc(x, y + height - (radius * 2), radius * 2, radius * 2, 90, 90);

            //竖线-左
            gp.AddLine(x, y + height - (radius * 2), x, y + radius);

            //角-左上
            gp.AddArc(x, y, radius * 2, radius * 2, 180, 90);

            // CloseFigure joins the end of the top-left arc back to the start of the top edge,
            // giving a closed outline that FillPath can fill.
            gp.CloseFigure();
            //返回呈现着的图形变量
            return gp;
        }

        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            SmoothingMode oriSmoothingMode = e.Graphics.SmoothingMode;
            // Antialiasing smooths the small rounded corners of the filled path.
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;


            // Vertical gradient over the whole control, from black at alpha 180 at the top to
            // black at alpha 120 at the bottom, so the bar grows slightly lighter downward over
            // whatever base.OnPaintBackground drew.
            LinearGradientBrush gxBrush = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.FromArgb(180, 0, 0, 0), Color.FromArgb(120, 0, 0, 0), LinearGradientMode.Vertical);

            //获取背景模型
            GraphicsPath gxBackground = CreateGraphicsPath(0, 0, this.Width, this.Height, 1);
            // Radius 1 gives corner arcs 2 pixels across; for a 730 by 92 bar the top edge runs
            // from x 1 to x 728 before the top-right arc.
            e.Graphics.FillPath(gxBrush, gxBackground);

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelAccept = new System.Windows.Forms.Label();
            this.labelNote = new System.Windows.Forms.Label();
            this.checkBoxIncludeNorton = new System.Windows.Forms.CheckBox();
            this.udButtonImgBg2 = new UdButtonImgBg();
            this.udButtonImgBg1 = new UdButtonImgBg();
            this.SuspendLayout();
            // 
            // labelAccept
            // 
            this.labelAccept.AutoEllipsis = true;
            this.labelAccept.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.labelAccept.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.labelAccept.Location = new System.Drawing.Point(46, 58);
            this.labelAccept.Name = "labelAccept";
            this.labelAccept.Size = new System.Drawing.Size(438, 16);
            this.labelAccept.TabIndex = 9;
            this.labelAccept.Text = "By Clicking the \"Accept\" button, you agree to the Norton Software License Agreement.";
            // 
            // labelNote
            // 
            this.labelNote.AutoEllipsis = true;
            this.labelNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.labelNote.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.labelNote.Location = new System.Drawing.Point(46, 38);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(417, 16);
            this.labelNote.TabIndex = 8;
            this.labelNote.Text = "Note: Norton software will launch approximately half an hour after offer acceptance.";
            // 
            // checkBoxIncludeNorton
            // 
            this.checkBoxIncludeNorton.AutoEllipsis = true;
            this.checkBoxIncludeNorton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxIncludeNorton.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.checkBoxIncludeNorton.Location = new System.Drawing.Point(35, 11);
            this.checkBoxIncludeNorton.Name = "checkBoxIncludeNorton";
            this.checkBoxIncludeNorton.Size = new System.Drawing.Size(355, 20);
            this.checkBoxIncludeNorton.TabIndex = 7;
            this.checkBoxIncludeNorton.Text = "Include Norton PC Checkup";
            this.checkBoxIncludeNorton.UseVisualStyleBackColor = true;
            this.checkBoxIncludeNorton.CheckedChanged += new System.EventHandler(this.checkBoxIncludeNorton_CheckedChanged);
            // 
            // udButtonImgBg2
            // 
            this.udButtonImgBg2.BackColor = System.Drawing.Color.Transparent;
            this.udButtonImgBg2.ButtonString = "Next";
            this.udButtonImgBg2.ButtonStyle = UdButtonImgBg.EULAButtonColorStyle.Green;
            this.udButtonImgBg2.ForeColor = System.Drawing.Color.White;
            this.udButtonImgBg2.Location = new System.Drawing.Point(607, 28);
            this.udButtonImgBg2.Name = "udButtonImgBg2";
            this.udButtonImgBg2.NeedExtendAutoMatic = true;
            this.udButtonImgBg2.Radius = 5;
            this.udButtonImgBg2.Size = new System.Drawing.Size(108, 51);
            this.udButtonImgBg2.TabIndex = 6;
            this.udButtonImgBg2.TextColor = System.Drawing.Color.WhiteSmoke;
            this.udButtonImgBg2.TextFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udButtonImgBg2.Click += new System.EventHandler(this.udButtonImgBg2_Click);
            // 
            // udButtonImgBg1
            // 
            this.udButtonImgBg1.BackColor = System.Drawing.Color.Transparent;
            this.udButtonImgBg1.ButtonString = "Back";
            this.udButtonImgBg1.ButtonStyle = UdButtonImgBg.EULAButtonColorStyle.Gray;
            this.udButtonImgBg1.ForeColor = System.Drawing.Color.White;
            this.udButtonImgBg1.Location = new System.Drawing.Point(489, 28);
            this.udButtonImgBg1.Name = "udButtonImgBg1";
            this.udButtonImgBg1.NeedExtendAutoMatic = true;
            this.udButtonImgBg1.Radius = 5;
            this.udButtonImgBg1.Size = new System.Drawing.Size(103, 51);
            this.udButtonImgBg1.TabIndex = 5;
            this.udButtonImgBg1.TextColor = System.Drawing.Color.WhiteSmoke;
            this.udButtonImgBg1.TextFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udButtonImgBg1.Click += new System.EventHandler(this.udButtonImgBg1_Click);
            // 
            // UdEULANortonCheckBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.labelAccept);
            this.Controls.Add(this.labelNote);
            this.Controls.Add(this.checkBoxIncludeNorton);
            this.Controls.Add(this.udButtonImgBg2);
            this.Controls.Add(this.udButtonImgBg1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UdEULANortonCheckBar";
            this.Size = new System.Drawing.Size(730, 92);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
