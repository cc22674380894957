/*
 * Keeps a view source in step with a data source. The constructor subscribes to the data source's
 * PropertyChanged, and the handler copies "Add", "Remove" and "Clear" notifications onto the view
 * source. ApplyFilter and RemoveFilter rebuild the whole view from the data source's dictionary.
 * During a rebuild, view events are switched off, and one "Reset" is raised at the end.
 * SetViewSource has to be called before notifications arrive or filters run, because every one of
 * these paths uses _viewSource. CreateNewViewItem is the virtual hook that decides which view item
 * type wraps each data item.
 */
using System;
using System.Collections.Generic;

namespace urDrive.WindowsFormsControlLibrary
{
    public class DataSourceControllerBase
    {
        protected DataSourceBase _dataSource;
        public DataSourceControllerBase(string sName, DataSourceBase dataSource)
        {
            mSName = sName;
            _dataSource = dataSource;
            // From here on, every PropertyChanged raised by the data source reaches
            // OnDataSourceCollectionChanged.
            _dataSource.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnDataSourceCollectionChanged);
        }

        protected string mSName;
        protected string _sFilter = string.Empty;
        protected ViewSourceBase _viewSource;

        protected void OnDataSourceCollectionChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            // PropertyChanged events whose args are not DataSourceBaseCollectionChangedEventArgs
            // give null here and are ignored.
            DataSourceBaseCollectionChangedEventArgs collectionArgs = args as DataSourceBaseCollectionChangedEventArgs;
            if (collectionArgs != null)
            {
                if (args.PropertyName == "Add")
                {
                    ViewItemBase item = null;
                    // When the event carries an existing view item, that item is reused. Its old
                    // data item is taken out of the view, the item is rebound to the new data
                    // item, and it is added back. No new item is built through CreateNewViewItem.
                    if (collectionArgs.ViewItem != null)
                    {
                        _viewSource.Remove(collectionArgs.ViewItem.DataItem);
                        collectionArgs.ViewItem.DataItem = collectionArgs.DataItem;
                        item = collectionArgs.ViewItem;
                    }
                    else
                    {
                        item = CreateNewViewItem(collectionArgs.DataItem);
                    }
                    _viewSource.Add(item);
                }
                else if (args.PropertyName == "Remove")
                {
                    _viewSource.Remove(collectionArgs.DataItem);
                }
                else if (args.PropertyName == "Clear")
                {
                    _viewSource.Clear(false);
                }
            }
        }


        public void SetViewSource(ViewSourceBase viewSource)
        {
            _viewSource = viewSource;
        }

        public virtual ViewItemBase CreateNewViewItem(DataItemBase dataItem)
        {
            return new ViewItemBase(dataItem);
        }

        public virtual void ApplyFilter(string sFilter)
        {
            // After trimming, a whitespace-only filter counts as empty and shows every item
            // through RemoveFilter.
            sFilter = sFilter.Trim();
            if (string.IsNullOrEmpty(sFilter))
            {
                this.RemoveFilter();
                return;
            }

            try
            {
                // With raising switched off, the per-item Adds below do not each notify. The
                // finally block turns raising back on and sends one "Reset", even if the rebuild
                // threw part way through.
                _viewSource.EnableRaisingEvents = false;
                _viewSource.Clear(false);

                sFilter = sFilter.ToLower();

                Dictionary<string, DataItemBase> itemDictionary = _dataSource.GetDictionary();
                // The lock is on the dictionary instance itself, so it only keeps out other code
                // that locks that same object while this loop enumerates it.
                lock (itemDictionary)
                {
                    foreach (var item in itemDictionary)
                    {
                        // Only the filter is lowercased. Contains is an ordinal, case-sensitive
                        // substring test, so " Beach " becomes "beach", which matches the key
                        // "summer-beach-01" but not "Beach-01".
                        if (item.Value.GetKey().Contains(sFilter))
                        {
                            ViewItemBase viewItem = CreateNewViewItem(item.Value);
                            _viewSource.Add(viewItem);
                        }
                    }
                }

                // The stored filter changes only when the rebuild finishes without an exception.
                _sFilter = sFilter;
            }
            catch
            {
            }
            finally
            {
                _viewSource.EnableRaisingEvents = true;
                _viewSource.RaiseCollectionChangeEvent("Reset");
            }
        }

        public virtual void RemoveFilter()
        {
            try
            {
                _viewSource.EnableRaisingEvents = false;
                _viewSource.Clear(false);

                Dictionary<string, DataItemBase> itemDictionary = _dataSource.GetDictionary();
                lock (itemDictionary)
                {
                    foreach (var item in itemDictionary)
                    {
                        ViewItemBase viewItem = CreateNewViewItem(item.Value);
                        _viewSource.Add(viewItem);
                    }
                }

                // An empty stored filter records that the view currently shows every data item.
                _sFilter = string.Empty;
            }
            catch
            {
            }
            finally
            {
                _viewSource.EnableRaisingEvents = true;
                _viewSource.RaiseCollectionChangeEvent("Reset");
            }
        }
    }
}
