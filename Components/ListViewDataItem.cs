/*
 * Wraps one file-system entry as a list-view item. Column queries are answered from an attached
 * mediaMetaData object when there is one, and from the FileInfo given at construction otherwise.
 * The integer-keyed GetProperty, GetLongProperty and GetBoolProperty dispatchers map
 * ViewItemColumnKey values onto the column getters and pass unknown keys to DataItemCommon. Name,
 * full name and file type are cached in fields after first use, while SetProperty can swap the
 * metadata later. Most getters swallow exceptions and return an empty string, zero, null or
 * localized unknown text.
 */
using System;
using System.IO;
using System.Drawing;

using urDrive.Utility;
using urDrive.Business;
namespace urDrive.Components
{
    public class ListViewDataItem : DataItemCommon
    {
        /// <summary>
        /// Path taken from FileInfo.FullName at construction; it is the fallback for GetFullPath
        /// and the source of the lowercase key.
        /// </summary>
        protected string _sFilePath;
        /// <summary>
        /// Lowercased copy of _sFilePath, e.g. "C:\Music\Song.MP3" becomes "c:\music\song.mp3", so
        /// paths differing only in case give the same key; it is also the lookup key passed to
        /// getThumbnail.
        /// </summary>
        protected string _sKey;
        protected FileInfo _fileInfo;
        protected Bitmap _thumbnailImage;
        /// <summary>
        /// Optional metadata that, when non-null, takes precedence over _fileInfo in most getters;
        /// SetProperty with Obj_MediaMetaData replaces or clears it.
        /// </summary>
        protected mediaMetaData _mediaMetaData;
        /// <summary>
        /// Filled by GetName from whichever source is active at the first call; SetProperty never
        /// resets it, so a name read once survives a later metadata change.
        /// </summary>
        protected string _sFileInfoName;
        protected string _sFileInfoFullName;
        protected string _sCachedFileType;


        /// <summary>
        /// Rename buffer written through SetProperty with Str_TempName and read by GetTempName.
        /// </summary>
        protected string _sTempName = string.Empty;

        /// <summary>
        /// fileInfo must be non-null because FullName is read immediately.
        /// </summary>
        public ListViewDataItem(FileInfo fileInfo)
            : base()
        {
            this._fileInfo = fileInfo;
            this._mediaMetaData = null;
            this._sFilePath = fileInfo.FullName;
            this._sKey = this._sFilePath.ToLower();
        }

        /// <summary>
        /// Passing null metadata gives the same item as the FileInfo-only constructor.
        /// </summary>
        public ListViewDataItem(FileInfo fileInfo, mediaMetaData mediaMetaData)
            : base()
        {
            this._fileInfo = fileInfo;
            this._mediaMetaData = mediaMetaData;
            this._sFilePath = fileInfo.FullName;
            this._sKey = this._sFilePath.ToLower();
        }

        /// <summary>
        /// Reads the Directory bit from the FileInfo attributes; any exception, such as a null
        /// _fileInfo, counts as not a directory. Subclasses override this with fixed answers.
        /// </summary>
        public override bool IsDirectory()
        {
            bool bIsDirectory = false;
            try
            {
                bIsDirectory = ((this._fileInfo.Attributes & FileAttributes.Directory) != 0);
            }
            catch
            {
                bIsDirectory = false;
            }

            return bIsDirectory;
        }

        public override string GetToolTipText()
        {
            string sText = string.Empty;
            try
            {
                sText = this.GetName();
            }
            catch
            {
            }

            return sText;
        }

        /// <summary>
        /// Prefers the metadata "fullpath" property, which is not cached, and otherwise returns the
        /// cached FileInfo.FullName; with neither source or on an exception it returns an empty
        /// string.
        /// </summary>
        public override string GetFullName()
        {
            try
            {
                if (this._mediaMetaData != null)
                {
                    return this._mediaMetaData.getPropertyString("fullpath");
                }
                else
                {
                    if (this._fileInfo != null)
                    {
                        if (this._sFileInfoFullName == null)
                        {
                            this._sFileInfoFullName = this._fileInfo.FullName;
                        }

                        return this._sFileInfoFullName;
                    }
                }
            }
            catch
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// The key is fixed at construction and does not follow later metadata changes.
        /// </summary>
        public override string GetKey()
        {
            return this._sKey;

        }

        /// <summary>
        /// True only for the two keys that GetLongProperty answers with numbers, modification time
        /// and size.
        /// </summary>
        public override bool IsLongFormatAvailable(int nPropertyRetrievalKey)
        {
            switch ((ViewItemColumnKey)nPropertyRetrievalKey)
            {
                case ViewItemColumnKey.Str_DateModified:            
                case ViewItemColumnKey.Size:                        return true;
                default:
                    return false;                
            }
        }

        /// <summary>
        /// Bool_Removal_NameExt is the inverse of IsDirectory, so the WithoutExtension getters
        /// strip file extensions but keep dots in folder names.
        /// </summary>
        public override bool GetBoolProperty(int nPropertyRetrievalKey)
        {
            switch ((ViewItemColumnKey)nPropertyRetrievalKey)
            {
                case ViewItemColumnKey.Bool_Removal_NameExt:        return (!this.IsDirectory());
                default:                                            return base.GetBoolProperty(nPropertyRetrievalKey);
            }            
        }

        public override long GetLongProperty(int nPropertyRetrievalKey)
        {
            switch ((ViewItemColumnKey)nPropertyRetrievalKey)
            {
                case ViewItemColumnKey.Str_DateModified:            return this.GetDateModified_LongFormat();
                case ViewItemColumnKey.Size:                        return this.GetSize_LongFormat();
                default:                                            return base.GetLongProperty(nPropertyRetrievalKey);                
            }           
            
        }

        /// <summary>
        /// Several keys share getters: Kind and Type both use GetKind, and Size and
        /// ThumbnailsViewSecondaryProperty both use GetSize. Image yields an empty string here.
        /// </summary>
        public override string GetProperty(int nPropertyRetrievalKey)
        {
            switch ((ViewItemColumnKey)nPropertyRetrievalKey)
            {
                case ViewItemColumnKey.Str_FullPath:                    return this.GetFullPath();
                case ViewItemColumnKey.Str_DateCreated:                 return this.GetDateCreated();
                case ViewItemColumnKey.Str_DateModified:                return this.GetDateModified();
                case ViewItemColumnKey.Size:                            return this.GetSize();
                case ViewItemColumnKey.Kind:                            return this.GetKind();
                case ViewItemColumnKey.Artist:                          return this.GetArtist();
                case ViewItemColumnKey.Str_Album:                       return this.GetAlbum();
                case ViewItemColumnKey.Extension:                       return this.GetExtension();
                case ViewItemColumnKey.Image:                           return string.Empty;
                case ViewItemColumnKey.Genre:                           return this.GetGenre();
                case ViewItemColumnKey.ThumbnailsViewSecondaryProperty: return this.GetSize();
                case ViewItemColumnKey.Type:                            return this.GetKind();
                case ViewItemColumnKey.Str_Time:                        return this.GetTime();
                case ViewItemColumnKey.Str_Title:                       return this.GetTitle();

                default:                                                return base.GetProperty(nPropertyRetrievalKey); 
            }

           
        }

        public override void SetProperty(int nPropertyRetrievalKey, string sValue)
        {
            try
            {
                switch ((ViewItemColumnKey)nPropertyRetrievalKey)
                {
                    case ViewItemColumnKey.Str_TempName:                this._sTempName = sValue;                   break;
                    default:                                            base.SetProperty(nPropertyRetrievalKey, sValue);                     break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// For Obj_MediaMetaData, null clears the metadata and a mediaMetaData instance replaces
        /// it. An object of any other type leaves the current metadata in place. The cached name,
        /// full name and kind are not recomputed.
        /// </summary>
        public override void SetProperty(int nPropertyRetrievalKey, object objValue)
        {
            try
            {
                switch ((ViewItemColumnKey)nPropertyRetrievalKey)
                {
                    case ViewItemColumnKey.Obj_MediaMetaData:       {   if (objValue == null)
                                                                        {
                                                                            this._mediaMetaData = null;
                                                                        }
                                                                        else if (objValue is mediaMetaData)
                                                                        {
                                                                            this._mediaMetaData = (mediaMetaData)objValue;                                                                            
                                                                        }                                                                        
                                                                    }                                                                   
                                                                    break;

                    default:                                        base.SetProperty(nPropertyRetrievalKey, objValue);                      break;
                }
            }
            catch
            {
            }
        }
               
        /// <summary>
        /// Returns the metadata "name" property or FileInfo.Name and caches whichever is read
        /// first. If the metadata yields null, nothing is cached and the next call asks again.
        /// </summary>
        public override string GetName()
        {
            try
            {
                if (this._mediaMetaData != null)
                {
                    if (this._sFileInfoName == null)
                    {
                        this._sFileInfoName = this._mediaMetaData.getPropertyString("name");
                    }

                    return this._sFileInfoName;
                }
                else
                {
                    if (this._fileInfo != null)
                    {
                        if (this._sFileInfoName == null)
                        {
                            this._sFileInfoName = this._fileInfo.Name;
                        }

                        return this._sFileInfoName;
                    }
                }                
            }
            catch
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// When Bool_Removal_NameExt is true, cuts at the last dot, e.g. "trip.v2.jpg" becomes
        /// "trip.v2". A name with no dot is returned unchanged.
        /// </summary>
        public override string GetNameWithoutExtension()
        {
            try
            {
                string sName = this.GetName();

                if (this.GetBoolProperty((int)ViewItemColumnKey.Bool_Removal_NameExt))
                {
                    int nIndex = sName.LastIndexOf('.');

                    if (nIndex != -1)
                    {
                        return sName.Substring(0, nIndex);
                    }
                }
                
                return sName;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// A null temp name, which SetProperty can store, is normalised to empty so callers can
        /// call string methods on it.
        /// </summary>
        public override string GetTempName()
        {
            if (this._sTempName == null)
            {
                this._sTempName = string.Empty;
            }

            return this._sTempName;
        }

        /// <summary>
        /// Applies the same last-dot trimming as GetNameWithoutExtension to the temp name, e.g.
        /// "new name.txt" becomes "new name".
        /// </summary>
        public override string GetTempNameWithoutExtension()
        {
            try
            {
                string sName = this.GetTempName();

                if (this.GetBoolProperty((int)ViewItemColumnKey.Bool_Removal_NameExt))
                {
                    int nIndex = sName.LastIndexOf('.');

                    if (nIndex != -1)
                    {
                        return sName.Substring(0, nIndex);
                    }
                }

                return sName;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the metadata "time" property and passes it by reference to FormatMp3LengthString,
        /// which may rewrite it. The finally block substitutes MP3PLAYER_UNKNOWN from
        /// urDriveVarPool whenever the result is null or empty, including when there is no metadata
        /// or a step throws.
        /// </summary>
        public virtual string GetTime()
        {
            string sTime = string.Empty;

            try
            {
                if (this._mediaMetaData != null)
                {
                    sTime = this._mediaMetaData.getPropertyString("time");

                    FormatMp3LengthString(ref sTime);
                }
            }
            catch
            {
            }
            finally
            {
                if (string.IsNullOrEmpty(sTime))
                {
                    sTime = Utility.AppCommon.DataPool.urDriveVarPool.MP3PLAYER_UNKNOWN;
                }
            }

            return sTime;
        }

       
        /// <summary>
        /// Falls back to GetName when the metadata has no title, so plain files show their file
        /// name as the title.
        /// </summary>
        public virtual string GetTitle()
        {
            string sTitle = string.Empty;
            try
            {
                if (this._mediaMetaData != null)
                {
                    sTitle = this._mediaMetaData.getPropertyString("title");
                }
            }
            catch { }
            finally
            {
                if (string.IsNullOrEmpty(sTitle))
                {
                    sTitle = this.GetName();
                }
            }

            return sTitle;
        }

        
        /// <summary>
        /// The fallback is the path captured at construction; an exception gives an empty string.
        /// </summary>
        public virtual string GetFullPath()
        {
            string sFullPath = string.Empty;

            try
            {
                if (this._mediaMetaData != null)
                {
                    sFullPath = this._mediaMetaData.getPropertyString("fullpath");
                }
                else
                {
                    sFullPath = this._sFilePath;
                }
            }
            catch
            {
            }

            return sFullPath;
        }

        /// <summary>
        /// Returns the metadata "creationtime" string or FileInfo.CreationTime formatted with
        /// DateTime.ToString; a failure returns the localized unknown text.
        /// </summary>
        public string GetDateCreated()
        {
            try
            {
                if (this._mediaMetaData != null)
                {
                    return this._mediaMetaData.getPropertyString("creationtime");
                }
                else
                {
                    return _fileInfo.CreationTime.ToString();
                }
            }
            catch
            {
                return urDrive.Utility.LocalizationWrapper.GetLocalizationText("MP3PLAYER_UNKNOWN");
            }
        }

        public string GetDateModified()
        {
            try
            {
                if (this._mediaMetaData != null)
                {
                    return this._mediaMetaData.getPropertyString("lastwritetime");
                }
                else
                {
                    return _fileInfo.LastWriteTime.ToString();
                }
            }
            catch
            {
                return urDrive.Utility.LocalizationWrapper.GetLocalizationText("MP3PLAYER_UNKNOWN");
            }
        }
       
        /// <summary>
        /// Numeric counterpart of GetDateModified: the metadata value as a long or
        /// LastWriteTime.Ticks. Any failure gives 0, the tick count of DateTime.MinValue.
        /// </summary>
        public long GetDateModified_LongFormat()
        {
            try
            {
                if (this._mediaMetaData != null)
                {
                    return this._mediaMetaData.getPropertyLong("lastwritetime");
                }
                else
                {
                    return _fileInfo.LastWriteTime.Ticks;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// The metadata "size" string wins. Otherwise directories show an empty size and files show
        /// their byte length formatted by GetFileFactSize. A missing file makes FileInfo.Length
        /// throw, which yields the localized unknown text.
        /// </summary>
        public string GetSize()
        {
            try
            {
                if (this._mediaMetaData != null)
                {
                    return this._mediaMetaData.getPropertyString("size");
                }

                if (this.IsDirectory())
                {
                    return string.Empty;
                }

                return this.GetFileFactSize(_fileInfo.Length);
            }
            catch
            {
                return urDrive.Utility.LocalizationWrapper.GetLocalizationText("MP3PLAYER_UNKNOWN");
            }

        }

        /// <summary>
        /// Returns the metadata "size" as a long, 0 for directories, or FileInfo.Length; any
        /// exception also gives 0.
        /// </summary>
        public long GetSize_LongFormat()
        {
            try
            {
                if (this._mediaMetaData != null)
                {
                    return this._mediaMetaData.getPropertyLong("size");
                }

                if (this.IsDirectory())
                {
                    return 0;
                }

                return _fileInfo.Length;
                
            }
            catch
            {
                return 0;
            }
        }
        
        /// <summary>
        /// Without metadata, the type name for GetFullName is looked up once through
        /// Win32API.GetTypeName and cached; with no metadata and no FileInfo the result is empty.
        /// </summary>
        public string GetKind()
        {
            try
            {
                if (this._mediaMetaData != null)
                {
                    return this._mediaMetaData.getPropertyString("mimetype");
                }
                else
                {
                    if (this._fileInfo != null)
                    {
                        if (this._sCachedFileType == null)
                        {
                            this._sCachedFileType = urDrive.Utility.Win32API.GetTypeName(this.GetFullName());
                        }

                        return this._sCachedFileType;
                    }
                }
            }
            catch
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Unlike most getters this one has no try block, so exceptions from getPropertyString
        /// propagate; it falls back to GetDefaultPropertyValue.
        /// </summary>
        public virtual string GetArtist()
        {
            if (this._mediaMetaData != null)
            {
                return this._mediaMetaData.getPropertyString("artist");                
            }

            return GetDefaultPropertyValue();
        }

        public virtual string GetAlbum()
        {
            if (this._mediaMetaData != null)
            {
                return this._mediaMetaData.getPropertyString("album");
            }

            return GetDefaultPropertyValue();
        }
        
        /// <summary>
        /// Without metadata this returns the localized unknown text rather than
        /// GetDefaultPropertyValue.
        /// </summary>
        public virtual string GetGenre()
        {
            if (this._mediaMetaData != null)
            {
                return this._mediaMetaData.getPropertyString("genres");
            }

            return urDrive.Utility.LocalizationWrapper.GetLocalizationText("MP3PLAYER_UNKNOWN");
        }

        /// <summary>
        /// FileInfo.Extension includes the leading dot, e.g. ".mp3"; it is never read from
        /// metadata, and a null _fileInfo returns empty.
        /// </summary>
        public override string GetExtension()
        {
            try
            {
                return this._fileInfo.Extension;
            }
            catch
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Keeps the metadata thumbnail only if it is a Bitmap and otherwise falls back to
        /// sysIcons.GetThumbnailImage; returns null when both fail or anything throws.
        /// </summary>
        public virtual Bitmap GetThumbnailOfImageFile()
        {
            Bitmap bmpThumbnail = null;

            try
            {
                if (this._mediaMetaData != null)
                {
                    Image img = this._mediaMetaData.getThumbnail(this._sKey);
                    bmpThumbnail = (img as Bitmap);
                }

                if (bmpThumbnail == null)
                {
                    bmpThumbnail = sysIcons.GetThumbnailImage(this._fileInfo.FullName);
                }
            }
            catch
            {
            }

            return bmpThumbnail;
        }

        protected string GetFileFactSize(long Size)
        {
            return urDrive.Utility.AppCommon.GetFileFactSize(Size);
        }

        public override Bitmap GetDetailsViewItemImage()
        {
            Bitmap bmpThumbnail = null;

            try
            {
                bmpThumbnail = sysIcons.GetDetailImage(this.GetFullName());
            }
            catch
            {
                bmpThumbnail = null;
            }

            return bmpThumbnail;
        }

        public override Bitmap GetThumbnailsViewItemImage()
        {
            Bitmap bmpImage = this.GetThumbnailOfImageFile();

            if (bmpImage == null)
            {
                bmpImage = base.GetThumbnailsViewItemImage();
            }

            return bmpImage;
        }
    }
}
