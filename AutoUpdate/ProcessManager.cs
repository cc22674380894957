using System;
using System.Diagnostics;
using System.IO;

namespace urDrive.AutoUpdate
{
    /// <summary>
    /// The client, its updater and its uninstaller find each other's processes by program name.
    /// </summary>
    public class ProcessManager
    {
        /// <summary>
        /// The name of the program a process runs, as Windows names its process. Under Mono another
        /// program's process is named after the runtime ("mono-sgen"): its program is the first .exe
        /// of its command line (/proc/&lt;id&gt;/cmdline). A process that has ended has no name ("").
        /// </summary>
        public static string GetProgramName(Process process)
        {
            try
            {
                string cmdline = "/proc/" + process.Id + "/cmdline";
                if (process.ProcessName.StartsWith("mono") && File.Exists(cmdline))
                {
                    foreach (string arg in File.ReadAllText(cmdline).Split('\0'))
                    {
                        if (arg.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)) return Path.GetFileNameWithoutExtension(arg);
                    }
                }
                return process.ProcessName;
            }
            catch (InvalidOperationException)
            {
                return "";
            }
            catch (IOException)
            {
                return "";
            }
        }
    }
}
