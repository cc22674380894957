/*
 * Splits one tab-separated line of an update list into a file name, a file path and a change type,
 * and exposes them as read-only properties over public fields.
 */
using System;

namespace prinoDor.AutoUpdate
{
    public class updateFileInfo
    {
        public string myFileName;
        public string myfilePath;
        public string myChangeType;
        /// <summary>
        /// Fields 0, 1 and 2 are taken in order and any further ones are ignored; a line with fewer
        /// than two tabs throws IndexOutOfRangeException, and the ref argument is left unchanged.
        /// </summary>
        public updateFileInfo(ref string fileLine)
        {
            string[] tempLineArray = fileLine.Split('\t');
            myFileName = tempLineArray[0];
            myfilePath = tempLineArray[1];
            myChangeType = tempLineArray[2];

        }
        public string fileName
        {
            get { return myFileName; }
        }
        public string filePath
        {
            get { return myfilePath; }
        }
        public string changeType
        {
            get { return myChangeType; }
        }
    }

}
