/*
 * Fills a popup list view with a capped preview of one folder, either by reading the file system
 * directly or, depending on the appPanel field, from the cache manager's photo, music or video
 * metadata. Each loader walks its entries in order, filters them through ShowThisFile, and stops
 * on cancellation or when the population permission key no longer matches. When there are more
 * than sixteen entries, the sixteenth shown one is replaced by a single "more" item and loading
 * stops. The number of items added ends up in FileCount, and the column layout, sort keys and
 * rename behaviour are fixed for this popup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using urDrive.WindowsFormsControlLibrary;
using urDrive.Utility;
using urDrive.Business;
namespace urDrive.Components {
    public class PopupListViewController : ListViewControllerBase {
        /// <summary>
        /// Copied from the running item counter at the end of each load, so it includes the "more"
        /// item and any subfolders. It keeps its previous value when a load returns early or throws
        /// before that point.
        /// </summary>
        public int FileCount = 0;
        /// <summary>
        /// Selects which cache loader RecursiveBulkInitListViewFromCacheMetaManager runs; a value
        /// other than Photos, Music or Video loads nothing. The file-system loader ignores it and
        /// tags its "more" item with AppPanel.Files.
        /// </summary>
        public AppPanel appPanel;
        public PopupListViewController(string sName, UListView listView, Messenger mediator) : base(sName, listView, mediator) {
        }

        protected override void CreateItemComparer() {
            try {
                // Only these four column keys are handed to the comparer, and Name is passed again
                // as its separate key argument.
                List<int> columnKeys = new List<int> { (int)ViewItemColumnKey.Name, (int)ViewItemColumnKey.Str_DateModified, (int)ViewItemColumnKey.Size, (int)ViewItemColumnKey.Kind };

                this._viewItemComparer = new PopupListViewItemComparer(columnKeys, (int)ViewItemColumnKey.Name);
            }
            catch { }
        }

        protected override bool ShowThisFile(FileInfo fi) {
            if ((fi.Attributes & FileAttributes.Hidden) != 0) {
                return false;
            }
            // Both sides are lowercased, so the match ignores case, and it compares whole full
            // paths, so a file with the same name in another folder is still shown.
            if (fi.FullName.ToLower().Equals(Constants.strunInstallurDrive.ToLower()) || fi.FullName.ToLower().Equals(Constants.strurDriveShortCut.ToLower()) || fi.FullName.ToLower().Equals(Constants.strurDriveAutoRun.ToLower())) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only a string starting point is accepted; anything else returns without touching the
        /// list. Files are added first, then, when bRecurse is set, the immediate subdirectories of
        /// strFolder, which are added as items but not descended into.
        /// </summary>
        protected override void RecursiveBulkInitListViewFromFileSystem(object startingPoint, int nUIUpdateFrequency, bool bRecurse, BackgroundWorkerParam backgroundWorkerParam) {
            try{
            string strFolder;

            if (startingPoint is String) {
                strFolder = (String)startingPoint;
            }
            else
                return;

            string[] files = FileSystemDataService.GetChildFiles(strFolder);
            // The default string comparer sets the order, and so decides which files make the
            // first fifteen.
            Array.Sort(files);
            _nListViewItemCounter = 0;
            // The limit is judged on every child file, hidden or not, while the counter below
            // counts only shown files. Example: with 20 visible files, files 1 to 15 are added,
            // the sixteenth triggers the "more" item and the loop ends, giving 16 items; with
            // exactly 16 files all 16 are added.
            bool bAtMostSixteen = files.Length <= 16;
            // Process the list of files found in the directory.
            foreach (string fileName in files) {
                if (backgroundWorkerParam != null && backgroundWorkerParam.BackgroundWorker.CancellationPending) {
                    backgroundWorkerParam.CancellationOccurred = true;
                    break;
                }

                FileInfo fi = new FileInfo(fileName);
                if (ShowThisFile(fi)) {
                    _nListViewItemCounter++;
                    // The counter is already incremented, so this fires on the sixteenth shown
                    // file. The break ends only the file loop, so subfolders are still added when
                    // bRecurse is set.
                    if (_nListViewItemCounter == 16 && !bAtMostSixteen) {
                        if (!DoListViewPopulationPermissionKeysMatch(backgroundWorkerParam.ListViewPopulationPermissionKey)) {
                            break;
                        }
                        DataItemBase data = new PopupListViewDataItem(new FileInfo(Constants.strMoreImagePath), true, true, AppPanel.Files);
                        GetDataSource().Add(data);
                        BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                        break;
                    }
                    try {
                        // The key is rechecked before every add; once it no longer matches this
                        // worker's key, the loop stops, keeping the items added so far.
                        if (!DoListViewPopulationPermissionKeysMatch(backgroundWorkerParam.ListViewPopulationPermissionKey)) {
                            break;
                        }
                        DataItemBase data = new PopupListViewDataItem(fi);
                        GetDataSource().Add(data);
                        BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                    }
                    catch (PathTooLongException ptle) {
                        System.Console.WriteLine("Exception: " + ptle.Message);
                    }
                    catch {
                    }
                }
            }
            {
                {
                    // Now find all the subdirectories under this directory.
                    if (bRecurse) {
                        // Subfolders are added as plain ListViewDataItem entries, with no cap of
                        // sixteen and no cancellation or permission check.
                        string[] subDirectoryEntries = Directory.GetDirectories(strFolder);
                        FileInfo fiSubDirectory;
                        foreach (string subDirectory in subDirectoryEntries) {
                            fiSubDirectory = new FileInfo(subDirectory);
                            if (ShowThisFile(fiSubDirectory)) {
                                DataItemBase data = new ListViewDataItem(fiSubDirectory);
                                GetDataSource().Add(data);
                                _nListViewItemCounter++;
                                BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                            }
                        }
                    }
                    // Also reached after a cancellation break, so FileCount reflects whatever was
                    // added before stopping.
                    FileCount = _nListViewItemCounter;
                }
            }
            }
            catch { }
        }

        /// <summary>
        /// bRecurse is passed on, but none of the cache loaders reads it.
        /// </summary>
        protected override void RecursiveBulkInitListViewFromCacheMetaManager(object startingPoint, int nUIUpdateFrequency, bool bRecurse, BackgroundWorkerParam backgroundWorkerParam) {
            switch (appPanel) {
                case AppPanel.Photos:
                    LoadPhotos(startingPoint, nUIUpdateFrequency, bRecurse, backgroundWorkerParam);
                    break;
                case AppPanel.Music:
                    LoadMusic(startingPoint, nUIUpdateFrequency, bRecurse, backgroundWorkerParam);
                    break;
                case AppPanel.Video:
                    LoadVideo(startingPoint, nUIUpdateFrequency, bRecurse, backgroundWorkerParam);
                    break;
                default:
                    return;
            }
        }

        //CacheManager
        private void LoadPhotos(object startingPoint, int nUIUpdateFrequency, bool bRecurse, BackgroundWorkerParam backgroundWorkerParam) {
            try{
            string strFolder;

            if (startingPoint is String) {
                strFolder = (String)startingPoint;
            }
            else
                return;

            _nListViewItemCounter = 0;

            // When ShowFolderOnly is true, no items are loaded and FileCount ends at 0.
            if (!ShowFolderOnly()) {
                // Entries come from the cache for this folder in the dictionary's value order, and
                // each one's path is read from its "fullpath" property. The limit of sixteen
                // counts every cached entry, shown or not.
                SerializableDictionary<string, imageMetaData> dicdata = _cacheManager.getImagesinFolder(strFolder);
                bool bAtMostSixteen = dicdata.Values.Count <= 16;
                foreach (imageMetaData imetadata in dicdata.Values) {
                    string fullpath = imetadata.getPropertyString("fullpath");
                    if (backgroundWorkerParam != null && backgroundWorkerParam.BackgroundWorker.CancellationPending) {
                        backgroundWorkerParam.CancellationOccurred = true;
                        break;
                    }

                    FileInfo fi = new FileInfo(fullpath);
                    if (ShowThisFile(fi)) {
                        _nListViewItemCounter++;
                        if (_nListViewItemCounter == 16 && !bAtMostSixteen) {
                            if (!DoListViewPopulationPermissionKeysMatch(backgroundWorkerParam.ListViewPopulationPermissionKey)) {
                                break;
                            }
                            DataItemBase data = new PopupListViewDataItem(new FileInfo(Constants.strMoreImagePath), true, true, AppPanel.Photos);
                            GetDataSource().Add(data);
                            BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                            break;
                        }
                        try {
                            if (!DoListViewPopulationPermissionKeysMatch(backgroundWorkerParam.ListViewPopulationPermissionKey)) {
                                break;
                            }
                            // Photo and video items get ViewItemColumnKey.Unknown along with their
                            // metadata; music items get Str_Title instead.
                            DataItemBase data = new PopupListViewDataItem(fi, (mediaMetaData)imetadata, ViewItemColumnKey.Unknown);
                            GetDataSource().Add(data);
                            BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                        }
                        catch (PathTooLongException ptle) {
                            System.Console.WriteLine("Exception: " + ptle.Message);
                        }
                        catch {
                        }
                    }
                }
            }
            FileCount = _nListViewItemCounter;
            }
            catch { }
        }

        //CacheManager
        private void LoadMusic(object startingPoint, int nUIUpdateFrequency, bool bRecurse, BackgroundWorkerParam backgroundWorkerParam) {
            try{
            string strFolder;

            if (startingPoint is String) {
                strFolder = (String)startingPoint;
            }
            else
                return;

            _nListViewItemCounter = 0;

            if (!ShowFolderOnly()) {
                // Same flow as LoadPhotos, using the cache's music entries for the folder and
                // tagging the "more" item AppPanel.Music.
                SerializableDictionary<string, musicMetaData> dicdata = _cacheManager.getMusicinFolders(strFolder);
                bool bAtMostSixteen = dicdata.Values.Count <= 16;
                foreach (musicMetaData imetadata in dicdata.Values) {
                    string fullpath = imetadata.getPropertyString("fullpath");
                    if (backgroundWorkerParam != null && backgroundWorkerParam.BackgroundWorker.CancellationPending) {
                        backgroundWorkerParam.CancellationOccurred = true;
                        break;
                    }

                    FileInfo fi = new FileInfo(fullpath);
                    if (ShowThisFile(fi)) {
                        _nListViewItemCounter++;
                        if (_nListViewItemCounter == 16 && !bAtMostSixteen) {
                            if (!DoListViewPopulationPermissionKeysMatch(backgroundWorkerParam.ListViewPopulationPermissionKey)) {
                                break;
                            }
                            DataItemBase data = new PopupListViewDataItem(new FileInfo(Constants.strMoreImagePath), true, true, AppPanel.Music);
                            GetDataSource().Add(data);
                            BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                            break;
                        }

                        try {
                            if (!DoListViewPopulationPermissionKeysMatch(backgroundWorkerParam.ListViewPopulationPermissionKey)) {
                                break;
                            }
                            // The metadata is cast to mediaMetaData, and Str_Title is passed where
                            // photos and videos pass Unknown.
                            DataItemBase data = new PopupListViewDataItem(fi, (mediaMetaData)imetadata, ViewItemColumnKey.Str_Title);
                            GetDataSource().Add(data);
                            BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                        }
                        catch (PathTooLongException ptle) {
                            System.Console.WriteLine("Exception: " + ptle.Message);
                        }
                        catch {
                        }
                    }
                }
            }
            FileCount = _nListViewItemCounter;
            }
            catch { }
        }

        //CacheManager
        private void LoadVideo(object startingPoint, int nUIUpdateFrequency, bool bRecurse, BackgroundWorkerParam backgroundWorkerParam) {
            try{
            string strFolder = string.Empty;
            if (startingPoint is String) {
                strFolder = (String)startingPoint;
            }
            else
                return;

            _nListViewItemCounter = 0;

            if (!ShowFolderOnly()) {
                // Same flow as LoadPhotos, using the cache's video entries and tagging the "more"
                // item AppPanel.Video.
                SerializableDictionary<string, videoMetaData> dicdata = _cacheManager.getVideoinFolder(strFolder);
                bool bAtMostSixteen = dicdata.Values.Count <= 16;
                foreach (videoMetaData imetadata in dicdata.Values) {
                    string fullpath = imetadata.getPropertyString("fullpath");
                    if (backgroundWorkerParam != null && backgroundWorkerParam.BackgroundWorker.CancellationPending) {
                        backgroundWorkerParam.CancellationOccurred = true;
                        break;
                    }

                    FileInfo fi = new FileInfo(fullpath);
                    if (ShowThisFile(fi)) {
                        _nListViewItemCounter++;
                        if (_nListViewItemCounter == 16 && !bAtMostSixteen) {
                            if (!DoListViewPopulationPermissionKeysMatch(backgroundWorkerParam.ListViewPopulationPermissionKey)) {
                                break;
                            }
                            DataItemBase data = new PopupListViewDataItem(new FileInfo(Constants.strMoreImagePath), true, true, AppPanel.Video);
                            GetDataSource().Add(data);
                            BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                            break;
                        }

                        try {
                            if (!DoListViewPopulationPermissionKeysMatch(backgroundWorkerParam.ListViewPopulationPermissionKey)) {
                                break;
                            }
                            DataItemBase data = new PopupListViewDataItem(fi, (mediaMetaData)imetadata, ViewItemColumnKey.Unknown);
                            GetDataSource().Add(data);
                            BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                        }
                        catch (PathTooLongException ptle) {
                            System.Console.WriteLine("Exception: " + ptle.Message);
                        }
                        catch {
                        }
                    }
                }
            }
            FileCount = _nListViewItemCounter;
            }
            catch { }
        }

        public override void CreateListViewColumns() {
            try{
            // Nothing is added when GetListView() returns null.
            if (GetListView() != null) {
                //add new column for ckecklist
                string str = string.Empty;
                // The first column has an empty header and a width of 30 and is bound to the Image
                // key.
                this.GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(str, 30,(int)ViewItemColumnKey.Image, false, false));

                this.GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(DataPoolsWrapper.UrDriveVariablesSelectorEnum.Name, 180, (int)ViewItemColumnKey.Name, -1));
                this.GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(DataPoolsWrapper.UrDriveVariablesSelectorEnum.Size, 70, (int)ViewItemColumnKey.Size, -1));
                // Headers and data keys are paired as written: the DateModified header shows
                // Str_DateCreated, DateAccessed shows Str_DateModified, and Location shows Kind.
                this.GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(DataPoolsWrapper.UrDriveVariablesSelectorEnum.DateModified, 105, (int)ViewItemColumnKey.Str_DateCreated, -1));
                this.GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(DataPoolsWrapper.UrDriveVariablesSelectorEnum.DateAccessed, 105, (int)ViewItemColumnKey.Str_DateModified, -1));
                this.GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(DataPoolsWrapper.UrDriveVariablesSelectorEnum.Location, 70, (int)ViewItemColumnKey.Kind, -1));
            }
            }
            catch { }
        }

        /// <summary>
        /// The bRecurse argument is not used here; StartBulkInitListViewParam is always built from
        /// sDirectory and false.
        /// </summary>
        public void StartInitListView(string sDirectory, bool bRecurse) {
            StartBulkInitListView(new StartBulkInitListViewParam(sDirectory, false));
        }
        /// <summary>
        /// Returns false for any selection and any value of the prompt flag.
        /// </summary>
        protected override bool EnableRenameMenuItem(List<ViewItemBase> selectedItems, bool bPromptToRemoveInvalidFile) {
            //here we disable renaming of ckecked listview items
            return false;       
        }
    }
}
