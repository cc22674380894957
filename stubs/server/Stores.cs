// The stores' part of the stand-in server. The app store's web service answers an app's download
// info (getInfoToUrDrive?id=<ID>) from the files of the served folder's asweb/apps: the app's zip
// <ID>.zip, its icon <ID>.png (if any) and a small description <ID>.txt, one attribute a line
// ("Name=Kite", and Desc, Kind, ExecuteType, Average-rating-vale); the ID, the size, and the
// icon's and zip's addresses (served as files) come from the files themselves. The music store's
// location service answers the store's home page for a country listed in getmusic/countries.txt
// (one country code a line) and nothing for another.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Xml;

namespace StandInServer
{
    public partial class Server
    {
        partial void AddStoreRoutes()
        {
            routes["/asweb/ws/AppStoreWebService/getInfoToUrDrive"] = GetInfoToUrDrive;
            routes["/getmusic/GetMusicDirectory.svc/location"] = MusicStoreLocation;
        }

        /// <summary>
        /// The store's reply: an urDrive-applicaion of type download-infos holding the app's
        /// download-info, or 404 when the folder has no zip of that ID.
        /// </summary>
        private void GetInfoToUrDrive(HttpListenerContext context)
        {
            string id = Fields(context)["id"] ?? string.Empty;
            string apps = Path.Combine(folder, "asweb", "apps");
            string zip = Path.Combine(apps, id + ".zip");
            if (!File.Exists(zip))
            {
                Reply(context, 404, "No such app");
                return;
            }
            string served = context.Request.Url.GetLeftPart(UriPartial.Authority) + "/asweb/apps/" + Uri.EscapeDataString(id);
            XmlDocument reply = new XmlDocument();
            reply.LoadXml("<urDrive-applicaion><type>download-infos</type><xml-data /></urDrive-applicaion>");
            XmlElement info = reply.CreateElement("download-info");
            info.SetAttribute("ID", id);
            foreach (string line in File.ReadAllLines(Path.Combine(apps, id + ".txt")))
            {
                int equals = line.IndexOf('=');
                if (equals > 0) info.SetAttribute(line.Substring(0, equals).Trim(), line.Substring(equals + 1).Trim());
            }
            info.SetAttribute("Image", File.Exists(Path.Combine(apps, id + ".png")) ? served + ".png" : string.Empty);
            info.SetAttribute("Size", (new FileInfo(zip).Length / 1024.0).ToString("0.##", CultureInfo.InvariantCulture));
            info.SetAttribute("DownloadUrl", served + ".zip");
            reply.DocumentElement.LastChild.AppendChild(info);
            Reply(context, 200, reply.OuterXml);
        }

        private void MusicStoreLocation(HttpListenerContext context)
        {
            string country = Fields(context)["co"] ?? string.Empty;
            string list = Path.Combine(folder, "getmusic", "countries.txt");
            bool serves = File.Exists(list) && Array.Exists(File.ReadAllLines(list), line => line.Trim().Equals(country, StringComparison.OrdinalIgnoreCase));
            Reply(context, 200, serves ? context.Request.Url.GetLeftPart(UriPartial.Authority) + "/musicstore/home.do" : string.Empty);
        }
    }
}
