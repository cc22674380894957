/*
 * Renders a header strip with an avatar picture and a welcome label, plus either two
 * sign-in/sign-up links (signed out) or the user's name with a down arrow (signed in). The
 * constructor localizes the text and starts in the signed-out layout. ResetContent and
 * SignedInLabelChange switch between the two layouts, and OnPaint draws the rounded border and
 * lays out the links by language. Link clicks and mouse-leave post messages to app-level
 * messengers. The messenger that InitMessageApp stores must be set before a link is clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary.Properties;
using Drawing = System.Drawing;

namespace urDrive.WindowsFormsControlLibrary
{
    public partial class UHead : UdUserControlBase, IColleague
    {
       
        #region event
        /// <summary>
        /// Backing delegate for HeadIconClicked; only picHead_Click raises it, passing the picture
        /// box as sender.
        /// </summary>
        event EventHandler _onHeadIconClicked;
        public event EventHandler HeadIconClicked
        {
            add { _onHeadIconClicked += value; }
            remove { _onHeadIconClicked -= value; }
        }

        /// <summary>
        /// One delegate serves mouse-enter on picHead, lbName and _picArrDown; the sender tells
        /// subscribers which control was entered.
        /// </summary>
        event EventHandler _onUHeadIconMouseEnter;
        public event EventHandler uHeadIconMouseEnter
        {
            add { _onUHeadIconMouseEnter += value; }
            remove { _onUHeadIconMouseEnter -= value; }
        }
        #endregion

        public bool avartarIsFromServer = false;
        /// <summary>
        /// Static, so every UHead instance shares one messenger, and the latest InitMessageApp call
        /// replaces it for all of them.
        /// </summary>
        protected static Messenger mAppLevelMessenger;
        protected static Messenger GetAppLevelMessenger()
        {
            return mAppLevelMessenger;
        }

        /// <summary>
        /// Stores the messenger and subscribes this control to the language and module change
        /// messages, which arrive in OnMessageNotification; a null messenger is stored but nothing
        /// is registered.
        /// </summary>
        public void InitMessageApp(Messenger appLevelMessenger)
        {
            mAppLevelMessenger = appLevelMessenger;
            if (GetAppLevelMessenger() != null)
            {
                GetAppLevelMessenger().Register(this, new[] { "URDRIVE_CHANGEDLANGUAGECODE", "URDRIVE_CHANGEMODULE" });
            }
        }

        public UHead()
        {
            // Controls must exist before InitLanguage sets their text and positions.
            InitializeComponent();

            InitLanguage();
            // Hiding the name and arrow leaves the designer-visible links showing, which is the
            // signed-out layout.
            lbName.Visible = false;
            _picArrDown.Visible = false;
            this.VisibleChanged += UHead_VisibleChanged;
            this.lbWelcome.MouseLeave += lbWelcome_MouseLeave;
        }
        /// <summary>
        /// Leaving the control, lbWelcome or lbName all end in handleMouseLeave, which decides from
        /// the cursor position whether to notify.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            handleMouseLeave();
        }

        void lbWelcome_MouseLeave(object sender, EventArgs e)
        {
            handleMouseLeave();
        }

         void UHead_VisibleChanged(object sender, EventArgs e)
        {
            // Text is re-read from LocalizationWrapper each time the control becomes visible.
            if (this.Visible)
            {
                InitLanguage();
                   }
        }

        /// <summary>
        /// Restores the signed-out links, then loads the avatar from the avatar folder when
        /// AvatarIco names an existing file, otherwise the default Head resource.
        /// </summary>
        public void ResetContent()
        {
            SignedInLabelChange(true);

            System.IO.FileStream iStream = null;

            try
            {
                String filePath = Constants.strAvatarFolderPath + AppCommon.DataPool.AppConfigData.AvatarIco;

                if (!System.String.IsNullOrEmpty(AppCommon.DataPool.AppConfigData.AvatarIco) && System.IO.File.Exists(filePath))
                {
                    iStream = System.IO.File.OpenRead(filePath);

                    // The clone is kept so the picture survives the stream being closed in
                    // finally.
                    picHead.Image = (Drawing.Image)Image.FromStream(iStream).Clone();
                }
                else
                {
                    picHead.Image = (Drawing.Image)Resources.Head;
                    // Clearing AvatarIco makes later calls skip the file check and use the default
                    // directly.
                    AppCommon.DataPool.AppConfigData.AvatarIco = "";
                }
            }
            catch (Exception)
            {
                // Any failure while opening or decoding the file falls back the same way as a
                // missing file.
                picHead.Image = (Image)Resources.Head;
                AppCommon.DataPool.AppConfigData.AvatarIco = "";
            }
            finally
            {
                if (iStream != null)
                {
                    iStream.Close();
                    iStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Language initialize
        /// </summary>
        public void InitLanguage()
        {
            lkLabelSignIn.Text = LocalizationWrapper.GetLocalizationText("LOGIN_SIGNUP");
            linkLabelSignUp.Text = LocalizationWrapper.GetLocalizationText("LOGIN_SIGNIN");
            lbWelcome.Text = LocalizationWrapper.GetLocalizationText("URDRIVE_Head_Welcome");

            // Places the welcome label so its right edge ends 3 pixels left of the head picture.
            lbWelcome.Left = picHead.Left - lbWelcome.Width - 3;
            // With the designer values (picHead.Left 127, lbWelcome width 122) the label lands at
            // x = 127 - 122 - 3 = 2; both heights are then pinned to their designer sizes.
            lbWelcome.Height = 32;
            lbName.Height = 18;
        }

        /// <summary>
        /// isShow true shows the two links; false shows the name and arrow instead.
        /// </summary>
        public void SignedInLabelChange(bool isShow)
        {
            lkLabelSignIn.Visible = isShow;
            linkLabelSignUp.Visible = isShow;
            lbName.Visible = !isShow;
            _picArrDown.Visible = !isShow;

            if (!isShow)
            {
                // Right-aligns name plus arrow under the welcome label, for example welcome.Right
                // 121, name width 114, arrow 10 gives name.Left = 121 - 114 - 10 - 1 = -4 and
                // arrow.Left = -4 + 114 + 1 = 111, so the arrow ends at 121.
                lbName.Left = lbWelcome.Right - lbName.Width - _picArrDown.Width - 1;
                _picArrDown.Left = lbName.Right + 1;
            }
        }

        private void picHead_Click(object sender, EventArgs e)
        {
            if (_onHeadIconClicked != null)
            {
                _onHeadIconClicked(sender, e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Pen pen = new Pen(Color.Black);
            DrawTwoToneRoundRectForLogininBar(e.Graphics, pen, 0, 0, this.Width, this.Height, 8);

            // Counts as signed out when there is no user, login did not succeed, or sign-out has
            // started.
            if (AppCommon.currentUrFoozUser == null || AppCommon.currentUrFoozUser.IsLoginInSucess == false || AppCommon.currentUrFoozUser.IsStartSigningOut)
            {
                System.Drawing.Font mFont = new Font("Arial", 8.25f, FontStyle.Bold);
                if (AppCommon.DataPool.AppConfigData.LanguageCode == "en" || AppCommon.DataPool.AppConfigData.LanguageCode == "zh-cht" || AppCommon.DataPool.AppConfigData.LanguageCode == "zh-chs")
                {
                    // The separator is drawn 2 px left of linkLabelSignUp's current position,
                    // before the links are moved below.
                    e.Graphics.DrawString("|", mFont, new SolidBrush(Color.White), linkLabelSignUp.Left - 2, linkLabelSignUp.Top);
                    SetLinkBounds(this.linkLabelSignUp, 73, 20, 50);
                    // Places lkLabelSignIn side by side, ending 5 px before the other link: 73 -
                    // 60 - 5 = 8.
                    SetLinkBounds(this.lkLabelSignIn, this.linkLabelSignUp.Left - 60 - 5, 20, 60);

                    lbWelcome.Show();

                    lkLabelSignIn.TextAlign = ContentAlignment.TopRight;
                    this.linkLabelSignUp.TextAlign = ContentAlignment.TopCenter;
                }
                else
                {
                    lbWelcome.Hide();
                    // Other languages stack both links right-aligned on separate rows at y 2 and y
                    // 20, in the width left of the picture, for example 159 - 32 = 127.
                    int width = this.Width - this.picHead.Width;
                    SetLinkBounds(lkLabelSignIn, -3, 2, width);
                    lkLabelSignIn.TextAlign = ContentAlignment.TopRight;

                    SetLinkBounds(linkLabelSignUp, lkLabelSignIn.Left, 20, lkLabelSignIn.Width);
                    linkLabelSignUp.TextAlign = ContentAlignment.TopRight;
                }
            }
            else
            {
                this.lbWelcome.Show();
            }
        }



        /// <summary>
        /// Moves a link only when it is elsewhere: under Mono a link label repaints whenever its
        /// bounds are set, and a transparent link's repaint runs this OnPaint again.
        /// </summary>
        private static void SetLinkBounds(LinkLabel link, int x, int y, int width)
        {
            if (link.Left != x || link.Top != y || link.Width != width)
            {
                link.SetBounds(x, y, width, link.Height);
            }
        }

        #region reset the mouse hand to default
        /// <summary>
        /// Change hand cursor to default if the cursor hovers over picbxHead
        /// </summary>
        private void picHead_MouseEnter(object sender, EventArgs e)
        {
            picHead.Cursor = Cursors.Hand;

            if (_onUHeadIconMouseEnter != null)
            {
                _onUHeadIconMouseEnter(sender, e);
            }
        }

        private void picHead_MouseLeave(object sender, EventArgs e)
        {
            picHead.Cursor = Cursors.Default;
        }

        private void lbName_MouseEnter(object sender, EventArgs e)
        {
            lbName.Cursor = Cursors.Hand;

            if (_onUHeadIconMouseEnter != null)
            {
                _onUHeadIconMouseEnter(sender, e);
            }
        }

        private void lbName_MouseLeave(object sender, EventArgs e)
        {
            lbName.Cursor = Cursors.Default;
            
            handleMouseLeave();
        }

        private void _picArrDown_MouseEnter(object sender, EventArgs e)
        {
            _picArrDown.Cursor = Cursors.Hand;

            if (_onUHeadIconMouseEnter != null)
            {
                _onUHeadIconMouseEnter(sender, e);
            }
        }

        private void _picArrDown_MouseLeave(object sender, EventArgs e)
        {
            _picArrDown.Cursor = Cursors.Default;
        }
        #endregion

        #region Auto fit the picHead when uHead is loaded
        /// <summary>
        /// Pins picHead 3 px from the right edge and centers it vertically: with a 159x38 control,
        /// Left = 124 and Top = (38 - 32) / 2 = 3; the welcome label then follows it.
        /// </summary>
        private void UHead_Load(object sender, EventArgs e)
        {
            picHead.Left = this.Width - 3 - picHead.Width;
            picHead.Top = (this.Height - picHead.Height) / 2;
            
            lbWelcome.Left = picHead.Left - lbWelcome.Width - 3;
        }
        #endregion

        /// <summary>
        /// Sign in
        /// </summary>
        private void lkLabelSignIn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // InitializeComponent wires this handler to linkLabelSignUp's click; it posts
            // URDRIVE_SIGNUP_FORM.
            GetAppLevelMessenger().NotifyColleagues("URDRIVE_SIGNUP_FORM", string.Empty);
        }

        /// <summary>
        /// Sign up
        /// </summary>
        private void linkLabelSignUp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // InitializeComponent wires this handler to lkLabelSignIn's click; it posts
            // URDRIVE_SIGNUP.
            GetAppLevelMessenger().NotifyColleagues("URDRIVE_SIGNUP", string.Empty);
        }

        /// <summary>
        /// Takes any object: a UdImage has its image cloned in, an exception during the clone
        /// leaves the current picture, and anything else including null restores the default Head
        /// image.
        /// </summary>
        public void SetpicHead(object imageFromObj)
        {
            UdImage udImage = imageFromObj as UdImage;

            if (null != udImage)
            {
                try
                {
                    this.picHead.Image = (Drawing.Image)udImage.Image.Clone();
                }
                catch (Exception)
                {
                }
            }
            else
            {
                picHead.Image = (Drawing.Image)Resources.Head;
            }
        }

        public void OnMessageNotification(string message, object args)
        {
            // Both registered messages only refresh the tooltips; any other message is ignored.
            switch (message)
            {
                case "URDRIVE_CHANGEDLANGUAGECODE"://language
                    {
                        LocalizationText();
                        break;
                    }
                case "URDRIVE_CHANGEMODULE":
                    {
                        this.LocalizationText();
                        break;
                    }
            }
        }

        private void LocalizationText()
        {
            // All four controls receive the same localized tooltip text.
            toolTip1.SetToolTip(this.lkLabelSignIn, LocalizationWrapper.GetLocalizationText("URDRIVE_SIGNIN_TOOLTIPS"));
            toolTip1.SetToolTip(this.linkLabelSignUp, LocalizationWrapper.GetLocalizationText("URDRIVE_SIGNIN_TOOLTIPS"));
            toolTip1.SetToolTip(picHead, LocalizationWrapper.GetLocalizationText("URDRIVE_SIGNIN_TOOLTIPS"));
            toolTip1.SetToolTip(this.lbWelcome, LocalizationWrapper.GetLocalizationText("URDRIVE_SIGNIN_TOOLTIPS"));
        }

        private void handleMouseLeave()
        {
            // The cursor is converted to client coordinates. The message fires only when the
            // cursor is within 2 px of, or beyond, the left or right edge (for example X > 157 at
            // width 159), or above Y 1; leaving through the bottom sends nothing. It posts through
            // AppCommon.mAppLevelMessenger, not the field that InitMessageApp sets.
            Point position = this.PointToClient(Cursor.Position);
            if (position.X < 2 || position.X > this.Width - 2 || position.Y < 1)
            {
                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_HEAD_ICON_MOUSELEAVE", null);
            }
        }
    }
}
