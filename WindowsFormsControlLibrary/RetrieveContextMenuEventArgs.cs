/*
 * Event data whose ContextMenu starts out null; a handler may assign a menu, which can then be
 * read back from the same instance.
 */
namespace urDrive.WindowsFormsControlLibrary
{
    using System;
    using System.Windows.Forms;


    public class RetrieveContextMenuEventArgs : EventArgs
    {
        /// <summary>
        /// Null means no handler has supplied a menu yet.
        /// </summary>
        private ContextMenu _contextMenu = null;
        public RetrieveContextMenuEventArgs()
        {
        }
        public ContextMenu ContextMenu
        {
            get
            {
                return _contextMenu;
            }
            set
            {
                _contextMenu = value;
            }
        }
    }
}
