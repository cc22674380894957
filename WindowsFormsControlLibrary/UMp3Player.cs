/*
 * Plays songs through a hidden Windows Media Player ActiveX control and shows the song's title,
 * position and length in a small bar. It takes part in app-level messaging: Init registers for a
 * set of messages, and OnMessageNotification starts, stops or pauses playback, or records the
 * current play list, as they arrive. Back, forward and end-of-song do not pick a song here; they
 * send the current URL and play list name out as messages, and the chosen song comes back as a
 * start message. PlayStateChange starts and stops timer2, whose ticks refresh the title, tracker
 * and time labels. Two tracker mouse flags keep the timer from overwriting a drag and decide when
 * a tracker value seeks the media.
 */
using System;
using urDrive.Utility;
using System.Windows.Forms;
using WMPLib;

namespace urDrive.WindowsFormsControlLibrary
{	
    public partial class UMp3Player : UserControl , IColleague
    {
        /// <summary>
        /// Builds the designer controls and then wires the player; exceptions from either step are
        /// caught and discarded, so the control is still constructed if a step fails.
        /// </summary>
        public UMp3Player()
        {
            try
            {
                InitializeComponent();
                InitMp3Player();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Wraps _mp3Player and is used for PlaySong and Stop, while pause, play and seeking go
        /// straight to _mp3Player.Ctlcontrols.
        /// </summary>
        protected Mp3Player myMp3Palyer;

        /// <summary>
        /// Set only by the TREENODETYPE message; its PlayListName is sent with next and previous
        /// requests, or an empty string when it is null.
        /// </summary>
        private PlayListItem currentPlayList;

        /// <summary>
        /// Init Mp3Player
        /// </summary>
        private void InitMp3Player()
        {
            // Loads the saved volume from the app config into the speaker and pushes it to the
            // media control, wires the close button, which the designer leaves unwired, and
            // refreshes the shuffle and repeat images.
            try
            {                
                myMp3Palyer = new Mp3Player(_mp3Player);

                mp3Player_Speaker1.UpdateSpeakerImageByVolume(false);

                mp3Player_Speaker1.Volume = AppCommon.DataPool.AppConfigData.MP3PlayerVolume;
                // Has to follow the line above: it copies the speaker's Volume into the media
                // control, so calling it earlier would apply the designer's 50 instead of the
                // saved value.
                UpdateMp3PlayerVolume();

                mp3Player_Close1.MouseClick += new MouseEventHandler(mp3Player_Close1_MouseClick);

				mp3Player_Random1.UpdateButtonImage();
				mp3Player_Repeat1.UpdateButtonImage();
            }
            catch
            {
            }
        }

        /// <summary>
        /// True when the last start message carried a PreviewSongInfo; while true, each play-button
        /// click also sends URDRIVE_MUSICSTORE_PREVIEW.
        /// </summary>
        private bool previewingSong = false;

        public bool PreviewingSong
        {
            get { return previewingSong; }
            set { previewingSong = value; }
        }

        #region IColleague Members

        protected Messenger mAppLevelMessenger;

        protected Messenger GetAppLevelMessenger()
        {
            return mAppLevelMessenger;
        }

        /// <summary>
        /// Stores the messenger that back, forward and end-of-song later send through, and
        /// registers for the messages handled below only when one is given.
        /// </summary>
        public void Init(Messenger appLevelMessenger)
        {
            this.mAppLevelMessenger = appLevelMessenger;

            if (GetAppLevelMessenger() != null)
            {
                GetAppLevelMessenger().Register(this, new string[]{ "URDRIVE_NOTIFY_MP3PLAYER",
                                                                "URDRIVE_MP3PLAYER_NOTIFYMP3PLAYER_TREENODETYPE",
                                                                "URDRIVE_MP3PLAYER_NEXTSONG",
                                                                "URDRIVE_MP3PLAYER_PREVIOUSSONG",
                                                                "URDRIVE_VIDEO_PLAYINGVIDEO",
                                                                "URDRIVE_MP3PLAYER_QUERY_DATA_REQUEST",
                                                                "URDRIVE_MP3PLAYER_STOP",
                                                                "URDRIVE_CHANGEDLANGUAGECODE",
                                                                "URDRIVE_MUSICSTORE_PREVIEWSTATUS"
                                               });
            }
        }

        /// <summary>
        /// The current song's details, set by a start message and cleared by STOP; while null,
        /// GenerateSongTitle fills every field with the unknown text.
        /// </summary>
        private IMp3PlayerInput input;

        public void OnMessageNotification(string message, object args)
        {
            switch (message)
            {
                case "URDRIVE_NOTIFY_MP3PLAYER":
                case "URDRIVE_MP3PLAYER_NEXTSONG":
                case "URDRIVE_MP3PLAYER_PREVIOUSSONG":
                    try
                    {
                        // Updated before the type check, so a start message whose args are not an
                        // IMp3PlayerInput still changes the preview flag but plays nothing.
                        previewingSong = (args is PreviewSongInfo);

                        input = args as IMp3PlayerInput;
                        if (input != null)
                        {
                            // Clearing this makes the next timer tick rebuild the title from the
                            // new input.
                            lbSongTitle.blnLoadedTitle = false;
                            udMp3Tracker.Value = 0;
                            mp3Player_Play1.Status = Mp3PlayBtnStatus.Play;

                            myMp3Palyer.PlaySong(input.GetFullPath());
                            // Setting blnPlaying true makes the control visible, from any thread.
                            blnPlaying = true;

                            urDrive.Utility.AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_MP3PALYER_PLAYINGMP3", new object());

                            MusicItem mItem = new MusicItem();
                            mItem.Album = input.GetAlbum();
                            mItem.Artist = input.GetArtist();
                            // Replace removes every occurrence of the my-music root path, so a
                            // local song is stored relative to it.
                            mItem.FullPath = input.GetFullPath().Replace(Constants.strurDriveMyMusicFullPath, "");
                            mItem.MusicName = input.GetTitle();
                            mItem.Time = input.GetTotalTime();
                            mItem.Title = input.GetTitle();

                            // Only songs whose path is not an http or https address are added to
                            // the recent play list.
                            if (!mItem.FullPath.StartsWith("http://") && !mItem.FullPath.StartsWith("https://"))
                            {
                                PlayListManager.GetInstance().AddMusicToRecentPlaylist(mItem);
                            }
                        }
                    }
                    catch
                    {
                    }
                    break;
                // Only remembers the play list for later next and previous requests; playback is
                // not changed.
                case "URDRIVE_MP3PLAYER_NOTIFYMP3PLAYER_TREENODETYPE":
                    currentPlayList = args as PlayListItem;                    
                    break;
                case "URDRIVE_VIDEO_PLAYINGVIDEO":
                    // Setting Pause means the next play click, through DoControlMp3Player, resumes
                    // the song.
                    mp3Player_Play1.Status = Mp3PlayBtnStatus.Pause;
                    if (_mp3Player != null && _mp3Player.Ctlcontrols != null)
                    {
                        _mp3Player.Ctlcontrols.pause();
                    }
                    break;
                case "URDRIVE_MP3PLAYER_QUERY_DATA_REQUEST":
                    try
                    {
                        // Answers the query by filling the shared Mp3PlayerInfo with the media URL
                        // and button status instead of sending a reply message.
                        Mp3PlayerInfo.GetInstance().CurrentSongFullPath = _mp3Player.URL;
                        Mp3PlayerInfo.GetInstance().CurrentStatus = mp3Player_Play1.Status;
                    }
                    catch { }
                    break;
                case "URDRIVE_MP3PLAYER_STOP":
                    try
                    {
                        input = null;
                        // The labels, tracker and button are reset only when Stop reports true,
                        // but the input is cleared either way.
                        if (myMp3Palyer.Stop())
                        {
                            lbSongTitle.blnLoadedTitle = false;
                            udMp3Tracker.Value = 0;
                            mp3Player_Play1.Status = Mp3PlayBtnStatus.Stop;
                            blnPlaying = false;
                        }
                    }
                    catch
                    {
                    }
                    break;
                case "URDRIVE_CHANGEDLANGUAGECODE":
                    // The localized words are reloaded first so the rebuilt title uses the new
                    // language.
                    LocalizationText();
                    lbSongTitle.SongTitle = GenerateSongTitle();
                    break;
                case "URDRIVE_MUSICSTORE_PREVIEWSTATUS":
                    // Toggles play and pause with the same logic as a play-button click, then lets
                    // the button refresh its own status.
                    DoControlMp3Player();
                    mp3Player_Play1.UpdateStatus();
                    break;
                default:
                    break;
            }
        }       

        #endregion

        #region event

       

        private void mp3Player_Back1_Click(object sender, EventArgs e)
        {
            // Sends a request only; the previous song arrives later as a start message, and the
            // tooltip below follows the button's status at this moment.
            GoToPreviousSong();


            if ((mp3Player_Play1.Status == Mp3PlayBtnStatus.Play))
            {
                this.toolTip3.SetToolTip(mp3Player_Play1, LocalizationWrapper.GetLocalizationText("MP3PLAYER_TOOLTIPS_PLAY"));
            }
            else
            {
                this.toolTip3.SetToolTip(mp3Player_Play1, LocalizationWrapper.GetLocalizationText("MP3PLAYER_TOOLTIPS_PAUSE"));
            }


        }

        private void mp3Player_Play1_Click(object sender, EventArgs e)
        {
            DoControlMp3Player();

            if (mp3Player_Play1.Status == Mp3PlayBtnStatus.Pause)
            {
                this.toolTip3.SetToolTip(mp3Player_Play1, LocalizationWrapper.GetLocalizationText("MP3PLAYER_TOOLTIPS_PLAY"));
            }
            else
            {
                this.toolTip3.SetToolTip(mp3Player_Play1, LocalizationWrapper.GetLocalizationText("MP3PLAYER_TOOLTIPS_PAUSE"));
            }


            if (previewingSong)
            {
                urDrive.Utility.AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_MUSICSTORE_PREVIEW", new object());
            }
        }

        /// <summary>
        /// Chooses by the button's status, not the media's own state: Play pauses, Pause resumes
        /// and announces playing, and Stop does nothing.
        /// </summary>
        private void DoControlMp3Player()
        {
            if (mp3Player_Play1.Status == Mp3PlayBtnStatus.Play)
            {
                _mp3Player.Ctlcontrols.pause();
            }
            else if (mp3Player_Play1.Status == Mp3PlayBtnStatus.Pause)
            {
                _mp3Player.Ctlcontrols.play();

                urDrive.Utility.AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_MP3PALYER_PLAYINGMP3", new object());
            }
        }

        private void mp3Player_Forward1_Click(object sender, EventArgs e)
        {
            GoToNextSong(true);

            if ((mp3Player_Play1.Status == Mp3PlayBtnStatus.Play))
            {
                this.toolTip3.SetToolTip(mp3Player_Play1, LocalizationWrapper.GetLocalizationText("MP3PLAYER_TOOLTIPS_PLAY"));
            }
            else
            {
                this.toolTip3.SetToolTip(mp3Player_Play1, LocalizationWrapper.GetLocalizationText("MP3PLAYER_TOOLTIPS_PAUSE"));
            }

        }

        /// <summary>
        /// Does nothing when no URL is loaded; the flag only picks the message name, telling a user
        /// click apart from a song that ended on its own.
        /// </summary>
        private void GoToNextSong(bool bInvokedByUser)
        {
            if (!string.IsNullOrEmpty(_mp3Player.URL))
            {
                string strCurrentPlayListName =string.Empty;
                if (currentPlayList!=null)
                {
                    strCurrentPlayListName = currentPlayList.PlayListName;
                }
                GetAppLevelMessenger().NotifyColleagues(bInvokedByUser ? "URDRIVE_MP3PLAYER_PREPARE_NEXTSONG_INVOKED_BY_USER" : "URDRIVE_MP3PLAYER_PREPARE_NEXTSONG",
                                        new object[] { _mp3Player.URL,strCurrentPlayListName });               
            }
        }

        private void GoToPreviousSong()
        {
            if (!string.IsNullOrEmpty(_mp3Player.URL))
            {
                string strCurrentPlayListName = string.Empty;
                if (currentPlayList != null)
                {
                    strCurrentPlayListName = currentPlayList.PlayListName;
                }

                GetAppLevelMessenger().NotifyColleagues("URDRIVE_MP3PLAYER_PREPARE_PREVIOUSSONG",
                                       new object[] { _mp3Player.URL, strCurrentPlayListName });
            }
        }

        #endregion

        #region Tracker 相关Event

        /// <summary>
        /// Seeks only while a left-button drag is flagged; the timer writes Value only while that
        /// flag is false, so its updates never seek.
        /// </summary>
        private void udMp3Tracker_ValueChanged(object sender, decimal value)
        {
     
            if (blnMouseMoveOnTracker)
            {
                UpdateMp3PlayerByTrackerValue();
            }

        }

        /// <summary>
        /// 通过Tracker控件数值更新Mp3播放状态
        /// </summary>
        private void UpdateMp3PlayerByTrackerValue()
        {
            // Clears the drag flag first so each drag step seeks once; the next MouseMove with the
            // left button sets it again. Value is in seconds because the timer sets Maximum to the
            // duration, so Value 100 seeks to 100 s.
            blnMouseMoveOnTracker = false;
            _mp3Player.Ctlcontrols.currentPosition = udMp3Tracker.Value;
        }

        private bool blnMouseMoveOnTracker = false;
        private bool blnMouseDownTracker = false;

        private void udMp3Tracker_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                blnMouseMoveOnTracker = true;                
            }
            else if (e.Button == MouseButtons.None)
            { 
                blnMouseMoveOnTracker = false; 
            }
        }

        private void udMp3Tracker_MouseDown(object sender, MouseEventArgs e)
        {
            // True only for the length of this call, so a timer tick can't overwrite Value while
            // the click seeks.
            blnMouseDownTracker = true;  
            UpdateMp3PlayerByTrackerValue();
            blnMouseDownTracker = false;    
        }

        #endregion

        /// <summary>
        /// Follows the media control: the position runs while a song plays, and at the end of a
        /// song the next one is asked for (the music list applies repeat and shuffle).
        /// </summary>
        private void _mp3Player_PlayStateChange(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e)
        {
            switch ((WMPPlayState)e.newState)
            {
                // Playing sets the button to Play and starts the display timer; states other than
                // the three cases here change nothing.
                case WMPPlayState.wmppsPlaying:
                    mp3Player_Play1.Status = Mp3PlayBtnStatus.Play;
                    timer2.Start();
                    break;
                case WMPPlayState.wmppsMediaEnded:
                    // The timer stops before the next song is requested with the not-by-user flag,
                    // and the next song's Playing state starts it again.
                    timer2.Stop();
                    GoToNextSong(false);
                    break;
                case WMPPlayState.wmppsStopped:
                    timer2.Stop();
                    mp3Player_Play1.Status = Mp3PlayBtnStatus.Stop;
                    break;
            }
        }

        /// <summary>
        /// Shows the song's title, its position on the tracker and its position and length.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            try
            {
                // The title is built once per song, on the first tick after blnLoadedTitle is
                // cleared.
                if (!lbSongTitle.blnLoadedTitle)
                {
                    lbSongTitle.SongTitle = GenerateSongTitle();
                    lbSongTitle.blnLoadedTitle = true;
                }
                // The cast truncates and Math.Max keeps the range non-empty: a duration of 215.9
                // gives 215, and 0, before the media has loaded, gives 1. This replaces the
                // designer's 10000 on the first tick.
                udMp3Tracker.Maximum = Math.Max(1, (int)_mp3Player.currentMedia.duration);
                // Leaves Value alone while the user presses or drags the tracker, so the thumb
                // isn't pulled back to the playing position.
                if (!blnMouseDownTracker && !blnMouseMoveOnTracker)
                {
                    udMp3Tracker.Value = (int)_mp3Player.Ctlcontrols.currentPosition;
                }
                lbCurPosition.Text = _mp3Player.Ctlcontrols.currentPositionString;
                lbTotalTime.Text = _mp3Player.currentMedia.durationString;
            }
            catch
            {
            }
        }

        #region 当前播放的音乐信息

        private string _songTitle = string.Empty;
        private string _songArtist = string.Empty;
        private string _songAlbum = string.Empty;
        /// <summary>
        /// The labels start as shown here and are replaced by localized text when the control loads
        /// or the language changes.
        /// </summary>
        private string unknown = "unKnown";

        public void LocalizationText()
        {
            _songTitle = LocalizationWrapper.GetLocalizationText("MP3PLAYER_SONGTITLE");
            _songArtist = LocalizationWrapper.GetLocalizationText("MP3PLAYER_SONGARTIST");
            _songAlbum = LocalizationWrapper.GetLocalizationText("MP3PLAYER_SONGALBUM");
            unknown = LocalizationWrapper.GetLocalizationText("MP3PLAYER_UNKNOWN");
            // Play shows the PLAY tooltip and any other status the PAUSE one, the same choice the
            // back and forward clicks make.
            this.toolTip3.SetToolTip(mp3Player_Back1, LocalizationWrapper.GetLocalizationText("MP3PLAYER_TOOLTIPS_BACK"));

            if ((mp3Player_Play1.Status == Mp3PlayBtnStatus.Play))
            {
                this.toolTip3.SetToolTip(mp3Player_Play1, LocalizationWrapper.GetLocalizationText("MP3PLAYER_TOOLTIPS_PLAY"));
            }
            else
            {
                this.toolTip3.SetToolTip(mp3Player_Play1, LocalizationWrapper.GetLocalizationText("MP3PLAYER_TOOLTIPS_PAUSE"));
            }


            this.toolTip3.SetToolTip(mp3Player_Forward1, LocalizationWrapper.GetLocalizationText("MP3PLAYER_TOOLTIPS_FORWARD"));

            this.toolTip3.SetToolTip(mp3Player_Repeat1, LocalizationWrapper.GetLocalizationText("MP3PLAYER_TOOLTIPS_REPEAT"));
            this.toolTip3.SetToolTip(mp3Player_Random1, LocalizationWrapper.GetLocalizationText("MP3PLAYER_TOOLTIPS_SHUFFLE"));

            this.toolTip3.SetToolTip(mp3Player_Speaker1, LocalizationWrapper.GetLocalizationText("MP3PLAYER_TOOLTIPS_VOLUME"));
        }

        #endregion

        private void UMp3Player_Load(object sender, EventArgs e)
        {
            // Localizes first so the first title uses the localized labels rather than the
            // defaults.
            LocalizationText();
            lbSongTitle.SongTitle = GenerateSongTitle();
        }

        private void mp3Player_Close1_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                myMp3Palyer.Stop();
                // Writes the field directly; going through blnPlaying with false would not hide
                // the control anyway.
                this.Visible = false;_blnPlaying=false;
            }
            catch
            {
            }
        }

        #region Properties

        private bool _blnPlaying = false;

        public bool blnPlaying
        {
            get { return _blnPlaying; }
            // Only true changes visibility: the control is shown, through Invoke when called off
            // the UI thread, and false leaves it as it is.
            set
            {
				_blnPlaying = value;
				if (_blnPlaying)
				{
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(delegate()
                        {
                            this.Visible = _blnPlaying;
                        }));
                    }
                    else
                    {
                        this.Visible = _blnPlaying;
                    }
                }
            }
        }

        public void UpdateMp3PlayerVolume()
        {
            // The Volume property below changes only the speaker, so this must be called to change
            // what the media control plays at.
            _mp3Player.settings.volume = mp3Player_Speaker1.Volume;
        }


        private int _volume = 50;

        public int Volume
        {
            get { return _volume; }
            set
            {
                _volume = value;
                mp3Player_Speaker1.Volume = _volume;
                mp3Player_Speaker1.UpdateSpeakerImageByVolume(false);
            }
        }

		#endregion

        /// <summary>
        /// Builds "label: title - label: artist - label: album" from the localized labels, using
        /// the unknown text for each value when no input is set; any exception gives an empty
        /// string.
        /// </summary>
        private string GenerateSongTitle()
        {
            try
            {
                string strSongTitle = string.Empty;

                if (input != null)
                {
                    strSongTitle = _songTitle + ": " + input.GetTitle() + " - " + _songArtist + ": " + input.GetArtist() + " - " + _songAlbum + ": " + input.GetAlbum();
                }
                else
                {
                    strSongTitle = _songTitle + ": " + unknown + " - " + _songArtist + ": " + unknown + " - " + _songAlbum + ": " + unknown;

                }
                return strSongTitle;
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
