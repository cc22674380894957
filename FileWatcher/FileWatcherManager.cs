/*
 * Starts a folder watcher and turns its path-availability notification into an OnFileChanged call
 * with FileOperationType.PathAvailability and empty path strings. No other watcher event is
 * forwarded here. Either FilesListener overload builds a WatcherEx, subscribes the handler and
 * starts it, storing it in the single fileWatcher field, so a later call replaces the reference
 * held. A null, empty or missing folder returns without starting anything, and any exception
 * during setup is caught and dropped.
 */
using System;
using System.IO;

namespace FileWatcher
{
    public enum ArgumentType
    {
        FileSystem,
        Renamed,
        Error,
        StandardEvent,
        PathAvailability
    }
    public enum FileOperationType
    {
        Deleted, Renamed, Copy, Created, Changed, PathAvailability
    }

    public delegate void FileChanged(FileOperationType OperationType, string strFullPath, string strOldFullPath);

    public delegate void PathAvailabilityHandler(object sender, PathAvailablitiyEventArgs e);

    public delegate void WatcherExEventHandler(object sender, WatcherExEventArgs e);

    public class FileWatcherManager
    {
        WatcherEx fileWatcher;

        public event FileChanged OnFileChanged;

        public FileWatcherManager()
        {

        }

         /// <summary>
         /// Under code access security, this demand requires every caller in the stack to hold full
         /// trust before the method body runs.
         /// </summary>
         [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        public void FilesListener(string strFolderFullPath)
        {
            try
            {
                if (string.IsNullOrEmpty(strFolderFullPath) || !Directory.Exists(strFolderFullPath)) { return; }
                WatcherInfo info = new WatcherInfo();
                // Watches names, attributes, size, times and security of both files and folders in
                // every subfolder, and turns watcher errors off.
                info.ChangesFilters = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.Attributes | NotifyFilters.Size | NotifyFilters.LastWrite | NotifyFilters.LastAccess | NotifyFilters.CreationTime | NotifyFilters.Security;
                info.IncludeSubFolders = true;
                info.WatchesFilters = WatcherChangeTypes.All;
                info.WatchForDisposed = true;
                info.WatchForError = false;
                info.WatchPath = strFolderFullPath;
                info.BufferKBytes = 32;
                info.MonitorPathInterval = 2000;
                fileWatcher = new WatcherEx(info);
                fileWatcher.EventPathAvailability += new WatcherExEventHandler(fileWatcher_EventPathAvailability);
                fileWatcher.Start();

            }
            catch (Exception)
            {

            }

        }


        /// <summary>
        /// 文件夹侦听
        /// </summary>
        /// <param name="info"></param>
        /// <param name="strFolderFullPath"></param>
        public void FilesListener(WatcherInfo info,string strFolderFullPath)
        {
            try
            {
                // strFolderFullPath only decides whether to start; the folder actually watched is
                // whatever info.WatchPath already holds.
                if (string.IsNullOrEmpty(strFolderFullPath) || !Directory.Exists(strFolderFullPath)){ return;}
                fileWatcher = new WatcherEx(info);
                fileWatcher.EventPathAvailability += new WatcherExEventHandler(fileWatcher_EventPathAvailability);
                fileWatcher.Start();
            }
            catch (Exception)
            {
            }
        }


        private void fileWatcher_EventPathAvailability(object sender, WatcherExEventArgs e)
        {
            try
            {
                // The event arguments are not passed on, so subscribers get empty paths and learn
                // only that availability changed.
                OnFileChanged(FileOperationType.PathAvailability, "", "");
            }
            catch (Exception)
            {
            }
        }
    }









}
