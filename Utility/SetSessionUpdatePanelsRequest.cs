/*
 * Builds the session body for a panel update. It formats the inherited DataTemplateForPanel rather
 * than DataTemplate and sends panelName where SetSessionRequest sends the serial number.
 */
using System.Windows.Forms;

namespace urDrive.Utility
{
    public class SetSessionUpdatePanelsRequest : BaseSessionRequest
    {
        public string clientver;
        public string bannerver;
        public string browser;
        public string language;
        public string country;
        public string serial;
        public string buildid;
        public string ip;
        public string panelName;
        public string autoUpateVer;

        public SetSessionUpdatePanelsRequest()
        {
            DataTemplateForPanel = "apikey={0}&uuid={1}&clientver={2}&bannerver={3}&browser={4}&language={5}&country={6}&pidvid={7}&ip={8}&autoupdate={9}&panelName={10}";
        }

        public string FormatRequestString()
        {
            // The arguments are positional: panelName fills {10}, and {8} always receives an empty
            // string. A template with a different placeholder order would put the values in the
            // wrong parameters.
            return string.Format(DataTemplateForPanel, ApiKey, UUID, clientver, bannerver, browser, language, country, Constants.PIDVID, "", autoUpateVer,panelName);
        }
    }
}
