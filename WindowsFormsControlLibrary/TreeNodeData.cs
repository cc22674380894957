/*
 * Holds the settings of one navigation tree node. GetFullPath maps the known photo, video and
 * music node names to the matching configured library path.
 */
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    public class TreeNodeData
    {
        public urDrive.Utility.TreeNodeType type;
        public string ModuleName;
        public string NodName;
        public string Text;
        public string Parent;
        public string ChildPanel;
        public string Highlight;
        public string Expand;
        public bool SelectedNode;

        public string GetFullPath()
        {
            string retStr = string.Empty;

            // The match is exact and case-sensitive. Any other name, including null, falls through
            // and returns string.Empty.
            switch (NodName)
            {
                case "Photos":
                case "PhotoAlbumns":
                case "AllMyPhotos":
                case "AllMyAlbums": retStr = Utility.Constants.strurDriveMyPhotoFullPath; break;
                case "Videos":
                case "VideoCollections":
                case "AllMyVideos":
                case "AllMyVideosCollections": retStr = Utility.Constants.strurDriveMyVideosFullPath; break;
                case "Music": retStr = Utility.Constants.strurDriveMyMusicFullPath; break;
            }

            return retStr;
        }
        /// <summary>
        /// Nodes can be clicked by default.
        /// </summary>
        public bool AllowedClicked = true;
    }
}
