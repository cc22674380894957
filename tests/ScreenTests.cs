/*
 * Exercises the My Files, Games, Settings, My Account, App Store and Help screens through the
 * helpers in Screens and TestDrive. Each test makes files or folders on the test drive, in the
 * favourites location or in the games location, then shows the panel. It waits for the list or
 * tree to catch up, acts with clicks, menu items or messenger messages, and checks what is listed,
 * selected, saved or navigated to. What a test creates is removed in finally blocks, so later
 * tests in the shared collection start from the same drive.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using urDrive.Business;
using urDrive.Components;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;
using urDrive.WindowsFormsControlLibrary.ComboBoxView;
using Xunit;

namespace urDrive.Tests
{
    [Collection("Media drive")]
    public class MyFilesScreenTests
    {
        /// <summary>
        /// Shows My Files as the program does, waits for the folder (made at the drive's root by
        /// the test) in its list, then acts on the screen; the folder goes afterwards.
        /// </summary>
        static void WithFolder(string folder, Action<UPanelMyFiles, UListView> act)
        {
            // The folder is deleted with its contents even when the wait or the act fails.
            try
            {
                TestDrive.Keeping(() =>
                {
                    LocalizationWrapper.InitialUrDrive();
                    UPanelMyFiles myFiles = new UPanelMyFiles();
                    using (Form form = Screens.Show(myFiles))
                    {
                        UListView list = Screens.Find<UListView>(myFiles, "_uListView");
                        // The list shows names rather than paths, so only the folder's last name
                        // is looked up.
                        Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return Screens.Item(list, Path.GetFileName(folder)) != null; }, 30000));
                        // RenderItems lays the rows out before act looks up points on them.
                        list.GetUListViewPanel().RenderItems();
                        act(myFiles, list);
                    }
                }, TestDrive.Config("AppConfig.xml"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void MyFilesListsTheDriveAndADoubleClickedFolderOpensInIt()
        {
            string folder = Path.Combine(TestDrive.Root, "Docs");
            Directory.CreateDirectory(Path.Combine(folder, "Letters"));
            File.WriteAllText(Path.Combine(folder, "note.txt"), "note");
            WithFolder(folder, (myFiles, list) =>
            {
                // Opening the folder replaces the list with its contents and moves the tree's
                // selection to it.
                Screens.DoubleClick(list, "Docs");

                Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return Screens.Item(list, "Letters") != null && Screens.Item(list, "note.txt") != null; }, 30000));
                Assert.Equal("Docs", Screens.Find<UTreeView>(myFiles, "_uTreeView").GetTreeView().SelectedNode.Text);
            });
        }

        [Fact]
        public void TheListMenusOpenOpensAFolderInTheTree()
        {
            string folder = Path.Combine(TestDrive.Root, "Albums");
            Directory.CreateDirectory(Path.Combine(folder, "Summer"));
            WithFolder(folder, (myFiles, list) =>
            {
                UListViewPanel panel = list.GetUListViewPanel();
                // The message goes to the panel at the point Row finds for Albums. The context
                // menu's Open entry is then clicked in code, picked by its text.
                Ui.Send(panel, 0x0204, 2, Screens.Row(list, "Albums"));

                panel.ContextMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == "Open").PerformClick();

                Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return Screens.Item(list, "Summer") != null; }, 30000));
                Assert.Equal("Albums", Screens.Find<UTreeView>(myFiles, "_uTreeView").GetTreeView().SelectedNode.Text);
            });
        }

        [Fact]
        public void AFolderMadeAtTheDrivesRootReachesTheTree()
        {
            string folder = Path.Combine(TestDrive.Root, "Receipts");
            try
            {
                TestDrive.Keeping(() =>
                {
                    LocalizationWrapper.InitialUrDrive();
                    UPanelMyFiles myFiles = new UPanelMyFiles();
                    using (Form form = Screens.Show(myFiles))
                    {
                        // The root node is taken before the folder exists, so the test passes only
                        // if the shown tree picks up a change made on disk.
                        TreeNode root = Screens.Find<UTreeView>(myFiles, "_uTreeView").GetTreeView().Nodes[0];

                        Directory.CreateDirectory(folder);

                        Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return root.Nodes.ContainsKey("Receipts"); }, 30000));
                    }
                }, TestDrive.Config("AppConfig.xml"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AFolderHandedOverByTheFavoritesOpensWhenMyFilesShows()
        {
            string folder = Path.Combine(Constants.strurDriveFavoritesFullPath, "Trips");
            Directory.CreateDirectory(folder);
            try
            {
                TestDrive.Keeping(() =>
                {
                    LocalizationWrapper.InitialUrDrive();
                    UPanelMyFiles myFiles = new UPanelMyFiles();

                    // Sent while the panel has only been constructed and not yet shown. The
                    // asserts show it still opens Trips once it is shown.
                    AppCommon.mAppLevelMessenger.NotifyColleagues(CrossModuleMessages.URDRIVE_FAVORIATES_NAVIGATINGTOMYFILES, folder);

                    using (Form form = Screens.Show(myFiles))
                    {
                        TreeNode selected = Screens.Find<UTreeView>(myFiles, "_uTreeView").GetTreeView().SelectedNode;
                        Assert.Equal("Trips", selected.Text);
                        Assert.Equal("Trips", Screens.Find<UListView>(myFiles, "_uListView").HeaderText);
                    }
                }, TestDrive.Config("AppConfig.xml"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }

    [Collection("Media drive")]
    public class GamesScreenTests
    {
        [Fact]
        public void GamesListsTheGamesOfTheGamesListAndOpensOneInItsWindow()
        {
            TestDrive.Keeping(() =>
            {
                LocalizationWrapper.InitialUrDrive();
                UPanelGames games = new UPanelGames();
                using (Form form = Screens.Show(games))
                {
                    UListView list = Screens.Find<UListView>(games, "_uListView");
                    // Chess and Solitaire come from the games list config. RenderItems then lays
                    // out the rows for the double-click.
                    Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return Screens.Item(list, "Chess") != null && Screens.Item(list, "Solitaire") != null; }, 30000));
                    list.GetUListViewPanel().RenderItems();

                    Screens.DoubleClick(list, "Chess");

                    // Exactly one game window must be open, and its Url is the local server's page
                    // for the game.
                    frmOnlineGame game = Application.OpenForms.OfType<frmOnlineGame>().Single();
                    Assert.Equal("http://127.0.0.1:8765/games/chess.htm", game.Url);
                    // Closed here so the window does not outlive the test.
                    game.Close();
                }
            }, TestDrive.Config("AppConfig.xml"));
        }

        [Fact]
        public void WithABrokenGamesListTheGamesFolderIsStillListed()
        {
            // Kite.exe is put in the games folder. Inside Keeping the games list is overwritten
            // with XML that cannot be parsed, and Kite must still be listed from the folder.
            Directory.CreateDirectory(Constants.strurDriveGamesFullPath);
            string kite = Path.GetFullPath(Constants.strurDriveGamesFullPath + "Kite.exe");
            TestDrive.Keeping(() =>
            {
                File.WriteAllText(TestDrive.Config("GamesList.xml"), "<games");
                // One byte is enough for the file to exist. It is deleted in finally while still
                // inside Keeping.
                File.WriteAllBytes(kite, new byte[] { 1 });
                try
                {
                    LocalizationWrapper.InitialUrDrive();
                    UPanelGames games = new UPanelGames();
                    using (Form form = Screens.Show(games))
                    {
                        UListView list = Screens.Find<UListView>(games, "_uListView");
                        Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return Screens.Item(list, "Kite") != null; }, 30000));
                    }
                }
                finally
                {
                    File.Delete(kite);
                }
            }, TestDrive.Config("AppConfig.xml"), TestDrive.Config("GamesList.xml"));
        }
    }

    public class SettingsScreenTests
    {
        [Fact]
        public void AChosenLanguageIsSavedInTheSettingsFile()
        {
            // These French resources carry only the General title.
            string french = TestDrive.Config("Resource_fr.resources");
            using (ResourceWriter writer = new ResourceWriter(french))
            {
                writer.AddResource("SETTINGS_GENERAL_TITLE", "Général");
            }
            TestDrive.Keeping(() =>
            {
                LocalizationWrapper.InitialUrDrive();
                LocalizationWrapper.InitResManagerByLocLanguageCode(true);
                _UPanelSettings settings = new _UPanelSettings();
                using (Form form = Screens.Show(settings))
                {
                    UComboBox languages = Screens.Find<UComboBox>(settings, "_comboLanguage");
                    Assert.Equal("English", languages.Text);

                    Ui.Click(languages, new Point(20, 10));
                    Item frenchItem = languages.FindForm().Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<Item>()).Single(i => i.Text == "Français (French)");
                    Ui.Click(frenchItem, new Point(5, 5));

                    // The choice is checked in the saved AppConfig.xml on disk, not just in
                    // memory. The General panel's header is reloaded in French.
                    Assert.Contains("<LanguageCode>fr</LanguageCode>", File.ReadAllText(TestDrive.Config("AppConfig.xml")));
                    Assert.Equal("Général", Screens.Find<UdSettingBackGroudPanel>(settings, "_panelGeneral").HeaderText);
                }
            }, TestDrive.Config("AppConfig.xml"));
            File.Delete(french);
            LocalizationWrapper.InitialUrDrive();
        }

        [Fact]
        public void UninstallsYesStartsTheUninstaller()
        {
            // The uninstaller's log sits beside it with a .log extension. Any old log is deleted
            // first, so the wait below passes only on a new run.
            string log = Path.ChangeExtension(Constants.strunInstallurDrive, ".log");
            File.Delete(log);
            LocalizationWrapper.InitialUrDrive();
            _UPanelSettings settings = new _UPanelSettings();
            using (Form form = Screens.Show(settings))
            using (Timer answer = new Timer { Interval = 100 })
            {
                // A Forms timer ticks on the UI thread, so it can answer the question dialog with
                // Yes while the click below is still running.
                answer.Tick += delegate
                {
                    frmSysQuestion question = Application.OpenForms.OfType<frmSysQuestion>().FirstOrDefault();
                    if (question != null) question.DialogResult = DialogResult.Yes;
                };
                answer.Start();
                // The program then exits: the first window asked to close holds the exit back, so
                // that the windows of the other tests in this process stay.
                Form[] windows = Application.OpenForms.Cast<Form>().ToArray();
                // Only closes asked for by Application.Exit are cancelled. The handler is taken
                // off the same windows once the click returns.
                FormClosingEventHandler stay = (s, e) => e.Cancel = e.CloseReason == CloseReason.ApplicationExitCall;
                foreach (Form window in windows) window.FormClosing += stay;
                Ui.Click(Screens.Find<UdButton>(settings, "_butUninstaller"), new Point(5, 5));
                foreach (Form window in windows) window.FormClosing -= stay;
            }
            // The settings give the uninstaller no arguments: it records an empty line.
            Assert.True(TestDrive.WaitFor(() => File.Exists(log) && File.ReadAllText(log) == Environment.NewLine));
            // Removed so a later run starts without a log.
            File.Delete(log);
        }
    }

    public class MyAccountScreenTests
    {
        [Fact]
        public void MyAccountShowsTheAccountSignedIn()
        {
            TestDrive.Keeping(() =>
            {
                LocalizationWrapper.InitialUrDrive();
                XMLHelper.InitialUrDriveByConfig();
                // A fresh user is set before the screen is built, and again at the end, so later
                // tests do not see this account.
                AppCommon.currentUrFoozUser = new UrFoozUser();
                UPanelMyAccount account = new UPanelMyAccount();
                // The local server answers the sign-up and login calls. The usings dispose the
                // form first, so the server stays up until after the form is gone.
                using (TestDrive.StartServer(TestDrive.NewTempFolder()))
                using (Form form = Screens.Show(account))
                {
                    Assert.True(Screens.Find<UdButton>(account, "_butSignIn").Visible);
                    UrDriveUrFoozClient client = UrDriveCommon.urDriveWebClient;
                    bool signedUp = false;
                    // Sign-up completes asynchronously; the handler stores the success it reports.
                    client.UrDriveSignUpCompleted += (ok, error) => signedUp = ok;
                    client.UrFoozSignUp("Ann", "Lee", "ann@example.com", "s3cret", "");
                    Assert.True(TestDrive.WaitFor(() => signedUp, 15000));

                    // Login is started with no callback; the screen's email label and its buttons
                    // show when it has taken effect.
                    client.UrFoozLogin("ann@example.com", "s3cret");

                    Label email = Screens.Find<Label>(account, "_lbEmail");
                    Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return email.Text == "ann@example.com"; }, 15000));
                    Assert.True(Screens.Find<UdButton>(account, "_butSignOut").Visible);
                    Assert.False(Screens.Find<UdButton>(account, "_butSignIn").Visible);
                }
                AppCommon.currentUrFoozUser = new UrFoozUser();
            }, TestDrive.Config("AppConfig.xml"));
        }
    }

    public class AppStoreScreenTests
    {
        [Fact]
        public void TheAppStoreOpensItsHomePageFromTheSettings()
        {
            TestDrive.Keeping(() =>
            {
                // No form is used here. The store is Init'd and its connection check called
                // directly, which navigates the watched browser to the store's home page under the
                // server address.
                XMLHelper.InitialUrDriveByConfig();
                UAppStore store = new UAppStore();
                Screens.BrowserEngine engine = Screens.BrowserEngine.Watch(store.Controls.OfType<UBrowser>().Single().GetBrowser());
                store.Init(AppCommon.mAppLevelMessenger);

                store.CheckInternetConnectionWhenActiving();

                Assert.Equal(new[] { TestDrive.ServerUrl + "asweb/web/home.do" }, engine.Addresses.ToArray());
            }, TestDrive.Config("AppConfig.xml"));
        }
    }

    public class HelpScreenTests
    {
        [Fact]
        public void HelpListsTheUserGuideAndShowsAChosenPage()
        {
            TestDrive.Keeping(() =>
            {
                LocalizationWrapper.InitialUrDrive();
                UPanelHelp help = new UPanelHelp();
                Screens.BrowserEngine engine = Screens.BrowserEngine.Watch(Screens.Find<UBrowser>(help, "_webBrowser").GetBrowser());
                using (Form form = Screens.Show(help))
                {
                    ListBox topics = Screens.Find<ListBox>(help, "_lstTopics");
                    // The topics are the guide's two pages, in this order.
                    Assert.Equal(new[] { "Getting started", "My Files" }, topics.Items.Cast<object>().Select(t => t.ToString()).ToArray());

                    // Selecting index 1 opens the English My Files page. Only the last address is
                    // checked, since the selection's navigation comes after any made while the
                    // screen was being shown.
                    topics.SelectedIndex = 1;

                    Assert.EndsWith("/Resources/UserGuide/en/My Files.htm", engine.Addresses.Last());
                }
            }, TestDrive.Config("AppConfig.xml"));
        }
    }
}
