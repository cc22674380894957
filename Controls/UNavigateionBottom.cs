/*
 * Sets up a bottom navigation bar as a Windows Forms user control built on Telerik's RadMenu.
 * `Load` styles five menu item fields (image, alignment, padding, click mode, text/image layout)
 * and places them in order into a transparent menu. The constructor calls `InitializeComponent`.
 * `Dispose` releases the `components` container before handing off to the base class.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace urDrive.Controls
{
    public partial class UNavigateionBottom : System.Windows.Forms.UserControl
    {

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Protected rather than private, so classes derived from this control can reach the panel.
        /// </summary>
        protected RadPanel settingsPanel;
        private ImageList imageList1;
        private Telerik.WinControls.Tests.DonutShape donutShape1;
        private Telerik.WinControls.Tests.MediaShape mediaShape1;
        private Telerik.WinControls.EllipseShape ellipseShape1;
        private Telerik.WinControls.RoundRectShape roundRectShape1;
        private RadMenu radMenu;
        private RadMenuItem radFiles;
        private RadMenuItem radPerson;
        private RadMenuItem radMusic;
        private RadMenuItem radVideo;
        private RadMenuItem radKiston1;
        private RadMenuItem radShopping;


        public UNavigateionBottom()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();

        }

        /// <summary>
        /// Assigns properties to the existing `radPerson`, `radMusic`, `radVideo`, `radKiston1`,
        /// `radShopping` and `radMenu` fields, so each must already hold an instance when this
        /// runs; a null field would throw `NullReferenceException` at its first assignment. The
        /// objects created on the next lines are not stored anywhere.
        /// </summary>
        private void Load()
        {
            new Telerik.WinControls.UI.RadMenu();
            new Telerik.WinControls.UI.RadMenuItem();
            new Telerik.WinControls.UI.RadMenuItem();
            new Telerik.WinControls.UI.RadMenuItem();
            new Telerik.WinControls.UI.RadMenuItem();
            new Telerik.WinControls.UI.RadMenuItem();
            // 
            // radPerson
            // 
            this.radPerson.Class = "";
            // `Press` makes the item react on mouse down instead of on release.
            this.radPerson.ClickMode = Telerik.WinControls.ClickMode.Press;
            this.radPerson.Image = global::urDrive.Properties.Resources.Albums;
            this.radPerson.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radPerson.ImageIndex = 11;
            this.radPerson.Name = "radPerson";
            this.radPerson.Padding = new System.Windows.Forms.Padding(10);
            this.radPerson.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radPerson.ToolTipText = null;

            // 
            // radMusic
            // 
            this.radMusic.Class = "";
            this.radMusic.ClickMode = Telerik.WinControls.ClickMode.Press;
            this.radMusic.Image = global::urDrive.Properties.Resources.Music;
            this.radMusic.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radMusic.ImageIndex = 12;
            this.radMusic.Name = "radMusic";
            this.radMusic.Padding = new System.Windows.Forms.Padding(10);
            this.radMusic.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radMusic.ToolTipText = null;

            // 
            // radVideo
            // 
            this.radVideo.Class = "";
            this.radVideo.ClickMode = Telerik.WinControls.ClickMode.Press;
            this.radVideo.Image = global::urDrive.Properties.Resources.Video;
            this.radVideo.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radVideo.ImageIndex = 13;
            this.radVideo.Name = "radVideo";
            this.radVideo.Padding = new System.Windows.Forms.Padding(10);
            // Unlike the two items before it, this one stacks the image over its text instead of
            // placing it to the left.
            this.radVideo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.radVideo.ToolTipText = null;

            // 
            // radKiston1
            // 
            this.radKiston1.Class = "";
            // `Hover` lets the item react when the pointer moves over it, with no click needed.
            this.radKiston1.ClickMode = Telerik.WinControls.ClickMode.Hover;
            // With `DisplayStyle.Image` only the picture is drawn, so this item shows as an icon
            // alone.
            this.radKiston1.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.radKiston1.Image = global::urDrive.Properties.Resources.Albums;
            this.radKiston1.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radKiston1.Name = "radKiston1";
            // Gives 12 pixels on the left and 2 on the top, right and bottom, so this icon sits
            // further right than its neighbours, which use 10 on every side.
            this.radKiston1.Padding = new System.Windows.Forms.Padding(12, 2, 2, 2);
            this.radKiston1.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;

            // 
            // radShopping
            // 
            this.radShopping.Class = "";
            this.radShopping.ClickMode = Telerik.WinControls.ClickMode.Hover;
            this.radShopping.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.radShopping.Image = global::urDrive.Properties.Resources.AppZone;
            this.radShopping.Name = "radShopping";
            // Unlike the other four items, this one sets no `ImageAlignment` and no
            // `TextImageRelation`, so those stay at their defaults.
            this.radShopping.Padding = new System.Windows.Forms.Padding(10);
            // 
            // radMenu
            // 
            this.radMenu.AutoScroll = true;
            this.radMenu.BackColor = System.Drawing.Color.Transparent;
            this.radMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            // With docking off, the explicit `Location` and `Size` below decide where the menu
            // sits.
            this.radMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.radMenu.ForeColor = System.Drawing.Color.Transparent;
            // The array order is the order the items appear in the menu: person, music, video,
            // `radKiston1`, shopping.
            this.radMenu.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radPerson,
            this.radMusic,
            this.radVideo,
            this.radKiston1,
            this.radShopping});
            // A Y of -3 starts the menu three pixels above the control's top edge, so that strip
            // is clipped; X puts it 200 pixels from the left.
            this.radMenu.Location = new System.Drawing.Point(200, -3);
            this.radMenu.Name = "radMenu";
            // `WrapAroundChildren` lets the root element size itself to fit its items, not to a
            // fixed box.
            this.radMenu.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.radMenu.RootElement.ForeColor = System.Drawing.Color.Transparent;
            this.radMenu.RootElement.ToolTipText = null;
            this.radMenu.Size = new System.Drawing.Size(300, 54);
            this.radMenu.TabIndex = 2;
            this.radMenu.Text = "radMenu1";
            this.radMenu.ThemeName = "ControlDefault";
            ((Telerik.WinControls.RadItem)(((Telerik.WinControls.UI.RadMenuElement)(this.radMenu.GetChildAt(0)))))
            .ClickMode = Telerik.WinControls.ClickMode.Press;
        }

        protected override void Dispose(bool disposing)
        {
            // Managed parts are freed only when called with `disposing` true; on the finalizer
            // path (false) only the base cleanup runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
