/*
 * Starts the application: it prepares data, shows a splash on its own STA thread, and then, on the
 * main thread, registers exit handlers and a file watcher, acts on update logs in the Config
 * folder, keeps to one instance through a named mutex, checks the drive and its free space, and
 * runs FormMain. Splash progress goes through mre and Invoke. Update cleanup reads update.log
 * between two marker lines and deletes matching .old files on a worker thread. The del log marks a
 * cleanup pass that has not finished, so a later start resumes it. On exit, an eject helper may be
 * started.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using urDrive.Utility;
using urDrive.AutoUpdate;

namespace urDrive
{
    static class Program
    {
        private static WinSplash splash;
        /// <summary>
        /// Starts unset. Init blocks on it before its first Invoke on the splash, and it is public
        /// and static so code outside this class can set it.
        /// </summary>
        public static ManualResetEvent mre = new ManualResetEvent(false);
        /// <summary>
        /// All five logs sit in the Config folder beside the startup folder. For the first four,
        /// CheckAutoUpdate looks only at whether the file exists, not at its contents.
        /// </summary>
        private static string oldLogFilePath = Application.StartupPath + "\\..\\Config\\update_old.log";
        private static string delLogFilePath = Application.StartupPath + "\\..\\Config\\update_del.log";
        private static string recoverFailedPath = Application.StartupPath + "\\..\\Config\\update_rev.log";
        private static string firstStartLogPath = Application.StartupPath + "\\..\\Config\\update_firstStart.log";
        /// <summary>
        /// Only read here, by both cleanup threads; nothing in this class writes it.
        /// </summary>
        private static string configFilePath = Application.StartupPath + "\\..\\Config\\update.log";
        /// <summary>
        /// Each value selects one action in deleteOldFile: two start a cleanup thread in this
        /// process and two start AutoUpdate.exe.
        /// </summary>
        private enum UpdateCheck
        {
            UPDATE_FIRST_RUN,
            UPDATE_FIRST_RUN_ERR,
            UPDATE_EXCEPTION_RECOVER,
            UPDATE_EXCEPTION_RECOVER_FAILED,
        }
        /// <summary>
        /// Keeps only the last cleanup thread started; a second start replaces the reference while
        /// the first thread keeps running. These threads are foreground threads, so the process
        /// does not end until they finish.
        /// </summary>
        private static Thread deleteOldFileThread;

        #region launcher new instance
        /// <summary>
        /// OpenMutex and CreateMutex are used only by CheckDuplicateInstance.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr OpenMutex(uint dwDesiredAccess, int bInheritHandle, string lpName);

        [System.Runtime.InteropServices.DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr CreateMutex(IntPtr lpMutexAttributes, int bInitialOwner, string lpName);
       
        #endregion

        /// <summary>
        /// Runs on the splash thread; the dialog's own message loop keeps the splash responsive
        /// while Init works on the main thread.
        /// </summary>
        private static void ShowSplash()
        {
            splash.ShowDialog();
        }

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // This must come before any window is created, which is why it precedes building
            // WinSplash.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.EnableVisualStyles();

            Application.DoEvents();
            // Data preparation is called before the splash is built or shown.
            urDrive.Business.UrDriveBackgroundworker bgw = new urDrive.Business.UrDriveBackgroundworker();
            bgw.PrepareDataForurDrive();

            splash = new WinSplash();
            // The splash needs an STA thread of its own because ShowDialog blocks that thread
            // until the dialog closes.
            // It is a background thread, so that it ends with the program on every way out.
            Thread _ThSplash = new Thread(new ThreadStart(ShowSplash));
            _ThSplash.IsBackground = true;
            _ThSplash.SetApartmentState(ApartmentState.STA);
            _ThSplash.Start();
            // Init runs on the main thread, which later runs FormMain's message loop.
            Init(args); 
        }

        static void Init(string[] args)
        {
            // Registered before any check, so an unhandled exception from here on shows a message
            // box and exits.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

            // Any path-availability event from this watcher ends the application through
            // Application.Exit.
            FileWatcherManager fileWatcherManager = new FileWatcherManager();
            fileWatcherManager.FilesListener(Constants.strurDriveMyFilesFullPath);
            fileWatcherManager.EventPathAvailability += _fileWatcherManager_EventPathAvailability;

            // Progress goes through Invoke because the splash belongs to the splash thread. Invoke
            // needs the splash's handle, so this waits until the splash says it is shown.
            mre.WaitOne();
            splash.Invoke(new WinSplash.DelegateShowProgress(splash.SetProgress), 15);
                        
            // A true result means an update, recovery or uninstall is in charge, so the app exits
            // before taking the mutex. Application.Exit tells every message loop, including the
            // splash thread's, to end.
            if (Program.CheckAutoUpdate(args))
            {
                Application.Exit();
                return;
            }
            splash.Invoke(new WinSplash.DelegateShowProgress(splash.SetProgress), 25); 
            try
            {
                // False means a mutex named "urDrive" already exists; the app exits and Init falls
                // through to its end.
                if (!Program.CheckDuplicateInstance("urDrive"))
                {
                    Application.Exit();
                }
                else
                {
                    LocalizationWrapper.InitialUrDrive();
                    urDrive.Utility.USBDiskWrapper usbDiskWrapper = new USBDiskWrapper();
                    bool sup = usbDiskWrapper.IsSupportedDrive();
                    // With neverShow set to true, an unsupported drive shows an information
                    // message and sets exit.
                    bool neverShow = true;
                    bool exit = false;

                    splash.Invoke(new WinSplash.DelegateShowProgress(splash.SetProgress), 35);

                    if (!sup)
                    {
                        if (neverShow)
                        {
                            splash.Invoke(new WinSplash.DelegateShowProgress(splash.SetProgress), 101);
                            urDrive.Business.UrDriveCommon.ShowInformation("URDRIVE_SYSTEMINFO_AUTHENATICATION", "");
                            exit = true;
                        }
                        else
                        {
                            splash.Invoke(new WinSplash.DelegateShowProgress(splash.SetProgress), 102);

                            DialogResult res = urDrive.Business.UrDriveCommon.ShowQuestion("URDRIVE_SYSTEMINFO_AUTHENATICATION");
                            // The app continues only when the user answers Yes.
                            exit = (res == DialogResult.Yes) ? false : true;
                        }
                    }

                    // Free space is checked even when exit is already set.
                    bool hasSpace = USBDiskWrapper.CheckDiskSpace();

                    if (exit || !hasSpace)
                    {
                        // Only the space case shows its message here; the unsupported case has
                        // already shown its own.
                        if (!hasSpace)
                        {
                            splash.Invoke(new WinSplash.DelegateShowProgress(splash.SetProgress), 102);

                            // The drive letter fills the {0} slot of the localised text.
                            string showMessage = String.Format(LocalizationWrapper.GetLocalizationText("URDRIVE_LAUNCH_URDRIVESPACEINFO"), AppCommon.DriverLetter);
                            urDrive.Business.UrDriveCommon.ShowInformation(showMessage, "");
                        }
                      
                        Application.Exit();
                    }
                    else
                    {
                        splash.Invoke(new WinSplash.DelegateShowProgress(splash.SetProgress), 45);
                        // Run blocks until the main form's message loop ends.
                        Application.Run(new FormMain(splash));
                    }
                }
            }
            catch (Exception)
            {
            }
           
        }

        /// <summary>
        /// Runs on every Application.Exit. The helper is run from a copy in the user's Templates
        /// folder rather than from the startup folder.
        /// </summary>
        static void Application_ApplicationExit(object sender, EventArgs e)
        {
            if (FormMain.usbEject)
            {
                //We will launch a new process for unplugging the USB key.
                string srcFile = Application.StartupPath + "\\urDrive.UsbEject.exe";
                string tempFolder = Environment.GetFolderPath(Environment.SpecialFolder.Templates);
                // A new account may not have its Templates folder yet.
                Directory.CreateDirectory(tempFolder);
                // Overwrite is true, so a copy left by an earlier exit is replaced.
                File.Copy(srcFile, tempFolder + "\\urDrive.UsbEject.exe", true);
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(tempFolder + "\\urDrive.UsbEject.exe");
                // For example, "E:\" becomes "E:".
                psi.Arguments = AppCommon.DriverLetter.TrimEnd('\\', '/');
                psi.CreateNoWindow = true;
                // CreateNoWindow only takes effect when UseShellExecute is false.
                psi.UseShellExecute = false;
                psi.WorkingDirectory = tempFolder;
                System.Diagnostics.Process.Start(psi);
            }
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // If ExceptionObject is not an Exception, the cast throws, but the finally block
                // still exits.
                Exception ex = (Exception)e.ExceptionObject;
                MessageBox.Show(ex.ToString(), "Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
            finally
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Returns true when this instance must exit. With no arguments, a running autoupdate or
        /// uninstall2 process forces an exit; else the rev log takes priority over the old log, and
        /// either one hands control to AutoUpdate. A del log resumes an interrupted cleanup.
        /// With one argument, only "recover_failed" forces an exit. With two or more arguments,
        /// nothing is done.
        /// </summary>
        private static bool CheckAutoUpdate(string[] arg)
        {
            bool result = false;
            // An array length cannot be negative, so this is the no-argument case.
            if (arg.Length <= 0)
            {
                // A running updater or uninstaller comes first: while an update runs, its logs are
                // not an interrupted update's. A process that has ended has no name ("").
                Process[] pro = Process.GetProcesses();
                foreach (Process p in pro)
                {
                    // Process names are compared in lower case and trimmed.
                    string name = ProcessManager.GetProgramName(p).ToLower().Trim();
                    if (name == "autoupdate" || name == "uninstall2")
                    {
                        // Returns at the first match, without looking at any log.
                        return true;
                    }
                }
                if (File.Exists(recoverFailedPath))
                {
                    // AutoUpdate is started with "recover_failed" and this instance exits.
                    deleteOldFile(UpdateCheck.UPDATE_EXCEPTION_RECOVER_FAILED);
                    result = true;
                    return result;
                }
                else if (File.Exists(oldLogFilePath))
                {
                    // AutoUpdate is started with "recover" and this instance exits. Nothing in
                    // this class deletes the old log.
                    deleteOldFile(UpdateCheck.UPDATE_EXCEPTION_RECOVER);
                    result = true;
                    return result;
                }
                else if (File.Exists(delLogFilePath))
                {
                    // Result stays false, so startup goes on while the resumed cleanup runs.
                    deleteOldFile(UpdateCheck.UPDATE_FIRST_RUN_ERR);
                }
                // This is checked even after a del log resume, so two cleanup threads can both be
                // started; each ends on its own.
                if (File.Exists(firstStartLogPath))
                {
                    deleteOldFile(UpdateCheck.UPDATE_FIRST_RUN);
                }
            }
            else if (1 == arg.Length)
            {
                // Arguments are compared case-sensitively. "autoupdate" runs the first-run cleanup
                // and "recover" does nothing; both let startup continue.
                if (arg[0].Equals("autoupdate"))
                {
                    deleteOldFile(UpdateCheck.UPDATE_FIRST_RUN);
                }
                else if (arg[0].Equals("recover"))
                {
                }
                else if (arg[0].Equals("recover_failed"))
                {
                    // AutoUpdate is started with "recover_failed" and this instance exits.
                    deleteOldFile(UpdateCheck.UPDATE_EXCEPTION_RECOVER_FAILED);
                    result = true;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        private static void continueDelOldFileInThread()
        {
            // The drive's root without its trailing separator, for example "E:". Log paths are
            // relative to the drive root.
            string str = AppCommon.DriverLetter.TrimEnd('\\', '/');
            try
            {
                using (StreamReader sr = new StreamReader(configFilePath))
                {
                    string line;
                    Boolean startDeleted = false;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Lines before the start marker are skipped and reading stops at the end
                        // marker; both markers must match exactly, case included.
                        if (!startDeleted)
                        {
                            if (line.Equals(">>install step one : change files"))
                            {
                                startDeleted = true;
                                continue;
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if (line.Equals(">>install step two : delete files"))
                            {
                                startDeleted = false;
                                break;
                            }

                            string[] pathArr;
                            pathArr = line.Split('=');
                            // A line with no '=' yields one element and throws here; the catch
                            // shows it and the del log stays for the next start.
                            if (pathArr[1].StartsWith(">"))
                            {
                                // Only the part before the first '=' is trimmed; a space before
                                // '>' keeps the entry from matching.
                                string delfile = str + pathArr[0].Trim() + ".old";
                                if (File.Exists(delfile))
                                {
                                    File.Delete(delfile);
                                }
                            }
                        }
                    }
                }
                // The del log is removed only after a full pass; if update.log is missing, the
                // reader throws and the del log remains.
                File.Delete(delLogFilePath);
            }
            catch (Exception ex)
            {

                // The message box is shown from the worker thread.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Process.Start returns without waiting for AutoUpdate.exe to finish.
        /// </summary>
        private static void deleteOldFile(UpdateCheck updateCheck)
        {
            switch (updateCheck)
            {
                case UpdateCheck.UPDATE_FIRST_RUN:
                    deleteOldFileThread = new Thread(deleteOldFileInThread);
                    deleteOldFileThread.Start();
                    break;
                case UpdateCheck.UPDATE_EXCEPTION_RECOVER:
                    string autoUpdatePath = Path.GetFullPath(Path.Combine(Application.StartupPath, "AutoUpdate.exe"));
                    Process.Start(autoUpdatePath, "recover");
                    break;
                case UpdateCheck.UPDATE_FIRST_RUN_ERR:
                    deleteOldFileThread = new Thread(continueDelOldFileInThread);
                    deleteOldFileThread.Start();
                    break;
                case UpdateCheck.UPDATE_EXCEPTION_RECOVER_FAILED:
                    string autoUpdatePathRst = Path.GetFullPath(Path.Combine(Application.StartupPath, "AutoUpdate.exe"));
                    Process.Start(autoUpdatePathRst, "recover_failed");
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// First cleanup after an update. The first-start log is deleted outside the try, so it is
        /// gone even if the pass fails, and an exception while deleting it escapes this worker
        /// thread to the unhandled-exception handler.
        /// </summary>
        public static void deleteOldFileInThread()
        {
            string str = AppCommon.DriverLetter.TrimEnd('\\', '/');
            if (File.Exists(firstStartLogPath))
            {
                File.Delete(firstStartLogPath);
            }
            try
            {
                if (File.Exists(delLogFilePath))
                {
                    File.Delete(delLogFilePath);
                }
                // If update.log is missing, the reader throws here after the old del log was
                // already deleted, so no marker remains.
                using (StreamReader sr = new StreamReader(configFilePath))
                {
                    string line;
                    // Written before any deletion, so a pass cut short leaves the del log and the
                    // next start resumes it through continueDelOldFileInThread.
                    StreamWriter writer = File.CreateText(delLogFilePath);
                    writer.WriteLine("deleting has not been done");
                    writer.Close();
                    Boolean startDeleted = false;

                    while ((line = sr.ReadLine()) != null)
                    {
                        if (!startDeleted)
                        {
                            if (line.Equals(">>install step one : change files"))
                            {
                                startDeleted = true;
                                continue;
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if (line.Equals(">>install step two : delete files"))
                            {
                                startDeleted = false;
                                break;
                            }

                            string[] pathArr;
                            pathArr = line.Split('=');
                            if (pathArr[1].StartsWith(">"))
                            {
                                string delfile = str + pathArr[0].Trim() + ".old";
                                if (File.Exists(delfile))
                                {
                                    File.Delete(delfile);
                                }
                            }
                        }
                    }
                }
                // Reached only when every line was handled, which clears the marker.
                File.Delete(delLogFilePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }


        /// <summary>
        /// launcher create newInstance
        /// </summary>
        public static bool CheckDuplicateInstance(string appId)
        {
            bool f_ret = false;
            // A zero handle means no mutex with this name could be opened, so this is the first
            // instance. For example, the first launch creates "urDrive" and returns true; a second
            // launch opens it and gets false.
            IntPtr result = OpenMutex(0x1F0001, 0, appId);

            if (result == IntPtr.Zero)
            {
                // The created handle is never closed, so the mutex stays until the process ends.
                CreateMutex(IntPtr.Zero, 0, appId);
                f_ret = true;
            }
            return f_ret;

        }

       #region FileListenerWachter
        /// <summary>
        /// Exits on any path-availability event, whatever its arguments, and ignores any exception
        /// from Exit.
        /// </summary>
        private static void _fileWatcherManager_EventPathAvailability(object sender, FileWatcher.WatcherExEventArgs e)
        {
            try
            {
                 Application.Exit();
            }
            catch
            {
                               
            }
        }
        #endregion
    }
}
