using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// The box a list puts over an item's name to rename it.
    /// </summary>
    public class ListViewItemRenameTextBox : TextBox
    {
        /// <summary>
        /// Where the list placed the box, before the box grows with its text.
        /// </summary>
        public int OriginalTop { get; set; }
    }
}
