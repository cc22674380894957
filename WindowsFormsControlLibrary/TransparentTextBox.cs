/*
 * Extends a text box so its background can be partly transparent and so an external scroll bar can
 * drive its vertical position. The bound bar's Maximum is kept at the index of the last line
 * whenever the text changes, and moving the bar jumps the caret to the start of the chosen line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// A text box whose background is BackColor at the alpha BackAlpha (0: the parent shows
    /// through). A bound VerticalScrollBar follows the text's lines and scrolls them.
    /// </summary>
    public class TransparentTextBox : TextBox
    {
        private int _nBackAlpha = 255;
        private UdScrollBarEx _vScrollBar;

        public TransparentTextBox()
        {
            // Without this style, assigning a BackColor with alpha below 255 throws, and BackAlpha
            // relies on that assignment.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public int BackAlpha
        {
            get { return _nBackAlpha; }
            set
            {
                _nBackAlpha = value;
                // Keeps the current colour's red, green and blue and replaces only its alpha.
                BackColor = Color.FromArgb(value, BackColor);
            }
        }

        public UdScrollBarEx HorizontalScrollBar { get; set; }

        public UdScrollBarEx VerticalScrollBar
        {
            get { return _vScrollBar; }
            set
            {
                if (_vScrollBar != null)
                {
                    // Unhooks the old bar so it no longer scrolls this box once another bar is
                    // bound.
                    _vScrollBar.Scroll -= new ScrollEventHandler(VerticalScrollBar_Scroll);
                }
                _vScrollBar = value;
                if (_vScrollBar != null)
                {
                    _vScrollBar.Scroll += new ScrollEventHandler(VerticalScrollBar_Scroll);
                    UpdateVerticalScrollBar();
                }
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            UpdateVerticalScrollBar();
        }

        private void UpdateVerticalScrollBar()
        {
            if (_vScrollBar != null)
            {
                // Line indexes start at 0, so text of three lines gives Maximum 2 and empty text
                // gives 0.
                _vScrollBar.Maximum = Math.Max(0, GetLineFromCharIndex(TextLength));
            }
        }

        private void VerticalScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            int nChar = GetFirstCharIndexFromLine(_vScrollBar.Value);
            // A line the text no longer has yields -1 and is ignored.
            if (nChar >= 0)
            {
                Select(nChar, 0);
                ScrollToCaret();
            }
        }
    }
}
