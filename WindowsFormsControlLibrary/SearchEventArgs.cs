/*
 * Public fields carry a search's type and text; the constructor leaves them at their defaults.
 */
namespace urDrive.WindowsFormsControlLibrary
{
    using System;

    public class SearchEventArgs : EventArgs
    {
        public SearchType SearchTypeArgs;
        public string Text;

        public SearchEventArgs()
        {

        }
    }
}
