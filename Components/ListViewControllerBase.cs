/*
 * Drives the file list of one panel. It fills a DataSourceBase either from disk or from the media
 * cache, mirrors it into a ViewSourceBase that the UListView draws, and keeps both current: a
 * FileSystemWatcher and the cache providers feed their changes into FileSystemChangeBuffers. Init
 * must run first. It stores the app messenger, builds the data source, strategy, controller, view
 * source and comparer in that order, creates the menu items and the watcher, then subscribes to
 * the shared static providers. Each population run records an id from the shared resource, and a
 * worker whose id is no longer current stops adding items. Keyboard, menu and drag-and-drop input
 * end in clipboard, shell, rename and delete operations on the current directory, and the virtual
 * hooks decide what a subclass shows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using ShellLib;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Drawing;
using urDrive.WindowsFormsControlLibrary;
using System.Reflection;
using urDrive.Utility;
using urDrive.Business;
using System.Collections;
using System.ComponentModel;
using Timers = System.Timers;
using System.Threading;


namespace urDrive.Components
{
	/// <summary>
	/// Base controller between a UListView and its data. The constructor only hooks list view
	/// events; the sources, menu and watcher are built later by Init.
	/// </summary>
	public class ListViewControllerBase : IColleague, IUsageTracking, ICrossModuleMessageSender
	{

        protected static MusicPlaybackManager MusicPlaybackManager = MusicPlaybackManager.GetInstance();
        /// <summary>
        /// Workers of population runs still in flight, and also the lock object for that list. A
        /// new run cancels every listed worker before adding its own, and each worker removes
        /// itself when its DoWork ends.
        /// </summary>
        protected List<BackgroundWorker> _listBackgroundWorker = new List<BackgroundWorker>();
        /// <summary>
        /// Shared by all instances. CreateDataSource sizes the data source at 1.25 times this
        /// value, which is 8751 after the int cast truncates 8751.25.
        /// </summary>
        protected static int _nDefaultListViewCapacity = 7001;
        /// <summary>
        /// Number of items between UI refreshes in a normal bulk population. BulkInitListViewHelper
        /// also compares the final count with it to choose between Reset and Refresh.
        /// </summary>
        protected int _nDefaultUIUpdateFrequency = 1024;
        /// <summary>
        /// Shorter refresh interval, used while AppCommon reports a file copy in progress, so that
        /// copied items show up sooner.
        /// </summary>
        protected int _nQuickUIUpdateFrequency = 32;
        /// <summary>
        /// Holds the current population id that workers compare against. It also holds the hint
        /// naming an item whose rename box opens once population ends.
        /// </summary>
        protected ListViewSharedResource _sharedResource = new ListViewSharedResource();

        #region Data

        protected Messenger _crossModuleMessenger;
        protected Messenger _intraPanelMessenger;
        /// <summary>
        /// Created disabled by InitFileSystemWatcher. SetUpSystemListeners later points it at the
        /// current directory and turns it on.
        /// </summary>
        protected FileSystemWatcher _fileSystemWatcher;
        /// <summary>
        /// Directory being shown. StartBulkInitListView sets it, and imports, pastes, new folders
        /// and refresh all target it.
        /// </summary>
        protected string _sCurrentDirectory = string.Empty;
        /// <summary>
        /// Count of items added in the current run. The bulk loops increment it, and
        /// BulkInitListViewHelper zeroes it before and after each run.
        /// </summary>
        protected int _nListViewItemCounter = 0;
        public int FileCount;
        #endregion

        #region Internal State
        protected UListView _listView;
        protected DataSourceBase _dataSource;
        protected ListViewPopulationStrategyBase _listViewPopulationStrategy;
        protected BufferedEventProcessorBase _bufferedEventProcessor;
        protected IListViewItemRenameHandler _itemRenameHandler;
        protected DataSourceControllerBase _dataSourceController;
        protected ViewSourceBase _viewSource;
        protected ViewItemBaseComparer _viewItemComparer;
        protected FileSystemChangeBuffers _fileSystemChangeBuffers;
        protected static CacheMetaManager _cacheManager = CacheMetaManager.CreateInstance();

        /// <summary>
        /// Gates the search and view-mode messages in OnMessageNotification; an inactive controller
        /// ignores them.
        /// </summary>
        public bool Active = false;


        #endregion

        #region Event Provider
        /// <summary>
        /// These providers are static, so every controller shares the same instances. Each Init
        /// call adds its own handlers to them.
        /// </summary>
        protected static System.ComponentModel.INotifyPropertyChanged _screenImageMetaProvider = ScreenImageMetaProvider<string, imageMetaData>.CreateInstance();
        protected static System.ComponentModel.INotifyPropertyChanged _screenImageThumbProvider = ScreenImageThumbProvider<string, Image>.CreateInstance();

        protected static System.ComponentModel.INotifyPropertyChanged _screenMusicMetaProvider = ScreenMusicMetaProvider<string, musicMetaData>.CreateInstance();
        protected static System.ComponentModel.INotifyPropertyChanged _screenMusicThumbProvider = ScreenMusicThumbProvider<string, Image>.CreateInstance();

        protected static System.ComponentModel.INotifyPropertyChanged _screenVideoMetaProvider = ScreenVideoMetaProvider<string, videoMetaData>.CreateInstance();
        protected static System.ComponentModel.INotifyPropertyChanged _screenVideoThumbProvider = ScreenVideoThumbProvider<string, Image>.CreateInstance();

        protected static System.ComponentModel.INotifyPropertyChanged _imageSystemWatcher = ImageWarehouseListenedEventSender.CreateInstance();
        protected static System.ComponentModel.INotifyPropertyChanged _musicSystemWatcher = MusicWarehouseListenedEventSender.CreateInstance();
        protected static System.ComponentModel.INotifyPropertyChanged _videoSystemWatcher = VideoWarehouseListenedEventSender.CreateInstance();

        protected static System.ComponentModel.INotifyPropertyChanged _albumSystemWatcher = ScreenMusicAlbumUpdater<string, musicMetaData>.CreateInstance();
        protected static System.ComponentModel.INotifyPropertyChanged _artistSystemWatcher = ScreenMusicArtistUpdater<string, musicMetaData>.CreateInstance();
        protected static System.ComponentModel.INotifyPropertyChanged _genreSystemWatcher = ScreenMusicGenreUpdater<string, musicMetaData>.CreateInstance();

        protected static System.ComponentModel.INotifyPropertyChanged _playlistMediaMetaDataSender = MusicPlaylistSender.CreateInstance();
        protected static System.ComponentModel.INotifyPropertyChanged _searchFileSender = SearchFileSender.CreateInstance();

        protected static System.ComponentModel.INotifyPropertyChanged _myFilesThumbnailProvider = ScreenMediaThumb4MyFileProvider<string, ImageWrapper4MyFile>.CreateInstance();

        #endregion
        
        #region Constructor / Destructor

        /// <summary>
        /// Stores the name, list view and panel messenger; the name is later passed to the data
        /// source controller. When listView is null, the event hookups are skipped.
        /// </summary>
        public ListViewControllerBase(string sName, UListView listView, Messenger mediator)
        {
            mSName = sName;

            _listView = listView;
            _intraPanelMessenger = mediator;

            if (_listView != null)
            {
                // Routes mouse wheel, context menu, preview key, key down and panel drop events
                // into the virtual methods below, so a subclass changes behaviour by overriding
                // those methods.
                _listView.MouseWheelScrolled += new MouseWheelEventHandler(OnListView_MouseWheelScrolled);
                _listView.RetrieveContextMenu += new RetrieveContextMenuEventHandler(OnListView_RetrieveContextMenu);
                _listView.PreviewKeyDown += new PreviewKeyDownEventHandler(OnListView_PreviewKeyDown);
                _listView.KeyDown +=new KeyEventHandler(_listView_KeyDown);
                _listView.PanelDragDrop += new DragEventHandler(_listView_PanelDragDrop);
            }
        }

        #endregion

        #region Events handling

        #region OnListView Events
        protected virtual void _listView_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Closes any open rename box before the view scrolls away from it, then gives focus back
        /// to the list panel. Errors are swallowed.
        /// </summary>
        protected virtual void OnListView_MouseWheelScrolled(object sender, EventArgs e)
        {
            try
            {
                DeactivateRenameTextBox();
                _listView.FocusToListViewPanel();
            }
            catch
            {
            }
        }


        /// <summary>
        /// Builds a new ContextMenu on every request but reuses the MenuItem objects made by
        /// InitContextMenu, so InitContextMenu must have run first. LocalizeText refreshes their
        /// text each time. The enabled flags are recomputed from the current selection: Open needs
        /// exactly one item, Select All and Refresh are always available.
        /// </summary>
        protected virtual void OnListView_RetrieveContextMenu(object sender, RetrieveContextMenuEventArgs e)
        {
            try
            {
                ContextMenu contextMenu = new ContextMenu();

                LocalizeText();

                List<ViewItemBase> selectedItems = _listView.SelectedItems;

                // The import submenu appears only when the subclass opts in. Its two children are
                // attached here, each time the menu is built.
                if (this.ShowImportFilesContextMenuItem()) 
                {
                    contextMenu.MenuItems.Add(_mnuItemImportFilesAndFoldersToUsb);
                    _mnuItemImportFilesAndFoldersToUsb.MenuItems.Add(_mnuItemImportFiles);
                    _mnuItemImportFilesAndFoldersToUsb.MenuItems.Add(_mnuItemImportFolders);
                    contextMenu.MenuItems.Add("-");
                }

                contextMenu.MenuItems.Add(_mnuItemOpen);

                _mnuItemOpen.Enabled = (selectedItems.Count == 1); // we are not supporting mult-file open yet (for example: take Windows XP Explorer as reference)


                contextMenu.MenuItems.Add("-");

                contextMenu.MenuItems.Add(_mnuItemCut);
                // Cut and Copy need a non-empty selection even when their hooks allow them. Paste
                // depends only on what the clipboard holds.
                _mnuItemCut.Enabled = EnableCutMenuItem() && selectedItems.Count > 0;

                contextMenu.MenuItems.Add(_mnuItemCopy);
                _mnuItemCopy.Enabled = EnableCopyMenuItem() && selectedItems.Count > 0;

                contextMenu.MenuItems.Add(_mnuItemPaste);
                _mnuItemPaste.Enabled = EnablePasteMenuItem();

                contextMenu.MenuItems.Add("-");

                contextMenu.MenuItems.Add(_mnuItemDelete);
                // Delete and Rename defer to the Enable checks. Rename is asked without the
                // missing-file prompt, so just opening the menu never removes an item.
                _mnuItemDelete.Enabled = EnableDeleteMenuItem(selectedItems);

                contextMenu.MenuItems.Add(_mnuItemRename);
                _mnuItemRename.Enabled = EnableRenameMenuItem(selectedItems, false);

                contextMenu.MenuItems.Add("-");

                contextMenu.MenuItems.Add(_mnuItemSelectAll);
                _mnuItemSelectAll.Enabled = true;

                contextMenu.MenuItems.Add(_mnuItemDeselectAll);
                // Deselect All needs at least one selected item.
                _mnuItemDeselectAll.Enabled = !(selectedItems.Count == 0);

                contextMenu.MenuItems.Add("-");

                contextMenu.MenuItems.Add(_mnuItemRefresh);

                // The menu goes back through the event args. If anything above throws, no menu is
                // set.
                e.ContextMenu = contextMenu;
            }
            catch
            {
            }
        }


        /// <summary>
        /// Maps keys to actions. Letter shortcuts act only when Ctrl is held, read from
        /// Control.ModifierKeys at the moment of the event. Keys that are not listed, and those in
        /// the last group, do nothing here.
        /// </summary>
        protected virtual void OnListView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                // KeyValue holds the Keys code.
                int nKeyValue = e.KeyValue;
                switch (nKeyValue)
                {
                    // Delete
                    case (int)Keys.Delete:
                        {
                            DeleteSelectedItems();
                            break;
                        }
                    // Home
                    case (int)Keys.Home:
                        {
                            GetListView().SelectFirstItem();
                            break;
                        }

                    // End
                    case (int)Keys.End:
                        {
                            GetListView().SelectLastItem();
                            break;
                        }

                    //     arrows   - we need to handle these to circumvent the inavailablility of item-level selection-change events in our implementation
                    // Left arrow
                    case (int)Keys.Left:
                        {
                            GetListView().SelectItemToTheLeft();
                            break;
                        }

                    // Right arrow
                    case (int)Keys.Right:
                        {
                            GetListView().SelectItemToTheRight();
                            break;
                        }

                    // Up arrow
                    case (int)Keys.Up:
                        {
                            GetListView().SelectItemAbove();
                            break;
                        }

                    // Down arrow
                    case (int)Keys.Down:
                        {
                            GetListView().SelectItemBelow();
                            break;
                        }

                    // Page Up
                    case (int)Keys.PageUp:
                        {
                            GetListView().PageUp();
                            break;
                        }

                    // Page Down
                    case (int)Keys.PageDown:
                        {
                            GetListView().PageDown();
                            break;
                        }

                    // F2 (In Place Edit TextBox)
                    case (int)Keys.F2:
                        {
                            // F2 goes through ActivateRenameTextBox, which re-checks that exactly
                            // one renamable item is selected and prompts if its file is gone.
                            ActivateRenameTextBox(null);
                            break;
                        }

                    // F5 (Refresh)
                    case (int)Keys.F5:
                        {
                            // F5 repopulates the current directory; it does nothing before any
                            // directory has been shown.
                            HandleRefresh();
                            break;
                        }

                    // Ctrl+A
                    case (int)Keys.A:
                        {
                            // Without Ctrl the A, C, V and X cases only break, so typing those
                            // letters does nothing here.
                            if ((Control.ModifierKeys & Keys.Control) != 0)
                            {
                                HandleSelectAllItems();
                            }
                            break;
                        }

                    // Ctrl+C
                    case (int)Keys.C:
                        {
                            if ((Control.ModifierKeys & Keys.Control) != 0)
                            {
                                ExecuteCopyToClipboard();
                            }
                            break;
                        }

                    // Ctrl+V 
                    case (int)Keys.V:
                        {
                            if ((Control.ModifierKeys & Keys.Control) != 0)
                            {
                                HandlePaste();
                            }
                            break;
                        }

                    // Ctrl+X
                    case (int)Keys.X:
                        {
                            if ((Control.ModifierKeys & Keys.Control) != 0)
                            {
                                ExecuteCutToClipboard();
                            }
                            break;
                        }

                    case (int)Keys.Enter:
                    case 41: //)
                    case 42: //*
                    case 43: //+
                    case 44: //,
                    case 45: //-
                    case 66: //B
                    case 87: //W
                        {
                            break;
                        }

                        
                }
            }
            catch
            {
            }
        }

        #endregion

        #region Context Menu Handling

        /// <summary>
        /// All menu items are created once in InitContextMenu, and LocalizeText sets their text
        /// each time the menu opens.
        /// </summary>
        protected MenuItem _mnuItemImportFilesToUSB;
        protected MenuItem _mnuItemImportFilesAndFoldersToUsb;
        protected MenuItem _mnuItemImportFiles;
        protected MenuItem _mnuItemImportFolders;

        protected MenuItem _mnuItemOpen;
        protected MenuItem _mnuItemCut;
        protected MenuItem _mnuItemCopy;
        protected MenuItem _mnuItemPaste;
        protected MenuItem _mnuItemDelete;
        protected MenuItem _mnuItemRename;
        protected MenuItem _mnuItemSelectAll;
        protected MenuItem _mnuItemDeselectAll;
        protected MenuItem _mnuItemRefresh;
        protected MenuItem _mnuItemReserved;

        protected virtual void _mnuItemImportFilesToUSB_Click(object sender, EventArgs e)
        {
            ImportFilesToUSB();
        }

        void _mnuItemImportFiles_Click(object sender, EventArgs e)
        {
            try
            {
                ImportFilesToUSB();
            }
            catch
            {
            }
        }

        void _mnuItemImportFolders_Click(object sender, EventArgs e)
        {
            try
            {
                ImportFoldersToUSB();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lets the user pick files and copies them into the current directory through
        /// FileManager.DoDragDrop, with the list view window as owner. The dialog filter depends on
        /// the controller type. For a type not in the switch, no dialog is shown and the result
        /// stays Cancel, so nothing is imported.
        /// </summary>
        protected virtual void ImportFilesToUSB()
        {
            try
            {
                // The dialog starts in the user's Personal folder with multi-select on.
                // RestoreDirectory puts the process working directory back after the dialog
                // closes.
                OpenFileDialog oDialog = new OpenFileDialog();
                oDialog.Title = LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT");
                oDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                oDialog.Multiselect = true;
                oDialog.RestoreDirectory = true;
                DialogResult result = DialogResult.Cancel;

                string sFiles = LocalizationWrapper.GetLocalizationText("COMMON_STR_FILES");
                string sAllSupportedTypes = LocalizationWrapper.GetLocalizationText("COMMON_STR_ALL_SUPPORTED_FILES");

                ListViewControllerType lvctrlType = GetControllerType();
                switch (lvctrlType)
                {
                    case ListViewControllerType.MyFiles:
                        result = oDialog.ShowDialog();
                        break;

                    case ListViewControllerType.MyPhotos:
                        // OpenFileDialog filter indices start at 1, so index 5 picks the fifth
                        // pair, all supported picture types, as the default.
                        oDialog.Filter = "Bitmap " + sFiles + " (*.bmp)|*.bmp" +
                                        "|JPEG " + sFiles + " (*.jpg;*.jpeg)|*.jpg;*.jpeg" +
                                        "|GIF " + sFiles + " (*.gif)|*.gif" +
                                        "|PNG " + sFiles + " (*.png)|*.png" +
                                        "|"+sAllSupportedTypes+"|*.bmp;*.jpg;*.jpeg;*.gif;*.png";
                        oDialog.FilterIndex = 5;
                        result = oDialog.ShowDialog();
                        break;

                    case ListViewControllerType.MyMusic:
                        oDialog.Filter = "MP3 " + sFiles + " (*.mp3)|*.mp3";
                        oDialog.FilterIndex = 0;
                        result = oDialog.ShowDialog();
                        break;

                    case ListViewControllerType.MyVideos:
                        oDialog.Filter = "AVI " + sFiles + " (*.avi)|*.avi" +
                                        "|MPEG " + sFiles + " (*.mpg;*.mpeg;*.mp4;*.dat)|*.mpg;*.mpeg;*.mp4;*.dat" +
                                        "|QuickTime " + sFiles + " (*.mov)|*.mov" +
                                        "|RealVideo " + sFiles + " (*.rm;*.rmvb)|*.rm;*.rmvb" +
                                        "|Windows Media " + sFiles + " (*.wmv;*.asf)|*.wmv;*.asf" +
                                        "|" + sAllSupportedTypes + "|*.asf;*.avi;*.dat;*.mov;*.mpeg;*.mpg;*.mp4;*.rm;*.rmvb;*.wmv";
                        // Index 6 picks the last pair, all supported video types.
                        oDialog.FilterIndex = 6;
                        result = oDialog.ShowDialog();
                        break;

                }


                if (result == DialogResult.OK)
                {
                    try
                    {
                        string[] sourceDropFilePaths = oDialog.FileNames;
                        FileManagerBase fileMgr = new FileManager();
                        // Failures of the copy itself are swallowed here.
                        fileMgr.DoDragDrop(_sCurrentDirectory, sourceDropFilePaths, _listView.Handle);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lets the user pick a folder and gathers every file beneath it, keeping only the
        /// extensions of the current media type. The files go to FileManager.DoDragDrop, with the
        /// trimmed folder root passed as a fourth argument. The using block disposes the dialog.
        /// </summary>
        protected virtual void ImportFoldersToUSB()
        {
            try
            {
                using (FolderBrowserDialog foldDialog = new FolderBrowserDialog())
                {
                    // Hides the new-folder button, so the dialog only offers existing folders.
                    foldDialog.ShowNewFolderButton = false;
                    DialogResult foldDialogResult = DialogResult.Cancel;
                    try
                    {
                        foldDialogResult = foldDialog.ShowDialog();
                    }
                    catch (System.InvalidCastException)
                    {
                        foldDialogResult = DialogResult.OK;
                    }
                    if (foldDialogResult == DialogResult.OK)
                    {
                        if (!string.IsNullOrEmpty(foldDialog.SelectedPath))
                        {
                            ListViewControllerType lvctrlType = GetControllerType();

                            string sRootDirectory = foldDialog.SelectedPath;
                            // Trailing backslashes are trimmed. "E:\Pics\" becomes "E:\Pics", and
                            // a drive root "E:\" becomes "E:".
                            sRootDirectory = sRootDirectory.TrimEnd('\\');

                            List<string> filesList = new List<string>();
                            switch (lvctrlType)
                            {
                                // MyFiles passes no extension table, so every file is taken. The
                                // media types build tables keyed by lower-case extensions with a
                                // leading dot, which is the form RecursiveAddFiles looks up.
                                case ListViewControllerType.MyFiles:
                                    filesList = this.ListFilesFromDirectory(foldDialog.SelectedPath, null);
                                    break;
                                case ListViewControllerType.MyPhotos:
                                    Dictionary<string, string> supportedExtensions = new Dictionary<string,string>();
                                    string[] sSupportedExtensions = new string[] {".bmp", ".jpg", ".jpeg", ".gif", ".png"};
                                    for (int i = 0; i < sSupportedExtensions.Length; ++i)
                                    {
                                        supportedExtensions.Add(sSupportedExtensions[i], sSupportedExtensions[i]);
                                    }
                                    filesList = this.ListFilesFromDirectory(foldDialog.SelectedPath, supportedExtensions);
                                    break;
                                case ListViewControllerType.MyMusic:
                                    Dictionary<string, string> musicSupportedExtensions = new Dictionary<string, string>();
                                    string[] sMusicSupportedExtensions = new string[] { ".mp3"};
                                    for (int i = 0; i < sMusicSupportedExtensions.Length; ++i)
                                    {
                                        musicSupportedExtensions.Add(sMusicSupportedExtensions[i], sMusicSupportedExtensions[i]);
                                    }
                                    filesList = this.ListFilesFromDirectory(foldDialog.SelectedPath, musicSupportedExtensions);
                                    break;
                                case ListViewControllerType.MyVideos:
                                    Dictionary<string, string> videoSupportedExtensions = new Dictionary<string, string>();
                                    string[] sVideoSupportedExtensions = new string[] { ".asf", ".avi", ".dat", ".mov", ".mpeg", ".mpg", ".mp4", ".rm", ".rmvb", ".wmv" };
                                    for (int i = 0; i < sVideoSupportedExtensions.Length; ++i)
                                    {
                                        videoSupportedExtensions.Add(sVideoSupportedExtensions[i], sVideoSupportedExtensions[i]);
                                    }
                                    filesList = this.ListFilesFromDirectory(foldDialog.SelectedPath, videoSupportedExtensions);
                                    break;
                            }
                            // An empty list skips the copy. This includes a controller type the
                            // switch does not list.
                            if (filesList.Count > 0)
                            {
                                FileManagerBase fileMgr = new FileManager();
                                fileMgr.DoDragDrop(_sCurrentDirectory, filesList.ToArray(), _listView.Handle, sRootDirectory);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns every matching file below sDirectory. If the walk fails, the list is returned as
        /// far as it was filled.
        /// </summary>
        protected List<string> ListFilesFromDirectory(string sDirectory, Dictionary<string, string> supportedExtensions)
        {
            List<string> listFilesFromDirectory = null;
            try
            {
                listFilesFromDirectory = new List<string>();

                //recursively add all files under rootDirectory.
                this.RecursiveAddFiles(sDirectory, listFilesFromDirectory, supportedExtensions);
            }
            catch
            {
            }

            return listFilesFromDirectory;
        }

        /// <summary>
        /// Adds the files of sDirectory that pass the filter, then recurses into each subdirectory.
        /// A null table accepts every file; otherwise the extension is lower-cased first, so
        /// "Photo.JPG" matches ".jpg". An exception skips the rest of that directory but not its
        /// siblings, because each level has its own try.
        /// </summary>
        protected void RecursiveAddFiles(string sDirectory, List<string> filesList, Dictionary<string, string> supportedExtensions)
        {
            try
            {
                //Add files of current directory into the list.
                string[] sFiles = Directory.GetFiles(sDirectory);
                FileInfo fileInfo;
                string value;
                foreach (string sFile in sFiles)
                {
                    fileInfo = new FileInfo(sFile);
                    if (supportedExtensions == null || supportedExtensions.TryGetValue(fileInfo.Extension.ToLower(), out value))
                    {
                        filesList.Add(sFile);
                    }
                }

                //Recursively call this function for subfolders.
                string[] sDirectories = Directory.GetDirectories(sDirectory);
                foreach (string directory in sDirectories)
                {
                    RecursiveAddFiles(directory, filesList, supportedExtensions);
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Opens only the first selected item, through LaunchExternalApp.
        /// </summary>
        protected virtual void OnMenuItemOpen_Click(object sender, EventArgs e)
        {
            try
            {
                List<ViewItemBase> selectedItems = _listView.SelectedItems;
                if (selectedItems.Count > 0)
                {
                    ListViewViewItem viewItem = selectedItems[0] as ListViewViewItem;
                    LaunchExternalApp(viewItem.GetFullName());
                }
            }
            catch
            {
            }
        }

        protected virtual void OnMenuItemCut_Click(object sender, EventArgs e)
        {
            ExecuteCutToClipboard();
        }

        protected virtual void OnMenuItemCopy_Click(object sender, EventArgs e)
        {
            ExecuteCopyToClipboard();
        }

        protected virtual void OnMenuItemPaste_Click(object sender, EventArgs e)
        {
            HandlePaste();
        }

        protected virtual void OnMenuItemDelete_Click(object sender, EventArgs e)
        {
            DeleteSelectedItems();
        }

        protected virtual void OnMenuItemRename_Click(object sender, EventArgs e)
        {
            ActivateRenameTextBox(null);
        }

        protected virtual void OnMenuItemRefresh_Click(object sender, EventArgs e)
        {
            HandleRefresh();
        }

        protected virtual void OnMenuItemSelectAll_Click(object sender, EventArgs e)
        {
            HandleSelectAllItems();
        }

        /// <summary>
        /// Clears every selection flag in the view source, then refreshes the list view so the
        /// change is drawn.
        /// </summary>
        protected virtual void OnMenuItemDeselectAll_Click(object sender, EventArgs e)
        {
            try
            {
                GetViewSource().ClearAllSelectStatus();
                _listView.Refresh();
            }
            catch
            {
            }
        }
        #endregion

        #region In Place Edit

        /// <summary>
        /// The in-place editor the handlers below act on. Its Tag holds the ViewItemBase being
        /// renamed.
        /// </summary>
        protected TextBox _textBoxInPlaceEdit;

        protected virtual void OnInPlaceEditTextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {

        }


        /// <summary>
        /// Enter moves focus to the list panel, so the text box loses focus and its Validating
        /// handler does the rename. Escape first turns validation off and then hides the box, so
        /// the edit is dropped without renaming. SuppressKeyPress keeps either key from reaching
        /// the text box.
        /// </summary>
        protected virtual void OnInPlaceEditTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                int nKeyValue = e.KeyValue;
                switch (nKeyValue)
                {
                    // Enter
                    case (int)Keys.Enter:
                        {
                            _listView.FocusToListViewPanel();
                            e.SuppressKeyPress = true;
                            break;
                        }

                    // Esc
                    case (int)Keys.Escape:
                        {
                            _textBoxInPlaceEdit.CausesValidation = false; // cancel our TextBox's Validating event
                            _textBoxInPlaceEdit.Visible = false;
                            e.SuppressKeyPress = true;
                            break;
                        }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rejects any character in AppCommon.DataPool.lstSpecialCharacters: a message is shown,
        /// and marking the event handled keeps the character out of the text box.
        /// </summary>
        protected virtual void OnInPlaceEditTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                if (AppCommon.DataPool.lstSpecialCharacters.Contains(e.KeyChar.ToString()))
                {
                    string sErrorMsg = LocalizationWrapper.GetLocalizationText("PRM_URDRIVE_ILLEGALCHARACTER");
                    DialogResultHelper.SysInformation(sErrorMsg, "urDrive");
                    e.Handled = true;
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Renames on disk when the editor loses focus. The new path keeps the original folder and
        /// swaps the last part: for "C:\a\b.txt" the last backslash is at index 4, the prefix is
        /// "C:\a\", and typing "c.txt" gives "C:\a\c.txt". An empty edit just closes the box.
        /// Setting e.Cancel keeps focus in the editor.
        /// </summary>
        private void OnInPlaceEditTextBox_Validating(object sender, CancelEventArgs e)
        {

            bool bOriginalItemIsDirectory = false;

            try
            {
                // The editor's Tag must hold the item. If it is null, the code falls into the
                // catch, which shows the file-name message because the directory flag is still
                // false.
                ViewItemBase renamedListViewItem = _textBoxInPlaceEdit.Tag as ViewItemBase;

                bOriginalItemIsDirectory = renamedListViewItem.IsDirectory();

                string sOriginalFullPath = renamedListViewItem.GetKey();
                int nLastSlashIndex = sOriginalFullPath.LastIndexOf("\\");

                string sFilePathBeforeRename = sOriginalFullPath.Substring(0, nLastSlashIndex + 1);
                string sEditedFileName = _textBoxInPlaceEdit.Text;
                string sNewFilePath = sFilePathBeforeRename + sEditedFileName;

                //check if the filename is NULL or empty : treat it as no change click ESC key
                if (string.IsNullOrEmpty(sEditedFileName))
                {
                    DeactivateRenameTextBox();
                    return;
                }

                //check rename empty
                if (AppCommon.IsFileNameConsideredEmpty(sNewFilePath))
                {
                    UrDriveCommon.ShowInformation(LocalizationWrapper.GetLocalizationText("ERROR_MSG_YOU_MUST_TYPE_A_FILE_NAME"), "urDrive");
                    e.Cancel = true;
                    return;
                }

                //ok ,here , test the rename isn't actually modify any file name
                //so we don't need to do anything , Just hide the textbox
                if (string.Compare(sOriginalFullPath, sNewFilePath, true) == 0)//two files should be one file
                {
                    //don't do anything, just hide the textbox
                }
                else
                {
                    // Whether to move a directory or a file is decided from the item, not from
                    // disk. A failure, such as a target name that already exists, lands in the
                    // catch below.
                    if (bOriginalItemIsDirectory)
                    {
                        Directory.Move(sOriginalFullPath, sNewFilePath);
                    }
                    else
                    {
                        File.Move(sOriginalFullPath, sNewFilePath);
                    }
                }
                _textBoxInPlaceEdit.Visible = false;
            }
            catch
            {
                // On failure the message depends on whether a directory was being renamed. The box
                // is reset to _sOriginalItemNameBeforeRename, its text is fully selected, and
                // e.Cancel keeps it open for another try.
                if (bOriginalItemIsDirectory)
                {
                    UrDriveCommon.ShowInformation(LocalizationWrapper.GetLocalizationText("ERROR_MSG_INVALID_DIRECTORY_NAME"), "urDrive");
                }
                else
                {
                    UrDriveCommon.ShowInformation(LocalizationWrapper.GetLocalizationText("ERROR_MSG_INVALID_FILE_NAME"), "urDrive");
                }

                try
                {
                    _textBoxInPlaceEdit.Text = _sOriginalItemNameBeforeRename;
                }
                catch
                {
                }

                _textBoxInPlaceEdit.Select(0, _textBoxInPlaceEdit.Text.Length);
                e.Cancel = true;

            }
        }
        #endregion

        #endregion

        #region Intra-panel messageHandling

        /// <summary>
        /// Handles messenger notifications by name. Search and view-mode changes act only when
        /// Active; tree selection changes and label-editor requests act either way.
        /// </summary>
        public virtual void OnMessageNotification(string message, object args)
        {
            switch (message)
            {
                // args must be an object[] with the search text at index 0 and a SearchType at
                // index 1. Fewer than two entries, or empty text, skips the search. The finally
                // block runs even when inactive or after an error: it turns view source events
                // back on and raises a Reset so the list redraws.
                case "ExecuteSearch":
                    try
                    {
                        if (Active)
                        {
                            ShowSearchInProgressIndicator();

                            if (args != null)
                            {
                                if (((object[])args).Length >= 2)
                                {
                                    string searchText = (string)((object[])args)[0];

                                    // Not empty
                                    if (searchText != "")
                                    {
                                        // Search Type
                                        SearchType searchType = (SearchType)((object[])args)[1];

                                        if (searchType == SearchType.Image || searchType == SearchType.Video || searchType == SearchType.Music || searchType == SearchType.File)
                                            _dataSource.Clear();

                                        // Filter Data
                                        if (_dataSource != null)
                                            _dataSource.FilterDataSource = (searchText == null || string.IsNullOrEmpty(searchText)) ? false : true;

                                        // Marks the data source as filtered while search text is
                                        // present, then loads the results.
                                        FilterDataSource(searchText, searchType);
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        _viewSource.EnableRaisingEvents = true;
                        _viewSource.RaiseCollectionChangeEvent("Reset");
                    }

                    break;

                case Constants.MSG_LISTVIEW_CHANGE_TO_THUMBNAILS_VIEW:
                    try
                    {
                        if (Active)
                        {
                            DeactivateRenameTextBox();
                            GetListView().DisplayMode = UListViewDisplayMode.Thumbnails;
                        }
                    }
                    catch

                    {
                    }
                    break;

                case Constants.MSG_LISTVIEW_CHANGE_TO_DETAILS_VIEW:
                    try
                    {
                        if (Active)
                        {
                            DeactivateRenameTextBox();
                            GetListView().DisplayMode = UListViewDisplayMode.Columns;
                        }
                    }
                    catch
                    {
                    }
                    break;

                case "treeViewSelectionChanged":

                    try
                    {
                        DirectoryInfo directoryInfo = args as DirectoryInfo;
                        // The tree view sends a DirectoryInfo. Its full path becomes
                        // currentFilePath, the fallback drop target in _listView_PanelDragDrop,
                        // before the list is repopulated.
                        currentFilePath = directoryInfo.FullName;
                        OnTreeViewSelectionChanged(args);
                    }
                    catch
                    {
                    }
                    break;

                case Constants.MSG_LISTVIEW_UPDATE_LABELEDITOR:
                    // Label-editor requests open the rename editor on the current selection,
                    // whether or not the controller is Active.
                    ActivateRenameTextBox(args);
                    break;

            }
        }

        #region Search
        /// <summary>
        /// Replaces the shown items with cache search results. Image, Video and Music results
        /// become data items in the data source, with Music using the strategy's search-specific
        /// factory. File results become view items built by the data source controller and go
        /// straight into the view source.
        /// </summary>
        public void FilterDataSource(string searchText, SearchType searchType)
        {
            switch (searchType)
            {
                case SearchType.Image:
                    Dictionary<string, imageMetaData> imges = new Dictionary<string, imageMetaData>();
                    imges = CacheMetaManager.CreateInstance().SearchPhotos(searchText);

                    FileInfo f = null;

                    _viewSource.Clear(false);
                    _dataSource.Clear();
                    foreach (imageMetaData iData in imges.Values)
                    {
                        // Each cache record carries its path in the fullpath property. A FileInfo
                        // is built from it for the item factory.
                        string sFullName = iData.getPropertyString("fullpath");
                        f = new FileInfo(sFullName);
                        DataItemBase photoItem = GetListViewPopulationStrategy().CreateListViewFileDataItem(f,iData);

                        _dataSource.Add(photoItem);
                    }

                    break;
                case SearchType.Video:
                    Dictionary<string, videoMetaData> videos = new Dictionary<string, videoMetaData>();
                    videos = CacheMetaManager.CreateInstance().SearchVideo(searchText);
                    _viewSource.Clear(false);
                    _dataSource.Clear();
                    foreach (videoMetaData vData in videos.Values)
                    {
                        string sFullName = vData.getPropertyString("fullpath");
                        f = new FileInfo(sFullName);
                        DataItemBase videoItem = GetListViewPopulationStrategy().CreateListViewFileDataItem(f, vData);
                        _dataSource.Add(videoItem);
                    }

                    break;
                case SearchType.Music:
                    Dictionary<string, musicMetaData> musics = new Dictionary<string, musicMetaData>();
                    musics = CacheMetaManager.CreateInstance().SearchMusic(searchText);
                    _viewSource.Clear(false);
                    _dataSource.Clear();
                    foreach (musicMetaData mData in musics.Values)
                    {
                        string sFullName = mData.getPropertyString("fullpath");
                        f = new FileInfo(sFullName);
                        DataItemBase musicItem = GetListViewPopulationStrategy().CreateListViewFileDataItemForSearch(f, mData);
                        _dataSource.Add(musicItem);
                    }
                    break;
                case SearchType.File:
                    List<string> files = new List<string>();
                    files = CacheMetaManager.CreateInstance().SearchAllFiles(searchText);

                    DataItemBase fileItem = null;

                    // Here only the view source is cleared and refilled.
                    _viewSource.Clear(false);

                    foreach (string sFile in files)
                    {
                        f = new FileInfo(sFile);
                        fileItem = new ListViewFileDataItem(f);
                        // Each path becomes a plain file data item, and the data source controller
                        // turns it into a view item.
                        ViewItemBase viewItem = _dataSourceController.CreateNewViewItem(fileItem);
                        this._viewSource.Add(viewItem);
                    }

                    break;
                default:
                    // Any other search type filters the items already loaded through ApplyFilter
                    // instead of querying the cache.
                    _dataSourceController.ApplyFilter(searchText);
                    break;
            }
        }
        #endregion

        public virtual void OnTreeViewSelectionChanged(object args)
        {
            HandleTreeViewSelectionChangedOrRenamed(args, false);
        }

        public virtual void OnTreeViewSelectionRenamed(object args)
        {
            HandleTreeViewSelectionChangedOrRenamed(args, true);
        }

        /// <summary>
        /// Shows the chosen directory's name as the header and repopulates from it.
        /// bDirectoryRenamed travels with the worker param, so the cache path can register the
        /// renamed folder before reading it. Args that are not a DirectoryInfo are ignored.
        /// </summary>
        protected virtual void HandleTreeViewSelectionChangedOrRenamed(object args, bool bDirectoryRenamed)
        {
            try
            {
                DirectoryInfo directoryInfo = args as DirectoryInfo;
                if (directoryInfo != null)
                {
                    _listView.HeaderText = directoryInfo.Name;
                    StartBulkInitListViewParam initParams = new StartBulkInitListViewParam(directoryInfo.FullName, GetIncludeFilesInChildDirectoriesOption(), bDirectoryRenamed);
                    StartBulkInitListView(initParams);
                }
            }
            catch
            {
            }
        }

        #endregion

        #region FileSystemWatcher event handling

        /// <summary>
        /// Watcher events arrive on watcher threads, not the UI thread, because no synchronizing
        /// object is set. They only close the rename box and queue the change in
        /// FileSystemChangeBuffers. A created path that the view would not show is dropped first.
        /// </summary>
        protected virtual void OnFileSystemWatcher_Created(object sender, FileSystemEventArgs e)
        {
            try
            {
                if (!ShowThisItem(e.FullPath))
                {
                    return;
                }

                DeactivateRenameTextBox();
                GetFileSystemChangeBuffers().BufferEvent(new FileSystemWatcherCreatedEvent(e));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Deleted and renamed events are queued without the ShowThisItem filter.
        /// </summary>
        protected virtual void OnFileSystemWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            try
            {
                DeactivateRenameTextBox();
                GetFileSystemChangeBuffers().BufferEvent(new FileSystemWatcherDeletedEvent(e));
            }
            catch
            {
            }
        }

        protected virtual void OnFileSystemWatcher_Renamed(object source, RenamedEventArgs e)
        {
            try
            {
                DeactivateRenameTextBox();
                GetFileSystemChangeBuffers().BufferEvent(new FileSystemWatcherRenamedEvent(e));
            }
            catch
            {
            }
        }

        #endregion

        #region Library virtual members

        /// <summary>
        /// Hooks for subclasses. The base type is Unknown, shows no import menu and uses empty
        /// labels.
        /// </summary>
        protected virtual ListViewControllerType GetControllerType() { return ListViewControllerType.Unknown; }
        protected virtual bool ShowImportFilesContextMenuItem() { return false; }
        protected virtual string GetImportFilesAndFolderMenuItemLabel() { return string.Empty; }
        protected virtual string GetImportFilesMenuItemLabel() { return string.Empty; }
        protected virtual string GetImportFoldersMenuItemLabel() { return string.Empty; }

        #region Folder and file display options
        /// <summary>
        /// Base display options: files and folders are both considered, and folders are not forced
        /// into the disk listing.
        /// </summary>
        protected virtual bool ShowFolderOnly() { return false; }
        protected virtual bool ShowFilesOnly() { return false; }
        protected virtual bool MustShowFolder() { return false; }
        #endregion

        /// <summary>
        /// Returns 1024 normally and 32 while AppCommon reports a file copy in progress.
        /// _listView_PanelDragDrop sets that flag and its completion handler clears it. If the
        /// check throws, 1024 is kept.
        /// </summary>
        protected virtual int GetBulkInitUIUpdateFrequency()
        {
            int nUpdateFrequency = _nDefaultUIUpdateFrequency;
            try
            {
                if (AppCommon.GetFileCopyInProgress())
                {
                    nUpdateFrequency = _nQuickUIUpdateFrequency;
                }
            }
            catch
            {
            }
            return nUpdateFrequency;
        }
        #endregion


        #region Move to ListViewController class

        public virtual UsageTrackingApp GetUsageTrackingApp(UsageTrackingApp trackingApp)
        {
            return UsageTrackingApp.URDRIVE; 
        }

        #endregion

        #region DataSource, DataSourceController, ViewSource, ViewSourceController
     
       
        /// <summary>
        /// Replaces the view source with a new one sorted by the existing comparer, then rebinds
        /// the data source controller and the list view to it. The comparer must already exist.
        /// </summary>
        public void ReinitViewSource()
        {
            try
            {
                this.CreateViewSource();
                _viewSource.Init(_viewItemComparer);
                _dataSourceController.SetViewSource(_viewSource);
                _listView.ViewSource = _viewSource;
            }
            catch
            {
            }
        }

         #endregion

        #region properties

        public Messenger IntraPanelMessenger
        {
            get { return _intraPanelMessenger; }
            private set { }
        }
        #endregion

        #region Move to ListViewControllerBase

        #region Members

        #region Member accessors
        protected Messenger GetAppLevelMessenger()
        {
            return _crossModuleMessenger;
        }

        protected Messenger GetIntraPanelMessenger()
        {
            return _intraPanelMessenger;
        }

        protected UListView GetListView()
        {
            return _listView;
        }

        public DataSourceBase GetDataSource()
        {
            return _dataSource;
        }

        /// <summary>
        /// Creates the default strategy on first use.
        /// </summary>
        public ListViewPopulationStrategyBase GetListViewPopulationStrategy()
        {
            if (_listViewPopulationStrategy == null)
            {
                CreateListViewPopulationStrategy();
            }

            return _listViewPopulationStrategy;
        }

        /// <summary>
        /// Created on first use with the list view and this controller, then reused.
        /// </summary>
        public virtual BufferedEventProcessorBase GetBufferedEventProcessor()
        {
            try
            {
                if (_bufferedEventProcessor == null)
                {
                    _bufferedEventProcessor = new BufferedEventProcessorBase(GetListView(), this);
                }
            }
            catch
            {
            }

            return _bufferedEventProcessor;
        }

        /// <summary>
        /// One rename handler is kept per controller. Later calls point it at the given list view
        /// and item instead of creating another, so DeactivateRenameTextBox reaches whichever item
        /// was edited last.
        /// </summary>
        public virtual IListViewItemRenameHandler GetItemRenameHandler(UListView listView, ViewItemBase item)
        {
            try
            {
                if (_itemRenameHandler == null)
                {
                    _itemRenameHandler = new ListViewItemRenameHandler(listView, item);
                }
                else
                {
                    _itemRenameHandler.SetListView(listView);
                    _itemRenameHandler.SetViewItem(item);
                }
            }
            catch
            {
            }

            return _itemRenameHandler;
        }

        protected DataSourceControllerBase GetDataSourceController()
        {
            return _dataSourceController;
        }

        public ViewSourceBase GetViewSource()
        {
            return _viewSource;
        }

        protected ViewItemBaseComparer GetViewItemComparer()
        {
            return _viewItemComparer;
        }

        /// <summary>
        /// Created on first use from the data source, view source and strategy current at that
        /// moment. CancelFileSystemChangeBuffers drops it, so the next use builds a new one from
        /// the objects then current.
        /// </summary>
        protected FileSystemChangeBuffers GetFileSystemChangeBuffers()
        {
            if (_fileSystemChangeBuffers == null)
            {
                _fileSystemChangeBuffers = new FileSystemChangeBuffers(GetListView(), this, GetDataSource(), GetViewSource(), _listViewPopulationStrategy);
            }

            return _fileSystemChangeBuffers;
        }

        /// <summary>
        /// Called before each population, so changes buffered for the previous directory are
        /// cancelled rather than applied to the new one.
        /// </summary>
        protected void CancelFileSystemChangeBuffers()
        {
            try
            {
                if (_fileSystemChangeBuffers != null)
                {
                    _fileSystemChangeBuffers.Cancel();
                    _fileSystemChangeBuffers = null;
                }
            }
            catch
            {
            }
        }
         #endregion

        #region Data
        protected string mSName = string.Empty;



        /// <summary>
        /// Directory last reported by the tree view. Drag and drop falls back to it when no item is
        /// under the cursor.
        /// </summary>
        protected string currentFilePath = string.Empty;
        /// <summary>
        /// Text put back into the editor after a failed rename. ActivateRenameTextBox empties it
        /// each time.
        /// </summary>
        protected string _sOriginalItemNameBeforeRename = string.Empty;

  

        #endregion


        #endregion

        #region Library member implementation

        /// <summary>
        /// Must be called once before use. It stores the app messenger first because InitControl
        /// registers with it, then builds the controls, data, menu items and watcher. The music and
        /// video providers reuse the two image handlers, since each handler only queues a buffered
        /// refresh.
        /// </summary>
        public virtual void Init(Messenger crossModuleMessenger)
        {
            _crossModuleMessenger = crossModuleMessenger;

            _listView.Init(crossModuleMessenger);

            InitControl();

            InitData();

            InitContextMenu();

            InitFileSystemWatcher();

            #region in link property change event

            // Null checks cover a provider whose CreateInstance returned null. Each Init call adds
            // another subscription on these shared static providers.
            if (_screenImageMetaProvider != null)
                _screenImageMetaProvider.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_screenImageMetaProvider_PropertyChanged);
            if (_screenImageThumbProvider != null)
                _screenImageThumbProvider.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_screenImageThumbProvider_PropertyChanged);

            if (_screenMusicMetaProvider != null)
                _screenMusicMetaProvider.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_screenImageMetaProvider_PropertyChanged);
            if (_screenMusicThumbProvider != null)
                _screenMusicThumbProvider.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_screenImageThumbProvider_PropertyChanged);

            if (_screenVideoMetaProvider != null)
                _screenVideoMetaProvider.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_screenImageMetaProvider_PropertyChanged);
            if (_screenVideoThumbProvider != null)
                _screenVideoThumbProvider.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_screenImageThumbProvider_PropertyChanged);

            if (_myFilesThumbnailProvider != null)
                _myFilesThumbnailProvider.PropertyChanged +=new System.ComponentModel.PropertyChangedEventHandler(_myFilesThumbnailProvider_PropertyChanged);
            #endregion


        }

        /// <summary>
        /// Creation order matters. The data source controller needs the data source, and the view
        /// source is initialised with the comparer before both are attached to the controller and
        /// the list view. Messages are registered only if Init has already stored a messenger.
        /// </summary>
        protected virtual void InitControl()
        {
            try
            {
                CreateDataSource();
                CreateListViewPopulationStrategy();
                CreateDataSourceController();
                CreateViewSource();
                CreateItemComparer();
                _viewSource.Init(_viewItemComparer);
                _dataSourceController.SetViewSource(_viewSource);
                _listView.ViewSource = _viewSource;
                _listView.ViewItemComparer = _viewItemComparer;

                CreateListViewColumns();

                CustomizeListView();

                // App-level messages
                if (GetAppLevelMessenger() != null)
                {


                    // Registers for the search, view-mode and label-editor messages handled in
                    // OnMessageNotification.
                    GetAppLevelMessenger().Register(this, new string[] {
                    Constants.MSG_LISTVIEW_EXECUTE_SEARCH,
                    Constants.MSG_LISTVIEW_CHANGE_TO_DETAILS_VIEW,
                    Constants.MSG_LISTVIEW_CHANGE_TO_THUMBNAILS_VIEW, 
                    Constants.MSG_LISTVIEW_UPDATE_LABELEDITOR
                    });
                }
            }
            catch
            {
            }
        }

        protected virtual void CustomizeListView()
        {

        }

        protected virtual void InitData()
        {
        }

        /// <summary>
        /// Creates every menu item once and wires its click; OnListView_RetrieveContextMenu reuses
        /// them. The files-and-folders item gets no handler because it only holds the submenu.
        /// </summary>
        protected virtual void InitContextMenu()
        {
            try
            {
                _mnuItemImportFilesToUSB = new MenuItem();
                _mnuItemImportFilesToUSB.Click += new EventHandler(_mnuItemImportFilesToUSB_Click);

                _mnuItemImportFilesAndFoldersToUsb = new MenuItem();

                _mnuItemImportFiles = new MenuItem();
                _mnuItemImportFiles.Click += new EventHandler(_mnuItemImportFiles_Click);

                _mnuItemImportFolders = new MenuItem();
                _mnuItemImportFolders.Click += new EventHandler(_mnuItemImportFolders_Click);

                _mnuItemOpen = new MenuItem();
                _mnuItemOpen.Click += new EventHandler(OnMenuItemOpen_Click);

                _mnuItemCut = new MenuItem();
                _mnuItemCut.Click += new EventHandler(OnMenuItemCut_Click);

                _mnuItemCopy = new MenuItem();
                _mnuItemCopy.Click += new EventHandler(OnMenuItemCopy_Click);

                _mnuItemPaste = new MenuItem();
                _mnuItemPaste.Click += new EventHandler(OnMenuItemPaste_Click);

                _mnuItemDelete = new MenuItem();
                _mnuItemDelete.Click += new EventHandler(OnMenuItemDelete_Click);

                _mnuItemRename = new MenuItem();
                _mnuItemRename.Click += new EventHandler(OnMenuItemRename_Click);

                _mnuItemSelectAll = new MenuItem();
                _mnuItemSelectAll.Click += new EventHandler(OnMenuItemSelectAll_Click);

                _mnuItemDeselectAll = new MenuItem();
                _mnuItemDeselectAll.Click += new EventHandler(OnMenuItemDeselectAll_Click);

                _mnuItemRefresh = new MenuItem();
                _mnuItemRefresh.Click += new EventHandler(OnMenuItemRefresh_Click);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the localized menu text each time the menu opens. The three import labels come
        /// from subclass hooks, which return empty strings in the base.
        /// </summary>
        protected virtual void LocalizeText()
        {
            try
            {
                _mnuItemImportFilesToUSB.Text = LocalizationWrapper.GetLocalizationText("COMMON_IMPORT_FILES_TO_USB") + "...";
                _mnuItemImportFilesAndFoldersToUsb.Text = this.GetImportFilesAndFolderMenuItemLabel();
                _mnuItemImportFiles.Text = this.GetImportFilesMenuItemLabel();
                _mnuItemImportFolders.Text = this.GetImportFoldersMenuItemLabel();

                _mnuItemOpen.Text = LocalizationWrapper.GetLocalizationText("CONTEXT_MENU_OPEN");
                _mnuItemCut.Text = LocalizationWrapper.GetLocalizationText("CONTEXT_MENU_CUT");
                _mnuItemCopy.Text = LocalizationWrapper.GetLocalizationText("CONTEXT_MENU_COPY");
                _mnuItemPaste.Text = LocalizationWrapper.GetLocalizationText("CONTEXT_MENU_PASTE");
                _mnuItemDelete.Text = LocalizationWrapper.GetLocalizationText("URDRIVE_MENU_DELETE");
                _mnuItemRename.Text = LocalizationWrapper.GetLocalizationText("URDRIVE_MENU_RENAME");
                _mnuItemSelectAll.Text = LocalizationWrapper.GetLocalizationText("CONTEXT_MENU_SELECT_ALL");
                _mnuItemDeselectAll.Text = LocalizationWrapper.GetLocalizationText("CONTEXT_MENU_DESELECT_ALL");
                _mnuItemRefresh.Text = LocalizationWrapper.GetLocalizationText("CONTEXT_MENU_REFRESH");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Watches only file and directory names, so content and attribute changes raise nothing.
        /// The internal buffer is doubled from the default 8192 bytes to 16384, which lowers the
        /// chance of overflow when many files change at once. Events stay off until
        /// SetUpSystemListeners sets a path.
        /// </summary>
        protected virtual void InitFileSystemWatcher()
        {
            try
            {
                _fileSystemWatcher = new FileSystemWatcher();
                _fileSystemWatcher.EnableRaisingEvents = false;

                //according to MSDN :
                //InternalBufferSize increment must be a multiple of four.
                _fileSystemWatcher.InternalBufferSize *= 2;
                _fileSystemWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName;

                _fileSystemWatcher.Created += new FileSystemEventHandler(OnFileSystemWatcher_Created);
                _fileSystemWatcher.Deleted += new FileSystemEventHandler(OnFileSystemWatcher_Deleted);
                _fileSystemWatcher.Renamed += new RenamedEventHandler(OnFileSystemWatcher_Renamed);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Capacity is 1.25 times the default list capacity: 7001 × 1.25 = 8751.25, truncated to
        /// 8751.
        /// </summary>
        public virtual void CreateDataSource()
        {
            _dataSource = new DataSourceBase();
            int nDataSourceCapacity = (int)(_nDefaultListViewCapacity * 1.25);
            _dataSource.Init(nDataSourceCapacity);
        }

        protected virtual void CreateListViewPopulationStrategy()
        {
            try
            {
                if (_listViewPopulationStrategy == null)
                {
                    _listViewPopulationStrategy = new ListViewPopulationStrategyBase();
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Binds the controller to this controller's name and to the data source, which must
        /// already exist.
        /// </summary>
        public virtual void CreateDataSourceController()
        {
            _dataSourceController = new ListViewDataSourceController(this.mSName, _dataSource);
        }

        /// <summary>
        /// Calls the parameterless Init; ReinitViewSource and InitControl then call Init again with
        /// the comparer.
        /// </summary>
        public virtual void CreateViewSource()
        {
            _viewSource = new ViewSourceBase();
            // Enable ViewSource Altered events
            _viewSource.Init();
           
        }

        /// <summary>
        /// Sort columns are name, modified date, size and kind, and the list starts sorted by name.
        /// </summary>
        protected virtual void CreateItemComparer()
        {
            try
            {
                List<int> columnIndices = new List<int>();
                columnIndices.Add((int)ViewItemColumnKey.Name); // Name column
                columnIndices.Add((int)ViewItemColumnKey.Str_DateModified); // Modified date column
                columnIndices.Add((int)ViewItemColumnKey.Size); // Size column
                columnIndices.Add((int)ViewItemColumnKey.Kind); // Type column
                _viewItemComparer = new ViewItemComparer(columnIndices, (int)ViewItemColumnKey.Name); // initially sorted on Name column
            }
            catch
            {
            }
        }

        public virtual void CreateListViewColumns()
        {

        }

        #region List view population
        #region As a convenience for overriders, returns false;
        /// <summary>
        /// Supplies the recurse flag for tree-selection and refresh populations; the base returns
        /// false.
        /// </summary>
        protected virtual bool GetIncludeFilesInChildDirectoriesOption()
        {
            return false;
        }
        #endregion

        /// <summary>
        /// When this returns false, population runs on the caller's thread with no worker param.
        /// </summary>
        protected virtual bool GetPopulateListViewInBackgroundWorkerThread() { return true; }

        #region
        /// <summary>
        /// Wraps a bare starting point in a param with recursion on, then runs the main overload.
        /// </summary>
        public virtual void StartBulkInitListView(Object startingPoint)
        {
            StartBulkInitListViewParam initParam = new StartBulkInitListViewParam(startingPoint, true); //always recurse
            this.StartBulkInitListView(initParam);
        }
        #endregion

        /// <summary>
        /// Starts a population run for a string starting point; anything else returns after the
        /// reset. It resets the shared resource and the dropped-file tracking, points the watcher
        /// at the directory and cancels buffered changes. It then either cancels every running
        /// worker and starts a new one, or populates inline. The worker param carries the
        /// population id read after the reset, and the loops compare it to stop once a later run
        /// begins.
        /// </summary>
        public virtual void StartBulkInitListView(StartBulkInitListViewParam initParam)
        {
            try
            {
                _sharedResource.ResetBeforeListViewPopulation();
                ResetUserDroppedOrPastedFilesDetectionParams();

                string startingPoint;
                if (initParam.StartingPoint is string)
                {
                    startingPoint = (string)initParam.StartingPoint;
                }
                else
                {
                    return;
                }

                _sCurrentDirectory = startingPoint;

                // The watcher follows the new directory before population starts, so changes made
                // during the run are buffered.
                SetUpSystemListeners();

                try
                {
                    CancelFileSystemChangeBuffers();
                }
                catch
                {
                }


                bool bUseBackgroundWorkerThread = GetPopulateListViewInBackgroundWorkerThread();
                if (bUseBackgroundWorkerThread)
                {
                    try
                    {
                        // Cancel all background processing
                        lock (_listBackgroundWorker)
                        {
                            // CancelAsync only sets CancellationPending. Older workers notice it
                            // in their loops, set CancellationOccurred, stop, and skip the final
                            // view event.
                            foreach (BackgroundWorker toBeCanceledWorker in _listBackgroundWorker)
                                toBeCanceledWorker.CancelAsync();
                        }

                        // Start new background worker
                        BackgroundWorker bgWorker = new BackgroundWorker();
                        // The worker is listed under the lock before it starts, so its removal in
                        // DoWork always finds it.
                        lock (_listBackgroundWorker)
                            _listBackgroundWorker.Add(bgWorker);

                        bgWorker.WorkerSupportsCancellation = true;
                        bgWorker.DoWork += new DoWorkEventHandler(OnBackgroundWorkerInitDataSource_DoWork);
                        // RunWorkerAsync returns at once, and DoWork runs on a thread-pool thread.
                        bgWorker.RunWorkerAsync(new BackgroundWorkerParam(startingPoint, initParam.Recurse, bgWorker, _sharedResource.GetCurrentListViewPopulationThreadId(), initParam.DirectoryRenamed));
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // In the disk path a null worker param skips the cancellation and id checks,
                    // and the final event is raised because the worker option is off.
                    BulkInitListViewHelper(startingPoint, initParam.Recurse, null);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// True when the starting point contains the My Photo, My Music or My Videos path, compared
        /// case-insensitively. Those folders are read from the media cache, and everything else
        /// from disk.
        /// </summary>
        protected virtual bool UseCacheMetaManagerToAcquireData(object startingPoint)
        {            
            if (startingPoint is string)
            {
                string sStartingPoint = (string)startingPoint;
                if (sStartingPoint.ToLower().Contains(Constants.strurDriveMyPhotoFullPath.ToLower())
                    || sStartingPoint.ToLower().Contains(Constants.strurDriveMyMusicFullPath.ToLower())
                    || sStartingPoint.ToLower().Contains(Constants.strurDriveMyVideosFullPath.ToLower()))
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Clears both sources with view events off, fills the data source from the cache or from
        /// disk, and in finally turns events back on and raises one change event. A cancelled
        /// worker skips that event and leaves the redraw to the newer run.
        /// </summary>
        protected virtual void BulkInitListViewHelper(Object startingPoint, bool bRecurse, BackgroundWorkerParam backgroundWorkerParam)
        {
            try
            {
                try
                {
                    GetViewSource().EnableRaisingEvents = false;
                    // Events stay off while items are added, so single adds raise nothing.
                    // BulkInitUIUpdate turns them on briefly at its intervals.
                    GetDataSource().Clear();
                    GetViewSource().Clear(false);

                    if (startingPoint != null)
                    {
                        _nListViewItemCounter = 0; // RecursiveBulkInitUpdateListView() will update this counter.

                        if(this.UseCacheMetaManagerToAcquireData(startingPoint))
                        {
                             RecursiveBulkInitListViewFromCacheMetaManager(startingPoint, GetBulkInitUIUpdateFrequency(), bRecurse, backgroundWorkerParam);
                        }
                        else
                        {
                            RecursiveBulkInitListViewFromFileSystem(startingPoint, GetBulkInitUIUpdateFrequency(), bRecurse, backgroundWorkerParam);
                        }
                    }
                }
                catch (UnauthorizedAccessException ex)
                {
                    Console.WriteLine("Exception: " + ex.Message);
                }
                catch
                {
                }
            }
            finally
            {
                bool bPopulateListViewInBackgroundWorkerThread = GetPopulateListViewInBackgroundWorkerThread();
                if ((!bPopulateListViewInBackgroundWorkerThread) || (backgroundWorkerParam != null && !backgroundWorkerParam.CancellationOccurred))
                {
                    // A run that added fewer than 1024 items ends with Reset, a larger one with
                    // Refresh: 500 items gives Reset, 3000 gives Refresh. The counter is then
                    // zeroed for the next run.
                    bool bReset = _nListViewItemCounter < _nDefaultUIUpdateFrequency;
                    _nListViewItemCounter = 0;
                    GetViewSource().EnableRaisingEvents = true;
                    GetViewSource().RaiseCollectionChangeEvent(bReset ? "Reset" : "Refresh");
                }
                // Runs whether or not the run was cancelled.
                ListViewItemPopulationCompleted();
            }
        }
        #region
        /// <summary>
        /// Unless ShowFolderOnly, adds the files of the starting directory that pass ShowThisFile;
        /// then, only when MustShowFolder, adds its visible subdirectories as folder items. Each
        /// added item bumps the counter and may trigger a UI update. With the base hooks nothing is
        /// added, because ShowThisFile rejects every file and MustShowFolder is false.
        /// </summary>
        protected virtual void RecursiveBulkInitListViewFromFileSystem(Object startingPoint, int nUIUpdateFrequency, bool bRecurse, BackgroundWorkerParam backgroundWorkerParam)
        {
            try
            {
                string sStartingPoint;
                if (startingPoint is string)
                {
                    sStartingPoint = (string)startingPoint;
                }
                else
                {
                    return;
                }

                if (!ShowFolderOnly())
                {
                    string[] sFiles = FileSystemDataService.GetChildFiles(sStartingPoint);
                    foreach (string sFile in sFiles)
                    {
                        // Cancellation is checked before each file. Setting CancellationOccurred
                        // makes BulkInitListViewHelper skip its final event.
                        if (backgroundWorkerParam != null && backgroundWorkerParam.BackgroundWorker.CancellationPending)
                        {
                            backgroundWorkerParam.CancellationOccurred = true;
                            break;
                        }

                        FileInfo fileInfo = new FileInfo(sFile);
                        if (ShowThisFile(fileInfo))
                        {
                            try
                            {
                                // A run that a newer one has replaced stops at its next item, even
                                // without seeing a cancel request.
                                if (backgroundWorkerParam != null && !DoListViewPopulationPermissionKeysMatch(backgroundWorkerParam.ListViewPopulationPermissionKey))
                                    break;
                                DataItemBase dataItem = GetListViewPopulationStrategy().CreateListViewFileDataItem(fileInfo);
                                GetDataSource().Add(dataItem);
                                _nListViewItemCounter++;
                                BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                            }
                            catch (PathTooLongException ex)
                            {
                                System.Console.WriteLine("Exception: " + ex.Message);
                            }
                            catch
                            {
                            }
                        }
                    }
                }

               
                if (MustShowFolder())
                {
                string[] sDirectories = Directory.GetDirectories(sStartingPoint);
                foreach (string sDirectory in sDirectories)
                {
                    FileInfo fileInfo = new FileInfo(sDirectory);
                    if (ShowThisFile(fileInfo))
                    {
                        // Exclude hidden files and directories
                        try
                        {
                            // A directory that does not exist is skipped too. If its attributes
                            // cannot be read, it is still added.
                            DirectoryInfo di = new DirectoryInfo(sDirectory);
                            if (!di.Exists || ((di.Attributes & FileAttributes.Hidden) != 0))
                            {
                                continue;
                            }
                        }
                        catch
                        {
                        }

                        
                            try
                            {
                                if (backgroundWorkerParam != null && !DoListViewPopulationPermissionKeysMatch(backgroundWorkerParam.ListViewPopulationPermissionKey))
                                    break;

                                DataItemBase dataItem = GetListViewPopulationStrategy().CreateListViewFolderDataItem(fileInfo);
                                GetDataSource().Add(dataItem);
                                _nListViewItemCounter++;
                                BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                            }
                            catch
                            {
                            }
                        
                    }
                }
                }
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Metadata changes from the image, music and video providers all land here and queue a
        /// buffered refresh in FileSystemChangeBuffers, so the view is not redrawn on each change.
        /// </summary>
        protected void _screenImageMetaProvider_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            try
            {
                bool bCacheSystemPropertyChangedEvents = true;
                if (bCacheSystemPropertyChangedEvents)
                {
                    GetFileSystemChangeBuffers().BufferCachingSystemPropertyChangedEvents();
                }
                else // no current use case for single item refresh
                {
                    ImagePropertyChangedEventArgs param = args as ImagePropertyChangedEventArgs;
                    DataItemBase dataItem = GetDataSource().Get(param.fullPath);
                    if (dataItem != null)
                    {
                        ViewItemBase viewItem = GetViewSource().Get(dataItem);
                        GetViewSource().RaiseCollectionChangeEvent("Refresh", viewItem);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Thumbnail changes from the three media providers likewise queue a buffered refresh.
        /// </summary>
        protected void _screenImageThumbProvider_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            try
            {
                bool bCacheSystemPropertyChangedEvents = true;
                if (bCacheSystemPropertyChangedEvents)
                {
                    GetFileSystemChangeBuffers().BufferCachingSystemPropertyChangedEvents();
                }
                else // no current use case for single item refresh
                {
                    ImageThumbCacheEventArgs param = args as ImageThumbCacheEventArgs;
                    DataItemBase dataItem = GetDataSource().Get(param.thumbnailPath);
                    if (dataItem != null)
                    {
                        ViewItemBase viewItem = GetViewSource().Get(dataItem);
                        GetViewSource().RaiseCollectionChangeEvent("Refresh", viewItem, param.thumbnailPath);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// My Files thumbnail updates also queue a buffered refresh.
        /// </summary>
        void _myFilesThumbnailProvider_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                GetFileSystemChangeBuffers().BufferCachingSystemPropertyChangedEvents();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the list from the media cache for a starting point under a media folder. With
        /// ShowFilesOnly it takes every cached item of that kind; otherwise only the items in that
        /// folder. Each item must pass ShowThisFile and the population id check. Then, unless
        /// ShowFilesOnly, the visible subfolders are read from disk and added. FilterDataSource is
        /// cleared at the end.
        /// </summary>
        protected virtual void RecursiveBulkInitListViewFromCacheMetaManager(Object startingPoint, int nUIUpdateFrequency, bool bRecurse, BackgroundWorkerParam backgroundWorkerParam)
        {
            try
            {
                string sStartingPoint;
                if (startingPoint is string)
                {
                    sStartingPoint = (string)startingPoint;
                }
                else
                {
                    return;
                }


                #region MetaMgr
                if (!ShowFolderOnly())
                {
                    // Only the first matching media folder is used, checked in the order photos,
                    // music, videos.
                    if (sStartingPoint.ToLower().Contains(Constants.strurDriveMyPhotoFullPath.ToLower()))
                    {
                        try
                        {
                            Dictionary<string, imageMetaData> imageMetaDataMgr = null;
                            if (ShowFilesOnly())
                                imageMetaDataMgr = _cacheManager.getAllImages();
                            else
                            {
                                // For a renamed directory, the path is registered with
                                // CacheMetaManager.AddCrossWaitItem before the folder is read from
                                // the cache.
                                if (backgroundWorkerParam.DirectoryRenamed)
                                {
                                    CacheMetaManager.AddCrossWaitItem(sStartingPoint);
                                }
                                imageMetaDataMgr = _cacheManager.getImagesinFolder(sStartingPoint);
                            }
                            if (imageMetaDataMgr != null)
                            {
                                foreach (imageMetaData iData in imageMetaDataMgr.Values)
                                {
                                    string sFullName = iData.getPropertyString("fullpath");

                                    if (backgroundWorkerParam != null && backgroundWorkerParam.BackgroundWorker.CancellationPending)
                                    {
                                        backgroundWorkerParam.CancellationOccurred = true;
                                        break;
                                    }

                                    FileInfo fileInfo = new FileInfo(sFullName);
                                    if (ShowThisFile(fileInfo))
                                    {
                                        try
                                        {
                                            if (!DoListViewPopulationPermissionKeysMatch(backgroundWorkerParam.ListViewPopulationPermissionKey))
                                                break;
                                            DataItemBase dataItem = this.CreateListViewFileDataItem(fileInfo, iData);

                                            GetDataSource().Add(dataItem);
                                            _nListViewItemCounter++;
                                            BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                                        }
                                        catch (PathTooLongException ex)
                                        {
                                            System.Console.WriteLine("Exception: " + ex.Message);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }

                    }
                    else if (sStartingPoint.ToLower().Contains(Constants.strurDriveMyMusicFullPath.ToLower()))
                    {
                        try
                        {
                            Dictionary<string, musicMetaData> musicMetaDataMgr = null;
                            if (ShowFilesOnly())
                                musicMetaDataMgr = _cacheManager.getAllMusic();
                            else
                                musicMetaDataMgr = _cacheManager.getMusicinFolders(sStartingPoint);
                            if (musicMetaDataMgr != null)
                            {
                                foreach (musicMetaData mData in musicMetaDataMgr.Values)
                                {
                                    string sFullName = mData.getPropertyString("fullpath");

                                    if (backgroundWorkerParam != null && backgroundWorkerParam.BackgroundWorker.CancellationPending)
                                    {
                                        backgroundWorkerParam.CancellationOccurred = true;
                                        break;
                                    }
                                    FileInfo fileInfo = new FileInfo(sFullName);
                                    if (ShowThisFile(fileInfo))
                                    {
                                        _nListViewItemCounter++;
                                        try
                                        {
                                            if (!DoListViewPopulationPermissionKeysMatch(backgroundWorkerParam.ListViewPopulationPermissionKey))
                                                break;

                                            DataItemBase dataItem = this.CreateListViewFileDataItem(fileInfo, mData);
                                            GetDataSource().Add(dataItem);
                                            BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                                        }
                                        catch (PathTooLongException ex)
                                        {
                                            System.Console.WriteLine("Exception: " + ex.Message);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    else if (sStartingPoint.ToLower().Contains(Constants.strurDriveMyVideosFullPath.ToLower()))
                    {
                        try
                        {
                            Dictionary<string, videoMetaData> videoMetaDataMgr = null;
                            if (ShowFilesOnly())
                                videoMetaDataMgr = _cacheManager.getAllVideos();
                            else
                                videoMetaDataMgr = _cacheManager.getVideoinFolder(sStartingPoint);
                            if (videoMetaDataMgr != null)
                            {
                                foreach (videoMetaData vData in videoMetaDataMgr.Values)
                                {
                                    string sFullName = vData.getPropertyString("fullpath");
                                    if (backgroundWorkerParam != null && backgroundWorkerParam.BackgroundWorker.CancellationPending)
                                    {
                                        backgroundWorkerParam.CancellationOccurred = true;
                                        break;
                                    }
                                    FileInfo fileInfo = new FileInfo(sFullName);
                                    if (ShowThisFile(fileInfo))
                                    {
                                        _nListViewItemCounter++;
                                        try
                                        {
                                            if (!DoListViewPopulationPermissionKeysMatch(backgroundWorkerParam.ListViewPopulationPermissionKey))
                                                break;

                                            DataItemBase dataItem = this.CreateListViewFileDataItem(fileInfo, vData);
                                            GetDataSource().Add(dataItem);
                                            BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                                        }
                                        catch (PathTooLongException ex)
                                        {
                                            System.Console.WriteLine("Exception: " + ex.Message);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                #endregion

                #region DiskIO
                if (!ShowFilesOnly() && Directory.Exists(sStartingPoint))// the directory may have been deleted by another thread.
                {
                    string[] sDirectories = null;
                    // If listing the subfolders fails, this level ends without adding any of them.
                    try
                    {
                        sDirectories = Directory.GetDirectories(sStartingPoint);
                    }
                    catch
                    {
                        return;
                    }

                    foreach (string sDirectory in sDirectories)
                    {
                        FileInfo fileInfo = new FileInfo(sDirectory);
                        // MustShowFolder lets folders through here without asking ShowThisFile.
                        if (MustShowFolder() || ShowThisFile(fileInfo))
                        {
                            // Exclude hidden files and directories
                            try
                            {
                                DirectoryInfo di = new DirectoryInfo(sDirectory);
                                if (!di.Exists || ((di.Attributes & FileAttributes.Hidden) != 0))
                                {
                                    continue;
                                }
                            }
                            catch
                            {
                            }
                                
                            if (!DoListViewPopulationPermissionKeysMatch(backgroundWorkerParam.ListViewPopulationPermissionKey))
                                break;

                            DataItemBase dataItem = this.CreateListViewFolderDataItem(fileInfo);
                            GetDataSource().Add(dataItem);
                            _nListViewItemCounter++;
                            BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);

                            // With ShowFolderOnly, each subfolder is recursed into, so the whole
                            // folder tree beneath the starting point is added.
                            if(this.ShowFolderOnly())
                            {
                                RecursiveBulkInitListViewFromCacheMetaManager(sDirectory, nUIUpdateFrequency, bRecurse, backgroundWorkerParam);
                            }

                        }
                    }
                }
                GetDataSource().FilterDataSource = false;
                #endregion
            }
            catch
            {
            }
        }

        /// <summary>
        /// Raises a view change whenever the added count is a multiple of the update interval, then
        /// turns events off again. The first hit raises Reset and later ones Refresh: with 1024,
        /// Reset at 1024 and Refresh at 2048; with 32, Reset at 32 and Refresh at 64. The interval
        /// is read on every call, so it follows the copy flag mid-run.
        /// </summary>
        protected virtual void BulkInitUIUpdate(int nItemsAdded, int nFrequency)
        {
            int nUpdateFrequency = GetBulkInitUIUpdateFrequency();
            if (nItemsAdded % nUpdateFrequency == 0)
            {
                // Responsive UI update mode
                try
                {
                    GetViewSource().EnableRaisingEvents = true;
                    bool bShouldBeReset = (nItemsAdded == nUpdateFrequency);
                    GetViewSource().RaiseCollectionChangeEvent(bShouldBeReset ? "Reset" : "Refresh");
                }
                finally
                {
                    GetViewSource().EnableRaisingEvents = false;
                }
            }
        }

        #region

        /// <summary>
        /// Runs the population on the worker thread. The finally removes the worker from
        /// _listBackgroundWorker, so a finished or failed run no longer gets CancelAsync from later
        /// runs.
        /// </summary>
        protected void OnBackgroundWorkerInitDataSource_DoWork(object sender, DoWorkEventArgs e) {

            try
            {
                BackgroundWorkerParam backgroundWorkerParam = e.Argument as BackgroundWorkerParam;
                try
                {
                    try
                    {
                        object temp = backgroundWorkerParam.StartingPoint;
                        if (temp != null)
                        {
                            BulkInitListViewHelper(temp, backgroundWorkerParam.RecurseIntoChildDirectory, backgroundWorkerParam);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Exception: " + ex.Message);
                    }
                }
                finally
                {
                    lock (_listBackgroundWorker)
                    {
                        _listBackgroundWorker.Remove(backgroundWorkerParam.BackgroundWorker);
                    }
                }
            }
            catch
            {

            }
        }
        #endregion

        /// <summary>
        /// Per-run state handed to the worker: starting point, recurse flag, the worker used for
        /// cancellation checks, the population id, and whether the run follows a folder rename.
        /// CancellationOccurred starts false, and the loops set it when they stop on a cancel
        /// request.
        /// </summary>
        protected class BackgroundWorkerParam
        {
            public object StartingPoint { get; set; }
            public bool RecurseIntoChildDirectory { get; set; }
            public BackgroundWorker BackgroundWorker { get; set; }
            public bool CancellationOccurred { get; set; }
            public int ListViewPopulationPermissionKey { get; set; }
            public bool DirectoryRenamed { get; set; }

            public BackgroundWorkerParam(object startingPoint, bool bRecurseIntoChildDirectory, BackgroundWorker backgroundWorker, int nListViewPopulationPermissionKey, bool bDirectoryRenamed)
            {
                StartingPoint = startingPoint;
                RecurseIntoChildDirectory = bRecurseIntoChildDirectory;
                BackgroundWorker = backgroundWorker;
                CancellationOccurred = false;
                ListViewPopulationPermissionKey = nListViewPopulationPermissionKey;
                DirectoryRenamed = bDirectoryRenamed;
            }
        }

        /// <summary>
        /// Directories always pass, and files go to ShowThisFile. If the attributes cannot be read,
        /// for example because the path has gone, the item passes.
        /// </summary>
        protected virtual bool ShowThisItem(string sFullPath)
        {
            bool bShow = true;
            try
            {
                FileAttributes fa = File.GetAttributes(sFullPath);
                if ((fa & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    bShow = true;
                }
                else
                {
                    bShow = ShowThisFile( new FileInfo(sFullPath));
                }
            }
            catch
            {
            }

            return bShow;
        }

        /// <summary>
        /// The base rejects every file; subclasses override this to choose which files a panel
        /// shows.
        /// </summary>
        protected virtual bool ShowThisFile(FileInfo file)
        {
            return false;
        }

        /// <summary>
        /// True only while the given key equals the current population id in the shared resource.
        /// Any error counts as a mismatch.
        /// </summary>
        protected virtual bool DoListViewPopulationPermissionKeysMatch(int nKey)
        {
            try
            {
                return _sharedResource.GetCurrentListViewPopulationThreadId() == nKey;
            }
            catch
            {
            }
            return false;
        }

        protected delegate void ThreadSafeDeactivateRenameTextBox();
        #endregion

        #region Listener Methods

        #region Action Methods

        
        /// <summary>
        /// Collects the paths of the selected items. An item flagged
        /// MoreThanOnePathFullViaCollection adds every path in its CoveredFullPaths list instead of
        /// its own name. Items that fail are skipped, and the result is never null.
        /// </summary>
        protected List<string> GetSelectedFilePathList()
        {
            List<string> selectedPathList = null;

            try
            {
                selectedPathList = new List<string>();

                List<ViewItemBase> selectedItems = this.GetListView().SelectedItems;

                foreach (ViewItemBase item in selectedItems)
                {
                    try
                    {
                        ListViewViewItem viewItem = item as ListViewViewItem;
                        if (viewItem.GetBoolProperty((int)ViewItemColumnKey.MoreThanOnePathFullViaCollection))
                        {
                            object o = viewItem.GetObjectProperty((int)ViewItemColumnKey.CoveredFullPaths);
                            if (o is List<string>)
                            {
                                foreach (string path in (List<string>)o)
                                {
                                    selectedPathList.Add(path);
                                }
                            }
                        }
                        else
                        {
                            selectedPathList.Add(viewItem.GetFullName());
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (selectedPathList == null)
                {
                    selectedPathList = new List<string>();
                }
            }
            return selectedPathList;
        }

        // *********************
        // *** Cut And Paste ***
        // *********************
        protected virtual void CutOrCopyFileToClipboard(bool bCut)
        {
            try
            {
                // Puts the selected paths on the clipboard as FileDrop data. A "Preferred
                // DropEffect" stream goes with them, whose first byte is 2 for cut or 5 for copy,
                // the values HandlePaste reads back. Nothing is placed when no path is selected.
                List<string> selectedPathList = GetSelectedFilePathList();

                if (selectedPathList == null || selectedPathList.Count == 0)
                {
                    return;
                }

                // Prepare the data that will be added into the clipboard
                IDataObject dataObject = new DataObject(DataFormats.FileDrop, selectedPathList.ToArray());

                // Each call builds a new four-byte stream, so every clipboard entry has its own.
                MemoryStream mStream = new MemoryStream(4);

                byte[] bytes;
                // The four bytes form a little-endian DWORD, and only the first byte varies.
                bytes = new byte[4] { (bCut ? (byte)2 : (byte)5), 0, 0, 0 };

                mStream.Write(bytes, 0, bytes.Length);
                dataObject.SetData("Preferred DropEffect", mStream);

                // Made a copy, waiting Paste action
                Clipboard.SetDataObject(dataObject);
            }
            catch
            {
            }
        }

        protected void ExecuteCutToClipboard()
        {
           bool bCut = true;
            CutOrCopyFileToClipboard(bCut);
        }

        protected void ExecuteCopyToClipboard()
        {
            bool bCut = false;
            CutOrCopyFileToClipboard(bCut);
        }

        /// <summary>
        /// Reads the FileDrop paths and the drop effect from the clipboard. For a cut or a copy it
        /// starts a background thread that moves or copies them into the current directory, passing
        /// paths, effect and main form handle in a Hashtable under keys 0 to 2. Returns the source
        /// paths, or null when the clipboard holds no files or an unknown effect.
        /// </summary>
        protected virtual string[] HandlePaste()
        {
            try
            {
                IDataObject dataObject = Clipboard.GetDataObject();
                if (!dataObject.GetDataPresent(DataFormats.FileDrop))
                {
                    return null;
                }

                string[] sourceDropFilePaths = (string[])dataObject.GetData(DataFormats.FileDrop);
                MemoryStream mStream = (MemoryStream)dataObject.GetData("Preferred DropEffect", true);

                // Only the low byte of the DWORD is read. Any value other than 2 or 5 falls to the
                // default branch, nothing is pasted and null is returned. The clipboard may hand
                // back the very stream the cut or copy wrote, so it is read from its start.
                mStream.Position = 0;
                int nDropEffect = mStream.ReadByte();
                switch (nDropEffect)
                {
                    // 2 and 5 are the two values CutOrCopyFileToClipboard writes.
                    case 2:// Cut
                    case 5:// Copy
                        {
                            Thread t = new Thread(new ParameterizedThreadStart(this.ExecutePasteFromClipboard));
                            // A background thread does not keep the process alive if the app exits
                            // during the operation.
                            t.IsBackground = true;
                            Hashtable objs = new Hashtable();
                            objs.Add(0, sourceDropFilePaths);
                            objs.Add(1, nDropEffect);
                            objs.Add(2, AppCommon.GetMainForm().Handle);
                            t.Start(objs);
                            bool bCut = ((nDropEffect == 2) ? true : false);
                            if (bCut)
                            {
                                // A cut clears the clipboard, so the moved files cannot be pasted
                                // a second time.
                                Clipboard.Clear();
                            }
                            return sourceDropFilePaths;
                        }


                    default:
                        break;
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Runs on the paste thread. The shell operation moves the files for a cut and copies them
        /// otherwise, with the main form as owner window. listView_AfterCompletePasteEvent runs
        /// afterwards.
        /// </summary>
        protected void ExecutePasteFromClipboard(Object ob)
        {
            try
            {
                // _sCurrentDirectory is read when the thread starts, so a later directory change
                // does not move the target.
                string destDirPath = _sCurrentDirectory;

                Hashtable objs = ob as Hashtable;
                string[] sourceDropFilePaths = objs[0] as string[];
                int nDropEffect = (int)objs[1];
                bool cut = (nDropEffect == 2);//Cut
                IntPtr handle = (IntPtr)objs[2];

                #region use shell dll to do copy&paste
                ShellFileOperation op = new ShellFileOperation();

                string[] sourceFiles = sourceDropFilePaths;

                // derive dest files
                string[] destFiles = new string[sourceDropFilePaths.Length];
                // Each target is the current directory plus the source file name: "D:\x\" and
                // "E:\m\song.mp3" give "D:\x\song.mp3".
                for (int i = 0; i < sourceDropFilePaths.Length; ++i)
                {
                    destFiles[i] = destDirPath.TrimEnd(new char[] { '\\' }) + "\\" + Path.GetFileName(sourceDropFilePaths[i]);
                }

                op.OwnerWindow = handle;
                op.SourceFiles = sourceFiles;
                op.DestFiles = destFiles;

                if (cut)
                {
                    //cut 
                    op.Operation = ShellFileOperation.FileOperations.FO_MOVE;
                    op.DoOperation(true);
                }
                else
                {
                    //copy
                    op.Operation = ShellFileOperation.FileOperations.FO_COPY;
                    op.DoOperation(true);
                }
                #endregion

                listView_AfterCompletePasteEvent();
            }
            catch
            {
            }
        }

        

        // +Create New Folder
        protected virtual string ExecuteCreateNewFolder(object args, bool bShowErrorMsg)
        {
            // Builds a unique folder path from args inside the current directory and creates the
            // folder with the watcher paused. Its folder item is then added, selected and scrolled
            // into view directly. A creation error clears AppCommon.NewFolderFullPath and is
            // rethrown to the outer catch, which shows a message if asked. The path is returned
            // either way.
            string sDestFilePath = AppCommon.GenerateUniqueNewFolderPath(_sCurrentDirectory, args.ToString());
            try
            {
                GetListView().DeselectAll(false);

                bool bEnableRaisingEvents = _fileSystemWatcher.EnableRaisingEvents;
                try
                {
                    // Pausing the watcher keeps this creation out of the buffered change events;
                    // the folder item is added below instead.
                    _fileSystemWatcher.EnableRaisingEvents = false;

                    AppCommon.NewFolderFullPath = sDestFilePath;
                    Directory.CreateDirectory(sDestFilePath);
                }
                catch
                {
                    AppCommon.NewFolderFullPath = string.Empty;
                    throw;
                }
                finally
                {
                    // The watcher goes back to its earlier state, even after a failure.
                    _fileSystemWatcher.EnableRaisingEvents = bEnableRaisingEvents;
                }

                try
                {
                    DataItemBase dataItem = GetListViewPopulationStrategy().CreateListViewFolderDataItem(new FileInfo(sDestFilePath));
                    GetDataSource().Add(dataItem);
                    
                    if (dataItem != null)    
                    {
                        GetListView().SelectItem(dataItem, true, false);
                        GetListView().MakeItemVisible(dataItem, false);
                    }
                }
                catch
                {
                }
                return sDestFilePath;

            }
            catch
            {
                if (bShowErrorMsg)
                {
                    MessageBox.Show(LocalizationWrapper.GetLocalizationText("ERROR_MSG_UNKNOWN_DIRECTORY_CREATION_EXCEPTION"));
                }
            }
            return sDestFilePath;
        }

        /// <summary>
        /// Opens the rename editor on the Name column of the single selected item.
        /// EnableRenameMenuItem must allow it first, and it prompts and removes the item if its
        /// file is gone.
        /// </summary>
        protected virtual void ActivateRenameTextBox(object arg)
        {
            try
            {
                _sOriginalItemNameBeforeRename = string.Empty;

                List<ViewItemBase> items = _listView.SelectedItems;
                if (!this.EnableRenameMenuItem(items, true))
                {
                    return;
                }

                IListViewItemRenameHandler itemRenameHandler = GetItemRenameHandler(_listView, items[0]);
                itemRenameHandler.ActivateTextBox(ViewItemColumnKey.Name);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Closes the editor through the shared rename handler. Does nothing when no handler has
        /// been created yet.
        /// </summary>
        protected void DeactivateRenameTextBox()
        {
            try
            {
                if (_itemRenameHandler != null)
                {
                    _itemRenameHandler.DeactivateTextBox();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Turning CausesValidation off before hiding keeps the hide from running the rename in
        /// Validating.
        /// </summary>
        protected void DeactivateRenameTextBoxHelper()
        { 
            _textBoxInPlaceEdit.CausesValidation = false; // cancel our TextBox's Validating event
            _textBoxInPlaceEdit.Visible = false;
        }

        /// <summary>
        /// Hands the path to Process.Start. Failures such as a missing file are swallowed.
        /// </summary>
        protected virtual void LaunchExternalApp(string sFilePath)
        {
            try
            {
                Process.Start(sFilePath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Marks every item in the view source as selected, then refreshes the list view.
        /// </summary>
        public virtual void HandleSelectAllItems()
        {
            try
            {
                GetViewSource().SetAllSelectStatus(true);
                GetListView().Refresh();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Restarts population of the current directory, using the subclass's child-directory
        /// option.
        /// </summary>
        protected virtual void HandleRefresh()
        {
            try
            {
                if (!string.IsNullOrEmpty(_sCurrentDirectory))
                {
                    StartBulkInitListView(new StartBulkInitListViewParam(_sCurrentDirectory, GetIncludeFilesInChildDirectoriesOption()));
                }
            }
            catch
            {
            }
        }
        #endregion
        
        #region Open

        protected virtual void OpenSelectedItems()
        {
            try
            {
                if (GetListView() == null || GetDataSource() == null || GetViewSource() == null)
                    return;

                List<ViewItemBase> items = GetListView().SelectedItems;
                if (items.Count > 0)
                {
                    ListViewViewItem itemSource = items[0] as ListViewViewItem;
                    LaunchExternalApp(itemSource.GetFullName()); // current just open the first file
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Delete

        /// <summary>
        /// Asks for confirmation before deleting. The wording is for read-only files when any
        /// selected path, or anything inside a selected folder, is read-only. Nothing happens if
        /// any source is missing or EnableDeleteMenuItem refuses the selection.
        /// </summary>
        protected virtual void DeleteSelectedItems()
        {
            if (GetListView() == null || GetDataSource() == null || GetViewSource() == null)
            {
                return;
            }

   
            string sMessage = string.Empty;

            try
            {
                List<ViewItemBase> selectedItems = GetListView().SelectedItems;
                if (!this.EnableDeleteMenuItem(selectedItems))
                {
                    return;
                }

                // Check mode: this stops at the first read-only path and changes nothing.
                bool containsSystemReadOnlyFiles = CheckForReadOnlyFiles(selectedItems, false);
                if (containsSystemReadOnlyFiles)
                {
                    sMessage = LocalizationWrapper.GetLocalizationText("PRM_DELETE_READ_ONLY_CONFIRMATION_PROMPT_GENERIC");
                }
                else
                {
                    sMessage = LocalizationWrapper.GetLocalizationText("PRM_DELETE_CONFIRMATION_PROMPT_GENERIC");
                }

                DialogResult dr = DialogResult.No;
                bool bUseAdvancedDialog = true;
                if (bUseAdvancedDialog)
                {
                    dr = UrDriveCommon.ShowQuestion(sMessage, "urDrive");
                }
                else
                {
                    dr = MessageBox.Show(sMessage, "urDrive", MessageBoxButtons.YesNo);
                }


                if (dr == DialogResult.Yes)
                {
                    //we will "open up" attributes b4 delete, so that we will not get "Access denied" exceptions as a result
                    CheckForReadOnlyFiles(selectedItems, true);
                    DeleteSelectedItems(selectedItems);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// With view events off, removes each item from the data source before deleting its file. A
        /// failure on one item shows its message and the loop goes on. Events come back with a
        /// Refresh only when no population worker is listed; otherwise the running worker's final
        /// event redraws.
        /// </summary>
        protected virtual void DeleteSelectedItems(List<ViewItemBase> selectedItems)
        {
            try
            {
                try
                {
                    GetViewSource().EnableRaisingEvents = false;
                    foreach (ViewItemBase item in selectedItems)
                    {
                        ListViewViewItem viewItem = item as ListViewViewItem;
                        try
                        {
                            GetDataSource().Remove(viewItem.DataItem);
                            DeleteActualFile(viewItem);
                        }
                        catch (Exception exception)
                        {
                            DialogResultHelper.SysInformation(exception.Message.ToString(),"urDrive");
                        }
                    }
                }
                catch
                {
                }
            }
            finally
            {
                if (_listBackgroundWorker.Count == 0)
                { 
                    _viewSource.EnableRaisingEvents = true;
                    _viewSource.RaiseCollectionChangeEvent("Refresh");
                }
            }
        }

        /// <summary>
        /// Deletes only items flagged PhysicalFileExists. A collection item deletes each covered
        /// path and calls PostFileDeletionProcessing for each one. A directory is deleted with its
        /// contents, and a song the player reports as current is handled separately below. Any
        /// other file uses File.Delete.
        /// </summary>
        protected virtual void DeleteActualFile(ListViewViewItem viewItem)
        {
            try
            {
                bool bPhysicalFileExists = viewItem.GetBoolProperty((int)ViewItemColumnKey.PhysicalFileExists);
                if (bPhysicalFileExists)
                {
                    bool bMoreThanOnePathFullInCollection = viewItem.GetBoolProperty((int)ViewItemColumnKey.MoreThanOnePathFullViaCollection);
                    if (bMoreThanOnePathFullInCollection)
                    {
                        object v = viewItem.GetObjectProperty((int)ViewItemColumnKey.CoveredFullPaths);
                        if (v is List<string>)
                        {
                            List<string> sCoveredFullPaths = (List<string>)v;
                            foreach (string sCoveredFullPath in sCoveredFullPaths)
                            {
                                try
                                {
                                    File.Delete(sCoveredFullPath);

                                    PostFileDeletionProcessing(sCoveredFullPath);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            string sFilePath = viewItem.GetFullName();

                            bool bIsDirectory = viewItem.IsDirectory();
                            if (bIsDirectory)
                            {
                                Directory.Delete(sFilePath ,true);
                            }
                            else// the playing music file is released first and deleted through the shell.
                            {
                                // Compared ignoring case against the player's current song path.
                                if (string.Compare(Mp3PlayerInfo.GetInstance().CurrentSongFullPath, sFilePath, true) == 0)
                                {
                                    Mp3PlayerInfo.GetInstance().Reset();

                                    // To avoid the error that the file is in use by another process
                                    try
                                    {
                                        ShellFileOperation op = new ShellFileOperation();
                                        string[] sourceFiles = new string[1] { sFilePath };
                                        op.Operation = ShellFileOperation.FileOperations.FO_DELETE;
                                        op.SourceFiles = sourceFiles;
                                        op.DoOperation(false);
                                    }
                                    catch { }
                                }
                                else
                                {
                                    File.Delete(sFilePath);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Hook run after each covered path is deleted; it does nothing in the base.
        /// </summary>
        protected virtual void PostFileDeletionProcessing(string sFilePath)
        {
        }

        #region Read-only files: ask before deleting, then clear the attribute
        /// <summary>
        /// Works in two modes. With bRemoveReadOnlyAttribute false, it reports whether any path is
        /// read-only and returns at the first one. With true, it clears the flag on every read-only
        /// file it reaches and reports whether it cleared any. Collection items are checked path by
        /// path.
        /// </summary>
        protected bool CheckForReadOnlyFiles(List<ViewItemBase> items, bool bRemoveReadOnlyAttribute)
        {
            bool bContainsReadOnlyFlag = false;
            try
            {
                foreach (ViewItemBase item in items)
                {
                    ListViewViewItem viewItem = item as ListViewViewItem;
                    if (viewItem != null)
                    {
                        bool bMoreThanOnePathFullInCollection = viewItem.GetBoolProperty((int)ViewItemColumnKey.MoreThanOnePathFullViaCollection);
                        if (bMoreThanOnePathFullInCollection)
                        {
                            object v = viewItem.GetObjectProperty((int)ViewItemColumnKey.CoveredFullPaths);
                            if (v is List<string>)
                            {
                                List<string> sCoveredFullPaths = (List<string>)v;
                                foreach (string sCoveredFullPath in sCoveredFullPaths)
                                {
                                    try
                                    {
                                        bool b = CheckForReadOnlyFilesHelperRecursive(sCoveredFullPath, bRemoveReadOnlyAttribute);
                                        if (!bContainsReadOnlyFlag)
                                            bContainsReadOnlyFlag = b;

                                        // In check mode, the first read-only path ends the scan of
                                        // this collection, and the check below then ends the whole
                                        // selection.
                                        if (!bRemoveReadOnlyAttribute)
                                        {
                                            if (bContainsReadOnlyFlag)
                                                break;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        else
                        {
                            string sFilePath = viewItem.GetFullName();
                            try
                            {
                                bool b = CheckForReadOnlyFilesHelperRecursive(sFilePath, bRemoveReadOnlyAttribute);
                                if (!bContainsReadOnlyFlag)
                                    bContainsReadOnlyFlag = b;
                            }
                            catch
                            {
                            }
                        }
                        if (!bRemoveReadOnlyAttribute)
                        {
                            if (bContainsReadOnlyFlag)
                                return true;
                        }
                    }
                }
            }
            catch
            {
            }
            return bContainsReadOnlyFlag;
        }

        /// <summary>
        /// Searches a directory recursively, its own files first and then its subfolders; a file is
        /// checked directly. Only files have the flag changed, never directories. An empty path, or
        /// attributes that cannot be read, gives false.
        /// </summary>
        protected bool CheckForReadOnlyFilesHelperRecursive(string sFullPath, bool bRemoveReadOnlyAttribute)
        {
            bool bContainsReadOnlyFlag = false;

            try
            {
                if (string.IsNullOrEmpty(sFullPath))
                    return bContainsReadOnlyFlag;

                FileAttributes fa = File.GetAttributes(sFullPath);
                if ((fa & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    try
                    {
                        string[] sFiles = Directory.GetFiles(sFullPath);
                        foreach (string sFile in sFiles)
                        {
                            FileAttributes faChild = File.GetAttributes(sFile);
                            if ((faChild & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                            {
                                if (bRemoveReadOnlyAttribute)
                                {
                                    File.SetAttributes(sFile, faChild & (~FileAttributes.ReadOnly));
                                    bContainsReadOnlyFlag = true;
                                }
                                else
                                {
                                    return true;
                                }
                            }
                        }
                    }
                        catch
                {
                        }

                    try
                    {
                        string[] sDirectories = Directory.GetDirectories(sFullPath);
                        foreach (string sDirectory in sDirectories)
                        {
                            if(CheckForReadOnlyFilesHelperRecursive(sDirectory, bRemoveReadOnlyAttribute))
                            {
                                if (bRemoveReadOnlyAttribute)
                                {
                                    bContainsReadOnlyFlag = true;
                                }
                                else
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                else if ((fa & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    if (bRemoveReadOnlyAttribute)
                    {
                        try
                        {
                            File.SetAttributes(sFullPath, fa & (~FileAttributes.ReadOnly));
                            bContainsReadOnlyFlag = true;
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            catch
            { 
            }

            return bContainsReadOnlyFlag;
        }
        #endregion
        #endregion

        #region EnableMenuItem

        /// <summary>
        /// Requires a non-empty selection. The first item with no path, a system folder, or
        /// AllowDeletion false stops the check: ordinary list views then refuse, but an apps list
        /// view allows it. Example: three items where the second is a system folder gives false
        /// normally and true in the apps view.
        /// </summary>
        protected virtual bool EnableDeleteMenuItem(List<ViewItemBase> selectedItems)
        {
            bool enable = false;

            try
            {
                enable = (selectedItems.Count > 0);
                if (enable)
                {
                    string sFullPath;
                    foreach (ViewItemBase item in selectedItems)
                    {
                        sFullPath = item.GetProperty((int)ViewItemColumnKey.FullPath);

                        // Not allow to delete: null
                        // Not allow to delete singly: DefaultPhotos\Default Images
                        if (string.IsNullOrEmpty(sFullPath) || AppCommon.IsUrDriveSystemFolder(sFullPath) || !item.GetBoolProperty((int)ViewItemColumnKey.AllowDeletion))
                        {
                            enable = false;

                            if (!GetListView().IsAppsListView)
                                break;
                            else
                            {
                                enable = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch
            { 
            }

            return enable;
        }

        /// <summary>
        /// Allows rename only for exactly one selected item whose path is not a urDrive system
        /// folder. With the prompt flag set and a single-path item, a file or folder missing on
        /// disk shows a message, turns rename off and removes the item from the data source.
        /// </summary>
        protected virtual bool EnableRenameMenuItem(List<ViewItemBase> selectedItems, bool bPromptToRemoveInvalidFile)
        {
            bool enable = false;

            try
            {
                if (selectedItems != null)
                {
                    enable = (selectedItems.Count == 1);

                    if (enable)
                    {
                        string sFullName = selectedItems[0].GetProperty((int)ViewItemColumnKey.FullPath);

                        // Can't modify
                        if (string.IsNullOrEmpty(sFullName) || AppCommon.IsUrDriveSystemFolder(sFullName))
                        {
                            enable = false;
                        }
                    }
                }
            }
            catch
            {
            }

            // Invalid file handling
            try
            {
                if (enable)
                {
                    if (bPromptToRemoveInvalidFile && !selectedItems[0].GetBoolProperty((int)ViewItemColumnKey.MoreThanOnePathFullViaCollection))
                    {
                        string sFileToRename = selectedItems[0].GetProperty((int)ViewItemColumnKey.FullPath);
                        bool bFileIsMissing = false;

                        bool bIsFile = selectedItems[0].GetBoolProperty((int)ViewItemColumnKey.IsFileInfo);
                        if (bIsFile)
                        {
                            if (!File.Exists(sFileToRename))
                            {
                                bFileIsMissing = true;
                            }
                        }
                        else
                        {
                            if (!Directory.Exists(sFileToRename))
                            {
                                bFileIsMissing = true;
                            }
                        }

                        if (bFileIsMissing)
                        {
                            UrDriveCommon.ShowInformation(LocalizationWrapper.GetLocalizationText("ERROR_MSG_PHYSICAL_FILE_MISSING_WHEN_RENAMING_ITEM"), "urDrive");
                            enable = false;

                            GetDataSource().Remove(sFileToRename);
                        }
                    }
                }
            }
            catch
            {
            }

            return enable;
        }

        protected virtual bool EnableCutMenuItem() { return true; }
        protected virtual bool EnableCopyMenuItem() { return true; }
        /// <summary>
        /// Paste is offered only when the clipboard holds FileDrop data. A clipboard error leaves
        /// it off.
        /// </summary>
        protected virtual bool EnablePasteMenuItem()
        {
            bool enable = false;
            try
            {
                IDataObject dataObject = Clipboard.GetDataObject();
                enable = dataObject.GetDataPresent(DataFormats.FileDrop);
            }
            catch
            {
            }
            return enable;
        }
        #endregion

        #region Panel Drag and Drop
        /// <summary>
        /// The base returns empty, so drops go to the item under the cursor.
        /// </summary>
        protected virtual string GetPreferredFileDropDirectory()
        {
            return string.Empty;
        }

        /// <summary>
        /// Chooses the drop target: the subclass's preferred folder if it has one, else the folder
        /// under the cursor, the parent of a file under it, or currentFilePath over empty space.
        /// The drop is recorded with the strategy so the first arriving item can be made visible.
        /// The copy flag switches bulk updates to the quick interval, and FileManager copies the
        /// files.
        /// </summary>
        protected virtual void _listView_PanelDragDrop(object sender, DragEventArgs e)
        {
            try
            {
                string[] sourceDropFilePaths = e.Data.GetData(DataFormats.FileDrop, false) as string[];

                string sDestFolderFullPath = this.GetPreferredFileDropDirectory();
                if(string.IsNullOrEmpty(sDestFolderFullPath))
                {
                    // Drop coordinates are screen-based, so they are turned into panel client
                    // coordinates before the hit test.
                    System.Drawing.Point point = this._listView.GetUListViewPanel().PointToClient(new Point(e.X, e.Y));
                    ViewItemBase item = _listView.GetItemByPosition(point);

                    ListViewViewItem viewItem = item as ListViewViewItem;

                    if (viewItem != null)
                    {
                        if (viewItem.IsDirectory())
                        {
                            sDestFolderFullPath = viewItem.GetFullName();
                        }
                        else
                        {
                            sDestFolderFullPath = Path.GetDirectoryName(viewItem.GetFullName());
                        }
                    }
                    else
                    {
                        sDestFolderFullPath = currentFilePath;
                    }
                }
                // user drag and drop
                if (this.GetListViewPopulationStrategy() != null)
                {
                    this.GetListViewPopulationStrategy().AddUserDroppedOrPastedFiles(sDestFolderFullPath, sourceDropFilePaths);
                    this.GetListViewPopulationStrategy().SetMakeFirstDroppedOrPastedItemVisible(true);
                }

                // Switches bulk updates to the quick interval of 32;
                // listView_AfterCompleteDragDropEvent switches it back when the copy ends.
                AppCommon.SetFileCopyInProgress(true);

                FileManagerBase fileMgr = new FileManager();
                fileMgr.AfterCompleteDragDropEvent += new FileManagerBase.AfterCompleteDragDropDelegate(listView_AfterCompleteDragDropEvent);
                fileMgr.DoDragDrop(sDestFolderFullPath, sourceDropFilePaths, _listView.Handle);

                // Clears the selection once the copy has been handed to FileManager.
                GetViewSource().ClearAllSelectStatus();

            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears the copy flag set at drop time, which returns bulk updates to 1024.
        /// </summary>
        protected virtual void listView_AfterCompleteDragDropEvent()
        {
            try
            { 
                AppCommon.SetFileCopyInProgress(false);
            }
            catch
            {
            }
        }

        protected virtual void listView_AfterCompletePasteEvent()
        {
        }

        #region Data item creation
        protected virtual DataItemBase CreateListViewFolderDataItem(FileInfo fileInfo)
        {
            return GetListViewPopulationStrategy().CreateListViewFolderDataItem(fileInfo);            
        }


        /// <summary>
        /// Wraps the strategy's factory and returns null if it throws.
        /// </summary>
        protected virtual DataItemBase CreateListViewFileDataItem(FileInfo fileInfo, mediaMetaData mediaMetaData)
        {
            DataItemBase dataItemBase = null;
            try
            {
                dataItemBase = GetListViewPopulationStrategy().CreateListViewFileDataItem(fileInfo, mediaMetaData);
            }
            catch
            {
            }

            return dataItemBase;
        }
        #endregion
        #endregion

        #region System Events Monitor

        /// <summary>
        /// Points the watcher at the current directory and turns it on; an empty directory leaves
        /// it unchanged. Subdirectories are not watched, because IncludeSubdirectories keeps its
        /// default of false.
        /// </summary>
        protected virtual void SetUpSystemListeners()
        {
            try
            {
                if (!string.IsNullOrEmpty(_sCurrentDirectory))
                {
                    _fileSystemWatcher.Path = _sCurrentDirectory;
                    _fileSystemWatcher.EnableRaisingEvents = true;
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Dropped or pasted items detection
        /// <summary>
        /// Clears the strategy's record of dropped or pasted files at the start of each population.
        /// </summary>
        protected void ResetUserDroppedOrPastedFilesDetectionParams()
        {
            try
            {
                GetListViewPopulationStrategy().ResetUserDroppedOrPastedFilesDetectionParms();
            }
            catch
            {
            }
        }

        #region Rename activation after population
        
        /// <summary>
        /// After population, selects and scrolls to the item the shared rename hint names. Its
        /// editor opens if the hint's population id is still current and is closed otherwise. The
        /// hint is cleared in finally, so it applies to one run only.
        /// </summary>
        protected void ListViewItemPopulationCompleted()
        {
            try
            {
                try
                {
                    ListViewItemRenameActivationHint hint = this._sharedResource.GetHintOfListViewItemToActivate();
                    if (hint != null)
                    {
                        try
                        {
                            ViewItemBase item = this.GetViewSource().GetItem(hint.ItemKey, (int)ViewItemColumnKey.FullPath);
                            if (item != null)
                            {
                                this.GetViewSource().ClearAllSelectStatusExcept(item, true);
                                this.GetListView().MakeItemVisible(item, true);

                                if (this.DoListViewPopulationPermissionKeysMatch(hint.ListViewPopulationThreadId))
                                { 
                                    this.ActivateRenameTextBox(null);
                                }
                                if (!this.DoListViewPopulationPermissionKeysMatch(hint.ListViewPopulationThreadId))
                                { 
                                    this.DeactivateRenameTextBox();
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }
            finally
            {
                _sharedResource.ResetKeyOfListViewItemToActivate();
            }
        }
        #endregion
        #endregion

        #region Search progress indicator
        /// <summary>
        /// Hook called when a search starts; it does nothing in the base.
        /// </summary>
        protected virtual void ShowSearchInProgressIndicator()
        {
        }
        #endregion
        #endregion

        #endregion

        #endregion
    }
}
