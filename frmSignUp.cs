/*
 * Implements the sign-up dialog, whose Sign Up click validates the input on the UI thread and then
 * blocks for up to 60 seconds on a shared ManualResetEvent while the shared web client runs the
 * request. A successful sign-up starts a login with the same trimmed credentials, and the login
 * callback releases the wait and marshals the final result back to the form through Invoke. A
 * failed sign-up releases the wait directly and marshals the server's message instead. Handlers on
 * the shared client's events are removed and re-added around each request, and removed again on
 * cancel, close and dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using urDrive.Business;
using urDrive.Utility;
using urDrive.AutoUpdate;
using System.Diagnostics;

namespace urDrive
{
    /// <summary>
    /// Sign-up dialog. It validates the terms box, connectivity and fields, then signs up and logs
    /// in with the same credentials.
    /// </summary>
    public class frmSignUp : WindowsFormsControlLibrary.UdDialogBase
    {
        private const string MatchEmailPattern =
          @"^(([^<>()[\]\\.,;:\s@\""]+(\.[^<>()[\]\\.,;:\s@\""]+)*)|(\"".+\""))@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,}))$";

        private IContainer components;
        private WindowsFormsControlLibrary.UdTextBox _txtPassword;
        private WindowsFormsControlLibrary.UdTextBox _txtEmail;
        private Label label2;
        private Label lblEmail;
        private WindowsFormsControlLibrary.UdTextBox _txtLastName;
        private WindowsFormsControlLibrary.UdTextBox _txtFirstName;
        private Label lblLastName;
        private Label lblFirstName;
        private CheckBox _checkAgree;
        private CheckBox _checkEmail;
        private WindowsFormsControlLibrary.UdButton _butCancel;
        private WindowsFormsControlLibrary.UdButton _butSignUp;
        private Label label1;
        private LinkLabel _linkLabelLogIn;
        private LinkLabel linkLabel1;
        private Label lbError;
        private Label label3;
        private ErrorProvider errorProvider;
        /// <summary>
        /// Stays false until the first Sign Up click, and is never reset afterwards.
        /// </summary>
        private bool needCheck;

        /// <summary>
        /// Written by each click that passes validation and read later, possibly on another thread,
        /// by the sign-up completion handler.
        /// </summary>
        private string _strEmail = string.Empty;
        private string _strPassword = string.Empty;

        /// <summary>
        /// The messenger is stored here because the completion handlers and the login link reach it
        /// through GetAppLevelMessenger.
        /// </summary>
        public frmSignUp(Messenger appLevelMessenger)
        {
            InitializeComponent();
            _txtPassword.PassworChar = '*';
            lbError.Text = "";
            // InitLanguage later replaces this text with the localized generic error, so the label
            // shows that text whenever a validation failure makes it visible.
            lbError.Visible = false;
            errorProvider.Clear();
            this.mAppLevelMessenger = appLevelMessenger;
            this.InitLanguage();
            this.Activated += new EventHandler(frmSignUp_Activated);
        }

        /// <summary>
        /// The shared web client's event holds a delegate to this instance, so it is detached here
        /// to stop callbacks into a closed form.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            UrDriveCommon.urDriveWebClient.UrDriveSignUpCompleted -= new UrDriveUrFoozClient.UrDriveSignUpCompletedHandler(urDriveWebClient_UrFoozSignUpCompleted);
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Also detaches, so the handler is removed on paths that end the form through a direct
        /// Dispose call, such as SetButtonStatusAfterSignIn and the login link.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UrDriveCommon.urDriveWebClient.UrDriveSignUpCompleted -= new UrDriveUrFoozClient.UrDriveSignUpCompletedHandler(urDriveWebClient_UrFoozSignUpCompleted);
            }
            // components owns the ErrorProvider, which was created with it, so disposing it
            // disposes the provider too.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts set here are placeholders that InitLanguage overwrites. Enter triggers Sign Up and
        /// Escape triggers Cancel through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSignUp));
            this.linkLabel1 = new LinkLabel();
            this._linkLabelLogIn = new LinkLabel();
            this.label1 = new Label();
            this._butCancel = new WindowsFormsControlLibrary.UdButton();
            this._butSignUp = new WindowsFormsControlLibrary.UdButton();
            this._checkEmail = new CheckBox();
            this._checkAgree = new CheckBox();
            this._txtLastName = new WindowsFormsControlLibrary.UdTextBox();
            this._txtFirstName = new WindowsFormsControlLibrary.UdTextBox();
            this.lblLastName = new Label();
            this.lblFirstName = new Label();
            this._txtPassword = new WindowsFormsControlLibrary.UdTextBox();
            this._txtEmail = new WindowsFormsControlLibrary.UdTextBox();
            this.label2 = new Label();
            this.lblEmail = new Label();
            this.lbError = new Label();
            this.label3 = new Label();
            this.errorProvider = new ErrorProvider(this.components);
            ((ISupportInitialize)(this._txtLastName)).BeginInit();
            ((ISupportInitialize)(this._txtFirstName)).BeginInit();
            ((ISupportInitialize)(this._txtPassword)).BeginInit();
            ((ISupportInitialize)(this._txtEmail)).BeginInit();
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = Color.Transparent;
            this.linkLabel1.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.linkLabel1.LinkBehavior = LinkBehavior.AlwaysUnderline;
            this.linkLabel1.LinkColor = Color.FromArgb(0, 178, 255);
            this.linkLabel1.Location = new Point(133, 268);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(103, 15);
            this.linkLabel1.TabIndex = 9;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Terms of Service";
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // _linkLabelLogIn
            // 
            this._linkLabelLogIn.AutoSize = true;
            this._linkLabelLogIn.BackColor = Color.Transparent;
            this._linkLabelLogIn.Font = new Font("Arial", 9F, FontStyle.Bold);
            this._linkLabelLogIn.LinkBehavior = LinkBehavior.AlwaysUnderline;
            this._linkLabelLogIn.LinkColor = Color.FromArgb(0, 178, 255);
            this._linkLabelLogIn.Location = new Point(36, 361);
            this._linkLabelLogIn.Name = "_linkLabelLogIn";
            this._linkLabelLogIn.Size = new Size(41, 15);
            this._linkLabelLogIn.TabIndex = 9;
            this._linkLabelLogIn.TabStop = true;
            this._linkLabelLogIn.Text = "Log In";
            this._linkLabelLogIn.LinkClicked += new LinkLabelLinkClickedEventHandler(this._linkLabelLogIn_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(36, 362);
            this.label1.Name = "label1";
            this.label1.Size = new Size(118, 15);
            this.label1.TabIndex = 9;
            this.label1.Text = "Already a member?";
            // 
            // _butCancel
            // 
            this._butCancel.AutoEllipsis = true;
            this._butCancel.ButtonStyle = WindowsFormsControlLibrary.UdButton.BackgroundColorStyle.Gray;
            this._butCancel.DialogResult = DialogResult.Cancel;
            this._butCancel.FlatStyle = FlatStyle.Popup;
            this._butCancel.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._butCancel.ForeColor = Color.White;
            this._butCancel.Location = new Point(127, 327);
            this._butCancel.Name = "_butCancel";
            this._butCancel.NeedAutoEllipsis = false;
            this._butCancel.NeedExtendAutoMatic = true;
            this._butCancel.Radius = 5;
            this._butCancel.Size = new Size(70, 23);
            this._butCancel.TabIndex = 8;
            this._butCancel.Text = "Cancel";
            this._butCancel.UseVisualStyleBackColor = true;
            this._butCancel.Click += new EventHandler(this._butCancel_Click);
            // 
            // _butSignUp
            // 
            this._butSignUp.AutoEllipsis = true;
            this._butSignUp.BackColor = Color.FromArgb(102, 153, 0);
            this._butSignUp.ButtonStyle = WindowsFormsControlLibrary.UdButton.BackgroundColorStyle.Green;
            this._butSignUp.FlatStyle = FlatStyle.Popup;
            this._butSignUp.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._butSignUp.ForeColor = Color.White;
            this._butSignUp.Location = new Point(36, 327);
            this._butSignUp.Name = "_butSignUp";
            this._butSignUp.NeedAutoEllipsis = false;
            this._butSignUp.NeedExtendAutoMatic = true;
            this._butSignUp.Radius = 5;
            this._butSignUp.Size = new Size(70, 23);
            this._butSignUp.TabIndex = 7;
            this._butSignUp.Text = "Sign Up";
            this._butSignUp.UseVisualStyleBackColor = true;
            this._butSignUp.OnSizeReChanged += new EventHandler(this._butSignUp_OnSizeReChanged);
            this._butSignUp.Click += new EventHandler(this._butSignUp_Click);
            // 
            // _checkEmail
            // 
            this._checkEmail.AutoEllipsis = true;
            this._checkEmail.BackColor = Color.Transparent;
            this._checkEmail.Font = new Font("Arial", 9F, FontStyle.Bold);
            this._checkEmail.ForeColor = Color.White;
            this._checkEmail.Location = new Point(36, 287);
            this._checkEmail.Name = "_checkEmail";
            this._checkEmail.Size = new Size(311, 42);
            this._checkEmail.TabIndex = 6;
            this._checkEmail.Text = "Send me urDrive's email updates";
            this._checkEmail.UseVisualStyleBackColor = false;
            // 
            // _checkAgree
            // 
            this._checkAgree.AutoSize = true;
            this._checkAgree.BackColor = Color.Transparent;
            this._checkAgree.Font = new Font("Arial", 9F, FontStyle.Bold);
            this._checkAgree.ForeColor = Color.White;
            this._checkAgree.Location = new Point(36, 267);
            this._checkAgree.Name = "_checkAgree";
            this._checkAgree.Size = new Size(100, 19);
            this._checkAgree.TabIndex = 5;
            this._checkAgree.Text = "I agree to the";
            this._checkAgree.UseVisualStyleBackColor = false;
            // 
            // _txtLastName
            // 
            this._txtLastName.BackColor = Color.FromArgb(167, 167, 167);
            this._txtLastName.BorderColor = Color.FromArgb(98, 98, 98);
            this._txtLastName.ForeColor = Color.White;
            this._txtLastName.IsSearchTextBox = false;
            this._txtLastName.Location = new Point(36, 196);
            this._txtLastName.Name = "_txtLastName";
            this._txtLastName.Optical = 150;
            this._txtLastName.PassworChar = '\0';
            this._txtLastName.ReadOnly = false;
            this._txtLastName.Size = new Size(311, 18);
            this._txtLastName.TabIndex = 3;
            this._txtLastName.TabStop = false;
            this._txtLastName.UsedInComboBox = false;
            // 
            // _txtFirstName
            // 
            this._txtFirstName.BackColor = Color.FromArgb(167, 167, 167);
            this._txtFirstName.BorderColor = Color.FromArgb(98, 98, 98);
            this._txtFirstName.ForeColor = Color.White;
            this._txtFirstName.IsSearchTextBox = false;
            this._txtFirstName.Location = new Point(36, 156);
            this._txtFirstName.Name = "_txtFirstName";
            this._txtFirstName.Optical = 150;
            this._txtFirstName.PassworChar = '\0';
            this._txtFirstName.ReadOnly = false;
            this._txtFirstName.Size = new Size(311, 18);
            this._txtFirstName.TabIndex = 2;
            this._txtFirstName.TabStop = false;
            this._txtFirstName.UsedInComboBox = false;
            // 
            // lblLastName
            // 
            this.lblLastName.AutoSize = true;
            this.lblLastName.BackColor = Color.Transparent;
            this.lblLastName.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.lblLastName.ForeColor = Color.White;
            this.lblLastName.Location = new Point(36, 178);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new Size(68, 15);
            this.lblLastName.TabIndex = 9;
            this.lblLastName.Text = "Last Name";
            // 
            // lblFirstName
            // 
            this.lblFirstName.AutoSize = true;
            this.lblFirstName.BackColor = Color.Transparent;
            this.lblFirstName.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.lblFirstName.ForeColor = Color.White;
            this.lblFirstName.Location = new Point(36, 139);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new Size(68, 15);
            this.lblFirstName.TabIndex = 9;
            this.lblFirstName.Text = "First Name";
            // 
            // _txtPassword
            // 
            this._txtPassword.BackColor = Color.FromArgb(167, 167, 167);
            this._txtPassword.BorderColor = Color.FromArgb(98, 98, 98);
            this._txtPassword.ForeColor = Color.White;
            this._txtPassword.IsSearchTextBox = false;
            this._txtPassword.Location = new Point(36, 233);
            this._txtPassword.Name = "_txtPassword";
            this._txtPassword.Optical = 150;
            this._txtPassword.PassworChar = '*';
            this._txtPassword.ReadOnly = false;
            this._txtPassword.Size = new Size(311, 18);
            this._txtPassword.TabIndex = 4;
            this._txtPassword.TabStop = false;
            this._txtPassword.UsedInComboBox = false;
            // 
            // _txtEmail
            // 
            this._txtEmail.BackColor = Color.FromArgb(167, 167, 167);
            this._txtEmail.BorderColor = Color.FromArgb(98, 98, 98);
            this._txtEmail.ForeColor = Color.White;
            this._txtEmail.IsSearchTextBox = false;
            this._txtEmail.Location = new Point(36, 87);
            this._txtEmail.Name = "_txtEmail";
            this._txtEmail.Optical = 150;
            this._txtEmail.PassworChar = '\0';
            this._txtEmail.ReadOnly = false;
            this._txtEmail.Size = new Size(311, 18);
            this._txtEmail.TabIndex = 1;
            this._txtEmail.TabStop = false;
            this._txtEmail.UsedInComboBox = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(36, 215);
            this.label2.Name = "label2";
            this.label2.Size = new Size(65, 15);
            this.label2.TabIndex = 9;
            this.label2.Text = "Password";
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.BackColor = Color.Transparent;
            this.lblEmail.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.lblEmail.ForeColor = Color.White;
            this.lblEmail.Location = new Point(36, 69);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new Size(38, 15);
            this.lblEmail.TabIndex = 9;
            this.lblEmail.Text = "Email";
            // 
            // lbError
            // 
            this.lbError.BackColor = Color.Transparent;
            this.lbError.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbError.ForeColor = Color.Red;
            this.lbError.Location = new Point(36, 38);
            this.lbError.Name = "lbError";
            this.lbError.Size = new Size(339, 33);
            this.lbError.TabIndex = 9;
            this.lbError.Text = "SIGN_UP_ERROR";
            // 
            // label3
            // 
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = SystemColors.AppWorkspace;
            this.label3.Location = new Point(36, 108);
            this.label3.Name = "label3";
            this.label3.Size = new Size(339, 33);
            this.label3.TabIndex = 9;
            this.label3.Text = "SIGN_UP_EMAIL_LABEL";
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // frmSignUp
            // 
            this.AcceptButton = this._butSignUp;
            this.Alaph = 255D;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this._butCancel;
            this.ClientSize = new Size(398, 393);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbError);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this._linkLabelLogIn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._butCancel);
            this.Controls.Add(this._butSignUp);
            this.Controls.Add(this._checkEmail);
            this.Controls.Add(this._checkAgree);
            this.Controls.Add(this._txtLastName);
            this.Controls.Add(this._txtFirstName);
            this.Controls.Add(this.lblLastName);
            this.Controls.Add(this.lblFirstName);
            this.Controls.Add(this._txtPassword);
            this.Controls.Add(this._txtEmail);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblEmail);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSignUp";
            this.ShowInTaskbar = false;
            this.TilteText = "Sign Up";
            ((ISupportInitialize)(this._txtLastName)).EndInit();
            ((ISupportInitialize)(this._txtFirstName)).EndInit();
            ((ISupportInitialize)(this._txtPassword)).EndInit();
            ((ISupportInitialize)(this._txtEmail)).EndInit();
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Returns whatever the constructor received, so callers get null if the form was built
        /// with null.
        /// </summary>
        protected Messenger GetAppLevelMessenger()
        {
            return this.mAppLevelMessenger;
        }

        private void _butSignUp_OnSizeReChanged(object sender, EventArgs e)
        {
            // Keeps Cancel 15 px to the right of Sign Up when the button resizes. For example,
            // Left 36 plus Width 70 gives Right 106, so Cancel's Left becomes 121.
            _butCancel.Left = _butSignUp.Right + 15;
        }

        private void frmSignUp_Activated(object sender, EventArgs e)
        {
            // needCheck becomes true only on the first Sign Up click, so activations before that
            // leave the provider alone.
            if (needCheck)
            {
                // Clearing and then setting the same messages again redraws the icons of fields
                // that still carry an error.
                resetErrorProvider();
            }
           
        }

        /// <summary>
        /// Reads each field's current message, clears the provider, then sets back only the
        /// non-empty ones. Fields without an error stay clear.
        /// </summary>
        private void resetErrorProvider()
        {
            // GetError returns an empty string for a control without an error, and the
            // IsNullOrEmpty checks below skip that case.
            string emailError = this.errorProvider.GetError(this._txtEmail);
            string firstNameError = this.errorProvider.GetError(this._txtFirstName);
            string lastNameError = this.errorProvider.GetError(this._txtLastName);
            string pwdError = this.errorProvider.GetError(this._txtPassword);
            this.errorProvider.Clear();
            if (!string.IsNullOrEmpty(emailError))
            {
                this.errorProvider.SetError(this._txtEmail, emailError);
            }
            if (!string.IsNullOrEmpty(firstNameError))
            {
                this.errorProvider.SetError(this._txtFirstName, firstNameError);
            }
            if (!string.IsNullOrEmpty(lastNameError))
            {
                this.errorProvider.SetError(this._txtLastName, lastNameError);
            }
            if (!string.IsNullOrEmpty(pwdError))
            {
                this.errorProvider.SetError(this._txtPassword, pwdError);
            }
        }

        /// <summary>
        /// Every visible text comes from LocalizationWrapper by key, and the title and the Sign Up
        /// button share one key.
        /// </summary>
        private void InitLanguage()
        {
            this.TilteText = LocalizationWrapper.GetLocalizationText("LOGIN_SIGNUP");
            this._butSignUp.Text = LocalizationWrapper.GetLocalizationText("LOGIN_SIGNUP");
            this._butCancel.Text = LocalizationWrapper.GetLocalizationText("LOGIN_CANCEL");
            this.lblEmail.Text = LocalizationWrapper.GetLocalizationText("LOGIN_EMAIL");
            this._linkLabelLogIn.Text = LocalizationWrapper.GetLocalizationText("LOGIN_SIGNIN");
            this.label1.Text = LocalizationWrapper.GetLocalizationText("SIGN_UP_MEM");
            this.label2.Text = LocalizationWrapper.GetLocalizationText("SIGN_UP_PASSWORD");
            this.lblFirstName.Text = LocalizationWrapper.GetLocalizationText("SIGN_UP_FIRSTNAME");
            this.lblLastName.Text = LocalizationWrapper.GetLocalizationText("SIGN_UP_LASTNAME");
            this.lbError.Text = LocalizationWrapper.GetLocalizationText("SIGN_UP_ERROR");
            this.label3.Text = LocalizationWrapper.GetLocalizationText("SIGN_UP_EMAIL_LABEL");
            this.linkLabel1.Text = LocalizationWrapper.GetLocalizationText("SIGN_UP_TERMS");

            this.lblFirstName.Text = LocalizationWrapper.GetLocalizationText("SIGN_UP_FIRSTNAME");
            this.lblFirstName.Text = LocalizationWrapper.GetLocalizationText("SIGN_UP_FIRSTNAME");
            this._checkAgree.Text = LocalizationWrapper.GetLocalizationText("SIGN_UP_AGREE");
            this._checkEmail.Text = LocalizationWrapper.GetLocalizationText("SIGN_UP_SENDMAIL");
            // Runs after the texts are set, because auto-sized controls change width with their
            // text. Both links then start where the preceding control ends.
            this.linkLabel1.Left = this._checkAgree.Right;
            this._linkLabelLogIn.Left = this.label1.Right;
        }

        private void _butCancel_Click(object sender, EventArgs e)
        {
            // Detached on cancel so a late sign-up result does not reach this closed form.
            UrDriveCommon.urDriveWebClient.UrDriveSignUpCompleted -= new UrDriveUrFoozClient.UrDriveSignUpCompletedHandler(urDriveWebClient_UrFoozSignUpCompleted);
            // Close raises FormClosed, which removes the handler a second time, and that removal
            // has no effect.
            this.Close();
        }

        /// <summary>
        /// Static, so all instances of this dialog share one wait handle. Reset before each request
        /// clears a signal left over from an earlier one.
        /// </summary>
        private static ManualResetEvent SigninDone = new ManualResetEvent(false);
        /// <summary>
        /// Created lazily in the click handler.
        /// </summary>
        private NetworkManager networkManager;
        protected Messenger mAppLevelMessenger;

        /// <summary>
        /// Runs the checks in a fixed order (terms, connectivity, fields) and stops at the first
        /// stage that fails. It then sends the request and waits on the UI thread for the
        /// completion handlers.
        /// </summary>
        private void _butSignUp_Click(object sender, EventArgs e)
        {
            needCheck = true;
            // Clears the previous click's markers so only this click's failures are shown.
            this.errorProvider.Clear();
            this.lbError.Visible = false;

            // Resets every border to black, and the checks below turn failing fields red. Refresh
            // repaints at once, before the UI thread can block in WaitOne.
            _txtEmail.BorderColor = Color.Black;
            _txtEmail.Refresh();
            _txtFirstName.BorderColor = Color.Black;
            _txtFirstName.Refresh();
            _txtLastName.BorderColor = Color.Black;
            _txtLastName.Refresh();
            _txtPassword.BorderColor = Color.Black;
            _txtPassword.Refresh();

            // The terms check runs before the network and field checks, so an unchecked box shows
            // no field errors.
            if (!CheckUserTerm())
            {
                return;
            }

            // Created on the first click and reused for later clicks on this form.
            if(networkManager==null)
                networkManager=new NetworkManager();
            // A failed connectivity check shows a message box and leaves the fields unmarked.
            if (!networkManager.IsConnected())
            {
                UrDriveCommon.ShowInformation("DISABLED_INTERNET_CONNECTION", "");
                return;
            }

            // HaveEmptyInputs runs first and short-circuits, so an empty email gets only the
            // empty-field error and skips the format check.
            if (HaveEmptyInputs() || !IsEmailAddressValid(this._txtEmail.Text.Trim()))
            {
                return;
            }

            // Disabled to block a second request. The timeout path, the catch, SetButtonStatus or
            // SetButtonStatusAfterSignIn enables it again.
            this._butSignUp.Enabled = false;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                string strEmail = this._txtEmail.Text.Trim();
                // The password is trimmed before it is sent, which matches the length rule above.
                string strPwd = this._txtPassword.Text.Trim();
                // Kept in fields because the sign-up completion handler logs in with these exact
                // trimmed values.
                _strEmail = strEmail;
                _strPassword = strPwd;
                string FirstName = _txtFirstName.Text.Trim();
                string LastName = _txtLastName.Text.Trim();
                // "1" when the updates box is checked, otherwise "0".
                string edmFlag = _checkEmail.Checked ? "1" : "0";
                SigninDone.Reset();
                // Remove then add keeps exactly one subscription across repeated clicks. Removing
                // a handler that is not subscribed does nothing, and a new delegate for the same
                // method on the same instance compares equal.
                UrDriveCommon.urDriveWebClient.UrDriveSignUpCompleted -= new UrDriveUrFoozClient.UrDriveSignUpCompletedHandler(urDriveWebClient_UrFoozSignUpCompleted);
                UrDriveCommon.urDriveWebClient.UrDriveSignUpCompleted += new UrDriveUrFoozClient.UrDriveSignUpCompletedHandler(urDriveWebClient_UrFoozSignUpCompleted);
                // The result arrives through the UrDriveSignUpCompleted event, which may fire on
                // another thread, so the handlers marshal UI work through Invoke.
                UrDriveCommon.urDriveWebClient.UrFoozSignUp(FirstName, LastName, strEmail, strPwd, edmFlag);

                // Blocks for up to 60 seconds until a completion handler sets SigninDone: the
                // sign-up handler on failure, the login handler after success. If neither does,
                // the click ends with the not-responding message and the button enabled again.
                if (!SigninDone.WaitOne(new TimeSpan(0, 0, 0, 60, 0), false))
                {
                    this.lbError.Text = LocalizationWrapper.GetLocalizationText("PRM_NETWORK_NOTRESPONDINGMESSAGE");
                    this._butSignUp.Enabled = true;

                    this.Cursor = Cursors.Default;
                }
            }
            catch
            {
                // Any exception from subscribing, sending or waiting lands here and shows the same
                // not-responding text as a timeout.
                this.Cursor = Cursors.Default;
                this._butSignUp.Enabled = true;
                this.lbError.Text = LocalizationWrapper.GetLocalizationText("PRM_NETWORK_NOTRESPONDINGMESSAGE");
            }
            // Reached on every path out of the try, whether the wait succeeded, timed out or
            // threw.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Matches both SetButtonStatus and SetButtonStatusAfterSignIn, so either can be marshalled
        /// to the UI thread with Invoke and an object array of a bool and a string.
        /// </summary>
        public delegate void urFoozLoginCompletedEventHandler(bool isSuccessful, string errorMsg);
        /// <summary>
        /// Raised by the shared web client when the sign-up request ends. Failure releases the
        /// waiting click and reports the message, while success chains straight into a login.
        /// </summary>
        void urDriveWebClient_UrFoozSignUpCompleted(bool isSuccessful, string errorMsg)
        {
            if (!isSuccessful)
            {
                // Set comes before Invoke. Invoke waits for the UI thread, and that thread is held
                // in WaitOne until the event is set, so reversing the order would stall both for
                // the full timeout whenever this runs on another thread.
                SigninDone.Set();
                try
                {
                    // An exception from Invoke, such as one raised when the button's handle is
                    // gone, is ignored.
                    this._butSignUp.Invoke(new urFoozLoginCompletedEventHandler(SetButtonStatus), new object[] { false, errorMsg });
                }
                catch { }
            }
            else
            {
                try
                {
                    // Sends the sign-out message through the app-level messenger before the login
                    // request is sent.
                    this.GetAppLevelMessenger().NotifyColleagues("URDRIVE_SIGNOUT");
                    // Same remove-then-add pattern, so one successful sign-up triggers only one
                    // login callback.
                    UrDriveCommon.urDriveWebClient.UrFoozLoginCompleted -= new UrDriveUrFoozClient.UrFoozLoginCompletedHandler(urDriveWebClient_UrFoozLoginCompleted);
                    UrDriveCommon.urDriveWebClient.UrFoozLoginCompleted += new UrDriveUrFoozClient.UrFoozLoginCompletedHandler(urDriveWebClient_UrFoozLoginCompleted);
                    // Uses the stored fields because this handler receives only a flag and a
                    // message, not the credentials.
                    UrDriveCommon.urDriveWebClient.UrFoozLogin(_strEmail, _strPassword);
                    // The sign-up handler is dropped here on success. After a failure it stays
                    // attached until the next click replaces it or the form closes.
                    UrDriveCommon.urDriveWebClient.UrDriveSignUpCompleted -= new UrDriveUrFoozClient.UrDriveSignUpCompletedHandler(urDriveWebClient_UrFoozSignUpCompleted);
                }
                catch { }
            }
        }

        /// <summary>
        /// Only the failure path does anything here: it restores the cursor and button and shows
        /// the server's message.
        /// </summary>
        private void SetButtonStatus(bool isSuccessful, string errorMsg)
        {
            // A true flag returns at once, leaving cursor and button as they are.
            if (isSuccessful)
            {
                return;
            }

            this.Cursor = Cursors.Default;
            this._butSignUp.Enabled = true;
            // errorMsg is passed as-is from the sign-up completion event.
            UrDriveCommon.ShowInformation(errorMsg, "");
        }

        /// <summary>
        /// The arguments are ignored; the outcome comes from currentUrFoozUser.IsLoginInSucess. On
        /// success the result is set to OK before the form is disposed.
        /// </summary>
        private void SetButtonStatusAfterSignIn(bool isSuccessful, string errorMsg) 
        {
            // Re-enabled before the outcome is checked, so the user can retry after a failed
            // login.
            this._butSignUp.Enabled = true;
            // Reads the login outcome from the global current user, whose state the login request
            // updates.
            if (!AppCommon.currentUrFoozUser.IsLoginInSucess)
            {
                lbError.Text = LocalizationWrapper.GetLocalizationText("PRM_LOGINCHECK_ERRORMESSAGE");
                lbError.Visible = true;
                lbError.Refresh();
                return;
            }

            // Setting DialogResult to OK lets a caller that showed this form modally see success.
            this.DialogResult = DialogResult.OK;
            this.Dispose();
        }

        /// <summary>
        /// Removes itself first, so each subscription handles exactly one login result.
        /// </summary>
        void urDriveWebClient_UrFoozLoginCompleted()
        {
            UrDriveCommon.urDriveWebClient.UrFoozLoginCompleted -= new UrDriveUrFoozClient.UrFoozLoginCompletedHandler(urDriveWebClient_UrFoozLoginCompleted);
            // Set before Invoke for the same reason as in the sign-up failure path.
            SigninDone.Set();
            try
            {
                // Runs on whatever thread raised the login event, since only the call below is
                // marshalled to the UI thread.
                this.GetAppLevelMessenger().NotifyColleagues("URDRIVE_SIGNUP_FORM","SIGNUP");
                this._butSignUp.Invoke(new urFoozLoginCompletedEventHandler(SetButtonStatusAfterSignIn), new object[] { true, "" });
            }
            catch { }
        }

        /// <summary>
        /// Returns the regex result and, on a mismatch, marks the email field and shows the error
        /// label. The caller passes Trim() output, which is never null, so the null branch is not
        /// reached from this form.
        /// </summary>
        private bool IsEmailAddressValid(string emailAddress)
        {
            bool result = false;
            if (emailAddress != null)
            {
                result = Regex.IsMatch(emailAddress, MatchEmailPattern);
            }
            // *** Email Address illegal
            if (emailAddress == null || !result)
            {
                this.errorProvider.SetError(this._txtEmail, LocalizationWrapper.GetLocalizationText("SIGN_UP_INVILD_EMAIL"));
                this._txtEmail.BorderColor = Color.Red;
                this._txtEmail.Refresh();
                lbError.Visible = true;
            }
            return result;
        }

        /// <summary>
        /// Returns true when at least one field fails. Every failing field is marked, not just the
        /// first one.
        /// </summary>
        private bool HaveEmptyInputs()
        {
            // Each check is independent, so an empty first name and an empty email in one click
            // both get marked.
            bool hasInvalidInput = false;
            if (string.IsNullOrEmpty(_txtFirstName.Text.Trim()))
            {
                this.errorProvider.SetError(this._txtFirstName, LocalizationWrapper.GetLocalizationText("SIGN_UP_ERR_FIRSTNAME"));
                this._txtFirstName.BorderColor = Color.Red;
                this._txtFirstName.Refresh();
                hasInvalidInput = true;
            }
            if (string.IsNullOrEmpty(_txtLastName.Text.Trim()))
            {
                this.errorProvider.SetError(this._txtLastName, LocalizationWrapper.GetLocalizationText("SIGN_UP_ERR_LASTNAME"));
                this._txtLastName.BorderColor = Color.Red;
                this._txtLastName.Refresh();
                hasInvalidInput = true;
            }

            // Only the empty case is checked here, and the format check happens later in
            // IsEmailAddressValid.
            if (string.IsNullOrEmpty(_txtEmail.Text.Trim()))
            {
                this.errorProvider.SetError(this._txtEmail, LocalizationWrapper.GetLocalizationText("SIGN_UP_ERR_EMAIL"));
                this._txtEmail.BorderColor = Color.Red;
                this._txtEmail.Refresh();
                hasInvalidInput = true;
            }
            // The if/else gives the password field at most one message: the empty message takes
            // precedence over the length message.
            if (string.IsNullOrEmpty(_txtPassword.Text.Trim()))
            {
                this.errorProvider.SetError(this._txtPassword, LocalizationWrapper.GetLocalizationText("SIGN_UP_ERR_Password"));
                this._txtPassword.BorderColor = Color.Red;
                this._txtPassword.Refresh();
                hasInvalidInput = true;
            }
            else
            {
                // The minimum is 6 characters after trimming. For example, "  abc12 " trims to 5
                // characters and is rejected.
                if (this._txtPassword.Text.Trim().Length < 6)
                {
                    this.errorProvider.SetError(this._txtPassword, LocalizationWrapper.GetLocalizationText("MyAccount_AccountInfo_NewPwd_Hint"));
                    this._txtPassword.BorderColor = Color.Red;
                    this._txtPassword.Refresh();
                    hasInvalidInput = true;
                }
            }
            if (hasInvalidInput)
            {
                lbError.Visible = true;
            }
            return hasInvalidInput;
        }

        /// <summary>
        /// An unchecked box shows an information box by key and stops the click before any field is
        /// marked.
        /// </summary>
        private bool CheckUserTerm()
        {
            if (_checkAgree.Checked)
            {
                return true;
            }

            UrDriveCommon.ShowInformation("SIGN_UP_READ_FIRST", "");
            return false;
        }

        private void _linkLabelLogIn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The form is disposed before the notification is sent, so anything handling that
            // notification must not rely on this instance.
            this.Dispose();
            this.GetAppLevelMessenger().NotifyColleagues("URDRIVE_SIGNUP_FORM");
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The current language code is appended to the terms link. Any failure to start
                // the browser is swallowed.
                Process.Start("https://www.account-portal.example/p/storage-app/terms-of-service?lang_tag="
                    + AppCommon.DataPool.AppConfigData.LanguageCode);
            }
            catch { 
            }
        }
      

    }
}
