using System;
using System.Collections;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// Orders tree nodes by their text, as the tree inserts new folders.
    /// </summary>
    public class TreeNodeComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return String.Compare(((TreeNode)x).Text, ((TreeNode)y).Text);
        }
    }
}
