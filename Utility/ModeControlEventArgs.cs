/*
 * Two event argument types, each carrying one public mode field for the handlers of its event.
 */
using System;

namespace urDrive.Utility
{
    /// <summary>
    /// 用于MusicFilterModeControl
    /// </summary>
    public class MusicFilterModeControlEventArgs : EventArgs
    {
        public MusicFilterMode _MusicFilterMode;
    }

    /// <summary>
    /// 用于ViewModeControl
    /// </summary>
    public class ViewModeControlEventArgs : EventArgs
    {
        public ViewMode _ViewMode;
    }
}
