/*
 * Drives the MyFiles list view, which shows the contents of the directory picked in the tree view,
 * hides some files and handles import, new-folder and reload messages. Messages from the
 * intra-panel and app-level messengers arrive in OnMessageNotification. Before importing or
 * creating a folder, it kills the all-files search thread and stops its header animation. A
 * directory selection sets the header to the folder name and starts a bulk population through
 * MyFilesPopulationStrategy. While a search runs, a WinForms timer appends dots to the header text
 * saved in _sOriginalHeaderText. StopSearchInProgressIndicator disables the timer, writes that
 * saved text back and clears it, so restoring only has an effect after
 * ShowSearchInProgressIndicator has run.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

using urDrive.Business;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
    public class MyFilesListViewController : ListViewControllerBase
    {
        /// <summary>
        /// Created lazily by ShowSearchInProgressIndicator and reused after that; this class only
        /// enables and disables it.
        /// </summary>
        protected System.Windows.Forms.Timer _tmrSearchIndicator;
        /// <summary>
        /// Number of " ." pairs minus one for the next tick; it cycles through 0 to 4.
        /// </summary>
        protected int _nNumOfPeriodsForSearchIndicator;
        /// <summary>
        /// Header text captured when the search indicator starts; an empty value means there is
        /// nothing to restore.
        /// </summary>
        protected string _sOriginalHeaderText = string.Empty;

        public MyFilesListViewController(string sName, UListView listView, Messenger mediator)
            : base(sName, listView, mediator)
        {
        }


        /// <summary>
        /// Tells the base class which kind of controller this is.
        /// </summary>
        protected override ListViewControllerType GetControllerType()
        {
            return ListViewControllerType.MyFiles;
        }


        protected override void InitControl()
        {
            base.InitControl();

            // Either messenger can be null, so each registration is guarded.
            if (null != GetIntraPanelMessenger())
            {
                // This message name has no case in OnMessageNotification below, so it reaches
                // base.OnMessageNotification through the default branch.
                GetIntraPanelMessenger().Register(this,
                new[]
                {
                    "treeViewSelectionChanged",
                });
            }


            if (null != GetAppLevelMessenger())
            {
                // Each of these four names has its own case in OnMessageNotification.
                GetAppLevelMessenger().Register(this,
                new[]
                {
                    "CreateNewFolderInMyFile",

                    "MYFILESUPDATELISTVIEWRELOADINGDATA",
                    "ImportFilesToMyFiles",
                    "ImportFolderToMyFiles"
                });
            }
        }

        /// <summary>
        /// Columns are added in display order: an untitled 30-pixel image column first, then the
        /// five text columns. An exception partway through is swallowed, which can leave only some
        /// of the columns added.
        /// </summary>
        public override void CreateListViewColumns()
        {
            try
            {
                if (null != GetListView())
                {
                    string sTitle = string.Empty;
                    GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(sTitle, 30, (int)ViewItemColumnKey.Image, false, false));
                    GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(DataPoolsWrapper.UrDriveVariablesSelectorEnum.Name, 180, (int)ViewItemColumnKey.Name, (int)ViewItemColumnKey.Str_TempName));
                    GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(DataPoolsWrapper.UrDriveVariablesSelectorEnum.Size, 70, (int)ViewItemColumnKey.Size, -1));
                    GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(DataPoolsWrapper.UrDriveVariablesSelectorEnum.LastWriteTime, 105, (int)ViewItemColumnKey.Str_DateCreated, -1));
                    GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(DataPoolsWrapper.UrDriveVariablesSelectorEnum.LastAccessTime, 105, (int)ViewItemColumnKey.Str_DateModified, -1));
                    GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(DataPoolsWrapper.UrDriveVariablesSelectorEnum.CreationTime, 70, (int)ViewItemColumnKey.Kind, -1));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Deliberately empty: the list is filled when a directory is selected, not at start-up.
        /// </summary>
        protected override void InitData()
        {
            return;
        }

        /// <summary>
        /// A file is hidden when it has the Hidden attribute or matches a protected path. If
        /// reading the attributes or the path throws, the file is hidden as well.
        /// </summary>
        protected override bool ShowThisFile(FileInfo fi)
        {
            bool bRes = true;
            try
            {
                if (0 != (fi.Attributes & FileAttributes.Hidden) || !IsNotProtectedFile(fi.FullName))
                {
                    bRes = false;
                }
            }
            catch
            {
                bRes = false;
            }
            return bRes;
        }

        /// <summary>
        /// Compares the full path, lower-cased on both sides, with three path constants and with
        /// Application.StartupPath. It returns false on any match, so matching files are not
        /// listed.
        /// </summary>
        private bool IsNotProtectedFile(string strFileFullPath)
        {
            if (   (strFileFullPath.ToLower() == Constants.strunInstallurDrive.ToLower())
                || (strFileFullPath.ToLower() == Constants.strurDriveShortCut.ToLower())
                || (strFileFullPath.ToLower() == Constants.strurDriveAutoRun.ToLower())
                || (strFileFullPath.ToLower() == Application.StartupPath.ToLower()))
            {
                return false;
            }
            return true;
        }

        protected override bool GetPopulateListViewInBackgroundWorkerThread()
        {
            return base.GetPopulateListViewInBackgroundWorkerThread();
        }

        public override void OnMessageNotification(string message, object args)
        {
            switch (message)
            {
                // The three steps run in this order for each import case: kill the running search,
                // restore the header, then start the import.
                case "ImportFilesToMyFiles":
                    CacheMetaManager.killThread(CacheMetaManager.THREAD_SEARCH_ALL_FILES);
                    StopSearchInProgressIndicator();
                    ImportFilesToUSB();
                    break;
                case "ImportFolderToMyFiles":
                    CacheMetaManager.killThread(CacheMetaManager.THREAD_SEARCH_ALL_FILES);
                    StopSearchInProgressIndicator();
                    ImportFoldersToUSB();
                    break;

                case "CreateNewFolderInMyFile":
                    // The folder is only created when this controller is the active one; otherwise
                    // the message is ignored.
                    if (Active)
                    {
                        try
                        {
                            CacheMetaManager.killThread(CacheMetaManager.THREAD_SEARCH_ALL_FILES);
                            StopSearchInProgressIndicator();
                            ExecuteCreateNewFolder(args, true);
                        }
                        catch { }
                    }
                    break;
                case "MYFILESUPDATELISTVIEWRELOADINGDATA":
                    // A reload request is handled like a rename, so the list is rebuilt with the
                    // renamed flag set.
                    OnTreeViewSelectionRenamed(args);
                    break;

                default:
                    base.OnMessageNotification(message, args);
                    break;

            }
        }

        /// <summary>
        /// Unlike OnTreeViewSelectionChanged, this does not stop a running search or the header
        /// animation first.
        /// </summary>
        public override void OnTreeViewSelectionRenamed(object args)
        {
            HandleTreeViewSelectionChangedOrRenamed(args, true);
        }
        public override void OnTreeViewSelectionChanged(object args)
        {
            try
            {
                // Any running all-files search is killed before the new directory is loaded.
                CacheMetaManager.killThread(CacheMetaManager.THREAD_SEARCH_ALL_FILES);
                StopSearchInProgressIndicator(false); //no need to recover text, since it will be in "HandleTreeViewSelectionChanged".
                HandleTreeViewSelectionChangedOrRenamed(args, false);
            }
            catch
            {

            }
        }
        protected override void HandleTreeViewSelectionChangedOrRenamed(object args, bool bDirectoryRenamed)
        {
            try
            {
                // Arguments that are not a DirectoryInfo are ignored, and the list stays as it
                // was.
                if (args is DirectoryInfo)
                {
                    DirectoryInfo di = args as DirectoryInfo;
                    GetListView().HeaderText = di.Name;
                    // The header is set before population starts, so the header text a later
                    // search saves is this folder name.
                    StartBulkInitListView(new StartBulkInitListViewParam(di.FullName, true, bDirectoryRenamed));
                }
            }
            catch
            {

            }
        }

        protected override bool UseCacheMetaManagerToAcquireData(object startingPoint)
        {
            // Always false, so this view never gets its data from the cache manager.
            return false;
        }
        protected override bool MustShowFolder()
        {
            return true;
        }

        protected override void CreateListViewPopulationStrategy()
        {
            try
            {
                // Created only once; later calls keep the existing strategy.
                if (null == _listViewPopulationStrategy)
                {
                    _listViewPopulationStrategy = new MyFilesPopulationStrategy();
                }
            }
            catch
            {
            }
        }

        protected override void CustomizeListView()
        {
            try
            {
                // Thumbnails in this view are requested at 48 by 48 pixels.
                GetListView().PreferredThumbnailsViewImageWidth = 48;
                GetListView().PreferredThumbnailsViewImageHeight = 48;

            }
            catch
            {
            }
        }


        protected override bool ShowImportFilesContextMenuItem()
        {
            // Turns on the import entries in this view's context menu.
            return true;
        }

        protected override string GetImportFilesAndFolderMenuItemLabel()
        {
            return LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_FILES_AND_FOLDERS_TO_USB");
        }
        protected override string GetImportFilesMenuItemLabel()
        {
            // The ellipsis is added after the localized text, so translations do not need to
            // include it.
            return LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_FILES") + "...";
        }
        protected override string GetImportFoldersMenuItemLabel()
        {
            return LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_FOLDERS") + "...";
        }

        protected override void OnMenuItemOpen_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the first selected item is forwarded. If it is not a ListViewViewItem, the
                // notification is sent with null.
                List<ViewItemBase> selectedItems = GetListView().SelectedItems;
                if (selectedItems.Count > 0)
                {
                    ListViewViewItem viewitem = selectedItems[0] as ListViewViewItem;
                    GetIntraPanelMessenger().NotifyColleagues("ListViewItemContextMenuOpened", viewitem);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Stops music playback before a selection containing the current song is deleted. When it
        /// is playing, the next song in the active playlist is found before the player stops, so
        /// playback can move on after the delete. When paused, the player is stopped and no next
        /// song is chosen. Fast-forward or reverse is left alone. PlaySong is called with whatever
        /// was found, possibly null.
        /// </summary>
        protected override void DeleteSelectedItems(List<ViewItemBase> selectedItems)
        {
            try
            {
                MusicPlaybackRequiredInput playListLoadingRequiredInput = null;

                if (MusicPlaybackManager.GetInstance().IsCurrentSongInSelection(selectedItems, true))
                {
                    switch (Mp3PlayerInfo.GetInstance().CurrentStatus)
                    {
                        case Mp3PlayBtnStatus.FastForwardReverse:
                            //do nothing.
                            break;
                        case Mp3PlayBtnStatus.Play:
                            {
                                // This must run before StopMp3Player closes the playlist and
                                // before the file is deleted, while the current song path is still
                                // valid.
                                playListLoadingRequiredInput = MusicPlaybackManager.GetNextSongInActivePlaylist(Mp3PlayerInfo.GetInstance().CurrentSongFullPath, true);
                                MusicPlaybackManager.StopMp3Player();//close the playlist and music player.
                            }
                            break;
                        case Mp3PlayBtnStatus.Pause:
                            {
                                MusicPlaybackManager.StopMp3Player();//close the playlist and music player.

                                break;
                            }
                        default:
                            break;

                    }

                }
                base.DeleteSelectedItems(selectedItems);

                MusicPlaybackManager.PlaySong(playListLoadingRequiredInput);
            }
            catch { }
        }
        /// <summary>
        /// Subscribes to search notifications only after the base class has set up the watcher and
        /// the search sender.
        /// </summary>
        protected override void InitFileSystemWatcher()
        {
            try
            {
                base.InitFileSystemWatcher();
                if (null != _searchFileSender)
                {
                    _searchFileSender.PropertyChanged += new PropertyChangedEventHandler(OnSearchFileSender_PropertyChanged);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Closes any open rename box first, then queues search notifications in the same buffer
        /// used for file system changes. Other event argument types are ignored.
        /// </summary>
        protected virtual void OnSearchFileSender_PropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            try
            {
                DeactivateRenameTextBox();
                if (args is SearchNotifyEventArgs)
                {
                    GetFileSystemChangeBuffers().BufferEvent(new SearchSystemNotifyEvent((SearchNotifyEventArgs)args));
                }
            }
            catch
            {
            }
        }
        protected override void ShowSearchInProgressIndicator()
        {
            try
            {
                // Stopping first restores the clean header. Without it, a header that already has
                // dots would be saved as the original.
                StopSearchInProgressIndicator();
                if (null == _tmrSearchIndicator)
                {
                    _tmrSearchIndicator = new Timer();
                    _tmrSearchIndicator.Enabled = false;
                    _tmrSearchIndicator.Interval = 800;//0.8s.
                    _tmrSearchIndicator.Tick += new EventHandler(_tmrSearchInProgressIndicator_Tick);
                }

                if (null != _fileSystemWatcher)
                {
                    // File system watcher events are switched off while the search runs.
                    _fileSystemWatcher.EnableRaisingEvents = false;
                }

                // The count is reset so every search starts with a single " ." pair.
                _nNumOfPeriodsForSearchIndicator = 0;
                _sOriginalHeaderText = GetListView().HeaderText;
                _tmrSearchIndicator.Enabled = true;

            }
            catch
            {
            }
        }


        /// <summary>
        /// Runs on each 800 ms tick while the search thread exists. The suffix has one more " ."
        /// pair than the counter: counter 0 gives " .", counter 4 gives " . . . . .", and then the
        /// counter wraps to 0, so the header cycles through 1 to 5 pairs. Once the thread is gone,
        /// the indicator stops and the header is restored.
        /// </summary>
        private void _tmrSearchInProgressIndicator_Tick(object sender, EventArgs e)
        {
            try
            {
                if (CacheMetaManager.isThreadFound(CacheMetaManager.THREAD_SEARCH_ALL_FILES))
                {
                    string sBusySuffix = string.Empty;
                    for (int i = 0; i <= _nNumOfPeriodsForSearchIndicator; i++)
                    {
                        sBusySuffix += " .";
                    }
                    _nNumOfPeriodsForSearchIndicator++;
                    _nNumOfPeriodsForSearchIndicator %= 5;

                    // The header is changed on the list view's UI thread, using Invoke when the
                    // tick arrives on another thread.
                    if (GetListView().InvokeRequired)
                    {
                        GetListView().Invoke(new MethodInvoker(() =>
                        {
                            GetListView().HeaderText = _sOriginalHeaderText + sBusySuffix;
                        }));
                    }
                    else
                    {

                        GetListView().HeaderText = _sOriginalHeaderText + sBusySuffix;

                        Win32API.ShowCursor(true);
                    }
                }
                else
                {
                    StopSearchInProgressIndicator();
                }
            }
            catch
            {

            }
        }


        /// <summary>
        /// Turns off the timer and, by default, writes back the saved header. Skipping the restore
        /// lets a caller that is about to set a new header avoid a flicker.
        /// </summary>
        public void StopSearchInProgressIndicator(bool bRestoreHeaderText=true)
        {
            try
            {
                if (null != _tmrSearchIndicator)
                {
                    _tmrSearchIndicator.Enabled = false;
                }

                // The empty check stops a header from being blanked when the indicator never
                // started.
                if (bRestoreHeaderText && !string.IsNullOrEmpty(_sOriginalHeaderText) && null != GetListView())
                {
                    if (GetListView().InvokeRequired)
                    {
                        GetListView().Invoke(new MethodInvoker(() =>
                        {
                            GetListView().HeaderText = _sOriginalHeaderText;
                        }));

                    }
                    else
                    {
                        GetListView().HeaderText = _sOriginalHeaderText;
                    }
                }

                // Clearing the saved text makes a second call a no-op for the header.
                _sOriginalHeaderText = string.Empty;
            }
            catch
            {
            }
        }



    }
}
