/*
 * Holds one song's full path and the text the player shows for it (title, artist, album, total
 * time). The getters of IMp3PlayerInput hand back each value exactly as the constructor received
 * it.
 */
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
    /// <summary>
    /// A song handed to the MP3 player: its full path and the text the player shows.
    /// </summary>
    public class Mp3PlayerInput : IMp3PlayerInput
    {
        protected string _sFullPath;
        protected string _sTitle;
        protected string _sArtist;
        protected string _sAlbum;
        /// <summary>
        /// The total time is kept as a string; nothing here parses or checks it.
        /// </summary>
        protected string _sTotalTime;

        /// <summary>
        /// No argument is checked, so null or empty values are stored and returned as they are.
        /// </summary>
        public Mp3PlayerInput(string sFullPath, string sTitle, string sArtist, string sAlbum, string sTotalTime)
        {
            _sFullPath = sFullPath;
            _sTitle = sTitle;
            _sArtist = sArtist;
            _sAlbum = sAlbum;
            _sTotalTime = sTotalTime;
        }

        public string GetFullPath()
        {
            return _sFullPath;
        }

        public string GetTitle()
        {
            return _sTitle;
        }

        public string GetArtist()
        {
            return _sArtist;
        }

        public string GetAlbum()
        {
            return _sAlbum;
        }

        public string GetTotalTime()
        {
            return _sTotalTime;
        }
    }
}
