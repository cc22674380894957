/*
 * A user control that shows one of six icon images, chosen by which app panel it stands for and
 * whether it is selected. Setting either property immediately reloads the background image. The
 * constructor runs the designer layout first and then picks the icon, so the designer's banner
 * image never remains visible.
 */
#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary.Properties;

#endregion

namespace urDrive.WindowsFormsControlLibrary
{
    public class UPreviewItem : UserControl
    {
        #region Public Methods

        public bool IsSelected
        {
            get { return _isSelected; }
            // Reloads the image on every assignment, even when the value is unchanged.
            set { _isSelected = value; LoadImagebyModule(); }
        }

      

        #endregion
        public AppPanel AppPanel
        {
            get { return _appPanel; }
            // Changing the panel swaps the icon pair while keeping the current selection state.
            set { _appPanel = value; LoadImagebyModule(); }
        }

        /// <summary>
        /// Defaults to Upload, so a new control shows icon_1_1 until configured.
        /// </summary>
        AppPanel _appPanel = AppPanel.Upload;

        #region Private

        private bool _isSelected;      

        /// <summary>
        /// Standard Init Function
        /// </summary>
        public UPreviewItem()
        {
            InitializeComponent();
            // Must come after InitializeComponent, which sets the rollover banner as background;
            // this call replaces it with the default panel's icon.
            LoadImagebyModule();
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Each panel has an image pair, where the _2 image is used when selected and the _1 image
        /// otherwise; for example, a selected Templates panel gets icon_3_2. A panel value not
        /// listed leaves the current image as it is.
        /// </summary>
        private void LoadImagebyModule()
        {
            switch (_appPanel)
            {
                case AppPanel.Upload:
                    this.BackgroundImage = _isSelected ? Resources.icon_1_2 : Resources.icon_1_1;
                    break;
                case AppPanel.Injection:
                    this.BackgroundImage = _isSelected ? Resources.icon_2_2 : Resources.icon_2_1;
                    break;
                case AppPanel.Templates:
                    this.BackgroundImage = _isSelected ? Resources.icon_3_2 : Resources.icon_3_1;
                    break;
                case AppPanel.ReInstall:
                    this.BackgroundImage = _isSelected ? Resources.icon_4_2 : Resources.icon_4_1;
                    break;
                case AppPanel.DriveMap:
                    this.BackgroundImage = _isSelected ? Resources.icon_5_2 : Resources.icon_5_1;
                    break;
                case AppPanel.Preferences:
                    this.BackgroundImage = _isSelected ? Resources.icon_6_2 : Resources.icon_6_1;
                    break;
            }
        }

        #endregion

        #region Clean up

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check matters because InitializeComponent does not assign components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Win Form Designer Control

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UPreviewItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 11F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.rollover_banner_1;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "UPreviewContent";
            this.Size = new System.Drawing.Size(729, 219);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
