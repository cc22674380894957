/*
 * Treats the wrapped entry as a directory whatever its attributes are, so it shows no size and
 * keeps dots in its name.
 */
using System.IO;

using urDrive.Business;
using urDrive.Utility;
namespace urDrive.Components
{
    public class ListViewDirectoryDataItem : ListViewDataItem
    {
        public ListViewDirectoryDataItem(FileInfo fileInfo)
            : base(fileInfo)
        {
        }

        public override bool IsDirectory()
        {
            return true;
        }
    }
}
