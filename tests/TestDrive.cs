using System;
using System.IO;
using System.Threading;
using urDrive.Utility;

namespace urDrive.Tests
{
    /// <summary>
    /// The drive folder the tests run from (tests\drive, laid out by the build), and helpers to put
    /// its files back after a test changed them.
    /// </summary>
    public static class TestDrive
    {
        public static string Root { get { return Path.GetFullPath(Constants.strurDriveMyFilesFullPath); } }

        public static string Config(string fileName)
        {
            return Path.GetFullPath(Constants.strConfigFolderFullPath + fileName);
        }

        /// <summary>
        /// Runs the action, then gives the files back the content they had before it.
        /// </summary>
        public static void Keeping(Action action, params string[] files)
        {
            byte[][] saved = new byte[files.Length][];
            for (int i = 0; i < files.Length; i++) saved[i] = File.ReadAllBytes(files[i]);
            try
            {
                action();
            }
            finally
            {
                for (int i = 0; i < files.Length; i++) File.WriteAllBytes(files[i], saved[i]);
            }
        }

        /// <summary>
        /// A new empty folder under the system's temp folder.
        /// </summary>
        public static string NewTempFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "urDriveTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// The stand-in server's address in the settings (Config\AppConfig.xml).
        /// </summary>
        public const string ServerUrl = "http://127.0.0.1:8765/";

        /// <summary>
        /// Starts the stand-in server at the settings' address, serving the folder's files.
        /// </summary>
        public static StandInServer.Server StartServer(string folder)
        {
            StandInServer.Server server = new StandInServer.Server(ServerUrl, folder);
            server.Start();
            return server;
        }

        /// <summary>
        /// Waits up to the timeout for the condition to hold. This thread's window events are
        /// handled meanwhile, as the program's window thread handles them: a list's workers wait
        /// for it to show their changes.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
            return true;
        }
    }
}
