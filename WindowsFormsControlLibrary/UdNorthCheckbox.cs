using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using urDrive.Utility;


namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// Bottom bar for the bundled PC check-up offer. The checkbox decides whether the right button
    /// sends Accept or Decline, and the left button sends Back. Init must run before any click,
    /// because the messenger stays null until then.
    /// </summary>
    public class UdNorthCheckbox : UdUserControlBase
    {
        protected Messenger mAppLevelMessenger;

        protected Messenger GetAppLevelMessenger()
        {
            return mAppLevelMessenger;
        }

        Boolean firstinit = true;
        public UdNorthCheckbox()
        {


            InitializeComponent();
            ColorComponent_A = 0;
            this.DoubleBuffered = true;

            // Each button is drawn from three picture boxes, so all three are hooked to make the
            // whole button clickable.
            udButtonImgBg1.pictureBox_left.MouseClick += new MouseEventHandler(udButtonImgBg1_MouseClick);
            udButtonImgBg1.pictureBox_mid.MouseClick += new MouseEventHandler(udButtonImgBg1_MouseClick);
            udButtonImgBg1.pictureBox_right.MouseClick += new MouseEventHandler(udButtonImgBg1_MouseClick);

            udButtonImgBg2.pictureBox_left.MouseClick += new MouseEventHandler(udButtonImgBg2_MouseClick);
            udButtonImgBg2.pictureBox_mid.MouseClick += new MouseEventHandler(udButtonImgBg2_MouseClick);
            udButtonImgBg2.pictureBox_right.MouseClick += new MouseEventHandler(udButtonImgBg2_MouseClick);

            // These run after InitializeComponent, so they replace the designer's 14 pt regular
            // fonts.
            udButtonImgBg1.TextFont = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            udButtonImgBg2.TextFont = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));


        }

        void udButtonImgBg2_MouseClick(object sender, MouseEventArgs e)
        {

            EULANortonButtonSelect type = EULANortonButtonSelect.Accept;
           if (checkBoxIncludeNorton.Checked)
            {
                type = EULANortonButtonSelect.Accept;
            }
            else
            {
                type = EULANortonButtonSelect.Decline;
            }
          GetAppLevelMessenger().NotifyColleagues(CrossModuleMessages.URDRIVE_EULA_NORTONCLICK, new object[] { type });
            return;

        }

        void udButtonImgBg1_MouseClick(object sender, MouseEventArgs e)
        {
            GetAppLevelMessenger().NotifyColleagues(CrossModuleMessages.URDRIVE_EULA_NORTON_BACKCLICKED, null);
            return;
        }

        public void refreshButtonPosisiton()
        {
            // Right-aligns the accept button with a 19 px margin and puts the back button 15 px to
            // its left. With Width 730 and the designer widths 108 and 103: 730-108-19 = 603, and
            // 603-15-103 = 485.
            udButtonImgBg2.Left = this.Width - udButtonImgBg2.Width - 15 - 4;
            udButtonImgBg1.Left = udButtonImgBg2.Left - 15 - udButtonImgBg1.Width;
        }
        public void InitLanguage()
        {
            checkBoxIncludeNorton.Text = LocalizationWrapper.GetLocalizationText("NORTON_CHECKBOX_INCLUDE");
            labelNote.Text = LocalizationWrapper.GetLocalizationText("NORTON_LABEL_NOTE");
            labelAccept.Text =  LocalizationWrapper.GetLocalizationText("NORTON_LABEL_ACCEPT");
            udButtonImgBg1.ButtonString = LocalizationWrapper.GetLocalizationText("URDRIVE_EULA_BACKBOTTON").Trim();
            // The button text follows the checkbox's current state, so a toggle made before this
            // call is kept.
            if (checkBoxIncludeNorton.Checked)
            {
                udButtonImgBg2.ButtonString = LocalizationWrapper.GetLocalizationText("NORTON_BUTTON_ACCEPT").Trim();
            }
            else
            {
                udButtonImgBg2.ButtonString = LocalizationWrapper.GetLocalizationText("NORTON_BUTTON_DECLINE").Trim();

            }

            if (AppCommon.DataPool.AppConfigData.LanguageCode.Equals("pt"))
            {
                udButtonImgBg2.resetStringSize(new Size(84, 19));

            }


            // Positions are computed after the strings and the size are set, so they use the
            // buttons' current widths.
            refreshButtonPosisiton();
            // The text controls end 60 px before the back button. With the back button at 485 that
            // gives 425.
            labelNote.Width = udButtonImgBg1.Left - 30 - 30;
            labelAccept.Width = udButtonImgBg1.Left - 30 - 30;
            checkBoxIncludeNorton.Width = udButtonImgBg1.Left - 30 - 30;
        }

        public void Init(Messenger appLevelMessenger)
        {

            this.mAppLevelMessenger = appLevelMessenger;
            // The designer leaves the box unchecked, so this assignment raises CheckedChanged.
            checkBoxIncludeNorton.Checked = true;

        }

        private void checkBoxIncludeNorton_CheckedChanged(object sender, EventArgs e)
        {

            if (checkBoxIncludeNorton.Checked)
            {
                labelAccept.Visible = true;
                udButtonImgBg2.ButtonString = LocalizationWrapper.GetLocalizationText("NORTON_BUTTON_ACCEPT").Trim();
            }
            else
            {
                labelAccept.Visible = false;
                udButtonImgBg2.ButtonString = LocalizationWrapper.GetLocalizationText("NORTON_BUTTON_DECLINE").Trim();
            }


            // The first CheckedChanged call, normally raised by Init setting Checked to true, only
            // clears firstinit and skips layout. Later toggles re-lay out the buttons because the
            // right button's text changes.
            if (!firstinit)
            {
                refreshButtonPosisiton();

                labelNote.Width = udButtonImgBg1.Left - 30 - 30;
                labelAccept.Width = udButtonImgBg1.Left - 30 - 30;
                checkBoxIncludeNorton.Width = udButtonImgBg1.Left - 30 - 30;
            }
            else
            {
                firstinit = false;

            }

        }

        private GraphicsPath CreateGraphicsPath(int x, int y, int width, int height, int radius)
        {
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
            return gp;
        }
     
        protected override void OnPaintBackground(PaintEventArgs e)
        {


            base.OnPaintBackground(e);

            var mode = e.Graphics.SmoothingMode;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
           // Paints translucent black over the base background, going from alpha 180 at the top to
           // 120 at the bottom.
           LinearGradientBrush lgb1 = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height),
              Color.FromArgb(180, 0, 0, 0),
              Color.FromArgb(120, 0, 0, 0),
              LinearGradientMode.Vertical);
            
             GraphicsPath rrect = this.CreateGraphicsPath(0, 0, this.Width, this.Height, 1);
         
                e.Graphics.FillPath(lgb1, rrect);

            



        }

        private void labelAccept_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Falls back to the English file when the file for the current language code does
                // not exist.
                string PCCheckupEULA = Constants.strPCCheckupLicenses + "PCCheckup_" + AppCommon.DataPool.AppConfigData.LanguageCode + ".rtf";
                if (!File.Exists(PCCheckupEULA))
                {
                    PCCheckupEULA = Constants.strPCCheckupLicenses + "PCCheckup_" + "en" + ".rtf";
                }
                OpenSourceLicPop licensepop = new OpenSourceLicPop(PCCheckupEULA);
                licensepop.TilteText = "Norton PC Checkup License Agreement";
                licensepop.Show();
            }
            catch
            {
            }
        }

        private System.ComponentModel.IContainer components;
        private UdButtonImgBg udButtonImgBg1;
        private UdButtonImgBg udButtonImgBg2;
        private System.Windows.Forms.LinkLabel labelAccept;
        private System.Windows.Forms.Label labelNote;
        private System.Windows.Forms.CheckBox checkBoxIncludeNorton;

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
            this.udButtonImgBg1 = new UdButtonImgBg();
            this.udButtonImgBg2 = new UdButtonImgBg();
            this.labelAccept = new System.Windows.Forms.LinkLabel();
            this.labelNote = new System.Windows.Forms.Label();
            this.checkBoxIncludeNorton = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // udButtonImgBg1
            // 
            this.udButtonImgBg1.BackColor = System.Drawing.Color.Transparent;
            this.udButtonImgBg1.ButtonString = "Back";
            this.udButtonImgBg1.ButtonStyle = UdButtonImgBg.EULAButtonColorStyle.Gray;
            this.udButtonImgBg1.ForeColor = System.Drawing.Color.White;
            this.udButtonImgBg1.Location = new System.Drawing.Point(487, 28);
            this.udButtonImgBg1.Name = "udButtonImgBg1";
            this.udButtonImgBg1.NeedExtendAutoMatic = true;
            this.udButtonImgBg1.Radius = 5;
            this.udButtonImgBg1.Size = new System.Drawing.Size(103, 51);
            this.udButtonImgBg1.TabIndex = 4;
            this.udButtonImgBg1.TextColor = System.Drawing.Color.WhiteSmoke;
            this.udButtonImgBg1.TextFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // udButtonImgBg2
            // 
            this.udButtonImgBg2.BackColor = System.Drawing.Color.Transparent;
            this.udButtonImgBg2.ButtonString = "Next";
            this.udButtonImgBg2.ButtonStyle = UdButtonImgBg.EULAButtonColorStyle.Green;
            this.udButtonImgBg2.ForeColor = System.Drawing.Color.White;
            this.udButtonImgBg2.Location = new System.Drawing.Point(608, 28);
            this.udButtonImgBg2.Name = "udButtonImgBg2";
            this.udButtonImgBg2.NeedExtendAutoMatic = true;
            this.udButtonImgBg2.Radius = 5;
            this.udButtonImgBg2.Size = new System.Drawing.Size(108, 51);
            this.udButtonImgBg2.TabIndex = 5;
            this.udButtonImgBg2.TextColor = System.Drawing.Color.WhiteSmoke;
            this.udButtonImgBg2.TextFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // labelAccept
            // 
            this.labelAccept.AutoEllipsis = true;
            this.labelAccept.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.labelAccept.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.labelAccept.LinkColor = System.Drawing.Color.WhiteSmoke;
            this.labelAccept.Location = new System.Drawing.Point(46, 58);
            this.labelAccept.Name = "labelAccept";
            this.labelAccept.Size = new System.Drawing.Size(200, 16);
            this.labelAccept.TabIndex = 12;
            this.labelAccept.TabStop = true;
            this.labelAccept.Text = "By Clicking the \"Accept\" button, you agree to the Norton Software License Agreement.";
            this.labelAccept.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelAccept_LinkClicked);
            // 
            // labelNote
            // 
            this.labelNote.AutoEllipsis = true;
            this.labelNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.labelNote.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.labelNote.Location = new System.Drawing.Point(46, 38);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(200, 16);
            this.labelNote.TabIndex = 11;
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
            this.checkBoxIncludeNorton.TabIndex = 10;
            this.checkBoxIncludeNorton.Text = "Include Norton PC Checkup";
            this.checkBoxIncludeNorton.UseVisualStyleBackColor = true;
            this.checkBoxIncludeNorton.CheckedChanged += new System.EventHandler(this.checkBoxIncludeNorton_CheckedChanged);
            // 
            // UdNorthCheckbox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.labelAccept);
            this.Controls.Add(this.labelNote);
            this.Controls.Add(this.checkBoxIncludeNorton);
            this.Controls.Add(this.udButtonImgBg2);
            this.Controls.Add(this.udButtonImgBg1);
            this.Name = "UdNorthCheckbox";
            this.Size = new System.Drawing.Size(730, 92);
            this.ResumeLayout(false);

        }


    }
}
