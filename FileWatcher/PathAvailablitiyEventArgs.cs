/*
 * Event data carrying one settable flag, filled by the constructor, that says whether a path is
 * available.
 */
namespace FileWatcher
{
    using System;
    
    public class PathAvailablitiyEventArgs : EventArgs
    {
        public bool PathIsAvailable { get; set; }

        public PathAvailablitiyEventArgs(bool available)
        {
            PathIsAvailable = available;
        }
    }
    
}
