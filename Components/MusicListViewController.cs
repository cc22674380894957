/*
 * Drives the music list view. It fills the view from the music metadata cache or from a loaded
 * playlist, and it answers app messages for importing, for adding songs to playlists and for the
 * player's next and previous requests. A tree selection sets _isLoadPlayList and _playListItem,
 * and StartBulkInitListView then either passes a path to the base class or populates a category
 * tile itself. Population ends in RecursiveBulkInitListViewFromCacheMetaManager or LoadPlayList.
 * The filter in _currentMusicFilter is copied into the list view and the
 * MyMusicPopulationStrategy, and the population and watcher handlers read it there. Songs are
 * added to a playlist only through the URDRIVE_PLAYLIST_ADDINGMP3 message, which the context menu,
 * drops and pastes all send.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using urDrive.WindowsFormsControlLibrary;
using urDrive.Utility;
using urDrive.Business;

namespace urDrive.Components
{
    public class MusicListViewController : ListViewControllerBase
    {
        public override void CreateDataSourceController()
        {
            // Pairs the inherited controller name with the inherited data source in a
            // MyMusicListViewDataSourceController.
            _dataSourceController = new MyMusicListViewDataSourceController(mSName, _dataSource);
        }

        /// <summary>
        /// True while a playlist, rather than a folder or other node, is selected in the tree. It
        /// sends population to LoadPlayList, hides the import menu items, disables cut and paste,
        /// and clears the music watcher's listened path.
        /// </summary>
        private bool _isLoadPlayList = false;
        /// <summary>
        /// The selected playlist, null outside playlist mode. LoadPlayList, Populate,
        /// DeleteActualFile and the drop and paste handlers read it.
        /// </summary>
        private PlayListItem _playListItem = null;
        /// <summary>
        /// The last tree selection that was not a playlist; it is rewritten on every selection
        /// change.
        /// </summary>
        private Object _currentNodeData = null;
        /// <summary>
        /// The playlist most recently passed to URDRIVE_PLAYLIST_ADDINGMP3.
        /// playlistsender_PropertyChanged updates songs in it when their metadata arrives later.
        /// </summary>
        private PlayListItem processingPlayList = null;
        /// <summary>
        /// Set by _listView_PanelDragDrop so that listView_AfterCompleteDragDropEvent can read the
        /// dropped file list; it is null until the first drop.
        /// </summary>
        private DragEventArgs _DragEventArgs = null;
        /// <summary>
        /// Paths read by HandlePaste and consumed by listView_AfterCompletePasteEvent.
        /// </summary>
        private String[] sourceFiles = null;

        /// <summary>
        /// Asks for a new playlist. It is created in InitContextMenu and labelled in LocalizeText.
        /// </summary>
        protected MenuItem _mnuItemCreateNewPlayList = null;
        /// <summary>
        /// Its entries, one per playlist, are rebuilt each time the context menu opens.
        /// </summary>
        protected MenuItem _submenuAddToPlayList = null;

        /// <summary>
        /// All lists songs. Album, Artist or Genre list category tiles at the root in thumbnails
        /// view, and they make StartPlayingASongFromVisibleList return without playing.
        /// </summary>
        protected MusicFilterMode _currentMusicFilter = MusicFilterMode.All;

        /// <summary>
        /// Stores the filter in three places, in order: this field, the list view and the
        /// population strategy. A single catch covers all three, so a failing step leaves the later
        /// ones unchanged while the field already holds the new mode.
        /// </summary>
        public void SetMusicFilterMode(MusicFilterMode mode)
        {
            try
            {
                _currentMusicFilter = mode;
                GetListView().UpdateMusicFilterMode(_currentMusicFilter);
                ((MyMusicPopulationStrategy)
                    (GetListViewPopulationStrategy())).CurrentMusicFilter = _currentMusicFilter;
            }
            catch { }
        }

        protected string _sCurrentCategoryInstanceMember = String.Empty; // the current artist name, album name, or genre name

        #region Constructors and Destructors
        /// <summary>
        /// Subscribes to SizeChanged so the header text spacing is recomputed whenever the list
        /// view is resized.
        /// </summary>
        public MusicListViewController(string sName, UListView listView, Messenger mediator)
            : base(sName, listView, mediator)
        {
            try
            {
                listView.SizeChanged += new EventHandler(listView_SizeChanged);
            }
            catch (Exception e)
            {
                
            }
        }        
        #endregion Constructors and Destructors

        #region ListViewControllerBase implementation
        protected override ListViewControllerType GetControllerType()
        {
            return ListViewControllerType.MyMusic;
        }

        /// <summary>
        /// Base initialisation runs first. Next, this list view is given to the shared
        /// MusicPlaybackManager, replacing any earlier one. Then the controller registers for the
        /// tree message and for the app-level player, filter, playlist and import messages handled
        /// in OnMessageNotification. A missing messenger only skips its own registration.
        /// </summary>
        protected override void InitControl()
        {
            try
            {
                base.InitControl();
                ListViewControllerBase.MusicPlaybackManager.MusicListView = GetListView();
                if (GetIntraPanelMessenger() != null)
                {
                    GetIntraPanelMessenger().Register(this,
                        new String[] { "treeViewSelectionChanged" });
                }
                if (GetAppLevelMessenger() != null)
                {
                    GetAppLevelMessenger().Register(this,
                        new String[] { "URDRIVE_MP3PLAYER_PREPARE_PREVIOUSSONG",
                                                    "URDRIVE_MP3PLAYER_PREPARE_NEXTSONG",
                                                    "URDRIVE_MP3PLAYER_PREPARE_NEXTSONG_INVOKED_BY_USER",
                                                    "MY_MUSIC_PRESET_FILTER_CHANGED",
                                                    "URDRIVE_PLAYLIST_ADDINGMP3",
                                                    "URDRIVE_MP3PLAYER_START_PLAYING_A_SONG_FROM_VISIBLE_PLAYLIST",
                                                    "ImportFilesToMyMusic",
                                                    "ImportFolderToMyMusic"});

                }
            }
            catch { }
        } // InitControl()

        /// <summary>
        /// Adds six columns in display order: an image column 30 wide with an empty header, a title
        /// column 190 wide, then artist, album, time and genre columns 90 wide each. Headers come
        /// from DataPoolsWrapper selector values. Nothing is added when no list view is attached.
        /// </summary>
        public override void CreateListViewColumns()
        {
            if (GetListView() != null)
            {
                string sEmptyHeaderText = string.Empty;
                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(sEmptyHeaderText, 30, (int)ViewItemColumnKey.Image, false, false));
                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(DataPoolsWrapper.UrDriveVariablesSelectorEnum.UrDriveName, 190, (int)ViewItemColumnKey.Str_Title, -1));
                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(DataPoolsWrapper.UrDriveVariablesSelectorEnum.UrDriveAttribute, 90, (int)ViewItemColumnKey.Artist, -1));
                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(DataPoolsWrapper.UrDriveVariablesSelectorEnum.UrDriveCreationTime, 90, (int)ViewItemColumnKey.Str_Album, -1));
                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(DataPoolsWrapper.UrDriveVariablesSelectorEnum.UrDriveModifyTime, 90, (int)ViewItemColumnKey.Str_Time, -1));
                GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(DataPoolsWrapper.UrDriveVariablesSelectorEnum.UrDriveFullPath, 90, (int)ViewItemColumnKey.Genre, -1));
            }
        }

        protected override void InitData()
        {
            // Every population starts at the music root.
            currentFilePath = Constants.strurDriveMyMusicFullPath;
        }

        /// <summary>
        /// Directories are never shown, because files from every child folder are listed flat (see
        /// GetIncludeFilesInChildDirectoriesOption). If the attributes cannot be read, the catch
        /// leaves bRetVal true and the item is shown.
        /// </summary>
        protected override bool ShowThisItem(String sFullPath)
        {
            bool bRetVal = true;
            try
            {
                FileAttributes fileAttributes = File.GetAttributes(sFullPath);
                if ((fileAttributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    bRetVal = false;    // do not display directories
                }
                else
                {
                    bRetVal = ShowThisFile(new FileInfo(sFullPath));
                }
            }
            catch
            {
            }
            return bRetVal;
        } // ShowThisItem()

        protected override bool ShowThisFile(FileInfo fi)
        {
            // Matches the lowercased extension, including its dot, so "Song.MP3" is tested as
            // ".mp3" against lstMusicFilter.
            return (AppCommon.DataPool.lstMusicFilter.Contains(fi.Extension.ToLower()) == true);
        }

        protected override bool GetIncludeFilesInChildDirectoriesOption() 
        {
            // Tells the base population to include files from all subfolders of the start
            // directory.
            return true;
        }

        /// <summary>
        /// Dispatches panel and app messages; anything not listed goes to the base class. Most
        /// branches swallow exceptions, so a failed message leaves the view as it was.
        /// </summary>
        public override void OnMessageNotification(String message, Object args)
        {
            switch (message)
            {
                case "ImportFilesToMyMusic":
                    ImportFilesToUSB();
                    break;
                case "ImportFolderToMyMusic":
                    ImportFoldersToUSB();
                    break;
                case "UListView_ChangeToDetailsView":
                    // Only the active controller reacts, and only when the mode actually changes.
                    // Details view hides the preset filter bar and resets the filter to All so
                    // that songs are listed. The view source is reinitialised before the display
                    // mode changes, and the list is then repopulated from the music root.
                    try
                    {
                        if (Active && GetListView().DisplayMode != UListViewDisplayMode.Details)
                        {
                            GetListView().ShowMusicPresetFilters(false);
                            SetMusicFilterMode(MusicFilterMode.All);
                            ReinitViewSource();
                            GetListView().DisplayMode = UListViewDisplayMode.Details;
                            StartBulkInitListView(Constants.strurDriveMyMusicFullPath);
                        }
                    }
                    catch {}
                    break;
                case "UListView_ChangeToThumbnailsView":
                    // Thumbnails view shows the filter bar and starts on Album, so the root
                    // population builds album tiles instead of songs.
                    try
                    {
                        if (Active && GetListView().DisplayMode != UListViewDisplayMode.Thumbnails)
                        {
                            GetListView().ShowMusicPresetFilters(true);
                            SetMusicFilterMode(MusicFilterMode.Album);
                            ReinitViewSource();
                            GetListView().DisplayMode = UListViewDisplayMode.Thumbnails;
                            StartBulkInitListView(Constants.strurDriveMyMusicFullPath);
                        }
                    }
                    catch {}
                    break;
                case "treeViewSelectionChanged":
                    try
                    {
                        OnTreeViewSelectionChanged(args);
                    }
                    catch {}
                    break;
                case "URDRIVE_MP3PLAYER_START_PLAYING_A_SONG_FROM_VISIBLE_PLAYLIST":
                    {
                        this.StartPlayingASongFromVisibleList();
                    }
                    break;
                case "URDRIVE_MP3PLAYER_PREPARE_PREVIOUSSONG":
                    {
                        this.MoveToPreviousSong(args);
                    }
                    break;
                case "URDRIVE_MP3PLAYER_PREPARE_NEXTSONG":
                    {
                        this.MoveToNextSong(args, false);
                    }
                    break;
                case "URDRIVE_MP3PLAYER_PREPARE_NEXTSONG_INVOKED_BY_USER":
                    {
                        this.MoveToNextSong(args, true);
                    }
                    break;

                case "MY_MUSIC_PRESET_FILTER_CHANGED":
                    {
                        // args carries a boxed MusicFilterMode; any other payload is ignored. The
                        // list is repopulated from the root under the new filter.
                        try
                        {
                            if (Active && args is MusicFilterMode)
                            {
                                SetMusicFilterMode((MusicFilterMode) args);
                                StartBulkInitListView(Constants.strurDriveMyMusicFullPath);
                            }
                        }
                        catch
                        {
                        }
                    }
                    break;
                case "URDRIVE_PLAYLIST_ADDINGMP3":
                    {
                        // args is a Hashtable with the keys "PlayList", "sourceFiles" and an
                        // optional "bUpdateTreeViewSelection". Source paths are mapped to
                        // playlist-relative paths. Entries already in the playlist can be dropped
                        // after asking the user, and the rest become MusicItem entries carrying
                        // cached metadata.
                        Hashtable addingArgs = args as Hashtable;
                        PlayListItem playList = addingArgs["PlayList"] as PlayListItem;
                        processingPlayList = playList;
                        String[] sourceFiles = addingArgs["sourceFiles"] as String[];
                        // Defaults to true when the key is absent. A value that is not a bool
                        // makes the cast throw, and the default remains.
                        bool blnUpdateTreeViewSelection = true;
                        try
                        {
                            if (addingArgs["bUpdateTreeViewSelection"] != null)
                                blnUpdateTreeViewSelection = (bool)addingArgs["bUpdateTreeViewSelection"];
                        }
                        catch { 
                        }
                        //add to playlist
                        Hashtable lstAddPlayListItemResult = new Hashtable();

                        // Each source adds its full path as the key and, as the value, the
                        // relative path stored in the playlist.
                        foreach (String tmp in sourceFiles)
                        {
                            FileInfo fi = new FileInfo(tmp);
                            // A folder contributes every .mp3 below it, made relative to the
                            // folder's parent so that the folder name is kept. Example: for the
                            // folder root\Rock, the file root\Rock\Live\a.mp3 becomes
                            // "\Rock\Live\a.mp3".
                            if ((fi.Attributes & FileAttributes.Directory) != 0)
                            {
                                String[] subMusics = Directory.GetFiles(tmp, "*.mp3", SearchOption.AllDirectories);
                                foreach (String song in subMusics)
                                {
                                    lstAddPlayListItemResult.Add(song, song.Substring(Directory.GetParent(tmp).FullName.Trim().Length));
                                }
                                continue;
                            }
                            // A file whose path contains the music root, ignoring case, keeps the
                            // part after the root: root\Pop\b.mp3 becomes "\Pop\b.mp3". Any other
                            // file is stored as "\" plus its file name.
                            if (tmp.ToUpper().Contains(Constants.strurDriveMyMusicFullPath.ToUpper()) == true)
                            {
                                lstAddPlayListItemResult.Add(tmp, tmp.Substring(Constants.strurDriveMyMusicFullPath.Length).Trim());
                            }
                            else
                            {
                                lstAddPlayListItemResult.Add(tmp, @"\" + Path.GetFileName(tmp));
                            }
                        }

                        //check duplicate
                        Hashtable lstExist = new Hashtable();
                        // Returns the candidates that the playlist already holds. The user is
                        // asked only when there is at least one.
                        lstExist = PlayListManager.GetInstance().ExistingMusicFromPlaylist(playList, lstAddPlayListItemResult);

                        Hashtable lstToBeAdded = new Hashtable();

                        if (lstExist.Count > 0)
                        {
                            DialogResult result = DialogResultHelper.SysQuestion("There are duplicates being added to the playlist. Would you like to add the duplicates or no?");
                            // On No, each candidate whose key equals an existing key, ignoring
                            // case, is dropped. Example: adding a.mp3 and b.mp3 when a.mp3 is
                            // already in the playlist keeps only b.mp3. Any other answer adds
                            // both.
                            if (result == DialogResult.No)
                            {
                                foreach (DictionaryEntry song in lstAddPlayListItemResult)
                                {
                                    bool lstExistFlag = false;
                                    foreach (DictionaryEntry existingSong in lstExist)
                                    {
                                        if (song.Key.ToString().ToLower() == existingSong.Key.ToString().ToLower())
                                        {
                                            lstExistFlag = true;
                                            break;
                                        }
                                    }
                                    if (lstExistFlag == false)
                                    {
                                        lstToBeAdded.Add(song.Key, song.Value);
                                    }
                                }
                            }
                            else
                            {
                                lstToBeAdded = lstAddPlayListItemResult;
                            }
                        }
                        else
                        {
                            lstToBeAdded = lstAddPlayListItemResult;
                        }

                        if (lstToBeAdded.Count > 0)
                        {
                            CacheMetaManager manager = CacheMetaManager.CreateInstance();
                            MusicPlaylistSender playlistsender = MusicPlaylistSender.CreateInstance();
                            // Removing the handler before adding it keeps a single subscription
                            // from this controller, however many additions run.
                            playlistsender.PropertyChanged -= new PropertyChangedEventHandler(playlistsender_PropertyChanged);
                            playlistsender.PropertyChanged += new PropertyChangedEventHandler(playlistsender_PropertyChanged);

                            foreach (DictionaryEntry tmp in lstToBeAdded)
                            {
                                // The stored value is resolved against the music root, and entries
                                // with no file there are skipped. As a result, a file from outside
                                // the root is added only when a file with the same name sits
                                // directly in the root.
                                if (File.Exists(Constants.strurDriveMyMusicFullPath + tmp.Value) == false)
                                    continue;

                                // Metadata is looked up by the original full path. When none is
                                // found, the item carries only the relative path and the file
                                // name.
                                musicMetaData metaData = manager.getSpecificMusic(tmp.Key.ToString());
                                MusicItem musicItem = new MusicItem();
                                musicItem.FullPath = tmp.Value.ToString();
                                musicItem.MusicName = new FileInfo(tmp.Key.ToString()).Name;
                                if (metaData != null)
                                {
                                    musicItem.Album = metaData.getAlbum();
                                    musicItem.Artist = metaData.getArtist();
                                    musicItem.Genre = metaData.getGenres();
                                    musicItem.Time = metaData.getTime();
                                    musicItem.Title = metaData.getTitle();
                                }
                                PlayListManager.GetInstance().AddMusicInPlayList(playList, musicItem);
                            }                            
                        }

                        // The context menu passes false, so the current view is not reloaded.
                        // Drops and pastes pass true, and the playlist is reloaded into the view.
                        if (blnUpdateTreeViewSelection == false)
                            return;

                        HandleTreeViewSelectionChangedOrRenamed(playList, false);
                    }
                    break;

                default:
                    base.OnMessageNotification(message, args);
                    break;
            }
        }

        /// <summary>
        /// Runs when the MusicPlaylistSender reports metadata for a song. The matching song in
        /// processingPlayList is updated with name, album, artist, genre, time and title, and the
        /// playlist view is reloaded. Events that arrive before any playlist addition, or that are
        /// not PlaylistEventArgs, are ignored.
        /// </summary>
        void playlistsender_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (processingPlayList != null)
            {
                PlaylistEventArgs args = e as PlaylistEventArgs;
                if (args != null)
                {
                    MusicItem musicItem = new MusicItem();
                    musicItem.FullPath = args.music.getFullName();
                    musicItem.MusicName = args.music.getName();
                    musicItem.Album = args.music.getAlbum();
                    musicItem.Artist = args.music.getArtist();
                    musicItem.Genre = args.music.getGenres();
                    musicItem.Time = args.music.getTime();
                    musicItem.Title = args.music.getTitle();

                    PlayListManager.GetInstance().UpdateMusicInPlayList(processingPlayList, musicItem);
                    HandleTreeViewSelectionChangedOrRenamed(processingPlayList, false);
                }
            }
        }

        public override void OnTreeViewSelectionRenamed(Object args)
        {
            // Passing true tells the repopulation that a directory was renamed.
            HandleTreeViewSelectionChangedOrRenamed(args, true); // the second argument indicates that this is called after a directory is renamed
        }

        public override void OnTreeViewSelectionChanged(Object args)
        {
             HandleTreeViewSelectionChangedOrRenamed(args, false); // the second argument indicates that this is called after a directory is renamed
        }

        // This function artificially displays the list view so that items in Apps and Downloads are not displayed
        protected bool IsAppsOrDownloadsTreeNodeSelected(Object args)
        {
            try
            {
                if (args is TreeNodeData)
                {
                    // Uses an exact, case-sensitive comparison, so only "Apps" and "Downloads"
                    // spelled exactly this way match. Any exception yields false.
                    if (String.Compare(((TreeNodeData)args).NodName, "Apps") == 0 ||
                         String.Compare(((TreeNodeData)args).NodName, "Downloads") == 0)
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }
        
        /// <summary>
        /// Records whether a playlist or another node was selected, then repopulates recursively
        /// from the music root. For Apps and Downloads nodes the mode fields still change, but no
        /// repopulation starts. The method returns early when the music root does not exist. A null
        /// args throws on GetType, the exception is swallowed, and nothing changes.
        /// </summary>
        protected override void HandleTreeViewSelectionChangedOrRenamed(Object args, bool bDirectoryRenamed)
        {
            try
            {
                DirectoryInfo myMusicRootDir = new DirectoryInfo(Constants.strurDriveMyMusicFullPath);
                if (!myMusicRootDir.Exists) { return; }

                if (myMusicRootDir == null || !myMusicRootDir.Exists) { return; }

                // This is an exact type test: an instance of a class derived from PlayListItem
                // would be handled as an ordinary node.
                if (args.GetType().Equals(typeof(PlayListItem)))
                {
                    _isLoadPlayList = true;
                    _playListItem = (PlayListItem)args;
                    _currentNodeData = null;
                }
                else
                {
                    _isLoadPlayList = false;
                    _currentNodeData = args;
                    _playListItem = null;
                }

                if (myMusicRootDir != null && (IsAppsOrDownloadsTreeNodeSelected(args) == false))
                {
                    currentFilePath = myMusicRootDir.FullName;
                    StartBulkInitListView(new StartBulkInitListViewParam(myMusicRootDir.FullName, true,
                                                                         bDirectoryRenamed));
                }
            }
            catch { }
        }

        /// <summary>
        /// Forwards only the first selected item, as ListViewItemContextMenuOpened on the
        /// intra-panel messenger. An empty selection, or a first item that is not a
        /// ListViewViewItem, does nothing.
        /// </summary>
        protected override void OnMenuItemOpen_Click(object sender, EventArgs e)
        {
            try
            {
                List<ViewItemBase> selectedItems = GetListView().SelectedItems;
                if (selectedItems.Count > 0)
                {
                    ListViewViewItem item = selectedItems[0] as ListViewViewItem;
                    if (item != null)
                    {
                        GetIntraPanelMessenger().NotifyColleagues("ListViewItemContextMenuOpened", item);
                    }
                }
            }
            catch
            {
            }
        } // OnMenuItemOpen_Click()

        protected override void OnMenuItemDelete_Click(object sender, EventArgs e)
        {
            base.OnMenuItemDelete_Click(sender, e);
        }

        protected override void OnMenuItemRename_Click(object sender, EventArgs e)
        {
            base.OnMenuItemRename_Click(sender, e);
        }
        #endregion ListViewControllerBase implementation

        #region Mp3 Player Implementation
        /// <summary>
        /// args is either an IMp3PlayerInput or an Object[] whose first element is the current
        /// song's path. Any other value makes the indexing throw, and the message is dropped
        /// without a reply. Otherwise the next song comes from the playback manager's active
        /// playlist, and URDRIVE_MP3PLAYER_NEXTSONG is sent; its payload is null when there is no
        /// next song.
        /// </summary>
        protected virtual void MoveToNextSong(Object args, bool bInvokedByUser)
        {
            try
            {
                Object[] emittedArgs = args as Object[];
                String strRequestingSongFullPath = String.Empty;
                if (args is IMp3PlayerInput)
                {
                    strRequestingSongFullPath = ((IMp3PlayerInput)args).GetFullPath();
                }
                else
                {
                    strRequestingSongFullPath = emittedArgs[0] as String;
                }
                IMp3PlayerInput input = null;
                bool bPlayListView = true;
                if (bPlayListView)
                {
                    MusicPlaybackRequiredInput mprInput =
                        ListViewControllerBase.MusicPlaybackManager.GetNextSongInActivePlaylist(strRequestingSongFullPath, bInvokedByUser);
                    if (mprInput != null)
                    {
                        // A null ItemToPlay ends playback: the player is stopped, all selections
                        // are cleared, and the list is redrawn if the active playlist is on
                        // screen. input stays null.
                        if (mprInput.ItemToPlay == null)
                        {
                            ListViewControllerBase.MusicPlaybackManager.StopMp3Player();
                            ListViewControllerBase.MusicPlaybackManager.ClearAllSelectStatus();
                            if (ListViewControllerBase.MusicPlaybackManager.IsActivePlaylistVisible())
                            {
                                this.GetListView().Refresh();
                            }
                        }
                        else
                        {
                            // When the active playlist is on screen, the selection moves in this
                            // view and the song is scrolled into view. Otherwise only the
                            // manager's stored selection for that playlist changes.
                            if (ListViewControllerBase.MusicPlaybackManager.IsActivePlaylistVisible())
                            {
                                GetViewSource().ClearAllSelectStatusExcept(mprInput.ItemToPlay, true);
                                this.GetListView().MakeItemVisible(mprInput.ItemToPlay, true);
                            }
                            else
                            {
                                ListViewControllerBase.MusicPlaybackManager.ClearActivePlaylistItemSelectionExcept(mprInput.ItemToPlay, true);
                            }
                            input = ListViewControllerBase.MusicPlaybackManager.GenerateMp3PlayerRequiredInput(mprInput.ItemToPlay);
                        }
                    }
                }
                else
                {
                    DataItemBase dataItem = this.GetDataSource().Get(strRequestingSongFullPath);
                    if (dataItem != null)
                    {
                        ViewItemBase viewItem = this.GetViewSource().Get(dataItem);
                        if (viewItem != null)
                        {
                            ViewItemBase viewItemRetrieved = this.GetViewSource().GetNextItem(viewItem, true);
                            ListViewViewItem nextViewItem = viewItemRetrieved as ListViewViewItem;
                            if (nextViewItem != null)
                            {
                                this.GetListView().SelectItem(nextViewItem.DataItem, true, true);
                                this.GetListView().MakeItemVisible(nextViewItem.DataItem, true);
                                input = ListViewControllerBase.MusicPlaybackManager.GenerateMp3PlayerRequiredInput(nextViewItem);
                            }
                        }
                    }
                }
                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_MP3PLAYER_NEXTSONG", input);
            }
            catch
            {
            }
        } // MoveToNextSong

        /// <summary>
        /// Returns at once while a category filter is active. Otherwise it asks the playback
        /// manager for a song from the visible list, selects that song and scrolls to it, and sends
        /// URDRIVE_NOTIFY_MP3PLAYER. The payload is null when the manager gives no result or no
        /// item to play.
        /// </summary>
        protected virtual void StartPlayingASongFromVisibleList()
        {
            try
            {
                if (_currentMusicFilter != MusicFilterMode.All)
                {
                    return;
                }
                IMp3PlayerInput input = null;
                MusicPlaybackRequiredInput mprInput =
                       ListViewControllerBase.MusicPlaybackManager.GetASongFromVisiblePlaylist();
                if (mprInput != null)
                {
                    if (mprInput.ItemToPlay == null)
                    {
                        ListViewControllerBase.MusicPlaybackManager.StopMp3Player();
                        ListViewControllerBase.MusicPlaybackManager.ClearAllSelectStatus();
                        if (ListViewControllerBase.MusicPlaybackManager.IsActivePlaylistVisible())
                        {
                            this.GetListView().Refresh();
                        }
                    }
                    else
                    {
                        // Unlike MoveToNextSong, this updates this controller's view source
                        // without checking whether the active playlist is visible.
                        this.GetViewSource().ClearAllSelectStatusExcept(mprInput.ItemToPlay, true);
                        this.GetListView().MakeItemVisible(mprInput.ItemToPlay, true);
                        input = ListViewControllerBase.MusicPlaybackManager.GenerateMp3PlayerRequiredInput(mprInput.ItemToPlay);
                    }
                    // The visible playlist is recorded as played only when the item is a
                    // ListViewViewItem, because its full name is what gets reported.
                    if (mprInput.ItemToPlay is ListViewViewItem)
                    {
                        MusicPlaybackManager.GetInstance().VisiblePlaylistPlayed(((ListViewViewItem)mprInput.ItemToPlay).GetFullName());
                    }
                }

                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_NOTIFY_MP3PLAYER", input);
            }
            catch
            {
            }
        } // StartPlayingASongFromVisibleList()

        /// <summary>
        /// Follows MoveToNextSong: it takes the same two args forms, looks up the previous song in
        /// the active playlist and replies with URDRIVE_MP3PLAYER_PREVIOUSSONG. The lookup always
        /// passes true as its second argument, where MoveToNextSong passes bInvokedByUser.
        /// </summary>
        protected virtual void MoveToPreviousSong(Object args)
        {
            try
            {
                Object[] emittedArgs = args as Object[];
                String strRequestingSongFullPath = String.Empty;
                if (args is IMp3PlayerInput)
                {
                    strRequestingSongFullPath = ((IMp3PlayerInput)args).GetFullPath();
                }
                else
                {
                    strRequestingSongFullPath = emittedArgs[0] as String;
                }
                IMp3PlayerInput input = null;
                bool bPlayListView = true;
                if (bPlayListView)
                {
                    MusicPlaybackRequiredInput mprInput =
                        ListViewControllerBase.MusicPlaybackManager.GetPreviousSongInActivePlaylist(strRequestingSongFullPath, true);
                    if (mprInput != null)
                    {
                        if (mprInput.ItemToPlay == null)
                        {
                            ListViewControllerBase.MusicPlaybackManager.StopMp3Player();
                            ListViewControllerBase.MusicPlaybackManager.ClearAllSelectStatus();
                            if (ListViewControllerBase.MusicPlaybackManager.IsActivePlaylistVisible())
                            {
                                this.GetListView().Refresh();
                            }
                        }
                        else
                        {
                            if (ListViewControllerBase.MusicPlaybackManager.IsActivePlaylistVisible())
                            {
                                GetViewSource().ClearAllSelectStatusExcept(mprInput.ItemToPlay, true);
                                this.GetListView().MakeItemVisible(mprInput.ItemToPlay, true);
                            }
                            else
                            {
                                ListViewControllerBase.MusicPlaybackManager.ClearActivePlaylistItemSelectionExcept(mprInput.ItemToPlay, true);
                            }
                            input = ListViewControllerBase.MusicPlaybackManager.GenerateMp3PlayerRequiredInput(mprInput.ItemToPlay);
                        }
                    }
                }
                else
                {
                    DataItemBase dataItem = this.GetDataSource().Get(strRequestingSongFullPath);
                    if (dataItem != null)
                    {
                        ViewItemBase viewItem = this.GetViewSource().Get(dataItem);
                        if (viewItem != null)
                        {
                            ViewItemBase viewItemRetrieved = this.GetViewSource().GetPreviousItem(viewItem, true);
                            ListViewViewItem previousViewItem = viewItemRetrieved as ListViewViewItem;
                            if (previousViewItem != null)
                            {
                                this.GetListView().SelectItem(previousViewItem.DataItem, true, true);
                                this.GetListView().MakeItemVisible(previousViewItem.DataItem, true);
                                input = ListViewControllerBase.MusicPlaybackManager.GenerateMp3PlayerRequiredInput(previousViewItem);
                            }
                        }
                    }
                }
                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_MP3PLAYER_PREVIOUSSONG", input);
            }
            catch
            {
            }
        } // MoveToPreviousSong
        #endregion

        /// <summary>
        /// The base deletes the file first; in playlist mode the playlist entries are then removed
        /// as well. A category tile removes every song of that category found in the playlist. A
        /// song removes the entry built from its path relative to the root.
        /// </summary>
        protected override void DeleteActualFile(ListViewViewItem viewItem)
        {
            try
            {
                base.DeleteActualFile(viewItem);
                if (_isLoadPlayList)
                {
                    if (viewItem.DataItem is MusicCategoryDataItem)
                    {
                        List<MusicItem> lst = MusicContentProvider.GetMusicInCategory(_playListItem, viewItem.DataItem, viewItem.GetProperty((int)ViewItemColumnKey.Name));
                        foreach (MusicItem item in lst)
                        {
                            PlayListManager.GetInstance().DeleteMusicFromPlayList(_playListItem, item);
                        }

                    }
                    else
                    {
                        MusicItem item = new MusicItem();

                        // The whole path is uppercased before the root is removed, so
                        // root\Pop\a.mp3 becomes "\POP\A.MP3", while MusicName keeps the file
                        // name's original case.
                        item.FullPath = viewItem.GetFullName().ToUpper().Replace(Constants.strurDriveMyMusicFullPath.ToUpper(), "").Trim();
                        item.MusicName = Path.GetFileName(viewItem.GetFullName());
                        PlayListManager.GetInstance().DeleteMusicFromPlayList(_playListItem, item);
                    }
                }
            }
            catch
            { 
            }
        }

        /// <summary>
        /// Deletes the folder that held the removed file when it has no subfolders and either no
        /// files or only the music metadata log. The log is matched ignoring case and deleted
        /// first. Parent folders are not examined.
        /// </summary>
        protected override void PostFileDeletionProcessing(string sFilePath)
        {
            try
            {
                String sDir = Path.GetDirectoryName(sFilePath);
                String[] subDirs = Directory.GetDirectories(sDir);
                String[] files = Directory.GetFiles(sDir);
                if (subDirs.Length == 0)
                {
                    bool bDelete = false;
                    if (files.Length == 0)
                    {
                        bDelete = true;
                    }
                    else if (files.Length == 1)
                    {
                        String metadata = Path.Combine(sDir, CacheMetaManager.GetMusicMetadataLogName());
                        if (String.Compare(files[0], metadata, true) == 0)
                        {
                            File.Delete(metadata);
                            bDelete = true;
                        }
                    }
                    if (bDelete)
                        Directory.Delete(sDir);
                }
            }
            catch { }
        }
        
        
        /// <summary>
        /// Copies the starting point into the population strategy. A path resets it to All with an
        /// empty category name. A category tile sets Artist, Album or Genre plus the tile's name,
        /// and the name is also kept in _sCurrentCategoryInstanceMember. Other types leave the
        /// strategy unchanged.
        /// </summary>
        protected void UpdatePopulationStrategy(Object startObject)
        {
            try
            {
                if (startObject is String)
                {
                    ((MyMusicPopulationStrategy)
                        (GetListViewPopulationStrategy())).CurrentDrilledInCategory = MusicFilterMode.All;
                    ((MyMusicPopulationStrategy)
                        (GetListViewPopulationStrategy())).CurrentDrilledInCategoryName = String.Empty;
                }
                else if (startObject is MusicCategoryDataItem)
                {
                    // Another MusicCategoryDataItem subclass keeps the previous category while its
                    // name is still written.
                    if (startObject is MusicArtistDataItem)
                    {
                        ((MyMusicPopulationStrategy)
                            (GetListViewPopulationStrategy())).CurrentDrilledInCategory = MusicFilterMode.Artist;
                    }
                    else if (startObject is MusicAlbumDataItem)
                    {
                        ((MyMusicPopulationStrategy)
                            (GetListViewPopulationStrategy())).CurrentDrilledInCategory = MusicFilterMode.Album;
                    }
                    else if (startObject is MusicGenreDataItem)
                    {
                        ((MyMusicPopulationStrategy)
                            (GetListViewPopulationStrategy())).CurrentDrilledInCategory = MusicFilterMode.Genre;
                    }
                    ((MyMusicPopulationStrategy)
                        (GetListViewPopulationStrategy())).CurrentDrilledInCategoryName = _sCurrentCategoryInstanceMember =
                            ((MusicCategoryDataItem)startObject).GetName();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resets the shared population state, the drop and paste detection and the strategy before
        /// choosing a route. Paths go to the base class. A category tile is populated here, reading
        /// from the cache (see UseCacheMetaManagerToAcquireData). Any other starting point is
        /// ignored.
        /// </summary>
        public override void StartBulkInitListView(StartBulkInitListViewParam initParam)
        {
            try
            {
                _sharedResource.ResetBeforeListViewPopulation();
                ResetUserDroppedOrPastedFilesDetectionParams();
                UpdatePopulationStrategy(initParam.StartingPoint);

                if (initParam.StartingPoint is String)
                {
                    base.StartBulkInitListView(initParam);
                }
                else if (initParam.StartingPoint is MusicCategoryDataItem)
                {
                    _sCurrentCategoryInstanceMember = ((MusicCategoryDataItem)initParam.StartingPoint).GetName();
                    try
                    {
                        // File system updates still buffered for the previous view are cancelled
                        // before the category is shown.
                        this.CancelFileSystemChangeBuffers();
                    }
                    catch
                    { 
                    }
                    bool bPopulateListViewInBackgroundWorkerThread = GetPopulateListViewInBackgroundWorkerThread();
                    if (bPopulateListViewInBackgroundWorkerThread)
                    {
                        try
                        {
                            // Every running population worker is asked to cancel. The new worker
                            // receives the current population key, which the population loops
                            // compare before adding each item.
                            lock (_listBackgroundWorker)
                            {
                                foreach (BackgroundWorker bgw in _listBackgroundWorker)
                                {
                                    bgw.CancelAsync();
                                }
                            }

                            BackgroundWorker backgroundWorker =
                                new BackgroundWorker();
                            lock (_listBackgroundWorker)
                            {
                                _listBackgroundWorker.Add(backgroundWorker);
                            }

                            backgroundWorker.WorkerSupportsCancellation = true;
                            backgroundWorker.DoWork +=
                                new DoWorkEventHandler(OnBackgroundWorkerInitDataSource_DoWork);
                            backgroundWorker.RunWorkerAsync(
                                new BackgroundWorkerParam(initParam.StartingPoint, initParam.Recurse, backgroundWorker,
                                    _sharedResource.GetCurrentListViewPopulationThreadId(), initParam.DirectoryRenamed));
                        }
                        catch
                        { 
                        }
                    }
                    else
                    {
                        // Without a worker, population runs synchronously on this thread and has
                        // no cancellation parameter.
                        BulkInitListViewHelper(initParam.StartingPoint, initParam.Recurse, null);
                    }
                }
                else
                {
                    return;
                }
            }
            catch
            { 
            }
        }

        protected override bool EnableCutMenuItem()
        {
            // Playlist mode disables cut; otherwise the base decides.
            if (_isLoadPlayList)
            {
                return false;
            }
            else
            {
                return base.EnableCutMenuItem();
            }
        }

        protected override bool EnablePasteMenuItem()
        {
            // Playlist mode disables paste; otherwise the base decides.
            if (_isLoadPlayList)
            {
                return false;
            }
            else
            {
                return base.EnablePasteMenuItem();
            }
        }

        protected override bool EnableDeleteMenuItem(List<ViewItemBase> selectedItems)
        {
            try
            {
                // Under a category filter, any selection enables delete, without the base checks;
                // under All the base decides.
                if (_currentMusicFilter != MusicFilterMode.All)
                {
                    return (selectedItems != null && selectedItems.Count != 0);
                }
            }
            catch
            {
            }
            return base.EnableDeleteMenuItem(selectedItems);
        }

        /// <summary>
        /// Fills the data source from cached metadata, except in playlist mode, which goes to
        /// LoadPlayList. A category tile lists that category's songs. The root in thumbnails view
        /// lists tiles for the current filter. Otherwise every cached song is listed. The outer
        /// finally calls AppCommon.ReleaseMemory after every run, including the playlist route and
        /// early returns.
        /// </summary>
        protected override void RecursiveBulkInitListViewFromCacheMetaManager(Object startingPoint, 
            int nUIUpdateFrequency, bool bRecurse, BackgroundWorkerParam backgroundWorkerParam)
        {
            try
            {
                if (_isLoadPlayList)
                {
                    LoadPlayList(startingPoint, nUIUpdateFrequency, bRecurse, backgroundWorkerParam);
                    return;
                }
                
                // Outside playlist mode the strategy holds an empty playlist name and index 0.
                SetCurrentPlayListInfo(string.Empty, 0);
                bool bMusicCategoryView = false;
                String sAbsolutePath = String.Empty;

                if (startingPoint is String)
                {
                    sAbsolutePath = (String)startingPoint;
                }
                else if (startingPoint is MusicCategoryDataItem)
                {
                    bMusicCategoryView = true;
                }
                else
                {
                    return;
                }

                if (bMusicCategoryView)
                {
                    Dictionary<String, musicMetaData> musicDictMyMusic = GetMusicInCategory(startingPoint, _sCurrentCategoryInstanceMember);
                    foreach (musicMetaData mediaMetaData in musicDictMyMusic.Values)
                    {
                        String fullpath = mediaMetaData.getPropertyString("fullpath");
                        // Each loop checks for cancellation before every item and sets
                        // CancellationOccurred. A population key that no longer matches stops the
                        // loop without setting that flag.
                        if ((backgroundWorkerParam != null) && (backgroundWorkerParam.BackgroundWorker.CancellationPending))
                        {
                            backgroundWorkerParam.CancellationOccurred = true;
                            break;
                        }
                        FileInfo fi = new FileInfo(fullpath);
                        if (this.ShowThisFile(fi))
                        {
                            _nListViewItemCounter++;
                            try
                            {
                                if (backgroundWorkerParam != null && !DoListViewPopulationPermissionKeysMatch(backgroundWorkerParam.ListViewPopulationPermissionKey))
                                    break;
                                DataItemBase item = GetListViewPopulationStrategy().CreateListViewFileDataItem(fi, mediaMetaData);
                                this.GetDataSource().Add(item);
                                // The song's selection is restored from the main playlist record
                                // for this filter and category name. The record is saved again
                                // after the loop.
                                ListViewControllerBase.MusicPlaybackManager.RestoreSongSelectionStatus(
                                    this.GetViewSource(), item, MusicPlaybackManager.MainPlaylist,
                                    _currentMusicFilter, _sCurrentCategoryInstanceMember);
                                this.BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                            }
                            catch (PathTooLongException e)
                            {
                                Console.WriteLine("Exception: " + e.Message);
                            }
                            catch
                            {
                            }
                        }
                    } // foreach ()
                    // The save also runs after an early stop, so the record then covers only the
                    // items added so far.
                    ListViewControllerBase.MusicPlaybackManager.SavePlaylistData(MusicPlaybackManager.MainPlaylist,
                        _currentMusicFilter, _sCurrentCategoryInstanceMember, this.GetListView().ViewSource);
                }
                else
                {
                    if (ShowFolderOnly()) // display folders only
                    {
                    }
                    else if (this.GetListView().DisplayMode == UListViewDisplayMode.Thumbnails)
                    {
                        // All becomes Album here, so the root in thumbnails view always shows
                        // tiles. SetMusicFilterMode also updates the list view and the strategy.
                        if (_currentMusicFilter == MusicFilterMode.All)
                        {
                            SetMusicFilterMode(MusicFilterMode.Album);
                        }
                        // instead of files, display music category
                        List<string> categories = new List<string>();
                        // A filter other than Album, Artist or Genre leaves categories empty, and
                        // no tiles are added.
                        switch (_currentMusicFilter)
                        {
                            case MusicFilterMode.Album:
                                categories = ListViewControllerBase._cacheManager.getAlbumNames();
                                break;
                            case MusicFilterMode.Artist:
                                categories = ListViewControllerBase._cacheManager.getArtistNames();
                                break;
                            case MusicFilterMode.Genre:
                                categories = ListViewControllerBase._cacheManager.getGenreNames();
                                break;
                        }
                        foreach (string strName in categories)
                        {
                            if ((backgroundWorkerParam != null) && (backgroundWorkerParam.BackgroundWorker.CancellationPending))
                            {
                                backgroundWorkerParam.CancellationOccurred = true;
                                break;
                            }
                            try
                            {
                                if (backgroundWorkerParam != null && !DoListViewPopulationPermissionKeysMatch(backgroundWorkerParam.ListViewPopulationPermissionKey))
                                    break;
                                PlayListItem playListItem = null;
                                // Root tiles are created with a null playlist. A null result from
                                // the strategy is skipped and not counted.
                                DataItemBase item = GetListViewPopulationStrategy().CreateListViewFolderDataItem(strName, playListItem);
                                if (item != null)
                                {
                                    this.GetDataSource().Add(item);
                                    ListViewControllerBase.MusicPlaybackManager.RestoreSongSelectionStatus(
                                        this.GetViewSource(), item, MusicPlaybackManager.MainPlaylist,
                                        _currentMusicFilter, String.Empty);
                                    _nListViewItemCounter++;
                                    this.BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                                }
                            }
                            catch (PathTooLongException e)
                            {
                                Console.WriteLine("Exception: " + e.Message);
                            }
                            catch
                            {
                            }
                        }
                        ListViewControllerBase.MusicPlaybackManager.SavePlaylistData(MusicPlaybackManager.MainPlaylist,
                            _currentMusicFilter, String.Empty, this.GetListView().ViewSource);
                    }
                    else
                    {
                        try
                        {
                            // The save sits in a finally, so it runs even when reading the cache
                            // throws.
                            SerializableDictionary<String, musicMetaData> musicDictMyMusic = ListViewControllerBase._cacheManager.getAllMusic();
                            foreach (musicMetaData mediaMetaData in musicDictMyMusic.Values)
                            {
                                String fullpath = mediaMetaData.getPropertyString("fullpath");
                                if ((backgroundWorkerParam != null) && (backgroundWorkerParam.BackgroundWorker.CancellationPending))
                                {
                                    backgroundWorkerParam.CancellationOccurred = true;
                                    break;
                                }
                                FileInfo fi = new FileInfo(fullpath);
                                if (ShowThisFile(fi))
                                {
                                    try
                                    {
                                        if (backgroundWorkerParam != null && !DoListViewPopulationPermissionKeysMatch(backgroundWorkerParam.ListViewPopulationPermissionKey))
                                            break;
                                        DataItemBase item = GetListViewPopulationStrategy().CreateListViewFileDataItem(fi, mediaMetaData);
                                        this.GetDataSource().Add(item);
                                        ListViewControllerBase.MusicPlaybackManager.RestoreSongSelectionStatus(
                                            this.GetViewSource(), item, MusicPlaybackManager.MainPlaylist,
                                            _currentMusicFilter, String.Empty);
                                        _nListViewItemCounter++;
                                        this.BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                                    }
                                    catch (PathTooLongException e)
                                    {
                                        Console.WriteLine("Exception: " + e.Message);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        finally
                        {
                            ListViewControllerBase.MusicPlaybackManager.SavePlaylistData(MusicPlaybackManager.MainPlaylist,
                                _currentMusicFilter, String.Empty, this.GetListView().ViewSource);
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                AppCommon.ReleaseMemory();
            }
        }

        public  void RemoveItem(DataItemBase item)
        {
            this.GetDataSource().Remove(item);
        }

        /// <summary>
        /// Picks the cache query by the tile's type. It never returns null: an unknown type, a
        /// failed query or a null result all give an empty dictionary.
        /// </summary>
        protected Dictionary<String, musicMetaData> GetMusicInCategory(Object categoryItem, String sName)
        {
            Dictionary<String, musicMetaData> retVal = null;
            try
            {
                if (categoryItem is MusicArtistDataItem)
                {
                    retVal = ListViewControllerBase._cacheManager.getMusicinThisArtist(sName);
                }
                else if (categoryItem is MusicAlbumDataItem)
                {
                    retVal = ListViewControllerBase._cacheManager.getMusicinThisAlbum(sName);
                }
                else if (categoryItem is MusicGenreDataItem)
                {
                    retVal = ListViewControllerBase._cacheManager.getMusicinThisGenre(sName);
                }
            }
            catch
            { 
            }
            finally
            {
                if (retVal == null)
                {
                    retVal = new Dictionary<string, musicMetaData>();
                }
            }
            return retVal;
        }

        protected override bool UseCacheMetaManagerToAcquireData(Object startingPoint)
        {
            // Category tiles are always read from the metadata cache; other starting points follow
            // the base rule.
            if (startingPoint is MusicCategoryDataItem)
            {
                return true;
            }
            else
            {
                return base.UseCacheMetaManagerToAcquireData(startingPoint);
            }
        }

        /// <summary>
        /// Narrows the base watcher to directory-name changes. File-level changes arrive through
        /// the shared music, album, artist and genre watchers and through the playlist metadata
        /// sender, each subscribed here when present.
        /// </summary>
        protected override void InitFileSystemWatcher()
        {
            try
            {
                base.InitFileSystemWatcher();
                _fileSystemWatcher.NotifyFilter = NotifyFilters.DirectoryName;

                if (ListViewControllerBase._musicSystemWatcher != null)
                {
                    ListViewControllerBase._musicSystemWatcher.PropertyChanged += new PropertyChangedEventHandler(OnMusicSystemWatcher_PropertyChanged);
                }
                if (ListViewControllerBase._albumSystemWatcher != null)
                {
                    ListViewControllerBase._albumSystemWatcher.PropertyChanged += new PropertyChangedEventHandler(OnMusicAlbumSystemWatcher_PropertyChanged);
                }
                if (ListViewControllerBase._artistSystemWatcher != null)
                {
                    ListViewControllerBase._artistSystemWatcher.PropertyChanged += new PropertyChangedEventHandler(OnMusicArtistSystemWatcher_PropertyChanged);
                }
                if (ListViewControllerBase._genreSystemWatcher != null)
                {
                    ListViewControllerBase._genreSystemWatcher.PropertyChanged += new PropertyChangedEventHandler(OnMusicGenreSystemWatcher_PropertyChanged);
                }
                if (ListViewControllerBase._playlistMediaMetaDataSender != null)
                {
                    ListViewControllerBase._playlistMediaMetaDataSender.PropertyChanged += 
                        _mediaMetaDataSender_PropertyChanged;
                }
             }
            catch
            { 
            }
        }

        #region FileSystem change notifications
        /// <summary>
        /// Closes any open rename box, then buffers the change for a later view update. Created and
        /// Changed are both buffered as creations. Args that are not WarehouseNotifyUIEventArgs
        /// make the cast throw and are ignored.
        /// </summary>
        protected virtual void OnMusicSystemWatcher_PropertyChanged(Object sender, PropertyChangedEventArgs args)
        {
            try
            {
                DeactivateRenameTextBox();
                WarehouseNotifyUIEventArgs warehouseArgs = (WarehouseNotifyUIEventArgs)args;
                switch (warehouseArgs.eventArg.ChangeType)
                {
                    case WatcherChangeTypes.Created:
                    case WatcherChangeTypes.Changed:
                        GetFileSystemChangeBuffers().BufferFileCreationViewUpdates(warehouseArgs);
                        break;
                    case WatcherChangeTypes.Deleted:
                        // The playback manager learns of the deleted path at once, not when the
                        // buffer is processed.
                        ListViewControllerBase.MusicPlaybackManager.OnFileDelete(warehouseArgs.eventArg.FullPath);
                        GetFileSystemChangeBuffers().BufferFileDeletionViewUpdates(warehouseArgs);
                        break;
                    case WatcherChangeTypes.Renamed:
                        GetFileSystemChangeBuffers().BufferFileRenameViewUpdates(warehouseArgs);
                        break;
                }
            }
            catch
            {
            }
        } // OnMusicSystemWatcher_PropertyChanged()

        /// <summary>
        /// Buffers only album-name events, and only while the strategy's filter is Album, which is
        /// when album tiles are listed. All other events are dropped.
        /// </summary>
        protected virtual void OnMusicAlbumSystemWatcher_PropertyChanged(Object sender, PropertyChangedEventArgs args)
        {
            try
            {
                DeactivateRenameTextBox();
                if (args is MusicAlbumMusicAddedEventArgs)
                {
                    MusicAlbumMusicAddedEventArgs musicAlbumMusicAddedEventArgs = (MusicAlbumMusicAddedEventArgs)args;
                    if (musicAlbumMusicAddedEventArgs.isAlbumName && (((MyMusicPopulationStrategy)
                                        (this.GetListViewPopulationStrategy())).CurrentMusicFilter == MusicFilterMode.Album))
                    {
                        GetFileSystemChangeBuffers().BufferMusicCategoryUpdates(args);
                    }
                }
            }
            catch
            { 
            }
        } // OnMusicAlbumSystemWatcher_PropertyChanged()

        /// <summary>
        /// Same rule as the album handler, using the artist-name flag and the Artist filter.
        /// </summary>
        protected virtual void OnMusicArtistSystemWatcher_PropertyChanged(Object sender, PropertyChangedEventArgs args)
        {
            try
            {
                DeactivateRenameTextBox();
                if (args is MusicArtistMusicAddedEventArgs)
                {
                    MusicArtistMusicAddedEventArgs musicArtistMusicAddedEventArgs = (MusicArtistMusicAddedEventArgs)args;
                    if (musicArtistMusicAddedEventArgs.isArtistName && (((MyMusicPopulationStrategy)
                                (this.GetListViewPopulationStrategy())).CurrentMusicFilter == MusicFilterMode.Artist))
                    {
                        GetFileSystemChangeBuffers().BufferMusicCategoryUpdates(args);
                    }
                }
            }
            catch
            {
            }
        } // OnMusicArtistSystemWatcher_PropertyChanged()

        /// <summary>
        /// Same rule as the album handler, using the genre-name flag and the Genre filter.
        /// </summary>
        protected virtual void OnMusicGenreSystemWatcher_PropertyChanged(Object sender, PropertyChangedEventArgs args)
        {
            try
            {
                DeactivateRenameTextBox();
                if (args is MusicGenreMusicAddedEventArgs)
                {
                    MusicGenreMusicAddedEventArgs musicGenreMusicAddedEventArgs = (MusicGenreMusicAddedEventArgs)args;
                    if (musicGenreMusicAddedEventArgs.isGenreName && (((MyMusicPopulationStrategy)
                                        (this.GetListViewPopulationStrategy())).CurrentMusicFilter == MusicFilterMode.Genre))
                    {
                        GetFileSystemChangeBuffers().BufferMusicCategoryUpdates(args);
                    }
                }
            }
            catch
            {
            }
        } // OnMusicGenreSystemWatcher_PropertyChanged()

        protected virtual void _mediaMetaDataSender_PropertyChanged(object sender,
                    PropertyChangedEventArgs args)
        {
            try
            {
                    // Each playlist metadata change is wrapped as a MusicPlaylistSenderEvent and
                    // buffered with the file system changes.
                    this.GetFileSystemChangeBuffers().BufferEvent( new MusicPlaylistSenderEvent(args));
            }
            catch
            {
            }
        }

        #endregion FileSystem change notifications

        /// <summary>
        /// Sort keys are title, date modified, size and kind, with title as the default key.
        /// </summary>
        protected override void CreateItemComparer()
        {
            try
            {
                List<int> listPropertyKeys = new List<int>();
                listPropertyKeys.Add((int)ViewItemColumnKey.Str_Title);
                listPropertyKeys.Add((int)ViewItemColumnKey.Str_DateModified);
                listPropertyKeys.Add((int)ViewItemColumnKey.Size);
                listPropertyKeys.Add((int)ViewItemColumnKey.Kind);
                _viewItemComparer = new ViewItemComparer(listPropertyKeys, (int)ViewItemColumnKey.Str_Title);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Created only once; later calls keep the existing strategy, which every cast to
        /// MyMusicPopulationStrategy in this class reads.
        /// </summary>
        protected override void CreateListViewPopulationStrategy()
        {
            try
            {
                if (_listViewPopulationStrategy == null)
                {
                    _listViewPopulationStrategy = new MyMusicPopulationStrategy();
                }
            }
            catch
            {
            }
        }

        protected override bool EnableRenameMenuItem(List<ViewItemBase> selectedItems, bool bPromptToRemoveInvalidFile)
        {
            // Renaming is never offered in this view.
            return false;
        }
        #region Active Playlist Support

        /// <summary>
        /// Populates the view from the selected playlist. A category tile lists that category's
        /// songs within the playlist. The root in thumbnails view lists the playlist's albums,
        /// artists or genres as tiles. Otherwise every entry is listed through Populate. The
        /// finally saves the selection state under the playlist name and current category.
        /// </summary>
        private void LoadPlayList(Object startingPoint, int nUIUpdateFrequency, bool bRecurse, BackgroundWorkerParam backgroundWorkerParam)
        {
            try
            {
                if(_playListItem == null)
                   return;

                bool bMusicCategoryView = false;
                String sAbsolutePath = String.Empty;

                if (startingPoint is String)
                {
                    sAbsolutePath = (String)startingPoint;
                }
                else if (startingPoint is MusicCategoryDataItem)
                {
                    bMusicCategoryView = true;
                }
                else
                {
                    return;
                }

                // The entries are read once, and are used both for the tile names and for the full
                // song list.
                List<MusicItem> lsts = PlayListManager.GetInstance().GetMusicEntryFromPlayList(_playListItem);
                // The All Songs playlist has index -1 (see the context menu); Populate reads the
                // index to set each item's flag.
                SetCurrentPlayListInfo(_playListItem.PlayListName, _playListItem.PlayListIndex);
                if (bMusicCategoryView)
                {
                    List<MusicItem> lst = MusicContentProvider.GetMusicInCategory(_playListItem, startingPoint,
                                                                                    _sCurrentCategoryInstanceMember);
                    Populate(backgroundWorkerParam, nUIUpdateFrequency, lst);                    
                }
                else
                {
                    if (this.GetListView().DisplayMode == UListViewDisplayMode.Thumbnails)
                    {
                        if (_currentMusicFilter == MusicFilterMode.All)
                        {
                            SetMusicFilterMode(MusicFilterMode.Album);
                        }
                        // instead of files, display music category
                        List<string> categories = new List<string>();

                        switch (_currentMusicFilter)
                        {
                            case MusicFilterMode.Album:
                                categories = MusicContentProvider.GetAlbums(lsts);
                                break;
                            case MusicFilterMode.Artist:
                                categories = MusicContentProvider.GetArtists(lsts);
                                break;
                            case MusicFilterMode.Genre:
                                categories = MusicContentProvider.GetGenres(lsts);
                                break;
                        }
                        foreach (string strName in categories)
                        {
                            if ((backgroundWorkerParam != null) && (backgroundWorkerParam.BackgroundWorker.CancellationPending))
                            {
                                backgroundWorkerParam.CancellationOccurred = true;
                                break;
                            }
                            try
                            {
                                if (backgroundWorkerParam != null && !DoListViewPopulationPermissionKeysMatch(backgroundWorkerParam.ListViewPopulationPermissionKey))
                                    break;
                                // These tiles are created with the playlist, whereas root tiles in
                                // cache mode get null.
                                DataItemBase item = GetListViewPopulationStrategy().CreateListViewFolderDataItem(strName, _playListItem);
                                if (item != null)
                                {
                                    this.GetDataSource().Add(item);
                                    ListViewControllerBase.MusicPlaybackManager.RestoreSongSelectionStatus(
                                        this.GetViewSource(), item, _playListItem.PlayListName,
                                        _currentMusicFilter, _sCurrentCategoryInstanceMember);
                                    _nListViewItemCounter++;
                                    this.BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                                }
                            }
                            catch (PathTooLongException e)
                            {
                                Console.WriteLine("Exception: " + e.Message);
                            }
                            catch
                            {
                            }
                        }
                    }
                    else
                    {
                        Populate(backgroundWorkerParam, nUIUpdateFrequency, lsts);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                ListViewControllerBase.MusicPlaybackManager.SavePlaylistData(_playListItem.PlayListName,
                    _currentMusicFilter, _sCurrentCategoryInstanceMember, this.GetListView().ViewSource);
            }
        }


        #endregion Active Playlist Support

        protected override string GetPreferredFileDropDirectory()
        {
            // Dropped files are placed in the music root.
            return Constants.strurDriveMyMusicFullPath;
        }

        /// <summary>
        /// After the base setup, the music watcher listens to the current directory and its
        /// subfolders. In playlist mode it listens to no path.
        /// </summary>
        protected override void SetUpSystemListeners()
        {
            try
            {
                base.SetUpSystemListeners();
                MusicWarehouseListenedEventSender mwhListenedSendMusic = 
                    ListViewControllerBase._musicSystemWatcher as MusicWarehouseListenedEventSender;
                if (mwhListenedSendMusic != null)
                {
                    mwhListenedSendMusic.ListenedPath = _isLoadPlayList ? String.Empty : _sCurrentDirectory;
                    mwhListenedSendMusic.IncludeSubdirectories = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rescans the current folder into the metadata cache before the base refresh; this step is
        /// skipped when no directory is set.
        /// </summary>
        protected override void HandleRefresh()
        {
            try
            {
                if (!String.IsNullOrEmpty(_sCurrentDirectory))
                {
                    ListViewControllerBase._cacheManager.RefreshMusicFolder(_sCurrentDirectory);
                }
            }
            catch
            {
            }
            base.HandleRefresh();
        }

        private void listView_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                GetListView().AdjustListViewHeaderTextSpaceBasedOnMusicPresetFiltersStatus();
            }
            catch
            {
            }
        }

        #region UIMessageDialogueEventNotifier
        protected override void _listView_PanelDragDrop(object sender, DragEventArgs e)
        {
            // The base handles the drop first; the args are then kept for
            // listView_AfterCompleteDragDropEvent.
            base._listView_PanelDragDrop(sender, e);
            _DragEventArgs = e;
        }

        /// <summary>
        /// Acts only in playlist mode. The dropped files go to the playlist add handler, and the
        /// tree selection handler then runs for the playlist again. _DragEventArgs must have been
        /// set by an earlier drop.
        /// </summary>
        protected override void listView_AfterCompleteDragDropEvent()
        {
            base.listView_AfterCompleteDragDropEvent();
            if (_playListItem != null)
            {
                // Empty when the drop holds no file list.
                String[] sourceFiles = (_DragEventArgs.Data.GetData(DataFormats.FileDrop, false) as String[]) ?? new String[0];
                Hashtable playlistAddingArgs = new Hashtable();
                playlistAddingArgs.Add("PlayList", _playListItem);
                playlistAddingArgs.Add("sourceFiles", sourceFiles);
                bool blnUpdateTreeViewSelection = true;
                playlistAddingArgs.Add("bUpdateTreeViewSelection", blnUpdateTreeViewSelection);
                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_PLAYLIST_ADDINGMP3", playlistAddingArgs);
                OnTreeViewSelectionChanged(_playListItem);

            }
        } // listView_AfterCompleteDragDropEvent()

        /// <summary>
        /// Keeps only pasted paths that lie under the music root, ignoring case, and whose
        /// extension is in the music filter, and sends them to the playlist add handler.
        /// </summary>
        protected override void listView_AfterCompletePasteEvent()
        {
            if (sourceFiles != null)
            {
                List<String> valfiles = new List<String>();
                foreach (String eachStringInClipboard in sourceFiles)
                {
                    if (eachStringInClipboard.ToLower().Contains(Constants.strurDriveMyMusicFullPath.ToLower()) == true &&
                        AppCommon.DataPool.lstMusicFilter.Contains(Path.GetExtension(eachStringInClipboard)))
                    {
                        valfiles.Add(eachStringInClipboard);
                    }
                }

                {
                    Hashtable playlistAddingArgs;
                    // The pasted music files are forwarded to the playlist add handler, only
                    // when a playlist is loaded.
                    if (_playListItem != null)
                    {
                        playlistAddingArgs = new Hashtable();
                        playlistAddingArgs.Add("PlayList", _playListItem);
                        playlistAddingArgs.Add("sourceFiles", valfiles.ToArray());
                        bool blnUpdateTreeViewSelection = true;
                        playlistAddingArgs.Add("bUpdateTreeViewSelection", blnUpdateTreeViewSelection);
                        AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_PLAYLIST_ADDINGMP3", playlistAddingArgs);
                    }
                }
            }
        }// listView_AfterCompletePasteEvent()

        protected override String[] HandlePaste()
        {
            // Kept for listView_AfterCompletePasteEvent. The paste's thread starts inside
            // base.HandlePaste and may end before it returns, so the files are kept before too.
            IDataObject dataObject = Clipboard.GetDataObject();
            sourceFiles = (dataObject == null) ? null : dataObject.GetData(DataFormats.FileDrop) as String[];
            // If the base returns null, sourceFiles becomes null and
            // listView_AfterCompletePasteEvent does nothing.
            sourceFiles = base.HandlePaste();
            return sourceFiles;
        }
        #endregion UIMessageDialogueEventNotifier

        /// <summary>
        /// Both values go to the population strategy. Populate treats index -1 as the All Songs
        /// playlist.
        /// </summary>
        protected void SetCurrentPlayListInfo(String sPlayListName, int nPlayListIndex)
        {
            try
            {
                ((MyMusicPopulationStrategy)
                    (this.GetListViewPopulationStrategy())).CurrentPlayListName = sPlayListName;
                ((MyMusicPopulationStrategy)
                    (this.GetListViewPopulationStrategy())).CurrentPlayListIndex = nPlayListIndex;
            }
            catch
            { 
            }
        }

        protected override void BulkInitListViewHelper(object startingPoint, bool bRecurse, BackgroundWorkerParam backgroundWorkerParam)
        {
            try
            {
                // The view source is reinitialised before each base population.
                ReinitViewSource();
                base.BulkInitListViewHelper(startingPoint, bRecurse, backgroundWorkerParam);
            }
            catch
            { 
            }
        }
        protected override void DeleteSelectedItems(List<ViewItemBase> selectedItems)
        {
            try
            {
                // Deleting the song that is loaded in the player needs care. When the player is
                // playing, the next unselected song is looked up before it is stopped and before
                // the base deletion removes the files, and it is played afterwards. When paused,
                // the player is only stopped, so PlaySong below receives null. While loading,
                // nothing happens.
                MusicPlaybackRequiredInput nextUnselectedSong = null;
                // The player status is queried before CurrentStatus is read below.
                MusicPlaybackManager.GetInstance().QueryMp3PlayerControlStatus();
                if (MusicPlaybackManager.GetInstance().IsCurrentSongInSelection(
                    selectedItems, false))
                {
                    switch (urDrive.Utility.Mp3PlayerInfo.GetInstance().CurrentStatus)
                    {
                        case Mp3PlayBtnStatus.Loading:
                            break;
                        case Mp3PlayBtnStatus.Playing:
                            nextUnselectedSong =
                                ListViewControllerBase.MusicPlaybackManager.GetNextUnselectedSong(urDrive.Utility.Mp3PlayerInfo.GetInstance().CurrentSongFullPath);
                            ListViewControllerBase.MusicPlaybackManager.StopMp3Player();
                            break;
                        case Mp3PlayBtnStatus.Paused:
                            ListViewControllerBase.MusicPlaybackManager.StopMp3Player();
                            break;
                        default:
                            break;
                    }
                }
                base.DeleteSelectedItems(selectedItems);
                // Runs in every case; when the deleted song was paused, loading or not in the
                // selection, it receives null.
                ListViewControllerBase.MusicPlaybackManager.PlaySong(nextUnselectedSong);
            }
            catch
            { 
            }
        }

        /// <summary>
        /// Adds one MusicPlayListDataItem for each playlist entry whose file passes the extension
        /// filter, using the music root plus the stored path. Example: "\Pop\a.mp3" becomes
        /// root\Pop\a.mp3. The last constructor argument is false only for the All Songs playlist
        /// (index -1). Selection restore reads _playListItem, and an item that fails is skipped.
        /// </summary>
        protected void Populate(BackgroundWorkerParam backgroundWorkerParam, int nUIUpdateFrequency, List<MusicItem> musicItems)
        {
            try
            {
                foreach (MusicItem pitem in musicItems)
                {
                    if ((backgroundWorkerParam != null) && (backgroundWorkerParam.BackgroundWorker.CancellationPending))
                    {
                        backgroundWorkerParam.CancellationOccurred = true;
                        break;
                    }
                    String fullpath = Constants.strurDriveMyMusicFullPath + pitem.FullPath;
                    FileInfo fi = new FileInfo(fullpath);
                    if (this.ShowThisFile(fi))
                    {
                        try
                        {
                            bool urPlayList = ((MyMusicPopulationStrategy)
                                (this.GetListViewPopulationStrategy())).CurrentPlayListIndex != -1;
                            DataItemBase item = new MusicPlayListDataItem(fi, ListViewControllerBase._cacheManager.getSpecificMusic(fi.FullName), pitem, urPlayList);
                            this.GetDataSource().Add(item);
                            ListViewControllerBase.MusicPlaybackManager.RestoreSongSelectionStatus(this.GetViewSource(), item, _playListItem.PlayListName,
                                                            _currentMusicFilter, _sCurrentCategoryInstanceMember);
                            _nListViewItemCounter++;
                            this.BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                        }
                        catch (PathTooLongException e)
                        {
                            Console.WriteLine("Exception: " + e.Message);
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

        #region Playlist
        /// <summary>
        /// The base menu is built first, then the two playlist items. The submenu's entries are
        /// added each time the menu opens.
        /// </summary>
        protected override void InitContextMenu()
        {
            try
            {
                base.InitContextMenu();
                _mnuItemCreateNewPlayList = new MenuItem();
                _mnuItemCreateNewPlayList.Click += new EventHandler(_mnuItemCreateNewPlayList_Click);

                _submenuAddToPlayList = new MenuItem();
            }
            catch
            { 
            }
        }

        protected void _mnuItemCreateNewPlayList_Click(Object sender, EventArgs e)
        {
            try
            {
                // Sends CreateNewFolderInMyMusic with the localized name for an untitled playlist.
                String fileUntitled = AppCommon.DataPool.urDriveVarPool.MYMUSIC_UNTITLED_PLAYLIST;
                GetAppLevelMessenger().NotifyColleagues("CreateNewFolderInMyMusic", fileUntitled);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs every time the context menu opens, so the labels follow the current localization.
        /// </summary>
        protected override void LocalizeText()
        {
            try
            {
                base.LocalizeText();
                _mnuItemCreateNewPlayList.Text = LocalizationWrapper.GetLocalizationText("CONTEXT_MENU_CREATE_NEW_PLAYLIST");
                _submenuAddToPlayList.Text = LocalizationWrapper.GetLocalizationText("CONTEXT_MENU_ADD_TO_PLAYLIST");
            }
            catch
            { 
            }
        }

        protected override bool ShowImportFilesContextMenuItem()
        {
            // Import items are offered in this view; their labels below add "..." where a dialog
            // follows.
            return true;
        }

        protected override String GetImportFilesAndFolderMenuItemLabel()
        {
            return LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_TRACKS_AND_ALBUMS_TO_USB");
        }

        protected override String GetImportFilesMenuItemLabel()
        {
            return LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_TRACKS") + "...";
        }

        protected override String GetImportFoldersMenuItemLabel()
        {
            return LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_ALBUMS") + "...";
        }

        /// <summary>
        /// Builds a new menu on every request. Import items appear only outside playlist mode. The
        /// add-to-playlist submenu lists every playlist except All Songs, and it is enabled only
        /// when there is a playlist and a selection. Open needs exactly one selected item; cut,
        /// copy and deselect need any selection; paste, delete and rename follow their Enable
        /// methods.
        /// </summary>
        protected override void OnListView_RetrieveContextMenu(object sender,
                    RetrieveContextMenuEventArgs e)
        {
            try
            {
                ContextMenu popupMenu = new ContextMenu();

                LocalizeText();
                List<ViewItemBase> selectedItems = GetListView().SelectedItems;
                if (!_isLoadPlayList)
                {
                    popupMenu.MenuItems.Add(_mnuItemImportFilesAndFoldersToUsb);
                    _mnuItemImportFilesAndFoldersToUsb.MenuItems.Add(_mnuItemImportFiles);
                    _mnuItemImportFilesAndFoldersToUsb.MenuItems.Add(_mnuItemImportFolders);
                    popupMenu.MenuItems.Add("-");
                }

                _submenuAddToPlayList.MenuItems.Clear();
                PlayListManager.GetInstance().GetPlayListEntry();
                MenuItem tmp = null;
                foreach (PlayListItem playListItem in PlayListManager.GetInstance().GetPlayListEntry())
                {
                    if (playListItem.PlayListIndex == -1)
                        continue; // don't list the All Songs playlist

                    tmp = new MenuItem();
                    tmp.Text = playListItem.PlayListName;
                    tmp.Tag = playListItem;
                    tmp.Click += (new EventHandler(this.mnuItem_Click));

                    _submenuAddToPlayList.MenuItems.Add(tmp);
                }

                popupMenu.MenuItems.Add(_mnuItemCreateNewPlayList);
                popupMenu.MenuItems.Add(_submenuAddToPlayList);
                _submenuAddToPlayList.Enabled = (_submenuAddToPlayList.MenuItems.Count > 0 && selectedItems.Count > 0);

                popupMenu.MenuItems.Add("-");
                popupMenu.MenuItems.Add(_mnuItemOpen);
                _mnuItemOpen.Enabled = (selectedItems.Count == 1);

                popupMenu.MenuItems.Add("-");
                popupMenu.MenuItems.Add(_mnuItemCut);
                _mnuItemCut.Enabled = (EnableCutMenuItem() && selectedItems.Count != 0);

                popupMenu.MenuItems.Add(_mnuItemCopy);
                _mnuItemCopy.Enabled = (EnableCopyMenuItem() && selectedItems.Count != 0);

                popupMenu.MenuItems.Add(_mnuItemPaste);
                _mnuItemPaste.Enabled = EnablePasteMenuItem();

                popupMenu.MenuItems.Add("-");
                popupMenu.MenuItems.Add(_mnuItemDelete);
                _mnuItemDelete.Enabled = EnableDeleteMenuItem(selectedItems);

                popupMenu.MenuItems.Add(_mnuItemRename);
                _mnuItemRename.Enabled = EnableRenameMenuItem(selectedItems, false);

                popupMenu.MenuItems.Add("-");
                popupMenu.MenuItems.Add(_mnuItemSelectAll);
                _mnuItemSelectAll.Enabled = true;

                popupMenu.MenuItems.Add(_mnuItemDeselectAll);
                _mnuItemDeselectAll.Enabled = (selectedItems.Count != 0);

                popupMenu.MenuItems.Add("-");
                popupMenu.MenuItems.Add(_mnuItemRefresh);

                e.ContextMenu = popupMenu;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Collects the paths of selected songs and the file lists of selected virtual category
        /// tiles, then sends them to the playlist add handler with the tree update off, so the
        /// current view stays as it is. Other selected items are ignored.
        /// </summary>
        private void mnuItem_Click(object sender, EventArgs e)
        {
            try
            {
                MenuItem mnuItem = (MenuItem)sender;
                PlayListItem playListItem = (PlayListItem)mnuItem.Tag;
                if (playListItem != null)
                {
                    List<string> sourceFiles = new List<string>();

                    List<ViewItemBase> selectedItems = GetListView().SelectedItems;
                    foreach (ViewItemBase iBase in selectedItems)
                    {
                        if (iBase.DataItem is MusicFileDataItem)
                        {
                            sourceFiles.Add(iBase.GetProperty((int)ViewItemColumnKey.Str_FullPath));
                        }
                        else if (iBase.DataItem is MusicCategoryDataItem && iBase.GetBoolProperty((int)ViewItemColumnKey.Bool_IsVirtualFolder))
                        {
                            Object tmp = iBase.GetObjectProperty((int)ViewItemColumnKey.Obj_VirtualFolderFilesList);
                            if (tmp is List<String>)
                            {
                                List<String> tmpLst = (List<String>)tmp;
                                foreach (string file in tmpLst)
                                {
                                    try
                                    {
                                        sourceFiles.Add(file);
                                    }
                                    catch { }
                                }
                            }

                        }
                    }

                    Hashtable playlistAddingArgs = new Hashtable();
                    playlistAddingArgs.Add("PlayList", playListItem);
                    playlistAddingArgs.Add("sourceFiles", sourceFiles.ToArray());
                    bool blnUpdateTreeViewSelection = false;
                    playlistAddingArgs.Add("bUpdateTreeViewSelection", blnUpdateTreeViewSelection);
                    AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_PLAYLIST_ADDINGMP3", playlistAddingArgs);
                }
            }
            catch
            {
            }
        }

        #endregion Playlist
    }
}
