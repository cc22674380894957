/*
 * Builds a read-only, borderless, dark text box below the dialog's title area, sizes the window to
 * fit it, and loads the given RTF file into it. Anchoring on all four sides makes the box grow and
 * shrink with the form.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// Shows a licence agreement from an RTF file, under the dialog's title.
    /// </summary>
    public class OpenSourceLicPop : UdDialogBase
    {
        private RichTextBox _rtbLicense;

        public OpenSourceLicPop(string strRtfPath)
        {
            _rtbLicense = new RichTextBox();
            _rtbLicense.ReadOnly = true;
            _rtbLicense.BorderStyle = BorderStyle.None;
            _rtbLicense.BackColor = Color.FromArgb(32, 32, 32);
            _rtbLicense.ForeColor = Color.White;
            // Sits 8 pixels under the title area. With margins, its 380-pixel height fits the
            // client height of TitleHeight + 400 set below.
            _rtbLicense.SetBounds(12, TitleHeight + 8, 476, 380);
            _rtbLicense.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ClientSize = new Size(500, TitleHeight + 400);
            Controls.Add(_rtbLicense);
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            // A missing path leaves the box empty instead of reaching LoadFile.
            if (File.Exists(strRtfPath))
            {
                _rtbLicense.LoadFile(strRtfPath, RichTextBoxStreamType.RichText);
            }
        }
    }
}
