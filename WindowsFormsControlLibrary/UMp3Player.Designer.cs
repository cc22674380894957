namespace urDrive.WindowsFormsControlLibrary
{
    partial class UMp3Player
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UMp3Player));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbCurPosition = new System.Windows.Forms.Label();
            this.lbTotalTime = new System.Windows.Forms.Label();
            this.lbSongTitle = new UdMp3Title();
            this.udMp3Tracker = new UdTrackBar();
            this._mp3Player = new AxWMPLib.AxWindowsMediaPlayer();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.mp3Player_Close1 = new Mp3Player_Close();
            this.mp3Player_Random1 = new Mp3Player_Random();
            this.mp3Player_Repeat1 = new Mp3Player_Repeat();
            this.mp3Player_Play1 = new Mp3Player_Play();
            this.mp3Player_Speaker1 = new Mp3Player_Speaker();
            this.mp3Player_Forward1 = new Mp3Player_Forward();
            this.mp3Player_Back1 = new Mp3Player_Back();
            this.toolTip3 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._mp3Player)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mp3Player_Close1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mp3Player_Random1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mp3Player_Repeat1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mp3Player_Play1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mp3Player_Speaker1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mp3Player_Forward1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mp3Player_Back1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel1.Controls.Add(this.lbCurPosition);
            this.panel1.Controls.Add(this.lbTotalTime);
            this.panel1.Controls.Add(this.lbSongTitle);
            this.panel1.Controls.Add(this.udMp3Tracker);
            this.panel1.Location = new System.Drawing.Point(135, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(258, 36);
            this.panel1.TabIndex = 4;
            // 
            // lbCurPosition
            // 
            this.lbCurPosition.BackColor = System.Drawing.Color.Transparent;
            this.lbCurPosition.Font = new System.Drawing.Font("Arial", 6.5F);
            this.lbCurPosition.ForeColor = System.Drawing.Color.DarkGray;
            this.lbCurPosition.Location = new System.Drawing.Point(-3, 18);
            this.lbCurPosition.Name = "lbCurPosition";
            this.lbCurPosition.Size = new System.Drawing.Size(40, 14);
            this.lbCurPosition.TabIndex = 1;
            this.lbCurPosition.Text = "00:00";
            this.lbCurPosition.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbTotalTime
            // 
            this.lbTotalTime.BackColor = System.Drawing.Color.Transparent;
            this.lbTotalTime.Font = new System.Drawing.Font("Arial", 6.5F);
            this.lbTotalTime.ForeColor = System.Drawing.Color.DarkGray;
            this.lbTotalTime.Location = new System.Drawing.Point(220, 18);
            this.lbTotalTime.Name = "lbTotalTime";
            this.lbTotalTime.Size = new System.Drawing.Size(41, 14);
            this.lbTotalTime.TabIndex = 2;
            this.lbTotalTime.Text = "00:00";
            this.lbTotalTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbSongTitle
            // 
            this.lbSongTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbSongTitle.blnLoadedTitle = false;
            this.lbSongTitle.Font = new System.Drawing.Font("Arial", 6.25F, System.Drawing.FontStyle.Bold);
            this.lbSongTitle.ForeColor = System.Drawing.Color.DarkGray;
            this.lbSongTitle.Location = new System.Drawing.Point(9, 3);
            this.lbSongTitle.Name = "lbSongTitle";
            this.lbSongTitle.Size = new System.Drawing.Size(240, 14);
            this.lbSongTitle.SongTitle = "Song Title: unknown - Artist: unknown - Album: unknown";
            this.lbSongTitle.TabIndex = 0;
            this.lbSongTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // udMp3Tracker
            // 
            this.udMp3Tracker.BackColor = System.Drawing.Color.Transparent;
            this.udMp3Tracker.BorderColor = System.Drawing.Color.Black;
            this.udMp3Tracker.Font = new System.Drawing.Font("Arial", 6.5F);
            this.udMp3Tracker.ForeColor = System.Drawing.Color.FromArgb(0, 147, 216);
            this.udMp3Tracker.IndentHeight = 6;
            this.udMp3Tracker.IsBlaceEdge = false;
            this.udMp3Tracker.Location = new System.Drawing.Point(33, 14);
            this.udMp3Tracker.Maximum = 10000;
            this.udMp3Tracker.Minimum = 0;
            this.udMp3Tracker.Name = "udMp3Tracker";
            this.udMp3Tracker.ProgressLineColor = System.Drawing.Color.FromArgb(0, 147, 216);
            this.udMp3Tracker.Size = new System.Drawing.Size(192, 22);
            this.udMp3Tracker.TabIndex = 13;
            this.udMp3Tracker.Text = "udTrackBar1";
            this.udMp3Tracker.TrackerColor = System.Drawing.Color.FromArgb(0, 147, 216);
            this.udMp3Tracker.TrackerSize = new System.Drawing.Size(10, 10);
            this.udMp3Tracker.TrackLineColor = System.Drawing.Color.FromArgb(43, 43, 43);
            this.udMp3Tracker.TrackLineHeight = 3;
            this.udMp3Tracker.Value = 0;
            this.udMp3Tracker.ValueChanged += new ValueChangedHandler(this.udMp3Tracker_ValueChanged);
            this.udMp3Tracker.MouseDown += new System.Windows.Forms.MouseEventHandler(this.udMp3Tracker_MouseDown);
            this.udMp3Tracker.MouseMove += new System.Windows.Forms.MouseEventHandler(this.udMp3Tracker_MouseMove);
            // 
            // _mp3Player
            // 
            this._mp3Player.Enabled = true;
            this._mp3Player.Location = new System.Drawing.Point(0, 0);
            this._mp3Player.Name = "_mp3Player";
            this._mp3Player.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("_mp3Player.OcxState")));
            this._mp3Player.Size = new System.Drawing.Size(0, 0);
            this._mp3Player.TabIndex = 0;
            this._mp3Player.Visible = false;
            this._mp3Player.PlayStateChange += new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(this._mp3Player_PlayStateChange);
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // mp3Player_Close1
            // 
            this.mp3Player_Close1.BackgroundImage = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_close_normal;
            this.mp3Player_Close1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.mp3Player_Close1.Location = new System.Drawing.Point(425, 4);
            this.mp3Player_Close1.Name = "mp3Player_Close1";
            this.mp3Player_Close1.Size = new System.Drawing.Size(11, 11);
            this.mp3Player_Close1.TabIndex = 8;
            this.mp3Player_Close1.TabStop = false;
            // 
            // mp3Player_Random1
            // 
            this.mp3Player_Random1.BackgroundImage = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.BYN_random_inactivated;
            this.mp3Player_Random1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.mp3Player_Random1.Image = ((System.Drawing.Image)(resources.GetObject("mp3Player_Random1.Image")));
            this.mp3Player_Random1.Location = new System.Drawing.Point(395, 21);
            this.mp3Player_Random1.Name = "mp3Player_Random1";
            this.mp3Player_Random1.Size = new System.Drawing.Size(28, 21);
            this.mp3Player_Random1.TabIndex = 7;
            this.mp3Player_Random1.TabStop = false;
            // 
            // mp3Player_Repeat1
            // 
            this.mp3Player_Repeat1.BackgroundImage = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_Loop_all;
            this.mp3Player_Repeat1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.mp3Player_Repeat1.Image = ((System.Drawing.Image)(resources.GetObject("mp3Player_Repeat1.Image")));
            this.mp3Player_Repeat1.Location = new System.Drawing.Point(395, 0);
            this.mp3Player_Repeat1.Name = "mp3Player_Repeat1";
            this.mp3Player_Repeat1.Size = new System.Drawing.Size(28, 21);
            this.mp3Player_Repeat1.TabIndex = 6;
            this.mp3Player_Repeat1.TabStop = false;
            // 
            // mp3Player_Play1
            // 
            this.mp3Player_Play1.BackColor = System.Drawing.Color.Transparent;
            this.mp3Player_Play1.Image = ((System.Drawing.Image)(resources.GetObject("mp3Player_Play1.Image")));
            this.mp3Player_Play1.Location = new System.Drawing.Point(37, 5);
            this.mp3Player_Play1.Name = "mp3Player_Play1";
            this.mp3Player_Play1.Size = new System.Drawing.Size(29, 30);
            this.mp3Player_Play1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.mp3Player_Play1.Status = urDrive.Utility.Mp3PlayBtnStatus.Stop;
            this.mp3Player_Play1.TabIndex = 5;
            this.mp3Player_Play1.TabStop = false;
            this.mp3Player_Play1.Click += new System.EventHandler(this.mp3Player_Play1_Click);
            // 
            // mp3Player_Speaker1
            // 
            this.mp3Player_Speaker1.BackColor = System.Drawing.Color.Transparent;
            this.mp3Player_Speaker1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.mp3Player_Speaker1.Image = ((System.Drawing.Image)(resources.GetObject("mp3Player_Speaker1.Image")));
            this.mp3Player_Speaker1.Location = new System.Drawing.Point(104, 0);
            this.mp3Player_Speaker1.Name = "mp3Player_Speaker1";
            this.mp3Player_Speaker1.Size = new System.Drawing.Size(27, 42);
            this.mp3Player_Speaker1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.mp3Player_Speaker1.TabIndex = 2;
            this.mp3Player_Speaker1.TabStop = false;
            this.mp3Player_Speaker1.Volume = 50;
            // 
            // mp3Player_Forward1
            // 
            this.mp3Player_Forward1.BackColor = System.Drawing.Color.Transparent;
            this.mp3Player_Forward1.Image = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_forward_normal;
            this.mp3Player_Forward1.Location = new System.Drawing.Point(73, 10);
            this.mp3Player_Forward1.Name = "mp3Player_Forward1";
            this.mp3Player_Forward1.Size = new System.Drawing.Size(21, 21);
            this.mp3Player_Forward1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.mp3Player_Forward1.TabIndex = 1;
            this.mp3Player_Forward1.TabStop = false;
            this.mp3Player_Forward1.Click += new System.EventHandler(this.mp3Player_Forward1_Click);
            // 
            // mp3Player_Back1
            // 
            this.mp3Player_Back1.BackColor = System.Drawing.Color.Transparent;
            this.mp3Player_Back1.Image = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_back_normal;
            this.mp3Player_Back1.Location = new System.Drawing.Point(11, 10);
            this.mp3Player_Back1.Name = "mp3Player_Back1";
            this.mp3Player_Back1.Size = new System.Drawing.Size(21, 21);
            this.mp3Player_Back1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.mp3Player_Back1.TabIndex = 0;
            this.mp3Player_Back1.TabStop = false;
            this.mp3Player_Back1.Click += new System.EventHandler(this.mp3Player_Back1_Click);
            // 
            // UMp3Player
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.player_bg2;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.mp3Player_Close1);
            this.Controls.Add(this.mp3Player_Random1);
            this.Controls.Add(this.mp3Player_Repeat1);
            this.Controls.Add(this._mp3Player);
            this.Controls.Add(this.mp3Player_Play1);
            this.Controls.Add(this.mp3Player_Speaker1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.mp3Player_Forward1);
            this.Controls.Add(this.mp3Player_Back1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Name = "UMp3Player";
            this.Size = new System.Drawing.Size(440, 42);
            this.Load += new System.EventHandler(this.UMp3Player_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._mp3Player)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mp3Player_Close1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mp3Player_Random1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mp3Player_Repeat1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mp3Player_Play1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mp3Player_Speaker1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mp3Player_Forward1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mp3Player_Back1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Mp3Player_Back mp3Player_Back1;
        private Mp3Player_Forward mp3Player_Forward1;
        public Mp3Player_Speaker mp3Player_Speaker1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbTotalTime;
        private System.Windows.Forms.Label lbCurPosition;
        private UdMp3Title lbSongTitle;
        private UdTrackBar udMp3Tracker;
        private Mp3Player_Play mp3Player_Play1;
        private AxWMPLib.AxWindowsMediaPlayer _mp3Player;
        private System.Windows.Forms.Timer timer2;
        private Mp3Player_Repeat mp3Player_Repeat1;
        private Mp3Player_Random mp3Player_Random1;
        private Mp3Player_Close mp3Player_Close1;
        private System.Windows.Forms.ToolTip toolTip3;
    }
}
