using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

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

        [DllImport("libc", SetLastError = true)]
        private static extern int readlink(string path, byte[] buffer, int size);

        /// <summary>
        /// Whether the program runs from an urDrive disk: the USB vendor and product IDs of its
        /// drive, kept in Constants.PIDVID as "VID/PID", must be in Constants.ArrPIDVIDlib.
        /// </summary>
        public bool IsSupportedDrive()
        {
            Constants.PIDVID = ReadPIDVID(Path.GetFullPath(Constants.strurDriveMyFilesFullPath));
            return Array.IndexOf(Constants.ArrPIDVIDlib, Constants.PIDVID) >= 0;
        }

        /// <summary>
        /// Whether the drive still has room for the program to run.
        /// </summary>
        public static bool CheckDiskSpace()
        {
            DriveInfo drive = new DriveInfo(DriveMountPoint);
            return drive.AvailableFreeSpace > MinFreeSpace;
        }

        /// <summary>
        /// The mount point of the file system that holds the drive folder, which the space
        /// checks measure.
        /// </summary>
        public static string DriveMountPoint
        {
            get
            {
                string mountPoint;
                FindMount(Path.GetFullPath(Constants.strurDriveFolder), out mountPoint);
                return mountPoint;
            }
        }

        /// <summary>
        /// The device ("major:minor") of the file system that holds the path, and its mount
        /// point: the longest mount point in /proc/self/mountinfo the path lies under.
        /// </summary>
        private static string FindMount(string path, out string mountPoint)
        {
            string device = null;
            mountPoint = null;
            foreach (string line in File.ReadAllLines("/proc/self/mountinfo"))
            {
                string[] fields = line.Split(' ');
                string folder = UnescapeMountPath(fields[4]);
                if ((mountPoint == null || folder.Length > mountPoint.Length) && IsUnder(path, folder))
                {
                    mountPoint = folder;
                    device = fields[2];
                }
            }
            return device;
        }

        /// <summary>
        /// The USB IDs of the device the path is mounted from, or "" when it is on no USB device:
        /// the mount's block device is found in /proc/self/mountinfo, and its USB parent in /sys.
        /// </summary>
        private static string ReadPIDVID(string path)
        {
            try
            {
                string mountPoint;
                string device = FindMount(path, out mountPoint);
                if (device == null)
                {
                    return string.Empty;
                }
                byte[] buffer = new byte[4096];
                int length = readlink("/sys/dev/block/" + device, buffer, buffer.Length);
                if (length <= 0)
                {
                    return string.Empty;
                }
                string folder = Path.GetFullPath(Path.Combine("/sys/dev/block", Encoding.UTF8.GetString(buffer, 0, length)));
                for (; folder != null && folder.StartsWith("/sys/devices/"); folder = Path.GetDirectoryName(folder))
                {
                    string vendor = Path.Combine(folder, "idVendor");
                    string product = Path.Combine(folder, "idProduct");
                    if (File.Exists(vendor) && File.Exists(product))
                    {
                        return (File.ReadAllText(vendor).Trim() + "/" + File.ReadAllText(product).Trim()).ToUpper();
                    }
                }
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

        private static bool IsUnder(string path, string folder)
        {
            return folder == "/" || path == folder || path.StartsWith(folder.TrimEnd('/') + "/");
        }

        /// <summary>
        /// mountinfo writes a space, tab, newline and backslash in a path as \ooo octal.
        /// </summary>
        private static string UnescapeMountPath(string text)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\\' && i + 3 < text.Length)
                {
                    result.Append((char)Convert.ToInt32(text.Substring(i + 1, 3), 8));
                    i += 3;
                }
                else
                {
                    result.Append(text[i]);
                }
            }
            return result.ToString();
        }
    }
}
