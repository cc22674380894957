/*
 * Wraps a hosted Windows Media Player control with a playlist and track selection. Paths are
 * stored from index 1 up to NumOfMusic, and index 0 is left empty, so 0 is used as a "no track"
 * result. NextPlay picks the next index according to a mode, and the caller hands that index to
 * play, which loads and starts the file and records it as the current track. PlaySong plays a path
 * directly without using the list. When the player reports one of two listed error codes, the
 * error handler reports the last path it was given to the application messenger.
 */
namespace urDrive.WindowsFormsControlLibrary
{
    using AxWMPLib;
    using System;
    using System.Windows.Forms;
    using urDrive.Utility;
    using System.IO;
    using WMPLib;

    public class Mp3Player
    {
        /// <summary>
        /// The hosted player control given to the constructor. Every playback call and error lookup
        /// goes through it.
        /// </summary>
        private AxWindowsMediaPlayer myPlayer;
        /// <summary>
        /// Fixed capacity of 10000 slots. Slot 0 is never filled, so valid entries sit at
        /// 1..numOfMusic.
        /// </summary>
        private string[] playList;
        private int numOfMusic;
        /// <summary>
        /// Index of the track last passed to play. NextPlay advances from it.
        /// </summary>
        private int currentPlay;
        /// <summary>
        /// Path of the most recently requested file. The error handler builds its message from this
        /// value, so it must be set before playback starts.
        /// </summary>
        private string strMp3FullPath;

        public int NumOfMusic
        {
            get
            {
                return this.numOfMusic;
            }
        }

        public WMPPlayState playstate
        {
            get
            {
                return this.myPlayer.playState;
            }
        }

        public string PlayList(int num)
        {
            return this.playList[num];
        }

        public Mp3Player(AxWindowsMediaPlayer _mp3Player)
        {
            this.myPlayer = _mp3Player;
            this.myPlayer.ErrorEvent += new EventHandler(this.myPlayer_ErrorEvent);
            // 0x2710 is 10000 slots.
            this.playList = new string[0x2710];
            this.numOfMusic = 0;
        }

        public void ResetPlayList()
        {
            this.playList = new string[0x2710];
            this.numOfMusic = 0;
            this.currentPlay = 0;
        }

        /// <summary>
        /// Clears the list before adding, so after any call the list holds only this path, at index
        /// 1, and NumOfMusic is 1.
        /// </summary>
        public void AddFile(string path)
        {
            this.ResetPlayList();
            if (this.numOfMusic < 0x2710)
            {
                this.numOfMusic++;
                this.playList[this.numOfMusic] = path;
            }
        }

        /// <summary>
        /// Shifts each later entry down one slot over selectNum and then shrinks the count.
        /// Example: with 3 tracks and selectNum 2, slot 2 takes slot 3's path and the count becomes
        /// 2. The old last slot keeps its path but is past the count.
        /// </summary>
        public void DelFile(int selectNum)
        {
            for (int i = selectNum; i <= (this.numOfMusic - 1); i++)
            {
                this.playList[i] = this.playList[i + 1];
            }
            this.numOfMusic--;
        }

        public void play(int selectNum)
        {
            this.strMp3FullPath = this.playList[selectNum];
            this.myPlayer.URL = this.playList[selectNum];
            this.currentPlay = selectNum;
            if (myPlayer != null)
            {
                myPlayer.Ctlcontrols.play();
            }
        }

        /// <summary>
        /// Unlike play, this leaves currentPlay unchanged.
        /// </summary>
        public void PlaySong(string strSongFullPath)
        {
            strMp3FullPath = strSongFullPath;

            if (myPlayer == null)
                return;

            // Clears the queue, then stops and closes the current media before loading the new
            // URL, so errors from the old file are not mixed with the new one.
            myPlayer.Error.clearErrorQueue();
            myPlayer.Ctlcontrols.stop();
            myPlayer.close();
            AppCommon.ReleaseMemory();
            myPlayer.URL = strSongFullPath;
            myPlayer.Ctlcontrols.play();
        }

        private void myPlayer_ErrorEvent(object sender, EventArgs e)
        {
            int[] fileNotFoundErrorCodes = { -1072885353, -1072885294 };

            for (int i = 0; i < myPlayer.Error.errorCount; i++)
            {
                int errorNo = myPlayer.Error[i].errorCode;
                // Only the first matching error produces a notification, because the method
                // returns straight after it.
                if (fileNotFoundErrorCodes[0] == errorNo || fileNotFoundErrorCodes[1] == errorNo)
                {
                    urDrive.Utility.MusicItem itemMusic = new MusicItem();
                    itemMusic.MusicName = Path.GetFileName(strMp3FullPath);
                    // Both strings are upper-cased before the replace, so the My Music prefix is
                    // removed regardless of case. The stored path is left upper-case.
                    itemMusic.FullPath = strMp3FullPath.ToUpper().Replace(Constants.strurDriveMyMusicFullPath.ToUpper(), "").Trim();
                    AppCommon.mAppLevelMessenger.NotifyColleagues(CrossModuleMessages.URDRIVE_MUSICFILENOTFOUND, itemMusic);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns false, with no exception, if stopping or clearing the URL throws.
        /// </summary>
        public bool Stop()
        {
            try
            {
                myPlayer.Ctlcontrols.stop();
                myPlayer.URL = string.Empty;
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Mode 0 stops at the end, mode 1 wraps to the first track, mode 2 repeats the current
        /// track, and mode 3 picks at random. Any other mode returns 0.
        /// </summary>
        public int NextPlay(int type)
        {
            Random rand;
            switch (type)
            {
                case 0:
                    this.currentPlay++;
                    if (this.currentPlay <= this.numOfMusic)
                    {
                        return this.currentPlay;
                    }
                    // Past the end, currentPlay stays one beyond the count. Only a later call to
                    // play resets it.
                    return 0;

                case 1:
                    this.currentPlay++;
                    if (this.currentPlay <= this.numOfMusic)
                    {
                        return this.currentPlay;
                    }
                    return 1;

                case 2:
                    return this.currentPlay;

                case 3:
                    if (this.numOfMusic <= 0)
                    {
                        return 0;
                    }
                    rand = new Random((int)DateTime.Now.Ticks);
                    // The remainder is 0..numOfMusic-1, and 0 is turned into numOfMusic below, so
                    // the result is 1..numOfMusic. Example: with 4 tracks, a remainder of 0
                    // returns 4 and a remainder of 3 returns 3.
                    this.currentPlay = rand.Next() % this.numOfMusic;
                    if (this.currentPlay != 0)
                    {
                        return this.currentPlay;
                    }
                    return this.numOfMusic;
            }
            return 0;
        }
    }
}
