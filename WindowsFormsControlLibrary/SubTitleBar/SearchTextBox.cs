/*
 * Builds a pill-shaped search field from a borderless text box, a grey label laid over it as the
 * hint, and an image button at the right. One handler serves both the text box's TextChanged and
 * WaterMarkTextChanged, so the hint label is refreshed whether the user types or the owner changes
 * the hint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary.SubTitleBar
{
    /// <summary>
    /// The search field: a rounded box with a text box and a search button. Text reads what the
    /// user typed; setting it sets the grey hint shown while the box is empty (the category).
    /// </summary>
    public class SearchTextBox : UserControl
    {
        public WaterMarkTextBox txtBoxs;
        public PictureBox SearchButton;
        private Label _lblWaterMark;

        public SearchTextBox()
        {
            txtBoxs = new WaterMarkTextBox();
            SearchButton = new PictureBox();
            _lblWaterMark = new Label();
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint
                     | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            txtBoxs.BorderStyle = BorderStyle.None;
            txtBoxs.Font = new Font("Arial", 8.25F);
            txtBoxs.ForeColor = Color.FromArgb(75, 67, 65);
            txtBoxs.BackColor = Color.White;
            txtBoxs.TextChanged += new EventHandler(txtBoxs_Changed);
            txtBoxs.WaterMarkTextChanged += new EventHandler(txtBoxs_Changed);
            _lblWaterMark.AutoSize = false;
            _lblWaterMark.BackColor = Color.White;
            _lblWaterMark.ForeColor = Color.DarkGray;
            _lblWaterMark.Font = txtBoxs.Font;
            // The label covers the text box, so a click on the hint would not reach the box; the
            // handler passes the focus on.
            _lblWaterMark.Click += new EventHandler(_lblWaterMark_Click);
            SearchButton.Size = new Size(16, 16);
            SearchButton.SizeMode = PictureBoxSizeMode.CenterImage;
            SearchButton.Image = Properties.Resources.search_button;
            SearchButton.Cursor = Cursors.Hand;
            SearchButton.BackColor = Color.Transparent;
            Controls.Add(_lblWaterMark);
            Controls.Add(txtBoxs);
            Controls.Add(SearchButton);
            // Keeps the label above the text box so that, while it is visible, it hides the empty
            // box.
            _lblWaterMark.BringToFront();
        }

        /// <summary>
        /// Reading Text back after setting it gives the typed text, not the value that was set.
        /// </summary>
        public override string Text
        {
            get { return txtBoxs.Text; }
            set { txtBoxs.WaterMarkText = value; }
        }

        public void ClearText()
        {
            // Raises TextChanged, which shows the hint again if one is set.
            txtBoxs.Text = string.Empty;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // The button sits 3 px from the right edge and is centred vertically; the text box
            // runs from x 6 to 2 px before the button. At a width of 200 the button's Left is 181
            // and the text box is 173 wide. Math.Max keeps the top at least 0 and the width at
            // least 1 in a small control.
            SearchButton.Location = new Point(Width - SearchButton.Width - 3, (Height - SearchButton.Height) / 2);
            txtBoxs.SetBounds(6, Math.Max(0, (Height - txtBoxs.Height) / 2), Math.Max(1, SearchButton.Left - 8), txtBoxs.Height);
            _lblWaterMark.Bounds = txtBoxs.Bounds;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = GDIHelper.CreateGraphicsPath(0, 0, Width - 1, Height - 1, Height / 2))
            {
                e.Graphics.FillPath(Brushes.White, path);
                e.Graphics.DrawPath(Pens.Gray, path);
            }
        }

        private void txtBoxs_Changed(object sender, EventArgs e)
        {
            _lblWaterMark.Text = txtBoxs.WaterMarkText;
            // With a hint and no typed text the label shows; one typed character, or an empty
            // hint, hides it.
            _lblWaterMark.Visible = txtBoxs.Text.Length == 0 && txtBoxs.WaterMarkText.Length > 0;
        }

        private void _lblWaterMark_Click(object sender, EventArgs e)
        {
            txtBoxs.Focus();
        }
    }

    /// <summary>
    /// A text box with a hint, WaterMarkText, that its owner shows while the box is empty.
    /// </summary>
    public class WaterMarkTextBox : TextBox
    {
        private string _strWaterMark = string.Empty;

        public event EventHandler WaterMarkTextChanged;

        public string WaterMarkText
        {
            get { return _strWaterMark; }
            set
            {
                // Null becomes empty so the owner can read Length without a check; the event fires
                // on every set, even when the value is unchanged.
                _strWaterMark = value ?? string.Empty;
                if (WaterMarkTextChanged != null)
                {
                    WaterMarkTextChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
