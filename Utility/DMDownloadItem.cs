/*
 * Plain data record for one downloadable item, holding public fields with non-null defaults.
 */
using System.Windows.Forms;

namespace urDrive.Utility
{
    public class DMDownloadItem
    {
        public string ID = "";
        public string Name = "";
        public string Desc = "";
        public string Kind = "";
        public int Rating;
        public string ImageName = "";
        public string ImageFullName = "";
        public string Size = "";
        public string ExecuteType = "0";
        /// <summary>
        /// The status flags are strings such as "True", not booleans, so a reader has to compare
        /// text.
        /// </summary>
        public string IsFinishedDownload = "True";
        public string IsFinishedDownloadImage = "True";
        public string DecompressFinished = "True";
        public string DecompressFinishedTime = "2010/11/17 12:11:21";
        public bool IsFlash;
    }
}
