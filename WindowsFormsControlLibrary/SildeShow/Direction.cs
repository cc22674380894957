namespace urDrive.WindowsFormsControlLibrary.SildeShow
{
    /// <summary>
    /// Result of checking whether the slideshow list has reached its end.
    /// </summary>
    public enum ListEndCheckStatus
    {
        NOT_REACH_END,      //default
        REACH_END_REPEAT,   //repeat   
        REACH_END_NOT_REPEAT //not repeat
    }

    /// <summary>
    /// identify the direction
    /// </summary>
    public enum Direction
    {
        Next,       // the next image
        Previous    // the previous image
    }
}
