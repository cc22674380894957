namespace urDrive
{
    partial class FormMain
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
            this.udMainTitleBar1 = new urDrive.WindowsFormsControlLibrary.UdMainTitleBar();
            this.uSubTitleBar1 = new urDrive.WindowsFormsControlLibrary.USubTitleBar();
            this.udMainPanelEx1 = new urDrive.Components.UdMainPanelEx();
            this.udNavigationBar1 = new urDrive.WindowsFormsControlLibrary.UdNavigationBar();
            this.uNavigationButtonHome1 = new urDrive.WindowsFormsControlLibrary.UNavigationButtonHome();
            this.uNavigationButtonMyFiles1 = new urDrive.WindowsFormsControlLibrary.UNavigationButtonMyFiles();
            this.uNavigationButtonMyMusic1 = new urDrive.WindowsFormsControlLibrary.UNavigationButtonMyMusic();
            this.uNavigationButtonMyPictures1 = new urDrive.WindowsFormsControlLibrary.UNavigationButtonMyPictures();
            this.uNavigationButtonMyVideos1 = new urDrive.WindowsFormsControlLibrary.UNavigationButtonMyVideos();
            this.uNavigationButtonSettings1 = new urDrive.WindowsFormsControlLibrary.UNavigationButtonSettings();
            this.uNavigationButtonHelp1 = new urDrive.WindowsFormsControlLibrary.UNavigationButtonHelp();
            this.uNavigationButtonNews1 = new urDrive.WindowsFormsControlLibrary.UNavigationButtonNews();
            this.SuspendLayout();
            // 
            // udMainTitleBar1
            // 
            this.udMainTitleBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.udMainTitleBar1.Location = new System.Drawing.Point(0, 0);
            this.udMainTitleBar1.Name = "udMainTitleBar1";
            this.udMainTitleBar1.Size = new System.Drawing.Size(800, 46);
            this.udMainTitleBar1.TabIndex = 0;
            // 
            // uSubTitleBar1
            // 
            this.uSubTitleBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.uSubTitleBar1.Location = new System.Drawing.Point(0, 46);
            this.uSubTitleBar1.Name = "uSubTitleBar1";
            this.uSubTitleBar1.Size = new System.Drawing.Size(800, 30);
            this.uSubTitleBar1.TabIndex = 1;
            // 
            // udMainPanelEx1
            // 
            this.udMainPanelEx1.BackColor = System.Drawing.Color.Transparent;
            this.udMainPanelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.udMainPanelEx1.Location = new System.Drawing.Point(0, 76);
            this.udMainPanelEx1.Name = "udMainPanelEx1";
            this.udMainPanelEx1.Size = new System.Drawing.Size(800, 484);
            this.udMainPanelEx1.TabIndex = 2;
            // 
            // udNavigationBar1
            // 
            this.udNavigationBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.udNavigationBar1.Location = new System.Drawing.Point(0, 560);
            this.udNavigationBar1.Name = "udNavigationBar1";
            this.udNavigationBar1.Size = new System.Drawing.Size(800, 66);
            this.udNavigationBar1.TabIndex = 3;
            // 
            // the navigation buttons, on the bar's groups, their images above its top edge
            // 
            this.uNavigationButtonNews1.Location = new System.Drawing.Point(295, 536);
            this.uNavigationButtonNews1.Name = "uNavigationButtonNews1";
            this.uNavigationButtonHome1.Location = new System.Drawing.Point(350, 536);
            this.uNavigationButtonHome1.Name = "uNavigationButtonHome1";
            this.uNavigationButtonMyFiles1.Location = new System.Drawing.Point(405, 536);
            this.uNavigationButtonMyFiles1.Name = "uNavigationButtonMyFiles1";
            this.uNavigationButtonMyMusic1.Location = new System.Drawing.Point(465, 536);
            this.uNavigationButtonMyMusic1.Name = "uNavigationButtonMyMusic1";
            this.uNavigationButtonMyPictures1.Location = new System.Drawing.Point(525, 536);
            this.uNavigationButtonMyPictures1.Name = "uNavigationButtonMyPictures1";
            this.uNavigationButtonMyVideos1.Location = new System.Drawing.Point(595, 536);
            this.uNavigationButtonMyVideos1.Name = "uNavigationButtonMyVideos1";
            this.uNavigationButtonSettings1.Location = new System.Drawing.Point(670, 536);
            this.uNavigationButtonSettings1.Name = "uNavigationButtonSettings1";
            this.uNavigationButtonHelp1.Location = new System.Drawing.Point(735, 536);
            this.uNavigationButtonHelp1.Name = "uNavigationButtonHelp1";
            // 
            // FormMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(800, 626);
            this.Controls.Add(this.uNavigationButtonNews1);
            this.Controls.Add(this.uNavigationButtonHome1);
            this.Controls.Add(this.uNavigationButtonMyFiles1);
            this.Controls.Add(this.uNavigationButtonMyMusic1);
            this.Controls.Add(this.uNavigationButtonMyPictures1);
            this.Controls.Add(this.uNavigationButtonMyVideos1);
            this.Controls.Add(this.uNavigationButtonSettings1);
            this.Controls.Add(this.uNavigationButtonHelp1);
            this.Controls.Add(this.udMainPanelEx1);
            this.Controls.Add(this.udNavigationBar1);
            this.Controls.Add(this.uSubTitleBar1);
            this.Controls.Add(this.udMainTitleBar1);
            this.Icon = urDrive.Properties.Resources.urDrive;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "urDrive";
            this.ResumeLayout(false);
        }

        #endregion

        private urDrive.WindowsFormsControlLibrary.UdMainTitleBar udMainTitleBar1;
        private urDrive.WindowsFormsControlLibrary.USubTitleBar uSubTitleBar1;
        private urDrive.Components.UdMainPanelEx udMainPanelEx1;
        private urDrive.WindowsFormsControlLibrary.UdNavigationBar udNavigationBar1;
        private urDrive.WindowsFormsControlLibrary.UNavigationButtonHome uNavigationButtonHome1;
        private urDrive.WindowsFormsControlLibrary.UNavigationButtonMyFiles uNavigationButtonMyFiles1;
        private urDrive.WindowsFormsControlLibrary.UNavigationButtonMyMusic uNavigationButtonMyMusic1;
        private urDrive.WindowsFormsControlLibrary.UNavigationButtonMyPictures uNavigationButtonMyPictures1;
        private urDrive.WindowsFormsControlLibrary.UNavigationButtonMyVideos uNavigationButtonMyVideos1;
        private urDrive.WindowsFormsControlLibrary.UNavigationButtonSettings uNavigationButtonSettings1;
        private urDrive.WindowsFormsControlLibrary.UNavigationButtonHelp uNavigationButtonHelp1;
        private urDrive.WindowsFormsControlLibrary.UNavigationButtonNews uNavigationButtonNews1;
    }
}
