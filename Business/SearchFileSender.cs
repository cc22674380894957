/*
 * Keeps one shared sender that raises PropertyChanged for each reported search result, handing
 * subscribers the drive-less path, the file metadata and a FileInfo for the full path.
 */
using System.ComponentModel;
using urDrive.Utility;
using System.IO;

namespace urDrive.Business
{
    public class SearchFileSender : INotifyPropertyChanged
    {
        private static volatile SearchFileSender _instance;
        // Singleton
        private SearchFileSender()
        {
        }

        public static SearchFileSender CreateInstance()
        {
            if (_instance == null)
            {
                _instance = new SearchFileSender();
            }
            return _instance;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        // Create the OnPropertyChanged method to raise the event 
        public void NotifyPropertyChanged(string _filePathnoDrvLtLow, FileMetaData _file)
        {
            // The drive letter is added back so FileInfo points at the real file; this happens
            // even when nobody is subscribed.
            FileInfo _fileinfo = new FileInfo(AppCommon.AddDriveLetter(_filePathnoDrvLtLow));
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new SearchNotifyEventArgs(_filePathnoDrvLtLow, _file, _fileinfo));
            }
        }

    }
    
}
