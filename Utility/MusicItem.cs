using System.Drawing;

namespace urDrive.Utility
{
    /// <summary>
    /// One song of a playlist, as MusicLibrary.xml keeps it. FullPath is relative to the Music
    /// folder. Callers fill only some fields, so the text fields start empty.
    /// </summary>
    public class MusicItem
    {
        public string MusicName = "";
        public string FullPath = "";
        public string Title = "";
        public string Artist = "";
        public string Album = "";
        public string Time = "";
        public string Genre = "";
        public Image Cover;
    }

    /// <summary>
    /// A program of a panel that is downloaded and run on its own, per region.
    /// </summary>
    public class StandaloneSoftwareItem
    {
        public string Region = "";
        public string Name = "";
        public string Version = "";
        public string DownloadUrl = "";
        public string RelativePath = "";
    }
}
