namespace urDrive.WindowsFormsControlLibrary.SildeShow
{
    /// <summary>
    /// identify the status of the rotation
    /// </summary>
    public enum RotateStatus
    {
        /// <summary>
        /// Number of clockwise quarter turns applied, from zero to three. A fifth step wraps back
        /// to Normal.
        /// </summary>
        Normal,     // normal status 
        ClockWiseOne,    //rotate once 
        ClockWiseTwo,    //rotate twice times
        ClockWiseThree    //rotate three times
    }
}
