/*
 * Coordinates list-view population runs with a counter that is increased before each run. The key
 * of an item waiting for rename activation is stored together with the counter value at the time
 * it was recorded. GetHintOfListViewItemToActivate returns the key only while that value still
 * equals the current counter. So a key recorded during an earlier population is ignored once a new
 * one starts.
 */
namespace urDrive.Components
{
    public class ListViewSharedResource
    {
        protected object _syncIdLocker = new object();
        protected object _itemKeyLocker = new object();

        /// <summary>
        /// Marked volatile so the unlocked read in GetCurrentListViewPopulationThreadId sees
        /// increments from other threads.
        /// </summary>
        protected volatile int _nCurrentListViewPopulationThreadId;
        protected string _sKeyOfListViewItemToActivate;
        protected int _nThreadIdOfListViewItemToActivate;

        /// <summary>
        /// The counter is increased before the key is cleared, so a key recorded just before the
        /// reset is already stale.
        /// </summary>
        public void ResetBeforeListViewPopulation()
        {
            try
            {
                IncrementCurrentListViewPopulationThreadId();
                ResetKeyOfListViewItemToActivate();
            }
            catch { }
        }

        public int GetCurrentListViewPopulationThreadId()
        {
            return _nCurrentListViewPopulationThreadId;
        }

        public void IncrementCurrentListViewPopulationThreadId()
        {
            try
            {
                // The increment is locked because ++ on a field is not atomic.
                lock (_syncIdLocker)
                {
                    _nCurrentListViewPopulationThreadId++;
                }
            }
            catch { }
        }

        public ListViewItemRenameActivationHint GetHintOfListViewItemToActivate()
        {
            try
            {
                lock (_itemKeyLocker)
                {
                    // For example, a key recorded at counter 4 is returned while the counter is 4
                    // and ignored once it becomes 5.
                    if (GetCurrentListViewPopulationThreadId() == _nThreadIdOfListViewItemToActivate)
                    {
                        return new ListViewItemRenameActivationHint(_sKeyOfListViewItemToActivate, _nThreadIdOfListViewItemToActivate);
                    }
                }
            }
            catch { }
            return null;
        }

        public void ResetKeyOfListViewItemToActivate()
        {
            try
            {
                RecordKeyOfListViewItemToActivate(null);
            }
            catch { }
        }

        public void RecordKeyOfListViewItemToActivate(string sItemKey)
        {
            try
            {
                lock (_itemKeyLocker)
                {
                    // A null key is tagged with -1, so clearing does not produce a hint for the
                    // current run.
                    _nThreadIdOfListViewItemToActivate = sItemKey == null ? -1 : GetCurrentListViewPopulationThreadId();
                    _sKeyOfListViewItemToActivate = sItemKey;
                }
            }
            catch { }
        }
    }

    public class ListViewItemRenameActivationHint
    {
        public string ItemKey;
        public int ListViewPopulationThreadId;

        public ListViewItemRenameActivationHint(string sItemKey, int nListViewPopulationThreadId)
        {
            ItemKey = sItemKey;
            ListViewPopulationThreadId = nListViewPopulationThreadId;
        }
    }

    public class StartBulkInitListViewParam
    {
        public object StartingPoint;
        public bool Recurse;
        public bool DirectoryRenamed;

        public StartBulkInitListViewParam(object startingPoint, bool bRecurse)
        {
            StartingPoint = startingPoint;
            Recurse = bRecurse;
            DirectoryRenamed = false;
        }

        public StartBulkInitListViewParam(object startingPoint, bool bRecurse, bool bDirectoryRenamed)
        {
            StartingPoint = startingPoint;
            Recurse = bRecurse;
            DirectoryRenamed = bDirectoryRenamed;
        }
    }
}
