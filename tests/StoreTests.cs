/*
 * Drives the Music panel's app store and music store against a local test server, with each test's
 * work passed to TestDrive.Keeping together with the config files and paths it touches. The
 * app-store test builds a served apps folder holding a zip and a text description. It then raises
 * the store browser's navigating event for a download link and waits for the app to be unpacked
 * and listed. The music-store test serves a country list and checks that the store node and its
 * home page appear only for a configured country in that list. Both tests reset the static
 * AppCommon state they change in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using urDrive.Business;
using urDrive.Components;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;
using Xunit;

namespace urDrive.Tests
{
    /// <summary>
    /// The stores of the Music panel, with the stand-in server as the stores' hosts.
    /// </summary>
    [Collection("Media drive")]
    public class StoreTests
    {
        /// <summary>
        /// Takes the single UBrowser child of a store control; Single throws if the store holds
        /// none or more than one.
        /// </summary>
        static UdBrowser Browser(Control store)
        {
            return store.Controls.OfType<UBrowser>().Single().GetBrowser();
        }

        /// <summary>
        /// Finds the panel's control named _treeView through Screens.Find and returns the tree view
        /// inside it.
        /// </summary>
        static UdTreeView Tree(UPanelMusic music)
        {
            return Screens.Find<UTreeView>(music, "_treeView").GetTreeView();
        }

        [Fact]
        public void ADownloadLinkDownloadsTheAppAndListsItUnzippedInApps()
        {
            // The folder is temp/asweb/apps, so the server started below at the temp folder's root
            // serves these files under asweb/apps.
            string apps = Directory.CreateDirectory(Path.Combine(TestDrive.NewTempFolder(), "asweb", "apps")).FullName;
            // The archive holds one zero-filled entry of 4096 bytes, named as the ExecuteType
            // below, so the test can look for it after unpacking.
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(Path.Combine(apps, "83.zip"))))
            {
                zip.PutNextEntry(new ZipEntry("Comet.exe"));
                zip.Write(new byte[4096], 0, 4096);
            }
            // Key=value lines describing app 83, whose files share the id as their base name.
            File.WriteAllLines(Path.Combine(apps, "83.txt"), new[] { "Name=Comet", "Desc=A game", "Kind=MyDownloadApp", "ExecuteType=Comet.exe", "Average-rating-vale=4" });
            // The place where the test expects the unzipped app; the finally block deletes it.
            string folder = Path.Combine(Constants.strurDriveMyAppsFullPath, "Comet");
            TestDrive.Keeping(() =>
            {
                try
                {
                    LocalizationWrapper.InitialUrDrive();
                    // What the start does for the downloads (UrDriveBackgroundworker.DoWork).
                    AppCommon.urDriveDM.Initialize(Path.GetTempPath(), Path.GetTempPath());
                    AppCommon.urDriveDM.Start();
                    UPanelMusic music = new UPanelMusic();
                    using (TestDrive.StartServer(Path.GetDirectoryName(Path.GetDirectoryName(apps))))
                    using (Form form = Screens.Show(music))
                    {
                        // The store page's link, as the browser hands it on before it goes there.
                        Uri link = new Uri(Constants.URDRIVE_URAPPZONE_DOWNLOAD_URL + "id=83");
                        // OnNavigating is not public on WebBrowser, so it is called by reflection
                        // on the store's browser to raise the navigating event for the link
                        // without loading a page.
                        typeof(WebBrowser).GetMethod("OnNavigating", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(Browser(Screens.Find<UAppStore>(music, "uAppStore1")), new object[] { new WebBrowserNavigatingEventArgs(link, "") });

                        // Checked at once, so the link must switch the tree to Downloads before
                        // the download finishes.
                        Assert.Equal("Downloads", Tree(music).SelectedNode.Name);
                        // The download finishes in the background; the test waits up to 20000 ms
                        // for the app manager to know Comet.
                        Assert.True(TestDrive.WaitFor(() => new AppDownloadManager().GetAppNodeByAppName("Comet") != null, 20000));
                        Assert.True(File.Exists(Path.Combine(folder, "Comet.exe")));
                        // After switching to the Apps node, the download list view must hold an
                        // item for Comet.
                        Tree(music).SelectedNode = Tree(music).Nodes.Find("Apps", false).Single();
                        Assert.NotNull(Screens.Item(Screens.Find<UListView>(music, "uDownloadListView"), "Comet"));
                    }
                }
                finally
                {
                    // Runs even when an assertion fails: job 83, the app record and its folder are
                    // removed so a later run starts without them.
                    AppCommon.urDriveDM.JobRemove("83");
                    new AppDownloadManager().DeleteAppByAppName("Comet");
                    if (Directory.Exists(folder)) Directory.Delete(folder, true);
                }
            }, TestDrive.Config("AppConfig.xml"), Constants.strurDriveDMFullPath);
        }

        [Fact]
        public void TheMusicStoreShowsWhereItServesTheCountryAndNowhereElse()
        {
            // The served root; getmusic/countries.txt lists the countries where the store is
            // offered.
            string served = TestDrive.NewTempFolder();
            Directory.CreateDirectory(Path.Combine(served, "getmusic"));
            File.WriteAllLines(Path.Combine(served, "getmusic", "countries.txt"), new[] { "gb", "us" });
            TestDrive.Keeping(() =>
            {
                try
                {
                    LocalizationWrapper.InitialUrDrive();
                    using (TestDrive.StartServer(served))
                    {
                        // With us in the list, the availability check lets a panel built
                        // afterwards show the MusicStore node.
                        AppCommon.DataPool.AppConfigData.Country = "us";
                        new UrDriveBackgroundworker().CheckMusicStoreAvailability();
                        UPanelMusic music = new UPanelMusic();
                        // Watch is attached before the form is shown, so Addresses records every
                        // address the store browser visits from the start.
                        Screens.BrowserEngine engine = Screens.BrowserEngine.Watch(Browser(Screens.Find<UMusicStore>(music, "uMusicStore1")));
                        using (Form form = Screens.Show(music))
                        {
                            Tree(music).SelectedNode = Tree(music).Nodes.Find("MusicStore", true).Single();
                            // Exactly one address, meaning that selecting the node loads the store
                            // home page once.
                            Assert.Equal(new[] { TestDrive.ServerUrl + "musicstore/home.do" }, engine.Addresses.ToArray());
                        }

                        // fr is not in the list, so a new panel built after the check has no
                        // MusicStore node at any depth.
                        AppCommon.DataPool.AppConfigData.Country = "fr";
                        new UrDriveBackgroundworker().CheckMusicStoreAvailability();
                        UPanelMusic elsewhere = new UPanelMusic();
                        using (Form form = Screens.Show(elsewhere))
                        {
                            Assert.Empty(Tree(elsewhere).Nodes.Find("MusicStore", true));
                        }
                    }
                }
                finally
                {
                    // Clears the static flag and reloads the settings, so later tests start
                    // without a store.
                    AppCommon.IsMusicStoreAvaiable = false;
                    LocalizationWrapper.InitialUrDrive();
                }
            }, TestDrive.Config("AppConfig.xml"));
        }
    }
}
