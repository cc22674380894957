/*
 * Watches the MyFiles root recursively with four independent FileSystemWatcher singletons and
 * turns filtered file and folder events into entries on per-class message queues. Each file
 * watcher runs the same pipeline per event: lower-case the path, take its folder, check that
 * folder by length, strip the drive letter, keep only folders under its own media root and files
 * of its media type, then send the raw event to its static ListenedEventsContainer. Create events
 * are also dropped when CacheMetaManager's warehouse already holds the file, and moves are split
 * into a delete plus a create before any filtering. Nothing is watched until CreateInstance has
 * run for a class, though its queue exists from type initialization. VideoThumbnailCreator
 * separately grabs a video's first frame, reads its duration through DirectShow and formats it as
 * hh:mm:ss.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;


using urDrive.Utility;

using TagLib;
using JockerSoft.Media;

using System.Drawing;


namespace urDrive.Business
{
    /// <summary>
    /// Filters events for image files under the photo root; the music and video classes below
    /// repeat the same steps with their own root, panel type and warehouse.
    /// </summary>
    public class ImageFileListenerWatcher4Cache
    {
        /// <summary>
        /// Public and static, but only set by the private constructor, so it stays null until
        /// CreateInstance is first called.
        /// </summary>
        public static FileSystemWatcher watcher;
        /// <summary>
        /// Size argument handed to the queue's constructor; the folder watcher uses a smaller value
        /// for its own queue.
        /// </summary>
        private static int ListenedEventCounter = 50000;
        /// <summary>
        /// Created when the type initializes, so handlers can send to it as soon as the watcher is
        /// enabled, and other code can read from it even before CreateInstance runs.
        /// </summary>
        public static CacheMetaListenedMessageQueue ListenedEventsContainer = new CacheMetaListenedMessageQueue(ListenedEventCounter);

        #region singleton model
        /// <summary>
        /// Stays null until the first CreateInstance call and then holds the single instance for
        /// the program's lifetime.
        /// </summary>
        private static volatile ImageFileListenerWatcher4Cache _instance = null;

        private ImageFileListenerWatcher4Cache()
        {
            watcher = new FileSystemWatcher();
            watcher.IncludeSubdirectories = true;
            // The root of the drive the program runs from is the watched root.
            watcher.Path = Constants.strurDriveMyFilesFullPath;

            // FileName covers file create, delete and rename; with Attributes as the only other
            // flag, Changed is raised for attribute changes and not for content writes, since
            // LastWrite and Size are not in the filter.
            watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.Attributes;

            // Handlers are static, so they reach only the static queue and the warehouse, never
            // instance state.
            watcher.Created += new FileSystemEventHandler(OnCreated);
            watcher.Deleted += new FileSystemEventHandler(OnDeleted);
            watcher.Renamed += new RenamedEventHandler(OnRenamed);
            watcher.Changed += new FileSystemEventHandler(OnChanged);
            // Events start flowing only once this is set, and all handlers must already be
            // attached by then; without a SynchronizingObject, FileSystemWatcher raises them on
            // thread-pool threads.
            watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// create singleton instance.
        /// </summary>
        /// <returns>the instance to cache meta manager;</returns>
        public static ImageFileListenerWatcher4Cache CreateInstance()
        {
            // The first call builds the watcher and starts it; every later call returns that same
            // object without creating a second watcher.
            if (_instance == null)
            {
                _instance = new ImageFileListenerWatcher4Cache();
            }

            return _instance;
        }
        #endregion

        // Define the event handlers. 
        public static void OnCreated(object sender, FileSystemEventArgs e)
        {
            // Lower-casing happens before every later comparison, so the warehouse lookups below
            // are made with lower-case keys.
            string string_fullName_drvLt = e.FullPath.ToLower();
            
            string folderPath_drvLt = AppCommon.getDirPathfromThis(string_fullName_drvLt);

            // A folder path rejected by this length check is dropped before TrimDriveLetter is
            // applied to it.
            if (!AppCommon.MightBePathDrvLtbyLength(folderPath_drvLt))
            {
                return;
            }

            string folderPath = AppCommon.TrimDriveLetter(folderPath_drvLt);

            // Both sides have the drive letter removed, so the check holds whatever letter the
            // drive gets at run time; events from sibling roots such as music or videos stop here.
            if (!AppCommon.IsSubFolderRecursive(folderPath, AppCommon.TrimDriveLetter(Constants.strurDriveMyPhotoFullPath)))
            {
                return;
            }

            string string_fullName = AppCommon.TrimDriveLetter(string_fullName_drvLt);
            // Only files that AppPanel.PicPanel counts as images continue; other files created in
            // the photo tree are ignored.
            if (!AppCommon.IsSpecificType(string_fullName, AppPanel.PicPanel))
            {
                return;
            }

            //Since here, the new "Add File"(or copied file) event is related to an image file,
            //so only add it in message queue container if and only if it not in the
            //current cache meta data warehouse.
            if (!CacheMetaManager.ImageMetaDataWarehouse.ContainsKey(folderPath))
            {
                // The folder has no entry in the warehouse yet, so no file in it can be cached and
                // the event is always queued.
                ListenedEventsContainer.send(e);
                return;
            }

            // The warehouse is two levels deep, folder key then file key, both drive-less and
            // lower-case; a create for a file already present in its folder's entry is dropped, so
            // a repeated create of a cached file puts nothing on the queue.
            if (!(CacheMetaManager.ImageMetaDataWarehouse[folderPath]).ContainsKey(string_fullName))
                ListenedEventsContainer.send(e);
        }

        // Define the event handlers. 
        public static void OnChanged(object sender, FileSystemEventArgs e)
        {
            // Unlike OnCreated, nothing here consults the warehouse: every qualifying attribute
            // change on an image in the photo tree is queued.
            string string_fullName_drvLt = e.FullPath.ToLower();
            
            string folderPath_drvLt = AppCommon.getDirPathfromThis(string_fullName_drvLt);

            if (!AppCommon.MightBePathDrvLtbyLength(folderPath_drvLt))
            {
                return;
            }

            string folderPath = AppCommon.TrimDriveLetter(folderPath_drvLt);
            
            if (!AppCommon.IsSubFolderRecursive(folderPath, AppCommon.TrimDriveLetter(Constants.strurDriveMyPhotoFullPath)))
            {
                return;
            }

            string string_fullName = AppCommon.TrimDriveLetter(string_fullName_drvLt);
            if (AppCommon.IsSpecificType(string_fullName, AppPanel.PicPanel))
            {
                ListenedEventsContainer.send(e);
            }
        }

        // Define the event handlers. 
        public static void OnDeleted(object sender, FileSystemEventArgs e)
        {
            // The file name is trimmed before the folder check because it is needed inside the
            // nested condition below.
            string string_fullName_drvLt = e.FullPath.ToLower();
            
            string folderPath_drvLt = AppCommon.getDirPathfromThis(string_fullName_drvLt);

            if (!AppCommon.MightBePathDrvLtbyLength(folderPath_drvLt))
            {
                return;
            }


            string folderPath = AppCommon.TrimDriveLetter(folderPath_drvLt);
            string string_fullName = AppCommon.TrimDriveLetter(string_fullName_drvLt);
            if (AppCommon.IsSubFolderRecursive(folderPath, AppCommon.TrimDriveLetter(Constants.strurDriveMyPhotoFullPath)))
            {
                // Deletes are queued whether or not the file was cached; whoever reads the queue
                // has to cope with removing something that is not there.
                if(AppCommon.IsSpecificType(string_fullName, AppPanel.PicPanel))
                {
                    ListenedEventsContainer.send(e);
                }
            }
        }

        // Define the event handlers. 
        public static void OnRenamed(object sender, FileSystemEventArgs e)
        {
            // This class's own OnDeleted and OnCreated are passed in, so a move reported as a
            // rename goes through the same folder and type filters as a real delete and create; on
            // true, nothing more is done here.
            if (AppCommon.HandOnMoveAsDeletedAndCreated(sender, (RenamedEventArgs)e, OnDeleted, OnCreated))
            {
                return;
            }
            // The watcher attaches this handler through a RenamedEventHandler, so the argument is
            // always a RenamedEventArgs and the cast holds.
            RenamedEventArgs _e = (RenamedEventArgs)e;
            string string_oldFullPath_drvLt = _e.OldFullPath.ToLower();

            // A rename here stays in its folder (a move was handed on above as a deletion and a
            // creation); the folder is taken from the old path.
            string folderPath_drvLt = AppCommon.getDirPathfromThis(string_oldFullPath_drvLt);

            string string_fullName_drvLt = _e.FullPath.ToLower();

            if (!AppCommon.MightBePathDrvLtbyLength(folderPath_drvLt))
            {
                return;
            }

            string folderPath = AppCommon.TrimDriveLetter(folderPath_drvLt);
            if (!AppCommon.IsSubFolderRecursive(folderPath, AppCommon.TrimDriveLetter(Constants.strurDriveMyPhotoFullPath)))
            {
                return;
            }

            // OldName is the event's name relative to the watched path, not the full old path used
            // for the folder above.
            string oldFileFname = AppCommon.TrimDriveLetter(_e.OldName);
            //only file rename events of image files are processed, either by the old or the new name.
            if (AppCommon.IsSpecificType(oldFileFname, AppPanel.PicPanel))
            {
                ListenedEventsContainer.send(e);
                return;
            }

            // Reached only when the old name was not an image, so renaming a.txt to a.jpg is
            // queued as a new image.
            if (AppCommon.IsSpecificType(string_fullName_drvLt, AppPanel.PicPanel))
            {
                ListenedEventsContainer.send(e);
            }
        } 
    }

    /// <summary>
    /// Same pipeline as the image watcher, applied to the music root and AppPanel.MusicPanel; all
    /// three file watchers watch the same MyFiles root, so one file event reaches each of them and
    /// their folder checks decide which one acts.
    /// </summary>
    public class MusicFileListenerWatcher4Cache
    {
        public static FileSystemWatcher watcher;
        private static int ListenedEventCounter = 50000;
        public static CacheMetaListenedMessageQueue ListenedEventsContainer = new CacheMetaListenedMessageQueue(ListenedEventCounter);
        #region singleton model
        private static volatile MusicFileListenerWatcher4Cache _instance = null;

        private MusicFileListenerWatcher4Cache()
        {
            watcher = new FileSystemWatcher();
            watcher.IncludeSubdirectories = true;
            watcher.Path = Constants.strurDriveMyFilesFullPath;

            // Same filter as the image watcher, so here too Changed reflects attribute changes
            // only.
            watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.Attributes;

            watcher.Created += new FileSystemEventHandler(OnCreated);
            watcher.Deleted += new FileSystemEventHandler(OnDeleted);
            watcher.Renamed += new RenamedEventHandler(OnRenamed);
            watcher.Changed += new FileSystemEventHandler(OnChanged);
            watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// create singleton instance.
        /// </summary>
        /// <returns>the instance to cache meta manager;</returns>
        public static MusicFileListenerWatcher4Cache CreateInstance()
        {
            if (_instance == null)
            {
                _instance = new MusicFileListenerWatcher4Cache();
            }

            return _instance;
        }
        #endregion

        // Define the event handlers. 
        public static void OnCreated(object sender, FileSystemEventArgs e)
        {
            // Both the folder and the file name are derived from the lower-cased path before any
            // check runs.
            string absFname = e.FullPath.ToLower();

            string absPath = AppCommon.getDirPathfromThis(absFname);

            if (!AppCommon.MightBePathDrvLtbyLength(absPath))
            {
                return;
            }

            string folderPath = AppCommon.TrimDriveLetter(absPath);
            string fullFname = AppCommon.TrimDriveLetter(absFname);

            // Only folders inside the music root, compared without drive letters, pass.
            if (!AppCommon.IsSubFolderRecursive(folderPath, AppCommon.TrimDriveLetter(Constants.strurDriveMyMusicFullPath)))
            {
                return;
            }

            if (!AppCommon.IsSpecificType(fullFname, AppPanel.MusicPanel))
            {
                return;
            }

            //Since here, the new "Add File"(or copied file) event is related to music file,
            //so only add it in message queue container if and only if it not in the
            //current cache meta data warehouse.
            if (!CacheMetaManager.MusicMetaDataWarehouse.ContainsKey(folderPath))
            {
                ListenedEventsContainer.send(e);
                return;
            }

            // Known folder and known file means the music cache already holds it, so the create is
            // ignored.
            if ((CacheMetaManager.MusicMetaDataWarehouse[folderPath]).ContainsKey(fullFname))
            {
                return;
            }

            ListenedEventsContainer.send(e);
        }

        // Define the event handlers. 
        public static void OnChanged(object sender, FileSystemEventArgs e)
        {
            // The drive-less file name is built before the length check here; its value is used
            // only after all checks pass.
            string absFname = e.FullPath.ToLower();
            string fullFname = AppCommon.TrimDriveLetter(absFname);

            string absPath = AppCommon.getDirPathfromThis(absFname);

            if (!AppCommon.MightBePathDrvLtbyLength(absPath))
            {
                return;
            }

            string folderPath = AppCommon.TrimDriveLetter(absPath);

            if (!AppCommon.IsSubFolderRecursive(folderPath, AppCommon.TrimDriveLetter(Constants.strurDriveMyMusicFullPath)))
            {
                return;
            }

            if (AppCommon.IsSpecificType(fullFname, AppPanel.MusicPanel))
            {
                ListenedEventsContainer.send(e);
            }
        }

        // Define the event handlers. 
        public static void OnDeleted(object sender, FileSystemEventArgs e)
        {
            // Deletes are queued for any music file under the root, cached or not.
            string absFname = e.FullPath.ToLower();

            string fullFname = AppCommon.TrimDriveLetter(absFname);
            string absPath = AppCommon.getDirPathfromThis(absFname);

            if (!AppCommon.MightBePathDrvLtbyLength(absPath))
            {
                return;
            }

            string folderPath = AppCommon.TrimDriveLetter(absPath);

            if (!AppCommon.IsSubFolderRecursive(folderPath, AppCommon.TrimDriveLetter(Constants.strurDriveMyMusicFullPath)))
            {
                return;
            }

            if (AppCommon.IsSpecificType(fullFname, AppPanel.MusicPanel))
            {
                ListenedEventsContainer.send(e);
            }
        }

        // Define the event handlers. 
        public static void OnRenamed(object sender, FileSystemEventArgs e)
        {
            // A move becomes this class's OnDeleted on the old path and OnCreated on the new one,
            // each filtered separately.
            if (AppCommon.HandOnMoveAsDeletedAndCreated(sender, (RenamedEventArgs)e, OnDeleted, OnCreated))
            {
                return;
            }
            RenamedEventArgs _e = (RenamedEventArgs)e;
            string absFname = _e.OldFullPath.ToLower();
            string fname = AppCommon.TrimDriveLetter(absFname);
            string absPath = AppCommon.getDirPathfromThis(absFname);
            // The new full name is trimmed and then lower-cased, while the old one is lower-cased
            // first; both end up drive-less and lower-case.
            string newFullName = AppCommon.TrimDriveLetter(_e.FullPath).ToLower();

            if (!AppCommon.MightBePathDrvLtbyLength(absPath))
            {
                return;
            }

            string folderPath = AppCommon.TrimDriveLetter(absPath);

            if (!AppCommon.IsSubFolderRecursive(folderPath, AppCommon.TrimDriveLetter(Constants.strurDriveMyMusicFullPath)))
            {
                return;
            }

            // The old name wins, so a rename is queued at most once: first when the old file was
            // music, otherwise when the new one is.
            if (AppCommon.IsSpecificType(fname, AppPanel.MusicPanel))
            {
                ListenedEventsContainer.send(e);
                return;
            }

            if (AppCommon.IsSpecificType(newFullName, AppPanel.MusicPanel))
            {
                ListenedEventsContainer.send(e);
            }
        }
    }

    /// <summary>
    /// Same pipeline again, this time for the videos root and AppPanel.VideoPanel, with the video
    /// warehouse consulted on create.
    /// </summary>
    public class VideoFileListenerWatcher4Cache
    {
        public static FileSystemWatcher watcher;
        private static int ListenedEventCounter = 50000;
        public static CacheMetaListenedMessageQueue ListenedEventsContainer = new CacheMetaListenedMessageQueue(ListenedEventCounter);

        #region singleton model
        private static volatile VideoFileListenerWatcher4Cache _instance = null;

        private VideoFileListenerWatcher4Cache()
        {
            watcher = new FileSystemWatcher();
            watcher.IncludeSubdirectories = true;
            // Shares the MyFiles root with the other watchers; the videos root is applied later,
            // in each handler.
            watcher.Path = Constants.strurDriveMyFilesFullPath;

            watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.Attributes;

            watcher.Created += new FileSystemEventHandler(OnCreated);
            watcher.Deleted += new FileSystemEventHandler(OnDeleted);
            watcher.Renamed += new RenamedEventHandler(OnRenamed);
            watcher.Changed += new FileSystemEventHandler(OnChanged);
            watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// create singleton instance.
        /// </summary>
        /// <returns>the instance to cache meta manager;</returns>
        public static VideoFileListenerWatcher4Cache CreateInstance()
        {
            if (_instance == null)
            {
                _instance = new VideoFileListenerWatcher4Cache();
            }

            return _instance;
        }
        #endregion

        // Define the event handlers. 
        public static void OnCreated(object sender, FileSystemEventArgs e)
        {
            string string_fullName_drvLt = e.FullPath.ToLower();

            string folderPath_drvLt = AppCommon.getDirPathfromThis(string_fullName_drvLt);

            if (!AppCommon.MightBePathDrvLtbyLength(folderPath_drvLt))
            {
                return;
            }

            string folderPath = AppCommon.TrimDriveLetter(folderPath_drvLt);

            string string_fullName = AppCommon.TrimDriveLetter(string_fullName_drvLt);

            // Only folders inside the videos root, compared without drive letters, pass.
            if (!AppCommon.IsSubFolderRecursive(folderPath, AppCommon.TrimDriveLetter(Constants.strurDriveMyVideosFullPath)))
            {
                return;
            }

            if (!AppCommon.IsSpecificType(string_fullName, AppPanel.VideoPanel))
            {
                return;
            }

            //Since here, the new "Add File"(or copied file) event is related to video file,
            //so only add it in message queue container if and only if it not in the
            //current cache meta data warehouse.

            if (!CacheMetaManager.VideoMetaDataWarehouse.ContainsKey(folderPath))
            {
                ListenedEventsContainer.send(e);
                return;
            }
            // A create for a file the video warehouse already lists for that folder is not queued
            // again.
            if ((CacheMetaManager.VideoMetaDataWarehouse[folderPath]).ContainsKey(string_fullName))
            {
                return;
            }
            
            ListenedEventsContainer.send(e);
        }

        // Define the event handlers. 
        public static void OnChanged(object sender, FileSystemEventArgs e)
        {
            // Every attribute change on a video under the root is queued, with no warehouse
            // lookup.
            string string_fullName_drvLt = e.FullPath.ToLower();

            string folderPath_drvLt = AppCommon.getDirPathfromThis(string_fullName_drvLt);

            if (!AppCommon.MightBePathDrvLtbyLength(folderPath_drvLt))
            {
                return;
            }

            string folderPath = AppCommon.TrimDriveLetter(folderPath_drvLt);

            string string_fullName = AppCommon.TrimDriveLetter(string_fullName_drvLt);

            if (!AppCommon.IsSubFolderRecursive(folderPath, AppCommon.TrimDriveLetter(Constants.strurDriveMyVideosFullPath)))
            {
                return;
            }

            if (!AppCommon.IsSpecificType(string_fullName, AppPanel.VideoPanel))
            {
                return;
            }

            ListenedEventsContainer.send(e);
        }

        // Define the event handlers. 
        public static void OnDeleted(object sender, FileSystemEventArgs e)
        {
            // Deletes are queued regardless of whether the video was ever cached.
            string string_fullName_drvLt = e.FullPath.ToLower();

            string folderPath_drvLt = AppCommon.getDirPathfromThis(string_fullName_drvLt);

            if (!AppCommon.MightBePathDrvLtbyLength(folderPath_drvLt))
            {
                return;
            }

            string folderPath = AppCommon.TrimDriveLetter(folderPath_drvLt);

            string string_fullName = AppCommon.TrimDriveLetter(string_fullName_drvLt);

            if (!AppCommon.IsSubFolderRecursive(folderPath, AppCommon.TrimDriveLetter(Constants.strurDriveMyVideosFullPath)))
            {
                return;
            }

            if (!AppCommon.IsSpecificType(string_fullName, AppPanel.VideoPanel))
            {
                return;
            }

            ListenedEventsContainer.send(e);
        }

        // Define the event handlers. 
        public static void OnRenamed(object sender, FileSystemEventArgs e)
        {
            // On true the move has already gone through OnDeleted and OnCreated of this class and
            // nothing else happens here.
            if (AppCommon.HandOnMoveAsDeletedAndCreated(sender, (RenamedEventArgs)e, OnDeleted, OnCreated))
            {
                return;
            }
            RenamedEventArgs _e = (RenamedEventArgs)e;
            string string_oldFullPath_drvLt = _e.OldFullPath.ToLower();
            // Unlike the image watcher, the old name checked below is the full old path without
            // its drive letter.
            string oldFileFname = AppCommon.TrimDriveLetter(string_oldFullPath_drvLt);

            string folderPath_drvLt = AppCommon.getDirPathfromThis(string_oldFullPath_drvLt);

            string string_fullName_drvLt = _e.FullPath.ToLower();

            if (!AppCommon.MightBePathDrvLtbyLength(folderPath_drvLt))
            {
                return;
            }

            string folderPath = AppCommon.TrimDriveLetter(folderPath_drvLt);

            if (!AppCommon.IsSubFolderRecursive(folderPath, AppCommon.TrimDriveLetter(Constants.strurDriveMyVideosFullPath)))
            {
                return;
            }

            // Old name first, new name second, so a rename that leaves or enters the video type is
            // queued exactly once.
            if (AppCommon.IsSpecificType(oldFileFname, AppPanel.VideoPanel))
            {
                ListenedEventsContainer.send(e);
                return;
            }

            if (AppCommon.IsSpecificType(string_fullName_drvLt, AppPanel.VideoPanel))
            {
                ListenedEventsContainer.send(e);
            }
        } 
    }

    /// <summary>
    /// Watches directories rather than files, across the whole MyFiles root, and queues every
    /// directory event it receives without folder or type filtering.
    /// </summary>
    public class MediaFolderListenerWatcher4Cache
    {
        public static FileSystemWatcher watcher;
        /// <summary>
        /// 2000 is provided to listening queue.
        /// </summary>
        private static int ListenedEventCounter = 2000;
        /// <summary>
        /// A separate queue from the three file queues, so folder events are consumed independently
        /// of file events.
        /// </summary>
        public static CacheMetaListenedMessageQueue ListenedEventsContainer = new CacheMetaListenedMessageQueue(ListenedEventCounter);
        #region singleton model
        private static volatile MediaFolderListenerWatcher4Cache _instance = null;

        private MediaFolderListenerWatcher4Cache()
        {
            watcher = new FileSystemWatcher();
            watcher.IncludeSubdirectories = true;
            watcher.Path = Constants.strurDriveMyFilesFullPath;

            // DirectoryName makes the watcher report directory create, delete and rename; no
            // Changed handler is attached, so LastWrite changes are raised but not handled.
            watcher.NotifyFilter = NotifyFilters.DirectoryName | NotifyFilters.LastWrite;

            watcher.Created += new FileSystemEventHandler(OnCreated);
            watcher.Deleted += new FileSystemEventHandler(OnDeleted);
            watcher.Renamed += new RenamedEventHandler(OnRenamed);
            watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// create singleton instance.
        /// </summary>
        /// <returns>the instance to cache meta manager;</returns>
        public static MediaFolderListenerWatcher4Cache CreateInstance()
        {
            if (_instance == null)
            {
                _instance = new MediaFolderListenerWatcher4Cache();
            }

            return _instance;
        }
        #endregion

        /// <summary>
        /// Any new directory anywhere under MyFiles is handled, not only ones inside a media root.
        /// </summary>
        public static void OnCreated(object sender, FileSystemEventArgs e)
        {// Define the event handlers. 
            string absFname = e.FullPath.ToLower();
            string fname = AppCommon.TrimDriveLetter(absFname);

            // The drive-less, lower-case folder path is registered with CacheMetaManager before
            // the event is put on the queue.
            CacheMetaManager.AddCrossWaitItem(fname);
            
            ListenedEventsContainer.send(e);
        }

        // Define the event handlers. 
        public static void OnDeleted(object sender, FileSystemEventArgs e)
        {
            // Deleted folders are queued as-is, with no registration step.
            ListenedEventsContainer.send(e);
        }

        // Define the event handlers. 
        public static void OnRenamed(object sender, FileSystemEventArgs e)
        {
            string absFname = e.FullPath.ToLower();
            string fname = AppCommon.TrimDriveLetter(absFname);

            // The rename event is queued unfiltered, carrying both the old and the new path.
            ListenedEventsContainer.send(e);
        }
    }

    /// <summary>
    /// Static helpers for video files: a first-frame image, a formatted duration and a check for
    /// the OS version.
    /// </summary>
    public class VideoThumbnailCreator
    {
        /// <summary>
        /// Cached result of DetectOSVersion; it stays null while no version has been recognized, so
        /// detection reruns on the next call in that case.
        /// </summary>
        private static string OSVersion;
        /// <summary>
        /// Always returns false; its signature fits the Image.GetThumbnailImageAbort delegate,
        /// where false means the thumbnail work should not be aborted.
        /// </summary>
        public static bool ThumbnailCallback()
        {
            return false;
        }

        /// <summary>
        /// Returns null for a missing file or when FrameGrabber throws for any reason; otherwise
        /// the frame it extracts at the position given by the .2 argument.
        /// </summary>
        public static System.Drawing.Image GetFirstFrame(string videoPathDrvLtLow)
        {
            try
            {
                // A missing file returns null here rather than relying on the grabber's exception.
                if (!System.IO.File.Exists(videoPathDrvLtLow))
                    return null;
                return FrameGrabber.GetFrameFromVideo(videoPathDrvLtLow, .2);
            }
            catch
            {
                //File damaged or timeSpan error, we don't know
                return null;
            }
        }

        /// <summary>
        /// Duration in seconds from DirectShow, formatted by TimeConvertor; a failed DirectShow
        /// read gives "" and TimeConvertor passes "" through, so callers get an empty string rather
        /// than an exception for that case.
        /// </summary>
        public static string getVideoDuration(string _videoPathDrvLt)
        {
            string durationStr = getDurationbyDirectShowLib(_videoPathDrvLt);
            durationStr = TimeConvertor(durationStr);
            
            return durationStr;
        }

        /// <summary>
        /// Renders the file into a DirectShow filter graph and reads IMediaPosition's duration, a
        /// double in seconds; any exception on the way gives "".
        /// </summary>
        private static string getDurationbyDirectShowLib(string _videoPathDrvLt)
        {
            DirectShowLib.FilterGraph fg = new DirectShowLib.FilterGraph();
            DirectShowLib.IGraphBuilder igb;
            DirectShowLib.IMediaPosition imp;
            double d = 0;
            try
            {
                igb = (DirectShowLib.IGraphBuilder)fg;
                // The file must be rendered into the graph before the graph can report a duration.
                igb.RenderFile(_videoPathDrvLt, null);

                imp = (DirectShowLib.IMediaPosition)igb;
                imp.get_Duration(out d);
                // The double is turned into text with the current culture, so the fraction
                // separator may be '.' or ','; TimeConvertor handles both.
                return d.ToString();
            }
            catch
            {
                return "";
            }
            finally
            {
                // The locals are cleared on every exit path, both after a successful read and
                // after a failure.
                imp = null;
                igb = null;
                fg = null;
            }
        }

       /// <summary>
       /// Maps Win32NT major and minor versions to a short label and caches it; other platforms and
       /// unrecognized majors leave the result null.
       /// </summary>
       private static string DetectOSVersion()
        {
            if (OSVersion != null)
                return OSVersion;
            else
            {
                System.OperatingSystem osInfo = System.Environment.OSVersion;
                //Unknown, Win32s, Win32Windows (Win9x), Win32NT (Windows NT 3.51 or later), WinCE and Xbox
                System.PlatformID platformID = osInfo.Platform;
                //platform NT Kernal object full version;
                System.Version version = osInfo.Version;
                //3.51, 4.0, 5.0, 5.1, 6.0, 6.1 correspond to
                //winNT 3.5/3.51, NT 4.0, win 2000, XP/2003, Vista, win7
                if (platformID == PlatformID.Win32NT)
                {
                    // Examples: 5.0 gives "2000", 5.1 or 5.2 gives "XP", 6.0 gives "Vista", and
                    // any 6.x with minor of at least 1 gives "7"; a major of 10 hits the default
                    // case and returns null.
                    switch (version.Major)
                    {
                        case 3:
                            OSVersion = "NT 3.51";
                            break;
                        case 4:
                            OSVersion = "NT 4.0";
                            break;
                        case 5:
                            if (version.Minor == 0)
                                OSVersion = "2000";
                            else
                                OSVersion = "XP";
                            break;
                        case 6:
                            if (version.Minor == 0)
                                OSVersion = "Vista";
                            else
                                OSVersion = "7";
                            break;
                        default:
                            break;
                    }
                }
                return OSVersion;
            }
        }
       /// <summary>
       /// True only for the labels "Vista" and "7"; when detection returns null, Equals throws and
       /// the catch turns that into false.
       /// </summary>
       public static bool IsWin7Vista()
       {
           try
           {
               string os = DetectOSVersion();
               if (os.Equals("Vista") || os.Equals("7"))
                   return true;
               return false;
           }
           catch
           {
               return false;
           }
       }


       /// <summary>
       /// Turns a seconds string into hh:mm:ss; null or "" gives "". The fraction is cut off, not
       /// rounded: "125.5" becomes 125, so h=0, m=2, s=5 and the result is "00:02:05".
       /// </summary>
       private static string TimeConvertor(string _seconds)
       {
           if (_seconds == null || _seconds == "")
               return "";
           int h = 0;//hour
           int m = 0;//minute
           int s = 0;//second
           string hour, minute, second, timeString;
           // Both separators are checked because the duration text may come from a culture that
           // writes "3725,0" instead of "3725.0".
           if (_seconds.Contains('.') || _seconds.Contains(','))
           {
               int nSeparatorIndex = _seconds.IndexOfAny(new char[] { '.', ',' });

               _seconds = _seconds.Substring(0, nSeparatorIndex);
           }
           // Whole seconds are split into hours, then minutes, then seconds: 3725 gives h=1,
           // leaving 125, then m=2, leaving 5, so s=5 and the result is "01:02:05".
           int ss = int.Parse(_seconds);
           h = ss / 3600;
           hour = h.ToString();
           ss -= h * 3600;
           m = ss / 60;
           minute = m.ToString();
           ss -= m * 60;
           s = ss;
           second = s.ToString();
           // Values under 10 get one leading zero so each part has two digits; hours of 100 or
           // more are printed with all their digits.
           if (m < 10) minute = "0" + m.ToString();
           if (s < 10) second = "0" + s.ToString();
           if (h < 10) hour = "0" + h.ToString();
           timeString = hour + ":" + minute +":"+ second;
           return timeString;
       }
    }
}
