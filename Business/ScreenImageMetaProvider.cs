/*
 * Holds image metadata in a dictionary that raises PropertyChanged, carrying the key's text, when
 * a new key is added; removals and clearing raise nothing. The mutating methods lock the shared
 * CacheMetaManager.ScreenImageMetaProviderLocker, while inherited reads such as the indexer take
 * no lock. CreateInstance lazily hands out one shared instance per Tkey/Tvalue pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using urDrive.Utility;

namespace urDrive.Business
{
    public class ScreenImageMetaProvider<Tkey, Tvalue>:Dictionary<Tkey, Tvalue>,INotifyPropertyChanged
    {
        /// <summary>
        /// Because it is static in a generic class, each Tkey/Tvalue combination has its own field.
        /// </summary>
        private static volatile ScreenImageMetaProvider<Tkey, Tvalue> _instance;
        /// <summary>
        /// 若不主动update，您只管增加键值对即可
        /// 若主动调用Update，那么Notify事件会主动知道
        /// </summary>

        public ScreenImageMetaProvider()
        { 
        }

        public static ScreenImageMetaProvider<Tkey, Tvalue> CreateInstance()
        {
            if (_instance == null)
            {
                _instance = new ScreenImageMetaProvider<Tkey, Tvalue>();
            }

            return _instance;
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Hides Dictionary.Add rather than overriding it, so calls made through a Dictionary
        /// reference skip this lock and the event. A duplicate key is ignored with no error or
        /// event, and handlers run while the lock is still held.
        /// </summary>
        public new void Add(Tkey key, Tvalue value)
        {
            lock (CacheMetaManager.ScreenImageMetaProviderLocker)
            {
                if (!this.ContainsKey(key))
                {
                    base.Add(key, value);
                    NotifyPropertyChanged(key, value);
                }
            }
        }

        public void RemoveFilewithoutNotification(Tkey key)
        {
            lock (CacheMetaManager.ScreenImageMetaProviderLocker)
            {
                if (this.ContainsKey(key))
                {
                    this.Remove(key);
                }
            }
        }

        public void RemoveListwithoutNotification(List<Tkey> _list)
        {
            lock (CacheMetaManager.ScreenImageMetaProviderLocker)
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

        public void Empty()
        {
            lock (CacheMetaManager.ScreenImageMetaProviderLocker)
            {
                this.Clear();
            }
        }

        [Obsolete("this method is processed in set statement,kindly notice!")]
        public void update(Tkey key, Tvalue value)
        {
            // Raises the event without changing the dictionary and without taking the lock.
            NotifyPropertyChanged(key, value);
        }

        private void NotifyPropertyChanged(Tkey key, Tvalue value)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new ImagePropertyChangedEventArgs(key.ToString()));
            }
        }
    }
}
