using System;
using System.Drawing;
using System.Windows.Forms;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// The balloon under the import button: "Import files" and "Import folder" raise ImportFiles
    /// and ImportFolder. One balloon serves the whole program.
    /// </summary>
    public class frmTooltips : Form
    {
        private static frmTooltips _instance;
        private LinkLabel _lnkImportFiles;
        private LinkLabel _lnkImportFolder;

        public event ImportFilesEventHandler ImportFiles;
        public event ImportFolderEventHandler ImportFolder;

        public static frmTooltips GetInstance()
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new frmTooltips();
            }
            return _instance;
        }

        private frmTooltips()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.FromArgb(32, 32, 32);
            ClientSize = new Size(150, 46);
            _lnkImportFiles = NewLink(4, LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_FILES"));
            _lnkImportFolder = NewLink(24, LocalizationWrapper.GetLocalizationText("COMMON_STR_IMPORT_FOLDERS"));
            _lnkImportFiles.LinkClicked += new LinkLabelLinkClickedEventHandler(_lnkImportFiles_LinkClicked);
            _lnkImportFolder.LinkClicked += new LinkLabelLinkClickedEventHandler(_lnkImportFolder_LinkClicked);
            Deactivate += new EventHandler(frmTooltips_Deactivate);
        }

        private LinkLabel NewLink(int nTop, string strText)
        {
            LinkLabel link = new LinkLabel();
            link.Text = strText;
            link.LinkColor = Color.White;
            link.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            link.SetBounds(8, nTop, 138, 18);
            Controls.Add(link);
            return link;
        }

        /// <summary>
        /// Places the balloon under the control, on the owner form.
        /// </summary>
        public void setBalloonPosition(Form owner, Control control)
        {
            Owner = owner;
            Location = control.PointToScreen(new Point(0, control.Height));
        }

        private void _lnkImportFiles_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Hide();
            if (ImportFiles != null)
            {
                ImportFiles(this, EventArgs.Empty);
            }
        }

        private void _lnkImportFolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Hide();
            if (ImportFolder != null)
            {
                ImportFolder(this, EventArgs.Empty);
            }
        }

        private void frmTooltips_Deactivate(object sender, EventArgs e)
        {
            Hide();
        }
    }
}
