/*
 * Shows the signed-in account's e-mail address with a sign-out button, or sign-in and sign-up
 * buttons when no one is signed in. The buttons only send app-level messages. The panel registers
 * for sign-out and language-change messages and listens for the web client's login event.
 * ShowAccount redraws from AppCommon.currentUrFoozUser on activation, on each of those messages
 * and after each login.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using urDrive.Business;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
    /// <summary>
    /// My Account: the account signed in (AppCommon.currentUrFoozUser), or sign-in and sign-up,
    /// asked for with the messages the title bar's sign-in box sends; sign-out.
    /// </summary>
    public class UPanelMyAccount : UAppPanelBase, IColleague
    {
        public UPanelMyAccount()
        {
            InitializeComponent();
            // Each button only sends its message with an empty string; the panel itself changes
            // nothing until a message or login event comes back.
            _butSignIn.Click += delegate { AppCommon.mAppLevelMessenger.NotifyColleagues(CrossModuleMessages.URDRIVE_SIGNUP_FORM, string.Empty); };
            _butSignUp.Click += delegate { AppCommon.mAppLevelMessenger.NotifyColleagues(CrossModuleMessages.URDRIVE_SIGNUP, string.Empty); };
            _butSignOut.Click += delegate { AppCommon.mAppLevelMessenger.NotifyColleagues(CrossModuleMessages.URDRIVE_SIGNOUT, string.Empty); };
            // Registered in the constructor, so the panel gets these messages from creation on,
            // including the one its own sign-out button sends.
            AppCommon.mAppLevelMessenger.Register(this, new string[] { CrossModuleMessages.URDRIVE_SIGNOUT, CrossModuleMessages.URDRIVE_CHANGEDLANGUAGECODE });
            UrDriveCommon.urDriveWebClient.UrFoozLoginCompleted += new UrDriveUrFoozClient.UrFoozLoginCompletedHandler(urDriveWebClient_UrFoozLoginCompleted);
        }

        public override string GetName()
        {
            return AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYACCOUNT;
        }

        public override void Activate()
        {
            base.Activate();
            ShowAccount();
        }

        /// <summary>
        /// The e-mail address and sign-out for an account signed in; sign-in and sign-up otherwise.
        /// </summary>
        private void ShowAccount()
        {
            UrFoozUser user = AppCommon.currentUrFoozUser;
            // Signed in only when a user exists, the login succeeded and sign-out has not started.
            // Example: a user whose login succeeded but who is signing out gets the sign-in and
            // sign-up buttons and an empty e-mail.
            bool bSignedIn = user != null && user.IsLoginInSucess && !user.IsStartSigningOut;
            _uHeaderPanelMyAccount.Text = GetName();
            _panelAccount.HeaderText = AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_ACCOUNTINFO;
            _lbEmail.Text = bSignedIn ? user.Email : string.Empty;
            _butSignIn.Text = LocalizationWrapper.GetLocalizationText("LOGIN_SIGNIN");
            _butSignUp.Text = LocalizationWrapper.GetLocalizationText("LOGIN_SIGNUP");
            _butSignOut.Text = LocalizationWrapper.GetLocalizationText("URDRIVE_MODULE_SIGNOUT");
            // Sign-in and sign-out share one location, and exactly one of them is visible at a
            // time.
            _butSignIn.Visible = !bSignedIn;
            _butSignUp.Visible = !bSignedIn;
            _butSignOut.Visible = bSignedIn;
            // Invalidate(true) repaints the child controls too after their texts change.
            this.Invalidate(true);
        }

        /// <summary>
        /// The account client answers on its own thread.
        /// </summary>
        void urDriveWebClient_UrFoozLoginCompleted()
        {
            try
            {
                // Before the handle exists, BeginInvoke cannot post, so that event is dropped;
                // Activate shows the current state later.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(new MethodInvoker(ShowAccount));
                }
            }
            catch
            {
            }
        }

        public void OnMessageNotification(string message, object args)
        {
            switch (message)
            {
                case CrossModuleMessages.URDRIVE_SIGNOUT:
                    {
                        // The old user is replaced by a new, empty one rather than by null, and
                        // ShowAccount then redraws from it.
                        AppCommon.currentUrFoozUser = new UrFoozUser();
                        ShowAccount();
                        break;
                    }
                case CrossModuleMessages.URDRIVE_CHANGEDLANGUAGECODE:
                    {
                        ShowAccount();
                        break;
                    }
            }
        }

        #region Designer generated code

        private UListViewLabel _uHeaderPanelMyAccount;
        private UdSettingBackGroudPanel _panelAccount;
        private Label _lbEmail;
        private UdButton _butSignIn;
        private UdButton _butSignUp;
        private UdButton _butSignOut;

        private void InitializeComponent()
        {
            this._uHeaderPanelMyAccount = new UListViewLabel();
            this._panelAccount = new UdSettingBackGroudPanel();
            this._lbEmail = new Label();
            this._butSignIn = new UdButton();
            this._butSignUp = new UdButton();
            this._butSignOut = new UdButton();
            this.SuspendLayout();
            // 
            // _uHeaderPanelMyAccount
            // 
            this._uHeaderPanelMyAccount.BackColor = Color.Transparent;
            this._uHeaderPanelMyAccount.Dock = DockStyle.Top;
            this._uHeaderPanelMyAccount.Font = new Font("Arial", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._uHeaderPanelMyAccount.ForeColor = Color.White;
            this._uHeaderPanelMyAccount.HalfTopArcPaint = true;
            this._uHeaderPanelMyAccount.Name = "_uHeaderPanelMyAccount";
            this._uHeaderPanelMyAccount.Padding = new Padding(10, 8, 0, 0);
            this._uHeaderPanelMyAccount.Size = new Size(795, 33);
            // 
            // _lbEmail
            // 
            this._lbEmail.AutoSize = true;
            this._lbEmail.BackColor = Color.Transparent;
            this._lbEmail.ForeColor = Color.White;
            this._lbEmail.Location = new Point(16, 44);
            this._lbEmail.Name = "_lbEmail";
            // 
            // _butSignIn, _butSignUp, _butSignOut
            // 
            this._butSignIn.Location = new Point(16, 74);
            this._butSignIn.Name = "_butSignIn";
            this._butSignIn.Size = new Size(120, 24);
            this._butSignUp.Location = new Point(146, 74);
            this._butSignUp.Name = "_butSignUp";
            this._butSignUp.Size = new Size(120, 24);
            this._butSignOut.Location = new Point(16, 74);
            this._butSignOut.Name = "_butSignOut";
            this._butSignOut.Size = new Size(120, 24);
            // 
            // _panelAccount
            // 
            this._panelAccount.Controls.AddRange(new Control[] { this._lbEmail, this._butSignIn, this._butSignUp, this._butSignOut });
            this._panelAccount.Dock = DockStyle.Top;
            this._panelAccount.Name = "_panelAccount";
            this._panelAccount.Size = new Size(795, 120);
            // 
            // UPanelMyAccount
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this._panelAccount);
            this.Controls.Add(this._uHeaderPanelMyAccount);
            this.Margin = new Padding(0);
            this.Name = "UPanelMyAccount";
            this.Padding = new Padding(0, 0, 5, 0);
            this.Size = new Size(800, 450);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
