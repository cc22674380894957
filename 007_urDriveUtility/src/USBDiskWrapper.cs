using System.IO;

namespace urDrive.Utility
{
    /// <summary>
    /// Facts about the drive urDrive runs from.
    /// </summary>
    public class USBDiskWrapper
    {
        /// <summary>
        /// The least free space (10 MB) the program needs on its drive to keep its settings and files.
        /// </summary>
        public const long MinFreeSpace = 10485760;

        /// <summary>
        /// Whether the drive still has room for the program to run.
        /// </summary>
        public static bool CheckDiskSpace()
        {
            DriveInfo drive = new DriveInfo(Directory.GetDirectoryRoot(Constants.strurDriveFolder));
            return drive.AvailableFreeSpace > MinFreeSpace;
        }
    }
}
