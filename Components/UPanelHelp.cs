/*
 * Lists the user guide's .htm pages as topics and shows the selected one in the embedded browser.
 * FillTopics reads the folder for the current language, or "en" when that folder is missing. It
 * sorts the pages, strips their tags and keeps those containing every given word. Selecting the
 * first topic navigates through SelectedIndexChanged. At OneTimeInit the panel registers for
 * language-change and search messages: a language change lists every page again, and a help search
 * lists the pages that match its words.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
    /// <summary>
    /// Help: the user guide's pages (Resources\UserGuide\&lt;language&gt;, or English), one topic a
    /// page, the chosen page shown in the browser. The Help search lists the topics whose pages
    /// hold all its words.
    /// </summary>
    public class UPanelHelp : UAppPanelBase, IColleague
    {
        public UPanelHelp()
        {
            InitializeComponent();
            _lstTopics.SelectedIndexChanged += new EventHandler(_lstTopics_SelectedIndexChanged);
        }

        public override void OneTimeInit(Messenger appLevelMessenger)
        {
            base.OneTimeInit(appLevelMessenger);
            appLevelMessenger.Register(this, new string[] { CrossModuleMessages.URDRIVE_CHANGEDLANGUAGECODE, CrossModuleMessages.ExecuteSearch });
            FillTopics();
        }

        public override string GetName()
        {
            return AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYHELP;
        }

        public override void Activate()
        {
            base.Activate();
            _uHeaderPanelHelp.Text = AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_USERGUIDE;
        }

        /// <summary>
        /// The guide of the language, or the English one (its pages that hold all the words); the
        /// first page is shown.
        /// </summary>
        private void FillTopics(params string[] arrWords)
        {
            _lstTopics.Items.Clear();
            // The folder is the guide path constant followed directly by the language code.
            string sFolder = Constants.strUserGuideFullpath + AppCommon.DataPool.AppConfigData.LanguageCode;
            if (!Directory.Exists(sFolder))
            {
                sFolder = Constants.strUserGuideFullpath + "en";
            }
            if (Directory.Exists(sFolder))
            {
                string[] arrPages = Directory.GetFiles(sFolder, "*.htm");
                // Sorted ordinally and ignoring case, so the topic order follows the file names
                // and not the order GetFiles returns them in.
                Array.Sort(arrPages, StringComparer.OrdinalIgnoreCase);
                foreach (string sPage in arrPages)
                {
                    // Tags become spaces before matching, so markup never counts as a hit and
                    // words on either side of a tag stay apart.
                    string sText = Regex.Replace(File.ReadAllText(sPage), "<[^>]*>", " ");
                    // With no words, TrueForAll is true for every page, so all pages are listed.
                    // Matching is by case-insensitive substring, so "print" also matches
                    // "Printing".
                    if (Array.TrueForAll(arrWords, w => sText.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0))
                    {
                        _lstTopics.Items.Add(new HelpTopic(sPage));
                    }
                }
            }
            if (_lstTopics.Items.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged, which shows the first page.
                _lstTopics.SelectedIndex = 0;
            }
            else
            {
                // The no-results line is a plain string, not a HelpTopic, so selecting it
                // navigates nowhere.
                _lstTopics.Items.Add(LocalizationWrapper.GetLocalizationText(Constants.Help_NoResults));
            }
        }

        void _lstTopics_SelectedIndexChanged(object sender, EventArgs e)
        {
            HelpTopic topic = _lstTopics.SelectedItem as HelpTopic;
            if (topic != null)
            {
                // The file path is turned into a file URI for the browser.
                _webBrowser.GetBrowser().Navigate(new Uri(Path.GetFullPath(topic.Path)).ToString(), false);
            }
        }

        public void OnMessageNotification(string message, object args)
        {
            if (message == CrossModuleMessages.URDRIVE_CHANGEDLANGUAGECODE)
            {
                FillTopics();
            }
            else if (message == CrossModuleMessages.ExecuteSearch && (SearchType)((object[])args)[1] == SearchType.MyHelpSearch)
            {
                // Splitting on spaces and dropping empty entries means a blank query yields no
                // words, so every page is listed.
                FillTopics(((string)((object[])args)[0]).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            }
        }

        /// <summary>
        /// A page of the guide, listed by its name.
        /// </summary>
        private class HelpTopic
        {
            /// <summary>
            /// Full path of the .htm file. ToString gives only its file name, which the ListBox
            /// shows.
            /// </summary>
            public readonly string Path;

            public HelpTopic(string sPath)
            {
                Path = sPath;
            }

            public override string ToString()
            {
                return System.IO.Path.GetFileNameWithoutExtension(Path);
            }
        }

        #region Designer generated code

        private UListViewLabel _uHeaderPanelHelp;
        private ListBox _lstTopics;
        private UdHelpUserGuideLabelPic _userGuide;
        private UBrowser _webBrowser;

        private void InitializeComponent()
        {
            this._uHeaderPanelHelp = new UListViewLabel();
            this._lstTopics = new ListBox();
            this._userGuide = new UdHelpUserGuideLabelPic();
            this._webBrowser = new UBrowser();
            this.SuspendLayout();
            // 
            // _uHeaderPanelHelp
            // 
            this._uHeaderPanelHelp.BackColor = Color.Transparent;
            this._uHeaderPanelHelp.Dock = DockStyle.Top;
            this._uHeaderPanelHelp.Font = new Font("Arial", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._uHeaderPanelHelp.ForeColor = Color.White;
            this._uHeaderPanelHelp.HalfTopArcPaint = true;
            this._uHeaderPanelHelp.Name = "_uHeaderPanelHelp";
            this._uHeaderPanelHelp.Padding = new Padding(10, 8, 0, 0);
            this._uHeaderPanelHelp.Size = new Size(795, 33);
            // 
            // _lstTopics
            // 
            this._lstTopics.Dock = DockStyle.Left;
            this._lstTopics.Name = "_lstTopics";
            this._lstTopics.Size = new Size(180, 417);
            // 
            // _webBrowser
            // 
            this._webBrowser.Dock = DockStyle.Fill;
            this._webBrowser.Name = "_webBrowser";
            // 
            // _userGuide
            // 
            this._userGuide.Controls.Add(this._webBrowser);
            this._userGuide.Dock = DockStyle.Fill;
            this._userGuide.Name = "_userGuide";
            // 
            // UPanelHelp
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this._userGuide);
            this.Controls.Add(this._lstTopics);
            this.Controls.Add(this._uHeaderPanelHelp);
            this.Margin = new Padding(0);
            this.Name = "UPanelHelp";
            this.Padding = new Padding(0, 0, 5, 0);
            this.Size = new Size(800, 450);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
