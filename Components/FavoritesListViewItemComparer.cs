/*
 * Orders favorites list items for sorting. A PrimarySortKey of -1 makes every pair equal. Between
 * a folder and a file, the folder comes first whatever the sort direction is. Between two files or
 * two folders, the primary key decides: numerically when the item has a long value, otherwise as
 * strings, reversed when Ascending is false. Items flagged Bool_LastItemWhenSorting go after the
 * other item in either case. Ties are broken by the item keys, so two distinct keys never compare
 * equal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
	#region class FavoritesListViewItemComparer
	public class FavoritesListViewItemComparer : ViewItemComparer
	{
		public FavoritesListViewItemComparer(List<int> listPropertyKeys, int nPrimarySortKey): base(listPropertyKeys, nPrimarySortKey)
		{
		}

        public override int CompareNewWay(DataItemBase x, DataItemBase y)
		{
		    int nCompareResult = 0;
		    try
		    {
                    if (PrimarySortKey == -1)
                    {
                        return nCompareResult;
                    }

                    // Whether each item is a directory is read once here and used below.
                    bool bxIsDirectory = x.IsDirectory();
                    bool byIsDirectory = y.IsDirectory();

                    if (bxIsDirectory == byIsDirectory)
                    {
                        // A flagged item goes after the other whatever Ascending is. If both are
                        // flagged, y goes first.
                        if (x.GetBoolProperty((int)ViewItemColumnKey.Bool_LastItemWhenSorting))
                        {
                            nCompareResult = 1;
                        }
                        else if (y.GetBoolProperty((int)ViewItemColumnKey.Bool_LastItemWhenSorting))
                        {
                            nCompareResult = -1;
                        }
                        else if (x.IsLongFormatAvailable(PrimarySortKey))
                        {

                            // The values are compared by their difference. For example, 10 against
                            // 3 gives diff 7, so the result is 1, and -1 when sorting descending.
                            long lValueX = x.GetLongProperty(PrimarySortKey);
                            long lValueY = y.GetLongProperty(PrimarySortKey);
                            long diff = lValueX - lValueY;
                            if (diff < 0)
                            {
                                nCompareResult = -1;
                            }
                            else if (diff > 0)
                            {
                                nCompareResult = 1;
                            }
                            else
                            {
                                nCompareResult = 0;
                            }
                            if (!Ascending)
                            {
                                nCompareResult *= -1;
                            }
                        }
                        else
                        {
                            string strXValue = x.GetProperty(PrimarySortKey);
                            string strYValue = y.GetProperty(PrimarySortKey);

                            // String.Compare orders a null value before any non-null one.
                            nCompareResult = String.Compare(strXValue, strYValue);
                            if (!Ascending)
                            {
                                nCompareResult = String.Compare(strXValue, strYValue);
                                nCompareResult *= -1;
                            }
                        }
                    }
                    //
                    else
                    {
                        // Folders go before files without regard to Ascending, so flipping the
                        // direction keeps folders on top.
                        if (bxIsDirectory)
                        {
                            nCompareResult = -1;
                        }
                        else
                        {
                            nCompareResult = 1;
                        }

                        // The last-item flag overrides the folder-first rule.
                        if (x.GetBoolProperty((int)ViewItemColumnKey.Bool_LastItemWhenSorting))
                        {
                            nCompareResult = 1;
                        }
                        else if (y.GetBoolProperty((int)ViewItemColumnKey.Bool_LastItemWhenSorting))
                        {
                            nCompareResult = -1;
                        }
                    }

                    // Ties are broken by GetKey, following the sort direction.
                    if (nCompareResult == 0)
                    {
                        string strXKey = x.GetKey();
                        string strYKey = y.GetKey();

                        if (Ascending)
                        {
                            nCompareResult = String.Compare(strXKey, strYKey);
                        }
                        else
                        {
                            nCompareResult = String.Compare(strXKey, strYKey);
                            nCompareResult *= -1;
                        }
                    }
                }
            catch { }
            return nCompareResult;
        }
    }
	#endregion
}
