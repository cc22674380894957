/*
 * Holds music thumbnails in a dictionary guarded by
 * CacheMetaManager.ScreenMusicThumbnailProviderLocker. When Add inserts a new key, it raises
 * PropertyChanged with an ImageThumbCacheEventArgs holding the key and value.
 * AddFilewithoutNotification inserts silently, and removals never notify. The hidden ContainsKey
 * takes the same lock that its callers here already hold, which works because C# locks re-enter on
 * the same thread.
 */
using System.Collections.Generic;
using System.ComponentModel;
using urDrive.Utility;

namespace urDrive.Business
{
    public class ScreenMusicThumbProvider<Tkey, Tvalue> : Dictionary<Tkey, Tvalue>, INotifyPropertyChanged
    {
        private static volatile ScreenMusicThumbProvider<Tkey, Tvalue> _instance;
        /// <summary>
        /// 若不主动update，您只管增加键值对即可
        /// 若主动调用Update，那么Notify事件会主动知道
        /// </summary>

        public ScreenMusicThumbProvider()
        {

        }

        /// <summary>
        /// Every later call for this Tkey/Tvalue pair returns the same object.
        /// </summary>
        public static ScreenMusicThumbProvider<Tkey, Tvalue> CreateInstance()
        {
            if (_instance == null)
            {
                _instance = new ScreenMusicThumbProvider<Tkey, Tvalue>();
            }

            return _instance;
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// A key that is already present keeps its value and raises no event; only a new key
        /// notifies listeners.
        /// </summary>
        public new void Add(Tkey key, Tvalue value)
        {
            lock (CacheMetaManager.ScreenMusicThumbnailProviderLocker)
            {

                if (!this.ContainsKey(key))
                {
                    base.Add(key, value);
                    NotifyPropertyChanged(key, value);
                }

            }
        }

        public void RemoveFilewithoutNotification(Tkey _key)
        {
            lock (CacheMetaManager.ScreenMusicThumbnailProviderLocker)
            {

                if (this.ContainsKey(_key))
                {
                    this.Remove(_key);
                }
            }
        }

        /// <summary>
        /// Absent keys in the list are skipped, and a null list throws before any key is removed.
        /// </summary>
        public void RemoveListwithoutNotification(List<Tkey> _list)
        {
            lock (CacheMetaManager.ScreenMusicThumbnailProviderLocker)
            {

                foreach (Tkey _key in _list)
                {
                    if (this.ContainsKey(_key))
                    {
                        this.Remove(_key);
                    }
                }
            }
        }
        /// <summary>
        /// Adds without an event, keeping any existing value. This method takes the provider lock.
        /// </summary>
        public void AddFilewithoutNotification(Tkey key, Tvalue value)
        {
            lock (CacheMetaManager.ScreenMusicThumbnailProviderLocker)
            {
                if (!this.ContainsKey(key))
                {
                    base.Add(key, value);
                }
            }
        }

        /// <summary>
        /// Plain lookup under the provider lock.
        /// </summary>
        public new bool ContainsKey(Tkey key)
        {
            // Because this hides the base method, a call through a Dictionary reference bypasses
            // this lock.
            lock (CacheMetaManager.ScreenMusicThumbnailProviderLocker)
            {
                return base.ContainsKey(key);
            }
        }

        private void NotifyPropertyChanged(Tkey key, Tvalue value)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new ImageThumbCacheEventArgs(key, value));
            }
        }
    }

}
