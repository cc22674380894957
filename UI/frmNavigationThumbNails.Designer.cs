namespace urDrive.UI
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using Telerik.WinControls;
    using Telerik.WinControls.UI;
    using urDrive.Controls;
    using urDrive.Libraries;
    using urDrive.Libraries.Controls;
    using urDrive.Properties;

    public partial class frmNavigationThumbNails
    {
        private IContainer components;
        private ImageList imageList1;
        private MyListview filelistView;
        private RadMenuSeparatorItem radMenuSeparatorItem1;
        private RadContextMenuManager radContextMenuManager1;
        private RadContextMenu ShutCutContextMenu;
        private RadMenuItem Rename;
        private RadMenuItem Delete;
        private Ubaner ubaner1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmNavigationThumbNails));
            imageList1 = new ImageList(components);
            radContextMenuManager1 = new RadContextMenuManager();
            ShutCutContextMenu = new RadContextMenu(components);
            Delete = new RadMenuItem();
            Rename = new RadMenuItem();
            filelistView = new MyListview();
            ubaner1 = new Ubaner();
            radMenuSeparatorItem1 = new RadMenuSeparatorItem();
            base.SuspendLayout();
            imageList1.ColorDepth = ColorDepth.Depth32Bit;
            imageList1.ImageSize = new Size(0x23, 0x23);
            imageList1.TransparentColor = Color.Transparent;
            RadItemCollection items = this.ShutCutContextMenu.Items;
            RadItem[] itemArray1 = new RadItem[] { this.Delete, this.Rename };
            items.AddRange(itemArray1);
            this.ShutCutContextMenu.ThemeName = "Office2007Black";
            this.Delete.Name = "Delete";
            this.Delete.Text = "Delete";
            this.Delete.Click += new System.EventHandler(Delete_Click);
            this.Rename.Name = "Rename";
            this.Rename.Text = "Rename";
            this.Rename.Click += new System.EventHandler(Rename_Click);
            this.filelistView.AllowDrop = true;
            this.filelistView.BackColor = Color.FromArgb(0x3b, 0x74, 0x12);
            this.filelistView.BackgroundImage = (Image) manager.GetObject("filelistView.BackgroundImage");
            this.filelistView.BackgroundImageTiled = true;
            this.filelistView.BorderStyle = BorderStyle.None;
            this.filelistView.Dock = DockStyle.Fill;
            this.filelistView.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.filelistView.ForeColor = Color.White;
            this.filelistView.FullRowSelect = true;
            this.filelistView.LabelEdit = true;
            this.filelistView.Location = new Point(0, 0);
            this.filelistView.Margin = new Padding(20, 0x15, 20, 0x15);
            this.filelistView.Name = "filelistView";
            this.filelistView.ShowItemToolTips = true;
            this.filelistView.Size = new Size(0x292, 0x10f);
            this.filelistView.TabIndex = 1;
            this.filelistView.UseCompatibleStateImageBehavior = false;
            this.filelistView.MouseDoubleClick += new MouseEventHandler(filelistView_MouseDoubleClick);
            this.filelistView.AfterLabelEdit += new LabelEditEventHandler(filelistView_AfterLabelEdit);
            this.filelistView.ItemMouseHover += new ListViewItemMouseHoverEventHandler(filelistView_ItemMouseHover);
            this.filelistView.MouseUp += new MouseEventHandler(filelistView_MouseUp);
            this.filelistView.DragDrop += new DragEventHandler(filelistView_DragDrop);
            this.filelistView.MouseDown += new MouseEventHandler(filelistView_MouseDown);
            this.filelistView.DragEnter += new DragEventHandler(filelistView_DragEnter);
            this.filelistView.DragLeave += new System.EventHandler(filelistView_DragLeave);
            this.filelistView.BeforeLabelEdit += new LabelEditEventHandler(filelistView_BeforeLabelEdit);
            this.filelistView.KeyDown += new KeyEventHandler(filelistView_KeyDown);
            this.filelistView.ItemDrag += new ItemDragEventHandler(filelistView_ItemDrag);
            this.ubaner1.BackColor = Color.Transparent;
            this.ubaner1.BackgroundImage = (Image) manager.GetObject("ubaner1.BackgroundImage");
            this.ubaner1.BackgroundImageLayout = ImageLayout.Center;
            this.ubaner1.Font = new Font("Arial", 8.25f);
            this.ubaner1.Location = new Point(0x13d, 0xcd);
            this.ubaner1.Margin = new Padding(2, 5, 2, 5);
            this.ubaner1.Name = "ubaner1";
            this.ubaner1.RightToLeft = RightToLeft.No;
            this.ubaner1.Size = new Size(0x152, 0x3a);
            this.ubaner1.TabIndex = 2;
            this.ubaner1.Tag = "default";
            this.radMenuSeparatorItem1.Name = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.Text = "radMenuSeparatorItem1";
            base.AutoScaleDimensions = new SizeF(6f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(59, 116, 18);
            this.BackgroundImage = Properties.Resources.areaBackground;
            base.ClientSize = new Size(0x292, 0x10f);
            base.Controls.Add(this.ubaner1);
            base.Controls.Add(this.filelistView);
            this.Font = new Font("Arial", 8.25f);
            base.Margin = new Padding(2, 3, 2, 3);
            base.Name = "frmNavigationThumbNails";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "frmNavigationThumbNails";
            base.WindowState = FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.UFormViewThumbNails_Load);
            this.SizeChanged += new System.EventHandler(this.frmNavigationThumbNails_SizeChanged);
            this.Leave += new System.EventHandler(this.frmNavigationThumbNails_Leave);
            base.ResumeLayout(false);
        }
    }
}
