using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary.Properties;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// One item of a list's data store. Properties are read and written by their
    /// ViewItemColumnKey number; the base keeps what is set and answers the rest with defaults,
    /// and derived items answer their own keys before falling back here.
    /// </summary>
    public class DataItemBase : INotifyPropertyChanged
    {
        private static long _lNextId = 0;
        private readonly string _sId;
        protected Dictionary<int, object> _properties = new Dictionary<int, object>();

        public DataItemBase()
        {
            _sId = "item" + System.Threading.Interlocked.Increment(ref _lNextId);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChangedEvent(string sProperty)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(sProperty));
            }
        }

        /// <summary>
        /// The store's key: the full path in lower case, or a key of its own when there is none,
        /// so that no two items share one.
        /// </summary>
        public virtual string GetKey()
        {
            string sPath = GetProperty((int)ViewItemColumnKey.Str_FullPath);
            return string.IsNullOrEmpty(sPath) ? _sId : sPath.ToLower();
        }

        public virtual bool IsDirectory()
        {
            return false;
        }

        public virtual string GetProperty(int nPropertyRetrievalKey)
        {
            object value;
            if (_properties.TryGetValue(nPropertyRetrievalKey, out value) && value != null)
            {
                return value.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// An unset key reads -1, "no value".
        /// </summary>
        public virtual long GetLongProperty(int nPropertyRetrievalKey)
        {
            object value;
            if (_properties.TryGetValue(nPropertyRetrievalKey, out value) && value is long)
            {
                return (long)value;
            }
            return -1;
        }

        /// <summary>
        /// Unset keys read false, except that an item's file is taken to exist and a non-folder
        /// item is a file.
        /// </summary>
        public virtual bool GetBoolProperty(int nPropertyRetrievalKey)
        {
            object value;
            if (_properties.TryGetValue(nPropertyRetrievalKey, out value) && value is bool)
            {
                return (bool)value;
            }
            switch ((ViewItemColumnKey)nPropertyRetrievalKey)
            {
                case ViewItemColumnKey.PhysicalFileExists:
                    return true;
                case ViewItemColumnKey.IsFileInfo:
                    return !IsDirectory();
                default:
                    return false;
            }
        }

        public virtual object GetObjectProperty(int nPropertyRetrievalKey)
        {
            object value;
            _properties.TryGetValue(nPropertyRetrievalKey, out value);
            return value;
        }

        public virtual void SetProperty(int nPropertyRetrievalKey, string sValue)
        {
            _properties[nPropertyRetrievalKey] = sValue;
        }

        public virtual void SetProperty(int nPropertyRetrievalKey, long lValue)
        {
            _properties[nPropertyRetrievalKey] = lValue;
        }

        public virtual void SetProperty(int nPropertyRetrievalKey, object objValue)
        {
            _properties[nPropertyRetrievalKey] = objValue;
        }

        public virtual bool IsPropertySupported(int nPropertyRetrievalKey)
        {
            return _properties.ContainsKey(nPropertyRetrievalKey);
        }

        /// <summary>
        /// True when the key holds a number, so comparers sort it as one.
        /// </summary>
        public virtual bool IsLongFormatAvailable(int nPropertyRetrievalKey)
        {
            object value;
            return _properties.TryGetValue(nPropertyRetrievalKey, out value) && value is long;
        }

        public virtual string GetToolTipText()
        {
            return GetProperty((int)ViewItemColumnKey.Name);
        }

        public virtual Bitmap GetDetailsViewItemImage()
        {
            return null;
        }

        public virtual Bitmap GetThumbnailsViewItemImage()
        {
            return Resources.DefaultThumbnailsViewItemImage;
        }

        public virtual bool GetDrawItemBackground()
        {
            return true;
        }

        /// <summary>
        /// The paths an item stands for when it is more than one file; null for a plain item.
        /// </summary>
        public virtual List<string> GetChildren()
        {
            return null;
        }
    }
}
