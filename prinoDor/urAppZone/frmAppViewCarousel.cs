/*
 * Shows downloaded applications in two linked views: a Telerik carousel of image buttons and a
 * TreeListView with number, title, name and kind columns. The second constructor stores the folder
 * path, attaches a caption primitive to the carousel and creates the image list and managers, then
 * calls BindEntriesToControls. That method takes finished, decompressed entries from the
 * download-manager XML config whose names match a folder found under FilePath, and passes the same
 * list to both views. Clicking a carousel item selects the list row with that name, and selecting
 * a list row focuses the carousel item with the same full path. Selection also fills the shared
 * FileManager's FilePathList, which the context-menu delete consumes; double-clicking in either
 * view launches the entry's path when it is a file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Data;
using System.Drawing.Imaging;
using System.Xml;

using Telerik.WinControls.UI;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Data;
using Telerik.WinControls.Themes;

using prinoDor.Utility;
using prinoDor.Entities;
using prinoDor.prinoDorBLL;
using prinoDor.Libraries;

namespace prinoDor.urAppZone
{
    public partial class frmAppViewCarousel : ShapedForm
    {
        /// <summary>
        /// Shared by the list view; every row and expanded child appends one image and takes Count
        /// - 1 as its index, so indices stay valid only while images are appended and never
        /// removed.
        /// </summary>
        private System.Windows.Forms.ImageList imagelist;	//小图标
        private List<GridViewColumn> columnsTemplate;	//列表格模版
        /// <summary>
        /// Receives the list view's drag-drop and item-drag work; created in the data constructor
        /// only.
        /// </summary>
        private TreeListViewManager _ListViewManager;
        /// <summary>
        /// Shared with the selection handler, which refills FilePathList, and with the delete
        /// handler, which deletes those paths.
        /// </summary>
        private FileManager _FileManager;
        private IContainer components;
        private Office2007BlackTheme office2007BlackTheme1;
        private RadCarousel fileCarousel;
        private System.Windows.Forms.TreeListView FileTreeListView;
        private MyGridViewMenu myGridViewMenu;
        private bool FileInfoVisible=true;	//文件夹/文件可视
        /// <summary>
        /// Root folder that GetDirectorySource scans for application folders; also the last
        /// fallback target for a drop.
        /// </summary>
        private string FilePath = "";		//文件夹路径
        /// <summary>
        /// Caption drawn inside the carousel element; it shows the selected item's Name and is
        /// repositioned when the form resizes.
        /// </summary>
        private TextPrimitive selectedItemText = new TextPrimitive();
        //当前焦点Item的名字
        private string strFocusChildItemName = string.Empty;
        private delegate void DelegateChangedCarousel(int count);

        #region === UFormViewCarousel() &  UFormViewCarousel(TreeNodObjAttach nodObjAttach)===
        /// <summary>
        /// Builds only the designer controls and the carousel sizing; no data is bound, the caption
        /// is not attached and both managers stay null.
        /// </summary>
        public frmAppViewCarousel()
        {
            this.InitializeComponent();
            this.fileCarousel.ThemeName = "Office2007Black";
            this.fileCarousel.VisibleItemCount = 5; //可见Item数量
            this.fileCarousel.SmallImageScalingSize = new Size(30, 30);
        }
        /// <summary>
        /// nodObjAttach supplies the folder to show and the focus item name; all binding happens
        /// here, so this is the constructor that produces a populated form.
        /// </summary>
        public frmAppViewCarousel(TreeNodObjAttach nodObjAttach, bool isanimation)
        {
            this.InitializeComponent();
            this.fileCarousel.ThemeName = "Office2007Black";
            this.fileCarousel.VisibleItemCount = 5;
            this.fileCarousel.SmallImageScalingSize = new Size(30, 30);
           

            //选中Item的名字
            this.FilePath = nodObjAttach.FolderFullPath;
            this.strFocusChildItemName = nodObjAttach.FocusChildItemName;
            // Initial caption position; frmFilesViewCarousel_SizeChanged later moves it to 34
            // pixels above the carousel's bottom edge.
            this.selectedItemText.Location = new System.Drawing.Point(150, 79);
            this.selectedItemText.Size = new Size(200, 30);
            this.selectedItemText.AutoSize = false;
            // Adding the primitive to the carousel element's children is what makes the caption
            // render inside the carousel.
            this.fileCarousel.CarouselElement.Children.Add(this.selectedItemText);
            this.selectedItemText.Font = new System.Drawing.Font("Arial", 8);
            this.selectedItemText.TextAlignment = ContentAlignment.BottomCenter;
            

            // Must exist before BindEntriesToControls runs, because CreateTreeListViewItem adds a
            // thumbnail to it for each row.
            this.imagelist = new ImageList();
            this.FileTreeListView.SmallImageList = this.imagelist;

            // Static shared folder path; FileTreeListView_DragDrop reads it back when a drop does
            // not land on a row.
            prinoDor.prinoDorBLL.TreeManager.CurrentFolderPath = FilePath;
            _ListViewManager = new TreeListViewManager(this.FileTreeListView, this);
            _FileManager = new FileManager(this);
            // Empty keyword with isSearch false loads every finished entry, with no name filter.
            BindEntriesToControls(FilePath, "", false);

        }

        #endregion

        #region  === UFormViewCarousel_Load === 15:36:09 ==
        /// <summary>
        /// Sizes the form to its host control, so Parent must already be set when Load fires or
        /// this line throws.
        /// </summary>
        private void UFormViewCarousel_Load(object sender, EventArgs e)
        {
            this.Size = this.Parent.Size;
            this.InitContentMenu();
        }
        #endregion

        #region === InitContentMenu() ===
        private void InitContentMenu()
        {
            // Shows the delete entry and localizes its text from the resource key
            // radMenuDelete_Text for the current culture before wiring its handler.
            this.myGridViewMenu.radMenuDelete.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.myGridViewMenu.radMenuDelete.Text = SystemInfo.MyResManager.GetString("radMenuDelete_Text", SystemInfo.MyCulture);
            this.myGridViewMenu.radMenuDelete.Click += new EventHandler(radMenuDelete_Click);
        }
        #endregion

        #region === ChangedCarousel() ===
        /// <summary>
        /// Chooses the carousel path shape and visible count from the number of items just added.
        /// Traced: count 1 uses the default arc, then moves both end points to (50,50,0), shows one
        /// item and writes its name to the caption; count 2 moves both end points to (48,50,-100)
        /// and shows 2; counts 3 and 4 keep the default control points but use end points at z -100
        /// without touching ZScale and show 3; 5 and 6 show 5; 7 shows 7.
        /// </summary>
        public void ChangedCarousel(object obj)
        {
            // obj is expected to be the boxed item count passed from BindEntriesToCarousel; a
            // non-numeric value throws before the try block.
            int index = (int)int.Parse(obj.ToString()) ;
            try
            {
                // bzPath ends up referencing the carousel's current path, so each branch edits
                // that path object in place; if the path is not a CarouselBezierPath the cast
                // throws and the catch leaves the carousel unchanged.
                CarouselBezierPath bzPath = new CarouselBezierPath();
                bzPath = (CarouselBezierPath)this.fileCarousel.CarouselPath;
                // Starting value kept by case 0 and by counts above 7, which reach the default
                // branch without assigning a count.
                int visibleItemCount = 7;
                switch (index)
                {
                    case 1:
                        this.InitializeCarousel(bzPath);

                        bzPath.FirstPoint = new Telerik.WinControls.UI.Point3D(50, 50, 0);
                        bzPath.LastPoint = new Telerik.WinControls.UI.Point3D(50, 50, 0);                        
                        visibleItemCount = 1;
                        break;
                    case 2:
                        this.InitializeCarousel(bzPath);

                        bzPath.FirstPoint = new Telerik.WinControls.UI.Point3D(48, 50, -100);
                        bzPath.LastPoint = new Telerik.WinControls.UI.Point3D(48, 50, -100);                        
                        visibleItemCount = 2;
                        break;
                    case 3:
                        bzPath.CtrlPoint1 = new Telerik.WinControls.UI.Point3D(12.278630460448642, 48.16625916870416, 300);
                        bzPath.CtrlPoint2 = new Telerik.WinControls.UI.Point3D(87.83943329397874, 47.67726161369193, 300);
                        bzPath.FirstPoint = new Telerik.WinControls.UI.Point3D(6.375442739079102, 50.8557457212714, -100);
                        bzPath.LastPoint = new Telerik.WinControls.UI.Point3D(93.86068476977567, 51.100244498777506, -100);                        
                        visibleItemCount = 3;
                        break;
                    case 4:
                        bzPath.CtrlPoint1 = new Telerik.WinControls.UI.Point3D(12.278630460448642, 48.16625916870416, 300);
                        bzPath.CtrlPoint2 = new Telerik.WinControls.UI.Point3D(87.83943329397874, 47.67726161369193, 300);
                        bzPath.FirstPoint = new Telerik.WinControls.UI.Point3D(6.375442739079102, 50.8557457212714, -100);
                        bzPath.LastPoint = new Telerik.WinControls.UI.Point3D(93.86068476977567, 51.100244498777506, -100);                        
                        visibleItemCount = 3;
                        break;
                    case 5:
                        this.InitializeCarousel(bzPath);                        
                        visibleItemCount = 5;
                        break;
                    case 6:
                        this.InitializeCarousel(bzPath);
                        visibleItemCount = 5;
                        break;
                    case 7:
                        this.InitializeCarousel(bzPath);                        
                        visibleItemCount = 7;
                        break;
                    case 0:
                        break;
                    default:
                        this.InitializeCarousel(bzPath);
                        break;
                }
                // Assigned back so the carousel holds the edited path.
                this.fileCarousel.CarouselPath = bzPath;
                // VisibleItemCount is written only when it differs from the chosen value.
                if (this.fileCarousel.VisibleItemCount != visibleItemCount)
                {
                    this.fileCarousel.VisibleItemCount = visibleItemCount;
                }
                // With more than one visible item the middle slot is selected: 7 visible gives
                // index 3, 5 gives 2, 3 gives 1 and 2 gives 1. Any exception in this block is
                // swallowed by the empty catch below.
                if (visibleItemCount > 0)
                {
                    if (visibleItemCount == 1)
                    {
                        this.selectedItemText.Text = this.fileCarousel.Items[0].Name;
                    }
                    else
                    {
                        //默认的选中项为中间项
                        this.fileCarousel.SelectedIndex = visibleItemCount / 2;
                    }
                }
            }
            catch
            { }
        }
        #endregion

        #region === private void InitializeCarousel(CarouselBezierPath path) ===
        /// <summary>
        /// Default arc shared by most counts: both control points at z 300, both end points at z
        /// -400 and ZScale 200. Counts 1 and 2 call it first and then override the end points.
        /// </summary>
        private void InitializeCarousel(CarouselBezierPath path)
        {
            path.CtrlPoint1 = new Telerik.WinControls.UI.Point3D(12.278630460448642, 48.16625916870416, 300);
            path.CtrlPoint2 = new Telerik.WinControls.UI.Point3D(87.83943329397874, 47.67726161369193, 300);
            path.FirstPoint = new Telerik.WinControls.UI.Point3D(6.375442739079102, 50.8557457212714, -400);
            path.LastPoint = new Telerik.WinControls.UI.Point3D(93.86068476977567, 51.100244498777506, -400);
            path.ZScale = 200;
        }
        #endregion

        #region === SetVisibleItemCount() ===
        /// <summary>
        /// Called once per entry before that entry is added, so Items.Count is the number already
        /// present. Starting from 5: first call sees 0 items and raises the count to 6, the second
        /// sees 1 and raises it to 7, the third finds 7 and stops; the count never passes 7 here,
        /// and ChangedCarousel sets the final value afterwards.
        /// </summary>
        private void SetVisibleItemCount()
        {
            if (this.fileCarousel.Items.Count <= 6 && this.fileCarousel.VisibleItemCount <= 6)
            {
                this.fileCarousel.VisibleItemCount += 1;
            }
        }
        #endregion

        #region === radMenuDelete_Click ===
        /// <summary>
        /// Deletes the paths gathered in FilePathList by the list selection handler, then drops
        /// rows whose path is gone; any exception is swallowed.
        /// </summary>
        void radMenuDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Only when DeleteFiles returns true is the same path list handed to
                // DeleteAppByAppName on the download-manager config.
                if (this._FileManager.DeleteFiles())
                {
                    //从Download Manager配置文件中删除该应用
                    DownloadManagerXMLManager downloadXMLManager = new DownloadManagerXMLManager();
                    if (this._FileManager.FilePathList != null)
                    {
                        downloadXMLManager.DeleteAppByAppName(this._FileManager.FilePathList);
                    }
                }
                // A selected row is removed only if its stored path no longer exists, so rows
                // whose files survived deletion stay listed whatever DeleteFiles returned.
                foreach (System.Windows.Forms.TreeListViewItem item in (this.FileTreeListView.SelectedItems))
                {
                    // Each row's Tag is the TreeViewFolderData set in CreateTreeListViewItem or
                    // CreateTreeListViewChildItems.
                    TreeViewFolderData dataObj = (TreeViewFolderData)item.Tag;
                    if (!FileManager.FileExists(dataObj.FullPath))
                    {
                        item.Remove();
                    }
                }
            }
            catch
            {
            }
        }
        #endregion
        
        #region === BindEntriesToControls() ===

        /// <summary>
        /// 绑定已下载的应用数据
        /// </summary>
        private void BindEntriesToControls(string path,string keyword,bool isSearch)
        {
            // Both views receive the same list in the same order; they are linked afterwards by
            // name and full path, not by index.
            List<urAppDownLoadItem> directoryList = new List<urAppDownLoadItem>();
            if (isSearch)
            {
                List<string> fileList = new List<string>();
            }
            else
            {
                // Entries are filtered by keyword; the folder scanned for matching application
                // folders is the FilePath field, not the path argument.
                directoryList = GetDirectorySource(keyword);                
            }
            //创建TreeListView-Item
            BindEntriesToTreeListView(directoryList);
            //创建Calourse
            BindEntriesToCarousel(directoryList);
        }
        #endregion

        #region == BindEntriesToTreeListView(List<string> directoryList) ===
        private void BindEntriesToTreeListView(List<urAppDownLoadItem> list)
        {
            CreateTreeListViewItem(list);
        }	
        #endregion

        /// <summary>
        /// 从管理器外部直接搜索文件
        /// </summary>
        /// <param name="path">文件路径</param>
        public void SearchFiles(string path,string keyword)
        {
            // A null keyword throws here. A non-empty keyword replaces FilePath with path before
            // rebinding in search mode; an empty keyword keeps the old FilePath, ignores path and
            // reloads the full list.
            if (keyword.Length > 0)
            {
                this.FilePath = path;
                BindEntriesToControls(FilePath, keyword, true);
            }
            else
            {
                //搜索关键字为空时，显示全部列表
                BindEntriesToControls(FilePath, "", false);
            }
        }

        /// <summary>
        /// ===如果是文件则执行文件===
        /// </summary>
        private void FullPathExecute(string fullPath)
        {
            // Paths rejected by FileManager.FileExists are ignored without any message.
            if (!FileManager.FileExists(fullPath))
            {
                return;
            }
            FileInfo objfileInfo = new FileInfo(fullPath);

            // Directories are skipped; only a path without the Directory attribute is launched.
            if ((objfileInfo.Attributes & System.IO.FileAttributes.Directory) == 0)
            {
                // The file path itself is the process file name, so launching relies on how the
                // system opens that path.
                Process pro = new Process();
                pro.StartInfo = new ProcessStartInfo(objfileInfo.FullName);
                try
                {
                    //执行文件
                    pro.Start();
                }
                catch (Win32Exception)
                {
                    //使用“打开方式”执行文件
                    Process.Start("rundll32.exe", "shell32,OpenAs_RunDLL " + fullPath);
                }
            }
        }
        

        #region === 碟行实现===
        /// <summary>
        /// Rebuilds the carousel from scratch: one RadButtonElement per entry, whose Tag holds the
        /// urAppDownLoadItem that the click and double-click handlers read back by property name.
        /// </summary>
        private void BindEntriesToCarousel(List<urAppDownLoadItem> entries)
        {
            RadButtonElement element = null;
            string itemName = string.Empty;
            string strPath = string.Empty;
            string strDestFullName = string.Empty;
            Image img;
            
            // Clearing first keeps the carousel in step with the list view, which is also cleared
            // on every bind.
            this.fileCarousel.Items.Clear();
            foreach (urAppDownLoadItem item in entries)
            {
                element = new RadButtonElement();
                element.TextImageRelation = TextImageRelation.ImageAboveText;
                element.TextAlignment = ContentAlignment.TopCenter;
                element.Font = new System.Drawing.Font("Arial", 4);
                element.ForeColor = Color.WhiteSmoke;

                //初始化item对象
                element = new RadButtonElement();
                // Name is the text the selection handler copies into the caption and the key
                // FindRowByCellValue searches the list for.
                element.Name = item.ItemName;
                element.ToolTipText = item.ItemName;
                element.Tag = item;

                // Click only selects the matching row; DoubleClick also launches the entry's path.
                element.Click += new EventHandler(carouselItem_Click);
                element.DoubleClick += new EventHandler(_Item_DoubleClick);
                
                //常规图片文件名
                itemName = Path.GetFileName(item.ItemImagePath);
                try
                {
                    // Trimming and re-adding the backslash ensures exactly one separator, whether
                    // the constant ends with none, one or several.
                    strPath = Constants.strResources_DMImages_FullPath.TrimEnd(new char[] { '\\' }) + "\\";

                    strDestFullName = strPath + itemName;

                    Image imgBig = Image.FromFile(strDestFullName);
                    int imgWidth = 85;
                    int imgHeight = 50;
                    // Each dimension is clamped separately and the aspect ratio is not kept: a
                    // 120x40 image becomes 85x40, a 60x30 image stays 60x30.
                    imgWidth = imgBig.Width >= 85 ? 85 : imgBig.Width;
                    imgHeight= imgBig.Height >= 50 ? 50 : imgBig.Height;
                    img = imgBig.GetThumbnailImage(imgWidth, imgHeight, null, IntPtr.Zero); 
                }
                catch
                {
                    // A missing or unreadable image file falls back to the folder icon, so every
                    // button gets an image.
                    img = Properties.Resources.Icons_folder;
                }
                //图片
                element.Image = img;

                //增加当前可视个数
                SetVisibleItemCount();

                //添加item
                this.fileCarousel.Items.Add(element);
            }
            //图片滚动过程
            CheckForIllegalCrossThreadCalls = false;
            // The carousel layout is applied with the entry count;
            // ChangedCarousel parses that count back from the boxed int, so any count above 7
            // falls to the default path.
            this.ChangedCarousel(entries.Count);
        }

        #region === _Item_DoubleClick 双击定位执行===
        //鼠标双击某项item时进行定位
        void _Item_DoubleClick(object sender, EventArgs e)
        {
            // Senders that are not RadButtonElement are ignored.
            RadButtonElement item = sender as RadButtonElement;
            if (item == null)
            {
                return;
            }
            //取得值
            string itemFullName = (string)EvaluatePropertyValue(item.Tag, "ItemName");
            // The list row is selected by ItemName first; ItemFullPath is then launched only if
            // FullPathExecute finds an existing non-directory path.
            this.FindRowByCellValue(itemFullName);
            this.FullPathExecute((string)EvaluatePropertyValue(item.Tag, "ItemFullPath"));
        }
        #endregion

        #region === Item子元素OnClick事件处理 ======
        /// <summary>
        /// Keeps the caption in step with the carousel selection; items without a Tag leave the
        /// caption unchanged.
        /// </summary>
        void fileCarousel_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadItem element = this.fileCarousel.SelectedItem as RadItem;
            if (element != null && element.Tag != null)
            {
                this.selectedItemText.Text = element.Name;
                //动态文本改变效果===>
                AnimatedPropertySetting animationSetting = new AnimatedPropertySetting(VisualElement.ForeColorProperty, Color.Transparent, Color.WhiteSmoke, 10, 40);
                animationSetting.ApplyValue(selectedItemText);
            }
        }
        #endregion

        #region === 核心===
        //图片处理:从字节数组中取得图片
        private Image GetImageFromBytes(object data)
        {
            // Decodes only a non-empty byte[]; anything else returns null. The first 78 bytes are
            // skipped and the remainder is read as an image.
            MemoryStream memoryStream = null;
            Image image = null;
            try
            {
                if (data != null && typeof(byte[]).IsAssignableFrom(data.GetType()))
                {
                    byte[] content = null;
                    content = (byte[])data;
                    if (content.Length > 0)
                    {
                        // An array of 78 bytes or fewer gives a zero or negative length; the
                        // stream constructor or image decoder then throws and the catch returns
                        // null.
                        int length = content.Length - 78;
                        int index = 78;
                        memoryStream = new MemoryStream(content, index, length);
                        image = Image.FromStream(memoryStream);
                    }
                }
            }
            catch
            {
                image = null;
            }
            finally
            {
                // The stream is closed in every path, whether decoding succeeded or not.
                if (memoryStream != null)
                {
                    memoryStream.Close();
                }
            }
            return image;
        }

        #region === carouselItem_Click ===
        void carouselItem_Click(object sender, EventArgs e)
        {
            // The sender is used without a null check, so only RadButtonElement senders carrying
            // an urAppDownLoadItem Tag reach FindRowByCellValue safely.
            RadButtonElement item = sender as RadButtonElement;
            string itemFullName = (string)EvaluatePropertyValue(item.Tag, "ItemName");
            this.FindRowByCellValue(itemFullName);
        }
        #endregion

        #region === FindRowByCellValue(当前GridView)===
        /// <summary>
        /// 硬搜索
        /// </summary>
        /// <param name="strName"></param>
        private void FindRowByCellValue(string strName)
        {
     
            // Only the focused row is deselected; any other selected rows keep their selection.
            if (!(FileTreeListView.FocusedItem == null))
            {
               FileTreeListView.FocusedItem.Selected = false;
            }
            // If nothing matches, the focused row stays deselected and no other row is selected.
            ListViewItem item = this.FileTreeListView.FindItemWithText(strName);
            if (item != null)
            {
                item.Selected = true;
                item.Focused = true;
                item.EnsureVisible(); ;
            }
        }
        #endregion

        #region === private void FindCalouseItemByName(string strFullName)
        /// <summary>
        /// 从TreeListView中选中Item时定位Calourse对象
        /// </summary>
        /// <param name="strFullName"></param>
        private void FindCalouseItemByName(string strFullName)
        {
            // Does nothing for an empty name or an empty carousel.
            if (string.IsNullOrEmpty(strFullName)||fileCarousel.Items.Count==0)return;

            urAppDownLoadItem tempItem = null;

            // The first element whose Tag ItemFullPath equals the name exactly is focused and
            // selected; child rows added by expansion carry file paths that no carousel item
            // stores, so they select nothing.
            foreach (RadButtonElement element in fileCarousel.Items)
            {
                if (null != (object)((RadButtonElement)element).Tag)
                {
                    tempItem = ((RadButtonElement)element).Tag as urAppDownLoadItem;
                    if (tempItem.ItemFullPath == strFullName)
                    {
                        //定位选中的Item
                        ((RadButtonElement)element).Focus();
                        fileCarousel.SelectedItem = element;
                        break;
                    }
                }

            }
        }
        #endregion

        #region === EvaluatePropertyValue(object dataItem, string property) ==
        /// <summary>
        /// Reads a property by name through TypeDescriptor; an unknown name makes the collection
        /// indexer return null, so the GetValue call throws NullReferenceException.
        /// </summary>
        private object EvaluatePropertyValue(object dataItem, string property)
        {
            PropertyDescriptorCollection properties;
            PropertyDescriptor property2;

            properties = TypeDescriptor.GetProperties(dataItem);
            property2 = properties[property];
            return property2.GetValue(dataItem);
        }
        #endregion

        #endregion

        #endregion

        #region === 尺寸调整事件 ===
        private void frmFilesViewCarousel_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the caption 34 pixels above the carousel's bottom edge at a fixed x of 150.
            this.selectedItemText.Location = new System.Drawing.Point(150, this.fileCarousel.Bottom - 34);
        }
        #endregion

        #region === 得到文件目录结构取得Item的XML===
        /// <summary>
        /// Builds the entry list from the config's download-info table, keeping only rows whose
        /// Name has a folder entry in the map built from FilePath.
        /// </summary>
        private List<urAppDownLoadItem> GetDirectorySource(string strKeyWord)
        {
            prinoDorBLL.FileManager fileMng = new FileManager(this);
            // The form's Tag must be null or a RadTreeView, or this cast throws.
            RadTreeView treeViewObj = (RadTreeView)this.Tag;
            Hashtable hshTable = fileMng.GetAllDirectoryFullPathByDirectory(FilePath);
            List<urAppDownLoadItem> temp = new List<urAppDownLoadItem>();
            //从下载管理配置文件中取得相应应用程序数据
            DataSet dstSet = new DataSet();
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // DTD processing is ignored and no resolver is set, so the config's external
            // references are not fetched.
            readerSettings.DtdProcessing = DtdProcessing.Ignore;
            readerSettings.XmlResolver = null;
            // A missing or malformed config file throws out of this method, and through
            // BindEntriesToControls out of the constructor.
            using (XmlReader reader = XmlReader.Create(Constants.strDMConfigFullPath, readerSettings))
            {
                dstSet.ReadXml(reader);
            }
            if (dstSet != null && dstSet.Tables.Count > 0)
            {
                if (dstSet.Tables["download-info"] != null)
                {
                    DataTable dtTable = dstSet.Tables["download-info"];
                    if (dtTable != null && dtTable.Rows.Count > 0)
                    {
                        DataView dvTable = dtTable.DefaultView;
                        // Only rows with both ISFinishedDownload and DecompressFinished true are
                        // kept.
                        dvTable.RowFilter = "ISFinishedDownload=True and DecompressFinished=True";
                        if (dvTable != null)
                        {
                            //数据显示索引号
                            int i = 0;
                            foreach (DataRowView dtRow in dvTable)
                            {
                                // The number is incremented before the keyword and folder checks,
                                // so it counts every filtered row: with rows A, B and C where B
                                // has no folder, the list shows numbers 1 and 3.
                                i++;
                                // IndexOf is case-sensitive and culture-sensitive, so the keyword
                                // app does not match a name containing App.
                                if (string.IsNullOrEmpty(strKeyWord)||dtRow["Name"].ToString().IndexOf(strKeyWord)>=0)
                                {
                                    string strApppath = string.Empty;                                    
                                    // Rows whose Name has no entry in the folder map are dropped,
                                    // since there is no extracted path to show or launch.
                                    if (hshTable[dtRow["Name"]] != null)
                                    {
                                        //解压缩后的Path
                                        strApppath = hshTable[dtRow["Name"].ToString().Trim()].ToString();
                                        // Missing columns throw; DBNull values become empty
                                        // strings through ToString, except ImageName, which
                                        // becomes null through the as cast.
                                        urAppDownLoadItem item = new urAppDownLoadItem(i.ToString(), dtRow["Desc"].ToString(), dtRow["Name"].ToString(), dtRow["Kind"].ToString(),
                                                                                    strApppath, dtRow["Image"].ToString(), dtRow["ImageName"] as string);
                                        temp.Add(item);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return temp;
        }
        #endregion

        #region === 列表模式下实现逻辑===
        #region === CreateTreeListViewColumns()===
        /// <summary>
        ///=== 创建Filebrowser列头标题列===
        /// </summary>
        public void CreateTreeListViewColumns()
        {
            // Columns are rebuilt on every bind: number 50, title 226, name 130 and kind 105
            // pixels wide, with headers localized from resource keys for the current culture.
            this.FileTreeListView.Columns.Clear();

            ColumnHeader noColumn = CreateTemplateViewColumn(SystemInfo.MyResManager.GetString("GridHeader_No_Caption", SystemInfo.MyCulture), 50,0);
            this.FileTreeListView.Columns.Add(noColumn);

            ColumnHeader titleColumn = CreateTemplateViewColumn(SystemInfo.MyResManager.GetString("GridHeader_Title_Caption", SystemInfo.MyCulture), 226,1);
            this.FileTreeListView.Columns.Add(titleColumn);

            ColumnHeader nameColumn = CreateTemplateViewColumn(SystemInfo.MyResManager.GetString("GridHeader_Name_Caption", SystemInfo.MyCulture), 130,2);
            this.FileTreeListView.Columns.Add(nameColumn);

            ColumnHeader kindColumn = CreateTemplateViewColumn(SystemInfo.MyResManager.GetString("GridHeader_Kind_Caption", SystemInfo.MyCulture), 105,3);
            this.FileTreeListView.Columns.Add(kindColumn);

        }
        #endregion

        #region === CreateTemplateViewColumn(string headerText, int width) ==
        /// <summary>
        /// === ListView Column设置===
        /// </summary>
        /// <param name="headerText"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        private ColumnHeader CreateTemplateViewColumn(string headerText, int width,int ShowIndex)
        {
            // DisplayIndex is set to the same position the column is added at, so display order
            // matches the added order.
            ColumnHeader column = new ColumnHeader();
            column.Text = headerText;
            column.Width = width;
            column.DisplayIndex = ShowIndex;
            
            return column;
        }
        #endregion

        #region === CreateTreeListViewItem(List<string>directoryList) ===
        /// <summary>
        /// === 取得列表对象===
        /// </summary>
        /// <param name="list"></param>
        public void CreateTreeListViewItem(List<urAppDownLoadItem> list)
        {
            // Columns come first so the row text (ItemNo) and the three sub-items line up with the
            // number, title, name and kind columns.
            CreateTreeListViewColumns();
            this.FileTreeListView.Items.Clear();
            TreeListViewItem item = null;
            this.FileTreeListView.BeginUpdate();
            foreach (urAppDownLoadItem file in list)
            {
                // The second argument is an initial image index of 1, replaced below whenever a
                // thumbnail or fallback image is available.
                item = new TreeListViewItem(file.ItemNo, 1);
                //常规图片文件名
                Image img;
                string itemName;
                string strPath;
                try
                {
                    // Same folder and file-name rule as the carousel: the image file name is
                    // looked up in the DM images resource folder.
                    strPath = Constants.strResources_DMImages_FullPath.TrimEnd(new char[]{'\\'}) + "\\";
                    itemName = strPath + Path.GetFileName(file.ItemImagePath);

                    Image tempImg = Image.FromFile(itemName);
                    // Thumbnails are forced to 16x16 regardless of the source aspect ratio.
                    img = tempImg.GetThumbnailImage(16, 16, null, IntPtr.Zero); 
                   
                }
                catch
                {
                    // Any failure loading the image falls back to the Default resource icon.
                    img = Properties.Resources.Default;
                }
                if (img != null)
                {
                    this.imagelist.Images.Add(img);
                    // The new image is the last one in the list, so Count - 1 is its index.
                    item.ImageIndex = this.imagelist.Images.Count - 1;
                }

                ListViewItem.ListViewSubItem subItemTitle = new ListViewItem.ListViewSubItem(item, file.ItemTitle);
                ListViewItem.ListViewSubItem subItemName = new ListViewItem.ListViewSubItem(item, file.ItemName);
                ListViewItem.ListViewSubItem subItemType = new ListViewItem.ListViewSubItem(item, file.ItemType);
                item.SubItems.Add(subItemTitle);
                item.SubItems.Add(subItemName);
                item.SubItems.Add(subItemType);
                // The stored full path is what delete, double-click, expansion, drop targeting and
                // carousel matching all read back.
                item.Tag = new TreeViewFolderData(file.ItemFullPath, true);
                this.FileTreeListView.Items.Add(item);
                FileInfo fileInfo = new FileInfo(file.ItemFullPath);
            }

            this.FileTreeListView.EndUpdate();
        }
        #endregion

        #region === CreateTreeListViewChildItems(TreeListViewItem parentitem, string path) ===
        /// <summary>
        /// === 创建子列表对象===
        /// </summary>
        /// <param name="parentitem"></param>
        /// <param name="path"></param>
        public void CreateTreeListViewChildItems(TreeListViewItem parentitem, string path)
        {
            // Fills a row's children on expansion: clears the placeholder, lists one level of
            // entries via FileManager and adds a row for each entry that is not hidden.
            parentitem.Items.Clear();
            List<DirectorySource> list = new List<DirectorySource>();
            _FileManager.GetOneLevelAllFilesFromDirectory(path, list);
            TreeListViewItem item = null;
            this.FileTreeListView.BeginUpdate();
            foreach (DirectorySource data in list)
            {
                FileInfo fileInfo = new FileInfo(data.FullName);
                string fileExtension = fileInfo.Extension.ToLower();
                if ((fileInfo.Attributes & FileAttributes.Hidden) == 0)
                {
                    item = new TreeListViewItem("");
                    this.imagelist.Images.Add(data.SmallIcon);
                    item.ImageIndex = this.imagelist.Images.Count - 1;
                    // Name column: the extension text is removed from the name, so notes.txt with
                    // extension .txt shows as notes; names without an extension are shown
                    // unchanged.
                    ListViewItem.ListViewSubItem subItemName = new ListViewItem.ListViewSubItem(item, string.IsNullOrEmpty(data.ExtensionName) ? data.Name : data.Name.Replace(data.ExtensionName, string.Empty));
                    ListViewItem.ListViewSubItem subItemFullName = new ListViewItem.ListViewSubItem(item, data.Name);
                    ListViewItem.ListViewSubItem subItemType = new ListViewItem.ListViewSubItem(item, data.Type);
                    item.SubItems.Add(subItemName);
                    item.SubItems.Add(subItemFullName);
                    item.SubItems.Add(subItemType);
                    item.Tag = new TreeViewFolderData(data.FullName, true);
                    parentitem.Items.Add(item);
                    // A directory with at least one entry gets an empty placeholder child so the
                    // row shows an expander; AfterExpand replaces it with real children.
                    if ((fileInfo.Attributes & FileAttributes.Directory) != 0)
                    {
                        DirectoryInfo directoryInfo = new DirectoryInfo(data.FullName);
                        // Reading a directory's contents can throw, for example on access denied,
                        // and nothing here catches it.
                        if (directoryInfo.GetFileSystemInfos().Length > 0)
                        {
                            item.Items.Add("");
                        }
                    }
                }
            }
            this.FileTreeListView.EndUpdate();
        }
        #endregion

        #region === TreeListView相关实现事件 ===
        //Open Folder
        private void FileTreeListView_AfterExpand(object sender, System.Windows.Forms.TreeListViewEventArgs e)
        {
            if (e.Item == null)
            {
                return;
            }
            // The row Tag must be a TreeViewFolderData; GetFullPath normalizes the stored path and
            // the trailing backslashes are removed, so Apps\Game\ becomes the full path ending in
            // Game.
            TreeViewFolderData tag = (TreeViewFolderData)e.Item.Tag;           
            string fileName = Path.GetFullPath(tag.FullPath).TrimEnd(new char[] { '\\' });
            CreateTreeListViewChildItems(e.Item, fileName);
        }

        //FileList双击事件
        private void FileTreeListView_DoubleClick(object sender, EventArgs e)
        {
            // Only the first selected row is launched, and only if its path is an existing file.
            if (null == this.FileTreeListView.SelectedItems || this.FileTreeListView.SelectedItems.Count == 0)
            {
                return;
            }
            TreeViewFolderData viewFolderData = (TreeViewFolderData)this.FileTreeListView.SelectedItems[0].Tag;
            FullPathExecute(viewFolderData.FullPath);
        }
        /// <summary>
        /// //===数据列表.结点选中事件===
        /// </summary>
        private void FileTreeListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the carousel and the delete list in step with the list selection.
            if (null == this.FileTreeListView.SelectedItems || this.FileTreeListView.SelectedItems.Count == 0)
            {
                return;
            }
            //选中当前焦点的item，使Calourse对象选中
            if (this.FileTreeListView.FocusedItem != null)
            {
                // Only the focused row drives the carousel, even when several rows are selected.
                TreeViewFolderData viewFolderData = this.FileTreeListView.FocusedItem.Tag as TreeViewFolderData;
                FindCalouseItemByName(viewFolderData.FullPath);
            }
            // The parameterless FileManager covers forms built without one.
            if (null == this._FileManager)
            {
                this._FileManager = new FileManager();
            }
            // Rebuilt from scratch on every change so the list holds exactly the currently
            // selected paths when delete runs.
            this._FileManager.FilePathList.Clear();
            foreach (ListViewItem item in (this.FileTreeListView.SelectedItems))
            {
                TreeViewFolderData viewFolderData = (TreeViewFolderData)item.Tag;
                //得到当前Item的路径
                string fullPath = viewFolderData.FullPath;
                this._FileManager.FilePathList.Add(fullPath);
            }

        }

        /// <summary>
        /// Resolves a drop folder, hands the drop to the list-view manager, then tries to launch
        /// the target; any exception is shown through SysInformation.
        /// </summary>
        private void FileTreeListView_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                string fullPath = string.Empty;
                //set actived node by mouse location
                Point point;
                ListViewItem item;
                try
                {
                    // Uses the cursor position at drop time converted to client coordinates to
                    // find the row under the mouse.
                    point = this.FileTreeListView.PointToClient(Cursor.Position);
                    item = this.FileTreeListView.GetItemAt(point.X, point.Y);
                    // The row's stored path is read as the drop target; any failure, such as dropping
                    // on empty space, falls back to the current folder, then to FilePath.
                    fullPath = ((TreeViewFolderData)item.Tag).FullPath.Trim();
                    // Stores the row's path in the shared static, so a later drop on empty space
                    // reuses this folder.
                    TreeManager.CurrentFolderPath = fullPath;
                }
                catch
                {
                }

                // Fallback order: row under the cursor, then TreeManager.CurrentFolderPath, then
                // FilePath.
                if (fullPath.Length == 0)
                {
                    fullPath = TreeManager.CurrentFolderPath;
                }
                if (fullPath == null || fullPath.Length == 0)
                {
                    fullPath = this.FilePath;
                }
                // Normalized to exactly one trailing backslash before it is passed to DoDragDrop.
                fullPath = fullPath.TrimEnd(new char[]{'\\'});
                fullPath += "\\";
                this._ListViewManager.DoDragDrop(fullPath, e);
                FullPathExecute(fullPath);
            }
            catch (Exception ex)
            {
                SystemInfo.SysInformation(ex.Message.ToString());
            }
        }
        //从列表中拖入文件Item
        private void FileTreeListView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Dragging rows out of the list is handled entirely by the list-view manager.
            this._ListViewManager.DoItemDrag(sender, e);
        }

        #region === 右键菜单事件&处理 ===

        //点击右键菜单
        private void FileTreeListView_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the right button opens the menu, shown at the click point converted to screen
            // coordinates.
            if (e.Button == MouseButtons.Right)
            {
                Point point = (sender as Control).PointToScreen(e.Location);

                this.myGridViewMenu.radGridViewMenu.Show(point.X, point.Y);

                // Delete is enabled whenever the list has any rows, whether or not a row is
                // selected.
                this.myGridViewMenu.radMenuDelete.Enabled = (null != this.FileTreeListView.Items && this.FileTreeListView.Items.Count > 0);
            }
        }
        #endregion
        #endregion
        #endregion

        #region === 相关系统资源回收事件===
        /// <summary>
        /// Disposes the designer components; any exception from disposal, including the base call,
        /// is swallowed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {

                if (disposing && (this.components != null))
                {
                    this.components.Dispose();
                }
                base.Dispose(disposing);

            }
            catch
            {
            }
        }
        #endregion
    }
}
