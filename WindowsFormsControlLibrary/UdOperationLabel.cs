/*
 * A label that stores an app ID, a download status, an item location and a removal flag for other
 * code to set and read; it adds no drawing or behavior of its own.
 */
using System.Windows.Forms;
using Melrito;
using System.Drawing;

namespace urDrive.WindowsFormsControlLibrary
{
	public class UdOperationLabel:Label
	{
		private string appID = string.Empty;
		private Melrito.downloadStatus downloadStatus;
		private System.Drawing.Point currentItemLocation;

		public string AppID
		{
			get{return appID;}
			set{appID = value;}
		}

		public Melrito.downloadStatus DownloadStatus
		{
			get{return downloadStatus;}
			set{downloadStatus  = value;}
		}

		public System.Drawing.Point CurrentItemLocation
		{
			get{return currentItemLocation;}
			set{currentItemLocation = value;}
		}

		private bool shouldBeRemoved;
		public bool ShouldBeRemoved
		{
			get{return shouldBeRemoved;}
			set{shouldBeRemoved = value;}
		}

	}
}
