using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace urDrive.Business
{
    /// <summary>
    /// singleton pattern implmentation for an associative array used to keep track of thumbnails path and images
    /// inherits from native dictionary structure exposed by the framework
    /// </summary>
    public class ScreenMediaThumb4MyFileProvider<Tkey, Tvalue> :
        Dictionary<Tkey, Tvalue>,INotifyPropertyChanged
    {
        /// <summary>
        /// One instance exists per closed generic type, so each Tkey/Tvalue pairing gets its own
        /// cache and its own listeners.
        /// </summary>
        private static volatile ScreenMediaThumb4MyFileProvider<Tkey, Tvalue> _instance;

        private ScreenMediaThumb4MyFileProvider() { }

        /// <summary>
        /// singleton pattern for easy/lazy creation
        /// </summary>
        public static ScreenMediaThumb4MyFileProvider<Tkey, Tvalue> CreateInstance()
        {
         
                // No lock guards this check, so two threads calling at once can each build an
                // instance; all mutators lock on a shared CacheMetaManager object rather than on
                // this instance.
                if (_instance == null)
            {
                    _instance = new ScreenMediaThumb4MyFileProvider<Tkey, Tvalue>();
            }

            return _instance;

        }

        /// <summary>
        /// the docking listener/observer gets this event once the "Add" is called to inform them that SS and SF should be refreshed noitifying changes 
        /// in real-time
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Injection of new thumbnail path as key into the array if the path is not present yet
        /// </summary>
        public void Add(Tkey key, Tvalue value)
        {
            // Listeners are raised while the lock is held, so a handler that calls back into this
            // cache from another thread and waits on it will block.
            lock (CacheMetaManager.ScreenMediaThumb4MyFileProviderLocker)
            {
                // A duplicate key is ignored silently and raises no event; use AddFileBruteForce
                // to replace an entry.
                if (!base.ContainsKey(key))
                {
                    base.Add(key, value);
                    NotifyPropertyChanged(key, value);
                }
            }
        }

        /// <summary>
        /// Same first-wins rule as Add but listeners are never told, so the UI only sees the entry
        /// on its next read.
        /// </summary>
        public void AddFilewithoutNotification(Tkey key, Tvalue value)
        {
            lock (CacheMetaManager.ScreenMediaThumb4MyFileProviderLocker)
            {
                if (!base.ContainsKey(key))
                {
                    base.Add(key, value);
                }
            }
        }

        /// <summary>
        /// using brute-force technique of having the new and old overwritten on the concurrent cachemeta for thumbnail whenever there are changes for the 
        /// same thumbnail path to be invoked in the SS and SF screen for real-time updation on the UI 
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddFileBruteForce(Tkey key, Tvalue value)
        {
            // Replacing an existing key always notifies, even when the new value equals the old
            // one.
            lock (CacheMetaManager.ScreenMediaThumb4MyFileProviderLocker)
            {
                if (!base.ContainsKey(key))
                {
                    base.Add(key, value);
                    NotifyPropertyChanged(key, value);
                }
                else
                {
                    // Remove then Add keeps the replaced entry observable as a single change, and
                    // one event is raised for both branches.
                    base.Remove(key);
                    base.Add(key, value);
                    NotifyPropertyChanged(key, value);
                }
            }
        }

        public void RemoveFilewithoutNotification(Tkey _key)
        {
            lock (CacheMetaManager.ScreenMediaThumb4MyFileProviderLocker)
            {
                if (base.ContainsKey(_key))
                {
                    base.Remove(_key);
                }
            }
        }

        /// <summary>
        /// A null list throws before anything is removed; missing keys are skipped.
        /// </summary>
        public void RemoveListwithoutNotification(List<Tkey> _list)
        {
            lock (CacheMetaManager.ScreenMediaThumb4MyFileProviderLocker)
            {
                foreach(Tkey _key in _list)
                {
                    if (base.ContainsKey(_key))
                    {
                        base.Remove(_key);
                    }
                }
            }
        }

        /// <summary>
        /// Querying for the existence of a thumbnail path
        /// </summary>
        /// <param name="key"> thumbnail path</param>
        /// <returns>true or false depending on the existence of the thumbnail path</returns>
        public bool ContainsKey(Tkey key)
        {
            // A result can be stale by the time the caller acts on it.
            lock (CacheMetaManager.ScreenMediaThumb4MyFileProviderLocker)
            {
                return base.ContainsKey(key);
            }
        }


        private void NotifyPropertyChanged(Tkey key, Tvalue value)
        {
            //pass the key and value over to the delegate bundled with the eventargs to be sent accross the docking listener!!
            if (PropertyChanged != null)
            {
                // The event args cast key to string and value to ImageWrapper4MyFile, so raising
                // an event for any other type pairing throws InvalidCastException while the lock
                // is still held.
                this.PropertyChanged(this, new MediaThumb4MyFileCacheEventArgs(key, value));
            }
        }
    }

    /// <summary>
    /// a custom event arg for the ScreenMediaThumb4MyFileProvider used to bundle the thumbnail path and the thumbnail
    /// holder object into a MediaThumb4MyFileCacheEventArgs object!
    /// </summary>
    public class MediaThumb4MyFileCacheEventArgs : PropertyChangedEventArgs
    {
        public string thumbnailPath;
        public ImageWrapper4MyFile imageWrapper;

        /// <summary>
        /// The path doubles as PropertyName, so handlers can switch on it without casting.
        /// </summary>
        public MediaThumb4MyFileCacheEventArgs(Object _thumbnailPath, Object _imageWrapper)
            : base((string)_thumbnailPath)
        {
            this.thumbnailPath = (string)_thumbnailPath;
            this.imageWrapper = (ImageWrapper4MyFile)_imageWrapper;
        }
    }
}
