/*
 * Adds a background with adjustable alpha and optional rounded corners to a list box. The corners
 * come from clipping the control's Region to a rounded path, rebuilt whenever the radius or the
 * size changes.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// An owner-drawn list with rounded corners, whose background is BackColor at the alpha
    /// BackAlpha.
    /// </summary>
    public class UdListBox : ListBox
    {
        private int _nBackAlpha = 255;
        private int _nRadius = 0;

        public UdListBox()
        {
            // Needed so a BackAlpha below 255 can be assigned to BackColor without an exception.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public int BackAlpha
        {
            get { return _nBackAlpha; }
            set
            {
                _nBackAlpha = value;
                BackColor = Color.FromArgb(value, BackColor);
            }
        }

        public int CustomizeRoundRadius
        {
            get { return _nRadius; }
            set { _nRadius = value; UpdateRegion(); }
        }

        /// <summary>
        /// The size of the items' font.
        /// </summary>
        public float CustomizeTextFontSize
        {
            get { return Font.Size; }
            // A font cannot change size in place, so a new one is built with the same family and
            // style.
            set { Font = new Font(Font.FontFamily, value, Font.Style); }
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            UpdateRegion();
        }

        private void UpdateRegion()
        {
            // Does nothing while the radius is 0 or the control has no area.
            if (_nRadius > 0 && Width > 0 && Height > 0)
            {
                using (GraphicsPath path = GDIHelper.CreateGraphicsPath(0, 0, Width, Height, _nRadius))
                {
                    Region = new Region(path);
                }
            }
        }
    }
}
