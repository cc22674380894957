/*
 * Passes playlist changes to whoever handles PropertyChanged, through one shared instance from
 * CreateInstance; handlers get a PlaylistEventArgs carrying the drive-less path and music
 * metadata.
 */
using System.ComponentModel;
using urDrive.Utility;

namespace urDrive.Business
{
    public class MusicPlaylistSender : INotifyPropertyChanged
    {
        private static volatile MusicPlaylistSender _instance;

        private MusicPlaylistSender()
        {}

        /// <summary>
        /// Returns the single shared sender and builds it on the first call; the private
        /// constructor makes this the only way to get one.
        /// </summary>
        public static MusicPlaylistSender CreateInstance(){
            if (_instance == null)
            {
                _instance = new MusicPlaylistSender();
            }
            return _instance;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string _filePathnoDrvLtLow,musicMetaData _music)
        {
            if ( PropertyChanged != null )
            {
                // Raises PropertyChanged only when a handler is attached; otherwise the call does
                // nothing.
                PropertyChanged(this, new PlaylistEventArgs(_filePathnoDrvLtLow, _music));
            }
        }
    }
}
