/*
 * Shows a web page under a localized header. Activate starts a worker thread when the page has not
 * been loaded yet or the app language has changed since the last load. That thread waits two
 * seconds, then marshals NavigateToPage onto the UI thread, which builds the address from the
 * language code and records what it loaded. The Navigating handler cancels every navigation to one
 * installer file. After each document completes, a click handler is attached to one anchor, and
 * that click only sends an app-level message.
 */
using System;
using System.Resources;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using urDrive.Components;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;
using MessageType = urDrive.Utility.CrossModuleMessages;


namespace urDrive.Components
{
    public class UPanelAnti_Virus : UAppPanelBase
    {
        private System.ComponentModel.IContainer components;
        private urDrive.WindowsFormsControlLibrary.UListViewLabel _UPanelTitle;
        private urDrive.WindowsFormsControlLibrary.UBrowser _webBrowser;
        /// <summary>
        /// Language code of the last navigation. When the app's language differs from it, Activate
        /// loads the page again.
        /// </summary>
        private string strLastTimeLanguage = "en";
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this._UPanelTitle = new urDrive.WindowsFormsControlLibrary.UListViewLabel();
            this._webBrowser = new urDrive.WindowsFormsControlLibrary.UBrowser();
            this.SuspendLayout();
            // 
            // _UPanelTitle
            // 
            this._UPanelTitle.BackColor = System.Drawing.Color.Transparent;
            this._UPanelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this._UPanelTitle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._UPanelTitle.ForeColor = Color.White;
            this._UPanelTitle.HalfTopArcPaint = false;
            this._UPanelTitle.Location = new System.Drawing.Point(0, 0);
            this._UPanelTitle.Name = "_UPanelTitle";
            this._UPanelTitle.Padding = new System.Windows.Forms.Padding(10, 8, 0, 0);
            this._UPanelTitle.Size = new System.Drawing.Size(666, 33);
            this._UPanelTitle.TabIndex = 1;
            this._UPanelTitle.Text = "Header";
            // 
            // _webBrowser
            // 
            this._webBrowser.BackColor = System.Drawing.Color.Transparent;
            this._webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this._webBrowser.Location = new System.Drawing.Point(0, 33);
            this._webBrowser.Name = "_webBrowser";
            this._webBrowser.Size = new System.Drawing.Size(666, 339);
            this._webBrowser.TabIndex = 2;

            // 
            // UPanelAnti_Virus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._webBrowser);
            this.Controls.Add(this._UPanelTitle);
            this.Name = "UPanelAnti_Virus";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.Size = new System.Drawing.Size(671, 372);
            this.ResumeLayout(false);

        }

        #endregion

        public UPanelAnti_Virus()
        {
            InitializeComponent();
            
            _UPanelTitle.HalfTopArcPaint = true;
            // Alpha 0 makes the base panel's smoked-layer brush fully transparent.
            _semiSmokedLayerBrush = new SolidBrush(Color.FromArgb(0, 0, 0, 0));
            // Both handlers are attached once, on the inner browser, so they apply to every later
            // page it loads.
            _webBrowser.GetBrowser().Navigating += UPanelAnti_Virus_Navigating;
            _webBrowser.GetBrowser().DocumentCompleted += _webBrowser_WebBrowserDocCompletedEventHandler;
        }

        private void UPanelAnti_Virus_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Any URL containing this file name is cancelled, whichever link leads to it. IndexOf
            // here is case-sensitive, so a differently cased name is not matched.
            if (e.Url.ToString().IndexOf("PCCheckupInstaller.exe") > -1)
            {
                e.Cancel = true;
            }
        }

        private void _webBrowser_WebBrowserDocCompletedEventHandler(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Only anchor elements are scanned, and the handler goes only on the one whose id is
            // startNowTout.
            HtmlElementCollection theDocumentHTMLElements = ((WebBrowser)_webBrowser.GetBrowser()).Document.GetElementsByTagName("A");

            foreach (HtmlElement theDocumentElement in theDocumentHTMLElements)
            {
                string elementId = theDocumentElement.GetAttribute("id");

                if (elementId == "startNowTout")
                {
                    // Removing before adding means a repeated pass over the same element object
                    // leaves one handler on it, not two.
                    theDocumentElement.Click -= new HtmlElementEventHandler(htmlMagicDiscElement_Click);
                    theDocumentElement.Click += new HtmlElementEventHandler(htmlMagicDiscElement_Click);
                    
                }
            }
        }

        private void htmlMagicDiscElement_Click(object sender, HtmlElementEventArgs e)
        {
            // Only announces the click with no arguments; what happens next is up to the
            // colleagues registered for this message.
            AppCommon.mAppLevelMessenger.NotifyColleagues(MessageType.URDRIVE_ANTIVIRUS_NORTON, null);
        }

        public override void Activate()
        {
            try
            {
                ((WebBrowser) _webBrowser.GetBrowser()).IsWebBrowserContextMenuEnabled = false;
                _UPanelTitle.Text = LocalizationWrapper.GetLocalizationText("URDRIVE_ANTI_VIRUS_CAPTION");
                if (_webBrowser == null)
                {
                    _webBrowser = new UBrowser();
                }

                // Puts the browser back if it has been taken out of the panel's controls, so the
                // page has somewhere to show.
                if (!this.Controls.Contains(_webBrowser))
                {
                    this.Controls.Add(_webBrowser);
                }

                _webBrowser.ScrollMinHeight = 337;

                // Loads on the first activation, and again whenever the language differs from the
                // one last loaded. Example: the page was loaded with "en" and the user switches to
                // "de"; the codes differ, so a new thread loads the "de" page.
                if (!alreadyLoadingKaperskyPage || strLastTimeLanguage != AppCommon.DataPool.AppConfigData.LanguageCode)
                {
                    // A fresh thread each time keeps the two-second wait in LoadPage off the UI
                    // thread.
                    Thread theThread = new Thread(LoadPage);
                    theThread.Start();
                }
            }
            catch
            {
                
            }
            // History is written on every activation, even when the try block above failed.
            WriteHistory(AppPanel.magic_disc_download, new object[] { "" });
        }

        /// <summary>
        /// Set only once a URL has been assigned and never cleared, so after the first load only a
        /// language change triggers a reload.
        /// </summary>
        private bool alreadyLoadingKaperskyPage = false;

        private void LoadPage()
        {
            try
            {
                // Exceptions from the wait or from Invoke, such as a panel without a window
                // handle, are swallowed, and nothing is loaded.
                Thread.Sleep(2000);
                // The browser belongs to the UI thread: the page is set there.
                this.Invoke(new ThreadStart(NavigateToPage));
            }
            catch
            {
            }
        }

        private void NavigateToPage()
        {
            try
            {
                // The "en" start value is always replaced by one of the branches below.
                String strLang = "en";
                // The two Chinese codes are compared case-insensitively and mapped to the site's
                // own codes; any other code is passed on unchanged. Example: "zh-CHS" gives
                // "zhcn", and "fr" stays "fr".
                if (AppCommon.DataPool.AppConfigData.LanguageCode.ToLower() == "zh-cht")
                {
                    strLang = "zhtw";
                }
                else if (AppCommon.DataPool.AppConfigData.LanguageCode.ToLower() == "zh-chs")
                {
                    strLang = "zhcn";
                }
                else
                {
                    strLang = AppCommon.DataPool.AppConfigData.LanguageCode;
                }
                ((WebBrowser)_webBrowser.GetBrowser()).Url = new Uri("http://us.norton.com/nortonlive/urdrive/index.jsp?lg=" + strLang );
                // The flag and the language are recorded as soon as the URL is set, not when the
                // page finishes loading.
                alreadyLoadingKaperskyPage = true;
                strLastTimeLanguage = AppCommon.DataPool.AppConfigData.LanguageCode;

                ((WebBrowser)_webBrowser.GetBrowser()).IsWebBrowserContextMenuEnabled = true;
               
            }
            catch
            {
            }
        }

        
    }
}
