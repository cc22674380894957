/*
 * Keeps this picture box's image in step with the shuffle flag held by the single Mp3PlayerInfo
 * instance. A click flips that flag and redraws. A change made elsewhere reaches the box through
 * the instance's PropertyChanged event, filtered to the name "Shuffle".
 */
using System.Windows.Forms;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// Button that turns the shared shuffle setting on and off, and shows an image for it.
    /// </summary>
    public class Mp3Player_Random : PictureBox
    {
        public Mp3Player_Random()
        {
            // Any failure here is swallowed. If reading the flag throws, the subscription below is
            // skipped and the box never follows outside changes.
            try
            {
                UpdateButtonImage();
                Mp3PlayerInfo.GetInstance().PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Mp3PlayerInfo_PropertyChanged);
            }
            catch
            {
            }
        }

        private void Mp3PlayerInfo_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The comparison is case-sensitive, so only the exact name "Shuffle" triggers a
            // redraw.
            if (string.Compare(e.PropertyName, "Shuffle", false) == 0)
            {
                UpdateButtonImage();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Mp3PlayerInfo.GetInstance().SetShuffle(!Mp3PlayerInfo.GetInstance().GetShuffle());
            UpdateButtonImage();
        }

        public void UpdateButtonImage()
        {
            Image = Mp3PlayerInfo.GetInstance().GetShuffle()
                ? Properties.Resources.BYN_random_activated
                : Properties.Resources.BYN_random_inactivated;
        }
    }
}
