/*
 * Builds the form-encoded body that opens a session, placing the client, banner, browser,
 * language, country and auto-update values into a fixed template together with Constants.PIDVID
 * and Constants.SerialNumber.
 */
namespace urDrive.Utility
{
    public class SetSessionRequest : BaseSessionRequest
    {
        public string clientver;
        public string bannerver;
        public string browser;
        public string language;
        public string country;
        public string serial;
        public string buildid;
        public string ip;
        public string autoUpateVer;

        public SetSessionRequest()
        {
            DataTemplate = "apikey={0}&uuid={1}&clientver={2}&bannerver={3}&browser={4}&language={5}&country={6}&pidvid={7}&ip={8}&autoupdate={9}&serial={10}";
        }

        public string FormatRequestString()
        {
            // The serial field is overwritten on every call, so a value assigned to it beforehand
            // is never sent. The ip slot {8} is always formatted as an empty string.
            this.serial = Constants.SerialNumber;
            return string.Format(DataTemplate, ApiKey, UUID, clientver, bannerver, browser, language, country,Constants.PIDVID,"",autoUpateVer,serial);
        }
    }
}
