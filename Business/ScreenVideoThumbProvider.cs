/*
 * Holds video thumbnails in a dictionary guarded by
 * CacheMetaManager.ScreenVideoThumbnailProviderLocker. Add raises PropertyChanged, with the key's
 * text as the property name, only for a new key; AddWithoutNotification and both removals change
 * the dictionary silently. The other methods call the locked ContainsKey while they already hold
 * that lock, relying on C# locks being re-entrant.
 */
using System.Collections.Generic;
using System.ComponentModel;
using urDrive.Utility;

namespace urDrive.Business
{
    public class ScreenVideoThumbProvider<Tkey, Tvalue> : Dictionary<Tkey, Tvalue>, INotifyPropertyChanged
    {
        /// <summary>
        /// Because it is static in a generic class, each Tkey/Tvalue pair keeps its own instance.
        /// </summary>
        private static volatile ScreenVideoThumbProvider<Tkey, Tvalue> _instance;
        /// <summary>
        /// 若不主动update，您只管增加键值对即可
        /// 若主动调用Update，那么Notify事件会主动知道
        /// </summary>

        public ScreenVideoThumbProvider()
        {

        }

        public static ScreenVideoThumbProvider<Tkey, Tvalue> CreateInstance()
        {
            if (_instance == null)
            {
                _instance = new ScreenVideoThumbProvider<Tkey, Tvalue>();
            }

            return _instance;
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        public new void Add(Tkey key, Tvalue value)
        {

            lock (CacheMetaManager.ScreenVideoThumbnailProviderLocker)
            {

                if (!this.ContainsKey(key))
                {
                    base.Add(key, value);
                    NotifyPropertyChanged(key, value);
                }

            }
        }

        /// <summary>
        /// Follows the same insert-if-absent rule as Add but raises nothing; an existing value is
        /// kept.
        /// </summary>
        public void AddWithoutNotification(Tkey key, Tvalue value)
        {
            lock (CacheMetaManager.ScreenVideoThumbnailProviderLocker)
            {
                if (!this.ContainsKey(key))
                {
                    base.Add(key, value);
                }
            }
        }

        public void RemoveFilewithoutNotification(Tkey key)
        {
            lock (CacheMetaManager.ScreenVideoThumbnailProviderLocker)
            {

                if (this.ContainsKey(key))
                {
                    this.Remove(key);
                }
            }
        }

        public void RemoveListwithoutNotification(List<Tkey> _list)
        {

                // All keys are removed under a single hold of the lock; absent keys are skipped,
                // and a null list throws.
                lock (CacheMetaManager.ScreenVideoThumbnailProviderLocker)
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
        /// Plain lookup under the provider lock.
        /// </summary>
        public new bool ContainsKey(Tkey key)
        {
            lock (CacheMetaManager.ScreenVideoThumbnailProviderLocker)
            {
                return base.ContainsKey(key);
            }
        }

        private void NotifyPropertyChanged(Tkey key, Tvalue value)
        {
            if (PropertyChanged != null)
            {
                // Listeners get only the key's text; the thumbnail value is not passed.
                PropertyChanged(this, new PropertyChangedEventArgs(key.ToString()));
            }
        }
    }

}
