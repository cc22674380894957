/*
 * Declares delegate types for file changes, navigation, UI updates, music filter mode, view mode
 * and home page navigation events.
 */
namespace urDrive.Utility
{
    /// <summary>
    /// Unplug and PathAvailability share the value 5, so a handler sees them as one case.
    /// </summary>
    public delegate void FileChanged(
          FileOperationType OperationType,
          string strFullPath,
          string strOldFullPath);

    #region navigation control

    public delegate void NavigationItemEventHandler(object sender, NavigationEventArgs e);
    public delegate void UpdateUIEventHandler();

    #endregion

    #region music filter mode control

    public delegate void MusicFilterModeEventHandler(MusicFilterModeControlEventArgs args);

    #endregion
    #region view mode control

    public delegate void ViewModeEventHandler(ViewModeControlEventArgs args);

    #endregion

    public delegate void HomePageNavItemEventHandler
    (
           HomePageNavEventArgs e
     );
}
