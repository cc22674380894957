using System.Drawing;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// A user control over a black background whose alpha is ColorComponent_A (0 leaves the
    /// parent showing through).
    /// </summary>
    public class UdUserControlBase : UserControl
    {
        private int _nColorComponentA = 0;

        public UdUserControlBase()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public int ColorComponent_A
        {
            get { return _nColorComponentA; }
            set { _nColorComponentA = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (_nColorComponentA > 0)
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(_nColorComponentA, 0, 0, 0)))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
        }
    }
}
