/*
 * A rounded, translucent banner control that shows ad pages in an embedded web browser and rotates
 * them on a timer. On load it fetches a table of banner URLs from BannersWrapper under a static
 * lock, shows the entry keyed "0", and starts the timer when there is more than one entry. Each
 * tick asks BannersWrapper.getURL for the next URL, stores its banner type in Tag and reports a
 * view. After Init registers it with a Messenger, a refresh message reloads the table and restarts
 * the timer on the UI thread. A changed message only counts up AdsLength.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary.Properties;
using System.Drawing.Drawing2D;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UADSBanner : UserControl, IColleague
    {
        /// <summary>
        /// Static, so all instances share it and only one SetupADSBannerContent call at a time runs
        /// the load.
        /// </summary>
        private static readonly Object _bannerLoadLock = new object();

        public delegate void DelegateEnableTimer();
        protected Messenger mAppLevelMessenger;
        /// <summary>
        /// Black at alpha 75 of 255 (about 29% opaque), painted over the transparent back color to
        /// give a dark tint.
        /// </summary>
        protected Brush _semiBrush = new SolidBrush(Color.FromArgb(75, 0, 0, 0));
        /// <summary>
        /// True until the first tick after Load, which shows a URL without reporting a view.
        /// </summary>
        private bool _bInitialDelay = true;

        private System.ComponentModel.IContainer components = null;
        private WebBrowser bannerBrowser;
        private System.Windows.Forms.Timer timer1;
        private UdADSBannerClose udADSBannerClose1;

        #region Region: Construct

        public UADSBanner()
        {
            InitializeComponent();
            // SupportsTransparentBackColor must be set before the next line, since WinForms
            // rejects a transparent BackColor without it; this overrides the black set in
            // InitializeComponent.
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor
                    | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            base.BackColor = Color.Transparent;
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
            this.components = new System.ComponentModel.Container();
            this.bannerBrowser = new WebBrowser();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.udADSBannerClose1 = new UdADSBannerClose();
            ((System.ComponentModel.ISupportInitialize)(this.udADSBannerClose1)).BeginInit();
            this.SuspendLayout();
            // 
            // bannerBrowser
            // 
            this.bannerBrowser.AllowWebBrowserDrop = false;
            this.bannerBrowser.Dock = DockStyle.Fill;
            this.bannerBrowser.Location = new Point(6, 6);
            this.bannerBrowser.MinimumSize = new Size(20, 20);
            this.bannerBrowser.Name = "bannerBrowser";
            this.bannerBrowser.ScrollBarsEnabled = false;
            this.bannerBrowser.Size = new Size(466, 58);
            this.bannerBrowser.TabIndex = 0;
            this.bannerBrowser.NewWindow += new System.ComponentModel.CancelEventHandler(this.bannerBrowser_NewWindow);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 10000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // udADSBannerClose1
            // 
            this.udADSBannerClose1.BackColor = Color.Transparent;
            this.udADSBannerClose1.Image = Resources.ClosedButton;
            this.udADSBannerClose1.Location = new Point(461, 6);
            this.udADSBannerClose1.Name = "udADSBannerClose1";
            this.udADSBannerClose1.Size = new Size(11, 11);
            this.udADSBannerClose1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.udADSBannerClose1.TabIndex = 1;
            this.udADSBannerClose1.TabStop = false;
            this.udADSBannerClose1.Click += new EventHandler(this.picClose_Click);
            // 
            // UADSBanner
            // 
            this.AutoScaleDimensions = new SizeF(6F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.Controls.Add(this.udADSBannerClose1);
            this.Controls.Add(this.bannerBrowser);
            this.Font = new Font("Arial", 8.25F);
            this.Name = "UADSBanner";
            this.Padding = new Padding(6);
            this.Size = new Size(478, 70);
            this.Load += new EventHandler(this.UADSBanner_Load);
            ((System.ComponentModel.ISupportInitialize)(this.udADSBannerClose1)).EndInit();
            this.ResumeLayout(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
                // The path covers the client rectangle and is filled with the translucent brush;
                // any painting exception is swallowed so a failed paint does not surface.
                GraphicsPath graphicsPath = GDIHelper.CreateGraphicsPath(this.ClientRectangle, 5);
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.FillPath(_semiBrush, graphicsPath);
            }
            catch
            {
                //continue
            }
        }

        private void UADSBanner_Load(object sender, EventArgs e)
        {
            try
            {
                this.bannerWrapper = new BannersWrapper();

                SetupADSBannerContent();

                // AdsLength only grows through URDRIVE_ADSBANNERCHANGED messages, so the shortened
                // 1-second first tick happens only if such a message arrived before Load.
                if (AdsLength >= 1)
                {
                    this.Visible = true;
                    timer1.Interval = 1000;
                    timer1.Enabled = true;
                }

                // Re-armed so the next tick is handled as the initial, non-reporting one.
                this._bInitialDelay = true;
            }
            catch (Exception)
            {

            }
        }

        public void SetupADSBannerContent()
        {
            string fpath, bannerTypeString;
            //Add lock for avoid conflict
            bool lockTaken = false;
            try
            {
                // The ref lockTaken form lets the finally block release the lock only if it was
                // really acquired.
                Monitor.Enter(UADSBanner._bannerLoadLock, ref lockTaken);

                try
                {
                    if (this.bannerWrapper == null) { this.bannerWrapper = new BannersWrapper(); }

                    htBanners = this.bannerWrapper.LoadADSBannerContent();
                    if (htBanners != null && htBanners.Count > 0)
                    {
                        // Any exception here, such as a missing "0" key or a bad URI string,
                        // reaches the catch below, which stops the timer.
                        bannerBrowser.Url = new Uri(htBanners["0"].ToString());

                        if (htBanners.Count > 1)
                        {
                            this.count = htBanners.Count;
                            timer1.Enabled = true;
                            timer1.Start();
                        }
                        else if (htBanners.Count == 1)
                        {
                            fpath = htBanners["0"].ToString();
                            // The banner type is the parent folder name minus "Banner": for
                            // C:\Ads\TopBanner\ad.html the folder is TopBanner and the type is
                            // Top. A single banner is reported here because no reporting tick will
                            // run.
                            bannerTypeString = System.IO.Path.GetFileName(System.IO.Path.GetDirectoryName(fpath)).Replace("Banner", string.Empty);
                            AppCommon.RecodeDashBanner(AppPanel.Dashboard, "View", bannerTypeString);
                            timer1.Stop();
                        }
                        else
                        {
                            timer1.Stop();
                        }
                    }
                    else
                    {
                        timer1.Stop();
                    }
                }
                catch
                {
                    timer1.Stop();
                }
            }
            finally
            {
                if (lockTaken) Monitor.Exit(UADSBanner._bannerLoadLock);
            }
        }

        void timer1_Tick(object sender, EventArgs e)
        {
            // Every tick restores the 10-second interval, so the 1-second interval from Load
            // applies to one tick only.
            timer1.Interval = 10000;

            try
            {
                string mybannertype;
                // The first tick swaps in the next URL and sets Tag but returns before reporting.
                // Only later ticks call RecodeDashBanner.
                if (this._bInitialDelay)
                {
                    this._bInitialDelay = false;
                    bannerBrowser.Url = BannersWrapper.getURL(out mybannertype, this.htBanners);
                    this.Tag = mybannertype;
                    timer1.Interval = 10000;
                    return;
                }
                Uri mynxtUri = BannersWrapper.getURL(out mybannertype, this.htBanners);
                this.Tag = mybannertype;
                AppCommon.RecodeDashBanner(AppPanel.Dashboard, "View", mybannertype);
                try
                {
                    bannerBrowser.Url = mynxtUri;
                }
                catch
                {
                    //continue
                }

                // With one or no banners there is nothing to rotate, so the timer stops after this
                // tick.
                if (this.htBanners == null || this.htBanners.Count <= 1)
                {
                    timer1.Stop();
                }
            }
            catch
            {
                //continue
            }
        }
        #endregion
        #region Region: functions
        /// <summary>
        /// Without this call the control receives no refresh or change messages; a null messenger
        /// skips registration.
        /// </summary>
        public void Init(Messenger appLevelMessenger)
        {
            mAppLevelMessenger = appLevelMessenger;
            if (GetAppLevelMessenger() != null)
            {
                GetAppLevelMessenger().Register(this, new string[] { "URDRIVE_ADSREFRESHBANNERS", "URDRIVE_ADSBANNERCHANGED" });
            }
        }
        #endregion

        #region Region: functions
        protected Messenger GetAppLevelMessenger()
        {
            return mAppLevelMessenger;
        }

        BannersWrapper bannerWrapper = null;

        public int AdsLength = 0;
        int count = 0;

        private Hashtable htBanners = null;
        #endregion

        #region Region: Events
        #region Event: IColleague Members

        public void OnMessageNotification(string message, object args)
        {
            switch (message)
            {
                case "URDRIVE_ADSREFRESHBANNERS":
                    {
                        if (this.bannerWrapper == null) { this.bannerWrapper = new BannersWrapper(); }

                        // This reload runs outside _bannerLoadLock and replaces the table that the
                        // ticks read.
                        htBanners = this.bannerWrapper.LoadADSBannerContent();
                        // A banner closed by its user is disposed but still registered: it starts
                        // no timer.
                        if (htBanners != null && htBanners.Count > 1 && !this.IsDisposed)
                        {
                            // Invoke runs EnableTimer on the thread that owns the control, where
                            // the WinForms timer must be started, and blocks the caller until it
                            // returns.
                            this.Invoke(new DelegateEnableTimer(EnableTimer));
                        }
                        break;
                    }
                case "URDRIVE_ADSBANNERCHANGED":
                    {
                        // Read only by UADSBanner_Load to decide on the early first tick.
                        this.AdsLength++;
                        break;
                    }
            }
        }
        private void EnableTimer()
        {
            try
            {
                this.timer1.Enabled = true;
                this.timer1.Start();
            }
            catch
            {
            }
        }
        #endregion
        #region Event: picClose_Click

        private void picClose_Click(object sender, EventArgs e)
        {
            this.Hide();
            // Once disposed, the control still receives messenger notifications.
            this.Dispose();
        }

        #endregion

        #region Event: bannerBrowser_NewWindow
        private void bannerBrowser_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Tag holds the type of the last shown banner; Convert.ToString turns a null Tag,
                // as before the first tick, into an empty string instead of throwing. The new
                // window is not cancelled, only reported.
                AppCommon.RecodeDashBanner(AppPanel.Dashboard, "Click", Convert.ToString(this.Tag));
            }
            catch (Exception)
            {
                // Suppress
            }
        }
        #endregion
        #endregion
    }
}
