using System;
using System.Collections.Generic;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
    /// <summary>
    /// Orders list items for sorting. A folder and a file are kept apart. Items of the same kind
    /// compare by the primary sort key, then by the first listed key, then by the item key. Every
    /// step is negated when sorting descending.
    /// </summary>
    public class ViewItemComparer : ViewItemBaseComparer
    {
        /// <summary>
        /// constructor taking index of sort column 
        /// </summary>
        /// <param name="listPropertyKeys">actual sort keys</param>
        /// <param name="nPrimarySortKey">column primary sort keys</param>
        public ViewItemComparer(List<int> listPropertyKeys, int nPrimarySortKey) : 
            base (listPropertyKeys,nPrimarySortKey) 
        {

        }
        /// <summary>
        /// Virtual Comapare method to compare item x and item y.
        /// Only x and y are parameterized because it is easier to 
        /// remember our derived class based implementation of Compare.
        /// </summary>
        /// <param name="x">source DataItemBase</param>
        /// <param name="y">target DataItemBase</param>
        public override int VirtualCompare(DataItemBase  x, DataItemBase  y)
        {                 
            int result = 0 ;
            result = CompareNewWay(x,y);
            return result;         
        }//-- end VirtualComapare
        /// <summary>
        /// Compare new way
        /// </summary>
        /// <param name="x">X DataItemBase</param>
        /// <param name="y">Y DataItemBase</param>
        public virtual int CompareNewWay(DataItemBase x, DataItemBase y)
        {
            int result = 0 ;
            try
            {
                // A primary key of -1 makes every pair compare equal, so no ordering is imposed.
                if ( this.PrimarySortKey == -1)
                {
                    return 0 ;
                }
                result = CompareNewWayHelper(x,y,this.PrimarySortKey);
                // The first listed key is tried only when it differs from the primary key and is
                // not -1, so the same comparison is never repeated.
                if (result == 0 && _listPropertyKeys!= null && _listPropertyKeys.Count > 0 && _listPropertyKeys[0] != this.PrimarySortKey && _listPropertyKeys[0] != -1)
                {
                    result = CompareNewWayHelper(x,y,_listPropertyKeys[0]);
                }
                // The last tie-break uses the item key with culture-sensitive, case-sensitive
                // string.Compare, and it is also negated for descending.
                if (result == 0)
                {
                    //
                    // compare with secondary key - name
                    //
                    string sX = x.GetKey();
                    string sY = y.GetKey();
                    result = string.Compare(sX,sY);
                    if (!this.Ascending)
                    {
                        result *= -1 ;
                    }
                }//-- result == 0
            }
            catch{}
            return result ;
        }//-- end CompareNewWay
        /// <summary>
        /// Returns -1, 0 or 1 for one sort key. A folder sorts before a file when ascending. When
        /// descending this flips, so folders follow files, except for priority-based keys, where
        /// folders stay first.
        /// </summary>
        public virtual int CompareNewWayHelper(DataItemBase x, DataItemBase y, int nSortProperty)
        {
            int result = 0 ;
            try
            {
                bool bDirectoryX = x.IsDirectory();
                bool bDirectoryY = y.IsDirectory();

                //
                //First compare by folder attribute of the item 
                // and if they are not the same compare first item
                // according to the sort order by the sort property
                // like name
                //
                if (bDirectoryX != bDirectoryY )
                {              
                    // -1 when x is the folder, 1 when y is.
                    result = bDirectoryX ? -1 : 1 ;
                    //
                    // if we are sorting listing for descending orders
                    // leave folder in the top, we multiple by -1
                    // unless sort key is download priority
                    //      
                    if (!this.Ascending && !this.IsPriorityBasedSortKey(nSortProperty))
                    {
                        result *= -1 ;
                    }            
                }//-- end same type
                else
                {
                    //
                    // but if they are of the same type 
                    // then sort by the given attribute
                    // (sort on long equivalent if available)
                    //
                    if (x.IsLongFormatAvailable(nSortProperty))
                    {
                        //
                        // sort Long Numeric value
                        //
                        long nX = x.GetLongProperty(nSortProperty);
                        long nY = y.GetLongProperty(nSortProperty);
                        long nTemp = nX - nY ;
                        // The sign of the difference is reduced to -1, 0 or 1 before the direction
                        // is applied.
                        if (nTemp < 0)
                        {
                            result = -1 ;
                        }
                        else if (nTemp > 0)
                        {
                            result = 1 ;
                        }
                        else
                        {
                            result = 0 ;
                        }
                        if (!this.Ascending)
                        {
                            result *= -1 ;
                        }//-- not ASC , flip results 
                    }//-- sort by long value len , #, date modified
                    else
                    {
                        //
                        // string based comparison
                        //
                        string sX = x.GetProperty(nSortProperty);
                        string sY = y.GetProperty(nSortProperty);
                        // Only keys picked by PerformEmbeddedNumberAwareStringCompare get natural
                        // order; other keys use plain culture-sensitive comparison.
                        if (this.PerformEmbeddedNumberAwareStringCompare(nSortProperty))
                        {
                            result = this.EndNumberAwareDirectoyNamesCompare_Version2(sX,sY);

                        }//-- End of NumberAware string compare
                        else
                        {
                            result = string.Compare(sX,sY);
                        }//-- string compre
                        if (!this.Ascending)
                        {
                            result *= -1; 
                        }//-- descending add flip for result         
                    }//-- end of string sort
                }//-- end same type
            }//-- end try
            catch { }
            return result;
        }//-- end CompareNewWay
        /// <summary>
        /// Compare using old way used only for test purpose
        /// </summary>
        /// <param name="x">X DataItemBase</param>
        /// <param name="y">Y DataItemBase</param>
        /// <returns>result of ascending comparision of x and y</returns>
        public virtual int CompareOldWay(DataItemBase x, DataItemBase y)
        {                 
            //
            // just sort the data item 
            //
            // This is the default -sorting based
            // on the sortable name
            //
            string sX = x.GetKey();
            string sY = y.GetKey();
            // Only the item key is compared; folders, sort keys and number awareness are ignored.
            int result = 0 ;
            if ( this.Ascending )
            {//-- return value in ascending order
                result = string.Compare(sX,sY);
            }
            else
            {//-- return value in descending order
                result = string.Compare(sX,sY);
                result *= -1 ;
            }
            return result ;
        }//-- end CompareOldWay
        /// <summary>
        /// pass specific comparision to base class
        /// </summary>
        protected override bool IsPriorityBasedSortKey(int nViewItemPropertyKey)
        {
            // Keys 1, 7 and 8 are never priority-based, so folders flip with the sort direction
            // for them. All other keys are decided by the base class.
            int nKey = nViewItemPropertyKey;

            switch (nKey)
            {
                case 1:
                case 7:
                case 8:
                    {
                        return false;
                    }
                default:
                    {
                        return base.IsPriorityBasedSortKey(nViewItemPropertyKey);
                    }
            }
        }//-- end IsPriorityBasedSortKey

        /// <summary>
        ///  whether to perform number aware string comparison
        ///  
        /// </summary>
        protected override bool PerformEmbeddedNumberAwareStringCompare(int nViewItemPropertyKey)
        {
            // Keys 1, 3 and 30 always get embedded-number comparison; all other keys are decided
            // by the base class.
            int nKey = nViewItemPropertyKey;

            switch (nKey)
            {
                case 1:
                case 3:
                case 30:
                    {
                        return true;
                    }
                default:
                    {
                        return base.PerformEmbeddedNumberAwareStringCompare(nViewItemPropertyKey);
                    }
            }
        }//-- end PerformEmbeddedNumberAwareStringCompare

        /// <summary>
        /// when we compare in2 strings one containing # embedded strings and other non
        /// string with # - handle it correctly so that children are i.e. title (#nn) 
        /// precedes title
        /// </summary>
        protected int EndNumberAwareDirectoyNamesCompare_Version1(string sDir1, string sDir2)
        {
            // Natural order applies only to a trailing bracket. Both names must end with ')', must
            // match up to and including their last '(' ignoring case, and the bracket contents
            // must parse as int. For example "Title (9)" against "Title (10)" gives -1, whereas
            // string.Compare puts "Title (10)" first. Any other pair falls back to string.Compare.
            int result = 0;
            bool bSpecialCompare = false;
            try
            {
                //
                // if neither string has volume bracket handle here
                // else let us end up ub simple string compare
                //
                if (!string.IsNullOrEmpty(sDir1)
                    && !string.IsNullOrEmpty(sDir2)
                    && sDir1[sDir1.Length - 1] == ')'
                    && sDir2[sDir2.Length - 1] == ')')
                {
                    int nIndex1 = sDir1.LastIndexOf('(');
                    int nIndex2 = sDir2.LastIndexOf('(');

                    if (nIndex1 != -1
                        && nIndex2 != -1)
                    {                        
                        string sSubPhraseD1 = sDir1.Substring(0, nIndex1+1);
                        string sSubPhraseD2 = sDir2.Substring(0, nIndex2+1);
                        if (string.Compare(sSubPhraseD1, sSubPhraseD2, true) == 0)
                        {
                            // The length leaves out the '(' and the closing ')'. In "Title (12)"
                            // the '(' is at 6 and the length is 10, so Substring(7, 2) is "12".
                            string sNumberPartD1 = sDir1.Substring(nIndex1+1, sDir1.Length - nIndex1 - 2);
                            string sNumberPartD2 = sDir2.Substring(nIndex2+1, sDir2.Length - nIndex2 - 2);

                            int nN1 = 0;
                            int nN2 = 0;

                            bool bParsableN1 = int.TryParse(sNumberPartD1, out nN1);
                            bool bParsableN2 = int.TryParse(sNumberPartD2, out nN2);

                            if (bParsableN1)
                            {
                                if (bParsableN2)
                                {
                                    if (nN1 < nN2)
                                    {
                                        result = -1;
                                    }
                                    else if (nN1 > nN2)
                                    {
                                        result = 1;
                                    }
                                    else
                                    {
                                        result = 0;
                                    }

                                    bSpecialCompare = true;
                                }
                            }                            
                        }//-- substring equal
                    }
                }//-- end specialStringCompare
            }
            catch
            {
            }
            finally
            {
                // The fallback runs in finally, so it also sets the result after an exception.
                if (!bSpecialCompare)
                {
                    result = string.Compare(sDir1, sDir2);
                }
            }
            return result;
        }//-- end EndNumberAwareDirectoyNamesCompare_Version1

        /// <summary>
        /// tokenize input string into eitner all digits or non digits
        /// </summary>
        protected List<string> Tokenize(string strInput)
        {
            // Splits the input into alternating runs of digits and non-digits, e.g. "Disc12b"
            // gives "Disc", "12", "b". An empty string gives an empty list. A null input throws
            // inside the try and also gives an empty list.
            List<string> lTokens = new List<string>();
            try
            {
                bool isDigit = false;
                string sToken = string.Empty;
                for (int i = 0; i < strInput.Length; i++)
                {
                    // The first character decides the type of the first run.
                    if (i == 0)
                    {
                        isDigit = char.IsDigit(strInput[i]);
                        sToken += strInput.Substring(i, 1);
                    }//-- end first char
                    else
                    {
                        if (char.IsDigit(strInput[i]))
                        {
                            if (isDigit)
                            {
                                sToken += strInput.Substring(i, 1);
                            }
                            else
                            {
                                lTokens.Add(sToken);
                                sToken = strInput.Substring(i, 1);
                                isDigit = true;
                            }
                        }//-- numeric char
                        else
                        {
                            if (isDigit)
                            {
                                lTokens.Add(sToken);
                                sToken = strInput.Substring(i, 1);
                                isDigit = false;
                            }
                            else
                            {
                                sToken += strInput.Substring(i, 1);
                            }
                        }//--non numeric char

                    }//--non first char/
                }//-- for loop

                // Adds the last run; it is empty only when the input was empty.
                if (!string.IsNullOrEmpty(sToken))
                {
                    lTokens.Add(sToken);
                }
            }
            catch
            {
                lTokens = new List<string>();
            }
            return lTokens;
        }//-- end Tokenzie
        /// <summary>
        /// version 2
        /// 
        /// 
        /// </summary>
        protected int EndNumberAwareDirectoyNamesCompare_Version2(string sDir1, string sDir2)
        {
            // Compares names run by run. Digit runs compare by their int value and text runs
            // ignoring case; at the same position a digit run sorts before a text run. For example
            // "Ep 2" and "Ep 10" split into "Ep ", "2" and "Ep ", "10", and 2 < 10 gives -1. When
            // either name is empty, or all shared runs are equal as in "Ep 2" against "Ep 2b", the
            // whole strings decide with string.Compare.
            int result = 0;
            bool bSpecialCompare = false;
            try
            {
                if (!string.IsNullOrEmpty(sDir1)
                    && !string.IsNullOrEmpty(sDir2))
                {
                    List<string> sTokensD1 = this.Tokenize(sDir1);
                    List<string> sTokensD2 = this.Tokenize(sDir2);

                    //
                    //loop and compare
                    //
                    int nMinTokenCount = (sTokensD1.Count < sTokensD2.Count) ? sTokensD1.Count : sTokensD2.Count;
                    for (int nI = 0; nI < nMinTokenCount; nI++)
                    {
                        string sTokenD1 = sTokensD1[nI];
                        string sTokenD2 = sTokensD2[nI];

                        if (!string.IsNullOrEmpty(sTokenD1)
                            && !string.IsNullOrEmpty(sTokenD2))
                        {
                            bool isDigit = char.IsDigit(sTokenD1[0]);
                            bool isDigit2 = char.IsDigit(sTokenD2[0]);

                            if (isDigit)
                            {
                                if (isDigit2)
                                {
                                    int nN1 = 0;
                                    int nN2 = 0;
                                    //
                                    // compare imbedded numbers convert to numbers
                                    //
                                    bool bParsableN1 = int.TryParse(sTokenD1, out nN1);
                                    bool bParsableN2 = int.TryParse(sTokenD2, out nN2);

                                    // A run too large for an int fails the parse, as do digits
                                    // that char.IsDigit accepts but int.TryParse rejects. Such a
                                    // run is compared as text ignoring case instead.
                                    if (bParsableN1)
                                    {
                                        if (bParsableN2)
                                        {
                                            if (nN1 == nN2)
                                            {
                                                // Equal values such as "07" and "7" move on to the
                                                // next run.
                                                continue;
                                            }
                                            //
                                            // have a winner - determin the results
                                            //
                                            result = (nN1 < nN2) ? -1 : 1;
                                            bSpecialCompare = true;
                                            break;
                                        }                                        
                                    }//-- end both numbers parsed

                                    int nSCompare = string.Compare(sTokenD1, sTokenD2, true);
                                    if (nSCompare == 0)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        result = nSCompare;
                                        bSpecialCompare = true;
                                        break;
                                    }
                                }//-- both numbers
                            }//-- first digits

                            // Reached only when at least one run is text, since every digit-digit
                            // pair has already continued or stopped.
                            if (!isDigit && !isDigit2)
                            {
                                //
                                // both non digits - compare strings                                
                                //
                                int nSCompare = string.Compare(sTokenD1, sTokenD2, true);
                                if (nSCompare == 0)
                                {
                                    continue;
                                }
                                else
                                {
                                    result = nSCompare;
                                    bSpecialCompare = true;
                                    break;
                                }
                            }
                            else if (isDigit && !isDigit2)
                            {
                                result = -1;
                                bSpecialCompare = true;
                                break;
                            }
                            else
                            {
                                // Here x holds text and y a digit run, so y sorts first.
                                result = 1;
                                bSpecialCompare = true;
                                break;
                            }                            
                        }//-- end valid tokens

                    }//-- end token copmare loop
                }//-- end not empty fileFolder names
            }
            catch
            {
            }
            finally
            {
                // Also runs after an exception, and when no shared run told the names apart.
                if (!bSpecialCompare)
                {
                    result = string.Compare(sDir1, sDir2);
                }
            }
            return result;
        }//-- end EndNumberAwareDirectoyNamesCompare_Version2
    }//-- end class ViewItemComparer
}//-- end namespace prinoDor.Components
