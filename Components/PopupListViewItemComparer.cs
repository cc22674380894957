/*
 * Orders popup list items: directories come before files, then flagged "last" items sink below
 * their peers, then items are ordered by the primary sort key (numeric if x offers a long form,
 * else string). Any tie is broken by the item key. Ascending flips only the key comparison and the
 * tie-break.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
    public class PopupListViewItemComparer  : ViewItemComparer
    {
        public PopupListViewItemComparer(List<int> listPropertyKeys, int nPrimarySortKey)
            : base(listPropertyKeys, nPrimarySortKey)
        {
            
        }

        public override int CompareNewWay(DataItemBase x, DataItemBase y)
        {
            int n = 0;

            try
            {
                // A key of -1 makes every pair equal, so the list keeps whatever order it already
                // has.
                if (PrimarySortKey == -1)             // Don't sort
                {
                    return 0;
                }

                bool bxIsDirectory = x.IsDirectory();      // Check both x and y should be a folder or file
                bool byIsDirectory = y.IsDirectory();

                if (bxIsDirectory == byIsDirectory)
                {
                    // An item with Bool_LastItemWhenSorting set goes after its peer. This is checked before the
                    // sort key and is not flipped by Ascending.
                    if (x.GetBoolProperty((int)ViewItemColumnKey.Bool_LastItemWhenSorting))
                    {
                        // When both items carry the flag, x is tested first, so the result is 1.
                        n = 1;
                    }
                    else if (y.GetBoolProperty((int)ViewItemColumnKey.Bool_LastItemWhenSorting))
                    {
                        n = -1;
                    }
                    else if (x.IsLongFormatAvailable(PrimarySortKey))
                    {
                        // Only x is asked whether a numeric form exists; y is read as a long on
                        // the same key.
                        long lx = x.GetLongProperty(PrimarySortKey);       // Same type, check both lx and ly
                        long ly = y.GetLongProperty(PrimarySortKey);

                        long xy = lx - ly;

                        // The difference is reduced to -1, 0 or 1, for example lx=5 and ly=3 give
                        // 2 and so n=1, which descending order turns into -1.
                        if (xy < 0)
                        {
                            n = -1;
                        }
                        else if (xy > 0)
                        {
                            n = 1;
                        }
                        else
                        {
                            n = 0;
                        }

                        if (!Ascending)
                        {
                            n *= -1;
                        }

                    }
                    else
                    {
                        string sx = x.GetProperty(PrimarySortKey);       // Same type, check both sx and sy
                        string sy = y.GetProperty(PrimarySortKey);

                        // A null string compares lower than any non-null string.
                        n = string.Compare(sx, sy);
                        if (!Ascending)
                        {
                            n = string.Compare(sx, sy);
                            n *= -1;
                        }
                    }
                }
                else if (bxIsDirectory)
                {
                    // The directory-before-file rule is applied before and apart from Ascending,
                    // so folders stay on top in both directions.
                    n = -1;
                }
                else
                {
                    n = 1;
                }

                // Only a full tie on the sort key gets here; the directory and last-item rules
                // never give 0.
                if (n == 0)
                {
                    string kx = x.GetKey();             // Use the key instead
                    string ky = y.GetKey();

                    if (Ascending)
                    {
                        n = string.Compare(kx, ky);
                    }
                    else
                    {
                        n = string.Compare(kx, ky);
                        n *= -1;
                    }
                }
            }
            catch
            {
            }

            // An exception in any property read is swallowed, and the method returns whatever n
            // held at that point.
            return n;
        }
    }
}
