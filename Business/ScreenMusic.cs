using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;

using urDrive.Utility;


namespace urDrive.Business
{
    /// <summary>
    /// This class updates the UI about the changes a Genre can notify.
    /// </summary>
    public class ScreenMusicGenreUpdater<Tkey, Tvalue> : Dictionary<Tkey, Dictionary<Tkey, Tvalue>>, INotifyPropertyChanged
    {
        /// <summary>
        /// Being static in a generic class, there is one instance per closed type:
        /// ScreenMusicGenreUpdater&lt;string, X&gt; and ScreenMusicGenreUpdater&lt;string, Y&gt;
        /// each keep their own.
        /// </summary>
        private volatile static ScreenMusicGenreUpdater<Tkey, Tvalue> _instance;
        /// <summary>
        /// Creates a new instance of screen music genre updater class.
        /// </summary>

        public ScreenMusicGenreUpdater()
        {

        }

        /// <summary>
        /// Gets a static instance of this singleton class.
        /// </summary>
        /// <returns>Returns a static instance of the ScreenMusicGenreUpdater class.</returns>

        public static ScreenMusicGenreUpdater<Tkey, Tvalue> CreateInstance()
        {
            // Builds the instance on first use and hands back the same one afterwards.
            if (_instance == null)
            {
                _instance = new ScreenMusicGenreUpdater<Tkey, Tvalue>();
            }
            return _instance;
        }

        /// <summary>
        /// Raised with MusicGenreMusicAddedEventArgs. The first flag is true for a whole genre and
        /// false for a single track. The second flag is true for an addition and false for a
        /// removal. The text is the genre name or the track path, turned into a string with
        /// ToString.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyGenreAdded(Tkey _genreName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new MusicGenreMusicAddedEventArgs(true, true, _genreName.ToString()));
            }
        }

        private void NotifyGenreMusicAdded(Tkey _musicPath)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new MusicGenreMusicAddedEventArgs(false, true, _musicPath.ToString()));
            }
        }

        private void NotifyGenreRemoved(Tkey _genreName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new MusicGenreMusicAddedEventArgs(true, false, _genreName.ToString()));
            }
        }

        private void NotifyGenreMusicRemoved(Tkey _musicPath)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new MusicGenreMusicAddedEventArgs(false, false, _musicPath.ToString()));
            }
        }

        /// <summary>
        /// Adds a music genre to the collection.
        /// </summary>
        /// <param name="genreName">MusicGenre Name</param>
        /// <param name="musicinThisGenre">Music collection in the newly added MusicGenre</param>

        public void AddGenre(Tkey genreName, Dictionary<Tkey, Tvalue> musicinThisGenre)
        {
            lock (CacheMetaManager.GenreWarehouseLocker)
            {
                if (!ContainsKey(genreName))
                {
                    this.Add(genreName, musicinThisGenre);
                    NotifyGenreAdded(genreName);
                }
            }
        }

        /// <summary>
        /// Removes a music genre from the collection.
        /// </summary>
        /// <param name="genreName">MusicGenre Name</param>

        public void RemoveGenre(Tkey genreName)
        {

            lock (CacheMetaManager.GenreWarehouseLocker)
            {
                if (ContainsKey(genreName))
                {
                    Remove(genreName);

                    NotifyGenreRemoved(genreName);
                }
            }

        }

        /// <summary>
        /// Adds a music in a music genre to the collection.
        /// </summary>
        /// <param name="genreName">MusicGenre Name</param>
        /// <param name="musicWrapper">Music</param>
        /// <param name="musicPathnoDrvLt">Music path</param>

        public void AddMusicinGenre(Tkey genreName, Tvalue musicWrapper, Tkey musicPathnoDrvLt)
        {
            // This lock is held while AddGenre or RemoveGenre takes GenreWarehouseLocker inside
            // it, so the order is always the track lock first, then the genre lock. Code that
            // takes both must keep that order.
            lock (CacheMetaManager.GenreMusicWarehouseLocker)
            {
                Dictionary<Tkey, Tvalue> music;
                if (ContainsKey(genreName))
                {
                    TryGetValue(genreName, out music);
                    if (!music.ContainsKey(musicPathnoDrvLt))
                    {
                        music.Add(musicPathnoDrvLt, musicWrapper);
                        NotifyGenreMusicAdded(musicPathnoDrvLt);
                    }
                }
                else
                {
                    music = new Dictionary<Tkey, Tvalue>();
                    // AddGenre raises the genre-added event while the new dictionary is still
                    // empty, so listeners see the genre before its first track and get the
                    // track-added event right after.
                    AddGenre(genreName, music);
                    music.Add(musicPathnoDrvLt, musicWrapper);
                    NotifyGenreMusicAdded(musicPathnoDrvLt);
                }
            }
        }

        /// <summary>
        /// Removes the music in a music genre from the collection.
        /// </summary>
        /// <param name="genreName">MusicGenre Name</param>
        /// <param name="musicPathnoDrvLtLow">Music path</param>

        public void RemoveMusicinGenre(Tkey genreName, Tkey musicPathnoDrvLtLow)
        {
            lock (CacheMetaManager.GenreMusicWarehouseLocker)
            {
                Dictionary<Tkey, Tvalue> music;

                if (ContainsKey(genreName))
                {
                    TryGetValue(genreName, out music);
                    // The null check lets a genre stored with a null track dictionary be skipped
                    // instead of throwing.
                    if (music != null && music.ContainsKey(musicPathnoDrvLtLow))
                    {
                        music.Remove(musicPathnoDrvLtLow);
                        NotifyGenreMusicRemoved(musicPathnoDrvLtLow);
                        if (music.Count == 0)
                        {
                            // The last track's removed event is raised before the genre's removed
                            // event, so a listener can tell the genre emptied out through a track
                            // removal. A genre is never left in the collection with zero tracks by
                            // this path.
                            RemoveGenre(genreName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as AddGenre, but no event is raised. Use this for bulk loading where the screen is
        /// refreshed afterwards as a whole.
        /// </summary>
        public void AddGenrenoSignal(Tkey genreName, Dictionary<Tkey, Tvalue> musicinThisGenre)
        {
            lock (CacheMetaManager.GenreWarehouseLocker)
            {
                if (!ContainsKey(genreName))
                {
                    this.Add(genreName, musicinThisGenre);
                }
            }
        }

        /// <summary>
        /// Removes a music genre from the collection.
        /// </summary>
        /// <param name="genreName">MusicGenre Name</param>

        public void RemoveGenrenoSignal(Tkey genreName)
        {

            lock (CacheMetaManager.GenreWarehouseLocker)
            {
                if (ContainsKey(genreName))
                {
                    Remove(genreName);
                }
            }

        }

        /// <summary>
        /// Adds a music in a music genre to the collection.
        /// </summary>
        /// <param name="genreName">MusicGenre Name</param>
        /// <param name="musicWrapper">Music</param>
        /// <param name="musicPathnoDrvLt">Music path</param>

        public void AddMusicinGenrenoSignal(Tkey genreName, Tvalue musicWrapper, Tkey musicPathnoDrvLt)
        {
            lock (CacheMetaManager.GenreMusicWarehouseLocker)
            {
                Dictionary<Tkey, Tvalue> music;
                if (ContainsKey(genreName))
                {
                    TryGetValue(genreName, out music);
                    if (!music.ContainsKey(musicPathnoDrvLt))
                    {
                        music.Add(musicPathnoDrvLt, musicWrapper);
                    }
                }
                else
                {
                    music = new Dictionary<Tkey, Tvalue>();
                    // Calls AddGenrenoSignal, so the genre is inserted under GenreWarehouseLocker,
                    // taken after GenreMusicWarehouseLocker.
                    AddGenrenoSignal(genreName, music);
                    music.Add(musicPathnoDrvLt, musicWrapper);
                }
            }
        }

        /// <summary>
        /// Removes the music in a music genre from the collection.
        /// </summary>
        /// <param name="genreName">MusicGenre Name</param>
        /// <param name="musicPathnoDrvLt">Music path</param>

        public void RemoveMusicinGenrenoSignal(Tkey genreName, Tkey musicPathnoDrvLt)
        {
            lock (CacheMetaManager.GenreMusicWarehouseLocker)
            {
                Dictionary<Tkey, Tvalue> music;

                if (ContainsKey(genreName))
                {
                    TryGetValue(genreName, out music);
                    if (music != null && music.ContainsKey(musicPathnoDrvLt))
                    {
                        music.Remove(musicPathnoDrvLt);
                        if (music.Count == 0)
                        {
                            RemoveGenrenoSignal(genreName);
                        }
                    }
                }
            }
        }
    }
	
    /// <summary>
    /// This class updates the UI about the changes a Album can notify.
    /// </summary>
    public class ScreenMusicAlbumUpdater<Tkey, Tvalue> : Dictionary<Tkey, Dictionary<Tkey, Tvalue>>, INotifyPropertyChanged
    {
        /// <summary>
        /// There is one instance for each closed generic type.
        /// </summary>
        private volatile static ScreenMusicAlbumUpdater<Tkey, Tvalue> _instance;
        /// <summary>
        /// Creates a new instance of screen music album updater class.
        /// </summary>

        public ScreenMusicAlbumUpdater()
        {

        }

        /// <summary>
        /// Gets a static instance of this singleton class.
        /// </summary>
        /// <returns>Returns a static instance of the ScreenMusicAlbumUpdater class.</returns>

        public static ScreenMusicAlbumUpdater<Tkey, Tvalue> CreateInstance()
        {
            if (_instance == null)
            {
                _instance = new ScreenMusicAlbumUpdater<Tkey, Tvalue>();
            }
            return _instance;
        }

        /// <summary>
        /// The event arguments use the same layout as in the genre updater: the first flag means a
        /// whole album rather than a track, and the second flag means added rather than removed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyAlbumAdded(Tkey _albumName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new MusicAlbumMusicAddedEventArgs(true, true, _albumName.ToString()));
            }
        }

        private void NotifyAlbumMusicAdded(Tkey _musicPath)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new MusicAlbumMusicAddedEventArgs(false, true, _musicPath.ToString()));
            }
        }

        private void NotifyAlbumRemoved(Tkey _albumName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new MusicAlbumMusicAddedEventArgs(true, false, _albumName.ToString()));
            }
        }

        private void NotifyAlbumMusicRemoved(Tkey _musicPath)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new MusicAlbumMusicAddedEventArgs(false, false, _musicPath.ToString()));
            }
        }

        /// <summary>
        /// Adds a music album to the collection.
        /// </summary>
        /// <param name="albumName">MusicAlbum Name</param>
        /// <param name="musicinThisAlbum">Music collection in the newly added MusicAlbum</param>

        public void AddAlbum(Tkey albumName, Dictionary<Tkey, Tvalue> musicinThisAlbum)
        {
            lock (CacheMetaManager.AlbumWarehouseLocker)
            {
                if (!ContainsKey(albumName))
                {
                    this.Add(albumName, musicinThisAlbum);
                    NotifyAlbumAdded(albumName);
                }
            }
        }

        /// <summary>
        /// Removes a music album from the collection.
        /// </summary>
        /// <param name="albumName">MusicAlbum Name</param>

        public void RemoveAlbum(Tkey albumName)
        {

            lock (CacheMetaManager.AlbumWarehouseLocker)
            {
                if (ContainsKey(albumName))
                {
                    Remove(albumName);

                    NotifyAlbumRemoved(albumName);
                }
            }

        }

        /// <summary>
        /// Adds a music in a music album to the collection.
        /// </summary>
        /// <param name="albumName">MusicAlbum Name</param>
        /// <param name="musicWrapper">Music</param>
        /// <param name="musicPathnoDrvLt">Music path</param>

        public void AddMusicinAlbum(Tkey albumName, Tvalue musicWrapper, Tkey musicPathnoDrvLt)
        {
            // The track lock is held while AddAlbum or RemoveAlbum takes AlbumWarehouseLocker, so
            // always take the track lock first and the album lock second.
            lock (CacheMetaManager.AlbumMusicWarehouseLocker)
            {
                Dictionary<Tkey, Tvalue> music;
                if (ContainsKey(albumName))
                {
                    TryGetValue(albumName, out music);
                    if (!music.ContainsKey(musicPathnoDrvLt))
                    {
                        music.Add(musicPathnoDrvLt, musicWrapper);
                        NotifyAlbumMusicAdded(musicPathnoDrvLt);
                    }
                }
                else
                {
                    music = new Dictionary<Tkey, Tvalue>();
                    // The album-added event is raised while the album is still empty, and the
                    // track-added event follows.
                    AddAlbum(albumName, music);
                    music.Add(musicPathnoDrvLt, musicWrapper);
                    NotifyAlbumMusicAdded(musicPathnoDrvLt);
                }
            }
        }

        /// <summary>
        /// Removes the music in a music album from the collection.
        /// </summary>
        /// <param name="albumName">MusicAlbum Name</param>
        /// <param name="musicPathnoDrvLtLow">Music path</param>

        public void RemoveMusicinAlbum(Tkey albumName, Tkey musicPathnoDrvLtLow)
        {
            lock (CacheMetaManager.AlbumMusicWarehouseLocker)
            {
                Dictionary<Tkey, Tvalue> music;

                if (ContainsKey(albumName))
                {
                    TryGetValue(albumName, out music);
                    if (music != null && music.ContainsKey(musicPathnoDrvLtLow))
                    {
                        music.Remove(musicPathnoDrvLtLow);
                        NotifyAlbumMusicRemoved(musicPathnoDrvLtLow);
                        if (music.Count == 0)
                        {
                            // The track removed event is raised first, then the album removed
                            // event.
                            RemoveAlbum(albumName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method and the other noSignal methods below match their signalled versions but
        /// raise no events.
        /// </summary>
        public void AddAlbumnoSignal(Tkey albumName, Dictionary<Tkey, Tvalue> musicinThisAlbum)
        {
            lock (CacheMetaManager.AlbumWarehouseLocker)
            {
                if (!ContainsKey(albumName))
                {
                    this.Add(albumName, musicinThisAlbum);
                }
            }
        }

        /// <summary>
        /// Removes a music album from the collection.
        /// </summary>
        /// <param name="albumName">MusicAlbum Name</param>

        public void RemoveAlbumnoSignal(Tkey albumName)
        {

            lock (CacheMetaManager.AlbumWarehouseLocker)
            {
                if (ContainsKey(albumName))
                {
                    Remove(albumName);
                }
            }

        }

        /// <summary>
        /// Adds a music in a music album to the collection.
        /// </summary>
        /// <param name="albumName">MusicAlbum Name</param>
        /// <param name="musicWrapper">Music</param>
        /// <param name="musicPathnoDrvLt">Music path</param>

        public void AddMusicinAlbumnoSignal(Tkey albumName, Tvalue musicWrapper, Tkey musicPathnoDrvLt)
        {
            lock (CacheMetaManager.AlbumMusicWarehouseLocker)
            {
                Dictionary<Tkey, Tvalue> music;
                if (ContainsKey(albumName))
                {
                    TryGetValue(albumName, out music);
                    if (!music.ContainsKey(musicPathnoDrvLt))
                    {
                        music.Add(musicPathnoDrvLt, musicWrapper);
                    }
                }
                else
                {
                    music = new Dictionary<Tkey, Tvalue>();
                    // The album is inserted under AlbumWarehouseLocker, taken after
                    // AlbumMusicWarehouseLocker.
                    AddAlbumnoSignal(albumName, music);
                    music.Add(musicPathnoDrvLt, musicWrapper);
                }
            }
        }

        /// <summary>
        /// Removes the music in a music album from the collection.
        /// </summary>
        /// <param name="albumName">MusicAlbum Name</param>
        /// <param name="musicPathnoDrvLt">Music path</param>

        public void RemoveMusicinAlbumnoSignal(Tkey albumName, Tkey musicPathnoDrvLt)
        {
            lock (CacheMetaManager.AlbumMusicWarehouseLocker)
            {
                Dictionary<Tkey, Tvalue> music;

                if (ContainsKey(albumName))
                {
                    TryGetValue(albumName, out music);
                    if (music != null && music.ContainsKey(musicPathnoDrvLt))
                    {
                        music.Remove(musicPathnoDrvLt);
                        if (music.Count == 0)
                        {
                            // An emptied album is still dropped, but silently.
                            RemoveAlbumnoSignal(albumName);
                        }
                    }
                }
            }
        }
    }
	
    /// <summary>
    /// This class updates the UI about the changes a Artist can notify.
    /// </summary>
    public class ScreenMusicArtistUpdater<Tkey, Tvalue> : Dictionary<Tkey, Dictionary<Tkey, Tvalue>>, INotifyPropertyChanged
    {
        /// <summary>
        /// There is one instance for each closed generic type.
        /// </summary>
        private volatile static ScreenMusicArtistUpdater<Tkey, Tvalue> _instance;
        /// <summary>
        /// Creates a new instance of screen music artist updater class.
        /// </summary>

        public ScreenMusicArtistUpdater()
        {

        }

        /// <summary>
        /// Gets a static instance of this singleton class.
        /// </summary>
        /// <returns>Returns a static instance of the ScreenMusicArtistUpdater class.</returns>

        public static ScreenMusicArtistUpdater<Tkey, Tvalue> CreateInstance()
        {
            if (_instance == null)
            {
                _instance = new ScreenMusicArtistUpdater<Tkey, Tvalue>();
            }
            return _instance;
        }

        /// <summary>
        /// The first flag means a whole artist rather than a track, and the second flag means added
        /// rather than removed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyArtistAdded(Tkey _artistName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new MusicArtistMusicAddedEventArgs(true, true, _artistName.ToString()));
            }
        }

        private void NotifyArtistMusicAdded(Tkey _musicPath)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new MusicArtistMusicAddedEventArgs(false, true, _musicPath.ToString()));
            }
        }

        private void NotifyArtistRemoved(Tkey _artistName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new MusicArtistMusicAddedEventArgs(true, false, _artistName.ToString()));
            }
        }

        private void NotifyArtistMusicRemoved(Tkey _musicPath)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new MusicArtistMusicAddedEventArgs(false, false, _musicPath.ToString()));
            }
        }

        /// <summary>
        /// Adds a music artist to the collection.
        /// </summary>
        /// <param name="artistName">MusicArtist Name</param>
        /// <param name="musicinThisArtist">Music collection in the newly added MusicArtist</param>

        public void AddArtist(Tkey artistName, Dictionary<Tkey, Tvalue> musicinThisArtist)
        {
            lock (CacheMetaManager.ArtistWarehouseLocker)
            {
                if (!ContainsKey(artistName))
                {
                    this.Add(artistName, musicinThisArtist);
                    NotifyArtistAdded(artistName);
                }
            }
        }

        /// <summary>
        /// Removes a music artist from the collection.
        /// </summary>
        /// <param name="artistName">MusicArtist Name</param>

        public void RemoveArtist(Tkey artistName)
        {

            lock (CacheMetaManager.ArtistWarehouseLocker)
            {
                if (ContainsKey(artistName))
                {
                    Remove(artistName);

                    NotifyArtistRemoved(artistName);
                }
            }

        }

        /// <summary>
        /// Adds a music in a music artist to the collection.
        /// </summary>
        /// <param name="artistName">MusicArtist Name</param>
        /// <param name="musicWrapper">Music</param>
        /// <param name="musicPathnoDrvLt">Music path</param>

        public void AddMusicinArtist(Tkey artistName, Tvalue musicWrapper, Tkey musicPathnoDrvLt)
        {
            // The track lock is held while AddArtist or RemoveArtist takes ArtistWarehouseLocker,
            // so always take the track lock first and the artist lock second.
            lock (CacheMetaManager.ArtistMusicWarehouseLocker)
            {
                Dictionary<Tkey, Tvalue> music;
                if (ContainsKey(artistName))
                {
                    TryGetValue(artistName, out music);
                    if (!music.ContainsKey(musicPathnoDrvLt))
                    {
                        music.Add(musicPathnoDrvLt, musicWrapper);
                        NotifyArtistMusicAdded(musicPathnoDrvLt);
                    }
                }
                else
                {
                    music = new Dictionary<Tkey, Tvalue>();
                    // The artist-added event is raised before the artist has any track, and the
                    // track-added event follows.
                    AddArtist(artistName, music);
                    music.Add(musicPathnoDrvLt, musicWrapper);
                    NotifyArtistMusicAdded(musicPathnoDrvLt);
                }
            }
        }

        /// <summary>
        /// Removes the music in a music artist from the collection.
        /// </summary>
        /// <param name="artistName">MusicArtist Name</param>
        /// <param name="musicPathnoDrvLtLow">Music path</param>

        public void RemoveMusicinArtist(Tkey artistName, Tkey musicPathnoDrvLtLow)
        {
            lock (CacheMetaManager.ArtistMusicWarehouseLocker)
            {
                Dictionary<Tkey, Tvalue> music;

                if (ContainsKey(artistName))
                {
                    TryGetValue(artistName, out music);
                    if (music != null && music.ContainsKey(musicPathnoDrvLtLow))
                    {
                        music.Remove(musicPathnoDrvLtLow);
                        NotifyArtistMusicRemoved(musicPathnoDrvLtLow);
                        if (music.Count == 0)
                        {
                            // The track removed event is raised first, then the artist removed
                            // event, so an artist never stays in the collection empty.
                            RemoveArtist(artistName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method and the other noSignal methods below match their signalled versions but
        /// raise no events.
        /// </summary>
        public void AddArtistnoSignal(Tkey artistName, Dictionary<Tkey, Tvalue> musicinThisArtist)
        {
            lock (CacheMetaManager.ArtistWarehouseLocker)
            {
                if (!ContainsKey(artistName))
                {
                    this.Add(artistName, musicinThisArtist);
                }
            }
        }

        /// <summary>
        /// Removes a music artist from the collection.
        /// </summary>
        /// <param name="artistName">MusicArtist Name</param>

        public void RemoveArtistnoSignal(Tkey artistName)
        {

            lock (CacheMetaManager.ArtistWarehouseLocker)
            {
                if (ContainsKey(artistName))
                {
                    Remove(artistName);
                }
            }

        }

        /// <summary>
        /// Adds a music in a music artist to the collection.
        /// </summary>
        /// <param name="artistName">MusicArtist Name</param>
        /// <param name="musicWrapper">Music</param>
        /// <param name="musicPathnoDrvLt">Music path</param>

        public void AddMusicinArtistnoSignal(Tkey artistName, Tvalue musicWrapper, Tkey musicPathnoDrvLt)
        {
            lock (CacheMetaManager.ArtistMusicWarehouseLocker)
            {
                Dictionary<Tkey, Tvalue> music;
                if (ContainsKey(artistName))
                {
                    TryGetValue(artistName, out music);
                    if (!music.ContainsKey(musicPathnoDrvLt))
                    {
                        music.Add(musicPathnoDrvLt, musicWrapper);
                    }
                }
                else
                {
                    music = new Dictionary<Tkey, Tvalue>();
                    // The artist is inserted under ArtistWarehouseLocker, taken after
                    // ArtistMusicWarehouseLocker.
                    AddArtistnoSignal(artistName, music);
                    music.Add(musicPathnoDrvLt, musicWrapper);
                }
            }
        }

        /// <summary>
        /// Removes the music in a music artist from the collection.
        /// </summary>
        /// <param name="artistName">MusicArtist Name</param>
        /// <param name="musicPathnoDrvLt">Music path</param>

        public void RemoveMusicinArtistnoSignal(Tkey artistName, Tkey musicPathnoDrvLt)
        {
            lock (CacheMetaManager.ArtistMusicWarehouseLocker)
            {
                Dictionary<Tkey, Tvalue> music;

                if (ContainsKey(artistName))
                {
                    TryGetValue(artistName, out music);
                    if (music != null && music.ContainsKey(musicPathnoDrvLt))
                    {
                        music.Remove(musicPathnoDrvLt);
                        if (music.Count == 0)
                        {
                            // An emptied artist is still dropped, but silently.
                            RemoveArtistnoSignal(artistName);
                        }
                    }
                }
            }
        }
    }
}
