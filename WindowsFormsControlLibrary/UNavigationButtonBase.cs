/*
 * A button base class that lifts itself by a fixed number of pixels when the pointer enters and
 * drops back down when the pointer leaves or when another button announces that it has been
 * raised. While raised, it paints its name in its lower area. The navigation bar, the messenger,
 * the drawing objects and the enter/leave timestamps are static, so every instance shares them.
 * The static Init overloads must run before buttons paint or register. Subclasses supply the
 * geometry, the drop destination and the name by overriding the virtual getters. The constructor
 * calls the InitButton hooks to build the control's Region. Hover, leave and click are passed on
 * through three events that carry the button's NavigationItem.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;

using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UNavigationButtonBase : Button, IColleague
    {
        /// <summary>
        /// Set by Init(UdNavigationBar). OnPaint uses it to find the bar's vertical midline while
        /// the button is raised.
        /// </summary>
        protected static UdNavigationBar _navBar = null;
        protected static Messenger _appLevelMessenger = null;

        //Some static variables which all derived classes of UNavigationButtonBase class can use.        
        protected static Font _fontButtonText = new Font("Arial", 8, FontStyle.Bold);
        protected static StringFormat _sfButtonText = null;
        /// <summary>
        /// The number of pixels the button moves up on enter and back down on leave or on a raise
        /// broadcast. Every raise and lower uses this same value, so Top returns to where it
        /// started.
        /// </summary>
        protected static int _nJumpHeight = 10;
        protected static Brush _semiBrushRaised = new SolidBrush( Color.FromArgb(255, 32, 32, 32));

        /// <summary>
        /// Shared by all buttons. An enter or leave event that comes less than 10 ms after the
        /// previous one, on any button, is ignored.
        /// </summary>
        static DateTime timeEnter;
        static DateTime timeLeave;

        IContainer components;
        protected AppPanel NavigationItem = AppPanel.none;
        /// <summary>
        /// True while the button is raised. It stops a second raise or lower from moving Top twice.
        /// </summary>
        protected bool _bRevealText = false;

        private NavigationItemEventHandler _navigationItemMouseEnter;
        private NavigationItemEventHandler _navigationItemMouseLeave;
        private NavigationItemEventHandler _navigationItemMouseClicked;


        public UNavigationButtonBase()
        {           
            InitializeComponent();

            // The first instance creates the shared StringFormat: centered, single line, trimmed
            // with an ellipsis. Later instances reuse it.
            if (_sfButtonText == null)
            {
                _sfButtonText = (System.Drawing.StringFormat)System.Drawing.StringFormat.GenericDefault.Clone();
                
                _sfButtonText.Alignment = System.Drawing.StringAlignment.Center;
                _sfButtonText.FormatFlags |= System.Drawing.StringFormatFlags.NoWrap;
                _sfButtonText.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            }

            // gp collects the image shape and the text rectangle from the hooks. Because of the
            // finally block, Region is set from whatever was added, even if a hook throws partway.
            using (GraphicsPath gp = new GraphicsPath())
            {
                try
                {
                    BackgroundImageLayout = ImageLayout.None;
                    FlatStyle = FlatStyle.Flat;
                    FlatAppearance.BorderSize = 0;

                    DragEnter+=new DragEventHandler(UNavigationButtonBase_DragEnter);
                    DragDrop += new DragEventHandler(UNavigationButtonBase_DragDrop);

                    Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                    Cursor=Cursors.Hand;

                    AllowDrop = true;

                    // These virtual hooks run from the base constructor, before any derived
                    // constructor body. Overrides can only rely on state that exists at that
                    // point.
                    InitButtonBitmapAndSize();
                    InitButtonImageShape(gp);
                    InitButtonTextShape(gp);
                    _tooltipControl = null;
                }
                catch
                {

                }
                finally
                {
                    Region = new Region(gp);
                }
            }
            
            Text = string.Empty;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Creates the tooltip on first use and adds it to components, so Dispose releases it. It
        /// starts inactive; OnMouseEnter activates it and OnMouseLeave deactivates it.
        /// </summary>
        protected System.Windows.Forms.ToolTip GetToolTip()
        {
            try
            {
                if (_tooltipControl == null)
                {
                    _tooltipControl = new System.Windows.Forms.ToolTip(components);
                    _tooltipControl.Active = false;
                    _tooltipControl.InitialDelay = 500;
                    _tooltipControl.ReshowDelay = 500;
                }
            }
            catch
            {
            }

            return _tooltipControl;
        }

        public virtual int GetVerticalAdjustmentForPopup()
        {
            return 0;
        } 

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Reads the dropped file paths, makes sure the subclass's destination directory exists,
        /// and hands the paths to a FileManager together with this window handle. With the base
        /// GetDestFullPath returning empty, CreateDirectory throws, and the catch ends the drop
        /// without copying anything.
        /// </summary>
        private void UNavigationButtonBase_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                string[] fileList = e.Data.GetData(DataFormats.FileDrop, false) as string[];
                string destDirName = GetDestFullPath();
                if (!Directory.Exists(destDirName))
                {
                    Directory.CreateDirectory(destDirName);
                }
                if (destDirName != null && destDirName != string.Empty)
                {
                    FileManagerBase fileManager = new FileManager();
                    fileManager.DoDragDrop(destDirName, fileList, this.Handle);
                    // When the destination is the My Files path, each dropped entry that is an
                    // existing directory is announced on AppCommon's messenger. Plain files are
                    // not announced.
                    if (destDirName == Constants.strurDriveMyFilesFullPath)
                    {
                        foreach (string fileName in fileList)
                        {
                            DirectoryInfo droppedDirInfo = new DirectoryInfo(fileName);
                            if (droppedDirInfo.Exists)
                            {
                                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_DRAGFOLDER_MYFILESMODULES", fileName);
                            }
                        }
                    }
                }

            }
            catch
            {
            }
            
        }    

        /// <summary>
        /// Acts only when the subclass allows it: file drops get the Copy effect and anything else
        /// gets None. When AllowDragEnter is false, Effect is left as it was.
        /// </summary>
        private void UNavigationButtonBase_DragEnter(object sender, DragEventArgs e)
        {            
            if (AllowDragEnter())
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }           
        }

        /// <summary>
        /// Static, so one call covers every button. OnPaint needs it before any button paints
        /// raised.
        /// </summary>
        public static void Init(UdNavigationBar navBar)
        {
            _navBar = navBar;
        }

        public static void Init(urDrive.Utility.Messenger appLevelMessenger)
        {
            _appLevelMessenger = appLevelMessenger;
        }

        /// <summary>
        /// Subscribes this instance to raise broadcasts. If the static messenger Init has not run
        /// yet, this does nothing and the button will never be lowered by other buttons.
        /// </summary>
        public void Init()
        {
            if (GetAppLevelMessenger() != null)
            {
                GetAppLevelMessenger().Register(this, new String[] { "NavigationButtonRaised" });
            }
        }

        protected static Messenger GetAppLevelMessenger()
        {
            return _appLevelMessenger;
        }

        /// <summary>
        /// Handles the broadcast sent by another button's OnMouseEnter. If the sender's name
        /// differs from this one and this button is raised, it moves down by the jump height.
        /// Buttons that return the same name never lower each other.
        /// </summary>
        public void OnMessageNotification(String message, Object args)
        {
            switch (message)
            {
                case "NavigationButtonRaised":
                    try
                    {
                        String strName = args as String;
                        if (!string.IsNullOrEmpty(strName) && string.Compare(strName, GetName()) != 0 && _bRevealText )
                        {
                            _bRevealText = false;
                            Top = Top + _nJumpHeight;

                            // Stamping timeLeave means a real MouseLeave arriving within 10 ms is
                            // ignored. By then the button is no longer raised anyway, so it would
                            // return early.
                            timeLeave = DateTime.Now;

                            // Update forces the repaint right away, so the label is replaced by
                            // black before the pointer's new button is drawn raised.
                            Invalidate();
                            Update();
                        }
                    }
                    catch
                    {
                    }
                    break;
            }
        }

        protected virtual string GetDestFullPath()
        {
            return string.Empty;
        }

        protected virtual bool AllowDragEnter()
        {
            return false;
        }

        protected virtual string GetName()
        {
            string strName = string.Empty;
            try
            {
                strName = urDrive.Utility.LocalizationWrapper.GetLocalizationText("COMMON_STR_BUTTON");
            }
            catch
            {

            }
            return strName;
        }
        /// <summary>
        /// The base geometry is all zero. Subclasses return their real image size and the Y of the
        /// image's lowest point.
        /// </summary>
        protected virtual int GetBackgroundWidth()
        {
            return 0;
        }

        protected virtual int GetBackgrounHeight()
        {
            return 0;
        }

        protected virtual  int GetImageLowestYCoordinate()
        {
            return 0;
        }

        protected virtual int GetHilightHeightWhenRaised()
        {
            return 8;
        }

        protected virtual int GetTextAreaXCoordinate()
        {
            return 0;
        }

        protected virtual int GetTextAreaYCoordinate()
        {
            return 45;
        }
        

        protected virtual void InitButtonBitmapAndSize()
        {
        }

        protected virtual void InitButtonImageShape(GraphicsPath gp)
        {
        }

        /// <summary>
        /// Adds the text area below the image, using the full width. For example, width 60, height
        /// 80 and lowest Y 50 give the rectangle (0,50,60,30).
        /// </summary>
        protected virtual void InitButtonTextShape(GraphicsPath gp)
        {
            try
            {
                Rectangle rectText = new Rectangle(0, GetImageLowestYCoordinate(), GetBackgroundWidth(), GetBackgrounHeight() - GetImageLowestYCoordinate());
                gp.AddRectangle(rectText);
            }
            catch
            {
            }
        }

        /// <summary>
        /// When raised, the area between the image bottom and the bar midline is filled dark grey
        /// and the area below it black, then the name is drawn in a 20-pixel band. When not raised,
        /// the whole text area is painted black, which hides the label.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                base.OnPaint(pe);
                
                if (_bRevealText)
                {
                    // Converts the bar's midline from screen to client coordinates. If
                    // Init(navBar) was never called, this throws, the catch swallows it, and no
                    // label is drawn.
                    Point ptYCoordinate = PointToClient(_navBar.GetMidYInScreenCoordinate());

                    pe.Graphics.FillRectangle(_semiBrushRaised, new Rectangle(0, GetImageLowestYCoordinate(), GetBackgroundWidth(), ptYCoordinate.Y - GetImageLowestYCoordinate()));
                    pe.Graphics.FillRectangle(Brushes.Black, new Rectangle(0, ptYCoordinate.Y, GetBackgroundWidth(), GetBackgrounHeight() - ptYCoordinate.Y));

                    // The band's top depends on the panel. For example, Height 80 with
                    // register_mydrive gives ty 47, so the band covers 47 to 67. Unlisted panels
                    // and the last group keep Height minus 15.
                    float ty = Height - 15;

                    switch (NavigationItem)
                    {
                        case AppPanel.register_dashboard:
                            {
                                ty = Height - 25;
                                break;
                            }
                        case AppPanel.assistant_mode:
                        case AppPanel.driver_mode:
                            {
                                ty = Height - 27;
                                break;
                            }
                        case AppPanel.register_mydrive:
                            {
                                ty = Height - 33;
                                break;
                            }
                        case AppPanel.register_traffic:
                            {
                                ty = Height - 30;
                                break;
                            }
                        case AppPanel.register_more:
                            {
                                ty = Height - 28;
                                break;
                            }
                        case AppPanel.register_messages:
                            {
                                ty = Height - 28;
                                break;
                            }
                        case AppPanel.register_mail:
                            {
                                ty = Height - 28;
                                break;
                            }

                        case AppPanel.bluetooth:
                        case AppPanel.wifi:
                        case AppPanel.wifi_setting:
                        case AppPanel.disable_all:
                        case AppPanel.data_email:
                            {

                                break;
                            }
                    }
                    RectangleF rectText = new RectangleF(0, ty, GetBackgroundWidth(), 20);
                    pe.Graphics.DrawString(GetName(), _fontButtonText, Brushes.White, rectText, _sfButtonText);       
                }
                else
                {
                    pe.Graphics.FillRectangle(Brushes.Black, new Rectangle(0, GetImageLowestYCoordinate(), GetBackgroundWidth(), GetBackgrounHeight() - GetImageLowestYCoordinate()));
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Enter handling. It broadcasts this button's name first so any other raised button drops,
        /// then moves up, marks itself raised, and shows its name as a tooltip.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            try
            {
                base.OnMouseEnter(e);

                // timeEnter is updated before the checks, so even an ignored enter resets the 10
                // ms window.
                TimeSpan span = DateTime.Now - timeEnter;
                timeEnter = DateTime.Now;

                if (span.TotalMilliseconds < 10 || _bRevealText)
                    return;

                //raise events
                if (GetAppLevelMessenger() != null)
                {
                    GetAppLevelMessenger().NotifyColleagues("NavigationButtonRaised", GetName());
                }

                //Move up this button's text area
                Top = Top - _nJumpHeight;
                _bRevealText = true;

                GetToolTip().Active = true;
                GetToolTip().ShowAlways = true;
                GetToolTip().SetToolTip(this, GetName());
            }
            catch
            {
            }

        }

        /// <summary>
        /// The navigation enter event is raised from hover, that is, once the pointer rests on the
        /// button, not from the raw enter.
        /// </summary>
        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);

            if (_navigationItemMouseEnter != null)
            {
                NavigationEventArgs newArgs = new NavigationEventArgs();
                newArgs.NavigationItem = NavigationItem;
                newArgs.AppButton = this;                
                _navigationItemMouseEnter(this, newArgs);
            }
        }

        /// <summary>
        /// Leave handling. It ignores leaves within 10 ms of the last stamp and leaves while not
        /// raised. Otherwise it moves down, raises the navigation leave event and hides the
        /// tooltip.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            try
            {
                base.OnMouseLeave(e);
                TimeSpan span = DateTime.Now - timeLeave;
                timeLeave = DateTime.Now;
                if (span.TotalMilliseconds < 10)
                    return;

                if (!_bRevealText)
                    return;



                Top = Top + _nJumpHeight;
                _bRevealText = false;

                //for delegate event
                if (_navigationItemMouseLeave != null)
                {
                    NavigationEventArgs newArgs = new NavigationEventArgs();
                    newArgs.NavigationItem = NavigationItem;
                    newArgs.AppButton = this;                    
                    _navigationItemMouseLeave(this, newArgs);
                }
                GetToolTip().Active = false;
            }
            catch
            {
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            
            
            //for delegate event
            if (_navigationItemMouseClicked != null)
            {
                NavigationEventArgs newArgs = new NavigationEventArgs();
                newArgs.NavigationItem = NavigationItem;
                newArgs.AppButton = this;
                // CurPanelName is the enum member's name, for example "register_mail".
                newArgs.CurPanelName = NavigationItem.ToString();
                _navigationItemMouseClicked(this, newArgs);
            }
        }

        /// <summary>
        /// Custom accessors store handlers in private delegates, so the On overrides can check them
        /// for null and invoke them directly.
        /// </summary>
        public event NavigationItemEventHandler UNavigationItemMouseEnter
        {
            add { _navigationItemMouseEnter += value; }
            remove { _navigationItemMouseEnter -= value; }
        }
        public event NavigationItemEventHandler UNavigationItemMouseLeave
        {
            add { _navigationItemMouseLeave += value; }
            remove { _navigationItemMouseLeave -= value; }
        }
        public event NavigationItemEventHandler UNavigationItemMouseClicked
        {
            add { _navigationItemMouseClicked += value; }
            remove { _navigationItemMouseClicked -= value; }
        }

        /// <summary>
        /// Stays null until GetToolTip first creates it.
        /// </summary>
        protected ToolTip _tooltipControl;
    }
}
