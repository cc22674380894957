namespace prinoDor.urAppZone
{
    partial class frmPurChasedViewDetails
    {
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.FileTreeListView = new System.Windows.Forms.TreeListView();
            this.myGridViewMenu = new prinoDor.Libraries.MyGridViewMenu(this.components);
            this.SuspendLayout();
            // 
            // FileTreeListView
            // 
            this.FileTreeListView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.FileTreeListView.AllowDrop = true;
            this.FileTreeListView.BackgroundImageTiled = true;
            this.FileTreeListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer treeListViewItemCollectionComparer1 = new System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer();
            treeListViewItemCollectionComparer1.Column = 0;
            treeListViewItemCollectionComparer1.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.FileTreeListView.Comparer = treeListViewItemCollectionComparer1;
            this.FileTreeListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FileTreeListView.Font = new System.Drawing.Font("Arial", 8.25F);
            this.FileTreeListView.FullRowSelect = false;
            this.FileTreeListView.HideSelection = false;
            this.FileTreeListView.Location = new System.Drawing.Point(0, 0);
            this.FileTreeListView.Name = "FileTreeListView";
            this.FileTreeListView.ShowItemToolTips = true;
            this.FileTreeListView.Size = new System.Drawing.Size(497, 268);
            this.FileTreeListView.TabIndex = 1;
            this.FileTreeListView.UseCompatibleStateImageBehavior = false;
            this.FileTreeListView.SelectedIndexChanged += new System.EventHandler(this.FileTreeListView_SelectedIndexChanged);
            this.FileTreeListView.DoubleClick += new System.EventHandler(this.FileTreeListView_DoubleClick);
            this.FileTreeListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FileTreeListView_MouseUp);
            this.FileTreeListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.FileTreeListView_DragDrop);
            this.FileTreeListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.FileTreeListView_ItemDrag);
            // 
            // myGridViewMenu
            // 
            this.myGridViewMenu.ThemeName = "Office2007Black";
            // 
            // frmPurChasedViewDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 268);
            this.Controls.Add(this.FileTreeListView);
            this.Name = "frmPurChasedViewDetails";
            this.Text = "frmPurChased";
            this.Load += new System.EventHandler(this.frmPurChased_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TreeListView FileTreeListView;
        private prinoDor.Libraries.MyGridViewMenu myGridViewMenu;
        private System.Windows.Forms.ImageList imagelist;
        private prinoDor.prinoDorBLL.TreeListViewManager _ListViewManager;
        private prinoDor.prinoDorBLL.FileManager _FileManager;
    }
}
