using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Melrito;
using urDrive.Utility;
using Xunit;

namespace urDrive.Tests
{
    public class DownloadManagerTests
    {
        /// <summary>
        /// Serves one body on a free port of 127.0.0.1 until disposed.
        /// </summary>
        class OneFileServer : IDisposable
        {
            readonly HttpListener listener = new HttpListener();
            public readonly string Url;

            public OneFileServer(byte[] body)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/files/app.zip";
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            HttpListenerContext context = listener.GetContext();
                            context.Response.ContentLength64 = body.Length;
                            context.Response.OutputStream.Write(body, 0, body.Length);
                            context.Response.Close();
                        }
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
            }

            public void Dispose() { listener.Close(); }
        }

        [Fact]
        public void AJobDownloadsTheFileIntoItsFolderAndReportsTheEnd()
        {
            byte[] body = new byte[100000];
            new Random(7).NextBytes(body);
            string temp = TestDrive.NewTempFolder(), dest = TestDrive.NewTempFolder();
            using (OneFileServer server = new OneFileServer(body))
            {
                DownloadManager manager = new DownloadManager();
                manager.Initialize(temp, dest);
                manager.Start();
                ManualResetEvent done = new ManualResetEvent(false);
                long jobID = 0;
                DownLoadItem item = new DownLoadItem { AppID = "42", AppName = "App" };

                Assert.True(manager.JobAdd(server.Url, item, ref jobID, "", "", "", (s, e) => done.Set()));

                Assert.True(done.WaitOne(20000));
                Assert.Equal(body, File.ReadAllBytes(Path.Combine(dest, "app.zip")));
                System.Collections.ArrayList all = new System.Collections.ArrayList();
                manager.JobStatusGetAll(ref all);
                statusPair status = (statusPair)all[0];
                Assert.Equal(downloadStatus.finished, status.status);
                Assert.Equal(100, status.nPercent);
                manager.Stop();
            }
        }
    }

    public class DriveWatchdogTests
    {
        [Fact]
        public void TheWatchdogFiresWhenTheWatchedFolderGoesAway()
        {
            string folder = TestDrive.NewTempFolder();
            FileWatcherManager watcher = new FileWatcherManager();
            bool fired = false;
            watcher.FilesListener(folder);
            watcher.EventPathAvailability += (s, e) => fired = true;

            Thread.Sleep(300);
            Assert.False(fired);
            Directory.Delete(folder);

            Assert.True(TestDrive.WaitFor(() => fired, 8000));
        }
    }
}
