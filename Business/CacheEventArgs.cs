using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace urDrive.Business
{
    /// <summary>
    /// custom event args to carry the full path of an image and the path of its thumbnail
    /// </summary>
    public class ImageThumbChangedEventArgs : PropertyChangedEventArgs
    {
        public string fullPath;
        public string thumbnailPath;

        /// <summary>
        /// Both arguments must be strings or null; anything else throws InvalidCastException here.
        /// The full path becomes PropertyName.
        /// </summary>
        public ImageThumbChangedEventArgs(Object _fullPath, Object _thumbnailPath)
            : base((string)_fullPath)
        {
            this.fullPath = (string)_fullPath;
            this.thumbnailPath = (string)_thumbnailPath;
        }
    }

    /// <summary>
    /// custom event args to store the thumbnail path and image value in a private members and made available for instantiation
    /// via a simple constructro
    /// </summary>
    public class ImageThumbCacheEventArgs : PropertyChangedEventArgs
    {
        public string thumbnailPath;
        public Image Icon;


        /// <summary>
        /// The thumbnail path is the PropertyName; the Image reference is stored as given, so the
        /// receiver shares the same object.
        /// </summary>
        public ImageThumbCacheEventArgs(Object _thumbnailPath, Object _Icon)
            : base((string)_thumbnailPath)
        {
            this.thumbnailPath = (string)_thumbnailPath;
            this.Icon = (Image)_Icon;
        }
    }


    /// <summary>
    /// same custom eventargs for _image
    /// </summary>
    public class ImagePropertyChangedEventArgs : PropertyChangedEventArgs
    {
        public string fullPath;
        /// <summary>
        /// The path serves as both PropertyName and fullPath.
        /// </summary>
        public ImagePropertyChangedEventArgs(Object _fullPath):base((string)_fullPath)
        {
            this.fullPath = (string)_fullPath;
        }

    }

    /// <summary>
    /// same custom eventargs for _music
    /// </summary>
    public class MusicPropertyChangedEventArgs : PropertyChangedEventArgs
    {
        public string fullPath;
        public MusicPropertyChangedEventArgs(Object _fullPath)
            : base((string)_fullPath)
        {
            this.fullPath = (string)_fullPath;
        }

    }

    /// <summary>
    /// same custom eventargs for genre
    /// </summary>
    public class MusicGenreMusicAddedEventArgs : PropertyChangedEventArgs 
    {
        public bool isGenreName;
        public bool isAddition;
        public string musicPathorGenreName;
        /// <summary>
        /// The flags decide how the string is read: isGenreName says whether it is a genre name or
        /// a music path, and isAddition separates add from remove. Passing null for either flag
        /// throws on unboxing.
        /// </summary>
        public MusicGenreMusicAddedEventArgs(Object _isGenreName,Object _isAddition, object _musicPathorGenreName)
            : base((string)_musicPathorGenreName)
        {
            this.isGenreName = (bool)_isGenreName;
            this.isAddition = (bool)_isAddition;
            this.musicPathorGenreName = (string)_musicPathorGenreName;
        }
    }

    /// <summary>
    /// same custom eventargs for album
    /// </summary>
    public class MusicAlbumMusicAddedEventArgs : PropertyChangedEventArgs 
    {
        public bool isAlbumName;
        public bool isAddition;
        /// <summary>
        /// Kept private, so listeners read the album name or music path through PropertyName.
        /// </summary>
        private string musicPathorAlbum;
        /// <summary>
        /// As with genre, null flags throw NullReferenceException on unboxing and the string
        /// becomes PropertyName.
        /// </summary>
        public MusicAlbumMusicAddedEventArgs(Object _isAlbumName, Object _isAddition, object _musicPathorAlbum)
            : base((string)_musicPathorAlbum)
        {
            this.isAlbumName = (bool)_isAlbumName;
            this.isAddition = (bool)_isAddition;
            this.musicPathorAlbum = (string)_musicPathorAlbum;
        }
    }

    /// <summary>
    /// same custom eventargs for artist
    /// </summary>
    public class MusicArtistMusicAddedEventArgs : PropertyChangedEventArgs 
    {
        public bool isArtistName;
        public bool isAddition;
        /// <summary>
        /// Kept private, so listeners read the artist or music path through PropertyName.
        /// </summary>
        private string musicPathorArtists;
        public MusicArtistMusicAddedEventArgs(Object _isArtistName, Object _isAddition, object _musicPathorArtists)
            : base((string)_musicPathorArtists)
        {
            this.isArtistName = (bool)_isArtistName;
            this.isAddition = (bool)_isAddition;
            this.musicPathorArtists = (string)_musicPathorArtists;
        }
    }
}
