// Stand-in for the WatcherEx library (WatcherEx, WatcherInfo, FileSystemWatcherEx), which can't be
// had. It watches a folder with a FileSystemWatcher and checks every MonitorPathInterval ms whether
// the folder is still there, raising EventPathAvailability when that changes (the drive watchdog).
using System;
using System.IO;
using System.Threading;

namespace FileWatcher
{
    public class WatcherInfo
    {
        public NotifyFilters ChangesFilters { get; set; }
        public bool IncludeSubFolders { get; set; }
        public WatcherChangeTypes WatchesFilters { get; set; }
        public bool WatchForDisposed { get; set; }
        public bool WatchForError { get; set; }
        public string WatchPath { get; set; }
        public int BufferKBytes { get; set; }
        public int MonitorPathInterval { get; set; }
    }

    public class FileSystemWatcherEx : FileSystemWatcher
    {
        public FileSystemWatcherEx(string path) : base(path)
        {
        }
    }

    public class WatcherEx
    {
        private readonly WatcherInfo info;
        private FileSystemWatcherEx watcher;
        private Timer monitor;
        private bool pathAvailable;

        public event WatcherExEventHandler EventPathAvailability;

        public WatcherEx(WatcherInfo info)
        {
            this.info = info;
        }

        /// <summary>
        /// Start never sets EnableRaisingEvents or hooks the watcher's events, so no file change is
        /// reported here, unlike the library, which reports changes in the folder. Only the
        /// folder's availability is reported.
        /// </summary>
        public void Start()
        {
            watcher = new FileSystemWatcherEx(info.WatchPath);
            watcher.NotifyFilter = info.ChangesFilters;
            watcher.IncludeSubdirectories = info.IncludeSubFolders;
            watcher.InternalBufferSize = info.BufferKBytes * 1024;
            pathAvailable = Directory.Exists(info.WatchPath);
            monitor = new Timer(CheckPath, null, info.MonitorPathInterval, info.MonitorPathInterval);
        }

        private void CheckPath(object state)
        {
            bool available = Directory.Exists(info.WatchPath);
            if (available == pathAvailable)
            {
                return;
            }
            pathAvailable = available;
            WatcherExEventHandler handler = EventPathAvailability;
            if (handler != null)
            {
                handler(this, new WatcherExEventArgs(watcher, new PathAvailablitiyEventArgs(available), ArgumentType.PathAvailability));
            }
        }
    }
}
