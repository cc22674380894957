namespace urDrive.Business
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;          // Image
    using System.IO;               // DirectoryInfo / FileInfo / FileStream
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Threading;
    using urDrive.Utility;

    /// <summary>
    /// CacheMetaManager is the central manager for metadata and thumbnails
    /// for Image, Music, and Video warehouses.
    /// It maintains in-memory caches by drive folder, watches file system
    /// changes, and re-serializes logs when updates occur.
    /// </summary>
    public class CacheMetaManager : IColleague
    {
        #region For Search Single Keyword

        /// <summary>
        /// Results of the drive-wide file-name search, keyed by the lower-cased full name the walk
        /// found. loadSearchAllDirectories clears it at the start of each search, loadSearchOneFile
        /// fills it, and dealUpdateSearchResult refreshes entries; all three take FileSearchLocker
        /// around their access.
        /// </summary>
        public static Dictionary<string, FileMetaData> FileSearchResult = new Dictionary<string, FileMetaData>();
        /// <summary>
        /// Lower-cased keyword of the current name search. SearchAllFilebyName sets it just before
        /// starting the search thread, and loadSearchOneFile reads it for every file name it tests,
        /// so it must be set before that thread starts.
        /// </summary>
        private static string FileSearchKeywordLow;

        #endregion Search Single Keyword

        #region For Photo

        /// <summary>
        /// Image metadata by folder: the outer key is the lower-cased folder path without drive
        /// letter, the inner key the lower-cased file path without drive letter. Readers and
        /// writers take ImageWarehouseAccessLocker; after the first load each entry is the same
        /// imageMetaData object that the flash collection holds.
        /// </summary>
        public static Dictionary<string, SerializableDictionary<string, imageMetaData>> ImageMetaDataWarehouse = new Dictionary<string, SerializableDictionary<string, imageMetaData>>();
        /// <summary>
        /// Second per-folder map that loadBasicImageFolder fills alongside the warehouse, placing
        /// the same imageMetaData objects in both. The detailed load walks its keys and updates
        /// entries through it, and those updates show in the warehouse because the objects are
        /// shared rather than copied.
        /// </summary>
        private static Dictionary<string, SerializableDictionary<string, imageMetaData>> ImageMetaDataUpdaterOriginalFlashCollection = new Dictionary<string, SerializableDictionary<string, imageMetaData>>();
        private static Dictionary<string, SerializableDictionary<string, imageMetaData>> ImageMetaDataUpdaterListenedCollection = new Dictionary<string, SerializableDictionary<string, imageMetaData>>();

        /// <summary>
        /// Sends notifications when image metadata changes.
        /// </summary>
        public static ImageWarehouseListenedEventSender ListenedImageSender = ImageWarehouseListenedEventSender.CreateInstance();

        /// <summary>
        /// Image metadata for files requested by the screen; provideScreenImageMetadata adds
        /// entries, and the refresh, delete and rename paths take them out without raising a
        /// notification.
        /// </summary>
        private static ScreenImageMetaProvider<string, imageMetaData> WatchingImageMetadata = ScreenImageMetaProvider<string, imageMetaData>.CreateInstance();

        /// <summary>
        /// Cached thumbnails for image files on the current screen.
        /// </summary>
        public static ScreenImageThumbProvider<string, System.Drawing.Image> WatchingImageThumbnail = ScreenImageThumbProvider<string, System.Drawing.Image>.CreateInstance();

        /// <summary>
        /// File name of the hidden binary log kept in each image folder. SerializeData writes it,
        /// deSerializeImageData reads it, loadBasicImageFolder looks for it to mark that a folder
        /// has a log, and several paths queue it in Trashcan4Logs for deletion.
        /// </summary>
        private static string imageMetadataLogName = "imagemetadata710";

        /// <summary>
        /// Placeholder that provideImageThumbnailsCreate stores when building a thumbnail throws.
        /// </summary>
        public static Image DefaultPhotoThumbnail = Business.Properties.Resources.photoCover;

        /// <summary>
        /// All files currently known for image thumbnail generation / refresh.
        /// </summary>
        public static Dictionary<string, int> CreatedImageCollection = new Dictionary<string, int>();

        /// <summary>
        /// Folder paths queued for image metadata refresh.
        /// </summary>
        public static LockedDirtyList<string, bool> BeforeRefreshData = new LockedDirtyList<string, bool>();

        #endregion For Photo

        #region For Video

        /// <summary>
        /// Video metadata by folder, keyed the same way as the image warehouse and guarded by
        /// VideoWarehouseAccessLocker.
        /// </summary>
        public static Dictionary<string, SerializableDictionary<string, videoMetaData>> VideoMetaDataWarehouse = new Dictionary<string, SerializableDictionary<string, videoMetaData>>();
        /// <summary>
        /// Video counterpart of the image flash collection; loadBasicVideoFolder fills it with the
        /// same videoMetaData objects it puts in the warehouse, and
        /// loadDetailedVideoFoldersinUpdater1 walks its keys.
        /// </summary>
        private static Dictionary<string, SerializableDictionary<string, videoMetaData>> VideoMetaDataUpdaterOriginalFlashCollection = new Dictionary<string, SerializableDictionary<string, videoMetaData>>();
        private static Dictionary<string, SerializableDictionary<string, videoMetaData>> VideoMetaDataUpdaterListenedCollection = new Dictionary<string, SerializableDictionary<string, videoMetaData>>();

        /// <summary>
        /// Passes video metadata changes from the watcher and folder threads to listeners; the
        /// metadata argument is null for deletions.
        /// </summary>
        public static VideoWarehouseListenedEventSender ListenedVideoSender = VideoWarehouseListenedEventSender.CreateInstance();

        /// <summary>
        /// Video metadata for files requested by the screen, filled by provideScreenVideoMetadata
        /// and provideScreenVideoRefreshedMetadata.
        /// </summary>
        private static ScreenVideoMetaProvider<string, videoMetaData> WatchingVideoMetadata = ScreenVideoMetaProvider<string, videoMetaData>.CreateInstance();
        /// <summary>
        /// Video thumbnails by lower-cased path without drive letter; an edited video's entry is
        /// removed so that the next request builds it again.
        /// </summary>
        public static ScreenVideoThumbProvider<string, System.Drawing.Image> WatchingVideoThumbnail = ScreenVideoThumbProvider<string, System.Drawing.Image>.CreateInstance();

        /// <summary>
        /// File name of the hidden binary log kept in each video folder, used in the same ways as
        /// the image log name.
        /// </summary>
        private static string videoMetadataLogName = "videometadata710";
        /// <summary>
        /// Placeholder stored when a video's first frame cannot be read or comes back null.
        /// </summary>
        public static Image DefaultVideoThumbnail = Business.Properties.Resources.videoCover;

        #endregion For Video

        #region For Music

        /// <summary>
        /// Music metadata by folder, keyed the same way as the image warehouse and guarded by
        /// MusicWarehouseAccessLocker; the genre, album and artist indexes hold the same
        /// musicMetaData objects.
        /// </summary>
        public static Dictionary<string, SerializableDictionary<string, musicMetaData>> MusicMetaDataWarehouse = new Dictionary<string, SerializableDictionary<string, musicMetaData>>();
        /// <summary>
        /// Music counterpart of the image flash collection, filled by loadBasicMusicFolder with the
        /// same objects it puts in the warehouse.
        /// </summary>
        private static Dictionary<string, SerializableDictionary<string, musicMetaData>> MusicMetaDataUpdaterOriginalFlashCollection = new Dictionary<string, SerializableDictionary<string, musicMetaData>>();
        private static Dictionary<string, SerializableDictionary<string, musicMetaData>> MusicMetaDataUpdaterListenedCollection = new Dictionary<string, SerializableDictionary<string, musicMetaData>>();

        /// <summary>
        /// Passes music metadata changes to listeners, with null metadata for deletions.
        /// </summary>
        public static MusicWarehouseListenedEventSender ListenedMusicSender = MusicWarehouseListenedEventSender.CreateInstance();

        /// <summary>
        /// Music metadata for files requested by the screen.
        /// </summary>
        private static ScreenMusicMetaProvider<string, musicMetaData> WatchingMusicMetadata = ScreenMusicMetaProvider<string, musicMetaData>.CreateInstance();

        /// <summary>
        /// Music cover thumbnails by lower-cased path without drive letter, filled by
        /// provideMusicThumbnailsCreate.
        /// </summary>
        public static ScreenMusicThumbProvider<string, System.Drawing.Image> WatchingMusicThumbnail = ScreenMusicThumbProvider<string, System.Drawing.Image>.CreateInstance();

        /// <summary>
        /// File name of the hidden binary log kept in each music folder; GetMusicMetadataLogName
        /// hands it out.
        /// </summary>
        private static string musicMetadataLogName = "musicmetadata710";
        /// <summary>
        /// Placeholder cover for music.
        /// </summary>
        public static Image DefaultMusicThumbnail = Business.Properties.Resources.musicCover;

        /// <summary>
        /// These four watcher singletons are created when the class initializes; the change threads
        /// do not read these fields but take events from each watcher type's static
        /// ListenedEventsContainer queue.
        /// </summary>
        private static MusicFileListenerWatcher4Cache CacheListener4Music = MusicFileListenerWatcher4Cache.CreateInstance();
        private static VideoFileListenerWatcher4Cache CacheListener4Video = VideoFileListenerWatcher4Cache.CreateInstance();
        private static ImageFileListenerWatcher4Cache CacheListener4Image = ImageFileListenerWatcher4Cache.CreateInstance();
        private static MediaFolderListenerWatcher4Cache CacheListener4Folders = MediaFolderListenerWatcher4Cache.CreateInstance();

        #endregion For Music

        #region warehouse support

        // Warehouse for accessing different aspects or types of music data
        public static ScreenMusicGenreUpdater<string, musicMetaData> WarehouseWatchingMusicbyGenre = ScreenMusicGenreUpdater<string, musicMetaData>.CreateInstance();
        /// <summary>
        /// Album index: album name to a map of file path to musicMetaData. RemoveMuiscAAG and
        /// AddMusicAGG keep it current, and getAlbumNames and getMusicinThisAlbumAll read it.
        /// </summary>
        public static ScreenMusicAlbumUpdater<string, musicMetaData> WarehouseWatchingMusicbyAlbum = ScreenMusicAlbumUpdater<string, musicMetaData>.CreateInstance();
        /// <summary>
        /// Artist index with the same shape as the album index, maintained and read the same way.
        /// </summary>
        public static ScreenMusicArtistUpdater<string, musicMetaData> WarehouseWatchingMusicbyArtist = ScreenMusicArtistUpdater<string, musicMetaData>.CreateInstance();

        // Lock objects for safely accessing music data warehouses
        public static object GenreMusicWarehouseLocker = new object();
        /// <summary>
        /// GenreWarehouseLocker guards listing the genre names, while GenreMusicWarehouseLocker
        /// guards copying the files of one genre, so listing names and reading one genre use
        /// different locks.
        /// </summary>
        public static object GenreWarehouseLocker = new object();
        /// <summary>
        /// Artists follow the same split: ArtistMusicWarehouseLocker around the files of one
        /// artist, ArtistWarehouseLocker around the artist name list.
        /// </summary>
        public static object ArtistMusicWarehouseLocker = new object();
        public static object ArtistWarehouseLocker = new object();
        /// <summary>
        /// Albums follow the same split: AlbumMusicWarehouseLocker around the files of one album,
        /// AlbumWarehouseLocker around the album name list.
        /// </summary>
        public static object AlbumMusicWarehouseLocker = new object();
        public static object AlbumWarehouseLocker = new object();

        #endregion warehouse support

        #region CacheRealTime

        // Record folders that have been copied/cut but not yet recorded (cross-thread delayed set)
        public static Dictionary<string, bool> CrossThreadWatingList = new Dictionary<string, bool>();
        /// <summary>
        /// Guards writes to CrossThreadWatingList. AddCrossWaitItem and removeCrossWaitItem take it
        /// to add and remove, while waitCrossThread polls ContainsKey without it.
        /// </summary>
        public static object CrossThreadWatingListLocker = new object();

        // Locks for warehouse access
        private static object ImageWarehouseAccessLocker = new object();
        /// <summary>
        /// Each media type has its own warehouse lock, so image, video and music work does not
        /// block each other; SearchAllFiles takes the three one after another, never two at once.
        /// </summary>
        private static object VideoWarehouseAccessLocker = new object();
        private static object MusicWarehouseAccessLocker = new object();

        // Dictionaries to track listened events with specific time gaps for image, video, and music
        private static Dictionary<string, ListenedEventArgsWrapper> ListenedImageTimeGapCollection = new Dictionary<string, ListenedEventArgsWrapper>();
        /// <summary>
        /// Holding areas for parked Created events, one per media type, keyed by the path without
        /// drive letter in its original case. An entry waits until a Changed event for the same
        /// path consumes it or the matching scan*Overtime thread publishes it once it is older than
        /// 15 s (images, videos) or 1 minute (music).
        /// </summary>
        private static Dictionary<string, ListenedEventArgsWrapper> ListenedVideoTimeGapCollection = new Dictionary<string, ListenedEventArgsWrapper>();
        private static Dictionary<string, ListenedEventArgsWrapper> ListenedMusicTimeGapCollection = new Dictionary<string, ListenedEventArgsWrapper>();

        // Lock objects for safely accessing listened event time gap collections
        private static object ListenedVideoTimeGapLocker = new object();
        /// <summary>
        /// Locks for the time-gap maps. The change threads test ContainsKey before taking them and
        /// lock only to add or remove, while the overtime scanners hold them for a whole pass,
        /// including the notifications they send.
        /// </summary>
        private static object ListenedImageTimeGapLocker = new object();
        private static object ListenedMusicTimeGapLocker = new object();

        // Collection to keep track of sub-folder paths with a drive letter known and their modification status
        private static Dictionary<string, bool> SubFoldersPathDrvLtCollections = new Dictionary<string, bool>();

        // Playlist related data structures for music
        private static LockedDirtyList<string, bool> PlayListRequestedFakeList = new LockedDirtyList<string, bool>();
        /// <summary>
        /// Notified from dealListenedMusicChange when a path that getSpecificMusic answered with a
        /// placeholder, recorded in PlayListRequestedFakeList, finally gets real metadata.
        /// </summary>
        private static MusicPlaylistSender PlaylistSender = MusicPlaylistSender.CreateInstance();

        #endregion CacheRealTime

        #region screen showing file

        // Collections for watching and updating image, music, and video metadata on the screen

        // Locks for screen providers of metadata and thumbnails
        public static object ScreenImageMetaProviderLocker = new object();
        /// <summary>
        /// Per-provider locks for the screen metadata caches.
        /// </summary>
        public static object ScreenMusicMetaProviderLocker = new object();
        public static object ScreenVideoMetaProviderLocker = new object();
        /// <summary>
        /// Thumbnail provider locks; getImage4FilefromMediaCache holds the one for the requested
        /// type around its ContainsKey and indexer pair, so both see the same state.
        /// </summary>
        public static object ScreenImageThumbnailProviderLocker = new object();
        public static object ScreenMusicThumbnailProviderLocker = new object();
        public static object ScreenVideoThumbnailProviderLocker = new object();
        /// <summary>
        /// Held by getMediaThumb4MyFile while it tries the file-view thumbnail cache.
        /// </summary>
        public static object ScreenMediaThumb4MyFileProviderLocker = new object();

        // Sender for searching files by keyword
        public static SearchFileSender WatchingSearchSender = SearchFileSender.CreateInstance();

        // Collection to store metadata and thumbnails for files being watched on the screen
        public static ScreenMediaThumb4MyFileProvider<string, ImageWrapper4MyFile> WatchingMedia4FileThumbnail = ScreenMediaThumb4MyFileProvider<string, ImageWrapper4MyFile>.CreateInstance();

        #endregion screen showing file

        #region key parameters

        // Maximum number of folders and files that can be stored in memory
        private static int MaxFolderNumder = 2000;
        /// <summary>
        /// MaxFolderNumder sets the capacity of the folder serialization queues and Trashcan4Logs,
        /// and MaxFileNumberinQ that of most per-file screen queues. Static initializers run in the
        /// order written, so both must stay above the queues that read them; moved below, the
        /// queues would be built with capacity 0.
        /// </summary>
        private static int MaxFileNumberinQ = 50;

        #endregion key parameters

        #region QueueList

        // Lock object for accessing the file search data in a thread-safe way
        public static object FileSearchLocker = new object();

        // Custimized Queue for handling the result of a search operation
        public static CacheLimitedCapacityMsgQ ScreenSearchResult = new CacheLimitedCapacityMsgQ(1000);

        // Queues for handling different types of metadata serialization
        private static CacheMetaMessageQueue ImageFolders2beSerialized = new CacheMetaMessageQueue(MaxFolderNumder);
        /// <summary>
        /// One queue per media type of folders whose log must be rewritten; loadDetailed*Folder
        /// sends folder paths without drive letter, and the *FolderSerialize threads take them.
        /// </summary>
        private static CacheMetaMessageQueue MusicFolders2beSerialized = new CacheMetaMessageQueue(MaxFolderNumder);
        private static CacheMetaMessageQueue VideoFolders2beSerialized = new CacheMetaMessageQueue(MaxFolderNumder);

        // Queues for image metadata management
        public static CacheLimitedCapacityMsgQ ScreenImageMetaQueue = new CacheLimitedCapacityMsgQ(MaxFileNumberinQ);
        /// <summary>
        /// Carries CacheLimitedCapacityMsgQCustimizedArgs so a request can be flagged
        /// isBruteForceAdd; dealListenedImageChange sends forced requests and
        /// provideImageThumbnailsCreate handles both kinds. Its capacity is 20 rather than
        /// MaxFileNumberinQ.
        /// </summary>
        public static CacheLimitedCapacityCustimizedArgsMsgQ ScreenImageThumbnailCreatorQueue = new CacheLimitedCapacityCustimizedArgsMsgQ(20);
        /// <summary>
        /// Image paths whose metadata must be re-read even if already filled; drained by
        /// provideScreenImageRefreshedMetadata.
        /// </summary>
        public static CacheLimitedCapacityMsgQ ScreenImageRefreshedMetaQueue = new CacheLimitedCapacityMsgQ(MaxFileNumberinQ);

        // Dictionary to keep track of called tasks for image thumbnails
        public static Dictionary<string, int> ThumbnailCalledImagePathnoDrvLt = new Dictionary<string, int>();

        // Queues for music metadata and thumbnail creation
        public static CacheLimitedCapacityMsgQ ScreenMusicMetaStack = new CacheLimitedCapacityMsgQ(MaxFileNumberinQ);
        /// <summary>
        /// Song paths (lower-cased, without drive letter) waiting for a cover thumbnail; drained by
        /// provideMusicThumbnailsCreate.
        /// </summary>
        public static CacheLimitedCapacityMsgQ ScreenMusicThumbnailCreatorQ = new CacheLimitedCapacityMsgQ(MaxFileNumberinQ);
        /// <summary>
        /// Song paths whose tags must be re-read; the worker also moves the song between index
        /// entries.
        /// </summary>
        public static CacheLimitedCapacityMsgQ ScreenMusicRefreshedMetaQueue = new CacheLimitedCapacityMsgQ(MaxFileNumberinQ);
        /// <summary>
        /// ImageWrapper4MyFile requests from getMediaThumb4MyFile; provideMediaThum4FileCreate
        /// fills the same wrapper with a thumbnail and stores it in WatchingMedia4FileThumbnail.
        /// </summary>
        public static CacheLimitedCapacity4MyFileMsgQ ScreenMeidaThumb4MyFileCreatorQ = new CacheLimitedCapacity4MyFileMsgQ(MaxFileNumberinQ);

        // Queues used for video metadata and thumbnail management
        public static CacheLimitedCapacityMsgQ ScreenVideoMetaStack = new CacheLimitedCapacityMsgQ(MaxFileNumberinQ);
        /// <summary>
        /// Video paths waiting for a first-frame thumbnail; drained by
        /// provideVideoThumbnailsCreate.
        /// </summary>
        public static CacheLimitedCapacityMsgQ ScreenVideoThumbnailCreatorStack = new CacheLimitedCapacityMsgQ(MaxFileNumberinQ);
        /// <summary>
        /// Video paths whose metadata must be re-read; ignored while NeedUpdateVideo is false.
        /// </summary>
        public static CacheLimitedCapacityMsgQ ScreenVideoRefreshedMetaQueue = new CacheLimitedCapacityMsgQ(MaxFileNumberinQ);

        // Queue for managing temporary log data to be serialized
        private static CacheMetaMessageQueue Trashcan4Logs = new CacheMetaMessageQueue(MaxFolderNumder);

        #endregion QueueList

        #region SyncToScreen

        /// <summary>
        /// Singleton slot filled on the first CreateInstance call.
        /// </summary>
        private volatile static CacheMetaManager _instance = null;

        // Holds the name of the folder currently being viewed on the screen for each media type
        private static string ImageFolderOnScreen = "";
        /// <summary>
        /// Which folder each media view last asked for: get*inFolder store the folder path without
        /// drive letter, while getAll* store a fixed label instead.
        /// </summary>
        private static string VideoFolderOnScreen = "";
        private static string MusicFolderOnScreen = "";

        // Dictionary to track whether meta log files exist in associated folders
        private static Dictionary<string, bool> AreMetaLogsExisting = new Dictionary<string, bool>();

        // List of threads used for caching media metadata processing
        private static List<Thread> ThreadList4Cache = new List<Thread>();

        #endregion SyncToScreen

        #region Else

        // Instance of the random number generator
        private static System.Random randomIntegerCreator = new System.Random();

        // Current selected classification (genre)
        public static string CurrentWatchingGenre = "";

        // Current selected classification (album)
        public static string CurrentWatchingAlbum = "";

        // Current selected classification (artist)
        public static string CurrentWatchingArtist = "";

        /// <summary>
        /// Chooses how getMusicinThisGenre, getMusicinThisAlbum and getMusicinThisArtist answer;
        /// with AudioFile they return the full index entry.
        /// </summary>
        public static urDrive.Utility.MusicType musicTypeBackend = MusicType.AudioFile;

        // Control flag indicating whether the video needs to be updated
        private static bool NeedUpdateVideo = true;

        #endregion Else

        #region refresh Folder

        // List of folders for file search and other tasks
        private static Dictionary<string, System.IO.DirectoryInfo> SearchFolderList = new Dictionary<string, System.IO.DirectoryInfo>();

        #endregion refresh Folder

        #region ThumbnailCreate

        // Frequently instantiated to create thumbnails
        private static ThumbnailImageWrapper UtilityThumbnailCreator = new ThumbnailImageWrapper();

        #endregion ThumbnailCreate

        #region ReceiveSendSatic

        // Static variables for count
        private static int receiveCounter = 0;
        /// <summary>
        /// Number of search hits queued by loadSearchOneFile; receiveCounter counts those
        /// dealUpdateSearchResult took off the queue.
        /// </summary>
        private static int sendCounter = 0;

        #endregion ReceiveSendSatic

        /// <summary>
        /// Search-result thread name.
        /// </summary>
        public static string THREAD_SEARCH_ALL_FILES = "TSearchAllFiles";

        /// <summary>
        /// ThumbnailCreateDelegate-style delegate for creating music cover thumbnails.
        /// </summary>
        public static ThumbnailCreateDelegate ThumbnailCreateDelegateInstance;

        /// <summary>
        /// GetEncoder - used for JPEG encoding (kept for possible usage).
        /// </summary>
        private static System.Drawing.Imaging.ImageCodecInfo jgpEncoder = GetEncoder(System.Drawing.Imaging.ImageFormat.Jpeg);
        /// <summary>
        /// Picks the quality parameter for the encoder settings below.
        /// </summary>
        private static System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.Quality;
        private static System.Drawing.Imaging.EncoderParameters myEncoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
        /// <summary>
        /// JPEG quality parameter of 20. Its initializer reads myEncoder, which therefore has to
        /// stay declared above it.
        /// </summary>
        private static System.Drawing.Imaging.EncoderParameter myEncoderParameter = new System.Drawing.Imaging.EncoderParameter(myEncoder, 20L);

        #region Ctr
        /// <summary>
        /// Private, so instances come only from CreateInstance. Registration with the app-level
        /// messenger sits inside a try, so a failure to register still produces an instance.
        /// </summary>
        private CacheMetaManager()
        {
            try
            {
                // Register myself with the app-level messenger to receive notifications
                AppCommon.mAppLevelMessenger.Register(this as IColleague, new string[] { CrossModuleMessages.URDRIVE_NOTIFY_CACHELISTENER });
            }
            catch { }
        }

        /// <summary>
        /// Returns the one shared manager, creating it on the first call. The warehouses and queues
        /// are static and exist before this runs; the instance is what loadMetadataController and
        /// the other instance methods run on.
        /// </summary>
        public static CacheMetaManager CreateInstance()
        {
            if (_instance == null)
            {
                _instance = new CacheMetaManager();
            }
            return _instance;
        }

        /// <summary>
        /// Notifications the constructor registered for arrive here and are ignored.
        /// </summary>
        public void OnMessageNotification(string message, object args) { }
        #endregion Ctr

        #region enquery to log and waiters
        /// <summary>
        /// The logName for logging music metadata.
        /// </summary>
        /// <returns></returns>
        public static string GetMusicMetadataLogName()
        {
            return musicMetadataLogName;
        }
        /// <summary>
        /// loadMetadataController - main entry to load all metadata and start all message threads.
        /// </summary>
        public void loadMetadataController()
        {
            // Each loader call only starts a background thread and returns, so the workers started
            // below run while folders are still being scanned; they block on their queues until
            // requests arrive.
            loadImageMetadataController();
            loadMusicMetadataController();
            loadVideoMetadataController();
            // Runs right after the three loader threads are launched, not after they finish.
            startMessageReceiverThreads();
        }
        ///<summary>
        ///Work for refresh: wait-list management for folders used in cross-thread operations
        ///</summary>
        public static void AddCrossWaitItem(string folderPathnoDrvLtLow)
        {
            // Lower-cased so the key matches the form removeCrossWaitItem and waitCrossThread use.
            folderPathnoDrvLtLow = folderPathnoDrvLtLow.ToLower();

            lock (CrossThreadWatingListLocker)
            {
                // A folder already waiting is not added again; only the presence of a key is
                // checked in this class.
                if (!CrossThreadWatingList.ContainsKey(folderPathnoDrvLtLow))
                {
                    CrossThreadWatingList.Add(folderPathnoDrvLtLow, true);
                }
            }
        }
        [Obsolete]
        public static bool IsFolderinImageDatabase(string _path)
        {
            // TrimDriveLetterVersion2 strips the drive part of the lower-cased path so it can be
            // compared with the warehouse's folder keys.
            string folderPath = AppCommon.TrimDriveLetterVersion2(_path.ToLower());

            lock (ImageWarehouseAccessLocker)
            {
                if (ImageMetaDataWarehouse.ContainsKey(folderPath))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>Refresh an image folder entry and everything in it.</summary>
        public void RefreshImageFolder(string _folderPathOrgC)
        {
            // The public refresh entry point runs the Version2 steps.
            RefreshImageFolderVersion2(_folderPathOrgC);
        }
        [Obsolete]
        public void RefreshImageFolderVersion1(string _folderPathOrgC)
        {
            string images_Pathdrvlt = AppCommon.AddDriveLetter(_folderPathOrgC);
            string images_pathOrge = AppCommon.TrimDriveLetter(_folderPathOrgC);
            string images_path = images_pathOrge.ToLower();

            string FolderPath = images_Pathdrvlt.ToLower();
            string myphoto_Path = AppCommon.TrimDriveLetter(Constants.strurDriveMyPhotoFullPath);

            string metaDataFilePath = FolderPath + "\\" + imageMetadataLogName.ToLower();

            // Queues the folder log for deletion; only folders inside the photo root are then
            // rebuilt, without notifications.
            Trashcan4Logs.send(metaDataFilePath);

            // Restricts the rebuild to folders under the configured photo root.
            if (AppCommon.IsSubFolderRecursive(images_path, myphoto_Path))
            {
                lock (ImageWarehouseAccessLocker)
                {
                    loadBasicImageFolder2WarenoSignal(images_Pathdrvlt);
                }
            }
        }

        /// <summary>
        /// Reconciles one folder with the disk: entries whose files are gone are removed from the
        /// warehouse and the screen caches, and entries still present are put in BeforeRefreshData.
        /// No new files are added here.
        /// </summary>
        public void RefreshImageFolderVersion2(string _folderPathOrgC)
        {
            // Three forms of the same folder: with drive letter for disk access, lower-cased
            // without drive letter as the warehouse key, and lower-cased with drive letter for the
            // log path.
            string images_Pathdrvlt = AppCommon.AddDriveLetter(_folderPathOrgC);
            string images_pathOrge = AppCommon.TrimDriveLetter(_folderPathOrgC);
            string images_path = images_pathOrge.ToLower();

            string FolderPath = images_Pathdrvlt.ToLower();
            string myphoto_Path = AppCommon.TrimDriveLetter(Constants.strurDriveMyPhotoFullPath);

            string metaDataFilePath = FolderPath + "\\" + imageMetadataLogName.ToLower();

            // The log is queued for deletion, so a later load of this folder finds no log and
            // reads its properties from the files again.
            Trashcan4Logs.send(metaDataFilePath);

            // The folder is listed before taking the image lock, so the disk access does not hold
            // up other image readers. GetFiles throws for a missing folder and nothing here
            // catches it, so the exception reaches the caller.
            DirectoryInfo dir = new DirectoryInfo(images_Pathdrvlt);
            FileInfo[] files_array = dir.GetFiles();
            Dictionary<string, int> allfiles_Collection = new Dictionary<string, int>();

            foreach (FileInfo everyPath in files_array)
            {
                string everyPath_pathorge = AppCommon.TrimDriveLetter(everyPath.FullName);
                string everyPath_path_low = everyPath_pathorge.ToLower();
                // Keys take the same form as the warehouse's inner keys, lower-cased without drive
                // letter, so a plain ContainsKey tells whether a cached file is still on disk.
                allfiles_Collection.Add(everyPath_path_low, 0);
            }

            lock (ImageWarehouseAccessLocker)
            {
                List<string> files_still_on_disk_Collection = new List<string>();

                // A folder never loaded is left as it is and nothing is queued.
                if (ImageMetaDataWarehouse.ContainsKey(images_path))
                {
                    // The keys are copied into a list first because entries are removed from the
                    // same dictionary inside the loop.
                    foreach (string file_path_in_warehouse in new List<string>(ImageMetaDataWarehouse[images_path].Keys))
                    {
                        // Example: the warehouse holds a.jpg and b.jpg, the disk only a.jpg; a.jpg
                        // is kept and queued, b.jpg is removed from the warehouse and both screen
                        // caches.
                        if (allfiles_Collection.ContainsKey(file_path_in_warehouse))
                        {
                            //File is still there
                            files_still_on_disk_Collection.Add(file_path_in_warehouse);
                        }
                        else
                        {
                            //File is removed
                            ImageMetaDataWarehouse[images_path].Remove(file_path_in_warehouse);

                            // The screen caches drop the entry silently, so listeners get no
                            // removal event for these files.
                            WatchingImageMetadata.RemoveFilewithoutNotification(file_path_in_warehouse);
                            WatchingImageThumbnail.RemoveFilewithoutNotification(file_path_in_warehouse);
                        }
                    }
                }
                foreach (string file_still_in_warehouse_path in files_still_on_disk_Collection)
                {
                    // Files still on disk go into BeforeRefreshData with the value false; the
                    // removed ones do not.
                    BeforeRefreshData.AddLocked(file_still_in_warehouse_path, false);
                }
            }
        }
        /// <summary>
        /// Refresh an music folder entry and everything in it.
        /// </summary>
        /// <param name="_folderPathOrgC"></param>
        public void RefreshMusicFolder(string _folderPathOrgC)
        {
            // The public refresh entry point runs the Version2 steps.
            RefreshMusicFolderVersion2(_folderPathOrgC);
        }
        [Obsolete]
        public void RefreshMusicFolderVersion1(string _folderPathOrgC)
        {
            string music_Pathdrvlt = AppCommon.AddDriveLetter(_folderPathOrgC);
            string music_pathOrge = AppCommon.TrimDriveLetter(_folderPathOrgC);
            string music_path = music_pathOrge.ToLower();

            string FolderPath = music_Pathdrvlt.ToLower();
            string mymusic_Path = AppCommon.TrimDriveLetter(Constants.strurDriveMyMusicFullPath);

            string metaDataFilePath = FolderPath + "\\" + musicMetadataLogName.ToLower();

            Trashcan4Logs.send(metaDataFilePath);

            if (AppCommon.IsSubFolderRecursive(music_path, mymusic_Path))
            {
                lock (MusicWarehouseAccessLocker)
                {
                    loadBasicMusicFolder2WarenoSignal(music_Pathdrvlt);
                }
            }
        }

        /// <summary>
        /// Music version of the folder reconcile; removed songs also leave the genre, album and
        /// artist indexes.
        /// </summary>
        public void RefreshMusicFolderVersion2(string _folderPathOrgC)
        {
            string music_Pathdrvlt = AppCommon.AddDriveLetter(_folderPathOrgC);
            string music_pathOrge = AppCommon.TrimDriveLetter(_folderPathOrgC);
            string music_path = music_pathOrge.ToLower();

            string FolderPath = music_Pathdrvlt.ToLower();
            string mymusic_Path = AppCommon.TrimDriveLetter(Constants.strurDriveMyMusicFullPath);

            string metaDataFilePath = FolderPath + "\\" + musicMetadataLogName.ToLower();

            // Queues the music log for deletion so a later load reads the files again.
            Trashcan4Logs.send(metaDataFilePath);

            DirectoryInfo dir = new DirectoryInfo(music_Pathdrvlt);
            FileInfo[] files_array = dir.GetFiles();

            Dictionary<string, int> allfiles_Collection = new Dictionary<string, int>();
            List<string> allfiles_Collection_pathorgC = new List<string>();
            foreach (FileInfo everyPath in files_array)
            {
                string everyPath_pathorge = AppCommon.TrimDriveLetter(everyPath.FullName);
                string everyPath_path_low = everyPath_pathorge.ToLower();
                allfiles_Collection.Add(everyPath_path_low, 0);
                allfiles_Collection_pathorgC.Add(AppCommon.TrimDriveLetter(everyPath.FullName));
            }

            lock (MusicWarehouseAccessLocker)
            {
                List<string> files_still_on_disk_Collection = new List<string>();
                // A folder never loaded is left unchanged and nothing is queued.
                if (MusicMetaDataWarehouse.ContainsKey(music_path))
                {
                    foreach (string file_path_in_warehouse in new List<string>(MusicMetaDataWarehouse[music_path].Keys))
                    {
                        if (allfiles_Collection.ContainsKey(file_path_in_warehouse))
                        {
                            files_still_on_disk_Collection.Add(file_path_in_warehouse);
                        }
                        else
                        {
                            if (MusicMetaDataWarehouse[music_path].ContainsKey(file_path_in_warehouse))
                            {
                                //File is removed
                                musicMetaData removedMusic = MusicMetaDataWarehouse[music_path][file_path_in_warehouse];
                                // The metadata is read before the removal so the index cleanup
                                // below still knows its genre, album and artist.
                                MusicMetaDataWarehouse[music_path].Remove(file_path_in_warehouse);
                                WatchingMusicMetadata.RemoveFilewithoutNotification(file_path_in_warehouse);
                                WatchingMusicThumbnail.RemoveFilewithoutNotification(file_path_in_warehouse);
                                // Passing an empty path makes RemoveMuiscAAG take the key from the
                                // metadata's full name.
                                RemoveMuiscAAG(removedMusic, "");
                            }
                        }
                    }
                }
                // Songs still on disk go into BeforeRefreshData with false, as in the image
                // version.
                foreach (string file_still_in_warehouse_path in files_still_on_disk_Collection)
                {
                    BeforeRefreshData.AddLocked(file_still_in_warehouse_path, false);
                }
            }
        }
        /// <summary>
        /// Refresh a video folder entry and everything in it. 
        /// </summary>
        /// <param name="_folderPathOrgC"></param>
        public void RefreshVideoFolder(string _folderPathOrgC)
        {
            // The public refresh entry point runs the Version2 steps.
            RefreshVideoFolderVersion2(_folderPathOrgC);
        }
        [Obsolete]
        public void RefreshVideoFolderVersion1(string _folderPathOrgC)
        {
            string video_Pathdrvlt = AppCommon.AddDriveLetter(_folderPathOrgC);
            string video_pathOrge = AppCommon.TrimDriveLetter(_folderPathOrgC);
            string video_path = video_pathOrge.ToLower();

            string FolderPath = video_Pathdrvlt.ToLower();
            string myvideo_Path = AppCommon.TrimDriveLetter(Constants.strurDriveMyVideosFullPath);

            string metaDataFilePath = FolderPath + "\\" + videoMetadataLogName.ToLower();

            Trashcan4Logs.send(metaDataFilePath);

            if (AppCommon.IsSubFolderRecursive(video_path, myvideo_Path))
            {
                lock (VideoWarehouseAccessLocker)
                {
                    loadBasicVideoFolder2WarenoSignal(video_Pathdrvlt);
                }
            }
        }

        /// <summary>
        /// Video version of the folder reconcile, with the same steps as the image version.
        /// </summary>
        public void RefreshVideoFolderVersion2(string _folderPathOrgC)
        {
            string video_Pathdrvlt = AppCommon.AddDriveLetter(_folderPathOrgC);
            string video_pathOrge = AppCommon.TrimDriveLetter(_folderPathOrgC);
            string video_path = video_pathOrge.ToLower();

            string FolderPath = video_Pathdrvlt.ToLower();
            string myvideo_Path = AppCommon.TrimDriveLetter(Constants.strurDriveMyVideosFullPath);

            string metaDataFilePath = FolderPath + "\\" + videoMetadataLogName.ToLower();

            // Queues the video log for deletion so a later load reads the files again.
            Trashcan4Logs.send(metaDataFilePath);

            DirectoryInfo dir = new DirectoryInfo(video_Pathdrvlt);
            FileInfo[] files_array = dir.GetFiles();
            Dictionary<string, int> allfiles_Collection = new Dictionary<string, int>();

            foreach (FileInfo everyPath in files_array)
            {
                string everyPath_pathorge = AppCommon.TrimDriveLetter(everyPath.FullName);
                string everyPath_path_low = everyPath_pathorge.ToLower();
                allfiles_Collection.Add(everyPath_path_low, 0);
            }

            // Removal and queueing happen under the video lock; the disk listing above ran without
            // it.
            lock (VideoWarehouseAccessLocker)
            {
                List<string> files_still_on_disk_Collection = new List<string>();
                if (VideoMetaDataWarehouse.ContainsKey(video_path))
                {
                    foreach (string file_path_in_warehouse in new List<string>(VideoMetaDataWarehouse[video_path].Keys))
                    {
                        if (allfiles_Collection.ContainsKey(file_path_in_warehouse))
                        {
                            files_still_on_disk_Collection.Add(file_path_in_warehouse);
                        }
                        else
                        {
                            //File is removed
                            VideoMetaDataWarehouse[video_path].Remove(file_path_in_warehouse);

                            WatchingVideoMetadata.RemoveFilewithoutNotification(file_path_in_warehouse);
                            WatchingVideoThumbnail.RemoveFilewithoutNotification(file_path_in_warehouse);
                        }
                    }
                }
                foreach (string file_still_in_warehouse_path in files_still_on_disk_Collection)
                {
                    BeforeRefreshData.AddLocked(file_still_in_warehouse_path, false);
                }
            }
        }
        #endregion enquery to log and waiters

        #region directly Get Data Collections
        /// <summary>
        /// Flattens every video folder into one new dictionary keyed by file path; the metadata
        /// objects are shared, not copied. If the warehouse is empty, the video root is loaded
        /// first while the video lock is held. Any exception yields an empty dictionary.
        /// </summary>
        public SerializableDictionary<string, videoMetaData> getAllVideos()
        {
            try
            {
                lock (VideoWarehouseAccessLocker)
                {
                    SerializableDictionary<string, videoMetaData> output = new SerializableDictionary<string, videoMetaData>();
                    // Marks the all-videos view as the one on screen.
                    VideoFolderOnScreen = "Video";

                    // Only the basic pass runs here, so entries have paths but no properties from
                    // logs or files until the screen workers or the detailed load fill them.
                    if (VideoMetaDataWarehouse.Count == 0)
                        loadBasicVideoFolders(Constants.strurDriveMyVideosFullPath);

                    if (output != null)
                        output.Clear();

                    foreach (string eachFolder_path in VideoMetaDataWarehouse.Keys)
                    {
                        foreach (string eachfile_path in VideoMetaDataWarehouse[eachFolder_path].Keys)
                        {
                            // File keys include their folder, so the same key in two folders is
                            // not expected; the check keeps Add from throwing if one appears.
                            if (!(output.ContainsKey(eachfile_path)))
                            {
                                output.Add(eachfile_path, VideoMetaDataWarehouse[eachFolder_path][eachfile_path]);
                            }
                        }
                    }
                    return output;
                }
            }
            catch (Exception e){return new SerializableDictionary<string, videoMetaData>();}
        }

        /// <summary>
        /// Image version of getAllVideos, under the image lock and with the photo root as fallback
        /// load.
        /// </summary>
        public SerializableDictionary<string, imageMetaData> getAllImages()
        {
            try
            {
                lock (ImageWarehouseAccessLocker)
                {
                    SerializableDictionary<string, imageMetaData> output = new SerializableDictionary<string, imageMetaData>();
                    ImageFolderOnScreen = "Photo";

                    // An empty image warehouse triggers a basic load of the photo root while the
                    // image lock is held.
                    if (ImageMetaDataWarehouse.Count == 0)
                        loadBasicImageFolders(Constants.strurDriveMyPhotoFullPath);

                    if (output != null)
                        output.Clear();

                    foreach (string eachFolder_path in ImageMetaDataWarehouse.Keys)
                    {
                        foreach (string eachfile_path in ImageMetaDataWarehouse[eachFolder_path].Keys)
                        {
                            if (!(output.ContainsKey(eachfile_path)))
                            {
                                output.Add(eachfile_path, ImageMetaDataWarehouse[eachFolder_path][eachfile_path]);
                            }
                        }
                    }
                    return output;
                }
            }
            catch (Exception e){return new SerializableDictionary<string, imageMetaData>();}
        }

        /// <summary>
        /// Music version of getAllVideos, under the music lock and with the music root as fallback
        /// load.
        /// </summary>
        public SerializableDictionary<string, musicMetaData> getAllMusic()
        {
            try
            {
                lock (MusicWarehouseAccessLocker)
                {
                    SerializableDictionary<string, musicMetaData> output = new SerializableDictionary<string, musicMetaData>();
                    MusicFolderOnScreen = "Music";

                    // An empty music warehouse triggers a basic load of the music root while the
                    // music lock is held.
                    if (MusicMetaDataWarehouse.Count == 0)
                        loadBasicMusicFolders(Constants.strurDriveMyMusicFullPath);

                    if (output != null)
                        output.Clear();

                    foreach (string eachFolder_path in MusicMetaDataWarehouse.Keys)
                    {
                        foreach (string eachfile_path in MusicMetaDataWarehouse[eachFolder_path].Keys)
                        {
                            if (!(output.ContainsKey(eachfile_path)))
                            {
                                output.Add(eachfile_path, MusicMetaDataWarehouse[eachFolder_path][eachfile_path]);
                            }
                        }
                    }
                    return output;
                }
            }
            catch (Exception e){return new SerializableDictionary<string, musicMetaData>();}
        }

        /// <summary>
        /// Returns a new dictionary with one folder's images. It first waits while the folder is on
        /// the cross-thread wait list, so a folder that dealListenedFolderChange is still creating
        /// or renaming is read after the warehouse has it. Unknown folders and any exception give
        /// an empty result.
        /// </summary>
        public SerializableDictionary<string, imageMetaData> getImagesinFolder(string folderPathLow)
        {
            try
            {
                SerializableDictionary<string, imageMetaData> output = new SerializableDictionary<string, imageMetaData>();
                folderPathLow = folderPathLow.ToLower();
                string folderPathDrvLt = AppCommon.AddDriveLetter(folderPathLow);
                string folderPathnoDrvLt = AppCommon.TrimDriveLetter(folderPathLow);
                int trialCounter = 10;
                // With a limit of 10 and 300 ms per poll, the wait lasts at most about 3 s.
                waitCrossThread(trialCounter, folderPathnoDrvLt);

                lock (ImageWarehouseAccessLocker)
                {
                    // The first request can trigger the basic load of the whole photo root while
                    // this lock is held.
                    if (ImageMetaDataWarehouse.Count == 0)
                        loadBasicImageFolders(Constants.strurDriveMyPhotoFullPath);

                    if (output != null)
                        output.Clear();

                    // Set before the existence check, so an unknown folder still becomes the
                    // folder on screen.
                    ImageFolderOnScreen = folderPathnoDrvLt;
                    // Folder not in the warehouse: an empty dictionary, not null.
                    if (!ImageMetaDataWarehouse.ContainsKey(folderPathnoDrvLt))
                    {
                        return new SerializableDictionary<string, imageMetaData>();
                    }
                    foreach (string eachfile_path in ImageMetaDataWarehouse[folderPathnoDrvLt].Keys)
                    {
                        if (!(output.ContainsKey(eachfile_path)))
                        {
                            output.Add(eachfile_path, ImageMetaDataWarehouse[folderPathnoDrvLt][eachfile_path]);
                        }
                    }
                    return output;
                }
            }
            catch (Exception e){return new SerializableDictionary<string, imageMetaData>();}
        }

        /// <summary>
        /// Video version of getImagesinFolder; here the on-screen folder is recorded before a
        /// possible first load.
        /// </summary>
        public SerializableDictionary<string, videoMetaData> getVideoinFolder(string folderPathLow)
        {
            try
            {
                SerializableDictionary<string, videoMetaData> output = new SerializableDictionary<string, videoMetaData>();
                folderPathLow = folderPathLow.ToLower();
                string folderPathDrvLt = AppCommon.AddDriveLetter(folderPathLow);
                string folderPathnoDrvLt = AppCommon.TrimDriveLetter(folderPathLow);
                int trialCounter = 10;
                waitCrossThread(trialCounter, folderPathnoDrvLt);

                lock (VideoWarehouseAccessLocker)
                {
                    // Recorded before the fallback load and before the existence check.
                    VideoFolderOnScreen = folderPathnoDrvLt;

                    if (VideoMetaDataWarehouse.Count == 0)
                        loadBasicVideoFolders(Constants.strurDriveMyVideosFullPath);
                    if (output != null)
                        output.Clear();

                    if (!VideoMetaDataWarehouse.ContainsKey(folderPathnoDrvLt))
                    {
                        return new SerializableDictionary<string, videoMetaData>();
                    }
                    foreach (string eachfile_path in VideoMetaDataWarehouse[folderPathnoDrvLt].Keys)
                    {
                        if (!(output.ContainsKey(eachfile_path)))
                        {
                            output.Add(eachfile_path, VideoMetaDataWarehouse[folderPathnoDrvLt][eachfile_path]);
                        }
                    }
                    return output;
                }
            }catch (Exception e){return new SerializableDictionary<string, videoMetaData>();}
        }

        /// <summary>
        /// Music version of getImagesinFolder, with the same wait and fallback load.
        /// </summary>
        public SerializableDictionary<string, musicMetaData> getMusicinFolders(string folderPathLow)
        {
            try
            {
                SerializableDictionary<string, musicMetaData> output = new SerializableDictionary<string, musicMetaData>();
                folderPathLow = folderPathLow.ToLower();
                string folderPathDrvLt = AppCommon.AddDriveLetter(folderPathLow);
                string folderPathnoDrvLt = AppCommon.TrimDriveLetter(folderPathLow);
                int trialCounter = 10;
                waitCrossThread(trialCounter, folderPathnoDrvLt);

                lock (MusicWarehouseAccessLocker)
                {
                    if (MusicMetaDataWarehouse.Count == 0)
                        loadBasicMusicFolders(Constants.strurDriveMyMusicFullPath);

                    if (output != null)
                        output.Clear();

                    // Set before the existence check, so an unknown folder still becomes the
                    // folder on screen.
                    MusicFolderOnScreen = folderPathnoDrvLt;
                    if (!MusicMetaDataWarehouse.ContainsKey(folderPathnoDrvLt))
                    {
                        return new SerializableDictionary<string, musicMetaData>();
                    }
                    foreach (string eachfile_path in MusicMetaDataWarehouse[folderPathnoDrvLt].Keys)
                    {
                        if ((!output.ContainsKey(eachfile_path)))
                        {
                            output.Add(eachfile_path, MusicMetaDataWarehouse[folderPathnoDrvLt][eachfile_path]);
                        }
                    }
                    return output;
                }
            }
            catch (Exception e){return new SerializableDictionary<string, musicMetaData>();}
        }

        /// <summary>
        /// Returns the entry the folder's dictionary yields first, or null when the folder is
        /// unknown or empty or when an error occurs; unlike the folder getters it never triggers a
        /// load.
        /// </summary>
        public imageMetaData getFirstImageinFolder(string folderPathLow)
        {
            try
            {
                folderPathLow = folderPathLow.ToLower();
                string Pathnolet = AppCommon.TrimDriveLetter(folderPathLow);
                lock (ImageWarehouseAccessLocker)
                {
                    // Both tests are needed: a known but empty folder also returns null.
                    if (ImageMetaDataWarehouse.ContainsKey(Pathnolet) && ImageMetaDataWarehouse[Pathnolet].Count > 0)
                    {
                        foreach (imageMetaData eachfile in ImageMetaDataWarehouse[Pathnolet].Values)
                        {
                            // Returns on the first value; the loop body never runs twice.
                            return eachfile;
                        }
                        return null;
                    }
                    return null;
                }
            }
            catch (Exception e){	return null;}
        }

        /// <summary>
        /// Music version of getFirstImageinFolder, under the music lock.
        /// </summary>
        public musicMetaData getFirstMusicinFolder(string folderPathLow)
        {
            try
            {
                folderPathLow = folderPathLow.ToLower();
                string Pathnolet = AppCommon.TrimDriveLetter(folderPathLow);
                lock (MusicWarehouseAccessLocker)
                {
                    if (MusicMetaDataWarehouse.ContainsKey(Pathnolet) && MusicMetaDataWarehouse[Pathnolet].Count > 0)
                    {
                        foreach (musicMetaData eachfile in MusicMetaDataWarehouse[Pathnolet].Values)
                        {
                            return eachfile;
                        }
                        return null;
                    }
                    return null;
                }
            }
            catch (Exception e){return null;}
        }

        /// <summary>
        /// Video version of getFirstImageinFolder, under the video lock.
        /// </summary>
        public videoMetaData getFirstVideoinFolder(string folderPathLow)
        {
            try
            {
                folderPathLow = folderPathLow.ToLower();
                string Pathnolet = AppCommon.TrimDriveLetter(folderPathLow);
                lock (VideoWarehouseAccessLocker)
                {
                    if (VideoMetaDataWarehouse.ContainsKey(Pathnolet) && VideoMetaDataWarehouse[Pathnolet].Count > 0)
                    {
                        foreach (videoMetaData eachfile in VideoMetaDataWarehouse[Pathnolet].Values)
                        {
                            return eachfile;
                        }
                        return null;
                    }
                    return null;
                }
            }
            catch (Exception e){return null;}
        }

        /// <summary>
        /// Gets the names of music genres based on the specified music type.
        /// </summary>
        /// <param name="musicType">The type of music.</param>
        /// <returns>A list of music genre names.</returns>
        public List<string> getGenreNames(urDrive.Utility.MusicType musicType)
        {
            try
            {
                // For AudioFile this is the plain genre name list.
                if (musicType == MusicType.AudioFile)
                    return getGenreNames();
                List<string> outPut = new List<string>();
                if (WarehouseWatchingMusicbyGenre.Count > 0)
                {
                    lock (GenreWarehouseLocker)
                    {
                    }
                }
                return outPut;
            }
            catch
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Copies the genre keys under GenreWarehouseLocker into a new list; an empty index or any
        /// error gives an empty list.
        /// </summary>
        public List<string> getGenreNames()
        {
            try
            {
                List<string> outPut = new List<string>();
                // The Count test is made before the lock and only avoids locking when the index is
                // empty.
                if (WarehouseWatchingMusicbyGenre.Count > 0)
                {
                    lock (GenreWarehouseLocker)
                    {
                        foreach (string eachGenre in WarehouseWatchingMusicbyGenre.Keys)
                        {
                            outPut.Add(eachGenre);
                        }
                    }
                }
                return outPut;
            }
            catch (Exception e){return new List<string>();}
        }
        /// <summary>
        /// For AudioFile this delegates to the plain album name list.
        /// </summary>
        public List<string> getAlbumNames(urDrive.Utility.MusicType musicType)
        {
            try
            {
                if (musicType == MusicType.AudioFile)
                    return getAlbumNames();
                List<string> outPut = new List<string>();
                if (WarehouseWatchingMusicbyAlbum.Count > 0)
                {
                    lock (AlbumWarehouseLocker)
                    {
                    }
                }
                return outPut;
            }
            catch { return new List<string>(); }
        }

        /// <summary>
        /// Copies the album keys under AlbumWarehouseLocker into a new list; an empty index or any
        /// error gives an empty list.
        /// </summary>
        public List<string> getAlbumNames()
        {
            try
            {
                List<string> outPut = new List<string>();
                if (WarehouseWatchingMusicbyAlbum.Count > 0)
                {
                    lock (AlbumWarehouseLocker)
                    {
                        foreach (string eachAlbum in WarehouseWatchingMusicbyAlbum.Keys)
                        {
                            outPut.Add(eachAlbum);
                        }
                    }
                }
                return outPut;
            }
            catch (Exception e){return new List<string>();}
        }

        /// <summary>
        /// For AudioFile this delegates to the plain artist name list.
        /// </summary>
        public List<string> getArtistNames(urDrive.Utility.MusicType musicType)
        {
            try
            {
                if (musicType == MusicType.AudioFile)
                    return getArtistNames();
                List<string> outPut = new List<string>();
                if (WarehouseWatchingMusicbyArtist.Count > 0)
                {
                    lock (ArtistWarehouseLocker)
                    {
                    }
                }
                return outPut;
            }
            catch { return new List<string>(); }
        }

        /// <summary>
        /// Copies the artist keys under ArtistWarehouseLocker into a new list; an empty index or
        /// any error gives an empty list.
        /// </summary>
        public List<string> getArtistNames()
        {
            try
            {
                List<string> outPut = new List<string>();
                if (WarehouseWatchingMusicbyArtist.Count > 0)
                {
                    lock (ArtistWarehouseLocker)
                    {
                        foreach (string eachArtist in WarehouseWatchingMusicbyArtist.Keys)
                        {
                            outPut.Add(eachArtist);
                        }
                    }
                }
                return outPut;
            }
            catch (Exception e){return new List<string>(); }
        }
        public Dictionary<string, musicMetaData> getMusicinThisGenre(string genreName)
        {
            try
            {
                // Under Song the lookup below still runs, which records the genre as the one being
                // watched, and then an empty dictionary is returned.
                if (musicTypeBackend == MusicType.Song)
                {
                    Dictionary<string, musicMetaData> allMusic = getMusicinThisGenreAll(genreName);
                    return new Dictionary<string, musicMetaData>();
                }
                else if (musicTypeBackend == MusicType.AudioFile)
                {
                    return getMusicinThisGenreAll(genreName);
                }
                return new Dictionary<string, musicMetaData>();
            }
            catch
            {
                return new Dictionary<string, musicMetaData>();
            }
        }

        /// <summary>
        /// Records the genre as being watched, then copies its file-to-metadata map under
        /// GenreMusicWarehouseLocker. An unknown genre gives an empty dictionary; the result is a
        /// new dictionary holding the same musicMetaData objects.
        /// </summary>
        public Dictionary<string, musicMetaData> getMusicinThisGenreAll(string genreName)
        {
            try
            {
                // Recorded even when the genre turns out to be unknown.
                CurrentWatchingGenre = genreName;
                Dictionary<string, musicMetaData> outputMusic = new Dictionary<string, musicMetaData>();
                if (WarehouseWatchingMusicbyGenre.ContainsKey(genreName))
                {
                    // The genre's existence is tested before the lock and its map is read inside
                    // it.
                    lock (GenreMusicWarehouseLocker)
                    {
                        Dictionary<string, musicMetaData> temMusic = WarehouseWatchingMusicbyGenre[genreName];
                        foreach (string eachFile in temMusic.Keys)
                        {
                            if (!(outputMusic.ContainsKey(eachFile)))
                            {
                                outputMusic.Add(eachFile, temMusic[eachFile]);
                            }
                        }
                    }
                }
                return outputMusic;
            }
            catch { return new Dictionary<string, musicMetaData>(); }
        }
        /// <summary>
        /// Album version of getMusicinThisGenreAll: records CurrentWatchingAlbum and copies the
        /// album's map under AlbumMusicWarehouseLocker.
        /// </summary>
        public Dictionary<string, musicMetaData> getMusicinThisAlbumAll(string albumName)
        {
            try
            {
                CurrentWatchingAlbum = albumName;
                Dictionary<string, musicMetaData> outputMusic = new Dictionary<string, musicMetaData>();
                if (WarehouseWatchingMusicbyAlbum.ContainsKey(albumName))
                {
                    lock (AlbumMusicWarehouseLocker)
                    {
                        Dictionary<string, musicMetaData> temMusic = WarehouseWatchingMusicbyAlbum[albumName];
                        foreach (string eachFile in temMusic.Keys)
                        {
                            if (!(outputMusic.ContainsKey(eachFile)))
                            {
                                outputMusic.Add(eachFile, temMusic[eachFile]);
                            }
                        }
                    }
                }
                return outputMusic;
            }
            catch (Exception e){return new Dictionary<string, musicMetaData>(); }
        }
        /// <summary>
        /// Chooses by musicTypeBackend as getMusicinThisGenre does; AudioFile returns the album's
        /// files.
        /// </summary>
        public Dictionary<string, musicMetaData> getMusicinThisAlbum(string albumName)
        {
            try
            {
                if (musicTypeBackend == MusicType.Song)
                {
                    Dictionary<string, musicMetaData> allMusic = getMusicinThisAlbumAll(albumName);
                    return new Dictionary<string, musicMetaData>();
                }
                else if (musicTypeBackend == MusicType.AudioFile)
                {
                    return getMusicinThisAlbumAll(albumName);
                }
                return new Dictionary<string, musicMetaData>();
            }
            catch (Exception e) { return new Dictionary<string, musicMetaData>(); }
        }
        /// <summary>
        /// Artist version of getMusicinThisGenreAll: records CurrentWatchingArtist and copies the
        /// artist's map under ArtistMusicWarehouseLocker.
        /// </summary>
        public Dictionary<string, musicMetaData> getMusicinThisArtistAll(string artistName)
        {
            try
            {
                CurrentWatchingArtist = artistName;
                Dictionary<string, musicMetaData> outputMusic = new Dictionary<string, musicMetaData>();
                if (WarehouseWatchingMusicbyArtist.ContainsKey(artistName))
                {
                    lock (ArtistMusicWarehouseLocker)
                    {
                        Dictionary<string, musicMetaData> temMusic = WarehouseWatchingMusicbyArtist[artistName];
                        foreach (string eachFile in temMusic.Keys)
                        {
                            if (!(outputMusic.ContainsKey(eachFile)))
                            {
                                outputMusic.Add(eachFile, temMusic[eachFile]);
                            }
                        }
                    }
                }
                return outputMusic;
            }
            catch (Exception e){return new Dictionary<string, musicMetaData>(); }
        }

        /// <summary>
        /// Chooses by musicTypeBackend as getMusicinThisGenre does; AudioFile returns the artist's
        /// files.
        /// </summary>
        public Dictionary<string, musicMetaData> getMusicinThisArtist(string artistName)
        {
            try
            {
                if (musicTypeBackend == MusicType.Song)
                {
                    Dictionary<string, musicMetaData> allMusic = getMusicinThisArtistAll(artistName);
                    return new Dictionary<string, musicMetaData>();
                }
                else if (musicTypeBackend == MusicType.AudioFile)
                {
                    return getMusicinThisArtistAll(artistName);
                }
                return new Dictionary<string, musicMetaData>();
            }
            catch (Exception e){return new Dictionary<string, musicMetaData>(); }
        }

        /// <summary>
        /// Looks up one song by its full path. When the warehouse has no entry it returns a
        /// placeholder built from the path and records the path in PlayListRequestedFakeList, so
        /// dealListenedMusicChange notifies PlaylistSender once the real metadata is built. Any
        /// exception gives a placeholder named Unknown that is not recorded.
        /// </summary>
        public musicMetaData getSpecificMusic(string _musicPathDrvLtOrgC)
        {
            try
            {
                // The file key is the lower-cased path without drive letter and the folder key the
                // lower-cased path's directory without drive letter, the same forms the loaders
                // use.
                string _musicPathnolet = AppCommon.TrimDriveLetter(_musicPathDrvLtOrgC);
                string _musicPath = _musicPathDrvLtOrgC.ToLower();
                string songPathnolet = AppCommon.TrimDriveLetter(_musicPath);
                string FolderPath = AppCommon.getDirPathfromThis(_musicPath);
                string FolderPathnolet = AppCommon.TrimDriveLetter(FolderPath);

                lock (MusicWarehouseAccessLocker)
                {
                    // Both the folder and the file must be known to return the cached object.
                    if (MusicMetaDataWarehouse.ContainsKey(FolderPathnolet) && MusicMetaDataWarehouse[FolderPathnolet].ContainsKey(songPathnolet))
                    {
                        return MusicMetaDataWarehouse[FolderPathnolet][songPathnolet];
                    }

                    // The placeholder gets the lower-cased key and the original-case path, as the
                    // loaders build entries.
                    musicMetaData output = new musicMetaData(songPathnolet, _musicPathnolet);
                    // Recorded under the same key that dealListenedMusicChange later tests.
                    PlayListRequestedFakeList.AddLocked(songPathnolet, false);
                    return output;
                }
            }
            catch { return new musicMetaData("Unknown", "Unknown"); }
        }

        /// <summary>
        /// Returns a thumbnail wrapper for any image, music or video file: first from the file-view
        /// cache, then from the per-type screen caches. On a miss it queues a build request and
        /// returns null, so the caller has to ask again after provideMediaThum4FileCreate has
        /// filled the cache. Other file types and any error give null.
        /// </summary>
        public ImageWrapper4MyFile getMediaThumb4MyFile(string _mediaPathDrvLtOrgC)
        {
            try
            {
                // Paths shorter than three characters are turned away before the drive part is
                // trimmed.
                if (_mediaPathDrvLtOrgC.Length < 3)
                    return null;

                // The cache key is the path with its drive part stripped by
                // TrimDriveLetterVersion2, lower-cased.
                string _mediaPathLow = AppCommon.TrimDriveLetterVersion2(_mediaPathDrvLtOrgC).ToLower();

                MediaType _mediaType = validateMediaTypeByExt(_mediaPathLow);
                // Files of other types never get a thumbnail.
                if (_mediaType == MediaType.Others)
                    return null;

                ImageWrapper4MyFile outputWrapper = null;
                lock (ScreenMediaThumb4MyFileProviderLocker)
                {
                    // Only the lookup is under the lock; the wrapper returned is the cached object
                    // itself.
                    WatchingMedia4FileThumbnail.TryGetValue(_mediaPathLow, out outputWrapper);
                }
                if (outputWrapper != null)
                {
                    return outputWrapper;
                }

                // Reuses a thumbnail already built for a screen view of the same type, so it is
                // not built twice.
                outputWrapper = getImage4FilefromMediaCache(_mediaPathLow, _mediaType);
                if (outputWrapper != null)
                {
                    return outputWrapper;
                }

                // A fresh wrapper carrying only the path is the request; the worker sets its
                // thumbnail and stores that same wrapper.
                outputWrapper = new ImageWrapper4MyFile();
                outputWrapper.setFilePathnoDrvLtLow(_mediaPathLow);
                // Repeated calls before the worker catches up queue the same path again; the
                // worker skips paths already cached.
                ScreenMeidaThumb4MyFileCreatorQ.send(outputWrapper);
                return null;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Case-insensitive substring match on each image's name across all folders, under the
        /// image lock; any error gives an empty result.
        /// </summary>
        public Dictionary<string, imageMetaData> SearchPhotos(string _keyWord)
        {

            try
            {
                Dictionary<string, imageMetaData> output = new Dictionary<string, imageMetaData>();
                lock (ImageWarehouseAccessLocker)
                {
                    foreach (string eachFolderpath in ImageMetaDataWarehouse.Keys)
                    {
                        foreach (string eachFilepath in ImageMetaDataWarehouse[eachFolderpath].Keys)
                        {
                            imageMetaData eachMeta = ImageMetaDataWarehouse[eachFolderpath][eachFilepath];
                            string eachName = eachMeta.getName();
                            // Both sides are lower-cased, so keyword "CAT" matches a name
                            // "Cat.jpg".
                            if (eachName.ToLower().Contains(_keyWord.ToLower()))
                            {
                                output.Add(eachFilepath, eachMeta);
                            }
                        }
                    }
                }
                return output;
            }
            catch
            {
                return new Dictionary<string, imageMetaData>();
            }
        }

        /// <summary>
        /// Case-insensitive match against album, artist, name, title and genre joined together,
        /// under the music lock.
        /// </summary>
        public Dictionary<string, musicMetaData> SearchMusic(string _keyWord)
        {

            try
            {
                Dictionary<string, musicMetaData> output = new Dictionary<string, musicMetaData>();
                lock (MusicWarehouseAccessLocker)
                {
                    foreach (string eachFolderpath in MusicMetaDataWarehouse.Keys)
                    {
                        foreach (string eachFilepath in MusicMetaDataWarehouse[eachFolderpath].Keys)
                        {
                            musicMetaData eachMeta = MusicMetaDataWarehouse[eachFolderpath][eachFilepath];
                            // The parts are joined without separators, so a keyword can match
                            // across the joins: album "ab" followed by artist "cd" gives "abcd",
                            // which contains "bc". A null part counts as empty in the
                            // concatenation.
                            string eachName = eachMeta.getAlbum()
                                + eachMeta.getArtist()
                                + eachMeta.getName()
                                + eachMeta.getTitle()
                                + eachMeta.getGenres();
                            if (eachName.ToLower().Contains(_keyWord.ToLower()))
                            {
                                output.Add(eachFilepath, eachMeta);
                            }
                        }
                    }
                }
                return output;
            }
            catch
            {
                return new Dictionary<string, musicMetaData>();
            }
        }

        /// <summary>
        /// Case-insensitive match against each video's name followed by its type string, under the
        /// video lock.
        /// </summary>
        public Dictionary<string, videoMetaData> SearchVideo(string _keyWord)
        {
            try
            {
                Dictionary<string, videoMetaData> output = new Dictionary<string, videoMetaData>();
                lock (VideoWarehouseAccessLocker)
                {
                    foreach (string eachFolderpath in VideoMetaDataWarehouse.Keys)
                    {
                        foreach (string eachFilepath in VideoMetaDataWarehouse[eachFolderpath].Keys)
                        {
                            videoMetaData eachMeta = VideoMetaDataWarehouse[eachFolderpath][eachFilepath];
                            // Name and type string are joined without a separator, like the music
                            // search.
                            string eachName = eachMeta.getName() + eachMeta.getStrtype();
                            if (eachName.ToLower().Contains(_keyWord.ToLower()))
                            {
                                output.Add(eachFilepath, eachMeta);
                            }
                        }
                    }
                }
                return output;
            }
            catch
            {
                return new Dictionary<string, videoMetaData>();
            }
        }
        /// <summary>
        /// Collects files from all three warehouses whose name contains the keyword, as paths with
        /// the drive letter added back, and then starts the drive-wide name search on its own
        /// thread. That search's hits arrive later through ScreenSearchResult and are not in the
        /// list returned here.
        /// </summary>
        public List<string> SearchAllFiles(string _keyWord)
        {
            try
            {
                List<string> output = new List<string>();
                lock (ImageWarehouseAccessLocker)
                {
                    // Each media type has its own try, so a failure while reading one warehouse
                    // keeps the hits already gathered and the other types are still searched.
                    try
                    {
                        foreach (string eachFolderpath in ImageMetaDataWarehouse.Keys)
                        {
                            foreach (string eachFilepath in ImageMetaDataWarehouse[eachFolderpath].Keys)
                            {
                                imageMetaData eachMeta = ImageMetaDataWarehouse[eachFolderpath][eachFilepath];
                                string eachName = eachMeta.getName();
                                if (eachName.ToLower().Contains(_keyWord.ToLower()))
                                {
                                    // Results carry the drive letter added back, unlike
                                    // SearchPhotos, SearchMusic and SearchVideo, whose keys are
                                    // without it.
                                    output.Add(AppCommon.AddDriveLetter(eachFilepath));
                                }
                            }
                        }
                    }
                    catch { }
                }
                lock (MusicWarehouseAccessLocker)
                {
                    try
                    {
                        foreach (string eachFolderpath in MusicMetaDataWarehouse.Keys)
                        {
                            foreach (string eachFilepath in MusicMetaDataWarehouse[eachFolderpath].Keys)
                            {
                                musicMetaData eachMeta = MusicMetaDataWarehouse[eachFolderpath][eachFilepath];
                                string eachName = eachMeta.getName();
                                if (eachName.ToLower().Contains(_keyWord.ToLower()))
                                {
                                    output.Add(AppCommon.AddDriveLetter(eachFilepath));
                                }
                            }
                        }
                    }
                    catch { }
                }

                lock (VideoWarehouseAccessLocker)
                {
                    try
                    {
                        foreach (string eachFolderpath in VideoMetaDataWarehouse.Keys)
                        {
                            foreach (string eachFilepath in VideoMetaDataWarehouse[eachFolderpath].Keys)
                            {
                                videoMetaData eachMeta = VideoMetaDataWarehouse[eachFolderpath][eachFilepath];
                                string eachName = eachMeta.getName();
                                if (eachName.ToLower().Contains(_keyWord.ToLower()))
                                {
                                    output.Add(AppCommon.AddDriveLetter(eachFilepath));
                                }
                            }
                        }
                    }
                    catch { }
                }
                // Starts the thread-based name search with the lower-cased keyword and returns
                // without waiting for it.
                SearchAllFilebyName(_keyWord.ToLower());
                return output;
            }
            catch
            {
                return new List<string>();
            }
        }
        #endregion directly Get Data Collections

        #region trigger Task
        ///<summary>Toggles a flag that controls whether video updates are processed when messages arrive</summary>
        public void SetVideoUpdateProcess(bool _needUpdateVideo)
        {
            // Read by the video screen, refresh and thumbnail workers as each request arrives;
            // requests received while it is false are discarded, not kept for later.
            NeedUpdateVideo = _needUpdateVideo;
        }
        #endregion trigger Task

        #region loadTask

        /// <summary>
        /// Starts one background thread per worker loop and records each in ThreadList4Cache, where
        /// killThread and isThreadFound look threads up by name. Serializers run at Lowest
        /// priority, change and screen-metadata loops at BelowNormal, and the thumbnail builders
        /// and log remover at normal priority. As background threads they end with the process.
        /// </summary>
        private void startMessageReceiverThreads()
        {
            // Deletes log files queued in Trashcan4Logs.
            Thread removeLogsThread = new Thread(new ThreadStart(removeLogs));
            removeLogsThread.IsBackground = true;
            removeLogsThread.Name = "TRemoveLogs";
            ThreadList4Cache.Add(removeLogsThread);
            removeLogsThread.Start();

            // Applies folder create, delete and rename events to all three warehouses.
            Thread listenedFolderChangeThread = new Thread(new ThreadStart(dealListenedFolderChange));
            listenedFolderChangeThread.IsBackground = true;
            listenedFolderChangeThread.Name = "TListenedFolderChange";
            listenedFolderChangeThread.Priority = ThreadPriority.BelowNormal;
            ThreadList4Cache.Add(listenedFolderChangeThread);
            listenedFolderChangeThread.Start();

            // Refreshes search hits from disk and passes them to WatchingSearchSender.
            Thread updateSearchResultThread = new Thread(new ThreadStart(dealUpdateSearchResult));
            updateSearchResultThread.IsBackground = true;
            updateSearchResultThread.Name = "TUpdateSearchResult";
            updateSearchResultThread.Priority = ThreadPriority.BelowNormal;
            ThreadList4Cache.Add(updateSearchResultThread);
            updateSearchResultThread.Start();

            // Builds thumbnails for the file view.
            Thread provideMediaThum4FileCreateThread = new Thread(new ThreadStart(provideMediaThum4FileCreate));
            provideMediaThum4FileCreateThread.IsBackground = true;
            provideMediaThum4FileCreateThread.Name = "TprovideMediaThum4FileCreate";
            ThreadList4Cache.Add(provideMediaThum4FileCreateThread);
            provideMediaThum4FileCreateThread.Start();

            Thread provideScreenImageMetadataThread = new Thread(new ThreadStart(provideScreenImageMetadata));
            provideScreenImageMetadataThread.IsBackground = true;
            provideScreenImageMetadataThread.Name = "TprovideScreenImageMetadata";
            provideScreenImageMetadataThread.Priority = ThreadPriority.BelowNormal;
            ThreadList4Cache.Add(provideScreenImageMetadataThread);
            provideScreenImageMetadataThread.Start();

            Thread provideScreenImageRefreshedMetadataThread = new Thread(new ThreadStart(provideScreenImageRefreshedMetadata));
            provideScreenImageRefreshedMetadataThread.IsBackground = true;
            provideScreenImageRefreshedMetadataThread.Name = "TprovideScreenImageRefreshedMetadata";
            provideScreenImageRefreshedMetadataThread.Priority = ThreadPriority.BelowNormal;
            ThreadList4Cache.Add(provideScreenImageRefreshedMetadataThread);
            provideScreenImageRefreshedMetadataThread.Start();

            Thread provideImageThumbnailsCreateThread = new Thread(new ThreadStart(provideImageThumbnailsCreate));
            provideImageThumbnailsCreateThread.IsBackground = true;
            provideImageThumbnailsCreateThread.Name = "TprovideImageThumbnailsCreate";
            ThreadList4Cache.Add(provideImageThumbnailsCreateThread);
            provideImageThumbnailsCreateThread.Start();

            // Writes image folder logs queued in ImageFolders2beSerialized.
            Thread imageSerializeThread = new Thread(new ThreadStart(ImageFolderSerialize));
            imageSerializeThread.IsBackground = true;
            imageSerializeThread.Name = "TImageSerialize";
            imageSerializeThread.Priority = ThreadPriority.Lowest;
            ThreadList4Cache.Add(imageSerializeThread);
            imageSerializeThread.Start();

            Thread listenedImageChangeThread = new Thread(new ThreadStart(dealListenedImageChange));
            listenedImageChangeThread.IsBackground = true;
            listenedImageChangeThread.Name = "TListenedImageChange";
            listenedImageChangeThread.Priority = ThreadPriority.BelowNormal;
            ThreadList4Cache.Add(listenedImageChangeThread);
            listenedImageChangeThread.Start();

            // Publishes parked image Created events that no Changed event consumed in time.
            Thread listenedImageOvertimeThread = new Thread(new ThreadStart(scanListenedImageOvertime));
            listenedImageOvertimeThread.IsBackground = true;
            listenedImageOvertimeThread.Name = "TListenedImageOvertime";
            listenedImageOvertimeThread.Priority = ThreadPriority.BelowNormal;
            ThreadList4Cache.Add(listenedImageOvertimeThread);
            listenedImageOvertimeThread.Start();

            Thread provideScreenVideoMetadataThread = new Thread(new ThreadStart(provideScreenVideoMetadata));
            provideScreenVideoMetadataThread.IsBackground = true;
            provideScreenVideoMetadataThread.Name = "TprovideScreenVideoMetadata";
            provideScreenVideoMetadataThread.Priority = ThreadPriority.BelowNormal;
            ThreadList4Cache.Add(provideScreenVideoMetadataThread);
            provideScreenVideoMetadataThread.Start();

            Thread provideScreenVideoRefreshedMetadataThread = new Thread(new ThreadStart(provideScreenVideoRefreshedMetadata));
            provideScreenVideoRefreshedMetadataThread.IsBackground = true;
            provideScreenVideoRefreshedMetadataThread.Name = "TprovideScreenVideoRefreshedMetadata";
            provideScreenVideoRefreshedMetadataThread.Priority = ThreadPriority.BelowNormal;
            ThreadList4Cache.Add(provideScreenVideoRefreshedMetadataThread);
            provideScreenVideoRefreshedMetadataThread.Start();

            Thread provideVideoThumbnailsCreateThread = new Thread(new ThreadStart(provideVideoThumbnailsCreate));
            provideVideoThumbnailsCreateThread.IsBackground = true;
            provideVideoThumbnailsCreateThread.Name = "TprovideVideoThumbnailsCreate";
            ThreadList4Cache.Add(provideVideoThumbnailsCreateThread);
            provideVideoThumbnailsCreateThread.Start();

            Thread videoSerializeThread = new Thread(new ThreadStart(VideoFolderSerialize));
            videoSerializeThread.IsBackground = true;
            videoSerializeThread.Name = "TVideoSerialize";
            videoSerializeThread.Priority = ThreadPriority.Lowest;
            ThreadList4Cache.Add(videoSerializeThread);
            videoSerializeThread.Start();

            Thread listenedVideoChangeThread = new Thread(new ThreadStart(dealListenedVideoChange));
            listenedVideoChangeThread.IsBackground = true;
            listenedVideoChangeThread.Name = "TListenedVideoChange";
            listenedVideoChangeThread.Priority = ThreadPriority.BelowNormal;
            ThreadList4Cache.Add(listenedVideoChangeThread);
            listenedVideoChangeThread.Start();

            Thread listenedVideoOvertimeThread = new Thread(new ThreadStart(scanListenedVideoOvertime));
            listenedVideoOvertimeThread.IsBackground = true;
            listenedVideoOvertimeThread.Name = "TListenedVideoOvertime";
            listenedVideoOvertimeThread.Priority = ThreadPriority.BelowNormal;
            ThreadList4Cache.Add(listenedVideoOvertimeThread);
            listenedVideoOvertimeThread.Start();

            Thread provideScreenMusicMetadataThread = new Thread(new ThreadStart(provideScreenMusicMetadata));
            provideScreenMusicMetadataThread.IsBackground = true;
            provideScreenMusicMetadataThread.Name = "TprovideScreenMusicMetadata";
            provideScreenMusicMetadataThread.Priority = ThreadPriority.BelowNormal;
            ThreadList4Cache.Add(provideScreenMusicMetadataThread);
            provideScreenMusicMetadataThread.Start();

            Thread provideScreenMusicRefreshedMetadataThread = new Thread(new ThreadStart(provideScreenMusicRefreshedMetadata));
            provideScreenMusicRefreshedMetadataThread.IsBackground = true;
            provideScreenMusicRefreshedMetadataThread.Name = "TprovideScreenMusicRefreshedMetadata";
            provideScreenMusicRefreshedMetadataThread.Priority = ThreadPriority.BelowNormal;
            ThreadList4Cache.Add(provideScreenMusicRefreshedMetadataThread);
            provideScreenMusicRefreshedMetadataThread.Start();

            Thread provideMusicThumbnailsCreateThread = new Thread(new ThreadStart(provideMusicThumbnailsCreate));
            provideMusicThumbnailsCreateThread.IsBackground = true;
            provideMusicThumbnailsCreateThread.Name = "TprovideMusicThumbnailsCreate";
            ThreadList4Cache.Add(provideMusicThumbnailsCreateThread);
            provideMusicThumbnailsCreateThread.Start();

            Thread musicSerializeThread = new Thread(new ThreadStart(MusicFolderSerialize));
            musicSerializeThread.IsBackground = true;
            musicSerializeThread.Name = "TMusicSerialize";
            musicSerializeThread.Priority = ThreadPriority.Lowest;
            ThreadList4Cache.Add(musicSerializeThread);
            musicSerializeThread.Start();

            Thread listenedMusicChangeThread = new Thread(new ThreadStart(dealListenedMusicChange));
            listenedMusicChangeThread.IsBackground = true;
            listenedMusicChangeThread.Name = "TListenedMusicChange";
            listenedMusicChangeThread.Priority = ThreadPriority.BelowNormal;
            ThreadList4Cache.Add(listenedMusicChangeThread);
            listenedMusicChangeThread.Start();

            Thread listenedMusicOvertimeThread = new Thread(new ThreadStart(scanListenedMusicOvertime));
            listenedMusicOvertimeThread.IsBackground = true;
            listenedMusicOvertimeThread.Name = "TListenedMusicOvertime";
            listenedMusicOvertimeThread.Priority = ThreadPriority.BelowNormal;
            ThreadList4Cache.Add(listenedMusicOvertimeThread);
            listenedMusicOvertimeThread.Start();
        }

        /// <summary>
        /// The image load runs on its own thread at Lowest priority, so this call returns at once.
        /// </summary>
        private void loadImageMetadataController()
        {
            Thread callloadThread = new Thread(new ThreadStart(loadImageData));
            callloadThread.IsBackground = true;
            callloadThread.Name = "loadImageMetadata";
            callloadThread.Priority = ThreadPriority.Lowest;
            ThreadList4Cache.Add(callloadThread);
            callloadThread.Start();
        }

        /// <summary>
        /// Runs the basic pass under the image lock, then the detailed pass without it; nothing
        /// happens if the photo root does not exist.
        /// </summary>
        private void loadImageData()
        {
            if (System.IO.Directory.Exists(Constants.strurDriveMyPhotoFullPath))
            {
                loadBasicImageFoldersLocked(Constants.strurDriveMyPhotoFullPath);
                // Priority is raised from Lowest to BelowNormal for the detailed pass.
                System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.BelowNormal;
                loadDetailedImageFoldersinUpdater1();
            }
        }
        ///<summary>
        ///This function read a folder from xml file and set its metadata does not include its file infos.
        ///</summary>
        private void loadBasicImageFoldersLocked(string folderPathDrvLtOrgC)
        {
            lock (ImageWarehouseAccessLocker)
            {
                loadBasicImageFolders(folderPathDrvLtOrgC);
            }
        }
        /// <summary>
        /// Lists the folder tree into imageFolderPathList, then registers each listed folder. A
        /// failure during the listing skips the registration step entirely, since both calls share
        /// one try.
        /// </summary>
        private void loadBasicImageFolders(string folderPathDrvLtOrgC)
        {
            try
            {
                // The listing must finish first: scanListedImageFolders reads the list it fills.
                scanImageFolders(folderPathDrvLtOrgC);
                scanListedImageFolders();
            }
            catch { }
        }
        ///<summary>
        ///retrieve image folders and store the path to folderPathCollection list.
        ///</summary>
        private void scanImageFolders(string _folderPathDrvLtOrgC)
        {
            // Depth-first, with subfolders added before their parent: root R with child C gives
            // the list [C, R]. The list is never cleared, so repeated calls append again;
            // loadBasicImageFolder returns at once for folders already in both maps.
            foreach (string oneSubDir in Directory.GetDirectories(_folderPathDrvLtOrgC))
            {
                scanImageFolders(Path.GetFullPath(oneSubDir));
            }
            // Added after its subfolders, so the root is the last entry.
            imageFolderPathList.Add(_folderPathDrvLtOrgC);
        }
        private List<string> imageFolderPathList = new List<string>();
        ///<summary>
        ///Add folders stored in imageFolderPathList to imageMetaDataWarehouse and establish AreMetaLogsExisting.
        ///</summary>
        private void scanListedImageFolders()
        {
            // Each folder has its own try, so one unreadable folder does not stop the others.
            foreach (string thisFolder in imageFolderPathList)
            {
                try
                {
                    loadBasicImageFolder(thisFolder);
                }
                catch { }
            }
        }
        /// <summary>
        /// This function read a folder from xml file and set its metadata does not include its file infos.
        /// </summary>
        /// <param name="folderPath"></param>
        private static void loadBasicImageFolders2Ware(string folderPathDrvLtOrgC)
        {
            // Used when a folder appears on disk: collects it and every subfolder, then adds each
            // one's image files to the warehouse with a Created notification per new file. Any
            // failure ends the whole call quietly.
            try
            {
                // The collection is cleared first because it is shared with the video and music
                // variants.
                SubFoldersPathDrvLtCollections.Clear();
                loadBasicImageFolders2WarePart1(folderPathDrvLtOrgC);
                loadBasicImageFolders2WarePart2();
            }
            catch { }
        }

        private static void loadBasicImageFolders2WarePart1(string _folderPathDrvLtOrgC)
        {
            // The parent is recorded before its subfolders, the opposite of scanImageFolders.
            if (!SubFoldersPathDrvLtCollections.ContainsKey(_folderPathDrvLtOrgC))
            {
                SubFoldersPathDrvLtCollections.Add(_folderPathDrvLtOrgC, false);
            }
            foreach (string oneSubDir in Directory.GetDirectories(_folderPathDrvLtOrgC))
            {
                loadBasicImageFolders2WarePart1(oneSubDir);
            }
        }

        private static void loadBasicImageFolders2WarePart2()
        {
            foreach (string oneSubFolder in SubFoldersPathDrvLtCollections.Keys)
            {
                loadBasicImageFolder2Ware(oneSubFolder);
            }
        }

        /// <summary>
        /// Video version of loadBasicImageFolders2Ware, sharing the same subfolder collection.
        /// </summary>
        private static void loadBasicVideoFolders2Ware(string folderPathDrvLtOrgC)
        {
            try
            {
                SubFoldersPathDrvLtCollections.Clear();
                loadBasicVideoFolders2WarePart1(folderPathDrvLtOrgC);
                loadBasicVideoFolders2WarePart2();
            }
            catch { }
        }

        private static void loadBasicVideoFolders2WarePart1(string _folderPathDrvLtOrgC)
        {
            if (!SubFoldersPathDrvLtCollections.ContainsKey(_folderPathDrvLtOrgC))
            {
                SubFoldersPathDrvLtCollections.Add(_folderPathDrvLtOrgC, false);
            }
            foreach (string oneSubDir in Directory.GetDirectories(_folderPathDrvLtOrgC))
            {
                loadBasicVideoFolders2WarePart1(oneSubDir);
            }
        }

        private static void loadBasicVideoFolders2WarePart2()
        {
            foreach (string oneSubFolder in SubFoldersPathDrvLtCollections.Keys)
            {
                loadBasicVideoFolder2Ware(oneSubFolder);
            }
        }

        /// <summary>
        /// Music version of loadBasicImageFolders2Ware, sharing the same subfolder collection.
        /// </summary>
        private static void loadBasicMusicFolders2Ware(string folderPathDrvLtOrgC)
        {
            try
            {
                SubFoldersPathDrvLtCollections.Clear();
                loadBasicMusicFolders2WarePart1(folderPathDrvLtOrgC);
                loadBasicMusicFolders2WarePart2();
            }
            catch { }
        }

        private static void loadBasicMusicFolders2WarePart1(string _folderPathDrvLtOrgC)
        {
            if (!SubFoldersPathDrvLtCollections.ContainsKey(_folderPathDrvLtOrgC))
            {
                SubFoldersPathDrvLtCollections.Add(_folderPathDrvLtOrgC, false);
            }
            foreach (string oneSubDir in Directory.GetDirectories(_folderPathDrvLtOrgC))
            {
                loadBasicMusicFolders2WarePart1(oneSubDir);
            }
        }

        private static void loadBasicMusicFolders2WarePart2()
        {
            foreach (string oneSubFolder in SubFoldersPathDrvLtCollections.Keys)
            {
                loadBasicMusicFolder2Ware(oneSubFolder);
            }
        }

        /// <summary>
        /// For each folder the basic pass registered, adds the drive letter back and merges its log
        /// or file properties. The try wraps the whole loop, so an exception from one folder ends
        /// the pass for the folders after it.
        /// </summary>
        private void loadDetailedImageFoldersinUpdater1()
        {
            try
            {
                foreach (string eachFolderpath_low in ImageMetaDataUpdaterOriginalFlashCollection.Keys)
                {
                    string eachFolderpathdrvlet_low = AppCommon.AddDriveLetter(eachFolderpath_low).ToLower();
                    loadDetailedImageFolder(eachFolderpathdrvlet_low);
                }
            }
            catch (Exception e) { }
        }

        /// <summary>
        /// Worker loop: for each requested path whose file exists, fills its warehouse entry from
        /// the file once and puts it in WatchingImageMetadata. A path with no warehouse entry
        /// throws at the lookup and is dropped by the catch, so no screen entry appears for it.
        /// </summary>
        private void provideScreenImageMetadata()
        {
            while (true)
            {
                try
                {
                    string filePathnoDrvLtLow = ScreenImageMetaQueue.receive();
                    if (filePathnoDrvLtLow == null)
                        continue;
                    string filePathDrvLtLow = AppCommon.AddDriveLetter(filePathnoDrvLtLow);
                    FileInfo filemeta = new FileInfo(filePathDrvLtLow);
                    if (filemeta.Exists)
                    {
                        // The folder key is the directory of the path without drive letter.
                        string dirPath = AppCommon.getDirPathfromThis(filePathnoDrvLtLow);
                        imageMetaData eachImageMetadata = ImageMetaDataWarehouse[dirPath][filePathnoDrvLtLow];
                        // Properties are read from the file only while the entry's updated flag is
                        // unset; entries already filled from the log or an earlier request are
                        // reused as they are.
                        if (!eachImageMetadata.getUpdatedFlag())
                        {
                            eachImageMetadata.updatePropertiesOnce(filemeta);
                        }
                        // The screen cache gets the warehouse's own object.
                        WatchingImageMetadata.Add(filePathnoDrvLtLow, eachImageMetadata);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Unlike provideScreenImageMetadata, this always re-reads the properties, whatever the
        /// updated flag says.
        /// </summary>
        private void provideScreenImageRefreshedMetadata()
        {
            while (true)
            {
                try
                {
                    string filePathnoDrvLtLow = ScreenImageRefreshedMetaQueue.receive();
                    if (filePathnoDrvLtLow == null)
                        continue;
                    string filePathDrvLtLow = AppCommon.AddDriveLetter(filePathnoDrvLtLow);
                    FileInfo filemeta = new FileInfo(filePathDrvLtLow);
                    if (filemeta.Exists)
                    {
                        string dirPath = AppCommon.getDirPathfromThis(filePathnoDrvLtLow);
                        imageMetaData eachImageMetadata = ImageMetaDataWarehouse[dirPath][filePathnoDrvLtLow];

                        // Updates the shared warehouse object in place, so every holder of it sees
                        // the new values.
                        eachImageMetadata.updateProperties(filemeta);
                        // The screen entry is removed silently and then added again with the
                        // refreshed object.
                        WatchingImageMetadata.RemoveFilewithoutNotification(filePathnoDrvLtLow);
                        WatchingImageMetadata.Add(filePathnoDrvLtLow, eachImageMetadata);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Handles two kinds of request. A normal one is served at most once per path: the path
        /// goes into CreatedImageCollection before the build, so later requests are skipped even if
        /// the build failed. A forced one skips those checks, builds the thumbnail when the file
        /// exists, and replaces whatever the provider holds.
        /// </summary>
        private void provideImageThumbnailsCreate()
        {
            while (true)
            {
                CacheLimitedCapacityMsgQCustimizedArgs eventargs = ScreenImageThumbnailCreatorQueue.receive();
                string filePathnoDrvLt = eventargs.filePathnoDrvLt;
                string filePathDrvLt = AppCommon.AddDriveLetter(filePathnoDrvLt);
                // On any failure the default photo thumbnail is stored, for normal and forced
                // requests alike.
                try
                {
                    if (!eventargs.isBruteForceAdd)
                    {
                        // A null path or one already handled ends the request.
                        if (filePathnoDrvLt == null || CreatedImageCollection.ContainsKey(filePathnoDrvLt))
                            continue;
                        // Recorded before the build, so a failing build is not retried by normal
                        // requests; dealListenedImageChange removes the path to allow a rebuild.
                        CreatedImageCollection.Add(filePathnoDrvLt, 0);
                        // A thumbnail already cached is kept.
                        if (WatchingImageThumbnail.ContainsKey(filePathnoDrvLt))
                            continue;

                        // Clone gives the provider its own Image object, separate from the one the
                        // thumbnail wrapper returned.
                        System.Drawing.Image fileThumbnail = (System.Drawing.Image)UtilityThumbnailCreator.GetThumbNail(filePathDrvLt).Clone();
                        WatchingImageThumbnail.Add(filePathnoDrvLt, fileThumbnail);
                    }
                    else
                    {
                        if (!File.Exists(filePathDrvLt))
                            continue;
                        //Sometimes when a user drag a file out of Prinodor, removed from WatchingImageThumbnail, then dragged back into Prinodor.
                        //This codes force added a file to its collection.
                        System.Drawing.Image fileThumbnail = (System.Drawing.Image)UtilityThumbnailCreator.GetThumbNail(filePathDrvLt).Clone();
                        // Replaces an existing entry rather than adding beside it.
                        WatchingImageThumbnail.AddFileBruteForce(filePathnoDrvLt, fileThumbnail);
                    }
                }
                catch (Exception e){WatchingImageThumbnail.Add(filePathnoDrvLt, DefaultPhotoThumbnail);}
            }
        }

        private void loadMusicMetadataController()
        {
            Thread callloadThread = new Thread(new ThreadStart(loadMusicData));
            callloadThread.IsBackground = true;
            callloadThread.Name = "loadMusicMetadata";
            callloadThread.Priority = ThreadPriority.Lowest;
            ThreadList4Cache.Add(callloadThread);
            callloadThread.Start();
        }

        /// <summary>
        /// Music version of loadImageData, using the music root and the music lock for the basic
        /// pass.
        /// </summary>
        private void loadMusicData()
        {
            if (System.IO.Directory.Exists(Constants.strurDriveMyMusicFullPath))
            {
                loadBasicMusicFoldersLocked(Constants.strurDriveMyMusicFullPath);
                System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.BelowNormal;
                loadDetailedMusicFoldersinUpdater1();
            }
        }
        ///<summary>
        ///This function read a folder from xml file and set its metadata does not include its file infos.
        ///</summary>
        private void loadBasicMusicFoldersLocked(string folderPathDrvLtOrgC)
        {
            lock (MusicWarehouseAccessLocker)
            {
                loadBasicMusicFolders(folderPathDrvLtOrgC);
            }
        }
        private void loadBasicMusicFolders(string folderPathDrvLtOrgC)
        {
            try
            {
                StackTrace ss = new StackTrace();
                scanMusicFolders(folderPathDrvLtOrgC);
                scanListedMusicFolders();
            }
            catch { }
        }
        ///<summary>
        ///retrieve music folders and store the path to folderPathCollection list.
        ///</summary>
        private void scanMusicFolders(string _folderPathDrvLtOrgC)
        {
            foreach (string oneSubDir in Directory.GetDirectories(_folderPathDrvLtOrgC))
            {
                scanMusicFolders(Path.GetFullPath(oneSubDir));
            }
            musicFolderPathList.Add(_folderPathDrvLtOrgC);
        }
        private List<string> musicFolderPathList = new List<string>();
        ///<summary>
        ///Add folders stored in musicFolderPathList to MusicMetaDataWarehouse and establish AreMetaLogsExisting.
        ///</summary>
        private void scanListedMusicFolders()
        {
            foreach (string thisFolder in musicFolderPathList)
            {
                try
                {
                    loadBasicMusicFolder(thisFolder);
                }
                catch { }
            }
        }

        /// <summary>
        /// Unlike the image pass, each folder's work has its own try inside
        /// loadDetailedMusicFolder, so one failing folder does not stop the rest.
        /// </summary>
        private void loadDetailedMusicFoldersinUpdater1()
        {
            foreach (string eachFolderpath_low in MusicMetaDataUpdaterOriginalFlashCollection.Keys)
            {
                string eachFolderpathdrvlet_low = AppCommon.AddDriveLetter(eachFolderpath_low);
                loadDetailedMusicFolder(eachFolderpathdrvlet_low);
            }
        }

        /// <summary>
        /// Music version of provideScreenImageMetadata: fills the entry once from the file and adds
        /// it to WatchingMusicMetadata; a path with no warehouse entry throws and is dropped.
        /// </summary>
        private void provideScreenMusicMetadata()
        {
            while (true)
            {
                try
                {
                    string filePathnoDrvLtLow = ScreenMusicMetaStack.receive();
                    string filePathDrvLtLow = AppCommon.AddDriveLetter(filePathnoDrvLtLow);
                    FileInfo filemeta = new FileInfo(filePathDrvLtLow);
                    if (filemeta.Exists)
                    {
                        // The folder key comes from FileInfo.DirectoryName trimmed and
                        // lower-cased, where the image loop uses getDirPathfromThis on the path
                        // itself.
                        string dirPath = AppCommon.TrimDriveLetter(filemeta.DirectoryName).ToLower();
                        musicMetaData eachMusicMetadata = MusicMetaDataWarehouse[dirPath][filePathnoDrvLtLow];

                        if (!eachMusicMetadata.getUpdatedFlag())
                        {
                            eachMusicMetadata.updatePropertiesOnce(filemeta);
                        }

                        WatchingMusicMetadata.Add(filePathnoDrvLtLow, eachMusicMetadata);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Re-reads a song's tags and keeps the indexes consistent: the song leaves its genre,
        /// album and artist entries before the re-read and joins the entries for its new values
        /// after, so a changed genre, album or artist moves it.
        /// </summary>
        public void provideScreenMusicRefreshedMetadata()
        {
            while (true)
            {
                try
                {
                    string filePathnoDrvLtLow = ScreenMusicRefreshedMetaQueue.receive();
                    if (filePathnoDrvLtLow == null)
                        continue;
                    string filePathDrvLtLow = AppCommon.AddDriveLetter(filePathnoDrvLtLow);
                    FileInfo filemeta = new FileInfo(filePathDrvLtLow);
                    if (filemeta.Exists)
                    {
                        string dirPath = AppCommon.getDirPathfromThis(filePathnoDrvLtLow);
                        musicMetaData eachMusicMetadata = MusicMetaDataWarehouse[dirPath][filePathnoDrvLtLow];

                        // Must run before updateProperties, while the metadata still holds the old
                        // genre, album and artist.
                        RemoveMuiscAAG(eachMusicMetadata, ""); 
                        eachMusicMetadata.updateProperties(filemeta);
                        WatchingMusicMetadata.RemoveFilewithoutNotification(filePathnoDrvLtLow);
                        WatchingMusicMetadata.Add(filePathnoDrvLtLow, eachMusicMetadata);
                        // Runs after the update, so the song is indexed under its new values.
                        AddMusicAGG(eachMusicMetadata, "");
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Builds song covers: the delegate is tried first and musicMetaData.CreateThumbnail is the
        /// fallback when it returns null. ThumbnailCreateDelegateInstance must be assigned before
        /// music covers are requested; while it is null, Invoke throws and the request is dropped
        /// by the catch.
        /// </summary>
        private void provideMusicThumbnailsCreate()
        {
            while (true)
            {
                try
                {
                    string songPathLow = ScreenMusicThumbnailCreatorQ.receive();
                    bool findFileinWarehouse = WatchingMusicThumbnail.ContainsKey(songPathLow.ToLower());
                    if (findFileinWarehouse)
                        continue;
                    string songPathDrvLt = AppCommon.AddDriveLetter(songPathLow);
                    FileInfo fileInfo = new System.IO.FileInfo(songPathDrvLt);

                    // The delegate gets the path with drive letter.
                    Image fileThumbnail = CacheMetaManager.ThumbnailCreateDelegateInstance.Invoke(songPathDrvLt);
                    if (fileThumbnail == null)
                    {
                        fileThumbnail = musicMetaData.CreateThumbnail(songPathDrvLt);
                    }
                    WatchingMusicThumbnail.Add(songPathLow.ToLower(), fileThumbnail);
                }
                catch (Exception e) { }
            }
        }

        private void loadVideoMetadataController()
        {
            Thread callloadThread = new Thread(new ThreadStart(loadVideoData));
            callloadThread.IsBackground = true;
            callloadThread.Name = "loadVideoMetadata";
            callloadThread.Priority = ThreadPriority.Lowest;
            ThreadList4Cache.Add(callloadThread);
            callloadThread.Start();
        }

        /// <summary>
        /// Video version of loadImageData, using the video root and the video lock for the basic
        /// pass.
        /// </summary>
        private void loadVideoData()
        {
            if (System.IO.Directory.Exists(Constants.strurDriveMyVideosFullPath))
            {
                loadBasicVideoFoldersLocked(Constants.strurDriveMyVideosFullPath);
                System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.BelowNormal;
                loadDetailedVideoFoldersinUpdater1();
            }
        }
        ///<summary>
        ///This function read a folder from xml file and set its metadata does not include its file infos.
        ///</summary>
        private void loadBasicVideoFoldersLocked(string folderPathDrvLetterOrgC)
        {
            lock (VideoWarehouseAccessLocker)
            {
                loadBasicVideoFolders(folderPathDrvLetterOrgC);
            }
        }
        private void loadBasicVideoFolders(string folderPathDrvLtOrgC)
        {
            try
            {
                scanVideoFolders(folderPathDrvLtOrgC);
                scanListedVideoFolders();
            }
            catch { }
        }
        ///<summary>
        ///retrieve video folders and store the path to folderPathCollection list.
        ///</summary>
        private void scanVideoFolders(string _folderPathDrvLtOrgC)
        {
            foreach (string oneSubDir in Directory.GetDirectories(_folderPathDrvLtOrgC))
            {
                scanVideoFolders(Path.GetFullPath(oneSubDir));
            }
            videoFolderPathList.Add(_folderPathDrvLtOrgC);
        }
        private List<string> videoFolderPathList = new List<string>();
        ///<summary>
        ///Add folders stored in videoFolderPathList to VideoMetaDataWarehouse and establish AreMetaLogsExisting.
        ///</summary>
        private void scanListedVideoFolders()
        {
            foreach (string thisFolder in videoFolderPathList)
            {
                try
                {
                    loadBasicVideoFolder(thisFolder);
                }
                catch { }
            }
        }

        private void loadDetailedVideoFoldersinUpdater1()
        {
            foreach (string eachFolderpath_low in VideoMetaDataUpdaterOriginalFlashCollection.Keys)
            {
                string eachFolderpathdrvlet_low = AppCommon.AddDriveLetter(eachFolderpath_low);
                loadDetailedVideoFolder(eachFolderpathdrvlet_low);
            }
        }

        /// <summary>
        /// Video version of provideScreenImageMetadata. While NeedUpdateVideo is false, requests
        /// are still taken off the queue but discarded, so they are not served when the flag is set
        /// again.
        /// </summary>
        private void provideScreenVideoMetadata()
        {
            while (true)
            {
                try
                {
                    string filePathnoDrvLtLow = ScreenVideoMetaStack.receive();
                    // The request has already been removed from the queue at this point.
                    if (NeedUpdateVideo)
                    {
                        string filePathDrvLtLow = AppCommon.AddDriveLetter(filePathnoDrvLtLow);
                        FileInfo filemeta = new FileInfo(filePathDrvLtLow);
                        if (filemeta.Exists)
                        {
                            string dirPath = AppCommon.TrimDriveLetter(filemeta.DirectoryName.ToLower());
                            videoMetaData eachVideoMetadata = VideoMetaDataWarehouse[dirPath][filePathnoDrvLtLow];
                            if (!eachVideoMetadata.getUpdatedFlag())
                            {
                                eachVideoMetadata.updatePropertiesOnce(filemeta);
                            }
                            WatchingVideoMetadata.Add(filePathnoDrvLtLow, eachVideoMetadata);
                        }
                    }
                }
                catch (Exception e) { }
            }
        }

        /// <summary>
        /// Video version of provideScreenImageRefreshedMetadata, also gated by NeedUpdateVideo.
        /// </summary>
        private void provideScreenVideoRefreshedMetadata()
        {
            while (true)
            {
                try
                {
                    string filePathnoDrvLtLow = ScreenVideoRefreshedMetaQueue.receive();
                    if (NeedUpdateVideo)
                    {
                        if (filePathnoDrvLtLow == null)
                            continue;
                        string filePathDrvLtLow = AppCommon.AddDriveLetter(filePathnoDrvLtLow);
                        FileInfo filemeta = new FileInfo(filePathDrvLtLow);
                        if (filemeta.Exists)
                        {
                            string dirPath = AppCommon.getDirPathfromThis(filePathnoDrvLtLow);
                            videoMetaData eachVideoMetadata = VideoMetaDataWarehouse[dirPath][filePathnoDrvLtLow];

                            eachVideoMetadata.updateProperties(filemeta);
                            WatchingVideoMetadata.RemoveFilewithoutNotification(filePathnoDrvLtLow);
                            WatchingVideoMetadata.Add(filePathnoDrvLtLow, eachVideoMetadata);
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Builds first-frame thumbnails for videos on screen, skipping paths already cached; gated
        /// by NeedUpdateVideo like the other video workers.
        /// </summary>
        private void provideVideoThumbnailsCreate()
        {
            while (true)
            {
                try
                {
                    string filePathnoDrvLtLow = ScreenVideoThumbnailCreatorStack.receive();
                    if (NeedUpdateVideo)
                    {
                        string filePathDrvLtLow = AppCommon.AddDriveLetter(filePathnoDrvLtLow);

                        // A cached thumbnail is kept; an edited video's entry is removed elsewhere
                        // so that it is rebuilt here.
                        bool findFileinWarehouse = WatchingVideoThumbnail.ContainsKey(filePathnoDrvLtLow);
                        if (findFileinWarehouse)
                            continue;

                        System.Drawing.Image fileThumbnail;

                        try
                        {
                            // A first frame that throws or comes back null gives the default video
                            // thumbnail, so every request served stores an image.
                            fileThumbnail = VideoThumbnailCreator.GetFirstFrame(filePathDrvLtLow);
                        }
                        catch (Exception e) { fileThumbnail = DefaultVideoThumbnail; }
                        if (fileThumbnail == null)
                            fileThumbnail = DefaultVideoThumbnail;

                        WatchingVideoThumbnail.Add(filePathnoDrvLtLow, fileThumbnail);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Builds file-view thumbnails by type: images through the thumbnail wrapper, music through
        /// the delegate with CreateThumbnail as fallback, videos through the first frame while
        /// NeedUpdateVideo is set. The request's wrapper is filled and stored under the lower-cased
        /// path without drive letter; missing files and other types are skipped.
        /// </summary>
        private void provideMediaThum4FileCreate()
        {
            while (true)
            {
                try
                {
                    ImageWrapper4MyFile eventargs = ScreenMeidaThumb4MyFileCreatorQ.receive();
                    string filePathnoDrvLtLow = eventargs.getFilePathnoDrvLtLow();
                    string filePathDrvLtLow = AppCommon.AddDriveLetter(filePathnoDrvLtLow);
                    MediaType _mediaType = validateMediaTypeByExt(filePathnoDrvLtLow);
                    // Already cached paths are skipped; getMediaThumb4MyFile may queue the same
                    // file several times before the first request is served.
                    if (WatchingMedia4FileThumbnail.ContainsKey(filePathnoDrvLtLow))
                        continue;

                    if (_mediaType == MediaType.Image)
                    {
                        if (!(File.Exists(filePathDrvLtLow)))
                            continue;

                        System.Drawing.Image fileThumbnail = (System.Drawing.Image)UtilityThumbnailCreator.GetThumbNail(filePathDrvLtLow).Clone();
                        eventargs.setThumbnail(fileThumbnail);
                        // The same wrapper object that was queued is stored, now with its
                        // thumbnail.
                        WatchingMedia4FileThumbnail.Add(filePathnoDrvLtLow, eventargs);
                    }
                    else if (_mediaType == MediaType.Music)
                    {
                        if (!(File.Exists(filePathDrvLtLow)))
                            continue;
                        // Same delegate-then-fallback order as provideMusicThumbnailsCreate, so
                        // the delegate must be set here too.
                        Image fileThumbnail = CacheMetaManager.ThumbnailCreateDelegateInstance.Invoke(filePathDrvLtLow);
                        if (fileThumbnail == null)
                        {
                            fileThumbnail = musicMetaData.CreateThumbnail(filePathDrvLtLow);
                        }
                        eventargs.setThumbnail(fileThumbnail);
                        WatchingMedia4FileThumbnail.Add(filePathnoDrvLtLow.ToLower(), eventargs);
                    }
                    else if (_mediaType == MediaType.Video)
                    {
                        // While NeedUpdateVideo is false, video requests are dropped without
                        // storing anything.
                        if (NeedUpdateVideo)
                        {
                            if (!(File.Exists(filePathDrvLtLow)))
                                continue;

                            System.Drawing.Image fileThumbnail;
                            try
                            {
                                fileThumbnail = VideoThumbnailCreator.GetFirstFrame(filePathDrvLtLow);
                            }
                            catch (Exception e) { fileThumbnail = DefaultVideoThumbnail; }
                            if (fileThumbnail == null)
                                fileThumbnail = DefaultVideoThumbnail;
                            eventargs.setThumbnail(fileThumbnail);
                            WatchingMedia4FileThumbnail.Add(filePathnoDrvLtLow.ToLower(), eventargs);
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
                catch (Exception e) { }
            }
        }

        /// <summary>
        /// If the basic pass found a log, logged values are copied onto current entries, entries
        /// absent from the log are read from their files, and the folder is queued for writing only
        /// when such entries existed. Without a log every file is read and the folder is always
        /// queued. Example: log holds a and b, folder has a, b, c; a and b come from the log, c
        /// from its file, and the log is rewritten.
        /// </summary>
        private void loadDetailedVideoFolder(string folderPathDrvLtLow)
        {
            string folderPathnoDrvLtLow = AppCommon.TrimDriveLetter(folderPathDrvLtLow).ToLower();
            bool isThereMeta_Log_File = false;
            // TryGetValue leaves the flag false for folders never marked.
            AreMetaLogsExisting.TryGetValue(folderPathnoDrvLtLow, out isThereMeta_Log_File);

            if (isThereMeta_Log_File)
            {
                SerializableDictionary<string, videoMetaData> _fileMetaInThisFolder;
                SerializableDictionary<string, videoMetaData> newMetadata_file_meta = VideoMetaDataUpdaterOriginalFlashCollection[folderPathnoDrvLtLow];
                List<string> props = new List<string>();

                try
                {
                    // Always yields a dictionary: empty when the log is missing or unreadable, so
                    // every current entry then counts as missing from the log.
                    deSerializeVideoData(folderPathDrvLtLow, out _fileMetaInThisFolder);
                    foreach (string file_path in newMetadata_file_meta.Keys)
                    {
                        if (!(_fileMetaInThisFolder.ContainsKey(file_path)))
                        {
                            props.Add(file_path);
                        }
                    }
                    // Copies logged values onto the shared objects, which the warehouse holds too.
                    updatePartialVideobyLog(folderPathnoDrvLtLow, _fileMetaInThisFolder, newMetadata_file_meta);
                    // Reads only the files the log lacked.
                    updatePartialVideobyOriginal(props, newMetadata_file_meta);
                }
                catch (Exception e)
                {
                    // If the merge fails, every file is read from disk instead.
                    updateCurrentVideoFolderbyOriginal(folderPathDrvLtLow);
                }
                // A log that covered every current file needs no rewrite.
                if (props.Count > 0)
                {
                    VideoFolders2beSerialized.send(folderPathnoDrvLtLow);
                    return;
                }
            }
            else
            {
                // Without a log, every video in the folder is read from disk and the folder is
                // always queued for writing.
                updateCurrentVideoFolderbyOriginal(folderPathDrvLtLow);
                VideoFolders2beSerialized.send(folderPathnoDrvLtLow);
            }
        }

        /// <summary>
        /// Registers one folder in both the flash collection and the warehouse, with both maps
        /// holding the same videoMetaData objects, and marks the folder when its log is among the
        /// files. A folder already in both maps is left untouched; one present in only one map is
        /// rebuilt from scratch in both.
        /// </summary>
        private void loadBasicVideoFolder(string _folderPathDrvLtOrgC)
        {
            try
            {
                string _folderPathLow = _folderPathDrvLtOrgC.ToLower();
                string _folderPathnoDrvLtLow = AppCommon.TrimDriveLetter(_folderPathLow);
                DirectoryInfo dir = new DirectoryInfo(_folderPathDrvLtOrgC);
                FileInfo[] files_array = dir.GetFiles();

                SerializableDictionary<string, videoMetaData> TemporaryFolderDBCollection_file_meta;
                SerializableDictionary<string, videoMetaData> NewFolderDBCollection_file_meta;
                bool isFolderinFlash = VideoMetaDataUpdaterOriginalFlashCollection.ContainsKey(_folderPathnoDrvLtLow);
                bool isFolderinWarehouse = VideoMetaDataWarehouse.ContainsKey(_folderPathnoDrvLtLow);

                // Example: a folder in the warehouse but not in the flash collection loses its
                // warehouse map and gets two new empty ones, filled below.
                if (!isFolderinFlash || !isFolderinWarehouse)
                {
                    if (isFolderinFlash)
                    {
                        // Stale maps are removed before fresh ones are added, since Add throws on
                        // an existing key.
                        VideoMetaDataUpdaterOriginalFlashCollection.Remove(_folderPathnoDrvLtLow);
                    }
                    if (isFolderinWarehouse)
                    {
                        VideoMetaDataWarehouse.Remove(_folderPathnoDrvLtLow);
                    }

                    TemporaryFolderDBCollection_file_meta = new SerializableDictionary<string, videoMetaData>();
                    NewFolderDBCollection_file_meta = new SerializableDictionary<string, videoMetaData>();
                    VideoMetaDataUpdaterOriginalFlashCollection.Add(_folderPathnoDrvLtLow, TemporaryFolderDBCollection_file_meta);
                    VideoMetaDataWarehouse.Add(_folderPathnoDrvLtLow, NewFolderDBCollection_file_meta);
                }
                else
                {
                    return;
                }


                foreach (FileInfo eachFile in files_array)
                {
                    try
                    {
                        string eachfilepath = eachFile.FullName;
                        string eachfilepathnolet = AppCommon.TrimDriveLetter(eachfilepath);
                        string eachfilepath_lowStr = eachFile.FullName.ToLower();
                        var eachfilename = AppCommon.getFileNamefromThis(eachfilepath_lowStr);
                        var eachfilePath = AppCommon.getDirPathfromThis(eachfilepath_lowStr);
                        // The name is taken from the lower-cased path and the log name is lower
                        // case, so the log is found whatever case it has on disk.
                        if (eachfilename.Equals(videoMetadataLogName))
                        {
                            markThisLogExist(_folderPathnoDrvLtLow);
                        }
                        string eachfilepathnoDrvLt = AppCommon.TrimDriveLetter(eachfilepath_lowStr);
                        if (AppCommon.IsSpecificType(eachfilepathnoDrvLt, AppPanel.screen_panel_3_props_Video)
                            && (!(TemporaryFolderDBCollection_file_meta.ContainsKey(eachfilepathnoDrvLt)))
                            && (!(NewFolderDBCollection_file_meta.ContainsKey(eachfilepathnoDrvLt))))
                        {
                            // The key is lower-cased without drive letter; the second argument
                            // keeps the original case.
                            videoMetaData new_file_meta_data = new videoMetaData(eachfilepathnoDrvLt, eachfilepathnolet);
                            TemporaryFolderDBCollection_file_meta.Add(eachfilepathnoDrvLt, new_file_meta_data);
                            NewFolderDBCollection_file_meta.Add(eachfilepathnoDrvLt, new_file_meta_data);
                        }
                    }
                    catch (Exception e) { }
                }
            }
            catch { }
        }

        /// <summary>
        /// Reads properties from each video file in the folder into the flash collection's entries,
        /// pausing 30 ms per file. A file that has no flash entry throws at the lookup and is
        /// skipped by the inner catch.
        /// </summary>
        private void updateCurrentVideoFolderbyOriginal(string folderPathDrvLtLow)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(folderPathDrvLtLow);
                FileInfo[] files_array = dir.GetFiles();

                SerializableDictionary<string, videoMetaData> newMetadata_file_meta = new SerializableDictionary<string, videoMetaData>();
                foreach (FileInfo eachFile in files_array)
                {
                    try
                    {
                        string eachfilepath = eachFile.FullName.ToLower();
                        // eachfilepathdrvlt holds the file's lower-cased directory; trimmed of the
                        // drive letter it becomes the folder key, and eachfilepathnolet the file
                        // key.
                        string eachfilepathdrvlt = AppCommon.getDirPathfromThis(eachfilepath);
                        string eachfilepathnoDrvLt = AppCommon.TrimDriveLetter(eachfilepathdrvlt);
                        string eachfilepathnolet = AppCommon.TrimDriveLetter(eachfilepath);
                        if (AppCommon.IsSpecificType(eachfilepath, AppPanel.screen_panel_3_props_Video))
                        {
                            if (!eachFile.Exists)
                            {
                                VideoMetaDataUpdaterOriginalFlashCollection[eachfilepathnoDrvLt].Remove(eachfilepathnolet);
                                continue;
                            }
                            // Pause per file: a folder of 100 videos takes at least 3 s.
                            Thread.Sleep(30);
                            videoMetaData eachvideo_meta = VideoMetaDataUpdaterOriginalFlashCollection[eachfilepathnoDrvLt][eachfilepathnolet];
                            eachvideo_meta.updatePropertiesOnce(eachFile);
                        }
                    }
                    catch (Exception e) { }
                }
            }
            catch (Exception e) { }
        }

        /// <summary>
        /// Copies logged values onto current entries with the same key and counts the matches. If
        /// more than 100 logged entries have no current file, the log is queued for deletion.
        /// Example: 250 logged with 120 matched leaves 130 stale, so the log goes; 250 with 160
        /// matched leaves 90 and it stays.
        /// </summary>
        private void updatePartialVideobyLog(string _folderPathnoDrvLt, SerializableDictionary<string, videoMetaData> from, SerializableDictionary<string, videoMetaData> to)
        {
            int nMatchedEntries = 0;
            foreach (string metakey in from.Keys)
            {
                try
                {
                    if (to.ContainsKey(metakey))
                    {
                        videoMetaData logMeta = from[metakey];
                        videoMetaData currentmeta = to[metakey];
                        currentmeta.videoMetaCopyOnce(logMeta);
                        nMatchedEntries++;
                    }
                }
                catch (Exception e) { }
            }
            // Stale entries are logged files with no current entry, i.e. files that were removed
            // since the log was written.
            if ((from.Count - nMatchedEntries) > 100)
            {
                // The path has no drive letter; removeLogs adds it before deleting.
                string filePathDrvLt = _folderPathnoDrvLt + "\\" + videoMetadataLogName;
                Trashcan4Logs.send(filePathDrvLt);
            }
        }

        /// <summary>
        /// For files the log lacked, reads properties once from disk when the file still exists and
        /// has an entry in the target map.
        /// </summary>
        private void updatePartialVideobyOriginal(List<string> missedFileinLog, SerializableDictionary<string, videoMetaData> to)
        {
            foreach (string eachFile in missedFileinLog)
            {
                try
                {
                    string videoPathLowDrvLt = AppCommon.AddDriveLetter(eachFile);
                    if (to.ContainsKey(eachFile))
                    {
                        FileInfo filemeta = new FileInfo(videoPathLowDrvLt);
                        if (!filemeta.Exists)
                            continue;
                        videoMetaData eachmeta = to[eachFile];
                        eachmeta.updatePropertiesOnce(filemeta);
                    }
                }
                catch (Exception e) { }
            }
        }

        /// <summary>
        /// Takes folder paths from its queue, waits 100 ms each time, and writes the folder's log
        /// through SerializeData.
        /// </summary>
        private static void VideoFolderSerialize()
        {
            while (true)
            {
                try
                {
                    string folderPathnoDrvLtLow = VideoFolders2beSerialized.receive();
                    // Fixed 100 ms delay between taking a request and writing, so a run of queued
                    // folders is written at most ten per second.
                    System.Threading.Thread.Sleep(100);
                    SerializeData(folderPathnoDrvLtLow, "video");
                }
                catch (Exception e) { }
            }
        }

        /// <summary>
        /// Reads the folder's log with BinaryFormatter and MediaMetaBinder as its binder. A missing
        /// log gives an empty dictionary; a log that fails to open or deserialize is queued for
        /// deletion and also gives an empty one, so callers never get null.
        /// </summary>
        private void deSerializeVideoData(string folderPathDrvLtLow, out SerializableDictionary<string, videoMetaData> _fileMetaInThisFolder)
        {
            FileStream readStream = null;
            try
            {
                FileInfo thisMetaLogFileinfo = new FileInfo(folderPathDrvLtLow + "\\" + videoMetadataLogName);
                // A missing log is not an error and nothing is queued for deletion.
                if (!thisMetaLogFileinfo.Exists)
                {
                    if (readStream != null)
                        readStream.Close();
                    _fileMetaInThisFolder = new SerializableDictionary<string, videoMetaData>();
                    return;
                }
                readStream = new FileStream(folderPathDrvLtLow + "\\" + videoMetadataLogName, FileMode.Open);
                BinaryFormatter deserializer = new BinaryFormatter();
                // The binder decides which types the stream may resolve to during deserialization.
                deserializer.Binder = new MediaMetaBinder();
                _fileMetaInThisFolder = (SerializableDictionary<string, videoMetaData>)deserializer.Deserialize(readStream);
                if (readStream != null)
                    readStream.Close();
            }
            catch (Exception e)
            {
                // Queued without drive letter, the form removeLogs expects.
                string filePathDrvLt = AppCommon.TrimDriveLetter(folderPathDrvLtLow) + "\\" + videoMetadataLogName;
                Trashcan4Logs.send(filePathDrvLt);
                if (readStream != null)
                    readStream.Close();
                _fileMetaInThisFolder = new SerializableDictionary<string, videoMetaData>();
            }
        }

        /// <summary>
        /// Image version of updateCurrentVideoFolderbyOriginal, using the image type list and the
        /// image flash collection.
        /// </summary>
        private void updateCurrentImageFolderbyOriginal(string folderPathDrvLtLow)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(folderPathDrvLtLow);
                FileInfo[] files_array = dir.GetFiles();

                SerializableDictionary<string, imageMetaData> newMetadata_file_meta = new SerializableDictionary<string, imageMetaData>();
                foreach (FileInfo eachFile in files_array)
                {
                    try
                    {
                        string eachfilepath = eachFile.FullName.ToLower();
                        string eachfilepathdrvlt = AppCommon.getDirPathfromThis(eachfilepath);
                        string eachfilepathnoDrvLt = AppCommon.TrimDriveLetter(eachfilepathdrvlt);
                        string eachfilepathnolet = AppCommon.TrimDriveLetter(eachfilepath);
                        if (AppCommon.IsSpecificType(eachfilepath, AppPanel.screen_panel_1_props_Image))
                        {
                            if (!eachFile.Exists)
                            {
                                ImageMetaDataUpdaterOriginalFlashCollection[eachfilepathnoDrvLt].Remove(eachfilepathnolet);
                                continue;
                            }
                            Thread.Sleep(30);
                            imageMetaData eachimage_meta = ImageMetaDataUpdaterOriginalFlashCollection[eachfilepathnoDrvLt][eachfilepathnolet];
                            eachimage_meta.updatePropertiesOnce(eachFile);
                        }
                    }
                    catch (Exception e) { }
                }
            }
            catch (Exception e) { }
        }

        /// <summary>
        /// Image version of updatePartialVideobyLog, with the same 100-stale-entry limit for
        /// deleting the log.
        /// </summary>
        private void updatePartialImagebyLog(string _folderPathnoDrvLtLow, SerializableDictionary<string, imageMetaData> from, SerializableDictionary<string, imageMetaData> to)
        {
            int nMatchedEntries = 0;
            foreach (string metakey in from.Keys)
            {
                try
                {
                    if (to.ContainsKey(metakey))
                    {
                        imageMetaData logMeta = from[metakey];
                        imageMetaData currentmeta = to[metakey];
                        currentmeta.imageMetaCopyOnce(logMeta);
                        nMatchedEntries++;
                    }
                }
                catch (Exception e) { }
            }
            if ((from.Count - nMatchedEntries) > 100)
            {
                string filePathDrvLt = _folderPathnoDrvLtLow + "\\" + imageMetadataLogName;
                Trashcan4Logs.send(filePathDrvLt);
            }
        }

        /// <summary>
        /// Image version of updatePartialVideobyOriginal.
        /// </summary>
        private void updatePartialImagebyOriginal(List<string> missedFileinLog, SerializableDictionary<string, imageMetaData> to)
        {
            foreach (string eachFile in missedFileinLog)
            {
                try
                {
                    string imagePathLowDrvLt = AppCommon.AddDriveLetter(eachFile);
                    if (to.ContainsKey(eachFile))
                    {
                        FileInfo filemeta = new FileInfo(imagePathLowDrvLt);
                        if (!filemeta.Exists)
                            continue;
                        imageMetaData eachmeta = to[eachFile];
                        eachmeta.updatePropertiesOnce(filemeta);
                    }
                }
                catch (Exception e) { }
            }
        }

        /// <summary>
        /// Image version of deSerializeVideoData; the result is never null.
        /// </summary>
        private void deSerializeImageData(string folderPathDrvLtLow, out SerializableDictionary<string, imageMetaData> _fileMetaInThisFolder)
        {
            FileStream readStream = null;
            try
            {
                FileInfo thisMetaLogFileinfo = new FileInfo(folderPathDrvLtLow + "\\" + imageMetadataLogName);
                if (!thisMetaLogFileinfo.Exists)
                {
                    _fileMetaInThisFolder = new SerializableDictionary<string, imageMetaData>();
                    if (readStream != null)
                        readStream.Close();
                    return;
                }
                readStream = new FileStream(folderPathDrvLtLow + "\\" + imageMetadataLogName, FileMode.Open);
                BinaryFormatter deserializer = new BinaryFormatter();
                deserializer.Binder = new MediaMetaBinder();

                _fileMetaInThisFolder = (SerializableDictionary<string, imageMetaData>)deserializer.Deserialize(readStream);
                if (readStream != null)
                    readStream.Close();
            }
            catch (Exception e)
            {
                string filePathDrvLt = AppCommon.TrimDriveLetter(folderPathDrvLtLow) + "\\" + imageMetadataLogName;
                Trashcan4Logs.send(filePathDrvLt);

                _fileMetaInThisFolder = new SerializableDictionary<string, imageMetaData>();
                if (readStream != null)
                    readStream.Close();
            }
        }

        /// <summary>
        /// Image version of VideoFolderSerialize.
        /// </summary>
        private static void ImageFolderSerialize()
        {
            while (true)
            {
                try
                {
                    string folderPathnoDrvLtLow = ImageFolders2beSerialized.receive();
                    System.Threading.Thread.Sleep(100);
                    SerializeData(folderPathnoDrvLtLow, "image");
                }
                catch (Exception e) { }
            }
        }

        /// <summary>
        /// Applies each watcher event for image files. Created is only parked; the first Changed
        /// for that path builds fresh metadata and publishes it, and later Changed events update
        /// the existing entry, queue a forced thumbnail and publish. Deleted notifies and then
        /// removes the entry, and Renamed moves it to the new key within the old folder. Any
        /// exception drops the event.
        /// </summary>
        private static void dealListenedImageChange()
        {
            while (true)
            {
                try
                {
                    ListenedEventArgsWrapper eventargsContainer = ImageFileListenerWatcher4Cache.ListenedEventsContainer.receive();
                    DateTime temp = eventargsContainer.time;
                    System.IO.FileSystemEventArgs eventargs = eventargsContainer.eventArgs;
                    string newPath = eventargs.FullPath;
                    // Two keys are made: the parked-event map uses the original-case path without
                    // drive letter, and the warehouse uses the lower-cased one.
                    string newPath_pathOrgC = AppCommon.TrimDriveLetter(newPath);
                    string newPath_low = newPath.ToLower();
                    string newPath_lowStr_pathOrgC = AppCommon.TrimDriveLetter(newPath_low);

                    if (eventargs.ChangeType == WatcherChangeTypes.Created)
                    {
                        // A path already parked keeps its first Created event; a slot holding null
                        // can be filled again.
                        if (ListenedImageTimeGapCollection.ContainsKey(newPath_pathOrgC) && ListenedImageTimeGapCollection[newPath_pathOrgC] != null)
                        {
                            continue;
                        }
                        // Inside the lock the slot is replaced if present, which covers a slot
                        // that held null.
                        lock (ListenedImageTimeGapLocker)
                        {
                            if (ListenedImageTimeGapCollection.ContainsKey(newPath_pathOrgC))
                                ListenedImageTimeGapCollection[newPath_pathOrgC] = eventargsContainer;
                            else
                                ListenedImageTimeGapCollection.Add(newPath_pathOrgC, eventargsContainer);
                        }
                        continue;
                    }
                    else if (eventargs.ChangeType == WatcherChangeTypes.Changed)
                    {
                        // A parked Created means this is the first write after creation: the event
                        // is consumed here, so the overtime scan does not also publish it.
                        if (ListenedImageTimeGapCollection.ContainsKey(newPath_pathOrgC) && ListenedImageTimeGapCollection[newPath_pathOrgC] != null)
                        {
                            lock (ListenedImageTimeGapLocker)
                            {
                                ListenedImageTimeGapCollection.Remove(newPath_pathOrgC);
                            }

                            Thread.Sleep(10);

                            var filename = AppCommon.getFileNamefromThis(newPath_low);
                            var filePath = AppCommon.getDirPathfromThis(newPath_low);
                            string filePath_PathnoDrvLetter = AppCommon.TrimDriveLetter(filePath);
                            FileInfo fileInfo = new FileInfo(AppCommon.AddDriveLetter(newPath_low));

                            // The metadata is built from the file before the image lock is taken.
                            imageMetaData newMetaData = new imageMetaData(newPath_lowStr_pathOrgC, newPath_pathOrgC);
                            newMetaData.updateProperties(fileInfo);

                            lock (ImageWarehouseAccessLocker)
                            {
                                if (!ImageMetaDataWarehouse.ContainsKey(filePath_PathnoDrvLetter))
                                {
                                    SerializableDictionary<string, imageMetaData> metaData = new SerializableDictionary<string, imageMetaData>();
                                    metaData.Add(newPath_lowStr_pathOrgC, newMetaData);
                                    ImageMetaDataWarehouse.Add(filePath_PathnoDrvLetter, metaData);
                                }
                                else
                                {
                                    // Replacing an entry keeps its thumbnail. A brand-new entry
                                    // clears CreatedImageCollection and the cached thumbnail, so
                                    // the next normal thumbnail request builds it again.
                                    if (ImageMetaDataWarehouse[filePath_PathnoDrvLetter].ContainsKey(newPath_lowStr_pathOrgC))
                                    {
                                        ImageMetaDataWarehouse[filePath_PathnoDrvLetter][newPath_lowStr_pathOrgC] = newMetaData;
                                    }
                                    else
                                    {
                                        ImageMetaDataWarehouse[filePath_PathnoDrvLetter].Add(newPath_lowStr_pathOrgC, newMetaData);
                                        CreatedImageCollection.Remove(newPath_lowStr_pathOrgC);
                                        WatchingImageThumbnail.RemoveFilewithoutNotification(newPath_lowStr_pathOrgC);
                                    }
                                }
                            }
                            ListenedImageSender.NotifyPropertyChanged(newPath_lowStr_pathOrgC, newMetaData, eventargs);
                        }
                        else
                        {
                            // A forced thumbnail request, which bypasses the once-per-path rule so
                            // an edited image gets a new thumbnail.
                            CacheLimitedCapacityMsgQCustimizedArgs eventsender = new CacheLimitedCapacityMsgQCustimizedArgs(true, newPath_lowStr_pathOrgC);
                            ScreenImageThumbnailCreatorQueue.send(eventsender);
                            Thread.Sleep(10);

                            var filename = AppCommon.getFileNamefromThis(newPath_low);
                            var filePath = AppCommon.getDirPathfromThis(newPath_low);
                            string filePath_PathnoDrvLetter = AppCommon.TrimDriveLetter(filePath);
                            lock (ImageWarehouseAccessLocker)
                            {
                                if (!ImageMetaDataWarehouse.ContainsKey(filePath_PathnoDrvLetter))
                                {
                                    // Leaving the lock through continue moves on to the next
                                    // event; for an unknown folder no metadata changes, though the
                                    // thumbnail request above has already been sent.
                                    continue;
                                }
                                else
                                {
                                    imageMetaData imageMetaData;
                                    if (ImageMetaDataWarehouse[filePath_PathnoDrvLetter].ContainsKey(newPath_lowStr_pathOrgC))
                                    {
                                        imageMetaData = ImageMetaDataWarehouse[filePath_PathnoDrvLetter][newPath_lowStr_pathOrgC];
                                    }
                                    else
                                    {
                                        imageMetaData = new imageMetaData(newPath_lowStr_pathOrgC, newPath_pathOrgC);
                                        ImageMetaDataWarehouse[filePath_PathnoDrvLetter].Add(newPath_lowStr_pathOrgC, imageMetaData);
                                    }
                                    var fileInfo = new FileInfo(eventargs.FullPath);
                                    imageMetaData.updateProperties(fileInfo);
                                    ListenedImageSender.NotifyPropertyChanged(newPath_lowStr_pathOrgC, imageMetaData, eventargs);
                                }
                            }
                        }
                    }
                    else if (eventargs.ChangeType == WatcherChangeTypes.Deleted)
                    {
                        // Listeners are told before the entry is removed, with null metadata.
                        ListenedImageSender.NotifyPropertyChanged(newPath_lowStr_pathOrgC, null, eventargs);

                        var filename = AppCommon.getFileNamefromThis(newPath_low);
                        var filePath = AppCommon.getDirPathfromThis(newPath_low);
                        string filePath_PathnoDrvLetter = AppCommon.TrimDriveLetter(filePath);
                        lock (ImageWarehouseAccessLocker)
                        {
                            if (ImageMetaDataWarehouse.ContainsKey(filePath_PathnoDrvLetter) && ImageMetaDataWarehouse[filePath_PathnoDrvLetter].ContainsKey(newPath_lowStr_pathOrgC))
                            {
                                ImageMetaDataWarehouse[filePath_PathnoDrvLetter].Remove(newPath_lowStr_pathOrgC);
                            }
                        }
                        WatchingImageMetadata.RemoveFilewithoutNotification(newPath_lowStr_pathOrgC);
                    }
                    else if (eventargs.ChangeType == WatcherChangeTypes.Renamed)
                    {
                        // Renamed events come as RenamedEventArgs, so the cast holds for this
                        // change type.
                        RenamedEventArgs eventargs2 = (System.IO.RenamedEventArgs)eventargs;
                        var newPath2 = eventargs2.FullPath;
                        string newPath_pathOrgC_V2 = AppCommon.TrimDriveLetter(newPath2);
                        string newPath_low_V2 = newPath2.ToLower();
                        var newPath_last_V2 = AppCommon.getFileNamefromThis(newPath_low_V2);
                        string newPath_lowStr_PathnoDrvLetter_V2 = AppCommon.TrimDriveLetter(newPath_low_V2);

                        var newName_V2 = eventargs2.Name;
                        var oldPath_V2 = eventargs2.OldFullPath;
                        string oldPath_pathOrgC_V2 = AppCommon.TrimDriveLetter(oldPath_V2);
                        string oldPath_low_V2 = oldPath_V2.ToLower();
                        var oldPath_last_V2 = AppCommon.getFileNamefromThis(oldPath_low_V2);
                        string oldPath_lowStr_V2 = AppCommon.getDirPathfromThis(oldPath_low_V2);
                        // The entry is looked up in the old path's folder; for a rename within one
                        // folder that is also the new one.
                        string oldPath_lowStr_PathnoDrvLetter_V2 = AppCommon.TrimDriveLetter(oldPath_low_V2);
                        string oldPath_lowStr_Path_V2 = AppCommon.TrimDriveLetter(oldPath_lowStr_V2);

                        imageMetaData eachimage_meta_V2;

                        lock (ImageWarehouseAccessLocker)
                        {
                            // Unknown folder: a folder map is created and fresh metadata read from
                            // the renamed file.
                            if (!ImageMetaDataWarehouse.ContainsKey(oldPath_lowStr_Path_V2))
                            {
                                SerializableDictionary<string, imageMetaData> CollectMeta_V2 = new SerializableDictionary<string, imageMetaData>();
                                ImageMetaDataWarehouse.Add(oldPath_lowStr_Path_V2, CollectMeta_V2);
                                eachimage_meta_V2 = new imageMetaData(newPath_lowStr_PathnoDrvLetter_V2, newPath_pathOrgC_V2);
                                CollectMeta_V2.Add(newPath_lowStr_PathnoDrvLetter_V2, eachimage_meta_V2);
                                FileInfo filemeta_V2 = new FileInfo(AppCommon.AddDriveLetter(newPath_low_V2));
                                eachimage_meta_V2.updateProperties(filemeta_V2);
                            }
                            else
                            {
                                SerializableDictionary<string, imageMetaData> CollectMeta_V2 = ImageMetaDataWarehouse[oldPath_lowStr_Path_V2];
                                if (ImageMetaDataWarehouse[oldPath_lowStr_Path_V2].ContainsKey(oldPath_lowStr_PathnoDrvLetter_V2))
                                {
                                    eachimage_meta_V2 = ImageMetaDataWarehouse[oldPath_lowStr_Path_V2][oldPath_lowStr_PathnoDrvLetter_V2];
                                    // The moved object overwrites any entry already under the new
                                    // name, and the old key is removed after; the object is kept
                                    // and only its paths change, so values read earlier survive
                                    // the rename.
                                    if (ImageMetaDataWarehouse[oldPath_lowStr_Path_V2].ContainsKey(newPath_lowStr_PathnoDrvLetter_V2))
                                    {
                                        ImageMetaDataWarehouse[oldPath_lowStr_Path_V2][newPath_lowStr_PathnoDrvLetter_V2] = eachimage_meta_V2;
                                    }
                                    else
                                    {
                                        ImageMetaDataWarehouse[oldPath_lowStr_Path_V2].Add(newPath_lowStr_PathnoDrvLetter_V2, eachimage_meta_V2);
                                    }
                                    if (ImageMetaDataWarehouse[oldPath_lowStr_Path_V2].ContainsKey(oldPath_lowStr_PathnoDrvLetter_V2))
                                    {
                                        ImageMetaDataWarehouse[oldPath_lowStr_Path_V2].Remove(oldPath_lowStr_PathnoDrvLetter_V2);
                                    }
                                    WatchingImageMetadata.RemoveFilewithoutNotification(oldPath_lowStr_PathnoDrvLetter_V2);
                                    // Paths are updated after the rekeying, so the object's own
                                    // path matches its new key.
                                    eachimage_meta_V2.updatePaths(newPath_lowStr_PathnoDrvLetter_V2, newPath_pathOrgC_V2);
                                }
                                else
                                {
                                    // Old name not cached: a new entry is built from the renamed
                                    // file.
                                    eachimage_meta_V2 = new imageMetaData(newPath_lowStr_PathnoDrvLetter_V2, newPath_pathOrgC_V2);
                                    FileInfo filemeta_V2 = new FileInfo(AppCommon.AddDriveLetter(newPath_low_V2));
                                    eachimage_meta_V2.updateProperties(filemeta_V2);
                                    CollectMeta_V2.Add(newPath_lowStr_PathnoDrvLetter_V2, eachimage_meta_V2);
                                }
                            }
                        }
                        // Listeners get the new key with the original rename event.
                        ListenedImageSender.NotifyPropertyChanged(newPath_lowStr_PathnoDrvLetter_V2, eachimage_meta_V2, eventargs);
                    }
                    else
                    {
                        continue;
                    }
                }
                catch (Exception e) { }
            }
        }

        /// <summary>
        /// Video version of dealListenedImageChange. Here Created is parked only if the path is not
        /// already parked, and later Changed events also queue the folder log for deletion and drop
        /// the cached thumbnail rather than queuing a forced one.
        /// </summary>
        private static void dealListenedVideoChange()
        {
            while (true)
            {
                try
                {
                    ListenedEventArgsWrapper eventargsContainer = VideoFileListenerWatcher4Cache.ListenedEventsContainer.receive();
                    DateTime temp = eventargsContainer.time;
                    System.IO.FileSystemEventArgs eventargs = eventargsContainer.eventArgs;
                    string newPath = eventargs.FullPath;
                    string newPath_pathOrgC = AppCommon.TrimDriveLetter(newPath);
                    string newPath_low = newPath.ToLower();
                    // The lower-cased key is made from the trimmed original-case path, where the
                    // image loop trims the lower-cased path.
                    string newPath_lowStr_pathOrgC = newPath_pathOrgC.ToLower();
                    if (eventargs.ChangeType == WatcherChangeTypes.Created)
                    {
                        // A path already parked keeps its first event.
                        if (ListenedVideoTimeGapCollection.ContainsKey(newPath_pathOrgC))
                            continue;
                        lock (ListenedVideoTimeGapLocker)
                        {
                            if (ListenedVideoTimeGapCollection.ContainsKey(newPath_pathOrgC))
                                ListenedVideoTimeGapCollection[newPath_pathOrgC] = eventargsContainer;
                            else
                                ListenedVideoTimeGapCollection.Add(newPath_pathOrgC, eventargsContainer);
                        }
                        continue;
                    }
                    else if (eventargs.ChangeType == WatcherChangeTypes.Changed)
                    {
                        if (ListenedVideoTimeGapCollection.ContainsKey(newPath_pathOrgC))
                        {
                            lock (ListenedVideoTimeGapLocker)
                            {
                                ListenedVideoTimeGapCollection.Remove(newPath_pathOrgC);
                            }

                            Thread.Sleep(10);
                            var filename = AppCommon.getFileNamefromThis(newPath_low);
                            var filePath = AppCommon.getDirPathfromThis(newPath_low);
                            string filePath_PathnoDrvLetter = AppCommon.TrimDriveLetter(filePath);
                            FileInfo fileInfo = new FileInfo(AppCommon.AddDriveLetter(newPath_low));

                            videoMetaData newMetaData = new videoMetaData(newPath_lowStr_pathOrgC, newPath_pathOrgC);
                            newMetaData.updateProperties(fileInfo);

                            lock (VideoWarehouseAccessLocker)
                            {
                                if (!VideoMetaDataWarehouse.ContainsKey(filePath_PathnoDrvLetter))
                                {
                                    SerializableDictionary<string, videoMetaData> metaData = new SerializableDictionary<string, videoMetaData>();
                                    metaData.Add(newPath_lowStr_pathOrgC, newMetaData);
                                    VideoMetaDataWarehouse.Add(filePath_PathnoDrvLetter, metaData);
                                }
                                else
                                {
                                    if (VideoMetaDataWarehouse[filePath_PathnoDrvLetter].ContainsKey(newPath_lowStr_pathOrgC))
                                    {
                                        VideoMetaDataWarehouse[filePath_PathnoDrvLetter][newPath_lowStr_pathOrgC] = newMetaData;
                                    }
                                    else
                                    {
                                        VideoMetaDataWarehouse[filePath_PathnoDrvLetter].Add(newPath_lowStr_pathOrgC, newMetaData);
                                    }
                                }
                            }
                            ListenedVideoSender.NotifyPropertyChanged(newPath_lowStr_pathOrgC, newMetaData, eventargs);
                        }
                        else
                        {
                            Thread.Sleep(10);
                            var filename = AppCommon.getFileNamefromThis(newPath_low);
                            var filePath = AppCommon.getDirPathfromThis(newPath_low);
                            string filePath_PathnoDrvLetter = AppCommon.TrimDriveLetter(filePath);

                            lock (VideoWarehouseAccessLocker)
                            {
                                if (!VideoMetaDataWarehouse.ContainsKey(filePath_PathnoDrvLetter))
                                {
                                    continue;
                                }
                                else
                                {
                                    if (VideoMetaDataWarehouse[filePath_PathnoDrvLetter].ContainsKey(newPath_lowStr_pathOrgC))
                                    {
                                        // An edited video queues the folder's log for deletion;
                                        // filePath here is the lower-cased directory of the
                                        // event's full path.
                                        string folderPathForLog = filePath + "\\" + videoMetadataLogName;
                                        Trashcan4Logs.send(folderPathForLog);

                                        var fileInfo = new FileInfo(eventargs.FullPath);
                                        videoMetaData videoMetaData = VideoMetaDataWarehouse[filePath_PathnoDrvLetter][newPath_lowStr_pathOrgC];
                                        videoMetaData.updateProperties(fileInfo);
                                        // Dropping the cached thumbnail lets the next screen
                                        // request rebuild it from the edited file.
                                        WatchingVideoThumbnail.RemoveFilewithoutNotification(newPath_lowStr_pathOrgC);
                                        ListenedVideoSender.NotifyPropertyChanged(newPath_lowStr_pathOrgC, videoMetaData, eventargs);
                                    }
                                }
                            }
                        }
                    }
                    else if (eventargs.ChangeType == WatcherChangeTypes.Deleted)
                    {
                        ListenedVideoSender.NotifyPropertyChanged(newPath_lowStr_pathOrgC, null, eventargs);

                        var filePath = AppCommon.getDirPathfromThis(newPath_low);
                        string filePath_PathnoDrvLetter = AppCommon.TrimDriveLetter(filePath);
                        lock (VideoWarehouseAccessLocker)
                        {
                            if (VideoMetaDataWarehouse.ContainsKey(filePath_PathnoDrvLetter) && VideoMetaDataWarehouse[filePath_PathnoDrvLetter].ContainsKey(newPath_lowStr_pathOrgC))
                            {
                                VideoMetaDataWarehouse[filePath_PathnoDrvLetter].Remove(newPath_lowStr_pathOrgC);
                            }
                        }
                        WatchingVideoMetadata.RemoveFilewithoutNotification(newPath_lowStr_pathOrgC);
                    }
                    else if (eventargs.ChangeType == WatcherChangeTypes.Renamed)
                    {
                        RenamedEventArgs eventargs2 = (System.IO.RenamedEventArgs)eventargs;
                        var newPath2 = eventargs2.FullPath;
                        string newPath_pathOrgC_V2 = AppCommon.TrimDriveLetter(newPath2);
                        string newPath_low_V2 = newPath2.ToLower();
                        var newPath_last_V2 = AppCommon.getFileNamefromThis(newPath_low_V2);
                        string newPath_lowStr_PathnoDrvLetter_V2 = AppCommon.TrimDriveLetter(newPath_low_V2);

                        var newName_V2 = eventargs2.Name;
                        var oldPath_V2 = eventargs2.OldFullPath;
                        string oldPath_pathOrgC_V2 = AppCommon.TrimDriveLetter(oldPath_V2);
                        string oldPath_low_V2 = oldPath_V2.ToLower();
                        var oldPath_last_V2 = AppCommon.getFileNamefromThis(oldPath_low_V2);
                        string oldPath_lowStr_V2 = AppCommon.getDirPathfromThis(oldPath_low_V2);
                        string oldPath_lowStr_PathnoDrvLetter_V2 = AppCommon.TrimDriveLetter(oldPath_low_V2);
                        string oldPath_lowStr_Path_V2 = AppCommon.TrimDriveLetter(oldPath_lowStr_V2);

                        videoMetaData eachvideo_meta_V2;

                        lock (VideoWarehouseAccessLocker)
                        {
                            if (!VideoMetaDataWarehouse.ContainsKey(oldPath_lowStr_Path_V2))
                            {
                                SerializableDictionary<string, videoMetaData> CollectMeta_V2 = new SerializableDictionary<string, videoMetaData>();
                                VideoMetaDataWarehouse.Add(oldPath_lowStr_Path_V2, CollectMeta_V2);
                                eachvideo_meta_V2 = new videoMetaData(newPath_lowStr_PathnoDrvLetter_V2, newPath_pathOrgC_V2);
                                CollectMeta_V2.Add(newPath_lowStr_PathnoDrvLetter_V2, eachvideo_meta_V2);
                                FileInfo filemeta_V2 = new FileInfo(AppCommon.AddDriveLetter(newPath_low_V2));
                                eachvideo_meta_V2.updateProperties(filemeta_V2);
                            }
                            else
                            {
                                SerializableDictionary<string, videoMetaData> CollectMeta_V2 = VideoMetaDataWarehouse[oldPath_lowStr_Path_V2];
                                if (VideoMetaDataWarehouse[oldPath_lowStr_Path_V2].ContainsKey(oldPath_lowStr_PathnoDrvLetter_V2))
                                {
                                    eachvideo_meta_V2 = VideoMetaDataWarehouse[oldPath_lowStr_Path_V2][oldPath_lowStr_PathnoDrvLetter_V2];
                                    // The old key is removed before the new one is set, the
                                    // reverse of the image loop; the moved object keeps its
                                    // values.
                                    VideoMetaDataWarehouse[oldPath_lowStr_Path_V2].Remove(oldPath_lowStr_PathnoDrvLetter_V2);
                                    if (VideoMetaDataWarehouse[oldPath_lowStr_Path_V2].ContainsKey(newPath_lowStr_PathnoDrvLetter_V2))
                                    {
                                        VideoMetaDataWarehouse[oldPath_lowStr_Path_V2][newPath_lowStr_PathnoDrvLetter_V2] = eachvideo_meta_V2;
                                    }
                                    else
                                    {
                                        VideoMetaDataWarehouse[oldPath_lowStr_Path_V2].Add(newPath_lowStr_PathnoDrvLetter_V2, eachvideo_meta_V2);
                                    }

                                    WatchingVideoMetadata.RemoveFilewithoutNotification(oldPath_lowStr_PathnoDrvLetter_V2);
                                    eachvideo_meta_V2.updatePaths(newPath_lowStr_PathnoDrvLetter_V2, newPath_pathOrgC_V2);
                                }
                                else
                                {
                                    eachvideo_meta_V2 = new videoMetaData(newPath_lowStr_PathnoDrvLetter_V2, newPath_pathOrgC_V2);
                                    FileInfo filemeta_V2 = new FileInfo(AppCommon.AddDriveLetter(newPath_low_V2));
                                    eachvideo_meta_V2.updateProperties(filemeta_V2);
                                    CollectMeta_V2.Add(newPath_lowStr_PathnoDrvLetter_V2, eachvideo_meta_V2);
                                }
                            }
                        }
                        ListenedVideoSender.NotifyPropertyChanged(newPath_lowStr_PathnoDrvLetter_V2, eachvideo_meta_V2, eventargs);
                    }
                    else
                    {
                        continue;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Music version of dealListenedImageChange. Besides the warehouse, it keeps the genre,
        /// album and artist indexes current and tells PlaylistSender about songs that
        /// getSpecificMusic served as placeholders.
        /// </summary>
        private static void dealListenedMusicChange()
        {
            while (true)
            {
                try
                {
                    ListenedEventArgsWrapper eventargsContainer = MusicFileListenerWatcher4Cache.ListenedEventsContainer.receive();
                    DateTime temp = eventargsContainer.time;
                    System.IO.FileSystemEventArgs eventargs = eventargsContainer.eventArgs;
                    string newPath = eventargs.FullPath;
                    string newPath_pathOrgC = AppCommon.TrimDriveLetter(newPath);
                    string newPath_low = newPath.ToLower();
                    string newPath_lowStr_pathOrgC = AppCommon.TrimDriveLetter(newPath_low);

                    if (eventargs.ChangeType == WatcherChangeTypes.Created)
                    {
                        // A path already parked keeps its first Created event.
                        if (ListenedMusicTimeGapCollection.ContainsKey(newPath_pathOrgC))
                            continue;
                        lock (ListenedMusicTimeGapLocker)
                        {
                            ListenedMusicTimeGapCollection.Add(newPath_pathOrgC, eventargsContainer);
                        }
                        continue;
                    }
                    else if (eventargs.ChangeType == WatcherChangeTypes.Changed)
                    {

                        if (ListenedMusicTimeGapCollection.ContainsKey(newPath_pathOrgC))
                        {
                            lock (ListenedMusicTimeGapLocker)
                            {
                                ListenedMusicTimeGapCollection.Remove(newPath_pathOrgC);
                            }

                            Thread.Sleep(10);
                            var filename = AppCommon.getFileNamefromThis(newPath_low);
                            var filePath = AppCommon.getDirPathfromThis(newPath_low);
                            string filePath_PathnoDrvLetter = AppCommon.TrimDriveLetter(filePath);
                            FileInfo fileInfo = new FileInfo(eventargs.FullPath);
                            musicMetaData newMetaData = new musicMetaData(newPath_lowStr_pathOrgC, newPath_pathOrgC);
                            newMetaData.updateProperties(fileInfo);

                            lock (MusicWarehouseAccessLocker)
                            {
                                if (!MusicMetaDataWarehouse.ContainsKey(filePath_PathnoDrvLetter))
                                {
                                    SerializableDictionary<string, musicMetaData> metaData = new SerializableDictionary<string, musicMetaData>();
                                    metaData.Add(newPath_lowStr_pathOrgC, newMetaData);
                                    MusicMetaDataWarehouse.Add(filePath_PathnoDrvLetter, metaData);
                                }
                                else
                                {
                                    if (MusicMetaDataWarehouse[filePath_PathnoDrvLetter].ContainsKey(newPath_lowStr_pathOrgC))
                                    {
                                        MusicMetaDataWarehouse[filePath_PathnoDrvLetter][newPath_lowStr_pathOrgC] = newMetaData;
                                    }
                                    else
                                    {
                                        MusicMetaDataWarehouse[filePath_PathnoDrvLetter].Add(newPath_lowStr_pathOrgC, newMetaData);
                                    }
                                }
                            }
                            ListenedMusicSender.NotifyPropertyChanged(newPath_lowStr_pathOrgC, newMetaData, eventargs);
                            // A placeholder handed out earlier for this path is now replaced by
                            // real metadata, so the playlist listener is notified once and the
                            // record removed.
                            if (PlayListRequestedFakeList.ContainsKeyLocked(newPath_lowStr_pathOrgC))
                            {
                                // The playlist listener gets the lower-cased path with its drive
                                // letter, while the record is kept without it.
                                PlaylistSender.NotifyPropertyChanged(newPath_low, newMetaData);
                                PlayListRequestedFakeList.removeLocked(newPath_lowStr_pathOrgC);
                            }
                        }
                        else
                        {
                            Thread.Sleep(10);
                            var filename = AppCommon.getFileNamefromThis(newPath_low);
                            var filePath = AppCommon.getDirPathfromThis(newPath_low);
                            string filePath_PathnoDrvLetter = AppCommon.TrimDriveLetter(filePath);
                            lock (MusicWarehouseAccessLocker)
                            {
                                if (!MusicMetaDataWarehouse.ContainsKey(filePath_PathnoDrvLetter))
                                {
                                    continue;
                                }
                                else
                                {
                                    if (MusicMetaDataWarehouse[filePath_PathnoDrvLetter].ContainsKey(newPath_lowStr_pathOrgC))
                                    {
                                        string folderPathForLog = filePath + "\\" + musicMetadataLogName;
                                        Trashcan4Logs.send(folderPathForLog);

                                        var fileInfo = new FileInfo(eventargs.FullPath);

                                        musicMetaData musicMetaData = MusicMetaDataWarehouse[filePath_PathnoDrvLetter][newPath_lowStr_pathOrgC];
                                        // The song leaves its genre, album and artist entries
                                        // while the metadata still holds its old values.
                                        RemoveMuiscAAG(musicMetaData, "");
                                        musicMetaData.updateProperties(fileInfo);
                                        ListenedMusicSender.NotifyPropertyChanged(newPath_lowStr_pathOrgC, musicMetaData, eventargs);
                                    }
                                }
                            }
                        }
                    }
                    else if (eventargs.ChangeType == WatcherChangeTypes.Deleted)
                    {
                        ListenedMusicSender.NotifyPropertyChanged(newPath_lowStr_pathOrgC, null, eventargs);
                        var filename = AppCommon.getFileNamefromThis(newPath_low);
                        var filePath = AppCommon.getDirPathfromThis(newPath_low);
                        string filePath_PathnoDrvLetter = AppCommon.TrimDriveLetter(filePath);

                        // Stays null when the warehouse has no entry, and RemoveMuiscAAG then does
                        // nothing.
                        musicMetaData this_music = null;
                        lock (MusicWarehouseAccessLocker)
                        {
                            if (MusicMetaDataWarehouse.ContainsKey(filePath_PathnoDrvLetter) && MusicMetaDataWarehouse[filePath_PathnoDrvLetter].ContainsKey(newPath_lowStr_pathOrgC))
                            {
                                this_music = MusicMetaDataWarehouse[filePath_PathnoDrvLetter][newPath_lowStr_pathOrgC];
                                MusicMetaDataWarehouse[filePath_PathnoDrvLetter].Remove(newPath_lowStr_pathOrgC);
                                WatchingMusicMetadata.RemoveFilewithoutNotification(newPath_lowStr_pathOrgC);
                            }
                        }
                        // Index cleanup happens after the music lock is released.
                        RemoveMuiscAAG(this_music, "");
                    }
                    else if (eventargs.ChangeType == WatcherChangeTypes.Renamed)
                    {
                        RenamedEventArgs eventargs2 = (System.IO.RenamedEventArgs)eventargs;
                        var newPath2 = eventargs2.FullPath;
                        string newPath_pathOrgC_V2 = AppCommon.TrimDriveLetter(newPath2);
                        string newPath_low_V2 = newPath2.ToLower();
                        var newPath_last_V2 = AppCommon.getFileNamefromThis(newPath_low_V2);
                        string newPath_lowStr_PathnoDrvLetter_V2 = AppCommon.TrimDriveLetter(newPath_low_V2);

                        var newName_V2 = eventargs2.Name;
                        var oldPath_V2 = eventargs2.OldFullPath;
                        string oldPath_pathOrgC_V2 = AppCommon.TrimDriveLetter(oldPath_V2);
                        string oldPath_low_V2 = oldPath_V2.ToLower();
                        var oldPath_last_V2 = AppCommon.getFileNamefromThis(oldPath_low_V2);
                        string oldPath_lowStr_V2 = AppCommon.getDirPathfromThis(oldPath_low_V2);
                        string oldPath_lowStr_PathnoDrvLetter_V2 = AppCommon.TrimDriveLetter(oldPath_low_V2);
                        string oldPath_lowStr_Path_V2 = AppCommon.TrimDriveLetter(oldPath_lowStr_V2);

                        musicMetaData eachmusic_meta_V2;

                        lock (MusicWarehouseAccessLocker)
                        {
                            if (!MusicMetaDataWarehouse.ContainsKey(oldPath_lowStr_Path_V2))
                            {
                                SerializableDictionary<string, musicMetaData> CollectMeta_V2 = new SerializableDictionary<string, musicMetaData>();
                                MusicMetaDataWarehouse.Add(oldPath_lowStr_Path_V2, CollectMeta_V2);
                                eachmusic_meta_V2 = new musicMetaData(newPath_lowStr_PathnoDrvLetter_V2, newPath_pathOrgC_V2);
                                CollectMeta_V2.Add(newPath_lowStr_PathnoDrvLetter_V2, eachmusic_meta_V2);
                                FileInfo filemeta_V2 = new FileInfo(AppCommon.AddDriveLetter(newPath_low_V2));
                                eachmusic_meta_V2.updateProperties(filemeta_V2);
                            }
                            else
                            {
                                SerializableDictionary<string, musicMetaData> CollectMeta_V2 = MusicMetaDataWarehouse[oldPath_lowStr_Path_V2];
                                if (MusicMetaDataWarehouse[oldPath_lowStr_Path_V2].ContainsKey(oldPath_lowStr_PathnoDrvLetter_V2))
                                {
                                    eachmusic_meta_V2 = MusicMetaDataWarehouse[oldPath_lowStr_Path_V2][oldPath_lowStr_PathnoDrvLetter_V2];
                                    MusicMetaDataWarehouse[oldPath_lowStr_Path_V2].Remove(oldPath_lowStr_PathnoDrvLetter_V2);
                                    if (MusicMetaDataWarehouse[oldPath_lowStr_Path_V2].ContainsKey(newPath_lowStr_PathnoDrvLetter_V2))
                                    {
                                        MusicMetaDataWarehouse[oldPath_lowStr_Path_V2][newPath_lowStr_PathnoDrvLetter_V2] = eachmusic_meta_V2;
                                    }
                                    else
                                    {
                                        MusicMetaDataWarehouse[oldPath_lowStr_Path_V2].Add(newPath_lowStr_PathnoDrvLetter_V2, eachmusic_meta_V2);
                                    }
                                    // The moved object keeps its tags and only its paths change.
                                    eachmusic_meta_V2.updatePaths(newPath_lowStr_PathnoDrvLetter_V2, newPath_pathOrgC_V2);
                                    eachmusic_meta_V2.addAAG2UpdaterDB();
                                }
                                else
                                {
                                    eachmusic_meta_V2 = new musicMetaData(newPath_lowStr_PathnoDrvLetter_V2, newPath_pathOrgC_V2);
                                    FileInfo filemeta_V2 = new FileInfo(AppCommon.AddDriveLetter(newPath_low_V2));
                                    eachmusic_meta_V2.updateProperties(filemeta_V2);
                                    CollectMeta_V2.Add(newPath_lowStr_PathnoDrvLetter_V2, eachmusic_meta_V2);
                                }
                            }
                        }
                        // The old path is passed explicitly because the metadata already carries
                        // the new one; with an empty path RemoveMuiscAAG would derive the new key.
                        RemoveMuiscAAG(eachmusic_meta_V2, oldPath_lowStr_PathnoDrvLetter_V2);
                        WatchingMusicMetadata.RemoveFilewithoutNotification(oldPath_lowStr_PathnoDrvLetter_V2);
                        ListenedMusicSender.NotifyPropertyChanged(newPath_lowStr_PathnoDrvLetter_V2, eachmusic_meta_V2, eventargs);
                    }
                    else
                    {
                        continue;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Handles folder events for the three media trees, picking the warehouse by
        /// AppCommon.getMediaType on the path and holding that type's lock for the whole event.
        /// Created registers the folder and its subtree, Deleted drops every folder under it after
        /// a Deleted notice per file, and Renamed rekeys every folder and file under the old path.
        /// Created and Renamed also clear the folder's cross-thread wait entry so get*inFolder
        /// stops waiting.
        /// </summary>
        private static void dealListenedFolderChange()
        {
            while (true)
            {
                try
                {
                    ListenedEventArgsWrapper eventargsContainer = MediaFolderListenerWatcher4Cache.ListenedEventsContainer.receive();
                    System.IO.FileSystemEventArgs eventargs = eventargsContainer.eventArgs;
                    string newPath = eventargs.FullPath;
                    string newPath_pathOrgC = AppCommon.TrimDriveLetter(newPath);
                    string newPath_low = newPath.ToLower();
                    string newPath_lowStr_pathOrgC = AppCommon.TrimDriveLetter(newPath_low);
                    // The media tree is chosen from the path; a folder outside all three trees is
                    // not handled.
                    MediaTypeEnum _mediaType = AppCommon.getMediaType(newPath_lowStr_pathOrgC);
                    WatcherChangeTypes eventType = eventargs.ChangeType;
                    if (_mediaType == MediaTypeEnum.IMAGE)
                    {
                        lock (ImageWarehouseAccessLocker)
                        {
                            if (eventType == WatcherChangeTypes.Created)
                            {
                                // A folder already known only releases waiters; no rescan happens.
                                if (!ImageMetaDataWarehouse.ContainsKey(newPath_lowStr_pathOrgC))
                                {
                                    SerializableDictionary<string, imageMetaData> newWare = new SerializableDictionary<string, imageMetaData>();
                                    ImageMetaDataWarehouse.Add(newPath_lowStr_pathOrgC, newWare);
                                }
                                else
                                {
                                    removeCrossWaitItem(newPath_lowStr_pathOrgC);
                                    continue;
                                }
                                // Loads from the original-case path with drive letter; this adds
                                // the files of the folder and every subfolder and raises a Created
                                // notification for each.
                                loadBasicImageFolders2Ware(newPath);
                                removeCrossWaitItem(newPath_lowStr_pathOrgC);
                            }
                            else if (eventType == WatcherChangeTypes.Deleted)
                            {
                                List<string> toBeRemoved = new List<string>();
                                // Folders for which IsSubFolderRecursive holds against the deleted
                                // path are collected first, since keys cannot be removed while the
                                // dictionary is being enumerated.
                                foreach (string subset in ImageMetaDataWarehouse.Keys)
                                {
                                    if (AppCommon.IsSubFolderRecursive(subset, newPath_lowStr_pathOrgC))
                                    {
                                        foreach (string oneFileinWarehouse in ImageMetaDataWarehouse[subset].Keys)
                                        {
                                            string oneFileinWarehouseDrvLt = AppCommon.AddDriveLetter(oneFileinWarehouse);
                                            string folderPath = AppCommon.getDirPathfromThis(oneFileinWarehouseDrvLt);
                                            string filename = AppCommon.getFileNamefromThis(oneFileinWarehouseDrvLt);
                                            // A synthetic Deleted event per cached file, so
                                            // listeners see the same kind of notice as for a
                                            // single file deletion.
                                            System.IO.FileSystemEventArgs eventsender = new System.IO.FileSystemEventArgs(WatcherChangeTypes.Deleted, folderPath, filename);
                                            // notify below
                                            WatchingImageMetadata.RemoveFilewithoutNotification(oneFileinWarehouse);
                                            ListenedImageSender.NotifyPropertyChanged(oneFileinWarehouse, null, eventsender);
                                        }
                                        // Folder keys are removed after the loop ends.
                                        toBeRemoved.Add(subset);
                                    }
                                }
                                foreach (string item in toBeRemoved)
                                {
                                    ImageMetaDataWarehouse.Remove(item);
                                }
                                continue;
                            }
                            else if (eventType == WatcherChangeTypes.Renamed)
                            {
                                RenamedEventArgs eventargs2 = (System.IO.RenamedEventArgs)eventargs;
                                var oldPath = eventargs2.OldFullPath;
                                var newPath2 = eventargs2.FullPath;
                                string oldPath_pathnoDrvLt = AppCommon.TrimDriveLetter(oldPath);
                                string newPath_pathnoDrvLt = AppCommon.TrimDriveLetter(newPath2);
                                string oldPath_low = oldPath.ToLower();
                                string oldPath_lowStr_PathnoDrvLetter = AppCommon.TrimDriveLetter(oldPath_low);
                                string newPath2_low = newPath2.ToLower();
                                string newPath2_lowStr_PathnoDrvLetter = AppCommon.TrimDriveLetter(newPath2_low);
                                // Only a folder the warehouse knows is rekeyed; otherwise an empty
                                // map is added under the new path.
                                if (ImageMetaDataWarehouse.ContainsKey(oldPath_lowStr_PathnoDrvLetter))
                                {
                                    var oldWareouse = ImageMetaDataWarehouse[oldPath_lowStr_PathnoDrvLetter];
                                    Dictionary<string, List<string>> changeWares = new Dictionary<string, List<string>>();
                                    // Affected folders and their file keys are gathered before
                                    // anything changes, since the dictionaries are modified
                                    // afterwards.
                                    foreach (string subset in ImageMetaDataWarehouse.Keys)
                                    {
                                        if (AppCommon.IsSubFolderRecursive(subset, oldPath_lowStr_PathnoDrvLetter))
                                        {
                                            List<string> changedetails = new List<string>();
                                            changeWares.Add(subset, changedetails);
                                            foreach (string singleFile in ImageMetaDataWarehouse[subset].Keys)
                                            {
                                                changeWares[subset].Add(singleFile);
                                                WatchingImageMetadata.RemoveFilewithoutNotification(singleFile);
                                            }
                                        }
                                    }
                                    // When the new path is already a folder key, nothing is moved,
                                    // the old keys remain, and the wait entry is not cleared.
                                    if (!(ImageMetaDataWarehouse.ContainsKey(newPath2_lowStr_PathnoDrvLetter)))
                                    {
                                        foreach (string keyinChangeWares in changeWares.Keys)
                                        {
                                            var newkeyinChangeWares = AppCommon.ReplaceOldFolderwithNewFolder(keyinChangeWares, oldPath_lowStr_PathnoDrvLetter, newPath2_lowStr_PathnoDrvLetter);
                                            // The folder's dictionary object moves to the new
                                            // folder key; its file keys are then moved one by one
                                            // and each metadata's paths updated. The objects are
                                            // kept, so their values survive.
                                            ImageMetaDataWarehouse.Add(newkeyinChangeWares, ImageMetaDataWarehouse[keyinChangeWares]);
                                            ImageMetaDataWarehouse.Remove(keyinChangeWares);
                                            foreach (string eachkeyinChangeWaresList in changeWares[keyinChangeWares])
                                            {
                                                var neweachkeyinChangeWaresList = AppCommon.ReplaceOldFolderwithNewFolder(eachkeyinChangeWaresList, oldPath_lowStr_PathnoDrvLetter, newPath2_lowStr_PathnoDrvLetter);
                                                if (ImageMetaDataWarehouse[newkeyinChangeWares].ContainsKey(neweachkeyinChangeWaresList))
                                                {
                                                    ImageMetaDataWarehouse[newkeyinChangeWares][neweachkeyinChangeWaresList] = ImageMetaDataWarehouse[newkeyinChangeWares][eachkeyinChangeWaresList];
                                                }
                                                else
                                                {
                                                    ImageMetaDataWarehouse[newkeyinChangeWares].Add(neweachkeyinChangeWaresList, ImageMetaDataWarehouse[newkeyinChangeWares][eachkeyinChangeWaresList]);
                                                }
                                                ImageMetaDataWarehouse[newkeyinChangeWares].Remove(eachkeyinChangeWaresList);
                                                // The original-case file path is rewritten with the
                                                // original-case folder paths, while the keys use the
                                                // lower-cased ones.
                                                var filePathnoDrvLt = ImageMetaDataWarehouse[newkeyinChangeWares][neweachkeyinChangeWaresList].getFilePathnoDrvLtOrgC();
                                                var newfilePathnoDrvLt = AppCommon.ReplaceOldFolderwithNewFolder(filePathnoDrvLt, oldPath_pathnoDrvLt, newPath_pathnoDrvLt);
                                                ImageMetaDataWarehouse[newkeyinChangeWares][neweachkeyinChangeWaresList].updatePaths(neweachkeyinChangeWaresList, newfilePathnoDrvLt);
                                            }
                                        }
                                    }
                                    else//move source to an existing folder
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    // Unknown old folder: an empty map is made under the new path,
                                    // and no files are loaded here.
                                    SerializableDictionary<string, imageMetaData> newWare = new SerializableDictionary<string, imageMetaData>();
                                    ImageMetaDataWarehouse.Add(newPath2_lowStr_PathnoDrvLetter, newWare);
                                }
                                // Releases get*inFolder calls waiting on the new folder.
                                removeCrossWaitItem(newPath2_lowStr_PathnoDrvLetter);
                            }
                            else { continue; }
                        }
                    }
                    else if (_mediaType == MediaTypeEnum.VIDEO)
                    {
                        // Video branch with the same steps as the image branch, under the video
                        // lock.
                        lock (VideoWarehouseAccessLocker)
                        {
                            if (eventType == WatcherChangeTypes.Created)
                            {
                                if (!VideoMetaDataWarehouse.ContainsKey(newPath_lowStr_pathOrgC))
                                {
                                    SerializableDictionary<string, videoMetaData> newWare = new SerializableDictionary<string, videoMetaData>();
                                    VideoMetaDataWarehouse.Add(newPath_lowStr_pathOrgC, newWare);
                                }
                                else
                                {
                                    removeCrossWaitItem(newPath_lowStr_pathOrgC);
                                    continue;
                                }
                                loadBasicVideoFolders2Ware(newPath);
                                removeCrossWaitItem(newPath_lowStr_pathOrgC);
                            }
                            else if (eventType == WatcherChangeTypes.Deleted)
                            {
                                List<string> toBeRemoved = new List<string>();
                                foreach (string subset in VideoMetaDataWarehouse.Keys)
                                {
                                    if (AppCommon.IsSubFolderRecursive(subset, newPath_lowStr_pathOrgC))
                                    {
                                        foreach (string oneFileinWarehouse in VideoMetaDataWarehouse[subset].Keys)
                                        {
                                            string oneFileinWarehouseDrvLt = AppCommon.AddDriveLetter(oneFileinWarehouse);
                                            string folderPath = AppCommon.getDirPathfromThis(oneFileinWarehouseDrvLt);
                                            string filename = AppCommon.getFileNamefromThis(oneFileinWarehouseDrvLt);
                                            System.IO.FileSystemEventArgs eventsender = new System.IO.FileSystemEventArgs(WatcherChangeTypes.Deleted, folderPath, filename);
                                            // notify below
                                            ListenedVideoSender.NotifyPropertyChanged(oneFileinWarehouse, null, eventsender);
                                            WatchingVideoMetadata.RemoveFilewithoutNotification(oneFileinWarehouse);
                                        }
                                        toBeRemoved.Add(subset);
                                    }
                                }
                                foreach (string item in toBeRemoved)
                                {
                                    VideoMetaDataWarehouse.Remove(item);
                                }
                                continue;
                            }
                            else if (eventType == WatcherChangeTypes.Renamed)
                            {
                                RenamedEventArgs eventargs2 = (System.IO.RenamedEventArgs)eventargs;
                                var oldPath = eventargs2.OldFullPath;
                                var newPath2 = eventargs2.FullPath;
                                string oldPath_pathnoDrvLt = AppCommon.TrimDriveLetter(oldPath);
                                string newPath_pathnoDrvLt = AppCommon.TrimDriveLetter(newPath2);
                                string oldPath_low = oldPath.ToLower();
                                string oldPath_lowStr_PathnoDrvLetter = AppCommon.TrimDriveLetter(oldPath_low);
                                string newPath2_low = newPath2.ToLower();
                                string newPath2_lowStr_PathnoDrvLetter = AppCommon.TrimDriveLetter(newPath2_low);
                                if (VideoMetaDataWarehouse.ContainsKey(oldPath_lowStr_PathnoDrvLetter))
                                {
                                    var oldWareouse = VideoMetaDataWarehouse[oldPath_lowStr_PathnoDrvLetter];
                                    Dictionary<string, List<string>> changeWares = new Dictionary<string, List<string>>();
                                    foreach (string subset in VideoMetaDataWarehouse.Keys)
                                    {
                                        if (AppCommon.IsSubFolderRecursive(subset, oldPath_lowStr_PathnoDrvLetter))
                                        {
                                            List<string> changedetails = new List<string>();
                                            changeWares.Add(subset, changedetails);
                                            foreach (string singleFile in VideoMetaDataWarehouse[subset].Keys)
                                            {
                                                changeWares[subset].Add(singleFile);
                                                WatchingVideoMetadata.RemoveFilewithoutNotification(singleFile);
                                            }
                                        }
                                    }
                                    if (!(VideoMetaDataWarehouse.ContainsKey(newPath2_lowStr_PathnoDrvLetter)))
                                    {
                                        foreach (string keyinChangeWares in changeWares.Keys)
                                        {
                                            var newkeyinChangeWares = AppCommon.ReplaceOldFolderwithNewFolder(keyinChangeWares, oldPath_lowStr_PathnoDrvLetter, newPath2_lowStr_PathnoDrvLetter);
                                            VideoMetaDataWarehouse.Add(newkeyinChangeWares, VideoMetaDataWarehouse[keyinChangeWares]);
                                            VideoMetaDataWarehouse.Remove(keyinChangeWares);
                                            foreach (string eachkeyinChangeWaresList in changeWares[keyinChangeWares])
                                            {
                                                var neweachkeyinChangeWaresList = AppCommon.ReplaceOldFolderwithNewFolder(eachkeyinChangeWaresList, oldPath_lowStr_PathnoDrvLetter, newPath2_lowStr_PathnoDrvLetter);
                                                if (VideoMetaDataWarehouse[newkeyinChangeWares].ContainsKey(neweachkeyinChangeWaresList))
                                                {
                                                    VideoMetaDataWarehouse[newkeyinChangeWares][neweachkeyinChangeWaresList] = VideoMetaDataWarehouse[newkeyinChangeWares][eachkeyinChangeWaresList];
                                                }
                                                else
                                                {
                                                    VideoMetaDataWarehouse[newkeyinChangeWares].Add(neweachkeyinChangeWaresList, VideoMetaDataWarehouse[newkeyinChangeWares][eachkeyinChangeWaresList]);
                                                }
                                                VideoMetaDataWarehouse[newkeyinChangeWares].Remove(eachkeyinChangeWaresList);
                                                var filePathnoDrvLt = VideoMetaDataWarehouse[newkeyinChangeWares][neweachkeyinChangeWaresList].getFilePathnoDrvLtOrgC();
                                                var newfilePathnoDrvLt = AppCommon.ReplaceOldFolderwithNewFolder(filePathnoDrvLt, oldPath_pathnoDrvLt, newPath_pathnoDrvLt);
                                                VideoMetaDataWarehouse[newkeyinChangeWares][neweachkeyinChangeWaresList].updatePaths(neweachkeyinChangeWaresList, newfilePathnoDrvLt);
                                            }
                                        }
                                    }
                                    else//move source to an existing folder
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    SerializableDictionary<string, videoMetaData> newWare = new SerializableDictionary<string, videoMetaData>();
                                    VideoMetaDataWarehouse.Add(newPath2_lowStr_PathnoDrvLetter, newWare);
                                }
                                removeCrossWaitItem(newPath2_lowStr_PathnoDrvLetter);
                            }
                            else { continue; }
                        }
                    }
                    else if (_mediaType == MediaTypeEnum.MUSIC)
                    {
                        // Music branch with the same steps, plus index upkeep for every song
                        // affected.
                        lock (MusicWarehouseAccessLocker)
                        {
                            if (eventType == WatcherChangeTypes.Created)
                            {
                                if (!MusicMetaDataWarehouse.ContainsKey(newPath_lowStr_pathOrgC))
                                {
                                    SerializableDictionary<string, musicMetaData> newWare = new SerializableDictionary<string, musicMetaData>();
                                    MusicMetaDataWarehouse.Add(newPath_lowStr_pathOrgC, newWare);
                                }
                                else
                                {
                                    removeCrossWaitItem(newPath_lowStr_pathOrgC);
                                    continue;
                                }
                                loadBasicMusicFolders2Ware(newPath);
                                removeCrossWaitItem(newPath_lowStr_pathOrgC);
                            }
                            else if (eventType == WatcherChangeTypes.Deleted)
                            {
                                List<string> toBeRemoved = new List<string>();
                                foreach (string subset in MusicMetaDataWarehouse.Keys)
                                {
                                    if (AppCommon.IsSubFolderRecursive(subset, newPath_lowStr_pathOrgC))
                                    {
                                        foreach (string oneFileinWarehouse in MusicMetaDataWarehouse[subset].Keys)
                                        {
                                            string oneFileinWarehouseDrvLt = AppCommon.AddDriveLetter(oneFileinWarehouse);
                                            string folderPath = AppCommon.getDirPathfromThis(oneFileinWarehouseDrvLt);
                                            string filename = AppCommon.getFileNamefromThis(oneFileinWarehouseDrvLt);
                                            System.IO.FileSystemEventArgs eventsender = new System.IO.FileSystemEventArgs(WatcherChangeTypes.Deleted, folderPath, filename);
                                            // notify below
                                            ListenedMusicSender.NotifyPropertyChanged(oneFileinWarehouse, null, eventsender);
                                            musicMetaData _music = MusicMetaDataWarehouse[subset][oneFileinWarehouse];
                                            // Songs in a deleted folder also leave the genre,
                                            // album and artist indexes.
                                            RemoveMuiscAAG(_music, "");
                                            WatchingMusicMetadata.RemoveFilewithoutNotification(oneFileinWarehouse);
                                        }
                                        toBeRemoved.Add(subset);
                                    }
                                }
                                foreach (string item in toBeRemoved)
                                {
                                    MusicMetaDataWarehouse.Remove(item);
                                }
                                continue;
                            }
                            else if (eventType == WatcherChangeTypes.Renamed)
                            {
                                RenamedEventArgs eventargs2 = (System.IO.RenamedEventArgs)eventargs;
                                var oldPath = eventargs2.OldFullPath;
                                var newPath2 = eventargs2.FullPath;
                                string oldPath_pathnolet = AppCommon.TrimDriveLetter(oldPath);
                                string newPath_pathnolet = AppCommon.TrimDriveLetter(newPath2);
                                string oldPath_low = oldPath.ToLower();
                                string oldPath_lowStr_PathnoDrvLetter = AppCommon.TrimDriveLetter(oldPath_low);
                                string newPath2_low = newPath2.ToLower();
                                string newPath2_lowStr_PathnoDrvLetter = AppCommon.TrimDriveLetter(newPath2_low);
                                if (MusicMetaDataWarehouse.ContainsKey(oldPath_lowStr_PathnoDrvLetter))
                                {
                                    var oldWareouse = MusicMetaDataWarehouse[oldPath_lowStr_PathnoDrvLetter];
                                    Dictionary<string, List<string>> changeWares = new Dictionary<string, List<string>>();
                                    foreach (string subset in MusicMetaDataWarehouse.Keys)
                                    {
                                        if (AppCommon.IsSubFolderRecursive(subset, oldPath_lowStr_PathnoDrvLetter))
                                        {
                                            List<string> changedetails = new List<string>();
                                            changeWares.Add(subset, changedetails);
                                            foreach (string singleFile in MusicMetaDataWarehouse[subset].Keys)
                                            {
                                                changeWares[subset].Add(singleFile);
                                                WatchingMusicMetadata.RemoveFilewithoutNotification(singleFile);
                                                // On a folder rename each song leaves the indexes
                                                // under its old path; AddMusicAGG adds it back under
                                                // the new key below.
                                                RemoveMuiscAAG(MusicMetaDataWarehouse[subset][singleFile], "");
                                            }
                                        }
                                    }
                                    if (!(MusicMetaDataWarehouse.ContainsKey(newPath2_lowStr_PathnoDrvLetter)))
                                    {
                                        foreach (string keyinChangeWares in changeWares.Keys)
                                        {
                                            var newkeyinChangeWares = AppCommon.ReplaceOldFolderwithNewFolder(keyinChangeWares, oldPath_lowStr_PathnoDrvLetter, newPath2_lowStr_PathnoDrvLetter);
                                            MusicMetaDataWarehouse.Add(newkeyinChangeWares, MusicMetaDataWarehouse[keyinChangeWares]);
                                            MusicMetaDataWarehouse.Remove(keyinChangeWares);
                                            foreach (string eachkeyinChangeWaresList in changeWares[keyinChangeWares])
                                            {
                                                var neweachkeyinChangeWaresList = AppCommon.ReplaceOldFolderwithNewFolder(eachkeyinChangeWaresList, oldPath_lowStr_PathnoDrvLetter, newPath2_lowStr_PathnoDrvLetter);
                                                // Read from the moved folder under the old file key,
                                                // before that key is removed.
                                                var existmeta = MusicMetaDataWarehouse[newkeyinChangeWares][eachkeyinChangeWaresList];
                                                if (MusicMetaDataWarehouse[newkeyinChangeWares].ContainsKey(neweachkeyinChangeWaresList))
                                                {
                                                    MusicMetaDataWarehouse[newkeyinChangeWares][neweachkeyinChangeWaresList] = existmeta;
                                                }
                                                else
                                                {
                                                    MusicMetaDataWarehouse[newkeyinChangeWares].Add(neweachkeyinChangeWaresList, existmeta);
                                                }

                                                // Indexed under the new file key, passed explicitly.
                                                AddMusicAGG(existmeta, neweachkeyinChangeWaresList);
                                                MusicMetaDataWarehouse[newkeyinChangeWares].Remove(eachkeyinChangeWaresList);
                                                var filePathnoDrvLt = MusicMetaDataWarehouse[newkeyinChangeWares][neweachkeyinChangeWaresList].getFilePathnoDrvLtOrgC();
                                                var newfilePathnoDrvLt = AppCommon.ReplaceOldFolderwithNewFolder(filePathnoDrvLt, oldPath_pathnolet, newPath_pathnolet);
                                                MusicMetaDataWarehouse[newkeyinChangeWares][neweachkeyinChangeWaresList].updatePaths(neweachkeyinChangeWaresList, newfilePathnoDrvLt);
                                            }
                                        }
                                    }
                                    else//move source to an existing folder
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    SerializableDictionary<string, musicMetaData> newWare = new SerializableDictionary<string, musicMetaData>();
                                    MusicMetaDataWarehouse.Add(newPath2_lowStr_PathnoDrvLetter, newWare);
                                }
                                removeCrossWaitItem(newPath2_lowStr_PathnoDrvLetter);
                            }
                            else { continue; }
                        }
                    }
                }
                catch (Exception e) { }
            }
        }

        /// <summary>
        /// For each search hit, refreshes its FileMetaData from disk under FileSearchLocker and
        /// notifies WatchingSearchSender. Paths no longer in FileSearchResult, for example because
        /// a new search cleared it, are ignored.
        /// </summary>
        private static void dealUpdateSearchResult()
        {
            while (true)
            {
                try
                {
                    string filePathnoDrvLtLow = ScreenSearchResult.receive();
                    receiveCounter++;
                    string filePathDrvLt = AppCommon.AddDriveLetter(filePathnoDrvLtLow);

                    lock (FileSearchLocker)
                    {
                        FileMetaData eachresult = null;
                        // Only hits still present in the current result set are refreshed.
                        bool havethisPath = FileSearchResult.TryGetValue(filePathnoDrvLtLow, out eachresult);
                        if (havethisPath)
                        {
                            FileInfo fileInfo = new FileInfo(filePathDrvLt);
                            eachresult.update(fileInfo);
                            WatchingSearchSender.NotifyPropertyChanged(filePathnoDrvLtLow, eachresult);
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Deletes queued log files; paths arrive without drive letter, missing files are skipped
        /// and errors dropped.
        /// </summary>
        private static void removeLogs()
        {
            while (true)
            {
                try
                {
                    string deletedLogsPath = Trashcan4Logs.receive();
                    // The drive letter is added back before testing and deleting.
                    string deletedLogsPathDrvLt = AppCommon.AddDriveLetter(deletedLogsPath);
                    if (File.Exists(deletedLogsPathDrvLt))
                    {
                        File.Delete(deletedLogsPathDrvLt);
                    }
                }
                catch (Exception e) { }
            }
        }
        //For all kinds of changes, after a while no further change, this program is able to send
        //the refreshed results to its Listened Sender.
        private static void scanListenedImageOvertime()
        {
            // Every 15 s, publishes parked image Created events older than 15 s that no Changed
            // event consumed: builds metadata from the file, stores it, and notifies with the
            // original Created event. An event parked at t=0 is published by the first scan after
            // t=15, so between 15 and 30 s after creation.
            while (true)
            {
                try
                {
                    Thread.Sleep(15000);
                    lock (ListenedImageTimeGapLocker)
                    {
                        DateTime now = System.DateTime.Now;
                        List<string> toBeRemovedKeys = new List<string>();
                        // Keys are copied first because entries are removed inside the loop.
                        foreach (string eachkey in ListenedImageTimeGapCollection.Keys)
                        {
                            toBeRemovedKeys.Add(eachkey);
                        }
                        foreach (string eachFile in toBeRemovedKeys)
                        {
                            DateTime eachTime = ListenedImageTimeGapCollection[eachFile].time;
                            TimeSpan deltatime = now - eachTime;
                            // Age limit of 15 s, equal to the scan interval.
                            TimeSpan basetime = new TimeSpan(0, 0, 15);
                            if (deltatime > basetime)
                            {
                                // The parked key is the original-case path without drive letter;
                                // its lower-cased form becomes the warehouse key.
                                var newPath = eachFile.ToLower();
                                var newPathDrvLt = AppCommon.AddDriveLetter(newPath);
                                var filename = AppCommon.getFileNamefromThis(newPathDrvLt);
                                var filePath = AppCommon.getDirPathfromThis(newPathDrvLt);
                                string filePath_PathnoDrvLetter = AppCommon.TrimDriveLetter(filePath).ToLower();
                                FileInfo fileInfo = new FileInfo(newPathDrvLt);
                                imageMetaData newMetaData = new imageMetaData(newPath, eachFile);
                                newMetaData.updateProperties(fileInfo);

                                lock (ImageWarehouseAccessLocker)
                                {
                                    if (!ImageMetaDataWarehouse.ContainsKey(filePath_PathnoDrvLetter))
                                    {
                                        SerializableDictionary<string, imageMetaData> metaData = new SerializableDictionary<string, imageMetaData>();
                                        metaData.Add(newPath, newMetaData);
                                        ImageMetaDataWarehouse.Add(filePath_PathnoDrvLetter, metaData);
                                    }
                                    else
                                    {
                                        if (ImageMetaDataWarehouse[filePath_PathnoDrvLetter].ContainsKey(newPath))
                                        {
                                            ImageMetaDataWarehouse[filePath_PathnoDrvLetter][newPath] = newMetaData;
                                        }
                                        else
                                        {
                                            ImageMetaDataWarehouse[filePath_PathnoDrvLetter].Add(newPath, newMetaData);
                                        }
                                    }
                                }
                                // Notification and removal happen while the time-gap lock is still
                                // held.
                                ListenedImageSender.NotifyPropertyChanged(newPath, newMetaData, ListenedImageTimeGapCollection[eachFile].eventArgs);
                                ListenedImageTimeGapCollection.Remove(eachFile);
                            }
                        }
                    }
                }
                catch (Exception e) { }
            }
        }
        //For all kinds of changes, after a while no further change, this program is able to send
        //the refreshed results to its Listened Sender.
        private static void scanListenedVideoOvertime()
        {
            // Video version of scanListenedImageOvertime, with the same 15 s interval and age
            // limit.
            while (true)
            {
                try
                {
                    Thread.Sleep(15000);
                    lock (ListenedVideoTimeGapLocker)
                    {
                        DateTime now = System.DateTime.Now;
                        List<string> toBeRemovedKeys = new List<string>();
                        foreach (string eachkey in ListenedVideoTimeGapCollection.Keys)
                        {
                            toBeRemovedKeys.Add(eachkey);
                        }
                        foreach (string eachfile in toBeRemovedKeys)
                        {
                            DateTime eachTime = ListenedVideoTimeGapCollection[eachfile].time;
                            TimeSpan deltatime = now - eachTime;
                            TimeSpan basetime = new TimeSpan(0, 0, 15);
                            if (deltatime > basetime)
                            {
                                var newPath = eachfile.ToLower();
                                var newPathDrvLt = AppCommon.AddDriveLetter(newPath);
                                var filename = AppCommon.getFileNamefromThis(newPathDrvLt);
                                var filePath = AppCommon.getDirPathfromThis(newPathDrvLt);
                                string filePath_PathnoDrvLetter = AppCommon.TrimDriveLetter(filePath).ToLower();
                                FileInfo fileInfo = new FileInfo(newPathDrvLt);
                                videoMetaData newMetaData = new videoMetaData(newPath, eachfile);
                                newMetaData.updateProperties(fileInfo);

                                lock (VideoWarehouseAccessLocker)
                                {
                                    if (!VideoMetaDataWarehouse.ContainsKey(filePath_PathnoDrvLetter))
                                    {
                                        SerializableDictionary<string, videoMetaData> metaData = new SerializableDictionary<string, videoMetaData>();
                                        metaData.Add(newPath, newMetaData);
                                        VideoMetaDataWarehouse.Add(filePath_PathnoDrvLetter, metaData);
                                    }
                                    else
                                    {
                                        if (VideoMetaDataWarehouse[filePath_PathnoDrvLetter].ContainsKey(newPath))
                                        {
                                            VideoMetaDataWarehouse[filePath_PathnoDrvLetter][newPath] = newMetaData;
                                        }
                                        else
                                        {
                                            VideoMetaDataWarehouse[filePath_PathnoDrvLetter].Add(newPath, newMetaData);
                                        }
                                    }
                                }
                                ListenedVideoSender.NotifyPropertyChanged(newPath, newMetaData, ListenedVideoTimeGapCollection[eachfile].eventArgs);
                                ListenedVideoTimeGapCollection.Remove(eachfile);
                            }
                        }
                    }
                }
                catch (Exception e) { }
            }
        }
        //For all kinds of changes, after a while no further change, this program is able to send
        //the refreshed results to its Listened Sender.
        private static void scanListenedMusicOvertime()
        {
            // Music version of scanListenedImageOvertime: scans every 60 s with a 1 minute age
            // limit, so a parked song is published 1 to 2 minutes after creation.
            while (true)
            {
                try
                {
                    // Four times the image and video scan interval.
                    Thread.Sleep(60000);
                    lock (ListenedMusicTimeGapLocker)
                    {
                        DateTime now = System.DateTime.Now;
                        List<string> toBeRemovedKeys = new List<string>();
                        foreach (string eachkey in ListenedMusicTimeGapCollection.Keys)
                        {
                            toBeRemovedKeys.Add(eachkey);
                        }
                        foreach (string eachfile in toBeRemovedKeys)
                        {
                            DateTime eachTime = ListenedMusicTimeGapCollection[eachfile].time;
                            TimeSpan deltatime = now - eachTime;
                            TimeSpan basetime = new TimeSpan(0, 1, 0);
                            if (deltatime > basetime)
                            {
                                var newPath = eachfile.ToLower();
                                var newPathDrvLt = AppCommon.AddDriveLetter(newPath);
                                var filename = AppCommon.getFileNamefromThis(newPathDrvLt);
                                var filePath = AppCommon.getDirPathfromThis(newPathDrvLt);
                                string filePath_PathnoDrvLetter = AppCommon.TrimDriveLetter(filePath).ToLower();
                                FileInfo fileInfo = new FileInfo(newPathDrvLt);
                                musicMetaData newMetaData = new musicMetaData(newPath, eachfile);
                                newMetaData.updateProperties(fileInfo);

                                lock (MusicWarehouseAccessLocker)
                                {
                                    if (!MusicMetaDataWarehouse.ContainsKey(filePath_PathnoDrvLetter))
                                    {
                                        SerializableDictionary<string, musicMetaData> metaData = new SerializableDictionary<string, musicMetaData>();
                                        metaData.Add(newPath, newMetaData);
                                        MusicMetaDataWarehouse.Add(filePath_PathnoDrvLetter, metaData);
                                    }
                                    else
                                    {
                                        if (MusicMetaDataWarehouse[filePath_PathnoDrvLetter].ContainsKey(newPath))
                                        {
                                            MusicMetaDataWarehouse[filePath_PathnoDrvLetter][newPath] = newMetaData;
                                        }
                                        else
                                        {
                                            MusicMetaDataWarehouse[filePath_PathnoDrvLetter].Add(newPath, newMetaData);
                                        }
                                    }
                                }
                                ListenedMusicSender.NotifyPropertyChanged(newPath, newMetaData, ListenedMusicTimeGapCollection[eachfile].eventArgs);
                                ListenedMusicTimeGapCollection.Remove(eachfile);
                            }
                        }
                    }
                }
                catch (Exception e) { }
            }
        }
        ///<summary>
        ///Removes a folder path from the existing CrossThreadWatingList.
        ///</summary>
        private static void removeCrossWaitItem(string folderPathnoDrvLtLow)
        {
            // Lower-cases the key; presence is tested before the lock and removal happens inside
            // it.
            folderPathnoDrvLtLow = folderPathnoDrvLtLow.ToLower();
            if (CrossThreadWatingList.ContainsKey(folderPathnoDrvLtLow))
            {
                lock (CrossThreadWatingListLocker)
                {
                    CrossThreadWatingList.Remove(folderPathnoDrvLtLow);
                }
            }
        }

        /// <summary>
        /// Image version of loadDetailedVideoFolder: merges the folder's log or reads its files,
        /// and queues the folder for writing under the same rules.
        /// </summary>
        private void loadDetailedImageFolder(string folderPathDrvLtLow)
        {
            bool isThereMeta_Log_File = false;
            string folderPathOrg = AppCommon.TrimDriveLetter(folderPathDrvLtLow).ToLower();
            AreMetaLogsExisting.TryGetValue(folderPathOrg, out isThereMeta_Log_File);

            if (isThereMeta_Log_File)
            {
                SerializableDictionary<string, imageMetaData> _fileMetaInThisFolder;
                SerializableDictionary<string, imageMetaData> newMetadata_file_meta = ImageMetaDataUpdaterOriginalFlashCollection[folderPathOrg];
                List<string> props = new List<string>();

                try
                {
                    deSerializeImageData(folderPathDrvLtLow, out _fileMetaInThisFolder);
                    foreach (string file_path in newMetadata_file_meta.Keys)
                    {
                        if (!(_fileMetaInThisFolder.ContainsKey(file_path)))
                        {
                            props.Add(file_path);
                        }
                    }
                    updatePartialImagebyLog(folderPathOrg, _fileMetaInThisFolder, newMetadata_file_meta);
                    updatePartialImagebyOriginal(props, newMetadata_file_meta);
                }
                catch (Exception e) { updateCurrentImageFolderbyOriginal(folderPathDrvLtLow); }
                if (props.Count > 0)
                {
                    ImageFolders2beSerialized.send(folderPathOrg);
                    return;
                }
            }
            else
            {
                updateCurrentImageFolderbyOriginal(folderPathDrvLtLow);
                ImageFolders2beSerialized.send(folderPathOrg);
            }
        }

        /// <summary>
        /// Used when a folder appears: adds image files not yet in the folder map and notifies
        /// listeners with a synthetic Created event per added file. Unlike loadBasicImageFolder it
        /// touches only the warehouse, not the flash collection, and it records no log.
        /// </summary>
        private static void loadBasicImageFolder2Ware(string _folderPathDrvLtOrgC)
        {
            try
            {
                string _folderPathLow = _folderPathDrvLtOrgC.ToLower();
                string _folderPathLoworgC = AppCommon.TrimDriveLetter(_folderPathDrvLtOrgC);
                string _folderPathnoDrvLtLow = AppCommon.TrimDriveLetter(_folderPathLow);
                DirectoryInfo dir = new DirectoryInfo(_folderPathDrvLtOrgC);
                FileInfo[] files_array = dir.GetFiles();

                // An existing folder map is extended rather than replaced.
                if (!(ImageMetaDataWarehouse.ContainsKey(_folderPathnoDrvLtLow)))
                {
                    SerializableDictionary<string, imageMetaData> NewFolderDBCollection_file_meta = new SerializableDictionary<string, imageMetaData>();
                    ImageMetaDataWarehouse.Add(_folderPathnoDrvLtLow, NewFolderDBCollection_file_meta);
                }
                SerializableDictionary<string, imageMetaData> PhotoCollectInfolder = ImageMetaDataWarehouse[_folderPathnoDrvLtLow];

                foreach (FileInfo eachFile in files_array)
                {
                    try
                    {
                        string eachfilePathOrgC = eachFile.FullName; //filePath with the equal value but different format 
                        string eachfilePathnolet = AppCommon.TrimDriveLetter(eachfilePathOrgC);
                        string eachfilePath_low = eachFile.FullName.ToLower();//filePath_low with the lower value
                        var eachfilename = AppCommon.getFileNamefromThis(eachfilePath_low);
                        var eachfilePath = AppCommon.getDirPathfromThis(eachfilePath_low);
                        string eachfilePath_noDrvLet = AppCommon.TrimDriveLetter(eachfilePath_low);
                        if (AppCommon.IsSpecificType(eachfilePath_noDrvLet, AppPanel.screen_panel_1_props_Image)
                            && !(PhotoCollectInfolder.ContainsKey(eachfilePath_noDrvLet)))
                        {
                            imageMetaData new_file_meta_data = new imageMetaData(eachfilePath_noDrvLet, eachfilePathnolet);
                            PhotoCollectInfolder.Add(eachfilePath_noDrvLet, new_file_meta_data);

                            // The event's directory is the lower-cased folder path with drive
                            // letter.
                            FileSystemEventArgs args = new FileSystemEventArgs(WatcherChangeTypes.Created, eachfilePath, eachfilename);
                            ListenedImageSender.NotifyPropertyChanged(eachfilePath_noDrvLet, new_file_meta_data, args);
                        }
                    }
                    catch (Exception e) { }
                }
            }
            catch { }
        }

        /// <summary>
        /// Video version of loadBasicImageFolder2Ware.
        /// </summary>
        private static void loadBasicVideoFolder2Ware(string folderPathDrvLtOrgC)
        {
            try
            {
                string folderPathOrg = AppCommon.TrimDriveLetter(folderPathDrvLtOrgC);
                string folderPathLow = folderPathDrvLtOrgC.ToLower();
                string folderPathnoDrvLt = AppCommon.TrimDriveLetter(folderPathLow);
                DirectoryInfo dir = new DirectoryInfo(folderPathDrvLtOrgC);
                FileInfo[] files_array = dir.GetFiles();

                if (!(VideoMetaDataWarehouse.ContainsKey(folderPathnoDrvLt)))
                {
                    SerializableDictionary<string, videoMetaData> NewFolderDBCollection_file_meta = new SerializableDictionary<string, videoMetaData>();
                    VideoMetaDataWarehouse.Add(folderPathnoDrvLt, NewFolderDBCollection_file_meta);
                }
                SerializableDictionary<string, videoMetaData> VideoCollectInfolder = VideoMetaDataWarehouse[folderPathnoDrvLt];

                foreach (FileInfo eachFile in files_array)
                {
                    try
                    {
                        string eachfilepath = eachFile.FullName;
                        string eachfilepathnolet = AppCommon.TrimDriveLetter(eachfilepath);
                        string eachfilepath_lowStr = eachFile.FullName.ToLower();
                        var eachfilename = AppCommon.getFileNamefromThis(eachfilepath_lowStr);
                        var eachfilePath = AppCommon.getDirPathfromThis(eachfilepath_lowStr);
                        string eachfilepathnoDrvLt = AppCommon.TrimDriveLetter(eachfilepath_lowStr);
                        if (AppCommon.IsSpecificType(eachfilepathnoDrvLt, AppPanel.screen_panel_3_props_Video)
                            && (!(VideoCollectInfolder.ContainsKey(eachfilepathnoDrvLt))))
                        {
                            videoMetaData new_file_meta_data = new videoMetaData(eachfilepathnoDrvLt, eachfilepathnolet);
                            VideoCollectInfolder.Add(eachfilepathnoDrvLt, new_file_meta_data);

                            FileSystemEventArgs args = new FileSystemEventArgs(WatcherChangeTypes.Created, eachfilePath, eachfilename);
                            ListenedVideoSender.NotifyPropertyChanged(eachfilepathnoDrvLt, new_file_meta_data, args);
                        }
                    }
                    catch (Exception e) { }
                }
            }
            catch { }
        }

        /// <summary>
        /// Music version of loadBasicImageFolder2Ware; added songs are not put into the genre,
        /// album or artist indexes here.
        /// </summary>
        private static void loadBasicMusicFolder2Ware(string _folderPathDrvLtOrgC)
        {
            try
            {
                string _folderPathOrg = AppCommon.TrimDriveLetter(_folderPathDrvLtOrgC);
                string _folderPathLow = _folderPathDrvLtOrgC.ToLower();
                string _folderPathnoDrvLt = AppCommon.TrimDriveLetter(_folderPathLow);
                DirectoryInfo dir = new DirectoryInfo(_folderPathDrvLtOrgC);
                FileInfo[] files_array = dir.GetFiles();

                if (!(MusicMetaDataWarehouse.ContainsKey(_folderPathnoDrvLt)))
                {
                    SerializableDictionary<string, musicMetaData> NewFolderDBCollection_file_meta = new SerializableDictionary<string, musicMetaData>();
                    MusicMetaDataWarehouse.Add(_folderPathnoDrvLt, NewFolderDBCollection_file_meta);
                }
                SerializableDictionary<string, musicMetaData> MusicCollectInfolder = MusicMetaDataWarehouse[_folderPathnoDrvLt];

                foreach (FileInfo eachFile in files_array)
                {
                    try
                    {
                        string eachfilePathOrgC = eachFile.FullName;
                        string eachfilePathnolet = AppCommon.TrimDriveLetter(eachfilePathOrgC);
                        string eachfilePath_low = eachFile.FullName.ToLower();
                        var eachfilename = AppCommon.getFileNamefromThis(eachfilePath_low);
                        var eachfilePath = AppCommon.getDirPathfromThis(eachfilePath_low);
                        string eachfilePath_noDrvLet = AppCommon.TrimDriveLetter(eachfilePath_low);
                        if (AppCommon.IsSpecificType(eachfilePath_noDrvLet, AppPanel.screen_panel_2_props_Music)
                            && !(MusicCollectInfolder.ContainsKey(eachfilePath_noDrvLet)))
                        {
                            musicMetaData new_file_meta_data = new musicMetaData(eachfilePath_noDrvLet, eachfilePathnolet);
                            MusicCollectInfolder.Add(eachfilePath_noDrvLet, new_file_meta_data);

                            FileSystemEventArgs args = new FileSystemEventArgs(WatcherChangeTypes.Created, eachfilePath, eachfilename);
                            ListenedMusicSender.NotifyPropertyChanged(eachfilePath_noDrvLet, new_file_meta_data, args);
                        }
                    }
                    catch { }
                }
            }
            catch { }
        }
        //this unsafe version enable user to cancel the watching status despite the user is being editted.
        //it should not be used under normal operation. only used under refresh context
        [Obsolete]
        private static SerializableDictionary<string, imageMetaData> loadBasicImageFolder2WarenoSignal(string _folderPathDrvLtOrgC)
        {
            // Replaces a folder's map with a fresh one listing its image files, after taking the
            // old files out of the screen metadata cache. No notifications are raised and no
            // properties are read. The folder is indexed before the ContainsKey test, so an
            // unknown folder throws and the catch returns an empty map without touching the
            // warehouse.
            try
            {
                string _folderPathnoDrvLtLow = AppCommon.TrimDriveLetter(_folderPathDrvLtOrgC);
                string _folderPathLow = _folderPathnoDrvLtLow.ToLower();
                DirectoryInfo dir = new DirectoryInfo(_folderPathDrvLtOrgC);
                FileInfo[] files_array = dir.GetFiles();


                SerializableDictionary<string, imageMetaData> NewFolderDBCollection_file_meta = new SerializableDictionary<string, imageMetaData>();
                List<string> toRemoveFiles = new List<string>();
                // Reads the existing map before the existence check below.
                foreach (string existingPath in ImageMetaDataWarehouse[_folderPathLow].Keys)
                {
                    toRemoveFiles.Add(existingPath);
                }
                WatchingImageMetadata.RemoveListwithoutNotification(toRemoveFiles);
                if (ImageMetaDataWarehouse.ContainsKey(_folderPathLow))
                {
                    ImageMetaDataWarehouse.Remove(_folderPathLow);
                }
                ImageMetaDataWarehouse.Add(_folderPathLow, NewFolderDBCollection_file_meta);


                foreach (FileInfo eachFile in files_array)
                {
                    try
                    {
                        string eachfilepath = eachFile.FullName;
                        string eachfilepathnolet = AppCommon.TrimDriveLetter(eachfilepath);
                        string eachfilepath_lowStr = eachFile.FullName.ToLower();
                        var eachfilename = AppCommon.getFileNamefromThis(eachfilepath_lowStr);
                        var eachfilePath = AppCommon.getDirPathfromThis(eachfilepath_lowStr);
                        string eachfilepathnoDrvLt = AppCommon.TrimDriveLetter(eachfilepath_lowStr);
                        if (AppCommon.IsSpecificType(eachfilepathnoDrvLt, AppPanel.screen_panel_1_props_Image)
                            && (!(NewFolderDBCollection_file_meta.ContainsKey(eachfilepathnoDrvLt))))
                        {
                            imageMetaData new_file_meta_data = new imageMetaData(eachfilepathnoDrvLt, eachfilepathnolet);
                            NewFolderDBCollection_file_meta.Add(eachfilepathnoDrvLt, new_file_meta_data);
                        }
                    }
                    catch { }
                }
                return NewFolderDBCollection_file_meta;
            }
            catch { return new SerializableDictionary<string, imageMetaData>(); }
        }
        //this unsafe version enable user to cancel the watching status despite the user is being editted.
        //it should not be used under normal operation. only used under refresh context
        [Obsolete]
        private static SerializableDictionary<string, musicMetaData> loadBasicMusicFolder2WarenoSignal(string _folderPathDrvLtOrgC)
        {
            // Music version of loadBasicImageFolder2WarenoSignal; old songs also leave the genre,
            // album and artist indexes.
            try
            {
                string _folderPathOrg = AppCommon.TrimDriveLetter(_folderPathDrvLtOrgC);
                string _folderPathLow = _folderPathOrg.ToLower();
                DirectoryInfo dir = new DirectoryInfo(_folderPathDrvLtOrgC);
                FileInfo[] files_array = dir.GetFiles();

                SerializableDictionary<string, musicMetaData> NewFolderDBCollection_file_meta = new SerializableDictionary<string, musicMetaData>();
                List<string> toRemoveFiles = new List<string>();
                foreach (string existingPath in MusicMetaDataWarehouse[_folderPathLow].Keys)
                {
                    toRemoveFiles.Add(existingPath);
                    var musicmeta = MusicMetaDataWarehouse[_folderPathLow][existingPath];
                    // Index cleanup uses each song's own full name as the key.
                    RemoveMuiscAAG(musicmeta, "");
                }
                WatchingMusicMetadata.RemoveListwithoutNotification(toRemoveFiles);
                if (MusicMetaDataWarehouse.ContainsKey(_folderPathLow))
                {
                    MusicMetaDataWarehouse.Remove(_folderPathLow);
                }
                MusicMetaDataWarehouse.Add(_folderPathLow, NewFolderDBCollection_file_meta);

                foreach (FileInfo eachFile in files_array)
                {
                    try
                    {
                        string eachfilepath = eachFile.FullName;
                        string eachfilepathnolet = AppCommon.TrimDriveLetter(eachfilepath);
                        string eachfilepath_lowStr = eachFile.FullName.ToLower();
                        var eachfilename = AppCommon.getFileNamefromThis(eachfilepath_lowStr);
                        var eachfilePath = AppCommon.getDirPathfromThis(eachfilepath_lowStr);
                        string eachfilepathnoDrvLt = AppCommon.TrimDriveLetter(eachfilepath_lowStr);
                        if (AppCommon.IsSpecificType(eachfilepathnoDrvLt, AppPanel.screen_panel_2_props_Music)
                            && (!(NewFolderDBCollection_file_meta.ContainsKey(eachfilepathnoDrvLt))))
                        {
                            musicMetaData new_file_meta_data = new musicMetaData(eachfilepathnoDrvLt, eachfilepathnolet);
                            NewFolderDBCollection_file_meta.Add(eachfilepathnoDrvLt, new_file_meta_data);
                        }
                    }
                    catch (Exception e) { }
                }
                return NewFolderDBCollection_file_meta;
            }
            catch (Exception e) { return new SerializableDictionary<string, musicMetaData>(); }
        }

        //this unsafe version enable user to cancel the watching status despite the user is being editted.
        //it should not be used under normal operation. only used under refresh context
        [Obsolete]
        private static SerializableDictionary<string, videoMetaData> loadBasicVideoFolder2WarenoSignal(string _folderPathDrvLtOrgC)
        {
            // Video version of loadBasicImageFolder2WarenoSignal.
            try
            {
                string _folderPathOrg = AppCommon.TrimDriveLetter(_folderPathDrvLtOrgC);
                string _folderPathLow = _folderPathOrg.ToLower();
                DirectoryInfo dir = new DirectoryInfo(_folderPathDrvLtOrgC);
                FileInfo[] files_array = dir.GetFiles();

                SerializableDictionary<string, videoMetaData> NewFolderDBCollection_file_meta = new SerializableDictionary<string, videoMetaData>();
                List<string> toRemoveFiles = new List<string>();
                foreach (string existingPath in VideoMetaDataWarehouse[_folderPathLow].Keys)
                {
                    toRemoveFiles.Add(existingPath);
                }
                WatchingVideoMetadata.RemoveListwithoutNotification(toRemoveFiles);
                if (VideoMetaDataWarehouse.ContainsKey(_folderPathLow))
                {
                    VideoMetaDataWarehouse.Remove(_folderPathLow);
                }
                VideoMetaDataWarehouse.Add(_folderPathLow, NewFolderDBCollection_file_meta);

                foreach (FileInfo eachFile in files_array)
                {
                    try
                    {
                        string eachfilepath = eachFile.FullName;
                        string eachfilepathnolet = AppCommon.TrimDriveLetter(eachfilepath);
                        string eachfilepath_lowStr = eachFile.FullName.ToLower();
                        var eachfilename = AppCommon.getFileNamefromThis(eachfilepath_lowStr);
                        var eachfilePath = AppCommon.getDirPathfromThis(eachfilepath_lowStr);
                        string eachfilepathnoDrvLt = AppCommon.TrimDriveLetter(eachfilepath_lowStr);
                        if (AppCommon.IsSpecificType(eachfilepathnoDrvLt, AppPanel.screen_panel_3_props_Video)
                            && (!(NewFolderDBCollection_file_meta.ContainsKey(eachfilepathnoDrvLt))))
                        {
                            videoMetaData new_file_meta_data = new videoMetaData(eachfilepathnoDrvLt, eachfilepathnolet);
                            NewFolderDBCollection_file_meta.Add(eachfilepathnoDrvLt, new_file_meta_data);
                        }
                    }
                    catch (Exception e) { }
                }
                return NewFolderDBCollection_file_meta;
            }
            catch (Exception e) { return new SerializableDictionary<string, videoMetaData>(); }
        }

        /// <summary>
        /// Image version of loadBasicVideoFolder: registers the folder in the flash collection and
        /// the warehouse with shared entries, and marks its log.
        /// </summary>
        private void loadBasicImageFolder(string _folderPathDrvLtOrgC)
        {
            try
            {
                
                string _folderPathLow = _folderPathDrvLtOrgC.ToLower();
                string _folderPathnoDrvLetterLow = AppCommon.TrimDriveLetter(_folderPathLow);
                DirectoryInfo dir = new DirectoryInfo(_folderPathDrvLtOrgC);
                FileInfo[] files_array = dir.GetFiles();

                SerializableDictionary<string, imageMetaData> TemporaryFolderDBCollection_file_meta;
                SerializableDictionary<string, imageMetaData> NewFolderDBCollection_file_meta;
                bool isFolderinFlash = ImageMetaDataUpdaterOriginalFlashCollection.ContainsKey(_folderPathnoDrvLetterLow);
                bool isFolderinWarehouse = ImageMetaDataWarehouse.ContainsKey(_folderPathnoDrvLetterLow);

                // A folder already in both maps is skipped; one in only one map is rebuilt in
                // both.
                if (!isFolderinFlash || !isFolderinWarehouse)
                {
                    if (isFolderinFlash)
                    {
                        ImageMetaDataUpdaterOriginalFlashCollection.Remove(_folderPathnoDrvLetterLow);
                    }
                    if (isFolderinWarehouse)
                    {
                        ImageMetaDataWarehouse.Remove(_folderPathnoDrvLetterLow);
                    }

                    TemporaryFolderDBCollection_file_meta = new SerializableDictionary<string, imageMetaData>();
                    NewFolderDBCollection_file_meta = new SerializableDictionary<string, imageMetaData>();
                    ImageMetaDataUpdaterOriginalFlashCollection.Add(_folderPathnoDrvLetterLow, TemporaryFolderDBCollection_file_meta);
                    ImageMetaDataWarehouse.Add(_folderPathnoDrvLetterLow, NewFolderDBCollection_file_meta);
                }
                else
                {
                    return;
                }


                foreach (FileInfo eachFile in files_array)
                {
                    try
                    {
                        string eachfilePathOrgC = eachFile.FullName; //filePath with the equal value but different format 
                        string eachfilePathnolet = AppCommon.TrimDriveLetter(eachfilePathOrgC);
                        string eachfilePath_low = eachFile.FullName.ToLower();//filePath_low with the lower value
                        // The name is taken from the original-case path, so the log is matched
                        // only under exactly the lower-case name SerializeData writes.
                        var eachfilename = AppCommon.getFileNamefromThis(eachfilePathOrgC);
                        var eachfilePath = AppCommon.getDirPathfromThis(eachfilePath_low);
                        if (eachfilename.Equals(imageMetadataLogName))
                        {
                            markThisLogExist(_folderPathnoDrvLetterLow);
                        }
                        string eachfilePath_noDrvLet = AppCommon.TrimDriveLetter(eachfilePath_low);
                        if (AppCommon.IsSpecificType(eachfilePath_noDrvLet, AppPanel.screen_panel_1_props_Image)
                            && (!(TemporaryFolderDBCollection_file_meta.ContainsKey(eachfilePath_noDrvLet)))
                            && (!(NewFolderDBCollection_file_meta.ContainsKey(eachfilePath_noDrvLet))))
                        {
                            imageMetaData new_file_meta_data = new imageMetaData(eachfilePath_noDrvLet, eachfilePathnolet);
                            TemporaryFolderDBCollection_file_meta.Add(eachfilePath_noDrvLet, new_file_meta_data);
                            NewFolderDBCollection_file_meta.Add(eachfilePath_noDrvLet, new_file_meta_data);
                        }
                    }
                    catch (Exception e) { }
                }
            }
            catch (Exception e) { }
        }

        /// <summary>
        /// Removes one song from the genre, album and artist indexes under the path given or, when
        /// that is empty or null, under its full name trimmed and lower-cased. Null metadata is
        /// ignored, so callers can pass the result of a lookup that found nothing.
        /// </summary>
        private static void RemoveMuiscAAG(musicMetaData _music, string _filePathnoDrvLtLow)
        {
            if (_music == null)
                return;
            // Example: an empty path with a full name "X:\Music\A.mp3" becomes the lower-cased
            // form of that name with its drive part trimmed.
            if ((_filePathnoDrvLtLow == "") || (_filePathnoDrvLtLow == null))
            {
                _filePathnoDrvLtLow = AppCommon.TrimDriveLetter(_music.getFullName()).ToLower();
            }
            string genreName = _music.getGenres();
            WarehouseWatchingMusicbyGenre.RemoveMusicinGenre(genreName, _filePathnoDrvLtLow);
            string albumName = _music.getAlbum();
            WarehouseWatchingMusicbyAlbum.RemoveMusicinAlbum(albumName, _filePathnoDrvLtLow);
            string artistName = _music.getArtist();
            WarehouseWatchingMusicbyArtist.RemoveMusicinArtist(artistName, _filePathnoDrvLtLow);
        }

        /// <summary>
        /// Counterpart of RemoveMuiscAAG: adds the song to the index entry for each of its genre,
        /// album and artist, under the given path or its own trimmed lower-cased full name.
        /// </summary>
        private static void AddMusicAGG(musicMetaData _music, string _filePathnoDrvLtLow)
        {
            if (_music == null)
                return;
            if ((_filePathnoDrvLtLow == "") || (_filePathnoDrvLtLow == null)) 
            {
                _filePathnoDrvLtLow = AppCommon.TrimDriveLetter(_music.getFullName().ToLower()) ?? "";
            }
            string genreName = _music.getGenres();
            WarehouseWatchingMusicbyGenre.AddMusicinGenre(genreName, _music, _filePathnoDrvLtLow);
            string albumName = _music.getAlbum();
            WarehouseWatchingMusicbyAlbum.AddMusicinAlbum(albumName, _music, _filePathnoDrvLtLow);
            string artistName = _music.getArtist();
            WarehouseWatchingMusicbyArtist.AddMusicinArtist(artistName, _music, _filePathnoDrvLtLow);
        }

        /// <summary>
        /// Music version of VideoFolderSerialize.
        /// </summary>
        private static void MusicFolderSerialize()
        {
            while (true)
            {
                try
                {
                    string folderPathnoDrvLtLow = MusicFolders2beSerialized.receive();
                    System.Threading.Thread.Sleep(100);
                    SerializeData(folderPathnoDrvLtLow, "music");
                }
                catch (Exception e) { }
            }
        }

        /// <summary>
        /// Music version of deSerializeVideoData; the result is never null.
        /// </summary>
        private void deSerializeMusicData(string folderPathDrvLt, out SerializableDictionary<string, musicMetaData> _fileMetaInThisFolder)
        {
            FileStream readStream = null;
            try
            {
                FileInfo thisMetaLogFileinfo = new FileInfo(folderPathDrvLt + "\\" + musicMetadataLogName);
                if (!thisMetaLogFileinfo.Exists)
                {
                    _fileMetaInThisFolder = new SerializableDictionary<string, musicMetaData>();
                    if (readStream != null)
                        readStream.Close();
                    return;
                }
                readStream = new FileStream(folderPathDrvLt + "\\" + musicMetadataLogName, FileMode.Open);

                BinaryFormatter deserializer = new BinaryFormatter();
                deserializer.Binder = new MediaMetaBinder();

                _fileMetaInThisFolder = (SerializableDictionary<string, musicMetaData>)deserializer.Deserialize(readStream);
                if (readStream != null)
                    readStream.Close();
            }
            catch (Exception e)
            {
                string filePathDrvLt = AppCommon.TrimDriveLetter(folderPathDrvLt) + "\\" + musicMetadataLogName;
                Trashcan4Logs.send(filePathDrvLt);

                _fileMetaInThisFolder = new SerializableDictionary<string, musicMetaData>();
                if (readStream != null)
                    readStream.Close();
            }
        }

        /// <summary>
        /// Music version of loadBasicVideoFolder. Here only the flash map is checked for a
        /// duplicate file key.
        /// </summary>
        private void loadBasicMusicFolder(string _folderPathDrvLtOrgC)
        {
            try
            {
                string _folderPathOrgC = AppCommon.TrimDriveLetter(_folderPathDrvLtOrgC);
                string _folderPathLow = _folderPathDrvLtOrgC.ToLower();
                string _folderPathnoDrvLetterLow = AppCommon.TrimDriveLetter(_folderPathLow);
                DirectoryInfo dir = new DirectoryInfo(_folderPathDrvLtOrgC);
                FileInfo[] files_array = dir.GetFiles();

                SerializableDictionary<string, musicMetaData> TemporaryFolderDBCollection_file_meta;
                SerializableDictionary<string, musicMetaData> NewFolderDBCollection_file_meta;
                bool isFolderinFlash = MusicMetaDataUpdaterOriginalFlashCollection.ContainsKey(_folderPathnoDrvLetterLow);
                bool isFolderinWarehouse = MusicMetaDataWarehouse.ContainsKey(_folderPathnoDrvLetterLow);

                if (!isFolderinFlash || !isFolderinWarehouse)
                {
                    if (isFolderinFlash)
                    {
                        MusicMetaDataUpdaterOriginalFlashCollection.Remove(_folderPathnoDrvLetterLow);
                    }
                    if (isFolderinWarehouse)
                    {
                        MusicMetaDataWarehouse.Remove(_folderPathnoDrvLetterLow);
                    }

                    TemporaryFolderDBCollection_file_meta = new SerializableDictionary<string, musicMetaData>();
                    NewFolderDBCollection_file_meta = new SerializableDictionary<string, musicMetaData>();
                    MusicMetaDataUpdaterOriginalFlashCollection.Add(_folderPathnoDrvLetterLow, TemporaryFolderDBCollection_file_meta);
                    MusicMetaDataWarehouse.Add(_folderPathnoDrvLetterLow, NewFolderDBCollection_file_meta);
                }
                else
                {
                    return;
                }


                foreach (FileInfo eachFile in files_array)
                {
                    try
                    {
                        string eachfilePathOrgC = eachFile.FullName; //filePath with the equal value but different format 
                        string eachfilePathnolet = AppCommon.TrimDriveLetter(eachfilePathOrgC);
                        string eachfilePath_low = eachFile.FullName.ToLower();//filePath_low with the lower value
                        var eachfilename = AppCommon.getFileNamefromThis(eachfilePath_low);
                        var eachfilePath = AppCommon.getDirPathfromThis(eachfilePath_low);
                        // Matched on FileInfo.Name, the name as it is on disk, so only the exact
                        // lower-case log name counts.
                        if (eachFile.Name.Equals(musicMetadataLogName))
                        {
                            markThisLogExist(_folderPathnoDrvLetterLow);
                        }
                        string eachfilePath_noDrvLet = AppCommon.TrimDriveLetter(eachfilePath_low);
                        // Music files are chosen by the music extension list.
                        if (AppCommon.IsSpecificType(eachfilePath_noDrvLet, AppPanel.screen_panel_2_props_Music)
                            && (!(TemporaryFolderDBCollection_file_meta.ContainsKey(eachfilePath_noDrvLet))))
                        {
                            musicMetaData new_file_meta_data = new musicMetaData(eachfilePath_noDrvLet, eachfilePathnolet);
                            TemporaryFolderDBCollection_file_meta.Add(eachfilePath_noDrvLet, new_file_meta_data);
                            NewFolderDBCollection_file_meta.Add(eachfilePath_noDrvLet, new_file_meta_data);
                        }
                    }
                    catch (Exception e) { }
                }
            }
            catch { }
        }

        /// <summary>
        /// Music version of loadDetailedVideoFolder; the whole body sits inside a try, so a failure
        /// in one folder does not reach the loop that calls it.
        /// </summary>
        private void loadDetailedMusicFolder(string folderPathDrvLtLow)
        {
            try
            {
                bool isThereMeta_Log_File = false;
                string folderPathOrg = AppCommon.TrimDriveLetter(folderPathDrvLtLow).ToLower();
                AreMetaLogsExisting.TryGetValue(folderPathOrg, out isThereMeta_Log_File);

                if (isThereMeta_Log_File)
                {
                    SerializableDictionary<string, musicMetaData> _fileMetaInThisFolder;
                    SerializableDictionary<string, musicMetaData> newMetadata_file_meta = MusicMetaDataUpdaterOriginalFlashCollection[folderPathOrg];
                    List<string> props = new List<string>();

                    try
                    {
                        deSerializeMusicData(folderPathDrvLtLow, out _fileMetaInThisFolder);
                        foreach (string file_path in newMetadata_file_meta.Keys)
                        {
                            if (!(_fileMetaInThisFolder.ContainsKey(file_path)))
                            {
                                props.Add(file_path);
                            }
                        }
                        updatePartialMusicbyLog(folderPathOrg, _fileMetaInThisFolder, newMetadata_file_meta);
                        updatePartialMusicbyOriginal(props, newMetadata_file_meta);
                    }
                    catch (Exception e) { updateCurrentMusicFolderbyOriginal(folderPathDrvLtLow); }
                    // Queued only when some songs were missing from the log.
                    if (props.Count > 0)
                    {
                        MusicFolders2beSerialized.send(folderPathOrg);
                    }
                }
                else
                {
                    updateCurrentMusicFolderbyOriginal(folderPathDrvLtLow);
                    MusicFolders2beSerialized.send(folderPathOrg);
                }
            }
            catch (Exception e) { }
        }

        /// <summary>
        /// Music version of updateCurrentVideoFolderbyOriginal.
        /// </summary>
        private void updateCurrentMusicFolderbyOriginal(string folderPathDrvLtLow)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(folderPathDrvLtLow);
                FileInfo[] files_array = dir.GetFiles();

                SerializableDictionary<string, musicMetaData> newMetadata_file_meta = new SerializableDictionary<string, musicMetaData>();
                foreach (FileInfo eachFile in files_array)
                {
                    try
                    {
                        string eachfilepath = eachFile.FullName.ToLower();
                        string eachfilepathdrvlt = AppCommon.getDirPathfromThis(eachfilepath);
                        string eachfilepathnoDrvLt = AppCommon.TrimDriveLetter(eachfilepathdrvlt);
                        string eachfilepathnolet = AppCommon.TrimDriveLetter(eachfilepath);
                        // The type test here uses the original-case full name.
                        if (AppCommon.IsSpecificType(eachFile.FullName, AppPanel.screen_panel_2_props_Music))
                        {
                            if (!eachFile.Exists)
                            {
                                MusicMetaDataUpdaterOriginalFlashCollection[eachfilepathnoDrvLt].Remove(eachfilepathnolet);
                                continue;
                            }
                            Thread.Sleep(30);
                            musicMetaData eachmusic_meta = MusicMetaDataUpdaterOriginalFlashCollection[eachfilepathnoDrvLt][eachfilepathnolet];
                            eachmusic_meta.updatePropertiesOnce(eachFile);
                        }
                    }
                    catch (Exception e) { }
                }
            }
            catch { }
        }

        /// <summary>
        /// Music version of updatePartialVideobyLog, with the same 100-stale-entry limit.
        /// </summary>
        private void updatePartialMusicbyLog(string _folderPathnoDrvLt, SerializableDictionary<string, musicMetaData> from, SerializableDictionary<string, musicMetaData> to)
        {
            int nMatchedEntries = 0;
            foreach (string metakey in from.Keys)
            {
                try
                {
                    if (to.ContainsKey(metakey))
                    {
                        musicMetaData logMeta = from[metakey];
                        musicMetaData currentmeta = to[metakey];
                        currentmeta.musicMetaCopyOnce(logMeta);
                        nMatchedEntries++;
                    }
                }
                catch (Exception e) { }
            }
            if ((from.Count - nMatchedEntries) > 100)
            {
                string filePathDrvLt = _folderPathnoDrvLt + "\\" + musicMetadataLogName;
                Trashcan4Logs.send(filePathDrvLt);
            }
        }

        /// <summary>
        /// Music version of updatePartialVideobyOriginal.
        /// </summary>
        private void updatePartialMusicbyOriginal(List<string> missedFileinLog, SerializableDictionary<string, musicMetaData> to)
        {
            foreach (string eachFile in missedFileinLog)
            {
                try
                {
                    string musicPathLowDrvLt = AppCommon.AddDriveLetter(eachFile);
                    if (to.ContainsKey(eachFile))
                    {
                        FileInfo filemeta = new FileInfo(musicPathLowDrvLt);
                        if (!filemeta.Exists)
                            continue;
                        musicMetaData eachmeta = to[eachFile];
                        eachmeta.updatePropertiesOnce(filemeta);

                    }
                }
                catch (Exception e) { }
            }
        }

        /// <summary>
        /// Tests the image, music and video extension lists in that order; the first list that
        /// accepts the path wins, and anything else is Others.
        /// </summary>
        private MediaType validateMediaTypeByExt(string _filePathnoDrvLtLow)
        {
            MediaType mediaType = MediaType.Others;
            if (AppCommon.IsSpecificType(_filePathnoDrvLtLow, AppPanel.screen_panel_1_props_Image))
            {
                mediaType = MediaType.Image;
            }
            else if (AppCommon.IsSpecificType(_filePathnoDrvLtLow, AppPanel.screen_panel_2_props_Music))
            {
                mediaType = MediaType.Music;
            }
            else if (AppCommon.IsSpecificType(_filePathnoDrvLtLow, AppPanel.screen_panel_3_props_Video))
            {
                mediaType = MediaType.Video;
            }
            return mediaType;
        }

        /// <summary>
        /// Wraps a thumbnail already built for a screen view of the matching type, so the file view
        /// reuses it without a second build; null when that cache lacks the path or the type is
        /// Others.
        /// </summary>
        private ImageWrapper4MyFile getImage4FilefromMediaCache(string _filePathnoDrvLtLow, MediaType _mediaType)
        {
            ImageWrapper4MyFile outputWrapper = new ImageWrapper4MyFile();
            if (_mediaType == MediaType.Image)
            {
                lock (ScreenImageThumbnailProviderLocker)
                {
                    if (WatchingImageThumbnail.ContainsKey(_filePathnoDrvLtLow))
                    {
                        System.Drawing.Image fileThumbnail = WatchingImageThumbnail[_filePathnoDrvLtLow];
                        outputWrapper.setFilePathnoDrvLtLow(_filePathnoDrvLtLow);
                        outputWrapper.setThumbnail(fileThumbnail);
                        return outputWrapper;
                    }
                    return null;
                }
            }
            else if (_mediaType == MediaType.Music)
            {
                lock (ScreenMusicThumbnailProviderLocker)
                {
                    if (WatchingMusicThumbnail.ContainsKey(_filePathnoDrvLtLow))
                    {
                        System.Drawing.Image fileThumbnail = WatchingMusicThumbnail[_filePathnoDrvLtLow];
                        outputWrapper.setFilePathnoDrvLtLow(_filePathnoDrvLtLow);
                        outputWrapper.setThumbnail(fileThumbnail);
                        return outputWrapper;
                    }
                    return null;
                }
            }
            else if (_mediaType == MediaType.Video)
            {
                lock (ScreenVideoThumbnailProviderLocker)
                {
                    if (WatchingVideoThumbnail.ContainsKey(_filePathnoDrvLtLow))
                    {
                        System.Drawing.Image fileThumbnail = WatchingVideoThumbnail[_filePathnoDrvLtLow];
                        outputWrapper.setFilePathnoDrvLtLow(_filePathnoDrvLtLow);
                        outputWrapper.setThumbnail(fileThumbnail);
                        return outputWrapper;
                    }
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Polls every 300 ms while the folder is on the wait list, at most _trialCounter times.
        /// Leaving after 9 or 10 polls also clears the folder's entry, so a folder whose event
        /// never arrived stops delaying later reads; if the folder already left the list, that call
        /// finds nothing. An exception ends the wait with a 1 s pause.
        /// </summary>
        private void waitCrossThread(int _trialCounter, string _folderPathnoDrvLtLow)
        {
            try
            {
                int trialCounter = 0;
                // With the callers' limit of 10 the loop sleeps at most 10 × 300 ms = 3 s.
                while (CrossThreadWatingList.ContainsKey(_folderPathnoDrvLtLow) && trialCounter < _trialCounter)
                {
                    Thread.Sleep(300);
                    trialCounter++;
                }
                // Example: still listed after 10 polls gives 10, above 8, so the entry is removed;
                // leaving after 3 polls gives 3 and nothing is done.
                if (trialCounter > 8)
                {
                    //This condition indicates that job is dropped previously.
                    removeCrossWaitItem(_folderPathnoDrvLtLow);
                }
            }
            catch (Exception e) { Thread.Sleep(1000); }//if and exception occur. interupt with a long delay
        }

        /// <summary>
        /// Writes one folder's warehouse map to its log with BinaryFormatter and sets the Hidden
        /// attribute. Unknown or empty folders write nothing, and errors close the stream and are
        /// dropped.
        /// </summary>
        private static void SerializeData(string folderPathnoDrvLtLow, string mediaType)
        {
            FileStream writeStream = null;
            try
            {
                var folderPathDrvLt = AppCommon.AddDriveLetter(folderPathnoDrvLtLow);
                // The media type is one of "music", "image" or "video"; any other string writes
                // nothing.
                if (mediaType.Equals("music"))
                {
                    // The presence and count test runs before the lock; the write happens under
                    // it, so the map is not changed by other music work during serialization.
                    if (MusicMetaDataWarehouse.ContainsKey(folderPathnoDrvLtLow) && (MusicMetaDataWarehouse[folderPathnoDrvLtLow].Count > 0))
                    {
                        lock (MusicWarehouseAccessLocker)
                        {
                            writeStream = new FileStream(folderPathDrvLt + "\\" + musicMetadataLogName, FileMode.OpenOrCreate);
                            BinaryFormatter serializer = new BinaryFormatter();
                            serializer.Serialize(writeStream, MusicMetaDataWarehouse[folderPathnoDrvLtLow]);
                            if (writeStream != null)
                                writeStream.Close();
                            FileInfo _fileInfo = new FileInfo(folderPathDrvLt + "\\" + musicMetadataLogName);
                            // Hidden is added to the file's existing attributes, not set in place
                            // of them.
                            _fileInfo.Attributes |= FileAttributes.Hidden;
                        }
                    }
                }
                else if (mediaType.Equals("image"))
                {
                    if (ImageMetaDataWarehouse.ContainsKey(folderPathnoDrvLtLow) && (ImageMetaDataWarehouse[folderPathnoDrvLtLow].Count > 0))
                    {
                        lock (ImageWarehouseAccessLocker)
                        {
                            writeStream = new FileStream(folderPathDrvLt + "\\" + imageMetadataLogName, FileMode.OpenOrCreate);
                            BinaryFormatter serializer = new BinaryFormatter();
                            serializer.Serialize(writeStream, ImageMetaDataWarehouse[folderPathnoDrvLtLow]);
                            if (writeStream != null)
                                writeStream.Close();

                            FileInfo _fileInfo = new FileInfo(folderPathDrvLt + "\\" + imageMetadataLogName);
                            _fileInfo.Attributes |= FileAttributes.Hidden;
                        }
                    }
                }
                else if (mediaType.Equals("video"))
                {
                    if (VideoMetaDataWarehouse.ContainsKey(folderPathnoDrvLtLow) && (VideoMetaDataWarehouse[folderPathnoDrvLtLow].Count > 0))
                    {
                        lock (VideoWarehouseAccessLocker)
                        {
                            writeStream = new FileStream(folderPathDrvLt + "\\" + videoMetadataLogName, FileMode.OpenOrCreate);
                            BinaryFormatter serializer = new BinaryFormatter();
                            serializer.Serialize(writeStream, VideoMetaDataWarehouse[folderPathnoDrvLtLow]);
                            if (writeStream != null)
                                writeStream.Close();

                            FileInfo _fileInfo = new FileInfo(folderPathDrvLt + "\\" + videoMetadataLogName);
                            _fileInfo.Attributes |= FileAttributes.Hidden;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (writeStream != null)
                    writeStream.Close();
            }
        }

        /// <summary>
        /// Marks a folder as having a log; loadDetailed*Folder reads this flag to choose between
        /// merging the log and reading every file.
        /// </summary>
        private void markThisLogExist(string folderPathnoDrvLtLow)
        {
            if (AreMetaLogsExisting.ContainsKey(folderPathnoDrvLtLow))
            {
                AreMetaLogsExisting[folderPathnoDrvLtLow] = true;
            }
            else
            {
                AreMetaLogsExisting.Add(folderPathnoDrvLtLow, true);
            }
        }

        private void markThisLogNotExist(string folderPathnoDrvLtLow)
        {
            if (AreMetaLogsExisting.ContainsKey(folderPathnoDrvLtLow))
            {
                AreMetaLogsExisting[folderPathnoDrvLtLow] = false;
            }
            else
            {
                AreMetaLogsExisting.Add(folderPathnoDrvLtLow, false);
            }
        }

        /// <summary>
        /// Searches ImageCodecInfo.GetImageDecoders for a codec whose FormatID equals the format's
        /// Guid; null when none does.
        /// </summary>
        private static System.Drawing.Imaging.ImageCodecInfo GetEncoder(System.Drawing.Imaging.ImageFormat format)
        {
            System.Drawing.Imaging.ImageCodecInfo[] codecs = System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders();

            foreach (System.Drawing.Imaging.ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }

        /// <summary>
        /// Aborts a running search thread of the same name before starting a new one, so only the
        /// newest keyword's search runs.
        /// </summary>
        private void SearchAllFilebyName(string _keyWordLow)
        {
            killThread(THREAD_SEARCH_ALL_FILES);
            // Set before the new thread starts, since the thread reads this field.
            FileSearchKeywordLow = _keyWordLow;
            Thread oneThread = new Thread(new ThreadStart(SearchKeyword));
            oneThread.Name = "TSearchAllFiles";
            oneThread.Priority = ThreadPriority.Lowest;
            ThreadList4Cache.Add(oneThread);
            oneThread.Start();
        }

        /// <summary>
        /// Lists every searchable folder, scans each for matching names, then removes its own entry
        /// from ThreadList4Cache.
        /// </summary>
        private void SearchKeyword()
        {
            loadSearchAllDirectories();
            loadSearchFiles();
            removeThreadnoSafe(THREAD_SEARCH_ALL_FILES);
        }

        /// <summary>
        /// Removes the first thread with this name from the list without aborting it; the break
        /// right after Remove ends the enumeration before the changed list is read again.
        /// </summary>
        private static void removeThreadnoSafe(string _threadName)
        {
            try
            {
                Thread foundThread = null;
                lock (ThreadList4Cache)
                {
                    foreach (Thread oneThread in ThreadList4Cache)
                    {
                        if (oneThread.Name.Equals(_threadName))
                        {
                            foundThread = oneThread;
                            ThreadList4Cache.Remove(foundThread);
                            break;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Finds the first thread with this name under the list lock, aborts it outside the lock,
        /// then removes it from the list. Errors in either step are swallowed, and an unknown name
        /// does nothing.
        /// </summary>
        public static void killThread(string _threadName)
        {
            Thread foundThread = null;
            try
            {
                lock (ThreadList4Cache)
                {
                    foreach (Thread oneThread in ThreadList4Cache)
                    {
                        if (oneThread.Name.Equals(_threadName))
                        {
                            foundThread = oneThread;
                            break;
                        }
                    }
                }
                // Abort is called after the lock is released.
                if (foundThread != null)
                    foundThread.Abort();
            }
            catch { }
            try
            {
                if (foundThread != null)
                {
                    lock (ThreadList4Cache)
                    {
                        ThreadList4Cache.Remove(foundThread);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// True when some listed thread has this name; errors give false.
        /// </summary>
        public static bool isThreadFound(string _threadName)
        {
            try
            {
                lock (ThreadList4Cache)
                {
                    foreach (Thread oneThread in ThreadList4Cache)
                    {
                        if (oneThread.Name.Equals(_threadName))
                        {
                            return true;
                        }
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Clears the previous results and folder list and walks from the drive root, all while
        /// holding FileSearchLocker, so dealUpdateSearchResult waits until the walk has finished.
        /// </summary>
        private void loadSearchAllDirectories()
        {
            lock (FileSearchLocker)
            {
                FileSearchResult.Clear();
                SearchFolderList.Clear();
                loadSearchDirectory(Constants.strurDriveDriveLetter.ToLower());
            }
        }

        /// <summary>
        /// Adds a folder to SearchFolderList and recurses into its subfolders. Paths containing the
        /// parent directory of the application folder are skipped, as are drive-letter paths inside
        /// the photo, music or video roots, whose files SearchAllFiles already searches through the
        /// warehouses.
        /// </summary>
        private void loadSearchDirectory(string _folderPathDrvLtLow)
        {
            try
            {
                var removeCondition0 = AppCommon.MightBePathDrvLtbyLength2(_folderPathDrvLtLow) && AppCommon.IsSubFolderRecursive(AppCommon.TrimDriveLetter(_folderPathDrvLtLow), AppCommon.TrimDriveLetter(Constants.strurDriveMyPhotoFullPath).ToLower());
                var removeCondition1 = AppCommon.MightBePathDrvLtbyLength2(_folderPathDrvLtLow) && AppCommon.IsSubFolderRecursive(AppCommon.TrimDriveLetter(_folderPathDrvLtLow), AppCommon.TrimDriveLetter(Constants.strurDriveMyMusicFullPath).ToLower());
                var removeCondition2 = AppCommon.MightBePathDrvLtbyLength2(_folderPathDrvLtLow) && AppCommon.IsSubFolderRecursive(AppCommon.TrimDriveLetter(_folderPathDrvLtLow), AppCommon.TrimDriveLetter(Constants.strurDriveMyVideosFullPath).ToLower());
                string PrinoDorStrDrvLt = Path.GetDirectoryName(Constants.strurDriveFolder).ToLower();
                // A skipped folder is not descended into, so its whole subtree is left out.
                if (!_folderPathDrvLtLow.Contains(PrinoDorStrDrvLt) && !removeCondition0 && !removeCondition1 && !removeCondition2)
                {
                    DirectoryInfo dir = new DirectoryInfo(AppCommon.AddDriveLetter(_folderPathDrvLtLow));
                    if (!SearchFolderList.ContainsKey(_folderPathDrvLtLow))
                    {
                        SearchFolderList.Add(_folderPathDrvLtLow, dir);
                    }
                    foreach (DirectoryInfo subdir in dir.GetDirectories())
                    {
                        try
                        {
                            var subdirlow = subdir.FullName.ToLower();
                            // A subfolder that cannot be read is skipped and its siblings still
                            // run.
                            loadSearchDirectory(subdirlow);
                        }
                        catch (Exception e) { }
                    }
                }
            }
            catch (Exception e) { }
        }

        /// <summary>
        /// Scans each listed folder in turn; an exception here ends the scan of the remaining
        /// folders.
        /// </summary>
        private void loadSearchFiles()
        {
            try
            {
                foreach (DirectoryInfo dir in SearchFolderList.Values)
                {
                    loadSearchOneFile(dir);
                }
            }
            catch (Exception e) { }
        }

        /// <summary>
        /// Matches lower-cased file names against the keyword, records each hit in FileSearchResult
        /// under FileSearchLocker, and queues its path for dealUpdateSearchResult, which reads the
        /// file details and notifies. Any error ends this folder's scan.
        /// </summary>
        private void loadSearchOneFile(DirectoryInfo _dirInfo)
        {
            try
            {
                string _dirpath2 = _dirInfo.FullName.ToLower();
                var dir2files = Directory.GetFiles(AppCommon.AddDriveLetter(_dirpath2));
                FileInfo[] files_array = _dirInfo.GetFiles();
                foreach (FileInfo eachFile in files_array)
                {
                    var eachFilename = eachFile.Name.ToLower();
                    // Substring match, so keyword "ab" matches "cab.txt".
                    if (eachFilename.Contains(FileSearchKeywordLow))
                    {
                        var eachFilePath = eachFile.FullName.ToLower();
                        FileMetaData fileMeta = new FileMetaData(eachFilePath);
                        lock (FileSearchLocker)
                        {
                            FileSearchResult.Add(eachFilePath, fileMeta);
                        }
                        ScreenSearchResult.send(eachFilePath);
                        sendCounter++;
                    }
                }
            }
            catch (Exception e) { }
        }
        #endregion loadTask
    }
}
