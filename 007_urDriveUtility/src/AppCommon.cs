using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace urDrive.Utility
{
    /// <summary>
    /// The state and helpers that every part of urDrive shares: the settings and captions pool,
    /// the panel lists from the server settings, and the message bus.
    /// </summary>
    public static class AppCommon
    {
        public static DataPoolsWrapper DataPool = new DataPoolsWrapper();

        /// <summary>
        /// The panels of ServerVarConfig_&lt;lang&gt;.xml; XMLHelper fills both lists with the same
        /// objects.
        /// </summary>
        public static List<objPanel> SavedPanels = new List<objPanel>();
        public static List<objPanel> SecondPanels = new List<objPanel>();

        /// <summary>
        /// Major.minor of the client, set by BaseSessionRequest.GetCurrentSoftwareVersion.
        /// </summary>
        public static string ClientVersionNumber = string.Empty;

        /// <summary>
        /// A panel's downloaded icon or banner from Resources\HomePage, or null when it is not
        /// there. The file is read into memory, so it stays free to be replaced.
        /// </summary>
        public static Image GetImageFullPathFromDownloadImageForPanels(string imageName)
        {
            string path = Constants.strurDriveHomePageFullPath + imageName;
            if (string.IsNullOrEmpty(imageName) || !File.Exists(path))
            {
                return null;
            }
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
        }
    }
}
