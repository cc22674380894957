/*
 * Builds the form-encoded body for a client software ID request by filling a query template with
 * the API key, UUID, session ID, the current client software version, the browser type and the
 * auto-update version. Callers set the values with ClientSoftwareID_InitDataMember and then call
 * FormatRequestString, which places them positionally into whichever template is current.
 */
using System.Windows.Forms;
namespace urDrive.Utility
{
    public class ClientSoftwareIDRequest: BaseSessionRequest
    {
        private string _client_software_version;
        private string _auto_update_version;
        private string _client_browser_type;
        private string _session_id;

        public ClientSoftwareIDRequest()
        {
           this._client_software_version = string.Empty;
            this._auto_update_version = string.Empty;
            this._client_browser_type =string.Empty;
            this._session_id = string.Empty;
            this.DataTemplate =
                "apikey={0}&uuid={1}&sessid={2}&clientver={3}&browser={4}&autoupdate={5}";
        }

        /// <summary>
        /// The passed postDataTemplate replaces the constructor's default. It must use placeholders
        /// {0} to {5} in this order: API key, UUID, session, client version, browser, auto-update
        /// version. A template that refers to {6} or higher makes string.Format throw a
        /// FormatException.
        /// </summary>
        public void ClientSoftwareID_InitDataMember(string autoUpdateFilePath, string clientBrowserType, string postDataTemplate, string apikey, string uuid,string session_id)
        {
            // Both versions are read from the inherited static helpers at the moment this method
            // runs. A later change to the installed files is only picked up after calling it
            // again.
            this._client_software_version = BaseSessionRequest.GetCurrentSoftwareVersion();
            this._auto_update_version = BaseSessionRequest._getCurrentAutoUpdateVersion( autoUpdateFilePath);
            this._client_browser_type = clientBrowserType;
            this._session_id = session_id;
            
            this.ApiKey = apikey;
            this.UUID = uuid;
            this.DataTemplate = postDataTemplate;
        }

        public string FormatRequestString()
        {
            return string.Format(DataTemplate, ApiKey, UUID, _session_id,_client_software_version, _client_browser_type, _auto_update_version);
          
        }
    }
}
