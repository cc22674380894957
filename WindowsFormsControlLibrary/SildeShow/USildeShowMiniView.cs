using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary.SildeShow
{
    /// <summary>
    /// Hosts the slide show in My Photos, in place of the photo list: a title (the album's name,
    /// Text) over the show. Full screen moves the show to a window of its own and back; closing
    /// the show hides this view so the list comes back. Its visibility is announced as
    /// "SildeShowVisibleChanged".
    /// </summary>
    public class USildeShowMiniView : UserControl
    {
        private Messenger _appLevelMessenger;
        private Label _lblTitle;
        private Panel _panelShow;
        private Form _frmFullScreen;
        private UListView _listView;

        public USildeShowMiniView()
        {
            Files = new List<string>();
            _lblTitle = new Label();
            _lblTitle.Dock = DockStyle.Top;
            _lblTitle.Height = 30;
            _lblTitle.ForeColor = Color.White;
            _lblTitle.BackColor = Color.Transparent;
            _lblTitle.Font = new Font("Arial", 9F, FontStyle.Bold);
            _lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            _panelShow = new Panel();
            _panelShow.Dock = DockStyle.Fill;
            _panelShow.BackColor = Color.Black;
            Controls.Add(_panelShow);
            Controls.Add(_lblTitle);
        }

        /// <summary>
        /// The photos of the show, as given to SlideShowStartPlay.
        /// </summary>
        public List<string> Files { get; set; }

        public override string Text
        {
            get { return _lblTitle.Text; }
            set { _lblTitle.Text = value; }
        }

        public void Init(Messenger appLevelMessenger)
        {
            _appLevelMessenger = appLevelMessenger;
            SildeShowControl.Instance.Exit += new EventHandler(SildeShowControl_Exit);
            ImageDriver.GetInstance().OnFullScreen += new EventHandler(ImageDriver_OnFullScreen);
        }

        public void RefreshFullScreenButton()
        {
            SildeShowControl.Instance.ResetFullScreenButton();
        }

        /// <summary>
        /// Shows the show in place of the list and starts it at the photo start; a double click
        /// opens that photo paused.
        /// </summary>
        public void SlideShowStartPlay(UListView listView, List<string> files, string start, bool isDoubleClicked)
        {
            _listView = listView;
            Files = files;
            SildeShowControl show = SildeShowControl.Instance;
            if (show.Parent != _panelShow && !ImageDriver.GetInstance().IsFullScreen)
            {
                show.Dock = DockStyle.Fill;
                _panelShow.Controls.Add(show);
            }
            if (_listView != null)
            {
                Bounds = _listView.Bounds;
                _listView.Visible = false;
            }
            Visible = true;
            show.Focus();
            ImageDriver.GetInstance().FirstStartInit(files, start, isDoubleClicked);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (_appLevelMessenger != null)
            {
                _appLevelMessenger.NotifyColleagues(CrossModuleMessages.SildeShowVisibleChanged, Visible);
            }
        }

        private void SildeShowControl_Exit(object sender, EventArgs e)
        {
            ImageDriver_OnFullScreen(false, e);
            ImageDriver.GetInstance().DisposeAfterExit();
            Visible = false;
            if (_listView != null)
            {
                _listView.Visible = true;
            }
        }

        /// <summary>
        /// Moves the show to a window over the whole screen, or back into this view.
        /// </summary>
        private void ImageDriver_OnFullScreen(object sender, EventArgs e)
        {
            SildeShowControl show = SildeShowControl.Instance;
            if ((bool)sender)
            {
                _frmFullScreen = new Form();
                _frmFullScreen.FormBorderStyle = FormBorderStyle.None;
                _frmFullScreen.BackColor = Color.Black;
                _frmFullScreen.ShowInTaskbar = false;
                _frmFullScreen.StartPosition = FormStartPosition.Manual;
                _frmFullScreen.Bounds = Screen.FromControl(this).Bounds;
                _frmFullScreen.Controls.Add(show);
                _frmFullScreen.Show(FindForm());
                show.Focus();
            }
            else if (_frmFullScreen != null)
            {
                _panelShow.Controls.Add(show);
                _frmFullScreen.Close();
                _frmFullScreen = null;
                show.Focus();
            }
        }
    }
}
