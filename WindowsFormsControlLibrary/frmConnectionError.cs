using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// Tells the user that the network does not answer.
    /// </summary>
    public class frmConnectionError : frmSysInformation
    {
        public frmConnectionError()
            : base(LocalizationWrapper.GetLocalizationText("PRM_NETWORK_NOTRESPONDINGMESSAGE"))
        {
            TilteText = AppCommon.DataPool.urDriveVarPool.POPUP_INFO_DEFAULT;
        }
    }
}
