using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace urDrive.Utility
{
    /// <summary>
    /// The user32 window calls the controls make: scroll bars, redraw locking, posted messages,
    /// and capturing a control's picture.
    /// </summary>
    public static class Win32API
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        private const uint SHGFI_TYPENAME = 0x400;

        [DllImport("shell32.dll", CharSet = CharSet.Ansi)]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        /// <summary>
        /// The shell's name for the kind of the file, as "JPEG image"; empty when the shell has none.
        /// </summary>
        public static string GetTypeName(string fullPath)
        {
            SHFILEINFO info = new SHFILEINFO();
            if (SHGetFileInfo(fullPath, 0, ref info, (uint)Marshal.SizeOf(info), SHGFI_TYPENAME) == IntPtr.Zero)
            {
                return string.Empty;
            }
            return info.szTypeName ?? string.Empty;
        }

        [DllImport("user32.dll")]
        public static extern bool LockWindowUpdate(IntPtr hWndLock);

        [DllImport("user32.dll")]
        public static extern bool ShowScrollBar(IntPtr hWnd, int wBar, bool bShow);

        [DllImport("user32.dll")]
        public static extern int GetScrollPos(IntPtr hWnd, int nBar);

        [DllImport("user32.dll")]
        public static extern bool GetScrollRange(IntPtr hWnd, int nBar, out int lpMinPos, out int lpMaxPos);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        private static extern bool PostMessageNative(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_LBUTTONDBLCLK = 0x0203;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_RBUTTONUP = 0x0205;

        private static readonly MethodInfo _wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Puts the message in the window's queue. Where user32 does not own the window (under
        /// Mono the toolkit does), a window of one of this program's controls gets it through the
        /// control's thread instead; a button press whose button is already up by then is
        /// followed by its release, which the window would otherwise never see.
        /// </summary>
        public static bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam)
        {
            if (PostMessageNative(hWnd, Msg, wParam, lParam))
            {
                return true;
            }
            Control target = Control.FromHandle(hWnd);
            if (target == null || target.IsDisposed)
            {
                return false;
            }
            target.BeginInvoke(new MethodInvoker(() =>
            {
                if (target.IsDisposed)
                {
                    return;
                }
                _wndProc.Invoke(target, new object[] { Message.Create(hWnd, (int)Msg, wParam, lParam) });
                MouseButtons button = Msg == WM_RBUTTONDOWN ? MouseButtons.Right : MouseButtons.Left;
                bool bPress = Msg == WM_LBUTTONDOWN || Msg == WM_LBUTTONDBLCLK || Msg == WM_RBUTTONDOWN;
                if (bPress && (Control.MouseButtons & button) == 0 && !target.IsDisposed)
                {
                    int nRelease = button == MouseButtons.Right ? WM_RBUTTONUP : WM_LBUTTONUP;
                    _wndProc.Invoke(target, new object[] { Message.Create(hWnd, nRelease, IntPtr.Zero, lParam) });
                }
            }));
            return true;
        }

        /// <summary>
        /// Draws the control, as it draws itself, into the bitmap.
        /// </summary>
        public static void CaptureWindow(Control control, ref Bitmap bitmap)
        {
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
        }

        /// <summary>
        /// Shows or hides the pointer; returns the display counter (the pointer shows while it is
        /// 0 or more).
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int ShowCursor(bool bShow);
    }
}
