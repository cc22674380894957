/*
 * Provides a Button that paints itself: each paint clips the control to a rounded rectangle, fills
 * it with a vertical gradient chosen by ButtonStyle and draws the text with flags derived from
 * TextAlign and RightToLeft. When NeedAutoEllipsis is set, the text is first shortened by the
 * static Compact method, which binary-searches the longest part of the text that fits the
 * control's width beside an ellipsis. When NeedExtendAutoMatic is set, each text change resizes
 * the button from the text's byte count and then raises OnSizeReChanged. Radius and ButtonStyle
 * are only read while painting, and their setters do not invalidate, so a change shows at the next
 * repaint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UdButton:Button
    {
        /// <summary>
        /// Container created by InitializeComponent and released in Dispose; nothing here adds
        /// components to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Only a disposing call releases the container; the finalizer path leaves managed
            // objects alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        
        #region Style Enum
        /// <summary>
        /// Aliases share the underlying values, so BG_GREEN and Normal paint as Green, and BG_GREY
        /// and Blur paint as Gray, in the switch in OnPaint.
        /// </summary>
        public enum BackgroundColorStyle
        {
            Green,Black,Gray,Silver,Cyan,
            // The dialogs' names for the same styles.
            BG_GREEN = Green, Normal = Green, BG_GREY = Gray, Blur = Gray
        }
        #endregion

        #region Fields
        /// <summary>
        /// Appended by Compact to each shortened text, and returned alone when no characters fit
        /// beside it.
        /// </summary>
        public static readonly string EllipsisChars = "...";

        private BackgroundColorStyle _BackgroundColorStyle;
        /// <summary>
        /// Corner radius in pixels used by OnPaint; each corner arc is drawn in a square twice this
        /// size.
        /// </summary>
        private int _Radius = 5;
        private EventHandler sizeReChanged;//OnSizeReChanged事件
        //宽度是否自动扩展
        private Boolean _blnNeedExtendAutoMatic;
        private bool _needAutoEllipsis;
        #endregion

        #region EventHandler
        /// <summary>
        /// Both accessors update the delegate field without a lock: they read the current list,
        /// build the combined or reduced list and swap it in with CompareExchange, retrying
        /// whenever another thread changed the field in between, so concurrent subscriptions are
        /// not lost.
        /// </summary>
        public event EventHandler OnSizeReChanged   
        {   
            add{   
                EventHandler eventHandler = this.sizeReChanged;   
                EventHandler eventHandler2;   
                do
                {   
                    eventHandler2 = eventHandler;   
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);   
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.sizeReChanged, value2, eventHandler2);   
                }   
                while (eventHandler != eventHandler2);   
            }   
            remove{   
                EventHandler eventHandler = this.sizeReChanged;   
                EventHandler eventHandler2;   
                do
                {  
                    eventHandler2 = eventHandler;   
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);   
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.sizeReChanged, value2, eventHandler2);   
                }   
                while (eventHandler != eventHandler2);   
        }   
        }
        #endregion

        #region Properties
        /// <summary>
        /// 宽度是否需要自动变更
        /// </summary>
        public Boolean NeedExtendAutoMatic
        {
            get { return _blnNeedExtendAutoMatic; }
            set { _blnNeedExtendAutoMatic = value; }
        }

        public bool NeedAutoEllipsis
        {
            get { return _needAutoEllipsis; }
            set { _needAutoEllipsis = value; }
        }
        #endregion


        public UdButton()
        {
            InitializeComponent();
            // 调整控件样式
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor |
                ControlStyles.OptimizedDoubleBuffer, true);  

            // 按钮初始前景色
            this.ForeColor = Color.White;
            //添加TextChanged事件
            this.TextChanged +=new EventHandler(UdButton_TextChanged);
            // AutoEllipsis is set on the base button as well, while the visible text is drawn by
            // OnPaint.
            this.AutoEllipsis = true;

        }

        #region Event TextChanged
        private void UdButton_TextChanged(object sender, EventArgs e)
        {   
          
            // Resizing happens only when enabled and the text is non-empty; clearing the text
            // keeps the current width and raises no event.
            if (_blnNeedExtendAutoMatic && !string.IsNullOrEmpty(this.Text))
            {   
                //获取字符串字节数
                int updStrLength = System.Text.Encoding.Default.GetByteCount(this.Text);
                    int subValue = updStrLength > 20 ? 20 : 5;
                    // The length counts bytes under Encoding.Default, so a character that takes
                    // several bytes widens the button more. Worked example: 10 bytes gives 10*8-10
                    // = 70, 30 bytes gives 240-30 = 210, and 5 bytes gives 35, which is raised to
                    // the 70-pixel floor.
                    subValue = updStrLength > 25 ? 30 : updStrLength;

                    int width = updStrLength*8 - subValue;
                    this.Width = width < 70 ? 70 : width;
               
                // Raised after each resize with the sender and args of TextChanged, even when the
                // width came out unchanged.
                if (sizeReChanged != null)
                    this.sizeReChanged(sender, e);
            }
        }
        #endregion   

        #region Properties
        /// <summary>
        /// 按钮背景样式
        /// </summary>
        public BackgroundColorStyle ButtonStyle
        {
            get
            {
                return _BackgroundColorStyle;
            }
            set
            {
                _BackgroundColorStyle = value;
            }
        }

        /// <summary>
        /// 获取设置圆角
        /// </summary>
        public int Radius
        {
            get
            {
                return _Radius;
            }
            set
            {
                _Radius = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// 重绘
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The path starts one pixel outside the top-left corner and ends at Width and Height,
            // so the rounded edges sit on the control's border; it is then used both as the window
            // Region, which cuts the corners out of the control, and for the fill.
            GraphicsPath gp = CreateGraphicsPath(-1, -1, Width + 1, Height + 1, _Radius);

            // 设置不透明区域
            Region = new Region(gp);

            // 填充外部背景
            LinearGradientBrush b = null;
            // The border pen uses this transparent color at width 0, so DrawPath adds no visible
            // outline.
            Color color = Color.Transparent;
            // Each style picks a top and a bottom color for a vertical gradient across the client
            // rectangle; aliases land in the matching case through their shared values.
            switch (ButtonStyle)
            {
                case BackgroundColorStyle.Green:
                    b = new LinearGradientBrush(ClientRectangle, Color.FromArgb(0x69, 0x9d, 0x00), Color.FromArgb(0x38, 0x51, 0x01), LinearGradientMode.Vertical);
                    break;
                case BackgroundColorStyle.Black:
                    b = new LinearGradientBrush(ClientRectangle, Color.FromArgb(0x2a, 0x2a, 0x2a), Color.FromArgb(0x04, 0x04, 0x04), LinearGradientMode.Vertical); 
                    break;
                case BackgroundColorStyle.Gray:
                    b = new LinearGradientBrush(ClientRectangle, Color.FromArgb(0x63, 0x63, 0x63), Color.FromArgb(0x04, 0x04, 0x04), LinearGradientMode.Vertical); 
                    break;
                case BackgroundColorStyle.Silver:
                    b = new LinearGradientBrush(ClientRectangle, Color.FromArgb(0xaa, 0xaa, 0xaa), Color.FromArgb(0x37, 0x37, 0x37), LinearGradientMode.Vertical);
                    break;
                case BackgroundColorStyle.Cyan:
                    b = new LinearGradientBrush(ClientRectangle, Color.FromArgb(0x93, 0xe3, 0xa8), Color.FromArgb(0x28, 0xb1, 0x55), LinearGradientMode.Vertical);
                    break;
            }
            g.FillPath(b, gp);
            using (Pen p = new Pen(color, 0f))
            {
                g.DrawPath(p, gp);
            }

            // The path is released once the region, fill and border have been built from it.
            gp.Dispose();

            // Compact measures against the control's full Width, not the client rectangle the text
            // is drawn into.
            if (NeedAutoEllipsis)
            {
                string text = Compact(Text, this, EllipsisFormat.End);
                TextRenderer.DrawText(g, text, Font,
                ClientRectangle, ForeColor, GetTextFormatFlags(
                TextAlign, RightToLeft == RightToLeft.Yes));
            }
            else
            {
                TextRenderer.DrawText(g, Text, Font,
                    ClientRectangle, ForeColor, GetTextFormatFlags(
                    TextAlign, RightToLeft == RightToLeft.Yes));
            }
           
        }
        #endregion

        /// <summary>
        /// 构建图形路线
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        private GraphicsPath CreateGraphicsPath(int x, int y, int width, int height, int radius)
        {
            GraphicsPath gp = new GraphicsPath();
            // Traces the outline clockwise from the top edge: top line, top-right arc from 270
            // degrees, right line, bottom-right arc from 0, bottom line, bottom-left arc from 90,
            // left line and top-left arc from 180. Each arc sweeps 90 degrees inside a 2*radius
            // square, so the default radius of 5 gives 10 by 10 corner squares.
            gp.AddLine(x + radius, y, x + width - (radius * 2), y);
            gp.AddArc(x + width - (radius * 2), y, radius * 2, radius * 2, 270, 90);
            gp.AddLine(x + width, y + radius, x + width, y + height - (radius * 2));
            gp.AddArc(x + width - (radius * 2), y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
            gp.AddLine(x + width - (radius * 2), y + height, x + radius, y + height);
            gp.AddArc(x, y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            gp.AddLine(x, y + height - (radius * 2), x, y + radius);
            gp.AddArc(x, y, radius * 2, radius * 2, 180, 90);
            gp.CloseFigure();
            return gp;
        }

        //获取flags
        private TextFormatFlags GetTextFormatFlags(ContentAlignment alignment, bool rightToleft)
        {
            // Every result starts from these two flags, and the alignment cases only add to them.
            TextFormatFlags flags = TextFormatFlags.SingleLine |
                TextFormatFlags.WordBreak;
            // Right-to-left adds Right to every case, so the Left alignments also end up
            // right-aligned.
            if (rightToleft)
                flags |= TextFormatFlags.Right | TextFormatFlags.RightToLeft;

            // TopLeft needs no extra flag because Left and Top are the zero values of
            // TextFormatFlags; any alignment not listed falls back to the base flags as well.
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                    return flags;

                case ContentAlignment.TopCenter:
                    return flags | TextFormatFlags.HorizontalCenter;

                case ContentAlignment.TopRight:
                    return flags | TextFormatFlags.Right;
                case ContentAlignment.MiddleLeft:
                    return flags | TextFormatFlags.VerticalCenter;

                case ContentAlignment.MiddleCenter:
                    return flags | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;

                case ContentAlignment.MiddleRight:
                    return flags | TextFormatFlags.Right | TextFormatFlags.VerticalCenter;

                case ContentAlignment.BottomLeft:
                    return flags | TextFormatFlags.Bottom;

                case ContentAlignment.BottomRight:
                    return flags | TextFormatFlags.Bottom | TextFormatFlags.Right;

                case ContentAlignment.BottomCenter:
                    return flags | TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
            }
            return flags;

        }

        /// <summary>
        /// 获取文本截取值
        /// </summary>
        /// <param name="text"></param>
        /// <param name="ctrl">上下文句柄</param>
        /// <param name="options"></param>
        /// <returns></returns>
       public static string Compact(string text, Control ctrl, EllipsisFormat options)
        {
            // Measures with a Graphics created from the control and disposed at the end; text that
            // already fits the control's Width comes back unchanged.
            using (Graphics g = ctrl.CreateGraphics())
           {
              Size textSize = TextRenderer.MeasureText(g, text, ctrl.Font);
              if (textSize.Width <= ctrl.Width)
                 return text;
            
              // Binary search over how many characters to keep: max halves each round, rounding
              // up, and a candidate of min + max characters is accepted only if it fits together
              // with the ellipsis, after which min grows by max.
              int min = 0;
              int max = text.Length;
              string result = "";
            
              // Worked example with a 10-character text where up to 7 characters fit: max goes 5,
              // 3, 2, 1, giving candidates 5 (fits, min 5), 8 (no), 7 (fits, min 7) and 8 (no), so
              // the result keeps 7 characters.
              while (max > 1)
              {
                 max = max - (max / 2);
                 int len = min + max;
            
                 // Candidates longer than the text are skipped without measuring.
                 if (len > text.Length)
                    continue;
            
                 int remainderIndex = text.Length;
                 // Middle is 3, the union of the End and Start bits, so it must be tested first;
                 // otherwise a Middle request would also match the Start test.
                 if ((options & EllipsisFormat.Middle) == EllipsisFormat.Middle)
                 {
                    // Middle keeps len - len/2 characters from the front and len/2 from the end;
                    // for example, len 7 keeps 4 and 3.
                    remainderIndex -= len / 2;
                    len -= len / 2;
                 }
                 else if ((options & EllipsisFormat.Start) == EllipsisFormat.Start)
                 {
                    // Start keeps only the last len characters, with the ellipsis in front.
                    remainderIndex -= len;
                    len = 0;
                 }
                 // For End and any other value, remainderIndex stays at text.Length, so the tail
                 // is empty and the ellipsis follows the first len characters.
                 string txt = text.Substring(0, len) + EllipsisChars + text.Substring(remainderIndex);
                 textSize = TextRenderer.MeasureText(g, txt, ctrl.Font);
                 if (textSize.Width <= ctrl.Width)
                 {
                    min += max;
                    result = txt;
                 }
              }
            
              // min stays 0 when no candidate fit, and then only the ellipsis is returned.
              if (min == 0)
                 return EllipsisChars;
            
              return result;
           }
        }

      /// <summary>
      /// Compact reads only the Start and Middle bits of this value.
      /// </summary>
      [Flags()]
      public enum EllipsisFormat
      {
         /// <summary>
         /// The specified text is not altered by this method.
         /// </summary>
         None = 0,
         /// <summary>
         /// Shortens a string by removing characters at the end of the string, adding ellipses to indicate that text has been removed.
         /// </summary>
         End = 1,
         /// <summary>
         /// Shortens a string by removing characters at the beginning of the string, adding ellipses to indicate that text has been removed.
         /// </summary>
         Start = 2,
         /// <summary>
         /// Shortens a string by removing characters in the middle of the string, adding ellipses to indicate that text has been removed.
         /// </summary>
         Middle = 3,
         Path = 4,
         Word = 8
      }
    }
}
