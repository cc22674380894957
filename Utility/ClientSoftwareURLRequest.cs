/*
 * Builds the form-encoded body for a client software URL request from the API key, UUID, session
 * ID, a client software ID and an auto-update ID. The IDs are set by
 * ClientSoftwareURL_InitDataMember or ClientSoftwareURL_ResetID, and FormatRequestString places
 * them positionally into the current template.
 */
using System.Windows.Forms;
namespace urDrive.Utility
{
    public class ClientSoftwareURLRequest : BaseSessionRequest
    {
        private string _client_software_id;
        private string  _auto_update_id;
        private string _session_id;
        public ClientSoftwareURLRequest()
        {
            _client_software_id = string.Empty;
             _auto_update_id=string.Empty;
             _session_id =string.Empty;
             DataTemplate =
                "apikey={0}&uuid={1}&sessid={2}&clientid={3}&autoupdateid={4}";
        }

        /// <summary>
        /// The template given here replaces the default and must use {0} to {4} as API key, UUID,
        /// session, client ID and auto-update ID.
        /// </summary>
        public void ClientSoftwareURL_InitDataMember( string latestClientSoftwareID,string autoUpdateID, string postDataTemplate, string apikey,string uuid,string session_id)
        {
            this._client_software_id = latestClientSoftwareID;
            this._auto_update_id = autoUpdateID;
            this._session_id = session_id;
           
            this.ApiKey = apikey;
            this.UUID = uuid;
            this.DataTemplate = postDataTemplate;
        }
        /// <summary>
        /// Assigns the same six members as ClientSoftwareURL_InitDataMember, so either call leaves
        /// the object in the same state for FormatRequestString.
        /// </summary>
        public void ClientSoftwareURL_ResetID( string client_id, string autoUpdate_id, string postDataTemplate, string apikey, string uuid,string session_id)
        {
            this._client_software_id = client_id;
            this._auto_update_id = autoUpdate_id;
            this.ApiKey = apikey;
            this.UUID = uuid;
            this.DataTemplate = postDataTemplate;
            this._session_id = session_id;
        }
        public string FormatRequestString()
        {
            return string.Format(DataTemplate, ApiKey, UUID,_session_id,_client_software_id, _auto_update_id);
        }
    }
}
