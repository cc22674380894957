using System.Collections.Generic;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
    /// <summary>
    /// this is slightly modified version of
    /// View Item Comaprer to sort games list to 
    /// sort tags at the bottom in ascending order of name 
    /// and by the sort keys at the top
    /// </summary>
    public class GamesListViewItemComparer : ViewItemComparer
    {
        /// <summary>
        /// constructor taking index of sort column 
        /// </summary>
        /// <param name="listPropertyKeys">actual sort keys</param>
        /// <param name="nPrimarySortKey">column primary sort keys</param>
        public GamesListViewItemComparer(List<int> listPropertyKeys, int nPrimarySortKey) :
            base(listPropertyKeys, nPrimarySortKey)
        {

        }//-- end constructor
        /// <summary>
        /// Games sort before tags in either direction. Items of one kind compare by the primary key
        /// and then by the item key, both negated for descending. Unlike the base class, there is
        /// no folder grouping, no number-aware comparison and no use of the first listed key. The
        /// Bool_FeaturedGame marks an item as a tag.
        /// </summary>
        public override int CompareNewWay(DataItemBase x, DataItemBase y)
        {
            int result = 0;
            //
            // comare tags based on the sort order on the normal keys
            // but always make tags at the bottom
            //
            try
            {
                // A primary key of -1 makes every pair compare equal.
                if (this.PrimarySortKey == -1)
                {
                    return result;
                }
                //
                // just in the event of tags we will make sure tags are at the bottom
                // and games are at the top - we will use the sort orders
                //
                bool bXIsTag = x.GetBoolProperty((int)ViewItemColumnKey.Bool_FeaturedGame);
                bool bYIsTag = y.GetBoolProperty((int)ViewItemColumnKey.Bool_FeaturedGame);
                if (bXIsTag)
                {
                    if (!bYIsTag)
                    {
                        return 1;
                    }
                }
                //-- if both are the same levels
                if (bXIsTag == bYIsTag)
                {
                    //
                    // but if they are of the same type 
                    // then sort by the given attribute
                    // (sort on long equivalent if available)
                    //
                    if (x.IsLongFormatAvailable(this.PrimarySortKey))
                    {
                        //
                        // sort Long Numeric value
                        //
                        long nX = x.GetLongProperty(PrimarySortKey);
                        long nY = y.GetLongProperty(PrimarySortKey);
                        long nTemp = nX - nY;
                        if (nTemp < 0)
                        {
                            result = -1;
                        }
                        else if (nTemp > 0)
                        {
                            result = 1;
                        }
                        else
                        {
                            result = 0;
                        }
                        if (!this.Ascending)
                        {
                            result *= -1;
                        }//-- not ASC , flip results 
                    }//-- sort by long value len , #, date modified
                    else
                    {
                        //
                        // string based comparison
                        //
                        string sX = x.GetProperty(PrimarySortKey);
                        string sY = y.GetProperty(PrimarySortKey);
                        result = string.Compare(sX, sY);
                        if (!this.Ascending)
                        {
                            result *= -1;
                        }//-- descending add flip for result         
                    }//-- end of string sort
                }//-- we won two tags!
                else if (bXIsTag)
                {
                    // Mixed pairs are not negated for descending, so tags stay below games either
                    // way.
                    result = 1;
                }
                else
                {
                    result = -1;
                }//-- y is tag

                // Items with an equal primary key, whether tags or games, fall back to the item
                // key.
                if (result == 0)
                {
                    //
                    // compare with secondary key -name
                    //
                    string sX = x.GetKey();
                    string sY = y.GetKey();
                    result = string.Compare(sX, sY);
                    if (!this.Ascending)
                    {
                        result *= -1;
                    }
                }//-- result == 0
            }
            catch { }
            // An exception returns the result set so far, or 0 if nothing was set.
            return result;
        }//-- end CompareNewWay
    }//-- end class GamesListViewItemComparer
}//-- end namespace prinoDor.Components
