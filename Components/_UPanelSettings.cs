/*
 * Backs a settings panel that loads the current configuration into its controls and writes each
 * change the user makes back to AppConfigData and the settings file. FillSettings fills the
 * controls while _bFilling is set, so the change handlers can tell a refill apart from a user edit
 * and do not save or broadcast during it. Init refills on every initialization, and OneTimeInit
 * registers the panel for the rollback and language-change messages. OnMessageNotification answers
 * those messages by refilling. Language, update and avatar changes are also broadcast to the other
 * modules through the app-level messenger.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;
using urDrive.WindowsFormsControlLibrary.ComboBoxView;

namespace urDrive.Components
{
    /// <summary>
    /// Settings: general (language, software update, uninstaller, rollovers, preview window), the
    /// main window's background and the avatar. Each change is saved in the settings file.
    /// </summary>
    public class _UPanelSettings : UAppPanelBase, IColleague
    {
        /// <summary>
        /// True only while FillSettings sets control values. The language and checkbox handlers
        /// return early while it is set, and the finally block clears it even if filling throws.
        /// </summary>
        private bool _bFilling;

        /// <summary>
        /// Handlers are wired after InitializeComponent because the controls do not exist before it
        /// runs.
        /// </summary>
        public _UPanelSettings()
        {
            InitializeComponent();
            _comboLanguage.SelectedValueChanged += new EventHandler(_comboLanguage_SelectedValueChanged);
            _butSoftwareUpdate.Click += new EventHandler(_butSoftwareUpdate_Click);
            _butUninstaller.Click += new EventHandler(_butUninstaller_Click);
            _chkRollOver.CheckedChanged += new EventHandler(_chkRollOver_CheckedChanged);
            _chkPreviewWindow.CheckedChanged += new EventHandler(_chkPreviewWindow_CheckedChanged);
            _butBackgroundApply.Click += new EventHandler(_butBackgroundApply_Click);
            _butAvatarApply.Click += new EventHandler(_butAvatarApply_Click);
        }

        /// <summary>
        /// The base initialization runs first, then the controls are refreshed from the
        /// configuration on every Init, not just once.
        /// </summary>
        public override void Init(Messenger appLevelMessenger)
        {
            base.Init(appLevelMessenger);
            FillSettings();
        }

        /// <summary>
        /// Both registered messages are handled in OnMessageNotification.
        /// </summary>
        public override void OneTimeInit(Messenger appLevelMessenger)
        {
            base.OneTimeInit(appLevelMessenger);
            appLevelMessenger.Register(this, new string[] { CrossModuleMessages.URDRIVE_APPSETTING_ROLLBACK, CrossModuleMessages.URDRIVE_CHANGEDLANGUAGECODE });
        }

        /// <summary>
        /// Also used as the header text in LocalizationText.
        /// </summary>
        public override string GetName()
        {
            return AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYSETTINGS;
        }

        /// <summary>
        /// Shows the settings as they stand: installed languages, rollovers, preview window, the
        /// pictures of Resources\Background and Resources\Avatar.
        /// </summary>
        private void FillSettings()
        {
            _bFilling = true;
            try
            {
                // Captions are reset on every fill, so a language change relabels the panel.
                LocalizationText();
                _comboLanguage.Clear();
                // The combo follows the order of ArrLanguageCodes and lists only installed
                // languages. It holds display strings rather than codes, and
                // _comboLanguage_SelectedValueChanged maps a display string back to its code.
                foreach (string sLanguageCode in Constants.ArrLanguageCodes)
                {
                    if (LocalizationWrapper.InstalledLangages.ContainsKey(sLanguageCode))
                    {
                        _comboLanguage.AddItem(LocalizationWrapper.InstalledLangages[sLanguageCode].ToString());
                    }
                }
                // Any exception here or below ends filling early, and the controls keep the values
                // set so far.
                _comboLanguage.Text = LocalizationWrapper.InstalledLangages[AppCommon.DataPool.AppConfigData.LanguageCode].ToString();
                // Booleans are stored as strings; the comparison ignores case, so "true" and
                // "True" both check the box, and any other value, including null, leaves it
                // unchecked.
                _chkRollOver.Checked = "True".Equals(AppCommon.DataPool.AppConfigData.RollOverSetting, StringComparison.OrdinalIgnoreCase);
                _chkPreviewWindow.Checked = "True".Equals(AppCommon.DataPool.AppConfigData.PreviewWindowSetting, StringComparison.OrdinalIgnoreCase);
                FillPictures(_lstBackgrounds, Constants.strBackgroundImageFolderPath, AppCommon.DataPool.AppConfigData.BackgroundImage);
                FillPictures(_lstAvatars, Constants.strAvatarFolderPath, AppCommon.DataPool.AppConfigData.AvatarIco);
            }
            catch
            {
            }
            finally
            {
                _bFilling = false;
            }
        }

        /// <summary>
        /// Lists bare file names, without their folder, from sFolder; a missing folder gives an
        /// empty list. If sCurrent is not among the names, the ListBox ends with nothing selected.
        /// </summary>
        private void FillPictures(ListBox list, string sFolder, string sCurrent)
        {
            list.Items.Clear();
            if (Directory.Exists(sFolder))
            {
                foreach (string sFile in Directory.GetFiles(sFolder))
                {
                    list.Items.Add(Path.GetFileName(sFile));
                }
            }
            list.SelectedItem = sCurrent;
        }

        private void LocalizationText()
        {
            _uHeaderPanelSettings.Text = GetName();
            _panelGeneral.HeaderText = LocalizationWrapper.GetLocalizationText(Constants.SETTINGS_GENERAL_TITLE);
            _lbLanguage.Text = LocalizationWrapper.GetLocalizationText(Constants.SETTINGS_GENERAL_LAB_LANGUAGE);
            _lbSoftwareUpdate.Text = LocalizationWrapper.GetLocalizationText(Constants.SETTINGS_GENERAL_LAB_SOFTWAREUPDATE);
            _butSoftwareUpdate.Text = LocalizationWrapper.GetLocalizationText(Constants.SETTINGS_GENERAL_BUT_SOFTWAREUPDATE);
            _lbUninstaller.Text = LocalizationWrapper.GetLocalizationText(Constants.SETTINGS_GENERAL_LAB_UNINSTALLER);
            _butUninstaller.Text = LocalizationWrapper.GetLocalizationText(Constants.SETTINGS_GENERAL_BUT_UNINSTALLER);
            _chkRollOver.Text = LocalizationWrapper.GetLocalizationText(Constants.SETTINGS_GENERAL_LAB_ROLLOVER);
            _chkPreviewWindow.Text = LocalizationWrapper.GetLocalizationText(Constants.SETTINGS_GENERAL_PREVIEWWINDOW_HEADER);
            _panelBackground.HeaderText = LocalizationWrapper.GetLocalizationText(Constants.SETTINGS_BACKGROUND_TITLE);
            _butBackgroundApply.Text = LocalizationWrapper.GetLocalizationText(Constants.SETTINGS_BACKGROUND_BUT_APPLY);
            _panelAvatar.HeaderText = LocalizationWrapper.GetLocalizationText(Constants.SETTINGS_AVATAR_TITLE);
            _butAvatarApply.Text = LocalizationWrapper.GetLocalizationText(Constants.SETTINGS_AVATAR_BUT_APPLY);
            // Invalidate(true) repaints the child controls as well, so the new captions show at
            // once.
            this.Invalidate(true);
        }

        /// <summary>
        /// Assigning the combo text during a fill fires this handler, and the _bFilling check stops
        /// it from saving.
        /// </summary>
        void _comboLanguage_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_bFilling)
            {
                return;
            }
            foreach (DictionaryEntry de in LocalizationWrapper.InstalledLangages)
            {
                // Matches the chosen display text to its language code; choosing the language
                // already in use matches nothing, so nothing is saved or broadcast.
                if (de.Value.ToString() == _comboLanguage.Text && de.Key.ToString() != AppCommon.DataPool.AppConfigData.LanguageCode)
                {
                    AppCommon.DataPool.AppConfigData.LanguageCode = de.Key.ToString();
                    // The resource manager is switched and the config saved before the
                    // notification, so receivers (this panel included) read texts in the new
                    // language when they refill. The loop breaks at the first match.
                    LocalizationWrapper.InitResManagerByLocLanguageCode(false);
                    XMLHelper.SaveAppConfig();
                    GetAppLevelMessenger().NotifyColleagues(CrossModuleMessages.URDRIVE_CHANGEDLANGUAGECODE, new object());
                    break;
                }
            }
        }

        /// <summary>
        /// The update check belongs to the main window, which asks with the update dialogs.
        /// </summary>
        void _butSoftwareUpdate_Click(object sender, EventArgs e)
        {
            // The payload is an object array holding true; the actual check runs in whichever
            // colleague handles the message.
            GetAppLevelMessenger().NotifyColleagues(CrossModuleMessages.URDRIVE_APPSETTING_AUTOUPDATE, new object[] { true });
        }

        void _butUninstaller_Click(object sender, EventArgs e)
        {
            try
            {
                if (DialogResultHelper.SysQuestion(LocalizationWrapper.GetLocalizationText(Constants.UninstallerMessage)) == DialogResult.Yes)
                {
                    // The process starts only after a Yes answer, and the application exits right
                    // after starting it. If Process.Start throws, for example because the file is
                    // missing, the exception is swallowed and the application stays open.
                    Process.Start(Constants.strunInstallurDrive);
                    Application.Exit();
                }
            }
            catch
            {
            }
        }

        void _chkRollOver_CheckedChanged(object sender, EventArgs e)
        {
            if (!_bFilling)
            {
                // bool.ToString() writes "True" or "False", which FillSettings reads back
                // case-insensitively. Only this one node is saved, not the whole config.
                AppCommon.DataPool.AppConfigData.RollOverSetting = _chkRollOver.Checked.ToString();
                XMLHelper.SaveAppConfigByNodeName(Constants.ROLLOVER_SETTINGS, AppCommon.DataPool.AppConfigData.RollOverSetting);
            }
        }

        void _chkPreviewWindow_CheckedChanged(object sender, EventArgs e)
        {
            if (!_bFilling)
            {
                // Same scheme as the rollover setting: the value is saved as "True" or "False"
                // under its own node.
                AppCommon.DataPool.AppConfigData.PreviewWindowSetting = _chkPreviewWindow.Checked.ToString();
                XMLHelper.SaveAppConfigByNodeName(Constants.PREVIEWWINDOW_SETTINGS, AppCommon.DataPool.AppConfigData.PreviewWindowSetting);
            }
        }

        /// <summary>
        /// The chosen picture becomes the main window's background.
        /// </summary>
        void _butBackgroundApply_Click(object sender, EventArgs e)
        {
            // With nothing selected, the user is told so and neither the config nor the window
            // changes.
            if (_lstBackgrounds.SelectedItem == null)
            {
                DialogResultHelper.SysInformation(LocalizationWrapper.GetLocalizationText(Constants.URDRIVE_SETTING_DELETE_PLSSELECTONE));
                return;
            }
            // The config is saved before the image is loaded, so if loading fails the file still
            // names the new picture while the window keeps its old background.
            AppCommon.DataPool.AppConfigData.BackgroundImage = _lstBackgrounds.SelectedItem.ToString();
            XMLHelper.SaveAppConfig();
            try
            {
                Form mainForm = this.FindForm();
                // The path is the folder constant joined to the bare file name by plain
                // concatenation, so it relies on the constant ending with a separator. If the
                // panel is not on a form, FindForm returns null and the resulting exception is
                // swallowed.
                using (FileStream fs = new FileStream(Constants.strBackgroundImageFolderPath + AppCommon.DataPool.AppConfigData.BackgroundImage, FileMode.Open, FileAccess.Read))
                {
                    // Image.FromStream needs its stream open for as long as the image lives, so a
                    // Bitmap copy is made inside the using block, which lets the file be closed
                    // and unlocked.
                    mainForm.BackgroundImage = new Bitmap(Image.FromStream(fs));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The chosen picture becomes the avatar of the title bar.
        /// </summary>
        void _butAvatarApply_Click(object sender, EventArgs e)
        {
            if (_lstAvatars.SelectedItem == null)
            {
                DialogResultHelper.SysInformation(LocalizationWrapper.GetLocalizationText(Constants.URDRIVE_SETTING_DELETE_PLSSELECTONE));
                return;
            }
            // The config is saved here, but the title bar is updated only by the colleague that
            // receives UpdateAvatar, given a UdImage built from the full path and the bare file
            // name.
            AppCommon.DataPool.AppConfigData.AvatarIco = _lstAvatars.SelectedItem.ToString();
            XMLHelper.SaveAppConfig();
            GetAppLevelMessenger().NotifyColleagues(CrossModuleMessages.UpdateAvatar, new UdImage(Constants.strAvatarFolderPath + AppCommon.DataPool.AppConfigData.AvatarIco, AppCommon.DataPool.AppConfigData.AvatarIco));
        }

        public void OnMessageNotification(string message, object args)
        {
            switch (message)
            {
                case CrossModuleMessages.URDRIVE_APPSETTING_ROLLBACK:
                    // The RollOverSetting value held in memory is written back to its node, and
                    // the refill then makes the checkbox match it.
                    XMLHelper.SaveAppConfigByNodeName(Constants.ROLLOVER_SETTINGS, AppCommon.DataPool.AppConfigData.RollOverSetting);
                    FillSettings();
                    break;
                case CrossModuleMessages.URDRIVE_CHANGEDLANGUAGECODE:
                    {
                        // Refilling relabels every control and reselects the current language;
                        // _bFilling keeps the refill from triggering another save or broadcast.
                        FillSettings();
                        break;
                    }
            }
        }

        #region Designer generated code

        private UListViewLabel _uHeaderPanelSettings;
        private UdSettingBackGroudPanel _panelGeneral;
        private UdSettingBackGroudPanel _panelBackground;
        private UdSettingBackGroudPanel _panelAvatar;
        private Label _lbLanguage;
        private UComboBox _comboLanguage;
        private Label _lbSoftwareUpdate;
        private UdButton _butSoftwareUpdate;
        private Label _lbUninstaller;
        private UdButton _butUninstaller;
        private CheckBox _chkRollOver;
        private CheckBox _chkPreviewWindow;
        private ListBox _lstBackgrounds;
        private UdButton _butBackgroundApply;
        private ListBox _lstAvatars;
        private UdButton _butAvatarApply;

        /// <summary>
        /// The label, checkbox, button and list helpers give the controls the shared transparent,
        /// white-text look and fixed sizes used in the settings panels.
        /// </summary>
        private static Label NewLabel(string name, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.BackColor = Color.Transparent;
            label.ForeColor = Color.White;
            label.Location = new Point(x, y);
            label.Name = name;
            return label;
        }

        private static UdButton NewButton(string name, int x, int y)
        {
            UdButton button = new UdButton();
            button.Location = new Point(x, y);
            button.Name = name;
            button.Size = new Size(120, 24);
            return button;
        }

        private static CheckBox NewCheckBox(string name, int x, int y)
        {
            CheckBox check = new CheckBox();
            check.AutoSize = true;
            check.BackColor = Color.Transparent;
            check.ForeColor = Color.White;
            check.Location = new Point(x, y);
            check.Name = name;
            return check;
        }

        /// <summary>
        /// Both lists get the same location because each one sits in its own panel.
        /// </summary>
        private static ListBox NewListBox(string name)
        {
            ListBox list = new ListBox();
            list.Location = new Point(16, 40);
            list.Name = name;
            list.Size = new Size(300, 80);
            return list;
        }

        /// <summary>
        /// Controls docked to the top are laid out from the last added to the first, so adding the
        /// avatar panel first and the header last stacks them as header, general, background,
        /// avatar from the top down.
        /// </summary>
        private void InitializeComponent()
        {
            this._uHeaderPanelSettings = new UListViewLabel();
            this._panelGeneral = new UdSettingBackGroudPanel();
            this._panelBackground = new UdSettingBackGroudPanel();
            this._panelAvatar = new UdSettingBackGroudPanel();
            this._lbLanguage = NewLabel("_lbLanguage", 16, 44);
            this._comboLanguage = new UComboBox();
            this._lbSoftwareUpdate = NewLabel("_lbSoftwareUpdate", 16, 78);
            this._butSoftwareUpdate = NewButton("_butSoftwareUpdate", 200, 74);
            this._lbUninstaller = NewLabel("_lbUninstaller", 16, 110);
            this._butUninstaller = NewButton("_butUninstaller", 200, 106);
            this._chkRollOver = NewCheckBox("_chkRollOver", 16, 140);
            this._chkPreviewWindow = NewCheckBox("_chkPreviewWindow", 16, 166);
            this._lstBackgrounds = NewListBox("_lstBackgrounds");
            this._butBackgroundApply = NewButton("_butBackgroundApply", 330, 40);
            this._lstAvatars = NewListBox("_lstAvatars");
            this._butAvatarApply = NewButton("_butAvatarApply", 330, 40);
            this.SuspendLayout();
            // 
            // _uHeaderPanelSettings
            // 
            this._uHeaderPanelSettings.BackColor = Color.Transparent;
            this._uHeaderPanelSettings.Dock = DockStyle.Top;
            this._uHeaderPanelSettings.Font = new Font("Arial", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._uHeaderPanelSettings.ForeColor = Color.White;
            this._uHeaderPanelSettings.HalfTopArcPaint = true;
            this._uHeaderPanelSettings.Name = "_uHeaderPanelSettings";
            this._uHeaderPanelSettings.Padding = new Padding(10, 8, 0, 0);
            this._uHeaderPanelSettings.Size = new Size(795, 33);
            // 
            // _comboLanguage
            // 
            this._comboLanguage.Location = new Point(200, 40);
            this._comboLanguage.Name = "_comboLanguage";
            this._comboLanguage.Size = new Size(180, 22);
            this._comboLanguage.TitleHeight = 22;
            // 
            // _panelGeneral
            // 
            this._panelGeneral.Controls.AddRange(new Control[] { this._lbLanguage, this._comboLanguage, this._lbSoftwareUpdate, this._butSoftwareUpdate, this._lbUninstaller, this._butUninstaller, this._chkRollOver, this._chkPreviewWindow });
            this._panelGeneral.Dock = DockStyle.Top;
            this._panelGeneral.Name = "_panelGeneral";
            this._panelGeneral.Size = new Size(795, 196);
            // 
            // _panelBackground
            // 
            this._panelBackground.Controls.AddRange(new Control[] { this._lstBackgrounds, this._butBackgroundApply });
            this._panelBackground.Dock = DockStyle.Top;
            this._panelBackground.Name = "_panelBackground";
            this._panelBackground.Size = new Size(795, 130);
            // 
            // _panelAvatar
            // 
            this._panelAvatar.Controls.AddRange(new Control[] { this._lstAvatars, this._butAvatarApply });
            this._panelAvatar.Dock = DockStyle.Top;
            this._panelAvatar.Name = "_panelAvatar";
            this._panelAvatar.Size = new Size(795, 130);
            // 
            // _UPanelSettings
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this._panelAvatar);
            this.Controls.Add(this._panelBackground);
            this.Controls.Add(this._panelGeneral);
            this.Controls.Add(this._uHeaderPanelSettings);
            this.Margin = new Padding(0);
            this.Name = "_UPanelSettings";
            this.Padding = new Padding(0, 0, 5, 0);
            this.Size = new Size(800, 490);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
