/*
 * Holds DataItemBase objects in a dictionary keyed by each item's GetKey value and reports every
 * change through PropertyChanged, passing a DataSourceBaseCollectionChangedEventArgs that carries
 * an action name ("Add", "Remove" or "Clear") and the items involved. Init must run first to
 * create the dictionary. Each access locks on the dictionary itself, and events are raised after
 * the lock is released. Exceptions are caught and swallowed, so failures show up only as false,
 * null or zero results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace urDrive.WindowsFormsControlLibrary
{
    public class DataSourceBase : INotifyPropertyChanged
    {
        private bool _filterDataSoure = false;

        public bool FilterDataSource
        {
            get { return _filterDataSoure; }
            set { _filterDataSoure = value; }
        }

        /// <summary>
        /// Stays null until Init runs. Before that, the lock in every method throws inside its try,
        /// so Add does nothing, Get returns null and Count returns 0.
        /// </summary>
        private Dictionary<string, DataItemBase> _dictionary;
        private object _lock = new Object();

        public DataSourceBase()
        {
        }

        /// <summary>
        /// Calling this again replaces the dictionary, which drops all existing items without
        /// raising any event.
        /// </summary>
        public virtual void Init(int nCapacity)
        {
            _dictionary = new Dictionary<string, DataItemBase>(nCapacity);
        }

        /// <summary>
        /// Returns the live dictionary, so callers who use it skip both the lock and the change
        /// events.
        /// </summary>
        public Dictionary<string, DataItemBase> GetDictionary()
        {
            return _dictionary;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaiseCollectionChangedEvent(string sCollectionChangedAction, DataItemBase dataItem, ViewItemBase viewItem)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new DataSourceBaseCollectionChangedEventArgs(sCollectionChangedAction, dataItem, viewItem));
            }
        }

        #endregion

        /// <summary>
        /// A null item, or a key that is already present, is ignored and raises no event.
        /// </summary>
        public virtual void Add(DataItemBase dataItem)
        {

            bool bAdded = false;
            try
            {
                if (dataItem == null)
                {
                    return;
                }
                lock (_dictionary)
                {
                    if (!_dictionary.ContainsKey(dataItem.GetKey()))
                    {
                        bAdded = true;
                        _dictionary.Add(dataItem.GetKey(), dataItem);
                    }
                }
                if (bAdded)
                {
                    RaiseCollectionChangedEvent("Add", dataItem, null);
                }
            }
            catch{}

        }

        /// <summary>
        /// Swaps one item for another. The old key is removed first. If the new key already belongs
        /// to a different item, the inner Add throws, so the old item is gone, nothing is added,
        /// the method returns false and no event is raised. When both items share a key, the new
        /// one simply replaces the old.
        /// </summary>
        public virtual bool Add(DataItemBase oldDataItem, DataItemBase newDataItem, ViewItemBase oldViewItem)
        {
            bool bResult = false;
            try
            {
                lock (_dictionary)
                {
                    _dictionary.Remove(oldDataItem.GetKey());
                    try
                    {
                        _dictionary.Add(newDataItem.GetKey(), newDataItem);
                        bResult = true;
                    }
                    catch { }
                }
                if (bResult)
                {
                    RaiseCollectionChangedEvent("Add", newDataItem, oldViewItem);
                }
            }
            catch { }

            return bResult;
        }

        /// <summary>
        /// ToLower runs outside the try, so a null key throws to the caller. Because lookups are
        /// lowercased, they only find items whose GetKey returned lowercase text.
        /// </summary>
        public virtual DataItemBase Get(string sKey)
        {
            sKey = sKey.ToLower();
            DataItemBase dataItem = null;

            try
            {
                lock (_dictionary)
                {
                    if (!_dictionary.TryGetValue(sKey, out dataItem))
                    {
                        dataItem = null;
                    }
                }
            }
            catch { }

            return dataItem;
        }

        /// <summary>
        /// Copies the values while holding the lock, so callers can iterate the returned list while
        /// the dictionary keeps changing.
        /// </summary>
        public virtual IList<DataItemBase> GetAllItems()
        {
            IList<DataItemBase> dataItemList = new List<DataItemBase>();
            try 
            { 
                lock (_dictionary)
                {
                    foreach (DataItemBase dataItem in _dictionary.Values)
                    {
                        dataItemList.Add(dataItem);
                    }
                }
            }
            catch { }
            return dataItemList;
        }

        /// <summary>
        /// Raises "Clear" with null items even when the dictionary was already empty.
        /// </summary>
        public virtual void Clear()
        {
            try
            {
                if (_dictionary != null)
                {
                    lock (_dictionary)
                    {
                        _dictionary.Clear();
                    }
                    RaiseCollectionChangedEvent("Clear", null, null);
                }
            }
            catch { }
        }

        /// <summary>
        /// TryGetValue fetches the item first so the "Remove" event can carry it. A null path
        /// throws inside the try, which makes the method return false.
        /// </summary>
        public virtual bool Remove(string sFilePath)
        {
            bool bRemoved = false;
            DataItemBase dataItem = null;
            string sKey = null;

            try
            {
                dataItem = null;
                sKey = sFilePath.ToLower();

                lock (_dictionary)
                {
                    if (_dictionary.TryGetValue(sKey, out dataItem))
                    {
                        bRemoved = _dictionary.Remove(sKey);
                    }
                }
                if (bRemoved)
                {
                    RaiseCollectionChangedEvent("Remove", dataItem, null);
                }
            }
            catch { }
            return bRemoved;
        }

        /// <summary>
        /// Raises "Remove" even when the key was not present. A null item throws before the event
        /// and is swallowed.
        /// </summary>
        public virtual void Remove(DataItemBase dataItem)
        {
            try
            {
                string sKey = dataItem.GetKey();

                lock (_dictionary)
                {
                    _dictionary.Remove(sKey);
                }

                RaiseCollectionChangedEvent("Remove", dataItem, null);
            }
            catch { }
        }

        public virtual int Count()
        {
            int nCont = 0;

            try
            {
                lock (_dictionary)
                {
                    nCont = _dictionary.Count;
                }
            }
            catch { }
            return nCont;
        }
    }
}
