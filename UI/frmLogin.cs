/*
 * Shows a borderless login dialog that takes an email and password, checks connectivity, and signs
 * in through UrFoozManager while the click handler waits up to 60 seconds on a shared reset event.
 * The manager's completion callback releases that wait and writes LoginName and Status cookies for
 * the configured home page URL. It then passes the outcome back to the UI thread through
 * SetSignButton, which either ends the dialog with OK or shows a network or login-check message.
 * Successful sign-ins are also passed on to subscribers of AfterurFoozSignCompleted. Link-label
 * clicks open localized forgot-password or sign-up pages, and ChangePageText relocalizes the text,
 * layout and button images.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes;
using System.Drawing.Drawing2D;
using System.Collections;
using Melrito.Foundation.ObjectModel.Commands;
using Melrito.Foundation.ObjectModel;
using Melrito.Foundation.ObjectModel.Eventing.Arguments;
using system = System;
using Melrito.Foundation.ObjectModel.Eventing.Base;
using System.IO;
using Telerik.WinControls.RichTextBox.Model.RichTextBoxStorage;
using urDrive.urDriveBLL;
using urDrive.Utility;

namespace urDrive.UI
{
    public partial class frmLogin : Telerik.WinControls.UI.ShapedForm
    {
        /// <summary>
        /// 声明登录完成事件
        /// </summary>
        public event urDrive.urDriveBLL.urFoozSignCompleted AfterurFoozSignCompleted;
        
        /// <summary>
        /// Static, so one event is shared by every instance of this form; btnOk_Click resets it
        /// before each sign-in and the completion callback sets it.
        /// </summary>
        private static System.Threading.ManualResetEvent SigninDone = new System.Threading.ManualResetEvent(false);

        System.ComponentModel.IContainer components;
        #region 控件

        private Telerik.WinControls.Themes.Office2007BlackTheme office2007BlackTheme1;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadTextBox txtUserName;
        private Telerik.WinControls.UI.RadTextBox tbPwd;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadLabel radLabel5;
        private Telerik.WinControls.RoundRectShape roundRectShape2;
        private Telerik.WinControls.UI.RadLabel radLabel6;
        private System.Windows.Forms.Label btnOk;
        private System.Windows.Forms.Label radButton1;
        #endregion


        #region Dispose
        /// <summary>
        /// 	Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (! (components == null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion


        #region 初始化窗口
        /// <summary>
        /// 初始化窗口
        /// </summary>
        private void InitializeComponent()
        {
            this.office2007BlackTheme1 = new Telerik.WinControls.Themes.Office2007BlackTheme();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.tbPwd = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.txtUserName = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.btnOk = new System.Windows.Forms.Label();
            this.radButton1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPwd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            this.SuspendLayout();
            // 
            // radLabel1
            // 
            this.radLabel1.AutoSize = false;
            this.radLabel1.Font = new System.Drawing.Font("Arial", 12.0F, System.Drawing.FontStyle.Bold);
            this.radLabel1.ForeColor = System.Drawing.Color.DimGray;
            this.radLabel1.Location = new System.Drawing.Point(32, 13);
            this.radLabel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.RootElement.ForeColor = System.Drawing.Color.DimGray;
            this.radLabel1.RootElement.StretchHorizontally = true;
            this.radLabel1.RootElement.StretchVertically = true;
            this.radLabel1.Size = new System.Drawing.Size(277, 27);
            this.radLabel1.TabIndex = 17;
            this.radLabel1.Text = "Sign In";
            this.radLabel1.TextWrap = true;
            this.radLabel1.ThemeName = "ControlDefault";
            // 
            // tbPwd
            // 
            this.tbPwd.Location = new System.Drawing.Point(103, 86);
            this.tbPwd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbPwd.Name = "tbPwd";
            this.tbPwd.PasswordChar = '*';
            this.tbPwd.Size = new System.Drawing.Size(205, 20);
            this.tbPwd.TabIndex = 1;
            this.tbPwd.ThemeName = "Office2007Black";
            this.tbPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SendTabKey);
            // 
            // radLabel2
            // 
            this.radLabel2.AutoSize = false;
            this.radLabel2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel2.ForeColor = System.Drawing.Color.DimGray;
            this.radLabel2.Location = new System.Drawing.Point(6, 56);
            this.radLabel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.RootElement.ForeColor = System.Drawing.Color.DimGray;
            this.radLabel2.RootElement.StretchHorizontally = true;
            this.radLabel2.RootElement.StretchVertically = true;
            this.radLabel2.Size = new System.Drawing.Size(93, 19);
            this.radLabel2.TabIndex = 0;
            this.radLabel2.Text = "Email:";
            this.radLabel2.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.radLabel2.TextWrap = false;
            // 
            // radLabel3
            // 
            this.radLabel3.AutoSize = false;
            this.radLabel3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel3.ForeColor = System.Drawing.Color.DimGray;
            this.radLabel3.Location = new System.Drawing.Point(6, 86);
            this.radLabel3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.RootElement.ForeColor = System.Drawing.Color.DimGray;
            this.radLabel3.RootElement.StretchHorizontally = true;
            this.radLabel3.RootElement.StretchVertically = true;
            this.radLabel3.Size = new System.Drawing.Size(93, 19);
            this.radLabel3.TabIndex = 1;
            this.radLabel3.Text = "Password:";
            this.radLabel3.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.radLabel3.TextWrap = false;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(103, 53);
            this.txtUserName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(205, 20);
            this.txtUserName.TabIndex = 0;
            this.txtUserName.ThemeName = "Office2007Black";
            this.txtUserName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SendTabKey);
            // 
            // radLabel4
            // 
            this.radLabel4.AutoSize = false;
            this.radLabel4.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.radLabel4.ForeColor = System.Drawing.SystemColors.Window;
            this.radLabel4.Location = new System.Drawing.Point(6, 110);
            this.radLabel4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.RootElement.ForeColor = System.Drawing.SystemColors.Window;
            this.radLabel4.RootElement.StretchHorizontally = true;
            this.radLabel4.RootElement.StretchVertically = true;
            this.radLabel4.Size = new System.Drawing.Size(218, 21);
            this.radLabel4.TabIndex = 21;
            this.radLabel4.Tag = "FORGET_PASSWORD";
            this.radLabel4.Text = "Forgot your password?";
            this.radLabel4.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.radLabel4.TextWrap = false;
            this.radLabel4.MouseLeave += new System.EventHandler(this.Currentlb_MouseLeave);
            this.radLabel4.Click += new System.EventHandler(this.Currentlb_Click);
            this.radLabel4.MouseEnter += new System.EventHandler(this.Currentlb_MouseEnter);
            // 
            // radLabel5
            // 
            this.radLabel5.AutoSize = false;
            this.radLabel5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel5.ForeColor = System.Drawing.SystemColors.Window;
            this.radLabel5.Location = new System.Drawing.Point(224, 110);
            this.radLabel5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.RootElement.ForeColor = System.Drawing.SystemColors.Window;
            this.radLabel5.RootElement.StretchHorizontally = true;
            this.radLabel5.RootElement.StretchVertically = true;
            this.radLabel5.Size = new System.Drawing.Size(10, 21);
            this.radLabel5.TabIndex = 22;
            this.radLabel5.Text = "|";
            this.radLabel5.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.radLabel5.TextWrap = true;
            // 
            // radLabel6
            // 
            this.radLabel6.AutoSize = false;
            this.radLabel6.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.radLabel6.ForeColor = System.Drawing.SystemColors.Window;
            this.radLabel6.Location = new System.Drawing.Point(233, 110);
            this.radLabel6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.RootElement.ForeColor = System.Drawing.SystemColors.Window;
            this.radLabel6.RootElement.StretchHorizontally = true;
            this.radLabel6.RootElement.StretchVertically = true;
            this.radLabel6.Size = new System.Drawing.Size(97, 21);
            this.radLabel6.TabIndex = 24;
            this.radLabel6.Tag = "Sign Up";
            this.radLabel6.Text = "Sign Up";
            this.radLabel6.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radLabel6.TextWrap = false;
            this.radLabel6.MouseLeave += new System.EventHandler(this.Currentlb_MouseLeave);
            this.radLabel6.Click += new System.EventHandler(this.Currentlb_Click);
            this.radLabel6.MouseEnter += new System.EventHandler(this.Currentlb_MouseEnter);
            // 
            // btnOk
            // 
            this.btnOk.Image = global::urDrive.Properties.Resources.Signin_EN;
            this.btnOk.Location = new System.Drawing.Point(126, 141);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(113, 24);
            this.btnOk.TabIndex = 25;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // radButton1
            // 
            this.radButton1.Image = global::urDrive.Properties.Resources.Cancel_EN;
            this.radButton1.Location = new System.Drawing.Point(245, 141);
            this.radButton1.Name = "radButton1";
            this.radButton1.Size = new System.Drawing.Size(63, 24);
            this.radButton1.TabIndex = 26;
            this.radButton1.Click += new System.EventHandler(this.radButton1_Click);
            // 
            // frmLogin
            // 
            this.AllowResize = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.BorderColor = System.Drawing.Color.Empty;
            this.ClientSize = new System.Drawing.Size(333, 179);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.tbPwd);
            this.Controls.Add(this.radButton1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.radLabel6);
            this.Controls.Add(this.radLabel5);
            this.Controls.Add(this.radLabel4);
            this.Controls.Add(this.radLabel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.Load += new System.EventHandler(this.frmLogin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPwd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        } 
        #endregion

        public frmLogin()
        {
            InitializeComponent();            
        }

        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Created lazily on first use and reused by both btnOk_Click and Currentlb_Click.
        /// </summary>
        urDrive.urDriveBLL.NetworkManager networkManager;
        private void btnOk_Click(System.Object sender, System.EventArgs e)
        {
            if (this.networkManager == null)
                this.networkManager = new urDriveBLL.NetworkManager();

            // Each check returns early with a message and leaves the button enabled; the order is
            // connectivity, then email, then password, and whitespace-only input counts as empty
            // because of Trim.
            if (!this.networkManager.IsConnected())
            {
                SystemInfo.SysInformation(SystemInfo.MyResManager.GetString("DisabledInternetConnection",SystemInfo.MyCulture));

                return;
            }

            if (string.IsNullOrEmpty(this.txtUserName.Text.Trim()))
            {
                SystemInfo.SysInformation(SystemInfo.MyResManager.GetString("prmEmailEmptyMessage",SystemInfo.MyCulture));

                return;
            }

            if (string.IsNullOrEmpty(this.tbPwd.Text.Trim()))
            {
                SystemInfo.SysInformation(SystemInfo.MyResManager.GetString("prmPasswordEmptyMessage", SystemInfo.MyCulture));
                return;
            }

            // Disabled so a second click or Enter press cannot start another sign-in while this
            // one is pending; the failure paths below re-enable it, and SetSignButton does on
            // completion.
            this.btnOk.Enabled = false;

            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                string email = this.txtUserName.Text.Trim();

                string pwd = this.tbPwd.Text.Trim();

                urDrive.urDriveBLL.UrFoozManager urFoozManager = new urDriveBLL.UrFoozManager(email, pwd);

                // The handler is attached before DownloadHeadIcon starts the sign-in, so a
                // completion raised during or right after that call is not missed.
                urFoozManager.AfterurFoozSignCompleted += new urFoozSignCompleted(urFooz_AfterurFoozSignCompleted);

                // Clears any signal left by an earlier attempt; because the event is static, a
                // leftover signal would otherwise let WaitOne return at once.
                SigninDone.Reset();

                urFoozManager.DownloadHeadIcon();                

                // Blocks the UI thread for up to 60 seconds (TimeSpan of 0 days, 0 hours, 0
                // minutes, 60 seconds, 0 ms); false means the callback never set the event, so the
                // user gets the network message and can retry.
                if (!SigninDone.WaitOne(new System.TimeSpan(0, 0, 0, 60, 0), false))
                {
                    SystemInfo.SysInformation(SystemInfo.MyResManager.GetString("prmNetworkMessage", SystemInfo.MyCulture));

                    this.btnOk.Enabled = true;

                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }

            catch
            {
                // Any exception while creating the manager or starting the download puts the form
                // back into a state where the user can retry.
                this.Cursor = System.Windows.Forms.Cursors.Default;

                this.btnOk.Enabled = true;

                SystemInfo.SysInformation(SystemInfo.MyResManager.GetString("prmNetworkMessage", SystemInfo.MyCulture));

                
            }

            // Reached on every path that does not throw past the catch, including a successful
            // wait, so the wait cursor does not outlive the handler.
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Completion callback from UrFoozManager; a null image is treated as failure, and
        /// strResult is forwarded to SetSignButton to choose which message to show.
        /// </summary>
        private void urFooz_AfterurFoozSignCompleted(Image image, string strResult)
        {
            // Signalled first so the blocked click handler returns and frees the UI thread, which
            // the btnOk.Invoke calls below need in order to run SetSignButton.
            SigninDone.Set();

            //缓存cookie信息
            string baseUrl = XMLHelper.ReadDefaultLanguage(Constants.strAppConfigPath, "urAppZoneHomePage");

            // On failure the outcome is reported through the UI thread, then LoginName is blanked
            // and Status set to False for the home page URL, replacing any earlier signed-in
            // values.
            if (image == null)
            {
                try
                {
                    SignCompleted se = new SignCompleted(SetSignButton);

                    Hashtable newHt = new Hashtable();

                    newHt["flg"] = false;

                    newHt["strResult"] = strResult;

                    // Invoke runs SetSignButton on the thread that owns btnOk and waits for it;
                    // the Hashtable packs both values into the single object parameter
                    // SignCompleted takes.
                    this.btnOk.Invoke(se, new Object[] { newHt });

                    //登录失败，消除该域下的cookie                                         
                    Win32API.InternetSetCookie(baseUrl, null, "LoginName=;expires=Sun,22-Feb-9999 00:00:00 GMT");

                    Win32API.InternetSetCookie(baseUrl, null, "Status=False;expires=Sun,22-Feb-9999 00:00:00 GMT");
                }
                catch { }

            }
            else
            {
                //缓存当前用户                
                try
                {
                    // Cookies get a far-future expiry so they persist; if reading
                    // SystemInfo.CurUser.Email or writing fails, the catch writes the signed-out
                    // values instead.
                    Win32API.InternetSetCookie(baseUrl, null, "LoginName=" + SystemInfo.CurUser.Email + ";expires=Sun,22-Feb-9999 00:00:00 GMT");

                    Win32API.InternetSetCookie(baseUrl, null, "Status=True;expires=Sun,22-Feb-9999 00:00:00 GMT");
                }
                catch
                {                        
                    Win32API.InternetSetCookie(baseUrl, null, "LoginName=;expires=Sun,22-Feb-9999 00:00:00 GMT");

                    Win32API.InternetSetCookie(baseUrl, null, "Status=False;expires=Sun,22-Feb-9999 00:00:00 GMT");
                }
                

                try
                {
                    // Subscribers are notified before SetSignButton sets the dialog result to OK.
                    this.OnurFoozSignCompleted(image, strResult);

                    SignCompleted se = new SignCompleted(SetSignButton);

                    Hashtable newHt = new Hashtable();

                    newHt["flg"] = true;

                    newHt["strResult"] = strResult;

                    this.btnOk.Invoke(se, new Object[] { newHt });
                }
                catch
                {
                }
            }
        }
       

        #region 绑定多线程代理

        /// <summary>
        /// Matches SetSignButton's signature so it can be passed to Control.Invoke.
        /// </summary>
        private delegate void SignCompleted(object ht);

        /// <summary>
        /// Runs on the UI thread. Success sets DialogResult to OK, which closes a modal dialog and
        /// returns OK to the ShowDialog caller; on failure a null or blank strResult shows
        /// prmNetworkMessage and any other text shows prmLoginCheckErrorMessage. Exceptions are
        /// swallowed.
        /// </summary>
        private void SetSignButton(object ht)
        {
            try
            {
                bool flg = (bool)((Hashtable)ht)["flg"];

                string strResult = ((Hashtable)ht)["strResult"] as string;

                this.btnOk.Enabled = true;

                if (flg)
                {
                    //在来此对话框ShowDialg()方法处获取信息                    
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    if (strResult == null || string.IsNullOrEmpty(strResult.Trim()))
                        SystemInfo.SysInformation(SystemInfo.MyResManager.GetString("prmNetworkMessage", SystemInfo.MyCulture));
                    else
                        SystemInfo.SysInformation(SystemInfo.MyResManager.GetString("prmLoginCheckErrorMessage", SystemInfo.MyCulture));
                }
            }
            catch
            {

            }

        }
        #endregion

        /// <summary>
        /// Raises AfterurFoozSignCompleted only when something has subscribed; the callback calls
        /// it only on the success branch.
        /// </summary>
        protected virtual void OnurFoozSignCompleted(Image image, string strResult)
        {
            if ((AfterurFoozSignCompleted != null))
            {
                AfterurFoozSignCompleted(image, strResult);
            }
        }

        private void radButton1_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal dialog and returns Cancel to the caller.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Gives the link labels a gray, hand-cursor hover state; the leave handler resets them to
        /// white and the default cursor.
        /// </summary>
        private void Currentlb_MouseEnter(System.Object sender, System.EventArgs e)
        {
            RadLabel temple = sender as RadLabel;

            if (temple != null)
            {
                temple.ForeColor = Color.Gray;

                temple.Cursor = Cursors.Hand;
            }
        }

        private void Currentlb_MouseLeave(System.Object sender, System.EventArgs e)
        {
            RadLabel temple = sender as RadLabel;

            if (temple != null)
            {
                temple.ForeColor = Color.White;

                temple.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The label's Tag, not its text, picks the page, so text localized by ChangePageText does
        /// not affect it. A Tag matching neither value leaves url empty and nothing opens.
        /// </summary>
        private void Currentlb_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (this.networkManager == null)
                    this.networkManager = new urDriveBLL.NetworkManager();

                if (!this.networkManager.IsConnected())
                {
                    SystemInfo.SysInformation(SystemInfo.MyResManager.GetString("DisabledInternetConnection",SystemInfo.MyCulture));

                    return;
                }

                RadLabel lb = sender as RadLabel;

                if (lb != null && lb.Tag != null)
                {
                    string url = string.Empty;

                    if (lb.Tag.ToString().Trim() == "FORGET_PASSWORD")
                    {
                        url = urDrive.Utility.XMLHelper.ReadDefaultLanguage(urDrive.Utility.Constants.strAppConfigPath, urDrive.Utility.Constants.FORGET_PASSWORD_URL);
                    }
                    else if (lb.Tag.ToString().Trim() == "Sign Up")
                    {
                        url = urDrive.Utility.XMLHelper.ReadDefaultLanguage(urDrive.Utility.Constants.strAppConfigPath, urDrive.Utility.Constants.SIGN_UP_URL);
                    }

                    if (!string.IsNullOrEmpty(url))
                    {
                        // The language code is appended to the configured URL: zh-chs becomes
                        // zh-cn, zh-cht becomes zh-tw, any other value such as fr is appended
                        // unchanged, and an empty language leaves the URL as configured.
                        if (!string.IsNullOrEmpty(urDrive.Utility.SystemInfo.DefaultLanguage))
                        {
                            if (urDrive.Utility.SystemInfo.DefaultLanguage.ToLower().Trim() == "zh-chs")
                            {
                                url += "zh-cn";
                            }
                            else if (urDrive.Utility.SystemInfo.DefaultLanguage.ToLower().Trim() == "zh-cht")
                            {
                                url += "zh-tw";
                            }
                            else
                            {
                                url += urDrive.Utility.SystemInfo.DefaultLanguage;
                            }
                        }

                        // Opens the URL with the shell's default handler; exceptions here and
                        // above are swallowed by the catch.
                        System.Diagnostics.Process.Start(url);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 按下Enter进行登录操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SendTabKey(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so only a bare Enter triggers sign-in and
            // Shift+Enter does not. The click handler ignores its arguments, so null is passed for
            // both.
            if (e.KeyData == Keys.Return)
            {
                this.btnOk_Click(null, null);
            }
        }

        private void ChangePageText()
        {
            //根据不同国家语言改变窗体大小及副本位置
            if ((urDrive.Utility.SystemInfo.DefaultLanguage == "ru") || (urDrive.Utility.SystemInfo.DefaultLanguage == "es"))
            {
                // Russian and Spanish labels get 115 px instead of 93; the text boxes move from
                // x=103 to 122 and shrink from 205 to 186, so their right edge stays at 308
                // (122+186 = 103+205).
                this.radLabel2.Size = new System.Drawing.Size(115, 20);
                this.radLabel2.Location = new System.Drawing.Point(6, 54);

                this.radLabel3.Size = new System.Drawing.Size(115, 20);
                this.radLabel3.Location = new System.Drawing.Point(6, 86);

                this.txtUserName.Size = new System.Drawing.Size(186, 20);
                this.txtUserName.Location = new System.Drawing.Point(122, 53);

                this.tbPwd.Size = new System.Drawing.Size(186, 20);
                this.tbPwd.Location = new System.Drawing.Point(122, 86);
            }
            else
            {
                this.radLabel2.Size = new System.Drawing.Size(93, 20);
                this.radLabel2.Location = new System.Drawing.Point(6, 54);

                this.radLabel3.Size = new System.Drawing.Size(93, 20);
                this.radLabel3.Location = new System.Drawing.Point(6, 86);

                this.txtUserName.Size = new System.Drawing.Size(205, 20);
                this.txtUserName.Location = new System.Drawing.Point(103, 53);

                this.tbPwd.Size = new System.Drawing.Size(205, 20);
                this.tbPwd.Location = new System.Drawing.Point(103, 86);
            }

            // Texts come from the resource manager for the current culture; the link handlers keep
            // working because they match on Tag.
            this.radLabel1.Text = SystemInfo.MyResManager.GetString(Constants.Login_SignIn, SystemInfo.MyCulture);
            this.radLabel2.Text = SystemInfo.MyResManager.GetString(Constants.Login_Email, SystemInfo.MyCulture);
            this.radLabel3.Text = SystemInfo.MyResManager.GetString(Constants.Login_Password, SystemInfo.MyCulture);
            this.radLabel4.Text = SystemInfo.MyResManager.GetString(Constants.Login_ForgotPwd, SystemInfo.MyCulture);
            this.radLabel6.Text = SystemInfo.MyResManager.GetString(Constants.Login_SignUp, SystemInfo.MyCulture);

            string signInDirection = "";

            try
            {
                // TrimEnd strips trailing backslashes so only one separator joins the paths; for
                // language fr the file is Signin_fr.png, and if it is absent the embedded image
                // set in InitializeComponent stays.
                signInDirection = Constants.strResourcesFullPath.TrimEnd(@"\".ToCharArray()) + "\\ButtonImages\\SignIn\\" + "Signin_" + SystemInfo.DefaultLanguage + ".png";

                if (File.Exists(signInDirection))
                {
                    this.btnOk.Image = System.Drawing.Image.FromFile(signInDirection);
                }
            }
            catch
            {
            }

            string cancleDirection = "";

            try
            {
                // Same lookup for the cancel image; each button has its own try, so a failed load
                // for one does not skip the other.
                cancleDirection = Constants.strResourcesFullPath.TrimEnd(@"\".ToCharArray()) + "\\ButtonImages\\SignIn\\" + "Cancel_" + SystemInfo.DefaultLanguage + ".png";

                if (File.Exists(cancleDirection))
                {
                    this.radButton1.Image = System.Drawing.Image.FromFile(cancleDirection);
                }
            }
            catch
            {
            }
        }
    }
}
