/*
 * Full-panel slideshow control, reached through the static Instance property. It shows the current
 * picture as a fitted background, can overlay a rounded "Loading..." box, and hosts a control bar
 * that hides itself during playback. The private constructor subscribes to the ImageDriver
 * singleton's events for image changes, play status, last image reached, close requests and
 * loading. It answers them by swapping the background, toggling the bar, or raising Exit and
 * ExitFullScreen to the host. timer1 (5 s) hides the bar and cursor while playing, and mouse
 * movement or certain keys bring the bar back. timer2 (1 s) replaces the blank loading surface
 * with a thumbnail once the driver has a back image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary.Properties;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using ContentAlignment = System.Drawing.ContentAlignment;
using AxWMPLib;
using WMPLib;

namespace urDrive.WindowsFormsControlLibrary.SildeShow
{
    /// <summary>
    /// 幻灯片的控件
    /// </summary>
    public class SildeShowControl : UserControl
    {
        #region 委托

        /// <summary>
        /// Used with Invoke for any void(bool) UI method: both setControlBarVisible and
        /// SetLoadingTextVisible are called through it.
        /// </summary>
        public delegate void HiddenControlBarEventHandler(bool flg);

        public delegate void DeleSetBackgroundImage(Image img);

        public delegate void LoadingPictureBoxControl(bool flg);

        #endregion

        #region 变量
        /// <summary>
        /// Set from the ControlBar's EventClick, whose sender is a bool. timer1_Tick auto-hides the
        /// bar only while this is true.
        /// </summary>
        private bool IsClick = true;//记录点击，用于是否鼠标失活控制图标

        /// <summary>
        /// Created when the class is first used. Instance makes a new one only if this field is
        /// null.
        /// </summary>
        private static SildeShowControl _Instance = new SildeShowControl();

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Docked to Fill, so it covers the whole control. Its Visible state drives cursor hiding,
        /// focus and the mouse reference point.
        /// </summary>
        public USildeShowControlBar ControlBar;
        /// <summary>
        /// Owned by components and polls once per second after a loading paint, until the driver
        /// exposes a back image.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        /// <summary>
        /// Created in the constructor with a 5000 ms interval rather than in InitializeComponent.
        /// It drives the auto-hiding of the control bar.
        /// </summary>
        private System.Windows.Forms.Timer timer1;

        #region 文本绘制相关

        /// <summary>
        /// Replaced in the constructor and in SetLoadingTextVisible with the localized loading text
        /// plus "...".
        /// </summary>
        private string _text = "Loading...";//绘图文本
        private Font _textFont = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Point);//绘图字体
        /// <summary>
        /// Rounded box behind the text: the text bounds padded by 25 px on each side horizontally
        /// and 10 px vertically, filled in by setStringXY.
        /// </summary>
        private Rectangle LoadingBackColorRec = new Rectangle();//半透明矩形区域
        /// <summary>
        /// The three-argument FromArgb gives alpha 255, so this grey fill is opaque.
        /// </summary>
        private Brush _semiBrush = new SolidBrush(Color.FromArgb(94, 96, 99));
        /// <summary>
        /// Top-left corner of the text when centered in the control, recomputed by setStringXY.
        /// </summary>
        private int _textX; private int _textY;//文本绘制位置      
        /// <summary>
        /// When true, OnPaint drops the background image and draws the loading box. Normally set
        /// through SetLoadingTextVisible.
        /// </summary>
        public bool needDraw = false;//是否需要绘制文本 

        #endregion

        #region 事件
        /// <summary>
        /// 退出全屏事件
        /// </summary>
        private EventHandler exitFullScreenHandler;
        /// <summary>
        /// Subscribers are kept in the private field so OnExitFullScreen can call them directly
        /// with null sender and args.
        /// </summary>
        public event EventHandler ExitFullScreen
        {
            add { exitFullScreenHandler = (EventHandler)Delegate.Combine(exitFullScreenHandler, value); }
            remove { exitFullScreenHandler = (EventHandler)Delegate.Remove(exitFullScreenHandler, value); }
        }
        /// <summary>
        /// 退出播放事件
        /// </summary>
        private EventHandler exitHandler;
        /// <summary>
        /// Same pattern as ExitFullScreen. OnExit calls these subscribers after clearing the
        /// background and stopping timer1.
        /// </summary>
        public event EventHandler Exit
        {
            add { exitHandler = (EventHandler)Delegate.Combine(exitHandler, value); }
            remove { exitHandler = (EventHandler)Delegate.Remove(exitHandler, value); }
        }
        #endregion

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// timer2 is created with the components container, so Dispose(true) disposes it.
        /// ControlBar fills the control's whole 599x460 design area.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ControlBar = new USildeShowControlBar();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // ControlBar
            // 
            this.ControlBar.BackColor = System.Drawing.Color.Transparent;
            this.ControlBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlBar.Location = new System.Drawing.Point(0, 0);
            this.ControlBar.Name = "ControlBar";
            this.ControlBar.Size = new System.Drawing.Size(599, 460);
            this.ControlBar.TabIndex = 12;
            // 
            // timer2
            // 
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // SildeShowControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.ControlBar);
            this.Name = "SildeShowControl";
            this.Size = new System.Drawing.Size(599, 460);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 私有化构造函数
        /// 把UserControl的扩展属性默认值设置成true
        /// </summary>
        private SildeShowControl()
        {
            // UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer send all drawing through
            // OnPaint into an off-screen buffer. The loading box over the background is therefore
            // drawn in one pass.
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint |
                        ControlStyles.SupportsTransparentBackColor |
                        ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
            timer1 = new System.Windows.Forms.Timer();
            timer1.Interval = 5000;
            timer1.Tick += new EventHandler(timer1_Tick);

            // Only mouse movement reported on this control's own surface feeds the movement
            // threshold that re-shows the bar.
            this.MouseMove += new MouseEventHandler(SildeShowControl_MouseMove);

            ControlBar.VisibleChanged += new EventHandler(ControlBar_VisibleChanged);

            // These handlers attach to the ImageDriver singleton once per constructed instance.
            // The OnReachendLastImage and OnShowLoadingImg handlers use Invoke, so their UI work
            // runs on this control's thread.
            ImageDriver.GetInstance().OnCurrentOnShowImgStatusChange += new EventHandler(SildeShowControl_OnCurrentOnShowImgStatusChange);
            ImageDriver.GetInstance().OnPlayButtonStatusChange += new EventHandler(SildeShowControl_OnPlayButtonStatusChange);
            ImageDriver.GetInstance().OnReachendLastImage += new EventHandler(SildeShowControl_OnReachendLastImage);
            ImageDriver.GetInstance().OnSlideShowCloseRequest += SildeShowControl_OnNeedSlideRequest;
            ImageDriver.GetInstance().OnShowLoadingImg += SildeShowControl_OnShowLoadingImg;
            ControlBar.KeyDown += new KeyEventHandler(USildeShowFullScreen_KeyDown);
            ControlBar.Close += new EventHandler(ControlBar_Close);
            ControlBar.EventClick += new EventHandler(ControlBar_EventClick);
            this.Load += new EventHandler(SildeShowControl_Load);
            this.LostFocus += new EventHandler(SildeShowControl_LostFocus);
            this.VisibleChanged += new EventHandler(SildeShowControl_VisibleChanged);
            // The constructor overwrites the field default with the localized text, so the first
            // layout below measures the real string.
            _text = LocalizationWrapper.GetLocalizationText("URDRIVE_SLIDESHOW_LOADING") + "...";
            _textFont = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Point);
            // Worked example at the design size 599x460 with text measuring 100x16: _textX = 249
            // and _textY = 222, so the box is X 224, Y 212, 150 by 36.
            setStringXY();
        }

        void SildeShowControl_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // Raises the cursor display counter by exactly one on focus loss. The loops
                // elsewhere keep calling until the returned count is non-negative.
                Win32API.ShowCursor(true);
            }
            catch
            {
                ;
            }
        }

        void SildeShowControl_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs on every show or hide and only stops timer1; it never starts it. The timer
                // keeps running only while the current panel is PictureManagement.
                if (AppCommon.CurrentAppPanel != AppPanel.PictureManagement)
                {
                    timer1.Stop();
                }
            }
            catch
            {
                ;
            }
        }
        
        #region 文本绘制
        /// <summary>
        /// 需要绘制的文本
        /// </summary>
        public string strText
        {
            // Setting the text does not recompute the layout. Positions update on the next
            // needDraw paint or resize.
            set
            {
                this._text = value;
            }
            get
            {
                return this._text;
            }
        }

        /// <summary>
        /// set x y
        /// </summary>
        private void setStringXY()
        {
            try
            {
                Size strSize = TextRenderer.MeasureText(_text, _textFont);
                _textX = (this.Width - strSize.Width) / 2;
                // If the control is narrower or shorter than the measured text, these go negative
                // and the text is clipped on both sides.
                _textY = (this.Height - strSize.Height) / 2;

                LoadingBackColorRec.X = _textX - 25;
                LoadingBackColorRec.Y = _textY - 10;
                LoadingBackColorRec.Width = strSize.Width + 50;
                LoadingBackColorRec.Height = strSize.Height + 20;
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 绘制背景颜色
        /// </summary>
        /// <param name="g"></param>
        /// <param name="stringX"></param>
        /// <param name="stringY"></param>
        private void DrawBackColor(Graphics g, int stringX, int stringY)
        {
            try
            {
                // The shape comes solely from LoadingBackColorRec, so setStringXY must have run
                // before this.
                GraphicsPath graphicsPath = GDIHelper.CreateGraphicsPath(LoadingBackColorRec, 16);
                g.FillPath(_semiBrush, graphicsPath);
            }
            catch
            {
                ;
            }
        }
    
        #endregion

        #region 重载函数         
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (needDraw)
                {
                    // The layout is recomputed here because the text may have changed since the
                    // last resize. The background is then dropped, so the box sits on a blank
                    // surface.
                    setStringXY();
                    //重写加载图片时的截图
                    this.BackgroundImage = null;
                    //绘制文字
                    SmoothingMode oldMode = e.Graphics.SmoothingMode;
                    try
                    {
                        e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                        DrawBackColor(e.Graphics, _textX, _textY);
                        e.Graphics.DrawString(_text, _textFont, Brushes.WhiteSmoke, _textX + 10, _textY);
                    }
                    catch (System.Exception)
                    {
                    }
                    finally
                    {
                        // Restores the caller's smoothing mode even when drawing throws, so
                        // base.OnPaint and later paints are unaffected.
                        e.Graphics.SmoothingMode = oldMode;
                    }
                    // Every loading paint restarts timer2. While needDraw stays true, each repaint
                    // clears the background again.
                    timer2.Start();
                }
            }
            catch
            {
                ;
            }
            // Runs after the custom drawing, so Paint subscribers draw on top of the loading box.
            base.OnPaint(e);
        }

        /// <summary>
        /// 定时器
        /// 去除图片的截图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Keeps ticking each second until the driver, its current image and that image's back
            // image are all non-null. It then stops and shows a fitted thumbnail.
            if (ImageDriver.GetInstance() != null && ImageDriver.GetInstance().CurrentImageInstance != null && ImageDriver.GetInstance().CurrentImageInstance.Backimage != null)
            {
                timer2.Stop();
                this.BackgroundImage = Thumbnail(ImageDriver.GetInstance().CurrentImageInstance.Backimage);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // Keeps the loading box centered on the new size before the base class raises Resize.
            setStringXY();
            base.OnResize(e);
        }
        #endregion

        private void SildeShowControl_OnReachendLastImage(object sender, EventArgs e)
        {
            try
            {
                // Reaching the last image forces the bar visible. Invoke runs this on the UI
                // thread and blocks the raising thread until it finishes.
                this.Invoke(new HiddenControlBarEventHandler(setControlBarVisible),true);
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// 静态属性，得到唯一实例的类实例对象
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public static SildeShowControl Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new SildeShowControl();
                return _Instance;
            }
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            // Re-fits the current back image to the new size. Any failure, including a null
            // thumbnail, is swallowed.
            base.OnSizeChanged(e);
            try
            {
                if (ImageDriver.GetInstance() != null && ImageDriver.GetInstance().CurrentImageInstance != null
                    && ImageDriver.GetInstance().CurrentImageInstance.Backimage != null)
                {
                    this.BackgroundImage = Thumbnail(ImageDriver.GetInstance().CurrentImageInstance.Backimage);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 生成缩略图
        /// </summary>
        /// <param name="image">原图片</param>
        /// <returns>缩略图</returns>
        public Image Thumbnail(Image image)
        {
            // Fits the image inside the control while keeping its aspect ratio. An image smaller
            // than the control in both dimensions keeps its own size. The result is a new bitmap
            // owned by the caller.
            int width = this.Width;
            int height = this.Height;
            double newWidth = 0;
            double newHeight = 0;
            double wWidth = Convert.ToDouble(width);
            double wHeight = Convert.ToDouble(height);
           
            try
            {
                if (image == null)
                {
                    return null;
                }
                double imageWidth = Convert.ToDouble(image.Width);
                double imageHeight = Convert.ToDouble(image.Height);
                
                //在指定的高和宽都大于原图，即不处理
                if (imageWidth < wWidth && imageHeight < wHeight)
                {
                    newWidth = imageWidth;
                    newHeight = imageHeight;
                }
                //用宽度比例来计算显示大小
                else if ((imageWidth / imageHeight) > (wWidth / wHeight))
                {
                    newWidth = width;
                    newHeight = newWidth * imageHeight / imageWidth;
                }
                //用高度比例来计算显示
                else
                {
                    newHeight = height;
                    newWidth = newHeight * imageWidth / imageHeight;
                }
               
                // Convert.ToInt32 rounds to the nearest integer, so 336.94 becomes 337.
                Size size = new Size(Convert.ToInt32(newWidth), Convert.ToInt32(newHeight));
                // A zero dimension makes the Bitmap constructor throw, and the method returns
                // null. For example, at control height 0 the else branch yields newHeight 0.
                System.Drawing.Image modifiedImage = new Bitmap(size.Width, size.Height);
                Graphics display = Graphics.FromImage(modifiedImage);
                display.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                display.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                // The bitmap is exactly the scaled size, so the black fill shows only through
                // transparent source pixels.
                display.Clear(Color.Black);
                display.DrawImage(image, new System.Drawing.Rectangle(0, 0, modifiedImage.Width, modifiedImage.Height), new System.Drawing.Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
                display.Dispose();
                return modifiedImage;
            }
            catch
            {
                // Any failure yields null. SetBackgroundImage then throws at Clone and silently
                // keeps its current background.
                return null;
            }
        }
        /// <summary>
        /// 加载控件
        /// </summary>
        /// <param name="visible"></param>
        private void SetLoadingTextVisible(bool visible)
        {
                try
                {
                    // The text is re-read from localization on every call, discarding any value
                    // set through strText.
                    _text = LocalizationWrapper.GetLocalizationText("URDRIVE_SLIDESHOW_LOADING") + "...";
                    needDraw = visible;
                    // Refresh repaints synchronously, so the loading box appears or disappears
                    // before this returns.
                    this.Refresh();
                }
                catch
                {
                }
           
        }
        /// <summary>
        /// 正在加载界面的回调函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SildeShowControl_OnShowLoadingImg(object sender, EventArgs e)
        {
            
            try
            {
                // The as cast yields null for other argument types. Reading onShow then throws and
                // is swallowed, so nothing changes.
                LoadingImageEventArgs evenArg = e as LoadingImageEventArgs;
                this.Invoke(new HiddenControlBarEventHandler(SetLoadingTextVisible), evenArg.onShow);

            }
            catch (System.Exception)
            {
                
            }
        }
        private void SildeShowControl_OnNeedSlideRequest(object sender, EventArgs e)
        {
            try
            {
                // A close request during fullscreen only leaves fullscreen. Otherwise it exits the
                // slideshow.
                if (ImageDriver.GetInstance().IsFullScreen)
                {

                    this.OnExitFullScreen();
                }
                else
                {
                    this.OnExit();
                }
            }
            catch
            {
                ;
            }
        }

        private void SildeShowControl_OnPlayButtonStatusChange(object sender, EventArgs e)
        {
            try
            {
                // The play status arrives as the sender, not in the event args. A sender of
                // another type throws and is ignored.
                PlayButtonStatus bs = (PlayButtonStatus)sender;
                // Play starts the auto-hide timer and Stop forces the bar visible; any other
                // status does nothing.
                if (bs == PlayButtonStatus.Play)
                    timer1.Start();
                if (bs == PlayButtonStatus.Stop) {
                    setControlBarVisible(true);
                }

            }
            catch
            {
                ;
            }
        }

        private void SildeShowControl_OnCurrentOnShowImgStatusChange(object sender, EventArgs e)
        {
            try
            {
                // The error flag selects the built-in default album icon instead of the event's
                // image.
                OnShowImgStatusChangeEventArgs evenArg = e as OnShowImgStatusChangeEventArgs;
                bool isShowErrImg = evenArg.IsNeedShowErrImg;
                Image img = null;
                if (isShowErrImg)
                {
                    img = Properties.Resources.photo_album_default_icon;
                }
                else
                {
                    //这个是个要显示的图片
                    img = evenArg.imageNeedToChange;
                }
                // SetBackgroundImage keeps only its own scaled copy, so the event's image is not
                // held by this control.
                SetBackgroundImage(img);
                // Only rotation changes force an immediate synchronous repaint. Other changes
                // repaint when Windows next processes the invalidation.
                if (evenArg.IsFromRatation)
                {
                    this.Refresh();
                }
            }
            catch
            {
                ;
            }
        }

        private void SildeShowControl_Load(object sender, EventArgs e)
        {
            // Takes focus on load so ProcessDialogKey sees key presses without the user clicking
            // first.
            this.Focus();
        } 
        protected override bool ProcessDialogKey(Keys keyData)
        {
            try
            {
                // Escape, the Windows keys, Alt and Shift toggle the bar. When hidden it is shown,
                // which ShowControlBar does only while playing; when visible it is closed through
                // the bar's OnClose.
                if ((keyData.Equals(Keys.LWin))
                  || ((keyData.Equals(Keys.Escape)) || keyData.Equals(Keys.Alt))
                  || keyData.Equals(Keys.Menu | Keys.Alt)
                  || (((keyData.ToString().Equals("92")) || (keyData.Equals(Keys.RWin))) || keyData.Equals(Keys.ShiftKey)))
                {
                    if (!ControlBar.Visible)
                    {
                        ShowControlBar();
                    }
                    else
                    {
                        ControlBar.OnClose(null, null);
                    }
                }
                // The key still goes to the base processing, so toggling does not consume it.
                return base.ProcessDialogKey(keyData);
            }
            catch
            {
                // An exception reports the key as not handled.
                return false;
            }
        }
       
        private void ControlBar_EventClick(object sender, EventArgs e)
        {
            // The event's sender carries a bool rather than the source object.
            IsClick = (bool)sender;
        }

        private void ControlBar_Close(object sender, EventArgs e)
        {
            try
            {
                USildeShowButton ub = sender as USildeShowButton;
                SildeShowButtonStyle ubs;
                if (ub == null)
                {
                    ubs = (SildeShowButtonStyle)sender;
                }
                else
                {
                    ubs = ub.ButtonStyle;
                }

                // The branch depends only on butFullScreen's current style. MiniScreen leads to
                // OnExitFullScreen, and any other style leads to OnExit.
                if (ControlBar.butFullScreen.ButtonStyle == SildeShowButtonStyle.MiniScreen)
                {
                    this.OnExitFullScreen();
                }
                else if (ControlBar.butFullScreen.ButtonStyle == SildeShowButtonStyle.FullScreen)
                {
                    this.OnExit();
                }
                else
                {
                    this.OnExit();
                }
                // Broadcast after either path, with a black brush and true as arguments.
                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_NOTIFYNOTCH_CHANGESTYLE", new object[] { new System.Drawing.SolidBrush(Color.Black), true });

            }
            catch
            {
                ;
            }
        }

        private void OnExitFullScreen()
        {
            try
            {
                if (exitFullScreenHandler != null)
                {
                    // Subscribers run while ImageDriver.IsFullScreen is still true. The button
                    // reset and the flag change follow.
                    exitFullScreenHandler(null, null);
                }
                this.ResetFullScreenButton();
                ImageDriver.GetInstance().IsFullScreen = false;
            }
            catch
            {
                ;
            }
        }

        private void OnExit()
        {
            try
            {
                // The background is cleared and disposed and auto-hide stopped before the host is
                // told, so the host sees an already cleared control.
                SetBackgroundImage(null);
                TimerStop();
                if (exitHandler != null)
                {
                    exitHandler(null, null);
                }
            }
            catch
            {
                ;
            }
        }
        private void ClearBackgroundImage(object sender, EventArgs e)
        {
            try
            {
                // Disposes whatever BackgroundImage holds, including thumbnails set by timer2_Tick
                // or OnSizeChanged.
                if (this.BackgroundImage != null)
                    this.BackgroundImage.Dispose();
                this.BackgroundImage = null;
            }
            catch
            {
                ;
            }
        }
        public void SetBackgroundImage(Image img)
        {
            try
            {
                // A null image clears and releases the current background.
                if (img == null)
                {
                    // A null image clears and disposes the current background instead of building
                    // a thumbnail.
                    ClearBackgroundImage(null, null);
                    return;
                }
                Image thumb = Thumbnail(img);
                // The clone becomes the background and the intermediate thumbnail is disposed at
                // once.
                Image newimg = (Image)thumb.Clone();
                thumb.Dispose();
                Image oldimg = this.BackgroundImage;
                // The new image is assigned before the old one is disposed, so the control never
                // holds a disposed image.
                this.BackgroundImage = newimg;
                if (oldimg != null)
                    oldimg.Dispose();
            }
            catch(Exception) 
            {
            }
        }


        private void USildeShowFullScreen_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Same toggle as ProcessDialogKey, for keys that reach the ControlBar. The sender
                // is passed on to OnClose.
                if ((e.KeyCode.Equals(Keys.Escape)) ||
                (e.Modifiers.Equals(Keys.Tab)) || (e.KeyCode.Equals(Keys.RWin)) || (e.KeyCode.Equals(Keys.LWin)))
                {
                    if (!ControlBar.Visible)
                    {
                        ShowControlBar();
                    }
                    else
                        ControlBar.OnClose(sender, null);
                }
            }
            catch
            {
                ;
            }
        }

        private void ControlBar_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // Hiding returns focus here so keys reach ProcessDialogKey. Showing records the
                // mouse position as the reference for the movement threshold.
                if (!ControlBar.Visible)
                {
                    this.Focus();
                }
                else
                {
                    lastMouseLoc = Control.MousePosition;
                }
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// Screen coordinates, updated only when the bar becomes visible. Small mouse jitter after
        /// that never re-triggers the bar.
        /// </summary>
        private System.Drawing.Point lastMouseLoc;
        private void SildeShowControl_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                Point pt = Control.MousePosition;
                // Squared distance under 100 means moving less than 10 px is ignored. From
                // (100,100), (106,107) gives 85 and is ignored, while (106,108) gives 100 and
                // shows the bar.
                if (((pt.X - lastMouseLoc.X) * (pt.X - lastMouseLoc.X) + (pt.Y - lastMouseLoc.Y) * (pt.Y - lastMouseLoc.Y)) < 100)
                {
                    return;
                }
                ShowControlBar();
                this.timer1.Start();
            }
            catch
            {
                ;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // Hides the bar only while playing, visible and IsClick is true. If the bar stays
                // visible instead, the cursor count is raised until non-negative, two calls per
                // loop pass. From -3, the condition call gives -2 and the body gives -1, then the
                // next condition call gives 0 and the loop ends.
                if (ImageDriver.GetInstance().Status == PlayButtonStatus.Play && ControlBar.Visible && IsClick)
                {
                    setControlBarVisible(false);
                    this.Focus();
                }
                else if (ControlBar.Visible)
                    while (Win32API.ShowCursor(true) < 0)
                    {
                        Win32API.ShowCursor(true);
                    }
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// 显示控制工具条
        /// </summary>
        private void ShowControlBar()
        {
            try
            {
                // Outside Play this does nothing. Stopping and restarting timer1 restarts the 5 s
                // countdown from zero.
                if (ImageDriver.GetInstance().Status == PlayButtonStatus.Play)
                {
                    TimerStop();
                    setControlBarVisible(true);
                    TimerStart();
                }
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// 设置窗体可见性
        /// </summary>
        /// <param name="Visible"></param>
        private void setControlBarVisible(bool Visible)
        {
            try
            {
                // No-op when already in the requested state, so the cursor counter is not pushed
                // twice.
                if (ControlBar.Visible != Visible)
                {
                    ControlBar.Visible = Visible;
                    // Showing raises the cursor count until it is non-negative. Hiding lowers it
                    // only in fullscreen, until it is below zero. A hide starting at 1 calls three
                    // times and ends at -2.
                    if (Visible)
                        while (Win32API.ShowCursor(Visible) < 0)
                        {
                            Win32API.ShowCursor(Visible);
                        }
                    else
                        if (ImageDriver.GetInstance().IsFullScreen)
                            while (Win32API.ShowCursor(Visible) > -1)
                            {
                                Win32API.ShowCursor(Visible);
                            }
                            
                }
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// 开始播放的定时器timer使用
        /// </summary>
        private void TimerStart()
        {
            try
            {
                this.timer1.Start();
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// 停止播放的定时使用
        /// </summary>
        private void TimerStop()
        {
            try
            {
                this.timer1.Stop();
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// 准备销毁当前幻灯片控件
        /// </summary>
        public void NewDispose()
        {
            try
            {
                // Only clears and disposes the background. The control, its timers and its
                // ImageDriver subscriptions remain.
                SetBackgroundImage(null);
            }
            catch
            {
                ;
            }
        }

        public void ResetFullScreenButton()
        {
            try
            {
                // Delegates to the bar so its fullscreen button returns to its non-fullscreen
                // look; OnExitFullScreen calls this.
                this.ControlBar.ResetFullScreenButton();
            }
            catch
            {
                ;
            }
        }
    }
}
