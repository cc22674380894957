using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// The clear box of the Norton offer that holds its picture and texts over the screen's
    /// gradient layer.
    /// </summary>
    public class UdNortonPicbox : Panel
    {
        public UdNortonPicbox(IContainer container)
        {
            container.Add(this);
            this.DoubleBuffered = true;
            this.BackColor = Color.Transparent;
        }
    }
}
