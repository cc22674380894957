/*
 * A EULA choice bar that reports the user's Back or Next action to an app-level messenger. Init
 * must run first: it stores the messenger and checks Accept. InitLanguage loads the localized
 * labels and then places the buttons. A click on Next reads which radio button is checked and
 * sends that choice; Accept also calls the RadioButtionHideEULA delegate first. The background is
 * a translucent black gradient filled inside a rounded rectangle.
 */
namespace urDrive.WindowsFormsControlLibrary
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using urDrive.Utility;

    /// <summary>
    /// EULA choice bar with accept, decline-and-close and decline-and-uninstall options, plus Back
    /// and Next buttons that report to the app messenger.
    /// </summary>
    public class UdRadioButBar : UdUserControlBase
    {
        /// <summary>
        /// Called only on Next with Accept checked, before the messenger is notified; the decline
        /// choices never call it.
        /// </summary>
        public HideEULA RadioButtionHideEULA;
        private IContainer components;
        /// <summary>
        /// Null until Init assigns it; both click handlers reach it through GetAppLevelMessenger
        /// without a null check.
        /// </summary>
        protected Messenger mAppLevelMessenger;
        private RadioButton radioButAcc;
        private RadioButton radioButDecC;
        private RadioButton radioButDecU;
        private UdButtonImgBg udButtonImgBg1;
        private UdButtonImgBg udButtonImgBg2;

        protected Messenger GetAppLevelMessenger()
        {
            return this.mAppLevelMessenger;
        }

        public UdRadioButBar()
        {
            this.InitializeComponent();
            this.ColorComponent_A = 0;
            // Drawing through an off-screen buffer keeps the gradient background from flickering
            // on repaint.
            this.DoubleBuffered = true;
            // All three picture boxes of each button are wired, so a click anywhere on the button
            // counts.
            this.udButtonImgBg1.pictureBox_left.MouseClick += new MouseEventHandler(this.udButtonImgBg1_MouseClick);
            this.udButtonImgBg1.pictureBox_mid.MouseClick += new MouseEventHandler(this.udButtonImgBg1_MouseClick);
            this.udButtonImgBg1.pictureBox_right.MouseClick += new MouseEventHandler(this.udButtonImgBg1_MouseClick);
            this.udButtonImgBg2.pictureBox_left.MouseClick += new MouseEventHandler(this.udButtonImgBg2_MouseClick);
            this.udButtonImgBg2.pictureBox_mid.MouseClick += new MouseEventHandler(this.udButtonImgBg2_MouseClick);
            this.udButtonImgBg2.pictureBox_right.MouseClick += new MouseEventHandler(this.udButtonImgBg2_MouseClick);
            // The constructor runs after InitializeComponent, so these 12 pt bold fonts replace
            // the 14 pt regular fonts set there.
            this.udButtonImgBg1.TextFont = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.udButtonImgBg2.TextFont = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
        }

        private void udButtonImgBg2_MouseClick(object sender, MouseEventArgs e)
        {
            // max stands for no selection. In that case the method returns without notifying.
            EULARadioButtonSelect applyMode = EULARadioButtonSelect.max;
            if (this.radioButAcc.Checked)
            {
                applyMode = EULARadioButtonSelect.Acc;
                // Accept calls the hide delegate before notifying. RadioButtionHideEULA must be
                // assigned, or this throws.
                this.RadioButtionHideEULA();
            }
            else if (this.radioButDecC.Checked)
            {
                applyMode = EULARadioButtonSelect.DecC;
            }
            else
            {
                if (!this.radioButDecU.Checked)
                {
                    applyMode = EULARadioButtonSelect.max;
                    return;
                }
                applyMode = EULARadioButtonSelect.DecU;
            }
            // The choice is sent wrapped in an object[]. The messenger must have been set by Init
            // first.
            this.GetAppLevelMessenger().NotifyColleagues("URDRIVE_EULA_NEXTCLICKED", new object[] { applyMode });
        }

        private void udButtonImgBg1_MouseClick(object sender, MouseEventArgs e)
        {
            // Back is sent with a null argument, while Next sends the chosen option.
            this.GetAppLevelMessenger().NotifyColleagues("URDRIVE_EULA_BACKCLICKED", null);
        }

        public void refreshButtonPosisiton()
        {
            // Next sits 19 px from the right edge, and Back sits 15 px to its left. For example,
            // with width 730 and both buttons 106 wide, Next.Left = 605 and Back.Left = 484.
            this.udButtonImgBg2.Left = (this.Width - this.udButtonImgBg2.Width) - 0x13;
            this.udButtonImgBg1.Left = (this.udButtonImgBg2.Left - 15) - this.udButtonImgBg1.Width;
        }

        public void InitLanguage()
        {
            // Each lookup is trimmed, so leading or trailing whitespace in a localized string does
            // not change the label's text.
            this.radioButAcc.Text = LocalizationWrapper.GetLocalizationText("EULA_RADIO_ACC").Trim();
            this.radioButDecC.Text = LocalizationWrapper.GetLocalizationText("EULA_RADIO_DEC").Trim();
            this.radioButDecU.Text = LocalizationWrapper.GetLocalizationText("EULA_RADIO_DECU").Trim();
            this.udButtonImgBg2.ButtonString = LocalizationWrapper.GetLocalizationText("EULA_BUTTON_NEXT").Trim();
            this.udButtonImgBg1.ButtonString = LocalizationWrapper.GetLocalizationText("URDRIVE_EULA_BACKBOTTON").Trim();
            // For Portuguese, Next's label area is set to 84x19 before positioning, so the layout
            // uses the final width.
            if (AppCommon.DataPool.AppConfigData.LanguageCode.Equals("pt"))
            {
                this.udButtonImgBg2.resetStringSize(new Size(0x54, 0x13));
            }
            // Placement is read from each button's current Width, so it runs after the labels and
            // any resize are applied; it is public, and this control does not call it again when
            // its own width changes.
            this.refreshButtonPosisiton();
        }

        public void Init(Messenger appLevelMessenger)
        {
            // Nothing else sets the messenger, so a click before Init fails on the null field.
            this.mAppLevelMessenger = appLevelMessenger;
            // Each Init resets the selection to Accept.
            this.radioButAcc.Checked = true;
        }

        /// <summary>
        /// Rounded rectangle built from straight edges and corner arcs of diameter 2*radius.
        /// </summary>
        private GraphicsPath CreateGraphicsPath(int x, int y, int width, int height, int radius)
        {
            // The outline runs clockwise from the top edge through the top-right, bottom-right,
            // bottom-left and top-left corners, and the path links each arc to the next line. For
            // example, with x 0, y 0, width 730 and radius 1, the top line runs from (1,0) to
            // (728,0) and the first arc sits in the 2x2 box at (728,0).
            GraphicsPath path = new GraphicsPath();
            path.AddLine(x + radius, y, (x + width) - (radius * 2), y);
            path.AddArc((x + width) - (radius * 2), y, radius * 2, radius * 2, 270f, 90f);
            path.AddLine(x + width, y + radius, x + width, (y + height) - (radius * 2));
            path.AddArc((x + width) - (radius * 2), (y + height) - (radius * 2), radius * 2, radius * 2, 0f, 90f);
            path.AddLine((x + width) - (radius * 2), y + height, x + radius, y + height);
            path.AddArc(x, (y + height) - (radius * 2), radius * 2, radius * 2, 90f, 90f);
            path.AddLine(x, (y + height) - (radius * 2), x, y + radius);
            path.AddArc(x, y, radius * 2, radius * 2, 180f, 90f);
            path.CloseFigure();
            return path;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            SmoothingMode smoothingMode = e.Graphics.SmoothingMode;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // A vertical black gradient, more opaque at the top (alpha 180) than at the bottom
            // (alpha 120).
            LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.FromArgb(180, 0, 0, 0), Color.FromArgb(120, 0, 0, 0), LinearGradientMode.Vertical);
            // A radius of 1 gives corners only 2 px across, so the filled shape is almost the full
            // client rectangle.
            GraphicsPath path = this.CreateGraphicsPath(0, 0, this.Width, this.Height, 1);
            e.Graphics.FillPath(brush, path);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The radio buttons are stacked at X 34 and Y 17, 38 and 59, one every 21 px. Back (X 487)
        /// and Next (X 608) are each 106x51, and refreshButtonPosisiton replaces their Left values.
        /// The "&amp;&amp;" in the Accept text shows one literal ampersand, because a single &amp;
        /// marks a mnemonic key.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioButDecU = new RadioButton();
            this.radioButDecC = new RadioButton();
            this.radioButAcc = new RadioButton();
            this.udButtonImgBg1 = new UdButtonImgBg();
            this.udButtonImgBg2 = new UdButtonImgBg();
            base.SuspendLayout();
            this.radioButDecU.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.radioButDecU.AutoEllipsis = true;
            this.radioButDecU.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.radioButDecU.ForeColor = Color.WhiteSmoke;
            this.radioButDecU.Location = new Point(0x22, 0x3b);
            this.radioButDecU.Name = "radioButDecU";
            this.radioButDecU.Size = new Size(230, 20);
            this.radioButDecU.TabIndex = 3;
            this.radioButDecU.Text = "decline and uninstall";
            this.radioButDecU.UseVisualStyleBackColor = true;
            this.radioButDecC.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.radioButDecC.AutoEllipsis = true;
            this.radioButDecC.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.radioButDecC.ForeColor = Color.WhiteSmoke;
            this.radioButDecC.Location = new Point(0x22, 0x26);
            this.radioButDecC.Name = "radioButDecC";
            this.radioButDecC.Size = new Size(230, 20);
            this.radioButDecC.TabIndex = 2;
            this.radioButDecC.Text = "decline and close";
            this.radioButDecC.UseVisualStyleBackColor = true;
            this.radioButAcc.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left;
            this.radioButAcc.AutoEllipsis = true;
            this.radioButAcc.Checked = true;
            this.radioButAcc.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.radioButAcc.ForeColor = Color.WhiteSmoke;
            this.radioButAcc.Location = new Point(0x22, 0x11);
            this.radioButAcc.Name = "radioButAcc";
            this.radioButAcc.Size = new Size(230, 20);
            this.radioButAcc.TabIndex = 1;
            this.radioButAcc.TabStop = true;
            this.radioButAcc.Text = "Accept terms && conditions";
            this.radioButAcc.UseVisualStyleBackColor = true;
            this.udButtonImgBg1.BackColor = Color.Transparent;
            this.udButtonImgBg1.ButtonString = "Back";
            this.udButtonImgBg1.ButtonStyle = UdButtonImgBg.EULAButtonColorStyle.Gray;
            this.udButtonImgBg1.ForeColor = Color.White;
            this.udButtonImgBg1.Location = new Point(0x1e7, 0x1c);
            this.udButtonImgBg1.Name = "udButtonImgBg1";
            this.udButtonImgBg1.NeedExtendAutoMatic = true;
            this.udButtonImgBg1.Radius = 5;
            this.udButtonImgBg1.Size = new Size(0x6a, 0x33);
            this.udButtonImgBg1.TabIndex = 4;
            this.udButtonImgBg1.TextColor = Color.WhiteSmoke;
            this.udButtonImgBg1.TextFont = new Font("Arial", 14f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.udButtonImgBg2.BackColor = Color.Transparent;
            this.udButtonImgBg2.ButtonString = "Next";
            this.udButtonImgBg2.ButtonStyle = UdButtonImgBg.EULAButtonColorStyle.Green;
            this.udButtonImgBg2.ForeColor = Color.White;
            this.udButtonImgBg2.Location = new Point(0x260, 0x1c);
            this.udButtonImgBg2.Name = "udButtonImgBg2";
            this.udButtonImgBg2.NeedExtendAutoMatic = true;
            this.udButtonImgBg2.Radius = 5;
            this.udButtonImgBg2.Size = new Size(0x6a, 0x33);
            this.udButtonImgBg2.TabIndex = 5;
            this.udButtonImgBg2.TextColor = Color.WhiteSmoke;
            this.udButtonImgBg2.TextFont = new Font("Arial", 14f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.Transparent;
            base.Controls.Add(this.udButtonImgBg2);
            base.Controls.Add(this.udButtonImgBg1);
            base.Controls.Add(this.radioButDecU);
            base.Controls.Add(this.radioButDecC);
            base.Controls.Add(this.radioButAcc);
            base.Name = "UdRadioButBar";
            base.Size = new Size(730, 0x5c);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The signature RadioButtionHideEULA needs: no arguments and no return value.
        /// </summary>
        public delegate void HideEULA();
    }
}
