/*
 * Watches one folder tree through a WatcherEx built from a WatcherInfo, and re-raises that
 * watcher's path-availability event as this class's own event. Calling FilesListener again with a
 * valid folder tears down the current watcher before starting the next, so each manager has at
 * most one active watcher. An empty or missing folder returns early and leaves the current watcher
 * running.
 */
using System;
using System.IO;
using System.Security.Permissions;
using FileWatcher;

namespace urDrive.Utility
{
    public class FileWatcherManager
    {
        private WatcherEx fileWatcher;

        /// <summary>
        /// Starting with an empty handler means raising the event never meets a null delegate, even
        /// when nobody has subscribed.
        /// </summary>
        public event WatcherExEventHandler EventPathAvailability = (s, e) => { };

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public void FilesListener(string strFolderFullPath)
        {
            // Any exception while building or starting the watcher is swallowed, so the caller
            // cannot tell a failed start from a good one. If the failure comes after the old
            // watcher was released, fileWatcher is left null.
            try
            {
                if (string.IsNullOrEmpty(strFolderFullPath) || !Directory.Exists(strFolderFullPath))
                {
                    return;
                }

                WatcherInfo info = new WatcherInfo();

                info.ChangesFilters =
                    NotifyFilters.FileName |
                    NotifyFilters.DirectoryName |
                    NotifyFilters.Attributes |
                    NotifyFilters.Size |
                    NotifyFilters.LastWrite |
                    NotifyFilters.LastAccess |
                    NotifyFilters.CreationTime |
                    NotifyFilters.Security;

                info.IncludeSubFolders = true;

                info.WatchesFilters =
                    WatcherChangeTypes.Changed |
                    WatcherChangeTypes.Created |
                    WatcherChangeTypes.Deleted |
                    WatcherChangeTypes.Renamed;

                info.WatchForDisposed = true;

                info.WatchForError = false;

                info.WatchPath = strFolderFullPath;

                info.BufferKBytes = 32;

                info.MonitorPathInterval = 2000;

                // Each call releases the previous watcher before replacing the watcher reference.
                if (fileWatcher != null)
                {
                    // Unsubscribing before Dispose stops a late event from the old watcher from
                    // being forwarded to subscribers.
                    fileWatcher.EventPathAvailability -= fileWatcher_EventPathAvailability;
                    IDisposable previousWatcher = fileWatcher as IDisposable;
                    if (previousWatcher != null)
                    {
                        previousWatcher.Dispose();
                    }
                    fileWatcher = null;
                }
                fileWatcher = new WatcherEx(info);
                fileWatcher.EventPathAvailability += new WatcherExEventHandler(fileWatcher_EventPathAvailability);
                fileWatcher.Start();
            }
            catch (Exception ex)
            { 
            
            }
           
            
        }

        private void fileWatcher_EventPathAvailability(object sender, WatcherExEventArgs e)
        {
            try
            {
                // Exceptions thrown by subscribers are caught here, so a failing handler does not
                // propagate back into the watcher that raised the event.
                EventPathAvailability(sender, e);
            }
            catch (Exception ex)
            { 
                
            }
        }
    }
}
