using System.Drawing;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// The page area of the news, store and partner screens: the prinoDor UdBrowser, whose own
    /// scroll bars are hidden, with the program's vertical scroll bar beside it.
    /// </summary>
    public class UBrowser : UserControl
    {
        private UdBrowser _browser;
        private UdScrollBarEx _vScrollBar;
        private int _nScrollMinHeight;

        public UBrowser()
        {
            _vScrollBar = new UdScrollBarEx();
            _vScrollBar.Dock = DockStyle.Right;
            _vScrollBar.Visible = false;
            _browser = new UdBrowser();
            _browser.Dock = DockStyle.Fill;
            _browser.VerticalScrollBar = _vScrollBar;
            this.Controls.Add(_browser);
            this.Controls.Add(_vScrollBar);
        }

        public UdBrowser GetBrowser()
        {
            return _browser;
        }

        /// <summary>
        /// The page area is never shorter than this; a shorter screen scrolls it.
        /// </summary>
        public int ScrollMinHeight
        {
            get { return _nScrollMinHeight; }
            set
            {
                _nScrollMinHeight = value;
                this.AutoScroll = value > 0;
                this.AutoScrollMinSize = new Size(0, value);
            }
        }
    }
}
