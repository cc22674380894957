/*
 * Shows a feedback button as a picture box that takes focus and shows its click image on mouse
 * down. On mouse up it restores the normal image and notifies colleagues of "URDRIVE_FEEDBACK"
 * through the messenger passed to Init, with an empty object as payload.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using urDrive.Utility;


namespace urDrive.WindowsFormsControlLibrary
{
    public class UdFeedBack : PictureBox,ICrossModuleMessageSender,IExplicitSetFocusRequiredControl
    {
        protected Messenger _appLevelMessenger;
        protected Messenger GetAppLevelMessenger()
        {
            return _appLevelMessenger;
        }
        private urDrive.Utility.AppPanel _appPanel = AppPanel.NONE_PANEL;
        public UdFeedBack()
        {         
            this.DoubleBuffered = true;
            this.Size = new Size(31, 18);//"Feed Back" .           
            SizeMode = PictureBoxSizeMode.CenterImage;
            this.BackColor = Color.Transparent;
            this.Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_feedback_normal;
            
        }

        /// <summary>
        /// Must run before the first release; without it the messenger is null, the notify call
        /// throws inside the try, and the catch drops it, so no feedback message goes out.
        /// </summary>
        public void Init(Messenger appLevelMessenger)
        {
            _appLevelMessenger = appLevelMessenger;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_feedback_click;
            TakeFocus();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            try
            {
                this.Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_feedback_normal;
                this.GetAppLevelMessenger().NotifyColleagues("URDRIVE_FEEDBACK", new object());
            }
            catch
            {
            }
        }

        public bool TakeFocus()
        {
            return this.Focus();
        }
    }
}
