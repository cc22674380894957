/*
 * Keeps the local record of downloadable apps in one shared XML document, mirrored row by row in
 * the AppCommon.DMDataSource table, and drives each app's download and unzip. Every method locks
 * the document returned by DMXMLDoc.instance, reads or edits its download-info elements by Name or
 * ID, saves the whole document to strDMPath, then copies the same change into the matching table
 * row. A typical app runs through SaveAppItem to create or refresh its entry, then DownloadApp to
 * queue its icon and zip. UpdateImageStatus and HandleAppDownloaded run as those jobs end, and
 * Decompression with UnZipFile extracts the zip and finishes with UpdateDecompressionStatus. Empty
 * catches swallow failures, so a missing node or attribute ends a method quietly, leaving the
 * document and the table only as far as it got.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Data;
using System.IO;
using System.Threading;
using urDrive.Utility;
using Melrito;

using ICSharpCode.SharpZipLib.Zip;

namespace urDrive.Business
{
    /// <summary>
    /// The only state is the file path; every instance works on the same static document, so any
    /// instance can be used for any app.
    /// </summary>
    public class AppDownloadManager
    {
        /// <summary>
        /// The whole document is saved to this file after each edit; DMXMLDoc loads both the
        /// document and the table from the same file.
        /// </summary>
        String strDMPath = Constants.strurDriveDMFullPath;

        /// <summary>
        /// Every lock below takes this return value, which is one static XmlDocument for the
        /// process, so all managers and DMXMLDoc.GetDMDataSource take turns on the same monitor.
        /// </summary>
        private XmlDocument GetXMLDoc()
        {
            return DMXMLDoc.instance();
        }

        /// <summary>
        /// Returns true when no download-info element has the given Name. It returns false when one
        /// does or when the lookup throws, for instance when the document has no root element.
        /// </summary>
        public bool FindAppByAppName(string strAppName)
        {
            XmlNode node = null;
            lock (GetXMLDoc())
            {
                try
                {
                    XmlNode root = GetXMLDoc().DocumentElement;
                    string strNodePath = "//download-info[@Name='" + strAppName + "']";
                    node = root.SelectSingleNode(strNodePath);
                    return node == null;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Removes the element through the list overload, then drops every table row with that
        /// Name; the table step runs even when the XML step did nothing, because the overload
        /// swallows its own errors.
        /// </summary>
        public void DeleteAppByAppName(String appName)
        {
            try
            {
                List<String> nameList = new List<string>();
                nameList.Add(appName);
                DeleteAppByAppName(nameList);
                // DataTable.Select returns an empty array when no row matches, so the loop then
                // simply does nothing.
                DataRow[] rw = AppCommon.DMDataSource.Select("Name='" + appName + "'");
                if (rw != null && rw.Length > 0)
                {
                    // Select has already collected the rows into an array, so removing them from
                    // the table inside the loop does not disturb the enumeration.
                    foreach (DataRow row in rw)
                    {
                        AppCommon.DMDataSource.Rows.Remove(row);
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 根据appName删除记录
        /// </summary>
        /// <param name="lstName"></param>
        public void DeleteAppByAppName(List<String> lstName)
        {
            // The Hashtable is keyed on the name, so a name listed twice is removed once; a null
            // name throws on the key and stops the filling, keeping the names before it.
            Hashtable ht = new Hashtable();
            string key = string.Empty;
            try
            {
                foreach (string s in lstName)
                {
                    key = s;
                    ht[key] = s;
                }
            }
            catch
            {
            }

            lock (GetXMLDoc())
            {

                try
                {
                    XmlDocument doc = GetXMLDoc();
                    XmlNode root = doc.DocumentElement;
                    XmlNode node = null;
                    // The Hashtable's order is not the list's order, so which names are already
                    // removed when one fails can differ from the list.
                    foreach (DictionaryEntry de in ht)
                    {
                        string strNodePath = "//download-info[@Name='" + de.Value + "']";
                        node = root.SelectSingleNode(strNodePath);
                        // RemoveChild needs the node to be a direct child of the root. A name with
                        // no element gives null here and the call throws, so the catch skips the
                        // remaining names and the save; earlier removals then live only in the
                        // shared document until another method saves it.
                        root.RemoveChild(node);
                    }
                    // Saves once after all removals, not once per name.
                    doc.Save(strDMPath);
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// 根据AppName得到Node
        /// </summary>
        /// <param name="strAppName"></param>
        public XmlNode GetAppNodeByAppName(string strAppName)
        {
            XmlNode node = null;
            lock (GetXMLDoc())
            {
                try
                {
                    XmlDocument doc = this.GetXMLDoc();
                    XmlNode root = doc.DocumentElement;
                    string strNodePath = "//download-info[@Name='" + strAppName + "']";
                    node = root.SelectSingleNode(strNodePath);
                    // Returns the element only when it is ready to run: DecompressFinished is
                    // absent or exactly "True". The writers store bool.ToString(), so "False"
                    // gives null, and the case-exact compare matches their text.
                    if (node.Attributes["DecompressFinished"] != null && node.Attributes["DecompressFinished"].Value != "True")
                    {
                        node = null;
                    }
                    return node;
                }
                catch
                {
                    // An unknown name also ends here, because node is null and reading its
                    // Attributes throws.
                    return null;
                }
            }

        }

        /// <summary>
        /// 通过APPID得到APP对象
        /// </summary>
        /// <param name="AppID"></param>
        /// <returns></returns>
        public DMDownloadItem FindAppByAppID(string AppID)
        {
            // The item is created before its attributes are read, so a missing attribute makes the
            // catch return a partly filled item; only an unknown ID returns null.
            DMDownloadItem item = null;
            XmlNode node = null;
            lock (GetXMLDoc())
            {
                try
                {
                    XmlDocument doc = this.GetXMLDoc();
                    XmlNode root = doc.DocumentElement;
                    string strNodePath = "//download-info[@ID='" + AppID + "']";
                    node = root.SelectSingleNode(strNodePath);
                    if (node != null)
                    {
                        item = new DMDownloadItem();
                        item.ID = AppID;
                        item.Name = node.Attributes["Name"].Value;
                        item.Desc = node.Attributes["Desc"].Value;
                        item.Kind = node.Attributes["Kind"].Value;
                        item.ImageName = node.Attributes["ImageName"].Value;
                        item.Size = node.Attributes["Size"].Value;
                        item.ExecuteType = node.Attributes["ExecuteType"].Value;
                        item.IsFinishedDownloadImage = node.Attributes["IsFinishedDownloadImage"].Value;
                        item.DecompressFinished = node.Attributes["DecompressFinished"].Value;
                        // The attribute DecompressFinishedDateTime goes to DecompressFinishedTime;
                        // SaveAppItem and UpdateDecompressionStatus write it.
                        item.DecompressFinishedTime = node.Attributes["DecompressFinishedDateTime"].Value;
                        // Rating is stored as text, parsed as a double with the current culture
                        // and rounded to a whole number. "3.6" gives 4, and "2.5" gives 2 because
                        // Math.Round rounds halves to even by default.
                        item.Rating = (int)Math.Round(double.Parse(node.Attributes["Rating"].Value), 0);
                    }
                    return item;
                }
                catch
                {
                    return item;
                }
            }

        }
        /// <summary>
        /// 根据AppName得到Image
        /// </summary>
        /// <param name="AppName"></param>
        public string FindImageByAppName(string AppName)
        {
            // Monitor.Enter with Exit in the finally block is the lock statement written out, on
            // the same shared monitor as the other methods.
            Monitor.Enter(GetXMLDoc());
            try
            {
                XmlDocument doc = this.GetXMLDoc();
                XmlNode root = doc.DocumentElement;
                string strNodePath = "//download-info[@Name='" + AppName + "']";
                XmlNode node = null;
                // An unknown name returns an empty string. A missing ImageName attribute makes the
                // indexer return null, so the Value read throws, and the catch also turns that
                // into an empty string.
                node = root.SelectSingleNode(strNodePath);
                if (node != null)
                    return node.Attributes["ImageName"].Value == null ? string.Empty : node.Attributes["ImageName"].Value;
                else
                    return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
            finally
            {
                Monitor.Exit(GetXMLDoc());
            }
        }
        /// <summary>
        /// 根据图片文件判断是否需要Update图片
        /// </summary>
        /// <param name="AppID"></param>
        /// <param name="strImageURL"></param>
        public bool IsNeedUpdateImageByAppID(string AppID, string strImageURL)
        {
            try
            {
                // AppID is not used. The icon counts as present when a file with the URL's last
                // path segment exists in the image folder: a URL ending in /icons/a.png checks for
                // a.png there. The folder constant is joined by plain concatenation, so it must
                // end in a separator.
                if (File.Exists(Constants.strurDriveDMImageFullpath + Path.GetFileName(strImageURL)))
                    return false;
                else
                    return true;
            }
            catch
            {
                // Any error, such as an invalid path character in the URL, answers that an update
                // is needed.
                return true;
            }
        }
        /// <summary>
        /// 根据AppName判断不是否需要Update图片
        /// </summary>
        /// <param name="AppName"></param>
        /// <param name="strImageURL"></param>
        public bool IsNeedUpdateImageByAppName(string AppName, string strImageURL)
        {
            string sStoredImageName = string.Empty;
            Monitor.Enter(GetXMLDoc());
            try
            {
                XmlDocument doc = this.GetXMLDoc();
                XmlNode root = doc.DocumentElement;
                string strNodePath = "//download-info[@Name='" + AppName + "']";
                XmlNode node = null;
                node = root.SelectSingleNode(strNodePath);
                // Only file names are compared, so the same file name under a changed host or
                // folder means no update. An unknown name or a missing ImageName throws, and the
                // catch answers true.
                sStoredImageName = Path.GetFileName(node.Attributes["ImageName"].Value);

                string sNewImageName = Path.GetFileName(strImageURL);
                return sStoredImageName != sNewImageName;
            }
            catch
            {
                return true;
            }
            finally
            {
                Monitor.Exit(GetXMLDoc());
            }

        }
        /// <summary>
        /// Save App Item from AppList.xml
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="IsAlreadyExist"></param>
        /// <returns></returns>
        public DMDownloadItem SaveAppItem(XmlNode xmlNode, bool IsAlreadyExist, bool flgFalsh)
        {
            // An item is always returned; for a null source node it carries only IsFlash.
            DMDownloadItem item = new DMDownloadItem();
            item.IsFlash = flgFalsh;
            if (xmlNode == null)
                return item;
            lock (GetXMLDoc())
            {
                try
                {
                    XmlDocument doc = this.GetXMLDoc();
                    XmlNode root = doc.DocumentElement;
                    string strID = string.Empty;
                    string strName = string.Empty;
                    string strDesc = string.Empty;
                    string strKind = string.Empty;
                    string strImageUrl = string.Empty;
                    string strSize = string.Empty;
                    string strCompressedSize = string.Empty;
                    string strExecuteType = string.Empty;
                    //get current imagename 
                    string strImageName = "Default.png";
                    // The flags are kept as bool.ToString() text, "True" or "False", because both
                    // the XML attributes and the table rows receive them in that form.
                    string IsFinishedDownloadImage = false.ToString();
                    string DecompressFinished = false.ToString();
                    string strRating = string.Empty;

                    // Every source attribute below is required. A missing one throws before
                    // anything changes, and the catch returns the item holding only IsFlash.
                    strID = xmlNode.Attributes["ID"].Value;
                    strName = xmlNode.Attributes["Name"].Value;
                    strDesc = xmlNode.Attributes["Desc"].Value;
                    strKind = xmlNode.Attributes["Kind"].Value;
                    strImageUrl = xmlNode.Attributes["Image"].Value;
                    strSize = xmlNode.Attributes["Size"].Value;
                    strCompressedSize = xmlNode.Attributes["Size"].Value;
                    strExecuteType = xmlNode.Attributes["ExecuteType"].Value;
                    // The source's rating attribute is named Average-rating-vale; its text is
                    // stored unchanged as Rating.
                    strRating = xmlNode.Attributes["Average-rating-vale"].Value;
                    // ImageFullName starts as the source icon URL. The branches below clear it
                    // when the icon file is already in the image folder, which tells DownloadApp
                    // not to queue the icon.
                    item.ImageFullName = strImageUrl;


                    if (IsAlreadyExist)//判断图片是不是一样
                    {
                        // The existing element is found by ID rather than Name, so a renamed app
                        // keeps its entry. If no element has this ID, node is null and the catch
                        // ends the method before the save.
                        XmlNode node = root.SelectSingleNode("//download-info[@ID='" + strID + "']");
                        node.Attributes["Name"].Value = strName;
                        node.Attributes["Desc"].Value = strDesc;
                        node.Attributes["Kind"].Value = strKind;
                        node.Attributes["Size"].Value = strSize;
                        node.Attributes["ExecuteType"].Value = strExecuteType;
                        node.Attributes["Rating"].Value = strRating;

                        // This is the icon file the app used before this refresh.
                        strImageName = node.Attributes["ImageName"].Value;

                        if (strImageName == Path.GetFileName(strImageUrl))
                        {
                            if (File.Exists(Constants.strurDriveDMImageFullpath + strImageName))
                            {
                                node.Attributes["IsFinishedDownloadImage"].Value = true.ToString();
                                IsFinishedDownloadImage = true.ToString();
                                // The icon is already on disk under the same name, so no icon
                                // download is requested.
                                item.ImageFullName = string.Empty;
                            }
                            else
                            {
                                node.Attributes["IsFinishedDownloadImage"].Value = false.ToString();
                                IsFinishedDownloadImage = false.ToString();
                            }
                        }
                        else
                        {
                            // A different icon name means the stored icon is stale: it is marked
                            // not downloaded and its old file is removed.
                            node.Attributes["IsFinishedDownloadImage"].Value = false.ToString();
                            IsFinishedDownloadImage = false.ToString();
                            //delete the old image
                            if (File.Exists(Constants.strurDriveDMImageFullpath + strImageName))
                            {
                                // Attributes are reset to Normal first because File.Delete fails
                                // on a read-only file.
                                File.SetAttributes(Constants.strurDriveDMImageFullpath + strImageName, FileAttributes.Normal);
                                File.Delete(Constants.strurDriveDMImageFullpath + strImageName);
                            }
                        }
                        // From here the item and the table carry the new icon name, but the
                        // element's ImageName keeps the old one until UpdateImageStatus writes the
                        // new name when the icon job ends.
                        strImageName = Path.GetFileName(strImageUrl);
                        // A refreshed app is marked not decompressed, so GetAppNodeByAppName hides
                        // it until UpdateDecompressionStatus runs again.
                        node.Attributes["DecompressFinished"].Value = false.ToString();
                        DecompressFinished = false.ToString();

                    }
                    else
                    {
                        //create xmlnode
                        XmlElement newNode = doc.CreateElement("download-info");
                        newNode.SetAttribute("ID", strID);
                        newNode.SetAttribute("Name", strName);
                        newNode.SetAttribute("Desc", strDesc);
                        newNode.SetAttribute("Kind", strKind);
                        strImageName = Path.GetFileName(strImageUrl);
                        newNode.SetAttribute("ImageName", strImageName);
                        newNode.SetAttribute("Size", strSize);
                        newNode.SetAttribute("ExecuteType", strExecuteType);
                        newNode.SetAttribute("Rating",strRating);
                        // The creation time fills DecompressFinishedDateTime so the attribute
                        // exists before any unzip; '/' in the format is replaced by the culture's
                        // date separator.
                        newNode.SetAttribute("DecompressFinishedDateTime", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));

                        if (File.Exists(Constants.strurDriveDMImageFullpath + strImageName))
                        {
                            IsFinishedDownloadImage = true.ToString();
                            newNode.SetAttribute("IsFinishedDownloadImage", true.ToString());
                            item.ImageFullName = string.Empty;
                        }
                        else
                        {
                            IsFinishedDownloadImage = false.ToString();
                            newNode.SetAttribute("IsFinishedDownloadImage", false.ToString());
                        }
                        // When flgFalsh is true the new entry counts as decompressed at once;
                        // otherwise it stays "False" until an unzip succeeds.
                        newNode.SetAttribute("DecompressFinished", flgFalsh.ToString());
                        root.AppendChild(newNode);
                    }

                    // Only these fields are copied to the item; Rating, ExecuteType and the flags
                    // stay in the XML and the table.
                    item.ID = strID;
                    item.Name = strName;
                    item.Desc = strDesc;
                    item.Kind = strKind;
                    item.ImageName = strImageName;
                    item.Size = strSize;

                    // The file is saved before the table is touched, so a table error leaves the
                    // XML already updated.
                    doc.Save(strDMPath);
                    //Save to DataTable
                    if (AppCommon.DMDataSource != null)
                    {
                        DataRow dr = null;
                        bool bRowExists = false;
                        // The row is matched by ID. A new row from NewRow is added only after all
                        // of its fields are set.
                        if (AppCommon.DMDataSource.Select("ID='" + strID + "'").Length == 0)
                        {
                            dr = AppCommon.DMDataSource.NewRow();
                        }
                        else
                        {
                            bRowExists = true;
                            dr = AppCommon.DMDataSource.Select("ID='" + strID + "'")[0];
                        }
                        dr["ID"] = strID;
                        dr["Name"] = strName;
                        dr["Desc"] = strDesc;
                        dr["Kind"] = strKind;
                        dr["ImageName"] = strImageName;
                        dr["Size"] = strSize;
                        
                        dr["Rating"] = strRating;
                        dr["DecompressFinished"] = DecompressFinished;
                        dr["IsFinishedDownloadImage"] = IsFinishedDownloadImage;
                        if (!bRowExists)
                        {
                            AppCommon.DMDataSource.Rows.Add(dr);
                        }
                    }
                }
                catch
                {
                }
            }
            return item;
        }

        public void UpdateImageStatus(string strAppID, string strURL)
        {
            // The icon job's ID ends in "-Image" (see DownloadApp), so removing it gives the app
            // ID: "42-Image" becomes "42". Replace removes every occurrence.
            strAppID = strAppID.Replace("-Image", string.Empty);
            string strNodePath = "//download-info[@ID='" + strAppID + "']";
            lock (GetXMLDoc())
            {
                try
                {
                    string strName = string.Empty;
                    XmlDocument doc = this.GetXMLDoc();
                    XmlNode root = doc.DocumentElement;
                    XmlNode node = root.SelectSingleNode(strNodePath);
                    // An unknown ID leaves node null, this line throws, and nothing is saved.
                    node.Attributes["IsFinishedDownloadImage"].Value = true.ToString();
                    strName = Path.GetFileName(strURL);
                    // Only the URL's file name is stored, matching how SaveAppItem names the icon.
                    node.Attributes["ImageName"].Value = strName;
                    doc.Save(strDMPath);
                    //update the datatable
                    if (AppCommon.DMDataSource != null)
                    {
                        if (AppCommon.DMDataSource.Select("ID='" + strAppID + "'").Length > 0)
                        {
                            // The table gets a bool true, while the XML holds the text "True".
                            AppCommon.DMDataSource.Select("ID='" + strAppID + "'")[0]["ImageName"] = strName;
                            AppCommon.DMDataSource.Select("ID='" + strAppID + "'")[0]["IsFinishedDownloadImage"] = true;
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 更新评分
        /// </summary>
        /// <param name="strAppID"></param>
        /// <param name="strRating"></param>
        public void UpdateRatingByAppID(string strAppID, string strRating)
        {
            // Nothing happens when either argument is null or empty.
            if (!string.IsNullOrEmpty(strAppID) && !string.IsNullOrEmpty(strRating))
            {
                try
                {
                    // The same "-Image" removal as UpdateImageStatus, so an icon job's ID may be
                    // passed in.
                    strAppID = strAppID.Replace("-Image", string.Empty);
                    string strNodePath = "//download-info[@ID='" + strAppID + "']";
                    Monitor.Enter(GetXMLDoc());
                    {
                        XmlDocument doc = this.GetXMLDoc();
                        XmlNode root = doc.DocumentElement;
                        XmlNode node = root.SelectSingleNode(strNodePath);
                        // An unknown ID leaves the file and the table unchanged.
                        if (node != null)
                        {
                            node.Attributes["Rating"].Value = strRating;
                            doc.Save(strDMPath);

                            if (AppCommon.DMDataSource != null)
                            {
                                if (AppCommon.DMDataSource.Select("ID='" + strAppID + "'").Length > 0)
                                    AppCommon.DMDataSource.Select("ID='" + strAppID + "'")[0]["Rating"] = strRating;
                            }
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    Monitor.Exit(GetXMLDoc());
                }
            }

        }

        /// <summary>
        /// 更新下载状态
        /// </summary>
        /// <param name="strAppID"></param>
        public void UpdateDownloadStatus(string strAppID)
        {
            // The suffix is removed here too, so the ID of either the zip job or the icon job
            // finds the app's element.
            strAppID = strAppID.Replace("-Image", string.Empty);
            string strNodePath = "//download-info[@ID='" + strAppID + "']";
            lock (GetXMLDoc())
            {
                try
                {
                    string strImageName = string.Empty;
                    XmlDocument doc = this.GetXMLDoc();
                    XmlNode root = doc.DocumentElement;
                    // The node is cast to XmlElement so SetAttribute can add ISFinishedDownload,
                    // which SaveAppItem never writes. An unknown ID makes the cast node null, and
                    // the call throws before the save.
                    XmlNode node = root.SelectSingleNode(strNodePath);
                    ((XmlElement)node).SetAttribute("ISFinishedDownload", true.ToString());
                    doc.Save(strDMPath);
                    if (AppCommon.DMDataSource != null)
                    {
                        if (AppCommon.DMDataSource.Select("ID='" + strAppID + "'").Length > 0)
                            AppCommon.DMDataSource.Select("ID='" + strAppID + "'")[0]["ISFinishedDownload"] = true;
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// 更新解压状态
        /// </summary>
        /// <param name="strAppID"></param>
        public void UpdateDecompressionStatus(string strAppID)
        {
            // Unlike the other updaters, this one uses the ID as given, without removing "-Image";
            // Decompression passes the zip job's AppID.
            string strNodePath = "//download-info[@ID='" + strAppID + "']";
            lock (GetXMLDoc())
            {
                try
                {
                    XmlDocument doc = this.GetXMLDoc();
                    XmlNode root = doc.DocumentElement;
                    XmlNode node = root.SelectSingleNode(strNodePath);
                    // The element must already hold DecompressFinished and
                    // DecompressFinishedDateTime, which SaveAppItem creates; otherwise the indexer
                    // returns null and the method stops before saving.
                    node.Attributes["DecompressFinished"].Value = true.ToString();
                    // One timestamp string goes to both the XML and the table, so the two agree.
                    string str = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                    node.Attributes["DecompressFinishedDateTime"].Value = str;
                    doc.Save(strDMPath);
                    if (AppCommon.DMDataSource != null)
                    {
                        if (AppCommon.DMDataSource.Select("ID='" + strAppID + "'").Length > 0)
                        {
                            AppCommon.DMDataSource.Select("ID='" + strAppID + "'")[0]["DecompressFinished"] = true;
                            AppCommon.DMDataSource.Select("ID='" + strAppID + "'")[0]["DecompressFinishedDateTime"] = str;
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Queues a saved app's downloads: its icon into the DMImages folder when SaveAppItem did
        /// not find it there (ImageFullName), and its zip into the temp folder as &lt;ID&gt;.zip,
        /// which is unzipped into Apps at the download's end.
        /// </summary>
        public void DownloadApp(DMDownloadItem item, string strDownloadUrl)
        {
            long jobID = 0;
            string strTempPath = Path.GetTempPath();
            if (!string.IsNullOrEmpty(item.ImageFullName))
            {
                // The icon's job is the app's ID with "-Image", which UpdateImageStatus takes off.
                DownLoadItem image = new DownLoadItem();
                image.AppID = item.ID + "-Image";
                // The icon keeps its URL's file name, which UpdateImageStatus later stores as
                // ImageName.
                image.AppName = Path.GetFileName(item.ImageFullName);
                AppCommon.urDriveDM.JobAdd(item.ImageFullName, image, ref jobID, strTempPath, Constants.strurDriveDMImageFullpath, image.AppName, (sender, e) => UpdateImageStatus(e.Message.AppID, e.Message.URL));
            }
            DownLoadItem app = new DownLoadItem();
            app.AppID = item.ID;
            app.AppName = item.Name;
            app.Desc = item.Desc;
            app.Size = item.Size;
            // An earlier download of the app makes way, or the lists would go on reading its job.
            AppCommon.urDriveDM.JobRemove(item.ID);
            // HandleAppDownloaded runs when this job ends. UnZipFile rebuilds the temp path from
            // the AppID, so the "<ID>.zip" name here and there must match.
            AppCommon.urDriveDM.JobAdd(strDownloadUrl, app, ref jobID, strTempPath, strTempPath, item.ID + ".zip", new EventHandler<DownloadManagerArgs>(HandleAppDownloaded));
        }

        /// <summary>
        /// A zip's end: the app is marked downloaded and unzipped on a thread of its own, as the
        /// manager keeps only a job that its event leaves unextracted, and the lists follow the
        /// job until it is.
        /// </summary>
        private void HandleAppDownloaded(object sender, DownloadManagerArgs e)
        {
            UpdateDownloadStatus(e.Message.AppID);
            Thread thread = new Thread(new ParameterizedThreadStart(Decompression));
            // As a background thread, an unfinished unzip does not keep the process alive at exit.
            thread.IsBackground = true;
            // e.Message travels to the thread as an object; Decompression casts it back to
            // statusPair.
            thread.Start(e.Message);
        }

        /// <summary>
        /// The app shows as extracting while it is unzipped into Apps, then it is marked
        /// decompressed.
        /// </summary>
        private void Decompression(object objStatus)
        {
            // The status supplies jobID for the list status and AppID to locate the zip and the
            // XML entry.
            statusPair status = (statusPair)objStatus;
            AppCommon.urDriveDM.ChangetheDownItemStatusByJobID(status.jobID, downloadStatus.extracting);
            bool blnNotEnoughSpace = false;
            // Only a successful unzip records decompression in the XML and the table. On failure
            // the list still shows the job finished, but the entry stays not decompressed, so
            // GetAppNodeByAppName keeps hiding it.
            if (UnZipFile(status, ref blnNotEnoughSpace))
            {
                UpdateDecompressionStatus(status.AppID);
            }
        }

        public bool UnZipFile(statusPair _status, ref bool blnNotEnoughSpace)
        {
            // The zip is found by AppID in the temp folder, where DownloadApp told the job to save
            // it.
            String strSrcFilePath = Path.GetTempPath() + _status.AppID + ".zip";
            string name = _status.item.AppName;
            // The target folder is named after the app's Name, not its ID; an app named Maps goes
            // to a Maps folder under the apps path.
            String strAppPath = Constants.strurDriveMyAppsFullPath + "\\" + name + "\\";
            bool result = false;
            try
            {
                // check if destination folder exists
                if (Directory.Exists(strAppPath))
                {
                    // The old folder is deleted first, so files from an earlier version do not
                    // remain beside the new ones.
                    Directory.Delete(strAppPath, true);
                }
                Directory.CreateDirectory(strAppPath);


                //打开ZIP文件
                ZipInputStream zipFile = new ZipInputStream(File.OpenRead(strSrcFilePath));
                ZipEntry theEntry;
                string theName = String.Empty;
                while ((theEntry = zipFile.GetNextEntry()) != null)
                {
                    // The path is reset for each entry because the lines below append the entry
                    // name to it.
                    strAppPath = Constants.strurDriveMyAppsFullPath + "\\" + name + "\\";
                    theName = theEntry.Name;
                    if (theEntry.IsDirectory)
                    {
                        // GetDirectoryName drops the trailing slash of a directory entry: "img/"
                        // gives "img".
                        theName = Path.GetDirectoryName(theName);
                        strAppPath += theName;
                        if (!Directory.Exists(strAppPath))
                        {
                            Directory.CreateDirectory(strAppPath);
                        }
                        continue;

                    }
                    if (theEntry.IsFile)
                    {
                        strAppPath += theName;
                        // An entry whose full path resolves outside the app's folder, for example
                        // through ".." segments, is skipped, and its bytes are never written.
                        if (!Path.GetFullPath(strAppPath).StartsWith(Path.GetFullPath(Constants.strurDriveMyAppsFullPath + "\\" + name + "\\"), StringComparison.OrdinalIgnoreCase))
                            continue;
                        // File.Create overwrites any existing file. The entry's folder must
                        // already exist, which holds when the zip lists its directory entries
                        // first.
                        FileStream streamWriter = File.Create(strAppPath);
                        int size = 2048;
                        byte[] data = new byte[2048];
                        while (true)
                        {
                            // Read returns up to 2048 bytes of the current entry per call, and 0
                            // at the entry's end, which ends the loop.
                            size = zipFile.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                try
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                catch { streamWriter.Close(); throw; }
                            }
                            else
                                break;
                        }
                        streamWriter.Close();
                    }
                }
                zipFile.Close();
                zipFile.Dispose();
                // The zip is deleted only after every entry is written; after a failure it stays
                // in the temp folder.
                File.Delete(strSrcFilePath);
                AppCommon.urDriveDM.ChangetheDownItemStatusByJobID(_status.jobID, downloadStatus.DecompressFinished);
                result = true;
            }
            catch (IOException e)
            {
                try
                {
                    if (e != null)
                    {
                        // An exception in a catch is never null, so any IOException sets
                        // blnNotEnoughSpace, including a missing zip file. The job is still shown
                        // as finished, and the method returns false.
                        blnNotEnoughSpace = true;
                        AppCommon.urDriveDM.ChangetheDownItemStatusByJobID(_status.jobID, downloadStatus.DecompressFinished);
                    }
                    result = false;
                }
                catch
                {
                }
            }
            // Only IOException is handled above; other exception types leave the method.
            return result;
        }

        public void CommitRating1(string strAPPID, int rating)
        {
        }

        public void UpdateFlashActualUrl(string itemID, string strActualUrl)
        {
            string strNodePath = "//download-info[@ID='" + itemID + "']";
            lock (GetXMLDoc())
            {
                try
                {
                    string strImageName = string.Empty;
                    XmlDocument doc = this.GetXMLDoc();
                    XmlNode root = doc.DocumentElement;
                    XmlNode node = root.SelectSingleNode(strNodePath);
                    // ExecuteType is overwritten with the resolved URL. The table copy is trimmed,
                    // while the XML keeps the text as given.
                    node.Attributes["ExecuteType"].Value = strActualUrl;
                    doc.Save(strDMPath);
                    if (AppCommon.DMDataSource != null)
                    {
                        if (AppCommon.DMDataSource.Select("ID='" + itemID + "'").Length > 0)
                            AppCommon.DMDataSource.Select("ID='" + itemID + "'")[0]["ExecuteType"] = strActualUrl.Trim();
                    }
                }
                catch
                {
                }
            }
        }


    }
}
