/*
 * Lists finished, decompressed downloads that are found under a folder, each with a thumbnail
 * icon, and lets the user open, drag-drop or delete them. The constructor stores the folder path,
 * wires the delete menu, creates the image list and managers, then binds: GetDirectorySource reads
 * the download config XML and matches row names against paths found under the folder, and
 * CreateTreeListViewItem rebuilds the columns and rows. Each row's Tag carries its full path.
 * Selection changes copy those paths into the FileManager's FilePathList, which the delete handler
 * then acts on.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Win32;
using prinoDor.Libraries;
using prinoDor.Entities;
using prinoDor.prinoDorBLL;
using prinoDor.Utility;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Primitives;

namespace prinoDor.urAppZone
{
    public partial class frmPurChasedViewDetails : ShapedForm
    {
        public static event EventHandler upDateTreeview;
        /// <summary>
        /// Root folder for every listing; GetDirectorySource reads this field, and SearchFiles
        /// overwrites it whenever a keyword is given.
        /// </summary>
        string FilePath;
        /// <summary>
        /// Only the designer controls and position are set here; imagelist, _ListViewManager and
        /// _FileManager stay unset, so the binding, delete, drag and selection code needs the other
        /// constructor.
        /// </summary>
        public frmPurChasedViewDetails()
        {
            this.InitializeComponent();
            this.Location = new System.Drawing.Point(0, 0);
        }
        public frmPurChasedViewDetails(TreeNodObjAttach nodObjAttach, bool isanimation)
        {
            this.InitializeComponent();
            this.Location = new System.Drawing.Point(0, 0);
            this.FilePath = nodObjAttach.FolderFullPath;
            InitContentMenu();
            // The image list must exist before binding, because CreateTreeListViewItem appends
            // every row icon to it.
            imagelist = new System.Windows.Forms.ImageList();
            FileTreeListView.SmallImageList = imagelist;

            // Shared static folder path, later used by the drag-drop handler as a fallback target.
            TreeManager.CurrentFolderPath = this.FilePath;
            _ListViewManager = new TreeListViewManager(FileTreeListView, this);
            _FileManager = new FileManager(this);
            BindEntriesToTreeListView(this.FilePath, "", false);
        }

        /// <summary>
        /// With a keyword, path becomes the new FilePath, so a later call with an empty keyword
        /// lists that path rather than the previous one; an empty keyword ignores path entirely.
        /// </summary>
        public void SearchFiles(string path, string keyword)
        {
            if (keyword.Length > 0)
            {
                this.FilePath = path;
                BindEntriesToTreeListView(this.FilePath, keyword, true);
            }
            else
            {
                BindEntriesToTreeListView(this.FilePath, "", false);
            }
        }


        /// <summary>
        /// The path argument is not passed on; GetDirectorySource always reads the FilePath field,
        /// and an empty keyword means no name filter.
        /// </summary>
        public void BindEntriesToTreeListView(string path, string keyword, bool isSearch)
        {
            List<urAppDownLoadItem> list = new List<urAppDownLoadItem>();
            List<string> folderNameList = new List<string>();
            if (isSearch)
            {
                list = GetDirectorySource(keyword);
            }
            else
            {
                list = GetDirectorySource(string.Empty);
            }

            CreateTreeListViewItem(list);

        }
        /// <summary>
        /// Columns are cleared and recreated on every bind, in the order number, title, name, kind,
        /// which matches the subitems added per row.
        /// </summary>
        public void CreateTreeListViewColumns()
        {
            FileTreeListView.Columns.Clear();
            ColumnHeader No = CreateTemplateViewColumn(SystemInfo.MyResManager.GetString("GridHeader_No_Caption", SystemInfo.MyCulture), 50, 0);
            FileTreeListView.Columns.Add(No);
            ColumnHeader Title = CreateTemplateViewColumn(SystemInfo.MyResManager.GetString("GridHeader_Title_Caption", SystemInfo.MyCulture), 226, 1);
            FileTreeListView.Columns.Add(Title);

            ColumnHeader Name = CreateTemplateViewColumn(SystemInfo.MyResManager.GetString("GridHeader_Name_Caption", SystemInfo.MyCulture), 130, 2);
            FileTreeListView.Columns.Add(Name);


            ColumnHeader Type = CreateTemplateViewColumn(SystemInfo.MyResManager.GetString("GridHeader_Kind_Caption", SystemInfo.MyCulture), 105, 3);
            FileTreeListView.Columns.Add(Type);
        }

        private ColumnHeader CreateTemplateViewColumn(string headerText, int width, int ShowIndex)
        {
            ColumnHeader Column = new ColumnHeader();
            Column.Text = headerText;
            Column.Width = width;
            Column.DisplayIndex = ShowIndex;
            return Column;
        }
        private void frmPurChased_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Runs once per construction, so the Click handler is attached a single time.
        /// </summary>
        private void InitContentMenu()
        {
            this.myGridViewMenu.radMenuDelete.Visibility = ElementVisibility.Visible;
            this.myGridViewMenu.radMenuDelete.Text = SystemInfo.MyResManager.GetString("radMenuDelete_Text", SystemInfo.MyCulture);
            this.myGridViewMenu.radMenuDelete.Click += new EventHandler(radMenuDelete_Click);
        }
        /// <summary>
        /// DeleteFiles works on FilePathList, which the selection handler keeps. On success those
        /// entries are also removed from the download XML. Then, whatever the result, only selected
        /// rows whose path no longer exists are removed, so rows whose deletion failed stay. All
        /// exceptions are swallowed.
        /// </summary>
        private void radMenuDelete_Click(object sender, EventArgs e)
        {
            try
            {
                bool result = this._FileManager.DeleteFiles();
                if (result)
                {
                    DownloadManagerXMLManager manager = new DownloadManagerXMLManager();
                    if (this._FileManager.FilePathList != null)
                    {
                        manager.DeleteAppByAppName(this._FileManager.FilePathList);
                    }
                }
                foreach (TreeListViewItem item in this.FileTreeListView.SelectedItems)
                {
                    TreeViewFolderData fileOrFolderAttrInData = (TreeViewFolderData)item.Tag;
                   

                    if (!FileManager.FileExists(fileOrFolderAttrInData.FullPath))
                    {
                        item.Remove();
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Builds a table of names to full paths for the folder, loads the download config XML into
        /// a DataSet and filters the "download-info" rows down to those both finished and
        /// decompressed.
        /// </summary>
        private List<urAppDownLoadItem> GetDirectorySource(string strKeyWord)
        {
            FileManager fileManager = new FileManager(this);
            RadTreeView fileTreeView = (RadTreeView)this.Tag;
            string path = FilePath;
            Hashtable pathTable = fileManager.GetAllDirectoryFullPathByDirectory(path);
            List<urAppDownLoadItem> list = new List<urAppDownLoadItem>();
            DataSet ds = new System.Data.DataSet();
            ds.ReadXml(Constants.strDMConfigFullPath);

            if (ds != null && ds.Tables.Count > 0 && ds.Tables["download-info"] != null)
            {
                DataTable table = ds.Tables["download-info"];
                if (table != null && table.Rows.Count > 0)
                {
                    DataView dv = table.DefaultView;
                    dv.RowFilter = "ISFinishedDownload=True and DecompressFinished=True";
                    if (dv != null)
                    {
                        int i = 0;
                        foreach (DataRowView dr in dv)
                        {
                            string FullPath = "";
                            // Rows whose Name has no path under the folder are skipped. The
                            // keyword test is a case-insensitive substring match.
                            if (pathTable[dr["Name"]] != null)
                            {
                                FullPath = pathTable[dr["Name"].ToString().Trim()].ToString();
                                if (string.IsNullOrEmpty(strKeyWord) || dr["Name"].ToString().ToLower().IndexOf(strKeyWord.ToLower()) > -1)
                                {
                                    // The counter only advances for added rows, so numbers run
                                    // 1..n without gaps; e.g. rows A (found), B (not found), C
                                    // (found) give "1" for A and "2" for C.
                                    i++;
                                    urAppDownLoadItem item = new urAppDownLoadItem(i.ToString(), dr["Desc"].ToString(), dr["Name"].ToString(), dr["Kind"].ToString(), FullPath, dr["Image"].ToString(), dr["ImageName"] as string);
                                    list.Add(item);
                                }
                            }

                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Replaces all rows with one per list entry, between BeginUpdate and EndUpdate. The image
        /// list is not cleared, so each bind appends new icons after the old ones.
        /// </summary>
        public void CreateTreeListViewItem(List<urAppDownLoadItem> list)
        {
            CreateTreeListViewColumns();

            FileTreeListView.Items.Clear();

            TreeListViewItem item = null;
            this.FileTreeListView.BeginUpdate();
            
            string imagepath;
            foreach (urAppDownLoadItem file in list)
            {
                // The first column shows the item number; the image index given here is replaced
                // once an icon is added.
                item = new TreeListViewItem(file.ItemNo, 1);
                FileStream fs = null;
                Image image;
                try
                {
                    // Loads the icon from the images folder plus the item's image name and scales
                    // it to 16x16. Any failure, such as a missing file, falls back to the built-in
                    // default image.
                    imagepath = Constants.strResources_DMImages_FullPath + file.Imagename;
                    fs = new FileStream(imagepath, FileMode.Open, FileAccess.Read);
                    image = Image.FromStream(fs, true, false);
                    image = image.GetThumbnailImage(16, 16, null, IntPtr.Zero);
                }
                catch (Exception)
                {
                    image = Properties.Resources.Default;
                }
                if (image != null)
                {
                    imagelist.Images.Add(image);
                    // The icon was just appended, so its index is the last position in the list.
                    item.ImageIndex = imagelist.Images.Count - 1;

                }

                // fs stays null only when opening failed, so any opened stream is closed whether
                // or not decoding worked.
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
                

               
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, file.ItemTitle));
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, file.ItemName));
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, file.ItemType));
                // Every handler that reads a row casts Tag to TreeViewFolderData to get its full
                // path.
                item.Tag = new TreeViewFolderData(file.ItemFullPath, true);
                FileTreeListView.Items.Add(item);
            }
            this.FileTreeListView.EndUpdate();
        }
        
        /// <summary>
        /// Opens only the first selected row and does nothing when nothing is selected.
        /// </summary>
        private void FileTreeListView_DoubleClick(object sender, EventArgs e)
        {
            if (FileTreeListView.SelectedItems == null || FileTreeListView.SelectedItems.Count == 0)
            {
                return;
            }
            TreeViewFolderData fileOrFolderAttrInData = (TreeViewFolderData)FileTreeListView.SelectedItems[0].Tag;
            this.FullPathExecute(fileOrFolderAttrInData.FullPath);
        }
        /// <summary>
        /// Returns quietly when FileManager.FileExists is false. Directories are skipped, and files
        /// are started through their shell association.
        /// </summary>
        private void FullPathExecute(string fullPath)
        {
            if (!FileManager.FileExists(fullPath))
            {
                return;
            }
            FileInfo file = new FileInfo(fullPath);
            //排除文件夹
            if ((file.Attributes & FileAttributes.Directory) == 0)
            {
                Process process = new Process();
                process.StartInfo = new ProcessStartInfo(file.FullName);
                try
                {
                    process.Start();
                }
                catch (Win32Exception)
                {
                    // Starting fails with Win32Exception, for example when no program is
                    // associated, so the Windows "Open With" dialog is shown instead.
                    Process.Start("rundll32.exe", "shell32,OpenAs_RunDLL " + fullPath);
                }
            }
        }
        private void FileTreeListView_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // The dropped data is read here but the result is not kept; DoDragDrop receives
                // the event args themselves.
                e.Data.GetData(DataFormats.FileDrop, false);
                string parentFullPath = string.Empty;
                try
                {
                    // The target is the row under the cursor. If there is no row, or no usable
                    // Tag, the catch leaves the path empty. A found row also becomes the shared
                    // current folder.
                    System.Drawing.Point pt = this.FileTreeListView.PointToClient(System.Windows.Forms.Cursor.Position);
                    ListViewItem dragToItem = this.FileTreeListView.GetItemAt(pt.X, pt.Y);
                    parentFullPath = ((TreeViewFolderData)dragToItem.Tag).FullPath.Trim();
                    TreeManager.CurrentFolderPath = parentFullPath;
                }
                catch
                {
                }


                // Fallback order is the row under the cursor, then TreeManager.CurrentFolderPath,
                // then this form's FilePath.
                if (parentFullPath.Length == 0)
                {
                    parentFullPath = TreeManager.CurrentFolderPath;
                }
                if ((parentFullPath == null || parentFullPath.Length == 0))
                {
                    parentFullPath = this.FilePath;
                }
                // Ensures exactly one trailing backslash; e.g. "C:\A\\" and "C:\A" both become
                // "C:\A\".
                parentFullPath = parentFullPath.TrimEnd('\\');
                parentFullPath = parentFullPath + "\\";
                this._ListViewManager.DoDragDrop(parentFullPath, e);
                // FullPathExecute gets the folder path, and since it never starts directories, a
                // folder target is not opened.
                FullPathExecute(parentFullPath);
            }
            catch (Exception ex)
            {
                // Any failure in resolving or dropping is reported to the user, not thrown.
                SystemInfo.SysInformation(ex.Message.ToString());
            }
        }

        private void FileTreeListView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            this._ListViewManager.DoItemDrag(sender, e);
        }
        /// <summary>
        /// A right click opens the context menu at the screen point. Delete is enabled only when
        /// the list has at least one row.
        /// </summary>
        private void FileTreeListView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Point p = (sender as Control).PointToScreen(e.Location);
                this.myGridViewMenu.radGridViewMenu.Show(p.X, p.Y);
                this.myGridViewMenu.radMenuDelete.Enabled = this.FileTreeListView.Items != null && this.FileTreeListView.Items.Count > 0;
            }
        }
        /// <summary>
        /// FilePathList is cleared and refilled from the current selection on every change, so the
        /// delete handler always works on exactly the selected rows.
        /// </summary>
        private void FileTreeListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._FileManager.FilePathList.Clear();
            foreach (ListViewItem item in FileTreeListView.SelectedItems)
            {
                TreeViewFolderData fileOrFolderAttrInData = (TreeViewFolderData)item.Tag;
                String OflderFullName = fileOrFolderAttrInData.FullPath;
                this._FileManager.FilePathList.Add(OflderFullName);

            }
        }
    }
}
