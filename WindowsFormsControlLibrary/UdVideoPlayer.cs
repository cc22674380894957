using System;
using System.Drawing;
using System.Windows.Forms;
using AxWMPLib;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// The video player of My Videos: the media player on a video surface, with a close mark in
    /// its top right corner that raises AfterClickedCloseVideoEventHandler.
    /// </summary>
    public class UdVideoPlayer : UserControl
    {
        public event EventHandler AfterClickedCloseVideoEventHandler;

        private udVideoPanel _videoPanel;
        private AxWindowsMediaPlayer _player;
        private Label _lblClose;

        public UdVideoPlayer()
        {
            _lblClose = new Label();
            _lblClose.Text = "X";
            _lblClose.ForeColor = Color.White;
            _lblClose.BackColor = Color.Black;
            _lblClose.Font = new Font("Arial", 9F, FontStyle.Bold);
            _lblClose.TextAlign = ContentAlignment.MiddleCenter;
            _lblClose.Size = new Size(20, 20);
            _lblClose.Dock = DockStyle.Top;
            _lblClose.Cursor = Cursors.Hand;
            _lblClose.Click += new EventHandler(_lblClose_Click);
            _player = new AxWindowsMediaPlayer();
            _player.Dock = DockStyle.Fill;
            _videoPanel = new udVideoPanel();
            _videoPanel.BackColor = Color.Black;
            _videoPanel.Dock = DockStyle.Fill;
            _videoPanel.Controls.Add(_player);
            this.Controls.Add(_videoPanel);
            this.Controls.Add(_lblClose);
        }

        public void PauseVideo()
        {
            if (_player.playState == WMPLib.WMPPlayState.wmppsPlaying)
            {
                _player.Ctlcontrols.pause();
            }
        }

        public void StopVideo()
        {
            _player.Ctlcontrols.stop();
        }

        private void _lblClose_Click(object sender, EventArgs e)
        {
            if (AfterClickedCloseVideoEventHandler != null)
            {
                AfterClickedCloseVideoEventHandler(this, EventArgs.Empty);
            }
        }
    }
}
