// Stand-in for the servers urDrive talks to (the account service, the download and update hosts,
// the store pages), which can't be had. It listens on 127.0.0.1 and serves the files of one
// folder; the other routes are added by the partial class's other files. The client's settings
// (Config\AppConfig.xml) point at it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace StandInServer
{
    public partial class Server : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string folder;

        /// <summary>
        /// Routes by the start of the path; the longest match wins, and files are the fallback.
        /// </summary>
        private readonly Dictionary<string, Action<HttpListenerContext>> routes = new Dictionary<string, Action<HttpListenerContext>>();

        public Server(string prefix, string folder)
        {
            this.folder = folder;
            listener.Prefixes.Add(prefix);
            AddAccountRoutes();
            AddStoreRoutes();
            AddUpdateRoutes();
        }

        /// <summary>
        /// The other files of the partial class register their routes in these.
        /// </summary>
        partial void AddAccountRoutes();
        partial void AddStoreRoutes();
        partial void AddUpdateRoutes();

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8765/";
            string folder = args.Length > 1 ? args[1] : Directory.GetCurrentDirectory();
            using (Server server = new Server(prefix, folder))
            {
                server.Start();
                Console.WriteLine("Serving {0} on {1}", folder, prefix);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Start()
        {
            listener.Start();
            Thread thread = new Thread(Listen);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            try
            {
                string path = context.Request.Url.AbsolutePath;
                string best = null;
                foreach (string start in routes.Keys)
                {
                    if (path.StartsWith(start) && (best == null || start.Length > best.Length)) best = start;
                }
                if (best != null) routes[best](context);
                else ServeFile(context, path);
            }
            catch (Exception e)
            {
                // A client that dropped its connection (a cancelled download) gets no reply: only
                // this answer ends.
                try
                {
                    Reply(context, 500, e.Message);
                }
                catch (Exception)
                {
                }
            }
        }

        private void ServeFile(HttpListenerContext context, string path)
        {
            string file = Path.Combine(folder, Uri.UnescapeDataString(path).TrimStart('/'));
            if (Directory.Exists(file)) file = Path.Combine(file, "index.htm");
            if (!File.Exists(file) || !Path.GetFullPath(file).StartsWith(Path.GetFullPath(folder)))
            {
                Reply(context, 404, "Not found");
                return;
            }
            byte[] body = File.ReadAllBytes(file);
            context.Response.ContentLength64 = body.Length;
            if (context.Request.HttpMethod != "HEAD") context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        protected static void Reply(HttpListenerContext context, int status, string text)
        {
            byte[] body = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
