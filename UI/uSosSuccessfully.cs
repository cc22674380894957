/*
 * Confirmation panel that shows a user name and password, and on its button starts a client
 * program, then notifies subscribers of SuccessfullClicked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using urDrive.Utility;
using System.Diagnostics;

namespace urDrive.UI
{
    public partial class uSosSuccessfully : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Backing delegate for SuccessfullClicked, combined and removed through the custom
        /// accessors.
        /// </summary>
        private System.EventHandler h;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblpwd;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblname;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox picSos;
        private System.Windows.Forms.PictureBox pictureBox1;

        public event EventHandler SuccessfullClicked
        {
            add
            {
                h += value;
            }
            remove
            {
                h -= value;
            }
        }
        public uSosSuccessfully()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both values are shown as plain label text.
        /// </summary>
        public uSosSuccessfully(string username, string Passeword)
        {
            InitializeComponent();
            lblname.Text = username;
            lblpwd.Text = Passeword;
        }

        /// <summary>
        /// With no subscriber, the click does nothing at all. Otherwise it starts the program at
        /// Constants.strResourcesFull_LansatecClient if that file exists, or else shows the
        /// InfoSOSapplication message. In both cases it then raises the event.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (h != null)
            {
                string path = Constants.strResourcesFull_LansatecClient;

                FileInfo fi = new FileInfo(path);

                if (fi.Exists)
                {
                    Process.Start(path);
                }
                else
                {
                    SystemInfo.SysInformation(SystemInfo.MyResManager.GetString("InfoSOSapplication", SystemInfo.MyCulture));
                }
                h.Invoke(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
