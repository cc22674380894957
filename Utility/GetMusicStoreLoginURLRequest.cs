namespace urDrive.Utility
{
    /// <summary>
    /// Query string for the music store login URL. The API key always comes from
    /// Constants.URDRIVE_API_KEY.
    /// </summary>
    public class GetMusicStoreLoginURLRequest : BaseSessionRequest
    {
        string SessionKey = string.Empty;
        string EmailAddress = string.Empty;
        string Return_url = string.Empty;
        public GetMusicStoreLoginURLRequest(string _sessionKey, string _emailAddress, string _return_url)
        {
            SessionKey = _sessionKey;
            EmailAddress= _emailAddress;
            Return_url = _return_url;
            this.DataTemplate =
                 "session_key={0}&api_key={1}&email={2}&store=7digital.com&return_url={3}";
        }


        public string FormatRequestString()
        {
            // The email and return_url values are URL encoded so that characters such as & or =
            // stay part of their own parameter.
            return string.Format(DataTemplate, SessionKey, Constants.URDRIVE_API_KEY,
                System.Uri.EscapeDataString(EmailAddress ?? string.Empty),
                System.Uri.EscapeDataString(Return_url ?? string.Empty));
        }
    }
}
