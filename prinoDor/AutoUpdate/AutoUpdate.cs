/*
 * Downloads an update archive, unpacks it into a hidden "urNew" folder under the temp path, moves
 * the files listed in its update.Config onto a drive root, and rolls back from the update log if
 * installing fails or is cancelled. Load opens the log for appending, starts a worker thread on
 * DownFile and starts a file watcher on the drive root. DownUpdate runs each stage in a fixed
 * order and stops at the first status other than COMPLETE; every stage writes a tag line to the
 * log, and installing writes one "path =>" or "path =<" line per file, which AutoUpdate_RollBack
 * later parses. A one-second timer fills the time and size labels and raises a network flag that
 * the download loop checks. The form refuses to close until downState is set, either by a
 * confirmed cancel or by the watcher.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using System.Diagnostics;
using System.Net;
using System.Text;

namespace prinoDor.AutoUpdate
{
    /// <summary>
    /// State here is shared between the UI thread, the worker thread t and timer1: the worker
    /// writes currentSize, downloadFinished and FileSize, and the timer and the cancel handler read
    /// them.
    /// </summary>
    public class AutoUpdate : System.Windows.Forms.Form
    {
        //method which check whether network is available or not
        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        private static extern bool InternetGetConnectedState(out int connectionDescription, int reservedValue);
        /// <summary>
        /// Built in the constructor by plain concatenation of the url and the file name, so the url
        /// has to end with its own separator.
        /// </summary>
        private Uri DownUrl;
        /// <summary>
        /// Set to true by a confirmed cancel or by the watcher event. The download loop checks it
        /// to stop, and FormClosing refuses to close the form while it is false.
        /// </summary>
        private bool downState = false;
        /// <summary>
        /// The worker running DownFile. Cancel waits for it once installing has begun, and
        /// FormClosed aborts it if it is still alive.
        /// </summary>
        private Thread t;
        private IContainer components;
        private Label label1;
        private ProgressBar DownLoadprogressBar;
        private Label label2;
        private Button butCancel;
        private Label label_time_ea;
        private Label label_time_estimate;
        private Label label_time_ea_2;
        private Label label_time_estimated_2;
        private Label label_size_now;
        /// <summary>
        /// Started when the first bytes are requested and stopped when the download loop ends; it
        /// ticks once a second.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Kept as a field so that FormClosed can dispose it when the form closes in the middle of
        /// a download.
        /// </summary>
        private FileStream loadFileStream;
        /// <summary>
        /// The archive name, used both on the server and for the temp copy that DelZIP removes.
        /// </summary>
        private string FileName = "";
        /// <summary>
        /// At first the size in bytes given by the caller; after a successful download it is
        /// replaced by the number of bytes actually received, and every progress-bar range is
        /// derived from it.
        /// </summary>
        private int FileSize;
        /// <summary>
        /// Created by the constructor if missing. FormClosed looks in it for urDrive.exe and in its
        /// parent for a "urNew" folder.
        /// </summary>
        private string SavePath = string.Empty;
        /// <summary>
        /// Shown again by ShowWin once the worker has finished, whatever the result.
        /// </summary>
        public CheckUpdates _mainForm;

        /// <summary>
        /// Lets SetProcessBar re-invoke itself on the UI thread.
        /// </summary>
        private delegate void SetProcessBarCallBack(int current, int total);
        /// <summary>
        /// Signature of Successfully: a localized success or failure text plus the status that
        /// ended the run.
        /// </summary>
        public delegate void SuccessfullyDelegeate(string message, AutoUpdateStatus state);

        //update log file writer
        private StreamWriter updateLogFileWriter;
        //update files list
        List<updateFileInfo> FilesNeedToChangeList;

        /// <summary>
        /// Default English texts. Loadlanguage overwrites all of them with resource strings, and
        /// GetMsg returns them by status. Because they are static, the localized values persist for
        /// every later instance and for static callers.
        /// </summary>
        public static string unknowErr = "unknown error occur";
        public static string genFileErr = "general file error occurs";
        public static string congFileErr = "configuration file error occurs";
        public static string downFileErr_brokenErr = "download file broken";
        public static string downFileErr_fileErr = "failed to store download file";
        public static string unzipErr = "failed to unzip download file";
        public static string delLogFileErr = "failed to delete log file";
        public static string delInsFileErr = "failed to delete installation temp file";
        public static string fileReplaceErr = "failed to replace file, check the usb drive";
        public static string firstRunLogFileErr = "creating or delelting first run flag file error";
        public static string downFileErr_netErr = "network connection error occurs";
        public static string successfulMsg = "install successfully";

        //auto update log file tag enum
        private enum AutoUpdateLogFileFieldTag
        {
            /// <summary>
            /// GetDescription turns these descriptions into the tag lines of the update log, in the
            /// order DownUpdate calls them.
            /// </summary>
            [Description(">>start updating")]
            WRITE_LOG_STARTUPDTE,
            [Description(">>downloading update patch file")]
            WRITE_LOG_DOWNLOADING,
            [Description(">>download compeleted")]
            WRITE_LOG_DOWNLOADED,
            [Description(">>start installing")]
            WRITE_LOG_STARTINSTALL,
            [Description(">>loading configuration information")]
            WRITE_LOG_LOADCONFIG,
            /// <summary>
            /// AutoUpdate_RollBack compares log lines with this text and with the STEP2 text
            /// exactly, so changing either description without changing those comparisons stops
            /// rollback from finding the per-file lines.
            /// </summary>
            [Description(">>install step one : change files")]
            WRITE_LOG_INSTALLSETP1,
            [Description(">>install step two : delete files")]
            WRITE_LOG_INSTALLSETP2,
            [Description("deleting previous version's outdated files")]
            WRITE_LOG_DELETE_PRE_FILE,
            [Description("deleting old log file")]
            WRITE_LOG_DELETE_OLD_LOG,
            [Description("deleting download temp files")]
            WRITE_LOG_DELETE_TEMP_FILE,
            [Description(">>update complete")]
            WRITE_LOG_FINISHUPDATE_FIELD
        };

        //auto update status enum
        public enum AutoUpdateStatus
        {
            /// <summary>
            /// COMPLETE means both "installed" and "go on to the next stage" in DownUpdate; every
            /// other value ends the run and maps to a message through GetMsg.
            /// </summary>
            UNKNOWN_ERR, FILE_ERR, FILE_CONFIG_ERR, FILE_INCOMPLETE, FILE_TEMP_WRITING_ERR, FILE_UNZIP_ERR, FILE_DELETE_LOG_ERR,
            FILE_DELETE_DONWLOAD_ERR, FILE_REPLACE_ERR, FILE_FIRSTRUN_FLAG_ERR, NETWORK_ERR, COMPLETE

        };  

        /// <summary>
        /// Raised exactly once per run, on the worker thread, so its handlers run off the UI
        /// thread.
        /// </summary>
        public event SuccessfullyDelegeate Successfully;

        /// <summary>
        /// Disposes the designer container, and timer1 with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. label1 and label2 share one position and changeLabel shows only one of
        /// them. The time and size texts and the progress-bar Maximum are placeholders that
        /// Loadlanguage and Load replace before the form is seen.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoUpdate));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.DownLoadprogressBar = new System.Windows.Forms.ProgressBar();
            this.butCancel = new System.Windows.Forms.Button();
            this.label_time_ea = new System.Windows.Forms.Label();
            this.label_time_estimate = new System.Windows.Forms.Label();
            this.label_time_ea_2 = new System.Windows.Forms.Label();
            this.label_time_estimated_2 = new System.Windows.Forms.Label();
            this.label_size_now = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Download:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Installation:";
            // 
            // DownLoadprogressBar
            // 
            this.DownLoadprogressBar.Location = new System.Drawing.Point(12, 37);
            this.DownLoadprogressBar.Maximum = 10240;
            this.DownLoadprogressBar.Name = "DownLoadprogressBar";
            this.DownLoadprogressBar.Size = new System.Drawing.Size(419, 23);
            this.DownLoadprogressBar.Step = 0;
            this.DownLoadprogressBar.TabIndex = 2;
            // 
            // butCancel
            // 
            this.butCancel.Font = new System.Drawing.Font("Arial", 8.25F);
            this.butCancel.ForeColor = System.Drawing.Color.Black;
            this.butCancel.Location = new System.Drawing.Point(381, 115);
            this.butCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(50, 20);
            this.butCancel.TabIndex = 11;
            this.butCancel.Text = "Cancel";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // label_time_ea
            // 
            this.label_time_ea.AutoSize = true;
            this.label_time_ea.Location = new System.Drawing.Point(9, 74);
            this.label_time_ea.Name = "label_time_ea";
            this.label_time_ea.Size = new System.Drawing.Size(73, 13);
            this.label_time_ea.TabIndex = 12;
            this.label_time_ea.Text = "Time elapsed:";
            // 
            // label_time_estimate
            // 
            this.label_time_estimate.AutoSize = true;
            this.label_time_estimate.Location = new System.Drawing.Point(9, 96);
            this.label_time_estimate.Name = "label_time_estimate";
            this.label_time_estimate.Size = new System.Drawing.Size(78, 13);
            this.label_time_estimate.TabIndex = 13;
            this.label_time_estimate.Text = "Estimated time:";
            // 
            // label_time_ea_2
            // 
            this.label_time_ea_2.AutoSize = true;
            this.label_time_ea_2.Location = new System.Drawing.Point(104, 74);
            this.label_time_ea_2.Name = "label_time_ea_2";
            this.label_time_ea_2.Size = new System.Drawing.Size(49, 13);
            this.label_time_ea_2.TabIndex = 14;
            this.label_time_ea_2.Text = "00:09:10";
            // 
            // label_time_estimated_2
            // 
            this.label_time_estimated_2.AutoSize = true;
            this.label_time_estimated_2.Location = new System.Drawing.Point(104, 96);
            this.label_time_estimated_2.Name = "label_time_estimated_2";
            this.label_time_estimated_2.Size = new System.Drawing.Size(49, 13);
            this.label_time_estimated_2.TabIndex = 15;
            this.label_time_estimated_2.Text = "00:12:00";
            // 
            // label_size_now
            // 
            this.label_size_now.AutoSize = true;
            this.label_size_now.Location = new System.Drawing.Point(338, 74);
            this.label_size_now.Name = "label_size_now";
            this.label_size_now.Size = new System.Drawing.Size(67, 13);
            this.label_size_now.TabIndex = 16;
            this.label_size_now.Text = "2.3/10.5 MB";
            // 
            // AutoUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(446, 148);
            this.Controls.Add(this.label_size_now);
            this.Controls.Add(this.label_time_estimated_2);
            this.Controls.Add(this.label_time_ea_2);
            this.Controls.Add(this.label_time_estimate);
            this.Controls.Add(this.label_time_ea);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.DownLoadprogressBar);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "AutoUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AutoUpdate";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AoutUpdate_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AoutUpdate_FormClosed);
            this.Load += new System.EventHandler(this.AoutUpdate_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Calls no InitializeComponent and sets no fields; only the other constructor prepares the
        /// form for showing.
        /// </summary>
        public AutoUpdate()
        {
        }

        /// <summary>
        /// Path.GetTempPath ends with a separator, so paths such as TemptprinoDor + FileName and
        /// TemptprinoDor + "urNew" are joined without one. Field initializers run before either
        /// constructor body.
        /// </summary>
        string TemptprinoDor = Path.GetTempPath();
        /// <summary>
        /// All values must be set here before Load, because Loadlanguage and Load read FileSize,
        /// currentVersionString and the controls.
        /// </summary>
        public AutoUpdate(string url, string savePath, string fileName, int size, CheckUpdates mainForm, string newClientVersion)
        {
            InitializeComponent();

            // Makes sure savePath exists, because FormClosed later combines it with urDrive.exe.
            if (!Directory.Exists(savePath))
            {
                Directory.CreateDirectory(savePath);
            }

            // For example, a url ending in "/" plus "patch.zip" requests that file directly under
            // the url's folder.
            DownUrl = new Uri(url + fileName);
            FileName = fileName;
            FileSize = size;
            SavePath = savePath;
            _mainForm = mainForm;
            if (!Directory.Exists(TemptprinoDor))
            {
                Directory.CreateDirectory(TemptprinoDor);
            }
            // Hidden until the download ends, when changeLabel swaps it in for label1.
            label2.Visible = false;

            // One tick per second; timer1_Tick counts elapsed time by adding one second per tick.
            timer1.Interval = 1000;
            timer1.Tick += new EventHandler(timer1_Tick);
            // label1 shows this version after Loadlanguage runs, so it must be assigned before the
            // form loads.
            currentVersionString = newClientVersion;
        }


        /// <summary>
        /// Order matters: texts and labels first, then the progress range, then the log writer, and
        /// only then the worker thread, which writes to that log.
        /// </summary>
        private void AoutUpdate_Load(object sender, EventArgs e)
        {
            // Reads FileSize and currentVersionString, both set by the constructor.
            Loadlanguage();

            // The first half of the range is filled by the download and the second half by
            // unzipping and moving files. For example, FileSize 1,048,576 gives a Maximum of
            // 2,097,152.
            DownLoadprogressBar.Maximum = FileSize * 2;
            //防止跨线程操作
            CheckForIllegalCrossThreadCalls = false;

            // The writer appends to the existing log. All stages share it; it is closed by the
            // finishing tag, by any error path, or by cancel.
            FileInfo updateLogFileInfo = new FileInfo(Library.Constants.strUpdateLogFilePath);
            updateLogFileWriter = updateLogFileInfo.AppendText();
            // The worker starts before the watcher is subscribed, so the two run independently
            // from here on.
            t = new Thread(DownFile);
            t.Start();
            // watcher  
            fwManager = new FileWatcher.FileWatcherManager();
            // The same root that AutoUpdateInstall writes the new files into.
            string drive = Library.Constants.strurDriveRoot;

            fwManager.FilesListener(drive);
            // Subscribed after FilesListener has been given the drive root.
            fwManager.OnFileChanged += new FileWatcher.FileChanged(fwManager_OnFileChanged);
        }

        /// <summary>
        /// Any PathAvailability report sets downState, which stops the download loop and allows the
        /// close, then disposes the form on its own thread. Exceptions from Invoke are swallowed.
        /// </summary>
        private void fwManager_OnFileChanged(FileWatcher.FileOperationType OperationType, string strFullPath, string strOldFullPath)
        {
            try
            {
                if (OperationType == FileWatcher.FileOperationType.PathAvailability)
                {
                    downState = true;
                    // The watcher reports on a timer thread; the form goes on its own.
                    Invoke(new MethodInvoker(Dispose));
                }
            }
            catch { }
        }

        //语言加载
        #region Load Language
        string labelPopUp = "";
        /// <summary>
        /// Confirmation text shown when the download has finished; labelPopUp is used before that.
        /// </summary>
        string labelPopUp_Install = "";
        /// <summary>
        /// Checkbox caption passed to the cancel confirmation dialog.
        /// </summary>
        string isShowConfirmString = "";
        /// <summary>
        /// Fills every visible text and the static error messages from the resource manager, then
        /// computes the first time estimate and size label from FileSize.
        /// </summary>
        private void Loadlanguage()
        {
            Text = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_CHECKUPDATE_TITLE", Library.SystemInfo.MyCulture);
            // The version from the constructor is appended after the localized prefix.
            label1.Text = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_DOWNLOADING_FILENAME", Library.SystemInfo.MyCulture) + "  prinoDor  " + currentVersionString;
            label2.Text = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_INSTALLATION", Library.SystemInfo.MyCulture);
            butCancel.Text = Library.SystemInfo.MyResManager.GetString("PHOTOS_SET_TIMER_BUTTONCANCEL", Library.SystemInfo.MyCulture);
            label_time_ea.Text = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_DOWNLOADING_TIMEELAPSED", Library.SystemInfo.MyCulture);
            label_time_estimate.Text = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_DOWNLOADING_TIMEESTIMATE", Library.SystemInfo.MyCulture);
            labelPopUp = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_DOWNLOADING_CANCEL_COMFIRM", Library.SystemInfo.MyCulture);
            labelPopUp_Install = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_DOWNLOADING_CANCEL_COMFIRM_INSTALL", Library.SystemInfo.MyCulture);
            isShowConfirmString = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_NEWVERSION_DONTSHOW", Library.SystemInfo.MyCulture);

            // These assignments change the static fields, so GetMsg returns localized text from
            // here on.
            unknowErr = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_ERR_MSG_UNKNOWN", Library.SystemInfo.MyCulture);
            genFileErr = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_ERR_MSG_GENFILE", Library.SystemInfo.MyCulture);
            congFileErr = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_ERR_MSG_CONGFILE", Library.SystemInfo.MyCulture);
            downFileErr_brokenErr = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_ERR_MSG_INCOMPELTE", Library.SystemInfo.MyCulture);
            downFileErr_fileErr = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_ERR_MSG_STOREFILE", Library.SystemInfo.MyCulture);
            unzipErr = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_ERR_MSG_UNZIP", Library.SystemInfo.MyCulture);
            delLogFileErr = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_ERR_MSG_DELLOG", Library.SystemInfo.MyCulture);
            delInsFileErr = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_ERR_MSG_DELTEMP", Library.SystemInfo.MyCulture);
            fileReplaceErr = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_ERR_MSG_REPLACE", Library.SystemInfo.MyCulture);
            firstRunLogFileErr = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_ERR_MSG_WRITELOG", Library.SystemInfo.MyCulture);
            downFileErr_netErr = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_ERR_MSG_NETWORK", Library.SystemInfo.MyCulture);
            successfulMsg = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_ERR_MSG_SUCC", Library.SystemInfo.MyCulture);
            //加载 测试 值

            int esPSec = (int)(FileSize / downloadSpeed);
            // Uses the default speed of 122,880 bytes per second. For example, FileSize 12,582,912
            // gives 102 whole seconds, shown as 00:01:42.
            TimeSpan esTimeSpan = new TimeSpan(0, 0, esPSec);
            // Bytes to megabytes: 12,582,912 / 1024 / 1024 = 12, shown as "12.00 MB".
            double totoalSizeByte_ = ((double)FileSize) / 1024 / 1024;
            totoalSizeString = Math.Round(totoalSizeByte_, 2).ToString("0.00") + " MB";

            // The estimate starts as the full expected time because nothing has been downloaded
            // yet.
            label_time_estimated_2.Text = esTimeSpan.ToString();
            estimateTime = esTimeSpan.ToString();
            label_time_ea_2.Text = new TimeSpan(0, 0, 0).ToString();
            label_size_now.Text = "0/" + totoalSizeString;
            // Both value labels start 15 pixels to the right of whichever caption ends further
            // right, so they line up.
            label_time_ea_2.Left = label_time_estimated_2.Left = ((label_time_estimate.Right - label_time_ea.Right) > 0 ? label_time_estimate.Right + 15 : label_time_ea.Right + 15);

        }
        #endregion

        /// <summary>
        /// Worker-thread entry. It runs the whole update, reports the outcome through Successfully,
        /// then hands control back to the main form.
        /// </summary>
        public void DownFile()
        {
            // If DownUpdate throws, the event still receives this initial COMPLETE value together
            // with the failure text.
            AutoUpdateStatus state = AutoUpdateStatus.COMPLETE;
            Library.LanguageManager.GetDefaultLanguage();
            // Both texts are read before the update starts, so the result message does not depend
            // on any later stage.
            string failedMsg = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_UPDATEFAILED", Library.SystemInfo.MyCulture);
            string successMsg = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_UPDATESUCCESSFULLY", Library.SystemInfo.MyCulture);

            try
            {
                Library.SystemInfo.Release();
                // DownUpdate returns the first status that is not COMPLETE, or COMPLETE when every
                // stage succeeded.
                state = DownUpdate();

                if (state == AutoUpdateStatus.COMPLETE)
                {
                    if (Successfully != null)
                    {
                        Successfully(successMsg, state);
                    }
                }
                else
                {
                    if (Successfully != null)
                    {
                        Successfully(failedMsg, state);
                    }
                }
            }
            catch (Exception e)
            {
                if (Successfully != null)
                {
                    Successfully(failedMsg, state);
                }
            }
            // Runs on every path, after the event has fired.
            ShowWin();
        }


        /// <summary>
        /// Called from the worker thread; it re-invokes itself on the main form's thread before
        /// touching either form.
        /// </summary>
        private void ShowWin()
        {
            // Called from the download thread; forms are shown and hidden on their own thread.
            if (_mainForm.InvokeRequired)
            {
                _mainForm.Invoke(new MethodInvoker(ShowWin));
                return;
            }
            _mainForm.ShowInTaskbar = true;
            // Opacity is clamped to the range 0 to 1, so this makes the main form fully opaque.
            _mainForm.Opacity = 100;
            _mainForm.Show();
            this.Hide();
        }



        /// <summary>
        /// Flushing after every line puts each entry in the file at once, so AutoUpdate_RollBack,
        /// which reopens the same path with a reader, sees every file move already logged. If the
        /// writer has been closed, the write throws and a message box appears instead.
        /// </summary>
        private void writeOneLineInLogFile(String strMsg)
        {
            //write one line to update log file
            try
            {
                updateLogFileWriter.WriteLine(strMsg);
                updateLogFileWriter.Flush();
            }
            catch (Exception err)
            {
                MessageBox.Show("error");
            }
        }

        /// <summary>
        /// Maps a status to its current message text. A value with no case returns an empty string.
        /// </summary>
        public static string GetMsg(AutoUpdateStatus value)
        {
            //get description according to the enum type

            string msg = "";

            try
            {
                switch (value)
                {
                    case AutoUpdateStatus.UNKNOWN_ERR: msg = unknowErr; break;
                    case AutoUpdateStatus.FILE_ERR: msg = genFileErr; break;
                    case AutoUpdateStatus.FILE_CONFIG_ERR: msg = congFileErr; break;
                    case AutoUpdateStatus.FILE_INCOMPLETE: msg = downFileErr_brokenErr; break;
                    case AutoUpdateStatus.FILE_TEMP_WRITING_ERR: msg = downFileErr_fileErr; break;
                    case AutoUpdateStatus.FILE_UNZIP_ERR: msg = unzipErr; break;
                    case AutoUpdateStatus.FILE_DELETE_LOG_ERR: msg = delLogFileErr; break;
                    case AutoUpdateStatus.FILE_DELETE_DONWLOAD_ERR: msg = delInsFileErr; break;
                    case AutoUpdateStatus.FILE_REPLACE_ERR: msg = fileReplaceErr; break;
                    case AutoUpdateStatus.FILE_FIRSTRUN_FLAG_ERR: msg = firstRunLogFileErr; break;
                    case AutoUpdateStatus.NETWORK_ERR: msg = downFileErr_netErr; break;
                    case AutoUpdateStatus.COMPLETE: msg = successfulMsg; break;
                }
            }
            catch (Exception e)
            {
                msg = "";
            }

            return msg;
        }

        /// <summary>
        /// Reads the Description attribute through reflection. For example, WRITE_LOG_STARTINSTALL
        /// gives "&gt;&gt;start installing"; a member without the attribute gives its own name.
        /// </summary>
        public static string GetDescription(System.Enum value)
        {
            //get the information of tag in enum type
            System.Reflection.FieldInfo fi = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] arrDesc = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (arrDesc.Length > 0)
                return arrDesc[0].Description;
            else
                return value.ToString();
        }


        /// <summary>
        /// Writes the tag's description to the log, then performs the action tied to that tag. Any
        /// exception closes the log writer and turns into FILE_ERR, so the caller only ever sees a
        /// status.
        /// </summary>
        private AutoUpdateStatus AutoUpdateWriteLogFile(AutoUpdateLogFileFieldTag fieldType)
        {
            //write log file 
            AutoUpdateStatus state = AutoUpdateStatus.COMPLETE;

            try
            {
                //write content (description) of that field tag
                writeOneLineInLogFile(GetDescription(fieldType));

                switch (fieldType)
                {
                    // Only the two download tags get a timestamp line after them.
                    case AutoUpdateLogFileFieldTag.WRITE_LOG_DOWNLOADING:
                    case AutoUpdateLogFileFieldTag.WRITE_LOG_DOWNLOADED:
                        //write the currentTime attribute after the field tag
                        DateTime myTime = new DateTime();
                        myTime = System.DateTime.Now;
                        writeOneLineInLogFile("<currentTime>" + myTime.ToString());
                        break;

                    // Reads update.Config from the unpacked archive; each line becomes one entry
                    // of FilesNeedToChangeList, in file order.
                    case AutoUpdateLogFileFieldTag.WRITE_LOG_LOADCONFIG:
                        //set processbar
                        String ConfigPaht = TemptprinoDor + "urNew\\prinoDor\\update.Config";
                        int configLineCount = 0;
                        using (StreamReader configFileReader = new StreamReader(ConfigPaht))
                        {
                            string configLine;
                            while ((configLine = configFileReader.ReadLine()) != null)
                            {
                                // updateFileInfo builds the entry from the raw line; its filePath
                                // and changeType drive AutoUpdateInstall.
                                FilesNeedToChangeList.Add(new updateFileInfo(ref configLine));
                                configLineCount = configLineCount + 1;
                            }

                            // Moves the bar to three quarters, FileSize * 1.5, whatever the unzip
                            // step reported.
                            DownLoadprogressBar.Value = FileSize + FileSize / 2;
                            totalProcessInsBarCount = FileSize * 2;
                            currentProcessInsBarCount = FileSize + FileSize / 2;
                            // The division is on ints before the conversion to double. For
                            // example, FileSize 1000 and 3 config lines give (2000 - 1500) / 3 =
                            // 166 per file. An empty config makes the divisor zero, which throws
                            // and becomes FILE_ERR.
                            double d = (totalProcessInsBarCount - currentProcessInsBarCount) / configLineCount;
                            processbarCount = (int)Math.Round(new decimal(d));
                        }
                        break;

                    case AutoUpdateLogFileFieldTag.WRITE_LOG_INSTALLSETP1:
                        // Installing runs after its header line is logged, so every per-file line
                        // lands after the header that rollback searches for.
                        state = AutoUpdateInstall(); 
                        break;

                    case AutoUpdateLogFileFieldTag.WRITE_LOG_FINISHUPDATE_FIELD:
                        //close log file writer
                        updateLogFileWriter.Close();
                        break;
                    case AutoUpdateLogFileFieldTag.WRITE_LOG_STARTINSTALL:
                        //do nothing
                        break;

                }// end switch
            }
            catch (Exception e)
            {
                // Closing here also stops later stages from writing, because DownUpdate returns on
                // FILE_ERR.
                updateLogFileWriter.Close();
                state = AutoUpdateStatus.FILE_ERR;
            }

            return state;
        }

        #region Install
        /// <summary>
        /// The install-phase range and position, set during the download and the config load.
        /// processbarCount is the step added for each installed file.
        /// </summary>
        int totalProcessInsBarCount;
        int currentProcessInsBarCount;
        int processbarCount;
        int processbarValue;

        /// <summary>
        /// Set once installing begins. From then on, cancel waits for the worker and rolls back
        /// instead of only closing.
        /// </summary>
        bool isStartedInstalling = false;
        /// <summary>
        /// Volatile because the cancel handler sets it on the UI thread while the install loop
        /// reads it on the worker.
        /// </summary>
        volatile bool installCancelled = false;

        /// <summary>
        /// Created in Load and watching the drive root.
        /// </summary>
        FileWatcher.FileWatcherManager fwManager;

        /// <summary>
        /// Moves each listed file from the temp "urNew" folder to the drive root, logging a line
        /// before each move. The first exception rolls everything back from the log.
        /// </summary>
        private AutoUpdateStatus AutoUpdateInstall()
        {
            //install patch
            AutoUpdateStatus state = AutoUpdateStatus.COMPLETE;

            String drive = Library.Constants.strurDriveRoot;

            isStartedInstalling = true;
            try
            {
                // Files are processed in update.Config order, and the log records that same order.
                foreach (updateFileInfo updateFile in FilesNeedToChangeList)
                {
                    // Checked only between files, so a move already under way completes before
                    // cancel takes effect.
                    if (installCancelled)
                    {
                        state = AutoUpdateStatus.FILE_REPLACE_ERR;
                        break;
                    }
                    // Source and target use the same filePath, so both trees have the same layout.
                    // For example, "\prinoDor\a.dll" is read from the temp "urNew" folder and
                    // written under the drive root.
                    String sourceFileName = TemptprinoDor + "urNew" + updateFile.filePath;
                    String targetFile = drive + updateFile.filePath;

                    if ("replace" == updateFile.changeType)
                    {
                        // The "=>" marker tells rollback to restore the ".old" copy. The line is
                        // written before the move, so a move that throws is also covered.
                        writeOneLineInLogFile(updateFile.filePath + " =>has been replaced completely");
                        // Moving onto an existing ".old" file throws, which sends the whole
                        // install into rollback.
                        System.IO.File.Move(targetFile, targetFile + ".old");
                        FileInfo newFileInfo = new FileInfo(sourceFileName);

                        newFileInfo.MoveTo(targetFile);
                    }
                    else
                    if ("new" == updateFile.changeType)
                    {
                        // The "=<" marker tells rollback to delete the target file.
                        writeOneLineInLogFile(updateFile.filePath + " =<has been copyed to destination directory completely");
                        FileInfo newFileInfo = new FileInfo(sourceFileName);

                        newFileInfo.MoveTo(targetFile);
                    }
                    else if("replaceOrNew" == updateFile.changeType)
                    {
                        writeOneLineInLogFile(updateFile.filePath + " =>has been replaced completely");

                        // The "=>" line is written even when no file exists yet. Rollback then
                        // finds no ".old" copy and leaves the new file in place.
                        if(System.IO.File.Exists(targetFile))
                        {
                            System.IO.File.Move(targetFile, targetFile + ".old");
                        }
                     
                        FileInfo newFileInfo = new FileInfo(sourceFileName);
                        newFileInfo.MoveTo(targetFile);
                    }
                    else
                    {
                        // An unknown change type stops the loop. Files already moved stay where
                        // they are, and no rollback runs on this path.
                        state = AutoUpdateStatus.FILE_CONFIG_ERR;
                        break;
                    }

                    // Adds processbarCount for each file moved, for example 166.
                    SetProcessBar(processbarCount, totalProcessInsBarCount);  
                }// end foreach loop
            }
            catch (Exception e)
            {
                // The writer is closed before the rollback, because the rollback reopens the same
                // file for reading and then deletes it.
                updateLogFileWriter.Close();

                state = AutoUpdateStatus.FILE_REPLACE_ERR;
                AutoUpdate_RollBack();
            };

            return state;
        }

        /// <summary>
        /// If failed to install, Rolling back.
        /// </summary>
        public static void AutoUpdate_RollBack()
        {
            // Reads the log from the STEP1 header to the STEP2 header and undoes each logged file
            // change, then restores the previous log file. Any failure ends the calling thread's
            // message loop.
            String drive = Library.Constants.strurDriveRoot;

            try
            {
                using (StreamReader logFileReader = new StreamReader(Library.Constants.strUpdateLogFilePath))
                {
                    string logLine;
                    // Lines before the STEP1 header, such as the download and config tags, are
                    // skipped.
                    bool inChangeFilesSection = false;

                    while ((logLine = logFileReader.ReadLine()) != null)
                    {
                        if (!inChangeFilesSection)
                        {
                            if (logLine.Equals(">>install step one : change files"))
                            {
                                inChangeFilesSection = true;
                            }
                        }
                        else
                        {
                            if (logLine.Equals(">>install step two : delete files"))
                            {
                                inChangeFilesSection = false;
                                break;
                            }

                            // For example, "\prinoDor\a.dll =>has been replaced completely" gives
                            // splits[0] "\prinoDor\a.dll " (trimmed below) and splits[1] ">has
                            // been replaced completely".
                            string[] splits = logLine.Split(new char[] { '=' });
                            string targetFile_temp = drive + splits[0].Trim();

                            if (splits[1].StartsWith(">"))
                            {
                                if (System.IO.File.Exists(targetFile_temp + ".old"))
                                {
                                    // The new file is deleted first so that the ".old" copy can be
                                    // moved back to its name.
                                    System.IO.File.Delete(targetFile_temp);
                                    System.IO.File.Move(targetFile_temp + ".old", targetFile_temp);
                                }
                            }
                            else
                            {
                                // "=<" lines name files that did not exist before, so undoing them
                                // means deleting them.
                                if (System.IO.File.Exists(targetFile_temp))
                                {
                                    System.IO.File.Delete(targetFile_temp);
                                }
                            }
                        }
                    }
                }

                // Replaces the current log with the strUpdateLogFilePath_Old file. Both moves
                // throw if that old log is missing.
                System.IO.File.Delete(Library.Constants.strUpdateLogFilePath);
                System.IO.File.Move(Library.Constants.strUpdateLogFilePath_Old, Library.Constants.strUpdateLogFilePath);
            }
            catch (Exception err)
            {
                Application.ExitThread();
            }
        }
        #endregion
        #region testUnit
        // 下载相关 估计时间 变量 和时间更新 定时器
        //测试 估计到达时间 编写
        private System.TimeSpan currentTime = new TimeSpan(0);
        /// <summary>
        /// Default speed of 122,880 bytes per second. It is used until the first measurement and
        /// again whenever a measurement is not positive.
        /// </summary>
        private double downloadSpeed = (double)120 * 1024;//current downlad speed byte/sec
        private String estimateTime = "";
        /// <summary>
        /// Set by getFileFromServer when the loop ends. It switches changeLabel to install mode and
        /// makes the cancel handler use the install confirmation text.
        /// </summary>
        private bool downloadFinished = false;
        private String totoalSizeString = "";
        private String currentVersionString = "";
        private String currentSizeString = "";
        private int currentSize = 0;
        private int lastRecordSize = 0;
        /// <summary>
        /// The speed is re-measured every esPerSec ticks; esPerSec_Count counts ticks since the
        /// last measurement.
        /// </summary>
        private int esPerSec = 3;
        private int esPerSec_Count = 0;//when it counts to 3, do as follows
        #endregion 测试 估计到达时间 编写
        /// <summary>
        /// Always called on the UI thread through Invoke from the worker. Stopping also writes the
        /// final elapsed time and size.
        /// </summary>
        private void timerStatus(bool isStart)
        {
            if (isStart)
            {
                timer1.Enabled = true;
                timer1.Start();
            }
            else
            {
                label_time_ea_2.Text = currentTime.ToString();
                label_size_now.Text = currentSizeString + "/" + totoalSizeString;
                timer1.Stop();
                timer1.Enabled = false;
            };
        }
        //title change delegate
        private delegate void labelChange();
        /// <summary>
        /// Once the download has finished, this hides every time and size label and shows the
        /// installation caption; before that it copies the latest values into the labels.
        /// </summary>
        private void changeLabel()
        {
            if (downloadFinished)
            {
                label1.Visible = false;
                label2.Visible = true;
                //change the para position
                label_time_ea.Visible = false;
                label_time_ea_2.Visible = false;
                label_time_estimate.Visible = false;
                label_time_estimated_2.Visible = false;
                label_size_now.Visible = false;
            }
            else
            {
                label_time_ea_2.Text = currentTime.ToString();
                label_time_estimated_2.Text = estimateTime;
                label_size_now.Text = currentSizeString + "/" + totoalSizeString;
            };
        }

        //time update
        private int timeoutForDownload;
        /// <summary>
        /// Set by the timer after a stalled, offline interval and read by the download loop, which
        /// then aborts with NETWORK_ERR.
        /// </summary>
        private bool networkErr = false;
        /// <summary>
        /// Byte count at the last stall check, used to tell whether the download made progress.
        /// </summary>
        private int previousFilesize = 0;
        /// <summary>
        /// Advances elapsed time, re-measures speed every three ticks, recomputes the estimate, and
        /// checks for a stalled download with no network.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            //timer is to update time
            //and calculate the time left
            currentTime = currentTime + new TimeSpan(0, 0, 1);
            esPerSec_Count++;
            if (esPerSec_Count >= esPerSec)
            {
                // Integer division of byte counts. For example, 368,640 bytes over 3 ticks gives
                // 122,880 bytes per second.
                downloadSpeed = (currentSize - lastRecordSize) / esPerSec_Count;
                lastRecordSize = currentSize;
                if (downloadSpeed <= 0)
                {
                    downloadSpeed = (double)120 * 1024;
                }

                //reset each three sec
                esPerSec_Count = 0;
            }

            // Whole seconds remaining. For example, FileSize 1,228,800, currentSize 368,640 and
            // speed 122,880 give 7 seconds.
            int esPSec = (int)(((double)FileSize - currentSize) / downloadSpeed);

            TimeSpan esTimeSpan = new TimeSpan(0, 0, esPSec);
            // Elapsed time is added, so the estimate label shows the expected total time: 7
            // seconds remaining after 3 elapsed shows 00:00:10.
            esTimeSpan = esTimeSpan + currentTime;
            estimateTime = esTimeSpan.ToString();

            double currentSizeByte_ = currentSize;
            double currentSizeByte = (currentSizeByte_) / 1024 / 1024;
            currentSizeString = Math.Round(currentSizeByte, 2).ToString("0.00");

            //check if the connect is available
            if ((timeoutForDownload--) <= 0)
            {
                // The counter starts at 0, so the first tick checks and the check then repeats
                // every seventh tick. Only when currentSize has not moved since the last check is
                // connectivity queried.
                timeoutForDownload = 6;
                if (previousFilesize == currentSize)
                {
                    //download was timeout
                    if (!this.IsConnected())
                    {
                        networkErr = true;
                    }
                }
                else
                {
                    previousFilesize = currentSize;
                }
            }
            // A WinForms timer ticks on the UI thread, so this Invoke runs changeLabel right away
            // on that thread.
            this.Invoke(new labelChange(changeLabel));
        }


        #region down the zip
        //获取文件
        private AutoUpdateStatus getFileFromServer()
        {
            // Streams the archive into the temp folder in 1 KB blocks while updating the bar and
            // currentSize. It stops early on downState or networkErr and sets FileSize to the real
            // byte count.
            AutoUpdateStatus status = AutoUpdateStatus.COMPLETE;
            WebClient myWebclient = new WebClient();

            try
            {
                String saveFilePath = TemptprinoDor + FileName;
                // Deletes any leftover copy first, because FileMode.CreateNew throws if the file
                // exists.
                if (File.Exists(saveFilePath))
                {
                    File.Delete(saveFilePath);
                }

                loadFileStream = new FileStream(saveFilePath, FileMode.CreateNew);
                Stream stream = myWebclient.OpenRead(DownUrl);
                // A read that waits longer than 6000 ms throws, which ends in one of the catch
                // blocks below.
                stream.ReadTimeout = 6000;
                byte[] bufer = new byte[1024];
                int currnetLength = 0;
                int blockLength = 0;
                //start timer1 update time of download
                this.Invoke(new timerStatusChage(timerStatus), new object[] { true });
                // Read returns 0 at the end of the response, which ends the loop.
                while ((currnetLength = stream.Read(bufer, 0, bufer.Length)) > 0)
                {
                    // Closes and deletes the partial file and leaves the loop; the code after the
                    // loop then runs with the bytes counted so far.
                    if (downState)
                    {
                        loadFileStream.Close();
                        loadFileStream.Dispose();
                        myWebclient.Dispose();
                        DelZIP();
                        break;
                    }
                    if (bufer.Length > 0)
                    {
                        loadFileStream.Write(bufer, 0, currnetLength);
                    }
                    // Each block adds its byte count to the bar, so the download fills the first
                    // half of the FileSize * 2 range.
                    SetProcessBar(currnetLength, FileSize * 2);
                    blockLength = blockLength + currnetLength;
                    // The timer reads this value to compute speed and the estimate.
                    currentSize = blockLength;
                    // Set by timer1_Tick after a stall with no connection; this cleans up and
                    // reports NETWORK_ERR.
                    if (networkErr)
                    {
                        updateLogFileWriter.Close();
                        loadFileStream.Close();
                        loadFileStream.Dispose();
                        myWebclient.Dispose();
                        DelZIP();
                        return AutoUpdateStatus.NETWORK_ERR;
                    }
                }
                // Closing the response frees its connection for the next download (Retry).
                stream.Close();
                //estimate file size from the actual download size
                double currentSizeByte_ = currentSize;
                double currentSizeByte = (currentSizeByte_) / 1024 / 1024;
                totoalSizeString = Math.Round(currentSizeByte, 2).ToString("0.00") + " MB";
                // Set before the timer stops, so the final changeLabel call switches to install
                // mode.
                downloadFinished = true;
                //stop timer1 stop timing
                this.Invoke(new timerStatusChage(timerStatus), new object[] { false });

                //close stream
                if (blockLength <= 0)
                {
                    // An empty response counts as an incomplete file, and the empty temp file is
                    // removed.
                    loadFileStream.Close();//not continue close
                    loadFileStream.Dispose();
                    myWebclient.Dispose();
                    DelZIP();
                    return AutoUpdateStatus.FILE_INCOMPLETE;
                }
                else
                {
                    // From here on, all progress ranges use the real size. The bar is rescaled so
                    // that exactly half is full.
                    FileSize = blockLength;
                    DownLoadprogressBar.Maximum = FileSize * 2;
                    DownLoadprogressBar.Value = FileSize; //download was finish
                    //invoke delegate change time control
                    this.Invoke(new labelChange(changeLabel));
                    //set process bar
                    totalProcessInsBarCount = FileSize * 2;
                    currentProcessInsBarCount = FileSize;
                }

                loadFileStream.Close();
                loadFileStream.Dispose();
                myWebclient.Dispose();
            }
            catch (WebException Ex)
            {
                // Any WebException, from opening or reading, reports NETWORK_ERR.
                updateLogFileWriter.Close();
                status = AutoUpdateStatus.NETWORK_ERR;
            }
            catch (Exception Ex)
            {
                // Other failures count as write errors while the machine reports a connection, and
                // as network errors when it does not.
                updateLogFileWriter.Close();
                if (IsConnected())
                {
                    status = AutoUpdateStatus.FILE_TEMP_WRITING_ERR;
                }
                else
                {
                    status = AutoUpdateStatus.NETWORK_ERR;
                }
            }
            finally
            {
                // Closing or disposing again after the explicit closes above does nothing further.
                if (loadFileStream != null)
                {
                    loadFileStream.Close();
                    loadFileStream.Dispose();
                }
                if (myWebclient != null)
                {
                    myWebclient.Dispose();
                }
            }

            return status;
        }


        /// <summary>
        /// Wraps wininet's InternetGetConnectedState and ignores the connection flags it returns.
        /// </summary>
        public bool IsConnected()
        {
            int connectionDescription;
            return InternetGetConnectedState(out connectionDescription, 0);
        }

        /// <summary>
        /// Lets the worker switch timer1 on and off through Invoke on the UI thread.
        /// </summary>
        private delegate void timerStatusChage(bool isStart);
        #endregion
        #region Unzip
        /// <summary>
        /// Unpacks the downloaded archive into a fresh, hidden "urNew" folder under the temp path.
        /// On failure it removes the partial output and the archive and restores the previous log.
        /// </summary>
        private AutoUpdateStatus UnzipFileToLocal()
        {
            AutoUpdateStatus status = AutoUpdateStatus.COMPLETE;

            string unZipDrive = TemptprinoDor + "urNew\\";
            DirectoryInfo directoryInfo = new DirectoryInfo(unZipDrive);
            if (directoryInfo.Exists)
            {
                // Any earlier "urNew" folder is removed first, so only this archive's files are
                // installed.
                DelDir(unZipDrive);
            }

            directoryInfo.Create();
            directoryInfo.Refresh(); // Mono sets attributes only on a folder it has seen
            // Replaces all attributes with Hidden alone.
            directoryInfo.Attributes = FileAttributes.Hidden;

            try
            {
                //unzip file
                ZIP.SetProcessBar += new ZIP.processbar(SetProcessBar);
                // ZIP reports progress through SetProcessBar while it extracts.
                ZIP.Unzip(TemptprinoDor + FileName, unZipDrive);
                ZIP.SetProcessBar -= new ZIP.processbar(SetProcessBar);
            }
            catch (Exception e)
            {
                // The writer is closed before the log file is deleted and replaced by the old one.
                updateLogFileWriter.Close();
                if (System.IO.Directory.Exists(unZipDrive))//cleanup, optionoal
                {
                    DelDir(unZipDrive);
                }

                DelZIP();

                System.IO.File.Delete(Library.Constants.strUpdateLogFilePath);
                System.IO.File.Move(Library.Constants.strUpdateLogFilePath_Old, Library.Constants.strUpdateLogFilePath);

                status = AutoUpdateStatus.FILE_UNZIP_ERR;
            }

            return status;
        }
        #endregion
        /// <summary>
        /// Runs the stages in order: log the download, download, log completion, log the install
        /// start, unzip, load the config, install, then clean up and log the finish. It returns at
        /// the first status other than COMPLETE.
        /// </summary>
        public AutoUpdateStatus DownUpdate()
        {
            AutoUpdateStatus state = AutoUpdateStatus.UNKNOWN_ERR;
            // A fresh list for every run, so entries from a previous config are never installed
            // again.
            FilesNeedToChangeList = new List<updateFileInfo>();

            //write log field <start download>
            state = AutoUpdateWriteLogFile(AutoUpdateLogFileFieldTag.WRITE_LOG_DOWNLOADING);
            if (state != AutoUpdateStatus.COMPLETE)
            {
                return state;
            }

            //download file from server
            state = getFileFromServer();
            if (state != AutoUpdateStatus.COMPLETE)
            {
                return state;
            }
            //write log field <download complete>, <start unzip>
            state = AutoUpdateWriteLogFile(AutoUpdateLogFileFieldTag.WRITE_LOG_DOWNLOADED);
            if (state != AutoUpdateStatus.COMPLETE)
            {
                return state;
            }

            state = AutoUpdateWriteLogFile(AutoUpdateLogFileFieldTag.WRITE_LOG_STARTINSTALL);
            if (state != AutoUpdateStatus.COMPLETE)
            {
                return state;
            }

            //unzip file to local 
            state = UnzipFileToLocal();
            if (state != AutoUpdateStatus.COMPLETE)
            {
                return state;
            }
            state = AutoUpdateWriteLogFile(AutoUpdateLogFileFieldTag.WRITE_LOG_LOADCONFIG);
            if (state != AutoUpdateStatus.COMPLETE)
            {
                return state;
            }

            //install patch 
            state = AutoUpdateWriteLogFile(AutoUpdateLogFileFieldTag.WRITE_LOG_INSTALLSETP1);
            if (state != AutoUpdateStatus.COMPLETE)
            {
                return state;
            }

            //write log field <install step one complete>, <install step two>
            AutoUpdateWriteLogFile(AutoUpdateLogFileFieldTag.WRITE_LOG_INSTALLSETP2);

            //delete old log file
            state = deleteOldLogFile();
            if (state != AutoUpdateStatus.COMPLETE)
            {
                return state;
            }

            //write log field <delete old log file>
            state = AutoUpdateWriteLogFile(AutoUpdateLogFileFieldTag.WRITE_LOG_DELETE_OLD_LOG);
            if (state != AutoUpdateStatus.COMPLETE)
            {
                return state;
            }

            //delete temp download files
            deleteDownloadFile();

            //write log field <delete download files>
            state = AutoUpdateWriteLogFile(AutoUpdateLogFileFieldTag.WRITE_LOG_DELETE_TEMP_FILE);
            if (state != AutoUpdateStatus.COMPLETE)
            {
                return state;
            }

            // Fills the bar once every stage before the finishing tag has succeeded.
            DownLoadprogressBar.Value = FileSize * 2;

            //write the last log field
            state = AutoUpdateWriteLogFile(AutoUpdateLogFileFieldTag.WRITE_LOG_FINISHUPDATE_FIELD);
            if (state != AutoUpdateStatus.COMPLETE)
            {
                return state;
            }

            return state;
        }

        /// <summary>
        /// Deletes the previous log file and creates the first-run flag file. A flag failure
        /// overrides any earlier status.
        /// </summary>
        private AutoUpdateStatus deleteOldLogFile()
        {
            AutoUpdateStatus state = AutoUpdateStatus.COMPLETE;

            //delete old version log file
            String filePath = Library.Constants.strUpdateLogFilePath_Old;
            try
            {
                FileInfo fi = new FileInfo(filePath);
                // FileInfo.Delete does not throw when the file is already gone.
                fi.Delete();
            }
            catch (Exception ef)
            {
                updateLogFileWriter.Close();
                
                state = AutoUpdateStatus.FILE_DELETE_LOG_ERR;
            }
            //create a file flag that is presented the first time user run this software.
            if (!firstRunFlag(true))
            {
                state = AutoUpdateStatus.FILE_FIRSTRUN_FLAG_ERR;
            }

            return state;
        }


        /// <summary>
        /// With true, creates or overwrites the flag file in the Config folder beside the startup
        /// folder; with false, deletes it. Any failure returns false.
        /// </summary>
        private bool firstRunFlag(bool isCreate)
        {
            bool state = true;
            String filePath = Application.StartupPath + "\\..\\Config\\update_firstStart.log";
            try
            {
                if (isCreate)
                {
                    StreamWriter writer = File.CreateText(filePath);
                    writer.WriteLine("user have not click to run prinoDor");
                    writer.Close();
                }
                else
                {
                    File.Delete(filePath);
                }   
            }
            catch
            {
                state = false;
            }

            return state;
        }

        //delete the download files temp
        private void deleteDownloadFile()
        {
            // Removes the temp archive and the temp "urNew" folder. A failure only closes the log
            // writer and is not reported as a status.
            String unZipDrive = TemptprinoDor + "urNew\\";

            try
            {
                DelZIP();    //删除压缩

                DelDir(unZipDrive);  //删除文件夹     
            }
            catch (Exception err)
            {
                updateLogFileWriter.Close();
            }
        }

        /// <summary>
        /// Overwrites the file at path with a single space, encoded as UTF-8.
        /// </summary>
        private void WriteInI(string path)
        {
            StreamWriter writer = new StreamWriter(path, false, Encoding.UTF8);
            writer.Write(" ");
            writer.Dispose();
            writer.Close();
        }
        //set processbar
        private void SetProcessBar(int current, int total)
        {

            // From another thread this re-invokes itself on the UI thread and waits for it. An
            // exception there, for example when Value would pass Maximum, is swallowed.
            if (DownLoadprogressBar.InvokeRequired)
            {
                SetProcessBarCallBack proceBar = new SetProcessBarCallBack(SetProcessBar);
                try
                {
                    Invoke(proceBar, new object[] { current, total });
                }
                catch { }
            }
            else
            {
                DownLoadprogressBar.Step = current;
                // The bar grows by the given amount each call, so callers pass increments rather
                // than totals.
                DownLoadprogressBar.Value += current;
            }
        }
        //delete dir
        public void DelDir(string FolderPath, params string[] FileForDir)
        {
            // Deletes a folder tree depth first: subfolders, then files, then the folder itself.
            // FileForDir is passed down unchanged.
            if (System.IO.Directory.Exists(FolderPath))
            {
                string[] dir = System.IO.Directory.GetDirectories(FolderPath); //文件夹列表   
                foreach (string d in dir)
                {
                    DelDir(d, FileForDir);
                }
            }

            // Throws when FolderPath does not exist, so callers check for the folder first.
            string[] files = System.IO.Directory.GetFiles(FolderPath);//文件列表   
            foreach (string file in files)
            {
                FileInfo fi = new FileInfo(file);
                if (fi.Attributes != FileAttributes.Normal)
                {
                    // Resetting to Normal clears ReadOnly, so the file can be deleted.
                    fi.Attributes = FileAttributes.Normal;
                }
                System.IO.File.Delete(file);
            }
            if (System.IO.Directory.Exists(FolderPath))
            {
                System.IO.Directory.Delete(FolderPath);
            }
        }

        /// <summary>
        /// Confirms the cancel unless cancelConfirm.log exists, then stops the update. Once
        /// installing has begun, it waits for the worker and rolls back.
        /// </summary>
        private void butCancel_Click(object sender, EventArgs e)
        {
            //When cancel, show pop up window to confirm
            String isShowConfirm = Application.StartupPath + "\\..\\Config\\cancelConfirm.log";

            Boolean toClose = true;
            // When the file exists, no dialog is shown and toClose stays true.
            if (!File.Exists(isShowConfirm))
            {
                String Msg = "";
                // The wording depends on whether the download is still running or has finished.
                if (downloadFinished == false)
                {
                    Msg = labelPopUp;
                }
                else
                {
                    Msg = labelPopUp_Install;
                }

                String checkBoxTxt = isShowConfirmString;

                String Title = Library.SystemInfo.MyResManager.GetString("AUTOUPDATE_CHECKUPDATE_TITLE", Library.SystemInfo.MyCulture);
                String butOkTxt = Library.SystemInfo.MyResManager.GetString("URDRIVE_SYSTEM_BUTTON_YES", Library.SystemInfo.MyCulture);
                String butNoTxt = Library.SystemInfo.MyResManager.GetString("URDRIVE_SYSTEM_BUTTON_NO", Library.SystemInfo.MyCulture);
                DialogResult dialogResult;
                PrinoDor.AutoUpdate.CancelConfirm cancelConfirm = new PrinoDor.AutoUpdate.CancelConfirm();
                cancelConfirm.Text = Title;
                cancelConfirm.butOk_text = butOkTxt;
                cancelConfirm.butNo_text = butNoTxt;
                cancelConfirm.Msg = Msg;
                cancelConfirm.checkBox_text = checkBoxTxt;
                dialogResult = cancelConfirm.ShowDialog();

                // Only Yes cancels; any other result leaves the update running.
                if (dialogResult == DialogResult.Yes)
                {
                    toClose = true;
                }
                else
                {
                    toClose = false;
                }
            }


            if (toClose)
            {
                try
                {
                    // The install thread stops at the next file and ends before its changes are
                    // rolled back.
                    installCancelled = true;
                    // The button is disabled so that a second click cannot run this handler again
                    // during DoEvents. The loop pumps messages every 50 ms until the worker ends.
                    if (isStartedInstalling)
                    {
                        butCancel.Enabled = false;
                        while (t != null && !t.Join(50))
                        {
                            Application.DoEvents();
                        }
                    }

                    // Closed before the rollback, which reads and then replaces the same log file.
                    updateLogFileWriter.Close();

                    if (isStartedInstalling)
                    {
                        // Before installing there are no file changes to undo.
                        AutoUpdate_RollBack();
                    }

                    // Allows FormClosing to accept the close, and tells a still-running download
                    // loop to stop.
                    this.downState = true;

                    // Raises FormClosing and then FormClosed, which cleans up and starts
                    // urDrive.exe.
                    this.Close();
                }
                catch (Exception ef)
                {
                }
            }
        }
        /// <summary>
        /// 删除压缩
        /// </summary>
        private void DelZIP()
        {
            // Removes the temp archive if it exists.
            if (System.IO.File.Exists(TemptprinoDor + FileName))
            {
                System.IO.File.Delete(TemptprinoDor + FileName);
            }
        }

        /// <summary>
        /// Stops the worker, removes leftovers, starts urDrive.exe from SavePath with the
        /// "autoupdate" argument and ends the message loop. Every step is wrapped so that one
        /// failure does not skip the rest.
        /// </summary>
        private void AoutUpdate_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                string savepath = SavePath.TrimEnd('\\');
                string path = Path.Combine(savepath, "urDrive.exe");

                try
                {
                    if (t != null && t.IsAlive)//Thread
                    {
                        try
                        {
                            // Where Thread.Abort is not supported it throws; that path starts
                            // urDrive.exe and exits the application at once.
                            t.Abort();
                            Thread.Sleep(2000);
                        }
                        catch
                        {
                            if (System.IO.File.Exists(path))
                            {
                                System.Diagnostics.Process.Start(path, "autoupdate");
                            }
                            System.Windows.Forms.Application.Exit();
                        }
                    }
                    try
                    {
                        if (loadFileStream != null)
                        {
                            loadFileStream.Dispose();
                        }
                    }
                    catch { }
                    try
                    {
                        // This "urNew" lies beside SavePath, not under the temp folder.
                        if (Directory.Exists(SavePath + @"/../urNew"))
                        {
                            DelDir(SavePath + @"/../urNew");
                        }
                    }
                    catch { }  //Directory
                    try
                    {
                        DelZIP();          //Zip
                    }
                    catch { }

                    try
                    {
                        if (File.Exists(path))
                        {
                            System.Diagnostics.Process.Start(path, "autoupdate");
                        }
                    }
                    catch
                    {
                    }//Process
                    try
                    {
                        // Ends this thread's message loop; disposing the form is the fallback if
                        // that throws.
                        System.Windows.Forms.Application.ExitThread();
                    }
                    catch
                    {
                        this.Dispose();
                    }
                }
                catch
                {
                    if (System.IO.File.Exists(path))
                    {
                        System.Diagnostics.Process.Start(path, "autoupdate");
                    }
                    System.Windows.Forms.Application.Exit();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Every close, including the title-bar button, is refused until downState has been set by
        /// a confirmed cancel or the watcher.
        /// </summary>
        private void AoutUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!downState)
                e.Cancel = true;
        }
    }
}
