using urDrive.Components.Properties;

namespace urDrive.Components
{
    /// <summary>
    /// The left arrow of the home page's tile row: UdRightArrow with the left arrow's images.
    /// </summary>
    public class UdLeftArrow : UdRightArrow
    {
        public UdLeftArrow()
        {
            _clickImage = Resources.Btn_left_click;
            _normalImage = Resources.Btn_left_normal;
            _inactivatedImage = Resources.Btn_left_inactivated;
        }
    }
}
