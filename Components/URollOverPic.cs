using System.Drawing;
using System.Windows.Forms;

namespace urDrive.Components
{
    /// <summary>
    /// The picture of a rollover banner, with the two short captions the sections print on it:
    /// the Norton one at the bottom left and the browse one at the bottom right.
    /// </summary>
    public class URollOverPic : UserControl
    {
        private string _subTitleNorton = string.Empty;
        private string _subTitleBrowse = string.Empty;

        public URollOverPic()
        {
            this.DoubleBuffered = true;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Font = new Font("Arial", 8.25F, FontStyle.Bold);
        }

        public string SubTitleNorton
        {
            get { return _subTitleNorton; }
            set { _subTitleNorton = value; Invalidate(); }
        }

        public string SubTitleBrowse
        {
            get { return _subTitleBrowse; }
            set { _subTitleBrowse = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle band = new Rectangle(6, this.Height - 22, this.Width - 12, 18);
            TextRenderer.DrawText(e.Graphics, _subTitleNorton, this.Font, band, Color.White, TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            TextRenderer.DrawText(e.Graphics, _subTitleBrowse, this.Font, band, Color.White, TextFormatFlags.Right | TextFormatFlags.EndEllipsis);
        }
    }
}
