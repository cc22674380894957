using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// Shows a read-only rich text document, the licence: InitRtfText loads the file and
    /// DataBind shows it from its start.
    /// </summary>
    public class UdPlainTextViewer : UdUserControlBase
    {
        private UdRichTextBox _richTextBox;

        public UdPlainTextViewer()
        {
            _richTextBox = new UdRichTextBox();
            _richTextBox.Dock = DockStyle.Fill;
            _richTextBox.ReadOnly = true;
            _richTextBox.BorderStyle = BorderStyle.None;
            _richTextBox.ScrollBars = RichTextBoxScrollBars.Vertical;
            _richTextBox.BackColor = Color.FromArgb(11, 28, 48);
            _richTextBox.ForeColor = Color.White;
            this.Controls.Add(_richTextBox);
        }

        /// <summary>
        /// Loads the rich text file; with no such file the text stays as it is.
        /// </summary>
        public void InitRtfText(string path)
        {
            if (File.Exists(path))
            {
                _richTextBox.LoadFile(path, RichTextBoxStreamType.RichText);
            }
        }

        /// <summary>
        /// Shows the document from its start.
        /// </summary>
        public void DataBind()
        {
            _richTextBox.SelectionStart = 0;
            _richTextBox.ScrollToCaret();
        }

        public void refreshPanel()
        {
            this.Invalidate(true);
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);
            _richTextBox.Focus();
        }
    }
}
