/*
 * Wraps WebBrowser so that its native scroll bars are hidden after every window message, and
 * attached UdScrollBarEx controls are told to refresh whenever the browser's scroll range maximum
 * changes. A child-window destroy notification is turned into the Quit event. Mouse-wheel input is
 * re-raised through this class's own MouseWheel event. The window uses the composited extended
 * style, and script error dialogs are suppressed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Security;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
	public class UdBrowser : WebBrowser
	{
		private enum WindowsMessages
		{
			WM_DESTROY = 0x0002,
			WM_PARENTNOTIFY = 0x0210
		}

		private const int SB_HORZ = 0;
		private const int SB_VERT = 1;

		private int _horizontalScrollMaxValue;
		private int _verticalScrollMaxValue;
		private UdScrollBarEx _horizontalScrollBar;
		private UdScrollBarEx _verticalScrollBar;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Declared here, so code holding a UdBrowser reference subscribes to this event rather
		/// than the inherited Control.MouseWheel.
		/// </summary>
		public event MouseEventHandler MouseWheel;

		public UdBrowser()
		{
			InitializeComponent();
            ScriptErrorsSuppressed = true;
        }

		[PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
		protected override void WndProc(ref Message m)
		{
			base.WndProc (ref m);

			if (m.Msg == (int)WindowsMessages.WM_PARENTNOTIFY)
			{
				int nParam = m.WParam.ToInt32();
				// For WM_PARENTNOTIFY, the low word of wParam carries the child's event code.
				int message = nParam & 0x0000ffff;

				if (message == (int)WindowsMessages.WM_DESTROY)
				{
					OnQuit();
				}
			}
	
			//
			// Hide the browser's scroll bars and update 'UScrollBar'.
			//
			Win32API.ShowScrollBar(this.Handle, SB_HORZ, false);
			// These calls run after every message, so the native bars are hidden again each time
			// the browser shows them.
			Win32API.ShowScrollBar(this.Handle, SB_VERT, false);
			
			
			int nHorizontalMinValue = 0;
			int nHorizontalMaxValue = 0;
			int nVerticalMinValue = 0;
			int nVerticalMaxValue = 0;

			Win32API.GetScrollRange(this.Handle, SB_HORZ, out nHorizontalMinValue, out nHorizontalMaxValue);
			Win32API.GetScrollRange(this.Handle, SB_VERT, out nVerticalMinValue, out nVerticalMaxValue);

			// The last seen maximum is stored even when no scroll bar is attached. A bar attached
			// later is therefore refreshed only at the next change.
			if (nHorizontalMaxValue != _horizontalScrollMaxValue)
			{
				if (_horizontalScrollBar != null)
				{
					_horizontalScrollBar.UpdateScrollBar(this.Handle);
				}
				
				_horizontalScrollMaxValue = nHorizontalMaxValue;
			}
			
			if (nVerticalMaxValue != _verticalScrollMaxValue)
			{
				if (_verticalScrollBar != null)
				{
					_verticalScrollBar.UpdateScrollBar(this.Handle);
				}

				_verticalScrollMaxValue = nVerticalMaxValue;
			}
		}

		protected void OnQuit()
		{
			if (Quit != null)
			{
				Quit(this, EventArgs.Empty);
			}
		}

		public event EventHandler Quit;

		public UdScrollBarEx VerticalScrollBar
		{
			get
			{
				return _verticalScrollBar;
			}

			set
			{
				_verticalScrollBar = value;
			}
		}

		public UdScrollBarEx HorizontalScrollBar
		{
			get
			{
				return _horizontalScrollBar;
			}

			set
			{
				_horizontalScrollBar = value;
			}
		}


		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel (e);
			if (MouseWheel != null)
			{
				// Handlers receive a null sender.
				MouseWheel(null, e);
			}
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// WS_EX_COMPOSITED paints the window and its descendants bottom to top with double
				// buffering.
				cp.ExStyle |= 0x2000000; // WS_EX_COMPOSITED = 0x2000000
				return cp;
			}
		}
		#region Component Designer generated code

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}

			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // UdBrowser
            // 
            this.AllowWebBrowserDrop = false;
            this.ResumeLayout(false);

		}

		#endregion
	}
}
