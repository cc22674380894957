/*
 * Provides a picture-box button whose icon depends on the active application panel and on whether
 * it is pressed. After construction, Init must be called with a messenger so the control receives
 * module-change messages. Until such a message arrives, the panel is UNKNOWN and the constructor's
 * file icon stays. Each module change stores the panel and shows that panel's normal icon. Mouse
 * down shows the pressed icon and takes focus, and mouse up restores the normal icon.
 */
using System.Windows.Forms;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UdImportFile : PictureBox,
        ICrossModuleMessageSender,
        IExplicitSetFocusRequiredControl,
        IColleague
    {
        protected Messenger _appLevelMessenger;
        protected Messenger GetAppLevelMessenger()
        {
            return _appLevelMessenger;
        }
        /// <summary>
        /// SetImage reads this value and leaves the image unchanged for any panel it does not list,
        /// such as UNKNOWN.
        /// </summary>
        AppPanel _appPanel = AppPanel.UNKNOWN;

        public UdImportFile()
        {
            DoubleBuffered = true;
            Size = new System.Drawing.Size(31, 18);
            SizeMode = PictureBoxSizeMode.CenterImage;

            BackColor = System.Drawing.Color.Transparent;

            Image = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_addfile_on;

        }
        /// <summary>
        /// A null messenger is stored and registration is skipped, so no module changes are ever
        /// received. Any exception thrown by Register is swallowed.
        /// </summary>
        public void Init(Messenger appLevelMessenger)
        {
            try
            {
                _appLevelMessenger = appLevelMessenger;

                if (GetAppLevelMessenger() != null)
                {
                    GetAppLevelMessenger().Register(this, new string[] {CrossModuleMessages.URDRIVE_CHANGEMODULE});
                }
            }
            catch { }
        }

        /// <summary>
        /// Base runs first, so MouseDown handlers fire before the icon switches to its pressed
        /// version. Exceptions here are not caught.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            SetImage(false);

            //a little hack of forcefully requiring the control to be set focus explicitly
            //because it can't be done using TabIndex and TabStop properties of the importFile
            TakeFocus();
        }

        /// <summary>
        /// Unlike OnMouseDown, exceptions here are swallowed, including any thrown by MouseUp
        /// handlers raised through base.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                base.OnMouseUp(e);
                SetImage(true);
            }
            catch { }
        }

        /// <summary>
        /// This returns the result of Control.Focus, which is false when the control cannot take
        /// focus.
        /// </summary>
        public bool TakeFocus()
        {
            return Focus();
        }

        public void OnMessageNotification(string message, object args)
        {
            switch(message)
            {
                case CrossModuleMessages.URDRIVE_CHANGEMODULE:
                    // args must box an AppPanel value. The cast sits outside any try, so any other
                    // type throws to the caller.
                    _appPanel = (AppPanel)args;
                    SetImage(true);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// true picks the _on icon and false picks the _click icon. For example, after a MY_MUSIC
        /// change, pressing shows BTN_addMusic_click and releasing shows BTN_addMusic_on.
        /// </summary>
        protected void SetImage(bool bNormalState)
        {
            try
            {
                if(bNormalState)
                {
                    switch(_appPanel)
                    {
                        case AppPanel.CLOUDDISK:
                            Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_addfile_on;
                            break;

                        case AppPanel.PHOTOU_GALLERY:
                            Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_addphoto_on;
                            break;
                        case AppPanel.MY_MUSIC:
                            Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_addMusic_on;
                            break;
                        case AppPanel.MY_VIDEOS:
                            Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_addVideo_on;
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    switch(_appPanel)
                    {
                        case AppPanel.CLOUDDISK:
                            Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_addfile_click;
                            break;

                        case AppPanel.PHOTOU_GALLERY:
                            Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_addphoto_click;
                            break;
                        case AppPanel.MY_MUSIC:
                            Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_addMusic_click;
                            break;
                        case AppPanel.MY_VIDEOS:
                            Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_addVideo_click;
                            break;

                        default:
                            break;
                    }
                }
            }
            catch { }
        }
    }
}
