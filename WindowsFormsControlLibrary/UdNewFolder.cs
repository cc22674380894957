/*
 * A clickable "add folder" image that asks the app-level messenger to create a new item: a folder,
 * album, video collection or playlist, depending on the current panel. Init gives it the messenger
 * and registers it for URDRIVE_CHANGEMODULE. OnMessageNotification stores the panel sent with that
 * message, and OnMouseUp's switch reads it to pick the item name and the notification. Mouse down
 * shows the clicked image and takes focus; mouse up sends the request and restores the normal
 * image.
 */
using System.Windows.Forms;
using System.Drawing;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary.Properties;
using System.Collections.Generic;
using static urDrive.Utility.AppCommon;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UdNewFolder : PictureBox, ICrossModuleMessageSender, IExplicitSetFocusRequiredControl, IColleague
    {
        #region Members
        protected Messenger _appLevelMessenger;
        protected Messenger GetAppLevelMessenger()
        {
            return _appLevelMessenger;
        }
        /// <summary>
        /// Stays Home until a URDRIVE_CHANGEMODULE message arrives, so clicks before any module
        /// change create a folder in My Files.
        /// </summary>
        AppPanel _appPanel = AppPanel.Home; 
        #endregion
        #region Ctor

        public UdNewFolder()
        {
            this.DoubleBuffered = true;
            this.Size = new Size(31, 18);
            this.SizeMode = PictureBoxSizeMode.CenterImage;
            this.BackColor = Color.Transparent;
            this.Image = Resources.btn_addfolder_normal;
        }
        #endregion Ctor
        /// <summary>
        /// A null messenger is stored but nothing is registered, and any exception thrown while
        /// registering is discarded.
        /// </summary>
        public void Init(Messenger appLevelMessenger)
        {
            try
            {
                //Get the reference to the APP level Messenger.
                _appLevelMessenger = appLevelMessenger;
                if (GetAppLevelMessenger() != null)
                {
                    GetAppLevelMessenger().Register(this,new List<string>(){"URDRIVE_CHANGEMODULE"});
                }
            } 
            catch
            {
            }
        }

        #region override events
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.Image = Resources.btn_addfolder_clicked;
            // Taking focus on press sends later keyboard input to this control.
            this.TakeFocus();
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            try
            {
                string strfolderName = string.Empty;


                // Home and any panel not listed share the default branch; MyMusic, MyPlaylist and
                // MyMusicPlaylist all send CreateNewFolderInMyMusic with the untitled playlist
                // name.
                switch (_appPanel)
                {
                    case AppPanel.Home:
                    default:

                        strfolderName = AppCommon.DataPool.urDriveVarPool.MYFILES_NEWFOLDER;

                        GetAppLevelMessenger().NotifyColleagues("CreateNewFolderInMyFile", strfolderName);

                        break;
                    case AppPanel.MyPhotos:
                        strfolderName = AppCommon.DataPool.urDriveVarPool.MYPHOTOS_UNTITLED_ALBUM;
                        GetAppLevelMessenger().NotifyColleagues("CreateNewFolderInMyPhotos", strfolderName);
                        break;
                    case AppPanel.MyVideos:
                        strfolderName = AppCommon.DataPool.urDriveVarPool.MYVIDEOS_UNTITLED_VIDEOCOLLECTION;
                        GetAppLevelMessenger().NotifyColleagues("CreateNewFolderInMyVideo", strfolderName);
                        break;
                    case AppPanel.MyMusic:
                    case AppPanel.MyPlaylist:
                    case AppPanel.MyMusicPlaylist:
                        strfolderName = AppCommon.DataPool.urDriveVarPool.MYMUSIC_UNTITLED_PLAYLIST;
                        GetAppLevelMessenger().NotifyColleagues("CreateNewFolderInMyMusic", strfolderName);
                        break;
                }
                // Reached only if the notification call returns normally; if it throws (for
                // example when Init was never given a messenger), the catch swallows it and the
                // clicked image stays shown.
                this.Image = Resources.btn_addfolder_normal;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns the result of Focus(), which is false when the control can't take focus.
        /// </summary>
        public bool TakeFocus()
        {
            return this.Focus();
        }
        #endregion override events

        #region ICrossModuleMessageSender
        /// <summary>
        /// Only URDRIVE_CHANGEMODULE is handled; its argument is cast to AppPanel and becomes the
        /// panel used by the next mouse-up.
        /// </summary>
        public void OnMessageNotification(string message, object args)
        {
            if (message == "URDRIVE_CHANGEMODULE")
            {
                _appPanel = (AppPanel)args;
            }
        }
        #endregion
    }
}
