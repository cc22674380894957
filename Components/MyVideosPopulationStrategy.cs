/*
 * Builds the list view items for the video page, turning folders into VideoDirectoryDataItem and
 * files into VideoFileDataItem, with no filtering.
 */
using System.Windows.Forms;
using System.IO;

using urDrive.Utility;
using urDrive.Business;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
    public class MyVideosPopulationStrategy : ListViewPopulationStrategyBase
    {
        /// <summary>
        /// Any exception while building the item is swallowed, and null is returned instead.
        /// </summary>
        public override DataItemBase CreateListViewFolderDataItem(FileInfo fileInfo)
        {
            DataItemBase dataItem = null;

            try
            {
                dataItem = new VideoDirectoryDataItem(fileInfo);
            }
            catch
            {
            }

            return dataItem;
        }

        /// <summary>
        /// Every file is accepted, and the metadata is passed to the item unchanged.
        /// </summary>
        public override DataItemBase CreateListViewFileDataItem(FileInfo fileInfo, mediaMetaData mediaMetaData)
        {
            DataItemBase dataItem = null;

            try
            {
                dataItem = new VideoFileDataItem(fileInfo, mediaMetaData);
            }
            catch
            {
            }

            return dataItem;
        }
    }
}
