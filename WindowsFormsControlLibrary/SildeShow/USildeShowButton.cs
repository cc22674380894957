/*
 * Renders a slide-show control button as one of several bitmap resources, choosing the image from
 * the ButtonStyle value and from whether the mouse is currently held down on it. MouseDown and
 * MouseUp set BFocused, whose setter invalidates the control. OnPaint then calls DrawButton, which
 * switches on the style and hands the matching normal or pressed image to DrawButtonStyle.
 * DrawButtonStyle resizes the control to that image before drawing it at the origin, so the
 * control's size follows whichever bitmap was last painted rather than the size set in the
 * constructor. Exceptions raised while painting are caught and discarded at each level, so a
 * failed draw does not propagate to the caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary.SildeShow
{
    public class USildeShowButton : Control
    {
        /// <summary>
        /// Selects the image pair to draw. It starts at the enum's default value, and any value not
        /// listed in DrawButton's switch paints nothing.
        /// </summary>
        private SildeShowButtonStyle _ButtonStyle = new SildeShowButtonStyle();
        /// <summary>
        /// True between MouseDown and MouseUp; it selects the pressed variant of the current
        /// style's image.
        /// </summary>
        private bool _pressed = false;
        private IContainer components = null;

        /// <summary>
        /// The setter invalidates so a new style is drawn at once, unlike ChangeButtonStatus.
        /// </summary>
        public SildeShowButtonStyle ButtonStyle
        {
            get { return _ButtonStyle; }
            set
            {
                _ButtonStyle = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Despite its name, this reads and writes the pressed flag. Setting it from outside also
        /// switches to the pressed image and forces a repaint.
        /// </summary>
        public bool BFocused
        {
            get { return this._pressed; }
            set
            {
                this._pressed = value;
                Invalidate();
            }
        }

        /// <summary>
        /// CONSTRUCTOR
        /// </summary>
        public USildeShowButton()
        {
            InitializeComponent();

            //Double buffer to avoid flicker due to repainting
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.SupportsTransparentBackColor |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer,
                     true);

            // SupportsTransparentBackColor lets a transparent BackColor be assigned. UserPaint
            // together with AllPaintingInWmPaint routes both background and content drawing
            // through OnPaint.
            DoubleBuffered = true;
            this.Cursor = Cursors.Hand;
            // These values are only the initial size; the first successful paint replaces them
            // with the size of the drawn image.
            this.Width = 23;
            this.Height = 33;
            // The pressed state is driven only by these two mouse events, and each change goes
            // through BFocused so the control repaints.
            this.MouseDown += new MouseEventHandler(USildeShowButton_MouseDown);
            this.MouseUp += new MouseEventHandler(USildeShowButton_MouseUp);
        }

        private void USildeShowButton_MouseUp(object sender, MouseEventArgs e)
        {
            this.BFocused = false;
        }

        private void USildeShowButton_MouseDown(object sender, MouseEventArgs e)
        {
            this.BFocused = true;
        }

        /// <summary>
        /// Replaces the style without calling Invalidate, so the new image appears only at the next
        /// repaint triggered elsewhere. Use ButtonStyle when the change must be redrawn
        /// immediately.
        /// </summary>
        public void ChangeButtonStatus(SildeShowButtonStyle buttonStype)
        {
            _ButtonStyle = buttonStype;
        }

        /// <summary>
        /// Exceptions from base painting or from DrawButton are discarded here, so a failed paint
        /// leaves the control's surface as it was.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
                DrawButton(e.Graphics);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the control to the image's width and height and then draws the bitmap at (0,0)
        /// unscaled, so the image fills the control exactly. A failure in resizing or drawing is
        /// swallowed.
        /// </summary>
        private void DrawButtonStyle(Image img, Graphics g)
        {
            try
            {
                this.Width = img.Width;
                this.Height = img.Height;
                g.DrawImage(img, 0, 0, img.Width, img.Height);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each case picks a pair of resources: the click image when _pressed is true, otherwise
        /// the plain one. For example, Play draws BTN_play_click1 while the mouse is held down and
        /// BTN_play after MouseUp. The method is protected, so a subclass can draw the button onto
        /// another Graphics.
        /// </summary>
        protected void DrawButton(Graphics g)
        {
            try
            {
                switch (_ButtonStyle)
                {
                    case SildeShowButtonStyle.Left:
                        if (_pressed)
                        {
                            DrawButtonStyle(urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_back_click1, g);
                        }
                        else
                        {
                            DrawButtonStyle(urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_back, g);
                        }
                        break;
                    case SildeShowButtonStyle.Right:
                        if (_pressed)
                        {
                            DrawButtonStyle(urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_Forward_click1, g);
                        }
                        else
                        {
                            DrawButtonStyle(urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_Forward, g);
                        }
                        break;
                    case SildeShowButtonStyle.Play:
                        if (_pressed)
                        {
                            DrawButtonStyle(urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_play_click1, g);
                        }
                        else
                        {
                            DrawButtonStyle(urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_play, g);
                        }
                        break;
                    case SildeShowButtonStyle.Pause:
                        if (_pressed)
                        {
                            DrawButtonStyle(urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_pause_click1, g);
                        }
                        else
                        {
                            DrawButtonStyle(urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_pause, g);
                        }
                        break;
                    case SildeShowButtonStyle.MiniScreen:
                        if (_pressed)
                        {
                            DrawButtonStyle(urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_shrink_click, g);
                        }
                        else
                        {
                            DrawButtonStyle(urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_shrink, g);
                        }
                        break;
                    case SildeShowButtonStyle.FullScreen:
                        if (_pressed)
                        {
                            DrawButtonStyle(urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_fullscreen_click, g);
                        }
                        else
                        {
                            DrawButtonStyle(urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_fullscreen, g);
                        }
                        break;
                    case SildeShowButtonStyle.PlayTime:
                        if (_pressed)
                        {
                            DrawButtonStyle(urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_time_click, g);
                        }
                        else
                        {
                            DrawButtonStyle(urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_time, g);
                        }
                        break;
                    case SildeShowButtonStyle.Rotation:
                        if (_pressed)
                        {
                            DrawButtonStyle(urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_loop_click, g);
                        }
                        else
                        {
                            DrawButtonStyle(urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_loop, g);
                        }
                        break;
                    case SildeShowButtonStyle.CloseBlack:
                        if (_pressed)
                        {
                            DrawButtonStyle(urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_close_click, g);
                        }
                        else
                        {
                            DrawButtonStyle(urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_close, g);
                        }
                        break;
                    case SildeShowButtonStyle.ClosePopup:
                        if (_pressed)
                        {
                            DrawButtonStyle(urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_popup_close_click, g);
                        }
                        else
                        {
                            DrawButtonStyle(urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_popup_close, g);
                        }
                        break;
                    case SildeShowButtonStyle.Delete:
                        if (_pressed)
                        {
                            DrawButtonStyle(urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_delete_click, g);
                        }
                        else
                        {
                            DrawButtonStyle(urDrive.WindowsFormsControlLibrary.Properties.Resources.BTN_delete, g);
                        }
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Releases the component container created in InitializeComponent before the base
        /// control's own cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

    }
}
