/*
 * Wraps the event arguments from file system watcher notifications, search notifications and
 * playlist property changes in small classes that share one empty base, so they can all be handled
 * through that base type. Each wrapper keeps the argument object passed to its constructor in a
 * public field, unchecked, so a null argument is stored as null.
 */
using System.IO;
using System.ComponentModel;
using urDrive.Business;

namespace urDrive.Components
{
    #region Base Classes
    
    /// <summary>
    /// Declares no members, so a reference typed as this base exposes nothing until it is cast to a
    /// concrete wrapper.
    /// </summary>
    public class BufferedEventBase
    {
       
    }
    #endregion

    #region FileSystemWatcher Events

    public class FileSystemWatcherCreatedEvent : BufferedEventBase
    {
        public FileSystemEventArgs Args;
        public FileSystemWatcherCreatedEvent(FileSystemEventArgs args)
        {
            this.Args = args;
        }
    }
    
    public class SearchSystemNotifyEvent : BufferedEventBase
    {
        public SearchNotifyEventArgs Args;
        public SearchSystemNotifyEvent(SearchNotifyEventArgs args)
        {
            this.Args = args;
        }
    }

    public class FileSystemWatcherRenamedEvent : BufferedEventBase
    {
        /// <summary>
        /// RenamedEventArgs also carries the old name and path alongside the new ones.
        /// </summary>
        public RenamedEventArgs Args;
        public FileSystemWatcherRenamedEvent(RenamedEventArgs args)
        {
            this.Args = args;
        }
    }

    public class FileSystemWatcherDeletedEvent : BufferedEventBase
    {
        public FileSystemEventArgs Args;
        public FileSystemWatcherDeletedEvent(FileSystemEventArgs args)
        {
            this.Args = args;
        }
    }
    #endregion

    #region MusicPlaylist Event
    public class MusicPlaylistSenderEvent:BufferedEventBase
    {
        public PropertyChangedEventArgs Args;

        public MusicPlaylistSenderEvent(PropertyChangedEventArgs args)
        {
            this.Args = args;
        }

    }
    #endregion
}
