/*
 * A panel that only turns on double buffering to cut repaint flicker.
 */
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
	public class udVideoPanel : Panel
	{
		public udVideoPanel() : base()
		{
			this.DoubleBuffered = true;
		}

	}
}
