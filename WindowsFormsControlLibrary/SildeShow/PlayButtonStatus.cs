namespace urDrive.WindowsFormsControlLibrary.SildeShow
{
    /// <summary>
    /// identify the status when touch play button
    /// </summary>
    public enum PlayButtonStatus
    {
        Play,       //to-play status 
        Pause,      //not-play status
        Stop        //the list reach the end, and is not needed to repeat
    } 
}
