/*
 * Forwards changes to video files to PropertyChanged handlers, but only for files under the folder
 * held in ListenedPath. Callers get the shared instance from CreateInstance, set ListenedPath and
 * IncludeSubdirectories, then call NotifyPropertyChanged for each change; both fields are read on
 * every call.
 */
using System.ComponentModel;
using urDrive.Utility;

namespace urDrive.Business
{
    public class VideoWarehouseListenedEventSender : INotifyPropertyChanged
    {
        private static volatile VideoWarehouseListenedEventSender _instance;

        private VideoWarehouseListenedEventSender()
        {}

        public static VideoWarehouseListenedEventSender CreateInstance(){
            if (_instance == null)
            {
                _instance = new VideoWarehouseListenedEventSender();
            }
            return _instance;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// An empty value turns notification off, so nothing is raised until a folder is set.
        /// </summary>
        public string ListenedPath = "";
        public bool IncludeSubdirectories = false;

        public void NotifyPropertyChanged(string _fullPathnoDrvLt,videoMetaData _video,System.IO.FileSystemEventArgs _eventArg)
        {
            if ( PropertyChanged != null && ListenedPath!="")
            {
                // The incoming path carries no drive letter, so ListenedPath is trimmed the same
                // way before comparing; this flag decides whether files in nested folders also
                // count.
                if (IncludeSubdirectories) {
                    string pthnodrvltS = urDrive.Utility.AppCommon.TrimDriveLetter(ListenedPath);
                    bool result = urDrive.Utility.AppCommon.IsFileinFolderorSub(pthnodrvltS, _fullPathnoDrvLt);
                    if (result) {
                        PropertyChanged(this, new WarehouseNotifyUIEventArgs(_fullPathnoDrvLt, _video, _eventArg));
                    }
                }
                else {
                    string pthnodrvltS = urDrive.Utility.AppCommon.TrimDriveLetter(ListenedPath);
                    bool result = urDrive.Utility.AppCommon.IsFileJustinFoldernoSub(pthnodrvltS, _fullPathnoDrvLt);
                    if (result) {
                        // Only files directly inside the listened folder reach handlers in this
                        // branch.
                        PropertyChanged(this, new WarehouseNotifyUIEventArgs(_fullPathnoDrvLt, _video, _eventArg));
                    }
                }
            }
        }
    }
}
