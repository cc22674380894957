using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Melrito;

namespace urDrive.Utility
{
    /// <summary>
    /// The state and helpers that every part of urDrive shares: the settings and captions pool,
    /// the panel lists from the server settings, and the message bus.
    /// </summary>
    public static class AppCommon
    {
        public static DataPoolsWrapper DataPool = new DataPoolsWrapper();

        /// <summary>
        /// The panels of ServerVarConfig_&lt;lang&gt;.xml; XMLHelper fills both lists with the same
        /// objects.
        /// </summary>
        public static List<objPanel> SavedPanels = new List<objPanel>();
        public static List<objPanel> SecondPanels = new List<objPanel>();

        /// <summary>
        /// Major.minor of the client, set by BaseSessionRequest.GetCurrentSoftwareVersion.
        /// </summary>
        public static string ClientVersionNumber = string.Empty;

        /// <summary>
        /// Set when the program closes because of a fault (such as the drive running out of room).
        /// </summary>
        public static bool ExitCauseByException = false;

        /// <summary>
        /// How often each banner was viewed or clicked, by panel, type ("View", "Click") and banner.
        /// </summary>
        public static Dictionary<string, int> DashBannerCounts = new Dictionary<string, int>();

        /// <summary>
        /// Counts one view or click of a banner.
        /// </summary>
        public static void RecodeDashBanner(AppPanel panel, string type, string bannerID)
        {
            string key = panel + "\t" + type + "\t" + bannerID;
            int nCount;
            DashBannerCounts.TryGetValue(key, out nCount);
            DashBannerCounts[key] = nCount + 1;
        }

        /// <summary>
        /// Frees the memory of objects no longer in use (pictures, players).
        /// </summary>
        public static void ReleaseMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// The panel on screen.
        /// </summary>
        public static AppPanel CurrentAppPanel = AppPanel.NONE;

        /// <summary>
        /// The number of lines the text wraps to in the given width.
        /// </summary>
        public static int GetStringLines(string sText, Graphics g, Font font, int nWidth)
        {
            SizeF size = g.MeasureString(sText ?? string.Empty, font, nWidth);
            return Math.Max(1, (int)Math.Ceiling(size.Height / font.GetHeight(g)));
        }

        /// <summary>
        /// The message bus between the parts of the program.
        /// </summary>
        public static Messenger mAppLevelMessenger = new Messenger();

        /// <summary>
        /// The app downloads; the main form initializes and starts it.
        /// </summary>
        public static DownloadManager urDriveDM = new DownloadManager();

        /// <summary>
        /// Set while any download is running, to animate the Downloads node.
        /// </summary>
        public static bool ExistDownloadingbObject = false;

        /// <summary>
        /// The downloads not yet over: waiting, running or paused.
        /// </summary>
        public static int DownloadingCounter
        {
            get
            {
                ArrayList jobs = new ArrayList();
                urDriveDM.JobStatusGetAll(ref jobs);
                int nCount = 0;
                foreach (statusPair job in jobs)
                {
                    switch (job.status)
                    {
                        case downloadStatus.init:
                        case downloadStatus.waitForResponse:
                        case downloadStatus.connectionBroken:
                        case downloadStatus.downloading:
                        case downloadStatus.waitRetry:
                        case downloadStatus.suspended:
                            nCount++;
                            break;
                    }
                }
                return nCount;
            }
        }

        /// <summary>
        /// A folder the program has just created; the tree selects it when it appears, and the
        /// list opens its name for editing.
        /// </summary>
        public static string NewFolderFullPath = string.Empty;

        /// <summary>
        /// Set while a media library node is selected: a list may not take back its own drag.
        /// </summary>
        public static bool DisableCursorDraggingStatus = false;

        private static bool _bFileCopyInProgress = false;

        /// <summary>
        /// Set while files dropped on a list are being copied in, so the lists show them sooner.
        /// </summary>
        public static bool GetFileCopyInProgress()
        {
            return _bFileCopyInProgress;
        }

        public static void SetFileCopyInProgress(bool bInProgress)
        {
            _bFileCopyInProgress = bInProgress;
        }

        /// <summary>
        /// The program's main window, the first of its open windows; null before one opens.
        /// </summary>
        public static System.Windows.Forms.Form GetMainForm()
        {
            return System.Windows.Forms.Application.OpenForms.Count > 0 ? System.Windows.Forms.Application.OpenForms[0] : null;
        }

        /// <summary>
        /// A path for a new folder of that name in the folder, numbered "name (2)", "name (3)"...
        /// when the name is taken.
        /// </summary>
        public static string GenerateUniqueNewFolderPath(string sParentFolder, string sName)
        {
            string sBase = sParentFolder.TrimEnd('\\', '/') + "\\" + sName;
            string sPath = sBase;
            for (int i = 2; Directory.Exists(sPath) || File.Exists(sPath); i++)
            {
                sPath = sBase + " (" + i + ")";
            }
            return sPath;
        }

        /// <summary>
        /// Whether the name in the path, without its extension, is empty or only dots and spaces,
        /// as ".txt".
        /// </summary>
        public static bool IsFileNameConsideredEmpty(string sPath)
        {
            string sName = getFileNamefromThis(sPath);
            string sExtension = Path.GetExtension(sName);
            return sName.Substring(0, sName.Length - sExtension.Length).Trim(' ', '.').Length == 0;
        }

        /// <summary>
        /// Whether the folder is one the program keeps on the drive: its own folder or a library
        /// folder (Photos, Music, Video, Apps, Favorites). These may not be deleted or renamed.
        /// </summary>
        public static bool IsUrDriveSystemFolder(string sPath)
        {
            string[] systemFolders = new string[] { Constants.strurDriveMyPhotoFullPath, Constants.strurDriveMyMusicFullPath,
                Constants.strurDriveMyVideosFullPath, Constants.strurDriveMyAppsFullPath, Constants.strurDriveFavoritesFullPath,
                Path.GetFullPath(System.Windows.Forms.Application.StartupPath + @"\..") };
            foreach (string sFolder in systemFolders)
            {
                if (string.Compare(ComparablePath(sFolder), ComparablePath(sPath)) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Puts the drive back in front of a path stored without it (as "\Music\a.mp3"). The
        /// stored paths are in lower case, as the drive's file system ignores case; where it does
        /// not, each part of the path takes the case it has on the drive.
        /// </summary>
        public static string AddDriveLetter(string sPathNoDriveLetter)
        {
            string sPath = HasDriveLetter(sPathNoDriveLetter) ? sPathNoDriveLetter.Substring(DriveRoot.Length) : sPathNoDriveLetter;
            string sFullPath = DriveRoot;
            int nStart = 0;
            while (nStart <= sPath.Length)
            {
                int nEnd = sPath.IndexOfAny(new char[] { '\\', '/' }, nStart);
                if (nEnd < 0)
                {
                    nEnd = sPath.Length;
                }
                string sPart = sPath.Substring(nStart, nEnd - nStart);
                string sNext = sFullPath + sPart;
                if (sPart.Length > 0 && !File.Exists(sNext) && !Directory.Exists(sNext) && Directory.Exists(sFullPath))
                {
                    sPart = Directory.GetFileSystemEntries(sFullPath).Select(Path.GetFileName)
                        .FirstOrDefault(n => string.Equals(n, sPart, StringComparison.OrdinalIgnoreCase)) ?? sPart;
                }
                sFullPath += sPart + (nEnd < sPath.Length ? sPath.Substring(nEnd, 1) : string.Empty);
                nStart = nEnd + 1;
            }
            return sFullPath;
        }

        /// <summary>
        /// Whether the file's extension is one of the photo, music or video kinds the panel
        /// shows; false for other panels.
        /// </summary>
        public static bool IsSpecificType(string sFullName, AppPanel panel)
        {
            string sExtension = Path.GetExtension(sFullName).ToLower();
            switch (panel)
            {
                case AppPanel.apd_Photo:
                    return DataPool.lstPhotoFilter.Contains(sExtension);
                case AppPanel.apd_Music:
                    return DataPool.lstMusicFilter.Contains(sExtension);
                case AppPanel.apd_Video:
                    return DataPool.lstVideoFilter.Contains(sExtension);
                default:
                    return false;
            }
        }

        /// <summary>
        /// The caption for a navigation tree node, by the node's name; empty for a name without
        /// one.
        /// </summary>
        public static string GetLocalizationTextByNodName(string sNodName)
        {
            DataPoolsWrapper.UrDriveVariables pool = DataPool.urDriveVarPool;
            switch ((sNodName ?? string.Empty).ToUpper())
            {
                case "MYFILES": return pool.URDRIVE_MODULE_MYFILES;
                case "PHOTOS": return pool.URDRIVE_MODULE_MYPHOTOS_LIBRARY;
                case "PHOTOALBUMNS": return pool.URDRIVE_MODULE_MYALBUMS;
                case "ALLMYPHOTOS": return pool.URDRIVE_MODULE_ALLMYPHOTOS;
                case "ALLMYALBUMS": return pool.URDRIVE_MODULE_ALLMYALBUMS;
                case "VIDEOS": return pool.URDRIVE_MODULE_MYVIDEOS_LIBRARY;
                case "VIDEOCOLLECTIONS": return pool.URDRIVE_MODULE_MYVIDEOCOLLECTIONS;
                case "ALLMYVIDEOS": return pool.URDRIVE_MODULE_ALLMYVIDEOS;
                case "ALLMYVIDEOSCOLLECTIONS": return pool.URDRIVE_MODULE_ALLMYVIDEOSCOLLECTIONS;
                case "MUSIC": return pool.URDRIVE_MODULE_LIBRARY;
                case "PLAYLISTS": return pool.URDRIVE_MODULE_MYPLAYLISTS;
                case "STORE": return pool.URDRIVE_MODULE_STORE;
                case "APPSTORE": return pool.URDRIVE_MODULE_APPSTORE;
                case "MUSICSTORE": return pool.URDRIVE_MODULE_MUSICSTORE;
                case "APPS": return pool.URDRIVE_MODULE_APPS;
                case "DOWNLOADS": return pool.URDRIVE_MODULE_DOWNLOADS;
                case "PURCHASEDAPPS": return pool.URDRIVE_MODULE_PURCHASEDAPPS;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// A panel's downloaded icon or banner from Resources\HomePage, or null when it is not
        /// there. The file is read into memory, so it stays free to be replaced.
        /// </summary>
        public static Image GetImageFullPathFromDownloadImageForPanels(string imageName)
        {
            string path = Constants.strurDriveHomePageFullPath + imageName;
            if (string.IsNullOrEmpty(imageName) || !File.Exists(path))
            {
                return null;
            }
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
        }

        /// <summary>
        /// The text a media property shows until it is read.
        /// </summary>
        public static string unknown = "unknown";

        /// <summary>
        /// The app downloads of Config\DMConfig.xml, and the music store downloads.
        /// </summary>
        public static System.Data.DataTable DMDataSource;
        public static System.Data.DataTable DMMusicStore;

        /// <summary>
        /// The root of the drive the program runs from, for example "E:\".
        /// </summary>
        public static string DriverLetter { get; set; }

        /// <summary>
        /// Set when the music store serves this country; its tree nodes show only then.
        /// </summary>
        public static bool IsMusicStoreAvaiable = false;

        /// <summary>
        /// The account signed in, or one whose sign-in failed.
        /// </summary>
        public static UrFoozUser currentUrFoozUser = new UrFoozUser();

        private static string DriveRoot
        {
            get { return Constants.strurDriveDriveLetter.TrimEnd('\\', '/'); }
        }

        private static bool HasDriveLetter(string sPath)
        {
            return sPath != null && sPath.StartsWith(DriveRoot, StringComparison.OrdinalIgnoreCase)
                && (sPath.Length == DriveRoot.Length || sPath[DriveRoot.Length] == '\\' || sPath[DriveRoot.Length] == '/');
        }

        /// <summary>
        /// A path on the drive without the drive (as "\Music\a.mp3"), so that it stays the same
        /// under another drive letter; other paths come back as they are.
        /// </summary>
        public static string TrimDriveLetter(string sPath)
        {
            return HasDriveLetter(sPath) ? sPath.Substring(DriveRoot.Length) : sPath;
        }

        public static string TrimDriveLetterVersion2(string sPath)
        {
            return TrimDriveLetter(sPath);
        }

        /// <summary>
        /// Whether the path is long enough to hold the drive; the second form, to hold more than it.
        /// </summary>
        public static bool MightBePathDrvLtbyLength(string sPath)
        {
            return sPath != null && sPath.Length >= DriveRoot.Length;
        }

        public static bool MightBePathDrvLtbyLength2(string sPath)
        {
            return sPath != null && sPath.Length > DriveRoot.Length + 1;
        }

        /// <summary>
        /// The folder part of a path, without the last separator.
        /// </summary>
        public static string getDirPathfromThis(string sPath)
        {
            int nIndex = sPath.LastIndexOfAny(new char[] { '\\', '/' });
            return nIndex < 0 ? string.Empty : sPath.Substring(0, nIndex);
        }

        public static string getFileNamefromThis(string sPath)
        {
            return sPath.Substring(sPath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
        }

        /// <summary>
        /// Mono reports a file moved to another folder as one Renamed event, where Windows reports a
        /// deletion and a creation: such a move is handed to the watcher's two handlers as those.
        /// Gives whether it was one.
        /// </summary>
        public static bool HandOnMoveAsDeletedAndCreated(object sender, RenamedEventArgs e, FileSystemEventHandler onDeleted, FileSystemEventHandler onCreated)
        {
            if (getDirPathfromThis(e.OldFullPath) == getDirPathfromThis(e.FullPath))
            {
                return false;
            }
            onDeleted(sender, new FileSystemEventArgs(WatcherChangeTypes.Deleted, getDirPathfromThis(e.OldFullPath), getFileNamefromThis(e.OldFullPath)));
            onCreated(sender, new FileSystemEventArgs(WatcherChangeTypes.Created, getDirPathfromThis(e.FullPath), getFileNamefromThis(e.FullPath)));
            return true;
        }

        /// <summary>
        /// The extension without its dot, as "mp3".
        /// </summary>
        public static string GetExtensionfromPath(string sPath)
        {
            return Path.GetExtension(sPath).TrimStart('.');
        }

        private static string ComparablePath(string sPath)
        {
            return sPath.Replace('\\', '/').TrimEnd('/').ToLower();
        }

        /// <summary>
        /// Whether the folder is the parent folder or lies anywhere below it; case and the kind of
        /// separator do not count.
        /// </summary>
        public static bool IsSubFolderRecursive(string sSubFolder, string sParentFolder)
        {
            string sSub = ComparablePath(sSubFolder);
            string sParent = ComparablePath(sParentFolder);
            return sSub == sParent || sSub.StartsWith(sParent + "/");
        }

        public static bool IsFileinFolderorSub(string sFolder, string sFile)
        {
            return IsSubFolderRecursive(getDirPathfromThis(sFile), sFolder);
        }

        public static bool IsFileJustinFoldernoSub(string sFolder, string sFile)
        {
            return ComparablePath(getDirPathfromThis(sFile)) == ComparablePath(sFolder);
        }

        /// <summary>
        /// The path with the old folder at its start replaced by the new one (after a folder was
        /// renamed or moved); a path outside the old folder comes back as it is.
        /// </summary>
        public static string ReplaceOldFolderwithNewFolder(string sPath, string sOldFolder, string sNewFolder)
        {
            if (!IsSubFolderRecursive(sPath, sOldFolder))
            {
                return sPath;
            }
            return sNewFolder.TrimEnd('\\', '/') + sPath.Substring(sOldFolder.TrimEnd('\\', '/').Length);
        }

        /// <summary>
        /// The library a file belongs to, by its extension.
        /// </summary>
        public static MediaTypeEnum getMediaType(string sPath)
        {
            if (IsSpecificType(sPath, AppPanel.PicPanel)) return MediaTypeEnum.Image;
            if (IsSpecificType(sPath, AppPanel.MusicPanel)) return MediaTypeEnum.Music;
            if (IsSpecificType(sPath, AppPanel.VideoPanel)) return MediaTypeEnum.Video;
            return MediaTypeEnum.Other;
        }

        public static string GetFileFactSize(long Size)
        {
            return prinoDor.prinoDorBLL.FileManager.GetFileFactSize(Size);
        }

        /// <summary>
        /// Marks the panel's own folder on the drive as a system folder, if it is there.
        /// </summary>
        /// <summary>
        /// Makes the drive's folder of the panel (Photos, Music, Video) again if it was removed.
        /// </summary>
        public static void CreateSystemFolderByAppPanel(AppPanel panel)
        {
            string sFolder = null;
            switch (panel)
            {
                case AppPanel.apd_Photo:
                    sFolder = Constants.strurDriveMyPhotoFullPath;
                    break;
                case AppPanel.apd_Music:
                case AppPanel.apd_MusicAlbum:
                case AppPanel.apd_MusicAlbumPlaylist:
                    sFolder = Constants.strurDriveMyMusicFullPath;
                    break;
                case AppPanel.apd_Video:
                    sFolder = Constants.strurDriveMyVideosFullPath;
                    break;
            }
            if (sFolder != null)
            {
                Directory.CreateDirectory(sFolder);
            }
        }

        public static void LockurDriveSystemFolders(AppPanel panel)
        {
            string sFolder = null;
            switch (panel)
            {
                case AppPanel.BannerManagerPanel:
                    sFolder = Constants.strBanersFullpath;
                    break;
                case AppPanel.UPanelUWBAppLay:
                    sFolder = Constants.strurDriveMyAppsFullPath;
                    break;
                case AppPanel.Favorites:
                    sFolder = Constants.strurDriveFavoritesFullPath;
                    break;
            }
            if (sFolder != null && Directory.Exists(sFolder))
            {
                DirectoryInfo dirInfo = new DirectoryInfo(sFolder);
                dirInfo.Attributes |= FileAttributes.System;
            }
        }
    }
}
