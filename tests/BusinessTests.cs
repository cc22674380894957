/*
 * Runs the program's business layer against a prepared drive and a local server. MediaDrive is a
 * single xUnit collection fixture shared by every class in the "Media drive" collection. Its
 * constructor writes photos, tagged songs, a video and an old TagLib.dll, then runs the worker's
 * preparation and DoWork so the media cache starts on them; Dispose removes them when the
 * collection is done. Because the cache fills in the background, its tests poll through
 * TestDrive.WaitFor before asserting. AppDownloadTests takes one app record from saving to an
 * unzipped folder, AccountClientTests waits on UrDriveUrFoozClient's completion events, and
 * MessageBoxTests reads what an information box shows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using Melrito;
using urDrive.Business;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;
using Xunit;

namespace urDrive.Tests
{
    /// <summary>
    /// The test drive's media: two photos, three tagged songs and a video, put in place before the
    /// program's start (PrepareDataForurDrive, then DoWork, which starts the media cache) and
    /// taken away with the cache's files afterwards.
    /// </summary>
    public class MediaDrive : IDisposable
    {
        /// <summary>
        /// The drive's media folders, from Constants; the fixture writes into and clears only
        /// these.
        /// </summary>
        public static string Photos { get { return Constants.strurDriveMyPhotoFullPath; } }
        public static string Music { get { return Constants.strurDriveMyMusicFullPath; } }
        public static string Video { get { return Constants.strurDriveMyVideosFullPath; } }
        /// <summary>
        /// A file of this name is written into the program's folder before the start, and the start
        /// is expected to remove it.
        /// </summary>
        public static string OldTagLib { get { return Path.Combine(Application.StartupPath, "TagLib.dll"); } }

        public MediaDrive()
        {
            // Clears leftovers from an earlier run first, so the counts the tests assert (three
            // songs, two images, one video) hold.
            Dispose();
            Directory.CreateDirectory(Path.Combine(Photos, "Trip"));
            // One 400×200 picture in the Trip subfolder and one 60×90 picture in the root, so
            // folder lookups and thumbnail sizing both have a case.
            SavePicture(Path.Combine(Photos, "Trip", "beach.png"), 400, 200);
            SavePicture(Path.Combine(Photos, "mountain.jpg"), 60, 90);
            Directory.CreateDirectory(Path.Combine(Music, "Rock"));
            // Two Rock songs by Band A on First Album and one Jazz song by Band B on Second Album.
            // The grouping tests expect 2 in Rock, 2 on First Album and 1 for Band B.
            WriteSong(Path.Combine(Music, "Rock", "one.mp3"), "Song One", "First Album", "Band A", "Rock");
            WriteSong(Path.Combine(Music, "Rock", "two.mp3"), "Song Two", "First Album", "Band A", "Rock");
            WriteSong(Path.Combine(Music, "slow.mp3"), "Slow Song", "Second Album", "Band B", "Jazz");
            // The video is 4096 zero bytes; only its name and place are asserted.
            File.WriteAllBytes(Path.Combine(Video, "clip.avi"), new byte[4096]);
            File.WriteAllBytes(OldTagLib, new byte[16]);

            // Runs while the fixture is built, so the first test of the collection already finds
            // the filters, the tables and a running cache.
            UrDriveBackgroundworker worker = new UrDriveBackgroundworker();
            worker.PrepareDataForurDrive();
            worker.DoWork();
        }

        public void Dispose()
        {
            // Only these subfolders are deleted recursively; New is made by the watcher test. The
            // three media folders then lose their top-level files but remain, as do any other
            // subfolders.
            foreach (string folder in new[] { Path.Combine(Photos, "Trip"), Path.Combine(Music, "Rock"), Path.Combine(Music, "New") })
            {
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
            foreach (string folder in new[] { Photos, Music, Video })
            {
                foreach (string file in Directory.GetFiles(folder)) File.Delete(file);
            }
        }

        public static void SavePicture(string path, int width, int height)
        {
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                // The Graphics is disposed before saving, and the whole bitmap is one color. The
                // extension picks the format: .png gives PNG, any other name JPEG.
                using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(Color.SteelBlue);
                bitmap.Save(path, path.EndsWith(".png") ? ImageFormat.Png : ImageFormat.Jpeg);
            }
        }

        /// <summary>
        /// About five seconds of silent MPEG audio (128 kbit/s frames), tagged by TagLibSharp.
        /// </summary>
        public static void WriteSong(string path, string title, string album, string artist, string genre)
        {
            // Writes 200 copies of one 417-byte frame (83,400 bytes) with only the first four
            // bytes set. The cache test reads its length as 00:00:05.
            byte[] frame = new byte[417];
            frame[0] = 0xFF; frame[1] = 0xFB; frame[2] = 0x90; frame[3] = 0x44;
            using (FileStream stream = File.Create(path))
            {
                for (int i = 0; i < 200; i++) stream.Write(frame, 0, frame.Length);
            }
            using (TagLib.File file = TagLib.File.Create(path))
            {
                // The true argument makes TagLibSharp add an ID3v2 tag when the file has none. The
                // setters below then have a tag to fill, and Save writes it.
                file.GetTag(TagLib.TagTypes.Id3v2, true);
                file.Tag.Title = title;
                file.Tag.Album = album;
                file.Tag.Performers = new[] { artist };
                file.Tag.Genres = new[] { genre };
                file.Save();
            }
        }

        /// <summary>
        /// The cache's dictionaries are keyed by lowercased paths without the drive letter, so
        /// tests build their lookup keys the same way.
        /// </summary>
        public static string Key(string path)
        {
            return AppCommon.TrimDriveLetter(path).ToLower();
        }
    }

    /// <summary>
    /// Classes marked with this name share one MediaDrive and, being one xUnit collection, never
    /// run at the same time.
    /// </summary>
    [CollectionDefinition("Media drive")]
    public class MediaDriveCollection : ICollectionFixture<MediaDrive>
    {
    }

    [Collection("Media drive")]
    public class BackgroundWorkerTests
    {
        [Fact]
        public void TheStartLoadsTheTreeTableAndTheDriveAndTheBackgroundStartFillsTheFiltersAndTables()
        {
            // The drive letter comes from Constants and must not be the bare root path.
            Assert.Equal(Constants.strurDriveDriveLetter, AppCommon.DriverLetter);
            Assert.NotEqual("/", AppCommon.DriverLetter);
            Assert.True(UrDriveCommon.dsTreeDataSource.Tables["Module"].Rows.Count > 0);
            Assert.True(UrDriveCommon.dsTreeDataSource.Tables["Function"].Columns.Contains("SelectedNode"));

            // The background start fills the filters with the test files' extensions.
            Assert.Contains(".mp3", AppCommon.DataPool.lstMusicFilter);
            Assert.Contains(".png", AppCommon.DataPool.lstPhotoFilter);
            Assert.Contains(".avi", AppCommon.DataPool.lstVideoFilter);
            Assert.NotNull(AppCommon.DMDataSource);
            Assert.True(AppCommon.DMMusicStore.Columns.Contains("DownloadUrl"));
            Assert.True(Directory.Exists(Constants.strurDriveDMImageFullpath));
            // The old tag library goes; the one the program uses stays.
            Assert.False(File.Exists(MediaDrive.OldTagLib));
            Assert.True(File.Exists(Path.Combine(Application.StartupPath, "TagLibSharp.dll")));
        }

        [Fact]
        public void TheShutdownSavesTheSettings()
        {
            // The settings file, whose path TestDrive.Keeping receives around the body.
            string config = TestDrive.Config("AppConfig.xml");
            TestDrive.Keeping(() =>
            {
                XMLHelper.InitialUrDriveByConfig();
                AppCommon.DataPool.AppConfigData.MP3PlayerVolume = 33;

                // The volume is set to 33 only in memory, so the element reading 33 afterwards
                // shows that the shutdown work wrote the settings to the file.
                new UrDriveBackgroundworker().DoWorkAfterClosingApp();

                Assert.Contains("<MP3PlayerVolume>33</MP3PlayerVolume>", File.ReadAllText(config));
            }, config);
        }

        [Fact]
        public void TheMusicPanelsTreeHoldsItsCaptionedNodes()
        {
            UdTreeView view = new UdTreeView();
            // Set only while the tree is built and restored in the finally, since it is shared
            // static state.
            AppCommon.IsMusicStoreAvaiable = true;
            try
            {
                new TreeManager().SetupDataByModule(view, AppPanel.urDriveSystem_Music);
            }
            finally
            {
                AppCommon.IsMusicStoreAvaiable = false;
            }

            TreeNode[] top = view.Nodes.Cast<TreeNode>().ToArray();
            // Node names and captions differ: the node named Music shows Library, and Playlists
            // shows My Playlists.
            Assert.Equal(new[] { "Music", "Playlists", "Store", "Apps" }, top.Select(n => n.Name).ToArray());
            Assert.Equal(new[] { "Library", "My Playlists", "Store", "Apps" }, top.Select(n => n.Text).ToArray());
            // The first node is left selected, and its TreeNodeData names the MyMusic panel.
            Assert.Same(top[0], view.SelectedNode);
            Assert.Equal("MyMusic", ((TreeNodeData)top[0].Tag).ChildPanel);
            Assert.Equal(new[] { "App Store", "Music Store", "Music Downloads" }, top[2].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            Assert.Equal("Downloads", top[3].Nodes[0].Name);
        }
    }

    [Collection("Media drive")]
    public class MediaCacheTests
    {
        /// <summary>
        /// Taken through CreateInstance on every use.
        /// </summary>
        static CacheMetaManager Cache { get { return CacheMetaManager.CreateInstance(); } }

        /// <summary>
        /// Polls for up to 20000 ms until the song is in getAllMusic under its key and reports its
        /// updated flag, so callers assert only once that flag is set. Returns the entry last seen.
        /// </summary>
        internal static musicMetaData Song(string name)
        {
            musicMetaData song = null;
            Assert.True(TestDrive.WaitFor(() =>
            {
                Cache.getAllMusic().TryGetValue(MediaDrive.Key(Path.Combine(MediaDrive.Music, name)), out song);
                return song != null && song.getUpdatedFlag();
            }, 20000));
            return song;
        }

        [Fact]
        public void TheCacheListsTheDrivesPhotosSongsAndVideosWithTheirTags()
        {
            musicMetaData one = Song(Path.Combine("Rock", "one.mp3"));

            Assert.Equal("Song One", one.getTitle());
            Assert.Equal("First Album", one.getAlbum());
            // Artist strings keep a trailing space: the tag Band A comes back as "Band A ", and
            // genres and artists in the grouping test do the same.
            Assert.Equal("Band A ", one.getArtist());
            // The entry carries the file's own last write time.
            Assert.Equal(File.GetLastWriteTime(Path.Combine(MediaDrive.Music, "Rock", "one.mp3")), one.getLastWriteTime());
            // getTime starts with 00:00:05 for the 200-frame file.
            Assert.StartsWith("00:00:05", one.getTime());
            // Three songs in all, two of them in Rock.
            Assert.Equal(3, Cache.getAllMusic().Count);
            Assert.Equal(2, Cache.getMusicinFolders(Path.Combine(MediaDrive.Music, "Rock")).Count);
            // Image names are sorted because the dictionary's order is not asserted.
            Assert.Equal(new[] { "beach.png", "mountain.jpg" }, Cache.getAllImages().Values.Select(i => i.getName()).OrderBy(n => n).ToArray());
            // The single video's name is read by property name.
            Assert.Equal("clip.avi", Cache.getAllVideos().Values.Single().getPropertyString("name"));
            // Each folder keeps its media's details in a hidden file, read back at the next start.
            Assert.True(TestDrive.WaitFor(() => File.Exists(Path.Combine(MediaDrive.Video, "videometadata710"))
                && File.Exists(Path.Combine(MediaDrive.Music, "Rock", "musicmetadata710")), 20000));
        }

        [Fact]
        public void APhotosThumbnailIsMadeWhenTheListAsksForIt()
        {
            // The key under which the Trip folder's dictionary holds beach.png.
            string key = MediaDrive.Key(Path.Combine(MediaDrive.Photos, "Trip", "beach.png"));
            imageMetaData beach = null;
            // Waits until the cache lists the photo in its folder.
            Assert.True(TestDrive.WaitFor(() => Cache.getImagesinFolder(Path.Combine(MediaDrive.Photos, "Trip")).TryGetValue(key, out beach)));

            // Until the thumbnail is made, the call returns the shared default image, compared by
            // reference.
            Assert.Same(CacheMetaManager.DefaultPhotoThumbnail, beach.getThumbnail(key));
            Image thumbnail = null;
            // Polls until a different image comes back.
            Assert.True(TestDrive.WaitFor(() => (thumbnail = beach.getThumbnail(key)) != CacheMetaManager.DefaultPhotoThumbnail));
            // The 400×200 picture gives a 120×60 thumbnail, keeping the same 2:1 shape.
            Assert.Equal(new Size(120, 60), thumbnail.Size);
            // The kind is the shell's name for it, read with the other details when asked for.
            beach.getPropertyString("strtype");
            // The first call's value is dropped; once the updated flag is set, the type reads PNG
            // File.
            Assert.True(TestDrive.WaitFor(() => beach.getUpdatedFlag()));
            Assert.Equal("PNG File", beach.getPropertyString("strtype"));
        }

        [Fact]
        public void ASongCopiedIntoANewMusicFolderShowsUpThroughTheWatcher()
        {
            // Waits until slow.mp3 is cached before the music folder changes.
            Song("slow.mp3");
            string folder = Path.Combine(MediaDrive.Music, "New");
            string path = Path.Combine(folder, "fresh.mp3");
            List<string> heard = new List<string>();
            // Points the shared sender at the whole music folder, subfolders included; the finally
            // points it at nothing again.
            MusicWarehouseListenedEventSender sender = CacheMetaManager.ListenedMusicSender;
            sender.ListenedPath = MediaDrive.Music;
            sender.IncludeSubdirectories = true;
            // Each notice is recorded as its PropertyName, a cache key, followed by the song's
            // title, e.g. the key of New/fresh.mp3 plus " Fresh". The lock guards the list because
            // notices may come from another thread than the one polling.
            System.ComponentModel.PropertyChangedEventHandler handler = (s, e) =>
            {
                WarehouseNotifyUIEventArgs args = (WarehouseNotifyUIEventArgs)e;
                lock (heard) heard.Add(args.PropertyName + " " + (args.media == null ? "" : ((musicMetaData)args.media).getTitle()));
            };
            sender.PropertyChanged += handler;
            try
            {
                // The song is written outside the drive, so the only change the watcher sees is
                // the copy.
                string temp = Path.Combine(TestDrive.NewTempFolder(), "fresh.mp3");
                MediaDrive.WriteSong(temp, "Fresh", "Third Album", "Band C", "Pop");
                Directory.CreateDirectory(folder);
                // The watch on a new folder starts once the folder is seen, as a user's copy comes
                // after the folder is made.
                Thread.Sleep(1000);
                // A copy ends by setting the file's attributes, which tells the watcher it is whole.
                File.Copy(temp, path);

                // Mono's watcher may hand on the copy's attribute change before its creation: the
                // cache then takes the file at its sweep of files created and never finished,
                // which comes each minute.
                Assert.True(TestDrive.WaitFor(() => { lock (heard) return heard.Contains(MediaDrive.Key(path) + " Fresh"); }, 180000));
                // The new folder then holds exactly one song, titled from its tag.
                Assert.Equal("Fresh", Cache.getMusicinFolders(folder).Values.Single().getTitle());
            }
            finally
            {
                // Unhooked and cleared so later tests get no notices.
                sender.PropertyChanged -= handler;
                sender.ListenedPath = "";
            }
        }

        [Fact]
        public void SearchesFindMediaByNameAndTagAndFilesAllOverTheDrive()
        {
            Song("slow.mp3");
            // A note in the favorites folder whose name also contains slow, for the file crawl to
            // find.
            string note = Path.Combine(Constants.strurDriveFavoritesFullPath, "slow notes.txt");
            File.WriteAllText(note, "x");
            List<string> streamed = new List<string>();
            System.ComponentModel.PropertyChangedEventHandler handler = (s, e) => { lock (streamed) streamed.Add(e.PropertyName); };
            // Every result the search streams out is recorded by its PropertyName.
            CacheMetaManager.WatchingSearchSender.PropertyChanged += handler;
            try
            {
                // Case is ignored: SLOW finds slow.mp3 alone, keyed as in the cache.
                Assert.Equal(new[] { MediaDrive.Key(Path.Combine(MediaDrive.Music, "slow.mp3")) }, Cache.SearchMusic("SLOW").Keys.ToArray());
                // band a matches both Rock songs through their artist tag.
                Assert.Equal(2, Cache.SearchMusic("band a").Count);
                Assert.Single(Cache.SearchPhotos("mountain"));

                // The immediate result holds only the cached song; the crawl thread finds the note
                // later.
                List<string> found = Cache.SearchAllFiles("slow");

                Assert.Equal(new[] { Path.Combine(MediaDrive.Music, "slow.mp3") }, found.Select(Path.GetFullPath).ToArray());
                // Waits until the crawl thread is no longer running before its results are read.
                Assert.True(TestDrive.WaitFor(() => !CacheMetaManager.isThreadFound(CacheMetaManager.THREAD_SEARCH_ALL_FILES)));
                // The crawl leaves the media folders (their files come from the cache) and the
                // program's own folder to the other searches.
                Assert.Equal(new[] { note.ToLower() }, CacheMetaManager.FileSearchResult.Keys.ToArray());
                // Each file found is handed on to the list with its details.
                Assert.True(TestDrive.WaitFor(() => { lock (streamed) return streamed.Contains(note.ToLower()); }));
            }
            finally
            {
                // Unhooked, and the note deleted so a later search does not meet it.
                CacheMetaManager.WatchingSearchSender.PropertyChanged -= handler;
                File.Delete(note);
            }
        }

        [Fact]
        public void GenresAlbumsAndArtistsGroupTheSongs()
        {
            // All three songs must be cached before the groupings are checked.
            Song(Path.Combine("Rock", "one.mp3"));
            Song(Path.Combine("Rock", "two.mp3"));
            Song("slow.mp3");

            // Genre and artist names keep their trailing space, while album names are looked up
            // without one.
            Assert.Contains("Rock ", Cache.getGenreNames());
            Assert.Contains("Jazz ", Cache.getGenreNames(MusicType.AudioFile));
            // Rock holds both Band A songs.
            Assert.Equal(2, Cache.getMusicinThisGenre("Rock ").Count);
            // Titles are sorted because dictionary order is not asserted.
            Assert.Equal(new[] { "Song One", "Song Two" }, Cache.getMusicinThisAlbum("First Album").Values.Select(m => m.getTitle()).OrderBy(t => t).ToArray());
            Assert.Contains("Band B ", Cache.getArtistNames());
            Assert.Equal("Slow Song", Cache.getMusicinThisArtist("Band B ").Values.Single().getTitle());
        }
    }

    [Collection("Media drive")]
    public class AppDownloadTests
    {
        [Fact]
        public void AnAppRecordIsSavedUpdatedAndUnzippedIntoTheAppsFolder()
        {
            // The download list file, passed to TestDrive.Keeping.
            string config = Constants.strurDriveDMFullPath;
            string appFolder = Path.Combine(Constants.strurDriveMyAppsFullPath, "Puzzle");
            TestDrive.Keeping(() =>
            {
                XmlDocument list = new XmlDocument();
                list.LoadXml("<app ID='77' Name='Puzzle' Desc='A game' Kind='MyDownloadApp' Image='http://127.0.0.1:8765/puzzle.png' Size='2048' ExecuteType='Puzzle.exe' Average-rating-vale='4.5' />");
                AppDownloadManager manager = new AppDownloadManager();
                try
                {
                    DMDownloadItem saved = manager.SaveAppItem(list.DocumentElement, false, false);
                    manager.UpdateRatingByAppID("77", "3");

                    // The image name is the last part of the Image URL.
                    Assert.Equal("puzzle.png", saved.ImageName);
                    // The record is written to the list file with its ID as an XML attribute.
                    Assert.Contains("ID=\"77\"", File.ReadAllText(config));
                    // The rating passed as "3" is 3 on the record and "3" in the DMDataSource row.
                    Assert.Equal(3, manager.FindAppByAppID("77").Rating);
                    Assert.Equal("3", AppCommon.DMDataSource.Select("ID='77'")[0]["Rating"].ToString());
                    // No app node has this name yet; it appears only after the unzip and
                    // UpdateDecompressionStatus.
                    Assert.Null(manager.GetAppNodeByAppName("Puzzle"));

                    // The archive is named by the app ID and holds a data/ folder entry and one
                    // text file. The using finishes it before UnZipFile reads it.
                    string zip = Path.Combine(Path.GetTempPath(), "77.zip");
                    using (ZipOutputStream stream = new ZipOutputStream(File.Create(zip)))
                    {
                        stream.PutNextEntry(new ZipEntry("data/"));
                        stream.PutNextEntry(new ZipEntry("data/level1.txt"));
                        byte[] text = System.Text.Encoding.ASCII.GetBytes("level one");
                        stream.Write(text, 0, text.Length);
                    }
                    // jobID 5 is never asserted on.
                    statusPair status = new statusPair { AppID = "77", jobID = 5, item = new DownLoadItem { AppID = "77", AppName = "Puzzle" } };
                    // Passed by ref for UnZipFile to set; it starts false.
                    bool notEnoughSpace = false;

                    Assert.True(manager.UnZipFile(status, ref notEnoughSpace));
                    manager.UpdateDecompressionStatus("77");

                    // The files land under MyApps/Puzzle with their data/ path kept, and the
                    // archive is gone afterwards.
                    Assert.Equal("level one", File.ReadAllText(Path.Combine(appFolder, "data", "level1.txt")));
                    Assert.False(File.Exists(zip));
                    Assert.NotNull(manager.GetAppNodeByAppName("Puzzle"));
                }
                finally
                {
                    // Runs even after a failed assertion, removing the record and the folder.
                    manager.DeleteAppByAppName("Puzzle");
                    if (Directory.Exists(appFolder)) Directory.Delete(appFolder, true);
                }
                // Deleting by name also takes row 77 out of DMDataSource.
                Assert.Empty(AppCommon.DMDataSource.Select("ID='77'"));
            }, config);
        }
    }

    public class AccountClientTests
    {
        /// <summary>
        /// Runs the request and waits for its event. The request and the server's answer each wait
        /// for a pool thread, which in a busy run has come after more than 15 s.
        /// </summary>
        static T Ask<T>(Action<Action<T>> request)
        {
            T answer = default(T);
            ManualResetEvent done = new ManualResetEvent(false);
            // The callback stores the event's value and signals. WaitOne gives up after 60000 ms,
            // and the assertion then fails the test.
            request(a => { answer = a; done.Set(); });
            Assert.True(done.WaitOne(60000));
            return answer;
        }

        static bool SignUp(UrDriveUrFoozClient client, string email, string password, out string message)
        {
            string text = null;
            bool ok = Ask<bool>(answer =>
            {
                UrDriveUrFoozClient.UrDriveSignUpCompletedHandler handler = null;
                // The handler removes itself first. The tests share one client, and a handler left
                // on it would also answer the next sign-up.
                handler = (success, error) => { client.UrDriveSignUpCompleted -= handler; text = error; answer(success); };
                client.UrDriveSignUpCompleted += handler;
                // Every call uses the last name Lee and an empty last argument.
                client.UrFoozSignUp("Ann", "Lee", email, password, "");
            });
            message = text;
            return ok;
        }

        static bool SignIn(UrDriveUrFoozClient client, string email, string password)
        {
            return Ask<bool>(answer =>
            {
                UrDriveUrFoozClient.UrFoozLoginCompletedHandler handler = null;
                // The login event carries no value, so success is read from
                // AppCommon.currentUrFoozUser.
                handler = () => { client.UrFoozLoginCompleted -= handler; answer(AppCommon.currentUrFoozUser.IsLoginInSucess); };
                client.UrFoozLoginCompleted += handler;
                client.UrFoozLogin(email, password);
            });
        }

        [Fact]
        public void AnAccountSignedUpSignsInWithItsPasswordOnly()
        {
            TestDrive.Keeping(() =>
            {
                XMLHelper.InitialUrDriveByConfig();
                using (TestDrive.StartServer(TestDrive.NewTempFolder()))
                {
                    UrDriveUrFoozClient client = UrDriveCommon.urDriveWebClient;
                    string message;

                    // A password with a space signs up; the same address then fails with the
                    // server's message.
                    Assert.True(SignUp(client, "ann@example.com", "s3cret pass", out message));
                    Assert.False(SignUp(client, "ann@example.com", "other", out message));
                    Assert.Equal("This e-mail address has an account already.", message);

                    // Only the sign-up password signs in, leaving the user's Email set and a
                    // 32-character SessionKey.
                    Assert.False(SignIn(client, "ann@example.com", "wrong"));
                    Assert.True(SignIn(client, "ann@example.com", "s3cret pass"));
                    Assert.Equal("ann@example.com", AppCommon.currentUrFoozUser.Email);
                    Assert.Equal(32, AppCommon.currentUrFoozUser.SessionKey.Length);
                }
            }, TestDrive.Config("AppConfig.xml"));
        }

        [Fact]
        public void FeedbackReachesTheService()
        {
            TestDrive.Keeping(() =>
            {
                XMLHelper.InitialUrDriveByConfig();
                using (StandInServer.Server server = TestDrive.StartServer(TestDrive.NewTempFolder()))
                {
                    // A client of its own, so the handler added below needs no removal.
                    UrDriveUrFoozClient client = new UrDriveUrFoozClient();

                    bool sent = Ask<bool>(answer =>
                    {
                        client.UrDriveFeedbackCompleted += ok => answer(ok);
                        // The comment holds an ampersand and must reach the server unchanged.
                        client.UrDriveFeedbackUpdate("D,B", "The list & the tree are slow", "ann@example.com");
                    });

                    Assert.True(sent);
                    // The record joins sender, topics and comment with ": ".
                    Assert.Equal(new[] { "ann@example.com: D,B: The list & the tree are slow" }, server.Feedback.ToArray());
                }
            }, TestDrive.Config("AppConfig.xml"));
        }
    }

    public class MessageBoxTests
    {
        [Fact]
        public void AnInformationShowsTheLocalizedText()
        {
            LocalizationWrapper.InitResManagerByLocLanguageCode(false);
            List<string> shown = new List<string>();
            // Ticks every 200 ms inside the box's modal loop. Each tick closes every open
            // UdDialogBase, keeping the texts of its controls and their direct children.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                foreach (UdDialogBase dialog in Application.OpenForms.OfType<UdDialogBase>().ToList())
                {
                    shown.AddRange(dialog.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).Select(c => c.Text));
                    dialog.Close();
                }
            };
            closer.Start();
            // Blocks until the timer closes the box; Stop then keeps the timer from acting on
            // later forms.
            UrDriveCommon.ShowInformation("PRM_NETWORK_NOTRESPONDINGMESSAGE");
            closer.Stop();

            // The box shows the localized text, not the key itself.
            Assert.Contains(LocalizationWrapper.GetLocalizationText("PRM_NETWORK_NOTRESPONDINGMESSAGE"), shown);
            Assert.DoesNotContain("PRM_NETWORK_NOTRESPONDINGMESSAGE", shown);
        }
    }
}
