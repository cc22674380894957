/*
 * Holds one panel's version record. Visible and IsDownloadItem are strings, not booleans.
 */
namespace urDrive.Utility
{
    public struct objVersionPanel
    {
        public string Name;
        public string Visible;
        public string Version;
        public int Index;
        public string IsDownloadItem;
    }
}
