/*
 * Turns the search-type button into a drop-down whose popup lists search types with icons and
 * localized names. Init must be called first: it takes over the base control's popup, fills it
 * through DataBind and hooks VisibleChanged. After that, clicking the button toggles the popup.
 * Picking an entry sets SearchType and hides the popup, and any hide runs SetDown, which restores
 * the normal image and raises OnChange. GetText builds each entry's label from the enum member
 * name.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using urDrive.Utility;
namespace urDrive.WindowsFormsControlLibrary
{
    public partial class UdComboBoxImageListView : DroupButton
    {
        /// <summary>
        /// This is a separate instance until Init replaces it with the base popup returned by
        /// CreageImageItems. From then on, both classes act on one list, and OnPaint's width rules
        /// apply to it.
        /// </summary>
        private ImageItems Items = new ImageItems();
        private bool is_Musicstore_Onlist;

        /// <summary>
        /// The setter swaps the list without binding entries or hooking VisibleChanged, so hiding a
        /// list assigned here does not restore the button image.
        /// </summary>
        public ImageItems items
        {
            get { return this.Items; }
            set
            {
                this.Items = value;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 构造函数

        /// <summary>
        /// UdComboBoxImageListView构造函数.
        /// </summary>
        public UdComboBoxImageListView()
        {
            InitializeComponent();
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            DoubleBuffered = true;
            // Click fires after the base MouseDown handler has already shown the pressed image, so
            // the popup opens while the button looks pressed.
            Click += new EventHandler(UdComboBoxImageListView_Click);
            GotFocus += new EventHandler(UdComboBoxImageListView_GotFocus);
        }
        #endregion

        #region EVENT

        /// <summary>
        /// Gaining focus hides the popup and moves focus to the list.
        /// </summary>
        private void UdComboBoxImageListView_GotFocus(object sender, EventArgs e)
        {
            this.Items.Visible = false;
            this.Items.Focus();
        }

        /// <summary>
        /// Shows the list when hidden and hides it when shown. The list is rebuilt only while the
        /// music store is available and not yet listed, and the flag is set once it is rebuilt.
        /// </summary>
        private void UdComboBoxImageListView_Click(object sender, EventArgs e)
        {
            if (!this.Items.Visible)
            {
                // The rebuild clears the list and runs DataBind again. That adds the same six
                // entries and resets the type to Yahoo, which raises OnChange.
                if (AppCommon.IsMusicStoreAvaiable == true && is_Musicstore_Onlist == false)
                {
                    Items.clearAll();
                    DataBind();
                    is_Musicstore_Onlist = true;
                }
                this.Items.Visible = true;
                if (this.Items.Visible)
                {
                    // X is one pixel left of the grandparent's X, and Y is fixed at 74; for
                    // example, a grandparent at X 200 puts the list at 199. Both Parent and
                    // Parent.Parent must be non-null.
                    this.Items.Location = new Point(this.Parent.Parent.Location.X - 1, 74);
                    this.Items.Focus();

                }
            }
            else
            {
                this.Items.Visible = false;

            }
        }


        #endregion

        #region 业务逻辑
        /// <summary>
        /// Call this once before use. The returned list is what the caller places on a form. A
        /// second call would add the six entries again and hook a second handler.
        /// </summary>
        public ImageItems Init()
        {
            this.Items = CreageImageItems();
            this.Items.BringToFront();
            DataBind();
            this.Items.VisibleChanged += new EventHandler(Items_VisibleChanged);
            return Items;
        }
        /// <summary>
        /// However the popup gets hidden, this puts the normal image back in place of the pressed
        /// one and raises OnChange.
        /// </summary>
        void Items_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Items.Visible)
                this.SetDown();
        }
        /// <summary>
        /// Adds six entries in a fixed order, each tagged with its SearchType, which item_Click
        /// reads back. It ends by selecting Yahoo, so the button image and OnChange are refreshed
        /// on every bind.
        /// </summary>
        private void DataBind()
        {
            ImageItem item = new ImageItem(WindowsFormsControlLibrary.Properties.Resources.icon_yahoo, GetText(SearchType.Yahoo));
            item.Tag = SearchType.Yahoo;
            item.Click += new EventHandler(item_Click);
            this.Items.Add(item);
            item = new ImageItem(WindowsFormsControlLibrary.Properties.Resources.icon_MyFile, GetText(SearchType.MyFiles));
            item.Tag = SearchType.MyFiles;
            item.Click += new EventHandler(item_Click);
            this.Items.Add(item);
            item = new ImageItem(WindowsFormsControlLibrary.Properties.Resources.icon_MyPhoto, GetText(SearchType.MyPhotos));
            item.Tag = SearchType.MyPhotos;
            item.Click += new EventHandler(item_Click);
            this.Items.Add(item);
            item = new ImageItem(WindowsFormsControlLibrary.Properties.Resources.icon_MyMusic, GetText(SearchType.MyMusic));
            item.Tag = SearchType.MyMusic;
            item.Click += new EventHandler(item_Click);
            this.Items.Add(item);
            item = new ImageItem(WindowsFormsControlLibrary.Properties.Resources.icon_MyVideo, GetText(SearchType.MyVideos));
            item.Tag = SearchType.MyVideos;
            item.Click += new EventHandler(item_Click);
            this.Items.Add(item);
            item = new ImageItem(WindowsFormsControlLibrary.Properties.Resources.icon_help, GetText(SearchType.Help));
            item.Tag = SearchType.Help;
            item.Click += new EventHandler(item_Click);
            this.Items.Add(item);
            this.SearchType = SearchType.Yahoo;
        }

        void item_Click(object sender, EventArgs e)
        {
            // The entry's Tag must hold a SearchType, or the cast throws. Hiding the list
            // afterwards also triggers Items_VisibleChanged.
            ImageItem item = (ImageItem)sender;
            this.SearchType = (SearchType)item.Tag;
            this.Items.Visible = false;
        }
        #endregion

        public void ClosePopup()
        {
            // Does nothing when the list is null or already hidden.
            if (Items != null && this.Items.Visible)
            {
                Items.Visible = false;
            }
        }
        /// <summary>
        /// The key is formed from the enum name, for example "SEARCHBAR_SEARCHTYPE_MyFiles", so
        /// renaming a member changes its key. The name is the first declared for the value, as
        /// other names share it.
        /// </summary>
        public string GetText(SearchType SearchType)
        {
            // First throws InvalidOperationException when the value has no named member, for
            // example an integer cast to SearchType.
            return urDrive.Utility.LocalizationWrapper.GetLocalizationText("SEARCHBAR_SEARCHTYPE_" + typeof(SearchType).GetFields(BindingFlags.Public | BindingFlags.Static).First(f => (SearchType)f.GetValue(null) == SearchType).Name);
           
        }
    }
}
