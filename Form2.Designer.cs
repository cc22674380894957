namespace urDrive
{
    partial class Form2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form2));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.udFlowLayoutPanelLight1 = new urDrive.WindowsFormsControlLibrary.UdFlowLayoutPanelLight(this.components);
            this.udNavigationBrowser = new urDrive.WindowsFormsControlLibrary.UdNavigationPanel();
            this.udNavigationBackUp = new urDrive.WindowsFormsControlLibrary.UdNavigationPanel();
            this.udNavigationFoozKids = new urDrive.WindowsFormsControlLibrary.UdNavigationPanel();
            this.udNavigationMusic = new urDrive.WindowsFormsControlLibrary.UdNavigationPanel();
            this.udNavigationGames = new urDrive.WindowsFormsControlLibrary.UdNavigationPanel();
            this.udNavigationStore = new urDrive.WindowsFormsControlLibrary.UdNavigationPanel();
            this.udNavigationAntiVirus = new urDrive.WindowsFormsControlLibrary.UdNavigationPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.udFlowLayoutPanelLight1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 5000;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new System.Drawing.Point(746, 78);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(41, 145);
            this.pictureBox1.TabIndex = 28;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox1.MouseHover += new System.EventHandler(this.pictureBox1_MouseHover);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(87, 78);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(41, 145);
            this.pictureBox2.TabIndex = 29;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            this.pictureBox2.MouseHover += new System.EventHandler(this.pictureBox2_MouseHover);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(130, 241);
            this.label1.MaximumSize = new System.Drawing.Size(600, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(600, 15);
            this.label1.TabIndex = 30;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(130, 265);
            this.label2.MaximumSize = new System.Drawing.Size(600, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(600, 15);
            this.label2.TabIndex = 31;
            this.label2.Text = "label2";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(130, 281);
            this.label3.MaximumSize = new System.Drawing.Size(600, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(600, 15);
            this.label3.TabIndex = 32;
            this.label3.Text = "label3";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(130, 299);
            this.label4.MaximumSize = new System.Drawing.Size(600, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(600, 15);
            this.label4.TabIndex = 33;
            this.label4.Text = "label4";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(130, 320);
            this.label5.MaximumSize = new System.Drawing.Size(600, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(600, 13);
            this.label5.TabIndex = 34;
            this.label5.Text = "label5";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(130, 339);
            this.label6.MaximumSize = new System.Drawing.Size(600, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(600, 13);
            this.label6.TabIndex = 35;
            this.label6.Text = "label6";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(130, 359);
            this.label7.MaximumSize = new System.Drawing.Size(600, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(600, 13);
            this.label7.TabIndex = 36;
            this.label7.Text = "label7";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(130, 381);
            this.label8.MaximumSize = new System.Drawing.Size(600, 20);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(600, 15);
            this.label8.TabIndex = 37;
            this.label8.Text = "label8";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(130, 408);
            this.label9.MaximumSize = new System.Drawing.Size(600, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(600, 15);
            this.label9.TabIndex = 38;
            this.label9.Text = "label9";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(133, 489);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 39;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(130, 432);
            this.label10.MaximumSize = new System.Drawing.Size(200, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(200, 15);
            this.label10.TabIndex = 40;
            this.label10.Text = "label10";
            // 
            // udFlowLayoutPanelLight1
            // 
            this.udFlowLayoutPanelLight1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.udFlowLayoutPanelLight1.BackColor = System.Drawing.Color.Transparent;
            this.udFlowLayoutPanelLight1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationAntiVirus);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationBrowser);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationBackUp);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationFoozKids);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationMusic);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationGames);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationStore);
            this.udFlowLayoutPanelLight1.Location = new System.Drawing.Point(128, 72);
            this.udFlowLayoutPanelLight1.MinimumSize = new System.Drawing.Size(600, 4);
            this.udFlowLayoutPanelLight1.Name = "udFlowLayoutPanelLight1";
            this.udFlowLayoutPanelLight1.Size = new System.Drawing.Size(615, 156);
            this.udFlowLayoutPanelLight1.TabIndex = 25;
            this.udFlowLayoutPanelLight1.WrapContents = false;
            // 
            // udNavigationBrowser
            // 
            this.udNavigationBrowser.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationBrowser.FilesCount = 0;
            this.udNavigationBrowser.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationBrowser.Location = new System.Drawing.Point(126, 3);
            this.udNavigationBrowser.Name = "udNavigationBrowser";
            this.udNavigationBrowser.NavigationCaption = "BROWSE";
            this.udNavigationBrowser.NavigationIcon = global::urDrive.Properties.Resources.icon_Search;
            this.udNavigationBrowser.NavigationItem = urDrive.Utility.AppPanel.Browse;
            this.udNavigationBrowser.Size = new System.Drawing.Size(117, 145);
            this.udNavigationBrowser.TabIndex = 12;
            // 
            // udNavigationBackUp
            // 
            this.udNavigationBackUp.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationBackUp.FilesCount = 0;
            this.udNavigationBackUp.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationBackUp.Location = new System.Drawing.Point(249, 3);
            this.udNavigationBackUp.Name = "udNavigationBackUp";
            this.udNavigationBackUp.NavigationCaption = "BACK UP";
            this.udNavigationBackUp.NavigationIcon = global::urDrive.Properties.Resources.icon_AntiVirus;
            this.udNavigationBackUp.NavigationItem = urDrive.Utility.AppPanel.BackUp;
            this.udNavigationBackUp.Size = new System.Drawing.Size(117, 145);
            this.udNavigationBackUp.TabIndex = 13;
            // 
            // udNavigationFoozKids
            // 
            this.udNavigationFoozKids.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationFoozKids.FilesCount = 0;
            this.udNavigationFoozKids.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationFoozKids.Location = new System.Drawing.Point(372, 3);
            this.udNavigationFoozKids.Name = "udNavigationFoozKids";
            this.udNavigationFoozKids.NavigationCaption = "FOOZKIDS";
            this.udNavigationFoozKids.NavigationIcon = global::urDrive.Properties.Resources.icon_foozkids;
            this.udNavigationFoozKids.NavigationItem = urDrive.Utility.AppPanel.FoozKids;
            this.udNavigationFoozKids.Size = new System.Drawing.Size(117, 145);
            this.udNavigationFoozKids.TabIndex = 15;
            // 
            // udNavigationMusic
            // 
            this.udNavigationMusic.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationMusic.FilesCount = 0;
            this.udNavigationMusic.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationMusic.Location = new System.Drawing.Point(495, 3);
            this.udNavigationMusic.Name = "udNavigationMusic";
            this.udNavigationMusic.NavigationCaption = "MUSIC";
            this.udNavigationMusic.NavigationIcon = global::urDrive.Properties.Resources.icon_Music;
            this.udNavigationMusic.NavigationItem = urDrive.Utility.AppPanel.Music;
            this.udNavigationMusic.Size = new System.Drawing.Size(117, 145);
            this.udNavigationMusic.TabIndex = 14;
            // 
            // udNavigationGames
            // 
            this.udNavigationGames.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationGames.FilesCount = 0;
            this.udNavigationGames.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationGames.Location = new System.Drawing.Point(618, 3);
            this.udNavigationGames.Name = "udNavigationGames";
            this.udNavigationGames.NavigationCaption = "GAMES";
            this.udNavigationGames.NavigationIcon = global::urDrive.Properties.Resources.icon_Games;
            this.udNavigationGames.NavigationItem = urDrive.Utility.AppPanel.Games;
            this.udNavigationGames.Size = new System.Drawing.Size(117, 145);
            this.udNavigationGames.TabIndex = 13;
            this.udNavigationGames.Visible = false;
            // 
            // udNavigationStore
            // 
            this.udNavigationStore.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationStore.FilesCount = 0;
            this.udNavigationStore.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationStore.Location = new System.Drawing.Point(741, 3);
            this.udNavigationStore.Name = "udNavigationStore";
            this.udNavigationStore.NavigationCaption = "STORE";
            this.udNavigationStore.NavigationIcon = global::urDrive.Properties.Resources.icon_Store;
            this.udNavigationStore.NavigationItem = urDrive.Utility.AppPanel.Store;
            this.udNavigationStore.Size = new System.Drawing.Size(117, 145);
            this.udNavigationStore.TabIndex = 15;
            this.udNavigationStore.Visible = false;
            // 
            // udNavigationAntiVirus
            // 
            this.udNavigationAntiVirus.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationAntiVirus.FilesCount = 0;
            this.udNavigationAntiVirus.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationAntiVirus.Location = new System.Drawing.Point(3, 3);
            this.udNavigationAntiVirus.Name = "udNavigationAntiVirus";
            this.udNavigationAntiVirus.NavigationCaption = "ANTI-VIRUS";
            this.udNavigationAntiVirus.NavigationIcon = global::urDrive.Properties.Resources.icon_AntiVirus;
            this.udNavigationAntiVirus.NavigationItem = urDrive.Utility.AppPanel.AntiVirus;
            this.udNavigationAntiVirus.Size = new System.Drawing.Size(117, 145);
            this.udNavigationAntiVirus.TabIndex = 12;
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(902, 683);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.udFlowLayoutPanelLight1);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(780, 380);
            this.Name = "Form2";
            this.Text = "Form2";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.udFlowLayoutPanelLight1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public urDrive.WindowsFormsControlLibrary.UdFlowLayoutPanelLight udFlowLayoutPanelLight1;
        public urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationBrowser;
        public urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationBackUp;
        public urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationFoozKids;
        public urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationMusic;
        public urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationGames;
        public urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationStore;
        private System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label10;
        public urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationAntiVirus;
    }
}
