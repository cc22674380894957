using System.ComponentModel;


namespace urDrive.Utility
{
    /// <summary>
    /// this class will save the mp3 player's information
    /// will related to settings panel and mp3 player
    /// </summary>
    public class Mp3PlayerInfo
    {
        /// <summary>
        /// retrieve the instance object
        /// </summary>
        public static Mp3PlayerInfo GetInstance()
        {
            // Always returns the single instance built by the static field initializer; the
            // protected constructor stops other classes, apart from subclasses, from making
            // another.
            return Mp3PlayerInfo._theInstance;
        }

        /// <summary>
        /// the current playing song will save here
        /// </summary>
        public string CurrentSongFullPath = string.Empty;
        /// <summary>
        /// the current playing status
        /// </summary>
        public Mp3PlayBtnStatus CurrentStatus = Mp3PlayBtnStatus.None;
        //this value will related with settings component
        /// <summary>
        /// current looping mode
        /// relation : settings panel combo box
        /// </summary>
        protected Mp3LoopingMode LoopingMode;
        /// <summary>
        /// related with settings check box
        /// true -> shuffle is checked
        /// false -> shuffle is not checked
        /// </summary>
        protected bool Shuffle;


        protected Mp3PlayerInfo()
        {
            Reset();
        }


        #region notify events
        /// <summary>
        /// properties changed notify
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region interface

        /// <summary>
        /// retrieve the current looping mode
        /// </summary>
        public Mp3LoopingMode GetLoopingMode()
        {
            return LoopingMode;
        }
        /// <summary>
        /// set looping mode
        /// auto notify when done
        /// </summary>
        public void SetLoopingMode(Mp3LoopingMode lm)
        {

            // Exceptions thrown by listeners are swallowed and never reach the caller.
            try
            {
                // Setting the same mode does nothing. This also ends the back-and-forth with
                // SetShuffle: turning shuffle off never calls back here.
                if (LoopingMode != lm)
                {
                    LoopingMode = lm;
                    //notify , only when changed
                    if (PropertyChanged != null)
                    {
                        // Listeners get this before shuffle is cleared, so on a switch to
                        // repeat-one they may briefly see shuffle still on. A "Shuffle" event
                        // follows.
                        PropertyChanged(this, new PropertyChangedEventArgs("LoopingMode"));
                    }

                    //set the correct status
                    if (lm == Mp3LoopingMode.One && Shuffle)
                    {
                        //the shuffle off
                        SetShuffle(false);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// retrieve the shuffle mode
        /// true -> shuffle mode is on 
        /// false -> shuffle mode is off
        /// </summary>
        public bool GetShuffle()
        {
            return Shuffle;
        }
        /// <summary>
        /// shuffle off or on
        /// true -> shuffle on
        /// false -> shuffle off
        /// </summary>
        public void SetShuffle(bool bShuffle)
        {
            try
            {
                // This guard ends the calls with SetLoopingMode. Setting Inactivated never calls
                // back here, because only One turns shuffle off.
                if (Shuffle != bShuffle)
                {
                    Shuffle = bShuffle;
                    //notify , only on change , set same does not trigger the notifying event
                    if (PropertyChanged != null)
                    {
                        // As in SetLoopingMode, this event fires before repeat-one is turned off.
                        PropertyChanged(this, new PropertyChangedEventArgs("Shuffle"));
                    }

                    //set the correct status
                    if (Shuffle && LoopingMode == Mp3LoopingMode.One)
                    {
                        //the loop one is off
                        SetLoopingMode(Mp3LoopingMode.Inactivated);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// reset the current song and status
        /// </summary>
        public void Reset()
        {
            // Looping mode and shuffle are left as they are; only the song and button state are
            // cleared.
            try
            {
                CurrentSongFullPath = string.Empty;
                CurrentStatus = Mp3PlayBtnStatus.None;
            }
            catch
            {
            }

        }
        #endregion

        #region internal variable
        /// <summary>
        /// singleton instance of this class
        /// </summary>
        protected static Mp3PlayerInfo _theInstance = new Mp3PlayerInfo();
        #endregion
    }
}
// --------------------------- Mp3 Class End --------------------------- //
