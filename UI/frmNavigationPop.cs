/*
 * Shows a small translucent popup that lists up to about ten entries from the folder of the
 * current navigation item, or a substitute panel for the tutorial, app zone and what's-new items.
 * Load sets the icon spacing and image lists, then SetupFolder reads the folder into two
 * hashtables of DirectorySource entries, and UpdateListView turns them into list items followed by
 * a More... entry. Double-clicking a file opens it through the shell. Double-clicking a folder or
 * More... raises ListViewItemClicked, and the popup closes and disposes itself before that event
 * fires. curNavigationItem must be set before the form loads, because Load reads it once.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using urDrive.Entities;
using urDrive.Libraries;
using urDrive.Libraries.Balloon;
using urDrive.urDriveBLL;
using urDrive.Utility;
using urDrive.Properties;
using System.Xml;

namespace urDrive.UI
{
    public partial class frmNavigationPop : BalloonWindow
    {
        /// <summary>
        /// Raised after the popup has closed and disposed itself, so handlers get a disposed sender
        /// and should rely only on the event arguments.
        /// </summary>
        public event OnNavigationEventHandler ListViewItemClicked;

        /// <summary>
        /// Both are keyed by each entry's index in files; directories and files are kept apart so
        /// that UpdateListView can list folders before files.
        /// </summary>
        Hashtable htFiles, htDirectory;
        string strCurModuleFullPath = string.Empty;

        SystemIconsImageList sysIcons = new SystemIconsImageList();
        /// <summary>
        /// Holds every entry read from the module folder, hidden ones included; its Length decides
        /// in UpdateListView how many slots are filled before More....
        /// </summary>
        FileSystemInfo[] files;
        /// <summary>
        /// Only read when the form loads, so changing it after the popup is shown does not change
        /// what is listed.
        /// </summary>
        public NavigationItem curNavigationItem = NavigationItem.Files;


        public frmNavigationPop(bool blnMaxWindows)
            : base(blnMaxWindows)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Win32 list view message that sets icon spacing; its lParam packs the horizontal spacing
        /// in the low word and the vertical spacing in the high word.
        /// </summary>
        int LVM_SETICONSPACING = 0x1015;

        private void frmNavigationPop_Load(object sender, EventArgs e)
        {
            // Needs the control's window handle, which is why it runs in Load rather than in the
            // constructor.
            Win32API.SendMessage(myPoplistview.Handle, LVM_SETICONSPACING, 0, 5570647);
            myPoplistview.LargeImageList = sysIcons.SmallIconsImageList;

            // Used only for Download Manager icons, which come from image files rather than system
            // icons; it grows by one image per listed item.
            ImageList1 = new ImageList();
            ImageList1.ImageSize = new Size(32, 32);

            SetupFolder();
        }

        /// <summary>
        /// Three navigation items replace the list view with their own panel and return early;
        /// every other item lists its module folder.
        /// </summary>
        private void SetupFolder()
        {
            bool flg = false;
            if (curNavigationItem == NavigationItem.Tutorials)
            {
                AddDescription();
                flg = true;
            }
            else if (curNavigationItem == NavigationItem.urAppZone)
            {
                GetAppZone();
                flg = true;
            }
            else if (curNavigationItem == NavigationItem.WhatsNew)
            {
                GetWhatsNew();
                flg = true;
            }

            if (flg)
                return;


            // The folder path is the application startup path plus the folder that the XML
            // configuration gives for the item's module name.
            strCurModuleFullPath = Constants.strApplicationStartupPath + XMLHelper.GetFolderFullPathByModuleName(NavigationEventArgs.NavigationItemToModuleName(curNavigationItem));
            // These four module folders are created on demand. For other modules, a missing folder
            // ends in the catch below and yields an empty listing.
            if (curNavigationItem == NavigationItem.Photos ||
                curNavigationItem == NavigationItem.DownLoadManager ||
                curNavigationItem == NavigationItem.Music ||
                curNavigationItem == NavigationItem.Videos)
            {
                if (!Directory.Exists(strCurModuleFullPath))
                    Directory.CreateDirectory(strCurModuleFullPath);
            }
            DirectoryInfo vDir;
            string[] DR;
            try
            {
                vDir = new DirectoryInfo(strCurModuleFullPath);
                files = vDir.GetFileSystemInfos();
                DR = Directory.GetDirectories(strCurModuleFullPath);
            }
            catch
            {
                // Any failure while reading the folder leaves an empty listing, which
                // UpdateListView turns into the description panel.
                files = new FileSystemInfo[0];
            }

            
            DirectorySource[] ds = new DirectorySource[files.Length];

            htFiles = new Hashtable();
            htDirectory = new Hashtable();
            int itemcount = 0;
            for (int i = 0; i < files.Length; i++)
            {
                ds[i] = new DirectorySource(files[i]);
                if (!ds[i].blnHidden)
                {
                    // In Files, the drive's own uninstall, shortcut, autorun and root entries are
                    // never listed.
                    if (curNavigationItem == NavigationItem.Files &&
                        (ds[i].FullName == Constants.strunInstallurDrive ||
                        ds[i].FullName == Constants.strurDriveShortCut ||
                        ds[i].FullName == Constants.strurDriveAutoRun ||
                        ds[i].FullName == Constants.strurDriveRoot))
                    {
                        continue;
                    }
                    else if (curNavigationItem == NavigationItem.DownLoadManager)
                    {
                        // Download Manager lists only files whose name, without extension, matches
                        // an application node in its XML; unmatched entries are skipped and not
                        // counted.
                        if (ds[i].IsDiretory)
                            continue;
                        else
                        {
                            try
                            {
                                if (DMManager == null)
                                    DMManager = new DownloadManagerXMLManager();

                                // Strips the extension before the lookup, so "Setup.exe" becomes
                                // "Setup" when ExtensionName is ".exe"; names without an extension
                                // are used as they are.
                                XmlNode mynode = DMManager.GetAppNodeByAppName(string.IsNullOrEmpty(ds[i].ExtensionName) ? ds[i].Name : ds[i].Name.Replace(ds[i].ExtensionName, string.Empty));
                                if (mynode == null)
                                    continue;

                                string strAppName = mynode.Attributes["Name"].Value;
                                // The node's Name must equal the stripped file name, ignoring
                                // letter case, or the file is skipped.
                                if ((string.IsNullOrEmpty(ds[i].ExtensionName) ? ds[i].Name.ToLower() : ds[i].Name.ToLower().Replace(ds[i].ExtensionName, string.Empty)) != strAppName.ToLower())
                                    continue;

                                string strImageName = Constants.strResources_DMImages_FullPath + mynode.Attributes["ImageName"].Value;
                                FileStream mystream = new FileStream(strImageName, FileMode.Open, FileAccess.Read);
                                Image image = Image.FromStream(mystream, true, false);
                                int thumbnailImageheight = 32;
                                int thumbnailImageWidth = 32;
                                // Caps each side at 32 pixels without enlarging the image: a 100
                                // by 20 image gives a 32 by 20 thumbnail, because the first
                                // argument is min(width, 32) and the second is min(height, 32).
                                thumbnailImageheight = image.Width >= thumbnailImageheight ? thumbnailImageheight : image.Width;
                                thumbnailImageWidth = image.Height >= thumbnailImageWidth ? thumbnailImageWidth : image.Height;
                                ds[i].Icon = image.GetThumbnailImage(thumbnailImageheight, thumbnailImageWidth, null, IntPtr.Zero);
                                ds[i].SmallIcon = ds[i].Icon;
                                ds[i].MiddleIcon = ds[i].Icon;
                                ds[i].LargeIcon = ds[i].Icon;
                            }
                            catch
                            {
                                // A missing or unreadable image file falls back to the default
                                // icon instead of dropping the entry.
                                ds[i].Icon = Resources.Default;
                                ds[i].SmallIcon = ds[i].Icon;
                                ds[i].MiddleIcon = ds[i].Icon;
                                ds[i].LargeIcon = ds[i].Icon;
                            }
                        }
                    }
                    try
                    {
                        if (ds[i].IsDiretory)
                            htDirectory[i] = ds[i];
                        else
                            htFiles[i] = ds[i];
                    }
                    catch { }
                    // Counts only kept entries; the loop stops after 11 of them, which is more
                    // than the at most 10 slots that UpdateListView fills.
                    itemcount++;

                    if (itemcount > 10)
                        break;
                }
            }

            UpdateListView();
        }

        void UpdateListView()
        {
            if (curNavigationItem == NavigationItem.DownLoadManager)
                myPoplistview.LargeImageList = ImageList1;
            else
                myPoplistview.LargeImageList = sysIcons.MiddleIconsImageList;

            // Counts all folder entries, not only the kept ones. Above 10 the list keeps 9
            // entries, at exactly 10 it keeps 10, and More... follows in both cases.
            int iTotalCount = files.Length;

            int iListItemCount = 0;
            myPoplistview.Items.Clear();
            ListViewItem lvi = null;
            DirectorySource ds = null;

            TreeViewFolderData tag;
     
            // Directories are listed first; Hashtable enumeration does not follow the index keys,
            // so entries may not appear in folder order.
            foreach (DictionaryEntry de in htDirectory)
            {
                ds = de.Value as DirectorySource;

                if (curNavigationItem != NavigationItem.DownLoadManager || ds.IsDiretory)
                {

                    lvi = new ListViewItem(ds.Name);
                    lvi.ImageIndex = sysIcons.GetIconIndex(ds.FullName);
                    tag = new TreeViewFolderData(ds.FullName, true);
                    tag.FocusItemName = ds.Name;
                    lvi.Tag = tag;
                    lvi.ToolTipText = ds.Name;
                    myPoplistview.Items.Add(lvi);

                    iListItemCount++;

                    // Example: a folder with 15 entries gives iTotalCount 15, so the loop stops at
                    // 9 items and AddMoreImage adds the tenth.
                    if ((iTotalCount > 10 && iListItemCount == 9) || (iTotalCount == 10 && iListItemCount == 10))
                        break;
                }
            }

            // Equivalent to fewer than 9; files are added only while room remains after the
            // directories.
            if (iListItemCount < 10 && iListItemCount < 9)
            {
                foreach (DictionaryEntry de in htFiles)
                {
                    ds = de.Value as DirectorySource;

                    // Media modules list only files whose lower-cased extension is in that
                    // module's extension list; skipped files don't count toward the limit.
                    if (curNavigationItem == NavigationItem.Photos)
                    {
                        if (!SystemInfo.htPhotosExtensionNamelist.Contains(ds.ExtensionName.ToLower()))
                            continue;
                    }
                    else if ((curNavigationItem == NavigationItem.Music))
                    {
                        if (!SystemInfo.htMusicExtensionNamelist.Contains(ds.ExtensionName.ToLower()))
                            continue;
                    }
                    else if ((curNavigationItem == NavigationItem.Videos))
                    {
                        if (!SystemInfo.htVideoExtensionNamelist.Contains(ds.ExtensionName.ToLower()))
                            continue;
                    }
                    lvi = new ListViewItem(ds.Name);
                    if (curNavigationItem == NavigationItem.DownLoadManager)
                    {
                        // Each icon is appended to the end of ImageList1, so the item's index is
                        // the last position.
                        ImageList1.Images.Add(ds.MiddleIcon);
                        lvi.ImageIndex = ImageList1.Images.Count - 1;
                    }
                    else
                        lvi.ImageIndex = sysIcons.GetIconIndex(ds.FullName);

                    tag = new TreeViewFolderData(ds.FullName, true);
                    tag.FocusItemName = ds.Name;
                    lvi.Tag = tag;
                    lvi.ToolTipText = ds.Name;
                    myPoplistview.Items.Add(lvi);

                    iListItemCount++;

                    if ((iTotalCount > 10 && iListItemCount == 9) || (iTotalCount == 10 && iListItemCount == 10))
                        break;
                }
            }

            // An empty list, for example when every file was filtered out, swaps in the
            // description panel instead.
            if (myPoplistview.Items.Count == 0)
                AddDescription();
            else
                AddMoreImage();

            // UpdateListView is reached only through Load, so this handler is attached once per
            // form.
            myPoplistview.DoubleClick += new EventHandler(myPoplistview_DoubleClick);
        }

        private void AddDescription()
        {
            // Clearing Controls removes the list view, so the panel fills the whole popup.
            this.Controls.Clear();
            NoNavigationItem noNavItem = new NoNavigationItem();
            noNavItem.ListViewItemClicked += new OnNavigationEventHandler(noNavItem_ListViewItemClicked);
            noNavItem.curNavigationItem = curNavigationItem;
            noNavItem.Dock = DockStyle.Fill;
            noNavItem.Top = 0;

            this.Controls.Add(noNavItem);
        }

        private void GetWhatsNew()
        {
            this.Controls.Clear();             
            UWhatsNew urWhatsNew = new UWhatsNew();
            urWhatsNew.WhatsNewClicked += new OnNavigationEventHandler(noNavItem_ListViewItemClicked);
            this.Controls.Add(urWhatsNew);
        }

        private void urWhatsNew_AfterGetWhatsNewCompleted(string strFileName)
        {
        }

        private void GetAppZone()
        {
            this.Controls.Clear();
            NoNavigationAppZone noNavAppZone = new NoNavigationAppZone();
            noNavAppZone.urAppZoneClicked += new OnNavigationEventHandler(noNavItem_ListViewItemClicked);
            this.Controls.Add(noNavAppZone);
        }

        /// <summary>
        /// Drops the incoming arguments, so handlers learn only which navigation item was clicked,
        /// with no path.
        /// </summary>
        void noNavItem_ListViewItemClicked(object sender, NavigationEventArgs e)
        {
            NavigationEventArgs ne = new NavigationEventArgs();
            ne.NavigationItem = curNavigationItem;
            OnListViewItemClicked(ne);
        }

        ImageList ImageList1;
        /// <summary>
        /// Created on the first Download Manager file and reused for the lookups that follow.
        /// </summary>
        DownloadManagerXMLManager DMManager;
        /// <summary>
        /// Adds the More... icon to whichever image list is active. The item gets no Tag, and that
        /// is how the double-click handler tells it apart.
        /// </summary>
        void AddMoreImage()
        {
            ListViewItem lvi = null;
            if (curNavigationItem == NavigationItem.DownLoadManager)
            {
                ImageList1.Images.Add(Resources.more);
                lvi = new ListViewItem("More...", ImageList1.Images.Count - 1);
            }
            else
            {
                sysIcons.MiddleIconsImageList.Images.Add(Resources.more);
                lvi = new ListViewItem("More...", sysIcons.MiddleIconsImageList.Images.Count - 1);
            }
            lvi.ToolTipText = "More...";
            myPoplistview.Items.Add(lvi);
        }

        void myPoplistview_DoubleClick(object sender, EventArgs e)
        {
            // A double-click with nothing selected does nothing.
            if (myPoplistview.SelectedItems.Count == 0 || myPoplistview.SelectedItems[0] == null)
                return;

            TreeViewFolderData SourceItem = myPoplistview.SelectedItems[0].Tag as TreeViewFolderData;

            NavigationEventArgs NavArgs = new NavigationEventArgs();
            NavArgs.NavigationItem = curNavigationItem;
            
            if(SourceItem!=null)
            {
                NavArgs.FullPath = SourceItem.FullPath;
                NavArgs.FocusChildItemName = SourceItem.FocusItemName;
            }
        

            if (SourceItem != null)
            {
                FileInfo fileinfo = new FileInfo(SourceItem.FullPath);
                if (fileinfo.Attributes == FileAttributes.Directory)
                {
                    // For folders, the focus name is the item's displayed text, which is the
                    // ds.Name set when the item was built.
                    NavArgs.FocusChildItemName = myPoplistview.SelectedItems[0].Text;
                    NavArgs.NavigationItem = curNavigationItem;
                    OnListViewItemClicked(NavArgs);
                }
                else
                {
                    // Opens the file with its associated program; if that throws, for example
                    // because no program is associated, the shell's Open With dialog is shown
                    // through rundll32.
                    Process p = new Process();
                    p.StartInfo = new ProcessStartInfo(fileinfo.FullName);
                    try
                    {
                        p.Start();
                    }
                    catch
                    {
                        Process.Start("rundll32.exe", "shell32," + "OpenAs_RunDLL " + fileinfo.FullName);
                    }

                }
            }
            else
            {
                // More... has no tag, so it navigates to the module itself with no path.
                NavArgs.NavigationItem = curNavigationItem;
                this.OnListViewItemClicked(NavArgs);
            }
        }
        /// <summary>
        /// Closes and disposes the popup before raising the event, so the popup is already gone
        /// when the handler navigates.
        /// </summary>
        protected virtual void OnListViewItemClicked(NavigationEventArgs e)
        {
            this.Close();
            this.Dispose();
            if (ListViewItemClicked != null)
                ListViewItemClicked(this, e);
        }

        /// <summary>
        /// Wired to both Deactivate and Leave, so clicking away hides and disposes the popup;
        /// errors while disposing are ignored.
        /// </summary>
        private void frmNavigationPop_Deactivate(object sender, EventArgs e)
        {
            try
            {
                this.Visible = false;
                this.Dispose();
            }
            catch { }
        }

    }
}
