namespace urDrive.WindowsFormsControlLibrary
{
    partial class UdComboBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UdComboBox));
            this.myComboBoxTitle1 = new urDrive.WindowsFormsControlLibrary.UdComboBoxTitle();
            this.lstDetail = new urDrive.WindowsFormsControlLibrary.UdListBox();
            this.SuspendLayout();
            // 
            // myComboBoxTitle1
            // 
            this.myComboBoxTitle1.BackColor = System.Drawing.Color.Transparent;
            this.myComboBoxTitle1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.myComboBoxTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.myComboBoxTitle1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.myComboBoxTitle1.GradientEndBackColor = System.Drawing.Color.Transparent;
            this.myComboBoxTitle1.GradientStartingBackColor = System.Drawing.Color.Transparent;
            this.myComboBoxTitle1.Location = new System.Drawing.Point(0, 0);
            this.myComboBoxTitle1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.myComboBoxTitle1.Name = "myComboBoxTitle1";
            this.myComboBoxTitle1.Size = new System.Drawing.Size(168, 26);
            this.myComboBoxTitle1.TabIndex = 2;
            this.myComboBoxTitle1.Title = "";
            // 
            // lstDetail
            // 
            this.lstDetail.BackAlpha = 100;
            this.lstDetail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lstDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstDetail.CustomizeRoundRadius = 8;
            this.lstDetail.CustomizeTextFontSize = 8.25F;
            this.lstDetail.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lstDetail.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lstDetail.ForeColor = System.Drawing.Color.Black;
            this.lstDetail.FormattingEnabled = true;
            this.lstDetail.ItemHeight = 20;
            this.lstDetail.Items.AddRange(new object[] {
            "简体中文 (Simplified Chinese)",
            "繁體中文(Traditional Chinese)",
            "English",
            "Français (French)",
            "Italiano (Italian)",
            "Deutsch (German)",
            "Español (Spanish)",
            "Português (Portuguese)",
            "Polski (Polish)",
            "Türkçe (Turkish)",
            "日本語 (Japanese)",
            "Русский (Russian)"});
            this.lstDetail.Location = new System.Drawing.Point(2, 23);
            this.lstDetail.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.lstDetail.Name = "lstDetail";
            this.lstDetail.Size = new System.Drawing.Size(160, 20);
            this.lstDetail.TabIndex = 1;
            this.lstDetail.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstDetail_MouseClick);
            this.lstDetail.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstDetail_DrawItem);
            this.lstDetail.VisibleChanged += new System.EventHandler(this.lstDetail_VisibleChanged);
            this.lstDetail.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstDetail_MouseDoubleClick);
            // 
            // UdComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.myComboBoxTitle1);
            this.Controls.Add(this.lstDetail);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "UdComboBox";
            this.Size = new System.Drawing.Size(168, 49);
            this.Load += new System.EventHandler(this.MyComboBox_Load);
            this.ResumeLayout(false);

        }

        #endregion

        public UdListBox lstDetail;
        private UdComboBoxTitle myComboBoxTitle1;
    }
}
