/*
 * Names messages used within a panel. TreeViewSelectionChanged's value starts lowercase, unlike
 * its name.
 */
namespace urDrive.Utility
{
    public static class IntraPanelMessages
    {
        public const string TreeViewSelectionChanged = "treeViewSelectionChanged";
        public const string ListViewItemContextMenuOpened = "ListViewItemContextMenuOpened";
    }
}
