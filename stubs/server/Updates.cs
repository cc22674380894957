// The update host's part of the stand-in server: set-session, get-client-latest and get-client, as
// the client's update check (FormMain.AutoUpdate.cs) asks them, answering in lines of "key: value".
// The clients it has are the zips in the served folder's "client" subfolder, each named by its
// version (client/1.2.0.zip); the newest is offered when it is newer than the version asked with,
// and the updater then downloads it from the folder. It keeps the sessions it opens while it runs.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;

namespace StandInServer
{
    public partial class Server
    {
        /// <summary>
        /// The UUID of each session opened; a session's id is its place in the list, from 1.
        /// </summary>
        private readonly List<string> sessions = new List<string>();

        partial void AddUpdateRoutes()
        {
            routes["/webservices/set-session"] = SetSession;
            routes["/webservices/get-client-latest"] = GetClientLatest;
            routes["/webservices/get-client"] = GetClient;
        }

        private void SetSession(HttpListenerContext context)
        {
            int id;
            lock (sessions)
            {
                sessions.Add(Fields(context)["uuid"]);
                id = sessions.Count;
            }
            Reply(context, 200, "status: ok\nsession_id: " + id);
        }

        /// <summary>
        /// The newest client's id, or 0 when the version asked with is as new or newer.
        /// </summary>
        private void GetClientLatest(HttpListenerContext context)
        {
            NameValueCollection fields = Fields(context);
            if (!KnownSession(fields))
            {
                Reply(context, 200, "status: error");
                return;
            }
            List<string> clients = Clients();
            Version asked;
            bool newer = Version.TryParse(fields["clientver"], out asked) && clients.Count > 0 && VersionOf(clients.Last()) > asked;
            Reply(context, 200, "status: ok\nclient_soft_id: " + (newer ? clients.Count : 0));
        }

        /// <summary>
        /// Where the client of the id asked is (the host, and its path there), its size in MB and
        /// its version.
        /// </summary>
        private void GetClient(HttpListenerContext context)
        {
            NameValueCollection fields = Fields(context);
            List<string> clients = Clients();
            int id;
            if (!KnownSession(fields) || !int.TryParse(fields["clientid"], out id) || id < 1 || id > clients.Count)
            {
                Reply(context, 200, "status: error");
                return;
            }
            string zip = clients[id - 1];
            Reply(context, 200, string.Format(CultureInfo.InvariantCulture, "status: ok\nclient_url: {0}/\nclient: client/{1}\nfile_size: {2:0.00}\nclient_ver: {3}",
                context.Request.Url.GetLeftPart(UriPartial.Authority), Path.GetFileName(zip), new FileInfo(zip).Length / 1024.0 / 1024.0, Path.GetFileNameWithoutExtension(zip)));
        }

        private bool KnownSession(NameValueCollection fields)
        {
            int id;
            lock (sessions)
            {
                return int.TryParse(fields["sessid"], out id) && id >= 1 && id <= sessions.Count && sessions[id - 1] == fields["uuid"];
            }
        }

        /// <summary>
        /// The client zips of the served folder, oldest first.
        /// </summary>
        private List<string> Clients()
        {
            string dir = Path.Combine(folder, "client");
            return Directory.Exists(dir) ? Directory.GetFiles(dir, "*.zip").Where(zip => VersionOf(zip) != null).OrderBy(VersionOf).ToList() : new List<string>();
        }

        /// <summary>
        /// The version a client zip is named by, or null.
        /// </summary>
        private static Version VersionOf(string zip)
        {
            Version version;
            return Version.TryParse(Path.GetFileNameWithoutExtension(zip), out version) ? version : null;
        }
    }
}
