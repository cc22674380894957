/*
 * Modal prompt that tells the user a new version exists and shows the version and size passed in.
 * It reports the choice through DialogResult: Yes from the Yes button or Enter, No from the No
 * button or Escape. All visible text comes from the shared resource manager in the current
 * culture.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using urDrive.Utility;

namespace urDrive.AutoUpdate
{
    public class DialogForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button butNo;
        private System.Windows.Forms.Button butYes;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label lbVersion;
        public System.Windows.Forms.Label lbSize;
        private System.Windows.Forms.Label lburDriveAvailable;

        string strClientVer = string.Empty;
        string size = string.Empty;
        /// <summary>
        /// Both values are shown as given; size is displayed verbatim followed by " M".
        /// </summary>
        public DialogForm(string _strClientVer, string _size)
        {
            InitializeComponent();
            strClientVer = _strClientVer;
            size = _size;

            // Must follow InitializeComponent, which creates the labels and buttons this method
            // sets.
            loadLanguage();
        }
        private void loadLanguage()
        {
            this.Text = SystemInfo.MyResManager.GetString("Form_CheckUpdates_title", SystemInfo.MyCulture);
            label1.Text = (SystemInfo.MyResManager.GetString("Update", SystemInfo.MyCulture)) ;
            butYes.Text = (SystemInfo.MyResManager.GetString("MessageBox_Yes", SystemInfo.MyCulture));
            butNo.Text = (SystemInfo.MyResManager.GetString("MessageBox_No", SystemInfo.MyCulture));

            // Resource strings are trimmed before the separator is added, so stray padding in the
            // resources does not widen the label.
            lbVersion.Text = (SystemInfo.MyResManager.GetString("UpdatedVersion", SystemInfo.MyCulture)).Trim() + " - urDrive " + strClientVer;
            lbSize.Text = (SystemInfo.MyResManager.GetString("UpdatedSize", SystemInfo.MyCulture)).Trim() + " - " + size + " M";
            lburDriveAvailable.Text = (SystemInfo.MyResManager.GetString("urDriveAvailable", SystemInfo.MyCulture));
        }

        private void butYes_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal dialog. The button's own DialogResult property,
            // set in the designer, already does the same.
            DialogResult = DialogResult.Yes;
        }

        private void butNo_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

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
            this.butNo = new System.Windows.Forms.Button();
            this.butYes = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lbVersion = new System.Windows.Forms.Label();
            this.lbSize = new System.Windows.Forms.Label();
            this.lburDriveAvailable = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // butNo
            // 
            this.butNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.butNo.Font = new System.Drawing.Font("Arial", 8.25F);
            this.butNo.ForeColor = System.Drawing.Color.Black;
            this.butNo.Location = new System.Drawing.Point(269, 142);
            this.butNo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.butNo.Name = "butNo";
            this.butNo.Size = new System.Drawing.Size(50, 21);
            this.butNo.TabIndex = 10;
            this.butNo.Text = "No";
            this.butNo.UseVisualStyleBackColor = false;
            this.butNo.Click += new System.EventHandler(this.butNo_Click);
            // 
            // butYes
            // 
            this.butYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.butYes.Font = new System.Drawing.Font("Arial", 8.25F);
            this.butYes.ForeColor = System.Drawing.Color.Black;
            this.butYes.Location = new System.Drawing.Point(215, 142);
            this.butYes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.butYes.Name = "butYes";
            this.butYes.Size = new System.Drawing.Size(50, 21);
            this.butYes.TabIndex = 8;
            this.butYes.Tag = "Update";
            this.butYes.Text = "Yes";
            this.butYes.UseVisualStyleBackColor = false;
            this.butYes.Click += new System.EventHandler(this.butYes_Click);
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            this.label1.Font = new System.Drawing.Font("Arial", 7F);
            this.label1.Location = new System.Drawing.Point(8, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(321, 80);
            this.label1.TabIndex = 9;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbVersion
            // 
            this.lbVersion.AutoSize = true;
            this.lbVersion.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbVersion.Location = new System.Drawing.Point(8, 29);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(60, 15);
            this.lbVersion.TabIndex = 11;
            this.lbVersion.Text = "lbVersion";
            // 
            // lbSize
            // 
            this.lbSize.AutoSize = true;
            this.lbSize.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSize.Location = new System.Drawing.Point(8, 47);
            this.lbSize.Name = "lbSize";
            this.lbSize.Size = new System.Drawing.Size(41, 15);
            this.lbSize.TabIndex = 13;
            this.lbSize.Text = "label2";
            // 
            // lburDriveAvailable
            // 
            this.lburDriveAvailable.AutoSize = true;
            this.lburDriveAvailable.Location = new System.Drawing.Point(7, 6);
            this.lburDriveAvailable.Name = "lburDriveAvailable";
            this.lburDriveAvailable.Size = new System.Drawing.Size(218, 14);
            this.lburDriveAvailable.TabIndex = 14;
            this.lburDriveAvailable.Text = "There is a new version of urDrive available.";
            // 
            // DialogForm
            // 
            this.AcceptButton = this.butYes;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butNo;
            this.ClientSize = new System.Drawing.Size(332, 170);
            this.Controls.Add(this.lburDriveAvailable);
            this.Controls.Add(this.lbSize);
            this.Controls.Add(this.lbVersion);
            this.Controls.Add(this.butNo);
            this.Controls.Add(this.butYes);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Check for updates";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
