/*
 * Shows the used and total space of the drive at USBDiskWrapper.DriveMountPoint as a bar and a
 * text label. SetupDiskInfo reads the drive figures once on Load and again on every 10-second
 * timer tick. Each tick also calls USBDiskWrapper.CheckDiskSpace, and when that returns false it
 * shows a message and exits the application. The counter field, kept across ticks, decides when
 * AppCommon.ReleaseMemory runs.
 */
namespace urDrive.WindowsFormsControlLibrary
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using urDrive.Utility;

    /// <summary>
    /// 容量条控件
    /// 显示urDrive盘总容量及已使用空间
    /// </summary>
    public class UCapacity : UserControl
    {
        /// <summary>
        /// Owns the timer, so Dispose stops and releases it with the control.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private UdProgressBar udCapacityBar;

        private System.Windows.Forms.Label lbDetail;

        /// <summary>
        /// Enabled at construction, so ticks start without any explicit Start call.
        /// </summary>
        private System.Windows.Forms.Timer timerCapacity;

        private int counter;

        public UCapacity()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbDetail = new System.Windows.Forms.Label();
            this.timerCapacity = new System.Windows.Forms.Timer(this.components);
            this.udCapacityBar = new UdProgressBar();
            this.SuspendLayout();
            // 
            // lbDetail
            // 
            this.lbDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbDetail.Font = new System.Drawing.Font("Arial", 7.25F);
            this.lbDetail.ForeColor = System.Drawing.Color.DimGray;
            this.lbDetail.Location = new System.Drawing.Point(105, 0);
            this.lbDetail.Name = "lbDetail";
            this.lbDetail.Size = new System.Drawing.Size(95, 14);
            this.lbDetail.TabIndex = 1;
            this.lbDetail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timerCapacity
            // 
            this.timerCapacity.Enabled = true;
            this.timerCapacity.Interval = 10000;
            this.timerCapacity.Tick += new System.EventHandler(this.timerCapacity_Tick);
            // 
            // udCapacityBar
            // 
            this.udCapacityBar.BackColor = System.Drawing.Color.Transparent;
            this.udCapacityBar.BackgroundColor = System.Drawing.Color.Black;
            this.udCapacityBar.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.udCapacityBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.udCapacityBar.Location = new System.Drawing.Point(0, 0);
            this.udCapacityBar.Maximum = 100;
            this.udCapacityBar.Minimum = 0;
            this.udCapacityBar.Name = "udCapacityBar";
            this.udCapacityBar.Radius = 5;
            this.udCapacityBar.Size = new System.Drawing.Size(105, 14);
            this.udCapacityBar.Step = 1;
            this.udCapacityBar.TabIndex = 0;
            this.udCapacityBar.Value = 0;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbDetail);
            this.Controls.Add(this.udCapacityBar);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UCapacity";
            this.Size = new System.Drawing.Size(200, 14);
            this.Load += new System.EventHandler(this.UCapacity_Load);
            this.ResumeLayout(false);
        }

        private void UCapacity_Load(object sender, EventArgs e)
        {

            this.SetupDiskInfo();

        }

        /// <summary>
        /// Setups the disk info.
        /// </summary>
        public bool SetupDiskInfo()
        {
            bool bResult = true;
            try
            {
                // A drive that is missing or not ready makes the size reads below throw, which
                // sends control to the catch block.
                DriveInfo drive = new DriveInfo(USBDiskWrapper.DriveMountPoint);

                // 1073741824 bytes per GB. For example, a 16 GB drive with 4 GB used gives the
                // label "  4.00 / 16.00 GB" followed by the localized text, and the bar gets
                // Maximum 16384 and Value 4096.
                double byteToGb = 1024 * 1024 * 1024;

                // 已使用空间
                double driveUsed = Convert.ToDouble(drive.TotalSize - drive.AvailableFreeSpace) / byteToGb;
                // 剩余容量
                double driveFree = Convert.ToDouble(drive.AvailableFreeSpace) / byteToGb;
                // 总容量
                double driveTotal = Convert.ToUInt64(drive.TotalSize) / byteToGb;
                // The bar works in megabytes so Maximum and Value fit in an int. A 500 GB drive
                // gives 512000, where bytes would overflow.
                double usedMB = Convert.ToDouble(drive.TotalSize - drive.AvailableFreeSpace) / 1024 / 1024;
                double totalMB = Convert.ToUInt64(drive.TotalSize) / 1024.0 / 1024.0;

                this.udCapacityBar.Minimum = 0;
                // The value is rounded, formatted as a string and parsed back to an int.
                this.udCapacityBar.Maximum = int.Parse(Math.Round(totalMB).ToString());
                this.udCapacityBar.Value = int.Parse(Math.Round(usedMB).ToString());
                this.lbDetail.Text = "  " + Math.Round(driveUsed, 2).ToString("0.00") + " / " + Math.Round(driveTotal, 2).ToString("0.00") + " GB " + LocalizationWrapper.GetLocalizationText("URDRIVE_CAPACITY_USED");


                // 10485760 bytes is 10 × 1024 × 1024, i.e. 10 MB. At or below that the method
                // returns false, but the Load and Tick callers ignore the result.
                if (drive.AvailableFreeSpace <= 10485760)
                {
                    bResult = false;
                }
            }
            catch (Exception)
            {
                // bResult stays true here, so a failed read is not reported through the return
                // value.
                try
                {
                    // The application exits only when its startup folder no longer exists.
                    // Otherwise the control keeps its previous values until the next tick.
                    if (!Directory.Exists(Application.StartupPath))
                    {
                        AppCommon.ExitCauseByException = true;
                        Application.Exit();
                    }
                }
                catch
                {
                    // If even the folder check throws, the application exits anyway.
                    try
                    {
                        AppCommon.ExitCauseByException = true;
                        Application.Exit();
                    }
                    catch
                    { }
                }

            }
            return bResult;
        }

        private void timerCapacity_Tick(object sender, EventArgs e)
        {
            try
            {
                // Each tick is 10 seconds, so the counter holds elapsed seconds.
                this.counter += 10;
                this.SetupDiskInfo();
                bool isHasEnoughSpace = USBDiskWrapper.CheckDiskSpace();
                if (!isHasEnoughSpace)
                {
                    // Stop the timer before the modal message box. Its message loop keeps
                    // delivering ticks, which would otherwise stack up more dialogs.
                    this.timerCapacity.Stop();
                    // The flag is set before the blocking dialog, so it is already in place when
                    // Application.Exit runs.
                    AppCommon.ExitCauseByException = true;
                    DialogResultHelper.SysInformation(string.Format(LocalizationWrapper.GetLocalizationText("URDRIVE_RUNNING_URDRIVERUNNINGDRIVESPACEINFO"), AppCommon.DriverLetter));
                    Application.Exit();
                }
            }
            catch { }

            // Outside the try, so memory is released even when the checks throw. The counter first
            // exceeds 120 on the 13th tick, so this runs about every 130 seconds.
            if (this.counter > 120)
            {
                this.counter = 0;
                AppCommon.ReleaseMemory();
            }
        }


    }
}
