// Stand-in for the Windows Media Player ActiveX control (AxWMPLib/WMPLib), which Mono can't host.
// It plays no sound: it keeps the URL, the play state, the position and the volume, reads a
// song's length from the file (TagLibSharp), and raises PlayStateChange as play, pause, stop and
// the end of a song happen, and ErrorEvent for a file that is not there.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using WMPLib;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3,
        wmppsScanForward = 4,
        wmppsScanReverse = 5,
        wmppsBuffering = 6,
        wmppsWaiting = 7,
        wmppsMediaEnded = 8,
        wmppsTransitioning = 9,
        wmppsReady = 10,
        wmppsReconnecting = 11,
        wmppsLast = 12
    }

    /// <summary>
    /// Play, pause and stop, and the position in seconds.
    /// </summary>
    public class IWMPControls
    {
        private readonly AxWMPLib.AxWindowsMediaPlayer _player;

        internal IWMPControls(AxWMPLib.AxWindowsMediaPlayer player)
        {
            _player = player;
        }

        public void play()
        {
            _player.Play();
        }

        public void pause()
        {
            _player.Pause();
        }

        public void stop()
        {
            _player.Stop();
        }

        public double currentPosition
        {
            get { return _player.Position; }
            set { _player.Position = value; }
        }

        public string currentPositionString
        {
            get { return IWMPMedia.FormatTime(_player.Position); }
        }
    }

    public class IWMPSettings
    {
        private int _nVolume = 50;

        public int volume
        {
            get { return _nVolume; }
            set { _nVolume = Math.Max(0, Math.Min(100, value)); }
        }

        public bool autoStart = true;
    }

    /// <summary>
    /// The song the URL names; duration is 0 until it is known.
    /// </summary>
    public class IWMPMedia
    {
        public double duration;

        public string durationString
        {
            get { return FormatTime(duration); }
        }

        internal static string FormatTime(double dSeconds)
        {
            TimeSpan ts = TimeSpan.FromSeconds(Math.Max(0, dSeconds));
            return ts.TotalHours >= 1 ? ts.ToString(@"h\:mm\:ss") : ts.ToString(@"mm\:ss");
        }
    }

    public class IWMPErrorItem
    {
        public int errorCode;
    }

    public class IWMPError
    {
        internal readonly List<IWMPErrorItem> Items = new List<IWMPErrorItem>();

        public int errorCount
        {
            get { return Items.Count; }
        }

        public IWMPErrorItem this[int dwIndex]
        {
            get { return Items[dwIndex]; }
        }

        public void clearErrorQueue()
        {
            Items.Clear();
        }
    }
}

namespace AxWMPLib
{
    public class _WMPOCXEvents_PlayStateChangeEvent
    {
        public int newState;

        public _WMPOCXEvents_PlayStateChangeEvent(int newState)
        {
            this.newState = newState;
        }
    }

    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);

    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        /// <summary>
        /// NS_E_FILE_NOT_FOUND: the error the player reports for a missing file.
        /// </summary>
        public const int NS_E_FILE_NOT_FOUND = -1072885353;

        private readonly Timer _endTimer = new Timer();
        private readonly Stopwatch _clock = new Stopwatch();
        private double _dStartPosition;
        private string _strURL = string.Empty;
        private WMPPlayState _playState = WMPPlayState.wmppsUndefined;

        public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;
        public event EventHandler ErrorEvent;

        public AxWindowsMediaPlayer()
        {
            Ctlcontrols = new IWMPControls(this);
            settings = new IWMPSettings();
            Error = new IWMPError();
            currentMedia = new IWMPMedia();
            _endTimer.Interval = 100;
            _endTimer.Tick += new EventHandler(_endTimer_Tick);
        }

        public AxHost.State OcxState { get; set; }

        public IWMPControls Ctlcontrols { get; private set; }

        public IWMPSettings settings { get; private set; }

        public IWMPError Error { get; private set; }

        public IWMPMedia currentMedia { get; private set; }

        public WMPPlayState playState
        {
            get { return _playState; }
        }

        /// <summary>
        /// Setting a new song stops the current one; with autoStart the new one starts at once.
        /// </summary>
        public string URL
        {
            get { return _strURL; }
            set
            {
                Stop();
                _strURL = value ?? string.Empty;
                currentMedia = new IWMPMedia();
                _dStartPosition = 0;
                _clock.Reset();
                if (_strURL.Length > 0 && settings.autoStart)
                {
                    Play();
                }
            }
        }

        public void close()
        {
            _endTimer.Stop();
            _clock.Reset();
            _dStartPosition = 0;
            _playState = WMPPlayState.wmppsUndefined;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal double Position
        {
            get { return _dStartPosition + _clock.Elapsed.TotalSeconds; }
            set
            {
                _dStartPosition = Math.Max(0, value);
                if (_clock.IsRunning)
                {
                    _clock.Restart();
                }
                else
                {
                    _clock.Reset();
                }
            }
        }

        /// <summary>
        /// Goes straight to wmppsPlaying with no step in between. The real control first reports
        /// wmppsTransitioning while it opens a song, and only then wmppsPlaying.
        /// </summary>
        internal void Play()
        {
            if (_playState == WMPPlayState.wmppsPlaying || _strURL.Length == 0)
            {
                return;
            }
            if (!_strURL.StartsWith("http://") && !_strURL.StartsWith("https://"))
            {
                if (!File.Exists(_strURL))
                {
                    Error.Items.Add(new IWMPErrorItem { errorCode = NS_E_FILE_NOT_FOUND });
                    if (ErrorEvent != null)
                    {
                        ErrorEvent(this, EventArgs.Empty);
                    }
                    return;
                }
                if (currentMedia.duration <= 0)
                {
                    currentMedia.duration = ReadDuration(_strURL);
                }
            }
            _clock.Start();
            _endTimer.Start();
            ChangeState(WMPPlayState.wmppsPlaying);
        }

        internal void Pause()
        {
            if (_playState != WMPPlayState.wmppsPlaying)
            {
                return;
            }
            _clock.Stop();
            _endTimer.Stop();
            ChangeState(WMPPlayState.wmppsPaused);
        }

        internal void Stop()
        {
            if (_playState != WMPPlayState.wmppsPlaying && _playState != WMPPlayState.wmppsPaused)
            {
                return;
            }
            _endTimer.Stop();
            _clock.Reset();
            _dStartPosition = 0;
            ChangeState(WMPPlayState.wmppsStopped);
        }

        /// <summary>
        /// At the end of the song: MediaEnded, then Stopped unless a handler started another song.
        /// </summary>
        private void _endTimer_Tick(object sender, EventArgs e)
        {
            if (_playState != WMPPlayState.wmppsPlaying || currentMedia.duration <= 0 || Position < currentMedia.duration)
            {
                return;
            }
            _endTimer.Stop();
            _clock.Reset();
            _dStartPosition = 0;
            ChangeState(WMPPlayState.wmppsMediaEnded);
            if (_playState == WMPPlayState.wmppsMediaEnded)
            {
                ChangeState(WMPPlayState.wmppsStopped);
            }
        }

        private void ChangeState(WMPPlayState newState)
        {
            _playState = newState;
            if (PlayStateChange != null)
            {
                PlayStateChange(this, new _WMPOCXEvents_PlayStateChangeEvent((int)newState));
            }
        }

        private static double ReadDuration(string strPath)
        {
            try
            {
                using (TagLib.File file = TagLib.File.Create(strPath))
                {
                    return file.Properties.Duration.TotalSeconds;
                }
            }
            catch
            {
                return 0;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _endTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
