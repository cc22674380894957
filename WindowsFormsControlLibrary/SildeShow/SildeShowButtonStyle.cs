namespace urDrive.WindowsFormsControlLibrary.SildeShow
{
    /// <summary>
    /// identifies the style of image ,this use in slide show module 
    /// </summary>
    public enum SildeShowButtonStyle
    {
        /// <summary>
        /// The order fixes the numeric values; keep it if they are stored or used as indexes.
        /// </summary>
        Left,               //left arrow image
        Right,              //right arrow image
        Play,               //play image
        Pause,              //pause image,will not render on the screen
        FullScreen,         //fullscreen image
        MiniScreen,         //minimum image
        PlayTime,           //time number image, blue color
        Rotation,           //rotation image
        CloseBlack,         //close image ,appear at the right-up corner of the window 
        ClosePopup,         //close image ,appear at the center of the window when display the loading image
        /// <summary>
        /// Keep new members at the end so existing values do not shift.
        /// </summary>
        Delete              // not yet used
    }
}
