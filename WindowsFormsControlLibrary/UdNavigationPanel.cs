/*
 * A navigation tile that shows an icon in a child PictureBox, a caption in a child Label over a
 * semi-transparent painted background, and an optional file-count badge. Layout happens during
 * each paint: ComputeIconPosition centres the icon, and DrawCaption places the caption and the
 * badge relative to it. As a result, changes to NavigationCaption or FilesCount appear only after
 * the next repaint. Mouse enter, leave and click on the icon are forwarded to the panel's own
 * handlers and then raised as navigation events carrying NavigationItem and this panel. Tiles sort
 * by Index through IComparable, while the banner properties are only stored.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UdNavigationPanel : Panel, IComparable
    {
        /// <summary>
        /// The icon box is fixed at 101 by 83 pixels, the caption box at 100 by 20, and the badge
        /// at 26 by 26. intDist is the vertical gap between the bottom of the icon and the caption.
        /// </summary>
        private const int IconWith = 101;
        private const int IconHeight = 83;
        private const int intDist = 4;
        private const int captionWith = 100; 
        private const int captionHeight = 20;
        private const int fileCountIconWidth = 26;
        private const int fileCountIconHeight = 26;

        private Image _navigationIcon = null;
        private int _filesCount = 0;
        private string _navigationCaption;

        private int iconPostionX = 0;
        private int iconPostionY = 0;

        private string _name;
        private Point _location;
        private bool isNeedRepaint = false;

        private bool isDownloadItem = false;
        private string panelURL;

        /// <summary>
        /// The sort key compared by CompareTo.
        /// </summary>
        private int index = 0;

        private string _navigationIconPath;
        private string _clickedNavigationIconPath;
        private Image _clickedNavigationIcon;
        private string openBrowser;
        private objPanel _objPanel;

        /// <summary>
        /// Child controls that sit on top of the painted caption background; the picture box
        /// receives all mouse input for the tile.
        /// </summary>
        private Label lbCaption;
        private PictureBox picIcon;

        /// <summary>
        /// Name and Location hide the Control members of the same name. Their values go only into
        /// _name and _location, so setting them through this type neither renames nor moves the
        /// control, and code holding a Control reference still sees the base values.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Point Location
        {
            get { return _location; }
            set { _location = value; }
        }

        public bool IsNeedRepaint
        {
            get { return isNeedRepaint; }

            set { isNeedRepaint = value; }
        }

        public bool IsDownloadItem
        {
            get { return isDownloadItem; }

            set { isDownloadItem = value; }
        }

        public string PanelURL
        {
            get { return panelURL; }
            set { panelURL = value; }
        }

        public int Index
        {
            get { return index; }

            set { index = value; }
        }

        public string NavigationIconPath
        {
            get { return _navigationIconPath; }

            set { _navigationIconPath = value; }
        }

        public string ClickedNavigationIconPath
        {
            get { return _clickedNavigationIconPath; }

            set { _clickedNavigationIconPath = value; }
        }

        /// <summary>
        /// Unlike the other icon properties, this setter pushes the image straight into the
        /// PictureBox.
        /// </summary>
        public Image NavigationIcon
        {
            get
            {
                return _navigationIcon;
            }
            set
            {
                _navigationIcon = value;
                picIcon.Image = _navigationIcon;
            }
        }

        /// <summary>
        /// Only stored; no code in this class displays this image.
        /// </summary>
        public Image ClickedNavigationIcon
        {
            get { return _clickedNavigationIcon; }
            set { _clickedNavigationIcon = value; }
        }

        public string OpenBrowser
        {
            get { return openBrowser; }
            set { openBrowser = value; }
        }

        public objPanel CurrentObjPanel
        {
            get { return _objPanel; }
            set { _objPanel = value; }
        }

        public event NavigationItemEventHandler UNavigationItemMouseHover;
        public event NavigationItemEventHandler UNavigationItemMouseLeave;
        public event NavigationItemEventHandler UNavigationItemMouseClicked;

        /// <summary>
        /// Reported as NavigationItem in every event and starts as AppPanel.None.
        /// </summary>
        AppPanel _appNavigationItem;


        /// <summary>
        /// The caption label has a fixed width with AutoEllipsis, so captions wider than its 100
        /// pixels are cut off with an ellipsis.
        /// </summary>
        public UdNavigationPanel()
        {
            this.DoubleBuffered = true;
            this.BackColor = Color.Transparent;
            lbCaption = new Label();
            lbCaption.BackColor = Color.Transparent;
            lbCaption.ForeColor = Color.White;
            lbCaption.Font = new Font("Arial", 9, FontStyle.Bold);
            lbCaption.TextAlign = ContentAlignment.TopCenter;
            lbCaption.AutoSize = false;
            lbCaption.AutoEllipsis = true;
            this.Controls.Add(lbCaption);

            picIcon = new PictureBox();
            picIcon.BackColor = Color.Transparent ;
            picIcon.MouseEnter += new EventHandler(picIcon_MouseEnter);
            picIcon.MouseLeave += new EventHandler(picIcon_MouseLeave);
            picIcon.MouseClick += new MouseEventHandler(picIcon_MouseClick);
            this.Controls.Add(picIcon);
            _appNavigationItem = AppPanel.None;
        }

        /// <summary>
        /// The cursor shows WaitCursor while subscribers run synchronously and returns to Default
        /// afterwards. The click arguments are the fullest of the three events: item, the Name
        /// property value, caption, this panel and CurrentObjPanel.
        /// </summary>
        private void picIcon_MouseClick(object sender, MouseEventArgs e)
        {
            this.OnClick(e);

            this.picIcon.Cursor = Cursors.WaitCursor;

            if (UNavigationItemMouseClicked != null)
            {
                NavigationEventArgs args = new NavigationEventArgs();
                args.NavigationItem = this.NavigationItem;
                args.CurPanelName = this.Name;
                args.PanelNavigationCaption = this.NavigationCaption;
                args.AppButton = this;
                args.CurrentObjPanel = this._objPanel;
                UNavigationItemMouseClicked(this, args);
            }

            this.picIcon.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The leave arguments carry only the item and this panel.
        /// </summary>
        private void picIcon_MouseLeave(object sender, EventArgs e)
        {
            picIcon.Cursor = picIcon.Cursor = Cursors.Default;
            this.OnMouseLeave(e);

            if (UNavigationItemMouseLeave != null)
            {
                NavigationEventArgs args = new NavigationEventArgs();
                args.NavigationItem = this.NavigationItem;
                args.AppButton = this;
                UNavigationItemMouseLeave(this, args);
            }
        }

        /// <summary>
        /// Forwarded as the panel's MouseHover rather than MouseEnter. The arguments add the Name
        /// property value to the item and the panel.
        /// </summary>
        private void picIcon_MouseEnter(object sender, EventArgs e)
        {
            this.OnMouseHover(e);

            if (UNavigationItemMouseHover != null)
            {
                NavigationEventArgs args = new NavigationEventArgs();
                args.NavigationItem = this.NavigationItem;
                args.AppButton = this;
                args.CurPanelName = this.Name;
                UNavigationItemMouseHover(this, args);
            }
            picIcon.Cursor = picIcon.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Layout must run before caption drawing, because DrawCaption reads the icon position that
        /// ComputeIconPosition sets.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            ComputeIconPosition();

            DrawCaption(e.Graphics);
        }

        /// <summary>
        /// Centres the icon horizontally and fixes it 13 pixels from the top. For example, Width
        /// 150 gives X = (150 - 101) / 2 = 24, while any width up to 101 keeps it at X 0.
        /// </summary>
        private void ComputeIconPosition()
        {
            iconPostionX = 0;
            iconPostionY = 0;

            if (this.Width <= IconWith)
            {
                iconPostionX = 0;
            }
            else
            {
                iconPostionX = (this.Width - IconWith) / 2;
            }

            iconPostionY += 13;

            picIcon.Location = new Point(iconPostionX, iconPostionY);
            picIcon.Size = new Size(IconWith, IconHeight);
        }

        private void DrawCaption(Graphics g)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            int captionBgPostionX = 0;
            // The caption starts below the icon plus the gap: 13 + 83 + 4 = 100.
            int captionBgPostionY = iconPostionY + IconHeight + intDist;
            int fileCountBgPostionX = 0;
            int fileCountBgPostionY = 0;
            int fileCountPostionX = 0;
            int fileCountPostionY = 0;

            // The test uses the caption width but the offset uses the icon width, so the caption's
            // left edge matches the icon's: Width 150 gives 24, and Width 101 gives 0.
            if (this.Width <= captionWith)
            {
                captionBgPostionX = 0;
            }
            else
            {
                captionBgPostionX = (this.Width - IconWith) / 2;
            }

            Rectangle captionBound = new Rectangle(captionBgPostionX, captionBgPostionY, captionWith, captionHeight);
            // The label sits 2 pixels below the painted background, and its text is refreshed on
            // every paint.
            lbCaption.Location = new Point(captionBgPostionX, captionBgPostionY + 2);
            lbCaption.Width = captionWith;
            lbCaption.Text = NavigationCaption;

            // The background is a path that GDIHelper builds from the 100 by 20 caption rectangle
            // with 10 as its second argument. It is filled with black at alpha 150 of 255.
            using (GraphicsPath gp = GDIHelper.CreateGraphicsPath(captionBound, 10))
            {
                g.FillPath(new SolidBrush(Color.FromArgb(150, 0, 0, 0)), gp);
            };

            SizeF size = g.MeasureString(this.NavigationCaption, this.Font);

            // The badge is drawn only for a positive count. With iconPostionX 24 it lands at X =
            // 24 + 101 - 13 - 10 = 102 and Y = 13 - 13 + 10 = 10.
            if (this._filesCount > 0)
            {
                fileCountBgPostionX = iconPostionX + IconWith - fileCountIconWidth / 2 - 10; //Icon Width - file icon half part - x adjust
                fileCountBgPostionY = iconPostionY - fileCountIconHeight / 2 + 10; //- file icon half part - y adjust

                g.DrawImage(urDrive.WindowsFormsControlLibrary.Properties.Resources.ball, fileCountBgPostionX, fileCountBgPostionY, fileCountIconWidth, fileCountIconHeight);
                captionBound = new Rectangle(fileCountBgPostionX, fileCountBgPostionY, fileCountIconWidth, fileCountIconHeight);
                size = g.MeasureString(FilesCount.ToString(), this.Font);

                // Centres the count text in the 26 by 26 badge using its measured size, truncated
                // to whole pixels. For example, text 14 pixels wide gives X = 102 + (26 - 14) / 2
                // = 108.
                fileCountPostionX = captionBound.X + (captionBound.Width - (int)size.Width) / 2;
                fileCountPostionY = captionBound.Y + (captionBound.Height - (int)size.Height) / 2;

                g.DrawString(FilesCount.ToString(), this.Font, new SolidBrush(Color.White), (float)fileCountPostionX, (float)fileCountPostionY);
            }
        }

        /// <summary>
        /// These setters do not invalidate, so callers must trigger a repaint for the badge or
        /// caption to update.
        /// </summary>
        public int FilesCount
        {
            get { return _filesCount; }

            set { _filesCount = value; }
        }

        public string NavigationCaption
        {
            get { return _navigationCaption; }

            set { _navigationCaption = value; }
        }

        public AppPanel NavigationItem
        {
            get { return this._appNavigationItem; }
            set { this._appNavigationItem = value; }
        }

        //banner
        private Image _bannerPhoto = null;
        private string _bannerTitle;
        private string _bannerTitleColor;
        private string _bannerFirstLine;
        private string _bannerSecondLine;
        private string _bannerThirdLine;
        private string _bannerFourthLine;
        private string _subTitleforNorton;
        private string _subTitleforBrowse;

        /// <summary>
        /// The banner values are held for other code; this class never draws them.
        /// </summary>
        public Image BannerPhoto
        {
            get { return _bannerPhoto; }

            set { _bannerPhoto = value; }
        }

        public string BannerTitle
        {
            get { return _bannerTitle; }

            set { _bannerTitle = value; }
        }

        public string BannerTitleColor
        {
            get { return _bannerTitleColor; }

            set { _bannerTitleColor = value; }
        }

        public string BannerFirstLine
        {
            get { return _bannerFirstLine; }

            set { _bannerFirstLine = value; }
        }

        public string BannerSecondLine
        {
            get { return _bannerSecondLine; }

            set { _bannerSecondLine = value; }
        }

        public string BannerThirdLine
        {
            get { return _bannerThirdLine; }

            set { _bannerThirdLine = value; }
        }

        public string BannerFourthLine
        {
            get { return _bannerFourthLine; }

            set { _bannerFourthLine = value; }
        }

        public string SubTitleforNorton
        {
            get { return _subTitleforNorton; }

            set { _subTitleforNorton = value; }
        }

        public string SubTitleforBrowse
        {
            get { return _subTitleforBrowse; }

            set { _subTitleforBrowse = value; }
        }

        /// <summary>
        /// Orders tiles ascending by Index. A null argument or one that is not a UdNavigationPanel
        /// throws ArgumentException, since the as cast yields null in both cases.
        /// </summary>
        public int CompareTo(object obj)
        {
            UdNavigationPanel other = obj as UdNavigationPanel;

            if (other == null)
            {
                throw new ArgumentException();
            }

            return this.Index.CompareTo(other.Index);
        }
    }
}
