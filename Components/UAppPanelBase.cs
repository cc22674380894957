/*
 * Base user control for application panels. Init runs OneTimeInit once per instance and stores a
 * messenger shared by all panels. Subclasses override virtual hooks for layout, activation,
 * settings and history. The background is painted with a translucent dark layer whose top two
 * corners are rounded. History writes go through one static event shared by every panel.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using urDrive.Utility;
using urDrive.Business;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
    public class UAppPanelBase : UserControl
    {
        /// <summary>
        /// Static, so the most recent Init on any panel sets it for every panel.
        /// </summary>
        protected static Messenger mAppLevelMessenger;
        /// <summary>
        /// Black with alpha 128 of 255, so roughly half opaque over whatever the base background
        /// painted.
        /// </summary>
        protected Brush _semiSmokedLayerBrush = new SolidBrush(Color.FromArgb(128, 0, 0, 0));
        protected bool IsBackgroundNeedPadding = true;
        protected bool IsNeedSmokeLayer = true;

        public static int BottomHorizontalBandHeight = 18;

        protected static Messenger GetAppLevelMessenger() { return mAppLevelMessenger; }

        public delegate void DelegateWriteHistory(AppPanel AppPanel, object ObjValues);
        public static event DelegateWriteHistory OnWriteHistory;
        bool _bInitialized;
        protected bool IsTreeIniting = false;

        public UAppPanelBase()
        {
            _bInitialized = false;
            this.DoubleBuffered = true;         //Enable Double-Buffering to work with Vista & don't alter this property!

        }

        /// <summary>
        /// Runs OneTimeInit at most once per instance. The flag is set only after OneTimeInit
        /// returns, so if it throws, the exception is swallowed and a later Init call runs it
        /// again.
        /// </summary>
        public virtual void Init(Messenger appLevelMessenger)
        {
            try
            {
                if (!_bInitialized)
                {
                    mAppLevelMessenger = appLevelMessenger;

                    OneTimeInit(appLevelMessenger);

                    _bInitialized = true;
                }
            }
            catch
            {
            }
        }

        public virtual void OneTimeInit(Messenger appLevelMessenger)
        {
        }

        //Align all the controls in case the main window is resized.
        public virtual void AdjustLayout()
        {
            try
            {
                // Fill makes the panel track its parent's size on every resize.
                this.Dock = DockStyle.Fill;
            }
            catch
            {

            }
        }

        public virtual void Activate()
        {
        }

        public virtual void Deactivate()
        {
        }

        public virtual void LoadPanelSettings()
        {
        }

        public virtual void SavePanelSettings()
        {
        }

        public virtual string GetName()
        {
            return ("Panel Name");
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                base.OnPaint(pe);
            }
            catch
            {
            }
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                base.OnPaintBackground(e);
                if (IsNeedSmokeLayer)
                {
                    // Painted after the base background so that the smoke layer covers it.
                    DrawSmokedLayer(e.Graphics);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Fills a path from GDIHelper with the smoke brush, passing 7 for the top two arcs. The
        /// path covers the whole control, or the control minus 6 pixels on the right when
        /// IsBackgroundNeedPadding is set. The finally block restores the caller's smoothing mode
        /// and disposes the path even if drawing throws.
        /// </summary>
        protected virtual void DrawSmokedLayer(Graphics g)
        {
            SmoothingMode originalSmoothingMode = g.SmoothingMode;
            GraphicsPath graphicPath = new GraphicsPath();
            try
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                if (IsBackgroundNeedPadding)
                {
                    graphicPath = GDIHelper.CreateTopTwoArcGraphicsPath(new Rectangle(0, 0, this.Width - 6, this.Height), 7);
                }
                else
                {
                    graphicPath = GDIHelper.CreateTopTwoArcGraphicsPath(new Rectangle(0, 0, this.Width, this.Height), 7);
                }
                g.FillPath(_semiSmokedLayerBrush, graphicPath);
            }
            catch (System.Exception)
            {
            }
            finally
            {
                g.SmoothingMode = originalSmoothingMode;
                graphicPath.Dispose();
            }
        }

        /// <summary>
        /// Raises OnWriteHistory only when obj is not null and at least one handler is subscribed.
        /// </summary>
        protected virtual void WriteHistory(AppPanel AppPanel, object obj)
        {
            if (obj != null && OnWriteHistory != null)
            {
                OnWriteHistory(AppPanel, obj);
            }
        }

        public virtual void ReadHistory(object[] obj)
        {

        }

    }
}
