using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// The middle piece of an image button: its picture with the caption centred on it, in a box
    /// of stringW x stringH (the caption's measured size).
    /// </summary>
    public class UdPicboxForEULA : PictureBox
    {
        public int stringW;
        public int stringH;
        private Font _textFont = new Font("Arial", 9F, FontStyle.Bold);
        private Color _textColor = Color.White;

        public UdPicboxForEULA(IContainer container)
        {
            container.Add(this);
            BackgroundImageLayout = ImageLayout.Stretch;
        }

        [Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        public Font TextFont
        {
            get { return _textFont; }
            set { _textFont = value; Invalidate(); }
        }

        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (string.IsNullOrEmpty(Text))
            {
                return;
            }
            Size size = stringW > 0 ? new Size(stringW, stringH) : TextRenderer.MeasureText(Text, _textFont);
            Rectangle rect = new Rectangle((Width - size.Width) / 2, (Height - size.Height) / 2, size.Width, size.Height);
            TextRenderer.DrawText(pe.Graphics, Text, _textFont, rect, _textColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
