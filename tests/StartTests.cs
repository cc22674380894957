/*
 * Runs the program's main window inside the test process the way the program starts it, then
 * drives it by clicks, searches and app-level messages. MainWindow is the class fixture.
 * StartTests' constructor calls Open, which swaps in a private messenger, keeps the config file's
 * bytes, prepares the tree data, runs the splash on its own STA thread, waits for the program's
 * event and shows FormMain. Dispose undoes each of these steps in turn. The static helpers all
 * work on the one static Form and run actions under a WindowsFormsSynchronizationContext, so work
 * posted by the window's workers comes back to the test thread and is pumped there. ProgramTests
 * start the program or its updater as separate processes, or call Program's start checks through
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using urDrive.Business;
using urDrive.Components;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;
using urDrive.WindowsFormsControlLibrary.SubTitleBar;
using Xunit;

namespace urDrive.Tests
{
    /// <summary>
    /// The main window as the program starts it behind the drive check: the data prepared, the
    /// splash on its own thread, then the FormMain(splash) shown on the tests' thread, as the other
    /// screens' tests show theirs. It has a messenger of its own while the tests of the start run,
    /// so that no other test's messages reach it, and is closed after them (the settings file it
    /// saves is put back). Its start starts the media cache, so its tests run with the media
    /// drive laid out first, as the drive is there before the program starts.
    /// </summary>
    public class MainWindow : IDisposable
    {
        /// <summary>
        /// The window every helper works on; it is null before Open and after Dispose, and both
        /// methods test that to tell whether the window is up.
        /// </summary>
        public static FormMain Form;
        /// <summary>
        /// The panel on show right after Open, kept so the first test can check it after other
        /// tests have navigated away.
        /// </summary>
        public static Control FirstPanel;
        /// <summary>
        /// Static, so every fixture instance installs the same messenger in
        /// AppCommon.mAppLevelMessenger.
        /// </summary>
        static readonly Messenger windowMessenger = new Messenger();
        /// <summary>
        /// Looked up by name; the tests reach its static field "mre" and its non-public methods
        /// through reflection.
        /// </summary>
        static readonly Type program = typeof(FormMain).Assembly.GetType("urDrive.Program");
        /// <summary>
        /// The messenger that was in place before Open; Dispose puts it back.
        /// </summary>
        Messenger saved;
        /// <summary>
        /// The config file's bytes as Open found them. Dispose writes them back after the window
        /// has closed.
        /// </summary>
        byte[] settings;
        /// <summary>
        /// True only when Open's own Prepare call read the trees, so Dispose clears only what this
        /// fixture loaded.
        /// </summary>
        bool prepared;

        public void Dispose()
        {
            // Nothing was opened, so there is nothing to undo, and settings and saved were never
            // filled.
            if (Form == null) return;
            // The screens not on show when the window closes go with the program's process; here
            // they go now, or their lists would go on waiting for this thread to show each change.
            Control[] panels = typeof(AppUIMgr).GetMethods().Where(m => m.Name.StartsWith("GetPanel") && m.GetParameters().Length == 0)
                .Select(panel => (Control)panel.Invoke(AppUIMgr.GetInstance(), null)).ToArray();
            // The panels above are whatever each public, parameterless AppUIMgr method whose name
            // starts with GetPanel returns on the singleton. A new method of that kind must return
            // a Control, or the cast throws here.
            Ui.LeaveSources(panels.Concat(new[] { Form }).ToArray());
            Form.Close();
            // The panels are disposed after the form has closed, and the form's own controls are
            // closed along with it.
            foreach (Control panel in panels) panel.Dispose();
            // Lets the messages queued by closing and disposing be handled before the fixture's
            // state is put back.
            Application.DoEvents();
            // Cleared, so a later Open builds a new window instead of returning early.
            Form = null;
            // The original bytes go back after Close, because the window may save its settings to
            // this file while closing.
            File.WriteAllBytes(TestDrive.Config("AppConfig.xml"), settings);
            AppCommon.mAppLevelMessenger = saved;
            // Clears the trees only if this fixture's Prepare read them; otherwise whoever read
            // them clears them.
            Unprepare(prepared);
        }

        /// <summary>
        /// What the program does once before its splash (the panels' trees, the drive's letter),
        /// unless a test of this process did it already: its trees would be read in twice. Gives
        /// whether it did it.
        /// </summary>
        public static bool Prepare()
        {
            // A table that already has rows means an earlier caller prepared the data. The method
            // then gives false, so only the first preparer's Unprepare empties it. For example,
            // the fixture prepares and gets true, a test's own Prepare then gets false, and only
            // the fixture clears.
            if (UrDriveCommon.dsTreeDataSource.Tables.Cast<System.Data.DataTable>().Any(t => t.Rows.Count > 0)) return false;
            // The program's own preparation, called directly on the calling thread.
            new UrDriveBackgroundworker().PrepareDataForurDrive();
            return true;
        }

        /// <summary>
        /// Empties the trees read in by Prepare, for the next test that prepares.
        /// </summary>
        public static void Unprepare(bool prepared)
        {
            // DataSet.Clear removes the rows of every table but keeps the tables, so the next
            // Prepare's check finds them empty and reads the trees again.
            if (prepared) UrDriveCommon.dsTreeDataSource.Clear();
        }

        /// <summary>
        /// Opens the window the first time.
        /// </summary>
        public void Open()
        {
            // xunit builds a new StartTests for each test, and each constructor calls Open, but
            // the fixture instance is shared across the class, so only the first call opens the
            // window.
            if (Form != null) return;
            // The messenger is swapped before anything is built, so the window, its panels and the
            // tests' notifications all use windowMessenger.
            saved = AppCommon.mAppLevelMessenger;
            AppCommon.mAppLevelMessenger = windowMessenger;
            // Read before InitialUrDrive is changed, so the copy is the file as the tests found
            // it.
            settings = File.ReadAllBytes(TestDrive.Config("AppConfig.xml"));
            LocalizationWrapper.InitialUrDrive();
            // Set in memory before the window is built. The first-run tests change it themselves
            // inside TestDrive.Keeping.
            AppCommon.DataPool.AppConfigData.InitialUrDrive = "True";
            prepared = Prepare();
            WinSplash splash = new WinSplash();
            // ShowDialog runs its own message loop and blocks that thread. As a background thread,
            // a splash still open never keeps the test process alive.
            Thread splashThread = new Thread(() => splash.ShowDialog()) { IsBackground = true };
            // WinForms dialogs need a single-threaded apartment, and the state must be set before
            // Start.
            splashThread.SetApartmentState(ApartmentState.STA);
            splashThread.Start();
            ((ManualResetEvent)program.GetField("mre").GetValue(null)).WaitOne();
            // Open blocks until Program's static mre event is set. Only then is the window built
            // with the splash that is already running.
            FormMain form = new FormMain(splash);
            // Show rather than ShowDialog keeps the test thread free. DoEvents then runs the first
            // load and layout before the shown panel is read.
            form.Show();
            Application.DoEvents();
            // Form is set before Shown is called, because Shown reads it.
            Form = form;
            FirstPanel = Shown();
        }

        /// <summary>
        /// Runs the action as under the program's Application.Run: the workers it starts end on this
        /// thread (xunit's context would wait for a worker left waiting for this thread).
        /// </summary>
        public static void On(Action action)
        {
            // xunit's context, kept so it can be restored afterwards.
            SynchronizationContext xunitContext = SynchronizationContext.Current;
            // With a WinForms context installed, the completions of workers the action starts are
            // posted to this thread's message queue instead of xunit's context.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                action();
                // Pumps the queue once. Work posted later than this needs WaitFor, which pumps on
                // every poll.
                Application.DoEvents();
            }
            finally
            {
                // Restored even when the action throws, so xunit never waits under the WinForms
                // context.
                SynchronizationContext.SetSynchronizationContext(xunitContext);
            }
        }

        /// <summary>
        /// Waits for the condition, the window's events handled meanwhile.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs = 10000)
        {
            // Each poll pumps the queue first, so a condition that depends on queued UI work can
            // become true. The result and the timeout handling are TestDrive.WaitFor's.
            return TestDrive.WaitFor(() => { Application.DoEvents(); return condition(); }, timeoutMs);
        }

        public static Control Shown()
        {
            // Single throws unless the main table holds exactly one control, so every check of the
            // shown panel also checks that only one panel is laid out.
            return Form.GetMainTable().Controls.Cast<Control>().Single();
        }

        /// <summary>
        /// A click as the windowing system hands it on: a disabled control's click goes to its
        /// nearest enabled parent (Ui.Click hands it to the control itself).
        /// </summary>
        public static void UserClick(Control c, Point p)
        {
            // Walks up while the control is disabled and maps the point into each parent through
            // screen coordinates. For example, with the control at screen (100,50) and p (5,5),
            // the screen point is (105,55); with the parent's client area at screen (80,20), p
            // becomes (25,35).
            for (; !c.Enabled; c = c.Parent) p = c.Parent.PointToClient(c.PointToScreen(p));
            On(() => Ui.Click(c, p));
        }

        public static void Home()
        {
            // Tests call this first, so they start from the home page whatever panel the previous
            // test left on show.
            On(() => Ui.Click(Form.GetSubTitleBar().uHistory1.homePageButton1, new Point(3, 3)));
        }

        public static T Find<T>(string name) where T : Control
        {
            // Searches every descendant. Single throws when the name is missing or repeated, so
            // names used here must be unique in the window.
            return (T)Form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Types the words into the subtitle bar's search box and clicks its button.
        /// </summary>
        public static void Search(string words)
        {
            SearchBar bar = Find<SearchBar>("searchBar1");
            // The text is set and the button clicked inside one On, so a worker the search starts
            // completes on this thread.
            On(() =>
            {
                bar.searchTextBox.txtBoxs.Text = words;
                Ui.Click(bar.searchTextBox.SearchButton, new Point(3, 3));
            });
        }
    }

    /// <summary>
    /// Tests in the "Media drive" collection are not run in parallel with each other, and the drive
    /// is laid out before them.
    /// </summary>
    [Collection("Media drive")]
    public class StartTests : IClassFixture<MainWindow>
    {
        public StartTests(MainWindow window)
        {
            // Runs for every test, but only the first call opens the window.
            window.Open();
        }

        [Fact]
        public void TheStartShowsTheHomePageAndTheSplashGoes()
        {
            // FirstPanel is checked instead of Shown(), since other tests of the class may already
            // have navigated elsewhere.
            Assert.IsType<UPanelHomePage>(MainWindow.FirstPanel);
            // The splash closes on its own thread, so the test waits for it to leave
            // Application.OpenForms.
            Assert.True(MainWindow.WaitFor(() => !Application.OpenForms.OfType<WinSplash>().Any()));
        }

        [Fact]
        public void ANavigationButtonShowsItsPanelAndBackReturns()
        {
            MainWindow.Home();
            UNavigationButtonBase pictures = MainWindow.Form.GetNavigationButtonMyPictures();
            MainWindow.On(() => Ui.Click(pictures, new Point(10, 10)));
            Assert.IsType<UPanelPhotos>(MainWindow.Shown());

            // From Photos, the history bar's butForward brings the home page back, and butNext is
            // then enabled.
            MainWindow.On(() => Ui.Click(MainWindow.Form.GetSubTitleBar().uHistory1.butForward, new Point(3, 3)));
            Assert.IsType<UPanelHomePage>(MainWindow.Shown());
            Assert.True(MainWindow.Form.GetSubTitleBar().uHistory1.butNext.IsEnable);
        }

        [Fact]
        public void AWebSearchOpensItsResultsInTheBrowser()
        {
            // The log sits beside strurDriveSentryBayFullPath with the extension changed to .log.
            // It is deleted first, so only this search can write the expected query.
            string log = Path.ChangeExtension(Constants.strurDriveSentryBayFullPath, ".log");
            File.Delete(log);
            MainWindow.Home();
            MainWindow.Search("blue whales");
            // The words are joined by "+" in the query, so "blue whales" becomes "blue+whales".
            Assert.True(MainWindow.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("search.yahoo.com/search?p=blue+whales")));
        }

        [Fact]
        public void AMyFilesSearchListsTheMatch()
        {
            // Put at the drive's root for a My Files search to find, and deleted in finally
            // whatever the outcome.
            string file = Path.Combine(TestDrive.Root, "findme-notes.txt");
            File.WriteAllText(file, "notes");
            try
            {
                MainWindow.Home();
                MainWindow.On(() => Ui.Click(MainWindow.Form.GetNavigationButtonMyFiles(), new Point(10, 10)));
                UPanelMyFiles panel = Assert.IsType<UPanelMyFiles>(MainWindow.Shown());
                MainWindow.Search("findme");
                UListView list = panel.Controls.Find("_uListView", true).OfType<UListView>().First();
                // SequenceEqual requires exactly this one name, so the test fails if any other
                // file also matches "findme".
                Assert.True(MainWindow.WaitFor(() =>
                    list.ViewSource.GetAllItems().Select(i => i.GetProperty((int)ViewItemColumnKey.Name)).SequenceEqual(new[] { "findme-notes.txt" })));
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Photos picked in the search box's list, with Home on show: the search shows Photos.
        /// </summary>
        [Fact]
        public void APhotosSearchFromHomeShowsPhotosWithTheMatch()
        {
            MainWindow.Home();
            // "SearchButton" names the search-type dropdown, not a plain button.
            UdComboBoxImageListView types = MainWindow.Find<UdComboBoxImageListView>("SearchButton");
            // The first click opens the list; the second picks the item whose Tag is MyPhotos.
            MainWindow.On(() => Ui.Click(types, new Point(3, 3)));
            MainWindow.On(() => Ui.Click(types.items.Controls.OfType<ImageItem>().Single(i => (SearchType)i.Tag == SearchType.MyPhotos), new Point(3, 3)));
            // The upper-case words still match mountain.jpg from the laid-out media drive, so the
            // expected result shows the photo search ignores case.
            MainWindow.Search("MOUNT");
            UPanelPhotos panel = Assert.IsType<UPanelPhotos>(MainWindow.Shown());
            UListView list = panel.Controls.Find("_uListView", true).OfType<UListView>().First();
            Assert.True(MainWindow.WaitFor(() =>
                list.ViewSource.GetAllItems().Select(i => i.GetProperty((int)ViewItemColumnKey.Name)).SequenceEqual(new[] { "mountain.jpg" })));
        }

        [Fact]
        public void WithTheMusicStoreTheChosenSearchTypeStaysWhenTheListOpensAgain()
        {
            MainWindow.Home();
            UdComboBoxImageListView types = MainWindow.Find<UdComboBoxImageListView>("SearchButton");
            // Set before the list opens. In finally it is set back and the list hidden, so the
            // next test's dropdown starts closed.
            AppCommon.IsMusicStoreAvaiable = true;
            try
            {
                MainWindow.On(() => Ui.Click(types, new Point(3, 3)));
                MainWindow.On(() => Ui.Click(types.items.Controls.OfType<ImageItem>().Single(i => (SearchType)i.Tag == SearchType.MyPhotos), new Point(3, 3)));
                // Opening the list a second time must keep MyPhotos as the chosen type.
                MainWindow.On(() => Ui.Click(types, new Point(3, 3)));
                Assert.Equal(SearchType.MyPhotos, types.SearchType);
            }
            finally
            {
                AppCommon.IsMusicStoreAvaiable = false;
                MainWindow.On(() => types.items.Visible = false);
            }
        }

        [Fact]
        public void AHelpSearchListsTheTopicsWhosePagesHoldTheWords()
        {
            MainWindow.Home();
            MainWindow.On(() => Ui.Click(MainWindow.Form.GetNavigationButtonHelp(), new Point(10, 10)));
            ListBox topics = MainWindow.Find<ListBox>("_lstTopics");
            // The topics are checked without WaitFor, so the Help search has filled the list by
            // the time Search returns.
            MainWindow.Search("drag files");
            Assert.Equal(new[] { "My Files" }, topics.Items.Cast<object>().Select(t => t.ToString()).ToArray());
            MainWindow.Search("body");
            // A word on no topic's page leaves the localized no-results text as the list's only
            // item.
            Assert.Equal(new[] { LocalizationWrapper.GetLocalizationText("Help_NoResults") }, topics.Items.Cast<object>().Select(t => t.ToString()).ToArray());
        }

        [Fact]
        public void AnAppStoreSearchShowsTheStoreAtItsSearchAddress()
        {
            MainWindow.Home();
            // The app store panel is shown through AppUIMgr directly, not through a button.
            MainWindow.On(() => AppUIMgr.GetInstance().ShowPanel(AppPanel.UPanelUWBApp));
            MainWindow.Search("photo editor");
            UAppStore store = MainWindow.Find<UAppStore>("uAppStore1");
            Assert.True(store.Visible);
            Assert.Equal(TestDrive.ServerUrl + "asweb/web/searchItemResults.do?keyword=photo+editor", store.UAppStoreGetCurrentURL());
        }

        [Fact]
        public void APictureDraggedFromMyFilesOntoThePhotosButtonIsCopiedThere()
        {
            string picture = Path.Combine(TestDrive.Root, "dragme-sunset.png");
            string copied = Path.Combine(Constants.strurDriveMyPhotoFullPath, "dragme-sunset.png");
            // A 20 by 20 picture at the drive's root; it is expected to be copied to the My Photos
            // folder under the same name.
            MediaDrive.SavePicture(picture, 20, 20);
            // Kept so finally can put the window back where it was.
            Point place = MainWindow.Form.Location;
            try
            {
                MainWindow.Home();
                MainWindow.On(() => Ui.Click(MainWindow.Form.GetNavigationButtonMyFiles(), new Point(10, 10)));
                UListView list = MainWindow.Shown().Controls.Find("_uListView", true).OfType<UListView>().First();
                MainWindow.Search("dragme");
                Assert.True(MainWindow.WaitFor(() => Screens.Item(list, "dragme-sunset.png") != null));
                // The window moves the Photos button to the screen's corner, where the pointer rests.
                Point button = MainWindow.Form.GetNavigationButtonMyPictures().PointToScreen(Point.Empty);
                // Moves the window so the button's top-left corner lands at screen (10,10). For
                // example, with the window at (200,100) and the button at screen (260,400), the
                // new location is (-50,-290). The cursor at (30,30) then rests 20 pixels inside
                // the button.
                MainWindow.Form.Location = new Point(place.X + 10 - button.X, place.Y + 10 - button.Y);
                Cursor.Position = new Point(30, 30);
                // A condition that never holds pumps messages for 500 ms, letting the move and the
                // pointer settle.
                MainWindow.WaitFor(() => false, 500);
                UListViewPanel source = list.GetUListViewPanel();
                // Renders the items so the item's bounds are current before its position is read.
                source.RenderItems();
                ViewItemBase item = Screens.Item(list, "dragme-sunset.png");
                // A point 40 pixels in from the item's left edge, at its vertical middle.
                Point at = new Point(item.Left + 40, (item.Top + item.Bottom) / 2);
                Ui.Click(source, at);
                // The drag runs until the button is released: the release comes through the
                // toolkit's queue a moment after the drag has begun.
                Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
                // Mono's WinForms keeps its message enum and PostMessage internal, so both are
                // reached through reflection.
                MethodInfo post = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage",
                    BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
                // The handle is read on this thread, before the release thread uses it.
                IntPtr handle = source.Handle;
                // After a second, WM_LBUTTONUP is posted rather than sent, so it arrives through
                // the queue the drag reads.
                Thread release = new Thread(() => { Thread.Sleep(1000); post.Invoke(null, new object[] { handle, Enum.ToObject(msg, Ui.WM_LBUTTONUP), IntPtr.Zero, IntPtr.Zero }); });
                Ui.Send(source, Ui.WM_LBUTTONDOWN, 1, at);
                // Started before the move, because the move begins the drag, and the drag runs
                // until the release arrives.
                release.Start();
                Ui.Send(source, Ui.WM_MOUSEMOVE, 1, new Point(at.X + 20, at.Y));
                // Plain polling with no pumping, since the drag has already ended once the move's
                // Send returns.
                Assert.True(TestDrive.WaitFor(() => File.Exists(copied)));
            }
            finally
            {
                MainWindow.Form.Location = place;
                File.Delete(picture);
                // Both the source and the copy are removed, so a later run starts without them.
                File.Delete(copied);
            }
        }

        [Fact]
        public void MyAccountsSignInButtonOpensTheSignInThatSignsIn()
        {
            TestDrive.Keeping(() =>
            {
                using (StandInServer.Server server = TestDrive.StartServer(TestDrive.NewTempFolder()))
                {
                    ManualResetEvent signedUp = new ManualResetEvent(false);
                    // The account is signed up through the client first, and its completed event
                    // is awaited for up to 20 seconds.
                    UrDriveUrFoozClient client = new UrDriveUrFoozClient();
                    client.UrDriveSignUpCompleted += delegate { signedUp.Set(); };
                    client.UrFoozSignUp("Cy", "Lee", "cy@example.com", "s3cret", "");
                    Assert.True(signedUp.WaitOne(20000));
                    // A fresh user, so the panel starts out signed out.
                    AppCommon.currentUrFoozUser = new UrFoozUser();
                    MainWindow.On(() => AppUIMgr.GetInstance().ShowPanel(AppPanel.apd_MyAccount));
                    bool filled = false;
                    int ticks = 0;
                    using (System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        // The timer ticks on this thread while the sign-in dialog is open. The
                        // first tick that finds the dialog fills it and clicks Log in once, and
                        // filled blocks any repeat. If the dialog is still open 300 ticks later,
                        // about 30 seconds at 100 ms each, it is cancelled so the click can
                        // return.
                        answer.Tick += delegate
                        {
                            frmLogIn dialog = Application.OpenForms.OfType<frmLogIn>().FirstOrDefault();
                            if (dialog != null && filled && ++ticks > 300) dialog.DialogResult = DialogResult.Cancel;
                            if (dialog == null || filled) return;
                            filled = true;
                            ((UdTextBox)dialog.Controls.Find("txtEmail", true).Single()).Text = "cy@example.com";
                            ((UdTextBox)dialog.Controls.Find("txtPwd", true).Single()).Text = "s3cret";
                            ((UdButton)dialog.Controls.Find("btnLogin", true).Single()).PerformClick();
                        };
                        answer.Start();
                        // The timer is started first, because this click opens the dialog that the
                        // ticks then answer.
                        MainWindow.Find<UdButton>("_butSignIn").PerformClick();
                    }
                    Assert.True(filled);
                    Assert.True(AppCommon.currentUrFoozUser.IsLoginInSucess);
                    Assert.True(MainWindow.WaitFor(() => MainWindow.Find<UdButton>("_butSignOut").Visible));
                    // Signed out again, so later tests do not start as a signed-in user.
                    AppCommon.currentUrFoozUser = new UrFoozUser();
                }
            }, TestDrive.Config("AppConfig.xml"));
        }

        [Fact]
        public void TheHeadOpensMyAccount()
        {
            MainWindow.Home();
            UHead head = MainWindow.Form.GetMainTitleBar().uHead1;
            Assert.True(head.Visible);
            // The picture inside the head is clicked, not the head control itself.
            MainWindow.On(() => Ui.Click(head.picHead, new Point(3, 3)));
            Assert.IsType<UPanelMyAccount>(MainWindow.Shown());
        }

        [Fact]
        public void TheNewsButtonShowsTheNews()
        {
            MainWindow.Home();
            // The point (25,10) is inside the News button.
            MainWindow.On(() => Ui.Click(MainWindow.Form.GetNavigationButtonNews(), new Point(25, 10)));
            Assert.IsType<UPanelNews>(MainWindow.Shown());
        }

        /// <summary>
        /// The window is kept open for the other tests; the program's exit then runs the eject tool.
        /// </summary>
        [Fact]
        public void TheEjectButtonClosesTheProgramAndTheExitEjectsTheDrive()
        {
            string templates = TestDrive.NewTempFolder();
            bool closing = false;
            FormClosingEventHandler keepOpen = (s, e) => { closing = true; e.Cancel = true; };
            // The eject log is written under XDG_TEMPLATES_DIR, which here is a new temp folder.
            Environment.SetEnvironmentVariable("XDG_TEMPLATES_DIR", templates);
            // The handler records the close and cancels it, so the shared window stays open for
            // the other tests.
            MainWindow.Form.FormClosing += keepOpen;
            try
            {
                MainWindow.On(() => Ui.Click(MainWindow.Form.GetNavigationBar().Controls["uEjectImageControl1"], new Point(3, 3)));
                Assert.True(closing);
                // The program never really exits here, so its exit handler is called directly,
                // with a null sender.
                typeof(FormMain).Assembly.GetType("urDrive.Program").GetMethod("Application_ApplicationExit", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { null, EventArgs.Empty });
                string log = Path.Combine(templates, "urDrive.UsbEject.log");
                // The log's trimmed text must equal the drive letter without trailing slashes; for
                // example, "/media/drive/" is expected as "/media/drive".
                Assert.True(TestDrive.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Trim() == AppCommon.DriverLetter.TrimEnd('\\', '/')));
            }
            finally
            {
                MainWindow.Form.FormClosing -= keepOpen;
                // Reset, so a later close of the window does not eject again.
                FormMain.usbEject = false;
                Environment.SetEnvironmentVariable("XDG_TEMPLATES_DIR", null);
            }
        }

        [Fact]
        public void CheckForUpdatesOffersTheNewerClientAndHandsItToTheUpdater()
        {
            string served = TestDrive.NewTempFolder();
            Directory.CreateDirectory(Path.Combine(served, "client"));
            // A zip of 3 × 1024 × 1024 = 3145728 zero bytes, offered as "3.00 MB" and passed to
            // the updater as that byte count.
            File.WriteAllBytes(Path.Combine(served, "client", "9.1.0.zip"), new byte[3 * 1024 * 1024]);
            List<string> offer = null;
            using (TestDrive.StartServer(served))
            {
                // Answers Yes, so the client starts the updater.
                CheckForUpdates<AutoUpdateRequestDialog>(d => { offer = DialogTests.Texts(d); d.DialogResult = DialogResult.Yes; });
            }
            Assert.Contains("urDrive 9.1.0", offer);
            Assert.Contains("3.00 MB", offer);
            // The updater started is ended before it begins, and what it may have logged goes.
            string[] updater = null;
            Assert.True(TestDrive.WaitFor(() => (updater = Process.GetProcesses().Select(p => CommandLine(p.Id)).FirstOrDefault(c => c.Length > 3 && c[3].Contains(TestDrive.ServerUrl))) != null));
            using (Process process = Process.GetProcessById(int.Parse(updater[0])))
            {
                // Killed before it can update; its logs are deleted afterwards.
                process.Kill();
                process.WaitForExit(5000);
            }
            foreach (string file in new[] { "update.log", "update_old.log" }) File.Delete(TestDrive.Config(file));
            Assert.EndsWith("AutoUpdate.exe", updater[2]);
            // The argument is pipe-separated: the UUID, the server's client folder, the file name,
            // its size in bytes, then 1.
            Assert.Equal(AppCommon.DataPool.AppConfigData.UUID + "|" + TestDrive.ServerUrl + "client/|9.1.0.zip|3145728|1", updater[3]);
        }

        [Fact]
        public void CheckForUpdatesTellsTheUserWhenNothingIsNewer()
        {
            // The zip is named after the running version, so the server has nothing newer to
            // offer.
            string current = BaseSessionRequest.GetCurrentSoftwareVersion();
            string served = TestDrive.NewTempFolder();
            Directory.CreateDirectory(Path.Combine(served, "client"));
            File.WriteAllText(Path.Combine(served, "client", current + ".zip"), "the client asking");
            List<string> told = null;
            using (TestDrive.StartServer(served))
            {
                CheckForUpdates<frmSysInformation>(d => { told = DialogTests.Texts(d); d.DialogResult = DialogResult.OK; });
            }
            // The message is the localized text formatted with the current version.
            Assert.Contains(string.Format(LocalizationWrapper.GetLocalizationText("AUTOUPDATE_POPUP_NO"), current), told);
        }

        /// <summary>
        /// Clicks Settings' "Check for updates" and answers the dialog the check then shows.
        /// </summary>
        static void CheckForUpdates<T>(Action<T> answer) where T : Form
        {
            // The check's worker ends on the window's thread, as under the program's Application.Run.
            MainWindow.On(() =>
            {
                // Settings is shown first, because it holds the "Check for updates" button.
                MainWindow.On(() => Ui.Click(MainWindow.Form.GetNavigationButtonSettings(), new Point(10, 10)));
                bool answered = false;
                // Answers the dialog once, when a tick first finds it open; WaitFor pumps messages
                // for up to 20 seconds so the ticks can run.
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += delegate
                    {
                        T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                        if (dialog == null || answered) return;
                        answered = true;
                        answer(dialog);
                    };
                    timer.Start();
                    MainWindow.Find<UdButton>("_butSoftwareUpdate").PerformClick();
                    Assert.True(MainWindow.WaitFor(() => answered, 20000));
                }
            });
        }

        /// <summary>
        /// The process's id and command line (the program and its arguments), or none.
        /// </summary>
        internal static string[] CommandLine(int id)
        {
            try
            {
                // /proc/<id>/cmdline separates the arguments with NUL and ends with one. For
                // example, id 42 with "mono\0AutoUpdate.exe\0x\0" gives
                // ["42","mono","AutoUpdate.exe","x",""].
                return (id + "\0" + File.ReadAllText("/proc/" + id + "/cmdline")).Split('\0');
            }
            catch (IOException)
            {
                // A process that ended between listing and reading gives an empty array, so
                // callers check its Length before indexing.
                return new string[0];
            }
        }

        [Fact]
        public void OnTheFirstRunANavigationButtonLeavesTheLicenceOnShow()
        {
            TestDrive.Keeping(() =>
            {
                MainWindow.Home();
                // Set to "False" in memory; TestDrive.Keeping is given the config file's path.
                AppCommon.DataPool.AppConfigData.InitialUrDrive = "False";
                MainWindow.On(() => AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_WELCOME_GETSTARTED", new object()));
                // UserClick, so a click on a disabled Home button goes to its nearest enabled
                // parent, as the windowing system would send it.
                MainWindow.UserClick(MainWindow.Form.GetNavigationButtonHome(), new Point(10, 10));
                Assert.IsType<UPanelEULA>(MainWindow.Shown());
                // Declining in the Norton step returns to the home page.
                MainWindow.On(() => AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_EULA_NORTONCLICK", new object[] { EULANortonButtonSelect.Decline }));
                Assert.IsType<UPanelHomePage>(MainWindow.Shown());
            }, TestDrive.Config("AppConfig.xml"));
        }

        [Fact]
        public void TheViewModeButtonsSwitchTheListShown()
        {
            MainWindow.Home();
            MainWindow.On(() => Ui.Click(MainWindow.Form.GetNavigationButtonMyPictures(), new Point(10, 10)));
            UListView list = MainWindow.Shown().Controls.Find("_uListView", true).OfType<UListView>().First();
            ViewModeControl modes = MainWindow.Form.GetSubTitleBar().UdViewMode;
            // Each view-mode button sets the list's DisplayMode directly.
            MainWindow.On(() => Ui.Click(modes.udViewModeThumbnail, new Point(3, 3)));
            Assert.Equal(UListViewDisplayMode.Thumbnails, list.DisplayMode);
            MainWindow.On(() => Ui.Click(modes.udViewModeDetail, new Point(3, 3)));
            Assert.Equal(UListViewDisplayMode.Details, list.DisplayMode);
        }

        [Fact]
        public void TheFirstRunLeadsThroughTheLicenceToTheHomePage()
        {
            TestDrive.Keeping(() =>
            {
                MainWindow.Home();
                MainWindow.On(() => AppUIMgr.GetInstance().ShowPanel(AppPanel.apd_Welcome));
                MainWindow.On(() => AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_WELCOME_GETSTARTED", new object()));
                UPanelEULA eula = Assert.IsType<UPanelEULA>(MainWindow.Shown());
                Assert.Contains("End User License Agreement", eula.Controls.Find("udPlainTextViewer1", true).Single().Controls[0].Text);

                // Accepting the licence leads on to the Norton panel.
                MainWindow.On(() => AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_EULA_NEXTCLICKED", new object[] { EULARadioButtonSelect.ACC }));
                Assert.IsType<UPanelNorton>(MainWindow.Shown());
                MainWindow.On(() => AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_EULA_NORTONCLICK", new object[] { EULANortonButtonSelect.Decline }));
                Assert.IsType<UPanelHomePage>(MainWindow.Shown());
                // The flow writes InitialUrDrive back to the file on disk, which TestDrive.Keeping
                // is given.
                Assert.Contains("<InitialUrDrive>True</InitialUrDrive>", File.ReadAllText(TestDrive.Config("AppConfig.xml")));
            }, TestDrive.Config("AppConfig.xml"));
        }
    }

    /// <summary>
    /// The program itself, started from the test drive.
    /// </summary>
    public class ProgramTests
    {
        static readonly Type program = typeof(FormMain).Assembly.GetType("urDrive.Program");

        [Fact]
        public void ASecondInstanceExitsAtOnce()
        {
            // Must be true for "urDrive" before the second start is tried.
            Assert.True((bool)program.GetMethod("CheckDuplicateInstance").Invoke(null, new object[] { "urDrive" }));
            // A second instance is started through mono from the program's startup folder.
            ProcessStartInfo start = new ProcessStartInfo("mono", "urDrive.exe") { UseShellExecute = false, WorkingDirectory = Application.StartupPath };
            using (Process second = Process.Start(start))
            {
                // Killed if it is still running after 60 seconds, so a failed test leaves no
                // process behind.
                bool exited = second.WaitForExit(60000);
                if (!exited) second.Kill();
                Assert.True(exited);
            }
        }

        /// <summary>
        /// The updater is started as the client starts it; its update fails with no server there,
        /// and it waits on its window.
        /// </summary>
        [Fact]
        public void AStartWhileTheUpdaterRunsExitsAndLeavesTheUpdateAlone()
        {
            string log = TestDrive.Config("update.log");
            // The argument has the same layout the client passes to the updater.
            using (Process updater = Process.Start(Constants.Auto_Update_Path, "uuid|" + TestDrive.ServerUrl + "client/|9.1.0.zip|3145728|1"))
            {
                try
                {
                    // ">>start updating" in update.log shows the updater is running its update.
                    Assert.True(TestDrive.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains(">>start updating"), 30000));
                    // True, meaning the start exits while the updater runs.
                    Assert.True((bool)program.GetMethod("CheckAutoUpdate", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new string[0] }));
                    // Contains compares whole arguments, so no running process may have an
                    // argument that is exactly "recover".
                    Assert.DoesNotContain(Process.GetProcesses(), p => StartTests.CommandLine(p.Id).Contains("recover"));
                }
                finally
                {
                    updater.Kill();
                    updater.WaitForExit(5000);
                    foreach (string file in new[] { "update.log", "update_old.log" }) File.Delete(TestDrive.Config(file));
                }
            }
        }

        [Fact]
        public void AfterAnUpdateTheStartDeletesTheOldCopiesEvenWhenACleanupWasInterrupted()
        {
            string config = Constants.strConfigFolderFullPath;
            string old = Path.Combine(TestDrive.Root, "urDrive", "bin", "old-part.dll.old");
            File.WriteAllText(old, "old");
            // The log lists bin\old-part.dll as replaced in step one and has step two begun with
            // nothing after it.
            File.WriteAllText(config + "update.log", ">>install step one : change files\n\\urDrive\\bin\\old-part.dll=>replaced\n>>install step two : delete files\n");
            File.WriteAllText(config + "update_firstStart.log", "");
            File.WriteAllText(config + "update_del.log", "deleting has not been done");
            // Prepared around the check, and undone in finally only if this call did the reading.
            bool prepared = MainWindow.Prepare();
            try
            {
                // False, meaning the start goes on, unlike the test above where the updater is
                // running.
                Assert.False((bool)program.GetMethod("CheckAutoUpdate", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new string[0] }));
                // The old copy and both marker logs must be gone.
                Assert.True(TestDrive.WaitFor(() => !File.Exists(old) && !File.Exists(config + "update_del.log") && !File.Exists(config + "update_firstStart.log")));
            }
            finally
            {
                foreach (string file in new[] { old, config + "update.log", config + "update_firstStart.log", config + "update_del.log" }) File.Delete(file);
                MainWindow.Unprepare(prepared);
            }
        }
    }
}
