using System;
using System.Collections.Generic;
using System.ComponentModel;
using urDrive.Utility;

namespace urDrive.Business
{
    /// <summary>
    /// Dictionary of music details shared through CreateInstance. It raises
    /// MusicPropertyChangedEventArgs with the key's text for new keys.
    /// </summary>
    public class ScreenMusicMetaProvider<Tkey, Tvalue> : Dictionary<Tkey, Tvalue>, INotifyPropertyChanged
    {
        private static volatile ScreenMusicMetaProvider<Tkey, Tvalue> _instance;
        /// <summary>
        /// 若不主动update，您只管增加键值对即可
        /// 若主动调用Update，那么Notify事件会主动知道
        /// </summary>

        public ScreenMusicMetaProvider()
        {

        }

        /// <summary>
        /// One instance per pair of type arguments, created on the first call.
        /// </summary>
        public static ScreenMusicMetaProvider<Tkey, Tvalue> CreateInstance()
        {
            if (_instance == null)
            {
                _instance = new ScreenMusicMetaProvider<Tkey, Tvalue>();
            }

            return _instance;
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Duplicate keys are ignored without an event. Only the first value for a key is kept.
        /// </summary>
        public new void Add(Tkey key, Tvalue value)
        {
            lock (CacheMetaManager.ScreenMusicMetaProviderLocker)
            {

                if (!this.ContainsKey(key))
                {
                    base.Add(key, value);
                    // Handlers run while the music lock is held.
                    NotifyPropertyChanged(key, value);
                }

            }
        }

        /// <summary>
        /// Removing an absent key does nothing, and no event is raised.
        /// </summary>
        public void RemoveFilewithoutNotification(Tkey key)
        {
            lock (CacheMetaManager.ScreenMusicMetaProviderLocker)
            {

                if (this.ContainsKey(key))
                {
                    this.Remove(key);
                }
            }
        }

        /// <summary>
        /// Removes the listed keys under one lock. Keys that are absent are skipped.
        /// </summary>
        public void RemoveListwithoutNotification(List<Tkey> _list)
        {
            lock (CacheMetaManager.ScreenMusicMetaProviderLocker)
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
        /// Clears everything silently.
        /// </summary>
        public void Empty()
        {
            lock (CacheMetaManager.ScreenMusicMetaProviderLocker)
            {
                this.Clear();
            }
        }

        [Obsolete("this method is processed in set statement,kindly notice!")]
        public void update(Tkey key, Tvalue value)
        {
            // Raises the event only. The stored value is not touched.
            NotifyPropertyChanged(key, value);
        }

        private void NotifyPropertyChanged(Tkey key, Tvalue value)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new MusicPropertyChangedEventArgs(key.ToString()));
            }
        }
    }
}
