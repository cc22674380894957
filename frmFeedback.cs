/*
 * Collects a feedback report and posts it through the shared web client. The constructor builds
 * the controls, localizes their texts, preselects a topic from the caller's panel and hooks the
 * comment's TextChanged handler, which gates Submit. On submit, the handler validates, builds the
 * topic code with UserSelectedFiled, subscribes the completion handler, sends, then waits on the
 * static FeedbackDone event. The completion handler sets that event and marshals SetButtonStatus
 * onto the UI thread through Invoke. Errors appear in the red _labelErr through showErrMsg, and on
 * the e-mail box through errorProvider plus a red border.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using urDrive.Utility;
using urDrive.AutoUpdate;
using urDrive.Business;
using urDrive.WindowsFormsControlLibrary;
using System.Text.RegularExpressions;
using System.Threading;

namespace urDrive
{
    /// <summary>
    /// Feedback dialog. Submit stays disabled until the comment has non-blank text. A submit checks
    /// the connection, then the e-mail presence and format, sends the topics, comment and e-mail,
    /// and blocks for up to 60 seconds waiting for the completion callback.
    /// </summary>
    public class frmFeedback : UdDialogBase
    {
        private const string MatchEmailPattern = @"^(([^<>()[\]\\.,;:\s@\""]+(\.[^<>()[\]\\.,;:\s@\""]+)*)|(\"".+\""))@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,}))$";

        private System.ComponentModel.IContainer components = null;
        private Label lblTile;
        private UdButton _butCancel;
        private UdButton _butSubmit;
        private CheckBox _checkBackUp;
        private Label _lblWriteComment;
        private UFeedbackComment _txtComment;
        private CheckBox _checkOther;
        private Label _labelDES;
        private UdTextBox _txtEmail;
        private Label _lblEmail;
        private ErrorProvider errorProvider;
        private Label _labelErr;
        /// <summary>
        /// Created on the first submit and reused by later submits of the same dialog.
        /// </summary>
        private NetworkManager networkManager;
        /// <summary>
        /// Set by each submit attempt and read by the Activated handler.
        /// </summary>
        private bool needCheck;

        /// <summary>
        /// This is static, so every dialog instance shares it. It is reset before each send and set
        /// by the completion handler to release the wait in the submit handler.
        /// </summary>
        private static ManualResetEvent FeedbackDone = new ManualResetEvent(false);

        /// <summary>
        /// Matches SetButtonStatus, so the completion result can be passed through Control.Invoke.
        /// </summary>
        public delegate void FeedbackCompletedEventHandler(bool isSuccessful);

        /// <summary>
        /// The container owns errorProvider, so disposing it also releases the error provider.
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
        /// Control texts assigned here are localization keys, not display text. InitLanguage
        /// replaces them, except _labelErr, whose placeholder is overwritten by showErrMsg. Several
        /// designer values are changed again by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _butCancel = new UdButton();
            _butSubmit = new UdButton();
            lblTile = new Label();
            _checkBackUp = new CheckBox();
            _lblWriteComment = new Label();
            _txtComment = new UFeedbackComment();
            _checkOther = new CheckBox();
            _labelDES = new Label();
            _txtEmail = new UdTextBox();
            _lblEmail = new Label();
            errorProvider = new ErrorProvider(components);
            _labelErr = new Label();
            ((System.ComponentModel.ISupportInitialize)(_txtEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).BeginInit();
            SuspendLayout();
            // 
            // _butCancel
            // 
            _butCancel.AutoEllipsis = true;
            _butCancel.ButtonStyle = UdButton.BackgroundColorStyle.BG_GREEN;
            _butCancel.FlatStyle = FlatStyle.Popup;
            _butCancel.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            _butCancel.ForeColor = Color.White;
            _butCancel.Location = new Point(122, 407);
            _butCancel.Name = "_butCancel";
            _butCancel.NeedAutoEllipsis = false;
            _butCancel.NeedExtendAutoMatic = false;
            _butCancel.Radius = 5;
            _butCancel.Size = new System.Drawing.Size(70, 24);
            _butCancel.TabIndex = 14;
            _butCancel.Text = "LOGIN_CANCEL";
            _butCancel.UseVisualStyleBackColor = true;
            _butCancel.Click += new EventHandler(_butCancel_Click);
            // 
            // _butSubmit
            // 
            _butSubmit.AutoEllipsis = true;
            _butSubmit.BackColor = Color.FromArgb(102, 153, 0);
            _butSubmit.ButtonStyle = UdButton.BackgroundColorStyle.BG_GREEN;
            _butSubmit.FlatStyle = FlatStyle.Popup;
            _butSubmit.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            _butSubmit.ForeColor = Color.White;
            _butSubmit.Location = new Point(31, 407);
            _butSubmit.Name = "_butSubmit";
            _butSubmit.NeedAutoEllipsis = false;
            _butSubmit.NeedExtendAutoMatic = false;
            _butSubmit.Radius = 5;
            _butSubmit.Size = new System.Drawing.Size(70, 24);
            _butSubmit.TabIndex = 13;
            _butSubmit.Text = "FEEDBACK_BUTTON_SUBMIT";
            _butSubmit.UseVisualStyleBackColor = true;
            _butSubmit.Click += new EventHandler(_butSubmit_Click);
            // 
            // lblTile
            // 
            lblTile.AutoSize = true;
            lblTile.BackColor = Color.Transparent;
            lblTile.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblTile.ForeColor = Color.White;
            lblTile.Location = new Point(28, 98);
            lblTile.Name = "lblTile";
            lblTile.Size = new System.Drawing.Size(162, 15);
            lblTile.TabIndex = 2;
            lblTile.Text = "FEEDBACK_LABEL_SELECT";
            // 
            // _checkBackUp
            // 
            _checkBackUp.AutoEllipsis = true;
            _checkBackUp.BackColor = Color.Transparent;
            _checkBackUp.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _checkBackUp.ForeColor = Color.White;
            _checkBackUp.Location = new Point(36, 129);
            _checkBackUp.Name = "_checkBackUp";
            _checkBackUp.Size = new System.Drawing.Size(129, 19);
            _checkBackUp.TabIndex = 4;
            _checkBackUp.Text = "FEEDBACK_BACK";
            _checkBackUp.UseVisualStyleBackColor = false;
            // 
            // _lblWriteComment
            // 
            _lblWriteComment.AutoSize = true;
            _lblWriteComment.BackColor = Color.Transparent;
            _lblWriteComment.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            _lblWriteComment.ForeColor = Color.White;
            _lblWriteComment.Location = new Point(31, 268);
            _lblWriteComment.Name = "_lblWriteComment";
            _lblWriteComment.Size = new System.Drawing.Size(155, 15);
            _lblWriteComment.TabIndex = 11;
            _lblWriteComment.Text = "FEEDBACK_LABEL_WRITE";
            // 
            // _txtComment
            // 
            _txtComment.BackColor = Color.Transparent;
            _txtComment.ColorComponent_A = 0;
            _txtComment.Colorcomponent_B = 0;
            _txtComment.Colorcomponent_G = 0;
            _txtComment.Colorcomponent_R = 0;
            _txtComment.InputText = "";
            _txtComment.Location = new Point(31, 288);
            _txtComment.MaxTextLegth = 1024;
            _txtComment.Name = "_txtComment";
            _txtComment.Padding = new Padding(1);
            _txtComment.Size = new System.Drawing.Size(359, 104);
            _txtComment.TabIndex = 12;
            _txtComment.TextColor = Color.WhiteSmoke;
            _txtComment.TextFont = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _txtComment.TextScrollBar = ScrollBars.Vertical;
            // 
            // _checkOther
            // 
            _checkOther.AutoEllipsis = true;
            _checkOther.BackColor = Color.Transparent;
            _checkOther.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _checkOther.ForeColor = Color.White;
            _checkOther.Location = new Point(226, 129);
            _checkOther.Name = "_checkOther";
            _checkOther.Size = new System.Drawing.Size(139, 19);
            _checkOther.TabIndex = 8;
            _checkOther.Text = "FEEDBACK_OTHER";
            _checkOther.UseVisualStyleBackColor = false;
            // 
            // _labelDES
            // 
            _labelDES.AutoEllipsis = true;
            _labelDES.BackColor = Color.Transparent;
            _labelDES.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _labelDES.ForeColor = Color.White;
            _labelDES.Location = new Point(28, 43);
            _labelDES.Name = "_labelDES";
            _labelDES.Size = new System.Drawing.Size(384, 36);
            _labelDES.TabIndex = 0;
            _labelDES.Text = "FEEDBACK_SUGGESTION";
            _labelDES.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _txtEmail
            // 
            _txtEmail.BackColor = Color.Transparent;
            _txtEmail.BorderColor = Color.FromArgb(100, 100, 100);
            _txtEmail.ForeColor = Color.Black;
            _txtEmail.IsSearchTextBox = false;
            _txtEmail.Location = new Point(31, 229);
            _txtEmail.Name = "_txtEmail";
            _txtEmail.Optical = 150;
            _txtEmail.Padding = new Padding(1);
            _txtEmail.PassworChar = '\0';
            _txtEmail.ReadOnly = false;
            _txtEmail.Size = new System.Drawing.Size(359, 22);
            _txtEmail.TabIndex = 10;
            _txtEmail.TabStop = false;
            _txtEmail.UsedInComboBox = false;
            // 
            // _lblEmail
            // 
            _lblEmail.AutoSize = true;
            _lblEmail.BackColor = Color.Transparent;
            _lblEmail.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            _lblEmail.ForeColor = Color.White;
            _lblEmail.Location = new Point(31, 206);
            _lblEmail.Name = "_lblEmail";
            _lblEmail.Size = new System.Drawing.Size(109, 15);
            _lblEmail.TabIndex = 9;
            _lblEmail.Text = "FEEDBACK_EMAIL";
            // 
            // errorProvider
            // 
            errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            errorProvider.ContainerControl = this;
            // 
            // _labelErr
            // 
            _labelErr.AutoSize = true;
            _labelErr.BackColor = Color.Transparent;
            _labelErr.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _labelErr.ForeColor = Color.Red;
            _labelErr.Location = new Point(28, 79);
            _labelErr.MaximumSize = new System.Drawing.Size(370, 28);
            _labelErr.Name = "_labelErr";
            _labelErr.Size = new System.Drawing.Size(54, 14);
            _labelErr.TabIndex = 1;
            _labelErr.Text = "error Msg";
            // 
            // frmFeedback
            // 
            Alaph = 255D;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(424, 451);
            Controls.Add(_labelErr);
            Controls.Add(_lblEmail);
            Controls.Add(_txtEmail);
            Controls.Add(_labelDES);
            Controls.Add(_checkOther);
            Controls.Add(_txtComment);
            Controls.Add(_lblWriteComment);
            Controls.Add(_checkBackUp);
            Controls.Add(_butCancel);
            Controls.Add(_butSubmit);
            Controls.Add(lblTile);
            FeedbackLine = true;
            Name = "frmFeedback";
            ShowInTaskbar = false;
            Text = "frmFeedback";
            TilteText = "FEEDBACK_TITLE";
            ((System.ComponentModel.ISupportInitialize)(_txtEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(errorProvider)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The panel argument is used only to choose which topic checkbox starts checked.
        /// </summary>
        public frmFeedback(AppPanel currentPanel)
        {
            InitializeComponent(); 
            // This must follow InitializeComponent, because it replaces the key texts set there
            // with localized text.
            InitLanguage();
            // Overrides the designer's Optical of 150 and gives the e-mail box a plain white
            // gradient.
            _txtEmail.LinearGradientStart = Color.FromArgb(255,255,255);
            _txtEmail.LinearGradientEnd = Color.FromArgb(255, 255, 255);
            _txtEmail.Optical = 255;
            setCheckBox(currentPanel);
            _labelErr.Visible = false;
            // Submit starts grey and disabled. Only the comment's TextChanged handler enables it.
            _butSubmit.ButtonStyle = UdButton.BackgroundColorStyle.BG_GREY;
            _butSubmit.Enabled = false;
            // Replaces the designer's vertical scroll bar, so the bar stays hidden until the
            // comment passes 300 characters.
            _txtComment.TextScrollBar = ScrollBars.None;
            _txtComment.TextChanged += new EventHandler(_txtComment_TextChanged);
            Activated += new EventHandler(frmFeedback_Activated);
            // For Spanish, the error label gets a fixed 380 by 30 area with no size cap, and the
            // topic label moves down 9 pixels. Other languages keep the autosized label capped at
            // 370 by 28.
            if(AppCommon.DataPool.AppConfigData.LanguageCode.Equals("es"))
            {
                _labelErr.AutoSize = false;
                _labelErr.MaximumSize = new System.Drawing.Size(0, 0);
                _labelErr.Size = new System.Drawing.Size(380, 30);
                lblTile.Top += 9;
            }
        }

        private void frmFeedback_Activated(object sender, EventArgs e)
        {            
            // This is true only after a submit attempt. Clearing and setting the same text again
            // re-applies the e-mail error icon when the dialog is activated again.
            if(needCheck)
            {
                var error = errorProvider.GetError(_txtEmail);
                if (!string.IsNullOrEmpty(error))
                {
                    errorProvider.Clear();
                    errorProvider.SetError(_txtEmail, error);
                }
            }
        }

        void _txtComment_TextChanged(object sender, EventArgs e)
        {
            // Because of Trim, a comment of only spaces or line breaks keeps Submit grey and
            // disabled.
            if (!string.IsNullOrEmpty(_txtComment.InputText.Trim()))
            {
                _butSubmit.ButtonStyle = UdButton.BackgroundColorStyle.BG_GREEN;
                _butSubmit.Enabled = true;
            }
            else
            {
                _butSubmit.ButtonStyle = UdButton.BackgroundColorStyle.BG_GREY;
                _butSubmit.Enabled = false;
            }
            // The scroll bar appears only past 300 characters, while the box itself accepts up to
            // 1024.
            if (_txtComment.InputText.Length > 300)
            {
                _txtComment.TextScrollBar = ScrollBars.Vertical;
            }
            else
            {
                _txtComment.TextScrollBar = ScrollBars.None;
            }
        }

        /// <summary>
        /// The Backup checkbox is never preselected; only Other can start checked.
        /// </summary>
        private void setCheckBox(AppPanel currentPanel)
        {
            
            // Coming from these four panels, no topic is preselected. From any other panel, Other
            // starts checked.
            switch (currentPanel)
            {
                case AppPanel.SEARCH_RESULT:
                case AppPanel.FRIEND_LIST:
                case AppPanel.DISCONNECTED:
                case AppPanel.PROFILE_CREATE_FORM:
                    {
                        break;
                    }
                default:
                    {
                        _checkOther.Checked = true;
                        break;
                    }
            }           
        }

        /// <summary>
        /// Each key is looked up once, so this must run only once per dialog. A second call would
        /// look up the already translated text as a key.
        /// </summary>
        private void InitLanguage()
        {
            TilteText = LocalizationWrapper.GetLocalizationText(TilteText);
            lblTile.Text = LocalizationWrapper.GetLocalizationText(lblTile.Text);            
            _lblWriteComment.Text = LocalizationWrapper.GetLocalizationText(_lblWriteComment.Text);
            _checkBackUp.Text = LocalizationWrapper.GetLocalizationText(_checkBackUp.Text);           
            _checkOther.Text = LocalizationWrapper.GetLocalizationText(_checkOther.Text);            
            _butSubmit.Text = LocalizationWrapper.GetLocalizationText(_butSubmit.Text);
            _butCancel.Text = LocalizationWrapper.GetLocalizationText(_butCancel.Text);
            _labelDES.Text = LocalizationWrapper.GetLocalizationText(_labelDES.Text);
            _lblEmail.Text = LocalizationWrapper.GetLocalizationText(_lblEmail.Text);
        }

        private void _butCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void _butSubmit_Click(object sender, EventArgs e)
        {
            // This is never cleared, so every later activation re-applies the e-mail error.
            needCheck = true;
            // Errors from the previous attempt are removed before validating again.
            errorProvider.Clear();
            _labelErr.Visible = false;
            _txtEmail.BorderColor = Color.White;
            _txtEmail.Refresh();           

            if (networkManager == null)
            {
                networkManager = new NetworkManager();
            }
            // Returns before any e-mail check, so an offline submit shows only the connection
            // message and leaves the e-mail box unmarked.
            if (!networkManager.IsConnected())
            {
                showErrMsg("DISABLED_INTERNET_CONNECTION");
                return;
            }
            // Short-circuit: the format check runs only when an e-mail was entered, so at most one
            // message is shown.
            if (HaveEmptyInputs() || !IsEmailAddressValid(_txtEmail.Text.Trim()))
            {                 
                return ;
            }
            // Disabled during the wait so a second click cannot send twice. It is re-enabled on
            // timeout, on an exception, or by SetButtonStatus once a reply arrives.
            _butSubmit.Enabled = false;
            try
            {
                Cursor = Cursors.WaitCursor;                
                // These are read before sending. A topic code is always produced, even when no
                // checkbox is ticked ("D").
                string userSelectedFiled = UserSelectedFiled();
                string feedbackDescription = _txtComment.InputText.Trim();
                string currentUserEmail = _txtEmail.Text.Trim();               
                // Reset before sending, so a Set left over from an earlier submit cannot satisfy
                // this wait.
                FeedbackDone.Reset();
                //register delegate,prevent to raise multiple.
                UrDriveCommon.urDriveWebClient.UrDriveFeedbackCompleted -= urDriveWebClient_FeedbackCompleted;
                // Because the handler is removed before it is added, repeated submits from this
                // dialog leave exactly one subscription.
                UrDriveCommon.urDriveWebClient.UrDriveFeedbackCompleted += urDriveWebClient_FeedbackCompleted;
                UrDriveCommon.urDriveWebClient.UrDriveFeedbackUpdate(userSelectedFiled, feedbackDescription, currentUserEmail);
                
                // This blocks the UI thread for up to 60 seconds. On timeout, Submit is
                // re-enabled. On a reply, SetButtonStatus decides the button state.
                if (!FeedbackDone.WaitOne(new TimeSpan(0, 0, 0, 60, 0), false))
                {                    
                    // After a timeout the handler stays subscribed, so a reply that arrives later
                    // still reaches urDriveWebClient_FeedbackCompleted and SetButtonStatus.
                    showErrMsg("PRM_NETWORK_NOTRESPONDINGMESSAGE");
                    _butSubmit.Enabled = true;
                    Cursor = Cursors.Default;
                }                               
            }
            catch 
            {                
                // Any exception from subscribing or sending is reported to the user as a network
                // failure, not rethrown.
                Cursor = Cursors.Default;
                _butSubmit.Enabled = true;               
                showErrMsg("PRM_NETWORK_NOTRESPONDINGMESSAGE");
            }
            // The cursor is restored on every path, including after a successful wait.
            Cursor = Cursors.Default;
        }
       
        /// <summary>
        /// Called by the web client when the send finishes, with the server's success flag.
        /// </summary>
        private void urDriveWebClient_FeedbackCompleted(bool isSuccessful)
        {
            // This must come before Invoke. The UI thread is blocked in WaitOne, so Invoke cannot
            // run until that wait ends.
            FeedbackDone.Set();
            try
            {
                // Exceptions are ignored here, for example when the dialog is already disposed by
                // the time the reply arrives.
                _butSubmit.Invoke(new FeedbackCompletedEventHandler(SetButtonStatus), isSuccessful);
            }
            catch
            {            
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke. Success sets the result and shows the information
        /// message. Failure leaves the dialog open with Submit usable again.
        /// </summary>
        private void SetButtonStatus(bool isSuccessful)
        {
            if (isSuccessful)
            {
                try
                {
                    _butSubmit.Enabled = true;
                    // When the dialog was shown with ShowDialog, setting DialogResult closes it.
                    DialogResult = DialogResult.OK;
                    UrDriveCommon.ShowInformation("URDRIVE_FEEDBACK_SUCCESSFUL", "");
                }
                catch 
                {                    
                }
            }
            else
            {
                // The error label shows a generic comment error. The e-mail box and its icon are
                // left unchanged.
                Cursor = Cursors.Default;
                _butSubmit.Enabled = true;
                showErrMsg("FEEDBACK_ERRCOMMENT");
            }
        }

        /// <summary>
        /// Returns true only when the regex matches. On false it has already marked the e-mail box
        /// and shown the message, so the caller only needs to stop.
        /// </summary>
        private bool IsEmailAddressValid(string emailAddress)
        {
            bool IsvalidFormat = false;
            if (emailAddress != null)
            {
                IsvalidFormat = Regex.IsMatch(emailAddress, MatchEmailPattern);
            }
            if (false == IsvalidFormat || emailAddress == null)
            {
                // A bad or null address shows the message in the label, sets the error icon and
                // turns the border red.
                showErrMsg("SIGN_UP_INVILD_EMAIL");
                errorProvider.SetError(_txtEmail, LocalizationWrapper.GetLocalizationText("SIGN_UP_INVILD_EMAIL"));
                _txtEmail.BorderColor = Color.Red;
                _txtEmail.Refresh();
                return false;
            }
            return IsvalidFormat;
        }

        /// <summary>
        /// Returns true when the e-mail is blank. In that case it shows the required-field message
        /// and marks the box before returning, and IsEmailAddressValid is then skipped.
        /// </summary>
        private bool HaveEmptyInputs()
        {
            bool haveEmpty = false;
            StringBuilder tempString = new StringBuilder();
            // Only the e-mail is checked. Blank or whitespace counts as empty.
            if (String.IsNullOrEmpty(_txtEmail.Text.Trim()))
            {            
                tempString.Append(LocalizationWrapper.GetLocalizationText("SIGN_UP_ERR_EMAIL"));
                tempString.Append("    ");
                haveEmpty = true;
                errorProvider.SetError(_txtEmail, LocalizationWrapper.GetLocalizationText("SIGN_UP_ERR_EMAIL"));
                _txtEmail.BorderColor = Color.Red;
                _txtEmail.Refresh();
            }
            if(haveEmpty)
            {
                showErrMsg(tempString.ToString());
            }            
            return haveEmpty;
        }
        /// <summary>
        /// Builds the comma-separated topic code sent as the first argument of
        /// UrDriveFeedbackUpdate.
        /// </summary>
        private string UserSelectedFiled()
        {
            StringBuilder userSelectedFiled = new StringBuilder();
            // The topic code always starts with "D". Backup appends ",B" and Other appends ",O".
            // With both checked the result is "D,B,O"; with only Other it is "D,O".
            userSelectedFiled.Append("D");
            if (_checkBackUp.Checked)
            {
                userSelectedFiled.Append(",B");
            }         
            if (_checkOther.Checked)
            {
                userSelectedFiled.Append(",O");
            }
            return userSelectedFiled.ToString();
        }
        /// <summary>
        /// The argument is a localization key. Each call replaces the label's previous text, so
        /// only the latest error is visible, and each new submit hides the label first.
        /// </summary>
        private void showErrMsg(string msg)
        {
            _labelErr.Text = LocalizationWrapper.GetLocalizationText(msg);
            _labelErr.Visible = true;
        }
    }
}
