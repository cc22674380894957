// Stand-in for the rest of ShellLib that the lists use to drag files out to the shell: ShellApi's
// path and item-ID-list calls, ShellItem(Collection) and the asynchronous data object. Here an
// item ID list is the path it names, and the drag is an ordinary Windows Forms drag carrying the
// same formats (the shell ID list and the file-drop list).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace ShellLib
{
    public static class ShellApi
    {
        /// <summary>
        /// Gives the item ID list for a path: a block holding the path. Returns S_OK (0).
        /// </summary>
        public static int SHParseDisplayName(string pszName, IntPtr pbc, out IntPtr ppidl, uint sfgaoIn, out uint psfgaoOut)
        {
            ppidl = Marshal.StringToHGlobalUni(pszName);
            psfgaoOut = 0;
            return 0;
        }

        /// <summary>
        /// Writes the path an item ID list names into pszPath; false for no list.
        /// </summary>
        public static bool SHGetPathFromIDList(IntPtr pidl, StringBuilder pszPath)
        {
            if (pidl == IntPtr.Zero)
            {
                return false;
            }
            pszPath.Append(Marshal.PtrToStringUni(pidl));
            return true;
        }
    }

    public class ShellItem
    {
        public string _sPath;

        public ShellItem(string sPath)
        {
            _sPath = sPath;
        }
    }

    public class ShellItemCollection
    {
        public List<ShellItem> content = new List<ShellItem>();

        public void Add(ShellItem item)
        {
            content.Add(item);
        }

        /// <summary>
        /// The "Shell IDList Array" data: the number of items, then each item's ID list (its path,
        /// UTF-16, ending in a zero character).
        /// </summary>
        public object BuildShellIDList()
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream, Encoding.Unicode);
            writer.Write(content.Count);
            foreach (ShellItem item in content)
            {
                writer.Write(Encoding.Unicode.GetBytes(item._sPath + "\0"));
            }
            writer.Flush();
            stream.Position = 0;
            return stream;
        }
    }

    public class AsyncDataObject : DataObject
    {
        public AsyncDataObject(string format, object data) : base(format, data)
        {
        }

        /// <summary>
        /// Whether the drop target may take the data on a thread of its own.
        /// </summary>
        public bool IsAsynchronous { get; set; }

        /// <summary>
        /// The file drop as the string array .NET hands its drop targets (Mono's DataObject would
        /// keep the StringCollection, which the targets do not read).
        /// </summary>
        public override void SetFileDropList(StringCollection filePaths)
        {
            string[] arrPaths = new string[filePaths.Count];
            filePaths.CopyTo(arrPaths, 0);
            SetData(DataFormats.FileDrop, true, arrPaths);
        }
    }

    public static class AsyncDragAndDropSupport
    {
        /// <summary>
        /// Drags the data with the mouse from the window that holds the focus, the list's own (with
        /// no window manager no window is active); None when there is no such window.
        /// </summary>
        public static DragDropEffects DoDragDrop(AsyncDataObject data, DragDropEffects allowedEffects)
        {
            foreach (Form source in Application.OpenForms)
            {
                if (source.ContainsFocus)
                {
                    return source.DoDragDrop(data, allowedEffects);
                }
            }
            return DragDropEffects.None;
        }
    }
}
