/*
 * Shows news in an embedded browser under a localized header. Activate chooses what to open. It
 * reopens the last page the user navigated to if one is stored. Otherwise it looks for the first
 * .htm or .html file in a region and language folder, falling back to a "default" folder or a
 * fixed web address. Each later navigation is written to history and stored in URLNeedtoShow for
 * the next Activate. A language-change message clears that stored page so the local news is chosen
 * again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.Security.Permissions;
using static urDrive.Utility.AppCommon;
using urDrive.WindowsFormsControlLibrary;
using urDrive.Utility;

namespace urDrive.Components
{
    public class UPanelNews : UAppPanelBase, IColleague
    {
        #region Variables
        IContainer components;
        private UBrowser _webBrowser;
        private UListViewLabel _uHeaderPanelNews;
        /// <summary>
        /// Stays false until the first Activate, so navigations before then are neither stored nor
        /// written to history.
        /// </summary>
        private bool IsNewReady;
        /// <summary>
        /// Holds the page to reopen on the next Activate; empty means local news should be chosen.
        /// </summary>
        string URLNeedtoShow = string.Empty;

        string RecordTag = string.Empty; 
        #endregion

        #region Constructors
        public UPanelNews()
        {
            InitializeComponent();
            this.Load += UPanelNews_Load;
            // Alpha 0 makes this brush fully transparent.
            _semiSmokedLayerBrush = new SolidBrush(Color.FromArgb(0, 0, 0, 0));
            _webBrowser.GetBrowser().Navigated += UPanelNews_Navigated;

        } 
        #endregion

        #region Event handler
        private void UPanelNews_Load(object sender, EventArgs e)
        {
            this.LocalizationText();
            _uHeaderPanelNews.HalfTopArcPaint = true;

        } 
        #endregion

        /// <summary>
        /// Init at once when application started.
        /// </summary>
        /// <param name="appLevelMessenger"></param>
        public override void OneTimeInit(Messenger appLevelMessenger)
        {
            base.OneTimeInit(appLevelMessenger);
            if (GetAppLevelMessenger() != null)
            {
                // Only the language-change message is subscribed to; OnMessageNotification handles
                // it.
                GetAppLevelMessenger().Register(this, new string[] { CrossModuleMessages.URDRIVE_CHANGEDLANGUAGECODE });
            }
        }

        /// <summary>
        /// Init after when application started and before the panel show.
        /// </summary>
        public override void Activate()
        {

            Uri NewsResoursePath = new Uri("http://www.drivemaker.example");

            // If the variable pool is null and no page is stored, neither branch runs and the
            // fixed web address is opened.
            if (DataPool.urDriveVarPool != null && string.IsNullOrEmpty(URLNeedtoShow))        // load offline news if needed
            {
                // The path is built by plain concatenation, so strFennetroNewsFullpath must end
                // with a separator. Region "EU" and LanguageCode "fr" give root + "EU\fr".
                string filepath = Constants.strFennetroNewsFullpath + DataPool.AppConfigData.Region + "\\" + DataPool.AppConfigData.LanguageCode;
                DirectoryInfo resDir = new DirectoryInfo(filepath);
                if (!resDir.Exists)
                {
                    filepath = Constants.strFennetroNewsFullpath + DataPool.AppConfigData.Region + "\\default";
                    resDir = new DirectoryInfo(filepath);
                }
                if (resDir.Exists)
                {
                    // The first matching file in the order GetFiles returns wins. The extension
                    // match is case-sensitive, so a file ending in ".HTM" is skipped.
                    FileInfo[] arrFiles = resDir.GetFiles(); 
                    foreach (FileInfo fi in arrFiles)
                    {
                        if (".htm".Equals(fi.Extension) || ".html".Equals(fi.Extension))
                        {
                            NewsResoursePath = new Uri(fi.FullName);
                            break;
                        }
                    } 
                } 
            }
            else if (!String.IsNullOrEmpty(URLNeedtoShow))
            {
                NewsResoursePath = new Uri(URLNeedtoShow); 
                // Cleared after use, but UPanelNews_Navigated stores the address again once the
                // page loads.
                URLNeedtoShow = string.Empty;
            }
            IsNewReady = true;
            this._webBrowser.GetBrowser().Navigate(NewsResoursePath.ToString(), false);
            LocalizationText();
        } 

        public override string GetName()
        {
            return LocalizationWrapper.GetLocalizationText("URDRIVE_MODULE_FENNETRONEWS");
        }

        /// <summary>
        /// Set the text after localization.
        /// </summary>
        private void LocalizationText()
        {
            this._uHeaderPanelNews.Text = LocalizationWrapper.GetLocalizationText("URDRIVE_FENNETRONEW_TITLE");
        }

        private void UPanelNews_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            if (IsNewReady)
            {
                string url = e.Url.ToString();
                string[] arrExts = { ".pdf" };
                foreach (string ext in arrExts)
                {
                    // PDF pages are neither stored nor recorded, so the next Activate reopens the
                    // page before the PDF.
                    if (url.ToLower().EndsWith(ext))
                    {
                        return;
                    }
                }
                if (!string.IsNullOrEmpty(url) && !"about:blank".Equals(url))
                {
                    // The history entry is an array of tag then URL; ReadHistory reads the URL
                    // back from index 1.
                    WriteHistory(AppPanel.AP_NEWS, new object[] { RecordTag, url });
                    URLNeedtoShow = url;
                }
            }
        }

        /// <summary>
        /// Load the history url and navigate to this url.
        /// </summary>
        /// <param name="obj"></param>
        public override void ReadHistory(object[] obj)
        {
            // Storing the URL as well as navigating means a later Activate reopens this page
            // instead of local news.
            URLNeedtoShow = (string)obj[1];
            this._webBrowser.GetBrowser().Navigate(URLNeedtoShow, false);
        }

        #region IColleague Members

        public void OnMessageNotification(string message, object args)
        {
            try
            {
                switch (message)
                {
                    case CrossModuleMessages.URDRIVE_CHANGEDLANGUAGECODE:
                        {
                            if (!string.IsNullOrEmpty(URLNeedtoShow))
                            {
                                // After this, the next Activate picks the local news file for the
                                // new language code.
                                URLNeedtoShow = string.Empty; 
                            }
                            break;
                        }
                }
            }
            catch (Exception)
            {
            } 
        } 
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The browser and header are not added to components, so they are disposed through
                // the control's own handling of its child controls.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The header is docked at the top with a height of 33, and the browser starts at y=33,
        /// anchored on all four sides so it fills the space that remains.
        /// </summary>
        private void InitializeComponent()
        {
            this._webBrowser = new urDrive.WindowsFormsControlLibrary.UBrowser();
            this._uHeaderPanelNews = new urDrive.WindowsFormsControlLibrary.UListViewLabel();
            this.SuspendLayout();
            // 
            // _webBrowser
            // 
            this._webBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._webBrowser.BackColor = System.Drawing.Color.Transparent;
            this._webBrowser.Location = new System.Drawing.Point(0, 33);
            this._webBrowser.Name = "_webBrowser";
            this._webBrowser.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this._webBrowser.Size = new System.Drawing.Size(795, 417);
            this._webBrowser.TabIndex = 0;
            // 
            // _uHeaderPanelNews
            // 
            this._uHeaderPanelNews.BackColor = System.Drawing.Color.Transparent;
            this._uHeaderPanelNews.Dock = System.Windows.Forms.DockStyle.Top;
            this._uHeaderPanelNews.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._uHeaderPanelNews.ForeColor = System.Drawing.Color.White;
            this._uHeaderPanelNews.HalfTopArcPaint = true;
            this._uHeaderPanelNews.Location = new System.Drawing.Point(0, 0);
            this._uHeaderPanelNews.Name = "_uHeaderPanelNews";
            this._uHeaderPanelNews.Padding = new System.Windows.Forms.Padding(10, 8, 0, 0);
            this._uHeaderPanelNews.Size = new System.Drawing.Size(795, 33);
            this._uHeaderPanelNews.TabIndex = 2;
            this._uHeaderPanelNews.Text = "Header";
            // 
            // UPanelNews
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._uHeaderPanelNews);
            this.Controls.Add(this._webBrowser);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UPanelNews";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.Size = new System.Drawing.Size(800, 450);
            this.ResumeLayout(false);

        }
    }
}
