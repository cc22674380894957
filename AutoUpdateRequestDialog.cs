/*
 * Builds an update prompt that shows the new version, its size, the space it needs, the free space
 * on the drive at USBDiskWrapper.DriveMountPoint and estimated download times. Texts come from
 * LocalizationWrapper, and the layout is adjusted for DataPool.AppConfigData.LanguageCode. The
 * constructor must run InitializeComponent first and fill userChooseList before the combo box and
 * the saved choice are set from it. The combo box handler keeps userCurrentSelectionKey in step
 * with the shown text. The No handler reads that key to store the reminder choice in
 * DataPool.AppConfigData before XMLHelper.SaveAppConfig writes the config.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.IO;
using urDrive.Utility;
using static urDrive.Utility.AppCommon;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive
{
    /// <summary>
    /// Asks whether to download a new version and shows its size, the free and needed space, and
    /// estimated download times. It also records how long to wait before asking again.
    /// </summary>
    public class AutoUpdateRequestDialog : UdDialogBase
    {
        /// <summary>
        /// Keys for the reminder choice. They are the values stored in userUpdateChoose, so a saved
        /// value must match one of them exactly to be shown again.
        /// </summary>
        private const string Never = "Never";
        private const string Days5 = "Days5";
        private const string Days30 = "Days30";

        private string _curVersionString = "Your Current Version is ";
        private string _newVersionString = ". Version {0} is available for you.";

        private string _titleString = string.Empty;
        /// <summary>
        /// Maps each reminder key to its localized text. The constructor reads it by key to fill
        /// the combo box, and the change handler reads it by text to find the key.
        /// </summary>
        private Dictionary<string, string> userChooseList = new Dictionary<string, string>();

        private bool isShowCancelConfrim = true;
        /// <summary>
        /// Key of the reminder choice now shown. The constructor sets it to the saved key or to
        /// Days5, the combo box handler updates it, and the No handler stores it.
        /// </summary>
        private string userCurrentSelectionKey = "None";

        private int designerWidth;

        /// <summary>
        /// fileSize is the download size in megabytes as text, and new_version is shown after the
        /// product name. The steps run in order: texts, then sizes and times, then the reminder
        /// list, then positions, then the saved choice and a second layout for some languages.
        /// </summary>
        public AutoUpdateRequestDialog(String fileSize, String new_version, Boolean isFroceUpdate)
        {
            // Creates every control, and all later steps use them.
            InitializeComponent();

            this.DoubleBuffered = true;
            // Subscribed here so that later picks update userCurrentSelectionKey.
            uComboBox1.SelectedValueChanged += new EventHandler(uComboBox1_SelectedValueChanged);
            // Captures the designer width before any widths change.
            designerWidth = Width;
            uComboBox1.Height = 22;
            uComboBox1.TitleHeight = 22;


            _titleString = LocalizationWrapper.GetLocalizationText("AUTOUPDATE_POPUP_CONFIRM");
            TilteText = _titleString;

            CurVersionInfoLabel.Text = LocalizationWrapper.GetLocalizationText("AUTOUPDATE_NEWVERSION_ASKDOWNLOAD");
            var tempstring = LocalizationWrapper.GetLocalizationText("AUTOUPDATE_UPDATE_MSG");
            if (tempstring.Contains("\r"))
            {
                // Keeps only the text before the last "\r". For example, "A\r\nB" shows as "A".
                label_update_msg.Text = tempstring.Substring(0, tempstring.LastIndexOf("\r"));
            }
            else
            {
                label_update_msg.Text = tempstring;
            }

            // Unlike the later language checks, this compares the code without lowering its case.
            if (DataPool.AppConfigData.LanguageCode == "de" || DataPool.AppConfigData.LanguageCode == "it" || DataPool.AppConfigData.LanguageCode == "ja")
            {
                // For these languages, the remaining line breaks become spaces so the label wraps
                // the text itself.
                if (label_update_msg.Text.Contains("\r\n"))
                {
                    label_update_msg.Text = label_update_msg.Text.Replace("\r\n", " ");
                }
            }
            
            label_new_ver.Text = LocalizationWrapper.GetLocalizationText("AUTOUPDATE_NEWVERSION_TITLE");
            label_ver.Text = LocalizationWrapper.GetLocalizationText("AUTOUPDATE_NEWVERSION_NUMBER");
            label_size.Text = LocalizationWrapper.GetLocalizationText("AUTOUPDATE_NEWVERSION_SIZE");
            label_available_space.Text = LocalizationWrapper.GetLocalizationText("AUTOUPDATE_NEWVERSION_AVAILABLESIZE");
            label_down_size.Text = LocalizationWrapper.GetLocalizationText("AUTOUPDATE_NEWVERSION_SIZENEEDED");
            label_estimated_time.Text = LocalizationWrapper.GetLocalizationText("AUTOUPDATE_NEWVERSION_ESDOWNLOADTIME");
            checkBox1.Text = LocalizationWrapper.GetLocalizationText("AUTOUPDATE_POPUP_Remind");
            udButtonOK.Text = LocalizationWrapper.GetLocalizationText("URDRIVE_SYSTEM_BUTTON_YES");
            udButtonCancel.Text = LocalizationWrapper.GetLocalizationText("URDRIVE_SYSTEM_BUTTON_NO");

            // DriveInfo throws if this is not a valid drive name, so construction fails in that
            // case.
            string rootDir = USBDiskWrapper.DriveMountPoint;

            DriveInfo driveInfo = new DriveInfo(rootDir);
            // Converts bytes to GB by dividing by 1024 three times. About 4,005,000,000 free bytes
            // shows as 3.73 GB.
            double Space = (Convert.ToDouble(driveInfo.AvailableFreeSpace) / 1024 / 1024 / 1024);

            // Two decimals are always shown, so 3.7 GB appears as 3.70 GB.
            label_available_size_2.Text = Math.Round(Space,2).ToString("0.00") + " GB";
            // fileSize must parse as a number in the current culture, or construction throws.
            double fileSizeMB = double.Parse(fileSize);
            // Space needed is 2.5 times the download size. For example, 10 MB needs 25.00 MB.
            label_donw_size_2.Text = Math.Round(fileSizeMB * 2.5, 2).ToString("0.00") + " MB";
            label_ver_2.Text = "urDrive " + new_version;
            // Shows fileSize exactly as passed, not the parsed number. For example, "10.0" appears
            // as 10.0 MB while the needed space reads 25.00 MB.
            label_size_2.Text = fileSize + " MB";
            int costDsl;
            int costDialUp;

            // Estimated times are whole seconds at 0.008 MB/s for dial-up and 0.12 MB/s for DSL,
            // with the fraction dropped. For 10 MB, dial-up is 1250 s, shown as 00:20:50, and DSL
            // is 83 s, shown as 00:01:23.
            costDialUp = (int)(fileSizeMB / 0.008);
            costDsl = (int)(fileSizeMB / 0.12);

            // TimeSpan.ToString prints hh:mm:ss and adds a day count past 24 hours. For example,
            // 1,000 MB on dial-up is 125000 s, shown as 1.10:43:20.
            TimeSpan dsl = new TimeSpan(0, 0, costDsl);
            TimeSpan dialUp = new TimeSpan(0, 0, costDialUp);

            label_time_dialup.Text = LocalizationWrapper.GetLocalizationText("AUTOUPDATE_NEWVERSION_ESDOWNLOADTIME_DIAL") + "  " + dialUp.ToString();
            label_time_dsl.Text = LocalizationWrapper.GetLocalizationText("AUTOUPDATE_NEWVERSION_ESDOWNLOADTIME_DSL") + "  " + dsl.ToString();

            // Dictionary.Add throws on a repeated key, so the list is emptied first.
            userChooseList.Clear();
            userChooseList.Add(Never,LocalizationWrapper.GetLocalizationText("AUTOUPDATE_NEWVERSION_REMIND_NEVER"));
            userChooseList.Add(Days5, LocalizationWrapper.GetLocalizationText("AUTOUPDATE_NEWVERSION_REMIND_5DAY"));
            userChooseList.Add(Days30, LocalizationWrapper.GetLocalizationText("AUTOUPDATE_NEWVERSION_REMIND_30DAY"));

            // Widens the combo box for languages with longer reminder texts.
            if (DataPool.AppConfigData.LanguageCode.ToLower() == "th" || DataPool.AppConfigData.LanguageCode.ToLower() == "tr" || DataPool.AppConfigData.LanguageCode.ToLower() == "fr")
            {
                uComboBox1.Width = uComboBox1.Width + 10;
            }
            else if (DataPool.AppConfigData.LanguageCode.ToLower() == "it" || DataPool.AppConfigData.LanguageCode.ToLower() == "ru")
            {
                uComboBox1.Width = uComboBox1.Width + 12;
            }
            else if (DataPool.AppConfigData.LanguageCode.ToLower() == "ja")
            {
                uComboBox1.Width = uComboBox1.Width + 42;
                uComboBox1.DropDownPanelWidth = 140;
            }

            uComboBox1.Clear();
            // Items are added in the order Never, 5 days, 30 days.
            uComboBox1.AddItem(userChooseList[Never]);
            uComboBox1.AddItem(userChooseList[Days5]);
            uComboBox1.AddItem(userChooseList[Days30]);

            // Each Left below depends on a Right set just before it, so this order must be kept.
            label_ver_2.Left = label_size_2.Left = label_ver.Right + 120;
            label_donw_size_2.Left = label_available_size_2.Left = label_available_space.Right + 100;

            label_time_dsl.Left = label_time_dialup.Right + 10;

            checkBox1.Left = udButtonCancel.Right + 5;

            uComboBox1.Left = checkBox1.Right + 5;

            // Runs after the combo box is placed, so the form grows to keep it 20 pixels from the
            // right edge. It never shrinks below the designer width.
            if (uComboBox1.Right + 20 > designerWidth) Width = uComboBox1.Right + 20;


            // A null saved choice throws at Trim below.
            string userChooseKey = DataPool.AppConfigData.userUpdateChoose;

            isShowCancelConfrim = DataPool.AppConfigData.IsShowAutoUpdateCancelConfirm;
            // "None", compared trimmed and in any case, means no choice is saved yet. The dialog
            // then preselects 5 days and leaves the reminder box unchecked.
            if (userChooseKey.Trim().ToLower().Equals("none"))
            {
                uComboBox1.Text = userChooseList[Days5];
                checkBox1.Checked = false;
                userCurrentSelectionKey = Days5;
            }
            else
            {
                // The saved choice must be exactly Never, Days5 or Days30 here, or the dictionary
                // lookup throws.
                uComboBox1.Text = userChooseList[DataPool.AppConfigData.userUpdateChoose];
                checkBox1.Checked = true;
                userCurrentSelectionKey = DataPool.AppConfigData.userUpdateChoose;
            }

            // These languages put the dial-up and DSL times on their own row under the heading.
            // The form grows 25 pixels and the rows below move down. This overrides the DSL
            // position set earlier.
            if (DataPool.AppConfigData.LanguageCode.ToLower() == "ru" || DataPool.AppConfigData.LanguageCode.ToLower() == "es" || DataPool.AppConfigData.LanguageCode.ToLower() == "fr" || DataPool.AppConfigData.LanguageCode.ToLower() == "pt")
            {
                // The "ru" and "fr" codes also widened the combo box earlier, so both changes
                // apply to them.
                Height = Height + 25;
                label_time_dialup.Left = label_estimated_time.Left;
                label_time_dsl.Left = label_time_dialup.Right + 7;
                label_time_dialup.Top = label_time_dsl.Top = label_estimated_time.Bottom + 7;
                CurVersionInfoLabel.Top = label_time_dialup.Bottom + 17;
                // The chained assignment gives the buttons, the check box and the combo box one
                // shared Top, 17 pixels under the question label.
                udButtonOK.Top = udButtonCancel.Top = checkBox1.Top = uComboBox1.Top = CurVersionInfoLabel.Bottom + 17;
            }
        }

        /// <summary>
        /// Maps the shown text back to its key, so the localized texts must differ from each other.
        /// If no text matches, the previous key is kept.
        /// </summary>
        void uComboBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            var text = uComboBox1.Text;
            foreach (var item in userChooseList)
            {
                // String.Equals here is ordinal and case-sensitive, and the loop stops at the
                // first matching entry.
                if (item.Value.Equals(text))
                {
                    userCurrentSelectionKey = item.Key;
                    break;
                }
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Accepting saves the config without changing the reminder choice.
            XMLHelper.SaveAppConfig();
            // Setting DialogResult closes the form when it is shown with ShowDialog.
            DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// Reads IsShowAutoUpdateCancelConfirm from the config on each click. Both branches store
        /// and save the same way and differ only in the confirmation step.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (DataPool.AppConfigData.IsShowAutoUpdateCancelConfirm)
            {
                // With confirmation on, the dialog closes only when the confirmation returns Yes.
                // Otherwise it stays open with nothing saved.
                AutoUpdateCancelComfirm cancelConfirmDialog = new AutoUpdateCancelComfirm(userCurrentSelectionKey, checkBox1.Checked);

                if (cancelConfirmDialog.ShowDialog() == DialogResult.Yes)
                {
                    // The reminder choice and its timestamp are stored only when the box is
                    // checked. The config is saved either way.
                    if (checkBox1.Checked)
                    {
                        DataPool.AppConfigData.userUpdateChoose = userCurrentSelectionKey;
                        // Records when the reminder choice was made.
                        DataPool.AppConfigData.AutoUpdateLastModifyTime = DateTime.Now;
                    }
                    XMLHelper.SaveAppConfig();
                    // No closes this dialog and tells the caller that the update was declined.
                    DialogResult = DialogResult.No;
                }
            }
            else
            {
                // Without confirmation, No saves at once, following the same rule as the confirmed
                // path.
                if (checkBox1.Checked)
                {
                    DataPool.AppConfigData.userUpdateChoose = userCurrentSelectionKey;
                    DataPool.AppConfigData.AutoUpdateLastModifyTime = DateTime.Now;
                }
                XMLHelper.SaveAppConfig();
                DialogResult = DialogResult.No;
            }
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes components only on an explicit dispose, then lets the base class release the
        /// rest.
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
        /// Creates and places the controls with their designer sizes and texts between
        /// SuspendLayout and ResumeLayout, so layout runs once at the end. The constructor then
        /// replaces the texts and moves the controls. The client area starts at 434 by 331.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_size_2 = new System.Windows.Forms.Label();
            this.label_ver_2 = new System.Windows.Forms.Label();
            this.label_available_size_2 = new System.Windows.Forms.Label();
            this.label_donw_size_2 = new System.Windows.Forms.Label();
            this.label_down_size = new System.Windows.Forms.Label();
            this.label_available_space = new System.Windows.Forms.Label();
            this.label_size = new System.Windows.Forms.Label();
            this.label_ver = new System.Windows.Forms.Label();
            this.label_new_ver = new System.Windows.Forms.Label();
            this.label_time_dsl = new System.Windows.Forms.Label();
            this.label_time_dialup = new System.Windows.Forms.Label();
            this.label_estimated_time = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label_update_msg = new System.Windows.Forms.Label();
            this.CurVersionInfoLabel = new System.Windows.Forms.Label();
            this.uComboBox1 = new urDrive.WindowsFormsControlLibrary.ComboBoxView.UComboBox();
            this.udButtonOK = new urDrive.WindowsFormsControlLibrary.UdButton();
            this.udButtonCancel = new urDrive.WindowsFormsControlLibrary.UdButton();
            this.SuspendLayout();
            // 
            // label_size_2
            // 
            this.label_size_2.AutoSize = true;
            this.label_size_2.BackColor = System.Drawing.Color.Transparent;
            this.label_size_2.Font = new System.Drawing.Font("Arial", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_size_2.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label_size_2.Location = new System.Drawing.Point(208, 92);
            this.label_size_2.MaximumSize = new System.Drawing.Size(219, 30);
            this.label_size_2.Name = "label_size_2";
            this.label_size_2.Size = new System.Drawing.Size(42, 15);
            this.label_size_2.TabIndex = 36;
            this.label_size_2.Text = "10 MB";
            // 
            // label_ver_2
            // 
            this.label_ver_2.AutoSize = true;
            this.label_ver_2.BackColor = System.Drawing.Color.Transparent;
            this.label_ver_2.Font = new System.Drawing.Font("Arial", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ver_2.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label_ver_2.Location = new System.Drawing.Point(208, 70);
            this.label_ver_2.MaximumSize = new System.Drawing.Size(219, 30);
            this.label_ver_2.Name = "label_ver_2";
            this.label_ver_2.Size = new System.Drawing.Size(50, 15);
            this.label_ver_2.TabIndex = 35;
            this.label_ver_2.Text = "3.73 GB";
            // 
            // label_available_size_2
            // 
            this.label_available_size_2.AutoSize = true;
            this.label_available_size_2.BackColor = System.Drawing.Color.Transparent;
            this.label_available_size_2.Font = new System.Drawing.Font("Arial", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_available_size_2.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label_available_size_2.Location = new System.Drawing.Point(262, 117);
            this.label_available_size_2.MaximumSize = new System.Drawing.Size(219, 30);
            this.label_available_size_2.Name = "label_available_size_2";
            this.label_available_size_2.Size = new System.Drawing.Size(50, 15);
            this.label_available_size_2.TabIndex = 34;
            this.label_available_size_2.Text = "3.73 GB";
            // 
            // label_donw_size_2
            // 
            this.label_donw_size_2.AutoSize = true;
            this.label_donw_size_2.BackColor = System.Drawing.Color.Transparent;
            this.label_donw_size_2.Font = new System.Drawing.Font("Arial", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_donw_size_2.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label_donw_size_2.Location = new System.Drawing.Point(262, 138);
            this.label_donw_size_2.MaximumSize = new System.Drawing.Size(219, 30);
            this.label_donw_size_2.Name = "label_donw_size_2";
            this.label_donw_size_2.Size = new System.Drawing.Size(42, 15);
            this.label_donw_size_2.TabIndex = 33;
            this.label_donw_size_2.Text = "10 MB";
            // 
            // label_down_size
            // 
            this.label_down_size.AutoEllipsis = true;
            this.label_down_size.AutoSize = true;
            this.label_down_size.BackColor = System.Drawing.Color.Transparent;
            this.label_down_size.Font = new System.Drawing.Font("Arial", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_down_size.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label_down_size.Location = new System.Drawing.Point(20, 138);
            this.label_down_size.Name = "label_down_size";
            this.label_down_size.Size = new System.Drawing.Size(180, 15);
            this.label_down_size.TabIndex = 32;
            this.label_down_size.Text = "Space needed to install update:";
            // 
            // label_available_space
            // 
            this.label_available_space.AutoEllipsis = true;
            this.label_available_space.AutoSize = true;
            this.label_available_space.BackColor = System.Drawing.Color.Transparent;
            this.label_available_space.Font = new System.Drawing.Font("Arial", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_available_space.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label_available_space.Location = new System.Drawing.Point(20, 117);
            this.label_available_space.Name = "label_available_space";
            this.label_available_space.Size = new System.Drawing.Size(155, 15);
            this.label_available_space.TabIndex = 31;
            this.label_available_space.Text = "Available space on urDrive:";
            // 
            // label_size
            // 
            this.label_size.AutoSize = true;
            this.label_size.BackColor = System.Drawing.Color.Transparent;
            this.label_size.Font = new System.Drawing.Font("Arial", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_size.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label_size.Location = new System.Drawing.Point(20, 92);
            this.label_size.MaximumSize = new System.Drawing.Size(219, 30);
            this.label_size.Name = "label_size";
            this.label_size.Size = new System.Drawing.Size(34, 15);
            this.label_size.TabIndex = 30;
            this.label_size.Text = "Size:";
            // 
            // label_ver
            // 
            this.label_ver.AutoSize = true;
            this.label_ver.BackColor = System.Drawing.Color.Transparent;
            this.label_ver.Font = new System.Drawing.Font("Arial", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ver.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label_ver.Location = new System.Drawing.Point(20, 70);
            this.label_ver.MaximumSize = new System.Drawing.Size(219, 30);
            this.label_ver.Name = "label_ver";
            this.label_ver.Size = new System.Drawing.Size(56, 15);
            this.label_ver.TabIndex = 29;
            this.label_ver.Text = "Version: ";
            // 
            // label_new_ver
            // 
            this.label_new_ver.AutoEllipsis = true;
            this.label_new_ver.BackColor = System.Drawing.Color.Transparent;
            this.label_new_ver.Font = new System.Drawing.Font("Arial", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_new_ver.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label_new_ver.Location = new System.Drawing.Point(20, 48);
            this.label_new_ver.Name = "label_new_ver";
            this.label_new_ver.Size = new System.Drawing.Size(354, 18);
            this.label_new_ver.TabIndex = 28;
            this.label_new_ver.Text = "There is a new version of urDrive available";
            // 
            // label_time_dsl
            // 
            this.label_time_dsl.AutoSize = true;
            this.label_time_dsl.BackColor = System.Drawing.Color.Transparent;
            this.label_time_dsl.Font = new System.Drawing.Font("Arial", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_time_dsl.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label_time_dsl.Location = new System.Drawing.Point(249, 222);
            this.label_time_dsl.MaximumSize = new System.Drawing.Size(219, 30);
            this.label_time_dsl.Name = "label_time_dsl";
            this.label_time_dsl.Size = new System.Drawing.Size(34, 15);
            this.label_time_dsl.TabIndex = 27;
            this.label_time_dsl.Text = "DSL:";
            // 
            // label_time_dialup
            // 
            this.label_time_dialup.AutoSize = true;
            this.label_time_dialup.BackColor = System.Drawing.Color.Transparent;
            this.label_time_dialup.Font = new System.Drawing.Font("Arial", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_time_dialup.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label_time_dialup.Location = new System.Drawing.Point(186, 222);
            this.label_time_dialup.MaximumSize = new System.Drawing.Size(219, 30);
            this.label_time_dialup.Name = "label_time_dialup";
            this.label_time_dialup.Size = new System.Drawing.Size(50, 15);
            this.label_time_dialup.TabIndex = 26;
            this.label_time_dialup.Text = "Dial-up:";
            // 
            // label_estimated_time
            // 
            this.label_estimated_time.AutoSize = true;
            this.label_estimated_time.BackColor = System.Drawing.Color.Transparent;
            this.label_estimated_time.Font = new System.Drawing.Font("Arial", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_estimated_time.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label_estimated_time.Location = new System.Drawing.Point(20, 222);
            this.label_estimated_time.MaximumSize = new System.Drawing.Size(300, 30);
            this.label_estimated_time.Name = "label_estimated_time";
            this.label_estimated_time.Size = new System.Drawing.Size(161, 15);
            this.label_estimated_time.TabIndex = 25;
            this.label_estimated_time.Text = "Estimated Download times:";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.BackColor = System.Drawing.Color.Transparent;
            this.checkBox1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.checkBox1.Location = new System.Drawing.Point(178, 286);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(118, 19);
            this.checkBox1.TabIndex = 23;
            this.checkBox1.Text = "Remind me later";
            this.checkBox1.UseVisualStyleBackColor = false;
            // 
            // label_update_msg
            // 
            this.label_update_msg.AutoEllipsis = true;
            this.label_update_msg.BackColor = System.Drawing.Color.Transparent;
            this.label_update_msg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_update_msg.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label_update_msg.Location = new System.Drawing.Point(20, 167);
            this.label_update_msg.Name = "label_update_msg";
            this.label_update_msg.Size = new System.Drawing.Size(391, 46);
            this.label_update_msg.TabIndex = 22;
            this.label_update_msg.Text = "Internet access must be maintained during the urDrive update.\\\\r\\\\nPlease keep y" +
    "our USB drive connected during the urDrive update.";
            // 
            // CurVersionInfoLabel
            // 
            this.CurVersionInfoLabel.AutoEllipsis = true;
            this.CurVersionInfoLabel.AutoSize = true;
            this.CurVersionInfoLabel.BackColor = System.Drawing.Color.Transparent;
            this.CurVersionInfoLabel.Font = new System.Drawing.Font("Arial", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurVersionInfoLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.CurVersionInfoLabel.Location = new System.Drawing.Point(20, 253);
            this.CurVersionInfoLabel.MaximumSize = new System.Drawing.Size(300, 30);
            this.CurVersionInfoLabel.Name = "CurVersionInfoLabel";
            this.CurVersionInfoLabel.Size = new System.Drawing.Size(205, 15);
            this.CurVersionInfoLabel.TabIndex = 18;
            this.CurVersionInfoLabel.Text = "Do you want to begin the download?";
            // 
            // uComboBox1
            //

            this.uComboBox1.BackColor = System.Drawing.Color.Transparent;
            this.uComboBox1.Location = new System.Drawing.Point(311, 283);
            this.uComboBox1.Name = "uComboBox1";
            this.uComboBox1.Size = new System.Drawing.Size(100, 22);
            this.uComboBox1.TabIndex = 24;
            this.uComboBox1.TitleGradientEndBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.uComboBox1.TitleGradientStartingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            this.uComboBox1.TitleHeight = 22;
            //
            // udButtonOK
            //
            this.udButtonOK.AutoEllipsis = true;
            this.udButtonOK.ButtonStyle = urDrive.WindowsFormsControlLibrary.UdButton.BackgroundColorStyle.Green;
            this.udButtonOK.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udButtonOK.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.udButtonOK.Location = new System.Drawing.Point(20, 283);
            this.udButtonOK.Name = "udButtonOK";
            this.udButtonOK.NeedAutoEllipsis = false;
            this.udButtonOK.NeedExtendAutoMatic = true;
            this.udButtonOK.Radius = 5;
            this.udButtonOK.Size = new System.Drawing.Size(70, 22);
            this.udButtonOK.TabIndex = 21;
            this.udButtonOK.Text = "Yes";
            this.udButtonOK.UseVisualStyleBackColor = true;
            this.udButtonOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // udButtonCancel
            // 
            this.udButtonCancel.AutoEllipsis = true;
            this.udButtonCancel.BackColor = System.Drawing.Color.Black;
            this.udButtonCancel.ButtonStyle = urDrive.WindowsFormsControlLibrary.UdButton.BackgroundColorStyle.Silver;
            this.udButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.udButtonCancel.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udButtonCancel.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.udButtonCancel.Location = new System.Drawing.Point(102, 283);
            this.udButtonCancel.Name = "udButtonCancel";
            this.udButtonCancel.NeedAutoEllipsis = false;
            this.udButtonCancel.NeedExtendAutoMatic = true;
            this.udButtonCancel.Radius = 5;
            this.udButtonCancel.Size = new System.Drawing.Size(70, 22);
            this.udButtonCancel.TabIndex = 16;
            this.udButtonCancel.Text = "No";
            this.udButtonCancel.UseVisualStyleBackColor = false;
            this.udButtonCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AutoUpdateRequestDialog
            // 

            this.Alaph = 255D;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.ClientSize = new System.Drawing.Size(434, 331);

            this.Controls.Add(this.label_size_2);
            this.Controls.Add(this.label_ver_2);
            this.Controls.Add(this.label_available_size_2);
            this.Controls.Add(this.label_donw_size_2);
            this.Controls.Add(this.label_down_size);
            this.Controls.Add(this.label_available_space);
            this.Controls.Add(this.label_size);
            this.Controls.Add(this.label_ver);
            this.Controls.Add(this.label_new_ver);
            this.Controls.Add(this.label_time_dsl);
            this.Controls.Add(this.label_time_dialup);
            this.Controls.Add(this.label_estimated_time);
            this.Controls.Add(this.uComboBox1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label_update_msg);
            this.Controls.Add(this.udButtonOK);
            this.Controls.Add(this.CurVersionInfoLabel);
            this.Controls.Add(this.udButtonCancel);
            this.DoubleBuffered = true;
            this.Name = "AutoUpdateRequestDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PopUpBox";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Controls created by InitializeComponent and moved by the constructor, which reads their
        /// Right and Bottom to place the controls next to them.
        /// </summary>
        private System.Windows.Forms.Label label_time_dialup;
        private System.Windows.Forms.Label label_time_dsl;
        private System.Windows.Forms.Label label_new_ver;
        private System.Windows.Forms.Label label_donw_size_2;
        private System.Windows.Forms.Label label_available_size_2;
        private urDrive.WindowsFormsControlLibrary.ComboBoxView.UComboBox uComboBox1;
        private System.Windows.Forms.CheckBox checkBox1;
        private urDrive.WindowsFormsControlLibrary.UdButton udButtonCancel;
        private urDrive.WindowsFormsControlLibrary.UdButton udButtonOK;
        private System.Windows.Forms.Label label_update_msg;
        private System.Windows.Forms.Label label_estimated_time;
        private System.Windows.Forms.Label CurVersionInfoLabel;
        private System.Windows.Forms.Label label_down_size;
        private System.Windows.Forms.Label label_available_space;
        private System.Windows.Forms.Label label_size;
        private System.Windows.Forms.Label label_ver;
        private System.Windows.Forms.Label label_ver_2;
        private System.Windows.Forms.Label label_size_2;

        #endregion
    }
}
