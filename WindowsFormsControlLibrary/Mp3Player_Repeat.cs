/*
 * A picture-box button that shows the player's looping mode and cycles it; the mode lives on the
 * shared Mp3PlayerInfo instance, not in the control. The image is set when the control is built
 * and refreshed whenever that instance reports a LoopingMode property change, so it follows
 * changes made elsewhere. Each click moves the mode one step along None, All, One and back to
 * None. Every handler swallows exceptions, so a failure leaves the current image in place.
 */
using System.Windows.Forms;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary {
    public class Mp3Player_Repeat : PictureBox {
        public Mp3Player_Repeat() {
            Init();
        }

        protected void Init() {
            try {
                UpdateButtonImage();

                Mp3PlayerInfo.GetInstance().PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Mp3PlayerInfo_PropertyChanged);
            } catch {
            }
        }

        /// <summary>
        /// The name test is case-sensitive, and changes to any other property are ignored.
        /// </summary>
        private void Mp3PlayerInfo_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            try {
                if (string.Compare(e.PropertyName, "LoopingMode", false) == 0) {
                    UpdateButtonImage();
                }
            } catch {
            }
        }

        protected override void OnMouseClick(MouseEventArgs e) {
            try {
                base.OnMouseClick(e);

                // Stays LoopingNone if the current mode matches none of the cases, so an unknown
                // mode resets to None on click.
                Mp3LoopingMode nextMode = Mp3LoopingMode.LoopingNone;
                switch (Mp3PlayerInfo.GetInstance().GetLoopingMode()) {
                    case Mp3LoopingMode.LoopingNone:
                        nextMode = Mp3LoopingMode.LoopingAll;
                        break;

                    case Mp3LoopingMode.LoopingAll:
                        nextMode = Mp3LoopingMode.LoopingOne;
                        break;

                    case Mp3LoopingMode.LoopingOne:
                        nextMode = Mp3LoopingMode.LoopingNone;
                        break;
                }

                Mp3PlayerInfo.GetInstance().SetLoopingMode(nextMode);
                UpdateButtonImage();
            } catch {
            }
        }

        /// <summary>
        /// Reads the mode from the shared instance on every call; any mode outside the three known
        /// ones shows the inactivated image.
        /// </summary>
        public void UpdateButtonImage() {
            try {
                switch (Mp3PlayerInfo.GetInstance().GetLoopingMode()) {
                    case Mp3LoopingMode.LoopingNone:
                        this.Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_Loop_inactivated;
                        break;

                    case Mp3LoopingMode.LoopingAll:
                        this.Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_Loop_all;
                        break;

                    case Mp3LoopingMode.LoopingOne:
                        this.Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_Loop_one;
                        break;

                    default:
                        this.Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_Loop_inactivated;
                        break;
                }
            } catch {
            }
        }
    }
}
