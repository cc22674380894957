/*
 * A modal message dialog that sizes itself to its text. The content constructor stores the
 * message, measures how many wrapped lines it takes at the label's width and sets the label height
 * from that. The label's Resize and TextChanged handlers then turn the label height into the form
 * height, and Resize also moves the OK button under the label. When blnNeedClose is true, a
 * one-second timer closes the dialog with OK on its fifth tick. The title overload runs the
 * content constructor first, then sets the title.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// Message dialog whose height follows the number of wrapped text lines, never below 125.
    /// </summary>
    public class frmSysInformation : UdDialogBase
    {
        private IContainer components = null;
        private Label radLabel1;
        private Timer timer1;
        private UdButton btnOk;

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
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSysInformation));
            this.radLabel1 = new Label();
            this.timer1 = new Timer(this.components);
            this.btnOk = new UdButton();
            this.SuspendLayout();
            // 
            // radLabel1
            // 
            this.radLabel1.BackColor = Color.Transparent;
            this.radLabel1.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.radLabel1.ForeColor = Color.White;
            this.radLabel1.Location = new Point(17, 36);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new Size(286, 46);
            this.radLabel1.TabIndex = 24;
            this.radLabel1.TextAlign = ContentAlignment.MiddleLeft;
            this.radLabel1.TextChanged += new System.EventHandler(this.radLabel1_TextChanged);
            this.radLabel1.Resize += new System.EventHandler(this.radLabel1_Resize);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnOk
            // 
            this.btnOk.AutoEllipsis = true;
            this.btnOk.ButtonStyle = UdButton.BackgroundColorStyle.Black;
            this.btnOk.FlatStyle = FlatStyle.Popup;
            this.btnOk.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.ForeColor = Color.White;
            this.btnOk.Location = new Point(244, 80);
            this.btnOk.Name = "btnOk";
            this.btnOk.NeedExtendAutoMatic = true;
            this.btnOk.Radius = 8;
            this.btnOk.Size = new Size(58, 20);
            this.btnOk.TabIndex = 25;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // frmSysInformation
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(320, 122);
            this.ControlBox = false;
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.btnOk);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSysInformation";
            this.ResumeLayout(false);
        }

        public frmSysInformation()
        {
            InitializeComponent();
        }
        private string strMSGContent = string.Empty;

        public frmSysInformation(string _strMSGContent)
        {
            InitializeComponent();
            // Stored before measuring, because the measurement below reads the text through
            // MSGContent, not through the parameter.
            this.strMSGContent = _strMSGContent;
            // Reading Handle creates the label's window if needed, so the measurement uses the
            // label's own device context.
            var mygraphic=Graphics.FromHwnd(this.radLabel1.Handle);
            // Pixel height is line count times font height, e.g. 3 lines at 14 give 42, raised to
            // 51.
            var textHeight = AppCommon.GetStringLines(this.MSGContent, mygraphic, this.radLabel1.Font, this.radLabel1.Width) * this.radLabel1.Font.Height;
            if (textHeight < 51) textHeight = 51;
            // Setting Height raises Resize and setting Text raises TextChanged, so the form ends
            // at label height plus 74, e.g. 69 + 74 = 143.
            this.radLabel1.Height = textHeight + 18;
            radLabel1.Text = this.MSGContent;
            this.btnOk.Text = "Ok";
            if (this._blnNeedClose) { this.timer1.Enabled = true; }
            // Overrides the literal "Ok" set two lines above with the text from the shared
            // variable pool.
            this.btnOk.Text = AppCommon.DataPool.urDriveVarPool.URDRIVE_SYSTEM_BUTTON_OK;
            // Only a dialog raised from the popup panel shows in the taskbar.
            if (AppCommon.CurrentAppPanel != AppPanel.frmPopup) { this.ShowInTaskbar = false;}
        }

        public frmSysInformation(string _strMSGContent,string titleString)
            : this(_strMSGContent)
        {
            // A null or empty title falls back to the default text.
            if (string.IsNullOrEmpty(titleString))
            {
                TilteText = AppCommon.DataPool.urDriveVarPool.POPUP_INFO_DEFAULT;
            }
            else
            {
                TilteText = titleString;
            }
        }

        private bool _blnNeedClose;

        /// <summary>
        /// Setting true starts the timer at once; setting false pauses it without resetting
        /// intCount, so enabling it again continues the same count.
        /// </summary>
        public bool blnNeedClose
        {
            get { return _blnNeedClose; }
            set { _blnNeedClose = value; timer1.Enabled = value; }
        }

        [DefaultValue(typeof(string),"Hello,Fennetro!")]
        [Description("display informtion to the user")]
        public string MSGContent
        {
            get { return strMSGContent; }
            set { strMSGContent = value; }
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // On a dialog shown with ShowDialog, setting DialogResult closes it and returns this
            // value.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Never reset, so only the fifth tick since creation closes the dialog.
        /// </summary>
        private int intCount = 0;

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            intCount += 1;
            // At 1000 ms per tick, five ticks close the dialog with OK after about five seconds.
            if (intCount == 5)
            {
                timer1.Enabled = false;
                DialogResult = DialogResult.OK;
            }
        }

        private void radLabel1_Resize(object sender, System.EventArgs e)
        {
            // Example: label height 69 gives 141; anything under 125 is raised to 125.
            if (this.radLabel1.Height + 72 < 125)
            {
                this.Height = 125;
            }
            else
            {
                this.Height = this.radLabel1.Height + 72;
            }
            // The button moves only here, not on TextChanged, so it follows label height changes
            // alone.
            this.btnOk.Top = this.radLabel1.Bottom + 1;
        }

        private void radLabel1_TextChanged(object sender, System.EventArgs e)
        {
            // The offset is 74 here and 72 in Resize, so the same label height gives a form two
            // pixels taller when this handler runs last.
            if (this.radLabel1.Height + 74 < 125)
            {
                this.Height = 125;
            }
            else
            {
                this.Height = this.radLabel1.Height + 74;
            }
        }
    }
}
