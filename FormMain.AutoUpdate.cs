using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using urDrive.AutoUpdate;
using urDrive.Business.Wrapper;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive
{
    /// <summary>
    /// The update check of the main window: it asks the update host (the settings' web services)
    /// for a newer client, offers it and hands it to the updater, bin\AutoUpdate.exe.
    /// </summary>
    public partial class FormMain
    {
        /// <summary>
        /// Whether the start (OnShown) checks: not when the user chose never to be reminded, nor within the
        /// 5 or 30 days chosen.
        /// </summary>
        private static bool IsUpdateDue()
        {
            string choice = AppCommon.DataPool.AppConfigData.userUpdateChoose;
            int days = choice == "Days5" ? 5 : choice == "Days30" ? 30 : 0;
            return choice != "Never" && DateTime.Now >= AppCommon.DataPool.AppConfigData.AutoUpdateLastModifyTime.AddDays(days);
        }

        /// <summary>
        /// Asks the host in the background, then offers the newer client on the window's thread.
        /// The user who asked is told when there is no connection or nothing newer.
        /// </summary>
        private void CheckForUpdate(bool asked)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                e.Result = new NetworkManager().IsConnected() ? RequestNewestClient() : null;
            };
            worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                OfferUpdate(e.Error == null ? (Hashtable)e.Result : null, asked);
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// A session, the newest client's id (0: nothing newer, then no fields are given) and that
        /// client's address, file, size and version.
        /// </summary>
        private static Hashtable RequestNewestClient()
        {
            SetSessionRequest session = new SetSessionRequest();
            session.ApiKey = Constants.URFOOZ_SESSION_API_KEY;
            session.UUID = AppCommon.DataPool.AppConfigData.UUID;
            session.clientver = BaseSessionRequest.GetCurrentSoftwareVersion();
            session.browser = Constants.ClientBrowserType;
            session.language = AppCommon.DataPool.AppConfigData.LanguageCode;
            session.country = AppCommon.DataPool.AppConfigData.Country;
            session.autoUpateVer = BaseSessionRequest._getCurrentAutoUpdateVersion(Constants.Auto_Update_Path);
            string sessionId = (string)Request(Constants.SET_SESSION_URL + session.FormatRequestString())["session_id"];

            ClientSoftwareIDRequest idRequest = new ClientSoftwareIDRequest();
            idRequest.ClientSoftwareID_InitDataMember(Constants.Auto_Update_Path, Constants.ClientBrowserType, Constants.GET_CLIENTSOFTWARE_ID, session.ApiKey, session.UUID, sessionId);
            string clientId = (string)Request(Constants.WEB_GET_CLIENT_ID + idRequest.FormatRequestString())["client_soft_id"];
            if (clientId == "0") return new Hashtable();

            ClientSoftwareURLRequest urlRequest = new ClientSoftwareURLRequest();
            urlRequest.ClientSoftwareURL_InitDataMember(clientId, "0", Constants.GET_CLIENTSOFTWARE_URL, session.ApiKey, session.UUID, sessionId);
            Hashtable client = Request(Constants.WEB_GET_CLIENT_URL + urlRequest.FormatRequestString());
            client["client_soft_id"] = clientId;
            return "ok".Equals(client["status"]) ? client : null;
        }

        /// <summary>
        /// The host's answer, lines of "key: value".
        /// </summary>
        private static Hashtable Request(string url)
        {
            Hashtable answer = new Hashtable();
            foreach (string line in new WebRequestWrapper().HttpGetResponse(url).Split('\n'))
            {
                int colon = line.IndexOf(':');
                if (colon > 0) answer[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            return answer;
        }

        /// <summary>
        /// On Yes the updater gets "UUID|server folder URL/|zip name|bytes|client soft id".
        /// </summary>
        private void OfferUpdate(Hashtable client, bool asked)
        {
            string current = BaseSessionRequest.GetCurrentSoftwareVersion();
            if (client == null || client.Count == 0)
            {
                if (asked && client == null) DialogResultHelper.SysErrConnection();
                else if (asked) DialogResultHelper.SysInformation(string.Format(LocalizationWrapper.GetLocalizationText("AUTOUPDATE_POPUP_NO"), current));
            }
            else if (DialogResultHelper.RequestDialog(current, (string)client["client_ver"], false, (string)client["file_size"]) == DialogResult.Yes)
            {
                string zip = (string)client["client"];
                int bytes = (int)(double.Parse((string)client["file_size"], CultureInfo.InvariantCulture) * 1024 * 1024);
                Process.Start(Constants.Auto_Update_Path, string.Join("|", AppCommon.DataPool.AppConfigData.UUID,
                    client["client_url"] + zip.Substring(0, zip.LastIndexOf('/') + 1), zip.Substring(zip.LastIndexOf('/') + 1), bytes, client["client_soft_id"]));
            }
        }
    }
}
