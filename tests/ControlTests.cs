using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;
using urDrive.WindowsFormsControlLibrary.SildeShow;
using urDrive.WindowsFormsControlLibrary.SubTitleBar;
using Xunit;

namespace urDrive.Tests
{
    /// <summary>
    /// Drives UMp3Player through its shuffle and repeat buttons and a Messenger, and checks that it
    /// goes on from song to song as each one ends.
    /// </summary>
    public class PlayerTests
    {
        /// <summary>
        /// Describes a song by its file path. The title is the file name without its extension, and
        /// the other tags are fixed; the length "00:01" matches the one-second WAVs the test makes.
        /// </summary>
        class Song : IMp3PlayerInput
        {
            readonly string path;
            public Song(string path) { this.path = path; }
            public string GetFullPath() { return path; }
            public string GetTitle() { return Path.GetFileNameWithoutExtension(path); }
            public string GetArtist() { return "Band"; }
            public string GetAlbum() { return "Album"; }
            public string GetTotalTime() { return "00:01"; }
        }

        /// <summary>
        /// Stands for My Music's list: asked for the song after the one that ended, it sends the
        /// next one in order, and the first again after the last when repeat is on for the list.
        /// </summary>
        class MusicList : IColleague
        {
            readonly Messenger messenger;
            readonly string[] songs;
            /// <summary>
            /// Each song whose end the player reported, in the order they came; the test waits on
            /// its count.
            /// </summary>
            public readonly List<string> Ended = new List<string>();

            public MusicList(Messenger messenger, string[] songs)
            {
                this.messenger = messenger;
                this.songs = songs;
                // Only this message is subscribed. Without it, no next song would ever be sent and
                // play would stop after the first song.
                messenger.Register(this, new[] { "URDRIVE_MP3PLAYER_PREPARE_NEXTSONG" });
            }

            public void OnMessageNotification(string message, object args)
            {
                // The player's args are cast as an object[] whose first item is the path of the
                // song that ended.
                string ended = (string)((object[])args)[0];
                Ended.Add(ended);
                // Worked on songs {a, b}: a ends, so next is 1 and b is sent. b ends, so next is
                // 2, the list's length; with looping All it becomes 0 and a is sent. With looping
                // not All, nothing is sent and play stops. A path not in the list gives IndexOf
                // -1, so next is 0, the first song.
                int next = Array.IndexOf(songs, ended) + 1;
                if (next == songs.Length && Mp3PlayerInfo.GetInstance().GetLoopingMode() == Mp3LoopingMode.All) next = 0;
                if (next < songs.Length) messenger.NotifyColleagues("URDRIVE_MP3PLAYER_NEXTSONG", new Song(songs[next]));
            }
        }

        /// <summary>
        /// A silent WAV file of the given length.
        /// </summary>
        static string Wav(string folder, string name, double seconds)
        {
            // Writes a 44-byte header and then the data. The RIFF size is 36 plus the data length.
            // The fmt chunk is 16 bytes long: PCM format 1, one channel, 8000 samples a second,
            // 8000 bytes a second, a block align of 1 and 8 bits a sample. Every data byte is 128,
            // the midpoint of unsigned 8-bit samples, so the sound is silent. For 1 second this
            // gives 8000 samples and an 8044-byte file.
            const int rate = 8000;
            int samples = (int)(rate * seconds);
            string path = Path.Combine(folder, name);
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                // The chars are written as one byte each, because these four-letter tags are
                // ASCII.
                w.Write("RIFF".ToCharArray()); w.Write(36 + samples); w.Write("WAVE".ToCharArray());
                w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)1);
                w.Write(rate); w.Write(rate); w.Write((short)1); w.Write((short)8);
                w.Write("data".ToCharArray()); w.Write(samples); w.Write(Enumerable.Repeat((byte)128, samples).ToArray());
            }
            return path;
        }

        [Fact]
        public void ThePlayerPlaysTheListGoingOnAtTheEndOfEachSongAsRepeatAndShuffleAreSet()
        {
            string folder = TestDrive.NewTempFolder();
            string[] songs = { Wav(folder, "a.wav", 1), Wav(folder, "b.wav", 1) };
            TestDrive.Keeping(() =>
            {
                Messenger messenger = new Messenger();
                MusicList list = new MusicList(messenger, songs);
                UMp3Player player = new UMp3Player();
                player.Init(messenger);
                using (Form form = Ui.Show(new Size(460, 60), player))
                {
                    // Starts from known settings, because Mp3PlayerInfo is one instance shared
                    // across tests. The clicks after this show that each shuffle click flips
                    // shuffle and that one repeat click from Inactivated gives All.
                    Mp3PlayerInfo.GetInstance().SetShuffle(false);
                    Mp3PlayerInfo.GetInstance().SetLoopingMode(Mp3LoopingMode.Inactivated);
                    Ui.Click(player.Controls.OfType<Mp3Player_Random>().Single(), new Point(5, 5));
                    Assert.True(Mp3PlayerInfo.GetInstance().GetShuffle());
                    Ui.Click(player.Controls.OfType<Mp3Player_Random>().Single(), new Point(5, 5));
                    Ui.Click(player.Controls.OfType<Mp3Player_Repeat>().Single(), new Point(5, 5));
                    Assert.False(Mp3PlayerInfo.GetInstance().GetShuffle());
                    Assert.Equal(Mp3LoopingMode.All, Mp3PlayerInfo.GetInstance().GetLoopingMode());

                    // The player is told to play the same way the rest of the program asks it,
                    // through the messenger, not by a direct call.
                    messenger.NotifyColleagues("URDRIVE_NOTIFY_MP3PLAYER", new Song(songs[0]));
                    Assert.True(player.blnPlaying);

                    // a ends, b plays; b ends, the list starts again with a.
                    Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return list.Ended.Count >= 3; }, 15000));
                    // Take(3) is used because more ends may be recorded after the wait finishes
                    // and before this check runs.
                    Assert.Equal(new[] { songs[0], songs[1], songs[0] }, list.Ended.Take(3).ToArray());
                    // Setting looping back to Inactivated makes the list stop sending after the
                    // last song, and leaves the shared setting as later tests expect it.
                    Mp3PlayerInfo.GetInstance().SetLoopingMode(Mp3LoopingMode.Inactivated);
                }
            }, TestDrive.Config("MusicLibrary.xml"), TestDrive.Config("AppConfig.xml"));
        }
    }

    /// <summary>
    /// Drives the slide show singleton through ImageDriver on three small PNGs of different sizes
    /// and colours: stepping, rotating, deleting, and stepping by its timer.
    /// </summary>
    public class SlideShowTests
    {
        /// <summary>
        /// A new folder whose path is in lower case, as My Photos gives the show its paths.
        /// </summary>
        static string NewFolder()
        {
            // Each call makes a new GUID-named folder under "urdriveslides" in the temp path, so
            // the photos of each test are kept apart.
            string path = Path.Combine(Path.GetTempPath().ToLower(), "urdriveslides", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Writes a PNG of one solid colour. The sizes differ from test to test so a rotation can
        /// be seen in the image's size.
        /// </summary>
        static string Photo(string folder, string name, int width, int height, Color color)
        {
            string path = Path.Combine(folder, name);
            using (Bitmap bmp = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bmp)) g.Clear(color);
                bmp.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>
        /// Starts the show as My Photos does, opened at one photo.
        /// </summary>
        static Form Start(List<string> photos, string first)
        {
            USildeShowMiniView view = new USildeShowMiniView { Size = new Size(400, 300) };
            view.Init(new Messenger());
            Form form = Ui.Show(new Size(420, 320), view);
            // The list passed here is the one the test checks later. In the first test, Delete
            // removes the photo from this same list: {a, b, c} becomes {a, c}.
            view.SlideShowStartPlay(null, photos, first, true);
            return form;
        }

        /// <summary>
        /// Closes the form; the show, which lives as long as the program, is taken off it first.
        /// </summary>
        static void Close(Form form)
        {
            // Disposing a form also disposes the controls it holds. Taking the singleton show off
            // the form first keeps it alive for the tests that come after.
            SildeShowControl.Instance.Parent.Controls.Remove(SildeShowControl.Instance);
            form.Dispose();
            ImageDriver.GetInstance().Dispose();
        }

        /// <summary>
        /// Waits until every photo the show preloads is read.
        /// </summary>
        static bool Loaded()
        {
            ImageDriver show = ImageDriver.GetInstance();
            return TestDrive.WaitFor(() =>
            {
                Application.DoEvents();
                // The wait ends only when every image in both the next and the previous preload
                // lists has been generated. DoEvents lets work posted to the form's thread run
                // while waiting.
                return show.lstDirectionNextImageInstance.Concat(show.lstDirectionPreviousImageInstance).All(i => i.blnGenerated);
            });
        }

        [Fact]
        public void TheSlideShowStepsRotatesAndDeletes()
        {
            string folder = NewFolder();
            string a = Photo(folder, "a.png", 40, 20, Color.Red);
            string b = Photo(folder, "b.png", 20, 40, Color.Green);
            string c = Photo(folder, "c.png", 30, 30, Color.Blue);
            List<string> photos = new List<string> { a, b, c };
            ImageDriver show = ImageDriver.GetInstance();
            Form form = Start(photos, a);
            try
            {
                Assert.True(Loaded());
                Assert.Equal(a, show.CurrentImageInstance.FullPath);

                // After Next, b is shown and the show is paused. Backward goes back to a, and the
                // test waits for loading again before it steps once more.
                show.Next();
                Assert.Equal(b, show.CurrentImgOnShow.SourceFilePath);
                Assert.Equal(PlayButtonStatus.Pause, show.Status);
                show.Backward();
                Assert.Equal(a, show.CurrentImageInstance.FullPath);
                Assert.True(Loaded());
                show.Next();
                Assert.Equal(b, show.CurrentImgOnShow.SourceFilePath);
                Assert.NotNull(SildeShowControl.Instance.BackgroundImage);

                // b is 20×40. After one clockwise turn its back image is 40×20 and its rotate
                // state is ClockWiseOne.
                show.Rotation();
                Assert.Equal(new Size(40, 20), show.CurrentImageInstance.Backimage.Size);
                Assert.Equal(RotateStatus.ClockWiseOne, show.CurrentImgOnShow.RotateS);

                // Delete(false) removes b's file and its entry in the list, moves on to c, and
                // leaves the show paused.
                show.Delete(false);
                Assert.False(File.Exists(b));
                Assert.Equal(new[] { a, c }, photos.ToArray());
                Assert.Equal(c, show.CurrentImageInstance.FullPath);
                Assert.Equal(PlayButtonStatus.Pause, show.Status);

                // Deleted while the show played, the show plays on.
                show.Delete(true);
                Assert.False(File.Exists(c));
                Assert.Equal(PlayButtonStatus.Play, show.Status);

                // The show's timer steps it on the window's thread.
                int thread = -1;
                // Records the thread that changes the show's background image. The check below
                // expects the test's own thread, which made the form.
                EventHandler stepped = (s, e) => thread = System.Threading.Thread.CurrentThread.ManagedThreadId;
                SildeShowControl.Instance.BackgroundImageChanged += stepped;
                Assert.True(TestDrive.WaitFor(() => thread != -1, 8000));
                SildeShowControl.Instance.BackgroundImageChanged -= stepped;
                Assert.Equal(System.Threading.Thread.CurrentThread.ManagedThreadId, thread);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void StepsBackThroughTwoPhotosShowThemInTurn()
        {
            string folder = NewFolder();
            string a = Photo(folder, "a.png", 20, 20, Color.Red);
            string b = Photo(folder, "b.png", 20, 20, Color.Green);
            // Repeat is a shared setting, so its value is saved here and restored in finally.
            bool repeat = AppCommon.DataPool.AppConfigData.SlideShowRepeat;
            AppCommon.DataPool.AppConfigData.SlideShowRepeat = true;
            ImageDriver show = ImageDriver.GetInstance();
            Form form = Start(new List<string> { a, b }, b);
            try
            {
                // Starting at b in {a, b}, each step back goes a, b, a, b. Stepping back from the
                // first photo wraps around to the last.
                foreach (string expected in new[] { a, b, a, b })
                {
                    Assert.True(Loaded());
                    show.Backward();
                    Assert.True(Loaded());
                    Assert.Equal(expected, show.CurrentImgOnShow.SourceFilePath);
                }
            }
            finally
            {
                AppCommon.DataPool.AppConfigData.SlideShowRepeat = repeat;
                Close(form);
            }
        }

        [Fact]
        public void DeletingTheLastPhotoWithRepeatOffShowsTheFirst()
        {
            string folder = NewFolder();
            List<string> photos = new List<string>
            {
                Photo(folder, "a.png", 20, 20, Color.Red),
                Photo(folder, "b.png", 20, 20, Color.Green),
                Photo(folder, "c.png", 20, 20, Color.Blue)
            };
            bool repeat = AppCommon.DataPool.AppConfigData.SlideShowRepeat;
            // With repeat off, the show starts at the last photo, c. Deleting c shows the first
            // photo, a.
            AppCommon.DataPool.AppConfigData.SlideShowRepeat = false;
            ImageDriver show = ImageDriver.GetInstance();
            Form form = Start(photos, photos[2]);
            try
            {
                Assert.True(Loaded());
                Assert.Equal(photos[2], show.CurrentImgOnShow.SourceFilePath);

                show.Delete(false);

                Assert.Equal(photos[0], show.CurrentImageInstance.FullPath);
            }
            finally
            {
                AppCommon.DataPool.AppConfigData.SlideShowRepeat = repeat;
                Close(form);
            }
        }
    }

    /// <summary>
    /// Shows the program's dialogs through DialogResultHelper and answers them from a timer,
    /// checking what each dialog returns.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// Runs the action (which shows a dialog) while, every 100 ms, the answer is given to
        /// the dialog of the type; a dialog still open after 10 s is closed with Abort.
        /// </summary>
        static DialogResult Answering<T>(Func<DialogResult> show, Action<T> answer) where T : Form
        {
            // The stopwatch starts before the dialog is shown, so the 10-second limit counts the
            // whole time the dialog is open.
            Stopwatch watch = Stopwatch.StartNew();
            // This Windows Forms timer ticks through the thread's message loop. That loop keeps
            // running while the dialog is open, so answers can be given while show has not
            // returned.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                    // Does nothing while no dialog of that type is open, whether it has not opened
                    // yet or has already closed. An answer is given on every tick while the dialog
                    // stays open.
                    if (dialog == null) return;
                    // Setting DialogResult on a modal form closes it. Abort stops an unanswered
                    // dialog from holding the test forever.
                    if (watch.ElapsedMilliseconds > 10000) dialog.DialogResult = DialogResult.Abort;
                    else if (answer != null) answer(dialog);
                };
                timer.Start();
                return show();
            }
        }

        static void ClickButton(Form dialog, string text)
        {
            // Single throws unless the dialog has exactly one button with that text.
            Button button = dialog.Controls.OfType<Button>().Single(b => b.Text == text);
            Ui.Click(button, new Point(5, 5));
        }

        [Fact]
        public void AQuestionReturnsTheUsersAnswer()
        {
            LocalizationWrapper.InitialUrDrive();
            // Localization is loaded first, because the Yes and No button texts are read from the
            // pool.
            Assert.Equal(DialogResult.Yes, Answering<frmSysQuestion>(() => DialogResultHelper.SysQuestion("Delete the photo?"), d => ClickButton(d, AppCommon.DataPool.urDriveVarPool.URDRIVE_SYSTEM_BUTTON_YES)));
            Assert.Equal(DialogResult.No, Answering<frmSysQuestion>(() => DialogResultHelper.SysQuestion("Delete the photo?", "Photos"), d => ClickButton(d, AppCommon.DataPool.urDriveVarPool.URDRIVE_SYSTEM_BUTTON_NO)));
        }

        [Fact]
        public void AnInformationThatClosesItselfClosesWithOk()
        {
            Stopwatch watch = Stopwatch.StartNew();
            // No answer is given, so the dialog has to close itself.
            DialogResult result = Answering<frmSysInformation>(() => DialogResultHelper.SysInformation("Saved.", true), null);
            Assert.Equal(DialogResult.OK, result);
            // The upper bound of 9000 ms is below the 10-second Abort, so an OK here can only come
            // from the dialog closing itself.
            Assert.InRange(watch.ElapsedMilliseconds, 4000, 9000);
        }

        [Fact]
        public void TheUpdatePromptShowsTheDownloadSize()
        {
            // Cleared first, so the checks below only see texts captured from this run's dialog.
            AutoUpdateRequestDialogSeen = null;
            DialogResult result = Answering<urDrive.AutoUpdateRequestDialog>(
                () => DialogResultHelper.RequestDialog("1.0", "2.0", false, "10"),
                d => { AutoUpdateRequestDialogSeen = Texts(d); d.DialogResult = DialogResult.Cancel; });
            Assert.Equal(DialogResult.Cancel, result);
            Assert.Contains("10 MB", AutoUpdateRequestDialogSeen);
            Assert.Contains("25.00 MB", AutoUpdateRequestDialogSeen);
            Assert.Contains("urDrive 2.0", AutoUpdateRequestDialogSeen);
        }

        static List<string> AutoUpdateRequestDialogSeen;

        internal static List<string> Texts(Control c)
        {
            // Collects texts depth first: the control's own text, then each child's texts in the
            // order of the Controls collection.
            List<string> texts = new List<string> { c.Text };
            foreach (Control child in c.Controls) texts.AddRange(Texts(child));
            return texts;
        }
    }

    /// <summary>
    /// Tests the bar controls: the My Pictures button as a drop target, the capacity gauge, and the
    /// search bar with its watermark.
    /// </summary>
    public class BarTests
    {
        [Fact]
        public void ANavigationButtonCopiesDroppedFilesIntoItsFolder()
        {
            string folder = TestDrive.NewTempFolder();
            string photo = Path.Combine(folder, "dropped.jpg");
            File.WriteAllText(photo, "jpeg");
            string copied = Path.Combine(Constants.strurDriveMyPhotoFullPath, "dropped.jpg");
            UNavigationButtonMyPictures button = new UNavigationButtonMyPictures();
            try
            {
                using (Form form = Ui.Show(new Size(100, 100), button))
                {
                    DataObject data = new DataObject(DataFormats.FileDrop, new[] { photo });
                    // The drag allows all effects and starts with the effect None. The check
                    // expects the button's enter handler to choose Copy.
                    DragEventArgs enter = new DragEventArgs(data, 0, 10, 10, DragDropEffects.All, DragDropEffects.None);
                    Invoke(button, "OnDragEnter", enter);
                    Assert.Equal(DragDropEffects.Copy, enter.Effect);

                    Invoke(button, "OnDragDrop", new DragEventArgs(data, 0, 10, 10, DragDropEffects.All, DragDropEffects.Copy));

                    // The copy is waited for, so it may happen after OnDragDrop returns. The
                    // dropped file is still in its place afterwards, so it was copied, not moved.
                    Assert.True(TestDrive.WaitFor(() => File.Exists(copied)));
                    Assert.True(File.Exists(photo));
                }
            }
            finally
            {
                // The copy lands in the program's real My Photos folder, so it is removed even
                // when an assertion fails.
                if (File.Exists(copied)) File.Delete(copied);
            }
        }

        static void Invoke(Control c, string method, DragEventArgs e)
        {
            // These methods are protected, so they are found on Control with NonPublic. Invoke
            // makes a virtual call, so an override in the button runs.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
        }

        [Fact]
        public void TheGaugeShowsTheUsedAndTotalSpaceOfTheDrivesFileSystem()
        {
            UCapacity gauge = new UCapacity();
            Assert.True(gauge.SetupDiskInfo());

            // The mount point of the file system that holds the drive, as df finds it.
            ProcessStartInfo start = new ProcessStartInfo("df", "--output=target \"" + Application.StartupPath + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            DriveInfo drive = new DriveInfo(Process.Start(start).StandardOutput.ReadToEnd().Split('\n')[1]);
            double gb = 1024.0 * 1024 * 1024;
            string[] parts = gauge.Controls.OfType<Label>().Single().Text.Trim().Split(' ');
            // The label is read as "used ? total", words 0 and 2, in GiB. The used amount gets a
            // wider margin because free space can change between the gauge's reading and this one.
            Assert.InRange(double.Parse(parts[2]), drive.TotalSize / gb - 0.01, drive.TotalSize / gb + 0.01);
            Assert.InRange(double.Parse(parts[0]), (drive.TotalSize - drive.AvailableFreeSpace) / gb - 0.05, (drive.TotalSize - drive.AvailableFreeSpace) / gb + 0.05);
            UdProgressBar bar = gauge.Controls.OfType<UdProgressBar>().Single();
            // The bar's Maximum is the total size in MiB, rounded. For example, a 500 GiB file
            // system gives 512000.
            Assert.Equal((int)Math.Round(drive.TotalSize / 1024.0 / 1024.0), bar.Maximum);
        }

        [Fact]
        public void CtrlEnterOnInitializeUrDriveResetsTheSettings()
        {
            SearchBar bar = new SearchBar();
            bar.searchTextBox.txtBoxs.Text = "Initialize urDrive";
            TestDrive.Keeping(() =>
            {
                using (Timer ok = new Timer { Interval = 200 })
                {
                    // Any form whose type is named MessageBoxForm is closed every 200 ms, so a
                    // message box shown during the reset cannot block the test.
                    ok.Tick += delegate { foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()) box.Close(); };
                    ok.Start();
                    // Ctrl+Enter is sent to the search box that holds "Initialize urDrive". The
                    // check below reads the reset value out of AppConfig.xml.
                    typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bar.searchTextBox.txtBoxs, new object[] { new KeyEventArgs(Keys.Enter | Keys.Control) });
                }
                Assert.Contains("<BackgroundImage>Desert.dat</BackgroundImage>", File.ReadAllText(TestDrive.Config("AppConfig.xml")));
            }, TestDrive.Config("AppConfig.xml"));
            // Localization is loaded again after the reset.
            LocalizationWrapper.InitialUrDrive();
        }

        [Fact]
        public void TheSearchCategoryFollowsThePanelShown()
        {
            LocalizationWrapper.InitialUrDrive();
            USubTitleBar bar = new USubTitleBar();
            SearchTextBox search = bar.Controls.OfType<SearchBar>().Single().searchTextBox;

            // Each panel sets the watermark text. The view mode control shows for photos and hides
            // for help.
            bar.ChangetheStatusByAppPanel(AppPanel.apd_Photo);
            Assert.Equal("My Photos", search.txtBoxs.WaterMarkText);
            Assert.True(bar.UdViewMode.Visible);

            bar.ChangetheStatusByAppPanel(AppPanel.apd_Help);
            Assert.Equal("Help", search.txtBoxs.WaterMarkText);
            Assert.False(bar.UdViewMode.Visible);

            bar.ChangetheStatusByAppPanel(AppPanel.apd_HomePage);
            Assert.Equal("Web", search.txtBoxs.WaterMarkText);
        }
    }
}
