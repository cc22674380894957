/*
 * A RichTextBox that creates its window from msftedit.dll's Rich Edit class when that library
 * loads, hides scroll bars, and turns on advanced typography once its handle exists. BeginUpdate
 * and EndUpdate calls can nest; only the outermost pair suspends and then restores redraw and
 * change notifications. SelectionAlignment gets and sets the paragraph alignment of the selection
 * by sending a PARAFORMAT structure.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UdRichTextBox : RichTextBox
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr LoadLibrary(String lpFileName);

        [DllImport("user32", CharSet = CharSet.Auto)]
        private static extern int SendMessage(HandleRef hWnd, int msg, int wParam, int lParam);

        [DllImport("user32", CharSet = CharSet.Auto)]
        private static extern int SendMessage(HandleRef hWnd, int msg, int wParam, ref PARAFORMAT lp);

        /// <summary>
        /// Rich Edit message codes are WM_USER (0x0400) plus an offset.
        /// </summary>
        private const int EM_SETEVENTMASK = 0x0400 + 69;
        private const int EM_GETPARAFORMAT = 0x0400 + 61;
        private const int EM_SETPARAFORMAT = 0x0400 + 71;
        private const int EM_SETTYPOGRAPHYOPTIONS = 0x0400 + 202;
        private const int WM_SETREDRAW = 0x0B;
        private const int TO_ADVANCEDTYPOGRAPHY = 1;
        private const int PFM_ALIGNMENT = 8;
        private const int SCF_SELECTION = 0x0001;

        /// <summary>
        /// Nesting depth of BeginUpdate calls not yet matched by EndUpdate.
        /// </summary>
        int updating;
        /// <summary>
        /// Event mask saved by the outermost BeginUpdate and put back by the matching EndUpdate.
        /// </summary>
        int oldEventMask;

        public UdRichTextBox()
        {
            this.ScrollBars = RichTextBoxScrollBars.None;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams p = base.CreateParams;
                // LoadLibrary returns zero when msftedit.dll cannot be loaded; the base window
                // class is then kept. This runs each time CreateParams is read.
                if (LoadLibrary("msftedit.dll") != IntPtr.Zero)
                {
                    // 0x20 is WS_EX_TRANSPARENT.
                    p.ExStyle |= 0x00000020;
                    // RICHEDIT50W is the window class that msftedit.dll registers.
                    p.ClassName = "RICHEDIT50W";
                }
                return p;
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // Each key release forces a repaint and reapplies the window styles.
            this.Invalidate();
            this.UpdateStyles();
        }

        protected override void OnVScroll(EventArgs e)//滚动条事件
        {
            base.OnVScroll(e);

        }

        public void BeginUpdate()
        {
            // Example: Begin, Begin, End, End sends messages only on the first Begin and the last
            // End.
            updating++;
            if (updating > 1)
                return;
            // Setting the mask to 0 turns off change notifications and returns the previous mask
            // for EndUpdate.
            oldEventMask = SendMessage(new HandleRef(this, Handle), EM_SETEVENTMASK, 0, 0);
            // WM_SETREDRAW with wParam 0 stops the control from repainting until it is set back to
            // 1.
            SendMessage(new HandleRef(this, Handle), WM_SETREDRAW, 0, 0);
        }

        public void EndUpdate()
        {
            // Calls must pair with BeginUpdate; restoring happens when the count drops back to
            // zero.
            updating--;
            if (updating > 0)
                return;
            // Redraw is turned back on before the old mask is restored, and Invalidate then
            // repaints the changes made while redraw was off.
            SendMessage(new HandleRef(this, Handle), WM_SETREDRAW, 1, 0);
            SendMessage(new HandleRef(this, Handle), EM_SETEVENTMASK, 0, oldEventMask);
            this.Invalidate();
        }

        /// <summary>
        /// Sequential layout matches the native paragraph-format structure; cbSize, filled with the
        /// marshaled size, tells the control which version it received.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        struct PARAFORMAT
        {
            public int cbSize;
            public uint dwMask;
            public short wNumbering;
            public short wReserved;
            public int dxStartIndent;
            public int dxRightIndent;
            public int dxOffset;
            public short wAlignment;
            public short cTabCount;
            /// <summary>
            /// The tab-stop array is marshaled inline as exactly 32 ints, so it needs no allocation
            /// here.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public int[] rgxTabs;
            public int dySpaceBefore;
            public int dySpaceAfter;
            public int dyLineSpacing;
            public short sStyle;
            public byte bLineSpacingRule;
            public byte bOutlineLevel;
            public short wShadingWeight;
            public short wShadingStyle;
            public short wNumberingStart;
            public short wNumberingStyle;
            public short wNumberingTab;
            public short wBorderSpace;
            public short wBorderWidth;
            public short wBorders;
        }

        public TextAlign SelectionAlignment
        {
            get
            {
                var fmt = new PARAFORMAT();
                fmt.cbSize = Marshal.SizeOf(fmt);
                SendMessage(new HandleRef(this, Handle), EM_GETPARAFORMAT, SCF_SELECTION, ref fmt);
                // The control clears the alignment bit when it cannot report one alignment for the
                // selection, and Left is returned then.
                if ((fmt.dwMask & PFM_ALIGNMENT) == 0)
                    return TextAlign.Left;
                else
                    return (TextAlign)fmt.wAlignment;
            }
            set
            {
                var fmt = new PARAFORMAT();
                fmt.cbSize = Marshal.SizeOf(fmt);
                // Only the alignment bit is set, so the control changes alignment and leaves the
                // selection's other paragraph attributes as they are.
                fmt.dwMask = PFM_ALIGNMENT;
                fmt.wAlignment = (short)value;
                SendMessage(new HandleRef(this, Handle), EM_SETPARAFORMAT, SCF_SELECTION, ref fmt);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Sent after the handle exists because the message needs a live window; it turns on
            // advanced typography for the control.
            SendMessage(new HandleRef(this, Handle), EM_SETTYPOGRAPHYOPTIONS, TO_ADVANCEDTYPOGRAPHY, TO_ADVANCEDTYPOGRAPHY);
        }
    }

}
