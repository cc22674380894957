/*
 * A small black toolbar of image buttons that forward clicks to the host: the AppBack image raises
 * MyPreButtonClicked and the AppReStart image raises MyNextButtonClicked, passing the PictureBox
 * as sender; with no subscriber, these clicks do nothing.
 */
using System;
using System.Windows.Forms;

namespace urDrive.urAppZone
{
    public partial class UurAppZoneHistory : UserControl
    {
        public UurAppZoneHistory()
        {
            InitializeComponent();
        }

        public event EventHandler MyPreButtonClicked;

        public event EventHandler MyNextButtonClicked;

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (this.MyPreButtonClicked != null)
            {
                this.MyPreButtonClicked( sender, e);
            }
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
            if (this.MyNextButtonClicked != null)
            {
                this.MyNextButtonClicked(sender, e);
            }
        }
    }
}
