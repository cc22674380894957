/*
 * Plays video files from a resources folder inside a Windows Media Player control hosted on a
 * shaped form, with a seek bar that follows playback. PlayVideo switches between play and pause
 * using playerState, and on the first play it picks a video in the default language or falls back
 * to English. MediaPlay copies a language-specific SAMI caption file next to the video and turns
 * on caption preferences in the registry before loading the file. A one-second timer keeps the
 * seek bar in step with the player, applies the static volume and seek requests, and stores
 * playback progress in UWelcome.currVoum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WMPLib;
using Microsoft.Win32;
using System.IO;
using urDrive.Utility;

namespace urDrive.UI
{
    public partial class frmMedia : Telerik.WinControls.UI.ShapedForm
    {
        /// <summary>
        /// Used as the timer interval in milliseconds, so the seek bar is refreshed once per
        /// second.
        /// </summary>
        private const int TimeDivider = 1000;

        /// <summary>
        /// Win32 codes: WM_NCLBUTTONDOWN with HTCAPTION is the message a left click on a window's
        /// title bar produces.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HTCAPTION = 0x2;

        #region Controls

        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.Themes.Office2007BlackTheme office2007BlackTheme1;
        private Telerik.WinControls.UI.RadPanel radPanel1;
        private Telerik.WinControls.RoundRectShape roundRectShape1;
        public Telerik.WinControls.UI.RadTrackBar seekingBar;
        private Telerik.WinControls.UI.RadPanel radPanel2;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        public AxWMPLib.AxWindowsMediaPlayer WMediaPlayer;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Telerik.WinControls.UI.RadButton playButton;
        private Telerik.WinControls.RadThemeManager radThemeManager1;
        public System.Windows.Forms.Timer seekingTimer;

        #endregion

        /// <summary>
        /// The seeking timer is created with this components container, so disposing the container
        /// here also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Public Events

        public event EventHandler MySeekingBarValueChanged;
        public event EventHandler MyPlayButtonClicked;

        /// <summary>
        /// These statics are shared by every instance. A caller sets seekingBarValue as a percent
        /// and then raises flagseekingBar, and the next timer tick carries out the seek.
        /// </summary>
        public static int seekingBarValue = 0;
        public static int VolumeValue = 5;

        /// <summary>
        /// Cleared by the tick that performs the pending seek; while it is set, that tick skips the
        /// volume update.
        /// </summary>
        public static bool flagseekingBar = false;

        #endregion

   
        #region Private Member Variables

        /// <summary>
        /// Set to false while the timer writes to seekingBar, so the ValueChanged handler does not
        /// seek the player back to the position it just read.
        /// </summary>
        private bool canSeek = true;
        /// <summary>
        /// Percent of the track already played. It starts at 1, and once it goes above 100 the tick
        /// stops and disposes the timer.
        /// </summary>
        private int trackPercentage = 1;
        private int trackPos = 1;
        private int trackLenght = 1;

        /// <summary>
        /// True means the next PlayVideo call plays; false means it pauses.
        /// </summary>
        public bool playerState = true;
        
        #endregion

        #region Constructors

        public frmMedia()  
        {
            try
            {
                InitializeComponent();

                // Any exception in this setup is swallowed, which can leave the form only partly
                // set up.
                this.seekingTimer = new System.Windows.Forms.Timer(this.components);
                seekingTimer.Interval = TimeDivider;
                seekingTimer.Tick += new EventHandler(seekingTimer_Tick);

                // The handler attached here, despite its name, handles double clicks and removes
                // the player from the form.
                this.WMediaPlayer.DoubleClickEvent += new AxWMPLib._WMPOCXEvents_DoubleClickEventHandler(WMediaPlayer_DockChanged);


            }
            catch (Exception)
            {               
            }
        }

                #endregion

        private void frmMediaDemo_Load(object sender, EventArgs e)
        {
            Bind();
        }

        /// <summary>
        /// Adds a second, separate player control named "Media" to the form.
        /// </summary>
        private void AddMedia()
        {
            AxWMPLib.AxWindowsMediaPlayer m = new AxWMPLib.AxWindowsMediaPlayer();
            m.Name = "Media";

            this.Controls.Add(m);
        }

        public void SetupTextToControl()
        {
            this.radLabel1.Text = SystemInfo.MyResManager.GetString("urDriveMedia_Desc_FirstSelection", SystemInfo.MyCulture);
            this.radLabel2.Text = SystemInfo.MyResManager.GetString("urDriveMedia_Desc_SecondSelection", SystemInfo.MyCulture);
        }

        private void WMediaPlayer_ClientSizeChanged(object sender, EventArgs e)
        {
            
        }

        /// <param name="videoName"></param>
        private void MediaPlay(string videoName)
        {
            string v = string.Empty;

            // Returns quietly when the file is missing, before any caption or registry work is
            // done.
            v = System.IO.Path.GetFullPath(Constants.strResourcesVideosFullPath + videoName);

            if (!System.IO.File.Exists(v)) return;

            try
            {       
                // Captions are prepared and enabled before the URL is set, so the player can find
                // the matching .smi file when it opens the video.
                PrepareMSIFile(videoName);

                
                if (new System.IO.FileInfo(v).Exists)
                {
                    setupCloseCaption();

                    this.WMediaPlayer.URL = v;

                    this.WMediaPlayer.openPlayer(v);

                    seekingTimer.Start();

                    WMediaPlayer.fullScreen = true;

                    radPanel1.Controls.Remove(pictureBox1);
                    BackgroundImage = null;
                    this.BackColor = Color.Gray;

                    playerState = true;


                    playButton.Visible = false;
                    radLabel1.Visible = false;
                    radLabel2.Visible = false;

                    // Playback is stopped after loading, so playerState set to true above makes
                    // the next PlayVideo call start it.
                    WMediaPlayer.Ctlcontrols.stop();
                    
                }
            }
            catch (Exception )
            {      
            }
        }


        private void PrepareMSIFile(string videoName)
        {
            try
            {

                // For example, videoName "intro.wmv" with DefaultLanguage "de" copies
                // "<videos>\SMI\intro_de.smi" to "<videos>\intro.smi".
                string srcFile = Constants.strResourcesVideosFullPath.TrimEnd('\\') +
                    "\\SMI\\" + videoName.Replace(".wmv","_") + SystemInfo.DefaultLanguage + ".smi";

                string destFile = Constants.strResourcesVideosFullPath.TrimEnd('\\') + "\\"
                    + videoName.Replace(".wmv", string.Empty) + ".smi";

                FileInfo srcFileInfo = new System.IO.FileInfo(srcFile);

                if (srcFileInfo.Exists)
                {
                    FileInfo destFileInfo = new FileInfo(destFile);
                    // Attributes are reset to Normal so a read-only copy can be deleted; File.Copy
                    // without overwrite would throw if the destination still existed.
                    if (destFileInfo.Exists)
                    {
                        destFileInfo.Attributes = System.IO.FileAttributes.Normal;
                        destFileInfo.Delete();
                    }

                    System.IO.File.Copy(srcFile, destFile);
                }
            }
            catch
            {
            }
        }

        private void setupCloseCaption()
        {
            try
            {
            // If the key is missing, OpenSubKey returns null. If a value is absent, the int cast
            // throws. Either error is swallowed, and the second setting is then skipped.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\MediaPlayer\Preferences", true);
                        
               
               
                if ((int)key.GetValue("ShowCaptions") == 0)
                {
                    key.SetValue("ShowCaptions", 1);
                }

                        
                if ((int)key.GetValue("LocalSAMIFilesEnabled") == 0)
                {
                    key.SetValue("LocalSAMIFilesEnabled", 1);
                }
            }
            catch (Exception)
            { 
            }
        }
        
        private void playButton_Click(object sender, EventArgs e)
        {

            
        }

        public void PlayVideo()
        {
            // A double click disposes the player for good, after which there is nothing to play.
            if (WMediaPlayer.IsDisposed)
            {
                return;
            }
            if (playerState)
            {

                // Position 0 is taken to mean nothing has played yet, so the recommended video is
                // loaded and the placeholder picture is removed.
                if (WMediaPlayer.Ctlcontrols.currentPosition == 0)
                {
                    string v = string.Empty;
                    v = System.IO.Path.GetFullPath(Constants.strResourcesVideosFullPath + "recommended_" + SystemInfo.DefaultLanguage + ".wmv");
                    if (!System.IO.File.Exists(v))
                    {

                        // Falls back to the English file when no file exists for the default
                        // language.
                        v = System.IO.Path.GetFullPath(Constants.strResourcesVideosFullPath + "recommended_en.wmv");
                    }
                    try
                    {
                        WMediaPlayer.URL = v;
                    }
                    catch { }
                    BackgroundImage = null;
                    radPanel1.Controls.Remove(pictureBox1);
                }

                seekingTimer.Start();
                WMediaPlayer.Ctlcontrols.play();

                playerState = false;

            }
            else
            {
                // Pausing keeps the timer running, so the seek bar stays current.
                WMediaPlayer.Ctlcontrols.pause();
                seekingTimer.Start();
                radPanel1.Controls.Remove(pictureBox1);
                BackgroundImage = null;
                this.BackColor = Color.Gray;

                playerState = true;

            }
        }

        /// <summary>
        ///     Handle value changed event
        /// </summary>
        private void seekingBar_ValueChanged(object sender, EventArgs e)
        {
            if (canSeek)
            {
                // Integer arithmetic truncates before the result becomes double: a value of 50 on
                // a 215-second track gives 10750 / 100 = 107 seconds.
                double trackValue = seekingBar.Value * trackLenght / 100;   // calculate track value based on lenght
                WMediaPlayer.Ctlcontrols.currentPosition = trackValue;      // seek video
            }
        }

        /// <param name="position"></param>
        public void SetSeekingBarValue(double position)
        {
            // Unlike the bar handler, position is passed straight through as the player's
            // currentPosition.
            if (canSeek)
            {
                double trackValue = position;      // seek 
                WMediaPlayer.Ctlcontrols.currentPosition = trackValue;     // seek audio
            }
        }

        /// <param name="position"></param>
        private void SetSeekingPosition(long position)
        {
            // Long division truncates, so 45999 gives a bar value of 45.
            seekingBar.Value = (int)(position / 1000);
        }

        public void StopPlayer()
        {
            if (WMediaPlayer != null)
            {
                WMediaPlayer.Ctlcontrols.stop();
                // After this the field is null, so later ticks throw inside their try block and
                // only write the message to the console.
                WMediaPlayer = null;
            }
        
        }


        private void seekingTimer_Tick(object sender, EventArgs e)
        {
            try
            {

                // A duration of 0 makes the integer division below throw, and the catch handles
                // it.
                if (trackPercentage > 100)
                {
                    seekingTimer.Stop();
                    seekingTimer.Dispose();
                }
                else
                {
                    trackLenght = (int)WMediaPlayer.currentMedia.duration;
                    trackPos = (int)WMediaPlayer.Ctlcontrols.currentPosition;

                    // Guards the write to seekingBar.Value so it does not trigger a seek.
                    canSeek = false;

                    // For example, position 30 on a 120-second track gives 3000 / 120 = 25
                    // percent.
                    trackPercentage = trackPos * 100 / trackLenght;
                    seekingBar.Value = trackPercentage;

                    canSeek = true;
                }

                if (WMediaPlayer != null && !flagseekingBar)
                {

                    // VolumeValue from 0 to 10 maps onto the player's 0 to 100 volume, so the
                    // default 5 gives 50.
                    WMediaPlayer.settings.volume = VolumeValue * 10;

                    // Computed in double and then cast, so 30 of 120 seconds stores 25.
                    UWelcome.currVoum = (int)(WMediaPlayer.Ctlcontrols.currentPosition / WMediaPlayer.currentMedia.duration * 100);
                }

                if (WMediaPlayer.currentMedia != null && flagseekingBar)
                {
                    // A duration of 200 seconds with seekingBarValue 25 seeks to 200 / 100 * 25 =
                    // 50 seconds.
                    double step = (double)(WMediaPlayer.currentMedia.duration / 100.00 * seekingBarValue);
                    WMediaPlayer.Ctlcontrols.currentPosition = step;
                    UWelcome.currVoum = (int)(WMediaPlayer.Ctlcontrols.currentPosition / WMediaPlayer.currentMedia.duration * 100);
                    flagseekingBar = false;
                }

            }
            catch (Exception dex)
            {
                // Any failure in a tick, including a disposed or null player, is written to the
                // console, and the timer keeps running unless it was stopped above.
                Console.Out.Write(dex.Message);
            }
        }

        private void radPanel1_MouseEnter(object sender, EventArgs e)
        {
            this.radPanel1.Cursor = Cursors.Default;
        }

        private void radPanel1_MouseLeave(object sender, EventArgs e)
        {
            this.radPanel1.Cursor = Cursors.Default;
        }

        private void WMediaPlayer_MediaPlayerEvent(object sender, EventArgs e)
        {
            playButton_Click(null, null);
        }

        #region Player Events

        /// <summary>
        /// Stops playback only while the player field and its controls are still present, since
        /// StopPlayer may already have cleared the field.
        /// </summary>
        private void frmMedia_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.WMediaPlayer != null)
                if (this.WMediaPlayer.Ctlcontrols != null)
                {
                    this.WMediaPlayer.Ctlcontrols.stop();
                }
        }

        private void playButton_MouseHover(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void playButton_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void playButton_VisibleChanged(object sender, EventArgs e)
        {
        }

        public delegate void deleHideplay();
        /// <summary>
        /// Static, so one assigned method is shared by all instances; invoking it while it is null
        /// throws.
        /// </summary>
        public static deleHideplay HideplayIcon;

        private void HidePaly()
        {
            playButton.Visible = false;
            radLabel1.Visible = false;
            radLabel2.Visible = false;
        }

        public delegate void delePlayMedia(string VideoName);
        public static delePlayMedia PlayMedia;


        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WMediaPlayer_DockChanged(object sender, AxWMPLib._WMPOCXEvents_DoubleClickEvent e)
        {
            // After disposal, PlayVideo's IsDisposed check returns early, so this player cannot be
            // played again.
            this.WMediaPlayer.Dispose();
            this.WMediaPlayer.Controls.Clear();
           
            this.Controls.Remove(this.WMediaPlayer);
        }

        protected override void WndProc(ref Message m)
        {
            try
            {

                // Reading the player can throw once it is disposed or null. The catch makes sure
                // base.WndProc still runs for every message.
                if (!WMediaPlayer.fullScreen)
                {
                    if ("mini" == WMediaPlayer.uiMode)
                    {
                        
                    }
                }
            }
            catch { 
            }

            base.WndProc(ref m);
        }

        private void playButton_Paint(object sender, PaintEventArgs e)
        {
            //these two lines are the secret sauce.
            System.Drawing.Drawing2D.GraphicsPath gp = SystemInfo.CreateRoundedRectanglePath(
                new System.Drawing.Rectangle(0, 0, this.playButton.Width - 2, this.playButton.Height - 2), 16);
            
            // The region is rebuilt on every paint, which keeps the rounded clip matched to the
            // button's current size.
            playButton.Region = new Region(gp);

            gp.Dispose();
        }

        #endregion
        private void WMediaPlayer_PlayStateChange(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e)
        {
            // don't allow full screen
            WMediaPlayer.uiMode = "mini";
            // Runs on every play-state change, whatever the new state is, and forces mini mode
            // without full screen.
            WMediaPlayer.fullScreen = false;

            // pause video if the player state is valid
            if (WMediaPlayer.openState.ToString() != "wmposPlaylistOpenNoMedia")
            {
                // Pauses whenever the open state's enum name is anything other than
                // wmposPlaylistOpenNoMedia.
                WMediaPlayer.Ctlcontrols.pause();
            }
        }
    }
}
