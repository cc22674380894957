/*
 * A search strip that pairs a search-type picker (SearchButton) with a text box and raises
 * OnSearch with the typed text and the chosen SearchType. The constructor wires the child
 * controls' events. Load places the picker's popup list on the parent form. SetDefault and the
 * picker's OnChange switch the type. Enter or the search button runs DoSearch. Init registers the
 * bar with a Messenger so that language-change notices reach OnMessageNotification, which relabels
 * the picker items through ChangeItemLanguage.
 */
namespace urDrive.WindowsFormsControlLibrary.SubTitleBar
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using urDrive.Utility;

    public class SearchBar : UserControl, IColleague
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Backing delegate for OnSearch. It stays null until a handler subscribes, and DoSearch
        /// does nothing while it is null.
        /// </summary>
        private EventSearch ce;
        public SearchTextBox searchTextBox;
        private UdComboBoxImageListView SearchButton;
        private Panel panel1;
        private Panel panel2;

        /// <summary>
        /// The handlers are attached only after InitializeComponent, because the child controls and
        /// txtBoxs exist only once it has run.
        /// </summary>
        public SearchBar()
        {
            this.InitializeComponent();
            this.Load += new EventHandler(this.SearchBar_Load);
            this.searchTextBox.SearchButton.Click += new EventHandler(this.SearchButton_Click);
            this.SearchButton.OnChange += new EventHandler(this.SearchButton_OnChange);
            this.searchTextBox.txtBoxs.KeyUp += new KeyEventHandler(this.txtBoxs_KeyUp);
            this.searchTextBox.txtBoxs.GotFocus += new EventHandler(this.searchTextBox_GotFocus);
            this.searchTextBox.txtBoxs.LostFocus += new EventHandler(this.searchTextBox_LostFocus);
        }

        /// <summary>
        /// Must be called for language changes to reach OnMessageNotification. A null messenger
        /// leaves the bar unregistered.
        /// </summary>
        public void Init(urDrive.Utility.Messenger appLevelMessenger)
        {
            if (appLevelMessenger != null)
            {
                appLevelMessenger.Register(this, new string[] { "URDRIVE_CHANGEDLANGUAGECODE" });
            }
        }

        private void searchTextBox_LostFocus(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.searchTextBox.Text.Trim()))
            {
                // Reassigning the current value runs the SearchType setter again. This happens
                // only when the user leaves the box empty.
                this.SearchButton.SearchType = this.SearchButton.SearchType;
            }
        }

        private void searchTextBox_GotFocus(object sender, EventArgs e)
        {
            // Clears the watermark as soon as the box gets focus, so the hint does not mix with
            // typed text.
            this.searchTextBox.txtBoxs.WaterMarkText = string.Empty;
        }

        private void txtBoxs_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyCode, as Mono's KeyValue keeps the modifier bits (Ctrl+Enter is not 13 there).
            if (e.KeyCode == Keys.Enter)
            {
                // Ctrl+Enter with exactly this trimmed text resets default values and broadcasts
                // the language-change message instead of searching. This instance also receives
                // that message and relabels its items if Init registered it.
                if (e.Control && "Initialize urDrive".Equals(searchTextBox.Text.Trim()))
                {
                    XMLHelper.InitializeDefaultValues();
                    AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_CHANGEDLANGUAGECODE", new object());
                    return;
                }
                this.DoSearch();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape only clears the text and raises no search.
                this.searchTextBox.txtBoxs.Text = string.Empty;
            }
        }

        /// <summary>
        /// Shared by Enter and the search button click. Empty or whitespace-only text is searched
        /// only for Help. For example, "" with MyFiles returns early, but "" with Help raises
        /// OnSearch with the untrimmed text.
        /// </summary>
        private void DoSearch()
        {
            if (this.ce != null)
            {
                if (string.IsNullOrEmpty(this.searchTextBox.Text.Trim()) && (this.SearchButton.SearchType != SearchType.Help))
                {
                    return;
                }
                // The untrimmed text is passed on, so handlers receive any surrounding spaces.
                this.ce(this.searchTextBox.Text, this.SearchButton.SearchType);
            }
        }

        private void SearchButton_OnChange(object sender, EventArgs e)
        {
            this.ChangeItemLanguage();
            // Overwrites whatever the user typed with the picker's text for the newly chosen type.
            this.searchTextBox.Text = this.SearchButton.GetText(this.SearchButton.SearchType);
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
            this.DoSearch();
        }

        /// <summary>
        /// Maps the active panel to a search type. The download manager maps to UnKnown, and any
        /// panel not listed falls back to Yahoo.
        /// </summary>
        public void SetDefault(AppPanel _AppPanel)
        {
            switch (_AppPanel)
            {
                case AppPanel.t_MyFilesControl:
                    this.SearchButton.SearchType = SearchType.MyFiles;
                    break;

                case AppPanel.t_MyPhotosControl:
                    this.SearchButton.SearchType = SearchType.MyPhotos;
                    break;

                case AppPanel.t_MyMusicControl:
                    this.SearchButton.SearchType = SearchType.MyMusic;
                    break;

                case AppPanel.t_MyVideosControl:
                    this.SearchButton.SearchType = SearchType.MyVideos;
                    break;

                case AppPanel.t_AppStoreControl:
                    this.SearchButton.SearchType = SearchType.AppStore;
                    break;

                case AppPanel.t_MusicStoreControl:
                    this.SearchButton.SearchType = SearchType.MusicStore;
                    break;

                case AppPanel.t_DownloadMgrControl:
                    this.SearchButton.SearchType = SearchType.UnKnown;
                    break;

                case AppPanel.t_HelpControl:
                    this.SearchButton.SearchType = SearchType.Help;
                    break;

                default:
                    this.SearchButton.SearchType = SearchType.Yahoo;
                    break;
            }
        }

        /// <summary>
        /// Requires ParentForm to be non-null at load. The picker's list is hosted on the form
        /// rather than inside this small control, placed at this control's X and a fixed Y of 74,
        /// and brought to the front so it can draw over other controls.
        /// </summary>
        private void SearchBar_Load(object sender, EventArgs e)
        {
            Control list = this.SearchButton.Init();
            this.ParentForm.Controls.Add(list);
            list.Location = new Point(this.Location.X, 74);
            list.BringToFront();
            // The popup's position is fixed when the bar loads, so any resize of the form closes
            // it rather than leaving it misplaced.
            this.ParentForm.Resize += new EventHandler(this.ParentForm_Resize);
            this.ChangeItemLanguage();
        }

        private void ParentForm_Resize(object sender, EventArgs e)
        {
            this.SearchButton.ClosePopup();
        }

       /// <summary>
       /// IColleague callback. Every message except the language-change one is ignored.
       /// </summary>
       public  void OnMessageNotification(string message, object args)
        {
            if ((message != null) && (message == "URDRIVE_CHANGEDLANGUAGECODE"))
            {
                ChangeItemLanguage();
            }
        }
        /// <summary>
        /// Relabels every picker item from the localization table, using the SearchType stored in
        /// each item's Tag. UnKnown items have no case and keep their text.
        /// </summary>
        private void ChangeItemLanguage()
        {
            ImageItem selectedItem = null;
            foreach (ImageItem item in SearchButton.items.DataSource)
            {
                SearchType itemType = (SearchType)item.Tag;
                if (itemType == SearchButton.SearchType)
                {
                    // If several items share the current type, the last one wins.
                    selectedItem = item;
                }
                switch (itemType)
                {
                    case SearchType.Yahoo:
                        item.Text = LocalizationWrapper.GetLocalizationText("SEARCHBAR_SEARCHTYPE_Yahoo");
                        break;

                    case SearchType.AppStore:
                        item.Text = LocalizationWrapper.GetLocalizationText("SEARCHBAR_SEARCHTYPE_AppStore");
                        break;

                    case SearchType.MusicStore:
                        item.Text = LocalizationWrapper.GetLocalizationText("SEARCHBAR_SEARCHTYPE_MusicStore");
                        break;

                    case SearchType.MyFiles:
                        item.Text = LocalizationWrapper.GetLocalizationText("SEARCHBAR_SEARCHTYPE_MyFiles");
                        break;

                    case SearchType.MyMusic:
                        item.Text = LocalizationWrapper.GetLocalizationText("SEARCHBAR_SEARCHTYPE_MyMusic");
                        break;

                    case SearchType.MyPhotos:
                        item.Text = LocalizationWrapper.GetLocalizationText("SEARCHBAR_SEARCHTYPE_MyPhotos");
                        break;

                    case SearchType.MyVideos:
                        item.Text = LocalizationWrapper.GetLocalizationText("SEARCHBAR_SEARCHTYPE_MyVideos");
                        break;

                    case SearchType.Help:
                        item.Text = LocalizationWrapper.GetLocalizationText("SEARCHBAR_SEARCHTYPE_Help");
                        break;
                }
                // Runs inside the loop, so once the current type's item has been seen, the text
                // box is set to its label on each later pass, ending with its localized text.
                if (selectedItem != null)
                {
                    this.searchTextBox.Text = selectedItem.Text;
                }
            }
        }

        /// <summary>
        /// Disposes the designer container when it exists, before the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: panel1 is docked left at 33 pixels and holds the picker. panel2 fills the
        /// remaining 215 pixels of the 248-pixel-wide bar with the text box.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SearchBar));
            this.panel1 = new Panel();
            this.SearchButton = new UdComboBoxImageListView();
            this.panel2 = new Panel();
            this.searchTextBox = new SearchTextBox();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.SearchButton).BeginInit();
            this.panel2.SuspendLayout();
            base.SuspendLayout();
            this.panel1.Controls.Add(this.SearchButton);
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x21, 0x13);
            this.panel1.TabIndex = 12;
            this.SearchButton.BackColor = Color.Transparent;
            this.SearchButton.Image = (Image)resources.GetObject("SearchButton.Image");
            this.SearchButton.Location = new Point(0, 0);
            this.SearchButton.Margin = new Padding(0);
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.SearchType = SearchType.Yahoo;
            this.SearchButton.Size = new Size(0x24, 0x10);
            this.SearchButton.SizeMode = PictureBoxSizeMode.StretchImage;
            this.SearchButton.TabIndex = 11;
            this.SearchButton.TabStop = false;
            this.panel2.Controls.Add(this.searchTextBox);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0x21, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(0xd7, 0x13);
            this.panel2.TabIndex = 13;
            this.searchTextBox.BackColor = Color.Transparent;
            this.searchTextBox.BackgroundImageLayout = ImageLayout.Stretch;
            this.searchTextBox.Dock = DockStyle.Fill;
            this.searchTextBox.Location = new Point(0, 0);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Size = new Size(0xd7, 0x13);
            this.searchTextBox.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.panel1);
            base.Name = "SearchBar";
            base.Size = new Size(0xf8, 0x13);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)this.SearchButton).EndInit();
            this.panel2.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Lock-free add and remove. The loop reads ce, builds the combined or reduced delegate,
        /// and swaps it in with CompareExchange. If another thread changed ce in between, the swap
        /// fails and the loop retries with the newer value.
        /// </summary>
        public event EventSearch OnSearch
        {
            add
            {
                EventSearch search2;
                EventSearch onSearch = this.ce;
                do
                {
                    search2 = onSearch;
                    EventSearch search3 = (EventSearch)Delegate.Combine(search2, value);
                    onSearch = Interlocked.CompareExchange<EventSearch>(ref this.ce, search3, search2);
                }
                while (onSearch != search2);
            }
            remove
            {
                EventSearch search2;
                EventSearch onSearch = this.ce;
                do
                {
                    search2 = onSearch;
                    EventSearch search3 = (EventSearch)Delegate.Remove(search2, value);
                    onSearch = Interlocked.CompareExchange<EventSearch>(ref this.ce, search3, search2);
                }
                while (onSearch != search2);
            }
        }

        /// <summary>
        /// Signature of OnSearch handlers: the text as typed and the search type selected when the
        /// search ran.
        /// </summary>
        public delegate void EventSearch(string Text, SearchType type);
    }
}
