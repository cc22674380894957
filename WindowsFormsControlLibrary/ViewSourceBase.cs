/*
 * Keeps view items keyed by their data items in a SortedDictionary ordered by a
 * ViewItemBaseComparer, and serves a list-style view with ordered navigation, paging, sorting and
 * selection. Init must run first. It installs the comparer, subscribes to the comparer's
 * PropertyChanged so that a change of sort rule triggers a re-sort, and creates the dictionary
 * that the other methods lock on. Add and Sort rebuild the Files key list and each item's live
 * order, while GetItems also writes the cached order that the distance-based navigation reads.
 * Changes are reported through PropertyChanged as ViewSourceBaseCollectionChangedEventArgs
 * carrying an action string, gated by EnableRaisingEvents; most methods swallow exceptions and
 * return a default, but Sort rethrows.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    //////////////////////////////////////////////////////////////////////////////////////
    public class ViewSourceBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Returns the comparer installed by Init, or null before Init; when the comparer raises
        /// PropertyChanged, a forced Sort follows through OnViewItemComparerPropertyChanged.
        /// </summary>
        public ViewItemBaseComparer GetViewItemComparer() { return _comparer; }
        /// <summary>
        /// Holds every view item under its data item, ordered by _comparer, and doubles as the lock
        /// object for all reads and writes; it stays null until Init, so most calls made earlier
        /// fail inside their catch and return their default result.
        /// </summary>
        protected SortedDictionary<DataItemBase, ViewItemBase> _sortedDictionary;
        /// <summary>
        /// The same comparer object the dictionary orders by; Sort changes its PrimarySortKey and
        /// Ascending only while the dictionary is empty.
        /// </summary>
        protected ViewItemBaseComparer _comparer;
        ///////////////////////////////////////////////////////////////////////////////////
        public ViewSourceBase()
        {
        }
        ///////////////////////////////////////////////////////////////////////////////////////
        public bool EnableRaisingEvents = true;

        ///////////////////////////////////////////////////////////////////////////////////////
        List<string> _files = new List<string>();
        ///////////////////////////////////////////////////////////////////////////////////////
        public virtual void Init() { Init(null); }
        ///////////////////////////////////////////////////////////////////////////////////////
        public virtual void Init(ViewItemBaseComparer comparer)
        {
            // A null argument gets a default ViewItemBaseComparer; either way the one object
            // serves as both the sort rule and the source of re-sort notices.
            if (comparer == null)
            {
                _comparer = new ViewItemBaseComparer();               
            }
            else
            {
                _comparer = comparer;
            }
            // After this subscription, any PropertyChanged from the comparer runs a forced Sort
            // with the comparer's current key and direction.
            _comparer.PropertyChanged += new PropertyChangedEventHandler(OnViewItemComparerPropertyChanged);            
            // The dictionary treats two data items as the same key whenever the comparer returns
            // 0, so items equal under the current sort key cannot both be stored; calling Init
            // again replaces the dictionary and drops stored items with no event.
            _sortedDictionary = new SortedDictionary<DataItemBase, ViewItemBase>(_comparer);            
        }
        ///////////////////////////////////////////////////////////////////////////////////////
        public List<string> Files
        {
            // Returns the list itself, not a copy: it holds the GetKey value of each data item in
            // sorted order as rebuilt by Add and Sort and emptied by Clear, so a caller holding it
            // sees those rebuilds.
            get { return _files; }
        }
        ///////////////////////////////////////////////////////////////////////////////////////
        public event PropertyChangedEventHandler PropertyChanged;

        ///////////////////////////////////////////////////////////////////////////////////////
        protected void RaiseCollectionChangedEvent(string sCollectionChangedAction, ViewItemBase viewItem)
        {
            // Both conditions gate every notice; the args object carries the action string and
            // item and travels through the standard PropertyChanged event as a
            // PropertyChangedEventArgs.
            if (PropertyChanged != null && EnableRaisingEvents)
            {
                PropertyChanged(this, new ViewSourceBaseCollectionChangedEventArgs(sCollectionChangedAction, viewItem));
            }
        }
        ///////////////////////////////////////////////////////////////////////////////////////
        protected void RaiseCollectionChangedEvent(string sCollectionChangedAction, ViewItemBase viewItem, string sDebugText)
        {
            // Same as the overload above, with an extra text passed into the event args.
            if (PropertyChanged != null && EnableRaisingEvents)
            {
                PropertyChanged(this, new ViewSourceBaseCollectionChangedEventArgs(sCollectionChangedAction, viewItem, sDebugText));
            }
        }
        /// <summary>
        /// These public wrappers let outside code raise a notice through the protected,
        /// EnableRaisingEvents-gated path; this one sends no item.
        /// </summary>
        public virtual void RaiseCollectionChangeEvent(string sAction)
        {
            RaiseCollectionChangedEvent(sAction, null);
        }
        public virtual void RaiseCollectionChangeEvent(string sAction, ViewItemBase viewItem)
        {
            RaiseCollectionChangedEvent(sAction, viewItem);
        }
        /// <summary>
        /// Sends only the action and the text, with no item.
        /// </summary>
        public virtual void RaiseCollectionChangeEvent(string sAction, string sDebugText)
        {
            RaiseCollectionChangedEvent(sAction, null, sDebugText);
        }
        public virtual void RaiseCollectionChangeEvent(string sAction, ViewItemBase viewItem, string sDebugText)
        {
            RaiseCollectionChangedEvent(sAction, viewItem, sDebugText);
        }
        ///////////////////////////////////////////////////////////////////////////////////////
        protected void DataItem_PropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Add subscribes this handler to each data item it stores, so any property change on
            // one of them is reported as a whole-list Refresh with no item.
            RaiseCollectionChangedEvent("Refresh", null);
        }
        ///////////////////////////////////////////////////////////////////////////////////////
        public virtual void Add(ViewItemBase viewItem)
        {
            try
            {
                // A view item without a data item has no key, so it is ignored silently and no
                // event is raised.
                if (viewItem.DataItem == null)
                {
                    return;
                }
                
                //------------------------------------------------------
                viewItem.GetKey();//exceptionHandler
                
                // The GetKey call above has its result discarded; if it throws, the catch ends Add
                // before the dictionary is touched.
                lock (_sortedDictionary)
                {
                    // Throws when the comparer finds an equal key already stored; the catch
                    // swallows it, so the item is neither stored nor subscribed and no Add notice
                    // goes out.
                    _sortedDictionary.Add(viewItem.DataItem, viewItem);

                    // Subscribed only after a successful insert; Remove detaches it again.
                    viewItem.DataItem.PropertyChanged += new PropertyChangedEventHandler(DataItem_PropertyChanged);

                    //Update live order                    
                    _files.Clear();
                    // Every add renumbers the whole collection in one pass: with A and C stored
                    // and B added between them, A gets 0, B gets 1, C gets 2, and Files becomes
                    // their three keys in that order.
                    int i = 0;
                    foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                    {
                        // Get the key of this KeyValuePair.
                        string key = pair.Key.GetKey();
                        _files.Add(key);
                        pair.Value.SetLiveOrder(i);
                        i++;
                    }

                }//lock
                //------------------------------------------------------

                RaiseCollectionChangedEvent("Add", viewItem);
            }
            catch
            {
            }
        }
        ///////////////////////////////////////////////////////////////////////////////////////
        public virtual ViewItemBase Get(DataItemBase key)
        {
            // Lookup goes through the comparer, not reference equality, so any data item that
            // compares equal to a stored one returns the stored view item.
            ViewItemBase returnValue = null;
            try
            {
                // A null key, or a call before Init, returns null instead of throwing.
                if (key != null && _sortedDictionary != null)
                {
                    lock (_sortedDictionary)
                    {
                        if (!_sortedDictionary.TryGetValue(key, out returnValue))
                        {
                            returnValue = null;
                        }
                    }//lock
                }
            }
            catch
            {
            }
            return returnValue;
        }
        ///////////////////////////////////////////////////////////////////////////////////////
        public virtual bool Remove(DataItemBase dataItem)
        {
            bool returnValue = false;
            try
            {
                ViewItemBase viewItem = null;
                lock (_sortedDictionary)
                {                   
                    // The stored view item is fetched first so that the Remove notice can carry
                    // it.
                    if (_sortedDictionary.TryGetValue(dataItem, out viewItem))
                    {
                        returnValue = _sortedDictionary.Remove(dataItem);                        
                    }                    
                }//lock
                try
                {
                    // Detaching runs whether or not the item was stored, and its own try keeps a
                    // failure here from undoing the reported result of a removal that already
                    // happened.
                    dataItem.PropertyChanged -= DataItem_PropertyChanged;
                }
                catch { };
                // Only an actual removal raises Remove; a missing item returns false silently, and
                // a null item makes TryGetValue throw, which the outer catch turns into false.
                if (returnValue)
                {
                    RaiseCollectionChangedEvent("Remove", viewItem);
                }
            }
            catch
            {
            }
            return returnValue;
        }
        ///////////////////////////////////////////////////////////////////////////////////////
        public virtual void Clear(bool bRaiseResetEvent=false)
        {
            try
            {
                lock (_sortedDictionary)
                {
                    // Only the items and Files are emptied; the comparer and its subscription
                    // stay, so the source can be refilled without another Init.
                    _sortedDictionary.Clear();
                    _files.Clear();
                }//lock
                // Notices go out after the lock is released; with bRaiseResetEvent set, listeners
                // get Clear and then Reset.
                RaiseCollectionChangedEvent("Clear", null);
                if (bRaiseResetEvent)
                {
                    RaiseCollectionChangedEvent("Reset", null);
                }
            }
            catch
            {
            }
        }
        ///////////////////////////////////////////////////////////////////////////////////////
        public virtual int Count()
        {
            int returnValue = 0;
            try
            {
                // Returns 0 before Init as well as when the collection is empty.
                if (_sortedDictionary != null)
                {
                    lock (_sortedDictionary)
                    {
                        returnValue = _sortedDictionary.Count;
                    }//lock
                }
            }
            catch
            {
            }
            return returnValue;
        }
        //////////////////////////////////////////////////////////////////////////////////
        #region Navigation

        //////////////////////////////////////////////////////////////////////////////////
        public virtual ViewItemBase GetFirstItem()
        {
            ViewItemBase returnViewItem = null;

            try
            {
                lock (_sortedDictionary)
                {
                    // The first entry enumerated is the lowest under the comparer; an empty
                    // collection returns null.
                    foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                    {
                        returnViewItem = pair.Value;
                        break;
                    }
                }//lock
            }
            catch
            {
            }
            return returnViewItem;
        }

        //////////////////////////////////////////////////////////////////////////////////
        public virtual ViewItemBase GetFirstSelectedItem()
        {
            ViewItemBase returnViewItem = null;
            try
            {
                lock (_sortedDictionary)
                {
                    // Scans in sorted order, so the result is the selected item nearest the start,
                    // or null when nothing is selected.
                    foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                    {
                        ViewItemBase item = pair.Value;
                        if (item.Selected)
                        {
                            returnViewItem = item;
                            break;
                        }
                    }
                }//lock
            }
            catch
            {
            }
            return returnViewItem;
        }
        //////////////////////////////////////////////////////////////////////////////////
        public virtual ViewItemBase GetLastItem()
        {
            ViewItemBase returnViewItem = null;
            try
            {
                lock (_sortedDictionary)
                {
                    // Walks the whole collection and keeps the final value, which is the highest
                    // under the comparer; empty gives null.
                    foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                    {
                        returnViewItem = pair.Value;
                    }
                }//lock
            }
            catch
            {
            }
            return returnViewItem;
        }
        //////////////////////////////////////////////////////////////////////////////////
        public virtual ViewItemBase GetPreviousItem(ViewItemBase currentItem, bool bWrapAround)
        {
            ViewItemBase returnViewItem = null;
            ViewItemBase tmpPrevItem = null;
            ViewItemBase tmpItem = null;

            try
            {
                // tmpPrevItem trails the loop by one item, so when currentItem is matched by
                // reference it holds the predecessor.
                bool bFound = false;
                lock (_sortedDictionary)
                {
                    foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                    {
                        if (!bFound && object.ReferenceEquals(currentItem, pair.Value))
                        {
                            bFound = true;
                            returnViewItem = tmpPrevItem;
                            // A null predecessor means currentItem is first; the loop then keeps
                            // going so that tmpPrevItem ends as the last item, which the
                            // wrap-around case returns.
                            if (returnViewItem != null)
                            {
                                break;
                            }
                        }
                        tmpPrevItem = pair.Value;
                    }
                    tmpItem = tmpPrevItem;
                    if (returnViewItem == null)
                    {
                        // Reached when currentItem is first, absent, or the collection is empty:
                        // with A, B, C and current A, wrap gives C and no wrap gives A itself,
                        // while current B simply gives A.
                        returnViewItem = bWrapAround ? tmpItem : currentItem;
                    }
                }//lock
            }
            catch
            {
            }
            return returnViewItem;
        }

        //////////////////////////////////////////////////////////////////////////////////
        public virtual ViewItemBase GetPreviousItem(ViewItemBase currentItem, int nItemDistance, bool bReturnFirstAvailableItem=false)
        {
            ViewItemBase returnViewItem = null;

            try
            {
                lock (_sortedDictionary)
                {
                    if (_sortedDictionary.Count > 0)
                    {
                        // Uses the cached order written by GetItems, not the live order, so
                        // positions are those of the last GetItems call; a null currentItem throws
                        // here and the catch returns null.
                        int nCurrOrder = currentItem.GetCachedOrder();
                        // Cached order 5 and distance 3 target the item cached at 2; order 1 and
                        // distance 3 give -2, which returns the first item only when
                        // bReturnFirstAvailableItem is set, and null otherwise.
                        int nPrevOrder = nCurrOrder - nItemDistance;
                        if (nPrevOrder >= 0)
                        {
                            foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                            {
                                // The target is found by scanning for a matching cached order, so
                                // an order that no item holds yields null.
                                if (nPrevOrder == pair.Value.GetCachedOrder())
                                {
                                    returnViewItem = pair.Value;
                                    break;
                                }

                            }
                        }
                        else if (bReturnFirstAvailableItem) 
                        {
                            foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                            {
                                returnViewItem = pair.Value;
                                break;
                            }
                        }
                    }
                }//lock
                
            }
            catch
            {
            }
            return returnViewItem;
        }


        //////////////////////////////////////////////////////////////////////////////////
        public virtual ViewItemBase GetNextItem(ViewItemBase currentItem, bool bWrapAround)
        {
            ViewItemBase returnViewItem = null;
            ViewItemBase firstItem = null;
            try
            {
                bool bNextItem = false;
                lock (_sortedDictionary)
                {
                    foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                    {
                        // The first item is remembered for wrap-around while the loop looks for
                        // currentItem.
                        if (firstItem == null)
                        {
                            firstItem = pair.Value;
                        }
                        // The flag set on the match makes the next iteration return its item, so
                        // the successor is found in one pass.
                        if (bNextItem)
                        {
                            returnViewItem = pair.Value;
                            break;
                        }
                        if (object.ReferenceEquals(currentItem, pair.Value))
                        {
                            bNextItem = true;
                        }
                    }
                    if (returnViewItem == null)
                    {
                        // Reached when currentItem is last, absent, or the collection is empty:
                        // with A, B, C and current C, wrap gives A and no wrap gives C.
                        returnViewItem = bWrapAround ? firstItem : currentItem;
                    }
                }//lock
            }
            catch
            {
            }
            return returnViewItem;
        }

        //////////////////////////////////////////////////////////////////////////////////
        public virtual ViewItemBase GetPreviousItem(string sCurrentItemIdentifier, int nKeyToRetrieveIdentifier, bool bWrapAround)
        {
            ViewItemBase returnViewItem = null;
            try
            {
                // Items are matched by comparing GetProperty(nKeyToRetrieveIdentifier) with the
                // identifier case-insensitively; a null or empty identifier returns null.
                if (!String.IsNullOrEmpty(sCurrentItemIdentifier))
                {
                    List<ViewItemBase> lstUpperItems = new List<ViewItemBase>();
                    List<ViewItemBase> lstLowerItems = new List<ViewItemBase>();

                    bool bFoundCurrent = false;
                    lock (_sortedDictionary)
                    {
                        foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                        {
                            // Items before the first match go to lstUpperItems, and after it,
                            // under wrap-around, every remaining item goes to lstLowerItems; only
                            // the first match counts.
                            if (!bFoundCurrent)
                            {
                                ViewItemBase viewItem = pair.Value;
                                if (String.Compare(viewItem.GetProperty(nKeyToRetrieveIdentifier), sCurrentItemIdentifier, true) == 0)
                                {//found the current item, collection is on the lower list
                                    bFoundCurrent = true;
                                }
                                else
                                {
                                    lstUpperItems.Add(pair.Value);
                                }
                            }
                            else if (bWrapAround)
                            {//collection is on the upper list
                                lstLowerItems.Add(pair.Value);
                            }
                        }
                    }//lock
                    // The last item before the match is the predecessor. If the match is first,
                    // wrap-around returns the last item of the collection, otherwise null; with A,
                    // B, C and A's identifier, wrap gives C. An identifier no item has puts every
                    // item in lstUpperItems, so the last item comes back even without wrap.
                    if (lstUpperItems.Count > 0)
                    {
                        returnViewItem = lstUpperItems[lstUpperItems.Count - 1];
                    }
                    else if (lstLowerItems.Count > 0)
                    {
                        returnViewItem = lstLowerItems[lstLowerItems.Count - 1];
                    }
                }
            }
            catch
            {
            }
            return returnViewItem;
        }
        
        //////////////////////////////////////////////////////////////////////////////////
        public virtual ViewItemBase GetNextItem(string sCurrentItemIdentifier, int nKeyToRetrieveIdentifier, bool bWrapAround)
        {
            ViewItemBase returnViewItem = null;
            try
            {
                if (!String.IsNullOrEmpty(sCurrentItemIdentifier))
                {
                    List<ViewItemBase> lstUpperItems = new List<ViewItemBase>();
                    List<ViewItemBase> lstLowerItems = new List<ViewItemBase>();

                    bool bFoundCurrent = false;
                    if (_sortedDictionary != null)
                    {
                        lock (_sortedDictionary)
                        {
                            foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                            {
                                // Before the match, items are kept only under wrap-around, as wrap
                                // candidates; the first item after the match is the answer and
                                // ends the loop.
                                if (!bFoundCurrent)
                                {
                                    ViewItemBase viewItem = pair.Value;
                                    if (String.Compare(viewItem.GetProperty(nKeyToRetrieveIdentifier), sCurrentItemIdentifier, true) == 0)
                                    {//found the current item, collection is on the lower list
                                        bFoundCurrent = true;
                                    }
                                    else if (bWrapAround)
                                    {//collection is on the upper list
                                        lstUpperItems.Add(pair.Value);
                                    }
                                }
                                else
                                {
                                    lstLowerItems.Add(pair.Value);
                                    break;
                                }
                            }
                        }//lock
                    }
                    // The successor wins; otherwise lstUpperItems[0], the first item, is the
                    // wrap-around result. With A, B, C and C's identifier, wrap gives A and no
                    // wrap gives null; an identifier no item has gives the first item under wrap
                    // and null without it.
                    if (lstLowerItems.Count > 0)
                    {
                        returnViewItem = lstLowerItems[0];
                    }
                    else if (lstUpperItems.Count > 0)
                    {
                        returnViewItem = lstUpperItems[0];
                    }
                }
            }
            catch
            {
            }
            return returnViewItem;
        }
        //////////////////////////////////////////////////////////////////////////////////
        public virtual ViewItemBase GetItem(string sItemIdentifier, int nKeyToRetrieveIdentifier)
        {
            ViewItemBase returnViewItem = null;
            try
            {
                if (_sortedDictionary != null)
                {
                    lock (_sortedDictionary)
                    {
                        foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                        {
                            ViewItemBase item = pair.Value;
                            // Returns the first item in sorted order whose property matches
                            // case-insensitively; a null identifier matches an item whose property
                            // is also null, since String.Compare treats two nulls as equal.
                            if (String.Compare(item.GetProperty(nKeyToRetrieveIdentifier), sItemIdentifier, true) == 0)
                            {
                                returnViewItem = item;
                                break;
                            }
                        }
                    }//lock
                }
            }
            catch
            {
            }
            return returnViewItem;
        }

        //////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Returns a random item, avoiding the current item when another one is available.
        /// </summary>
        /// <param name="sCurrentItemIdentifier"></param>
        /// <param name="nKeyToRetrieveIdentifier"></param>
        /// <returns></returns>
        public virtual ViewItemBase GetRandomItem(string sCurrentItemIdentifier, int nKeyToRetrieveIdentifier)
        {
            ViewItemBase returnViewItem = null;
            try
            {
                Random random = new Random();
                lock (_sortedDictionary)
                {
                    int nRecordCount = _sortedDictionary.Count;
                    if (nRecordCount > 0)
                    {
                        // A single item is returned even when it is the current one, since there
                        // is no other choice.
                        if (nRecordCount == 1)
                        {//loop only contains one item
                            foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                            {
                                returnViewItem = pair.Value;
                                break;
                            }
                        }
                        else
                        {
                            // randomIndex lies in 0 to nRecordCount - 1; items before it are
                            // collected in lstUpperItems while nCurrIndex counts them, so
                            // nCurrIndex tracks the enumeration position.
                            int randomIndex = random.Next(0, nRecordCount);
                            bool bGoNext = false;
                            int nCurrIndex = 0;

                            List<ViewItemBase> lstUpperItems = new List<ViewItemBase>();

                            foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                            {
                                if (bGoNext)
                                {
                                    returnViewItem = pair.Value;
                                    break;
                                }
                                if (nCurrIndex == randomIndex)
                                {
                                    returnViewItem = pair.Value;
                                    string sRetrievedIdentifier = returnViewItem.GetProperty(nKeyToRetrieveIdentifier);
                                    // If the chosen item is the current one, the item just before
                                    // it is used instead, or, when the chosen item is first, the
                                    // item after it via bGoNext: with A, B, C, current B and index
                                    // 1, the result is A; with current A and index 0, it is B.
                                    if (String.Compare(sRetrievedIdentifier, sCurrentItemIdentifier, true) != 0)
                                    {//return the item
                                        break;
                                    }
                                    else if (lstUpperItems.Count > 0)
                                    {//return the previuos item
                                        returnViewItem = lstUpperItems[lstUpperItems.Count - 1];
                                        break;
                                    }
                                    bGoNext = true;//continue looping to get the returnValue
                                }
                                else
                                {
                                    lstUpperItems.Add(pair.Value);
                                    nCurrIndex++;
                                }
                            }
                        }
                    }
                }//lock
            }
            catch
            {
            }
            return returnViewItem;
        }
        //////////////////////////////////////////////////////////////////////////////////
        public virtual ViewItemBase GetNextUnselectedItem(string sCurrentItemIdentifier, int nKeyToRetrieveIdentifier)
        {
            //Should also return the first item when sCurrentItemIdentifier is not existing in the data,
            //used to switch content after the deletion of the last item
            ViewItemBase returnViewItem = null;
            try
            {
                // A null or empty identifier returns null; an identifier that no item has puts
                // every unselected item in lstUpperItems, so the first unselected item is
                // returned.
                if (!String.IsNullOrEmpty(sCurrentItemIdentifier))
                {
                    List<ViewItemBase> lstUpperItems = new List<ViewItemBase>();
                    List<ViewItemBase> lstLowerItems = new List<ViewItemBase>();

                    bool bFoundCurrent = false;
                    lock (_sortedDictionary)
                    {
                        foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                        {
                            // The current item itself is never returned; unselected items before
                            // it are kept in order, and the loop stops at the first unselected
                            // item after it.
                            if (!bFoundCurrent)
                            {
                                ViewItemBase viewItem = pair.Value;
                                if (String.Compare(viewItem.GetProperty(nKeyToRetrieveIdentifier), sCurrentItemIdentifier, true) == 0)
                                {//collection is on the lower list
                                    bFoundCurrent = true;
                                }
                                else if (!(pair.Value).Selected)
                                {//collection is on the upper list
                                    lstUpperItems.Add(pair.Value);
                                }
                            }
                            else if (!(pair.Value).Selected)
                            {
                                lstLowerItems.Add(pair.Value); 
                                break;
                            }
                        }
                    }//lock
                    // The first unselected item after the current one wins; otherwise the search
                    // wraps to the first unselected item before it. With A, B, C, D, current B and
                    // C selected, the result is D; with C and D both selected, it is A; with no
                    // other unselected item, null.
                    if (lstLowerItems.Count > 0)
                    {
                        returnViewItem = lstLowerItems[0];
                    }
                    else if (lstUpperItems.Count > 0)
                    {
                        returnViewItem = lstUpperItems[0];
                    }
                }
            }
            catch
            {
            }
            return returnViewItem;
        }
        //////////////////////////////////////////////////////////////////////////////////
        public virtual ViewItemBase GetNextItem(ViewItemBase currentItem, int nItemDistance, bool bReturnLastAvailableItem=false)
        {
            ViewItemBase returnViewItem = null;

            try
            {
                lock (_sortedDictionary)
                {
                    if (_sortedDictionary.Count > 0)
                    {
                        int nCurrOrder = currentItem.GetCachedOrder();
                        // Mirror of the distance-based GetPreviousItem: cached order 2 plus
                        // distance 3 targets cached order 5, which must be below Count; past the
                        // end, the last item comes back only when bReturnLastAvailableItem is set.
                        int nNextOrder = nCurrOrder + nItemDistance;
                        if (nNextOrder < _sortedDictionary.Count)
                        {
                            foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                            {
                                if (nNextOrder == pair.Value.GetCachedOrder())
                                {
                                    returnViewItem = pair.Value;
                                    break;
                                }

                            }
                        }
                        else if (bReturnLastAvailableItem)
                        {
                            foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                            {
                                // Walks to the end so that the last item in sorted order remains.
                                returnViewItem = pair.Value;
                            }
                        }
                    }
                }//lock
            }
            catch
            {
            }
            return returnViewItem;
        }

        #endregion
        //////////////////////////////////////////////////////////////////////////////////
        public virtual List<ViewItemBase> GetAllItems()
        {
            List<ViewItemBase> returnLstViewItems = new List<ViewItemBase>();
            try
            {
                lock (_sortedDictionary)
                {
                    // Returns a new list in sorted order and renumbers every item's live order as
                    // a side effect; the cached order is left alone.
                    int i = 0;
                    foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                    {
                        pair.Value.SetLiveOrder(i);
                        returnLstViewItems.Add(pair.Value);

                        i++;
                    }
                }//lock
            }
            catch
            {
            }
            return returnLstViewItems;
        }
        //////////////////////////////////////////////////////////////////////////////////
        public virtual List<ViewItemBase> GetItems(int nStartIndex, int nCount)
        {
            List<ViewItemBase> returnLstViewItems = new List<ViewItemBase>();
            try
            {
                lock (_sortedDictionary)
                {
                    // nEndIndex is inclusive: start 10 and count 5 select positions 10 to 14. A
                    // count of 0 or less selects nothing, and a range past the end returns only
                    // the items that exist.
                    int nEndIndex = nStartIndex + nCount - 1;
                    int i = 0;
                    foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                    {
                        pair.Value.SetLiveOrder(i);
                        // Every item, not just the returned page, gets both its live and cached
                        // order set, which is what the distance-based navigation methods later
                        // read.
                        pair.Value.SetCachedOrder(i);
                        if (i >= nStartIndex && i <= nEndIndex)
                        {
                            returnLstViewItems.Add(pair.Value);
                        }

                        i++;
                    }
                }//lock
            }
            catch
            {
            }
            return returnLstViewItems;
        }
        
        /////////////////////////////////////////////////////////////////////////////////
        protected void OnViewItemComparerPropertyChanged(
            object sender,
            PropertyChangedEventArgs e)
        {
            // Sort receives the comparer's own current key and direction, so its change test would
            // find no difference; bForce makes it re-sort anyway.
            Sort(_comparer.PrimarySortKey, _comparer.Ascending, true);
        }

        /////////////////////////////////////////////////////////////////////////////////
        public virtual bool Sort(int nPrimarySortKey, bool bAscending, bool bForce)
        {
            // Without bForce, a call that matches the comparer's current key and direction does
            // nothing and returns false; otherwise all items are re-inserted and true is returned
            // unless an exception is rethrown. This method has no outer catch, so before Init the
            // _comparer access throws to the caller.
            if (bForce || _comparer.PrimarySortKey != nPrimarySortKey || _comparer.Ascending != bAscending)
            {
                //Re-order all items in the sorteddictionary
                List<ViewItemBase> lstItems = new List<ViewItemBase>();
                // The old key and direction are kept so that a failed re-insert can restore them.
                int nOldPrimarySortKey = _comparer.PrimarySortKey;
                bool bOldAscending = _comparer.Ascending;
                Exception sortException = null;
                lock (_sortedDictionary)
                {
                    foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)                    
                    {
                        lstItems.Add(pair.Value);
                    }
                    // The dictionary keeps using this same comparer object, so its key and
                    // direction change only after it is emptied; changing them with items inside
                    // would leave the tree ordered by the old rule and break lookups.
                    _sortedDictionary.Clear();
                    _files.Clear();
                    _comparer.PrimarySortKey = nPrimarySortKey;
                    _comparer.Ascending = bAscending;
                    try
                    {
                        foreach (ViewItemBase viewItem in lstItems)
                        {
                            // Items that compare equal under the new key make Add throw. The
                            // previous key and direction are then restored (after a column click
                            // the comparer already holds the new key, so they read the same) and
                            // every item is put back, of items that still compare equal only the
                            // first; the list is reset and that exception reaches the caller.
                            _sortedDictionary.Add(viewItem.DataItem, viewItem);

                        }
                    }
                    catch (Exception ex)
                    {
                        sortException = ex;
                        _sortedDictionary.Clear();
                        _comparer.PrimarySortKey = nOldPrimarySortKey;
                        _comparer.Ascending = bOldAscending;
                        foreach (ViewItemBase viewItem in lstItems)
                        {
                            if (!_sortedDictionary.ContainsKey(viewItem.DataItem))
                            {
                                _sortedDictionary.Add(viewItem.DataItem, viewItem);
                            }
                        }
                    }
                    //Update live order
                    int i = 0;
                    // Files and live orders are rebuilt from whatever the dictionary holds,
                    // whether the re-insert succeeded or was recovered.
                    _files.Clear();
                    foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                    {
                        // Get the key of this KeyValuePair.
                        string key = pair.Key.GetKey();
                        _files.Add(key);
                        pair.Value.SetLiveOrder(i);
                        i++;
                    }
                }//lock
                // Reset goes out after the lock is released, in both outcomes.
                RaiseCollectionChangedEvent("Reset", null);
                if (sortException != null)
                {
                    throw sortException;
                }
                return true;
            }
            return false;
        }
        ////////////////////////////////////////////////////////////////////////////////
        public virtual List<ViewItemBase> GetSelectedItems()
        {
            List<ViewItemBase> lstItems = new List<ViewItemBase>();
            try
            {
                lock (_sortedDictionary)
                {
                    // Collects the selected items in sorted order into a new list; an error
                    // returns whatever was gathered so far.
                    foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                    {
                        if (pair.Value.Selected)
                        {
                            lstItems.Add(pair.Value);
                        }
                    }
                }//lock
            }
            catch
            {
            }
            return lstItems;
        }
        ///////////////////////////////////////////////////////////////////////////////////////
        public virtual void ClearAllSelectStatus()
        {
            try
            {
                // Delegates to SetAllSelectStatus(false); any failure is swallowed.
                SetAllSelectStatus(false);
            }
            catch
            {
            }
        }

        ///////////////////////////////////////////////////////////////////////////////////////
        public virtual void ClearAllSelectStatusExcept(ViewItemBase viewItem)
        {
            try
            {
                lock (_sortedDictionary)
                {
                    foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                    {
                        // The given item keeps its current selection, whatever it is; every other
                        // stored item is deselected.
                        if (pair.Value != viewItem)
                        {
                            pair.Value.Selected = false;
                        }
                    }
                }//lock
            }
            catch
            {
            }
        }
        ///////////////////////////////////////////////////////////////////////////////////////
        public virtual void ClearAllSelectStatusExcept(ViewItemBase exceptionItem, bool bExceptionItemStatus)
        {
            try
            {
                lock (_sortedDictionary)
                {
                    foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                    {
                        // Reference match: the given item is set to bExceptionItemStatus only if
                        // it is stored here; an item not in the collection is left untouched while
                        // all others are deselected.
                        if (object.ReferenceEquals(pair.Value, exceptionItem))
                        {                            
                            if (exceptionItem != null)
                            {                                
                                exceptionItem.Selected = bExceptionItemStatus;
                            }
                        }
                        else
                        {
                            pair.Value.Selected = false;
                        }
                    }
                }//lock
            }
            catch
            {
            }
        }
        ///////////////////////////////////////////////////////////////////////////////////////
        public virtual void SetAllSelectStatus(bool bSelected)
        {
            try
            {
                // Does nothing before Init.
                if (_sortedDictionary != null)
                {
                    lock (_sortedDictionary)
                    {
                        foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                        {
                            pair.Value.Selected = bSelected;
                        }
                    }//lock
                }
            }
            catch
            {
            }
        }
        ///////////////////////////////////////////////////////////////////////////////////////
        public virtual void SelectRangeForLasso(int nStartRow, int nStartColumn, int nEndRow, int nEndColumn, int nNumOfItemsInARow)
        {
            try
            {
                // Corners are normalized so that the rectangle can be dragged in any direction;
                // for example, rows 5 to 2 become 2 to 5.
                if (nStartRow > nEndRow)
                {
                    int nTemp = nStartRow;
                    nStartRow = nEndRow;
                    nEndRow = nTemp;
                }
                if (nStartColumn > nEndColumn)
                {
                    int nTemp = nStartColumn;
                    nStartColumn = nEndColumn;
                    nEndColumn = nTemp;
                }
                lock (_sortedDictionary)
                {
                    int i = 0;
                    foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                    {
                        ViewItemBase item = pair.Value;

                        // Each position in sorted order maps onto a grid of nNumOfItemsInARow
                        // columns: with 4 per row, position 6 is row 1, column 2. A row width of 0
                        // throws on the first item, and the catch leaves every selection
                        // unchanged.
                        int nItemRow = i / nNumOfItemsInARow;
                        int nItemColumn = i % nNumOfItemsInARow;
                        // Items outside the rectangle are deselected, so the lasso replaces the
                        // selection rather than adding to it.
                        if (nItemRow >= nStartRow && nItemRow <= nEndRow && nItemColumn >= nStartColumn && nItemColumn <= nEndColumn)
                        {
                            item.Selected = true;
                        }
                        else
                        {
                            item.Selected = false;
                        }

                        i++;
                    }
                }//lock
            }
            catch
            {
            }
        }

        ///////////////////////////////////////////////////////////////////////////////////////
        public virtual void SelectRange(ViewItemBase item1, ViewItemBase item2)
        {
            ViewItemBase startItem = null;
            ViewItemBase endItem = null;
            try
            {
                // With only one item given, that item alone is set selected and the other
                // selections are left as they are.
                if (item1 == null && item2 == null)
                {
                    return;
                }
                else if (item1 != null && item2 == null)
                {
                    item1.Selected = true;
                    return;
                }
                else if (item2 != null && item1 == null)
                {
                    item2.Selected = true;
                    return;
                }
                // Live order decides which end comes first, so it must match the current sorted
                // order; the same item given twice selects only that item.
                if (item1.GetLiveOrder() < item2.GetLiveOrder())
                {
                    startItem = item1;
                    endItem = item2;
                }
                else
                {
                    startItem = item2;
                    endItem = item1;
                }
                bool bGetRange = false;
                bool bSelected = false;
                ViewItemBase item1Test = null;
                ViewItemBase item2Test = null;

                lock (_sortedDictionary)
                {
                    // Existence is checked through the comparer. When only one end is stored, that
                    // stored item is selected and the rest is untouched; when neither end is
                    // stored, nothing changes.
                    bool bItem1Exist = _sortedDictionary.TryGetValue(startItem.DataItem, out item1Test);
                    bool bItem2Exist = _sortedDictionary.TryGetValue(endItem.DataItem, out item2Test);

                    if (bItem1Exist && bItem2Exist)
                    {
                        bGetRange = true;
                    }
                    else if (bItem1Exist)
                    {
                        item1Test.Selected = true;
                        return;
                    }
                    else if (bItem2Exist)
                    {
                        item2Test.Selected = true;
                        return;
                    }
                    if (bGetRange)
                    {
                        foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                        {
                            // Items from startItem through endItem inclusive are selected and
                            // every other item is deselected: with A to E and ends D and B, the
                            // range B, C, D is selected and A and E are cleared.
                            if (!bSelected && pair.Value == startItem)
                            {
                                bSelected = true;
                            }
                            if (bSelected)
                            {
                                pair.Value.Selected = true;
                            }
                            else
                            {
                                pair.Value.Selected = false;
                            }
                            if (bSelected && pair.Value == endItem)
                            {
                                bSelected = false; //get range end
                            }
                        }
                    }
                }//lock
            }
            catch
            {
            }
        }
        ////////////////////////////////////////////////////////////////////////////////////
        public virtual void DebugPrint()
        {
            try
            {
                try
                {
                    lock (_sortedDictionary)
                    {
                        Console.Out.WriteLine("*** Begin print contained objects.");
                        int i = 0;
                        foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                        {
                            // Prints each view item's GetKey value in sorted order and, as a side
                            // effect, renumbers the live orders.
                            Console.Out.WriteLine("contain object: " + pair.Value.GetKey());
                            pair.Value.SetLiveOrder(i);
                            i++;
                        }
                    }//lock
                }
                catch
                {
                }
            }
            finally
            {
                // The end marker prints whether or not the listing succeeded.
                Console.Out.WriteLine("*** Finished print contained objects.");
            }
        }
        ////////////////////////////////////////////////////////////////////////////////////
        public virtual bool IsQualifiedItemFound(int nViewItemPropertyIndex, bool bValue)
        {
            try
            {
                lock (_sortedDictionary)
                {
                    foreach (KeyValuePair<DataItemBase, ViewItemBase> pair in _sortedDictionary)
                    {
                        // Tests the data item, which is the key, not the view item. Returns true
                        // at the first data item whose boolean property at that index equals
                        // bValue, releasing the lock on return; it returns false when none
                        // matches, when the collection is empty, or when an error occurs.
                        if (pair.Key.GetBoolProperty(nViewItemPropertyIndex) == bValue)
                        {
                            return true;
                        }
                    }
                }//lock
            }
            catch
            {
            }
            return false;
        }
        ////////////////////////////////////////////////////////////////////////////////////
    }
}
