/*
 * Shows a title, a description and a green button at fixed positions over a stretched background
 * image. The texts come from lauguageChange, which picks a label key and a content text by the
 * current AppPanel value and reads them through LocalizationWrapper; setting AppPanel alone
 * changes nothing on screen.
 */
using System.Drawing;
using System.Windows.Forms;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// The large preview of the welcome screen: the name and description of the feature its
    /// AppPanel names (the six previews in UPanelWelcome's Tag order: anti-virus, browse, back up,
    /// kids, games, store) and the "Get started" button.
    /// </summary>
    public class UPreviewContent : UserControl
    {
        public UdButton butStarted;
        private Label _lblTitle;
        private Label _lblContent;
        /// <summary>
        /// BACKUP matches no case in lauguageChange, so until AppPanel is set to another value the
        /// anti-virus texts are shown.
        /// </summary>
        private AppPanel _appPanel = AppPanel.BACKUP;

        public UPreviewContent()
        {
            this.DoubleBuffered = true;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            _lblTitle = new Label();
            _lblTitle.BackColor = Color.Transparent;
            _lblTitle.ForeColor = Color.DeepSkyBlue;
            _lblTitle.Font = new Font("Arial", 16F, FontStyle.Bold);
            // Labels made in code do not size themselves, so the texts wrap inside these fixed
            // bounds and are cut off past them.
            _lblTitle.SetBounds(20, 20, 680, 32);
            _lblContent = new Label();
            _lblContent.BackColor = Color.Transparent;
            _lblContent.ForeColor = Color.White;
            _lblContent.Font = new Font("Arial", 10F);
            _lblContent.SetBounds(20, 60, 680, 100);
            butStarted = new UdButton();
            butStarted.ButtonStyle = UdButton.BackgroundColorStyle.Green;
            butStarted.SetBounds(560, 172, 150, 32);
            this.Controls.Add(_lblTitle);
            this.Controls.Add(_lblContent);
            this.Controls.Add(butStarted);
        }

        public AppPanel AppPanel
        {
            get { return _appPanel; }
            // Call lauguageChange after setting this so the new feature's texts appear.
            set { _appPanel = value; }
        }

        /// <summary>
        /// Reads the texts of the current feature in the current language.
        /// </summary>
        public void lauguageChange()
        {
            // The anti-virus texts are the default for any value without its own case.
            string strLabel = Constants.URDRIVE_WELCOMEPANEL_ANTIVIRUS_LABEL;
            string strContent = LocalizationWrapper.GetLocalizationText(Constants.URDRIVE_WELCOMEPANEL_ANTIVIRUS_CONTENT);
            switch (_appPanel)
            {
                case AppPanel.MEDIA:
                    // Each case stores the label as a key, translated once after the switch, while
                    // the content is translated inside the case.
                    strLabel = Constants.URDRIVE_WELCOMEPANEL_BROWSE_LABEL;
                    // The browse description is two localized parts joined by one space.
                    strContent = LocalizationWrapper.GetLocalizationText(Constants.URDRIVE_WELCOMEPANEL_BROWSE_CONTENT_1) + " "
                        + LocalizationWrapper.GetLocalizationText(Constants.URDRIVE_WELCOMEPANEL_BROWSE_CONTENT_2);
                    break;
                case AppPanel.UPAYDRIVE:
                    strLabel = Constants.URDRIVE_WELCOMEPANEL_BACKUP_LABEL;
                    strContent = LocalizationWrapper.GetLocalizationText(Constants.URDRIVE_WELCOMEPANEL_BACKUP_CONTENT);
                    break;
                case AppPanel.HIDE_DRIVE:
                    strLabel = Constants.URDRIVE_WELCOMEPANEL_FOOZKIDS_LABEL;
                    strContent = LocalizationWrapper.GetLocalizationText(Constants.URDRIVE_WELCOMEPANEL_FOOZKIDS_CONTENT);
                    break;
                case AppPanel.LOCK:
                    strLabel = Constants.URDRIVE_WELCOMEPANEL_GAMES_LABEL;
                    strContent = LocalizationWrapper.GetLocalizationText(Constants.URDRIVE_WELCOMEPANEL_GAMES_CONTENT);
                    break;
                case AppPanel.DESKTOP_DRAG_TO_SHRED:
                    strLabel = Constants.URDRIVE_WELCOMEPANEL_STORE_LABEL;
                    strContent = LocalizationWrapper.GetLocalizationText(Constants.URDRIVE_WELCOMEPANEL_STORE_CONTENT);
                    break;
            }
            _lblTitle.Text = LocalizationWrapper.GetLocalizationText(strLabel);
            _lblContent.Text = strContent;
            // The button's text is read again on each call so that it follows the language too.
            butStarted.Text = LocalizationWrapper.GetLocalizationText(Constants.WELCOME_STARTE);
        }
    }
}
