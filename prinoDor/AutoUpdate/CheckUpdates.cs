/*
 * Runs one self-update of the client from a small dialog that starts invisible. The argument
 * constructor builds a ServerConfig from the command line. On Load, prepareUpdateEnvir checks free
 * space on the client drive and rotates the update log; any failure shows a message box and exits.
 * Otherwise a one-shot timer calls starUpdate, which ends running client processes and hands the
 * download to an AutoUpdate window while this form hides. AutoUpdate reports back through its
 * Successfully event, which relabels the two buttons, and butUpdate's Tag then decides whether a
 * click retries or relaunches the client.
 */
using System;
using System.Drawing;
using System.Data;
using System.Resources;
using System.IO;
using System.Windows.Forms;
using prinoDor.AutoUpdate.Library;
using PrinoDor.AutoUpdate;
using System.Diagnostics;
using urDrive.AutoUpdate;
namespace prinoDor.AutoUpdate
{
    public partial class CheckUpdates : Form
    {
        /// <summary>
        /// Results of prepareUpdateEnvir, which returns only NOT_ENOUGH_SPACE, FILE_OPEN_ERR or
        /// COMPELETE; CheckUpdates_Load shows its generic message for any other value.
        /// </summary>
        public enum AutoUpdateStatus
        {
             NOT_ENOUGH_SPACE,
             FILE_OPEN_ERR,
             FILE_WRITE_ERR,
             FILE_DELETE_ERR,
             FILE_ERR,
             UNKNOWN_ERR,
             COMPELETE,
        }

        /// <summary>
        /// Stays null when the parameterless constructor is used, which makes starUpdate return at
        /// once.
        /// </summary>
        private ServerConfig serverConfig;
        /// <summary>
        /// Download folder handed to AutoUpdate: the application folder with a trailing backslash,
        /// so a file name can be appended directly.
        /// </summary>
        private string SavePath = Application.StartupPath + "\\";
        private string newVersionString = "";

        /// <summary>
        /// Captions that aoutUpdate_Successfully puts on the buttons; loadLanguage replaces these
        /// defaults with localized resource strings.
        /// </summary>
        private string buttonOKString="Yes";
        private string buttonNoString ="No";
        private string buttongRetryString ="Retry";
        private string buttongCancelString="Cancel";
        public CheckUpdates()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because loadLanguage writes into label1 and the
            // buttons that InitializeComponent creates.
            loadLanguage();
        }
        /// <summary>
        /// Initializes a new instance of the CheckUpdates class.
        /// </summary>
        /// <param name="arg">
        /// args[5]=new version
        /// </param>
        public CheckUpdates(string[] arg)
        {
            InitializeComponent();
            loadLanguage();

            // The array needs at least five entries, and arg[3] and arg[4] must be integers, or
            // Int32.Parse throws here. The client sends no new version.
            serverConfig = new ServerConfig(Int32.Parse(arg[3]),
                                              arg[2],
                                              arg[1],
                                              Int32.Parse(arg[4]));
            // The sixth argument is optional; when it is absent, an empty string is passed on to
            // AutoUpdate.
            newVersionString = arg.Length > 5 ? arg[5] : "";
        }

        /// <summary>
        /// Checks that the drive has room for the download (and at least 10 MB), then starts a new update log.
        /// </summary>
        /// <param name="downloadFileSize">target file size</param>
        /// <param name="clientID">client software id</param>
        /// <returns></returns>
        private AutoUpdateStatus prepareUpdateEnvir(int downloadFileSize, int clientID)
        {
            AutoUpdateStatus flag = AutoUpdateStatus.UNKNOWN_ERR;
            string startupPath = Directory.GetCurrentDirectory();
            string letter = Constants.strurDriveRoot;
            DriveInfo drive = new DriveInfo(letter);

            // Constants.urDriveSaftySpace is 10 MB (10 × 1024 × 1024 bytes), so at least 10 MB must be
            // free even when the download itself is smaller.
            if (drive.AvailableFreeSpace < downloadFileSize || drive.AvailableFreeSpace < Constants.urDriveSaftySpace)
            {
                // If either test fails, the method returns before the log is touched, so the
                // previous log is kept as it was.
                flag = AutoUpdateStatus.NOT_ENOUGH_SPACE;
                return flag;
            }
            string logFilePath = Constants.strUpdateLogFilePath;
            string logFilePath_Old = Constants.strUpdateLogFilePath_Old;
            try
            {

                // An empty log is created when none exists, so the MoveTo below always has a
                // source file to rename.
                if (!File.Exists(logFilePath))
                {
                    FileStream logFileStream = File.Create(logFilePath);
                    logFileStream.Close();
                }

                // The previous backup is deleted first because FileInfo.MoveTo fails when the
                // destination file already exists.
                if (File.Exists(logFilePath_Old))
                {
                    File.Delete(logFilePath_Old);
                }

                FileInfo logFileStreamInfo = new FileInfo(logFilePath);
                logFileStreamInfo.MoveTo(logFilePath_Old);

                // A fresh log is then written under the original name, which the rename has just
                // freed, recording the client id and the expected size.
                FileInfo logFile = new FileInfo(logFilePath);
                StreamWriter logWriter = logFile.CreateText();
                logWriter.WriteLine(">>start updating");
                logWriter.WriteLine("<clientsoftID>" + clientID);
                logWriter.WriteLine("<filesize>" + downloadFileSize);
                logWriter.Close();

                flag = AutoUpdateStatus.COMPELETE;
            }
            catch (Exception)
            {
                // A failure in any step of creating, deleting, renaming or writing the log is
                // reported as FILE_OPEN_ERR, even if the log was already rotated.
                flag = AutoUpdateStatus.FILE_OPEN_ERR;
            }


            return flag;
        }

        private void CheckUpdates_Load(object sender, EventArgs e)
        {
            // Runs while the form is still at Opacity 0 from the designer, so on failure only the
            // message box is seen.
            AutoUpdateStatus FileSystemState = prepareUpdateEnvir(serverConfig.Size, serverConfig.Client_soft_id);
            if (AutoUpdateStatus.COMPELETE != FileSystemState)
            {
                string updateErr=string.Empty;
                switch(FileSystemState)
                {
                    case AutoUpdateStatus.NOT_ENOUGH_SPACE:
                        updateErr = "There is not enough space for updating on prinoDor";
                        break;
                    case AutoUpdateStatus.FILE_OPEN_ERR:
                        updateErr = "Updating Log file error";
                        break;
                    default:
                        updateErr = "Updating unknow error";
                        break;
                }

                // The title and button captions come from resources, while the message itself is
                // one of the English strings chosen above.
                string title = SystemInfo.MyResManager.GetString("AUTOUPDATE_CHECKUPDATE_TITLE", SystemInfo.MyCulture);
                string ok = SystemInfo.MyResManager.GetString("URDRIVE_SYSTEM_BUTTON_OK", SystemInfo.MyCulture);
                string no = SystemInfo.MyResManager.GetString("URDRIVE_SYSTEM_BUTTON_NO", SystemInfo.MyCulture);
                DialogResultBox dialog2 = new DialogResultBox();
                dialog2.Text = title;
                dialog2.butOk_text = ok;
                dialog2.butNo_text = no;
                dialog2.Msg = updateErr;
                dialog2.ShowDialog();
                // Exits the application once the box closes; the timer is never started on this
                // path.
                Application.Exit();
                return;
            }

            // Deferring the update to a timer tick lets Load finish before starUpdate hides this
            // form and opens AutoUpdate.
            timer1.Start();
        }

        private bool KillurDriveProcesses()
        {
            bool flag = false;
            Process[] processes = Process.GetProcesses();
            int iKillProcessMaxTimes = 0;

            foreach (Process p_prinodor in processes)
            {
                string name = ProcessManager.GetProgramName(p_prinodor).ToLower().Trim();
                // Names are compared in lower case, so "urDrive" becomes "urdrive"; the "vshost"
                // host name is matched as well.
                if (name == "urDrive".ToLower().Trim()
                    || name == "urDrive.vshost" .ToLower().Trim())
                {
                    // The counter is tested before it is incremented, so kills happen at counts 0,
                    // 1, 2 and 3: at most four matching processes are ended, and later matches are
                    // skipped.
                    if (iKillProcessMaxTimes <= 3)
                    {
                        iKillProcessMaxTimes++;
                        p_prinodor.Kill();
                        flag = true;
                    }
                }
            }
            // True when at least one process was killed.
            return flag;
        }

        private void butUpdate_Click(object sender, EventArgs e)
        {
            // The Tag is "Update" from the designer, "Retry" after a failed update and "Yes" after
            // a successful one; any other value makes the click do nothing.
            switch (butUpdate.Tag.ToString().Trim())
            {
                case "Update":
                case "Retry":
                    starUpdate();
                    break;
                case "Yes":
                    // The client is beside this helper.
                    string prinoDorClientPath = Path.Combine(Application.StartupPath, "urDrive.exe");

                    if (System.IO.File.Exists(prinoDorClientPath))
                    {
                        // Relaunches the client with the "autoupdate" argument; this helper then
                        // exits whether or not the client was found.
                        Process.Start(prinoDorClientPath, "autoupdate");
                    }
                    Application.ExitThread();
                    break;
            }

        }

        private void starUpdate()
        {
            if (serverConfig == null)
            {
                return;
            }

            // Matching client processes are ended before every download, on the first attempt and
            // on each retry alike.
            KillurDriveProcesses();


            // A client id of zero or below skips the update entirely, which on the first pass
            // leaves the form at opacity 0.
            if (serverConfig.Client_soft_id > 0)
            {
                label1.Text = SystemInfo.MyResManager.GetString("AUTOUPDATE_CHECKUPDATE_CONTENT_MSG", SystemInfo.MyCulture);

                // This form is passed to AutoUpdate along with the download details and the
                // optional new version string.
                AutoUpdate aoutUpdate = new AutoUpdate(serverConfig.Url,
                                                       SavePath,
                                                       serverConfig.FileName,
                                                       serverConfig.Size,
                                                       this,
                                                       newVersionString);

                // Each retry creates a new AutoUpdate and subscribes to its event again.
                aoutUpdate.Successfully += new AutoUpdate.SuccessfullyDelegeate(aoutUpdate_Successfully);
                aoutUpdate.Show();
                this.Hide();
                // Form.Opacity is a fraction between 0 and 1, so 100 is clamped to 1, fully
                // opaque, for whenever the form is shown again.
                this.Opacity = 100;
            }
        }
        /// <summary>
        /// Handles the result raised by AutoUpdate and turns the two buttons into a Yes/No or a
        /// Retry/Cancel pair by setting their Tag and localized text.
        /// </summary>
        void aoutUpdate_Successfully(string message, AutoUpdate.AutoUpdateStatus state)
        {
            switch (state)
            {
                case AutoUpdate.AutoUpdateStatus.COMPLETE:
                    label1.Text = message;
                    // Tag "Yes" makes the next butUpdate click relaunch the client instead of
                    // updating.
                    butUpdate.Tag = "Yes";
                    butUpdate.Text = buttonOKString;
                    butCancel.Tag = "No";
                    butCancel.Text = buttonNoString;

                    break;
                default:
                    // The failure text joins the event's message with AutoUpdate.GetMsg for the
                    // status.
                    label1.Text = message + "\r\n MESSAGE: " + AutoUpdate.GetMsg(state);
                    butUpdate.Text = buttongRetryString;
                    butUpdate.Visible = true;
                    // Tag "Retry" sends the next click back through starUpdate, which ends client
                    // processes again and builds a new AutoUpdate window.
                    butUpdate.Tag = "Retry";
                    // butCancel's Tag is not read, since butCancel_Click always exits.
                    butCancel.Tag = "Cancel";
                    butCancel.Text = buttongCancelString;
                    butCancel.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Replaces the designer captions and the field defaults with strings for
        /// SystemInfo.MyCulture; the No, Cancel and cancel-button texts all use the same resource
        /// key.
        /// </summary>
        private void loadLanguage()
        {
            this.Text = SystemInfo.MyResManager.GetString("AUTOUPDATE_CHECKUPDATE_TITLE", SystemInfo.MyCulture); 
            label1.Text = SystemInfo.MyResManager.GetString("AUTOUPDATE_UPDATE_MSG", SystemInfo.MyCulture);
            butUpdate.Text = SystemInfo.MyResManager.GetString("AUTOUPDATE_CHECKUPDATE_BUTUPDATE", SystemInfo.MyCulture);
            butCancel.Text = SystemInfo.MyResManager.GetString("PHOTOS_SET_TIMER_BUTTONCANCEL", SystemInfo.MyCulture);
            buttonOKString = SystemInfo.MyResManager.GetString("URDRIVE_SYSTEM_BUTTON_OK", SystemInfo.MyCulture);
            buttonNoString = SystemInfo.MyResManager.GetString("PHOTOS_SET_TIMER_BUTTONCANCEL", SystemInfo.MyCulture);
            buttongRetryString = SystemInfo.MyResManager.GetString("AUTOUPDATE_CHECKUPDATE_RETRY", SystemInfo.MyCulture);
            buttongCancelString = SystemInfo.MyResManager.GetString("PHOTOS_SET_TIMER_BUTTONCANCEL", SystemInfo.MyCulture);

        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            // Ends the message loop of this thread, closing the helper without relaunching the
            // client.
            Application.ExitThread();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopping the timer first makes the tick fire only once; the designer sets no
            // interval, so the timer's default is used.
            timer1.Stop();
            starUpdate();
        }
    }
}
