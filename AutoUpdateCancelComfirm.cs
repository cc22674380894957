/*
 * Shows a yes/no prompt about cancelling an update download, with a checkbox to stop showing it.
 * The constructor builds the designer controls. InitLanguage then replaces their texts, lines up
 * the buttons, widens the form if needed and centres the label. Each button first runs
 * checkUserSelection, which turns the prompt off in the config and saves it only when the box is
 * ticked, and then sets DialogResult to No or Yes. Yes also records the caller's selection key and
 * the current time when the caller passed true for the remind flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive
{
    /// <summary>
    /// Asks whether to cancel a running update download and can remember the answer so it is not
    /// shown again.
    /// </summary>
    public class AutoUpdateCancelComfirm : UdDialogBase
    {
        #region private fields
        Label _labelComfirmation;
        /// <summary>
        /// Labelled No by InitLanguage and set as the form's CancelButton, so Escape also runs its
        /// Click handler.
        /// </summary>
        UdButton _butCancel;
        /// <summary>
        /// Labelled Yes by InitLanguage and set as AcceptButton, so Enter also runs its Click
        /// handler.
        /// </summary>
        UdButton _butSignOut;
        private CheckBox checkBox1;
        private bool remindMeChecked;

        #endregion
        #region Win Form Designer Control

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._labelComfirmation = new System.Windows.Forms.Label();
            this._butCancel = new urDrive.WindowsFormsControlLibrary.UdButton();
            this._butSignOut = new urDrive.WindowsFormsControlLibrary.UdButton();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // _labelComfirmation
            // 
            this._labelComfirmation.BackColor = System.Drawing.Color.Transparent;
            this._labelComfirmation.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._labelComfirmation.ForeColor = System.Drawing.Color.WhiteSmoke;
            this._labelComfirmation.Location = new System.Drawing.Point(26, 36);
            this._labelComfirmation.Name = "_labelComfirmation";
            this._labelComfirmation.Size = new System.Drawing.Size(283, 51);
            this._labelComfirmation.TabIndex = 0;
            this._labelComfirmation.Text = "comfirmation";
            this._labelComfirmation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _butCancel
            // 
            this._butCancel.AutoEllipsis = true;
            this._butCancel.ButtonStyle = urDrive.WindowsFormsControlLibrary.UdButton.BackgroundColorStyle.Silver;
            this._butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._butCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._butCancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._butCancel.ForeColor = System.Drawing.Color.White;
            this._butCancel.Location = new System.Drawing.Point(169, 104);
            this._butCancel.Name = "_butCancel";
            this._butCancel.NeedExtendAutoMatic = true;
            this._butCancel.Radius = 5;
            this._butCancel.Size = new System.Drawing.Size(70, 23);
            this._butCancel.TabIndex = 25;
            this._butCancel.Text = "Cancel";
            this._butCancel.UseVisualStyleBackColor = true;
            this._butCancel.Click += new System.EventHandler(this._butCancel_Click);
            // 
            // _butSignOut
            // 
            this._butSignOut.AutoEllipsis = true;
            this._butSignOut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this._butSignOut.ButtonStyle = urDrive.WindowsFormsControlLibrary.UdButton.BackgroundColorStyle.Green;
            this._butSignOut.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._butSignOut.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._butSignOut.ForeColor = System.Drawing.Color.White;
            this._butSignOut.Location = new System.Drawing.Point(83, 104);
            this._butSignOut.Name = "_butSignOut";
            this._butSignOut.NeedExtendAutoMatic = true;
            this._butSignOut.Radius = 5;
            this._butSignOut.Size = new System.Drawing.Size(70, 23);
            this._butSignOut.TabIndex = 24;
            this._butSignOut.Text = "Sign Out";
            this._butSignOut.UseVisualStyleBackColor = true;
            this._butSignOut.Click += new System.EventHandler(this._butSignOut_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.BackColor = System.Drawing.Color.Transparent;
            this.checkBox1.Font = new System.Drawing.Font("Arial", 9F);
            this.checkBox1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.checkBox1.Location = new System.Drawing.Point(83, 143);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(85, 19);
            this.checkBox1.TabIndex = 26;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = false;
            // 
            // AutoUpdateCancelComfirm
            // 
            this.AcceptButton = this._butSignOut;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._butCancel;
            this.ClientSize = new System.Drawing.Size(338, 173);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this._butSignOut);
            this.Controls.Add(this._butCancel);
            this.Controls.Add(this._labelComfirmation);
            this.Name = "AutoUpdateCancelComfirm";
            this.ShowInTaskbar = false;
            this.Text = "Sign Out";
            this.TilteText = "Sign Out";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Privatge Field

        /// <summary>
        /// The constructor always replaces this default with its argument, and Yes copies it to
        /// userUpdateChoose.
        /// </summary>
        string userCurrentSelectionKey = "None";
        #endregion
        /// <summary>
        ///  Constructor
        /// </summary>
        public AutoUpdateCancelComfirm(string currentUserSlectionKey, bool userCheckedRemindme)
        {
            InitializeComponent();
            // Must run after InitializeComponent because it overwrites the designer texts and lays
            // out by their sizes.
            InitLanguage();
            userCurrentSelectionKey = currentUserSlectionKey;

            // This flag, not the checkbox, decides whether Yes stores the selection key.
            remindMeChecked = userCheckedRemindme;
        }

        void InitLanguage()
        {
            _labelComfirmation.Text = LocalizationWrapper.GetLocalizationText("AUTOUPDATE_NEWVERSION_CANCEL_DOWNMSG");
            _butSignOut.Text = LocalizationWrapper.GetLocalizationText("URDRIVE_SYSTEM_BUTTON_YES");
            _butCancel.Text = LocalizationWrapper.GetLocalizationText("URDRIVE_SYSTEM_BUTTON_NO");
            TilteText = LocalizationWrapper.GetLocalizationText("AUTOUPDATE_POPUP_CONFIRM");
            checkBox1.Text = LocalizationWrapper.GetLocalizationText("AUTOUPDATE_NEWVERSION_DONTSHOW");
            // Runs after the localized texts are set, placing No 10 pixels right of Yes's current
            // right edge.
            _butCancel.Left = _butSignOut.Right + 10;
            // Keeps at least 50 pixels right of the Cancel button. If Width is 338 and
            // _butCancel.Right is 300, Width becomes 350 and the label grows by 12.
            if ((Width - _butCancel.Right) < 50)
            {
                var tmpwitdth = Width;
                Width = _butCancel.Right + 50;
                _labelComfirmation.Width += (Width - tmpwitdth);
            }
            // Centres the label in the form. With Width 350 and a label width of 295 from the
            // example above, integer division gives Left 27.
            _labelComfirmation.Left = (Width - _labelComfirmation.Width) / 2;
            // The box starts checked when the confirmation is already turned off.
            checkBox1.Checked = !AppCommon.DataPool.AppConfigData.IsShowAutoUpdateCancelConfirm;
        }

        private void _butCancel_Click(object sender, EventArgs e)
        {
            // Both buttons save the "don't show" choice before closing.
            checkUserSelection();
            DialogResult = DialogResult.No;
        }

        private void _butSignOut_Click(object sender, EventArgs e)
        {
            checkUserSelection();
            if (remindMeChecked)
            {                
                // Stores the key and the time together, only on Yes and only when the caller's
                // flag was true.
                AppCommon.DataPool.AppConfigData.userUpdateChoose = userCurrentSelectionKey;
                AppCommon.DataPool.AppConfigData.AutoUpdateLastModifyTime=DateTime.Now;
            }
            DialogResult = DialogResult.Yes;
        }

        void checkUserSelection()
        {
            // Only turns the confirmation off; an unchecked box leaves the stored setting
            // unchanged.
            if (checkBox1.Checked)
            {
                AppCommon.DataPool.AppConfigData.IsShowAutoUpdateCancelConfirm = false;
                // Persists the config right away, before the dialog result is set and the dialog
                // closes.
                XMLHelper.SaveAppConfig();
            }
        }
    }
}
