/*
 * Declares the handler delegate types the library's controls raise events with. Most follow the
 * sender-plus-arguments shape, with plain EventArgs or a dedicated argument type;
 * VScrollBarVisibilityChangedEventHandler passes only the sender, and ValueChangedHandler hands
 * over the new decimal value directly instead of an arguments object.
 */
using System;

namespace urDrive.WindowsFormsControlLibrary
{
    public delegate void ColumnResizedEventHandler(object sender, EventArgs args);

    public delegate void ImportFilesEventHandler(object sender, EventArgs args);

    public delegate void ImportFolderEventHandler(object sender, EventArgs args);

    public delegate void ItemClickEventHandler(object sender, ItemClickEvent e);

    public delegate void ItemDoubleClickEventHandler(object sender, ItemDoubleClickEvent e);

    public delegate void MouseWheelEventHandler(object sender, EventArgs args);

    public delegate void RetrieveContextMenuEventHandler(object sender, RetrieveContextMenuEventArgs e);

    public delegate void VScrollBarMinMaxChangeEventHandler(object sender, VScrollBarMinMaxChangeEventArgs e);

    public delegate void VScrollBarVisibilityChangedEventHandler(object sender);

    public delegate void ValueChangedHandler(object sender, decimal value);
}
