using System;
using System.Drawing;
using System.Windows.Forms;

namespace urDrive
{
    /// <summary>
    /// The start-up splash, shown on its own thread while the program starts. SetProgress moves
    /// its bar (15 to 95), 100 closes it, and 101 and 102 hide it for a message box.
    /// </summary>
    public class WinSplash : Form
    {
        public delegate void DelegateShowProgress(int progress);

        private Label _labelName;
        private ProgressBar _progressBar;

        public WinSplash()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this._labelName = new Label();
            this._progressBar = new ProgressBar();
            this.SuspendLayout();
            // 
            // _labelName
            // 
            this._labelName.BackColor = Color.Transparent;
            this._labelName.Font = new Font("Arial", 24F, FontStyle.Bold);
            this._labelName.ForeColor = Color.White;
            this._labelName.Location = new Point(0, 100);
            this._labelName.Name = "_labelName";
            this._labelName.Size = new Size(420, 50);
            this._labelName.Text = "urDrive";
            this._labelName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // _progressBar
            // 
            this._progressBar.Location = new Point(40, 210);
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new Size(340, 12);
            // 
            // WinSplash
            // 
            this.BackColor = Color.FromArgb(32, 53, 55);
            this.BackgroundImage = Properties.Resources.Splash;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(420, 260);
            this.Controls.Add(this._progressBar);
            this.Controls.Add(this._labelName);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = Properties.Resources.urDrive;
            this.Name = "WinSplash";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "urDrive";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Tells the starting program that the splash is up, so its progress calls find a handle.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Program.mre.Set();
        }

        public void SetProgress(int progress)
        {
            if (progress > 100)
            {
                Hide();
            }
            else if (progress == 100)
            {
                Close();
            }
            else
            {
                _progressBar.Value = progress;
            }
        }
    }
}
