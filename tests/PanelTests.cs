/*
 * Drives the program's screens on a real form and checks what each one shows and which messenger
 * messages it sends. Screens puts a panel on a form in the program's order, finds controls by
 * name, turns list items into click points and double-clicks them. Listener records messages sent
 * through AppCommon.mAppLevelMessenger, and BrowserEngine puts a proxy in place of a WebBrowser's
 * host so the addresses a panel navigates to can be read back. Most tests run inside
 * TestDrive.Keeping, handed the config files they use, and poll with Application.DoEvents while
 * lists and trees fill in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using urDrive.Business;
using urDrive.Components;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;
using urDrive.WindowsFormsControlLibrary.ComboBoxView;
using urDrive.WindowsFormsControlLibrary.SildeShow;
using Xunit;

namespace urDrive.Tests
{
    /// <summary>
    /// Shows the screens as AppUIMgr.ShowPanel does, and hears the program's messages.
    /// </summary>
    public static class Screens
    {
        /// <summary>
        /// Starts as the program does (settings, captions), then puts the panel on a form: Init with
        /// the program's messenger, added to the main table, laid out, activated.
        /// </summary>
        public static Form Show(UAppPanelBase panel)
        {
            // The order follows the summary: Init before the panel joins the form, layout before
            // showing, Activate only once the form is shown. DoEvents then runs the queued layout
            // and paint messages before the caller looks at any control.
            Form form = new Ui.TestForm { ClientSize = new Size(800, 530) };
            panel.Init(AppCommon.mAppLevelMessenger);
            form.Controls.Add(panel);
            panel.AdjustLayout();
            form.Show();
            panel.Activate();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// A double-click on the list's named item, as the toolkit hands it on.
        /// </summary>
        public static void DoubleClick(UListView list, string name)
        {
            // Row returns only once every row sits where the list says it is, so the click and the
            // two messages sent after it all land on the named item at the same point.
            UListViewPanel panel = list.GetUListViewPanel();
            Point p = Row(list, name);
            Ui.Click(panel, p);
            Ui.Send(panel, 0x0203, 1, p);
            Ui.Send(panel, Ui.WM_LBUTTONUP, 0, p);
        }

        /// <summary>
        /// A point on the named item's row. The list lays out its rows on its source's thread, after
        /// the source has changed, so this waits until the list finds each item of its source at
        /// that item's own row: an item that has just come in may still move the others down.
        /// </summary>
        public static Point Row(UListView list, string name)
        {
            // WaitFor keeps calling the lambda, pumping messages each time, and returns whether it
            // ever saw true. The item name is the assertion's message, so a timeout says which row
            // never settled.
            UListViewPanel panel = list.GetUListViewPanel();
            Assert.True(TestDrive.WaitFor(() =>
            {
                Application.DoEvents();
                // Every item of the source must map back to itself through GetItemByPosition at
                // its own At point. A single mismatch means rows are still being placed, so the
                // loop tries again.
                return Item(list, name) != null && list.ViewSource.GetAllItems().All(i => panel.GetItemByPosition(At(i)) == i);
            }), name);
            return At(Item(list, name));
        }

        private static Point At(ViewItemBase item)
        {
            // The point is 40 pixels in from the item's left edge and halfway down its height. For
            // Left 10, Top 100 and Bottom 130 that gives (50, 115).
            return new Point(item.Left + 40, (item.Top + item.Bottom) / 2);
        }

        public static ViewItemBase Item(UListView list, string name)
        {
            // Matches on the Name column's text. It gives null when no item has the name, and
            // SingleOrDefault throws if two items share it.
            return list.ViewSource.GetAllItems().SingleOrDefault(i => i.GetProperty((int)ViewItemColumnKey.Name) == name);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches the whole control tree under parent by Name. Single throws unless exactly
            // one control matches, and the cast throws if that control is of another type, so a
            // renamed control fails the test at once.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Records the messages of the names it is registered for, with their arguments.
        /// </summary>
        public class Listener : IColleague
        {
            /// <summary>
            /// Messages are kept in arrival order, with the message name as key and the argument
            /// exactly as sent as value. Senders that pass several arguments hand over an object[],
            /// which the tests cast back.
            /// </summary>
            public readonly List<KeyValuePair<string, object>> Heard = new List<KeyValuePair<string, object>>();

            public Listener(params string[] messages)
            {
                // Registers in the constructor, so the listener hears from the moment it is made.
                // No code here unregisters it from the shared messenger.
                AppCommon.mAppLevelMessenger.Register(this, messages);
            }

            public void OnMessageNotification(string message, object args)
            {
                Heard.Add(new KeyValuePair<string, object>(message, args));
            }
        }

        /// <summary>
        /// Mono's WebBrowser has no engine here and keeps no address: this takes the engine's
        /// place in the browser and records the addresses the browser is sent to.
        /// </summary>
        public class BrowserEngine : RealProxy
        {
            /// <summary>
            /// The inner navigation engine takes over its owner's list, so Go calls made through
            /// either proxy land in one list.
            /// </summary>
            public readonly List<string> Addresses = new List<string>();
            /// <summary>
            /// This is the transparent proxy handed back for get_Navigation. Only the outer engine
            /// has one; the inner engine holds null, which stops the construction after one level.
            /// </summary>
            readonly object navigation;

            BrowserEngine(Type type, BrowserEngine owner) : base(type)
            {
                // With no owner, a second engine is built over the INavigation interface from the
                // same assembly as the host type, passing itself as owner.
                navigation = owner == null ? new BrowserEngine(type.Assembly.GetType("Mono.WebBrowser.DOM.INavigation"), this).GetTransparentProxy() : null;
                if (owner != null) Addresses = owner.Addresses;
            }

            public static BrowserEngine Watch(WebBrowser browser)
            {
                // Reads the private webHost field by reflection, builds a proxy for the field's
                // declared type and stores it back. Every later call the browser makes to its host
                // then reaches Invoke. Addresses navigated before Watch runs are not recorded, so
                // tests call it before the panel is shown.
                FieldInfo host = typeof(WebBrowserBase).GetField("webHost", BindingFlags.Instance | BindingFlags.NonPublic);
                BrowserEngine engine = new BrowserEngine(host.FieldType, null);
                host.SetValue(browser, engine.GetTransparentProxy());
                return engine;
            }

            public override IMessage Invoke(IMessage msg)
            {
                // Every call is answered without doing any work. get_Navigation hands out the
                // inner proxy so navigation goes through it, and Go records its first argument as
                // the address.
                IMethodCallMessage call = (IMethodCallMessage)msg;
                Type returns = ((MethodInfo)call.MethodBase).ReturnType;
                // Value-typed returns get their default and everything else gets null: a bool call
                // returns false, an int call 0, and a void or object call null.
                object result = returns.IsValueType && returns != typeof(void) ? Activator.CreateInstance(returns) : null;
                if (call.MethodName == "get_Navigation") result = navigation;
                if (call.MethodName == "Go") Addresses.Add((string)call.Args[0]);
                // A ReturnMessage with no out arguments completes the call for the caller.
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }

    public class WelcomeTests
    {
        [Fact]
        public void ChoosingALanguageShowsTheWelcomeInIt()
        {
            // Writes a French resource file holding three keys before Keeping runs, so switching
            // language has captions to load. The file is deleted, and localization rebuilt, after
            // Keeping ends.
            string french = TestDrive.Config("Resource_fr.resources");
            using (ResourceWriter writer = new ResourceWriter(french))
            {
                writer.AddResource("WELCOME_STARTE", "Commencer");
                writer.AddResource("WELCOME_MORE", "En savoir plus");
                writer.AddResource("URDRIVE_WELCOMEPANEL_BACKUP_LABEL", "Sauvegarde");
            }
            TestDrive.Keeping(() =>
            {
                LocalizationWrapper.InitialUrDrive();
                // Resources are set up before the panel is built, so its captions start in
                // English, as the first asserts check.
                LocalizationWrapper.InitResManagerByLocLanguageCode(true);
                UPanelWelcome welcome = new UPanelWelcome();
                using (Form form = Screens.Show(welcome))
                {
                    UPreviewContent preview = Screens.Find<UPreviewContent>(welcome, "uPreviewContent1");
                    UComboBox languages = Screens.Find<UComboBox>(welcome, "udLanagelist");
                    Assert.Equal("English", languages.Text);
                    Assert.Equal("Get started", preview.butStarted.Text);

                    // Clicking the combo opens its drop-down as a Panel on the form holding Item
                    // controls. The French entry is then picked by its visible text.
                    Ui.Click(languages, new Point(20, 10));
                    Item frenchItem = form.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<Item>()).Single(i => i.Text == "Français (French)");
                    Ui.Click(frenchItem, new Point(5, 5));

                    // Picking the item both stores the code in the shared config data and reloads
                    // the captions from the file written above.
                    Assert.Equal("fr", AppCommon.DataPool.AppConfigData.LanguageCode);
                    Assert.Equal("Commencer", preview.butStarted.Text);
                    Assert.Equal("En savoir plus", Screens.Find<Label>(welcome, "lbLearnMore").Text);
                }
            }, TestDrive.Config("AppConfig.xml"));
            File.Delete(french);
            // Runs after the French file is gone, so later tests get English resources again.
            LocalizationWrapper.InitialUrDrive();
        }
    }

    public class LicenceTests
    {
        [Fact]
        public void NextSendsTheChoiceOfAcceptOrDecline()
        {
            TestDrive.Keeping(() =>
            {
                LocalizationWrapper.InitialUrDrive();
                UPanelEULA eula = new UPanelEULA();
                // Loads the English agreement from the program's EULA folder; the viewer's first
                // child carries its text.
                eula.SetEULADocumentation(Constants.strEULAFullpath + "en\\EULA.rtf");
                // Registered before Show, so messages sent while the panel starts are heard too.
                Screens.Listener host = new Screens.Listener("URDRIVE_EULA_NEXTCLICKED", "URDRIVE_EULA_BACKCLICKED");
                using (Form form = Screens.Show(eula))
                {
                    Assert.Contains("End User License Agreement", Screens.Find<UdPlainTextViewer>(eula, "udPlainTextViewer1").Controls[0].Text);
                    Control next = Screens.Find<UdButtonImgBg>(eula, "udButtonImgBg2").pictureBox_mid;

                    // Next is clicked with the default choice, then DecC is picked and Next
                    // clicked again, then Back. Each Next sends the radio choice as the first
                    // element of an object[].
                    Ui.Click(next, new Point(5, 5));
                    Ui.Click(Screens.Find<RadioButton>(eula, "radioButDecC"), new Point(5, 5));
                    Ui.Click(next, new Point(5, 5));
                    Ui.Click(Screens.Find<UdButtonImgBg>(eula, "udButtonImgBg1").pictureBox_mid, new Point(5, 5));

                    Assert.Equal(new[] { "URDRIVE_EULA_NEXTCLICKED", "URDRIVE_EULA_NEXTCLICKED", "URDRIVE_EULA_BACKCLICKED" }, host.Heard.Select(h => h.Key).ToArray());
                    Assert.Equal(EULARadioButtonSelect.Acc, ((object[])host.Heard[0].Value)[0]);
                    Assert.Equal(EULARadioButtonSelect.DecC, ((object[])host.Heard[1].Value)[0]);
                }
            }, TestDrive.Config("AppConfig.xml"));
        }
    }

    public class NortonOfferTests
    {
        [Fact]
        public void AcceptSendsWhetherNortonIsIncludedAndBackGoesBack()
        {
            TestDrive.Keeping(() =>
            {
                LocalizationWrapper.InitialUrDrive();
                UPanelNorton norton = new UPanelNorton();
                Screens.Listener host = new Screens.Listener(CrossModuleMessages.URDRIVE_EULA_NORTONCLICK, CrossModuleMessages.URDRIVE_EULA_NORTON_BACKCLICKED);
                using (Form form = Screens.Show(norton))
                {
                    Assert.Equal("Free! Norton PC Checkup", Screens.Find<Label>(norton, "label1").Text);
                    Control accept = Screens.Find<UdButtonImgBg>(norton, "udButtonImgBg2").pictureBox_mid;
                    CheckBox include = Screens.Find<CheckBox>(norton, "checkBoxIncludeNorton");

                    // Checked is set in code first, so the real click below turns it off again.
                    // The two Accept clicks therefore send Accept and then Decline.
                    include.Checked = true;
                    Ui.Click(accept, new Point(5, 5));
                    Ui.Click(include, new Point(5, 5));
                    Ui.Click(accept, new Point(5, 5));
                    Ui.Click(Screens.Find<UdButtonImgBg>(norton, "udButtonImgBg1").pictureBox_mid, new Point(5, 5));

                    Assert.Equal(new[] { CrossModuleMessages.URDRIVE_EULA_NORTONCLICK, CrossModuleMessages.URDRIVE_EULA_NORTONCLICK, CrossModuleMessages.URDRIVE_EULA_NORTON_BACKCLICKED }, host.Heard.Select(h => h.Key).ToArray());
                    Assert.Equal(EULANortonButtonSelect.Accept, ((object[])host.Heard[0].Value)[0]);
                    Assert.Equal(EULANortonButtonSelect.Decline, ((object[])host.Heard[1].Value)[0]);
                }
            }, TestDrive.Config("AppConfig.xml"));
        }
    }

    public class AntiVirusTests
    {
        [Fact]
        public void TheAntiVirusPageOpensInTheLanguageAndEntersTheHistory()
        {
            TestDrive.Keeping(() =>
            {
                LocalizationWrapper.InitialUrDrive();
                UPanelAnti_Virus antiVirus = new UPanelAnti_Virus();
                // The host is replaced before Show, so the navigation made when the panel
                // activates is recorded.
                Screens.BrowserEngine engine = Screens.BrowserEngine.Watch(Screens.Find<UBrowser>(antiVirus, "_webBrowser").GetBrowser());
                List<object> history = new List<object>();
                // Only entries for AppPanel.magic_disc_download are kept. OnWriteHistory is a
                // static event, so the handler is removed in finally and cannot outlive the test.
                UAppPanelBase.DelegateWriteHistory record = (panel, args) => { if (panel == AppPanel.magic_disc_download) history.Add(args); };
                UAppPanelBase.OnWriteHistory += record;
                try
                {
                    using (Form form = Screens.Show(antiVirus))
                    {
                        // The navigation may come after Show returns, so this waits for the first
                        // address. Exactly one address must then be present, carrying the config's
                        // English language code.
                        Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return engine.Addresses.Count > 0; }));
                        Assert.Equal(new[] { "http://us.norton.com/nortonlive/urdrive/index.jsp?lg=en" }, engine.Addresses.ToArray());
                        // The history keeps an entry's values as object[].
                        Assert.IsType<object[]>(history.Single());
                    }
                }
                finally
                {
                    UAppPanelBase.OnWriteHistory -= record;
                }
            }, TestDrive.Config("AppConfig.xml"));
        }
    }

    public class NewsTests
    {
        [Fact]
        public void NewsOpensTheDrivesOwnPageForTheRegion()
        {
            TestDrive.Keeping(() =>
            {
                LocalizationWrapper.InitialUrDrive();
                UPanelNews news = new UPanelNews();
                Screens.BrowserEngine engine = Screens.BrowserEngine.Watch(Screens.Find<UBrowser>(news, "_webBrowser").GetBrowser());
                using (Form form = Screens.Show(news))
                {
                    // The expected address is the full path of the us/default news page under the
                    // news folder, in the form Uri.ToString gives.
                    string page = Path.GetFullPath(Constants.strFennetroNewsFullpath + "us/default/news.htm");
                    Assert.Equal(new[] { new Uri(page).ToString() }, engine.Addresses.ToArray());
                    Assert.Equal("News", Screens.Find<UListViewLabel>(news, "_uHeaderPanelNews").Text);
                }
            }, TestDrive.Config("AppConfig.xml"));
        }
    }

    [Collection("Media drive")]
    public class PhotosScreenTests
    {
        [Fact]
        public void PhotosListsAnAlbumAndADoubleClickStartsTheSlideShowAtThePhoto()
        {
            // PhotosListTests.Album makes a folder holding the three images. The finally block
            // deletes it and resets the single shared ImageDriver and SildeShowControl instances,
            // which would otherwise carry into later tests.
            string album = PhotosListTests.Album("Garden", "Aster.png", "Rose.png", "Tulip.png");
            UPanelPhotos photos = new UPanelPhotos();
            // The form is made inside Keeping but disposed in finally. The shared slide-show
            // control is first taken off its parent, so disposing the form does not dispose that
            // control along with it.
            Form form = null;
            try
            {
                TestDrive.Keeping(() =>
                {
                    form = Screens.Show(photos);
                    UdTreeView tree = Screens.Find<UTreeView>(photos, "_uTreeView").GetTreeView();
                    UListView list = Screens.Find<UListView>(photos, "_uListView");
                    // Selecting the album's node starts the list loading. The list fills in
                    // asynchronously, so this polls until all three items are present.
                    tree.SelectedNode = tree.Nodes.Find("Garden", true).Single();
                    Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return list.ViewSource.GetAllItems().Count == 3 && Screens.Item(list, "Rose.png") != null; }, 75000));
                    Assert.Equal("Garden", list.HeaderText);

                    // The double-click brings up the mini slide-show view and makes the clicked
                    // photo ImageDriver's current image. blnGenerated is polled because the image
                    // finishes being made after the click returns.
                    Screens.DoubleClick(list, "Rose.png");

                    ImageDriver show = ImageDriver.GetInstance();
                    Assert.True(Screens.Find<USildeShowMiniView>(photos, "uSildeShowMiniView1").Visible);
                    Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return show.CurrentImageInstance != null && show.CurrentImageInstance.blnGenerated; }));
                    Assert.Equal(Path.Combine(album, "Rose.png"), show.CurrentImageInstance.FullPath);
                    Assert.NotNull(show.CurrentImageInstance.Backimage);
                }, TestDrive.Config("AppConfig.xml"));
            }
            finally
            {
                if (SildeShowControl.Instance.Parent != null) SildeShowControl.Instance.Parent.Controls.Remove(SildeShowControl.Instance);
                if (form != null) form.Dispose();
                ImageDriver.GetInstance().Dispose();
                Directory.Delete(album, true);
            }
        }
    }

    public class HomePageTests
    {
        [Fact]
        public void ATileRaisesTheClickWithThePanelItShowsAfterTheRowTurns()
        {
            TestDrive.Keeping(() =>
            {
                LocalizationWrapper.InitialUrDrive();
                UPanelHomePage home = new UPanelHomePage();
                List<AppPanel> clicked = new List<AppPanel>();
                home.UNavigationItemMouseClicked += (sender, e) => clicked.Add(e.NavigationItem);
                using (Form form = Screens.Show(home))
                {
                    // This is the row's first tile. The right arrow changes the caption on this
                    // same control, so clicking its picture afterwards reports AppPanel_Browse
                    // rather than the first page's panel.
                    UdNavigationPanel first = (UdNavigationPanel)Screens.Find<UdFlowLayoutPanelLight>(home, "udFlowLayoutPanelLight1").Controls[0];
                    Assert.Equal("Anti-virus", first.NavigationCaption);

                    Ui.Click(Screens.Find<UdRightArrow>(home, "udRightArrow"), new Point(5, 5));
                    Assert.Equal("Browse", first.NavigationCaption);
                    Ui.Click(first.Controls.OfType<PictureBox>().Single(), new Point(10, 10));

                    Assert.Equal(new[] { AppPanel.AppPanel_Browse }, clicked.ToArray());
                }
            }, TestDrive.Config("AppConfig.xml"));
        }

        [Fact]
        public void TheAntiVirusRollOverShowsOnArrivalAndItsLinkTurnsRollOversOff()
        {
            TestDrive.Keeping(() =>
            {
                LocalizationWrapper.InitialUrDrive();
                UPanelHomePage home = new UPanelHomePage();
                // Hears the message the roll-over link sends. A settings screen is Init'd on the
                // same messenger, so it can untick its check box when the message arrives.
                Screens.Listener settings = new Screens.Listener("URDRIVE_APPSETTING_ROLLBACK");
                _UPanelSettings settingsScreen = new _UPanelSettings();
                settingsScreen.Init(AppCommon.mAppLevelMessenger);
                using (Form form = Screens.Show(home))
                {
                    UdRollOver rollOver = null;
                    // The roll-over is a separate form, found among the open forms once one is
                    // visible. It appears on arrival without any hover.
                    Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); rollOver = Application.OpenForms.OfType<UdRollOver>().FirstOrDefault(f => f.Visible); return rollOver != null; }));
                    Assert.Equal("Anti-virus", rollOver.MainTitle);

                    // Turning roll-overs off hides this one, stores "False" in the config data and
                    // sends the settings message with false as its first argument.
                    Ui.Click(Screens.Find<LinkLabel>(rollOver, "lnkTurnOff"), new Point(5, 5));

                    Assert.False(rollOver.Visible);
                    Assert.Equal("False", AppCommon.DataPool.AppConfigData.RollOverSetting);
                    Assert.Equal(false, ((object[])settings.Heard.Single().Value)[0]);
                    Assert.False(Screens.Find<CheckBox>(settingsScreen, "_chkRollOver").Checked);
                }
                // The Settings screen saved the choice: the next start reads it back.
                AppCommon.DataPool.AppConfigData.RollOverSetting = "True";
                // Setting True in memory and then re-reading the config shows that the "False"
                // came from the saved file.
                XMLHelper.InitialUrDriveByConfig();
                Assert.Equal("False", AppCommon.DataPool.AppConfigData.RollOverSetting);
            }, TestDrive.Config("AppConfig.xml"));
        }

        [Fact]
        public void AFavoriteFolderOpensInMyFiles()
        {
            // The folder sits in the favourites location and is removed in finally, even if the
            // test fails.
            string folder = Path.Combine(Constants.strurDriveFavoritesFullPath, "Work");
            Directory.CreateDirectory(folder);
            try
            {
                TestDrive.Keeping(() =>
                {
                    LocalizationWrapper.InitialUrDrive();
                    UPanelHomePage home = new UPanelHomePage();
                    Screens.Listener host = new Screens.Listener(CrossModuleMessages.URDRIVE_FAVORIATES_NAVIGATINGTOMYFILES);
                    using (Form form = Screens.Show(home))
                    {
                        UListView favorites = Screens.Find<UListView>(Screens.Find<UFavorites>(home, "uFavorites1"), "_uListView");
                        Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return Screens.Item(favorites, "Work") != null; }));
                        // RenderItems lays the rows out before the double-click looks up the point
                        // on Work.
                        favorites.GetUListViewPanel().RenderItems();

                        Screens.DoubleClick(favorites, "Work");

                        // This message's value is the folder's full path as a plain string, not an
                        // object[].
                        Assert.Equal(folder, (string)host.Heard.Single().Value);
                    }
                }, TestDrive.Config("AppConfig.xml"));
            }
            finally
            {
                Directory.Delete(folder);
            }
        }
    }

    [Collection("Media drive")]
    public class MusicScreenTests
    {
        [Fact]
        public void MusicShowsTheLibraryAPlaylistAndTheDownloads()
        {
            TestDrive.Keeping(() =>
            {
                LocalizationWrapper.InitialUrDrive();
                UPanelMusic music = new UPanelMusic();
                using (Form form = Screens.Show(music))
                {
                    UdTreeView tree = Screens.Find<UTreeView>(music, "_treeView").GetTreeView();
                    UListView songs = Screens.Find<UListView>(music, "_uListView");
                    UListView downloads = Screens.Find<UListView>(music, "uDownloadListView");
                    // The library view lists slow.mp3 from the test drive once its scan ends.
                    Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return Screens.Item(songs, "slow.mp3") != null; }, 75000));
                    Assert.True(songs.Visible);

                    // The Downloads node swaps the song list for the downloads list; a playlist
                    // node swaps it back.
                    tree.SelectedNode = tree.Nodes.Find("Downloads", true).Single();
                    Assert.True(downloads.Visible && downloads.IsDownloadingListView);
                    Assert.False(songs.Visible);

                    // Playlist nodes are nested, so the whole tree is walked. The node is picked
                    // by its PlayListItem tag as well as by its text.
                    TreeNode recent = Descendants(tree.Nodes).Single(n => n.Tag is PlayListItem && n.Text == "Recently Played");
                    tree.SelectedNode = recent;
                    Assert.True(songs.Visible);
                    Assert.False(downloads.Visible);
                    Assert.Equal("Recently Played", songs.HeaderText);
                    // The Recently Played list holds no slow.mp3, so the song must leave the list
                    // once the playlist loads.
                    Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return Screens.Item(songs, "slow.mp3") == null; }, 75000));
                }
            }, TestDrive.Config("AppConfig.xml"), TestDrive.Config("MusicLibrary.xml"));
        }

        /// <summary>
        /// Walks depth-first, each parent before its children. For A with children B and C, where B
        /// has a child D, the order is A, B, D, C.
        /// </summary>
        static IEnumerable<TreeNode> Descendants(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in Descendants(node.Nodes)) yield return child;
            }
        }
    }

    [Collection("Media drive")]
    public class VideosScreenTests
    {
        [Fact]
        public void VideosListsTheDrivesVideosAndHearsItsMessagesOnceHoweverOftenShown()
        {
            TestDrive.Keeping(() =>
            {
                LocalizationWrapper.InitialUrDrive();
                UPanelVideos videos = new UPanelVideos();
                using (Form form = Screens.Show(videos))
                {
                    UListView list = Screens.Find<UListView>(videos, "_uListView");
                    Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return Screens.Item(list, "clip.avi") != null; }, 75000));
                    Assert.Equal("All My Videos", list.HeaderText);

                    // AppUIMgr.ShowPanel calls Init each time the screen is shown.
                    videos.Init(AppCommon.mAppLevelMessenger);
                    // With the Init inside Show this makes three calls. The messenger must still
                    // list the panel only once for the play-video message.
                    videos.Init(AppCommon.mAppLevelMessenger);
                    // Reads the messenger's private _internalList, a MultiDictionary keyed by
                    // message name.
                    FieldInfo colleagues = typeof(Messenger).GetField("_internalList", BindingFlags.Instance | BindingFlags.NonPublic);
                    var registered = (MultiDictionary<string, IColleague>)colleagues.GetValue(AppCommon.mAppLevelMessenger);
                    Assert.Equal(1, registered["URDRIVE_MYVIDEOS_PLAYVIDEO"].Count(c => c == videos));
                }
            }, TestDrive.Config("AppConfig.xml"));
        }
    }
}
