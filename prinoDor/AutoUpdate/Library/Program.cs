/*
 * Command-line entry point of the update helper. "recover" and "recover_failed" stop the running
 * client, restore files through RecoverFromPlug and relaunch the client with an argument that
 * reports the outcome. Any other first argument goes to Run, which opens the CheckUpdates window
 * when the argument holds a '|'-separated field list and the network is up. With no arguments the
 * helper exits at once. recoverFile keeps a flag file in the sibling Config folder while a
 * recovery is pending.
 */
using System;
using System.Windows.Forms;
using System.IO;
using prinoDor.prinoDorBLL;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using urDrive.AutoUpdate;

namespace prinoDor.AutoUpdate.Library
{
    static class Program
    {
        ///   <summary>
        ///   应用程序的主入口点。
        ///   </summary>
        [STAThread]
        static void Main(string[] args)
        {
            #region Start arguments
            if (args != null && args.Length > 0)
            {
                switch (args[0])
                {
                    case "recover":
                        killprinoDorProcess();
                        // The client executable is beside this helper.
                        string path = Path.Combine(Application.StartupPath, "urDrive.exe");
                        // Success relaunches the client with "recover", and failure relaunches it
                        // with "recover_failed".
                        if (recoverFile(false))
                        {
                            if (File.Exists(path))
                            {
                                System.Diagnostics.Process.Start(path, "recover");
                            }
                            Application.ExitThread();
                        }
                        else
                        {
                            if (File.Exists(path))
                            {
                                System.Diagnostics.Process.Start(path, "recover_failed");
                            }
                            Application.ExitThread();
                        }
                        return;
                    case "recover_failed":
                        killprinoDorProcess();

                        string clientPath = Path.Combine(Application.StartupPath, "urDrive.exe");

                        // This is the second attempt: passing true keeps the existing flag file
                        // instead of rewriting it. If this attempt also fails, the client is not
                        // relaunched and only a message box is shown.
                        if (recoverFile(true))
                        {
                            if (File.Exists(clientPath))
                            {
                                System.Diagnostics.Process.Start(clientPath, "recover");
                            }
                            Application.ExitThread();
                        }
                        else
                        {
                            MessageBox.Show("critical  error");
                            Application.ExitThread();
                        }
                        return;
                    default:
                        break;
                }
                Run(args);
            }
            else
            {
                Application.Exit();
                return;
            }
            #endregion



        }


        private static void Run(string[] args)
        {
            // IndexOf > 0 needs a '|' after at least one character, so an argument that starts
            // with '|' or has none is ignored and the helper ends without any window.
            if (args != null && args.Length > 0 && args[0].IndexOf('|') > 0)
            {
                //新soft_id|老soft_id|product_explorer_num|activation_custom_num|旧的主要版本号.旧的次要版本号.旧的build号.旧的补丁号|http://203.0.113.8:8077/DDDD/AAAA/open.bat|路径
                args = args[0].Split('|');
                if (args.Length > 0 && new NetworkManager().IsConnected())
                {
                    LanguageManager.GetDefaultLanguage();
                    Application.Run(new CheckUpdates(args));
                }
            }
        }

        private static void killprinoDorProcess()
        {
            Process[] procList = Process.GetProcesses();
            int killtime = 0;
            foreach (Process p in procList)
            {
                string name = ProcessManager.GetProgramName(p).ToLower().Trim();
                // The comparison ignores case and surrounding spaces, and it also matches the
                // .vshost debug host.
                if (name == "urDrive".ToLower().Trim() || name == "urDrive.vshost".ToLower().Trim())
                {
                    // The counter starts at 0 and is tested before it is incremented, so at most
                    // four matching processes are killed (killtime 0, 1, 2, 3). Any later matches
                    // keep running.
                    if (killtime <= 3)
                    {
                        killtime++;
                        p.Kill();
                    }
                }
            }

        }

        public static bool recoverFile(bool isFromRecoverFailed)
        {
            bool IsRecoverSuccess = false;
            // The path is relative to the helper's folder, so the flag sits in the Config folder
            // beside it.
            string strFilePath = Application.StartupPath + "\\..\\Config\\" + "update_rev.log";
            // The flag is written before recovery and outside the try, so an error writing it
            // propagates to Main. It is deleted only after a successful recovery, so it stays in
            // place on failure.
            if (!isFromRecoverFailed)
            {
                StreamWriter sw = File.CreateText(strFilePath);
                sw.WriteLine("recover flag file");
                sw.Close();
            }
            // Any exception from recovery is swallowed and reported as false.
            try
            {
                if (new RecoverFromPlug(Application.StartupPath).recoverFiles())
                {
                    File.Delete(strFilePath);
                    IsRecoverSuccess = true;
                }
            }
            catch (Exception)
            {
            }
            return IsRecoverSuccess;
        }

    }
}
