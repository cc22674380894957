/*
 * Holds one panel's settings as plain properties and sorts by Index. Most values come in pairs: a
 * string such as NavigationIconDefault beside an Image such as NavigationIconDefaultImage, and a
 * current set beside an Old set. Nothing links the pairs, so setting a string never loads or
 * clears its Image, and the Old values change only when assigned. Flags such as Visible and
 * OpenBrowser are held as strings, so callers decide how to read them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Xml.Serialization;

namespace urDrive.Utility
{
    /// <summary>
    /// CompareTo lets List&lt;objPanel&gt;.Sort and similar calls order panels by Index without a
    /// separate comparer.
    /// </summary>
    public class objPanel : IComparable
    {
        /// <summary>
        /// False until assigned. The Old flag beside it is kept separately, and nothing copies one
        /// into the other.
        /// </summary>
        private bool _imageGroupAvailable = false;
        /// <summary>
        /// 是否ImageGroup用作myApp
        /// </summary>
        public bool ImageGroupAvailable
        {
            get { return _imageGroupAvailable; }
            set { _imageGroupAvailable = value; }
        }

        private bool _oldImageGroupAvailable = false;
        /// <summary>
        /// 是否ImageGroup用作myApp
        /// </summary>
        public bool OldImageGroupAvailable
        {
            get { return _oldImageGroupAvailable; }
            set { _oldImageGroupAvailable = value; }
        }
        /// <summary>
        /// Stored as given; nothing here parses or compares versions.
        /// </summary>
        private string _version;
        /// <summary>
        /// ClientVersion的值
        /// </summary>
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }
        /// <summary>
        /// A plain string with no uniqueness check, so two panels may share a name.
        /// </summary>
        private string _name;
        /// <summary>
        /// web端A-Panel name的值
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// A Point struct, so an unset location reads as (0, 0) rather than null.
        /// </summary>
        private Point _location;

        public Point Location
        {
            get { return _location; }
            set { _location = value; }
        }
        /// <summary>
        /// A string, not a bool; this class does not say which values mean yes.
        /// </summary>
        private string isDownloadItem;
        /// <summary>
        /// web端是否自动下载的值
        /// </summary>
        public string IsDownloadItem
        {
            get { return isDownloadItem; }
            set { isDownloadItem = value; }
        }
        /// <summary>
        /// Stored as text and not checked.
        /// </summary>
        private string _uRl;
        /// <summary>
        /// web端URL的值
        /// </summary>
        public string URL
        {
            get { return _uRl; }
            set { _uRl = value; }
        }
        /// <summary>
        /// The sort key used by CompareTo; panels that share an Index compare as equal.
        /// </summary>
        private int index;
        /// <summary>
        /// web 端 Index
        /// </summary>
        public int Index
        {
            get { return index; }
            set { index = value; }
        }


        private string _toolTips;
        /// <summary>
        /// web端ToolTips
        /// </summary>
        public string ToolTips
        {
            get { return _toolTips; }
            set { _toolTips = value; }
        }


        /// <summary>
        /// Caption and icon names are separate from the Image properties below, which must be set
        /// on their own.
        /// </summary>
        private string _navigationCaption;
        /// <summary>
        /// 当前的nevigation
        /// </summary>
        public string NavigationCaption
        {
            get { return _navigationCaption; }
            set { _navigationCaption = value; }
        }

        
        /// <summary>
        /// Images are held by reference; this class never creates or disposes them.
        /// </summary>
        private Image _navigationIconDefaultImage;
        /// <summary>
        /// 当前的nevigation的Image
        /// </summary>
        public Image NavigationIconDefaultImage
        {
            get { return _navigationIconDefaultImage; }
            set { _navigationIconDefaultImage = value; }
        }

        private string _navigationIconDefault;
        /// <summary>
        /// 当前的nevigationDefault
        /// </summary>
        public string NavigationIconDefault
        {
            get { return _navigationIconDefault; }
            set { _navigationIconDefault = value; }
        }
        /// <summary>
        /// With OldNavigationIconDefaultImage this forms the Old set for the default icon. The two
        /// are assigned separately.
        /// </summary>
        private string _navigationIconOldDefault;
        /// <summary>
        /// 当前的oldnevigationDefault
        /// </summary>
        public string NavigationIconOldDefault
        {
            get { return _navigationIconOldDefault; }
            set { _navigationIconOldDefault = value; }
        }

        private Image _oldNavigationIconDefaultImage;
        /// <summary>
        /// 当前的oldnevigationImage
        /// </summary>
        public Image OldNavigationIconDefaultImage
        {
            get { return _oldNavigationIconDefaultImage; }
            set { _oldNavigationIconDefaultImage = value; }
        }


        /// <summary>
        /// Clicked icon name, paired with NavigationIconClickedImage in the same unlinked way as
        /// the default icon.
        /// </summary>
        private string _navigationIconClicked;
        /// <summary>
        /// 当前被点击的图片的toolBar
        /// </summary>
        public string NavigationIconClicked
        {
            get { return _navigationIconClicked; }
            set { _navigationIconClicked = value; }
        }

        private Image _navigationIconClickedImage;
        /// <summary>
        /// 当前被点击的图片的toolBarImage
        /// </summary>
        public Image NavigationIconClickedImage
        {
            get { return _navigationIconClickedImage; }
            set { _navigationIconClickedImage = value; }
        }

        /// <summary>
        /// Old variant of the clicked icon name; its Image partner is
        /// OldNavigationIconClickedImage.
        /// </summary>
        private string _navigationIconOldClicked;
        /// <summary>
        /// 当前被点击的图片的toolBarImage
        /// </summary>
        public string NavigationIconOldClicked
        {
            get { return _navigationIconOldClicked; }
            set { _navigationIconOldClicked = value; }
        }

        private Image _oldNavigationIconClickedImage;
        /// <summary>
        /// 当前的oldnevigationClickedImage
        /// </summary>
        public Image OldNavigationIconClickedImage
        {
            get { return _oldNavigationIconClickedImage; }
            set { _oldNavigationIconClickedImage = value; }
        }


        /// <summary>
        /// String-valued like Visible below; the class keeps whatever text is assigned.
        /// </summary>
        private string _openBrowser;
        /// <summary>
        /// web端OpenBrowser的值
        /// </summary>
        public string OpenBrowser
        {
            get { return _openBrowser; }
            set { _openBrowser = value; }
        }
        private string _visible;
        /// <summary>
        /// web端Visible的值
        /// </summary>
        public string Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        /// <summary>
        /// The banner picture name and its Image follow the same string-and-Image pairing, with an
        /// Old pair below.
        /// </summary>
        private string _bannerPhotoName;
        /// <summary>
        /// welcomePanel 的图片url
        /// </summary>
        public string BannerPhotoName
        {
            get { return _bannerPhotoName; }
            set { _bannerPhotoName = value; }
        }

        private Image _bannerPhotoNameImage;
        /// <summary>
        /// welcomePanel 的图片
        /// </summary>
        public Image BannerPhotoNameImage
        {
            get { return _bannerPhotoNameImage; }
            set { _bannerPhotoNameImage = value; }
        }

        private string _bannerOldPhotoName;
        /// <summary>
        /// welcomePanel 的图片url
        /// </summary>
        public string BannerOldPhotoName
        {
            get { return _bannerOldPhotoName; }
            set { _bannerOldPhotoName = value; }
        }


        private Image _oldBannerPhotoNameImage;
        /// <summary>
        /// welcomePanel 的图片
        /// </summary>
        public Image OldBannerPhotoNameImage
        {
            get { return _oldBannerPhotoNameImage; }
            set { _oldBannerPhotoNameImage = value; }
        }

        private string _bannerTitle;
        /// <summary>
        /// welcomePanel 的标题
        /// </summary>
        public string BannerTitle
        {
            get { return _bannerTitle; }
            set { _bannerTitle = value; }
        }

        /// <summary>
        /// The colour is text, and its format is left to whatever code draws the banner.
        /// </summary>
        private string _bannerTitleColor;
        /// <summary>
        /// welcomePanel 的标题颜色
        /// </summary>
        public string BannerTitleColor
        {
            get { return _bannerTitleColor; }
            set { _bannerTitleColor = value; }
        }

        /// <summary>
        /// The banner text is split into four separate lines, each null until set.
        /// </summary>
        private string _bannerFirstLine;
        /// <summary>
        /// welcomePanel 的文字内容1-3行
        /// </summary>
        public string BannerFirstLine
        {
            get { return _bannerFirstLine; }
            set { _bannerFirstLine = value; }
        }
        private string _bannerSecondLine;
        /// <summary>
        /// welcomePanel 的文字内容1-3行
        /// </summary>
        public string BannerSecondLine
        {
            get { return _bannerSecondLine; }
            set { _bannerSecondLine = value; }
        }
        private string _bannerThirdLine;
        /// <summary>
        /// welcomePanel 的文字内容1-3行
        /// </summary>
        public string BannerThirdLine
        {
            get { return _bannerThirdLine; }
            set { _bannerThirdLine = value; }
        }
        private string _bannerFourthLine;
        /// <summary>
        /// welcomePanel 的文字内容第4行
        /// </summary>
        public string BannerFourthLine
        {
            get { return _bannerFourthLine; }
            set { _bannerFourthLine = value; }
        }


        /// <summary>
        /// Plain subtitle strings, returned as assigned.
        /// </summary>
        private string _subTitleforNorton;

        public string SubTitleforNorton
        {
            get { return _subTitleforNorton; }
            set { _subTitleforNorton = value; }
        }

        private string _subTitleforBrowse;

        public string SubTitleforBrowse
        {
            get { return _subTitleforBrowse; }
            set { _subTitleforBrowse = value; }
        }

        /// <summary>
        /// The list reference itself is stored, so callers share it. It is null until assigned, not
        /// an empty list.
        /// </summary>
        private List<StandaloneSoftwareItem> _ssi;

        public List<StandaloneSoftwareItem> SSI
        {
            get { return _ssi; }
            set { _ssi = value; }
        }
        /// <summary>
        /// Leaves every field at its default: null strings, Images and list, false flags, Index 0
        /// and Location (0, 0).
        /// </summary>
        public objPanel()
        {

        }
        /// <summary>
        /// Orders by Index in ascending order. Example: panels with Index 2 and 5 give a negative
        /// result, so the panel with Index 2 sorts first.
        /// </summary>
        public int CompareTo(object obj)
        {
            var item = obj as objPanel;
            // A null or non-objPanel argument throws ArgumentException instead of sorting first or
            // last.
            if (item == null)
            {
                throw new ArgumentException();
            }
            // int.CompareTo gives the sign. Equal indexes give 0, and List.Sort then keeps no
            // fixed order between those panels.
            return this.Index.CompareTo(item.Index);
        }
    }
}
