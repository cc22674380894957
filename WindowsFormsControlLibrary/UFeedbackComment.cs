/*
 * Wraps a borderless multi-line TransparentTextBox that fills the control and exposes its text,
 * scroll bars, length limit, font and colour as its own properties. Its background is rebuilt from
 * four stored colour components each time one of them is set, and its text changes are re-raised
 * as this control's TextChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// The feedback dialog's comment box: a multi-line text box on a background of the given
    /// colour components, inside a one-pixel frame. It raises TextChanged as the text changes.
    /// </summary>
    public class UFeedbackComment : UserControl
    {
        private TransparentTextBox _textBox;
        private int _a;
        private int _r;
        private int _g;
        private int _b;

        public UFeedbackComment()
        {
            _textBox = new TransparentTextBox();
            _textBox.Multiline = true;
            _textBox.BorderStyle = BorderStyle.None;
            _textBox.Dock = DockStyle.Fill;
            _textBox.TextChanged += new EventHandler(_textBox_TextChanged);
            Controls.Add(_textBox);
            // The components all start at 0, so the first background is fully transparent black.
            SetBackColor();
        }

        public string InputText
        {
            get { return _textBox.Text; }
            set { _textBox.Text = value; }
        }

        public ScrollBars TextScrollBar
        {
            get { return _textBox.ScrollBars; }
            set { _textBox.ScrollBars = value; }
        }

        public int MaxTextLegth
        {
            get { return _textBox.MaxLength; }
            set { _textBox.MaxLength = value; }
        }

        public Color TextColor
        {
            get { return _textBox.ForeColor; }
            set { _textBox.ForeColor = value; }
        }

        public Font TextFont
        {
            get { return _textBox.Font; }
            set { _textBox.Font = value; }
        }

        public int ColorComponent_A
        {
            get { return _a; }
            // Each component setter rebuilds the colour at once, so Color.FromArgb throws if the
            // value is outside 0 to 255.
            set { _a = value; SetBackColor(); }
        }

        public int Colorcomponent_R
        {
            get { return _r; }
            set { _r = value; SetBackColor(); }
        }

        public int Colorcomponent_G
        {
            get { return _g; }
            set { _g = value; SetBackColor(); }
        }

        public int Colorcomponent_B
        {
            get { return _b; }
            set { _b = value; SetBackColor(); }
        }

        private void SetBackColor()
        {
            _textBox.BackColor = Color.FromArgb(_a, _r, _g, _b);
        }

        private void _textBox_TextChanged(object sender, EventArgs e)
        {
            // Re-raising through OnTextChanged makes this control, not the inner box, the sender
            // that subscribers see.
            OnTextChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(Color.FromArgb(98, 98, 98)))
            {
                // The frame is drawn one pixel in from the right and bottom so it stays within the
                // client area; the pen is disposed after each paint.
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
