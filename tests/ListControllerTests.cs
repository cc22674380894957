/*
 * Drives the program's list controllers on a real form, the way their screens do, through the
 * ListOnForm harness. A tree selection is posted on the panel messenger, app messages arrive on
 * the app messenger, and keys, context menus, dialogs and drops are simulated on the list's panel.
 * Tests in the "Media drive" collection share the media folders and run one after another, so each
 * creates its own albums, songs or app entries and removes them in finally. Most assertions poll
 * with WaitFor, because the list reaches the disk's state only after the watchers and the media
 * cache report it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using urDrive.Business;
using urDrive.Components;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;
using Xunit;

namespace urDrive.Tests
{
    /// <summary>
    /// A library list on a form, driven by its controller as its screen drives it: the screen's
    /// messenger hands it the folder chosen in the tree, and the program's messages reach it
    /// through its own app-level messenger (so that the lists of other tests stay out).
    /// </summary>
    public class ListOnForm : IDisposable, IColleague
    {
        /// <summary>
        /// The controller is built with this messenger; tests post the screen's
        /// treeViewSelectionChanged on it to choose the folder or node the list shows.
        /// </summary>
        public Messenger Panel = new Messenger();
        /// <summary>
        /// Passed to Init as the controller's app-level messenger; tests post app messages such as
        /// ExecuteSearch here, and this object registers on it to capture replies.
        /// </summary>
        public Messenger App = new Messenger();
        public UListView List = new UListView { Size = new Size(600, 400) };
        public ListViewControllerBase Controller;
        public Form Form;
        /// <summary>
        /// The messages the list sent to the rest of the program, with their arguments.
        /// </summary>
        public List<KeyValuePair<string, object>> Sent = new List<KeyValuePair<string, object>>();

        /// <summary>
        /// The order matters. Localization is set up before any control exists, and the list is
        /// shown before the controller takes it. Init and Active come before registration, so every
        /// message recorded comes from an active controller. listenTo names the outgoing messages
        /// to capture.
        /// </summary>
        public ListOnForm(Func<UListView, Messenger, ListViewControllerBase> create, params string[] listenTo)
        {
            LocalizationWrapper.InitialUrDrive();
            Form = Ui.Show(new Size(600, 400), List);
            Controller = create(List, Panel);
            Controller.Init(App);
            Controller.Active = true;
            // Registered on both the shared and the local messenger so that a listened message is
            // caught whichever one carries it.
            AppCommon.mAppLevelMessenger.Register(this, listenTo);
            App.Register(this, listenTo);
        }

        /// <summary>
        /// Once Dispose clears Active, nothing more is recorded, although this object stays
        /// registered on the shared messenger.
        /// </summary>
        public void OnMessageNotification(string message, object args)
        {
            if (Controller.Active)
            {
                // Locked because the test reads Sent while notifications may be arriving.
                lock (Sent) Sent.Add(new KeyValuePair<string, object>(message, args));
            }
        }

        public object LastSent(string message)
        {
            // Last throws if the message was never sent, which fails the calling test at that
            // point; with several, the latest argument wins.
            lock (Sent) return Sent.Last(m => m.Key == message).Value;
        }

        public string[] Names(ViewItemColumnKey key = ViewItemColumnKey.Name)
        {
            // Names come from the view source rather than the drawn rows and are sorted, so
            // callers compare sets, not display order.
            return Controller.GetViewSource().GetAllItems().Select(i => i.GetProperty((int)key)).OrderBy(n => n).ToArray();
        }

        /// <summary>
        /// Waits for the list to show these items. Items that reach the drive's media cache
        /// through a rename or move take up to half a minute here: Mono moves a file as a new
        /// link and a removal, and the cache takes in a new file without its copy's end late.
        /// </summary>
        public bool Shows(params string[] names)
        {
            return ShowsBy(ViewItemColumnKey.Name, names);
        }

        public bool ShowsBy(ViewItemColumnKey key, params string[] names)
        {
            // Each poll pumps the message loop so queued UI work reaches the list; both sides are
            // sorted, so order is ignored. The wait gives up after 75 seconds.
            return TestDrive.WaitFor(() => { Application.DoEvents(); return Names(key).SequenceEqual(names.OrderBy(n => n)); }, 75000);
        }

        /// <summary>
        /// Waits for the list to show at least these items (other tests' media may be there too).
        /// </summary>
        public bool Includes(ViewItemColumnKey key, params string[] names)
        {
            // Except leaves only the wanted names that are missing, so the check passes once none
            // is missing; extra items don't matter.
            return TestDrive.WaitFor(() => { Application.DoEvents(); return !names.Except(Names(key)).Any(); }, 75000);
        }

        public ViewItemBase Item(string name)
        {
            // Single throws when no item or more than one item has the name, so a duplicate name
            // fails the test here.
            return Controller.GetViewSource().GetAllItems().Single(i => i.GetProperty((int)ViewItemColumnKey.Name) == name);
        }

        public void Select(string name)
        {
            // Selection goes through the item's data item, so the item must already be in the view
            // source.
            List.SelectItem(Item(name).DataItem, true, true);
        }

        /// <summary>
        /// A key pressed on the list, as the toolkit hands it on before the list sees it.
        /// </summary>
        public void Key(Keys key)
        {
            Control panel = List.GetUListViewPanel();
            // A key-down message for the panel's handle is passed to PreProcessControlMessage,
            // where the toolkit offers keys to a control before normal dispatch; DoEvents lets the
            // handling finish.
            Message msg = Message.Create(panel.Handle, Ui.WM_KEYDOWN, (IntPtr)key, IntPtr.Zero);
            panel.PreProcessControlMessage(ref msg);
            Application.DoEvents();
        }

        /// <summary>
        /// A key pressed with Ctrl held: the toolkit's keyboard state says Ctrl is down meanwhile.
        /// </summary>
        public void CtrlKey(Keys key)
        {
            // Reaches by reflection into the toolkit's X11 backend for its private keyboard state
            // table, so this works only where that backend is loaded. The Ctrl entry is set only
            // while Key runs and cleared in finally, so a failing assertion cannot leave Ctrl held
            // for later tests.
            Type x11 = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            object keyboard = x11.GetField("Keyboard", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            byte[] state = (byte[])keyboard.GetType().GetField("key_state_table", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(keyboard);
            state[(int)Keys.ControlKey] = 0x80;
            try
            {
                Key(key);
            }
            finally
            {
                state[(int)Keys.ControlKey] = 0;
            }
        }

        /// <summary>
        /// Right-clicks the list item (or the list's empty space) and clicks the item of its menu.
        /// </summary>
        public void Menu(string text, string onItem = null)
        {
            UListViewPanel panel = List.GetUListViewPanel();
            // Refresh and DoEvents lay the rows out before a row's position is taken.
            panel.Refresh();
            Application.DoEvents();
            // With no item the click lands at (300, 390), near the bottom of the 600 by 400 list
            // where no row is expected; otherwise Screens.Row gives the point of that item's row.
            Ui.Send(panel, 0x0204, 2, onItem == null ? new Point(300, 390) : Screens.Row(List, onItem));
            // Single requires exactly one menu entry with this text; the Enabled assertion reports
            // a greyed entry by its text before it is clicked.
            MenuItem menuItem = panel.ContextMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == text);
            Assert.True(menuItem.Enabled, text);
            menuItem.PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Runs the action while a question the program asks meanwhile is answered Yes; returns
        /// the texts of the dialogs it showed.
        /// </summary>
        public static List<string> AnsweringYes(Action action)
        {
            List<string> shown = new List<string>();
            // A Windows Forms timer ticks on the UI thread only while messages are pumped, which a
            // modal dialog opened by the action does. Every 100 ms each open UdDialogBase has its
            // text recorded, the question text for frmSysQuestion, and is answered Yes; setting
            // DialogResult closes a modal form. Disposing the timer when the action returns stops
            // further answers.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (UdDialogBase dialog in Application.OpenForms.OfType<UdDialogBase>().ToList())
                    {
                        shown.Add(dialog is frmSysQuestion ? ((frmSysQuestion)dialog).MSGContent : dialog.Text);
                        dialog.DialogResult = DialogResult.Yes;
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        public void Dispose()
        {
            // Active is cleared before the form goes, so the controller is inactive when its list
            // is disposed and this harness stops recording.
            Controller.Active = false;
            Form.Dispose();
        }
    }

    /// <summary>
    /// Classes in this collection share the media drive, and xUnit runs them one after another.
    /// </summary>
    [Collection("Media drive")]
    public class PhotosListTests
    {
        /// <summary>
        /// A new folder of pictures under Photos, as a user makes it: the folder, then a copy of
        /// each picture once the folder is watched.
        /// </summary>
        public static string Album(string name, params string[] pictures)
        {
            string folder = Path.Combine(MediaDrive.Photos, name);
            // A folder left by an earlier run is removed first, so the album starts empty.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            // The one-second pause lets the new folder be watched before the pictures arrive, so
            // they come in as copies into a watched folder.
            Thread.Sleep(1000);
            foreach (string picture in pictures) CopyPicture(folder, picture);
            return folder;
        }

        /// <summary>
        /// Copies a new picture into the folder, as a user's copy does.
        /// </summary>
        public static void CopyPicture(string folder, string name)
        {
            // The 50 by 50 picture is written in a fresh temp folder and then copied, so it
            // appears in the album by copy rather than being written there.
            string temp = Path.Combine(TestDrive.NewTempFolder(), name);
            MediaDrive.SavePicture(temp, 50, 50);
            File.Copy(temp, Path.Combine(folder, name));
        }

        static ListOnForm Photos(string folder)
        {
            // No messages are captured; these tests check the disk and the list, not what the list
            // sends.
            ListOnForm photos = new ListOnForm((l, m) => new PhotosListViewController("Photos", l, m));
            // The screen's tree selection is posted with the album's DirectoryInfo; the list loads
            // that folder.
            photos.Panel.NotifyColleagues("treeViewSelectionChanged", new DirectoryInfo(folder));
            return photos;
        }

        [Fact]
        public void ThePhotosListShowsTheFoldersImagesAndOneAddedLater()
        {
            string folder = Album("Party", "cake.png");
            // A text file in the album must not be listed; only cake.png is expected.
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "x");
            try
            {
                using (ListOnForm photos = Photos(folder))
                {
                    Assert.True(photos.Shows("cake.png"), string.Join(",", photos.Names()));

                    CopyPicture(folder, "balloon.jpg");
                    Assert.True(photos.Shows("balloon.jpg", "cake.png"), string.Join(",", photos.Names()));
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void DeleteAndRenameChangeTheDiskAndTheList()
        {
            string folder = Album("Zoo", "lion.png", "bear.png");
            try
            {
                using (ListOnForm photos = Photos(folder))
                {
                    Assert.True(photos.Shows("bear.png", "lion.png"), string.Join(",", photos.Names()));

                    photos.Select("lion.png");
                    // Delete on the selection asks exactly one confirmation, recorded and answered
                    // Yes; the file is gone from disk before the list is checked.
                    List<string> asked = ListOnForm.AnsweringYes(() => photos.Key(Keys.Delete));
                    Assert.Equal(new[] { "Are you sure you want to delete the selected items?" }, asked);
                    Assert.False(File.Exists(Path.Combine(folder, "lion.png")));
                    Assert.True(photos.Shows("bear.png"), string.Join(",", photos.Names()));

                    photos.Select("bear.png");
                    photos.Key(Keys.F2);
                    // F2 opens a rename box on the panel; Single takes the one visible box, which
                    // starts with the old name.
                    ListViewItemRenameTextBox box = photos.List.GetUListViewPanel().Controls.OfType<ListViewItemRenameTextBox>().Single(b => b.Visible);
                    Assert.Equal("bear.png", box.Text);
                    box.Text = "panda.png";
                    // Committing the rename with Enter asks no question, hence the empty list of
                    // dialogs.
                    Assert.Empty(ListOnForm.AnsweringYes(() => Ui.Key(box, Ui.WM_KEYDOWN, Keys.Enter)));
                    // Disk files whose names start with image are left out of the comparison; of
                    // the rest, only panda.png may remain.
                    Assert.Equal(new[] { "panda.png" }, Directory.GetFiles(folder).Select(Path.GetFileName).Where(n => !n.StartsWith("image")).ToArray());
                    Assert.True(photos.Shows("panda.png"), string.Join(",", photos.Names()));
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void CutAndPasteMoveAPhotoToAnotherAlbum()
        {
            string from = Album("Spring", "tulip.png", "rose.png");
            string to = Album("Summer");
            try
            {
                using (ListOnForm photos = Photos(from))
                {
                    Assert.True(photos.Shows("rose.png", "tulip.png"), string.Join(",", photos.Names()));
                    // Cut from the tulip row's menu; after the tree switches to the empty album,
                    // Paste is chosen on empty space.
                    photos.Menu("Cut", "tulip.png");

                    photos.Panel.NotifyColleagues("treeViewSelectionChanged", new DirectoryInfo(to));
                    Assert.True(photos.Shows());
                    photos.Menu("Paste");

                    // The move is checked on both sides: present in Summer and gone from Spring.
                    Assert.True(TestDrive.WaitFor(() => File.Exists(Path.Combine(to, "tulip.png")) && !File.Exists(Path.Combine(from, "tulip.png"))));
                    Assert.True(photos.Shows("tulip.png"), string.Join(",", photos.Names()));
                }
            }
            finally
            {
                // The clipboard belongs to the whole session, so it is cleared to keep the cut
                // item out of later tests.
                Clipboard.Clear();
                Directory.Delete(from, true);
                Directory.Delete(to, true);
            }
        }
        /// <summary>
        /// A photo moved into another album outside the program is listed in that album only. The
        /// move is handed to the media cache as one rename event, as Mono's watcher reports it
        /// when it reads both halves of the move at once.
        /// </summary>
        [Fact]
        public void APhotoMovedToAnotherAlbumOnTheDiskIsListedThereOnly()
        {
            string from = Album("Harbour", "boat.png", "gull.png");
            string to = Album("Lighthouse", "lamp.png");
            try
            {
                using (ListOnForm photos = Photos(to))
                {
                    Assert.True(photos.Shows("lamp.png"), string.Join(",", photos.Names()));
                    // Both albums are shown in turn, so the list has seen both before the move.
                    photos.Panel.NotifyColleagues("treeViewSelectionChanged", new DirectoryInfo(from));
                    Assert.True(photos.Shows("boat.png", "gull.png"), string.Join(",", photos.Names()));
                    // Raising is off during the move, so the watcher reports none of it. The test
                    // then calls OnRenamed itself with one rename. RenamedEventArgs takes the
                    // directory, then the new name, then the old name, so the paths are relative
                    // to the drive root with Lighthouse first and Harbour second.
                    ImageFileListenerWatcher4Cache.watcher.EnableRaisingEvents = false;
                    File.Move(Path.Combine(from, "gull.png"), Path.Combine(to, "gull.png"));
                    ImageFileListenerWatcher4Cache.watcher.EnableRaisingEvents = true;
                    ImageFileListenerWatcher4Cache.OnRenamed(ImageFileListenerWatcher4Cache.watcher, new RenamedEventArgs(WatcherChangeTypes.Renamed,
                        TestDrive.Root, Path.Combine("Photos", "Lighthouse", "gull.png"), Path.Combine("Photos", "Harbour", "gull.png")));
                    // The list, still on Harbour, must drop gull.png after that one event.
                    Assert.True(photos.Shows("boat.png"), string.Join(",", photos.Names()));

                    photos.Panel.NotifyColleagues("treeViewSelectionChanged", new DirectoryInfo(to));
                    // Back on Lighthouse, the moved photo is listed beside lamp.png.
                    Assert.True(photos.Shows("gull.png", "lamp.png"), string.Join(",", photos.Names()));
                }
            }
            finally
            {
                Directory.Delete(from, true);
                Directory.Delete(to, true);
            }
        }

        [Fact]
        public void ASearchShowsThePhotosWhoseNameHasTheText()
        {
            string folder = Album("Pets", "cat.png", "dog.png");
            try
            {
                using (ListOnForm photos = Photos(folder))
                {
                    Assert.True(photos.Shows("cat.png", "dog.png"), string.Join(",", photos.Names()));

                    // The search runs over the photos library rather than the album: MOUNT matches
                    // mountain.jpg, which this test never creates, while cat.png and dog.png drop
                    // out, so the match ignores case.
                    photos.App.NotifyColleagues("ExecuteSearch", new object[] { "MOUNT", SearchType.MyPhotosSearch });

                    Assert.True(photos.Shows("mountain.jpg"), string.Join(",", photos.Names()));
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ANewAlbumTakesTheNextFreeName()
        {
            string folder = Album("Trips");
            try
            {
                using (ListOnForm photos = Photos(folder))
                {
                    Assert.True(photos.Shows());
                    // Posted twice with the same name: the first folder takes the name, the second
                    // takes the suffix (2), and both appear in the list.
                    photos.App.NotifyColleagues("CreateNewFolderInMyPhotos", "New Album");
                    photos.App.NotifyColleagues("CreateNewFolderInMyPhotos", "New Album");

                    Assert.True(Directory.Exists(Path.Combine(folder, "New Album")));
                    Assert.True(Directory.Exists(Path.Combine(folder, "New Album (2)")));
                    Assert.True(photos.Shows("New Album", "New Album (2)"), string.Join(",", photos.Names()));
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AnAlbumRemovedFromTheDriveLeavesTheListAndItsNeighbourStays()
        {
            string folder = Album("Holiday");
            Directory.CreateDirectory(Path.Combine(folder, "Morning"));
            Directory.CreateDirectory(Path.Combine(folder, "Evening"));
            try
            {
                using (ListOnForm photos = Photos(folder))
                {
                    Assert.True(photos.Shows("Evening", "Morning"), string.Join(",", photos.Names()));

                    // Morning is removed outside the program; the list must drop only that album
                    // and keep Evening.
                    Directory.Delete(Path.Combine(folder, "Morning"));

                    Assert.True(photos.Shows("Evening"), string.Join(",", photos.Names()));
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }

    [Collection("Media drive")]
    public class VideosListTests
    {
        /// <summary>
        /// The videos' controller is internal to the program: it is made as its screen makes it.
        /// </summary>
        [Fact]
        public void TheVideosListShowsTheVideosAndOpeningOneAsksThePlayerToPlayIt()
        {
            string clip = Path.Combine(MediaDrive.Video, "clip.avi");
            // The controller type is found by name in the controllers' assembly and built with the
            // arguments the other controllers take: name, list and messenger.
            // URDRIVE_MYVIDEOS_PLAYVIDEO is captured so that Open can be checked.
            using (ListOnForm videos = new ListOnForm((l, m) => (ListViewControllerBase)Activator.CreateInstance(
                typeof(ListViewControllerBase).Assembly.GetType("urDrive.Components.VideoListViewController"), "Videos", l, m), "URDRIVE_MYVIDEOS_PLAYVIDEO"))
            {
                videos.Panel.NotifyColleagues("treeViewSelectionChanged", new DirectoryInfo(MediaDrive.Video));
                Assert.True(videos.Includes(ViewItemColumnKey.Name, "clip.avi"), string.Join(",", videos.Names()));

                videos.Menu("Open", "clip.avi");

                // Opening the row sends the clip's full path as the message argument.
                Assert.Equal(clip, videos.LastSent("URDRIVE_MYVIDEOS_PLAYVIDEO"));
            }
        }
    }

    public class FavoritesSortTests
    {
        [Fact]
        public void AnItemMarkedLastSortsAfterTheOthersEitherWay()
        {
            string folder = TestDrive.NewTempFolder();
            foreach (string name in new[] { "a.txt", "b.txt", "c.txt" }) File.WriteAllText(Path.Combine(folder, name), "x");
            List<DataItemBase> items = new List<DataItemBase>
            {
                new FavoritesListViewDataItem(new FileInfo(Path.Combine(folder, "a.txt")), true, false, AppPanel.Games),
                new FavoritesListViewDataItem(new FileInfo(Path.Combine(folder, "b.txt"))),
                new FavoritesListViewDataItem(new FileInfo(Path.Combine(folder, "c.txt")))
            };
            // Sorts on the Name column alone.
            FavoritesListViewItemComparer comparer = new FavoritesListViewItemComparer(new List<int> { (int)ViewItemColumnKey.Name }, (int)ViewItemColumnKey.Name);

            items.Sort(comparer);
            // Ascending puts b and c in name order with a after them.
            Assert.Equal(new[] { "b.txt", "c.txt", "a.txt" }, items.Select(i => i.GetProperty((int)ViewItemColumnKey.Name)).ToArray());
            comparer.Ascending = false;
            items.Sort(comparer);
            // Descending swaps b and c but a stays last, so the mark outranks the sort direction.
            Assert.Equal(new[] { "c.txt", "b.txt", "a.txt" }, items.Select(i => i.GetProperty((int)ViewItemColumnKey.Name)).ToArray());
        }
    }

    [Collection("Media drive")]
    public class MusicListTests
    {
        /// <summary>
        /// Empties Sent, posts one app message and returns the single reply with the given name;
        /// Single fails if the list answered zero times or more than once.
        /// </summary>
        static IMp3PlayerInput Answer(ListOnForm music, string message, string reply, object args)
        {
            lock (music.Sent) music.Sent.Clear();
            music.App.NotifyColleagues(message, args);
            lock (music.Sent) return (IMp3PlayerInput)music.Sent.Single(m => m.Key == reply).Value;
        }

        [Fact]
        public void TheMusicListGroupsByAlbumAndThePlayerWalksItsSongs()
        {
            // Two songs go in a Rock subfolder and one at the top of Music; the titles checked
            // below are the tags these songs carry.
            MediaCacheTests.Song(Path.Combine("Rock", "one.mp3"));
            MediaCacheTests.Song(Path.Combine("Rock", "two.mp3"));
            MediaCacheTests.Song("slow.mp3");
            using (ListOnForm music = new ListOnForm((l, m) => new MusicListViewController("Music", l, m),
                "URDRIVE_NOTIFY_MP3PLAYER", "URDRIVE_MP3PLAYER_NEXTSONG", "URDRIVE_MP3PLAYER_PREVIOUSSONG"))
            {
                music.Panel.NotifyColleagues("treeViewSelectionChanged", new DirectoryInfo(MediaDrive.Music));
                // Matched on the title column; Includes allows other tests' songs in the folder.
                Assert.True(music.Includes(ViewItemColumnKey.Str_Title, "Slow Song", "Song One", "Song Two"), string.Join(",", music.Names(ViewItemColumnKey.Str_Title)));
                music.Select("slow.mp3");

                // Playing from the visible playlist sends the selected song to the player with its
                // title and full path.
                IMp3PlayerInput first = Answer(music, "URDRIVE_MP3PLAYER_START_PLAYING_A_SONG_FROM_VISIBLE_PLAYLIST", "URDRIVE_NOTIFY_MP3PLAYER", null);
                Assert.Equal("Slow Song", first.GetTitle());
                Assert.Equal(Path.Combine(MediaDrive.Music, "slow.mp3"), first.GetFullPath());
                // The walk traced: from Slow Song, next by the user gives Song One of First Album;
                // from Song One, next gives Song Two and previous gives Slow Song.
                IMp3PlayerInput next = Answer(music, "URDRIVE_MP3PLAYER_PREPARE_NEXTSONG_INVOKED_BY_USER", "URDRIVE_MP3PLAYER_NEXTSONG", first);
                Assert.Equal("Song One", next.GetTitle());
                Assert.Equal("First Album", next.GetAlbum());
                Assert.Equal("Song Two", Answer(music, "URDRIVE_MP3PLAYER_PREPARE_NEXTSONG", "URDRIVE_MP3PLAYER_NEXTSONG", next).GetTitle());
                Assert.Equal("Slow Song", Answer(music, "URDRIVE_MP3PLAYER_PREPARE_PREVIOUSSONG", "URDRIVE_MP3PLAYER_PREVIOUSSONG", next).GetTitle());

                // Shuffle lives on the shared player-info instance, so it is switched off again in
                // finally. Five shuffled nexts from Song One must never return Song One itself.
                Mp3PlayerInfo.GetInstance().SetShuffle(true);
                try
                {
                    for (int i = 0; i < 5; i++)
                    {
                        Assert.NotEqual("Song One", Answer(music, "URDRIVE_MP3PLAYER_PREPARE_NEXTSONG", "URDRIVE_MP3PLAYER_NEXTSONG", next).GetTitle());
                    }
                }
                finally
                {
                    Mp3PlayerInfo.GetInstance().SetShuffle(false);
                }

                // The thumbnails view lists albums: First Album and Second Album appear by name
                // and no song title remains.
                music.App.NotifyColleagues("UListView_ChangeToThumbnailsView", null);
                Assert.True(music.Includes(ViewItemColumnKey.Name, "First Album", "Second Album"), string.Join(",", music.Names()));
                Assert.DoesNotContain("Song One", music.Names(ViewItemColumnKey.Str_Title));
                Assert.Equal(UListViewDisplayMode.Thumbnails, music.List.DisplayMode);
            }
        }

        /// <summary>
        /// Stands for the MP3 player: it plays the song it is sent, stops when told, and answers
        /// the list's query with its song and state.
        /// </summary>
        class Player : IColleague
        {
            /// <summary>
            /// Song and Status are what a query is answered with; a notify with null arguments
            /// changes neither.
            /// </summary>
            public string Song;
            public Mp3PlayBtnStatus Status = Mp3PlayBtnStatus.Stop;
            /// <summary>
            /// Cleared at the end of a test, because the player stays registered on the shared
            /// messenger and would otherwise go on reacting.
            /// </summary>
            public bool On = true;

            public Player()
            {
                // Registers only on the shared app-level messenger, so it hears every list's
                // player messages.
                AppCommon.mAppLevelMessenger.Register(this, new[] { "URDRIVE_NOTIFY_MP3PLAYER", "URDRIVE_MP3PLAYER_STOP", "URDRIVE_MP3PLAYER_QUERY_DATA_REQUEST" });
            }

            public void OnMessageNotification(string message, object args)
            {
                if (!On) return;
                if (message == "URDRIVE_NOTIFY_MP3PLAYER" && args != null) { Song = ((IMp3PlayerInput)args).GetFullPath(); Status = Mp3PlayBtnStatus.Playing; }
                else if (message == "URDRIVE_MP3PLAYER_STOP") Status = Mp3PlayBtnStatus.Stop;
                else if (message == "URDRIVE_MP3PLAYER_QUERY_DATA_REQUEST") { Mp3PlayerInfo.GetInstance().CurrentSongFullPath = Song; Mp3PlayerInfo.GetInstance().CurrentStatus = Status; }
            }
        }

        [Fact]
        public void DeletingTheSongInThePlayerGoesOnWithTheNextWhenItPlayedAndOnlyStopsItWhenPaused()
        {
            string[] songs = { Path.Combine(MediaDrive.Music, "morning.mp3"), Path.Combine(MediaDrive.Music, "noon.mp3") };
            foreach (string song in songs)
            {
                // Each song is tagged in a temp folder and copied in, so it arrives in Music by
                // copy.
                string temp = Path.Combine(TestDrive.NewTempFolder(), Path.GetFileName(song));
                MediaDrive.WriteSong(temp, Path.GetFileNameWithoutExtension(song), "Day", "Band E", "Pop");
                File.Copy(temp, song);
            }
            // A copy's end tells the cache the file is whole, but Mono's watcher may hand it on
            // before the creation; a later change does it again.
            Thread.Sleep(500);
            foreach (string song in songs) File.SetLastWriteTime(song, DateTime.Now);
            Player player = new Player();
            using (ListOnForm music = new ListOnForm((l, m) => new MusicListViewController("Music", l, m)))
            {
                try
                {
                    music.Panel.NotifyColleagues("treeViewSelectionChanged", new DirectoryInfo(MediaDrive.Music));
                    Assert.True(music.Includes(ViewItemColumnKey.Name, "morning.mp3", "noon.mp3"), string.Join(",", music.Names()));

                    music.Select("morning.mp3");
                    // The player records the selected song's path and reports Playing.
                    music.App.NotifyColleagues("URDRIVE_MP3PLAYER_START_PLAYING_A_SONG_FROM_VISIBLE_PLAYLIST", null);
                    string morning = player.Song;
                    // Deleting the song that is playing must move the player on to another song
                    // that still exists.
                    ListOnForm.AnsweringYes(() => music.Key(Keys.Delete));
                    Assert.False(File.Exists(morning));
                    Assert.Equal(Mp3PlayBtnStatus.Playing, player.Status);
                    Assert.NotEqual(morning, player.Song);
                    Assert.True(File.Exists(player.Song));

                    music.Select("noon.mp3");
                    music.App.NotifyColleagues("URDRIVE_MP3PLAYER_START_PLAYING_A_SONG_FROM_VISIBLE_PLAYLIST", null);
                    string noon = player.Song;
                    // Status is set to Paused on the player directly, so the next query reports
                    // Paused; deleting then stops the player and leaves the deleted song's path as
                    // its current song.
                    player.Status = Mp3PlayBtnStatus.Paused;
                    ListOnForm.AnsweringYes(() => music.Key(Keys.Delete));
                    Assert.False(File.Exists(noon));
                    Assert.Equal(Mp3PlayBtnStatus.Stop, player.Status);
                    Assert.Equal(noon, player.Song);
                }
                finally
                {
                    // Cleared first so the player ignores messages while the songs are deleted and
                    // after the test.
                    player.On = false;
                    foreach (string song in songs) File.Delete(song);
                }
            }
        }

        [Fact]
        public void PastingIntoAPlaylistHandsOnOnlyItsSongs()
        {
            string library = TestDrive.Config("MusicLibrary.xml");
            string song = Path.Combine(MediaDrive.Music, "slow.mp3"), note = Path.Combine(MediaDrive.Music, "notes.txt");
            File.WriteAllText(note, "x");
            TestDrive.Keeping(() =>
            {
                // The new playlist is indexed one past the highest, so it does not clash with
                // existing playlists in the shared PlayListManager.
                PlayListItem mix = new PlayListItem { PlayListName = "Mix", PlayListIndex = PlayListManager.GetInstance().GetMaxPlayListIndex() + 1 };
                PlayListManager.GetInstance().AddPlayList(mix);
                using (ListOnForm music = new ListOnForm((l, m) => new MusicListViewController("Music", l, m), "URDRIVE_PLAYLIST_ADDINGMP3"))
                {
                    try
                    {
                        // Selecting a playlist posts the PlayListItem itself rather than a folder.
                        music.Panel.NotifyColleagues("treeViewSelectionChanged", mix);
                        // The clipboard holds a song and a text file as a file drop, with a
                        // Preferred DropEffect stream set beside it.
                        DataObject copied = new DataObject(DataFormats.FileDrop, new[] { song, note });
                        copied.SetData("Preferred DropEffect", new MemoryStream(new byte[] { 5, 0, 0, 0 }));
                        Clipboard.SetDataObject(copied);

                        // The menu offers no Paste in a playlist; the keys do.
                        music.CtrlKey(Keys.V);

                        // The add message is awaited by polling Sent under its lock.
                        Assert.True(TestDrive.WaitFor(() => { lock (music.Sent) return music.Sent.Any(m => m.Key == "URDRIVE_PLAYLIST_ADDINGMP3"); }));
                        // The message is a Hashtable: the playlist under PlayList and the file
                        // paths under sourceFiles, where only the song remains and notes.txt is
                        // left out.
                        System.Collections.Hashtable added = (System.Collections.Hashtable)music.LastSent("URDRIVE_PLAYLIST_ADDINGMP3");
                        Assert.Same(mix, added["PlayList"]);
                        Assert.Equal(new[] { song }, (string[])added["sourceFiles"]);
                        // The song's own title tag still reads Slow Song after the paste.
                        using (TagLib.File tags = TagLib.File.Create(song)) Assert.Equal("Slow Song", tags.Tag.Title);
                    }
                    finally
                    {
                        Clipboard.Clear();
                        File.Delete(note);
                    }
                }
            }, library);
        }

        [Fact]
        public void ADropIntoMusicCopiesTheSongAndEndsTheCopy()
        {
            string temp = Path.Combine(TestDrive.NewTempFolder(), "dropped.mp3");
            MediaDrive.WriteSong(temp, "Dropped", "Drop Album", "Band D", "Pop");
            string copy = Path.Combine(MediaDrive.Music, "dropped.mp3");
            using (ListOnForm music = new ListOnForm((l, m) => new MusicListViewController("Music", l, m)))
            {
                try
                {
                    music.Panel.NotifyColleagues("treeViewSelectionChanged", new DirectoryInfo(MediaDrive.Music));
                    DataObject dropped = new DataObject(DataFormats.FileDrop, new[] { temp });
                    // The drop handler is called directly with a file-drop copy at point (10, 10),
                    // as a drag onto the panel would deliver it.
                    music.List.UListViewDragDrop(music.List.GetUListViewPanel(), new DragEventArgs(dropped, 0, 10, 10, DragDropEffects.Copy, DragDropEffects.Copy));

                    Assert.True(TestDrive.WaitFor(() => File.Exists(copy)));
                    // The copy-in-progress flag must return to false once the copy ends; finally
                    // resets it so a failure cannot leave it set.
                    Assert.True(TestDrive.WaitFor(() => !AppCommon.GetFileCopyInProgress()));
                }
                finally
                {
                    AppCommon.SetFileCopyInProgress(false);
                    if (File.Exists(copy)) File.Delete(copy);
                }
            }
        }
    }

    [Collection("Media drive")]
    public class DownloadsListTests
    {
        [Fact]
        public void ADownloadRowShowsTheManagersProgressThenItsFinishTime()
        {
            string config = Constants.strurDriveDMFullPath;
            string served = TestDrive.NewTempFolder();
            // 81.zip holds one three-byte entry, Kite.exe, which the job's end unpacks into the
            // app's folder.
            using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(Path.Combine(served, "81.zip"))))
            {
                zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("Kite.exe"));
                zip.Write(new byte[] { 1, 2, 3 }, 0, 3);
            }
            System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // en-US fixes the wording and time format of the status messages; the earlier culture
            // is restored in finally.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            AppDownloadManager manager = new AppDownloadManager();
            Melrito.DownloadManager jobs = AppCommon.urDriveDM;
            TestDrive.Keeping(() =>
            {
                try
                {
                    System.Xml.XmlDocument store = new System.Xml.XmlDocument();
                    store.LoadXml("<app ID='81' Name='Kite' Desc='A game' Kind='MyDownloadApp' Image='' Size='50' ExecuteType='Kite.exe' Average-rating-vale='4' />");
                    // App 81 is saved as the store describes it; its DecompressFinishedTime is
                    // read back to build the expected finish text.
                    manager.SaveAppItem(store.DocumentElement, false, false);
                    DateTime saved = Convert.ToDateTime(manager.FindAppByAppID("81").DecompressFinishedTime);
                    // The shared download manager gets the temp folder for both paths and is
                    // started before the job is added.
                    jobs.Initialize(Path.GetTempPath(), Path.GetTempPath());
                    jobs.Start();
                    // The store's download: the zip into the temp folder, unpacked into Apps at its end.
                    long jobID = 0;
                    Melrito.DownLoadItem app = new Melrito.DownLoadItem { AppID = "81", AppName = "Kite" };
                    Assert.True(jobs.JobAdd(TestDrive.ServerUrl + "81.zip", app, ref jobID, Path.GetTempPath(), Path.GetTempPath(), "81.zip", (o, e) =>
                    {
                        bool full = false;
                        // At the job's end the zip is unpacked for the app and its decompression
                        // is marked done, so the row can show the finish time.
                        manager.UnZipFile(new Melrito.statusPair { AppID = "81", jobID = jobID, item = app }, ref full);
                        manager.UpdateDecompressionStatus("81");
                    }));

                    using (ListOnForm downloads = new ListOnForm((l, m) => new DownloadingController("Downloads", l, m)))
                    {
                        downloads.List.IsDownloadingListView = true;
                        // The downloads node is chosen by a TreeNodeData that names the child
                        // panel.
                        downloads.Panel.NotifyColleagues("treeViewSelectionChanged", new TreeNodeData { ChildPanel = "Downloads" });
                        ViewItemBase row = downloads.Item("Kite");
                        // No server yet: the job waits to retry, at 0 %, with the time its size suggests.
                        Assert.Equal(0, row.GetLongProperty((int)ViewItemColumnKey.DownloadedPercentage));
                        Assert.Equal("5 second(s) remaining", row.GetProperty((int)ViewItemColumnKey.Str_DownloadingStatusMessage));

                        using (StandInServer.Server server = TestDrive.StartServer(served))
                        {
                            // Once the server runs, the test waits up to 20 seconds for the row's
                            // percentage to reach 101; after that the unpacked exe must exist.
                            Assert.True(TestDrive.WaitFor(() => row.GetLongProperty((int)ViewItemColumnKey.DownloadedPercentage) == 101, 20000));
                            Assert.True(File.Exists(Path.Combine(Constants.strurDriveMyAppsFullPath, "Kite", "Kite.exe")));
                            // The finish text is the saved time in short time format, followed by
                            // Today.
                            Assert.Equal(saved.ToString("t") + " Today", row.GetProperty((int)ViewItemColumnKey.Str_DownloadingStatusMessage));
                        }
                    }
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                    // The job and the saved app are removed, and the unpacked folder deleted, even
                    // when an assertion failed.
                    jobs.JobRemove("81");
                    manager.DeleteAppByAppName("Kite");
                    string folder = Path.Combine(Constants.strurDriveMyAppsFullPath, "Kite");
                    if (Directory.Exists(folder)) Directory.Delete(folder, true);
                }
            }, config);
        }

        [Fact]
        public void ASongAmongTheAppsOpensInThePlayer()
        {
            string config = Constants.strurDriveDMFullPath;
            string folder = Path.Combine(Constants.strurDriveMyAppsFullPath, "Tune");
            string song = Path.Combine(folder, "Tune.mp3");
            Directory.CreateDirectory(folder);
            MediaDrive.WriteSong(song, "Tune Song", "Tune Album", "Band E", "Pop");
            AppDownloadManager manager = new AppDownloadManager();
            TestDrive.Keeping(() =>
            {
                try
                {
                    System.Xml.XmlDocument store = new System.Xml.XmlDocument();
                    // ExecuteType names Tune.mp3, the song written into the app's folder, and Open
                    // on this row must send that song to the player.
                    store.LoadXml("<app ID='82' Name='Tune' Desc='A song' Kind='MyDownloadApp' Image='' Size='50' ExecuteType='Tune.mp3' Average-rating-vale='4' />");
                    manager.SaveAppItem(store.DocumentElement, false, false);
                    using (ListOnForm apps = new ListOnForm((l, m) => new DownloadingController("Apps", l, m), "URDRIVE_NOTIFY_MP3PLAYER"))
                    {
                        apps.List.IsDownloadingListView = false;
                        apps.Panel.NotifyColleagues("treeViewSelectionChanged", new TreeNodeData { ChildPanel = "Apps" });
                        Assert.True(apps.Shows("Tune"), string.Join(",", apps.Names()));

                        apps.Menu("Open", "Tune");

                        // as yields null when the argument is not a player input, which the
                        // NotNull check then reports.
                        IMp3PlayerInput input = apps.LastSent("URDRIVE_NOTIFY_MP3PLAYER") as IMp3PlayerInput;
                        Assert.NotNull(input);
                        Assert.Equal(song, input.GetFullPath());
                    }
                }
                finally
                {
                    // The app entry and its folder are removed even when an assertion failed.
                    manager.DeleteAppByAppName("Tune");
                    Directory.Delete(folder, true);
                }
            }, config);
        }
    }
}
