/*
 * Shows downloaded apps as a list view and keeps their download progress current. Each row of
 * AppCommon.DMDataSource becomes a ListViewDownloadingDataItem. Selecting the "Apps" or
 * "Downloads" tree node, or a refresh, runs BindDownloadItem, which rebuilds the data source and
 * points the file system watcher at the apps folder. UpdateListView pulls job statuses from
 * UrDriveCommon.urDriveDM and writes each matching item's percentage. Items above 100 percent are
 * dropped from the downloading view. Deleting an item removes its app folder and tells
 * AppDownloadManager to drop the app; cut, copy, paste and rename are all turned off.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;

using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;
using urDrive.Business;
using Melrito;
using System.Web;
using UrDriveVariablesSelectorEnum = urDrive.Utility.DataPoolsWrapper.UrDriveVariablesSelectorEnum;

namespace urDrive.Components
{
    public class DownloadingController : ListViewControllerBase
    {
        protected bool _bInitialized = false;
        /// <summary>
        /// Built in the constructor and rebuilt in DeleteActualFile if it is null; used only to
        /// remove apps by name.
        /// </summary>
        private AppDownloadManager downloadManager;

        //3.1 added param
        public DownloadingController(string sName, UListView listView, Messenger mediator):base(sName, listView, mediator)
        {
            downloadManager = new AppDownloadManager();
        }
        #region protected overriden methods

        /// <summary>
        /// Registers for tree selection changes on the intra-panel messenger after base setup, so
        /// OnMessageNotification receives "treeViewSelectionChanged". Nothing is registered when no
        /// such messenger exists.
        /// </summary>
        protected override void InitControl()
        {
            base.InitControl();
            if (GetIntraPanelMessenger() != null)
            {
                GetIntraPanelMessenger().Register(this, new List<string> { "treeViewSelectionChanged" });
            }
        }

        // create columns based on cloumn key enum names.
        public override void CreateListViewColumns()
        {
            if (GetListView() != null)
            {
                string sNullColumnName = string.Empty;

                // Untitled 30-pixel image column; the two false flags are passed along with the
                // width and key.
                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(sNullColumnName, 30, (int)ViewItemColumnKey.Image, false, false));

                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(UrDriveVariablesSelectorEnum.NAME, 120,
                    (int)ViewItemColumnKey.Name));
                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(UrDriveVariablesSelectorEnum.TYPE, 60,
                    (int)ViewItemColumnKey.Kind));
                //
                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewProgressColumnDescriptor(
                    UrDriveVariablesSelectorEnum.PERCENTAGE,
                    180,
                    (int)ViewItemColumnKey.Str_DateCreated,
                    (int)ViewItemColumnKey.DownloadedPercentage,
                    (int)ViewItemColumnKey.Str_DownloadingStatusMessage
                ));

                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(UrDriveVariablesSelectorEnum.SIZE, 75,
                    (int)ViewItemColumnKey.Size));
                //
                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(UrDriveVariablesSelectorEnum.CATEGORY, 80,
                    (int)ViewItemColumnKey.Category));
                // Rating column carrying both the committed and the uncommitted rating keys.
                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewRatingsColumnDescriptor(UrDriveVariablesSelectorEnum.RATING, 80,
                    (int)ViewItemColumnKey.Long_Rating, (int)ViewItemColumnKey.Long_UncommitedRating));
            }
        }
        #endregion
        #region virtual methods implementation

        /// <summary>
        /// Left empty; items are loaded by BindDownloadItem when the tree selection changes or on
        /// refresh, not at init.
        /// </summary>
        protected override void InitData()
        {
        }

        protected override bool ShowThisFile(FileInfo fi)
        {
            // The extension is lowercased before lookup, so "Song.MP3" is looked up as ".mp3".
            return AppCommon.DataPool.lstMusicFilter.Contains(fi.Extension.ToLower());
        }
        protected override bool GetIncludeFilesInChildDirectoriesOption()
        {
            return true;
        }
        #endregion

        #region message handler

        /// <summary>
        /// Any exception from the tree-selection handler is swallowed here, so one bad notification
        /// does not reach the messenger. All other messages go to the base class.
        /// </summary>
        public override void OnMessageNotification(string message, object args)
        {
            switch (message)
            {
                // 3.1 added
                case "treeViewSelectionChanged":
                    try
                    {
                        OnTreeViewSelectionChanged(args);
                    }
                    catch
                    {
                    }
                    break;
                default:
                    base.OnMessageNotification(message, args);
                    break;
            }
        }
        public override void OnTreeViewSelectionRenamed(object args)
        {
            HandleTreeViewSelectionChangedOrRenamed(args, true);
        }
        public override void OnTreeViewSelectionChanged(object args)
        {
            HandleTreeViewSelectionChangedOrRenamed(args, false);
        }

        /// <summary>
        /// A rename and a plain selection change are handled the same way here, since the flag is
        /// not read. Selecting any node other than "Apps" or "Downloads" leaves the list as it is.
        /// </summary>
        protected override void HandleTreeViewSelectionChangedOrRenamed(object args, bool bDirectoryRenamed)
        {
            try
            {
                TreeNodeData nodeData = args as TreeNodeData;



                if (nodeData == null)
                {
                    return;
                }
                if (nodeData.ChildPanel == "Apps" || nodeData.ChildPanel == "Downloads")
                {
                    BindDownloadItem();
                    return;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Rebuilds the whole list from AppCommon.DMDataSource rather than from the file system.
        /// Any failure is swallowed, which can leave the list partly filled.
        /// </summary>
        private void BindDownloadItem()
        {
            try
            {
                // The watcher covers the apps folder and every folder below it, so deletions
                // anywhere under it arrive at OnFileSystemWatcher_Deleted.
                _fileSystemWatcher.Path = Constants.strurDriveMyAppsFullPath;
                _fileSystemWatcher.IncludeSubdirectories = true;
                _fileSystemWatcher.EnableRaisingEvents = true;

                try
                {
                    try
                    {
                        // View events stay off during the bulk load so the many Clear and Add
                        // calls do not each redraw. The finally block turns them back on and sends
                        // one "Reset".
                        GetViewSource().EnableRaisingEvents = false;

                        GetDataSource().Clear();
                        GetViewSource().Clear(false);

                        // The context menu is only available in the apps view, not in the
                        // downloading view.
                        GetListView().EnableContextMenu = !GetListView().IsDownloadingListView;

                        GetListView().IsAppsListView = true;
                        foreach (System.Data.DataRow row in AppCommon.DMDataSource.Rows)
                        {
                            ListViewDownloadingDataItem item = new ListViewDownloadingDataItem(row["ID"] as string);
                            // Flash items never appear in the downloading view.
                            if (GetListView().IsDownloadingListView && item.IsFlash())
                            {
                                continue;
                            }

                            // Stores the row's rounded rating before the validity check, so the
                            // rating column has a value as soon as the item is shown.
                            long lRating = GetRatingFromDataRow(row);
                            item.SetProperty((int)ViewItemColumnKey.Long_Initial_Rating, lRating);

                            if (item.IsValid(GetListView().IsDownloadingListView))
                            {
                                // The downloading view takes every valid item. The apps view takes
                                // an item only if its file exists or it is a Flash item.
                                if (GetListView().IsDownloadingListView || item.IsFileExist || item.IsFlash())
                                {
                                    GetDataSource().Add(item);
                                    CreateDummyDownloadWorker(item);
                                }
                            }
                        }
                    }
                    catch { }
                }
                finally
                {
                    // This runs even when loading threw, so the view is never left with events
                    // switched off.
                    GetViewSource().EnableRaisingEvents = true;
                    GetViewSource().RaiseCollectionChangeEvent("Reset");

                }

                // Dropping files onto this list is not accepted.
                GetListView().GetUListViewPanel().AllowDrop = false;
                GetListView().Refresh();
            }
            catch { }
        }

        //event handlers

        protected override void OnMenuItemOpen_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the first selected item is opened.
                List<ViewItemBase> selectedItems = GetListView().SelectedItems;
                if (selectedItems.Count > 0)
                {
                    ListViewViewItem viewItem = selectedItems[0] as ListViewViewItem;
                    if (viewItem != null)
                    {
                        if (!string.IsNullOrEmpty(viewItem.GetFullName()))
                        {
                            // Music files go to the MP3 player through the app-level messenger,
                            // together with their title, artist, album and time.
                            if (AppCommon.DataPool.lstMusicFilter.Contains(Path.GetExtension(viewItem.GetFullName()).ToLower()))
                            {
                                Mp3PlayerInput jukebox = new Mp3PlayerInput(viewItem.GetFullName(), viewItem.GetProperty((int)ViewItemColumnKey.Str_Title), viewItem.GetProperty((int)ViewItemColumnKey.Artist), viewItem.GetProperty((int)ViewItemColumnKey.Str_Album), viewItem.GetProperty((int)ViewItemColumnKey.Str_Time));
                                GetAppLevelMessenger().NotifyColleagues("URDRIVE_NOTIFY_MP3PLAYER", jukebox);
                            }
                            else
                            {
                                try
                                {
                                    // Opens an existing file with its shell association. A path
                                    // with no file behind it is passed to other panels as a
                                    // double-click.
                                    if (File.Exists(viewItem.GetFullName()))
                                    {
                                        Process.Start(viewItem.GetFullName());
                                    }
                                    else
                                    {
                                        GetAppLevelMessenger().NotifyColleagues("DoubleClickedItemOnListview", viewItem.GetFullName());
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                        else
                        {
                            // An item without a full name is a Flash app; its URL is opened
                            // instead of a file.
                            ListViewDownloadingDataItem downloadItem = viewItem.DataItem as ListViewDownloadingDataItem;
                            if (downloadItem != null)
                            {
                                Process.Start(downloadItem.GetActualFlashUrl());
                            }
                        }

                    }

                }

            }
            catch
            {

            }
        }

        protected override void OnMenuItemDelete_Click(object sender, EventArgs e)
        {
            base.OnMenuItemDelete_Click(sender, e);
        }

        protected override void OnMenuItemRename_Click(object sender, EventArgs e)
        {
            base.OnMenuItemRename_Click(sender, e);
        }
        #endregion

        //dummy events

        protected void CreateDummyDownloadWorker(ListViewDownloadingDataItem item)
        {
        }

        /// <summary>
        /// Reads the item's current percentage and status and stores the percentage, but only when
        /// it is 100 or less. A value of 101 is left unwritten.
        /// </summary>
        protected void OnDummyDownloadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                ListViewDownloadingDataItem item = e.Argument as ListViewDownloadingDataItem;

                string strStatus = string.Empty;
                int nProgress = item.GetDownloadPercentage(ref strStatus);

                if (nProgress <= 100)
                {
                    item.SetDownloadPercentage(nProgress);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Does nothing when there is no download manager. Otherwise it fetches every job status in
        /// one call and matches each one to a list item by AppID.
        /// </summary>
        public void UpdateListView()
        {
            ArrayList list = null;
            if (UrDriveCommon.urDriveDM != null)
            {
                list = new ArrayList();
                UrDriveCommon.urDriveDM.JobStatusGetAll(ref list);
            }
            if (list != null)
            {

                for (int i = 0; i < list.Count; i++)
                {
                    statusPair item = list[i] as statusPair;

                    ListViewDownloadingDataItem dataItem = GetDataSource().Get(item.AppID) as ListViewDownloadingDataItem;
                    string strStatus = string.Empty;


                    if (dataItem != null)
                    {
                        // The percentage comes from the data item itself, not from the status
                        // pair; the pair only selects the item.
                        int n = dataItem.GetDownloadPercentage(ref strStatus);
                        dataItem.SetDownloadPercentage(n);

                        // Above 100 counts as past the end. For example, n = 101 removes the item
                        // in the downloading view but keeps it in the apps view.
                        if (n > 100)
                        {
                            if (GetListView().IsDownloadingListView)
                            {
                                GetDataSource().Remove(dataItem);

                            }
                        }
                    }

                   

                }

            }
        }

        protected long GetRatingFromDataRow(System.Data.DataRow dr)
        {
            long rating = 5;
            try
            {
                string strRating = dr["Rating"] as string;
                double r = Convert.ToDouble(strRating);
                rating = (long)(r + 0.5);

            }
            catch { }
            return rating;
        }
        protected override bool EnableRenameMenuItem(List<ViewItemBase> selectedItems, bool bPromptToRemoveInvalidFile)
        {
            return false;
        }

        protected override bool EnableCutMenuItem()
        {
            return false;
        }
        protected override bool EnableCopyMenuItem()
        {
            return false;
        }

        protected override bool EnablePasteMenuItem()
        {
            return false;
        }

        /// <summary>
        /// Deletes the app's folder with everything inside it, then asks the download manager to
        /// forget the app under the item's name. Errors at any step are swallowed.
        /// </summary>
        protected override void DeleteActualFile(ListViewViewItem viewItem)
        {
            try
            {
                if (viewItem.DataItem != null)
                {
                    ListViewDownloadingDataItem item = viewItem.DataItem as ListViewDownloadingDataItem;
                    string appDir = item.GetAppsFolderFullPath();
                    if (item != null && Directory.Exists(appDir))
                    {
                        Directory.Delete(appDir, true);

                    }

                    if (downloadManager == null)
                    {
                        downloadManager = new AppDownloadManager();

                    }

                    downloadManager.DeleteAppByAppName(item.GetName());
                }




            }
            catch { }
        }

        /// <summary>
        /// Rebinds from the data table before the base refresh runs.
        /// </summary>
        protected override void HandleRefresh()
        {
            try
            {
                BindDownloadItem();
                base.HandleRefresh();
            }
            catch { }
        }
        /// <summary>
        /// Creations are ignored; new apps arrive through BindDownloadItem, not through the
        /// watcher.
        /// </summary>
        protected override void OnFileSystemWatcher_Created(object sender, FileSystemEventArgs e)
        {

        }

        protected override void OnFileSystemWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            try
            {
                // An open rename box is closed first, so it does not stay attached to an item that
                // is about to vanish.
                DeactivateRenameTextBox();

                // The deletion is buffered rather than applied here; the processor returned by
                // GetBufferedEventProcessor handles it later.
                GetFileSystemChangeBuffers().BufferEvent(new FileSystemWatcherDeletedEvent(e));



            }
            catch { }

        }

        protected override void OnFileSystemWatcher_Renamed(object source, RenamedEventArgs e)
        {
        }

        /// <summary>
        /// Creates the apps/download event processor on first use and returns the same instance
        /// afterwards. Returns null if creating it throws.
        /// </summary>
        public override BufferedEventProcessorBase GetBufferedEventProcessor()
        {
            try
            {
                if (_bufferedEventProcessor == null)
                    _bufferedEventProcessor = new AppsDownloadListViewBufferedEventProcessor(GetListView(), this);
            }
            catch { }
            return _bufferedEventProcessor;

        }
    }
}
