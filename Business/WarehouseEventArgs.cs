using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using urDrive.Utility;

namespace urDrive.Business
{
    /// <summary>
    /// a simple event args class to facilitate data transfer about the addition or deletion from the warehouse to the docking post
    /// </summary>
    public class WarehouseNotifyUIEventArgs : PropertyChangedEventArgs // custom event to send data
    {
        /// <summary>
        /// Never assigned by the constructor and so always null unless set afterwards; the path
        /// reaches listeners only through PropertyName.
        /// </summary>
        public string fullPath;
        public mediaMetaData media;
        public FileSystemEventArgs eventArg;
        /// <summary>
        /// The file system event travels with the metadata so the listener can tell a creation,
        /// change, deletion or rename apart.
        /// </summary>
        public WarehouseNotifyUIEventArgs(Object _fullPathnoDrvLt, Object _media, Object _eventArg)
            : base((string)_fullPathnoDrvLt)
        {
            this.media = (mediaMetaData)_media;
            this.eventArg = (FileSystemEventArgs)_eventArg;
        }
    }

    /// <summary>
    /// a custom event args factory to hold the data to be transferred across the docking post and notifies it to listeners
    /// </summary>
    public class PlaylistEventArgs : PropertyChangedEventArgs // custom event to send data
    {
        /// <summary>
        /// Never assigned by the constructor; the lowered path without drive letter is readable
        /// only as PropertyName.
        /// </summary>
        public string filePathnoDrvLtLow;
        public musicMetaData music;
        public PlaylistEventArgs(Object _filePathnoDrvLtLow, Object _musicMetaData)
            : base((string)_filePathnoDrvLtLow)
        {
            this.music = (musicMetaData)_musicMetaData;
        }
    }

    /// <summary>
    /// a concrete implementation of event args with a modified memberfunction for data transferable across 
    /// the docking post
    /// </summary>
    public class SearchNotifyEventArgs : PropertyChangedEventArgs // custom event to send data
    {
        /// <summary>
        /// Not set by the constructor; listeners get the path from PropertyName.
        /// </summary>
        public string filePathnoDrvLtLow;
        public FileMetaData file;
        public FileInfo fileinfo;
        /// <summary>
        /// The file metadata and FileInfo are stored as given, and either may be null.
        /// </summary>
        public SearchNotifyEventArgs(String _filePathnoDrvLtLow, FileMetaData _file, FileInfo _fileinfo)
            : base(_filePathnoDrvLtLow)
        {
            this.file = _file;
            this.fileinfo = _fileinfo;
        }
    }
}
