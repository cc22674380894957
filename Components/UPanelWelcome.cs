/*
 * Builds the welcome screen: a language picker, a banner, a row of six preview items that choose
 * what the preview area shows, and a learn-more link. A 5000 ms timer, started in the constructor,
 * rotates the selection through the items by their Tag index until the user clicks one. Init fills
 * the language list from the installed languages. Picking another name stores its code,
 * reinitialises localization and re-reads the visible texts, which Activate also does. The Get
 * Started button sends a message on the app-level messenger that all panels share.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;
using urDrive.Business;

using urDrive.Components.Properties;
using System.Resources;
using urDrive.WindowsFormsControlLibrary.ComboBoxView;

namespace urDrive.Components
{
	public class UPanelWelcome : UAppPanelBase
	{
		/// <summary>
		/// Owns the timer, so Dispose releases it with this container.
		/// </summary>
		private IContainer components;
		private UdComboBox udComboBox1;
		private UComboBox udLanagelist;
		private UdWelcomePanel panel1;
		private UdWelcomePanel panel2;
		private UdWelcomePanel panel3;
		private UdWelcomePanel panel4;
		private UPreviewContent uPreviewContent1;
		private UPreviewItem uPreviewItem1;
		private UPreviewItem uPreviewItem2;
		private UPreviewItem uPreviewItem3;
		private UPreviewItem uPreviewItem4;
		private UPreviewItem uPreviewItem5;
		private UPreviewItem uPreviewItem6;
		private System.Windows.Forms.Timer timer1;
		private UdWelcomePanel udWelcomePanel1;
		private Label label1;
		private Label lbLearnMore;
		private Label lbFeaturesChange;

		public UPanelWelcome( )
		{
			InitializeComponent( );

			// Paints the panel off-screen first and then shows the finished frame.
			DoubleBuffered = true;

			// Choosing a language in the list runs the handler that switches the app's language.
			udLanagelist.SelectedValueChanged += new EventHandler( lstDetail_SelectedValueChanged );
			// Runs after InitializeComponent, so these values replace the designer's TitleHeight
			// and width.
			udLanagelist.TitleHeight = 25;
			udLanagelist.Width += 2;

			AttachEvents( );

			// Rotation starts when the panel is constructed, before Init runs.
			timer1.Start( );

			// butStarted belongs to uPreviewContent1; its click broadcasts the get-started
			// message.
			this.uPreviewContent1.butStarted.Click += new EventHandler(_pictureBoxStart_Click);
		}
         
        private void AttachEvents()
        {
			// LockWindowUpdate stops this window from redrawing while the handlers are attached,
			// and passing IntPtr.Zero releases the lock. Reading Handle creates the window if it
			// does not exist yet.
			Win32API.LockWindowUpdate( this.Handle );
			// Only UPreviewItem children get the click handler, so lbFeaturesChange is skipped.
			foreach ( Control ct in panel4.Controls )
			{
                        if (ct is UPreviewItem)
                                ct.Click += new EventHandler(ct_Click);
			}
			Win32API.LockWindowUpdate( IntPtr.Zero );
		}

		/// <summary>
		/// Items are matched by Name, so Names must be unique. Stopping the timer ends automatic
		/// rotation once the user picks a feature.
		/// </summary>
		void ct_Click( object sender, EventArgs e )
		{
			UPreviewItem ct = sender as UPreviewItem;
			UPreviewItem tmp = null;

			foreach ( Control control in panel4.Controls )
			{
				if ( control is UPreviewItem )
				{
					tmp = control as UPreviewItem;
					// Every other preview item is cleared and then the clicked one is set, so
					// exactly one stays selected.
					if ( ct.Name != control.Name )
					{
						tmp.IsSelected = false;
					}
				}
			}
			ct.IsSelected = true;
			uPreviewContent1.AppPanel = ct.AppPanel;
			// lauguageChange follows every AppPanel change, here, in timer1_Tick and in Activate.
			uPreviewContent1.lauguageChange( );

			timer1.Stop( );
		}
          
        public override void Init(Messenger appLevelMessenger)
        {
			// Stored in a static field of UAppPanelBase, so every panel shares it.
			UAppPanelBase.mAppLevelMessenger = appLevelMessenger;

			// Clearing first keeps repeated Init calls from adding duplicate entries.
			udLanagelist.Clear( );

			// Lists languages in Constants.ArrLanguageCodes order. Codes that are not installed
			// are skipped.
			foreach ( string sLanguageCode in Constants.ArrLanguageCodes )
			{
				// Keys in InstalledLangages are language codes and values are display names; only
				// the names go into the list.
				foreach ( DictionaryEntry de in LocalizationWrapper.InstalledLangages )
				{
					if ( de.Key.ToString( ) == sLanguageCode )
					{
						udLanagelist.AddItem( de.Value.ToString( ) );
						break;
					}
				}
			}

			// The configured LanguageCode must be a key of InstalledLangages. The Hashtable
			// indexer returns null for a missing key, and ToString would then throw.
			string sCurrentLanguageName = LocalizationWrapper.InstalledLangages[AppCommon.DataPool.AppConfigData.LanguageCode].ToString( );

			// If setting Text raises SelectedValueChanged, the handler changes nothing because the
			// name matches the current language's.
			udLanagelist.Text = sCurrentLanguageName;

            lbLearnMore.Text = LocalizationWrapper.GetLocalizationText("WELCOME_MORE");
            lbFeaturesChange.Text = LocalizationWrapper.GetLocalizationText("URDRIVE_WELCOMEPANEL_FEATURESCAHNGEDWITHOUTNOTIC");
 
		}

		void lstDetail_SelectedValueChanged( object sender, EventArgs e )
		{
			Hashtable langages = LocalizationWrapper.InstalledLangages;
			string sLanguageCode = AppCommon.DataPool.AppConfigData.LanguageCode;
			// As in Init, the stored code must be a key of InstalledLangages.
			string strSelect = langages[sLanguageCode].ToString( );
			string strSelectList = udLanagelist.Text;
			// Acts only when the shown name differs from the current language's name, so setting
			// the same text again changes nothing.
			if ( strSelectList != strSelect )
			{
				// Looks up the language code from its display name. If no name matches, the
				// current code is kept.
				foreach ( string menuKey in langages.Keys )
				{
					// Display names must be unique, because the first match wins.
					if ( langages[menuKey].ToString( ) == strSelectList )
					{
						sLanguageCode = menuKey.ToString( );
						break;
					}
				}
				// The texts below are re-read only after the new code is stored and the resource
				// manager is re-initialised.
				AppCommon.DataPool.AppConfigData.LanguageCode = sLanguageCode;
				LocalizationWrapper.InitResManagerByLocLanguageCode( false );
				this.uPreviewContent1.butStarted.Text = LocalizationWrapper.GetLocalizationText("WELCOME_STARTE");

                label1.Text = LocalizationWrapper.GetLocalizationText("URDRIVE_WELCOMEPANEL_UDFENNETROBANNER");

                // Banner length differs by language, so the font is re-fitted after the text
                // changes.
                checkTextHeighForlabel1();

                lbLearnMore.Text = LocalizationWrapper.GetLocalizationText("WELCOME_MORE");
                lbFeaturesChange.Text = LocalizationWrapper.GetLocalizationText("URDRIVE_WELCOMEPANEL_FEATURESCAHNGEDWITHOUTNOTIC");

				uPreviewContent1.lauguageChange( );
			}
		}

        /// <summary>
        /// Shrinks label1's font through 18, 16, 15 and 10 pt until the word-wrapped text fits
        /// label1.Height. The 10 pt step is applied without measuring.
        /// </summary>
        private void checkTextHeighForlabel1()
        {
            // For example, with label1 86 px high, text that measures 100 px at 18 pt is tried at
            // 16 pt, then at 15 pt, and is finally set to 10 pt.
            Size size = label1.Size;
            label1.Font = new Font("Arial",
                          18, FontStyle.Regular, GraphicsUnit.Point,
                          ((byte)(0)));
            size = TextRenderer.MeasureText(label1.Text, label1.Font, size, TextFormatFlags.WordBreak);
            if (size.Height > label1.Height)
            {
                label1.Font = new Font("Arial",
                          16, FontStyle.Regular, GraphicsUnit.Point,
                          ((byte)(0)));
                size = TextRenderer.MeasureText(label1.Text, label1.Font, size, TextFormatFlags.WordBreak);
                if (size.Height > label1.Height)
                {
                    label1.Font = new Font("Arial",
                          15, FontStyle.Regular, GraphicsUnit.Point,
                          ((byte)(0)));
                    size = TextRenderer.MeasureText(label1.Text, label1.Font, size, TextFormatFlags.WordBreak);
                    if (size.Height > label1.Height)
                    {
                        label1.Font = new Font("Arial",
                           10, FontStyle.Regular, GraphicsUnit.Point,
                           ((byte)(0)));
                    }


                }
            }
        }

        public override string GetName()
        {
            // The name comes from localization, so it follows the current language.
            return LocalizationWrapper.GetLocalizationText("COMMON_STR_DESKTOP");
		}

		/// <summary>
		/// Left empty so this panel draws no smoked layer.
		/// </summary>
		protected override void DrawSmokedLayer( Graphics g )
		{
		}

		protected override void OnPaint( PaintEventArgs pe )
		{

			base.OnPaint( pe );

		}

		void _pictureBoxStart_Click( object sender, EventArgs e )
		{
			// The argument is a bare object and carries no data.
			UAppPanelBase.GetAppLevelMessenger( ).NotifyColleagues( "URDRIVE_WELCOME_GETSTARTED", new object( ) );
		}

		void _pictureBoxMore_Click( object sender, EventArgs e )
		{
			Process.Start( "http://www.vendor.example/flash/urdrive/default.asp" );
		}

		/// <summary>
		/// Advances the preview rotation. It clears the selected item and selects the item whose
		/// Tag is the next index, wrapping with % 6. Tags must parse as int. For example, Tag "5"
		/// gives 6 % 6 = 0, which is the first item again. If nothing is selected, intValue stays 0
		/// and Tag "0" is chosen.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			UPreviewItem ct = null;
			int intValue = 0;
			foreach (Control control in panel4.Controls)
			{
				if (control is UPreviewItem)
				{
					ct = control as UPreviewItem;
					if (ct.IsSelected == true)
					{

						ct.IsSelected = false;
						// If more than one item were selected, the last one in Controls order
						// would set intValue.
						intValue = int.Parse(ct.Tag.ToString()) + 1;
					}
					
				}
			}

			// The second pass selects only the first item whose Tag matches and then stops.
			foreach (Control control in panel4.Controls)
			{
				if (control is UPreviewItem)
				{
					ct = control as UPreviewItem;
					// The 6 must equal the number of preview items. An extra item would never be
					// reached.
					if ((intValue % 6).ToString() == ct.Tag.ToString())
					{
						ct.IsSelected = true;
						uPreviewContent1.AppPanel = ct.AppPanel;
						break;
					}
				}
			}
			uPreviewContent1.lauguageChange();
		}

		private void lbLearnMore_Click(object sender, EventArgs e)
		{
			// Any failure to start the process is ignored, so the click then does nothing.
			try
			{
				Process.Start("http://www.vendor.example/flash/urdrive/default.asp");
			}
			catch
			{

			}

		}

		private void lbLearnMore_MouseEnter(object sender, EventArgs e)
		{
			// The hand cursor on hover shows that the label responds to clicks.
			lbLearnMore.Cursor = Cursors.Hand;
		}

		private void lbLearnMore_MouseLeave(object sender, EventArgs e)
		{
			lbLearnMore.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Re-reads the same localized texts as the language-change handler, so the two lists must
		/// stay in step.
		/// </summary>
		public override void Activate()
		{
			this.uPreviewContent1.butStarted.Text = LocalizationWrapper.GetLocalizationText("WELCOME_STARTE");
            
            label1.Text = LocalizationWrapper.GetLocalizationText("URDRIVE_WELCOMEPANEL_UDFENNETROBANNER");
            checkTextHeighForlabel1();

            lbLearnMore.Text = LocalizationWrapper.GetLocalizationText("WELCOME_MORE");
            lbFeaturesChange.Text = LocalizationWrapper.GetLocalizationText("URDRIVE_WELCOMEPANEL_FEATURESCAHNGEDWITHOUTNOTIC");

			uPreviewContent1.lauguageChange();
		}

		#region Designer Code
		protected override void Dispose( bool disposing )
		{
			// components is null only if InitializeComponent never assigned it.
			if ( disposing && ( components != null ) )
			{
				components.Dispose( );
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent( )
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UPanelWelcome));
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.panel4 = new urDrive.WindowsFormsControlLibrary.UdWelcomePanel();
			this.lbFeaturesChange = new System.Windows.Forms.Label();
			this.uPreviewItem6 = new urDrive.WindowsFormsControlLibrary.UPreviewItem();
			this.uPreviewItem5 = new urDrive.WindowsFormsControlLibrary.UPreviewItem();
			this.uPreviewItem4 = new urDrive.WindowsFormsControlLibrary.UPreviewItem();
			this.uPreviewItem3 = new urDrive.WindowsFormsControlLibrary.UPreviewItem();
			this.uPreviewItem2 = new urDrive.WindowsFormsControlLibrary.UPreviewItem();
			this.uPreviewItem1 = new urDrive.WindowsFormsControlLibrary.UPreviewItem();
			this.uPreviewContent1 = new urDrive.WindowsFormsControlLibrary.UPreviewContent();
			this.panel3 = new urDrive.WindowsFormsControlLibrary.UdWelcomePanel();
			this.lbLearnMore = new System.Windows.Forms.Label();
			this.panel2 = new urDrive.WindowsFormsControlLibrary.UdWelcomePanel();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1 = new urDrive.WindowsFormsControlLibrary.UdWelcomePanel();
			this.udWelcomePanel1 = new urDrive.WindowsFormsControlLibrary.UdWelcomePanel();
			this.udLanagelist = new urDrive.WindowsFormsControlLibrary.ComboBoxView.UComboBox();
			this.udComboBox1 = new urDrive.WindowsFormsControlLibrary.UdComboBox();
			this.panel4.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Interval = 5000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// panel4
			// 
			this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel4.BackgroundImage = ((System.Drawing.Image)(urDrive.Components.Properties.Resources.main_area_bg));
			this.panel4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.panel4.Controls.Add(this.lbFeaturesChange);
			this.panel4.Controls.Add(this.uPreviewItem6);
			this.panel4.Controls.Add(this.uPreviewItem5);
			this.panel4.Controls.Add(this.uPreviewItem4);
			this.panel4.Controls.Add(this.uPreviewItem3);
			this.panel4.Controls.Add(this.uPreviewItem2);
			this.panel4.Controls.Add(this.uPreviewItem1);
			this.panel4.Controls.Add(this.uPreviewContent1);
			this.panel4.Location = new System.Drawing.Point(0, 158);
			this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(788, 327);
            this.panel4.TabIndex = 31;
			// 
			// lbFeaturesChange
			// 
			this.lbFeaturesChange.BackColor = System.Drawing.Color.Transparent;
			this.lbFeaturesChange.Font = new System.Drawing.Font("Arial", 8.25F);
			this.lbFeaturesChange.ForeColor = System.Drawing.Color.Black;
			this.lbFeaturesChange.Location = new System.Drawing.Point(0, 316);
			this.lbFeaturesChange.Name = "lbFeaturesChange";
            this.lbFeaturesChange.Size = new System.Drawing.Size(780, 14);
            this.lbFeaturesChange.TabIndex = 7;
			this.lbFeaturesChange.Text = "*urDrive features are subject to change without notice.";
			this.lbFeaturesChange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// uPreviewItem6
			// 
			this.uPreviewItem6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uPreviewItem6.BackgroundImage")));
			this.uPreviewItem6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.uPreviewItem6.IsSelected = false;
			this.uPreviewItem6.Location = new System.Drawing.Point(562, 259);
			this.uPreviewItem6.Name = "uPreviewItem6";
			this.uPreviewItem6.AppPanel = urDrive.Utility.AppPanel.DESKTOP_DRAG_TO_SHRED;
			this.uPreviewItem6.Size = new System.Drawing.Size(75, 52);
			this.uPreviewItem6.TabIndex = 6;
			this.uPreviewItem6.Tag = "5";
			// 
			// uPreviewItem5
			// 
			this.uPreviewItem5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uPreviewItem5.BackgroundImage")));
			this.uPreviewItem5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.uPreviewItem5.IsSelected = false;
			this.uPreviewItem5.Location = new System.Drawing.Point(481, 259);
			this.uPreviewItem5.Name = "uPreviewItem5";
			this.uPreviewItem5.AppPanel = urDrive.Utility.AppPanel.LOCK;
			this.uPreviewItem5.Size = new System.Drawing.Size(75, 52);
			this.uPreviewItem5.TabIndex = 5;
			this.uPreviewItem5.Tag = "4";
			// 
			// uPreviewItem4
			// 
			this.uPreviewItem4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uPreviewItem4.BackgroundImage")));
			this.uPreviewItem4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.uPreviewItem4.IsSelected = false;
			this.uPreviewItem4.Location = new System.Drawing.Point(400, 259);
			this.uPreviewItem4.Name = "uPreviewItem4";
			this.uPreviewItem4.AppPanel = urDrive.Utility.AppPanel.HIDE_DRIVE;
			this.uPreviewItem4.Size = new System.Drawing.Size(75, 52);
			this.uPreviewItem4.TabIndex = 4;
			this.uPreviewItem4.Tag = "3";
			// 
			// uPreviewItem3
			// 
			this.uPreviewItem3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uPreviewItem3.BackgroundImage")));
			this.uPreviewItem3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.uPreviewItem3.IsSelected = false;
			this.uPreviewItem3.Location = new System.Drawing.Point(319, 259);
			this.uPreviewItem3.Name = "uPreviewItem3";
			this.uPreviewItem3.AppPanel = urDrive.Utility.AppPanel.UPAYDRIVE;
			this.uPreviewItem3.Size = new System.Drawing.Size(75, 52);
			this.uPreviewItem3.TabIndex = 3;
			this.uPreviewItem3.Tag = "2";
			// 
			// uPreviewItem2
			// 
			this.uPreviewItem2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uPreviewItem2.BackgroundImage")));
			this.uPreviewItem2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.uPreviewItem2.IsSelected = false;
			this.uPreviewItem2.Location = new System.Drawing.Point(238, 259);
			this.uPreviewItem2.Name = "uPreviewItem2";
			this.uPreviewItem2.AppPanel = urDrive.Utility.AppPanel.MEDIA;
			this.uPreviewItem2.Size = new System.Drawing.Size(75, 52);
			this.uPreviewItem2.TabIndex = 2;
			this.uPreviewItem2.Tag = "1";
			// 
			// uPreviewItem1
			// 
			this.uPreviewItem1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uPreviewItem1.BackgroundImage")));
			this.uPreviewItem1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.uPreviewItem1.IsSelected = true;
			this.uPreviewItem1.Location = new System.Drawing.Point(163, 259);
			this.uPreviewItem1.Name = "uPreviewItem1";
			this.uPreviewItem1.AppPanel = urDrive.Utility.AppPanel.BACKUP;
			this.uPreviewItem1.Size = new System.Drawing.Size(75, 52);
			this.uPreviewItem1.TabIndex = 1;
			this.uPreviewItem1.Tag = "0";
			// 
			// uPreviewContent1
			// 
			this.uPreviewContent1.AppPanel = urDrive.Utility.AppPanel.BACKUP;
			this.uPreviewContent1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uPreviewContent1.BackgroundImage")));
			this.uPreviewContent1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.uPreviewContent1.Location = new System.Drawing.Point(31, 40);
			this.uPreviewContent1.Name = "uPreviewContent1";
			this.uPreviewContent1.Size = new System.Drawing.Size(729, 219);
			this.uPreviewContent1.TabIndex = 0;
			// 
			// panel3
			// 
			this.panel3.BackgroundImage = ((System.Drawing.Image)(urDrive.Components.Properties.Resources.bottom_black_bar));
			this.panel3.Controls.Add(this.lbLearnMore);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 483);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(788, 32);
            this.panel3.TabIndex = 30;
			// 
			// lbLearnMore
			// 
			this.lbLearnMore.BackColor = System.Drawing.Color.Transparent;
			this.lbLearnMore.Font = new System.Drawing.Font("Arial", 9.5F);
			this.lbLearnMore.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.lbLearnMore.Location = new System.Drawing.Point(305, 5);
			this.lbLearnMore.Name = "lbLearnMore";
			this.lbLearnMore.Size = new System.Drawing.Size(204, 18);
			this.lbLearnMore.TabIndex = 0;
			this.lbLearnMore.Text = "Learn more at vendor.example";
			this.lbLearnMore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbLearnMore.Click += new System.EventHandler(this.lbLearnMore_Click);
			this.lbLearnMore.MouseEnter += new System.EventHandler(this.lbLearnMore_MouseEnter);
			this.lbLearnMore.MouseLeave += new System.EventHandler(this.lbLearnMore_MouseLeave);
			// 
			// panel2
			// 
			this.panel2.BackgroundImage = ((System.Drawing.Image)(urDrive.Components.Properties.Resources.fennetro_head_banner));
			this.panel2.Controls.Add(this.label1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 48);
			this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(788, 110);
            this.panel2.TabIndex = 29;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Arial",
                                            18, FontStyle.Regular, GraphicsUnit.Point,
                                            ((byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.DeepSkyBlue;
			this.label1.Location = new System.Drawing.Point(117, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(614, 86);
			this.label1.TabIndex = 1;
			this.label1.Text = "Welcome! Thanks for purchasing urDrive. Here you can preview all the great featur" +
                "es of your new device.";
			// 
			// panel1
			// 
			this.panel1.BackgroundImage = ((System.Drawing.Image)(urDrive.Components.Properties.Resources.top_black_bar));
			this.panel1.Controls.Add(this.udWelcomePanel1);
			this.panel1.Controls.Add(this.udLanagelist);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(788, 48);
            this.panel1.TabIndex = 28;
			// 
			// udWelcomePanel1
			// 
			this.udWelcomePanel1.BackgroundImage = ((System.Drawing.Image)(urDrive.Components.Properties.Resources.urdrive_logo));
			this.udWelcomePanel1.Location = new System.Drawing.Point(14, 14);
			this.udWelcomePanel1.Name = "udWelcomePanel1";
			this.udWelcomePanel1.Size = new System.Drawing.Size(85, 18);
			this.udWelcomePanel1.TabIndex = 28;
			// 
			// udLanagelist
			// 
			this.udLanagelist.BackColor = System.Drawing.Color.Black;
			this.udLanagelist.Location = new System.Drawing.Point(552, 11);
			this.udLanagelist.Name = "udLanagelist";
			this.udLanagelist.Size = new System.Drawing.Size(212, 37);
			this.udLanagelist.TabIndex = 27;
			this.udLanagelist.TitleGradientEndBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(155)))), ((int)(((byte)(165)))));
			this.udLanagelist.TitleGradientStartingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(177)))), ((int)(((byte)(191)))));
			this.udLanagelist.TitleHeight = 7781;
			// 
			// udComboBox1
			// 
			this.udComboBox1.BackColor = System.Drawing.Color.Transparent;
			this.udComboBox1.Font = new System.Drawing.Font("Arial", 8.25F);
			this.udComboBox1.ForeColor = System.Drawing.Color.Black;
			this.udComboBox1.Location = new System.Drawing.Point(575, 14);
			this.udComboBox1.LstDetialBackColor = System.Drawing.Color.White;
			this.udComboBox1.LstDetialBackColorAlpha = 255;
			this.udComboBox1.LstDetialFontColor = System.Drawing.Color.Black;
			this.udComboBox1.LstDetialSelectedItemBackColor = System.Drawing.Color.Red;
			this.udComboBox1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.udComboBox1.Name = "udComboBox1";
			this.udComboBox1.SelectedText = "";
			this.udComboBox1.Size = new System.Drawing.Size(212, 26);
			this.udComboBox1.TabIndex = 13;
			this.udComboBox1.TitleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(138)))), ((int)(((byte)(155)))), ((int)(((byte)(165)))));
			this.udComboBox1.TitleGradientEndBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(155)))), ((int)(((byte)(165)))));
			this.udComboBox1.TitleGradientStartingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(177)))), ((int)(((byte)(191)))));
			// 
			// UPanelWelcome
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Arial", 8.25F);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "UPanelWelcome";
            this.Size = new System.Drawing.Size(788, 515);
            this.panel4.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


	}
}
