/*
 * Runs a modal sign-in dialog. It checks for a network connection and non-empty email and
 * password, starts an asynchronous login through the shared web client, then blocks the UI thread
 * for up to 30 seconds on a static event. The completion callback arrives on another thread, sets
 * that event and marshals SetButtonStatus onto the UI thread. SetButtonStatus reads the shared
 * current user's login flag and either shows an error or closes the dialog with OK. The completion
 * handler is attached on each attempt and detached on cancel, sign-up and success. The links
 * either open the password-reset page or pass sign-up to the application-level messenger.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using urDrive.WindowsFormsControlLibrary;
using urDrive.Business;
using urDrive.Utility;
using urDrive.AutoUpdate;

using System.Threading;
using System.Diagnostics;

namespace urDrive
{
    /// <summary>
    /// Title, icon and window chrome come from UdDialogBase; Sign In and Cancel are the Accept and
    /// Cancel buttons, so Enter and Escape trigger them.
    /// </summary>
    public class frmLogIn : urDrive.WindowsFormsControlLibrary.UdDialogBase
    {
        #region variable define
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.Label lbPassword;
      
        private urDrive.WindowsFormsControlLibrary.UdButton btnCancel;
        private urDrive.WindowsFormsControlLibrary.UdButton btnLogin;
        private LinkLabel linkLabel1;
        private Label lbNotAMember;
        private LinkLabel lnkSignUp;
        private UdTextBox txtEmail;
        private UdTextBox txtPwd;
        private Label lbForFree;
        private Label lbError;
        private Label lbDesc;
        private Label _labelFeedBack;
        private Panel panel1;
        /// <summary>
        /// Created on the first Sign In click and reused for every later attempt.
        /// </summary>
        private NetworkManager networkManager;
        /// <summary>
        /// Set only by the constructor and read by the sign-up link, which notifies other parts of
        /// the application through it.
        /// </summary>
        protected Messenger mAppLevelMessenger = null;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogIn));
            this.lblEmail = new System.Windows.Forms.Label();
            this.lbPassword = new System.Windows.Forms.Label();
            this.btnCancel = new urDrive.WindowsFormsControlLibrary.UdButton();
            this.btnLogin = new urDrive.WindowsFormsControlLibrary.UdButton();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.lbNotAMember = new System.Windows.Forms.Label();
            this.lnkSignUp = new System.Windows.Forms.LinkLabel();
            this.txtEmail = new urDrive.WindowsFormsControlLibrary.UdTextBox();
            this.txtPwd = new urDrive.WindowsFormsControlLibrary.UdTextBox();
            this.lbForFree = new System.Windows.Forms.Label();
            this.lbError = new System.Windows.Forms.Label();
            this.lbDesc = new System.Windows.Forms.Label();
            this._labelFeedBack = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPwd)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblEmail
            // 
            this.lblEmail.BackColor = System.Drawing.Color.Transparent;
            this.lblEmail.Font = new System.Drawing.Font("Arial", 9F);
            this.lblEmail.ForeColor = System.Drawing.Color.White;
            this.lblEmail.Location = new System.Drawing.Point(22, 75);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(110, 14);
            this.lblEmail.TabIndex = 7;
            this.lblEmail.Text = "Email";
            this.lblEmail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbPassword
            // 
            this.lbPassword.BackColor = System.Drawing.Color.Transparent;
            this.lbPassword.Font = new System.Drawing.Font("Arial", 9F);
            this.lbPassword.ForeColor = System.Drawing.Color.White;
            this.lbPassword.Location = new System.Drawing.Point(22, 115);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.Size = new System.Drawing.Size(117, 15);
            this.lbPassword.TabIndex = 8;
            this.lbPassword.Text = "Password";
            this.lbPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.AutoEllipsis = true;
            this.btnCancel.ButtonStyle = urDrive.WindowsFormsControlLibrary.UdButton.BackgroundColorStyle.Blur;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(112, 183);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NeedAutoEllipsis = false;
            this.btnCancel.NeedExtendAutoMatic = false;
            this.btnCancel.Radius = 5;
            this.btnCancel.Size = new System.Drawing.Size(70, 22);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.AutoEllipsis = true;
            this.btnLogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.btnLogin.ButtonStyle = urDrive.WindowsFormsControlLibrary.UdButton.BackgroundColorStyle.Normal;
            this.btnLogin.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnLogin.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnLogin.ForeColor = System.Drawing.Color.White;
            this.btnLogin.Location = new System.Drawing.Point(27, 183);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.NeedAutoEllipsis = false;
            this.btnLogin.NeedExtendAutoMatic = true;
            this.btnLogin.Radius = 5;
            this.btnLogin.Size = new System.Drawing.Size(70, 22);
            this.btnLogin.TabIndex = 3;
            this.btnLogin.Text = "Sign In";
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.OnSizeReChanged += new System.EventHandler(this.btnLogin_SizeReChanged);
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel1.Font = new System.Drawing.Font("Arial", 9F);
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkLabel1.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(239)))));
            this.linkLabel1.Location = new System.Drawing.Point(22, 153);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(133, 15);
            this.linkLabel1.TabIndex = 14;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Forget your password?";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // lbNotAMember
            // 
            this.lbNotAMember.AutoEllipsis = true;
            this.lbNotAMember.AutoSize = true;
            this.lbNotAMember.BackColor = System.Drawing.Color.Transparent;
            this.lbNotAMember.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbNotAMember.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbNotAMember.ForeColor = System.Drawing.Color.White;
            this.lbNotAMember.Location = new System.Drawing.Point(0, 0);
            this.lbNotAMember.Name = "lbNotAMember";
            this.lbNotAMember.Size = new System.Drawing.Size(79, 14);
            this.lbNotAMember.TabIndex = 9;
            this.lbNotAMember.Text = "Not a Member?";
            this.lbNotAMember.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lbNotAMember.TextChanged += new System.EventHandler(this.lbNotAMember_TextChanged);
            // 
            // lnkSignUp
            // 
            this.lnkSignUp.AutoEllipsis = true;
            this.lnkSignUp.AutoSize = true;
            this.lnkSignUp.BackColor = System.Drawing.Color.Transparent;
            this.lnkSignUp.Dock = System.Windows.Forms.DockStyle.Left;
            this.lnkSignUp.Font = new System.Drawing.Font("Arial", 9F);
            this.lnkSignUp.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkSignUp.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(174)))), ((int)(((byte)(239)))));
            this.lnkSignUp.Location = new System.Drawing.Point(79, 0);
            this.lnkSignUp.Name = "lnkSignUp";
            this.lnkSignUp.Size = new System.Drawing.Size(51, 15);
            this.lnkSignUp.TabIndex = 5;
            this.lnkSignUp.TabStop = true;
            this.lnkSignUp.Text = "Sign Up";
            this.lnkSignUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkSignUp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSignUp_LinkClicked);
            // 
            // txtEmail
            // 
            this.txtEmail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(172)))), ((int)(((byte)(172)))));
            this.txtEmail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(98)))), ((int)(((byte)(98)))));
            this.txtEmail.IsSearchTextBox = false;
            this.txtEmail.Location = new System.Drawing.Point(25, 92);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Optical = 150;
            this.txtEmail.PassworChar = '\0';
            this.txtEmail.ReadOnly = false;
            this.txtEmail.Size = new System.Drawing.Size(263, 17);
            this.txtEmail.TabIndex = 1;
            this.txtEmail.TabStop = false;
            this.txtEmail.UsedInComboBox = false;
            // 
            // txtPwd
            // 
            this.txtPwd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(172)))), ((int)(((byte)(172)))));
            this.txtPwd.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(98)))), ((int)(((byte)(98)))));
            this.txtPwd.IsSearchTextBox = false;
            this.txtPwd.Location = new System.Drawing.Point(26, 133);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Optical = 150;
            this.txtPwd.PassworChar = '\0';
            this.txtPwd.ReadOnly = false;
            this.txtPwd.Size = new System.Drawing.Size(262, 17);
            this.txtPwd.TabIndex = 2;
            this.txtPwd.TabStop = false;
            this.txtPwd.UsedInComboBox = false;
            // 
            // lbForFree
            // 
            this.lbForFree.AutoEllipsis = true;
            this.lbForFree.AutoSize = true;
            this.lbForFree.BackColor = System.Drawing.Color.Transparent;
            this.lbForFree.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbForFree.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbForFree.ForeColor = System.Drawing.Color.White;
            this.lbForFree.Location = new System.Drawing.Point(130, 0);
            this.lbForFree.Name = "lbForFree";
            this.lbForFree.Size = new System.Drawing.Size(51, 14);
            this.lbForFree.TabIndex = 10;
            this.lbForFree.Text = "for FREE!";
            this.lbForFree.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lbError
            // 
            this.lbError.BackColor = System.Drawing.Color.Transparent;
            this.lbError.Font = new System.Drawing.Font("Arial", 9F);
            this.lbError.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lbError.Location = new System.Drawing.Point(22, 60);
            this.lbError.Name = "lbError";
            this.lbError.Size = new System.Drawing.Size(313, 15);
            this.lbError.TabIndex = 22;
            this.lbError.Text = "Incorrect email address or password,Please try again.";
            // 
            // lbDesc
            // 
            this.lbDesc.BackColor = System.Drawing.Color.Transparent;
            this.lbDesc.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbDesc.ForeColor = System.Drawing.Color.White;
            this.lbDesc.Location = new System.Drawing.Point(22, 32);
            this.lbDesc.Name = "lbDesc";
            this.lbDesc.Size = new System.Drawing.Size(312, 30);
            this.lbDesc.TabIndex = 20;
            this.lbDesc.Text = "Sign in download apps.";
            // 
            // _labelFeedBack
            // 
            this._labelFeedBack.AutoSize = true;
            this._labelFeedBack.BackColor = System.Drawing.Color.Transparent;
            this._labelFeedBack.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this._labelFeedBack.ForeColor = System.Drawing.Color.White;
            this._labelFeedBack.Location = new System.Drawing.Point(24, 40);
            this._labelFeedBack.Name = "_labelFeedBack";
            this._labelFeedBack.Size = new System.Drawing.Size(147, 14);
            this._labelFeedBack.TabIndex = 30;
            this._labelFeedBack.Text = "Sign in to leave feedback.";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.lbForFree);
            this.panel1.Controls.Add(this.lnkSignUp);
            this.panel1.Controls.Add(this.lbNotAMember);
            this.panel1.Location = new System.Drawing.Point(22, 214);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(312, 22);
            this.panel1.TabIndex = 31;
            // 
            // frmLogIn
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(338, 258);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._labelFeedBack);
            this.Controls.Add(this.lbError);
            this.Controls.Add(this.lbDesc);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.lbPassword);
            this.Controls.Add(this.lblEmail);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLogIn";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.TilteText = "Sign In";
            this.TitleHeight = 30;
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPwd)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion
        /// <summary>
        /// Returns the messenger given to the constructor, unchanged.
        /// </summary>
        protected Messenger GetAppLevelMessenger()
        {
            return mAppLevelMessenger;
        }
        /// <summary>
        /// Only reads and writes the backing field. The constructor's same-named parameter sets the
        /// feedback label's visibility without assigning this field, and this setter never touches
        /// the label.
        /// </summary>
        public bool FromFeedBack
        {
            get { return isFromFeedBack; }
            set
            {
                isFromFeedBack = value;
            }
        }
        /// <summary>
        /// InitializeComponent must run first because LocalizationText writes to the controls it
        /// creates. Setting the localized "not a member" text fires the TextChanged handler wired
        /// there, which lays out the sign-up row.
        /// </summary>
        public frmLogIn(bool blnNeedHideDescription, Messenger appLevelMessenger, bool isFromFeedBack)
        {
            InitializeComponent();
            LocalizationText();
            // The designer leaves PassworChar as '\0', so masking is switched on here.
            txtPwd.PassworChar = '*';
            // Clears the designer's sample error text.
            lbError.Text = string.Empty;
            // Passing true hides the description line; the feedback prompt is shown only when
            // isFromFeedBack is true.
            lbDesc.Visible = !blnNeedHideDescription;
            this.mAppLevelMessenger = appLevelMessenger;
            _labelFeedBack.Visible = isFromFeedBack;
        }

        private void lbNotAMember_TextChanged(object sender, EventArgs e)
        {
            // Localized text changes the label widths, so Sign Up and "for free" are re-placed 10
            // pixels after the label before each of them.
            lnkSignUp.Left = lbNotAMember.Right + 10;
            lbForFree.Left = lnkSignUp.Right + 10;
        }

        private void btnLogin_SizeReChanged(object sender, EventArgs e)
        {
            // Keeps Cancel 15 pixels right of Sign In when the login button resizes itself.
            btnCancel.Left = btnLogin.Right + 15;
        }

         private void btnCancel_Click(object sender, EventArgs e)
        {
            // The web client outlives this dialog, so the handler is detached before closing to
            // stop completions reaching the closed form.
            UrDriveCommon.urDriveWebClient.UrFoozLoginCompleted -= urDriveWebClient_UrFoozLoginCompleted;
            Close();
        }

        /// <summary>
        /// Shared by every frmLogIn instance, not one per dialog.
        /// </summary>
        static ManualResetEvent SigninDone = new ManualResetEvent(false);
        private delegate void SignCompleted(object ht);

        /// <summary>
        /// to login urFooz server
        /// and this action will be done in async mode
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            //cear error.
            lbError.Text = string.Empty;

            if (networkManager == null)
            {
                networkManager = new NetworkManager();
            }
            // With no connection the dialog shows a localized message and never contacts the
            // server.
            if (!networkManager.IsConnected())
            {
                lbError.Text = LocalizationWrapper.GetLocalizationText("DISABLED_INTERNET_CONNECTION");
                return;
            }

            if (string.IsNullOrEmpty(txtEmail.Text.Trim()))
            {
                lbError.Text = LocalizationWrapper.GetLocalizationText("PRM_EMAIL_EMPTYMESSAGE");
                return;
            }

            if (string.IsNullOrEmpty(txtPwd.Text.Trim()))
            {
                lbError.Text = LocalizationWrapper.GetLocalizationText("PRM_PASSWORD_EMPTYMESSAGE");
                return;
            }

            // Blocks a second sign-in while one is pending.
            btnLogin.Enabled = false;
            // Any exception while subscribing or starting the login lands in the catch below,
            // which restores the cursor and the button and shows the not-responding message.
            try
            {
                this.Cursor = Cursors.WaitCursor;

                string strEmail = txtEmail.Text.Trim();
                // Both fields are trimmed, so a whitespace-only entry counts as empty and the
                // password is sent without leading or trailing spaces.
                string strPassword = txtPwd.Text.Trim();
                // SigninDone is static and stays set after any earlier attempt, so it must be
                // reset or WaitOne would return at once.
                SigninDone.Reset();

                // Removing the handler before adding it keeps exactly one subscription, however
                // many times Sign In is clicked.
                UrDriveCommon.urDriveWebClient.UrFoozLoginCompleted -= urDriveWebClient_UrFoozLoginCompleted;
                UrDriveCommon.urDriveWebClient.UrFoozLoginCompleted += new UrDriveUrFoozClient.UrFoozLoginCompletedHandler(urDriveWebClient_UrFoozLoginCompleted);

                // Returns before the login finishes; the outcome arrives through the completion
                // handler attached above.
                UrDriveCommon.urDriveWebClient.UrFoozLogin(strEmail, strPassword);

                // This waits on the UI thread for up to 30 seconds. A completion within that time
                // restores the button and cursor in SetButtonStatus, so only the timeout path
                // restores them here.
                if (!SigninDone.WaitOne(new TimeSpan(0, 0, 0, 30, 0), false))
                {
                    lbError.Text = LocalizationWrapper.GetLocalizationText("PRM_NETWORK_NOTRESPONDINGMESSAGE");
                    btnLogin.Enabled = true;
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception )
            {
                this.Cursor = Cursors.Default;
                btnLogin.Enabled = true;
                lbError.Text = LocalizationWrapper.GetLocalizationText("PRM_NETWORK_NOTRESPONDINGMESSAGE");
            }
        }

        // This function will run at an extra thread othe main thread
        private void urDriveWebClient_UrFoozLoginCompleted()
        {
            // Set must come before Invoke. The UI thread may still be blocked in WaitOne, and
            // Invoke waits for that thread, so the reverse order would stall both sides until the
            // 30-second timeout.
            SigninDone.Set();

            // Invoke throws if the button's window handle no longer exists, for example after the
            // dialog has closed. Such failures are swallowed so they do not surface on the worker
            // thread.
            try
            {
                //Upade the UI
                btnLogin.Invoke(new urFoozLoginCompletedEventHandler(SetButtonStatus));
            }
            catch
            {
                //Ignore this
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke, so it can touch controls directly. Exceptions here
        /// are ignored, which can leave the button disabled if they occur before it is re-enabled.
        /// </summary>
        private void SetButtonStatus()
        {
            try
            {
                // The completion carries no result, so the outcome is read from the shared current
                // user.
                if (!AppCommon.currentUrFoozUser.IsLoginInSucess)
                {
                    lbError.Text = LocalizationWrapper.GetLocalizationText("PRM_LOGINCHECK_ERRORMESSAGE");
                }
                else
                {
                    // Detach before setting DialogResult, which closes the modal dialog.
                    UrDriveCommon.urDriveWebClient.UrFoozLoginCompleted -= urDriveWebClient_UrFoozLoginCompleted;
                    DialogResult = DialogResult.OK;
                }
                // Reached on both success and failure, so a failed attempt can be retried at once.
                this.btnLogin.Enabled = true;
                this.Cursor = Cursors.Default;
            }
            catch
            {
                //Ignore this
            }
        }

        #region Localization
        /// <summary>
        /// Each key is looked up separately and replaces the designer's default text. Changing the
        /// "not a member" text triggers the sign-up row's repositioning.
        /// </summary>
        public void LocalizationText()
        {
            this.TilteText = LocalizationWrapper.GetLocalizationText("LOGIN_WINDOWS_TITLE");
            this.lbDesc.Text = LocalizationWrapper.GetLocalizationText("LOGIN_DESCRIPTION");
            this.lblEmail.Text = LocalizationWrapper.GetLocalizationText("LOGIN_EMAIL");
            this.lbPassword.Text = LocalizationWrapper.GetLocalizationText("LOGIN_PASSWORD");
            this.linkLabel1.Text = LocalizationWrapper.GetLocalizationText("LOGIN_FORGEETPASSWORD");
            this.btnLogin.Text = LocalizationWrapper.GetLocalizationText("LOGIN_SIGNIN");
            this.btnCancel.Text = LocalizationWrapper.GetLocalizationText("LOGIN_CANCEL");
            this.lbNotAMember.Text = LocalizationWrapper.GetLocalizationText("LOGIN_NOTMEMBER");
            this.lnkSignUp.Text = LocalizationWrapper.GetLocalizationText("LOGIN_SIGNUP");
            this.lbForFree.Text = LocalizationWrapper.GetLocalizationText("LOGIN_FORFREE");
            this._labelFeedBack.Text = LocalizationWrapper.GetLocalizationText("FEEDBACK_ASKLOGIN");
        }
        #endregion

        private void lnkSignUp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The form is disposed before the handler is detached and the messenger is notified
            // with the sign-up message and an empty payload. Nothing on this form is used after
            // disposal.
            this.Dispose();
            urDrive.Business.UrDriveCommon.urDriveWebClient.UrFoozLoginCompleted -= urDriveWebClient_UrFoozLoginCompleted;
            
            GetAppLevelMessenger().NotifyColleagues("URDRIVE_SIGNUP", string.Empty);
        }

        /// <summary>
        /// Process.Start hands the address to the system's default handler, normally the browser.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The reset page address is the constant with the current language code appended.
            Process.Start(Constants.FORGET_PASSWORD + AppCommon.DataPool.AppConfigData.LanguageCode);
        }

        private bool isFromFeedBack = false;

        #region public member
        /// <summary>
        /// Parameterless, matching the completion callback; the callback uses it to pass
        /// SetButtonStatus to Invoke.
        /// </summary>
        public delegate void urFoozLoginCompletedEventHandler();
        #endregion
    }
}
