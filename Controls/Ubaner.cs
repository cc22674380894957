/*
 * Shows a rounded ad banner that rotates its page every ten seconds through a hosted web browser,
 * with a close button that pauses rotation. On load it subscribes to AdsManager's count-changed
 * event and reloads content. The count it receives drives visibility and is re-raised to this
 * control's own listeners. Each timer tick asks AdsManager for the next URL and keeps it in Tag.
 * Views are recorded on later ticks, and clicks are recorded from links found when a page finishes
 * loading.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using urDrive.Utility.Controls;
using Telerik.WinControls.UI;
using urDrive.UI;
using urDrive.UI.Controls;
using urDrive.UI.Controls.Components;
using urDrive.urDriveBLL;
using urDrive.urDriveBLL.Manager;
using urDrive.Entities.DAO;
using urDrive.Utility;
using System.Threading;
using urDrive.Entities.Resources;
using Telerik.WinControls;
using System.Diagnostics;
using urDrive.Media;

namespace urDrive.Controls
{
    public partial class Ubaner : UserControl
    {

        /// <summary>
        /// Re-raised with the new ad count whenever AdsManager reports one.
        /// </summary>
        public event OnAdsBannerEventHander MyAdsBannerChanged;

        #region [Fileds]

        /// <summary>
        /// Last ad count from AdsManager; zero hides the banner on the next non-initial tick.
        /// </summary>
        public int AdsLength;
        private int index;

        #endregion

        #region [Constructor]

        public Ubaner()
        {
            InitializeComponent();

        }

        private bool _bInitialDelay = true;

        private void Ubaner_Load(object sender, EventArgs e)
        {

            try
            {

                // Stays hidden until a positive ad count is known, so no empty banner flashes on
                // screen.
                this.Visible = false;

                AdsManager.MyAdsBannerChanged += new OnAdsBannerEventHander(AdsManager_MyAdsBannerChanged);



                AdsManager.ReloadContent();

                if (AdsLength >= 1)
                {
                    this.Visible = true;

                    // The first tick comes after one second instead of the designer's ten, so the
                    // first ad appears quickly.
                    timer1.Interval = 1000;
                    timer1.Enabled = true;
                }

                // The first tick only loads a URL without recording a view; later ticks record
                // one.
                _bInitialDelay = true;





            }
            catch
            {
            }


        }

        void AdsManager_MyAdsBannerChanged(int intAdsLength)
        {

            AdsLength = intAdsLength;

            if (MyAdsBannerChanged != null)
            {

                MyAdsBannerChanged(intAdsLength);
            }
        }

        #endregion

        #region [5]

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Hiding and flipping the shared flag together pause rotation, because every tick
            // returns early while the flag is true.
            this.Visible = false;

            if (frmNavigationThumbNails.clickClose == true)
                frmNavigationThumbNails.clickClose = false;
            else
                frmNavigationThumbNails.clickClose = true;
        }

        void Graphicsfrom()
        {

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // The clip area is inset 6 px left and right and 8 px top with a 16 px corner
                // radius; at the designer size of 338×55 this gives the rectangle (6, 8, 326, 41).
                GraphicsPath gp = SystemInfo.CreateRoundedRectanglePath(new Rectangle(6, 8, this.Width - 12, this.Height - 14), 16);

                this.Region = new Region(gp);

                gp.Dispose();
            }
            catch
            {
            }


        }

        private void label2_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure to open the link is swallowed.
                string strALink = Constants.banerUrl;

                System.Diagnostics.Process.Start(strALink);
            }
            catch
            {
            }
        }

        #endregion

        #region Timer [9]

        private void timer1_Tick(object sender, EventArgs e)
        {

            // Each tick restores the ten-second period, undoing the one-second first tick set in
            // Load.
            timer1.Interval = 10000;


            try
            {


                // After a close click, ticks do nothing until the flag is cleared again.
                if (frmNavigationThumbNails.clickClose == true) return;

                string url;
                if (_bInitialDelay)
                {
                    _bInitialDelay = false;
                    // Tag keeps the plain URL string that the click handler later records.
                    webbaner.Url = AdsManager.getURL(out url);
                    this.Tag = url;
                    timer1.Interval = 10000;
                    return;
                }

                //能出现广告的界面 记录就出现

                Uri sAdurl = AdsManager.getURL(out url);

                this.Tag = url;

                // Records a view for the currently active dashboard before the new page is shown.
                SystemInfo.RecodeDashBanner(NavigationItem.ActiveDashBoard, "View", url);

                try
                {
                    webbaner.Url = sAdurl;

                }
                catch
                {

                }

                // Hides the banner when the last reported ad count is zero and shows it otherwise.
                this.Visible = AdsLength == 0 ? false : true;




            }
            catch
            {
            }


        }

        #endregion

        #region [6]
        private void webbaner_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            foreach (HtmlElement ele in webbaner.Document.All)
            {
                if (ele.InnerHtml == null)
                    continue;

                // Matching is case-sensitive, so only markup starting with an upper-case "<A" gets
                // the click handler.
                if (ele.InnerHtml.StartsWith("<A"))
                {


                    ele.Click += new HtmlElementEventHandler(htmlurDriveElement_Click);
                }

            }

        }

        private void htmlurDriveElement_Click(object sender, HtmlElementEventArgs e)
        {
            try
            {
                // Tag holds the URL from the most recent getURL call.
                SystemInfo.RecodeDashBanner(NavigationItem.ActiveDashBoard, "Click", this.Tag.ToString());

            }
            catch { }

        }

        #endregion

        private delegate void AdsChangedCompleted(bool flg);

        private delegate void AdsChangedHideAdsCompleted(int intAdsLength);

    }
}
