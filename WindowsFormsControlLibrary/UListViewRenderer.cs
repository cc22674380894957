using System.Drawing;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// Draws what the list panel shares with its frame: the horizontal scroll bar's range, the
    /// lasso and the corner where the two scroll bars meet.
    /// </summary>
    public class UListViewRenderer
    {
        protected UListViewExtendedProperties _extendedProperties;
        protected UListViewColumnHeader _columnHeader;
        protected UListViewPanel _listViewPanel;
        protected UdScrollBarEx _hScrollBar;
        protected UdScrollBarEx _vScrollBar;
        private bool _bIgnoreHScrollBarEvent;

        public Brush LassoSelectionBrush = new SolidBrush(Color.FromArgb(40, 255, 255, 255));
        public Pen LassoSelectionPen = new Pen(Color.FromArgb(160, 255, 255, 255));

        public UListViewRenderer(UListViewExtendedProperties extendedProperties, UListViewColumnHeader columnHeader,
                                 UListViewPanel listViewPanel, UdScrollBarEx hScrollBar, UdScrollBarEx vScrollBar)
        {
            _extendedProperties = extendedProperties;
            _columnHeader = columnHeader;
            _listViewPanel = listViewPanel;
            _hScrollBar = hScrollBar;
            _vScrollBar = vScrollBar;
        }

        /// <summary>
        /// True while the renderer itself moves the horizontal bar, so that the list does not
        /// repaint for it.
        /// </summary>
        public bool IgnoreHScrollBarEvent
        {
            get { return _bIgnoreHScrollBarEvent; }
        }

        /// <summary>
        /// Shows the horizontal bar while the columns are wider than the panel, with the overflow
        /// as its range; otherwise puts the columns back at 0 and hides it. Runs on the bar's
        /// thread.
        /// </summary>
        public void RenderHorizontalScrollBar()
        {
            if (_hScrollBar.InvokeRequired)
            {
                _hScrollBar.Invoke(new MethodInvoker(RenderHorizontalScrollBar));
                return;
            }
            int nColumnsWidth = 0;
            foreach (UListViewColumnDescriptor cd in _extendedProperties.ColumnDescriptors)
            {
                nColumnsWidth += cd.Width;
            }
            int nAvailableWidth = _columnHeader.Width - (_vScrollBar.Visible ? _vScrollBar.Width : 0);
            _bIgnoreHScrollBarEvent = true;
            try
            {
                if (_listViewPanel.DisplayMode == UListViewDisplayMode.Details && nColumnsWidth > nAvailableWidth)
                {
                    _hScrollBar.Minimum = 0;
                    _hScrollBar.Maximum = nColumnsWidth - nAvailableWidth;
                    _hScrollBar.SmallChange = 10;
                    _hScrollBar.LargeChange = nAvailableWidth;
                    _extendedProperties.LeftLogicalPixel = _hScrollBar.Value;
                    _hScrollBar.Visible = true;
                }
                else
                {
                    _extendedProperties.LeftLogicalPixel = 0;
                    _hScrollBar.Value = 0;
                    _hScrollBar.Visible = false;
                }
            }
            finally
            {
                _bIgnoreHScrollBarEvent = false;
            }
        }

        /// <summary>
        /// Fills the square at the panel's bottom right that neither bar covers.
        /// </summary>
        public void DrawIntersectionOfScrollBars(Graphics g)
        {
            if (_vScrollBar.Visible && _hScrollBar.Visible)
            {
                using (Brush brush = new SolidBrush(_vScrollBar.TrackBackColor))
                {
                    g.FillRectangle(brush, _listViewPanel.Width - _vScrollBar.Width, _listViewPanel.Height - _hScrollBar.Height,
                                    _vScrollBar.Width, _hScrollBar.Height);
                }
            }
        }
    }
}
