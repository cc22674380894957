/*
 * Checks an update server for a newer client using two plain GET requests, and packs the answer
 * into a ServerConfig. GetServerdConfig(LoadConfig) first reads language and country from the app
 * config into fields. getServerParameters then appends the client's query string to the server
 * URL, and Request parses each response into a Hashtable of flat key/value pairs. GetNewsVersion
 * uses the first reply's client_soft_id and session_id to build the second URL through
 * getSoft_url. Size, file name and download URL are filled in only when the second reply has
 * status ok and a client_url.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using urDrive.Utility;

namespace urDrive.AutoUpdate
{
    public class CheckUpdate
    {
        #region Version  1

        /// <summary>
        /// Current version of urDrive
        /// </summary>
        private string clientver = VersionInfo.GetUrDriveVersion();

        /// <summary>
        /// The version of urDrive background URL parameter bannerver
        /// </summary>
        private const int bannerver = 1;

        /// <summary>
        /// These are defaults only. GetServerdConfig overwrites both from the app config before the
        /// query string is built, so getServerParameters always sees the values read from the
        /// config.
        /// </summary>
        private string language = "en";
        private string country = "us";

        private string urlFormat = "";

        /// <summary>
        /// Browser type
        /// </summary>
        private const string browser = "ff";

        /// <summary>
        /// Get the latest version of the information
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static ServerConfig GetServerdConfig(string url)
        {

            return null;
        }

        #endregion

        public CheckUpdate()
        {

        }

        /// <summary>
        /// Get the latest version of the information
        /// </summary>
        /// <param name="loadconfig"></param>
        /// <returns></returns>
        public ServerConfig GetServerdConfig(LoadConfig loadconfig)
        {
            string XmlKey = "//AppLanguage/DefaultLanguage";
            // These reads must come before getServerParameters, which copies the current field
            // values into the URL.
            language = XMLHelper.ReadDefaultLanguage(Constants.strAppConfigPath, XmlKey);
            country = XMLHelper.ReadWhatsNew(Constants.strAppConfigPath, Constants.urDriveCountry);
            return GetNewsVersion(this.getServerParameters(loadconfig.ServerUrl), loadconfig.Get_client_soft);
        }

        /// <summary>
        /// Server request
        /// </summary>
        /// <returns></returns>
        private Uri getServerParameters(string ServerUrl)
        {
            // The query is appended with no separator, so ServerUrl must already end with '?' or
            // '&'.
            ServerUrl += string.Format("apikey={0}&uuid={1}&clientver={2}&bannerver={3}&browser={4}&language={5}&country={6}", Constants.URFOOZ_SESSION_API_KEY, Constants.URDRIVE_UUID, clientver, bannerver, browser, language, country);
            return new Uri(ServerUrl);

        }


        /// <summary>
        /// Get the latest version of the URL string
        /// </summary>
        /// <returns></returns>
        private Uri getSoft_url(string get_soft_head, int sessionid, int clientid)
        {
            get_soft_head += string.Format("apikey={0}&uuid={1}&sessid={2}&clientid={3}", Constants.URFOOZ_SESSION_API_KEY, Constants.URDRIVE_UUID, sessionid, clientid);
            return new Uri(get_soft_head);
        }

        /// <summary>
        /// Get the latest version of information
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="get_soft_id_url"></param>
        /// <returns></returns>
        private ServerConfig GetNewsVersion(Uri serverUrl, string get_soft_id_url)
        {
            ServerConfig ucc = new ServerConfig();
            // Request 
            Hashtable hash = this.Request(serverUrl);

            // If the reply has no client_soft_id, the method returns a ServerConfig with only
            // default values. A non-numeric value makes int.Parse throw.
            object client_soft_id = hash["client_soft_id"];
            // Judge its normal request
            if (hash.Count > 0 && client_soft_id != null)
            {
                // Analytical value 
                int val = int.Parse(client_soft_id.ToString());
                // A zero or negative id ends the check here, leaving the result unfilled.
                if (val > 0)
                {
                    // From here session_id must be present and numeric. A missing key gives null,
                    // and ToString throws.
                    ucc.Client_soft_id = val;
                    // Get the latest version of the client id
                    int session_id = int.Parse(hash["session_id"].ToString());
                    // Both raw reply tables are kept on the result as FirstRequest and
                    // LastRequest.
                    ucc.FirstRequest = hash;

                    hash = this.Request(this.getSoft_url(get_soft_id_url, session_id, ucc.Client_soft_id));
                    ucc.LastRequest = hash;
                    if (Convert.ToString(hash["client_url"]) != string.Empty && Convert.ToString(hash["status"]) == "ok")
                    {
                        string size = hash["file_size"].ToString();
                        // file_size is read as megabytes: "12.6" rounds to 13 and becomes 13 *
                        // 1024 * 1024 = 13631488 bytes. The product is computed in int, so values
                        // of 2048 or more wrap in unchecked arithmetic.
                        int iSize = Convert.ToInt32(Convert.ToDouble(size));   
                        ucc.Size = iSize * 1024 * 1024;

                        string client = hash["client"].ToString();
                        // client is a path. For "dir/app.exe", FileName is "app.exe" and Url is
                        // client_url followed by "dir/". With no '/', LastIndexOf gives -1, so
                        // FileName is the whole string and nothing is added to client_url.
                        ucc.FileName = client.Substring(client.LastIndexOf('/') + 1);
                        ucc.Url = hash["client_url"] + client.Substring(0, client.LastIndexOf('/') + 1);
                    }
                }
            }
            // The result is never null; a missing update shows only as unset fields.
            return ucc;
        }

        /// <summary>
        /// Reads the response line by line and keeps only lines with a colon after the first
        /// character. It therefore expects one JSON-like pair per line rather than parsing nested
        /// JSON.
        /// </summary>
        private Hashtable Request(Uri url)
        {
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            request.Method = "GET";
            StreamReader sr = new StreamReader(request.GetResponse().GetResponseStream());

            string lin = string.Empty;
            Hashtable hash = new Hashtable();
            while ((lin = sr.ReadLine()) != null)
            {

                if (lin.IndexOf(':') > 0)
                {
                    // Quotes, braces and commas become spaces, so "status": "ok", turns into
                    // status :  ok and splits into key status and value ok.
                    lin = lin.Replace('\"', ' ').Replace('{', ' ').Replace('}', ' ').Replace(',', ' ').Trim();
                    string[] s = lin.Split(':');
                    // A value holding exactly one colon splits into three parts and is rejoined.
                    // With more colons, only the text before the second colon is kept. A repeated
                    // key makes Hashtable.Add throw.
                    if (s.Length == 3)
                    {
                        hash.Add(s[0].Trim(), s[1].Trim() + ":" + s[2].Trim());
                    }
                    else
                    {
                        hash.Add(s[0].Trim(), s[1].Trim());
                    }
                }
            }
            sr.Close(); sr.Dispose();
            return hash;
        }
    }
}
