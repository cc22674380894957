namespace urDrive.WindowsFormsControlLibrary
{
    partial class USubTitleBar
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(USubTitleBar));
            this.UdViewMode = new urDrive.WindowsFormsControlLibrary.ViewModeControl();
            this.uHistory1 = new urDrive.WindowsFormsControlLibrary.SubTitleBar.UHistory();
            this.udNewFolder1 = new urDrive.WindowsFormsControlLibrary.UdNewFolder();
            this.searchBar1 = new urDrive.WindowsFormsControlLibrary.SubTitleBar.SearchBar();
            this.udFeedBack1 = new urDrive.WindowsFormsControlLibrary.UdFeedBack();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.udImportFile = new urDrive.WindowsFormsControlLibrary.UdImportFile();
            ((System.ComponentModel.ISupportInitialize)(this.udNewFolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udFeedBack1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udImportFile)).BeginInit();
            this.SuspendLayout();
            // 
            // UdViewMode
            // 
            this.UdViewMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.UdViewMode.BackColor = System.Drawing.Color.Transparent;
            this.UdViewMode.Font = new System.Drawing.Font("Arial", 8.25F);
            this.UdViewMode.Location = new System.Drawing.Point(274, 4);
            this.UdViewMode.Name = "UdViewMode";
            this.UdViewMode.Size = new System.Drawing.Size(76, 22);
            this.UdViewMode.TabIndex = 5;
            // 
            // uHistory1
            // 
            this.uHistory1.BackColor = System.Drawing.Color.Transparent;
            this.uHistory1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.uHistory1.IsHiddenHomeIcon = false;
            this.uHistory1.Location = new System.Drawing.Point(7, 6);
            this.uHistory1.Name = "uHistory1";
            this.uHistory1.Size = new System.Drawing.Size(100, 21);
            this.uHistory1.TabIndex = 3;
            // 
            // udNewFolder1
            // 
            this.udNewFolder1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.udNewFolder1.BackColor = System.Drawing.Color.Transparent;
            this.udNewFolder1.Image = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.btn_addfolder_normal;
            this.udNewFolder1.Location = new System.Drawing.Point(353, 6);
            this.udNewFolder1.Name = "udNewFolder1";
            this.udNewFolder1.Size = new System.Drawing.Size(31, 18);
            this.udNewFolder1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.udNewFolder1.TabIndex = 6;
            this.udNewFolder1.TabStop = false;
            // 
            // searchBar1
            // 
            this.searchBar1.BackColor = System.Drawing.Color.Transparent;
            this.searchBar1.Location = new System.Drawing.Point(478, 6);
            this.searchBar1.Name = "searchBar1";
            this.searchBar1.Size = new System.Drawing.Size(201, 18);
            this.searchBar1.TabIndex = 7;
            // 
            // udFeedBack1
            // 
            this.udFeedBack1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.udFeedBack1.BackColor = System.Drawing.Color.Transparent;
            this.udFeedBack1.Image = ((System.Drawing.Image)(resources.GetObject("udFeedBack1.Image")));
            this.udFeedBack1.Location = new System.Drawing.Point(425, 6);
            this.udFeedBack1.Name = "udFeedBack1";
            this.udFeedBack1.Size = new System.Drawing.Size(31, 18);
            this.udFeedBack1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.udFeedBack1.TabIndex = 8;
            this.udFeedBack1.TabStop = false;
            // 
            // udImportFile
            // 
            this.udImportFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.udImportFile.BackColor = System.Drawing.Color.Transparent;
            this.udImportFile.Image = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.btn_addfolder_normal;
            this.udImportFile.Location = new System.Drawing.Point(387, 6);
            this.udImportFile.Name = "udImportFile";
            this.udImportFile.Size = new System.Drawing.Size(31, 18);
            this.udImportFile.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.udImportFile.TabIndex = 9;
            this.udImportFile.TabStop = false;
            this.udImportFile.MouseEnter += new System.EventHandler(this.udImportFile_MouseEnter);
            this.udImportFile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.udImportFile_MouseClick);
            // 
            // USubTitleBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.udImportFile);
            this.Controls.Add(this.udFeedBack1);
            this.Controls.Add(this.searchBar1);
            this.Controls.Add(this.udNewFolder1);
            this.Controls.Add(this.UdViewMode);
            this.Controls.Add(this.uHistory1);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Name = "USubTitleBar";
            this.Size = new System.Drawing.Size(679, 30);
            ((System.ComponentModel.ISupportInitialize)(this.udNewFolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udFeedBack1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udImportFile)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public ViewModeControl UdViewMode;
        private UdNewFolder udNewFolder1;
        public urDrive.WindowsFormsControlLibrary.SubTitleBar.UHistory uHistory1;
        private urDrive.WindowsFormsControlLibrary.SubTitleBar.SearchBar searchBar1;
        private UdFeedBack udFeedBack1;
        private System.Windows.Forms.ToolTip toolTip1;
        private UdImportFile udImportFile;
    }
}
