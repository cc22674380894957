using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// Orders the data items of a view by one property (its ViewItemColumnKey number), then by
    /// their keys, so two different items never compare equal. A change of the sort key or the
    /// direction is announced through PropertyChanged, which makes the view re-sort.
    /// </summary>
    public class ViewItemBaseComparer : IComparer<DataItemBase>, INotifyPropertyChanged
    {
        protected List<int> _listPropertyKeys;
        private int _nPrimarySortKey;
        private bool _bAscending = true;

        public ViewItemBaseComparer()
            : this(new List<int>(), (int)urDrive.Utility.ViewItemColumnKey.Name)
        {
        }

        public ViewItemBaseComparer(List<int> listPropertyKeys, int nPrimarySortKey)
        {
            _listPropertyKeys = listPropertyKeys;
            _nPrimarySortKey = nPrimarySortKey;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised only when the value really changes: the view sets both values back while it
        /// re-sorts.
        /// </summary>
        public int PrimarySortKey
        {
            get { return _nPrimarySortKey; }
            set
            {
                if (_nPrimarySortKey != value)
                {
                    _nPrimarySortKey = value;
                    RaisePropertyChangedEvent("PrimarySortKey");
                }
            }
        }

        public bool Ascending
        {
            get { return _bAscending; }
            set
            {
                if (_bAscending != value)
                {
                    _bAscending = value;
                    RaisePropertyChangedEvent("Ascending");
                }
            }
        }

        protected void RaisePropertyChangedEvent(string sProperty)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(sProperty));
            }
        }

        public int Compare(DataItemBase x, DataItemBase y)
        {
            return VirtualCompare(x, y);
        }

        /// <summary>
        /// Numbers compare as numbers, text as text; equal values fall back to the keys. The
        /// result is negated when descending.
        /// </summary>
        public virtual int VirtualCompare(DataItemBase x, DataItemBase y)
        {
            int result;
            if (x.IsLongFormatAvailable(PrimarySortKey) && y.IsLongFormatAvailable(PrimarySortKey))
            {
                result = x.GetLongProperty(PrimarySortKey).CompareTo(y.GetLongProperty(PrimarySortKey));
            }
            else
            {
                result = string.Compare(x.GetProperty(PrimarySortKey), y.GetProperty(PrimarySortKey), StringComparison.CurrentCultureIgnoreCase);
            }
            if (result == 0)
            {
                result = string.CompareOrdinal(x.GetKey(), y.GetKey());
            }
            return Ascending ? result : -result;
        }

        /// <summary>
        /// Whether folders stay ahead of files whichever way the key sorts.
        /// </summary>
        protected virtual bool IsPriorityBasedSortKey(int nViewItemPropertyKey)
        {
            return true;
        }

        /// <summary>
        /// Whether numbers inside the key's text are compared by value.
        /// </summary>
        protected virtual bool PerformEmbeddedNumberAwareStringCompare(int nViewItemPropertyKey)
        {
            return false;
        }
    }
}
