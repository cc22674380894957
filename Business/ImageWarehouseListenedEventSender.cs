/*
 * Keeps one shared sender that passes warehouse file-change notifications on to PropertyChanged
 * subscribers, filtered to a chosen folder. Callers set ListenedPath and IncludeSubdirectories,
 * then call NotifyPropertyChanged with a path that has no drive letter; the listened path is
 * trimmed the same way so both compare in one form.
 */
using System;
using System.ComponentModel;
using urDrive.Utility;
using System.IO;

namespace urDrive.Business
{
    public class ImageWarehouseListenedEventSender : INotifyPropertyChanged
    {
        private static volatile ImageWarehouseListenedEventSender _instance;
        public bool IncludeSubdirectories;
        /// <summary>
        /// While this stays empty, NotifyPropertyChanged raises nothing.
        /// </summary>
        public String ListenedPath = "";
        // Singleton
        private ImageWarehouseListenedEventSender()
        {
        }

        /// <summary>
        /// Returns the same instance on every call after the first one creates it.
        /// </summary>
        public static ImageWarehouseListenedEventSender CreateInstance()
        {
            if (_instance == null)
            {
                _instance = new ImageWarehouseListenedEventSender();
            }
            return _instance;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        // Create the OnPropertyChanged method to raise the event 
        public void NotifyPropertyChanged(string _fullPathnoDrvLt, imageMetaData _image, FileSystemEventArgs _eventArg)
        {
            if (PropertyChanged != null && ListenedPath != "")
            {
                // With subdirectories, a file anywhere in the folder tree matches; otherwise only
                // files directly in the folder do.
                if (IncludeSubdirectories)
                {
                    String _path = AppCommon.TrimDriveLetter(ListenedPath);
                    if (AppCommon.IsFileinFolderorSub(_path, _fullPathnoDrvLt))
                    {
                        PropertyChanged(this, new WarehouseNotifyUIEventArgs(_fullPathnoDrvLt, _image, _eventArg));
                    }
                }
                else
                {
                    String _path = AppCommon.TrimDriveLetter(ListenedPath);
                    if (AppCommon.IsFileJustinFoldernoSub(_path, _fullPathnoDrvLt))
                    {
                        PropertyChanged(this, new WarehouseNotifyUIEventArgs(_fullPathnoDrvLt, _image, _eventArg));
                    }
                }
            }

        }
    }

}
