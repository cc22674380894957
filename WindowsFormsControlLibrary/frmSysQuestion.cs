using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// Asks a yes-or-no question: Yes closes with DialogResult.Yes, No and the close button with
    /// No.
    /// </summary>
    public class frmSysQuestion : UdDialogBase
    {
        private IContainer components = null;
        private Label _labelQuestion;
        private UdButton _butYes;
        private UdButton _butNo;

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
            this._labelQuestion = new Label();
            this._butYes = new UdButton();
            this._butNo = new UdButton();
            this.SuspendLayout();
            this._labelQuestion.BackColor = Color.Transparent;
            this._labelQuestion.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this._labelQuestion.ForeColor = Color.White;
            this._labelQuestion.Location = new Point(17, 36);
            this._labelQuestion.Name = "_labelQuestion";
            this._labelQuestion.Size = new Size(286, 46);
            this._labelQuestion.TextAlign = ContentAlignment.MiddleLeft;
            this._butYes.ButtonStyle = UdButton.BackgroundColorStyle.Green;
            this._butYes.FlatStyle = FlatStyle.Popup;
            this._butYes.Font = new Font("Arial", 9F, FontStyle.Bold);
            this._butYes.ForeColor = Color.White;
            this._butYes.Location = new Point(168, 88);
            this._butYes.Name = "_butYes";
            this._butYes.Radius = 8;
            this._butYes.Size = new Size(62, 20);
            this._butYes.TabIndex = 0;
            this._butYes.Click += new System.EventHandler(this._butYes_Click);
            this._butNo.ButtonStyle = UdButton.BackgroundColorStyle.Black;
            this._butNo.FlatStyle = FlatStyle.Popup;
            this._butNo.Font = new Font("Arial", 9F, FontStyle.Bold);
            this._butNo.ForeColor = Color.White;
            this._butNo.Location = new Point(240, 88);
            this._butNo.Name = "_butNo";
            this._butNo.Radius = 8;
            this._butNo.Size = new Size(62, 20);
            this._butNo.TabIndex = 1;
            this._butNo.Click += new System.EventHandler(this._butNo_Click);
            this.AcceptButton = this._butYes;
            this.CancelButton = this._butNo;
            this.ClientSize = new Size(320, 122);
            this.ControlBox = false;
            this.Controls.Add(this._labelQuestion);
            this.Controls.Add(this._butYes);
            this.Controls.Add(this._butNo);
            this.Name = "frmSysQuestion";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        public frmSysQuestion(string sQuestion)
        {
            InitializeComponent();
            MSGContent = sQuestion;
            TilteText = AppCommon.DataPool.urDriveVarPool.POPUP_QUESTION_WARNING;
            _butYes.Text = AppCommon.DataPool.urDriveVarPool.URDRIVE_SYSTEM_BUTTON_YES;
            _butNo.Text = AppCommon.DataPool.urDriveVarPool.URDRIVE_SYSTEM_BUTTON_NO;
        }

        public frmSysQuestion(string sQuestion, string sTitle)
            : this(sQuestion)
        {
            if (!string.IsNullOrEmpty(sTitle))
            {
                TilteText = sTitle;
            }
        }

        public string MSGContent
        {
            get { return _labelQuestion.Text; }
            set { _labelQuestion.Text = value; }
        }

        private void _butYes_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Yes;
        }

        private void _butNo_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.No;
        }
    }
}
