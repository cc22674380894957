/*
 * A picture-box button that swaps between play and pause images as it is pressed and released, and
 * keeps its state in a Mp3PlayBtnStatus value. A press shows the click image, the click moves the
 * status on through UpdateStatus, and the release redraws the normal image for the new status.
 * Setting Status from outside also redraws the image. In the BTN_PLAY_FROM_VISIBLE_PLAYLIST state
 * a click sends an app-wide message asking to start a song from the visible playlist, and the
 * status stays as it is.
 */
using System;
using System.Windows.Forms;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary {
    public class Mp3Player_Play : PictureBox {
        public Mp3Player_Play() {
            DoubleBuffered = true;

            Size = new System.Drawing.Size(29, 30);
            SizeMode = PictureBoxSizeMode.CenterImage;
            BackColor = System.Drawing.Color.Transparent;

            // Field initializers run before this body, so this test sees
            // BTN_PLAY_FROM_VISIBLE_PLAYLIST.
            if (this._status == Mp3PlayBtnStatus.BTN_PLAY) {
                Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_Play_normal;
            } else {
                Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_pause_normal;
            }
        }

        private Mp3PlayBtnStatus _status = Mp3PlayBtnStatus.BTN_PLAY_FROM_VISIBLE_PLAYLIST;

        public Mp3PlayBtnStatus Status {
            get {
                return _status;
            }
            set {
                _status = value;
                UpdateImage();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);
            // The click image follows the same mapping UpdateImage uses for the normal image:
            // BTN_PLAY shows the pause graphic.
            if (this._status == Mp3PlayBtnStatus.BTN_PLAY) {
                Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_pause_click;
            } else {
                Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_Play_click;
            }
        }

        protected override void OnClick(EventArgs e) {
            base.OnClick(e);
            UpdateStatus();
        }

        public void UpdateStatus() {
            if (this._status == Mp3PlayBtnStatus.BTN_PLAY) {
                this._status = Mp3PlayBtnStatus.BTN_PAUSE;
            } else if (this._status == Mp3PlayBtnStatus.BTN_PAUSE) {
                this._status = Mp3PlayBtnStatus.BTN_PLAY;
            } else if (this._status == Mp3PlayBtnStatus.BTN_PLAY_FROM_VISIBLE_PLAYLIST) {// start play song from visible playlist
                // The status is not changed here, so each later click sends this message again and
                // the button keeps its play image.
                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_MP3PLAYER_START_PLAYING_A_SONG_FROM_VISIBLE_PLAYLIST", new object());
            }
            UpdateImage();
        }

        /// <summary>
        /// MouseUp follows Click, so this redraws the normal image for the status UpdateStatus just
        /// set, and it also restores that image when a press ends without a click.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);
            UpdateImage();
        }

        private void UpdateImage() {
            if (this._status == Mp3PlayBtnStatus.BTN_PLAY) {
                Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_pause_normal;
            } else {
                Image = urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_Play_normal;
            }
        }

    }
}
