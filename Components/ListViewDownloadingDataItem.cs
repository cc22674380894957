/*
 * Wraps one app known to the download manager as a list-view item that reports its name, size,
 * kind, rating, thumbnail and download progress. The constructor looks the app up by ID, then
 * searches the app's install folder for a file named after it, which supplies the file path,
 * extension and timestamps. Progress is not pushed in; each read of the percentage or status text
 * asks the shared download job list again. That percentage also decides which list the item
 * belongs in: values up to 100 mean downloading, and 101 means finished. Ratings read from the app
 * record can be changed through the property setters and saved back through the download manager.
 */
namespace urDrive.Components
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.IO;
    using urDrive.Business;
    using urDrive.Utility;

    public class ListViewDownloadingDataItem : DataItemCommon
    {
        /// <summary>
        /// Full path of the first file found whose name without extension equals the app name; it
        /// stays null when no such file exists.
        /// </summary>
        protected string _sFilePath;
        protected string _sKey;
        protected string _sFolderFullPath;

        protected FileInfo _fileInfo;
        protected Bitmap _thumbnailImage;
        /// <summary>
        /// App record found by ID in the constructor; most getters read it directly, so they need
        /// it to be non-null.
        /// </summary>
        private DMDownloadItem _item;
        protected string _sCachedFileType;
        /// <summary>
        /// True once a thumbnail file has been read, so later calls reuse the cached bitmap instead
        /// of opening the file again.
        /// </summary>
        private bool _bHasGottenImage = false;
        /// <summary>
        /// Last known progress: 0 to 100 while the job runs, and 101 once the job has finished
        /// extracting or is no longer listed.
        /// </summary>
        protected int _nDownloadPercentage = 0;
        /// <summary>
        /// Holder for the job status list; it is replaced with a new, empty list on every progress
        /// query.
        /// </summary>
        protected ArrayList list;

        protected ThumbnailCreator _thumbnailCreator = new ThumbnailCreator();

        protected bool _isFileExists = true;

        protected long _lRating;
        /// <summary>
        /// -1 means no uncommitted rating has been set.
        /// </summary>
        protected long _lUncommittedRating = -1;

        private AppDownloadManager dm;
        public ListViewDownloadingDataItem(string AppID)
        { 
            if (dm == null)
            {
                dm = new AppDownloadManager();
            }
            // A null result leaves the item without an app record. IsValid then returns false, and
            // no path, key or rating is set.
            _item = dm.FindAppByAppID(AppID);

            if (_item != null)
            {
                // Searches the app's own folder under the apps root, including subfolders, for the
                // app's main file.
                this.GetActualFullPath(Constants.strurDriveMyAppsFullPath + @"\" + _item.Name + @"\");
                if (string.IsNullOrEmpty(_sFilePath) == false)
                {
                    _isFileExists = true;
                    _fileInfo = new FileInfo(_sFilePath);
                    _sFolderFullPath = Constants.strurDriveMyAppsFullPath + @"\" + _item.Name;
                }
                else
                {
                    _isFileExists = false;
                }
                // The key is lowercased, so IDs that differ only in letter case give the same key.
                _sKey = AppID.ToLower();

                long lMyRating;
                double dMyRating;

                dMyRating = Convert.ToDouble(_item.Rating);

                // Rounds half up for non-negative ratings. For example, "3.6" becomes 4.1 and then
                // 4, and "3.4" becomes 3.9 and then 3. The cast truncates toward zero.
                lMyRating = (long)(dMyRating + 0.5);
                _lRating = lMyRating;
            }
        }

        public bool IsFileExist
        {
            set
            {
                _isFileExists = value;
            }

            get
            {
                return _isFileExists;
            }
        }

        /// <summary>
        /// Depth-first search that checks a folder's files before its subfolders and stops at the
        /// first match. The comparison with the app name is ordinal and case-sensitive. A folder
        /// that does not exist ends that branch silently, and the method needs _item to be set.
        /// </summary>
        private void GetActualFullPath(string strDescFolder)
        {
            if (Directory.Exists(strDescFolder) == false)
              return;

            DirectoryInfo sourceDirInfo = new DirectoryInfo(strDescFolder);
            foreach (FileInfo fi in sourceDirInfo.GetFiles())
            {
                // Once a deeper recursive call has found the path, every remaining loop stops
                // without scanning further.
                if (string.IsNullOrEmpty(_sFilePath) == false)
                {
                    return;
                }
                string strFileName = Path.GetFileNameWithoutExtension(fi.Name);
                if (strFileName == _item.Name)
                {
                    _sFilePath = fi.FullName;
                    return;
                }
            }

            foreach (DirectoryInfo di in sourceDirInfo.GetDirectories())
            {
                if (string.IsNullOrEmpty(_sFilePath) == false)
                {
                    return;
                }
                this.GetActualFullPath(di.FullName);
            }
        }
        public override Bitmap GetThumbnailsViewItemImage()
        {
            // A cached image is returned only after a file was actually read; the default picture
            // does not count, so a missing file is looked for again on each call.
            if (_bHasGottenImage == true)
            {
                return _thumbnailImage;
            }
            if (_item != null)
            {
                return  GetImageByImageName(_item.ImageName);
            }
            else
            {
                return Properties.Resources.Default;
            }
        }

        /// <summary>
        /// Builds the path by joining the image folder constant and the name directly, reads the
        /// file, and caches the result. A load error is swallowed, and then the default resource
        /// bitmap is returned with the cache flag cleared.
        /// </summary>
        public Bitmap GetImageByImageName(string ImageName)
        {
            string strDMImageFullPath = Constants.strurDriveDMImageFullpath + ImageName;
            if (File.Exists(strDMImageFullPath) == true)
            {
                FileStream fs = null;
                try
                {
                    fs = new FileStream(Constants.strurDriveDMImageFullpath + ImageName, FileMode.Open, FileAccess.Read);
                    // Copying into a new Bitmap separates the image from the stream.
                    // Image.FromStream needs its stream to stay open, so without the copy, closing
                    // the stream in the finally block would break the image.
                    _thumbnailImage = new Bitmap(Image.FromStream(fs, true, false));
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                }

                _bHasGottenImage = true;
            }
            if (_thumbnailImage == null)
            {
                _thumbnailImage = Properties.Resources.Default;
                _bHasGottenImage = false;
            }
            return _thumbnailImage;
        }

        /// <summary>
        /// Tells whether the item belongs in the downloading list (progress up to 100) or the
        /// finished list (101). An item without an app record belongs in neither. Each call queries
        /// job status again.
        /// </summary>
        public bool IsValid(bool bIsdownloadingListView)
        {
            bool bValid = true;
            if (_item == null)
            {
                return false;
            }
            string strStatus = string.Empty;
            if (bIsdownloadingListView)
            {
                bValid = (GetDownloadPercentage(ref strStatus) <= 100) ? true : false;
            }
            else
            {
                bValid = (GetDownloadPercentage(ref strStatus) > 100) ? true : false;
            }
            return bValid;
        }

       
        public override bool IsDirectory()
        {
            return false;
        }
        public string GetFullName()
        {
            return _sFilePath;
        }
        public override string GetKey()
        {
            return _sKey;
        }
        /// <summary>
        /// Initial rating only sets the field. Long_Rating also saves the value through the
        /// download manager. Any exception, including one thrown by the base class for other keys,
        /// is swallowed.
        /// </summary>
        public override void SetProperty(int nPropertyRetrievalKey, long lValue)
        {
            try
            {
                switch ((ViewItemColumnKey)nPropertyRetrievalKey)
                {
                    case ViewItemColumnKey.Long_Initial_Rating:
                        SetRating(lValue, true);
                        break;
                    case ViewItemColumnKey.Long_Rating:
                        SetRating(lValue, false);
                        break;
                    case ViewItemColumnKey.Long_UncommitedRating:
                        SetUncommitedRating(lValue);
                        break;
                    default:
                        base.SetProperty(nPropertyRetrievalKey, lValue);
                        break;
                }
            }
            catch
            { 
            }
        }

        /// <summary>
        /// Only date created, size and long rating have numeric forms that GetLongProperty serves.
        /// </summary>
        public override bool IsLongFormatAvailable(int nPropertyRetrievalKey)
        {
            if ((nPropertyRetrievalKey == (int)ViewItemColumnKey.Str_DateCreated) ||
                (nPropertyRetrievalKey == (int)ViewItemColumnKey.Size) ||
                (nPropertyRetrievalKey == (int)ViewItemColumnKey.Long_Rating))
            {
                return true;
            }
            return false;
        }
        public override string GetProperty(int nPropertyRetrievalKey)
        {
            switch ((ViewItemColumnKey)nPropertyRetrievalKey)
            {
                case ViewItemColumnKey.Name:
                    return GetName();
                case ViewItemColumnKey.Size:
                    return GetSize();
                case ViewItemColumnKey.Str_DateModified:
                    return LocalizationWrapper.GetLocalizationText("MP3PLAYER_UNKNOWN");
                case ViewItemColumnKey.Artist:
                    return GetArtist();
                case ViewItemColumnKey.Kind:
                    return GetKind();
                case ViewItemColumnKey.Image:
                    return string.Empty;
                case ViewItemColumnKey.Category:
                    return GetCategory();
                case ViewItemColumnKey.Rating:
                    return GetRatingText();
                case ViewItemColumnKey.Extension:
                    return GetExtension();
                // Both keys return the same text: a time-left or extracting message while the job
                // runs, and a finish time once it is done.
                case ViewItemColumnKey.DownloadedPercentage:
                case ViewItemColumnKey.Str_DownloadingStatusMessage:
                    return GetDownloadingStatusMessage();
                case ViewItemColumnKey.Str_FullPath:
                    return GetFullName();
                default:
                    return base.GetProperty(nPropertyRetrievalKey);
            }
        }

        public string GetAppsFolderFullPath()
        {
            return _sFolderFullPath;
        }
        /// <summary>
        /// Finished items with a file give the file's last write time in ticks. Every other item
        /// gives its 0 to 100 percentage, so any finished item's value is far larger than that of
        /// any running one. Errors give 0.
        /// </summary>
        protected long GetDateCreated_LongFormat()
        {
            try
            {
                string strStatus = string.Empty;
                int nPercentage = this.GetDownloadPercentage(ref strStatus);
                if (nPercentage > 100 && _fileInfo != null)
                {
                    return _fileInfo.LastWriteTime.Ticks;
                }
                else
                {
                    return nPercentage;
                }
            }
            catch
            {
            }

            return 0;
        }
        /// <summary>
        /// For a finished item with a file, returns the file creation time. Otherwise a second
        /// progress query fills the text. The status from the first query is thrown away, so in
        /// that case the job list is read twice.
        /// </summary>
        protected virtual string GetDownloadingStatusMessage()
        {
            string strStatus = string.Empty;
            try
            {
                string strPercentage = string.Empty;
                if (this.GetDownloadPercentage(ref strPercentage) > 100 && _fileInfo != null)
                {
                    strStatus = _fileInfo.CreationTime.ToString();
                }
                else
                {
                      this.GetDownloadPercentage(ref strStatus);
                }       
            }
            catch
            { 
            }
            return strStatus; 
        }
        /// <summary>
        /// Builds a fresh job status list and finds the entry whose AppID matches. It copies the
        /// entry's percentage and writes a status text to strStatus. If no download manager exists,
        /// the list stays empty and the item counts as finished. Any exception is swallowed, and
        /// the last stored percentage is returned.
        /// </summary>
        public int GetDownloadPercentage(ref string strStatus)
        {
            try
            {
                if (_item != null)
                {
                    list = new ArrayList();
                    if (UrDriveCommon.urDriveDM != null)
                    {
                        UrDriveCommon.urDriveDM.JobStatusGetAll(ref list);
                    }

                    bool bHasInList = false;
                    for (int index = 0; index < list.Count; index++)
                    {
                        Melrito.statusPair item = list[index] as Melrito.statusPair;
                        if (item.AppID == _item.ID)
                        {
                            bHasInList = true;
                            _nDownloadPercentage = item.nPercent;
                            // While unpacking, the text is "Extracting" and the entry's own
                            // percentage is kept.
                            if (item.status == Melrito.downloadStatus.jobUnpackStatus)
                            {
                                strStatus = "Extracting"; 
                                break;
                            }
                            // extractFinished (19) counts as finished. Setting the shared entry to 101
                            // as well keeps other readers of the same status list in agreement.
                            if (Melrito.downloadStatus.extractFinished == item.status)
                            {
                                _nDownloadPercentage = 101;
                                item.nPercent = 101;
                                break;
                            }

                            string strSec = LocalizationWrapper.GetLocalizationText("DownloadManager_Sec");

                            string strLefts = LocalizationWrapper.GetLocalizationText("DownloadManager_Left");
                            // A negative ETA means no estimate from the job, so the time is taken
                            // as the app size divided by 10. Math.Round rounds halves to even: a
                            // size of "125" gives 12.5 and then 12 seconds, and "135" gives 14.
                            // The estimate is shown only before any progress exists; otherwise the
                            // text is "0" seconds.
                            if (item.ETA < 0)
                            {
                                try
                                {
                                    int nTotalTime = (int)Math.Round((double.Parse(_item.Size) / 10), 0);

                                    if (item.nPercent <= 0)
                                    {
                                        strStatus = nTotalTime.ToString() + " " + strSec + " " + strLefts;
                                        break;
                                    }
                                    else
                                    {
                                        strStatus = "0" + " " + strSec + " " + strLefts;
                                        break;
                                    }
                                }
                                catch
                                {
                                    strStatus = "0" + " " + strSec + " " + strLefts;
                                    break;
                                }
                            }
                            else
                            {
                                // A non-negative ETA is shown as it stands, followed by the
                                // localized seconds and "left" words.
                                strStatus = item.ETA.ToString() + " " + strSec + " " + strLefts;
                                break;
                            }
                        }
                    }

                    // A job missing from the list is treated as done, so the status becomes the
                    // finish time, for example "3:05 PM Today".
                    if (bHasInList == false || _nDownloadPercentage > 100)
                    {
                        _nDownloadPercentage = 101;             

                        DateTime dt = DateTime.Now;
                        try
                        {
                            if (_item != null)
                            {
                                dt = Convert.ToDateTime(_item.DecompressFinishedTime);
                                if (dt.Date == DateTime.Now.Date)
                                {
                                    strStatus = dt.ToString("t") + " Today";
                                }
                                else
                                {
                                    // Finish times on another day add the date, for example "3:05
                                    // PM Mar. 07, 2021" in an English culture.
                                    strStatus = dt.ToString("t") + " " + dt.ToString("MMM") + ". " + dt.ToString("dd") + ", " + dt.ToString("yyyy");
                                }
                            }
                           
                        }
                        catch
                        {
                            // If the stored finish time cannot be converted, the current time is
                            // formatted with its full date instead of "Today".
                            strStatus = dt.ToString("t") + " " + dt.ToString("MMM") + ". " + dt.ToString("dd") + ", " + dt.ToString("yyyy");
                        }
                    }
                }
            }
            catch
            {
                
            }

            // A -1 from the job list is shown as 0 percent.
            if (_nDownloadPercentage == -1)
            {
                _nDownloadPercentage = 0;
            }
            return _nDownloadPercentage;
        }

        /// <summary>
        /// Stores the percentage and raises a DownloadPercentage change notification. The next
        /// GetDownloadPercentage call for an item with an app record replaces the stored value with
        /// the job list's figure.
        /// </summary>
        public void SetDownloadPercentage(int nPercentage)
        {
            try
            {
                _nDownloadPercentage = nPercentage;
                base.RaisePropertyChangedEvent("DownloadPercentage");
            }
            catch
            { 
            }
        }

        public override bool IsPropertySupported(int nPropertyRetrievalKey)
        {
            switch ((ViewItemColumnKey)nPropertyRetrievalKey)
            {
                case ViewItemColumnKey.DownloadedPercentage:
                case ViewItemColumnKey.Long_Rating:
                case ViewItemColumnKey.Long_UncommitedRating:
                    return true;
                default:
                    return base.IsPropertySupported(nPropertyRetrievalKey);
            }
        }
        /// <summary>
        /// DownloadedPercentage runs a full status query and discards the text. Size returns the
        /// raw app size, truncated.
        /// </summary>
        public override long GetLongProperty(int nPropertyRetrievalKey)
        {
            switch ((ViewItemColumnKey)nPropertyRetrievalKey)
            {
                case ViewItemColumnKey.DownloadedPercentage:
                    {
                        string strStatus = string.Empty;
                        return GetDownloadPercentage(ref strStatus);
                    }
                case ViewItemColumnKey.Long_Rating:
                    return GetRating();
                case ViewItemColumnKey.Long_UncommitedRating:
                    return GetUncommitedRating();
                case ViewItemColumnKey.Size:
                    return GetSize_LongFormat();
                case ViewItemColumnKey.Str_DateCreated:
                    return GetDateCreated_LongFormat();
                default:
                    return base.GetLongProperty(nPropertyRetrievalKey);
            }
        }

        protected virtual long GetRating()
        {
            return _lRating;
        }
        protected virtual long GetUncommitedRating()
        {
            return _lUncommittedRating;
        }

        /// <summary>
        /// Apps whose execute type contains an HTTP address count as Web; everything else,
        /// including an item without an app record, counts as PC.
        /// </summary>
        public string GetKind()
        {
            if (IsFlash())
            {
                return @"Web";
            }
            else
            {
                return @"PC";
            }
        }
        private string GetCategory()
        {
             return _item.Kind;
        }
        private string GetRatingText()
        {
            return LocalizationWrapper.GetLocalizationText("COMMON_STR_5_STARS");
        }
        public override string GetName()
        {
            return _item.Name;
        }
        /// <summary>
        /// An item whose file was not found has no FileInfo, and the resulting exception is turned
        /// into an empty string.
        /// </summary>
        public string GetExtension()
        {
            try
            {
                return _fileInfo.Extension;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// An unparsable or null size gives 0.
        /// </summary>
        protected double GetItemSize()
        {
            double dSize = 0;
            try
            {
                dSize = double.Parse(_item.Size);
            }
            catch
            {
            }
            return dSize;
        }

        /// <summary>
        /// Web apps have no size. Otherwise the stored size is multiplied by 1024 and rounded
        /// before formatting: "2.5" becomes 2560. A result too large for int.Parse, or any other
        /// exception, makes the method return "0 K".
        /// </summary>
        public string GetSize()
        {
            
            try
            {
                if (IsFlash())
                {
                    return "N/A";
                }
                
                double dSize = GetItemSize();
                // 1024 Bytes = 1 KBytes
                dSize = dSize * 1024;
                dSize = Math.Round(dSize,0);
                string strSize = AppCommon.GetFileFactSize(int.Parse(dSize.ToString()));
                if (string.IsNullOrEmpty(strSize))
                {
                    return LocalizationWrapper.GetLocalizationText("MP3PLAYER_UNKNOWN");
                }
                else
                {
                    return strSize;
                }
            }
            catch
            {
                return "0 K";
            }
        }

        /// <summary>
        /// Truncates the stored size, so "2.9" gives 2, with no 1024 factor applied.
        /// </summary>
        protected long GetSize_LongFormat()
        {
            try
            {
                return (long)this.GetItemSize();
            }
            catch
            {
                return 0;
            }
        }
        public string GetArtist()
        {
            return LocalizationWrapper.GetLocalizationText("MP3PLAYER_UNKNOWN");
        }

        public string GetAlbum()
        {
            return LocalizationWrapper.GetLocalizationText("MP3PLAYER_UNKNOWN");
        }

        protected string GetFileFactSize(long Size)
        {
            return AppCommon.GetFileFactSize(Size);
        }

        /// <summary>
        /// Declared without override, so a call through an Object reference still reaches
        /// Object.GetType; this member returns an empty string.
        /// </summary>
        protected string  GetType()
        {
            return string.Empty;
        }
        /// <summary>
        /// With bJustInitialize set, only the field changes. Otherwise the rating is saved by app
        /// ID as a string, and the field takes the new value even if saving throws.
        /// </summary>
        protected virtual void SetRating(long lRating, bool bJustInitialize)
        {
            string strRating = string.Empty;
            try
            {
                if (bJustInitialize)
                {
                    _lRating = lRating;
                    return;
                }
                if (dm == null)
                {
                    dm = new AppDownloadManager();
                }
                if (_item != null)
                {
                     dm.UpdateRatingByAppID(_item.ID, lRating.ToString());
                }
                _lRating = lRating;
            }
            catch
            {
                _lRating = lRating;
            }
        }
        protected virtual void SetUncommitedRating(long lRating)
        {
            _lUncommittedRating = lRating;
        }

        public bool IsFlash()
        {
            if (_item == null)
            {
                return false;
            }

            return (_item.ExecuteType.ToUpper().Contains("HTTP://"));
        }

        /// <summary>
        /// Returns the raw execute type string, which for Web apps is the address that IsFlash
        /// matched.
        /// </summary>
        public string GetActualFlashUrl()
        {
            return _item.ExecuteType;
        }

    }
}
