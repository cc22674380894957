/*
 * Shows a reusable pop-up banner for one app section at a time: a picture with two texts drawn on
 * it, a coloured caption, four description lines and a link that turns the banner off. GetInstance
 * creates one shared form on the first call and styles it once. On each call it writes the
 * section's content through properties that forward straight to child controls, then calls
 * LabelLayout. LabelLayout measures the widest text line, picks a background panel width from
 * three rules, gives the caption and description labels one shared fixed width with ellipses, and
 * pins the close link to the right. A form resize reruns the same layout, a size change of the
 * first description line restacks the next two lines, and clicking the link hides the banner,
 * stores the off setting and broadcasts it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using urDrive.Components;
using urDrive.WindowsFormsControlLibrary;
using urDrive.Utility;

namespace urDrive.Components
{
    /// <summary>
    /// Pop-up banner reused for every section. GetInstance fills in its picture, coloured headline,
    /// four description lines and the two picture subtitles, then lays them out to fit the longest
    /// text.
    /// </summary>
    public class UdRollOver : UdBalloonBase
    {
        private const int imageSpaceH = 25;
        private const int imageSpaceV = 18;
        /// <summary>
        /// imageWidth and imageHeight set the picture control to 297 by 129 in InitializeComponent,
        /// whatever image is assigned to it later.
        /// </summary>
        private const int imageWidth = 297;
        private const int imageHeight = 129;

        private const int mainInfoLX = 340;
        private const int mainInfoLY = 22;

        private const int subInfoLX = 348;
        private const int subInfoLY = 56;

        private System.ComponentModel.IContainer components;
        private LinkLabel lnkTurnOff;
        private Panel palBackground;
        private Label lblDescription1;
        private Label lblCaption;
        private Label lblDescription3;
        private Label lblDescription2;
        private Label lblDescription4;
        private URollOverPic uRollOverPic1;
        private Image rollOverImage;

        /// <summary>
        /// Starts null and is assigned only inside GetInstance on its first call, so every later
        /// call fills in and returns this same form instead of building a new one.
        /// </summary>
        private static UdRollOver _instance =null ;

        /// <summary>
        /// Releases the designer container along with the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose and only if it exists, but
            // base.Dispose runs in both cases so the form and its child controls are still
            // released.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Windows Form 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lnkTurnOff = new System.Windows.Forms.LinkLabel();
            this.palBackground = new System.Windows.Forms.Panel();
            this.lblDescription4 = new System.Windows.Forms.Label();
            this.lblDescription3 = new System.Windows.Forms.Label();
            this.lblDescription2 = new System.Windows.Forms.Label();
            this.lblDescription1 = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.uRollOverPic1 = new urDrive.Components.URollOverPic();
            this.palBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // lnkTurnOff
            // 
            this.lnkTurnOff.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lnkTurnOff.AutoSize = true;
            this.lnkTurnOff.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.lnkTurnOff.Font = new System.Drawing.Font("Arial", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkTurnOff.LinkColor = System.Drawing.Color.White;
            this.lnkTurnOff.Location = new System.Drawing.Point(614, 15);
            this.lnkTurnOff.Name = "lnkTurnOff";
            this.lnkTurnOff.Size = new System.Drawing.Size(90, 13);
            this.lnkTurnOff.TabIndex = 0;
            this.lnkTurnOff.TabStop = true;
            this.lnkTurnOff.Text = "Turn Off RollOver";
            this.lnkTurnOff.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTurnOff_LinkClicked);
            // 
            // palBackground
            // 
            this.palBackground.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.palBackground.Controls.Add(this.uRollOverPic1);
            this.palBackground.Controls.Add(this.lblDescription4);
            this.palBackground.Controls.Add(this.lblDescription3);
            this.palBackground.Controls.Add(this.lblDescription2);
            this.palBackground.Controls.Add(this.lblDescription1);
            this.palBackground.Controls.Add(this.lblCaption);
            this.palBackground.Location = new System.Drawing.Point(12, 12);
            this.palBackground.Name = "palBackground";
            this.palBackground.Size = new System.Drawing.Size(696, 141);
            this.palBackground.TabIndex = 1;
            // 
            // lblDescription4
            // 
            this.lblDescription4.AutoEllipsis = true;
            this.lblDescription4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(193)))), ((int)(((byte)(192)))));
            this.lblDescription4.Location = new System.Drawing.Point(324, 111);
            this.lblDescription4.Name = "lblDescription4";
            this.lblDescription4.Size = new System.Drawing.Size(372, 16);
            this.lblDescription4.TabIndex = 5;
            this.lblDescription4.Text = "label2";
            // 
            // lblDescription3
            // 
            this.lblDescription3.AutoEllipsis = true;
            this.lblDescription3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(193)))), ((int)(((byte)(192)))));
            this.lblDescription3.Location = new System.Drawing.Point(324, 91);
            this.lblDescription3.Name = "lblDescription3";
            this.lblDescription3.Size = new System.Drawing.Size(368, 16);
            this.lblDescription3.TabIndex = 4;
            this.lblDescription3.Text = "label2";
            // 
            // lblDescription2
            // 
            this.lblDescription2.AutoEllipsis = true;
            this.lblDescription2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(193)))), ((int)(((byte)(192)))));
            this.lblDescription2.Location = new System.Drawing.Point(324, 67);
            this.lblDescription2.Name = "lblDescription2";
            this.lblDescription2.Size = new System.Drawing.Size(372, 16);
            this.lblDescription2.TabIndex = 3;
            this.lblDescription2.Text = "label1";
            // 
            // lblDescription1
            // 
            this.lblDescription1.AutoEllipsis = true;
            this.lblDescription1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(193)))), ((int)(((byte)(192)))));
            this.lblDescription1.Location = new System.Drawing.Point(324, 43);
            this.lblDescription1.Name = "lblDescription1";
            this.lblDescription1.Size = new System.Drawing.Size(368, 16);
            this.lblDescription1.TabIndex = 2;
            this.lblDescription1.Text = "label1";
            this.lblDescription1.SizeChanged += new EventHandler(lblDescription1_SizeChanged);
            // 
            // lblCaption
            // 
            this.lblCaption.AutoEllipsis = true;
            this.lblCaption.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lblCaption.Location = new System.Drawing.Point(314, 11);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(292, 31);
            this.lblCaption.TabIndex = 1;
            this.lblCaption.Text = "lblCaption";
            // 
            // uRollOverPic1
            // 
            this.uRollOverPic1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.uRollOverPic1.Location = new System.Drawing.Point(5, 6);
            this.uRollOverPic1.Name = "uRollOverPic1";
            this.uRollOverPic1.Size = new System.Drawing.Size(imageWidth, imageHeight);
            this.uRollOverPic1.TabIndex = 6;
            // 
            // UdRollOver
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.ClientSize = new System.Drawing.Size(720, 165);
            this.Controls.Add(this.lnkTurnOff);
            this.Controls.Add(this.palBackground);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FrameBottomRight = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.FrameTopLeft = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UdRollOver";
            this.Text = "Form1";
            this.SizeChanged += new System.EventHandler(this.UdRollOver_SizeChanged);
            this.palBackground.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// All construction goes through GetInstance, which styles the form on first use.
        /// </summary>
        public UdRollOver()
        {
            // Has to run before anything else, because every property below forwards to a child
            // control that exists only after this call.
            InitializeComponent();

            // Turns on double buffering so repaints after a relayout do not flicker.
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Returns the one shared banner, filled in for NavigationItem. Because the same form is
        /// reused, every case must assign every text field, including the empty ones. A field left
        /// out would keep the previous section's text.
        /// </summary>
        public static UdRollOver GetInstance(AppPanel NavigationItem)
        {
            System.Threading.Mutex mut = new System.Threading.Mutex();
            mut.WaitOne();
            // Fonts, colours, tail side and placement are set only once. Later calls change only
            // the content.
            if(_instance ==null)
            {
                // A plain construction runs InitializeComponent, so the controls exist before the
                // style setters below forward values to them.
                _instance = new UdRollOver();
                _instance.RoundCorner = false;
                // Caption font. FindMaxLabelSize measures the caption in this font, so a long
                // caption can widen the layout more than a description line with the same number
                // of characters.
                _instance.MainTitleFont = new System.Drawing.Font("Arial", 18.5f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                _instance.SubTitleFont = new System.Drawing.Font("Arial", 9.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // Gives all four description lines the same RGB values that the designer already
                // sets on each description label.
                _instance.SubTitleFontColor = System.Drawing.ColorTranslator.FromHtml("#c0c1c0");
                _instance.tailSide = UdBalloonBase.sdSide.sdBottom;
                _instance.FixBalloonLocation = true;                
                // TopMost is false, so the banner does not stay above other windows.
                _instance.TopMost = false;
            }
            // The close text is fetched again on every call, so it follows the localization in
            // effect at that moment.
            _instance.CloseText = LocalizationWrapper.GetLocalizationText("ROLLOVER_CLOSE_TEXT");

            // Each listed case sets the same nine values: picture, caption colour, caption, the
            // four description lines and the two texts drawn on the picture.
            switch(NavigationItem)
            {
                case AppPanel.AntiVirusArea:
                {
                    // Anti-virus is the only case that fills the fourth description line, and
                    // every other listed case sets SubTitle4 to an empty string.
                    _instance.RollOverImage = urDrive.Components.Properties.Resources.rollover_banner_AntiVirus;
                    _instance.MainTitleFontColor = System.Drawing.Color.FromArgb(255, 193, 34);
                    _instance.MainTitle = LocalizationWrapper.GetLocalizationText("ROLLVOER_ANTI_VIRUS_CAPTION");
                    _instance.SubTitle1 = LocalizationWrapper.GetLocalizationText("ROLLVOER_ANTI_VIRUS_DESCRITPTION1");
                    _instance.SubTitle2 = LocalizationWrapper.GetLocalizationText("ROLLVOER_ANTI_VIRUS_DESCRITPTION2");
                    _instance.SubTitle3 = LocalizationWrapper.GetLocalizationText("ROLLVOER_ANTI_VIRUS_DESCRITPTION3");
                    _instance.SubTitle4 = LocalizationWrapper.GetLocalizationText("ROLLVOER_ANTI_VIRUS_DESCRITPTION4");
                    // The backup case and the Foozkids case reuse this same key for their first
                    // picture text.
                    _instance.SubTitleforNorton = LocalizationWrapper.GetLocalizationText("ROLLVOER_ANTI_VIRUS_FOR_PCSCAN");
                    _instance.SubTitleforBrowse = "";    
                }
                    break;
                case AppPanel.Browser:
                {
                    _instance.RollOverImage = urDrive.Components.Properties.Resources.rollover_banner_Search ;
                    _instance.MainTitleFontColor = System.Drawing.ColorTranslator.FromHtml("#206bae");
                    _instance.MainTitle = LocalizationWrapper.GetLocalizationText("ROLLVOER_BROWSE_CAPTION");
                    _instance.SubTitle1 = LocalizationWrapper.GetLocalizationText("ROLLVOER_BROWSE_DESCRITPTION1");
                    _instance.SubTitle2 = LocalizationWrapper.GetLocalizationText("ROLLVOER_BROWSE_DESCRITPTION2");
                    _instance.SubTitle3 = LocalizationWrapper.GetLocalizationText("ROLLVOER_BROWSE_DESCRITPTION3");
                    _instance.SubTitle4 = "";
                    // The browser's fourth description key is shown on the picture rather than in
                    // a description label. The store case and the three cases after Foozkids reuse
                    // this key for their first picture text.
                    _instance.SubTitleforNorton = LocalizationWrapper.GetLocalizationText("ROLLVOER_BROWSE_DESCRITPTION4");
                    _instance.SubTitleforBrowse = "";
                }
                    break;
                case AppPanel.BackupArea:
                {
                    _instance.RollOverImage = urDrive.Components.Properties.Resources.rollover_banner_BackUp;
                    _instance.MainTitleFontColor = System.Drawing.ColorTranslator.FromHtml("#c63f0f");
                    _instance.MainTitle = LocalizationWrapper.GetLocalizationText("ROLLVOER_BACKUP_CAPTION");
                    _instance.SubTitle1 = LocalizationWrapper.GetLocalizationText("ROLLVOER_BACKUP_DESCRITPTION1");
                    _instance.SubTitle2 = LocalizationWrapper.GetLocalizationText("ROLLVOER_BACKUP_DESCRITPTION2");
                    _instance.SubTitle3 = LocalizationWrapper.GetLocalizationText("ROLLVOER_BACKUP_DESCRITPTION3");
                    _instance.SubTitle4 = ""; 
                    _instance.SubTitleforNorton = LocalizationWrapper.GetLocalizationText("ROLLVOER_ANTI_VIRUS_FOR_PCSCAN");
                    // Backup is the only case that sets both picture texts. It reuses one key from
                    // the anti-virus case and one from the browser case.
                    _instance.SubTitleforBrowse = LocalizationWrapper.GetLocalizationText("ROLLVOER_BROWSE_DESCRITPTION4");
                }
                    break;
                case AppPanel.Games:
                {
                    _instance.RollOverImage = urDrive.Components.Properties.Resources.rollover_banner_Games;
                    _instance.MainTitleFontColor = System.Drawing.ColorTranslator.FromHtml("#9a35ff");
                    _instance.MainTitle = LocalizationWrapper.GetLocalizationText("ROLLVOER_GAMES_CAPTION");
                    _instance.SubTitle1 = LocalizationWrapper.GetLocalizationText("ROLLVOER_GAMES_DESCRITPTION1");
                    _instance.SubTitle2 = LocalizationWrapper.GetLocalizationText("ROLLVOER_GAMES_DESCRITPTION2");
                    _instance.SubTitle3 = LocalizationWrapper.GetLocalizationText("ROLLVOER_GAMES_DESCRITPTION3");
                    _instance.SubTitle4 = "";
                    // Games and Music leave both picture texts empty.
                    _instance.SubTitleforNorton = "";
                    _instance.SubTitleforBrowse = "";    
                }
                    break;
                case AppPanel.Music:
                {
                    _instance.RollOverImage = urDrive.Components.Properties.Resources.rollover_banner_Music;
                    // Here the caption is set before its colour. The order does not matter,
                    // because both only write to lblCaption.
                    _instance.MainTitle = LocalizationWrapper.GetLocalizationText("ROLLVOER_MUSIC_CAPTION");
                    _instance.MainTitleFontColor = System.Drawing.ColorTranslator.FromHtml("#8eac00");
                    _instance.SubTitle1 = LocalizationWrapper.GetLocalizationText("ROLLVOER_MUSIC_DESCRITPTION1");
                    _instance.SubTitle2 = LocalizationWrapper.GetLocalizationText("ROLLVOER_MUSIC_DESCRITPTION2");
                    _instance.SubTitle3 = LocalizationWrapper.GetLocalizationText("ROLLVOER_MUSIC_DESCRITPTION3");
                    _instance.SubTitle4 = "";
                    _instance.SubTitleforNorton = "";
                    _instance.SubTitleforBrowse = "";    
                }
                    break;
                case AppPanel.Store:
                {
                    _instance.RollOverImage = urDrive.Components.Properties.Resources.rollover_banner_Store;
                    _instance.MainTitleFontColor = System.Drawing.ColorTranslator.FromHtml("#c6232a");
                    _instance.MainTitle = LocalizationWrapper.GetLocalizationText("ROLLVOER_APPSTORE_CAPTION");
                    _instance.SubTitle1 = LocalizationWrapper.GetLocalizationText("ROLLVOER_APPSTORE_DESCRITPTION1");
                    _instance.SubTitle2 = LocalizationWrapper.GetLocalizationText("ROLLVOER_APPSTORE_DESCRITPTION2");
                    _instance.SubTitle3 = LocalizationWrapper.GetLocalizationText("ROLLVOER_APPSTORE_DESCRITPTION3");
                    _instance.SubTitle4 = "";
                    _instance.SubTitleforNorton = LocalizationWrapper.GetLocalizationText("ROLLVOER_BROWSE_DESCRITPTION4");;
                    _instance.SubTitleforBrowse = "";    
                }
                    break;
                case AppPanel.Foozkids:
                {
                    _instance.RollOverImage = urDrive.Components.Properties.Resources.rollover_banner_FoozKids;
                    // Uses the same caption colour as the store case.
                    _instance.MainTitleFontColor = System.Drawing.ColorTranslator.FromHtml("#c6232a");
                    _instance.MainTitle = LocalizationWrapper.GetLocalizationText("ROLLVOER_FOOZKIDS_CAPTION");
                    _instance.SubTitle1 = LocalizationWrapper.GetLocalizationText("ROLLVOER_FOOZKIDS_DESCRITPTION1");
                    _instance.SubTitle2 = LocalizationWrapper.GetLocalizationText("ROLLVOER_FOOZKIDS_DESCRITPTION2");
                    _instance.SubTitle3 = LocalizationWrapper.GetLocalizationText("ROLLVOER_FOOZKIDS_DESCRITPTION3");
                    _instance.SubTitle4 = "";
                    _instance.SubTitleforNorton = LocalizationWrapper.GetLocalizationText("ROLLVOER_ANTI_VIRUS_FOR_PCSCAN");
                    _instance.SubTitleforBrowse = "";    
                }
                    break;

                case AppPanel.Facebook:
                    {
                        _instance.RollOverImage = urDrive.Components.Properties.Resources.rollover_banner_Facebook;
                        _instance.MainTitleFontColor = System.Drawing.ColorTranslator.FromHtml("#3b5998");
                        _instance.MainTitle = LocalizationWrapper.GetLocalizationText("ROLLVOER_FACEBOOK_CAPTION");
                        _instance.SubTitle1 = LocalizationWrapper.GetLocalizationText("ROLLVOER_FACEBOOK_DESCRITPTION1");
                        _instance.SubTitle2 = LocalizationWrapper.GetLocalizationText("ROLLVOER_FACEBOOK_DESCRITPTION2");
                        _instance.SubTitle3 = LocalizationWrapper.GetLocalizationText("ROLLVOER_FACEBOOK_DESCRITPTION3");
                        _instance.SubTitle4 = "";
                        _instance.SubTitleforNorton = LocalizationWrapper.GetLocalizationText("ROLLVOER_BROWSE_DESCRITPTION4");;
                        _instance.SubTitleforBrowse = "";    
                    }
                    break;
                case AppPanel.Twitter:
                    {
                        _instance.RollOverImage = urDrive.Components.Properties.Resources.rollover_banner_Twitter;
                        _instance.MainTitleFontColor = System.Drawing.ColorTranslator.FromHtml("#28d7ff");
                        _instance.MainTitle = LocalizationWrapper.GetLocalizationText("ROLLVOER_TWITTER_CAPTION");
                        _instance.SubTitle1 = LocalizationWrapper.GetLocalizationText("ROLLVOER_TWITTER_DESCRITPTION1");
                        _instance.SubTitle2 = LocalizationWrapper.GetLocalizationText("ROLLVOER_TWITTER_DESCRITPTION2");
                        _instance.SubTitle3 = LocalizationWrapper.GetLocalizationText("ROLLVOER_TWITTER_DESCRITPTION3");
                        _instance.SubTitle4 = "";
                        _instance.SubTitleforNorton = LocalizationWrapper.GetLocalizationText("ROLLVOER_BROWSE_DESCRITPTION4"); ;
                        _instance.SubTitleforBrowse = "";
                    }
                    break;
                case AppPanel.Youtube:
                    {
                        _instance.RollOverImage = urDrive.Components.Properties.Resources.rollover_banner_Youtube;
                        // ColorTranslator.FromHtml also accepts a colour name, so "White" works
                        // here as well as the hex strings in the other cases.
                        _instance.MainTitleFontColor = System.Drawing.ColorTranslator.FromHtml("White");
                        _instance.MainTitle = LocalizationWrapper.GetLocalizationText("ROLLVOER_YOUTUBE_CAPTION");
                        _instance.SubTitle1 = LocalizationWrapper.GetLocalizationText("ROLLVOER_YOUTUBE_DESCRITPTION1");
                        _instance.SubTitle2 = LocalizationWrapper.GetLocalizationText("ROLLVOER_YOUTUBE_DESCRITPTION2");
                        _instance.SubTitle3 = LocalizationWrapper.GetLocalizationText("ROLLVOER_YOUTUBE_DESCRITPTION3");
                        _instance.SubTitle4 = "";
                        _instance.SubTitleforNorton = LocalizationWrapper.GetLocalizationText("ROLLVOER_BROWSE_DESCRITPTION4"); ;
                        _instance.SubTitleforBrowse = "";
                    }
                    break;
                // An unlisted value leaves the previous section's content in place. It is still
                // laid out again below.
                default :
                    break;
            }

            // Must run after the texts and fonts are set, because the widths are measured from the
            // current text.
            _instance.LabelLayout();

            mut.Close();
            // GetInstance never calls Show itself, so the returned form appears only if the caller
            // shows it.
            return _instance;
        }

        private void getRollOverContent()
        {

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        #region 属性
        /// <summary>
        /// 图像预留位置
        /// </summary>
        public Image RollOverImage
        {
            // The picture is stored as the background image of the picture control.
            get { return uRollOverPic1.BackgroundImage; }
            // Replaces the picture control's background image directly. Nothing is laid out again,
            // and the image plays no part in the width calculation.
            set { uRollOverPic1.BackgroundImage = value; }
        }

        /// <summary>
        /// 主标题颜色
        /// </summary>
        public Color MainTitleFontColor
        {
            get { return lblCaption.ForeColor; }
            // Changes only the caption's colour. The description lines get theirs from
            // SubTitleFontColor.
            set { lblCaption.ForeColor = value; }
        }


        /// <summary>
        /// 主标题字体格式
        /// </summary>
        public Font MainTitleFont
        {
            get { return lblCaption.Font; }
            // A new font does not trigger a relayout. The caption's measured width changes only
            // the next time LabelLayout runs, from GetInstance or a form resize.
            set { lblCaption.Font = value; }
        }

        /// <summary>
        /// 主标题
        /// </summary>
        public string MainTitle
        {
            get { return lblCaption.Text; }
            // Like every text setter here, this only writes the label. A caller outside
            // GetInstance must call LabelLayout afterwards, or the labels keep widths measured
            // from the old text.
            set { lblCaption.Text = value; }
        }

        /// <summary>
        /// 子标题颜色
        /// </summary>
        public Color SubTitleFontColor
        {
            // Only the first line is read back. The setter gives all four lines the same colour,
            // so this matches as long as colour is set through this property.
            get { return lblDescription1.ForeColor; }
            set 
            { 
                lblDescription1.ForeColor = value;
                lblDescription2.ForeColor = value;
                lblDescription3.ForeColor = value;
                lblDescription4.ForeColor = value;
            }
        }


        /// <summary>
        /// 子标题字体格式
        /// </summary>
        public Font SubTitleFont
        {
            // As with the colour, all four lines share one font, and the first line's font is
            // returned.
            get { return lblDescription1.Font; }
            set 
            { 
                lblDescription1.Font = value;
                lblDescription2.Font = value;
                lblDescription3.Font = value;
                lblDescription4.Font = value;
            }
        }


        /// <summary>
        /// 子标题1
        /// </summary>
        public string SubTitle1
        {
           get { return lblDescription1.Text; }
           set { lblDescription1.Text = value; }
        }

        /// <summary>
        /// 子标题2
        /// </summary>
        public string SubTitle2
        {
            get { return lblDescription2.Text; }
            set { lblDescription2.Text = value; }
        }

        /// <summary>
        /// 子标题3
        /// </summary>
        public string SubTitle3
        {
            get { return lblDescription3.Text; }
            set { lblDescription3.Text = value; }
        }

        /// <summary>
        /// 子标题4
        /// </summary>
        public string SubTitle4
        {
            get { return lblDescription4.Text; }
            set { lblDescription4.Text = value; }
        }

        /// <summary>
        /// Text shown on the picture control itself rather than in the description labels. Sections
        /// without it assign an empty string.
        /// </summary>
        public string SubTitleforNorton
        {
            get { return uRollOverPic1.SubTitleNorton; }
            // Forwards to the picture control, which draws this text itself, and FindMaxLabelSize
            // does not measure it.
            set { uRollOverPic1.SubTitleNorton = value; }
        }

        /// <summary>
        /// Second text drawn by the picture control. Backup is the only section that gives it a
        /// non-empty value, and all other listed sections clear it.
        /// </summary>
        public string SubTitleforBrowse
        {
            get { return uRollOverPic1.SubTitleBrowse; }
            set { uRollOverPic1.SubTitleBrowse = value; }
        }

        /// <summary>
        /// Text of the turn-off link. GetInstance rewrites it on every call, and ResetLinkLabelSize
        /// fits the link's width to it during LabelLayout.
        /// </summary>
        public string CloseText
        {
            get { return this.lnkTurnOff.Text; }
            set { this.lnkTurnOff.Text = value; }
        }
        #endregion

        /// <summary>
        /// Hides the banner first, then stores the "off" state as the string form of
        /// RollOverState.False. It then tells other listeners through the app-level messenger,
        /// passing false. Any exception is swallowed, so the click never raises out of the handler.
        /// </summary>
        private void lnkTurnOff_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                 
                // Hiding comes first, so the banner is already gone if the config write or the
                // notification below throws and the exception is swallowed.
                Hide();

                //设置关闭向导模式
                urDrive.Utility.AppCommon.DataPool.AppConfigData.RollOverSetting = RollOverState.False.ToString();
                urDrive.Utility.AppCommon.mAppLevelMessenger.NotifyColleagues(
                    "URDRIVE_APPSETTING_ROLLBACK", new object[] { false });
                
            }
            catch { }

        }

        /// <summary>
        /// The panel and label widths depend on this.Width, so they are recomputed whenever the
        /// form is resized.
        /// </summary>
        private void UdRollOver_SizeChanged(object sender, EventArgs e)
        {
            // LabelLayout changes the panel and label sizes and the link's position but never the
            // form's own size, so this handler does not trigger itself again.
            LabelLayout();
        }

        #region LabelLayout
        /// <summary>
        /// 排版
        /// </summary>
        public void LabelLayout()
        {
            // Widths the form keeps free on each side when the content is wide. The 224 below is
            // the room taken before the text column.
            int rightSpace = 60;
            // rightSpace is part of every width rule, while leftSpace takes part only in the
            // second and third rules.
            int leftSpace = 90;

            // The text column is the longest measured line plus 50 pixels.
            int newWidth = FindMaxLabelSize() + 50 ;
            int nLayoutWidth = 224 + newWidth;

            
            // Three width rules. Example with a form width of 720 and longest text of 300:
            // newWidth is 350 and nLayoutWidth is 574. Since 574 + 60 < 718, the panel stays at
            // 718 with Left = (720 - 718) / 2 = 1.
            if (nLayoutWidth + rightSpace < 718)
            {
                palBackground.Width = 718;
                palBackground.Left = (this.Width - palBackground.Width) / 2;
            }
            else if (nLayoutWidth + rightSpace + leftSpace < this.Width)
            {
                // Middle rule, for content wider than the minimum panel that still fits the form.
                // With a form width of 1000 and longest text 500, newWidth is 550 and nLayoutWidth
                // is 774. Since 834 is not below 718 but 924 is below 1000, the panel becomes 834
                // wide with Left (1000 - 834) / 2 = 83.
                palBackground.Width = nLayoutWidth + rightSpace;
                palBackground.Left = (this.Width - palBackground.Width) / 2;
            }
            else
            {
                // Last rule, for content too wide for the form. With a form width of 720 and
                // longest text 500, 924 is not below 720, so the panel becomes 630 wide with Left
                // 45 and the column is cut to 720 - 224 - 60 - 90 = 346.
                palBackground.Width = this.Width - leftSpace;
                palBackground.Left = (this.Width - palBackground.Width) / 2;

                // Only this rule shrinks newWidth. In the other two rules the labels keep the
                // measured width even when the panel is wider.
                newWidth = this.Width - 224 - rightSpace - leftSpace;
            }
            // Labels get 47 less than the column, so 426 gives 379 and 350 gives 303.
            SetLabelWidth(newWidth - 47);
            // The link is fitted and right-aligned on every layout pass, because its text is
            // rewritten on each GetInstance call.
            ResetLinkLabelSize();

            
        }

        /// <summary>
        /// 设定label宽度大小并设定为自动伸缩
        /// </summary>
        /// <param name="newWidth"></param>
        private void SetLabelWidth(int newWidth)
        {
            // AutoSize is turned off so the fixed width holds, and text that does not fit ends in
            // an ellipsis instead of widening the label.
            lblDescription1.Width = newWidth;
            lblDescription1.AutoSize = false;
            lblDescription1.AutoEllipsis = true;
            lblDescription2.Width = newWidth;
            lblDescription2.AutoSize = false;
            lblDescription2.AutoEllipsis = true;
            lblDescription3.Width = newWidth;
            lblDescription3.AutoSize = false;
            lblDescription3.AutoEllipsis = true;
            lblDescription4.Width = newWidth;
            lblDescription4.AutoSize = false;
            lblDescription4.AutoEllipsis = true;

            // The caption shares the description width even though it starts further left.
            lblCaption.Width = newWidth;
            lblCaption.AutoSize = false;
            lblCaption.AutoEllipsis = true;
        }

        /// <summary>
        /// 判断Label中最长内容的label的长度
        /// </summary>
        /// <returns></returns>
        private int FindMaxLabelSize()
        {
            // Takes the widest of the four description lines and the caption, each measured in its
            // own font. TextFormatFlags.SingleLine does not word-wrap (Mono wraps Default at the
            // label's width), so each width is the single-line text width. An empty line measures 0
            // and does not raise the maximum.
            int maxWidth = 0;
            Size tempSize = TextRenderer.MeasureText(
                SubTitle1,
                lblDescription1.Font,
                lblDescription1.Size,
                TextFormatFlags.SingleLine);
            // The first measurement seeds the maximum, and each later line replaces it only if it
            // is strictly wider.
            maxWidth = tempSize.Width;

            tempSize = TextRenderer.MeasureText(
                SubTitle2,
                lblDescription2.Font,
                lblDescription2.Size,
                TextFormatFlags.SingleLine);
            maxWidth = tempSize.Width > maxWidth ? tempSize.Width : maxWidth;


            tempSize = TextRenderer.MeasureText(
                SubTitle3,
                lblDescription3.Font,
                lblDescription3.Size,
                TextFormatFlags.SingleLine);
            maxWidth = tempSize.Width > maxWidth ? tempSize.Width : maxWidth;

            tempSize = TextRenderer.MeasureText(
                SubTitle4,
                lblDescription4.Font,
                lblDescription4.Size,
                TextFormatFlags.SingleLine);
            maxWidth = tempSize.Width > maxWidth ? tempSize.Width : maxWidth;


            // The caption is measured last, in lblCaption's font. GetInstance sets that font to
            // 18.5pt bold, against 9.25pt bold for the description lines.
            tempSize = TextRenderer.MeasureText(
                MainTitle,
                lblCaption.Font,
                lblCaption.Size,
                TextFormatFlags.SingleLine);
            maxWidth = tempSize.Width > maxWidth ? tempSize.Width : maxWidth;

            // The result is in pixels. If every text is empty it is 0, which makes newWidth 50 and
            // nLayoutWidth 274, so the first rule applies and the panel stays 718 wide.
            return maxWidth;
        }

        /// <summary>
        /// reset label's size
        /// </summary>
        private void ResetLinkLabelSize()
        {
            // Sizes the close link to its current text.
            SetLabelSize(lnkTurnOff, CloseText, lnkTurnOff.Font, lnkTurnOff.Size);
        }

        /// <summary>
        /// 重设标签大小符合文字显示
        /// </summary>
        /// <param name="label">Label</param>
        /// <param name="str">文字</param>
        /// <param name="font">字体</param>
        /// <param name="size">控件大小</param>
        private void SetLabelSize(Label label, string str, Font font, Size pSz)
        {
            Size tempSize = label.Size;
            tempSize = TextRenderer.MeasureText(
                str,
                font,
                pSz,
                TextFormatFlags.SingleLine);
            // The label gets 20 extra pixels of width and is placed so its right edge meets
            // this.Width. Example with text width 90 and form width 720: Width 110, Left 610,
            // right edge 720.
            label.Width = tempSize.Width + 20;
            label.Left = this.Width - tempSize.Width - 20;
            // AutoSize is turned off so the computed width stays fixed instead of being
            // recalculated from the text.
            label.AutoSize = false;
            label.AutoEllipsis = true;
        }
        #endregion

        #region lblDescription1_SizeChanged
        private void lblDescription1_SizeChanged(object sender, EventArgs e)
        {
            lblDescription2.Top = lblDescription1.Location.Y + lblDescription1.Height + 7;
            lblDescription3.Top = lblDescription2.Location.Y + lblDescription2.Height + 7;            
        }
        #endregion

        /// <summary>
        /// 让RollOver 窗口获得焦点，这样其他窗口就不会失去焦点（导致界面切换）
        /// </summary>
        /// <param name="e"></param>
        protected override void OnActivated(EventArgs e)
        {
            // The base call raises the Activated event for any handlers before focus moves into
            // the panel.
            base.OnActivated(e);
            // Moves focus into the panel on activation so it does not land on lnkTurnOff, the
            // first tab stop.
            palBackground.Focus();
        }
    }
}
