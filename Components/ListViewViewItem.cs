/*
 * Wraps a list data item (_dataItem) for display in a list view, passing name, size, date, kind,
 * full-path and image requests through to it. When the item is absent or of another type, it falls
 * back to empty text, localized placeholder text or the base image. It also handles ratings in
 * three steps: a click hit-test stages an uncommitted rating, and a later call either commits it
 * to the real rating or resets it. Each instance takes an id from a static counter and keeps its
 * own thumbnail rotation index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;
using urDrive.Business.Tag;

namespace urDrive.Components
{
    public class ListViewViewItem : ViewItemBase
    {
        #region Constructor

        public ListViewViewItem(DataItemBase dataItem)
            : base(dataItem)
        {
            // Each new item takes the current static counter value as its id and then bumps it, so
            // the first item gets 0, the second 1, and so on.
            _nId = _nCounter;
            _nCounter++;

            InitStaticImages();
        }

        private void InitStaticImages()
        {
        }

        #endregion

        #region Methods

        public override bool IsDirectory()
        {
            // Only a ListViewDataItem can report being a directory; a null item or any other
            // subtype yields false.
            ListViewDataItem lvdi = _dataItem as ListViewDataItem;
            if (lvdi != null)
            {
                return lvdi.IsDirectory();
            }
            return false;
        }

        public override string GetProperty(int nPropertyRetrievalKey)
        {
            // With a data item present, the whole lookup goes to that item and the switch below is
            // skipped. With a null item, Name, Size, Kind, Artist, Album and Extension all come
            // back empty, Str_DateModified gives the localized unknown text, and Category and
            // Rating give fixed localized texts.
            if (_dataItem != null)
            {
                return _dataItem.GetProperty(nPropertyRetrievalKey);
            }
            else
            {
                switch ((ViewItemColumnKey)nPropertyRetrievalKey)
                {

                    case ViewItemColumnKey.Name: return GetName();
                    case ViewItemColumnKey.Str_DateModified: return GetDateModified();
                    case ViewItemColumnKey.Size: return GetSize();
                    case ViewItemColumnKey.Kind: return GetKind();
                    case ViewItemColumnKey.Artist: return GetArtist();
                    case ViewItemColumnKey.Str_Album: return GetAlbum();
                    case ViewItemColumnKey.Extension: return GetExtension();
                    case ViewItemColumnKey.Image: return string.Empty;
                    case ViewItemColumnKey.Category: return GetCategory();
                    case ViewItemColumnKey.Rating: return GetRating();
                    default:
                        {
                            return string.Empty;
                        }
                }
            }
        }

        private string GetName()
        {
            string strProperty = string.Empty;
            // Any exception from the data item is swallowed, so callers get an empty name instead
            // of a failure.
            try
            {
                if (_dataItem != null)
                {
                    strProperty = _dataItem.GetProperty((int)ExtendedProperty.Name);
                }
            }
            catch { }
            return strProperty;
        }

        public string GetFullName()
        {
            // A ListViewDataItem is checked first, then a ListViewDownloadingDataItem; any other
            // case yields an empty string.
            ListViewDataItem lvdi = _dataItem as ListViewDataItem;
            if (lvdi != null)
            {
                return lvdi.GetFullName();
            }
            if (_dataItem is ListViewDownloadingDataItem)
            {
                return ((ListViewDownloadingDataItem)_dataItem).GetFullName();
            }
            return string.Empty;
        }

        private string GetDateModified()
        {
            ListViewDataItem lvdi = _dataItem as ListViewDataItem;
            if (lvdi != null)
            {
                return lvdi.GetDateModified();
            }

            // A null item or any non-ListViewDataItem (a downloading item, for example) shows the
            // localized unknown text instead of a date.
            return LocalizationWrapper.GetLocalizationText("MP3PLAYER_UNKNOWN");
        }

        private string GetCategory()
        {
            // This always returns the same localized category text, whatever the item holds.
            return LocalizationWrapper.GetLocalizationText("COMMON_STR_INTERNET");
        }

        private string GetRating()
        {
            // This always returns the same localized five-star text, not the item's stored rating.
            return LocalizationWrapper.GetLocalizationText("COMMON_STR_5_STARS");
        }

        private string GetSize()
        {
            string strSize = string.Empty;
            // Same guarded pattern as GetName: a null item or an exception from the lookup leaves
            // the size empty.
            try
            {
                if (_dataItem !=null )
                    strSize = _dataItem.GetProperty((int)ExtendedProperty.Size);
            }
            catch { 
            }
            return strSize;
        }

        private string GetKind()
        {
            ListViewDataItem lvdi = _dataItem as ListViewDataItem;
            if (lvdi != null)
            {
                return lvdi.GetKind();
            }

            return "";
        }
        protected string GetArtist()
        {
            // Artist, album and extension exist only on ListViewDataItem; every other case returns
            // an empty string.
            ListViewDataItem lvdi = _dataItem as ListViewDataItem;
            if (lvdi != null)
                return lvdi.GetArtist();

            return "";
        }
        protected string GetAlbum()
        {
            ListViewDataItem lvdi = _dataItem as ListViewDataItem;
            if (lvdi != null)
                return lvdi.GetAlbum();
            return "";
        }
        protected string GetExtension()
        {
            ListViewDataItem lvdi = _dataItem as ListViewDataItem;
            if (lvdi != null)
                return lvdi.GetExtension();
            return "";
        }

        public override string GetPrimaryProperty()
        {
            string strProperty = string.Empty;
            // A null item or an exception gives an empty primary property instead of a failure.
            try
            {
                if (_dataItem !=null )
                    strProperty = _dataItem.GetProperty((int)ExtendedProperty.PrimaryProperty);
            }
            catch { 
            }
            return strProperty;
        }

        public override string GetSecondaryProperty()
        {
            string strProperty = string.Empty;
            // A null item or an exception gives an empty secondary property instead of a failure.
            try
            {
                if (_dataItem !=null )
                    strProperty = _dataItem.GetProperty((int)ExtendedProperty.SecondaryProperty);
            }
            catch { 
            }
            return strProperty;
        }

        public override Bitmap GetDetailsViewItemImage()
        {
            ListViewDataItem lvdi = _dataItem as ListViewDataItem;
            if (lvdi != null)
            {
                
                return lvdi.GetDetailsViewItemImage();
            }
            else
            {
                ListViewDownloadingDataItem lvddi = _dataItem as ListViewDownloadingDataItem;
                if (lvddi != null)
                {
                    // A downloading item has no details image of its own here, so its thumbnails
                    // image is used instead.
                    return lvddi.GetThumbnailsViewItemImage();
                }
            }
            return null;
        }

        public override Bitmap GetThumbnailsViewItemImage()
        {
            // If the data item is null or throws, the base class thumbnail is used.
            try
            {
                if (_dataItem != null)
                {
                   return _dataItem.GetThumbnailsViewItemImage();
                }
            }
            catch { }            
            return base.GetThumbnailsViewItemImage();
        }

        public override bool RotateThumbnailsViewImage()
        {
            //Cycle next image index
            if (_nNextThumbnailImageIndex + 1 < _listThumbnailImageIndex.Count)
            {
                _nNextThumbnailImageIndex += 1;
            }
            else
            {
                _nNextThumbnailImageIndex = 0;
            }
            return true;
        }

        public override bool IntraItemHitTest(MouseEventArgs e, List<UListViewColumnDescriptor> columnDescriptors)
        {
            long nCurrentRating = 0;
            long nNewRating = 0;
            try
            {
                ListViewDataItem lvdi = _dataItem as ListViewDataItem;
                // The stored rating is read before any hit test, so the return value can compare
                // it with whatever the click selects.
                nCurrentRating = GetLongProperty((int)ExtendedProperty.Rating);
                nNewRating = nCurrentRating;
                int nOffset = 0;
                bool bChanged = false;

                // Column widths are summed into nOffset until the first ratings column, giving
                // that column's left edge. Only that first ratings column is tested.
                foreach (UListViewColumnDescriptor ucd in columnDescriptors)
                {
                    if (ucd.IsRatingsColumn())
                    {
                        Point point = new Point(e.X, e.Y);
                        int nCountRect = 7;
                        Rectangle[] rect = new Rectangle[nCountRect];
                        int nCues = nOffset;
                        // Seven hit boxes are laid out at Top + 10. There is a 9-pixel box at the
                        // left edge, five 15-pixel star boxes starting 10 pixels in, and a final
                        // 9-pixel box after them. With the column at 200, the stars span 210–224,
                        // 225–239, 240–254, 255–269 and 270–284, and the last box starts at 285.
                        for (int i = 0; i < nCountRect; i++)
                        {
                            if (i == 0)
                            {
                                rect[i] = new Rectangle(nOffset, this.Top + 10, 9, 14);
                                nCues += 10;
                            }
                            else if (i == nCountRect - 1)
                            {
                                rect[i] = new Rectangle(nCues, this.Top + 10, 9, 14);
                            }
                            else
                            {
                                rect[i] = new Rectangle(nCues, this.Top + 10, 15, 15);
                                nCues += 15;
                            }

                            if (rect[i].Contains(point))
                            {
                                bChanged = true;
                                // Box i gives rating i, so the stars give 1 to 5 and both the left
                                // box and the final box give 0. The value is only staged as
                                // UncommittedRating; Rating itself is not written here.
                                nNewRating = (i == nCountRect - 1) ? 0 : i;
                                SetProperty((int)ExtendedProperty.UncommittedRating, nNewRating);
                                break;
                            }
                        }
                        break;
                    }
                    nOffset += ucd.Width;
                }

                //Reset if mouse clicked outside the stars
                if (!bChanged)
                {
                    return ResetUncommittedData();
                }
            }
            catch { }
            // Returns true when the clicked rating equals the stored one and false when it
            // differs. After an exception it compares whatever values were reached.
            return nCurrentRating == nNewRating;
        }

        public override bool ResetUncommittedData()
        {
            try
            {
                // A value of -1 means no staged rating. This returns true only when a staged value
                // existed and was cleared; an unsupported property or an exception returns false.
                if (_dataItem != null && _dataItem.IsPropertySupported((int)ExtendedProperty.UncommittedRating))
                {
                    long nUncommitted = _dataItem.GetLongProperty((int)ExtendedProperty.UncommittedRating);
                    if (nUncommitted != -1)
                    {
                        _dataItem.SetProperty((int)ExtendedProperty.UncommittedRating, -1);
                        return true;
                    }
                    return false;
                }
            }
            catch { }
            return false;
        }

        public override void CommitUncommittedData()
        {
            try
            {
                // Both properties must be supported before anything is written. A staged value
                // other than -1 is moved into Rating, and the staged slot goes back to -1.
                if (_dataItem != null && _dataItem.IsPropertySupported((int)ExtendedProperty.UncommittedRating) && _dataItem.IsPropertySupported((int)ExtendedProperty.Rating))
                {
                    long nUncommitted = _dataItem.GetLongProperty((int)ExtendedProperty.UncommittedRating);
                    if (nUncommitted != -1) //empty value
                    {
                        _dataItem.SetProperty((int)ExtendedProperty.UncommittedRating, -1);
                        _dataItem.SetProperty((int)ExtendedProperty.Rating, nUncommitted);
                    }
                }
            }
            catch { }
        }
        #endregion

        #region Identification
        /// <summary>
        /// This counter is shared by all instances and feeds each constructor's id.
        /// </summary>
        public static int _nCounter = 0;
        #endregion

        #region Member Variables (Static)
        static List<Bitmap> _thumbnailsViewItemImages = new List<Bitmap>();
        #endregion

        #region Member Variables
        List<int> _listThumbnailImageIndex = new List<int>();
        /// <summary>
        /// This is a position in _listThumbnailImageIndex, moved only by RotateThumbnailsViewImage.
        /// </summary>
        int _nNextThumbnailImageIndex = 0;
        int _nId;
        #endregion

        #region Helper Objects

        /// <summary>
        /// A single static instance is shared by every ListViewViewItem.
        /// </summary>
        public static SysIconsWrapper sysIcons = new SysIconsWrapper();

        #endregion


    }
}
