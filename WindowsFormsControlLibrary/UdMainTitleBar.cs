/*
 * A transparent title-bar control that holds a logo, an mp3 player that Load hides, and a UHead
 * avatar area anchored at the top right. The constructor loads the last saved avatar from disk.
 * Init must then be called with the app-level messenger so the bar receives "UpdateAvatar" and
 * passes its argument to the head control. Head clicks and mouse entry are re-raised as this
 * control's own events. A thin transparent label under the head acts as a strip whose mouse-leave
 * broadcasts "URDRIVE_HEAD_ICON_MOUSELEAVE" through AppCommon's messenger, and each background
 * paint draws a two-tone rounded frame and recentres the player.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;
using urDrive.WindowsFormsControlLibrary.Properties;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UdMainTitleBar : UdUserControlBase, IColleague
    {

        #region Designer generated code
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public PictureBox picLogo;
        public UMp3Player mp3Player1;
        public UHead uHead1;
        /// <summary>
        /// Shows transparent text and is used only for its mouse-leave event; Load places it
        /// directly below uHead1 with the same left edge and width.
        /// </summary>
        private Label label_for_event;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UdMainTitleBar));
            this.label_for_event = new System.Windows.Forms.Label();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.mp3Player1 = new urDrive.WindowsFormsControlLibrary.UMp3Player();
            this.uHead1 = new urDrive.WindowsFormsControlLibrary.UHead();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // label_for_event
            // 
            this.label_for_event.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_for_event.BackColor = System.Drawing.Color.Transparent;
            this.label_for_event.Font = new System.Drawing.Font("Arial", 5F);
            this.label_for_event.ForeColor = System.Drawing.Color.Transparent;
            this.label_for_event.Location = new System.Drawing.Point(571, 45);
            this.label_for_event.Name = "label_for_event";
            this.label_for_event.Size = new System.Drawing.Size(159, 6);
            this.label_for_event.TabIndex = 6;
            this.label_for_event.Text = "........................";
            // 
            // picLogo
            // 
            this.picLogo.Image = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.urdrive_logo;
            this.picLogo.Location = new System.Drawing.Point(2, 9);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(86, 17);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLogo.TabIndex = 3;
            this.picLogo.TabStop = false;
            this.picLogo.MouseEnter += new System.EventHandler(this.picLogo_MouseEnter);
            this.picLogo.MouseLeave += new System.EventHandler(this.picLogo_MouseLeave);
            // 
            // mp3Player1
            // 
            this.mp3Player1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mp3Player1.BackgroundImage")));
            this.mp3Player1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.mp3Player1.blnPlaying = false;
            this.mp3Player1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.mp3Player1.Location = new System.Drawing.Point(128, 2);
            this.mp3Player1.Name = "mp3Player1";
            this.mp3Player1.PreviewingSong = false;
            this.mp3Player1.Size = new System.Drawing.Size(440, 42);
            this.mp3Player1.TabIndex = 5;
            this.mp3Player1.Volume = 50;
            // 
            // uHead1
            // 
            this.uHead1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uHead1.BackColor = System.Drawing.Color.Transparent;
            this.uHead1.ColorComponent_A = 128;
            this.uHead1.Colorcomponent_B = ((byte)(0));
            this.uHead1.Colorcomponent_G = ((byte)(0));
            this.uHead1.Colorcomponent_R = ((byte)(0));
            this.uHead1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uHead1.Location = new System.Drawing.Point(570, 9);
            this.uHead1.Name = "uHead1";
            this.uHead1.Size = new System.Drawing.Size(159, 38);
            this.uHead1.TabIndex = 4;
            this.uHead1.Visible = false;
            // 
            // UdMainTitleBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.label_for_event);
            this.Controls.Add(this.mp3Player1);
            this.Controls.Add(this.uHead1);
            this.Controls.Add(this.picLogo);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Name = "UdMainTitleBar";
            this.Size = new System.Drawing.Size(788, 46);
            this.Load += new System.EventHandler(this.UdMainTitleBar_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Set by Init and null until then; while it is null, no message registration happens.
        /// </summary>
        protected Messenger mAppLevelMessenger;

        protected Messenger GetAppLevelMessenger()
        {
            return mAppLevelMessenger;
        }


        /// <summary>
        /// 通過HeadIcon點擊事件
        /// </summary>
        public event EventHandler HeadIconClicked;

        /// <summary>
        /// 通過HeadIcon滑鼠進入事件
        /// </summary>
        public event EventHandler mTHeadIconMovedEnter;
        
        public UdMainTitleBar()
        {
            //繪製這個UserControl會引起閃爍的客戶端屬性
            this.DoubleBuffered = true;
            InitializeComponent();

            #region 加載上次換為的HeadIcon
            //如果文件存在,加載上次換肤的HeadIcon to uHead1.picHead
            try
            {

                // The path is the avatar folder constant joined with the configured file name; a
                // missing file or any load error leaves the head with its default image.
                if (File.Exists(Constants.strAvatarFolderPath + AppCommon.DataPool.AppConfigData.AvatarIco))
                {

                    using (System.IO.FileStream fs = new System.IO.FileStream(Constants.strAvatarFolderPath + AppCommon.DataPool.AppConfigData.AvatarIco, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        // Image.FromStream needs its stream to stay open for the image's lifetime,
                        // so the image is copied into a new Bitmap, which lets the file be closed
                        // and released at once.
                        this.uHead1.picHead.Image = new Bitmap(Image.FromStream(fs, true, false));//這麼寫為了保證圖片不會被特殊打開,處理比較優雅.
                        fs.Close();
                    }
                }
            }
            catch
            {
            }
            #endregion
                     
            label_for_event.MouseLeave += new EventHandler(this.label_for_event_MouseLeave);
        }

        private void label_for_event_MouseLeave(object sender, EventArgs e)
        {
            this.handleMouseLeave(this.label_for_event.Left, this.label_for_event.Width, this.label_for_event.Top);
        }
        /// <summary>
        /// 處理MouseLeave事件
        /// </summary>
        /// <param name="x">Strip左邊的x</param>
        /// <param name="w">Strip長度</param>
        /// <param name="y">Strip中y的位置</param>
        private void handleMouseLeave(int x, int w, int y)
        {

            // Only the horizontal position is tested: the broadcast happens when the cursor is
            // left of x or right of x + w - 1. With x = 624 and w = 159 the strip spans 624 to
            // 782, so leaving downward at X 700 sends nothing, while leaving at X 790 broadcasts.
            // The message goes through AppCommon.mAppLevelMessenger, not the field set by Init.
            if (this.PointToClient(System.Windows.Forms.Cursor.Position).X < x || this.PointToClient(System.Windows.Forms.Cursor.Position).X > (x + w - 1))
            {
                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_HEAD_ICON_MOUSELEAVE", null);
            }
        }
        /// <summary>
        /// Any exception is swallowed. Registration for "UpdateAvatar" needs a non-null messenger,
        /// but the head control receives the messenger either way.
        /// </summary>
        public void Init(Messenger appLevelMessenger)
        {
            try
            {
                this.mAppLevelMessenger = appLevelMessenger;
                if (this.GetAppLevelMessenger() != null)
                {
                    //1.更改head icon
                    this.GetAppLevelMessenger().Register(this, new string[] { "UpdateAvatar" });
                }
                this.uHead1.InitMessageApp(appLevelMessenger);
            }
            catch
            {
            }
          
          
        }

        /// <summary>
        /// 添加两色风格
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Pen p = new Pen(Color.Black);
            int curve_Radius = 1;
            // Radius 1 is passed to the inherited two-tone drawing helper, which covers the full
            // client size.
            this.DrawTwoToneRoundRectForMainTitleBar(e.Graphics, p, 0.0F, 0.0F, this.Width, this.Height, curve_Radius);
            // Centring runs on every background paint, so the player follows width changes; with
            // the designer sizes it sits at (788 - 440) / 2 = 174.
            this.mp3Player1.Left = (this.Width - this.mp3Player1.Width) / 2;
        }

        #region 给该包装好的HeadIcon提供
        public int MP3SpeakerLeft
        {
            // Adds the speaker's offset inside the player to the player's offset, giving the
            // speaker's x within this bar.
            get { return this.mp3Player1.Left + this.mp3Player1.mp3Player_Speaker1.Left; }
        }

        private void UdMainTitleBar_Load(object sender, EventArgs e)
        {
            //下面两个MouseEnter与MouseLeave为了显示鼠标move到pictureBox上手板儿.
            //所以要直接放置到这个UdMainTitleBar的Load中.
            picLogo.MouseEnter += new EventHandler(picLogo_MouseEnter);
            picLogo.MouseLeave += new EventHandler(picLogo_MouseLeave);
            //整个要显示的UHead只有点击时才hide掉,要显示就可以显示.
            uHead1.HeadIconClicked += new EventHandler(uHead1_HeadIconClicked);
            //整个HeadIcon的鼠标进入事件
            uHead1.uHeadIconMouseEnter += new EventHandler(uHead1_uHeadIconMouseEnter);
            //布置当前的请求客户端配置类的Logo水平与垂直中心显示logo本身		
            picLogo.Top = (this.Height - picLogo.Height) / 2;
            picLogo.Left = 5;
            // Integer division centres the head vertically: (46 - 38) / 2 gives 4, and the logo
            // above gets (46 - 17) / 2 = 14. The head's right edge stays 5 pixels inside the bar's
            // right edge.
            uHead1.Top = (this.Height - uHead1.Height) / 2; ;
            uHead1.Left = this.Width - uHead1.Width - 5;
            #region 正在播放的
            // The player is hidden at load, and nothing in this control shows it again.
            mp3Player1.Visible = false;
            #endregion
            //同时把当前banner图的一水平线给定位
            this.label_for_event.Top = this.uHead1.Bottom;
            //设定当前的事件触发条的左边与与uHead1的左边持平
            this.label_for_event.Left = this.uHead1.Left;
            //设定当前的事件触发条的宽度设定为uHead1大小
            this.label_for_event.Width = this.uHead1.Width;
        }
        void picLogo_MouseLeave(object sender, EventArgs e)
        {
            picLogo.Cursor = Cursors.Default;
        }
        void picLogo_MouseEnter(object sender, EventArgs e)
        {
            // The hand cursor appears only when the current panel is not the start panel;
            // otherwise the logo keeps the default cursor.
            if (AppCommon.CurrentAppPanel != AppPanel.Start)
            {
                picLogo.Cursor = Cursors.Hand;
            }
        }
        /// <summary>
        /// 整个FHUHead中的上下左右icon都被点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void uHead1_HeadIconClicked(object sender, EventArgs e)
        {
            // Re-raises with the head control's sender unchanged, so HeadIconClicked subscribers
            // see that sender rather than this bar.
            if (this.HeadIconClicked != null)
            {
                this.HeadIconClicked(sender, e);
            }
        }
        void uHead1_uHeadIconMouseEnter(object sender, EventArgs e)
        {
            if (this.mTHeadIconMovedEnter != null)
            {
                this.mTHeadIconMovedEnter(sender, e);
            }
        }

        public int UHeadWidth
        {
            get
            {
                return this.uHead1.Width;
            }
        }

        public Point UHeadLeftBottomPoint
        {
            get
            {
                // X is the head's left edge within this bar, while Y is this bar's bottom edge in
                // its parent's coordinates.
                return new Point(this.uHead1.Left, this.Bottom);
            }
        }
        #endregion

        #region Implementation of IColleague

        // IColleague

        public void OnMessageNotification(string message, object args)
        {
            // Only "UpdateAvatar" is handled, and its args object goes unchanged to
            // uHead1.SetpicHead.
            if (message == "UpdateAvatar")
            {
                //更新head的成员变量ico
                this.uHead1.SetpicHead(args);
            }
        }
        #endregion
    }
}
