/*
 * Lays out the child views of a file-browser panel to the right of a vertical splitter and paints
 * a dark band along the panel's bottom. PanelUIManager holds the panel and the splitter and draws
 * the band. Each subclass also holds the views that share the area right of the splitter.
 * AdjustChildControls places those views one pixel past the splitter and stops them where the band
 * begins. The photo, music and video managers subscribe to VisibleChanged so that when one view is
 * hidden, the others take over its bounds. The constructor must run first, because both layout and
 * painting read the fields it sets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using urDrive.WindowsFormsControlLibrary;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary.SildeShow;

using Microsoft.Win32;

namespace urDrive.Components
{
    public class PanelUIManager
    {
        /// <summary>
        /// Static, so one opaque dark grey brush (alpha 255, RGB 90,90,90) is shared by every
        /// manager instance and every paint call.
        /// </summary>
        protected static Brush _bottomHorizontalBandBrush = new SolidBrush(Color.FromArgb(255, 90, 90, 90));

        protected UPanelFileBrowserBase _mainPanel;
        protected Splitter _vSplitter;
        /// <summary>
        /// Keeps the panel and splitter that layout and painting measure against. Nothing is
        /// checked here, so a null shows up later as an exception. The empty catch blocks in those
        /// methods swallow it, leaving the layout or band unchanged.
        /// </summary>
        public PanelUIManager(UPanelFileBrowserBase mainPanel, Splitter vSplitter)
        {
            try
            {
                _mainPanel = mainPanel;
                _vSplitter = vSplitter;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Default implementation
        /// </summary>
        public virtual void AdjustChildControls()
        {
        }

        /// <summary>
        /// Fills the strip under the content area. It starts at the splitter's right edge, sits
        /// BottomHorizontalBandHeight pixels above the panel's bottom and runs to the panel's right
        /// edge. With the splitter at Left 200 and Width 4, an 800 by 600 panel and a band height
        /// of 30, the rectangle is x 204, y 570, width 596, height 30. Child views start one pixel
        /// further right than the band.
        /// </summary>
        public virtual void DrawBottomHorizontalBand(Graphics g)
        {
            try
            {
                g.FillRectangle(
                    _bottomHorizontalBandBrush,
                    _vSplitter.Left + _vSplitter.Width,
                    _mainPanel.Height - UAppPanelBase.BottomHorizontalBandHeight,
                    _mainPanel.Width - _vSplitter.Left - _vSplitter.Width,
                    UAppPanelBase.BottomHorizontalBandHeight);
            }
            catch { }
        }

        
    }


    /// <summary>
    /// Lays out a files panel that has a single list view.
    /// </summary>
    public class MyFilesPanelUIManager : PanelUIManager
    {
        protected UListView _listView;
        public MyFilesPanelUIManager(UPanelMyFiles filesPanel, Splitter vSplitter, UListView listView)
            : base(filesPanel, vSplitter)
        {
            try
            {
                _listView = listView;
                _listView.VisibleChanged += new EventHandler(_listView_VisibleChanged);
            }
            catch { }
        }

        void _listView_VisibleChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Only Left and Height are set; Top and Width stay as they were. With the splitter at Left
        /// 200 and Width 4, a panel 600 high and a band of 30, the list moves to Left 205 with
        /// Height 570. That leaves a one-pixel gap after the splitter and ends the list where the
        /// band begins.
        /// </summary>
        public override void AdjustChildControls()
        {
            try
            {
                base.AdjustChildControls();
                _listView.Left = _vSplitter.Left + _vSplitter.Width + 1;
                _listView.Height = _mainPanel.Height - UAppPanelBase.BottomHorizontalBandHeight;
            }
            catch { }
        }
    }

    /// <summary>
    /// Manages a photos panel where the list view and the slideshow share one area and take turns
    /// being shown.
    /// </summary>
    public class MyPhotosPanelUIManager : PanelUIManager
    {
        protected UListView _listView;
        protected USildeShowMiniView _slideShowView;

        public MyPhotosPanelUIManager(UPanelPhotos photoPanel, Splitter vSplitter, UListView listView, USildeShowMiniView slideShowView)
            : base(photoPanel, vSplitter)
        {
            try
            {
                _listView = listView;
                _slideShowView = slideShowView;
                _listView.VisibleChanged += new EventHandler(_listView_VisibleChanged);
                _slideShowView.VisibleChanged += new EventHandler(_slideShowView_VisibleChanged);
            }
            catch { }
        }

        /// <summary>
        /// When the list view is hidden, the slideshow takes over its exact bounds and is shown.
        /// Showing it raises the slideshow's own VisibleChanged, but with Visible true that handler
        /// does nothing, so the two handlers do not bounce back and forth.
        /// </summary>
        void _listView_VisibleChanged(object sender, EventArgs e)
        {
            UListView senderAsUListView = sender as UListView;
            if (!senderAsUListView.Visible)
            {
                this._slideShowView.Left = _listView.Left;
                this._slideShowView.Top = _listView.Top;
                this._slideShowView.Width = _listView.Width;
                this._slideShowView.Height = _listView.Height;
                this._slideShowView.Visible = true;
            }
        }

        /// <summary>
        /// Mirror of the list handler: a hidden slideshow hands its bounds back to the list view,
        /// which is then shown.
        /// </summary>
        void _slideShowView_VisibleChanged(object sender, EventArgs e)
        {
            USildeShowMiniView senderAsUSlideShow = sender as USildeShowMiniView;
            if (!senderAsUSlideShow.Visible)
            {
                this._listView.Left = _slideShowView.Left;
                this._listView.Top = _slideShowView.Top;
                this._listView.Width = _slideShowView.Width;
                this._listView.Height = _slideShowView.Height;
                this._listView.Visible = true;
            }
        }

        /// <summary>
        /// Both views get the same Left and Height, so whichever one is visible lands in the same
        /// place, and the hidden one stays aligned for when it is shown.
        /// </summary>
        public override void AdjustChildControls()
        {
            try
            {
                base.AdjustChildControls();

                _listView.Left = _vSplitter.Left + _vSplitter.Width + 1;
                _listView.Height = _mainPanel.Height - UAppPanelBase.BottomHorizontalBandHeight;

                _slideShowView.Left = _vSplitter.Left + _vSplitter.Width + 1;
                _slideShowView.Height = _mainPanel.Height - UAppPanelBase.BottomHorizontalBandHeight;
            }
            catch { }
        }
    }

    /// <summary>
    /// Manages a music panel where a library list, a download list and a store panel share one
    /// area. When any of them is hidden, the other two copy its bounds. Unlike the photo and video
    /// managers, this class sets no Visible property.
    /// </summary>
    public class MyMusicPanelUIManager : PanelUIManager
    {
        protected UListView _listView;
        protected UListView _downloadView;
        protected UHeaderPanelOneBrush _storePanel;

        public MyMusicPanelUIManager(UPanelMusic musicPanel, Splitter vSplitter, UListView listView, UListView downloadView, UHeaderPanelOneBrush storePanel)
            : base(musicPanel, vSplitter)
        {
            try
            {
                _listView = listView;
                _downloadView = downloadView;
                _storePanel = storePanel;

                _listView.VisibleChanged += new EventHandler(_listView_VisibleChanged);
                _downloadView.VisibleChanged += new EventHandler(_downloadView_VisibleChanged);
                _storePanel.VisibleChanged += new EventHandler(_storePanel_VisibleChanged);
            }
            catch { }
        }

        void _listView_VisibleChanged(object sender, EventArgs e)
        {
            UListView senderAsUListView = sender as UListView;
            if (!senderAsUListView.Visible)
            {
                // Chained assignments run right to left: the store panel takes the list's value
                // first, and the download view then takes that same value.
                this._downloadView.Left = this._storePanel.Left = _listView.Left;
                this._downloadView.Top = this._storePanel.Top = _listView.Top;
                this._downloadView.Width = this._storePanel.Width = _listView.Width;
                this._downloadView.Height = this._storePanel.Height = _listView.Height;
            }
        }

        void _downloadView_VisibleChanged(object sender, EventArgs e)
        {
            UListView senderAsUListView = sender as UListView;
            if (!senderAsUListView.Visible)
            {
                this._storePanel.Left = this._listView.Left = _downloadView.Left;
                this._storePanel.Top = this._listView.Top = _downloadView.Top;
                this._storePanel.Width = this._listView.Width = _downloadView.Width;
                this._storePanel.Height = this._listView.Height = _downloadView.Height;
            }
        }

        void _storePanel_VisibleChanged(object sender, EventArgs e)
        {
            UHeaderPanelOneBrush senderAsUHeaderPanel = sender as UHeaderPanelOneBrush;
            if (!senderAsUHeaderPanel.Visible)
            {
                this._listView.Left = this._downloadView.Left = _storePanel.Left;
                this._listView.Top = this._downloadView.Top = _storePanel.Top;
                this._listView.Width = this._downloadView.Width = _storePanel.Width;
                this._listView.Height = this._downloadView.Height = _storePanel.Height;
            }
        }

        public override void AdjustChildControls()
        {
            try
            {
                base.AdjustChildControls();

                // All three views share one Left and one Height, each computed once per chained
                // statement with the same formula as the single-list manager.
                _listView.Left = _downloadView.Left = _storePanel.Left = _vSplitter.Left + _vSplitter.Width + 1;
                _listView.Height = _downloadView.Height = _storePanel.Height = _mainPanel.Height - UAppPanelBase.BottomHorizontalBandHeight;
            }
            catch { }
        }
    }



    
    /// <summary>
    /// Works like the photos manager, pairing the list view with the video player: hiding either
    /// one moves the other into its bounds and shows it.
    /// </summary>
    public class MyVideosPanelUIManager : PanelUIManager
    {
        protected UListView _listView;
        protected UdVideoPlayer _videoPlayer;

        public MyVideosPanelUIManager(UPanelVideos videoPanel, Splitter vSplitter, UListView listView, UdVideoPlayer videoPlayer)
            : base(videoPanel, vSplitter)
        {
            try
            {
                _listView = listView;
                _videoPlayer = videoPlayer;
                _listView.VisibleChanged += new EventHandler(_listView_VisibleChanged);
                _videoPlayer.VisibleChanged += new EventHandler(_videoPlayer_VisibleChanged);
            }
            catch { }
        }

        void _listView_VisibleChanged(object sender, EventArgs e)
        {
            UListView senderAsUListView = sender as UListView;
            if (!senderAsUListView.Visible)
            {
                this._videoPlayer.Left = _listView.Left;
                this._videoPlayer.Top = _listView.Top;
                this._videoPlayer.Width = _listView.Width;
                this._videoPlayer.Height = _listView.Height;
                this._videoPlayer.Visible = true;
            }
        }

        void _videoPlayer_VisibleChanged(object sender, EventArgs e)
        {
            UdVideoPlayer senderAsVideoPlayer = sender as UdVideoPlayer;
            if (!senderAsVideoPlayer.Visible)
            {
                this._listView.Left = _videoPlayer.Left;
                this._listView.Top = _videoPlayer.Top;
                this._listView.Width = _videoPlayer.Width;
                this._listView.Height = _videoPlayer.Height;
                this._listView.Visible = true;
            }
        }

        public override void AdjustChildControls()
        {
            try
            {
                base.AdjustChildControls();

                _listView.Left = _vSplitter.Left + _vSplitter.Width + 1;
                _listView.Height = _mainPanel.Height - UAppPanelBase.BottomHorizontalBandHeight;

                _videoPlayer.Left = _vSplitter.Left + _vSplitter.Width + 1;
                _videoPlayer.Height = _mainPanel.Height - UAppPanelBase.BottomHorizontalBandHeight;
            }
            catch { }
        }
    }
}
