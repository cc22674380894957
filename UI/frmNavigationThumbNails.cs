/*
 * Shows the items of the module home folder as a large-icon list view. It merges stored item
 * records from NavigationManager with the files and folders that are actually in the folder.
 * Loading runs DoRefresh, then LoadNavigationItems, then AddNavigationItem: each item appends one
 * image to imageList1, and each file item is registered in the shared SystemInfo.htTableItem table
 * under its trimmed full path. Later rename, delete and copy updates find their list items through
 * that table. Drops and item drags start background threads that marshal back to the list view
 * with Invoke through the nested delegates. Reorders, outside renames, deletions and added files
 * set flags that the Leave handler turns into one SaveNavigationItems call.
 */
namespace urDrive.UI
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;
    using urDrive.Entities;
    using urDrive.Libraries;
    using urDrive.Libraries.Controls;
    using urDrive.Properties;
    using urDrive.urDriveBLL;
    using urDrive.Utility;

    public partial class frmNavigationThumbNails : ShapedForm
    {
        /// <summary>
        /// Static, so it is shared by every instance. When true, the banner stays hidden in both
        /// DoRefresh and HideBaner, whatever visibility is requested.
        /// </summary>
        public static bool clickClose;
        /// <summary>
        /// Details maps to View.Tile and any other value maps to View.LargeIcon, both in ChangeView
        /// and at the start of LoadNavigationItems.
        /// </summary>
        public FormViewPattern curFormViewPattern = FormViewPattern.ThumbNails;
        private bool IsAnimation;
        /// <summary>
        /// The item that started the last drag inside this list. DoItemDrag sets it after
        /// DoDragDrop returns, and MouseUp moves it to the position of itemSelected.
        /// </summary>
        private System.Windows.Forms.ListViewItem itemDraged;
        /// <summary>
        /// Reorder target. A hover sets it, and so does the item under the cursor when a drag ends.
        /// Mouse down, drag enter and a drop of the list's own items clear it, so only a fresh
        /// target is used.
        /// </summary>
        private System.Windows.Forms.ListViewItem itemSelected;
        /// <summary>
        /// Holds the last set of externally dropped paths. The background copy receives the same
        /// array through its hashtable argument.
        /// </summary>
        private string[] _Drop_files;
        public static int _clickIndex = 2;
        /// <summary>
        /// Starts as the shortcut path. HandleDragDrop overwrites it with Constants.strurDriveRoot
        /// before any copy, so from the first drop on it holds the root path.
        /// </summary>
        private string RootPath = Constants.strShortCutFullPath;
        private string strThreadFlg = string.Empty;
        /// <summary>
        /// True from the start of an item drag until a hover or MouseUp resets it. DragDrop uses it
        /// to tell a drop of this list's own items, which is a reorder, from an external file drop,
        /// which is a copy.
        /// </summary>
        private bool isItemdrag = false;
        private FileManager _FileManager;
        /// <summary>
        /// This flag and the next three mark unsaved changes. The Leave handler persists them with
        /// one SaveNavigationItems call and then clears all four.
        /// </summary>
        private bool isChangedItemLocation = false;
        private bool isDragDropFile = false;
        private bool IsRenNameFile = false;
        private bool IsDeleteFile = false;
        /// <summary>
        /// Set when a drag leaves the list view. The next MouseUp then skips the reorder once and
        /// clears the flag.
        /// </summary>
        private bool IsDragLeave = false;

        /// <summary>
        /// Raised for system items that do not start an external program, and for folder items. The
        /// NavigationEventArgs it carries holds the target full path, the item type and the mapped
        /// NavigationItem.
        /// </summary>
        public event OnNavigationEventHandler MyListviewItemDoubleClicked;
       
        /// <summary>
        /// Replaces the designer's 35x35 icon size with 32x32 before binding the image list. The
        /// other constructor keeps 35x35.
        /// </summary>
        public frmNavigationThumbNails()
        {
            this.InitializeComponent();
            // No items exist yet at this point, so only the Rename and Delete captions are
            // translated here. Item texts are translated again at the end of LoadNavigationItems.
            this.ChangeLanguageForName();
            this.imageList1.ImageSize = new Size(0x20, 0x20);
            this.filelistView.LargeImageList = this.imageList1;
            this._FileManager = new FileManager();
        }

        /// <summary>
        /// Keeps the designer's 35x35 icon size, records the animation flag and sets the same green
        /// back color as the designer.
        /// </summary>
        public frmNavigationThumbNails(string filepath, bool isanimation)
        {
            this.InitializeComponent();
            this.ChangeLanguageForName();
            this.IsAnimation = isanimation;
            this.filelistView.LargeImageList = this.imageList1;
            this._FileManager = new FileManager();
            this.BackColor =Color.FromArgb(59, 116, 18);
         }

        /// <summary>
        /// Entry point for callers on other threads. Paths whose parent directory string is not
        /// exactly equal to Constants.strModuleHomeFullPath are ignored, so a difference in
        /// trailing separator or casing makes it return. Otherwise AddHomeNewItem runs on the list
        /// view's thread.
        /// </summary>
        public void AddNewItems(string FullPath)
        {
            if (Path.GetDirectoryName(FullPath) != Constants.strModuleHomeFullPath)
            {
                return;
            }
            AddNewItemDelgete method = new AddNewItemDelgete(this.AddHomeNewItem);
            // Control.Invoke blocks the calling thread until the UI thread has run AddHomeNewItem.
            this.filelistView.Invoke(method, new object[] { FullPath });
        }

        /// <summary>
        /// Adds an item only when the trimmed full path has no entry in htTableItem yet, so
        /// repeated notices for the same file do not add it twice. The new record's Index is the
        /// current item count, for example 6 when six items are shown.
        /// </summary>
        public void AddHomeNewItem(string FullPath)
        {
            if (!SystemInfo.htTableItem.Contains(Path.GetFullPath(FullPath).TrimEnd(new char[] { '\\' })))
            {
                this.AddNavigationItem(this.CreateNavigationItem(Path.GetFileName(FullPath), this.filelistView.Items.Count));
                // Marks the layout as changed, so the new item is saved at the next Leave.
                this.isDragDropFile = true;
            }
        }

        /// <summary>
        /// Builds the list item for a name inside the module home folder. A folder gets the generic
        /// large folder image; a file gets the MiddleIcon from DirectorySource. The image just
        /// appended has index Count - 1, which becomes the item's ImageIndex. The item is then
        /// keyed in htTableItem by its trimmed full path, and any exception is swallowed.
        /// </summary>
        public void AddNavigationItem(NavigationItems item)
        {
            try
            {
                // The temporary file name is never shown as an item.
                if (item.FullPath.Equals("_urDriveTemp.tmp"))
                {
                    return;
                }
                string path = Constants.strModuleHomeFullPath;
                char[] trimChars = new char[] { '\\' };
                // FileInfo.Attributes also reads the attributes of a directory, so this one
                // Directory flag test separates folders from files.
                FileSystemInfo info = new FileInfo(Path.GetFullPath(path.TrimEnd(trimChars) + "\\" + item.FullPath));
                if ((info.Attributes & FileAttributes.Directory) != 0)
                {
                    this.imageList1.Images.Add(Resources.Folder_large);
                }
                else
                {
                    DirectorySource source = new DirectorySource(info);
                    this.imageList1.Images.Add(source.MiddleIcon);
                }
                // The green value only fills the item's back color at construction. The next lines
                // replace it with Transparent so the tiled list background shows through.
                ListViewItem item2 = new ListViewItem(new string[] { item.Name }, this.imageList1.Images.Count - 1, Color.Empty, Color.FromArgb(59, 0x74, 0x12), null);
                item2.Tag = item;
                item2.BackColor = Color.Transparent;
                this.filelistView.Items.Add(item2);
                // The key is the full path with trailing backslashes trimmed. Every lookup and
                // removal elsewhere in this class builds its key the same way.
                SystemInfo.htTableItem.Add(Path.GetFullPath(path.TrimEnd(trimChars) + "\\" + item.FullPath).TrimEnd(trimChars), item2);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on the UI thread after a drop was copied into DestPath. Each dropped name that now
        /// exists in DestPath and has no htTableItem entry becomes a new Files record. Indexes
        /// continue from the last item: with 5 items and two newly copied files, num goes from 4 to
        /// 5 and 6. Names whose copy failed are skipped by the existence check.
        /// </summary>
        private void AfterCopyProcess(string DestPath, string[] _Drop_files)
        {
            string path = Path.GetFullPath(DestPath).TrimEnd(new char[] { '\\' });
            string[] strArray = _Drop_files;
            int num = this.filelistView.Items.Count - 1;
            for (int i = 0; i < strArray.Length; i++)
            {
                string fileName = Path.GetFileName(strArray[i]);
                string str3 = path + @"\" + fileName;
                if (FileManager.FileExists(str3))
                {
                    num++;
                    FileInfo info = new FileInfo(str3);
                    NavigationItems item = new NavigationItems();
                    item.Index = num;
                    item.FunctionType = "Files";
                    item.StringTag = info.Name;
                    item.Name = info.Name;
                    item.ToolTip = info.Name;
                    item.FullPath = Path.GetFileName(info.FullName);
                    item.ImageIndex = -1;
                    item.visible = "true";
                    char[] trimChars = new char[] { '\\' };
                    // An existing table entry means the file is already shown, for example after
                    // an overwrite, so no duplicate item is added.
                    ListViewItem item2 = SystemInfo.htTableItem[Path.GetFullPath(str3).TrimEnd(trimChars)] as ListViewItem;
                    if (item2 == null)
                    {
                        this.AddNavigationItem(item);
                    }
                }
            }
            // Set even when nothing was added, so the next Leave always saves after a drop.
            this.isDragDropFile = true;
        }

        /// <summary>
        /// Public wrapper, so other code can re-translate the items and menu captions after a
        /// language change.
        /// </summary>
        public void ChangeLanguageText()
        {
            this.ChangeLanguageForName();
        }

        public void ChangeView()
        {
            if (this.curFormViewPattern == FormViewPattern.Details)
            {
                this.filelistView.View = View.Tile;
            }
            else
            {
                this.filelistView.View = View.LargeIcon;
            }
        }

        /// <summary>
        /// Translates items whose record Name equals one of the fixed names listed below. Other
        /// names, such as every file item, keep their text. The Rename and Delete captions are then
        /// read from SystemInfo.MyResManager for SystemInfo.MyCulture.
        /// </summary>
        private void ChangeLanguageForName()
        {
            foreach (ListViewItem item in this.filelistView.Items)
            {
                NavigationItems tag = item.Tag as NavigationItems;
                switch (tag.Name)
                {
                    case "Browser":
                        LanguageManager.SetupText(item, "Nav_BrowserItem_Text");
                        break;

                    case "Widgets":
                        LanguageManager.SetupText(item, "Nav_WidgetsItem_Text");
                        break;

                    case "What's new":
                        LanguageManager.SetupText(item, "radNodWhatsNew_Text");
                        break;

                    case "AppZone":
                        LanguageManager.SetupText(item, "Nav_urAppZone_Text");
                        break;

                    case "MyFiles":
                        LanguageManager.SetupText(item, "NavMenuradFiles_Text");
                        break;

                    case "MyAlbums":
                        LanguageManager.SetupText(item, "NavMenuradAlbums_Text");
                        break;

                    case "MyMusic":
                        LanguageManager.SetupText(item, "NavMenuradMusic_Text");
                        break;

                    case "MyVideo":
                        LanguageManager.SetupText(item, "NavMenuradradVideo_Text");
                        break;

                    case "MySos":
                        LanguageManager.SetupText(item, "NavMenuradradSOS_Text");
                        break;

                    case "MyApps":
                        LanguageManager.SetupText(item, "NavMenuradradMyApp_Text");
                        break;

                    case "Roboform":
                        LanguageManager.SetupText(item, "NavMenuradradMyRoboform_Text");
                        break;

                    case "Babylon":
                        LanguageManager.SetupText(item, "NavMenuradradMyBabylon_Text");
                        break;

                    case "SentryBay":
                        LanguageManager.SetupText(item, "Nav_BrowserItem_Text");
                        break;
                }
            }
            this.Rename.Text = SystemInfo.MyResManager.GetString("radMenuRename_Text", SystemInfo.MyCulture);
            this.Delete.Text = SystemInfo.MyResManager.GetString("radMenuDelete_Text", SystemInfo.MyCulture);
        }

        /// <summary>
        /// Runs on the UI thread for a path reported as removed. Only when the path no longer
        /// exists are its list item and table entry dropped; a path that still exists leaves the
        /// list unchanged. IsDeleteFile is set in both cases.
        /// </summary>
        private void CutRefresh(string FullPath)
        {
            if (!FileManager.FileExists(FullPath))
            {
                char[] trimChars = new char[] { '\\' };
                ListViewItem item = SystemInfo.htTableItem[Path.GetFullPath(FullPath).TrimEnd(trimChars)] as ListViewItem;
                if (item != null)
                {
                    item.Remove();
                    SystemInfo.htTableItem.Remove(Path.GetFullPath(FullPath).TrimEnd(trimChars));
                }
            }
            this.IsDeleteFile = true;
        }

        /// <summary>
        /// Runs on the UI thread through HandleItemDrag. isItemdrag is set first, so a drop back
        /// onto this list is handled as a reorder and not as a copy. Only left-button drags with a
        /// selection start a drag, and only Files items contribute paths.
        /// </summary>
        private void DoItemDrag(ItemDragEventArgs e)
        {
            this.isItemdrag = true;
            if (e.Button == MouseButtons.Left)
            {
                if (this.filelistView.SelectedItems.Count <= 0)
                {
                    return;
                }
                int count = this.filelistView.SelectedItems.Count;
                List<string> list = new List<string>();
                foreach (ListViewItem item in this.filelistView.SelectedItems)
                {
                    NavigationItems tag = (NavigationItems)item.Tag;
                    if (tag.FunctionType == "Files")
                    {
                        string path = Constants.strModuleHomeFullPath;
                        char[] trimChars = new char[] { '\\' };
                        string item2 = path.TrimEnd(trimChars) + "\\" + tag.FullPath;
                        list.Add(item2);
                    }
                }
                // When only system items are selected, one empty string is offered, so list[0]
                // below exists and the DataObject still carries data.
                if (list.Count == 0)
                {
                    list.Add("");
                }
                DataObject data = new DataObject(DataFormats.FileDrop, list.ToArray());
                // Text targets receive only the first path.
                data.SetData(DataFormats.StringFormat, list[0]);
                // DoDragDrop blocks until the drop ends. The following lines therefore see the
                // drop position, not the drag start.
                this.filelistView.DoDragDrop(data, DragDropEffects.Copy);
                this.itemDraged = (ListViewItem)e.Item;
                Point point = this.filelistView.PointToClient(Cursor.Position);
                // The cursor position after the drop picks the reorder target. It is null when the
                // button is released over empty space, and MouseUp then does not move anything.
                this.itemSelected = this.filelistView.GetItemAt(point.X, point.Y);
                if (this.itemSelected != null)
                {
                    this.itemSelected.Selected = true;
                }
            }
        }

        /// <summary>
        /// Body of a background thread started from ItemDrag. It takes the event args from key 0
        /// and runs DoItemDrag on the list view's thread. Any failure, such as a missing key, is
        /// ignored.
        /// </summary>
        private void HandleItemDrag(object ob)
        {
            try
            {
                Hashtable hashtable = ob as Hashtable;
                ItemDragEventArgs args = hashtable[0] as ItemDragEventArgs;
                DoItemDragDelegate method = new DoItemDragDelegate(this.DoItemDrag);
                this.filelistView.Invoke(method, new object[] { args });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Body of a background thread for an external drop. The hashtable holds the files at key
        /// 0, the drop point in list client coordinates at key 1 and the form handle at key 2.
        /// Dropping on the MyFiles item copies to RootPath. Dropping on a folder item copies into
        /// that folder. Dropping on a file item or on empty space copies into the home folder. Any
        /// other system item copies nothing.
        /// </summary>
        private void HandleDragDrop(object ob)
        {
            // From the first drop on, RootPath keeps the root path.
            this.RootPath = Constants.strurDriveRoot;
            Hashtable hashtable = ob as Hashtable;
            string[] files = hashtable[0] as string[];
            Point point = (Point)hashtable[1];
            IntPtr handle = (IntPtr)hashtable[2];
            if (files == null)
            {
                return;
            }
            try
            {
                string path = Constants.strModuleHomeFullPath;
                char[] trimChars = new char[] { '\\' };
                string destPath = Path.GetFullPath(path.TrimEnd(trimChars));
                GetItemAtDelgete method = new GetItemAtDelgete(this.GetItemAtPoint);
                // GetItemAt must run on the control's thread, so it goes through Invoke. The
                // result is null when nothing is under the point.
                ListViewItem item = (ListViewItem)this.filelistView.Invoke(method, new object[] { point });
                // The home folder is created on first use and passed to LockModuleFolder for the
                // Home item. If creation fails, the copy is still attempted.
                if (!Directory.Exists(Constants.strModuleHomeFullPath))
                {
                    try
                    {
                        Directory.CreateDirectory(Path.GetFullPath(path.TrimEnd(trimChars)));
                        NavigationEventArgs.LockModuleFolder(NavigationItem.Home);
                    }
                    catch
                    {
                    }
                }
                if (item != null)
                {
                    NavigationItems tag = (NavigationItems)item.Tag;
                    if (tag.StringTag == "MyFiles")
                    {
                        new ListViewManager().DoDragDropFiles(this.RootPath, files, handle);
                    }
                    if (tag.FunctionType == "Files")
                    {
                        bool isFolder = false;
                        // Only an entry that exists and has the Directory attribute redirects the
                        // copy into it. A plain file target falls back to the home folder.
                        if (FileManager.FileExists(destPath.TrimEnd(trimChars) + "\\" + tag.FullPath))
                        {
                            FileInfo info = new FileInfo(destPath.TrimEnd(trimChars) + "\\" + tag.FullPath);
                            if ((info.Attributes & FileAttributes.Directory) != 0)
                            {
                                destPath = destPath.TrimEnd(trimChars) + "\\" + tag.FullPath;
                                isFolder = true;
                            }
                        }
                        new ListViewManager().DoDragDropFiles(destPath, files, handle);
                        // AfterCopyProcess only adds items for the home folder itself. A copy into
                        // a subfolder adds no item, since the folder's own item already stands for
                        // it.
                        if (!isFolder)
                        {
                            AfterCopyDelegate copyMethod = new AfterCopyDelegate(this.AfterCopyProcess);
                            // base.Invoke runs AfterCopyProcess on the form's thread once the copy
                            // call has returned.
                            base.Invoke(copyMethod, new object[] { destPath, files });
                        }
                    }
                }
                else
                {
                    new ListViewManager().DoDragDropFiles(destPath, files, handle);
                    AfterCopyDelegate copyMethod = new AfterCopyDelegate(this.AfterCopyProcess);
                    base.Invoke(copyMethod, new object[] { destPath, files });
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the view from scratch. It clears the images, the items and the shared
        /// htTableItem table. It then adds eight fixed images at indexes 0 to 7, which system
        /// records point to through their stored ImageIndex. File items appended later take index 8
        /// onward, so the order of these Add calls decides which picture each stored index shows.
        /// </summary>
        public void DoRefresh()
        {
            this.imageList1.Images.Clear();
            this.filelistView.Items.Clear();
            SystemInfo.htTableItem.Clear();
            this.imageList1.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList1.Images.Add(Resources.sentrybay643D);
            this.imageList1.Images.Add(Resources.WhatsNew_large);
            this.imageList1.Images.Add(Resources.AppZone_large);
            this.imageList1.Images.Add(Resources.Folder_large);
            this.imageList1.Images.Add(Resources.mySos_large);
            this.imageList1.Images.Add(Resources.MyApp_large);
            this.imageList1.Images.Add(Resources.Roboform);
            this.imageList1.Images.Add(Resources.babylon);
            if (clickClose)
            {
                this.ubaner1.Visible = false;
            }
            else
            {
                this.ubaner1.Visible = true;
            }
            TextBox ctl = new TextBox();
            ctl.Size = new Size(0, 0);
            this.filelistView.Controls.Add(ctl);
            SendKeys.Send("{Tab}");
            // For LVM_SETICONSPACING, the lParam packs the horizontal spacing in its low word and
            // the vertical spacing in its high word.
            Win32API.SendMessage(this.filelistView.Handle, Win32API.LVM_SETICONSPACING, 0, 0x460041);
            this.LoadNavigationItems();
            // Adds HideBaner to the shared multicast delegate. The double-click handler below
            // invokes that delegate with false to hide the banner.
            SystemInfo.BanderVisibleChange = (SystemInfo.deleBanderVisibleChange)Delegate.Combine(SystemInfo.BanderVisibleChange, new SystemInfo.deleBanderVisibleChange(this.HideBaner));
        }

        /// <summary>
        /// Merges two sources: the non-hidden names in the module home folder, without the
        /// temporary file, and the stored records, taken in stored order. If a.txt and b.txt are on
        /// disk and only b.txt has a record, b.txt takes its stored place and a.txt is appended
        /// after all stored items. An unreadable folder gives an empty listing instead of an
        /// exception.
        /// </summary>
        private void LoadNavigationItems()
        {
            try
            {
                if (this.curFormViewPattern == FormViewPattern.Details)
                {
                    this.filelistView.View = View.Tile;
                }
                else
                {
                    this.filelistView.View = View.LargeIcon;
                }
                FileSystemInfo[] infos;
                try
                {
                    DirectoryInfo directory = new DirectoryInfo(Constants.strModuleHomeFullPath);
                    infos = directory.GetFileSystemInfos();
                }
                catch
                {
                    infos = new FileSystemInfo[0];
                }
                List<string> fileNames = new List<string>();
                for (int i = 0; i < infos.Length; i++)
                {
                    if ((infos[i].Attributes & FileAttributes.Hidden) == 0)
                    {
                        string fileName = Path.GetFileName(infos[i].FullName);
                        if (fileName.Equals("_urDriveTemp.tmp"))
                        {
                            continue;
                        }
                        fileNames.Add(fileName);
                    }
                }
                foreach (NavigationItems item in NavigationManager.GetNavigationItemEntry())
                {
                    // A stored Files record whose name is no longer in the folder listing is
                    // skipped but not deleted from the store.
                    if (item.FunctionType == "Files")
                    {
                        if (fileNames.Contains(item.FullPath))
                        {
                            string path = Constants.strModuleHomeFullPath;
                            char[] trimChars = new char[] { '\\' };
                            string fullPath = path.TrimEnd(trimChars) + "\\" + item.FullPath;
                            // A name that is listed on disk but fails FileManager.FileExists has
                            // its stored record deleted and is not shown.
                            if (!FileManager.FileExists(fullPath))
                            {
                                NavigationManager.DelNavigationItem(item);
                            }
                            else
                            {
                                this.AddNavigationItem(item);
                                // Removing the name marks it as handled. What is left in fileNames
                                // after the loop are files with no stored record.
                                fileNames.Remove(item.FullPath);
                            }
                        }
                    }
                    else if (item.visible == "true")
                    {
                        ListViewItem listItem = new ListViewItem(new string[] { item.Name }, item.ImageIndex, Color.Empty, Color.FromArgb(59, 0x74, 0x12), null);
                        listItem.Tag = item;
                        listItem.BackColor = Color.Transparent;
                        this.filelistView.Items.Add(listItem);
                    }
                }
                // New files get indexes that continue after all items shown so far.
                int index = this.filelistView.Items.Count;
                foreach (string fileName in fileNames)
                {
                    this.AddNavigationItem(this.CreateNavigationItem(fileName, index));
                    index++;
                }
                // Runs last, so that every item added above gets translated text.
                this.ChangeLanguageForName();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a Files record for a name in the module home folder. FullPath is the last path
        /// segment of the combined path; for a plain name like a.txt that is a.txt itself.
        /// ImageIndex is -1 because AddNavigationItem assigns the real image.
        /// </summary>
        private NavigationItems CreateNavigationItem(string filename, int index)
        {
            NavigationItems items = new NavigationItems();
            items.Index = index;
            items.FunctionType = "Files";
            items.StringTag = filename;
            items.Name = filename;
            items.ToolTip = filename;
            NavigationItems items2 = items;
            string path = Constants.strModuleHomeFullPath;
            char[] trimChars = new char[] { '\\' };
            items2.FullPath = Path.GetFileName(path.TrimEnd(trimChars) + "\\" + filename);
            items.ImageIndex = -1;
            items.visible = "true";
            return items;
        }

        /// <summary>
        /// Menu handler. It does nothing without a selection.
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            if (this.filelistView.SelectedItems.Count != 0)
            {
                this.DoDelete();
            }
        }

        /// <summary>
        /// Splits the selection: Files items go into FileManager's path list, and other items into
        /// a list of records. Enum.Parse throws when FunctionType matches no NavigationType name.
        /// </summary>
        private void DoDelete()
        {
            List<NavigationItems> list = new List<NavigationItems>();
            FileManager manager = new FileManager(this);
            foreach (ListViewItem item in this.filelistView.SelectedItems)
            {
                NavigationItems tag = item.Tag as NavigationItems;
                string path = Constants.strModuleHomeFullPath;
                char[] trimChars = new char[] { '\\' };
                string item2 = path.TrimEnd(trimChars) + "\\" + tag.FullPath;
                if ((NavigationType)Enum.Parse(typeof(NavigationType), tag.FunctionType) == NavigationType.Files)
                {
                    manager.FilePathList.Add(item2);
                }
                else
                {
                    list.Add(tag);
                }
            }
            // When any files are selected, DeleteFiles runs first. If it returns false, nothing is
            // removed. If it returns true, every selected item is removed: file items directly,
            // and non-file items only when their record is deleted.
            if (manager.FilePathList.Count > 0)
            {
                if (!manager.DeleteFiles())
                {
                    return;
                }
                foreach (ListViewItem item3 in this.filelistView.SelectedItems)
                {
                    NavigationItems items4 = item3.Tag as NavigationItems;
                    string str3 = Constants.strModuleHomeFullPath;
                    char[] chArray3 = new char[] { '\\' };
                    string str4 = str3.TrimEnd(chArray3) + "\\" + items4.FullPath;
                    if ((NavigationType)Enum.Parse(typeof(NavigationType), items4.FunctionType) == NavigationType.Files)
                    {
                        this.filelistView.Items.Remove(item3);
                        // Removes the same trimmed full-path key that AddNavigationItem
                        // registered.
                        SystemInfo.htTableItem.Remove(Path.GetFullPath(str4).TrimEnd(new char[] { '\\' }));
                    }
                    else if (NavigationManager.DelNavigationItem(items4))
                    {
                        this.filelistView.Items.Remove(item3);
                        SystemInfo.htTableItem.Remove(Path.GetFullPath(str4).TrimEnd(new char[] { '\\' }));
                    }
                }
            }
            else if (list.Count > 0)
            {
                if (DialogResult.Yes != SystemInfo.SysQuestion(SystemInfo.MyResManager.GetString("prmDeleteInfo", SystemInfo.MyCulture)))
                {
                    return;
                }
                foreach (ListViewItem item4 in this.filelistView.SelectedItems)
                {
                    NavigationItems items5 = item4.Tag as NavigationItems;
                    string str5 = Constants.strModuleHomeFullPath;
                    char[] chArray4 = new char[] { '\\' };
                    string str6 = str5.TrimEnd(chArray4) + "\\" + items5.FullPath;
                    if (NavigationManager.DelNavigationItem(items5))
                    {
                        this.filelistView.Items.Remove(item4);
                        SystemInfo.htTableItem.Remove(Path.GetFullPath(str6).TrimEnd(new char[] { '\\' }));
                    }
                }
            }
        }

        /// <summary>
        /// Applies a rename reported from outside to the matching item. A new name without an
        /// extension keeps the old one, so renaming a.txt to notes gives notes.txt. The item is
        /// found under the old path, and Name, FullPath, StringTag and ToolTip all take the new
        /// name. The table key then moves to the new name in the old path's directory. A missing
        /// old entry throws a NullReferenceException at item.Text, which the caller swallows.
        /// </summary>
        private void ExecuteRefresh(string OldFileFullPath, string NewFileFullPath)
        {
            string fileName = Path.GetFileName(NewFileFullPath);
            string extension = new FileInfo(OldFileFullPath).Extension;
            string str5 = new FileInfo(NewFileFullPath).Extension;
            if (str5.Length == 0)
            {
                fileName = fileName + extension;
            }
            string str3 = Path.GetDirectoryName(OldFileFullPath);
            string str4 = str3.TrimEnd(new char[] { '\\' }) + @"\" + fileName;
            char[] trimChars = new char[] { '\\' };
            ListViewItem item = SystemInfo.htTableItem[Path.GetFullPath(OldFileFullPath).TrimEnd(trimChars)] as ListViewItem;
            item.Text = fileName;
            NavigationItems tag = (NavigationItems)item.Tag;
            tag.Name = fileName;
            tag.FullPath = fileName;
            tag.StringTag = fileName;
            tag.ToolTip = fileName;
            item.Tag = tag;
            SystemInfo.htTableItem.Remove(Path.GetFullPath(OldFileFullPath).TrimEnd(new char[] { '\\' }));
            SystemInfo.htTableItem.Add(Path.GetFullPath(str4).TrimEnd(new char[] { '\\' }), item);
            this.IsRenNameFile = true;
        }

        /// <summary>
        /// A null label (edit cancelled) or an empty label is rejected. For Files items the file is
        /// renamed on disk first: a failed FileRename cancels the edit, and the text and record
        /// Name change only when RenameNavigationItem succeeds as well. Other items only have their
        /// stored record renamed.
        /// </summary>
        private void filelistView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (string.IsNullOrEmpty(e.Label))
            {
                e.CancelEdit = true;
            }
            else
            {
                ListViewItem item = this.filelistView.Items[e.Item];
                NavigationItems tag = item.Tag as NavigationItems;
                if ((NavigationType)Enum.Parse(typeof(NavigationType), tag.FunctionType) == NavigationType.Files)
                {
                    string path = Constants.strModuleHomeFullPath;
                    char[] trimChars = new char[] { '\\' };
                    string oldFileName = path.TrimEnd(trimChars) + "\\" + tag.FullPath;
                    string str3 = Constants.strModuleHomeFullPath;
                    char[] chArray2 = new char[] { '\\' };
                    string newFileName = str3.TrimEnd(chArray2) + "\\" + e.Label;
                    if (new FileManager(this).FileRename(oldFileName, newFileName, null))
                    {
                        if (NavigationManager.RenameNavigationItem(tag, e.Label))
                        {
                            item.Text = e.Label;
                            tag.Name = e.Label;
                        }
                    }
                    else
                    {
                        e.CancelEdit = true;
                    }
                }
                else if (NavigationManager.RenameNavigationItem(tag, e.Label))
                {
                    item.Text = e.Label;
                    tag.Name = e.Label;
                }
            }
        }

        /// <summary>
        /// Cancels the edit when the list returns no item at that index.
        /// </summary>
        private void filelistView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            ListViewItem item = this.filelistView.Items[e.Item];
            if (item == null)
            {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// Called only through Invoke from HandleDragDrop, which needs this lookup on the UI
        /// thread.
        /// </summary>
        private System.Windows.Forms.ListViewItem GetItemAtPoint(Point p)
        {
            return this.filelistView.GetItemAt(p.X, p.Y);
        }

        /// <summary>
        /// A drop of this list's own items only clears itemSelected. DoItemDrag sets the real
        /// target after DoDragDrop returns, and MouseUp then does the reorder. An external drop
        /// converts the screen point to client coordinates here on the UI thread and hands the
        /// files, point and form handle to HandleDragDrop on a background thread.
        /// </summary>
        private void filelistView_DragDrop(object sender, DragEventArgs e)
        {
            if (this.isItemdrag)
            {
                this.itemSelected = null;
            }
            else
            {
                string[] data = e.Data.GetData(DataFormats.FileDrop, false) as string[];
                try
                {
                    Point point = this.filelistView.PointToClient(new Point(e.X, e.Y));
                    this._Drop_files = data;
                    Thread thread = new Thread(new ParameterizedThreadStart(this.HandleDragDrop))
                    {
                        IsBackground = true
                    };
                    Hashtable ob = new Hashtable();
                    ob.Add(0, data);
                    ob.Add(1, point);
                    ob.Add(2, base.Handle);
                    thread.Start(ob);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Only file-drop data is accepted, and only as Copy. itemSelected is also reset, so a
        /// stale hover target cannot become the reorder target.
        /// </summary>
        private void filelistView_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
            this.itemSelected = null;
        }

        /// <summary>
        /// The next MouseUp skips the reorder once, because the drag ended outside the list.
        /// </summary>
        private void filelistView_DragLeave(object sender, EventArgs e)
        {
            this.IsDragLeave = true;
        }

        /// <summary>
        /// Starts a background thread that at once invokes DoItemDrag back on the UI thread, so
        /// this handler returns before the drag loop begins.
        /// </summary>
        private void filelistView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            Thread thread = new Thread(new ParameterizedThreadStart(this.HandleItemDrag))
            {
                IsBackground = true
            };
            Hashtable ob = new Hashtable();
            ob.Add(0, e);
            thread.Start(ob);
        }

        /// <summary>
        /// Hovering makes the item the reorder target and clears isItemdrag, which cancels any
        /// reorder still pending.
        /// </summary>
        private void filelistView_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            this.itemSelected = e.Item;
            this.isItemdrag = false;
        }

        /// <summary>
        /// The Delete key uses the same path as the Delete menu item.
        /// </summary>
        private void filelistView_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Delete) && (this.filelistView.SelectedItems.Count > 0))
            {
                this.DoDelete();
            }
        }

        /// <summary>
        /// Right-button double-clicks are ignored, and listeners on BanderVisibleChange are told to
        /// hide the banner. Only the first selected item is acted on. Two StringTag values start
        /// external programs after RecodeTheModules; any other system item raises
        /// MyListviewItemDoubleClicked. For file items, a folder raises the event as a MyFiles
        /// navigation to that folder, and an existing file starts with its associated program.
        /// </summary>
        private void filelistView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                if (SystemInfo.BanderVisibleChange != null)
                {
                    SystemInfo.BanderVisibleChange(false);
                }
                if ((this.filelistView.SelectedItems.Count > 0) && (this.filelistView.SelectedItems[0] != null))
                {
                    if (this.filelistView.SelectedItems[0].Tag != null)
                    {
                        NavigationItems tag = (NavigationItems)this.filelistView.SelectedItems[0].Tag;

                        if (tag.FunctionType == "System")
                        {
                            NavigationEventArgs args = new NavigationEventArgs();
                            string path = Constants.strModuleHomeFullPath;
                            char[] chArray2 = new char[] { '\\' };
                            args.FullPath = Path.GetFullPath(path.TrimEnd(chArray2) + "\\" + tag.FullPath);
                            args.NavigationItemType = tag.FunctionType;
                            args.NavigationItem = NavigationEventArgs.ModuleNameTONavigationItem(tag.StringTag);
                            if (tag.StringTag == "Roboform")
                            {
                                // Starts nothing when the executable does not exist at
                                // Constants.strResourcesFull_PortableRoboForm. The first start
                                // passes the current culture name as the /lang= argument.
                                if (File.Exists(Constants.strResourcesFull_PortableRoboForm))
                                {
                                    try
                                    {
                                        SystemInfo.RecodeTheModules(args.NavigationItem);
                                        ProcessStartInfo startInfo = new ProcessStartInfo(Constants.strResourcesFull_PortableRoboForm, "/lang=" + SystemInfo.MyCulture.Name);
                                        Process.Start(startInfo);
                                        Process.Start(Constants.strResourcesFull_PortableRoboForm);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            else if (tag.StringTag == "Babylon")
                            {
                                try
                                {
                                    SystemInfo.RecodeTheModules(args.NavigationItem);
                                    // Looks first under the Program Files folder, then falls back
                                    // to the copy at Constants.strResourcesFull_Babylon. If
                                    // neither exists, nothing starts.
                                    string babylonPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\Babylon\\Babylon-Pro\\Babylon.exe";
                                    if (File.Exists(babylonPath))
                                    {
                                        Process.Start(babylonPath);
                                    }
                                    else if (File.Exists(Constants.strResourcesFull_Babylon))
                                    {
                                        Process.Start(Constants.strResourcesFull_Babylon);
                                    }
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                this.OnMyListviewItemDoubleClicked(args);
                            }
                        }
                        else
                        {
                            string strFilePath = Constants.strModuleHomeFullPath;
                            char[] trimChars = new char[] { '\\' };
                            string paths = strFilePath.TrimEnd(trimChars) + "\\" + tag.FullPath;
                            // When FileManager.FileExists rejects the path, the shell's Open With
                            // dialog is shown through rundll32 for that path, and the method
                            // returns.
                            if (!FileManager.FileExists(paths))
                            {
                                Process.Start("rundll32.exe", "shell32,OpenAs_RunDLL " + paths);
                                return;
                            }
                            System.IO.FileInfo info = new System.IO.FileInfo(paths);
                            if ((info.Attributes & System.IO.FileAttributes.Directory) != 0)
                            {
                                NavigationEventArgs args2 = new NavigationEventArgs();
                                args2.FullPath = Path.GetFullPath(paths);
                                // A folder opens as a System navigation to the MyFiles module with
                                // the folder as FullPath.
                                args2.NavigationItemType = "System";
                                args2.NavigationItem = NavigationEventArgs.ModuleNameTONavigationItem("MyFiles");
                                this.OnMyListviewItemDoubleClicked(args2);
                            }
                            else
                            {
                                Process process = new Process();
                                process.StartInfo = new ProcessStartInfo(paths);
                                try
                                {
                                    process.Start();
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached. Derived forms can override it to intercept
        /// navigation.
        /// </summary>
        protected virtual void OnMyListviewItemDoubleClicked(NavigationEventArgs e)
        {
            if (this.MyListviewItemDoubleClicked != null)
            {
                this.MyListviewItemDoubleClicked(this, e);
            }
        }

        /// <summary>
        /// Clears the reorder target, so only a later hover or the end of a drag can set it.
        /// </summary>
        private void filelistView_MouseDown(object sender, MouseEventArgs e)
        {
            this.itemSelected = null;
        }

        /// <summary>
        /// A right-button release enables Rename and Delete only when something is selected, and
        /// shows the context menu at the click's screen position. If an item drag ended inside the
        /// list, itemDraged moves to itemSelected's position: every item is recorded by its index,
        /// the list is cleared, and it is refilled with the items in between shifted by one.
        /// </summary>
        private void filelistView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (this.filelistView.SelectedItems.Count == 0)
                {
                    this.Rename.Enabled = false;
                    this.Delete.Enabled = false;
                }
                else
                {
                    this.Rename.Enabled = true;
                    this.Delete.Enabled = true;
                }
                Point point = ((Control)sender).PointToScreen(e.Location);
                this.ShutCutContextMenu.Show(point.X, point.Y);
            }
            // Requires a drag that did not leave the list. Otherwise only IsDragLeave is reset, in
            // the else branch.
            if (this.isItemdrag && !this.IsDragLeave)
            {
                this.isItemdrag = false;
                if ((this.itemSelected != null) && (this.itemDraged != null))
                {
                    if (this.itemDraged.Index != this.itemSelected.Index)
                    {
                        // IndexOf on the collection gives the current positions that the rebuild
                        // below works with.
                        int index = this.filelistView.Items.IndexOf(this.itemDraged);
                        int num2 = this.filelistView.Items.IndexOf(this.itemSelected);
                        Hashtable hashtable = new Hashtable();
                        for (int i = 0; i < this.filelistView.Items.Count; i++)
                        {
                            hashtable.Add(i, this.filelistView.Items[i]);
                        }
                        this.filelistView.Items.Clear();
                        // Example of a move toward the front, dragging D (index 3) onto B (index
                        // 1) in A B C D E. Position 1 receives D, and B and C each move up one
                        // slot, because an item is inserted only if it is not yet in the list. The
                        // result is A D B C E.
                        if (index > num2)
                        {
                            for (int j = 0; j < hashtable.Count; j++)
                            {
                                if ((j <= index) && (j >= num2))
                                {
                                    if (j == num2)
                                    {
                                        this.filelistView.Items.Insert(num2, (ListViewItem)hashtable[index]);
                                    }
                                    else if ((j > 0) && !this.filelistView.Items.Contains((ListViewItem)hashtable[j - 1]))
                                    {
                                        this.filelistView.Items.Insert(j, (ListViewItem)hashtable[j - 1]);
                                    }
                                }
                                else
                                {
                                    this.filelistView.Items.Insert(j, (ListViewItem)hashtable[j]);
                                }
                            }
                        }
                        else
                        {
                            // Example of a move toward the back, dragging B (index 1) onto D
                            // (index 3) in A B C D E. Positions 1 and 2 take C and D, and position
                            // 3 receives B. The result is A C D B E.
                            for (int k = 0; k < hashtable.Count; k++)
                            {
                                if ((k >= index) && (k <= num2))
                                {
                                    if (k == num2)
                                    {
                                        this.filelistView.Items.Insert(k, (ListViewItem)hashtable[index]);
                                    }
                                    else if (!this.filelistView.Items.Contains((ListViewItem)hashtable[k + 1]))
                                    {
                                        this.filelistView.Items.Insert(k, (ListViewItem)hashtable[k + 1]);
                                    }
                                }
                                else
                                {
                                    this.filelistView.Items.Insert(k, (ListViewItem)hashtable[k]);
                                }
                            }
                        }
                        this.itemDraged = null;
                        this.itemSelected = null;
                        // Marks the new order for saving at the next Leave.
                        this.isChangedItemLocation = true;
                    }
                    // The selection is cleared whenever both items were known, even when they were
                    // the same item.
                    this.filelistView.SelectedItems.Clear();
                }
                this.Cursor = Cursors.Default;
            }
            else
            {
                this.IsDragLeave = false;
            }
        }

        /// <summary>
        /// Above a form height of 300 pixels, the banner moves to a lower fixed point and the list
        /// uses the large background image; otherwise it uses the small one. Both positions are
        /// absolute and do not follow the size.
        /// </summary>
        private void frmNavigationThumbNails_SizeChanged(object sender, EventArgs e)
        {
            if (base.Height > 300)
            {
                this.ubaner1.Location = new Point(296, 350);
                this.filelistView.BackgroundImage = Resources.bg_Listview_big;
            }
            else
            {
                this.ubaner1.Location = new Point(296, 190);
                this.filelistView.BackgroundImage = Resources.areaBackground;
            }
        }

        /// <summary>
        /// Saves at most once per batch of changes, then clears all four flags, so the next Leave
        /// saves nothing unless something changes again.
        /// </summary>
        private void frmNavigationThumbNails_Leave(object sender, EventArgs e)
        {
            if (this.isChangedItemLocation || this.isDragDropFile || this.IsRenNameFile || this.IsDeleteFile)
            {
                this.SaveNavigationItems();
                this.isDragDropFile = false;
                this.isChangedItemLocation = false;
                this.IsRenNameFile = false;
                this.IsDeleteFile = false;
            }
        }

        /// <summary>
        /// Target of the shared BanderVisibleChange delegate. clickClose overrides any request to
        /// show the banner.
        /// </summary>
        private void HideBaner(bool flg)
        {
            if (clickClose)
            {
                flg = false;
            }
            this.ubaner1.Visible = flg;
        }

        /// <summary>
        /// Public entry for outside renames from any thread. ExecuteRefresh runs on the list view's
        /// thread, and errors are swallowed, such as a path with no item.
        /// </summary>
        public void RefreshFileRename(string OldFileFullPath, string NewFileFullPath)
        {
            try
            {
                RefreshFileRenameDelegate method = new RefreshFileRenameDelegate(this.ExecuteRefresh);
                this.filelistView.Invoke(method, new object[] { OldFileFullPath, NewFileFullPath });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Public entry for outside deletions or moves from any thread. CutRefresh runs on the list
        /// view's thread, and errors are swallowed.
        /// </summary>
        public void RemoveDeletedItems(string FullPath)
        {
            try
            {
                AfterCutRefresh method = new AfterCutRefresh(this.CutRefresh);
                this.filelistView.Invoke(method, new object[] { FullPath });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Works on the focused item rather than on the selection. BeginEdit only works because the
        /// designer sets LabelEdit to true. The result is handled in AfterLabelEdit.
        /// </summary>
        private void Rename_Click(object sender, EventArgs e)
        {
            ListViewItem focusedItem = this.filelistView.FocusedItem;
            if (focusedItem != null)
            {
                object tag = focusedItem.Tag;
                focusedItem.BeginEdit();
            }
        }

        /// <summary>
        /// Stores the order shown on screen: each record's Index is overwritten with its item's
        /// current position, and then the whole list goes to NavigationManager.SaveNavigationItems.
        /// Only records that are shown in the list are passed. Errors are ignored.
        /// </summary>
        private void SaveNavigationItems()
        {
            try
            {
                List<NavigationItems> items = new List<NavigationItems>();
                foreach (ListViewItem item in this.filelistView.Items)
                {
                    NavigationItems tag = item.Tag as NavigationItems;
                    tag.Index = item.Index;
                    items.Add(tag);
                }
                NavigationManager.SaveNavigationItems(items);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Every load rebuilds the view through DoRefresh.
        /// </summary>
        public void UFormViewThumbNails_Load(object sender, EventArgs e)
        {
            this.DoRefresh();
        }

        /// <summary>
        /// These delegates match the methods that are passed to Invoke, so that code on background
        /// threads can run them on the UI thread.
        /// </summary>
        public delegate void AddNewItemDelgete(string FullPath);

        private delegate void AfterCopyDelegate(string DestPath, string[] _Drop_files);

        private delegate void AfterCutRefresh(string FullPath);

        private delegate void DoItemDragDelegate(ItemDragEventArgs e);

        private delegate ListViewItem GetItemAtDelgete(Point p);

        private delegate void RefreshFileRenameDelegate(string OldFileFullPath, string NewFileFullPath);
    }
}
