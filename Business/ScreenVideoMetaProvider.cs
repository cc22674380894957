/*
 * Holds video metadata in a dictionary that raises a plain PropertyChangedEventArgs, named by the
 * key's text, when Add stores a new key. Removal, list removal and Empty change it silently, each
 * under CacheMetaManager.ScreenVideoMetaProviderLocker; inherited reads take no lock.
 * CreateInstance lazily returns one shared instance per Tkey/Tvalue pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using urDrive.Utility;

namespace urDrive.Business
{
    public class ScreenVideoMetaProvider<Tkey, Tvalue>:Dictionary<Tkey, Tvalue>,INotifyPropertyChanged
    {
        private static volatile ScreenVideoMetaProvider<Tkey, Tvalue> _instance;
        /// <summary>
        /// 若不主动update，您只管增加键值对即可
        /// 若主动调用Update，那么Notify事件会主动知道
        /// </summary>

        public ScreenVideoMetaProvider()
        { 
        }

        public static ScreenVideoMetaProvider<Tkey, Tvalue> CreateInstance()
        {
            if (_instance == null)
            {
                _instance = new ScreenVideoMetaProvider<Tkey, Tvalue>();
            }

            return _instance;
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Duplicate keys are ignored instead of throwing as Dictionary.Add would, and the event is
        /// raised while the lock is still held.
        /// </summary>
        public new void Add(Tkey key, Tvalue value)
        {
            lock (CacheMetaManager.ScreenVideoMetaProviderLocker)
            {
                // A null key makes ContainsKey throw ArgumentNullException here, before anything
                // is stored.
                if (!this.ContainsKey(key))
                {
                    base.Add(key, value);
                    NotifyPropertyChanged(key, value);
                }
            }

        }

        public void RemoveFilewithoutNotification(Tkey key)
        {
            lock (CacheMetaManager.ScreenVideoMetaProviderLocker)
            {
                if (this.ContainsKey(key))
                {
                    this.Remove(key);
                }
            }
        }

        public void RemoveListwithoutNotification(List<Tkey> _list)
        {
            lock (CacheMetaManager.ScreenVideoMetaProviderLocker)
            {
                // The whole batch runs under one hold of the lock, so no locked add can land
                // between two of its removals.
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
            lock (CacheMetaManager.ScreenVideoMetaProviderLocker)
            {
                this.Clear();
            }
        }

        [Obsolete("this method is processed in set statement,kindly notice!")]
        public void update(Tkey key, Tvalue value)
        {
            // Notifies for the key without storing anything or locking.
            NotifyPropertyChanged(key, value);
        }

        private void NotifyPropertyChanged(Tkey key, Tvalue value)
        {
            if (PropertyChanged != null)
            {
                // Listeners see the key as PropertyName; for example, key 42 gives "42", and the
                // value is not passed.
                PropertyChanged(this, new PropertyChangedEventArgs(key.ToString()));
            }
        }
    }
}
