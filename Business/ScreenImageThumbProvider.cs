/*
 * Holds image thumbnails in a dictionary guarded by
 * CacheMetaManager.ScreenImageThumbnailProviderLocker, raising PropertyChanged with an
 * ImageThumbCacheEventArgs that carries both key and value. Add keeps the first value for a key,
 * AddFileBruteForce replaces it, and AddFilewithoutNotification stores it silently; removals never
 * notify. The locked ContainsKey is called by the other methods while they already hold that lock,
 * which works because C# locks can be re-entered on the same thread.
 */
using System.Collections.Generic;
using System.ComponentModel;
using urDrive.Utility;

namespace urDrive.Business
{
    public class ScreenImageThumbProvider<Tkey, Tvalue> : Dictionary<Tkey, Tvalue>, INotifyPropertyChanged
    {
        private static volatile ScreenImageThumbProvider<Tkey, Tvalue> _instance;
        /// <summary>
        /// 若不主动update，您只管增加键值对即可
        /// 若主动调用Update，那么Notify事件会主动知道
        /// </summary>

        public ScreenImageThumbProvider()
        {

        }

        public static ScreenImageThumbProvider<Tkey, Tvalue> CreateInstance()
        {
            if (_instance == null)
            {
                _instance = new ScreenImageThumbProvider<Tkey, Tvalue>();
            }

            return _instance;
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        public new void Add(Tkey key, Tvalue value)
        {
            lock (CacheMetaManager.ScreenImageThumbnailProviderLocker)
            {

                // This call goes to the locked ContainsKey below, and re-entering the lock already
                // held here succeeds.
                if (!this.ContainsKey(key))
                {
                    base.Add(key, value);
                    NotifyPropertyChanged(key, value);
                }

            }
        }

        public void RemoveFilewithoutNotification(Tkey _key)
        {
            lock (CacheMetaManager.ScreenImageThumbnailProviderLocker)
            {

                // An absent key makes this a no-op, and the removal itself uses the inherited
                // Remove.
                if (this.ContainsKey(_key))
                {
                    this.Remove(_key);
                }
            }
        }

        public void RemoveListwithoutNotification(List<Tkey> _list)
        {
            lock (CacheMetaManager.ScreenImageThumbnailProviderLocker)
            {

                // A null list throws when enumerated inside the lock; repeated or absent keys are
                // simply skipped.
                foreach (Tkey _key in _list)
                {
                    if (this.ContainsKey(_key))
                    {
                        this.Remove(_key);
                    }
                }
            }
        }
        public void AddFilewithoutNotification(Tkey key, Tvalue value)
        {
            lock (CacheMetaManager.ScreenImageThumbnailProviderLocker)
            {
                if (!this.ContainsKey(key))
                {
                    base.Add(key, value);
                }
            }
        }

        /// <summary>
        /// 不管三七二十一，add的时候找不到，报duplicate key，就remove
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void AddFileBruteForce(Tkey key, Tvalue value)
        {
            lock (CacheMetaManager.ScreenImageThumbnailProviderLocker)
            {
                if (!this.ContainsKey(key))
                {
                    base.Add(key, value);
                    NotifyPropertyChanged(key, value);
                }
                else 
                {
                    // Remove followed by Add leaves the key holding the new value, so the event
                    // fires on both the insert path and the replace path. For example, adding key
                    // K with thumb A and then with thumb B leaves B stored and raises two events.
                    this.Remove(key);
                    base.Add(key, value);
                    NotifyPropertyChanged(key, value);
                }
            }
        }

        /// <summary>
        /// Plain lookup under the provider lock.
        /// </summary>
        public new bool ContainsKey(Tkey key)
        {
            lock (CacheMetaManager.ScreenImageThumbnailProviderLocker)
            {
                return base.ContainsKey(key);
            }
        }

        /// <summary>
        /// Unlike the meta providers, these event args carry the value as well as the key.
        /// </summary>
        private void NotifyPropertyChanged(Tkey key, Tvalue value)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new ImageThumbCacheEventArgs(key, value));
            }
        }
    }

}
