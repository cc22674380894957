/*
 * Read-only event data giving a vertical scroll bar's new minimum and maximum, both fixed when the
 * object is constructed.
 */
namespace urDrive.WindowsFormsControlLibrary
{
    using System;


    public class VScrollBarMinMaxChangeEventArgs : EventArgs
    {
        private int _nNewMinimum;
        private int _nNewMaximum;
        public int NewMinimum
        {
            get
            {
                return _nNewMinimum;
            }
        }
        public int NewMaximum
        {
            get
            {
                return _nNewMaximum;
            }
        }
        /// <summary>
        /// Both values are stored exactly as given, with no check on their order, so a call with
        /// (10, 5) keeps 10 as the minimum.
        /// </summary>
        public VScrollBarMinMaxChangeEventArgs(int nNewMinimum, int nNewMaximum)
        {
            _nNewMinimum = nNewMinimum;
            _nNewMaximum = nNewMaximum;
        }
    }
}
