extern alias updater;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using CheckUpdates = updater::prinoDor.AutoUpdate.CheckUpdates;

namespace urDrive.Tests
{
    /// <summary>
    /// The updater (AutoUpdate.exe) run in this process from the test drive, on a folder of that
    /// drive made by each test.
    /// </summary>
    public class AutoUpdateTests : IDisposable
    {
        private readonly string name = "upd" + Guid.NewGuid().ToString("N");
        private readonly string folder;
        private readonly string log = TestDrive.Config("update.log");

        public AutoUpdateTests()
        {
            // Under Mono every WindowsFormsSynchronizationContext posts through one control, made
            // on the thread that makes the process's first control. The updater runs on a thread of
            // its own here, which ends: the tests' thread makes the first control, as the client's
            // main thread does before its splash, or no later worker would tell its window it ended.
            new Control().Dispose();
            DeleteLogs();
            folder = Path.Combine(TestDrive.Root, name);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "a.txt"), "old a");
            File.WriteAllText(log, "the log before\n");
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
            DeleteLogs();
        }

        private static void DeleteLogs()
        {
            foreach (string file in new[] { "update.log", "update_old.log", "update_firstStart.log", "update_rev.log" })
            {
                File.Delete(TestDrive.Config(file));
            }
        }

        /// <summary>
        /// Serves update.zip, holding update.Config with the given lines and the files under the
        /// test's folder, and runs the updater with the client's arguments until its window shows
        /// the result; returns what its button then offers.
        /// </summary>
        private string Update(string config, params string[] files)
        {
            string zipped = TestDrive.NewTempFolder(), served = TestDrive.NewTempFolder();
            Directory.CreateDirectory(Path.Combine(zipped, "prinoDor"));
            File.WriteAllText(Path.Combine(zipped, "prinoDor", "update.Config"), config.Replace("DIR", "\\" + name));
            Directory.CreateDirectory(Path.Combine(zipped, name));
            foreach (string file in files)
            {
                File.WriteAllText(Path.Combine(zipped, name, file), "new " + file[0]);
            }
            string zip = Path.Combine(served, "update.zip");
            new FastZip().CreateZip(zip, zipped, true, null);
            using (TestDrive.StartServer(served))
            {
                string arg = "00000000-0000-0000-0000-000000000000|" + TestDrive.ServerUrl + "|update.zip|" + new FileInfo(zip).Length + "|7";
                Thread thread = new Thread(() => typeof(CheckUpdates).Assembly.EntryPoint.Invoke(null, new object[] { new[] { arg } }));
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                // The window comes back with its button turned to Yes (start the client) or Retry.
                Form window = null;
                Assert.True(TestDrive.WaitFor(() => (window = Application.OpenForms.OfType<CheckUpdates>().FirstOrDefault()) != null
                    && (string)window.Controls["butUpdate"].Tag != "Update" && window.Visible, 30000));
                string result = (string)window.Controls["butUpdate"].Tag;
                window.Invoke(new MethodInvoker(Application.ExitThread));
                Assert.True(thread.Join(10000));
                return result;
            }
        }

        [Fact]
        public void AnUpdateReplacesAndAddsFilesKeepingOldCopiesAndLogsEachStep()
        {
            Assert.Equal("Yes", Update("a.txt\tDIR\\a.txt\treplace\nb.txt\tDIR\\b.txt\tnew\n", "a.txt", "b.txt"));

            Assert.Equal("new a", File.ReadAllText(Path.Combine(folder, "a.txt")));
            Assert.Equal("old a", File.ReadAllText(Path.Combine(folder, "a.txt.old")));
            Assert.Equal("new b", File.ReadAllText(Path.Combine(folder, "b.txt")));
            string[] lines = File.ReadAllLines(log);
            Assert.Equal(new[] { ">>start updating", "<clientsoftID>7" }, lines.Take(2));
            string[] steps = lines.SkipWhile(l => l != ">>start installing").ToArray();
            Assert.Equal(new[] { ">>start installing", ">>loading configuration information", ">>install step one : change files",
                "\\" + name + "\\a.txt =>has been replaced completely", "\\" + name + "\\b.txt =<has been copyed to destination directory completely",
                ">>install step two : delete files", "deleting old log file", "deleting download temp files", ">>update complete" }, steps);
            // The next start of the client knows it is the first after an update.
            Assert.True(File.Exists(TestDrive.Config("update_firstStart.log")));
        }

        [Fact]
        public void AFailingReplacementRollsTheDriveAndTheLogBack()
        {
            // c.txt is not on the drive, so replacing it fails after a.txt was replaced.
            Assert.Equal("Retry", Update("a.txt\tDIR\\a.txt\treplace\nb.txt\tDIR\\b.txt\tnew\nc.txt\tDIR\\c.txt\treplace\n", "a.txt", "b.txt", "c.txt"));

            Assert.Equal("old a", File.ReadAllText(Path.Combine(folder, "a.txt")));
            Assert.Equal(new[] { "a.txt" }, Directory.GetFiles(folder).Select(Path.GetFileName));
            Assert.Equal("the log before\n", File.ReadAllText(log));
            Assert.False(File.Exists(TestDrive.Config("update_firstStart.log")));
        }

        [Fact]
        public void RecoverPutsBackWhatAnInterruptedUpdateChanged()
        {
            // An update stopped while installing: a.txt replaced, b.txt added, nothing cleaned up.
            File.Move(Path.Combine(folder, "a.txt"), Path.Combine(folder, "a.txt.old"));
            File.WriteAllText(Path.Combine(folder, "a.txt"), "new a");
            File.WriteAllText(Path.Combine(folder, "b.txt"), "new b");
            File.Move(log, TestDrive.Config("update_old.log"));
            File.WriteAllLines(log, new[] { ">>start updating", ">>start installing", ">>install step one : change files",
                "\\" + name + "\\a.txt =>has been replaced completely", "\\" + name + "\\b.txt =<has been copyed to destination directory completely" });

            // What "AutoUpdate.exe recover" does between stopping the client and starting it again.
            object recovered = typeof(CheckUpdates).Assembly.EntryPoint.DeclaringType.GetMethod("recoverFile").Invoke(null, new object[] { false });

            Assert.Equal(true, recovered);
            Assert.Equal("old a", File.ReadAllText(Path.Combine(folder, "a.txt")));
            Assert.Equal(new[] { "a.txt" }, Directory.GetFiles(folder).Select(Path.GetFileName));
            Assert.Equal("the log before\n", File.ReadAllText(log));
            Assert.False(File.Exists(TestDrive.Config("update_rev.log")));
        }
    }
}
