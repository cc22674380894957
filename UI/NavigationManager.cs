/*
 * Reads and rewrites a navigation-item XML file at Constants.strNavigationItemFullPath and opens
 * view forms for the current tree selection. Each static helper loads the whole file, changes the
 * /NavigationItems children, and saves it again, so no XML state is kept between calls. ShowView
 * builds a form by reflection from ObjAttach and makes it an MDI child. It hooks the music, album
 * and app-zone forms' events onto this manager's own events, so one subscriber hears them all. A
 * static field remembers the form activated last.
 */
using System;
using System.Collections.Generic;
using Telerik.WinControls.UI;
using urDrive.Entities;
using urDrive.Libraries;
using System.Windows.Forms;
using System.Xml;
using urDrive.Media;
using urDrive.urDriveBLL.Manager;
using urDrive.Utility;
using urDrive.Entities.Resources;
using System.Data;
using System.IO;
using System.Reflection;
using Telerik.WinControls.UI.Docking;
using System.Collections;
using Telerik.WinControls.UI.Localization;
using urDrive.Libraries.Controls;
using urDrive.urDriveBLL;
using urDrive.Media.SlideShow;
using urDrive.UI.Controls;
using urDrive.Music;
using urDrive.Albums;
using urDrive.urAppZone;


namespace urDrive.UI
{
    public class NavigationManager
    {
        #region Common Function

        /// <summary>
        /// 创建新的NavigationManager实例
        /// </summary>
        /// <param name="maindock"></param>
        public NavigationManager(RadDock maindock)
        {
            // Kept for callers that search the dock's MDI children.
            MainDock = maindock;
        }

        /// <summary>
        /// 解析Xml文件获取content
        /// </summary>
        /// <returns>包含NavigationItems的List</returns>
        public static List<NavigationItems> GetNavigationItemEntry()
        {

            XmlDocument doc = new XmlDocument();
            // No resolver, so external entities and DTDs are not fetched while loading.
            doc.XmlResolver = null;
            doc.Load(Constants.strNavigationItemFullPath.Trim());
            XmlNode baseNode = doc.DocumentElement.SelectSingleNode("/NavigationItems");

            List<NavigationItems> NavigationItemsList = new List<NavigationItems> { };

            NavigationItems CurNaviItem = null;
            foreach (XmlNode tmpNode in baseNode)
            {

                // Nodes without attributes, such as comments or whitespace, are not items and are
                // skipped.
                if (tmpNode.Attributes == null || tmpNode.Attributes.Count == 0) continue;

                CurNaviItem = new NavigationItems();

                // A missing Index attribute becomes an empty string, and Convert.ToInt32 throws on
                // it, so the whole load fails. A present but non-numeric value fails the same way.
                CurNaviItem.Index = Convert.ToInt32(tmpNode.Attributes["Index"] == null ? string.Empty : tmpNode.Attributes["Index"].Value);
                CurNaviItem.FunctionType = tmpNode.Attributes["FunctionType"] == null ? string.Empty : tmpNode.Attributes["FunctionType"].Value;
                CurNaviItem.FullPath = tmpNode.Attributes["FullPath"] == null ? string.Empty : tmpNode.Attributes["FullPath"].Value;
                CurNaviItem.StringTag = tmpNode.Attributes["Tag"] == null ? string.Empty : tmpNode.Attributes["Tag"].Value;
                CurNaviItem.ToolTip = tmpNode.Attributes["ToolTip"] == null ? string.Empty : tmpNode.Attributes["ToolTip"].Value;
                CurNaviItem.Name = tmpNode.Attributes["Name"] == null ? string.Empty : tmpNode.Attributes["Name"].Value;
                CurNaviItem.visible = tmpNode.Attributes["Visible"] == null ? string.Empty : tmpNode.Attributes["Visible"].Value;
                // A missing or non-numeric ImageIndex leaves the property at its default instead
                // of failing the load.
                try
                {
                    CurNaviItem.ImageIndex = Convert.ToInt32(tmpNode.Attributes["ImageIndex"].Value);
                }
                catch { }

                NavigationItemsList.Add(CurNaviItem);

            }

            MyIntSorter mySorter = new MyIntSorter();
            mySorter.SortOrder = SortOrder.Ascending;

            // Ordering comes from MyIntSorter keyed on Index. SortedList.Add throws when the
            // comparer reports two keys as equal, so duplicate indexes make the load fail.
            SortedList listViewItemsSorted = new SortedList(mySorter);
            foreach (NavigationItems tmpCurNavi in NavigationItemsList)
            {
                listViewItemsSorted.Add(tmpCurNavi.Index, tmpCurNavi);
            }

            // The list is refilled from the sorted entries, so callers get items in Index order
            // rather than file order.
            NavigationItemsList.Clear();

            foreach (DictionaryEntry de in listViewItemsSorted)
            {
                NavigationItemsList.Add((NavigationItems)de.Value);
            }

            return NavigationItemsList;

        }

        /// <summary>
        /// 根据FullPath获取NavigationItem在UI上的序号
        /// </summary>
        /// <param name="FullPath"></param>
        /// <returns></returns>
        public static int FindItemIndexByPath(string FullPath)
        {

            DataSet ds = new DataSet();

            ds.ReadXml(Constants.strNavigationItemFullPath.Trim());

            DataTable dtInit = ds.Tables[0];

            // Single quotes are doubled for the DataTable filter syntax, so O'Neil becomes
            // FullPath='O''Neil'. A null path gives FullPath='', which matches only items whose
            // path is empty.
            DataRow[] InitRow = dtInit.Select("FullPath='" + (FullPath == null ? null : FullPath.Replace("'", "''")) + "'");

            // Returns the Index of the first matching row, or -1 when no row matches. The rows
            // come from the first table that ReadXml infers from the file.
            if (InitRow != null && InitRow.Length > 0) return Convert.ToInt32(InitRow[0]["Index"]);

            return -1;
        }

        /// <summary>
        /// 将list保存入导航项配置文件
        /// </summary>
        /// <param name="list">包含NavigationItems的List</param>
        /// <returns>成功保存返回true，反之返回false</returns>
        public static bool SaveNavigationItems(List<NavigationItems> list)
        {

            string configPath = Constants.strNavigationItemFullPath.Trim();
            // A missing file returns false, but load or parse errors below happen outside the try
            // and propagate to the caller.
            if (!File.Exists(configPath)) return false;

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(configPath);
            XmlNode baseNode = doc.DocumentElement.SelectSingleNode("/NavigationItems");

            try
            {
                // RemoveAll on an element drops its attributes as well as every child. The file
                // ends up holding exactly the items in list, in list order.
                baseNode.RemoveAll();

                foreach (NavigationItems tmpNaviI in list)
                {
                    // Each item is written with the same eight attributes that
                    // GetNavigationItemEntry reads back.
                    XmlElement tmpEm = doc.CreateElement("Item");
                    tmpEm.SetAttribute("Index", tmpNaviI.Index.ToString());
                    tmpEm.SetAttribute("Name", tmpNaviI.Name);
                    tmpEm.SetAttribute("FullPath", tmpNaviI.FullPath);
                    tmpEm.SetAttribute("FunctionType", tmpNaviI.FunctionType);
                    tmpEm.SetAttribute("ImageIndex", Convert.ToString(tmpNaviI.ImageIndex));
                    tmpEm.SetAttribute("Tag", tmpNaviI.StringTag);
                    tmpEm.SetAttribute("ToolTip", tmpNaviI.ToolTip);
                    tmpEm.SetAttribute("Visible", tmpNaviI.visible);

                    baseNode.AppendChild(tmpEm);

                }
                try
                {
                    doc.Save(configPath);
                }
                catch
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// 将list中的系统项保存入导航项配置文件
        /// </summary>
        /// <param name="list">包含NavigationItems的List</param>
        /// <returns>成功保存返回true，反之返回false</returns>
        public static bool SaveSystemItems(List<NavigationItems> list)
        {
            string configPath = Constants.strNavigationItemFullPath.Trim();

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(configPath);

            XmlNode baseNode = doc.DocumentElement.SelectSingleNode("/NavigationItems");

            try
            {
                // Nodes are gathered first and removed afterwards, because removing children while
                // enumerating them would break the enumeration.
                List<XmlNode> SystemListNodes = new List<XmlNode>();
                foreach (XmlNode tmpNode in baseNode)
                {
                    // A child with null Attributes, such as a comment, makes this indexer throw,
                    // so the method returns false without saving.
                    string FunctionType = tmpNode.Attributes["FunctionType"] == null ? string.Empty : tmpNode.Attributes["FunctionType"].Value;
                    if (FunctionType == "System") SystemListNodes.Add(tmpNode);
                }

                foreach (XmlNode tmpNode in SystemListNodes)
                {
                    baseNode.RemoveChild(tmpNode);
                }

                // Only System items are replaced; other items keep their position and the new
                // System items are appended at the end.
                foreach (NavigationItems tmpNaviI in list)
                {
                    XmlElement tmpEm = doc.CreateElement("Item");
                    tmpEm.SetAttribute("Index", tmpNaviI.Index.ToString());
                    tmpEm.SetAttribute("Name", tmpNaviI.Name);
                    tmpEm.SetAttribute("FullPath", tmpNaviI.FullPath);
                    tmpEm.SetAttribute("FunctionType", tmpNaviI.FunctionType);
                    tmpEm.SetAttribute("ImageIndex", Convert.ToString(tmpNaviI.ImageIndex));
                    tmpEm.SetAttribute("Tag", tmpNaviI.StringTag);
                    tmpEm.SetAttribute("ToolTip", tmpNaviI.ToolTip);
                    tmpEm.SetAttribute("Visible", tmpNaviI.visible);

                    baseNode.AppendChild(tmpEm);

                }

                doc.Save(configPath);
                return true;
            }
            catch
            {
                return false;
            }

        }

        #endregion

        #region Folder/File Delete/Rename/AddNavigationItem

        /// <summary>
        /// 保存用户对Navigationitem进行添加Item的操作
        /// </summary>
        /// <param name="Item">要添加的一个项</param>
        public static void AddNavigationItem(NavigationItems Item)
        {
            string configPath = Constants.strNavigationItemFullPath.Trim();

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(configPath);
            XmlNode baseNode = doc.DocumentElement.SelectSingleNode("/NavigationItems");


            // Appended at the end with no check for an existing Index; errors from loading or
            // saving propagate to the caller.
            XmlElement tmpEm = doc.CreateElement("Item");
            tmpEm.SetAttribute("Index", Item.Index.ToString());
            tmpEm.SetAttribute("Name", Item.Name);
            tmpEm.SetAttribute("FullPath", Item.FullPath);
            tmpEm.SetAttribute("FunctionType", Item.FunctionType);
            tmpEm.SetAttribute("ImageIndex", Convert.ToString(Item.ImageIndex));
            tmpEm.SetAttribute("Tag", Item.StringTag);
            tmpEm.SetAttribute("ToolTip", Item.ToolTip);
            tmpEm.SetAttribute("Visible", Item.visible);

            baseNode.AppendChild(tmpEm);

            doc.Save(configPath);

        }

        /// <summary>
        /// 保存用户对Navigationitem进行Delete Item的操作
        /// </summary>
        /// <param name="Item">要删除的一个项目</param>
        public static bool DelNavigationItem(NavigationItems Item)
        {

            string configPath = Constants.strNavigationItemFullPath.Trim();

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(configPath);
            XmlNode baseNode = doc.DocumentElement.SelectSingleNode("/NavigationItems");

            foreach (XmlNode tmpNode in baseNode)
            {
                if (tmpNode.Attributes.Count == 0) continue;
                // Items are matched by the string form of Index. The break stops enumeration right
                // after the removal, which a live child list needs.
                if ((tmpNode.Attributes["Index"].Value == Item.Index.ToString()))
                {
                    tmpNode.ParentNode.RemoveChild(tmpNode);
                    break;
                }
            }

            try
            {
                doc.Save(configPath);
                // Returns true whenever the save succeeds, including when no item matched and
                // nothing changed.
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// 保存用户对Navigationitem进行Rename Item的操作
        /// </summary>
        /// <param name="Item">要重命名的一个项目</param>
        /// <param name="name">要修改的名字</param>
        public static bool RenameNavigationItem(NavigationItems Item, string name)
        {


            string configPath = Constants.strNavigationItemFullPath.Trim();

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(configPath);
            XmlNode baseNode = doc.DocumentElement.SelectSingleNode("/NavigationItems");

            foreach (XmlNode tmpNode in baseNode)
            {

                if (tmpNode.Attributes.Count == 0) continue;

                // Only the first item with the same Index is renamed. An item without a Name
                // attribute makes the indexer return null and throw.
                if ((tmpNode.Attributes["Index"].Value == Item.Index.ToString()))
                {
                    tmpNode.Attributes["Name"].Value = name;
                    break;
                }

            }

            try
            {
                doc.Save(configPath);
                // True means the file was saved, not that a matching item was found.
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// 将指定名称的系统项设为可见
        /// </summary>
        /// <param name="name"></param>
        public static void VisibleNavigationItem(string name)
        {
            string configPath = Constants.strNavigationItemFullPath.Trim();

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            doc.Load(configPath);
            XmlNode baseNode = doc.DocumentElement.SelectSingleNode("/NavigationItems");

            foreach (XmlNode tmpNode in baseNode)
            {

                // With no break, every System item with this Name is made visible.
                if ((tmpNode.Attributes["Name"].Value == name && tmpNode.Attributes["FunctionType"].Value == "System"))
                {
                    tmpNode.Attributes["Visible"].Value = "true";
                }

            }
            doc.Save(configPath);

        }


        #endregion

        #region MainMusicListUCtrl

        /// <summary>
        /// Raised when a hooked music or playlist form reports a double-clicked item, passing its
        /// full path on.
        /// </summary>
        public event OnMp3PlayerEventHandler MyMusicItemDoubleClicked;

        void NavigationManager_MyMusicItemDoubleClicked(string strFullPath)
        {
            OnMyMusicItemDoubleClicked(strFullPath);
        }

        protected virtual void OnMyMusicItemDoubleClicked(string strFullPath)
        {

            if (MyMusicItemDoubleClicked != null)
            {
                MyMusicItemDoubleClicked(strFullPath);
            }
        }

        #endregion

        #region MainMp3Player

        /// <summary>
        /// Raised when a hooked app-zone main form reports an item click, passing its navigation
        /// XML on.
        /// </summary>
        public event OnurAppZoneEventHandler MyurAppZoneItemDoubleClicked;

        private void frmurAppZone_MyurAppZoneItemClicked(string strNavInnerXML)
        {
            OnMyurAppZoneClicked(strNavInnerXML);
        }

        protected virtual void OnMyurAppZoneClicked(string strNavInnerXML)
        {
            if (MyurAppZoneItemDoubleClicked != null)
            {
                MyurAppZoneItemDoubleClicked(strNavInnerXML);
            }
        }

        #endregion

        #region MainAblumUCtrl


        /// <summary>
        /// Relays a hooked photo or album form's MyAblumnsClicked event.
        /// </summary>
        public event OnAblumnsEventHandler MyAblumnsClicked;

        /// <summary>
        /// Relays a hooked photo or album form's MyItemClicked event.
        /// </summary>
        public event OnAblumnsEventHandler MyAblumnsItemClicked;

        private void frmAlbums_MyItemClicked(string strFullPath)
        {
            if (MyAblumnsItemClicked != null)
            {
                MyAblumnsItemClicked(strFullPath);
            }
        }

        private void frmAlbums_MyAblumnsClicked(string strFullPath)
        {
            OnMyAblumnsClicked(strFullPath);
        }

        protected virtual void OnMyAblumnsClicked(string strFullPath)
        {
            if (MyAblumnsClicked != null)
            {
                MyAblumnsClicked(strFullPath);
            }
        }

        #endregion



        #region Find XML Instance infomation

        public void ShowView(Form mdiparent, FormViewPattern fvp, bool isAnimation)
        {
            // ObjAttach must be assigned before calling; an empty ModuleName opens nothing.
            string ModuleName = this.ObjAttach.ModuleName;

            if (String.IsNullOrEmpty(ModuleName)) return;


            //whether createing folder

            if (!string.IsNullOrEmpty(this.ObjAttach.FolderFullPath) &&
                !Directory.Exists(ObjAttach.FolderFullPath))
            {

                try
                {
                    // Playlist entries are not real folders, so no directory is created for them.
                    // If creating a folder fails, nothing is shown.
                    if (!ObjAttach.IsBelongPlayList)
                    {
                        Directory.CreateDirectory(ObjAttach.FolderFullPath);
                    }
                }
                catch
                {
                    return;
                }
            }



            ShapedForm form = null;
            // Every view form is built with the constructor arguments (ObjAttach, isAnimation).
            object[] objArray = new object[] { ObjAttach, isAnimation };

            switch (fvp)
            {
                case FormViewPattern.DetailsMode:

                    form = this.CreateInstance(
                        ObjAttach.AssemblyName,
                        ObjAttach.strDetailsModePath,
                        objArray
                    );
                    break;
                case FormViewPattern.ThumbnailsMode:
                    form = this.CreateInstance(
                        ObjAttach.AssemblyName, ObjAttach.strThumbnailsModePath,
                        objArray
                    );
                    break;

                case FormViewPattern.CarouselMode:
                    form = this.CreateInstance(
                        ObjAttach.AssemblyName, ObjAttach.strCarouselModePath,
                        objArray
                    );


                    break;

                // Any other view pattern leaves form null, so nothing is shown.
                default:
                    break;
            }

            if (form != null)
            {
                try
                {
                    // The form receives the navigation tree through its Tag.
                    form.Tag = MainTreeView;

                    if (form.MdiParent == null)
                    {
                        try
                        {
                            form.MdiParent = mdiparent;
                        }
                        catch
                        { }
                    }
                }
                catch
                { }

                try
                {
                    form.Dock = DockStyle.Fill;
                    // The Activated hook lets GetSelectedForm report whichever form opened here
                    // was activated last.
                    form.Activated += new EventHandler(f_GotFocus);

                    form.Show();
                    form.Select();
                }
                catch
                { }
            }

        }

        public static Form FindFormInstance(RadDock MainDock, string AssemblyFullName, string FullPath)
        {


            // Matches each MDI child's full type name against AssemblyFullName, ignoring case. The
            // first match is focused, made topmost and returned, and TreeManager.CurrentFolderPath
            // is updated; null means no such form is open.
            for (int i = 0; i < MainDock.MdiChildren.Length; i++)
            {
                Form tmpForm = MainDock.MdiChildren[i];

                string sForm = tmpForm.GetType().FullName.ToLower();

                AssemblyFullName = AssemblyFullName.ToLower();

                if (AssemblyFullName.Equals(sForm))
                {
                    MainDock.Focus();
                    MainDock.MdiChildren[i].Select();
                    MainDock.MdiChildren[i].TopMost = true;
                    TreeManager.CurrentFolderPath = FullPath;
                    return MainDock.MdiChildren[i];
                }
            }
            return null;

        }

        static Form ActivatedForm;
        /// <summary>
        /// 保存NavManager打开的最后一个窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void f_GotFocus(object sender, EventArgs e)
        {
            // Shared across all instances, so it holds the last activated form from any manager.
            ActivatedForm = sender as Form;
        }

        /// <summary>
        /// 外界传入NavigationManager的一个窗口实例，如果打开这个窗口，调用此方法得到ActivatedForm的值，ActivatedForm即为打开的窗口
        /// </summary>
        /// <returns></returns>
        public static Form GetSelectedForm()
        {
            return ActivatedForm;
        }


        ShapedForm CreateInstance(string AssemblyName, string AssemblyFullName, object[] para)
        {


            try
            {
                Assembly asmb = null;

                // A null or empty assembly name yields null before any loading is tried.
                if (AssemblyName == null || AssemblyName.Length == 0)
                {
                    return null;
                }
                asmb = Assembly.Load(AssemblyName);
                // The lookup ignores case and returns null for an unknown type. Activator then
                // throws, and the catch turns that into a null result.
                Type type = asmb.GetType(AssemblyFullName, false, true);

                // A type that is not a ShapedForm produces null here, and the checks below are
                // skipped.
                ShapedForm obj = Activator.CreateInstance(type, para) as ShapedForm;

                if (type.ToString() == "urDrive.Music.frmMusicViewDetails" && obj != null)
                {

                    frmMusicViewDetails frmViewDetails = (frmMusicViewDetails)Activator.CreateInstance(type, para);

                    // Double-clicks in music and playlist views flow out through
                    // MyMusicItemDoubleClicked.
                    frmViewDetails.MyMusicItemDoubleClicked += new OnMp3PlayerEventHandler(NavigationManager_MyMusicItemDoubleClicked);

                    return frmViewDetails;
                }

                if (type.ToString() == "urDrive.Music.frmMusicViewThumbNails" && obj != null)
                {

                    frmMusicViewThumbNails frmViewThumbNails = (frmMusicViewThumbNails)obj;
                    frmViewThumbNails.MyMusicItemDoubleClicked += new OnMp3PlayerEventHandler(NavigationManager_MyMusicItemDoubleClicked);

                    return frmViewThumbNails;

                }

                if (type.ToString() == "urDrive.Music.frmPlaylistViewDetails" && obj != null)
                {

                    frmPlaylistViewDetails frmViewDetails = (frmPlaylistViewDetails)obj;
                    frmViewDetails.MyMusicItemDoubleClicked += new OnMp3PlayerEventHandler(NavigationManager_MyMusicItemDoubleClicked);

                    return frmViewDetails;
                }

                if (type.ToString() == "urDrive.Music.frmPlaylistViewThumbNails" && obj != null)
                {

                    frmPlaylistViewThumbNails frmViewThumbNails = (frmPlaylistViewThumbNails)obj;
                    frmViewThumbNails.MyMusicItemDoubleClicked += new OnMp3PlayerEventHandler(NavigationManager_MyMusicItemDoubleClicked);

                    return frmViewThumbNails;

                }

                if (type.ToString() == "urDrive.Albums.frmPhotosViewDetails" && obj != null)
                {

                    frmPhotosViewDetails frmViewDetails = (frmPhotosViewDetails)obj;
                    // Photo and album views report both event kinds through this manager's two
                    // album events.
                    frmViewDetails.MyAblumnsClicked += new OnAblumnsEventHandler(frmAlbums_MyAblumnsClicked);
                    frmViewDetails.MyItemClicked += new OnAblumnsEventHandler(frmAlbums_MyItemClicked);

                    return frmViewDetails;
                }

                if (type.ToString() == "urDrive.Albums.frmPhotosViewThumbNails" && obj != null)
                {

                    frmPhotosViewThumbNails frmViewThumbNails = (frmPhotosViewThumbNails)obj;
                    frmViewThumbNails.MyAblumnsClicked += new OnAblumnsEventHandler(frmAlbums_MyAblumnsClicked);
                    frmViewThumbNails.MyItemClicked += new OnAblumnsEventHandler(frmAlbums_MyItemClicked);
                    return frmViewThumbNails;

                }

                if (type.ToString() == "urDrive.Albums.frmAlbumsViewDetails" && obj != null)
                {

                    frmAlbumsViewDetails frmView = (frmAlbumsViewDetails)obj;

                    frmView.MyAblumnsClicked += new OnAblumnsEventHandler(frmAlbums_MyAblumnsClicked);
                    frmView.MyItemClicked += new OnAblumnsEventHandler(frmAlbums_MyItemClicked);

                    return frmView;


                }

                if (type.ToString() == "urDrive.Albums.frmAlbumsViewThumbNails" && obj != null)
                {

                    frmAlbumsViewThumbNails frmViewThumbNails = (frmAlbumsViewThumbNails)obj;
                    frmViewThumbNails.MyAblumnsClicked += new OnAblumnsEventHandler(frmAlbums_MyAblumnsClicked);
                    frmViewThumbNails.MyItemClicked += new OnAblumnsEventHandler(frmAlbums_MyItemClicked);
                    return frmViewThumbNails;

                }


                if (type.ToString() == "urDrive.urAppZone.frmurAppZoneMain" && obj != null)
                {

                    frmurAppZoneMain frmNavigation = (frmurAppZoneMain)obj;
                    // App-zone clicks are re-raised as MyurAppZoneItemDoubleClicked.
                    frmNavigation.MyurAppZoneItemClicked += new OnurAppZoneEventHandler(frmurAppZone_MyurAppZoneItemClicked);




                    return frmNavigation;


                }


                // Other ShapedForm types are returned without any events hooked.
                return obj;

            }
            catch (Exception)
            {
                return null;
            }

        }

        #endregion

        #region Fields

        public RadPanel m_rpal;
        public static Form CurrentForm = null;

        /// <summary>
        /// Describes the selected tree node; ShowView reads the module, folder, assembly and view
        /// paths from it.
        /// </summary>
        public TreeNodObjAttach ObjAttach;
        #endregion



        public RadTreeView MainTreeView;
        public RadDock MainDock;

        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        static XmlDocument XMLDoc = new XmlDocument();


    }
}
