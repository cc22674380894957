/*
 * Draws a picture-box button in one of two images per search type: the normal "on" image whenever
 * SearchType is assigned, and the pressed "click" image on mouse-down. Assigning SearchType runs
 * SetDown, which swaps the image and then raises OnChange. Derived classes call SetUp and SetDown
 * to switch between the two states. The control also owns an ImageItems popup. OnPaint resizes
 * that popup's width for the current language on every repaint, and CreageImageItems hands the
 * same popup out hidden.
 */
#region using
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using urDrive.Utility;
#endregion

namespace urDrive.WindowsFormsControlLibrary
{
public class DroupButton : PictureBox
{
    /// <summary>
    /// Defaults to Yahoo, but no image is shown until SearchType is assigned, because the
    /// constructor never calls SetDown.
    /// </summary>
    private SearchType _SearchType = SearchType.Yahoo;
    /// <summary>
    /// Popup list that OnPaint sizes and CreageImageItems returns. It starts at the origin and is
    /// not added to any Controls collection here, so the code that receives it has to give it a
    /// parent.
    /// </summary>
    private ImageItems Items = new ImageItems();
    private IContainer components;

    /// <summary>
    /// ImageList 点击了一条资料.
    /// </summary>
    public event EventHandler OnChange = null;

    public DroupButton()
    {
        InitializeComponent();
        SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor |
             ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        DoubleBuffered = true;
        // Mouse-down shows the pressed image right away. The button only returns to its normal
        // image when SetDown runs again, for example when SearchType is assigned.
        MouseDown += new MouseEventHandler(DroupButton_MouseDown);
        Items.Location = new Point(0, 0);
    }

    private void DroupButton_MouseDown(object sender, MouseEventArgs e)
    {
        this.SetUp();
    }

    /// <summary>
    /// 索引类型
    /// </summary>
    public SearchType SearchType
    {
        get { return this._SearchType; }
        // The setter calls SetDown even when the value is unchanged, so every assignment redraws
        // the image and raises OnChange.
        set
        {
            this._SearchType = value;
            this.SetDown();
        }
    }

    /// <summary>
    /// Shows the normal image for the current type, then raises OnChange with null event arguments.
    /// A value that matches no case leaves the image as it is but still raises the event.
    /// </summary>
    protected void SetDown()
    {
        switch (this._SearchType)
        {
            case SearchType.Yahoo:
                this.Image = Properties.Resources.search_category_yahoo_on;
                break;
            case SearchType.MusicStore:
                this.Image = Properties.Resources.search_category_MusicStore_on;
                break;
            case SearchType.AppStore:
                this.Image = Properties.Resources.search_category_AppStore_on;
                break;
            case SearchType.MyFiles:
                this.Image = Properties.Resources.search_category_MyFiles_on;
                break;
            case SearchType.MyMusic:
                this.Image = Properties.Resources.search_category_MyMusic_on;
                break;
            case SearchType.MyPhotos:
                this.Image = Properties.Resources.search_category_MyPhoto_on;
                break;
            case SearchType.MyVideos:
                this.Image = Properties.Resources.search_category_MyVideo_on;
                break;
            case SearchType.Help:
                this.Image = Properties.Resources.search_category_help_on;
                break;
        }
        if (this.OnChange != null)
            OnChange(this, null);
    }

    /// <summary>
    /// The pressed-state counterpart of SetDown, with the same cases; it raises no event.
    /// </summary>
    protected void SetUp()
    {
        switch (this._SearchType)
        {
            case SearchType.Yahoo:
                this.Image = Properties.Resources.search_category_yahoo_click;
                break;
            case SearchType.MusicStore:
                this.Image = Properties.Resources.search_category_MusicStore_click;
                break;
            case SearchType.AppStore:
                this.Image = Properties.Resources.search_category_AppStore_click;
                break;
            case SearchType.MyFiles:
                this.Image = Properties.Resources.search_category_MyFiles_click;
                break;
            case SearchType.MyMusic:
                this.Image = Properties.Resources.search_category_MyMusic_click;
                break;
            case SearchType.MyPhotos:
                this.Image = Properties.Resources.search_category_MyPhoto_click;
                break;
            case SearchType.MyVideos:
                this.Image = Properties.Resources.search_category_MyVideo_click;
                break;
            case SearchType.Help:
                this.Image = Properties.Resources.search_category_help_click;
                break;
        }
    }

    protected override void OnPaint(PaintEventArgs pe)
    {
        base.OnPaint(pe);
        // Picks the popup width by exact, case-sensitive language code on every paint, after the
        // base drawing. For example "ja" gives 150, "ru" gives 185, and any unlisted code such as
        // "en" falls through to 110.
        if (AppCommon.DataPool.AppConfigData.LanguageCode == "ja")
            Items.Width = 150;
        else if (AppCommon.DataPool.AppConfigData.LanguageCode == "pt" || AppCommon.DataPool.AppConfigData.LanguageCode == "de")
            Items.Width = 140;
        else if (AppCommon.DataPool.AppConfigData.LanguageCode == "tr")
            Items.Width = 155;
        else if (AppCommon.DataPool.AppConfigData.LanguageCode == "fr" || AppCommon.DataPool.AppConfigData.LanguageCode == "es")
            Items.Width = 160;
        else if (AppCommon.DataPool.AppConfigData.LanguageCode == "pl")
            Items.Width = 165;
        else if (AppCommon.DataPool.AppConfigData.LanguageCode == "ru")
            Items.Width = 185;
        else
            Items.Width = 110;
    }
    protected ImageItems CreageImageItems()
    {
        // The 150 width set here lasts only until OnPaint replaces it on the next repaint. Every
        // call returns the same instance, not a new list.
        this.Items.Visible = false;
        this.Items.Width = 150;
        return this.Items;
    }

    protected override void Dispose(bool disposing)
    {
        // components holds only the Container created in InitializeComponent.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
    }
    }
}
