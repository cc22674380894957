using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
    /// <summary>
    /// Renames a list item in place: the list and item it works on, and the edit box it shows.
    /// </summary>
    public interface IListViewItemRenameHandler
    {
        void SetListView(UListView listView);
        void SetViewItem(ViewItemBase viewItem);
        void ActivateTextBox(ViewItemColumnKey viewItemProperty);
        void DeactivateTextBox();
    }
}
