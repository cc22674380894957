/*
 * Fixed-size, topmost dialog that shows a message and two buttons. Callers set the texts through
 * write-only properties. ShowDialog returns OK or No, and Enter or Escape press those buttons.
 */
using System;
using System.Windows.Forms;

namespace PrinoDor.AutoUpdate
{
    /// <summary>
    /// Shows a message with an OK and a No button.
    /// </summary>
    public class DialogResultBox : Form
    {
        private Label labelMsg;
        private Button butOk;
        private Button butNo;

        public string butOk_text { set { butOk.Text = value; } }
        public string butNo_text { set { butNo.Text = value; } }
        public string Msg { set { labelMsg.Text = value; } }

        public DialogResultBox()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelMsg = new System.Windows.Forms.Label();
            this.butOk = new System.Windows.Forms.Button();
            this.butNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMsg
            // 
            this.labelMsg.Location = new System.Drawing.Point(10, 16);
            this.labelMsg.Name = "labelMsg";
            this.labelMsg.Size = new System.Drawing.Size(245, 52);
            this.labelMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // butOk
            // 
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(148, 74);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(50, 20);
            this.butOk.Text = "OK";
            // 
            // butNo
            // 
            this.butNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.butNo.Location = new System.Drawing.Point(205, 74);
            this.butNo.Name = "butNo";
            this.butNo.Size = new System.Drawing.Size(50, 20);
            this.butNo.Text = "No";
            // 
            // DialogResultBox
            // 
            this.AcceptButton = this.butOk;
            this.CancelButton = this.butNo;
            this.ClientSize = new System.Drawing.Size(265, 102);
            this.Controls.Add(this.labelMsg);
            this.Controls.Add(this.butOk);
            this.Controls.Add(this.butNo);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogResultBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
