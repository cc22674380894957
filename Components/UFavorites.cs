/*
 * Shows a favorites folder as a list view and routes double-clicks on its items to other parts of
 * the app. The constructor builds the list view, then hands it to a list-view controller that gets
 * its own messenger. A double-clicked file either asks the app-level messenger to show an
 * application panel or is opened through the shell, with the Windows "Open With" dialog used when
 * that fails. A double-clicked folder is forwarded as a navigation request. A jump click
 * recreates, locks and bulk-loads the folder when it is missing, and drag-drop and the empty-list
 * message go straight to the list view.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;
using urDrive.Components;
using System.IO;
using MessageType = urDrive.Utility.CrossModuleMessages;

namespace urDrive.Components
{
    public class UFavorites : UFavoritesBase
    {
        private System.ComponentModel.IContainer components;
        private UListView _uListView;

        /// <summary>
        /// Fills _uListView with folder contents. It is set in the constructor and used later by
        /// JumpClick to reload the list.
        /// </summary>
        private ListViewControllerBase _listViewController = null;
        /// <summary>
        /// 清除所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            this._uListView = new urDrive.WindowsFormsControlLibrary.UListView();
            this.SuspendLayout();
            // 
            // _uListView
            // 
            this._uListView.AllowedDisplayMode = ((urDrive.WindowsFormsControlLibrary.UListViewDisplayMode)(urDrive.WindowsFormsControlLibrary.UListViewDisplayMode.ThumbnailsView));
            this._uListView.AlwaysHideVScrollBar = false;
            this._uListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._uListView.BackColor = System.Drawing.Color.Transparent;
            this._uListView.Cursor = System.Windows.Forms.Cursors.Default;
            this._uListView.DisplayMode = ((urDrive.WindowsFormsControlLibrary.UListViewDisplayMode)(urDrive.WindowsFormsControlLibrary.UListViewDisplayMode.ListView));
            this._uListView.EnableContextMenu = true;
            this._uListView.ExtraLogicalHeight = 25;
            this._uListView.HeaderText = "Header";
            this._uListView.IsDownloadingListView = false;
            this._uListView.Location = new System.Drawing.Point(13, 38);
            this._uListView.Margin = new System.Windows.Forms.Padding(4);
            this._uListView.Name = "_uListView";
            this._uListView.PreferredThumbnailsViewImageHeight = -1;
            this._uListView.PreferredThumbnailsViewImageWidth = -1;
            this._uListView.ShowHeader = false;
            this._uListView.Size = new System.Drawing.Size(730, 187);
            this._uListView.SmoothScrollFactor = ((byte)(93));
            this._uListView.TabIndex = 4;
            this._uListView.ThreeDViewItems = true;
            this._uListView.ThumbnailsViewImageHeight = ((ushort)(45));
            this._uListView.ThumbnailsViewImageWidth = ((ushort)(45));
            this._uListView.ThumbnailsViewItemBottomPadding = ((ushort)(6));
            this._uListView.ThumbnailsViewItemHeight = ((ushort)(93));
            this._uListView.ThumbnailsViewItemHSpace = ((ushort)(0));
            this._uListView.ThumbnailsViewItemImageTopPadding = ((ushort)(26));
            this._uListView.ThumbnailsViewItemSidePadding = ((ushort)(6));
            this._uListView.ThumbnailsViewItemTopPadding = ((ushort)(19));
            this._uListView.ThumbnailsViewItemVSpace = ((ushort)(0));
            this._uListView.ThumbnailsViewItemWidth = ((ushort)(80));
            this._uListView.ThumbnailViewItemDisplayStyle = ((urDrive.WindowsFormsControlLibrary.ThumbnailViewItemStyle)(urDrive.WindowsFormsControlLibrary.ThumbnailViewItemStyle.IconList));
            this._uListView.ViewItemComparer = null;
            this._uListView.ViewSource = null;
            // 
            // UFavorites
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._uListView);
            this.Name = "UFavorites";
            this.Size = new System.Drawing.Size(752, 269);
            this.ResumeLayout(false);

        }

        #endregion

        public UFavorites()
        {
            // Must run first: it creates _uListView, which the controller below needs.
            InitializeComponent();

            // The controller's constructor and Init take the same messenger instance.
            Messenger theMessenger = new Messenger();
            // The "Favorites" name and the list view are passed here, so the controller works on
            // this control's list view and not a copy.
            _listViewController = new FavoritesListViewController("Favorites", _uListView, theMessenger);
            _listViewController.Init(theMessenger);

            // The handler is attached only after the controller exists, so the items it reads come
            // from a configured list.
            _uListView.ItemDoubleClick += _uListView_ItemDoubleClick;
        }

        void _uListView_ItemDoubleClick(object sender, ItemDoubleClickEvent e)
        {
            ListViewViewItem theDoubleClickedViewItem = e.ViewItemBase as ListViewViewItem;
           
            if (!theDoubleClickedViewItem.IsDirectory())
            {
                try
                {
                    // The ID is read inside the try, so a missing or unreadable property also ends
                    // in the Open With fallback.
                    long intAppEntryID = theDoubleClickedViewItem.GetLongProperty((int)AppViewItemProperty.AppEntryID);
                    // Entry ID 31 is opened by its full path through the shell; every other ID
                    // asks the app-level messenger to show that application's panel.
                    if (intAppEntryID != 31)
                    {
                        AppCommon.mAppLevelMessenger.NotifyColleagues(MessageType.SHOW_APPLICATION_PANEL, intAppEntryID);
                    }
                    else
                    {
                        System.Diagnostics.Process.Start(theDoubleClickedViewItem.GetFullName());
                    }
                }
                catch
                {
                    // Any failure above, in reading the ID, notifying or starting the process,
                    // falls back to the Windows "Open With" dialog for the same path.
                    System.Diagnostics.Process.Start("rundll32.exe", "shell32,OpenAs_RunDLL " + theDoubleClickedViewItem.GetFullName());
                }
                
            }
            else
            {
                // Folders are not opened here; they are sent on as a navigation to My Files.
                AppCommon.mAppLevelMessenger.NotifyColleagues(MessageType.URDRIVE_FAVORIATES_NAVIGATINGTOMYFILES,theDoubleClickedViewItem.GetFullName());
            }
            
        }
       

        protected override void JumpClick()
        {
            // The base behaviour runs before the folder check, whether or not the folder exists.
            base.JumpClick();
            // The folder is created, locked and loaded into the list only when it is missing; an
            // existing folder is not reloaded here.
            if (!Directory.Exists(Constants.strurDriveFavoritesFullPath))
            {
                Directory.CreateDirectory(Constants.strurDriveFavoritesFullPath);
                AppCommon.LockurDriveSystemFolders(AppPanel.favorites);

                // The load starts from the folder just created, so the list reflects the new,
                // empty folder.
                _listViewController.StartBulkInitListView(new StartBulkInitListViewParam(Constants.strurDriveFavoritesFullPath, false));
            }
        }

        public void UFavoritesDragDrop(object sender, DragEventArgs e)
        {
            // Public so an owner that receives drag events can forward them to the list view.
            _uListView.UListViewDragDrop(sender, e);
        }

        public void UpdateBoxTooltip(string sNewMessage)
        {
            try
            {
                // A failure while setting the empty-list message is ignored.
                _uListView.MessageWhenEmpty = sNewMessage;
            }
            catch
            {
            }
        }

        
    }
}
