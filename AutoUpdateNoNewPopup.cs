/*
 * Shows the "already on the current version" dialog. The constructor builds the designer layout
 * first. It then replaces the label's default text with a localized template filled with the
 * supplied version string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using urDrive.WindowsFormsControlLibrary;
using urDrive.Utility;
namespace urDrive
{
    public class AutoUpdateNoNewPopup : UdDialogBase
    {
        /// <summary>
        /// Designer sizing lets this label wrap up to 300 by 85 pixels, so a long localized message
        /// grows the label instead of running off the dialog.
        /// </summary>
        private Label label_update_version;

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_update_version = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_update_version
            // 
            this.label_update_version.AutoSize = true;
            this.label_update_version.BackColor = System.Drawing.Color.Transparent;
            this.label_update_version.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_update_version.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label_update_version.Location = new System.Drawing.Point(30, 61);
            this.label_update_version.MaximumSize = new System.Drawing.Size(300, 85);
            this.label_update_version.Name = "label_update_version";
            this.label_update_version.Size = new System.Drawing.Size(291, 14);
            this.label_update_version.TabIndex = 22;
            this.label_update_version.Text = "This version of urDrive software {0} is the current version.";
            // 
            // AutoUpdateNoNewPopup
            // 
            this.Alaph = 255D;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(336, 137);
            this.Controls.Add(this.label_update_version);
            this.DoubleBuffered = true;
            this.Name = "AutoUpdateNoNewPopup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PopUpBox";
            this.ResumeLayout(false);
            this.PerformLayout();

        } 
        #endregion

        public AutoUpdateNoNewPopup(string cur_ver)
        {
            InitializeComponent();

            try
            {
                string temp = LocalizationWrapper.GetLocalizationText("AUTOUPDATE_POPUP_NO");
                // The template's {0} slot receives cur_ver. If the lookup or the formatting
                // throws, the catch leaves the designer text, with its literal {0}, on the label.
                temp = string.Format(temp, cur_ver);
                this.label_update_version.Text = temp;
            }
            catch (Exception)
            {
            }
        }
    } 
}
