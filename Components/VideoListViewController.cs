/*
 * Controls the list view of the video section: it decides which folders and video files appear and
 * fills the list from cached video metadata. It also reacts to messenger messages, watcher events,
 * renames and refreshes. Most members override hooks of ListViewControllerBase and work on state
 * held there, such as currentFilePath, _sCurrentDirectory, _cacheManager, the data source and the
 * population strategy. Two flags, set through ShowFolder and ShowFiles, steer filtering,
 * population, the drop folder and the watcher scope. They are forwarded to the population strategy
 * once it exists. A tree-view selection or rename message sets the current path and starts a bulk
 * reload, while file changes from the video watcher are buffered rather than applied at once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;


using urDrive.WindowsFormsControlLibrary;
using urDrive.Business;
using urDrive.Utility;



namespace urDrive.Components
{
    class VideoListViewController : ListViewControllerBase
    {                                        
        /// <summary>
        /// When true, ShowThisItem filters files out, and the cache-backed population skips files
        /// and recurses into every listed subfolder.
        /// </summary>
        private bool _showFolderOnly;        
        /// <summary>
        /// When true, folders are filtered out and population lists every cached video regardless
        /// of the current folder. The video watcher also includes subdirectories, and drops go to
        /// the videos root.
        /// </summary>
        private bool _showFilesOnly;

        /// <summary>
        /// One rename handler is kept per controller: the first call creates it for the given list
        /// view and item, and later calls rebind the same instance. If creating it throws, the
        /// field stays null and null is returned.
        /// </summary>
        override public IListViewItemRenameHandler GetItemRenameHandler(UListView listView, ViewItemBase item)
        {
            try
            {
                if (_itemRenameHandler == null)
                {
                    _itemRenameHandler = new VideoItemRenameHandler(listView, item);
                }
                else
                {
                    _itemRenameHandler.SetListView(listView);
                    _itemRenameHandler.SetViewItem(item);
                }
            }
            catch { }
            return _itemRenameHandler;
        }
        /// <summary>
        /// The column list is rebuilt on each call and replaces any earlier comparer. Name appears
        /// both first in the list and as the separate key argument.
        /// </summary>
        protected override void CreateItemComparer()
        {
            try
            {
                List<int> customOrder = new List<int>();
                customOrder.Add((int)ViewItemColumnKey.Name);
                customOrder.Add((int)ViewItemColumnKey.Collection);
                customOrder.Add((int)ViewItemColumnKey.Artist);
                customOrder.Add((int)ViewItemColumnKey.Duration);
                _viewItemComparer = new ViewItemComparer(customOrder, (int)ViewItemColumnKey.Name);
            }
            catch { }

        } //CreateItemComparer

        /// <summary>
        /// Defaults to MyVideos; TrackingApp can change it, and GetUsageTrackingApp returns it
        /// whatever argument it is given.
        /// </summary>
        private UsageTrackingApp _trackingApp = UsageTrackingApp.MyVideos;
        public VideoListViewController(string sName, UListView listView, Messenger mediator)
            : base(sName, listView, mediator)
        {

        }

        override protected ListViewControllerType GetControllerType()
        {
            return ListViewControllerType.MyVideos;
        }

        public UsageTrackingApp TrackingApp
        {
            get { return _trackingApp; }
            set { _trackingApp = value; }
        }

        /// <summary>
        /// The flag is always stored, but it reaches the population strategy only if the strategy
        /// already exists. CreateListViewPopulationStrategy does not pass the flags on, so setting
        /// the flag before the strategy exists only affects this controller's own checks.
        /// </summary>
        public bool ShowFolder
        {
            get { return _showFolderOnly; }
            set
            {
                try
                {
                    this._showFolderOnly = value;
                    if (GetListViewPopulationStrategy() != null)
                        GetListViewPopulationStrategy().SetShowFoldersOnly(value);
                }
                catch { }
            }
        }

        /// <summary>
        /// Runs the base setup first, then subscribes to one panel-level message and four app-level
        /// messages, skipping any messenger that is null. These names match the case labels in
        /// OnMessageNotification.
        /// </summary>
        override protected void InitControl()
        {
            base.InitControl();

            if (GetIntraPanelMessenger() != null)
            {
                GetIntraPanelMessenger().Register(this, new string[] { "treeViewSelectionChanged" });
            }

            if (GetAppLevelMessenger() != null)
            {
                GetAppLevelMessenger().Register(this, new string[] { "CreateNewFolderInMyVideo",
                                                                     "MYVIDEOSSUPDATELISTVIEWRELOADINGDATA",
                                                                     "ImportFilesToMyVideos",
                                                                     "ImportFolderToMyVideos" });

            }
        }

        /// <summary>
        /// Appends six descriptors in this order: an unlabelled 30-pixel thumbnail column, Name at
        /// 160 pixels, then Duration, Collection (placed at the Album position), Artist and Year at
        /// 100 pixels each. Nothing is cleared first, so each call adds another full set.
        /// </summary>
        public override void CreateListViewColumns()
        {
            if (GetListView() != null)
            {
                string strNoHeader = string.Empty;
                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(strNoHeader,
                                                                                                          30,
                                                                                                          (int)ColumnOrder.Thumbnail,
                                                                                                          false,
                                                                                                          false));
                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(DataPoolsWrapper.UrDriveVariablesSelectorEnum.OriginalNameKey,
                                                                                                          160,
                                                                                                          (int)ColumnOrder.Name,
                                                                                                          (int)UHorizontalAlignment.Left));

                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(DataPoolsWrapper.UrDriveVariablesSelectorEnum.Duration,
                                                                                                          100,
                                                                                                          (int)ColumnOrder.Duration,
                                                                                                          -1));

                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(DataPoolsWrapper.UrDriveVariablesSelectorEnum.Collection,
                                                                                                          100,
                                                                                                          (int)ColumnOrder.Album,
                                                                                                          -1));                                

                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(DataPoolsWrapper.UrDriveVariablesSelectorEnum.Artist,
                                                                                                          100,
                                                                                                          (int)ColumnOrder.Artist,
                                                                                                          -1));
                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(DataPoolsWrapper.UrDriveVariablesSelectorEnum.Year,
                                                                                                          100,
                                                                                                          (int)ColumnOrder.Year,
                                                                                                          -1));                
            }
        }


        /// <summary>
        /// Starts at the videos root; tree-view messages later replace this path.
        /// </summary>
        override protected void InitData()
        {
            // Load initial data
            //
            currentFilePath = Constants.strurDriveMyVideosFullPath;
        }

        /// <summary>
        /// Folders are shown unless files-only is on. Files are hidden in folder-only mode and
        /// otherwise go through the extension check. If reading the attributes throws, for example
        /// for a path that no longer exists, bShow is still true and the item is shown.
        /// </summary>
        override protected bool ShowThisItem(string sFullPath)
        {
            bool bShow = true;
            try
            {
                FileAttributes attr = File.GetAttributes(sFullPath);
                if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                {   // It's a folder
                    bShow = ShowFilesOnly() ? false : true;
                }
                else
                {   // It's a file
                    if (ShowFolderOnly())
                    {
                        bShow = false;
                    }
                    else
                    {                        
                        bShow = ShowThisFile(new FileInfo(sFullPath));
                    }
                }
            }
            catch { }
            return bShow;
        }

        /// <summary>
        /// In folder-only mode every entry passes. Otherwise the lowercased extension, which
        /// FileInfo gives with its leading dot, must be in the video filter: Clip.MP4 is looked up
        /// as .mp4.
        /// </summary>
        override protected bool ShowThisFile(FileInfo fi)
        {            
           
            if (ShowFolderOnly())
            {
                return true;
            }
            return AppCommon.DataPool.lstVideoFilter.Contains(fi.Extension.ToLower());
        }

        override protected bool GetIncludeFilesInChildDirectoriesOption()
        {
            return true;
        }

        /// <summary>
        /// Only the selection-change case is wrapped in its own try; unknown messages go to the
        /// base class.
        /// </summary>
        override public void OnMessageNotification(string message, object args)
        {
            switch (message)
            {
                case "treeViewSelectionChanged":
                    try
                    {
                        // Handle tree view selection changed events to update the list view
                        //
                        OnTreeViewSelectionChanged(args);
                    }
                    catch
                    {
                    }
                    break;
                case "ImportFilesToMyVideos":
                    ImportFilesToUSB();
                    break;
                case "ImportFolderToMyVideos":
                    ImportFoldersToUSB();
                    break;  
                case "CreateNewFolderInMyVideo":
                    // The request is sent app-wide, so only a controller that is Active acts on
                    // it.
                    if (Active)
                    {
                        ExecuteCreateNewFolder(args, false);
                    }
                    break;
                case "MYVIDEOSSUPDATELISTVIEWRELOADINGDATA":
                    // A renamed folder reloads through the same path as a selection change, with
                    // the renamed flag set to true.
                    OnTreeViewSelectionRenamed(args);
                    break;
                default:
                    base.OnMessageNotification(message, args);
                    break;
            }
        }

        override public void OnTreeViewSelectionRenamed(object args)
        {
            HandleTreeViewSelectionChangedOrRenamed(args, true);
        }
        override public void OnTreeViewSelectionChanged(object args)
        {
            HandleTreeViewSelectionChangedOrRenamed(args, false);
        }
        /// <summary>
        /// Anything that is not an existing DirectoryInfo is ignored, leaving the current path and
        /// list untouched. Otherwise the folder's full path becomes currentFilePath before the bulk
        /// reload starts, passing true and the renamed flag.
        /// </summary>
        override protected void HandleTreeViewSelectionChangedOrRenamed(object args, bool bDirectoryRenamed)
        {
            try
            {
                DirectoryInfo dir = args as DirectoryInfo;
                if (dir == null || dir.Exists == false)
                {
                    return;
                }
                if (dir != null)
                {
                    currentFilePath = dir.FullName;
                    StartBulkInitListView(new StartBulkInitListViewParam(dir.FullName, true, bDirectoryRenamed));
                }
            }
            catch { }
        }

        public override UsageTrackingApp GetUsageTrackingApp(UsageTrackingApp trackingApp)
        {
            return _trackingApp;
        }


        override protected bool ShowFolderOnly()
        {
            return _showFolderOnly;
        }

        override protected bool ShowFilesOnly()
        {
            return _showFilesOnly;
        }

        /// <summary>
        /// Same pattern as ShowFolder: the flag is stored and forwarded only if a population
        /// strategy already exists.
        /// </summary>
        public bool ShowFiles
        {
            get { return _showFilesOnly; }
            set
            {
                _showFilesOnly = value;
                if (GetListViewPopulationStrategy() != null)
                    GetListViewPopulationStrategy().SetShowFilesOnly(_showFilesOnly);
            }
        }
        /// <summary>
        /// Controls if the view displays folders.
        /// If false, there wouldn't be any folders displayed
        /// regardless of the ShowFolderOnly property setting
        /// </summary>
        override protected bool MustShowFolder()
        {
            return true;
        }
        #region Context Menu
        override protected bool ShowImportFilesContextMenuItem()
        {
            return true;
        }
        /// <summary>
        /// The two single-action labels get an ellipsis appended; the combined label does not.
        /// </summary>
        override protected string GetImportFilesAndFolderMenuItemLabel()
        {
            return LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_VIDEOS_AND_COLLECTIONS_TO_USB");
        }
        override protected string GetImportFilesMenuItemLabel()
        {
            return LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_VIDEOS") + "...";
        }
        override protected string GetImportFoldersMenuItemLabel()
        {
            return LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_COLLECTIONS") + "...";
        }
        /// <summary>
        /// Launches the app responsible for viewing/editing the selected file(s)
        /// </summary>
        override protected void OnMenuItemOpen_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the first selected item is used. An existing file is handed to
                // LaunchExternalApp. Any other path, such as a folder or a file that has gone, is
                // sent with the item on the intra-panel messenger as
                // ListViewItemContextMenuOpened. An item that is not a ListViewViewItem ends in a
                // swallowed exception, and nothing happens.
                List<ViewItemBase> selectedItems = GetListView().SelectedItems;
                if (selectedItems.Count > 0 )
                {
                    ListViewViewItem lvItemSelected = selectedItems[0] as ListViewViewItem; // Process only the 1st item if multiple items are selected
                    string sFilePath = lvItemSelected.GetFullName();
                    if (File.Exists(sFilePath))
                    {   // Single file, launch the external viewer
                        LaunchExternalApp(sFilePath);                        
                    }
                    else
                    {   // We need to change the view to the selected directory
                        GetIntraPanelMessenger().NotifyColleagues("ListViewItemContextMenuOpened", lvItemSelected);
                    }
                }
            }
            catch { }
        }
        #region Double Click behavior
        /// <summary>
        /// Takes the specified file and launches the appropriate external viewer (if any)
        /// </summary>
        override protected void LaunchExternalApp(string sFilePath)
        {
            // No process is started here: an existing file's path is broadcast on the app-level
            // messenger as URDRIVE_MYVIDEOS_PLAYVIDEO, and a missing file is ignored.
            try
            {
                if (File.Exists(sFilePath))
                {
                    AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_MYVIDEOS_PLAYVIDEO", sFilePath);
                }
            }
            catch { }
        }
        #endregion Double Click behavior
        #endregion Context Menu
        #region List View Population

        /// <summary>
        /// Fills the data source from the video cache in two passes, files then folders, so in
        /// mixed mode the folder items follow the files. Only a string starting point is accepted.
        /// Folder-only mode skips the file pass and recurses into each shown folder. Files-only
        /// mode skips the folder pass and takes every cached video rather than only those in
        /// dirPath. Each pass counts items and calls BulkInitUIUpdate at the given frequency.
        /// </summary>
        override protected void RecursiveBulkInitListViewFromCacheMetaManager(object startingPoint, int nUIUpdateFrequency, bool bRecurse, BackgroundWorkerParam backgroundWorkerParam)
        {
            try
            {
                string dirPath = string.Empty;

                if (startingPoint is string)
                {
                    dirPath = startingPoint as string;
                }
                else
                {
                    return;
                }

                if (!ShowFolderOnly())
                {

                    SerializableDictionary<string, videoMetaData> mediaMetaDatas = null;

                    // Files-only mode flattens the listing: every cached video is taken, whatever
                    // folder dirPath names.
                    if (ShowFilesOnly())
                    {
                        mediaMetaDatas = _cacheManager.getAllVideos();
                    }
                    else
                    {
                         mediaMetaDatas = _cacheManager.getVideoinFolder(dirPath);
                    }

                    foreach (videoMetaData mediaMetaData in mediaMetaDatas.Values)
                    {
                        string p = mediaMetaData.getPropertyString("fullpath");
                        // Cancellation is checked before each file item, and CancellationOccurred
                        // records that the run was cut short. The folder pass below still runs
                        // afterwards.
                        if (backgroundWorkerParam != null && backgroundWorkerParam.BackgroundWorker.CancellationPending)
                        {
                            backgroundWorkerParam.CancellationOccurred = true;
                            break;
                        }// Ensure no cancellation is pending
                       
                        FileInfo fileInfo = new FileInfo(p);
                        if (ShowThisFile(fileInfo))
                        {
                            _nListViewItemCounter++;

                            try
                            {

                                // Check if list view population has been invalidated
                                if (DoListViewPopulationPermissionKeysMatch(backgroundWorkerParam.ListViewPopulationPermissionKey) == false)
                                {
                                    // A mismatched permission key marks this population as
                                    // invalidated. The file loop stops here, and the folder pass
                                    // repeats the check before adding its first item.
                                    break;
                                }

                                // Add the item into the ListView using the strategy related to this specific type of list view controller
                                DataItemBase itemNew = GetListViewPopulationStrategy().CreateListViewFileDataItem(fileInfo, mediaMetaData);
                                GetDataSource().Add(itemNew); // Controller's own datasource to allow filtering and sorting

                                // Update UI based on update frequency (i.e. based on how far we've read into the directories)
                                BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                            }
                            catch (PathTooLongException pte)
                            {
                                // A path too long to handle is written to the console and skipped.
                                // Any other failure for this item is swallowed by the next catch,
                                // and the loop moves on.
                                Console.WriteLine("Exception: " + pte.Message);

                                continue;
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                //Then get folders
                if (!ShowFilesOnly())
                {
                    // Only the direct subfolders of dirPath are read here; deeper levels come from
                    // the recursive call in folder-only mode.
                    string[] subDirectories = Directory.GetDirectories(dirPath);
                    foreach (string sDir in subDirectories)
                    {
                        FileInfo fsForDir = new FileInfo(sDir);
                        // In this class MustShowFolder returns true, so the condition holds and
                        // ShowThisFile is not consulted for folders.
                        if (MustShowFolder() || ShowThisFile(fsForDir))
                        {
                            try
                            {
                                DirectoryInfo di = new DirectoryInfo(sDir);
                                // Folders that have vanished or carry the Hidden attribute are
                                // skipped; if reading them throws, the catch lets the folder
                                // through.
                                if (!di.Exists
                                || (di.Attributes & FileAttributes.Hidden) != 0)
                                {
                                    continue;
                                }
                            }
                            catch { }

                            // Check if list view population has been invalidated
                            if (DoListViewPopulationPermissionKeysMatch(backgroundWorkerParam.ListViewPopulationPermissionKey) == false)
                            {
                                break;
                            }

                            DataItemBase itemNew = GetListViewPopulationStrategy().CreateListViewFolderDataItem(fsForDir);
                            GetDataSource().Add(itemNew); // Controller's own datasource to allow filtering and sorting
                            _nListViewItemCounter++;

                            // Update UI based on update frequency (i.e. based on how far we've read into the directories)
                            BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);

                            // In folder-only mode each listed folder is descended into
                            // depth-first, so the list holds the whole folder tree beneath the
                            // starting folder.
                            if (ShowFolderOnly())
                            {   // ShowFilesOnly trumps this condition
                                RecursiveBulkInitListViewFromCacheMetaManager(sDir, nUIUpdateFrequency, bRecurse, backgroundWorkerParam);
                            }
                        }
                    }
                }




            }
            catch { }

        }

        override protected bool UseCacheMetaManagerToAcquireData(object startingPoint)
        {

            return base.UseCacheMetaManagerToAcquireData(startingPoint);
        }
        #endregion List View Population

        #region File System Watcher
        /// <summary>
        /// After the base setup, the file system watcher is narrowed to directory-name changes.
        /// File changes arrive instead through the video watcher's PropertyChanged event, which is
        /// subscribed only when that watcher exists.
        /// </summary>
        override protected void InitFileSystemWatcher()
        {
            try
            {
                base.InitFileSystemWatcher();

                _fileSystemWatcher.NotifyFilter = NotifyFilters.DirectoryName;
                                

                if (_videoSystemWatcher != null)
                {
                    _videoSystemWatcher.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnVideoCollectionWatcher_PropertyChanged);
                }
            }
            catch { }
        }

        /// <summary>
        /// Any open rename box is closed before the event is buffered. The args must be
        /// WarehouseNotifyUIEventArgs, or the cast throws and the event is dropped. Created and
        /// Changed are both buffered as creations; change types other than the ones listed are
        /// ignored.
        /// </summary>
        protected virtual void OnVideoCollectionWatcher_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            try
            {
                // Update view for file change events (e.g. new, delete, rename, etc.)
                // Deactivate any pending rename text box                
                DeactivateRenameTextBox();

                WarehouseNotifyUIEventArgs eventArg = (WarehouseNotifyUIEventArgs)args;

                switch (eventArg.eventArg.ChangeType)
                {
                    case WatcherChangeTypes.Created:
                    case WatcherChangeTypes.Changed:
                        GetFileSystemChangeBuffers().BufferFileCreationViewUpdates(eventArg);
                        break;
                    case WatcherChangeTypes.Deleted:
                        GetFileSystemChangeBuffers().BufferFileDeletionViewUpdates(eventArg);
                        break;
                    case WatcherChangeTypes.Renamed:
                        GetFileSystemChangeBuffers().BufferFileRenameViewUpdates(eventArg);
                        break;
                }
            }
            catch { }
        }

        #endregion Watchers


        /// <summary>
        /// The strategy is created once and reused; the show-folder and show-files flags are not
        /// passed to it here.
        /// </summary>
        override protected void CreateListViewPopulationStrategy()
        {
            try
            {
                if (_listViewPopulationStrategy == null)
                {
                    _listViewPopulationStrategy = new MyVideosPopulationStrategy();
                }
            }
            catch { }
        }
        #region Drag & Drop
        /// <summary>
        /// Only in files-only mode does this name a folder, the videos root.
        /// </summary>
        override protected string GetPreferredFileDropDirectory()
        {
            // Allow directories to receive drops
            if (ShowFilesOnly()) // Allow directories to receive drops
                return Constants.strurDriveMyVideosFullPath;            
            return string.Empty;
        }
        #endregion Drag & Drop
        #region System Listener
        /// <summary>
        /// The video watcher follows the current directory and includes subdirectories only in
        /// files-only mode, matching the flattened listing that mode produces. A watcher of another
        /// type keeps the base settings.
        /// </summary>
        override protected void SetUpSystemListeners()
        {
            try
            {
                base.SetUpSystemListeners();
                if (_videoSystemWatcher is VideoWarehouseListenedEventSender)
                {
                    (_videoSystemWatcher as VideoWarehouseListenedEventSender).ListenedPath = _sCurrentDirectory;
                    (_videoSystemWatcher as VideoWarehouseListenedEventSender).IncludeSubdirectories = ShowFilesOnly();
                }
            }
            catch { }
        }
        #endregion System Listener

        #region Rename
        /// <summary>
        /// A string argument is taken as the name of the item to activate and is recorded in the
        /// shared resource first. The text box then opens on the Name column through the shared
        /// rename handler, rebound to the first selected item. If EnableRenameMenuItem refuses,
        /// nothing opens.
        /// </summary>
        override protected void ActivateRenameTextBox(object arg)
        {
            try
            {
                _sOriginalItemNameBeforeRename = string.Empty;
                if (arg is string)
                {   // arg represents the destination name here
                    _sharedResource.RecordKeyOfListViewItemToActivate(arg as string);
                }

                List<ViewItemBase> selectedItems = GetListView().SelectedItems;
                if (!EnableRenameMenuItem(selectedItems, true))
                {   // There's an active rename operation going on
                    return;
                }

                IListViewItemRenameHandler handler = GetItemRenameHandler( GetListView(), selectedItems[0] );                
                handler.ActivateTextBox(ViewItemColumnKey.Name);
            }
            catch { }
        }
        #endregion Rename        

        #region Refresh
        /// <summary>
        /// The cache refresh for the current folder runs first, and only when a current directory
        /// is set. The base refresh sits outside the try, so it runs even if the cache refresh
        /// throws.
        /// </summary>
        override protected void HandleRefresh()
        {
            try
            {
                if (string.IsNullOrEmpty(_sCurrentDirectory) == false)
                {
                    _cacheManager.RefreshVideoFolder(_sCurrentDirectory);
                }
            }
            catch { }

            base.HandleRefresh();
        }
        #endregion Refresh
    }
}
