/*
 * Holds the URL and the artist, track and album names of a song preview, and hands them to the
 * player through IMp3PlayerInput. Each getter returns its field as stored, so a value that was
 * never set comes back as an empty string.
 */
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary {
    public class PreviewSongInfo : IMp3PlayerInput {
        private string previewURL = string.Empty;
        private string preview_ArtistName = string.Empty;
        private string preview_TrackName = string.Empty;
        private string preview_AlbumName = string.Empty;

        public PreviewSongInfo() {
        }

        /// <summary>
        /// The setters store values without checks, so a null that is set is also returned.
        /// </summary>
        public string PreviewURL {
            get {
                return this.previewURL;
            }
            set {
                this.previewURL = value;
            }
        }

        public string Preview_ArtistName {
            get {
                return this.preview_ArtistName;
            }
            set {
                this.preview_ArtistName = value;
            }
        }

        public string Preview_TrackName {
            get {
                return this.preview_TrackName;
            }
            set {
                this.preview_TrackName = value;
            }
        }

        public string Preview_AlbumName {
            get {
                return this.preview_AlbumName;
            }
            set {
                this.preview_AlbumName = value;
            }
        }

        /// <summary>
        /// The preview URL serves as the playable path.
        /// </summary>
        public string GetFullPath() {
            return previewURL;
        }

        public string GetTitle() {
            return preview_TrackName;
        }

        public string GetArtist() {
            return preview_ArtistName;
        }

        public string GetAlbum() {
            return preview_AlbumName;
        }

        /// <summary>
        /// A fixed string, not taken from the URL or from any stream data.
        /// </summary>
        public string GetTotalTime() {
            return "00:30";
        }
    }
}
