using System;
using System.IO;
using System.Threading;
using Melrito;
using urDrive.Utility;
using Xunit;

namespace urDrive.Tests
{
    public class DownloadManagerTests
    {
        [Fact]
        public void AJobDownloadsTheFileIntoItsFolderAndIsSuspendedResumedAndRemoved()
        {
            // Fixed seeds give known random contents, so each downloaded file can be compared byte
            // for byte. The 16 MB file gives a download that can be caught while it is still
            // running.
            byte[] body = new byte[100000], big = new byte[16000000];
            new Random(7).NextBytes(body);
            new Random(8).NextBytes(big);
            string temp = TestDrive.NewTempFolder(), dest = TestDrive.NewTempFolder(), served = TestDrive.NewTempFolder();
            File.WriteAllBytes(Path.Combine(served, "app.zip"), body);
            File.WriteAllBytes(Path.Combine(served, "big.zip"), big);
            using (StandInServer.Server server = TestDrive.StartServer(served))
            {
                DownloadManager manager = new DownloadManager();
                manager.Initialize(temp, dest);
                manager.Start();
                ManualResetEvent done = new ManualResetEvent(false);
                long jobID = 0;
                DownLoadItem item = new DownLoadItem { AppID = "42", AppName = "App" };

                // JobAdd writes the new job's id into jobID. The last argument is called when the
                // job completes, which here sets done.
                Assert.True(manager.JobAdd(TestDrive.ServerUrl + "app.zip", item, ref jobID, "", "", "", (s, e) => done.Set()));

                Assert.True(done.WaitOne(20000));
                Assert.Equal(body, File.ReadAllBytes(Path.Combine(dest, "app.zip")));
                System.Collections.ArrayList all = new System.Collections.ArrayList();
                manager.JobStatusGetAll(ref all);
                // Only one job exists at this point, so it is entry 0.
                statusPair status = (statusPair)all[0];
                Assert.Equal(downloadStatus.finished, status.status);
                Assert.Equal(100, status.nPercent);

                // A finished job, whose thread is over, is suspended and resumed by its number
                // with nothing to do; closed and started again, the manager numbers on.
                long first = jobID;
                Assert.True(manager.JobSuspend((int)first));
                Assert.True(manager.JobResume((int)first));
                manager.Close();
                manager.Start();

                // A response of under ten bytes is a missing file, and its connection is let go
                // for the jobs after it.
                File.WriteAllBytes(Path.Combine(served, "short.zip"), new byte[5]);
                downloadStatus jobStatus = downloadStatus.none;
                for (int i = 0; i < 3; i++)
                {
                    Assert.True(manager.JobAdd(TestDrive.ServerUrl + "short.zip", item, ref jobID, "", "", "", null));
                    Assert.NotEqual(first, jobID);
                    Assert.True(TestDrive.WaitFor(() => manager.JobStatusGetEx((int)jobID, ref jobStatus) && jobStatus == downloadStatus.webFileNotExist));
                }

                // Suspended by its number, a second time while suspended, then resumed: the file
                // comes whole.
                done.Reset();
                Assert.True(manager.JobAdd(TestDrive.ServerUrl + "big.zip", item, ref jobID, "", "", "", (s, e) => done.Set()));
                // Each call runs through Returns. The suspend is sent twice to check that
                // suspending a job that is already suspended does not hang.
                Assert.True(Returns(() => manager.JobSuspend((int)jobID)));
                Assert.True(Returns(() => manager.JobSuspend((int)jobID)));
                manager.JobResume((int)jobID);
                Assert.True(done.WaitOne(20000));
                Assert.Equal(big, File.ReadAllBytes(Path.Combine(dest, "big.zip")));

                // Paused through its app id while it downloads, as the downloads list does, then
                // removed.
                Assert.True(manager.JobAdd(TestDrive.ServerUrl + "big.zip", new DownLoadItem { AppID = "43" }, ref jobID, "", "", "paused.zip", null));
                // The app-id suspend is only sent once the job is reported as downloading.
                Assert.True(SpinWait.SpinUntil(() => manager.JobStatusGetEx((int)jobID, ref jobStatus) && jobStatus == downloadStatus.downloading, 10000));
                manager.JobSuspend("43");
                Assert.True(TestDrive.WaitFor(() => manager.JobStatusGetEx((int)jobID, ref jobStatus) && jobStatus == downloadStatus.suspended));
                Assert.True(Returns(() => manager.JobRemove("43")));

                // A temp folder that refuses the file is tried again until the job is removed.
                Assert.True(manager.JobAdd(TestDrive.ServerUrl + "app.zip", item, ref jobID, "/sys/kernel", "", "", null));
                Assert.True(TestDrive.WaitFor(() => manager.JobStatusGetEx((int)jobID, ref jobStatus) && jobStatus == downloadStatus.waitRetry));
                Assert.True(Returns(() => manager.JobRemove((int)jobID)));
                manager.Stop();
            }
        }

        static bool Returns(Action call)
        {
            // The call runs on a background thread and is given 10 seconds. A hang then fails the
            // assertion instead of stopping the test run, and the background thread does not keep
            // the process alive.
            Thread thread = new Thread(() => call()) { IsBackground = true };
            thread.Start();
            return thread.Join(10000);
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
            // The handler is attached after listening starts. The 300 ms pause shows that nothing
            // fires while the folder is still there.
            watcher.EventPathAvailability += (s, e) => fired = true;

            Thread.Sleep(300);
            Assert.False(fired);
            Directory.Delete(folder);

            Assert.True(TestDrive.WaitFor(() => fired, 8000));
        }
    }
}
