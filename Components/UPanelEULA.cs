/*
 * Shows the licence text in a rich-text viewer, with a language list above it and a button bar
 * below. Picking another language saves its code in the app configuration, reloads localized
 * resources and starts a worker thread. The worker looks for an .rtf file in that language's EULA
 * folder and uses Invoke to load and bind it on the UI thread. Background painting draws a rounded
 * gradient layer around the viewer and bar, then a black outline, and clicks on the panel and its
 * bars return focus to the viewer.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;


using urDrive.Utility;
using urDrive.Business;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
  public class UPanelEULA : UAppPanelBase
  {
    #region Instance Variable
        private IContainer components;
        private UdRadioButBar udComboBoxBar1;
        private UdPlainTextViewer udPlainTextViewer1;
        private UdEULATitleBar udEULATitleBar;

    [DllImport("user32.dll", EntryPoint = "LockWindowUpdate")]
    private static extern long LockWindowUpdate(IntPtr Handle);
    #endregion Instance Variable

    #region Protected Data
    /// <summary>
    /// Opaque, semi-transparent (alpha 80) and fully transparent black used for panel drawing.
    /// </summary>
    protected static Color _clrDarkerBlack = Color.FromArgb(255, 0, 0, 0);
    protected static Color _clrMediumBlack = Color.FromArgb(80, 0, 0, 0);
    protected static Color _clrTransparent = Color.FromArgb(0, 0, 0, 0);

    protected static Pen _semiPenHeaderBorderArc = new Pen(_clrMediumBlack);
    #endregion

    #region Constructor

    #endregion

    #region Constructor
    public UPanelEULA()
    {
      this.InitializeComponent();
      // Subscribes HideMySelf to the bar's HideEULA event.
      udComboBoxBar1.RadioButtionHideEULA += new UdRadioButBar.HideEULA(HideMySelf);
      this.DoubleBuffered = true;
      _semiSmokedLayerBrush = new SolidBrush(Color.FromArgb(0, 0, 0, 0));
      IsNeedSmokeLayer = false;
      IsBackgroundNeedPadding = false;
      udComboBoxBar1.MouseClick += new MouseEventHandler(udComboBoxBar1_MouseClick);
      udEULATitleBar.MouseClick += new MouseEventHandler(udEULATitleBar_MouseClick);
      // Replaces the designer's title height of 401 with 25 and widens the list by two pixels.
      udLanaguleList.TitleHeight = 25;
      udLanaguleList.Width += 2;
      udLanaguleList.SelectedValueChanged += new EventHandler(lstDetail_SelectedValueChanged);
    }

    /// <summary>
    /// Maps the chosen display name back to a language code by scanning the installed-language
    /// table; if no entry matches, the current code is kept.
    /// </summary>
    private void lstDetail_SelectedValueChanged(object sender, EventArgs e)
    {
      Hashtable languages = LocalizationWrapper.InstalledLangages;
      string selectedLangCode = AppCommon.DataPool.AppConfigData.LanguageCode;
      string currentLang = languages[selectedLangCode].ToString();
      string selectedLang = udLanaguleList.Text;
      if (selectedLang != currentLang)
      {
        foreach (string languageCode in languages.Keys)
        {
          if (languages[languageCode].ToString() == selectedLang)
          {
            selectedLangCode = languageCode;
            break;
          }
        }
        // The language code is saved before reloading resources, so the reload and InitLanguage
        // use the new language.
        AppCommon.DataPool.AppConfigData.LanguageCode = selectedLangCode;
        LocalizationWrapper.InitResManagerByLocLanguageCode(false);
        InitLanguage();
        udPlainTextViewer1.refreshPanel();
        // The folder search runs on a separate thread; the viewer is updated only through Invoke
        // in refreshEulaLanguage.
        Thread th = new Thread(new ThreadStart(changeEULAText));
        th.Start();
       
      }
    }

    public delegate void changeEULA(string filepath);

    private void changeEULAText()
    {
      refreshEulaLanguage();
    }

      /// <summary>
      /// Runs on the UI thread via Invoke: loads the RTF file into the viewer, then rebinds it.
      /// </summary>
      private void ChangeEULATextInEULA(string filepath)
    {
      SetEULADocumentation(filepath);
      udPlainTextViewer1.DataBind();
    }

    private void ubottomBar_MouseClick(object sender, MouseEventArgs e)
    {
      udPlainTextViewer1.Focus();
    }

    private void udEULATitleBar_MouseClick(object sender, MouseEventArgs e)
    {
      udPlainTextViewer1.Focus();
    }
    private void udComboBoxBar1_MouseClick(object sender, MouseEventArgs e)
    {
      udPlainTextViewer1.Focus();
    }
    #endregion

    #region Instance Method
    private void HideMySelf()
    {
    }

    private void InitLanguage()
    {
      udComboBoxBar1.InitLanguage();
    }

    /// <summary>
    /// Init
    /// </summary>
    public override void Init(Messenger appLevelMessenger)
    {
      udComboBoxBar1.Init(appLevelMessenger);
      udLanaguleList.Clear();
      // Fills the list in the order of Constants.ArrLanguageCodes, adding only codes that are
      // installed, each by its display name.
      foreach (string languageCode in Constants.ArrLanguageCodes)
      {
        foreach (DictionaryEntry de in LocalizationWrapper.InstalledLangages)
        {
          if (de.Key.ToString() == languageCode)
          {
            udLanaguleList.AddItem(de.Value.ToString());
            break;
          }
        }
      }

      // Selects the entry for the language currently saved in the configuration.
      string localeLangNativeName = LocalizationWrapper.InstalledLangages[AppCommon.DataPool.AppConfigData.LanguageCode].ToString();
      udLanaguleList.Text = localeLangNativeName;
    }

    public void SetEULADocumentation(string path)
    {
      udPlainTextViewer1.InitRtfText(path);
    }

    private void refreshEulaLanguage()
    {
      string filepath = string.Empty;
      // The EULA folder is the base path with the language code appended directly, for example a
      // base ending in a separator followed by the code.
      string eulaFolder = Constants.strEULAFullpath + AppCommon.DataPool.AppConfigData.LanguageCode;
      DirectoryInfo di = new DirectoryInfo(eulaFolder);
      if (di.Exists)
      {
        foreach (FileInfo fi in di.GetFiles())
        {
          // The first file whose extension equals ".rtf" exactly, with case counted, is used; if
          // none matches, an empty path is still passed to the viewer.
          if (".rtf".Equals(fi.Extension))
          {
            filepath = fi.FullName;
            break;
          }
        }
        // Nothing is invoked when the folder does not exist, so the viewer keeps its current text.
        this.Invoke(new changeEULA(ChangeEULATextInEULA), new object[] { filepath });
      }
    }

    public override void OneTimeInit(Messenger appLevelMessenger)
    {
      base.OneTimeInit(appLevelMessenger);
    }
    #endregion Instance Method

    #region overwrite
    private urDrive.WindowsFormsControlLibrary.ComboBoxView.UComboBox udLanaguleList;

    #endregion

    protected void EnableUserEULAPanel(bool bEnable)
    {
      try
      {
      }
      catch
      {
      }
    }
   

    public override string GetName()
    {
      // Fixed name returned to callers of GetName.
      return "EULA";
    }

    #region protected method
    /// <summary>
    /// Draw the outline border for Header panel 
    /// </summary>
    private void DrawHeaderPanelOutline(Graphics g, int x, int y, int width, int endY, int radius)
    {
      Pen graypen = null;
      try
      {
        
        graypen = new Pen(lineColor, lineWidth);
        System.Drawing.Drawing2D.GraphicsPath myGraphicsPath = GDIHelper.CreateGraphicsPath(x, y, width, endY, radius);
        g.DrawPath(graypen, myGraphicsPath);
      }
      catch
      {
      }
      finally
      {
        // The pen is created on each paint and disposed here even if drawing fails.
        if (graypen != null) graypen.Dispose();
      }
    }

    
    /// <summary>
    /// Outline pen width, outline colour and how far the gradient layer extends beyond the viewer
    /// on each side.
    /// </summary>
    private int lineWidth = 4;
    private Color lineColor = Color.Black;
    private int secLayerPadding = 18;

    private void DrawSecondLayer(Graphics g, int x, int y, int width, int endY, int radius)
    {
      System.Drawing.Drawing2D.SmoothingMode preSmoothingMode = g.SmoothingMode;
      try
      {
        // Vertical gradient from an opaque dark blue to a semi-transparent teal, filling a rounded
        // path over the given rectangle.
        LinearGradientBrush gradBrush = new LinearGradientBrush(
         new Rectangle(x, y, width, endY),
         Color.FromArgb(255, 11, 28, 48),
         Color.FromArgb(120, 11, 100, 120),
         LinearGradientMode.Vertical);
        System.Drawing.Drawing2D.GraphicsPath myGraphicsPath = GDIHelper.CreateGraphicsPath(x, y, width, endY, radius);
        g.FillPath(gradBrush, myGraphicsPath);

      }
      catch
      {
      }
      finally
      {
        // Restores the smoothing mode that was in effect on entry.
        g.SmoothingMode = preSmoothingMode;
      }
    }
    #endregion

    #region UPanelBase Override

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        protected override void OnPaintBackground(PaintEventArgs pe)
        {
            base.OnPaintBackground(pe);
            
            // With the designer layout (viewer at 31,84 sized 733x311, bar height 92, padding 18)
            // the layer is drawn at 13,66 with width 769, height 439 and corner radius 8, covering
            // both viewer and bar.
            DrawSecondLayer(pe.Graphics, udPlainTextViewer1.Left - secLayerPadding, udPlainTextViewer1.Top - secLayerPadding, udPlainTextViewer1.Width + secLayerPadding * 2, udPlainTextViewer1.Height + udComboBoxBar1.Height + secLayerPadding * 2, 8);
            // Drawn after the gradient so the outline lies on top, starting at the viewer's corner
            // and spanning viewer and bar.
            DrawHeaderPanelOutline(pe.Graphics, udPlainTextViewer1.Left, udPlainTextViewer1.Top, udPlainTextViewer1.Width + 1, udPlainTextViewer1.Height + udComboBoxBar1.Height + 2, 3);

        }

    public override void Activate()
    { 
      // Reapplies localized text on the bar each time the panel is activated.
      InitLanguage();
      udPlainTextViewer1.Focus();
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
      base.OnMouseClick(e);
      udPlainTextViewer1.Focus();
    }

    /// <summary>
    /// MouseWheel event handler
    /// </summary>
    /// <param name="e"></param>
    protected override void OnMouseWheel(MouseEventArgs e)
    {
      base.OnMouseWheel(e);
    }


    #endregion
    private void udPlainTextViewer1_Load(object sender, EventArgs e)
    {
      // Binds the viewer's content once the viewer control has loaded.
      udPlainTextViewer1.DataBind();
    }
    #region Windows Form Designer

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.udPlainTextViewer1 = new urDrive.WindowsFormsControlLibrary.UdPlainTextViewer();
            this.udComboBoxBar1 = new urDrive.WindowsFormsControlLibrary.UdRadioButBar();
            this.udEULATitleBar = new urDrive.WindowsFormsControlLibrary.UdEULATitleBar();
            this.udLanaguleList = new urDrive.WindowsFormsControlLibrary.ComboBoxView.UComboBox();
            this.SuspendLayout();
            // 
            // udPlainTextViewer1
            // 
            this.udPlainTextViewer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.udPlainTextViewer1.BackColor = System.Drawing.Color.Transparent;
            this.udPlainTextViewer1.ColorComponent_A = 0;
            this.udPlainTextViewer1.Colorcomponent_B = 0;
            this.udPlainTextViewer1.Colorcomponent_G = 0;
            this.udPlainTextViewer1.Colorcomponent_R = 0;
            this.udPlainTextViewer1.Location = new System.Drawing.Point(31, 84);
            this.udPlainTextViewer1.Margin = new System.Windows.Forms.Padding(0);
            this.udPlainTextViewer1.Name = "udPlainTextViewer1";
            this.udPlainTextViewer1.Padding = new System.Windows.Forms.Padding(1);
            this.udPlainTextViewer1.Size = new System.Drawing.Size(733, 311);
            this.udPlainTextViewer1.TabIndex = 6;
            this.udPlainTextViewer1.Load += new System.EventHandler(this.udPlainTextViewer1_Load);
            // 
            // udComboBoxBar1
            // 
            this.udComboBoxBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.udComboBoxBar1.BackColor = System.Drawing.Color.Transparent;
            this.udComboBoxBar1.ColorComponent_A = 0;
            this.udComboBoxBar1.Colorcomponent_B = 0;
            this.udComboBoxBar1.Colorcomponent_G = 0;
            this.udComboBoxBar1.Colorcomponent_R = 0;
            this.udComboBoxBar1.Location = new System.Drawing.Point(31, 395);
            this.udComboBoxBar1.Margin = new System.Windows.Forms.Padding(0);
            this.udComboBoxBar1.Name = "udComboBoxBar1";
            this.udComboBoxBar1.Size = new System.Drawing.Size(733, 92);
            this.udComboBoxBar1.TabIndex = 5;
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
            this.udEULATitleBar.TabIndex = 0;
            // 
            // udLanaguleList
            // 
            this.udLanaguleList.BackColor = System.Drawing.Color.Black;
            this.udLanaguleList.DropDownPanelWidth = 212;
            this.udLanaguleList.Location = new System.Drawing.Point(552, 11);
            this.udLanaguleList.Name = "udLanagelist";
            this.udLanaguleList.Size = new System.Drawing.Size(212, 37);
            this.udLanaguleList.TabIndex = 28;
            this.udLanaguleList.TitleGradientEndBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(155)))), ((int)(((byte)(165)))));
            this.udLanaguleList.TitleGradientStartingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(177)))), ((int)(((byte)(191)))));
            this.udLanaguleList.TitleHeight = 401;
            // 
            // UPanelEULA
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::urDrive.Components.Properties.Resources.backgroud_aurora;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.udLanaguleList);
            this.Controls.Add(this.udPlainTextViewer1);
            this.Controls.Add(this.udComboBoxBar1);
            this.Controls.Add(this.udEULATitleBar);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UPanelEULA";
            this.Size = new System.Drawing.Size(792, 526);
            this.ResumeLayout(false);
    }
    #endregion

    #endregion
  }
}
