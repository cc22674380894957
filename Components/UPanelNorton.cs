/*
 * Shows a promotion panel whose texts come from localization resources and whose language is
 * picked from a drop-down list. Init fills the list with installed languages and selects the
 * configured one. A new selection writes the code into DataPool.AppConfigData, reloads the
 * resource manager and refreshes the labels through InitLanguage. Activate refreshes the same
 * texts each time the panel is shown. Background painting draws a gradient layer behind the
 * picture box and check bar, then a black outline around them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using urDrive.WindowsFormsControlLibrary;
using urDrive.Utility;
using System.Runtime.InteropServices;
using static urDrive.Utility.AppCommon;

namespace urDrive.Components
{
    /// <summary>
    /// Promotion panel with a language picker. Picking a language reloads the resources and the
    /// panel's texts.
    /// </summary>
    public class UPanelNorton : UAppPanelBase
    {
        IContainer components;
        private UdEULATitleBar udEULATitleBar;
        private UdNortonPicbox udNortonPicbox1;
        private Label label1;
        private PictureBox pictureBox1;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label5;
        private Label label6;
        private urDrive.WindowsFormsControlLibrary.ComboBoxView.UComboBox udLanagelist;
        private UdNorthCheckbox udEULANortonCheckBar1;
        protected static Color _clrDarkerBlack = Color.FromArgb(255, 0, 0, 0);
        protected static Color _clrMediumBlack = Color.FromArgb(80, 0, 0, 0);
        protected static Color _clrTransparent = Color.FromArgb(0, 0, 0, 0);
        protected static Pen _semiPenHeaderBorderArc = new Pen(_clrMediumBlack);
        /// <summary>
        /// Pen width for DrawHeaderPanelOutline; a new pen of this width and lineColor is made on
        /// each paint.
        /// </summary>
        int lineWidth = 4;
        Color lineColor = Color.Black;
        /// <summary>
        /// The gradient layer extends this many pixels past the picture box on each side.
        /// </summary>
        int secLayerPadding = 18;

        [DllImport("user32.dll")]
        private static extern long LockWindowUpdate(IntPtr Handle);

        public UPanelNorton()
        {
            this.InitializeComponent();
            // The background gradient and outline are redrawn on every paint, so double buffering
            // keeps them from flickering.
            this.DoubleBuffered = true;

            // Alpha 0 makes this inherited brush fully transparent.
            _semiSmokedLayerBrush = new SolidBrush(Color.FromArgb(0, 0, 0, 0));

            this.IsNeedSmokeLayer = false;
            this.IsBackgroundNeedPadding = false;

            // This runs after InitializeComponent, so it overrides the designer's TitleHeight of
            // 401 and widens the list by 2 pixels.
            udLanagelist.TitleHeight = 25;
            udLanagelist.Width += 2;

            // Attached once, so every later selection change for the panel's lifetime goes through
            // this handler.
            udLanagelist.SelectedValueChanged += new EventHandler(lstDetail_SelectedValueChanged);
        }

        private void lstDetail_SelectedValueChanged(object sender, EventArgs e)
        {

            // The table maps language code to display text: the lookup below indexes it by code
            // and compares its values with the list text.
            Hashtable htInstalledLangages = LocalizationWrapper.InstalledLangages;

            string strLanguageCode = DataPool.AppConfigData.LanguageCode;
            // The configured code must be a key in InstalledLangages. Otherwise the indexer
            // returns null and ToString throws.
            string strLanuageItemText = htInstalledLangages[strLanguageCode].ToString();

            // The list holds display texts, not codes, so the user's pick is known only by its
            // text.
            string strCurentItemText = udLanagelist.Text;

            // Only a different selection changes anything, so reselecting the current language
            // does nothing.
            if (strCurentItemText != strLanuageItemText)
            {
                // Reverse lookup from display text to code. When nothing matches, the current code
                // is kept.
                foreach (string strKey in htInstalledLangages.Keys)
                {
                    // Hashtable enumeration order is unspecified, so if two codes shared one
                    // display text either could be chosen.
                    if ((htInstalledLangages[strKey].ToString() == strCurentItemText))
                    {
                        strLanguageCode = strKey;
                        break;
                    }
                }

                // The code is stored before the resource manager and the labels are reloaded,
                // because neither call is given it.
                DataPool.AppConfigData.LanguageCode = strLanguageCode;
                
                LocalizationWrapper.InitResManagerByLocLanguageCode(false);
                // Runs after the resource manager reload so the labels read texts in the new
                // language.
                this.InitLanguage();
            }

        }

        private void InitLanguage()
        {
            // The check bar refreshes its own texts. label4 and pictureBox1 are not localized.
            this.udEULANortonCheckBar1.InitLanguage();

            label1.Text = LocalizationWrapper.GetLocalizationText("NORTON_PANEL_LABEL1");
            label2.Text = LocalizationWrapper.GetLocalizationText("NORTON_PANEL_LABEL2");
            label3.Text = LocalizationWrapper.GetLocalizationText("NORTON_PANEL_LABEL3");
            // Trim strips leading and trailing whitespace from the two bullet-line resources only.
            label5.Text = LocalizationWrapper.GetLocalizationText("NORTON_PANEL_LABEL5").Trim();
            label6.Text = LocalizationWrapper.GetLocalizationText("NORTON_PANEL_LABEL6").Trim();
        }

        public override void Init(Messenger appLevelMessenger)
        {
            udEULANortonCheckBar1.Init(appLevelMessenger);

            // Clearing first keeps a repeated Init from listing each language twice.
            udLanagelist.Clear();
            // The list follows the order of Constants.ArrLanguageCodes, and codes that are not
            // installed are left out.
            foreach (string languageCode in Constants.ArrLanguageCodes)
            {
                // With codes {"en","fr","de"} and only en and de installed, the list gets the en
                // text, then the de text.
                foreach (System.Collections.DictionaryEntry dictionaryEntry in LocalizationWrapper.InstalledLangages)
                {
                    if (dictionaryEntry.Key.ToString() == languageCode)
                    {
                        udLanagelist.AddItem(dictionaryEntry.Value.ToString());
                        break;
                    }
                }
            }

            // Same precondition as the selection handler: the configured code must be installed.
            string strLanuageItemText = LocalizationWrapper.InstalledLangages[DataPool.AppConfigData.LanguageCode].ToString();
            // If this assignment raises SelectedValueChanged, the handler finds the text equal to
            // the configured language's text and changes nothing.
            udLanagelist.Text = strLanuageItemText;
        }

        public override void OneTimeInit(Messenger appLevelMessenger)
        {
            base.OneTimeInit(appLevelMessenger);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        protected override void OnPaintBackground(PaintEventArgs pe)
        {
            base.OnPaintBackground(pe);
            // The layer covers the picture box plus the check bar, padded 18 on each side. That
            // gives x 31-18=13, y 84-18=66, width 733+36=769 and height 311+92+36=439.
            this.DrawSecondLayer(pe.Graphics, this.udNortonPicbox1.Left - secLayerPadding,
                this.udNortonPicbox1.Top - secLayerPadding,
                this.udNortonPicbox1.Width + secLayerPadding * 2,
                this.udNortonPicbox1.Height + this.udEULANortonCheckBar1.Height + secLayerPadding * 2,
                8);

            // The outline hugs the same area without padding: 734 wide and 311+92+2=405 high,
            // drawn with a 4-pixel pen.
            this.DrawHeaderPanelOutline(pe.Graphics,
                this.udNortonPicbox1.Left,
                this.udNortonPicbox1.Top,
                this.udNortonPicbox1.Width + 1,
                this.udNortonPicbox1.Height + this.udEULANortonCheckBar1.Height + 2,
                3);
        }

        /// <summary>
        /// endY receives a height, not a bottom coordinate. GDIHelper.CreateGraphicsPath builds the
        /// path from the area and radius, and the path is stroked with lineColor and lineWidth.
        /// </summary>
        private void DrawHeaderPanelOutline(Graphics g, int x, int y, int width, int endY, int radius)
        {
            Pen pen = null;

            try
            {
                // A GDI+ pen is centred on the path by default, so the 4-pixel line reaches about
                // 2 pixels to each side of it.
                pen = new Pen(this.lineColor, this.lineWidth);

                System.Drawing.Drawing2D.GraphicsPath path = GDIHelper.CreateGraphicsPath(x, y, width, endY, radius);

                g.DrawPath(pen, path);
            }
            catch
            {
            }
            finally
            {
                // The pen is created on each paint and disposed even if drawing throws. Errors are
                // swallowed so painting continues.
                if (pen != null)
                {
                    pen.Dispose();
                }
            }
        }

        /// <summary>
        /// endY is a height here too. The layer is filled with a vertical gradient from alpha 255
        /// at the top to alpha 120 at the bottom.
        /// </summary>
        private void DrawSecondLayer(Graphics g, int x, int y, int width, int endY,
            int radius)
        {
            // The smoothing mode is restored in finally, so the caller's Graphics keeps its
            // setting even if building or filling the path throws.
            System.Drawing.Drawing2D.SmoothingMode bkSmoothingMode = g.SmoothingMode;

            try
            {
                // second layer 
                System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(
    new Rectangle(x, y, width, endY),
                Color.FromArgb(255, 11, 28, 48),
                Color.FromArgb(120, 11, 100, 120),
                System.Drawing.Drawing2D.LinearGradientMode.Vertical);

                // The path uses the brush's rectangle, so the gradient runs exactly from the top
                // of the layer to its bottom.
                System.Drawing.Drawing2D.GraphicsPath path = GDIHelper.CreateGraphicsPath(x, y, width, endY, radius);

                // Exceptions are swallowed, as in DrawHeaderPanelOutline, so a failed fill does
                // not stop the rest of the paint.
                g.FillPath(brush, path);
            }
            catch
            {
            }
            finally
            {
                g.SmoothingMode = bkSmoothingMode;
            }
        }

        public override void Activate()
        {
            // Texts reload every time the panel is shown, so a language changed elsewhere appears
            // here.
            this.InitLanguage();
        }

        public override string GetName()
        {
            // A fixed name, not looked up through LocalizationWrapper.
            return "NORTON";
        }

        /// <summary>
        /// components is the container made in InitializeComponent and passed to udNortonPicbox1's
        /// constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OnPaintBackground derives its areas from these positions. The picture box spans y 84 to
        /// 395 and the check bar starts at 394, so the two overlap by one pixel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UPanelNorton));
            this.udEULATitleBar = new urDrive.WindowsFormsControlLibrary.UdEULATitleBar();
            this.udNortonPicbox1 = new urDrive.WindowsFormsControlLibrary.UdNortonPicbox(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.udLanagelist = new urDrive.WindowsFormsControlLibrary.ComboBoxView.UComboBox();
            this.udEULANortonCheckBar1 = new urDrive.WindowsFormsControlLibrary.UdNorthCheckbox();
            this.udNortonPicbox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // udEULATitleBar
            // 
            this.udEULATitleBar.BackColor = System.Drawing.Color.Transparent;
            this.udEULATitleBar.ColorComponent_A = 128;
            this.udEULATitleBar.Colorcomponent_B = 0;
            this.udEULATitleBar.Colorcomponent_G = 0;
            this.udEULATitleBar.Colorcomponent_R = 0;
            this.udEULATitleBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.udEULATitleBar.Font = new System.Drawing.Font("Arial", 8.25F);
            this.udEULATitleBar.Location = new System.Drawing.Point(0, 0);
            this.udEULATitleBar.Name = "udEULATitleBar";
            this.udEULATitleBar.Size = new System.Drawing.Size(792, 48);
            this.udEULATitleBar.TabIndex = 1;
            // 
            // udNortonPicbox1
            // 
            this.udNortonPicbox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.udNortonPicbox1.Controls.Add(this.label6);
            this.udNortonPicbox1.Controls.Add(this.label5);
            this.udNortonPicbox1.Controls.Add(this.label4);
            this.udNortonPicbox1.Controls.Add(this.label3);
            this.udNortonPicbox1.Controls.Add(this.label2);
            this.udNortonPicbox1.Controls.Add(this.label1);
            this.udNortonPicbox1.Controls.Add(this.pictureBox1);
            this.udNortonPicbox1.Location = new System.Drawing.Point(31, 84);
            this.udNortonPicbox1.Margin = new System.Windows.Forms.Padding(0);
            this.udNortonPicbox1.Name = "udNortonPicbox1";
            this.udNortonPicbox1.Padding = new System.Windows.Forms.Padding(1);
            this.udNortonPicbox1.Size = new System.Drawing.Size(733, 311);
            this.udNortonPicbox1.TabIndex = 44;
            // 
            // label6
            // 
            this.label6.AutoEllipsis = true;
            this.label6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(79, 267);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(624, 20);
            this.label6.TabIndex = 6;
            this.label6.Text = "• Provides a custom security and performance report with recommendations";
            // 
            // label5
            // 
            this.label5.AutoEllipsis = true;
            this.label5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(79, 243);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(624, 20);
            this.label5.TabIndex = 5;
            this.label5.Text = "• Uncovers viruses and other threats that could lead to identity theft and crashes" +
    "";
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label4.Location = new System.Drawing.Point(50, 208);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(623, 18);
            this.label4.TabIndex = 4;
            this.label4.Text = "_______________________________________________________________________________________________________________________________";
            // 
            // label3
            // 
            this.label3.AutoEllipsis = true;
            this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(222, 160);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(455, 42);
            this.label3.TabIndex = 3;
            this.label3.Text = "Norton PC Checkup is a free tool that helps keep your computer running fast & tro" +
    "uble-free.";
            // 
            // label2
            // 
            this.label2.AutoEllipsis = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(222, 108);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(455, 42);
            this.label2.TabIndex = 2;
            this.label2.Text = "Viruses, spyware and other problems can slow down your computer. Get Norton PC Ch" +
    "eckup now!";
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            this.label1.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(218, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(485, 34);
            this.label1.TabIndex = 1;
            this.label1.Text = "Free! Norton PC Checkup";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(74, 22);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(125, 182);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // udLanagelist
            // 
            this.udLanagelist.BackColor = System.Drawing.Color.Black;
            this.udLanagelist.DropDownPanelWidth = 212;
            this.udLanagelist.Location = new System.Drawing.Point(552, 11);
            this.udLanagelist.Name = "udLanagelist";
            this.udLanagelist.Size = new System.Drawing.Size(212, 37);
            this.udLanagelist.TabIndex = 46;
            this.udLanagelist.TitleGradientEndBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(155)))), ((int)(((byte)(165)))));
            this.udLanagelist.TitleGradientStartingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(177)))), ((int)(((byte)(191)))));
            this.udLanagelist.TitleHeight = 401;
            // 
            // udEULANortonCheckBar1
            // 
            this.udEULANortonCheckBar1.BackColor = System.Drawing.Color.Transparent;
            this.udEULANortonCheckBar1.ColorComponent_A = 0;
            this.udEULANortonCheckBar1.Colorcomponent_B = 0;
            this.udEULANortonCheckBar1.Colorcomponent_G = 0;
            this.udEULANortonCheckBar1.Colorcomponent_R = 0;
            this.udEULANortonCheckBar1.Location = new System.Drawing.Point(31, 394);
            this.udEULANortonCheckBar1.Name = "udEULANortonCheckBar1";
            this.udEULANortonCheckBar1.Size = new System.Drawing.Size(733, 92);
            this.udEULANortonCheckBar1.TabIndex = 47;
            // 
            // UPanelNorton
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::urDrive.Components.Properties.Resources.backgroud_aurora;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.udEULANortonCheckBar1);
            this.Controls.Add(this.udLanagelist);
            this.Controls.Add(this.udNortonPicbox1);
            this.Controls.Add(this.udEULATitleBar);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UPanelNorton";
            this.Size = new System.Drawing.Size(792, 526);
            this.udNortonPicbox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
