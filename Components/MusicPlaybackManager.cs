/*
 * A single shared manager sits between the music list view, the saved playlist view sources and
 * the mp3 player. It reaches the player only through messages on AppCommon.mAppLevelMessenger.
 * Saving a playlist makes it the visible one, and VisiblePlaylistPlayed promotes the visible
 * playlist to active. The next, previous and selection methods then work on the active playlist,
 * honoring the shuffle and looping modes read from Mp3PlayerInfo and skipping entries whose file
 * is gone. Nearly every method swallows exceptions and falls back to null, false or no action.
 */
using System;
using System.IO;
using System.Collections.Generic;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
    public class MusicPlaybackManager
    {
        /// <summary>
        /// Always returns the one instance built by the static field initializer; the private
        /// constructor prevents any other instance.
        /// </summary>
        public static MusicPlaybackManager GetInstance()
        {
            return _theInstance;
        }
        private MusicPlaybackManager()
        {
        }

        public static string MainPlaylist = "urDrive main system music playlist 1234567890";

        /// <summary>
        /// Must be assigned by the owner before PlaySong or OnFileDelete runs. Both call it without
        /// a null check, so if it is unset PlaySong stops at that call and sends no player message.
        /// </summary>
        public UListView MusicListView;
        /// <summary>
        /// Keys are composed playlist names (name, filter mode text and category member). A key
        /// maps to at most one view source.
        /// </summary>
        protected SortedDictionary<string, ViewSourceBase> _playlistsDictionary = new SortedDictionary<string, ViewSourceBase>();
        /// <summary>
        /// Name of the playlist most recently saved through SavePlaylistData.
        /// </summary>
        protected string _sVisiblePlaylist = string.Empty;
        /// <summary>
        /// Name of the playlist the player draws songs from; only VisiblePlaylistPlayed assigns it.
        /// </summary>
        protected string _sActivePlaylistName = string.Empty;
        protected static MusicPlaybackManager _theInstance = new MusicPlaybackManager();

        /// <summary>
        /// Makes ItemToPlay the playlist's only selected item, scrolls the list view to it, and
        /// then sends its details to the player under "URDRIVE_NOTIFY_MP3PLAYER". A null input or a
        /// null item does nothing.
        /// </summary>
        public void PlaySong(MusicPlaybackRequiredInput musicPlaybackInput)
        {
            try
            {
                if (musicPlaybackInput != null
                    && musicPlaybackInput.ItemToPlay != null)
                {

                    if (musicPlaybackInput.Playlist != null)
                    {
                        musicPlaybackInput.Playlist.ClearAllSelectStatusExcept(musicPlaybackInput.ItemToPlay, true);
                    }

                    MusicListView.MakeItemVisible(musicPlaybackInput.ItemToPlay, true);

                    IMp3PlayerInput mp3PlayerInput = GenerateMp3PlayerRequiredInput(musicPlaybackInput.ItemToPlay);
                    AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_NOTIFY_MP3PLAYER", mp3PlayerInput);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// The reset runs before the request so that player data from an earlier query is cleared
        /// first. IsCurrentSongInSelection and OnFileDelete read Mp3PlayerInfo right after calling
        /// this.
        /// </summary>
        public void QueryMp3PlayerControlStatus()
        {
            try
            {
                Mp3PlayerInfo.GetInstance().Reset();
                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_MP3PLAYER_QUERY_DATA_REQUEST", new object());
            }
            catch
            {
            }
        }
        public void StopMp3Player()
        {
            try
            {
                AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_MP3PLAYER_STOP", new object());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the full path, title, artist, album and time columns of the view item into a new
        /// Mp3PlayerInput. Returns null if musicViewItem is null or any lookup throws.
        /// </summary>
        public IMp3PlayerInput GenerateMp3PlayerRequiredInput(ViewItemBase musicViewItem)
        {
            IMp3PlayerInput mp3PlayerInput = null;
            try
            {
                mp3PlayerInput = new Mp3PlayerInput(musicViewItem.GetProperty((int)ViewItemColumnKey.Str_FullPath), musicViewItem.GetProperty((int)ViewItemColumnKey.Str_Title), musicViewItem.GetProperty((int)ViewItemColumnKey.Artist), musicViewItem.GetProperty((int)ViewItemColumnKey.Str_Album), musicViewItem.GetProperty((int)ViewItemColumnKey.Str_Time));
            }
            catch
            {
            }
            return mp3PlayerInput;
        }

        /// <summary>
        /// Copies the visible playlist's name into the active slot, so later next, previous and
        /// selection-clearing calls work on that playlist.
        /// </summary>
        public void VisiblePlaylistPlayed(string sSongPath)
        {
            try
            {
                _sActivePlaylistName = _sVisiblePlaylist;
            }
            catch
            {
            }
        }
        /// <summary>
        /// True only when an active name exists and equals the visible name, compared
        /// case-sensitively. At startup both names are empty, which gives false.
        /// </summary>
        public bool IsActivePlaylistVisible()
        {
            bool bRet = false;
            try
            {
                bRet = !string.IsNullOrEmpty(_sActivePlaylistName) && (string.Compare(_sActivePlaylistName,_sVisiblePlaylist) == 0);
            }
            catch
            {
            }

            return bRet;
        }
        public void ClearAllSelectStatus()
        {
            try
            {
                // GetPlayListData never returns null. An unknown name gives an empty
                // ViewSourceBase, so this clears nothing rather than skipping.
                ViewSourceBase playlist = GetPlayListData(_sActivePlaylistName);
                if (playlist != null)
                {
                    playlist.ClearAllSelectStatus();
                }
            }
            catch
            {
            }
        }
        public void ClearActivePlaylistItemSelectionExcept(ViewItemBase exceptionItem, bool bExceptionItemStatus)
        {
            try
            {
                ViewSourceBase playlist = GetPlayListData(_sActivePlaylistName);
                if (playlist != null)
                {
                    playlist.ClearAllSelectStatusExcept(exceptionItem, bExceptionItemStatus);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the visible playlist's first selected item, or its first item if none is selected,
        /// and pairs it with that playlist. GetPlayListData never returns null, so only an
        /// exception makes the result null.
        /// </summary>
        public MusicPlaybackRequiredInput GetASongFromVisiblePlaylist()
        {
            MusicPlaybackRequiredInput musicPlaybackRequiredInput = null;
            try
            {
                ViewSourceBase playlist = GetPlayListData(_sVisiblePlaylist);
                if (playlist != null)
                {
                    ViewItemBase selectedMusicViewItem = playlist.GetFirstSelectedItem();

                    if (selectedMusicViewItem == null)
                    {
                        selectedMusicViewItem = playlist.GetFirstItem();
                    }

                    musicPlaybackRequiredInput = new MusicPlaybackRequiredInput(playlist, selectedMusicViewItem);
                }
            }
            catch
            {
            }
            return musicPlaybackRequiredInput;
        }

        /// <summary>
        /// Picks the song before the current one in the active playlist. With shuffle on, a random
        /// item is picked and wrapping is forced on. In LoopSong mode without bForceNextSong, the
        /// same song is picked again with no file check. Otherwise the previous item is picked,
        /// wrapping only in LoopSingPlaylist mode. Returns null for an empty path or on an
        /// exception. Otherwise ItemToPlay may be null when nothing playable is found.
        /// </summary>
        public MusicPlaybackRequiredInput GetPreviousSongInActivePlaylist(string sCurrentPlayingSongFullPath, bool bForceNextSong)
        {
            try
            {
                ViewSourceBase playlist = GetPlayListData(_sActivePlaylistName);

                if (playlist != null && !string.IsNullOrEmpty(sCurrentPlayingSongFullPath))
                {
                    int nAttributeIndex = (int)ViewItemColumnKey.Str_FullPath;
                    ViewItemBase pickedViewItem = null;
                    List<ViewItemBase> playedOnceUnexistedButSelectedItems = new List<ViewItemBase>();

                    bool bLoop = Mp3PlayerInfo.GetInstance().GetLoopingMode() == Mp3LoopingMode.LoopSingPlaylist;
                    bool bNeedFileExistanceChecking = true;

                    if (Mp3PlayerInfo.GetInstance().GetShuffle())
                    {
                        // Wrapping is forced on so the missing-file walk below can go round the
                        // playlist instead of stopping at its start.
                        bLoop = true;
                        pickedViewItem = playlist.GetRandomItem(sCurrentPlayingSongFullPath, nAttributeIndex);
                    }
                    else if (Mp3PlayerInfo.GetInstance().GetLoopingMode() == Mp3LoopingMode.LoopSong && !bForceNextSong)
                    {
                        bNeedFileExistanceChecking = false;
                        pickedViewItem = playlist.GetItem(sCurrentPlayingSongFullPath, nAttributeIndex);
                    }
                    else
                    {
                        pickedViewItem = playlist.GetPreviousItem(sCurrentPlayingSongFullPath, nAttributeIndex, bLoop);
                    }

                    if (bNeedFileExistanceChecking)
                    {
                        // Steps backwards past items whose files no longer exist. The visited list
                        // ends the walk with null as soon as an item repeats. For example, if the
                        // walk visits X, then Y, then X again and neither file exists, the second
                        // X is already in the list and the result is null.
                        while (pickedViewItem != null && !File.Exists(pickedViewItem.GetProperty(nAttributeIndex)))
                        {
                            if (playedOnceUnexistedButSelectedItems.Contains(pickedViewItem))
                            {
                                pickedViewItem = null;
                                break;
                            }
                            playedOnceUnexistedButSelectedItems.Add(pickedViewItem);
                            // Continues from the missing item's own path, not the original song,
                            // so each pass moves one item further.
                            pickedViewItem = playlist.GetPreviousItem(pickedViewItem.GetProperty(nAttributeIndex), nAttributeIndex, bLoop);
                        }
                    }

                    return new MusicPlaybackRequiredInput(playlist, pickedViewItem);
                }
            }
            catch
            {
            }
            return null;
        }
        /// <summary>
        /// Forward counterpart of GetPreviousSongInActivePlaylist, with the same shuffle, LoopSong,
        /// wrap and missing-file rules, using GetNextItem.
        /// </summary>
        public MusicPlaybackRequiredInput GetNextSongInActivePlaylist(string sCurrentPlayingSongFullPath, bool bForceNextSong)
        {
            try
            {
                ViewSourceBase playlist = GetPlayListData(_sActivePlaylistName);

                if (playlist != null && !string.IsNullOrEmpty(sCurrentPlayingSongFullPath))
                {
                    int nAttributeIndex = (int)ViewItemColumnKey.Str_FullPath;
                    ViewItemBase pickedViewItem = null;
                    List<ViewItemBase> playedOnceUnexistedButSelectedItems = new List<ViewItemBase>();
                    bool bLoop = Mp3PlayerInfo.GetInstance().GetLoopingMode() == Mp3LoopingMode.LoopSingPlaylist;
                    bool bNeedFileExistanceChecking = true;

                    if (Mp3PlayerInfo.GetInstance().GetShuffle())
                    {
                        bLoop = true;
                        pickedViewItem = playlist.GetRandomItem(sCurrentPlayingSongFullPath, nAttributeIndex);
                    }
                    else if (Mp3PlayerInfo.GetInstance().GetLoopingMode() == Mp3LoopingMode.LoopSong && !bForceNextSong)
                    {
                        // Replaying the current song deliberately skips the existence check, which
                        // is why OnFileDelete passes bForceNextSong as true.
                        bNeedFileExistanceChecking = false;
                        pickedViewItem = playlist.GetItem(sCurrentPlayingSongFullPath, nAttributeIndex);
                    }
                    else
                    {
                        pickedViewItem = playlist.GetNextItem(sCurrentPlayingSongFullPath, nAttributeIndex, bLoop);
                    }

                    if (bNeedFileExistanceChecking)
                    {
                        while (pickedViewItem != null && !File.Exists(pickedViewItem.GetProperty(nAttributeIndex)))
                        {
                            if (playedOnceUnexistedButSelectedItems.Contains(pickedViewItem))
                            {
                                pickedViewItem = null;
                                break;
                            }
                            playedOnceUnexistedButSelectedItems.Add(pickedViewItem);

                            pickedViewItem = playlist.GetNextItem(pickedViewItem.GetProperty(nAttributeIndex), nAttributeIndex, bLoop);
                        }
                    }

                    return new MusicPlaybackRequiredInput(playlist, pickedViewItem);
                }
            }
            catch
            {
            }
            return null;
        }
        /// <summary>
        /// Finds the next unselected item after the current song and skips missing files with the
        /// same repeat guard. Shuffle and looping modes are not consulted here.
        /// </summary>
        public MusicPlaybackRequiredInput GetNextUnselectedSong(string sCurrentSongFullPath)
        {
            try
            {
                ViewSourceBase playlist = GetPlayListData(_sActivePlaylistName);

                if (playlist != null && !string.IsNullOrEmpty(sCurrentSongFullPath))
                {
                    List<ViewItemBase> playedOnceUnexistedButUnselectedItems = new List<ViewItemBase>();
                    int nAttributeIndex = (int)ViewItemColumnKey.Str_FullPath;
                    ViewItemBase pickedViewItem = playlist.GetNextUnselectedItem(sCurrentSongFullPath, nAttributeIndex);

                    while (pickedViewItem != null && !File.Exists(pickedViewItem.GetProperty(nAttributeIndex)))
                    {
                        if (playedOnceUnexistedButUnselectedItems.Contains(pickedViewItem))
                        {
                            pickedViewItem = null;
                            break;
                        }

                        playedOnceUnexistedButUnselectedItems.Add(pickedViewItem);

                        pickedViewItem = playlist.GetNextUnselectedItem(pickedViewItem.GetProperty(nAttributeIndex), nAttributeIndex);
                    }

                    return new MusicPlaybackRequiredInput(playlist, pickedViewItem);
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Never returns null. A missing key, a stored null or a null name (TryGetValue throws on a
        /// null key, and the exception is caught) all yield a fresh empty ViewSourceBase, which is
        /// not added to the dictionary.
        /// </summary>
        protected ViewSourceBase GetPlayListData(string sPlaylistName)
        {
            try
            {
                ViewSourceBase playlist = null;
                if (_playlistsDictionary.TryGetValue(sPlaylistName, out playlist) && playlist != null)
                {
                    return playlist;
                }
            }
            catch
            {
            }
            return new ViewSourceBase();
        }

        public void SavePlaylistData(string sPlaylistName, MusicFilterMode categoryInstance, string sCategoryInstanceMember, ViewSourceBase viewSource)
        {
            // The key is the name, the mode's ToString text and the member joined with no
            // separator; for name "P", mode text "M" and member "X" it is "PMX".
            // WasItemSelectedInPlaylist builds its keys the same way, so the two must stay in
            // step.
            SavePlaylistData(sPlaylistName + categoryInstance.ToString() + sCategoryInstanceMember, viewSource);
        }
        /// <summary>
        /// Replaces any earlier entry under this name and makes it the visible playlist. Remove
        /// comes first because Add throws on an existing key. The visible name is set before Add,
        /// so it changes even if Add fails.
        /// </summary>
        protected void SavePlaylistData(string sPlaylistName, ViewSourceBase viewSource)
        {
            try
            {
                _playlistsDictionary.Remove(sPlaylistName);

                _sVisiblePlaylist = sPlaylistName;

                _playlistsDictionary.Add(sPlaylistName, viewSource);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Copies one item's selected state from the saved playlist under the composed name into
        /// currentViewSource. It only ever sets Selected to true and never clears it.
        /// </summary>
        public void RestoreSongSelectionStatus(ViewSourceBase currentViewSource, DataItemBase item, string sPlaylistName, MusicFilterMode categoryInstance, string sCategoryInstanceMember)
        {
            try
            {
                if (WasItemSelectedInPlaylist(item, sPlaylistName, categoryInstance, sCategoryInstanceMember))
                {
                    ViewItemBase vi = currentViewSource.Get(item);
                    if (vi != null)
                    {
                        vi.Selected = true;
                    }
                }
            }
            catch
            {
            }
        }
        protected bool WasItemSelectedInPlaylist(DataItemBase item, string sPlaylistName, MusicFilterMode categoryInstance, string sCategoryInstanceMember)
        {
            return WasItemSelectedInPlaylist(item, sPlaylistName + categoryInstance.ToString() + sCategoryInstanceMember);
        }
        /// <summary>
        /// False for a null item, an unknown playlist (which becomes an empty source) or an item
        /// not found in it; otherwise returns the stored view item's Selected flag.
        /// </summary>
        protected bool WasItemSelectedInPlaylist(DataItemBase item, string sPlayListName)
        {
            try
            {
                if (item != null)
                {
                    ViewSourceBase playlist = GetPlayListData(sPlayListName);
                    if (playlist != null)
                    {
                        ViewItemBase vi = playlist.Get(item);
                        if (vi != null)
                        {
                            return vi.Selected;
                        }
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// True when the player's current song matches the Str_FullPath of any given item, ignoring case.
        /// False when there is no current song; a null list throws and also yields false.
        /// </summary>
        public bool IsCurrentSongInSelection(List<ViewItemBase> selectedItems, bool bQueryMp3Player = true)
        {
            try
            {
                // Passing false reuses whatever Mp3PlayerInfo already holds from an earlier query.
                if (bQueryMp3Player)
                {
                    QueryMp3PlayerControlStatus();
                }
                if (!string.IsNullOrEmpty(Mp3PlayerInfo.GetInstance().CurrentSongFullPath))
                {
                    foreach (ViewItemBase vi in selectedItems)
                    {
                        string sViewItemFullPath = vi.GetProperty((int)ViewItemColumnKey.Str_FullPath);
                        if (string.Compare(Mp3PlayerInfo.GetInstance().CurrentSongFullPath, sViewItemFullPath,true) == 0)
                        {
                            return true;
                        }
                    }
                    ////compared nothing
                    return false;
                }
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Runs when a file is deleted. If the file is the player's current song (compared
        /// case-sensitively), a playing song is replaced by the next existing song in the active
        /// playlist and the player is stopped. A song that is ready to play is only stopped, and a
        /// paused song is left alone. A replacement is highlighted and scrolled to only when the
        /// active playlist is also the visible one, and is then sent under
        /// "URDRIVE_MP3PLAYER_NEXTSONG".
        /// </summary>
        public void OnFileDelete(string sDeletedFilePath)
        {
            try
            {
                MusicPlaybackRequiredInput musicPlaybackInput = null;

                GetInstance().QueryMp3PlayerControlStatus();

                if (string.Compare(sDeletedFilePath, Mp3PlayerInfo.GetInstance().CurrentSongFullPath) == 0)
                {
                    switch(Mp3PlayerInfo.GetInstance().CurrentStatus)
                    {
                        case Mp3PlayBtnStatus.Playing:
                            // bForceNextSong is true so that LoopSong mode does not pick the
                            // deleted song again.
                            musicPlaybackInput = GetNextSongInActivePlaylist(Mp3PlayerInfo.GetInstance().CurrentSongFullPath,true);
                            StopMp3Player();
                            break;
                        case Mp3PlayBtnStatus.Play_ReadyToPlay:
                            StopMp3Player();
                            break;
                        case Mp3PlayBtnStatus.Play_Pause:
                        default:
                            //NO operation.
                            break;
                    }
                    if (musicPlaybackInput != null && musicPlaybackInput.ItemToPlay != null)
                    {
                        if (string.Compare(_sActivePlaylistName, _sVisiblePlaylist) == 0)
                        {
                            // A separate try means a failure while highlighting or scrolling still
                            // lets the next song be sent to the player.
                            try
                            {
                                if (musicPlaybackInput.Playlist != null)
                                {
                                    musicPlaybackInput.Playlist.ClearAllSelectStatusExcept(musicPlaybackInput.ItemToPlay, true);
                                }

                                MusicListView.MakeItemVisible(musicPlaybackInput.ItemToPlay, true);
                            }
                            catch
                            {
                            }
                        }
                        IMp3PlayerInput mp3PlayerInput = GenerateMp3PlayerRequiredInput(musicPlaybackInput.ItemToPlay);
                        AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_MP3PLAYER_NEXTSONG", mp3PlayerInput);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
