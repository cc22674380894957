/*
 * Sets up a list view for the photo area: its columns, which file-system entries appear, how items
 * are built, sorted, renamed and refreshed, and which context menu it offers. The base controller
 * calls overrides such as InitControl, CreateListViewPopulationStrategy and CreateItemComparer,
 * and this class gives photo-specific answers. Two flags, set through ShowFolder and ShowFiles,
 * are kept both here and in the population strategy, and they steer item filtering, watcher
 * subdirectory scope and the drop directory. Messages registered in InitControl are dispatched in
 * OnMessageNotification, and a tree selection or rename leads to a bulk reload of the chosen
 * directory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using urDrive;
using urDrive.Business;
using urDrive.Components;
using urDrive.Utility;
using static urDrive.Utility.DataPoolsWrapper;
using urDrive.WindowsFormsControlLibrary;
using System.Windows.Forms;

namespace urDrive.Components
{
    public class PhotosListViewController : ListViewControllerBase
    {

        #region custom events

        /// <summary>
        /// Raised from OnMessageNotification for every message the switch does not handle itself,
        /// after the base handler has run, with the message string as sender and null as args.
        /// </summary>
        public event EventHandler OnViewModeChange;
        #endregion

        #region private member variables

        /// <summary>
        /// Returned by GetUsageTrackingApp whatever argument is passed in; defaults to the photo
        /// gallery.
        /// </summary>
        private UsageTrackingApp _trackingApp = UsageTrackingApp.PhotoGallery;
        /// <summary>
        /// Folder-only mode: ShowThisItem hides files while it is on. The ShowFolder setter mirrors
        /// it into the population strategy.
        /// </summary>
        private bool _showFolderOnly;
        /// <summary>
        /// Files-only mode: directories are hidden, the image watcher includes subdirectories, and
        /// dropped files go to the fixed photo folder.
        /// </summary>
        private bool _showFilesOnly;

        #endregion


        #region properties

        public UsageTrackingApp TrackingApp
        {
            get { return _trackingApp; }
            set { _trackingApp = value; }
        }

        public bool ShowFolder
        {
            get { return _showFolderOnly; }
            // The flag is stored first, so the local filter sees it even when no population
            // strategy exists yet; the strategy is told only if it has been created.
            set
            {
                try
                {
                    _showFolderOnly = value;
                    if (GetListViewPopulationStrategy() != null)
                        GetListViewPopulationStrategy().SetShowFoldersOnly(value);
                }
                catch
                { }
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// One rename handler is reused across calls: the first call creates it, and later calls
        /// just retarget it to the given list view and item. If creation throws and no handler
        /// existed, null is returned.
        /// </summary>
        public override IListViewItemRenameHandler GetItemRenameHandler(UListView listView, ViewItemBase item)
        {
            try
            {
                if (_itemRenameHandler == null)
                {
                    _itemRenameHandler = new PhotoItemRenameHandler(listView, item);
                }
                else
                {
                    _itemRenameHandler.SetListView(listView);
                    _itemRenameHandler.SetViewItem(item);
                }
            }
            catch
            { }
            return _itemRenameHandler;
        }

        #endregion

        #region constructors
        /// <summary>
        /// SizeChanged is hooked so that header text spacing is recalculated whenever the list view
        /// is resized.
        /// </summary>
        public PhotosListViewController(String sName,
                                        UListView listView,
                                        Messenger mediator)
            :
            base(sName, listView, mediator)
        {
            try
            {
                listView.SizeChanged += new EventHandler(listView_SizeChanged);
            }
            catch
            { }
        }
        #endregion

        #region base class overrid methods

        /// <summary>
        /// Identifies this controller to the base class as the MyPhotos kind.
        /// </summary>
        protected override ListViewControllerType GetControllerType()
        {
            return ListViewControllerType.MyPhotos;
        }

        /// <summary>
        /// The intra-panel messenger delivers tree selection changes, and the app-level one
        /// delivers folder creation, reload and import requests. treeViewSelectionChanged has no
        /// case of its own in OnMessageNotification, so it reaches the default branch, goes to the
        /// base handler and also raises OnViewModeChange.
        /// </summary>
        protected override void InitControl()
        {
            base.InitControl();

            if (GetIntraPanelMessenger() != null)
            {
                GetIntraPanelMessenger().Register(this, new string[] { "treeViewSelectionChanged"});
            }

            if (GetAppLevelMessenger() != null)
            {
                GetAppLevelMessenger().Register(
                    this,
                    new string[]
                    {
                        "CreateNewFolderInMyPhotos", 
                        "MYPHOTOSUPDATELISTVIEWRELOADINGDATA",
                        "ImportFilesToMyPhotos",
                        "ImportFolderToMyPhotos",
                    });
            }
        }

        /// <summary>
        /// Columns are added in display order: an unlabeled 30-pixel image column, then name,
        /// album, date modified, size and kind. The name column alone also passes
        /// Str_TempNameWithoutExtension as its second key.
        /// </summary>
        public override void CreateListViewColumns()
        {
            if (GetListView() != null)
            {
                String columnHeader = string.Empty;
                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(columnHeader, 30, (int)ViewItemColumnKey.Image, false, false));
                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(UrDriveVariablesSelectorEnum.GridHeader_Name_Caption, 160, (int)ViewItemColumnKey.Str_NameWithoutExtension, (int)ViewItemColumnKey.Str_TempNameWithoutExtension));
                
                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(UrDriveVariablesSelectorEnum.GridHeader_Album_Caption, 100, (int)ViewItemColumnKey.Str_Album, -1));
                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(UrDriveVariablesSelectorEnum.GridHeader_DateModified_Caption, 100, (int)ViewItemColumnKey.Str_DateModified, -1));
                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(UrDriveVariablesSelectorEnum.GridHeader_Size_Caption, 100, (int)ViewItemColumnKey.Size, -1));
                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(UrDriveVariablesSelectorEnum.GridHeader_Kind_Caption, 100, (int)ViewItemColumnKey.Kind, -1));
            }
        }

        /// <summary>
        /// Nothing is loaded here; items come from StartBulkInitListView when a directory is
        /// selected or renamed.
        /// </summary>
        protected override void InitData()
        {
        }

        protected override bool MustShowFolder()
        {
            return true;
        }

        /// <summary>
        /// Visibility is decided from the on-disk attributes. A directory shows unless files-only
        /// mode is on. A file is hidden in folder-only mode and otherwise goes through the photo
        /// extension filter. If File.GetAttributes throws, for example because the path no longer
        /// exists, bShow stays true and the entry is shown.
        /// </summary>
        protected override bool ShowThisItem(String sFullPath)
        {
            bool bShow = true;
            try
            {
                FileAttributes attr = System.IO.File.GetAttributes(sFullPath);
                if ((attr & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory)
                {
                    if (ShowFilesOnly())
                        return false;
                    bShow = true;
                }
                else
                {
                    if (ShowFolderOnly())
                        bShow = false;
                    else
                        bShow = ShowThisFile(new FileInfo(sFullPath));
                }
            }
            catch
            { }
            return bShow;
        }

        /// <summary>
        /// FileInfo.Extension includes the leading dot and is lowercased here, so for IMG.JPG the
        /// lookup key is ".jpg". In folder-only mode every file passes this check.
        /// </summary>
        protected override bool ShowThisFile(FileInfo fi)
        {
            if (ShowFolderOnly())
                return true;

            return AppCommon.DataPool.lstPhotoFilter.Contains(fi.Extension.ToLower());
        }

        /// <summary>
        /// Returning true makes HandleTreeViewSelectionChangedOrRenamed ask StartBulkInitListView
        /// to include files from child directories.
        /// </summary>
        protected override bool GetIncludeFilesInChildDirectoriesOption()
        {
            return true;
        }


        protected override bool GetPopulateListViewInBackgroundWorkerThread()
        {
            return base.GetPopulateListViewInBackgroundWorkerThread();
        }

        /// <summary>
        /// Import requests run whatever the value of Active is, while folder creation runs only in
        /// an active controller. The reload message is routed as a directory rename, so the reload
        /// is started with the renamed flag set. An exception from any handler is swallowed here.
        /// </summary>
        public override void OnMessageNotification(string message, Object args)
        {
            try
            {
                switch (message)
                {
                    case "ImportFilesToMyPhotos":
                        ImportFilesToUSB();
                        break;
                    case "ImportFolderToMyPhotos":
                        ImportFoldersToUSB();
                        break;
                    case "CreateNewFolderInMyPhotos":
                        if (!Active)
                            break;
                        ExecuteCreateNewFolder(args, false);
                        break;
                    case "MYPHOTOSUPDATELISTVIEWRELOADINGDATA":
                        OnTreeViewSelectionRenamed(args);
                        break;

                    default:
                        base.OnMessageNotification(message, args);
                        if (OnViewModeChange != null)
                            OnViewModeChange(message, null);
                        break;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Ignores its argument and reports the configured tracking app.
        /// </summary>
        public override UsageTrackingApp GetUsageTrackingApp(UsageTrackingApp trackingApp)
        {
            return _trackingApp;
        }

        protected override bool ShowFolderOnly()
        {
            return _showFolderOnly;
        }

        protected override bool ShowFilesOnly()
        {
            return _showFilesOnly;
        }

        public bool ShowFiles
        {
            get { return _showFilesOnly; }
            // Unlike ShowFolder, this setter has no try block, so an exception thrown by the
            // strategy reaches the caller after the flag has already been stored.
            set
            {
                _showFilesOnly = value;
                if (GetListViewPopulationStrategy() != null)
                    GetListViewPopulationStrategy().SetShowFilesOnly(_showFilesOnly);
            }
        }

        /// <summary>
        /// Delegates to the population strategy. If the strategy is null or throws, the exception
        /// is caught and null is returned.
        /// </summary>
        protected override DataItemBase CreateListViewFileDataItem(FileInfo fileInfo, mediaMetaData mediaMetaData)
        {
            DataItemBase dib = null;
            try
            {
                dib = GetListViewPopulationStrategy().CreateListViewFileDataItem(fileInfo, mediaMetaData);
            }
            catch
            { }
            return dib;
        }

        /// <summary>
        /// Same delegation as the file variant: null comes back when the strategy is missing or
        /// fails.
        /// </summary>
        protected override DataItemBase CreateListViewFolderDataItem(FileInfo fileInfo)
        {
            DataItemBase dib = null;
            try
            {
                dib = GetListViewPopulationStrategy().CreateListViewFolderDataItem(fileInfo);
            }
            catch
            { }
            return dib;
        }

        /// <summary>
        /// After base setup, the directory watcher reports only directory-name changes. File events
        /// reach this class through the image watcher's PropertyChanged, which is routed to
        /// OnImageCollectionWatcher_PropertyChanged.
        /// </summary>
        protected override void InitFileSystemWatcher()
        {
            try
            {
                base.InitFileSystemWatcher();
                _fileSystemWatcher.NotifyFilter = NotifyFilters.DirectoryName;
                if (_imageSystemWatcher != null)
                    _imageSystemWatcher.PropertyChanged += new PropertyChangedEventHandler(OnImageCollectionWatcher_PropertyChanged);
            }
            catch
            { }
        }

        protected override void OnFileSystemWatcher_Created(object sender, FileSystemEventArgs e)
        {
            try
            {
                base.OnFileSystemWatcher_Created(sender, e);
            }
            catch
            { }
        }

        /// <summary>
        /// Any open rename box is closed before the change is buffered. The args are cast to
        /// WarehouseNotifyUIEventArgs; any other type throws and the event is dropped. Created and
        /// Changed share the creation buffer, and change types outside the four listed are ignored.
        /// </summary>
        protected virtual void OnImageCollectionWatcher_PropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            try
            {
                DeactivateRenameTextBox();
                WarehouseNotifyUIEventArgs wnuiArgs = (WarehouseNotifyUIEventArgs)args;
                
                switch (wnuiArgs.eventArg.ChangeType)
                {
                    case WatcherChangeTypes.Created:
                    case WatcherChangeTypes.Changed:
                        GetFileSystemChangeBuffers().BufferFileCreationViewUpdates(wnuiArgs);
                        break;
                    case WatcherChangeTypes.Deleted:
                        GetFileSystemChangeBuffers().BufferFileDeletionViewUpdates(wnuiArgs);
                        break;
                    case WatcherChangeTypes.Renamed:
                        GetFileSystemChangeBuffers().BufferFileRenameViewUpdates(wnuiArgs);
                        break;
                }
            }
            catch
            {}
        }

        /// <summary>
        /// The strategy is created only once; later calls keep the existing instance along with the
        /// show-folders and show-files flags already set on it.
        /// </summary>
        protected override void CreateListViewPopulationStrategy()
        {
            try
            {
                if (_listViewPopulationStrategy == null)
                    _listViewPopulationStrategy = new MyPhotosPopulationStrategy();
            }
            catch
            { }
        }

        /// <summary>
        /// Sort keys follow the order of the visible text columns, with the image column left out.
        /// The name key is passed again as the second argument to ViewItemComparer.
        /// </summary>
        protected override void CreateItemComparer()
        {
            try
            {
                List<int> list = new List<int>();
                list.Add((int)ViewItemColumnKey.Str_NameWithoutExtension);
                list.Add((int)ViewItemColumnKey.Str_Album);
                list.Add((int)ViewItemColumnKey.Str_DateModified);
                list.Add((int)ViewItemColumnKey.Size);
                list.Add((int)ViewItemColumnKey.Kind);
                _viewItemComparer = new ViewItemComparer(list, (int)ViewItemColumnKey.Str_NameWithoutExtension);
            }
            catch
            { }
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
        /// Only a DirectoryInfo that exists on disk is accepted; null, a non-DirectoryInfo argument
        /// or a missing directory returns without reloading. currentFilePath is set before the bulk
        /// reload so it matches the directory being loaded.
        /// </summary>
        protected override void HandleTreeViewSelectionChangedOrRenamed(object args, bool bDirectoryRenamed)
        {
            DirectoryInfo info = args as DirectoryInfo;
            try
            {
                if (info == null || !info.Exists)
                    return;

                if (info != null)
                {
                    currentFilePath = info.FullName; //ensure current file path is updated as well
                    StartBulkInitListView(new StartBulkInitListViewParam(info.FullName, GetIncludeFilesInChildDirectoriesOption(), bDirectoryRenamed));
                }
            }
            catch
            { }
        }

        protected override bool ShowImportFilesContextMenuItem()
        {
            return true;
        }

        /// <summary>
        /// Each label is looked up in the localization table on every call; the two single-action
        /// labels get a trailing ellipsis.
        /// </summary>
        protected override string GetImportFilesAndFolderMenuItemLabel()
        {
            return LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_PHOTOS_AND_ALBUMS_TO_USB");
        }

        protected override string GetImportFilesMenuItemLabel()
        {
            return LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_PHOTOS") + "...";
        }

        protected override string GetImportFoldersMenuItemLabel()
        {
            return LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_ALBUMS") + "...";
        }

        /// <summary>
        /// Only the first selected item is opened. It is sent to the intra-panel messenger as a
        /// ListViewViewItem, which is null if the item is of another type.
        /// </summary>
        protected override void OnMenuItemOpen_Click(object sender, EventArgs e)
        {
            try
            {
                IList<ViewItemBase> selectedItems = GetListView().SelectedItems;

                if (selectedItems.Count > 0)
                {
                    ListViewViewItem itemToOpen = selectedItems[0] as ListViewViewItem;
                    GetIntraPanelMessenger().NotifyColleagues("ListViewItemContextMenuOpened", itemToOpen);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Files-only mode sends drops to the fixed photo folder path; in every other mode an empty
        /// string is returned.
        /// </summary>
        protected override string GetPreferredFileDropDirectory()
        {
            if (ShowFilesOnly())
                return Constants.strurDriveMyPhotoFullPath;
            else
                return string.Empty;
        }

        #endregion

        #region framework functions
        /// <summary>
        /// After base setup, and only when the image watcher is an
        /// ImageWarehouseListenedEventSender, it is pointed at the current directory and watches
        /// subdirectories only in files-only mode.
        /// </summary>
        protected override void SetUpSystemListeners()
        {
            try
            {
                base.SetUpSystemListeners();
                if (_imageSystemWatcher is ImageWarehouseListenedEventSender)
                {
                    ((ImageWarehouseListenedEventSender)_imageSystemWatcher).ListenedPath = _sCurrentDirectory;
                    ((ImageWarehouseListenedEventSender)_imageSystemWatcher).IncludeSubdirectories = ShowFilesOnly();
                }
            }
            catch
            {}
        }

        /// <summary>
        /// The cache refresh for the current directory runs first, and its own catch lets the base
        /// refresh run even when it fails. An empty or null current directory skips the cache step.
        /// </summary>
        protected override void HandleRefresh()
        {
            try
            {
                if (!String.IsNullOrEmpty(_sCurrentDirectory))
                    _cacheManager.RefreshImageFolder(_sCurrentDirectory);
            }
            catch
            {}
            base.HandleRefresh();
        }

        /// <summary>
        /// The remembered original name is cleared, and a string argument is recorded as the key of
        /// the item to activate. The rename box opens on the first selected item only if
        /// EnableRenameMenuItem allows it; otherwise the item just stays selected.
        /// </summary>
        protected override void ActivateRenameTextBox(Object arg)
        {
            try
            {
                _sOriginalItemNameBeforeRename = String.Empty;
                if (arg is String)
                {
                    _sharedResource.RecordKeyOfListViewItemToActivate((String)arg);
                }

                List<ViewItemBase> selectedItems = GetListView().SelectedItems;
                if (!EnableRenameMenuItem(selectedItems, true))
                    return; //Is just select an item instead(Without displaying textbox). 

                IListViewItemRenameHandler irh = GetItemRenameHandler(GetListView(), selectedItems[0]);
                irh.ActivateTextBox(ViewItemColumnKey.Name);
            }
            catch
            {}
        }
        #endregion

        #region override menu and context menu function
        /// <summary>
        /// Keeps header text spacing in step with the photo play button state after each resize.
        /// </summary>
        private void listView_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                GetListView().AdjustListViewHeaderTextSpaceBasedOnPhotoPlayButtonStatus();
            }
            catch
            { }
        }

        /// <summary>
        /// The Windows Explorer item is created here, but its text is set in LocalizeText. If
        /// LocalizeText ran first it would hit a null field, and that exception is swallowed after
        /// base.LocalizeText has already run.
        /// </summary>
        protected override void InitContextMenu()
        {
            try
            {
                base.InitContextMenu();
                _mnuItemOpenFromWindowsExplorer = new MenuItem();
                _mnuItemOpenFromWindowsExplorer.Click += new EventHandler(_mnuItemOpenFromWindowsExplorer_Click);
            }
            catch
            { }
        }


        // Open listview item in windows explorer
        protected void _mnuItemOpenFromWindowsExplorer_Click(Object sender, EventArgs e)
        {
            // Sends the first selected item to the app-level messenger. Nothing is sent if the
            // selection is empty or the item is not a ListViewViewItem.
            try
            {
                IList<ViewItemBase> selectedItems = GetListView().SelectedItems;

                if (selectedItems.Count > 0)
                {
                    ListViewViewItem itemToOpen = selectedItems[0] as ListViewViewItem;
                    if (itemToOpen != null)
                    {
                        GetAppLevelMessenger().NotifyColleagues("OpenFromWindowsExplorer", itemToOpen);
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Created in InitContextMenu and added again to each context menu built in
        /// OnListView_RetrieveContextMenu.
        /// </summary>
        protected MenuItem _mnuItemOpenFromWindowsExplorer;

        protected override void LocalizeText()
        {
            try
            {
                base.LocalizeText();
                _mnuItemOpenFromWindowsExplorer.Text = LocalizationWrapper.GetLocalizationText("CONTEXT_MENU_OPENFROMWINDOWSEXPLORER");
            }
            catch
            {}
        }


        /// <summary>
        /// A new ContextMenu is built on every request from shared item instances, with the text
        /// localized again first. Enable states follow the selection: Open needs exactly one item,
        /// Cut, Copy, Explorer and Deselect All need at least one, Delete and Rename defer to the
        /// base checks, Select All is always on, and Refresh keeps its existing state.
        /// </summary>
        protected override void OnListView_RetrieveContextMenu(object sender, RetrieveContextMenuEventArgs e)
        {
            try
            {
                ContextMenu contextMenu = new ContextMenu();
                LocalizeText();
                List<ViewItemBase> selectedItems = GetListView().SelectedItems;

                _mnuItemOpenFromWindowsExplorer.MenuItems.Clear();

                contextMenu.MenuItems.Add(_mnuItemImportFilesAndFoldersToUsb);
                _mnuItemImportFilesAndFoldersToUsb.MenuItems.Add(_mnuItemImportFiles);
                _mnuItemImportFilesAndFoldersToUsb.MenuItems.Add(_mnuItemImportFolders);
                contextMenu.MenuItems.Add("-");

                contextMenu.MenuItems.Add(_mnuItemOpenFromWindowsExplorer);
                _mnuItemOpenFromWindowsExplorer.Enabled = selectedItems.Count > 0;

                contextMenu.MenuItems.Add("-");

                contextMenu.MenuItems.Add(_mnuItemOpen);
                _mnuItemOpen.Enabled = selectedItems.Count == 1;

                contextMenu.MenuItems.Add("-");

                contextMenu.MenuItems.Add(_mnuItemCut);
                _mnuItemCut.Enabled = EnableCutMenuItem() && selectedItems.Count != 0;

                contextMenu.MenuItems.Add(_mnuItemCopy);
                _mnuItemCopy.Enabled = EnableCopyMenuItem() && selectedItems.Count != 0;

                contextMenu.MenuItems.Add(_mnuItemPaste);
                _mnuItemPaste.Enabled = EnablePasteMenuItem();

                contextMenu.MenuItems.Add("-");

                contextMenu.MenuItems.Add(_mnuItemDelete);
                _mnuItemDelete.Enabled = EnableDeleteMenuItem(selectedItems);

                contextMenu.MenuItems.Add(_mnuItemRename);
                _mnuItemRename.Enabled = EnableRenameMenuItem(selectedItems, false);

                contextMenu.MenuItems.Add("-");

                contextMenu.MenuItems.Add(_mnuItemSelectAll);
                _mnuItemSelectAll.Enabled = true;

                contextMenu.MenuItems.Add(_mnuItemDeselectAll);
                _mnuItemDeselectAll.Enabled = selectedItems.Count != 0;

                contextMenu.MenuItems.Add("-");

                contextMenu.MenuItems.Add(_mnuItemRefresh);

                e.ContextMenu = contextMenu;
            }
            catch
            { }
        }
        #endregion
        /// <summary>
        /// Paths are collected from the selected items: a music file item gives its full path, and
        /// a virtual-folder music category item gives every path in its stored list. The paths and
        /// the playlist from the clicked item's Tag are sent in a Hashtable on the app-level
        /// messenger, with bUpdateTreeViewSelection false. A null Tag sends nothing, and a Tag of
        /// another type throws and is swallowed.
        /// </summary>
        private void mnuItem_Click(object sender, EventArgs e)
        {
            try
            {
                MenuItem mnuItem = (MenuItem)sender;
                PlayListItem playlistItem = (PlayListItem)mnuItem.Tag;

                if (playlistItem != null)
                {
                    List<string> files = new List<string>();

                    IList<ViewItemBase> selectedItems = GetListView().SelectedItems;

                    foreach (ViewItemBase item in selectedItems)
                    {
                        if (item.DataItem is MusicFileDataItem)
                        {
                            files.Add(item.GetProperty((int)ViewItemColumnKey.Str_FullPath));
                        }
                        else if (item.DataItem is MusicCategoryDataItem)
                        {
                            if (item.GetBoolProperty((int)ViewItemColumnKey.Bool_IsVirtualFolder))
                            {
                                object tunes = item.GetObjectProperty((int)ViewItemColumnKey.Obj_VirtualFolderFilesList);
                                if (tunes is List<string>)
                                {
                                    List<string> items = (List<string>)tunes;
                                    foreach (string tune in items)
                                    {
                                        try
                                        {
                                            files.Add(tune);
                                        }
                                        catch
                                        { }
                                    }
                                }
                            }
                        }
                    }

                    Hashtable paramz = new Hashtable();

                    paramz.Add("PlayList", playlistItem);
                    paramz.Add("sourceFiles", files.ToArray());

                    bool bUpdateTreeViewSelection = false;
                    paramz.Add("bUpdateTreeViewSelection", bUpdateTreeViewSelection);

                    AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_PLAYLIST_ADDINGMP3", paramz);
                }
            }
            catch
            { }
        }
    }
}
