/*
 * Covers the settings file, the cross-module messenger and the playlist library, with each
 * file-bound test running inside TestDrive.Keeping with the file it changes. The config tests load
 * settings and captions, save and reload values, and hand the loader a corrupt file together with
 * a corrupt backup. The messenger test registers two listeners for overlapping message names and
 * checks who hears what and in which order. The playlist tests go through
 * PlayListManager.GetInstance, calling it again after changes so that results are read back from
 * MusicLibrary.xml.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using urDrive.Utility;
using Xunit;

namespace urDrive.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void StartLoadsTheSettingsAndTheEnglishCaptions()
        {
            TestDrive.Keeping(() =>
            {
                LocalizationWrapper.InitialUrDrive();

                // One InitialUrDrive call is expected to fill the settings, the English captions
                // and the variable pool together.
                Assert.Equal("en", AppCommon.DataPool.AppConfigData.LanguageCode);
                Assert.Equal("Recently Played", LocalizationWrapper.GetLocalizationText("MYMUSIC_RECENTLY_PLAYED"));
                Assert.Equal("Avatar", AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_AVATAR);
                // The settings point the web services at this machine.
                Assert.StartsWith("http://127.0.0.1:", Constants.FEEDBACK_URL);
                // An empty UUID gets a new one, written back to the file.
                string uuid = AppCommon.DataPool.AppConfigData.UUID;
                // The new UUID has 32 characters, and the same text must also appear in the file
                // on disk.
                Assert.Equal(32, uuid.Length);
                Assert.Contains(uuid, File.ReadAllText(TestDrive.Config("AppConfig.xml")));
            }, TestDrive.Config("AppConfig.xml"));
        }

        [Fact]
        public void SavedSettingsAreReadBackAtTheNextStart()
        {
            TestDrive.Keeping(() =>
            {
                XMLHelper.InitialUrDriveByConfig();
                AppCommon.DataPool.AppConfigData.MP3PlayerVolume = 77;
                AppCommon.DataPool.AppConfigData.userUpdateChoose = "Days30";
                Mp3PlayerInfo.GetInstance().SetLoopingMode(Mp3LoopingMode.One);
                // The save happens before the in-memory values are overwritten, so the asserts
                // below can tell values reloaded from the file apart from leftover state.
                XMLHelper.SaveAppConfig();

                AppCommon.DataPool.AppConfigData.MP3PlayerVolume = 0;
                AppCommon.DataPool.AppConfigData.userUpdateChoose = "None";
                Mp3PlayerInfo.GetInstance().SetLoopingMode(Mp3LoopingMode.Inactivated);
                XMLHelper.InitialUrDriveByConfig();

                Assert.Equal(77, AppCommon.DataPool.AppConfigData.MP3PlayerVolume);
                Assert.Equal("Days30", AppCommon.DataPool.AppConfigData.userUpdateChoose);
                Assert.Equal(Mp3LoopingMode.One, Mp3PlayerInfo.GetInstance().GetLoopingMode());
            }, TestDrive.Config("AppConfig.xml"));
        }

        [Fact]
        public void ACorruptSettingsFileIsReplacedByItsBackupOnce()
        {
            // Resolved outside the lambda, so the same path is both corrupted and passed to
            // Keeping.
            string config = TestDrive.Config("AppConfig.xml");
            string backup = Constants.strAppConfigBackupFullPath;
            TestDrive.Keeping(() =>
            {
                File.WriteAllText(config, "<not xml");
                // The backup is a copy of the corrupt file, which leaves the loader no good copy
                // to fall back on.
                File.Copy(config, backup, true);
                // A marker set before loading; it survives only if the failed load leaves the
                // settings alone.
                AppCommon.DataPool.AppConfigData.Region = "kept";

                // Both copies are corrupt: the start goes on with what it has.
                XMLHelper.InitialUrDriveByConfig();

                Assert.Equal("kept", AppCommon.DataPool.AppConfigData.Region);
                // The backup is deleted so it cannot reach later tests.
                File.Delete(backup);
            }, config);
            // Replaces the marker Region, so later tests in the same process do not see it.
            AppCommon.DataPool.AppConfigData.Region = "us";
        }
    }

    public class MessengerTests
    {
        /// <summary>
        /// Records each notification as message:args in the order it arrives.
        /// </summary>
        class Listener : IColleague
        {
            public List<string> Heard = new List<string>();
            public void OnMessageNotification(string message, object args) { Heard.Add(message + ":" + args); }
        }

        [Fact]
        public void AMessageReachesOnlyTheColleaguesRegisteredForIt()
        {
            Messenger messenger = new Messenger();
            Listener music = new Listener(), photos = new Listener();
            messenger.Register(music, new[] { CrossModuleMessages.URDRIVE_CHANGEMODULE, "Play" });
            messenger.Register(photos, new[] { CrossModuleMessages.URDRIVE_CHANGEMODULE });

            // Play goes only to music, the module change goes to both, and Nobody has no
            // registrant and must reach no one.
            messenger.NotifyColleagues("Play", 1);
            messenger.NotifyColleagues(CrossModuleMessages.URDRIVE_CHANGEMODULE, 2);
            messenger.NotifyColleagues("Nobody", 3);

            // The order matters: music hears Play first because it was sent first.
            Assert.Equal(new[] { "Play:1", CrossModuleMessages.URDRIVE_CHANGEMODULE + ":2" }, music.Heard);
            Assert.Equal(new[] { CrossModuleMessages.URDRIVE_CHANGEMODULE + ":2" }, photos.Heard);
        }
    }

    public class PlayListTests
    {
        /// <summary>
        /// Builds a minimal song whose path is a backslash, the name and .mp3; for example, one
        /// gives \one.mp3.
        /// </summary>
        static MusicItem Song(string name)
        {
            MusicItem item = new MusicItem();
            item.MusicName = name;
            item.FullPath = @"\" + name + ".mp3";
            return item;
        }

        [Fact]
        public void APlaylistIsCreatedFilledRenamedAndDeletedInTheLibraryFile()
        {
            TestDrive.Keeping(() =>
            {
                PlayListManager manager = PlayListManager.GetInstance();
                // One past the current maximum index, so the new list does not clash with one
                // already in the file.
                PlayListItem list = new PlayListItem { PlayListName = "Road", PlayListIndex = manager.GetMaxPlayListIndex() + 1 };
                manager.AddPlayList(list);
                manager.AddMusicInPlayList(list, Song("one"));
                manager.AddMusicInPlayList(list, Song("two"));
                // The rename comes after the songs are added, so they must follow the list to its
                // new name.
                manager.RenamePlayList(list, "Trip");

                // A new instance reads the file again.
                manager = PlayListManager.GetInstance();
                PlayListItem renamed = manager.GetPlayListEntry().Single(p => p.PlayListName == "Trip");
                Assert.Equal(new[] { "one", "two" }, manager.GetMusicEntryFromPlayList(renamed).Select(m => m.MusicName));

                manager.DeletePlayList(renamed);
                // The check uses a further fresh instance, so the deletion must have reached the
                // file.
                Assert.DoesNotContain(PlayListManager.GetInstance().GetPlayListEntry(), p => p.PlayListName == "Trip");
            }, TestDrive.Config("MusicLibrary.xml"));
        }

        [Fact]
        public void RecentlyPlayedMovesASongToTheFrontEvenWhenAnotherListHoldsIt()
        {
            TestDrive.Keeping(() =>
            {
                PlayListManager manager = PlayListManager.GetInstance();
                // A user list with index 1, which is saved after the recently-played list.
                PlayListItem user = new PlayListItem { PlayListName = "Mine", PlayListIndex = 1 };
                manager.AddPlayList(user);
                manager.AddMusicInPlayList(user, Song("b"));
                // The user's list now stands after "Recently Played"; move it before.
                XmlDocument doc = new XmlDocument();
                doc.Load(TestDrive.Config("MusicLibrary.xml"));
                // PrependChild moves the root's last child, the list just added, so it becomes the
                // first child.
                doc.DocumentElement.PrependChild(doc.DocumentElement.LastChild);
                doc.Save(TestDrive.Config("MusicLibrary.xml"));

                manager = PlayListManager.GetInstance();
                // The sequence b, a, b must move the second b to the front rather than add it
                // again, leaving b then a, even though Mine also holds b and now comes first.
                manager.AddMusicToRecentPlaylist(Song("b"));
                manager.AddMusicToRecentPlaylist(Song("a"));
                manager.AddMusicToRecentPlaylist(Song("b"));

                // The recently-played list is found by its index of -1 rather than by name.
                PlayListItem recent = manager.GetPlayListEntry().Single(p => p.PlayListIndex == -1);
                Assert.Equal(new[] { "b", "a" }, PlayListManager.GetInstance().GetMusicEntryFromPlayList(recent).Select(m => m.MusicName));
            }, TestDrive.Config("MusicLibrary.xml"));
        }
    }
}
