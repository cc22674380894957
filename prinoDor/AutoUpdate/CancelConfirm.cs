using System;
using System.IO;
using System.Windows.Forms;

namespace PrinoDor.AutoUpdate
{
    /// <summary>
    /// Asks whether to cancel the update (Yes or No). When "don't show again" is ticked it leaves
    /// Config\cancelConfirm.log, so the next cancel is not asked.
    /// </summary>
    public class CancelConfirm : Form
    {
        private Label labelMsg;
        private CheckBox checkBox1;
        private Button butOk;
        private Button butNo;

        public string butOk_text { set { butOk.Text = value; } }
        public string butNo_text { set { butNo.Text = value; } }
        public string Msg { set { labelMsg.Text = value; } }
        public string checkBox_text { set { checkBox1.Text = value; } }

        public CancelConfirm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelMsg = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.butOk = new System.Windows.Forms.Button();
            this.butNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMsg
            // 
            this.labelMsg.Location = new System.Drawing.Point(10, 12);
            this.labelMsg.Name = "labelMsg";
            this.labelMsg.Size = new System.Drawing.Size(285, 52);
            this.labelMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(12, 70);
            this.checkBox1.Name = "checkBox1";
            // 
            // butOk
            // 
            this.butOk.Location = new System.Drawing.Point(188, 96);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(50, 20);
            this.butOk.Text = "Yes";
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // butNo
            // 
            this.butNo.Location = new System.Drawing.Point(245, 96);
            this.butNo.Name = "butNo";
            this.butNo.Size = new System.Drawing.Size(50, 20);
            this.butNo.Text = "No";
            this.butNo.Click += new System.EventHandler(this.butNo_Click);
            // 
            // CancelConfirm
            // 
            this.ClientSize = new System.Drawing.Size(305, 126);
            this.Controls.Add(this.labelMsg);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.butOk);
            this.Controls.Add(this.butNo);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CancelConfirm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            checkUserSelection();
            DialogResult = DialogResult.Yes;
        }

        private void butNo_Click(object sender, EventArgs e)
        {
            checkUserSelection();
            DialogResult = DialogResult.No;
        }

        private void checkUserSelection()
        {
            if (checkBox1.Checked)
            {
                File.WriteAllText(Application.StartupPath + "\\..\\Config\\cancelConfirm.log", "do not confirm cancel");
            }
        }
    }
}
