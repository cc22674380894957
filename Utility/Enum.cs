using System;

namespace urDrive.Utility
{
	/// <summary>
	/// NUM_OF_SELECTION is not a choice; it counts the entries before it and stays after them, so
	/// new choices go above it. The names after it are other names for the same values.
	/// </summary>
	public enum EULARadioButtonSelect
	{
		ACC = 0,
		DEC_Close,
		DEC_Uninstall,
		NUM_OF_SELECTION,
		Acc = ACC,
		DecC = DEC_Close,
		DecU = DEC_Uninstall,
		max = NUM_OF_SELECTION
	}

	public enum EULANortonButtonSelect
	{
		CHECKED = 0,
		UNCHECKED,
		Accept = CHECKED,
		Decline = UNCHECKED,
		BUTTON_SELECT_ACCEPT = CHECKED,
		BUTTON_SELECT_DECLINE = UNCHECKED
	}
  /// <summary>
  /// Values are explicit, so reordering members does not change stored or compared numbers.
  /// </summary>
  public enum FileOperationType
    {
        Deleted = 0,
        Renamed = 1,
        Copy = 2,
        Created = 3,
        Changed = 4,
        PathAvailability = 5,
        Unplug = PathAvailability
    }
    public enum GamesType
    {
        Unknown = 0,
        HDGames_Common = 1,
        OnlineGames_Preloaded = 2,
        OnlineGames_Flash = 3,
        GameList = OnlineGames_Preloaded,
        online = OnlineGames_Preloaded,
        OnlineGames = OnlineGames_Flash,
        jar = OnlineGames_Flash
    }
	public enum HistoryUserControl
	{
		HomePage = 0
	}

    public enum HomePageNav
    {
        ANTIVIRUS = 0,
        SEARCH = 1,
        BACKUP = 2,
        GAMES = 3,
        MUSIC = 4,
        STORE = 5,
    }
    public enum IconSize { Small = 0, Large = 1 }

    /// <summary>
    /// Flag values are single bits and can be combined with bitwise OR; Directory jumps from 0x4 to
    /// 0x10, skipping 0x8.
    /// </summary>
    [Serializable]
    [Flags]
    public enum localFileAttributes : int
    {
        ReadOnly = 0x0000001,
        Hidden = 0x0000002,
        System = 0x0000004,
        Directory = 0x0000010,
        Archive = 0x0000020,
        Device = 0x0000040,
        Normal = 0x0000080,
        Temporary = 0x0000100,
        SparseFile = 0x0000200,
        ReparsePoint = 0x0000400,
        Compressed = 0x0000800,
        Offline = 0x0001000,
        NotContentIndexed = 0x0002000,
        Encrypted = 0x0004000,
    }
    /// <summary>
    /// Numbering starts at 1, so a default (zero) value matches no member.
    /// </summary>
    public enum MediaTypeEnum
    {
        Image = 1,
        Video = 2,
        Music = 3,
        Other = 4,
        IMAGE = Image,
        VIDEO = Video,
        MUSIC = Music,
    }
    public enum Mp3LoopingMode
    {
        Inactivated = 0,
        All = 1,
        One = 2,
        LoopingNone = Inactivated,
        LoopingAll = All,
        LoopingOne = One,
        LoopSingPlaylist = All,
        LoopSong = One,
    }
    /// <summary>
    /// Play means a song is playing and Pause that it is paused; None (Stop) means no song is
    /// playing, and a click on the play button then starts one from the visible playlist.
    /// </summary>
    public enum Mp3PlayBtnStatus
    {
        Play = 0,
        Pause = 1,
        None = 2,
        FastForwardReverse = 3,
        Loading = 4,
        BTN_PLAY = Play,
        Playing = Play,
        BTN_PAUSE = Pause,
        Paused = Pause,
        Play_Pause = Pause,
        Stop = None,
        BTN_PLAY_FROM_VISIBLE_PLAYLIST = None,
        Play_ReadyToPlay = None,
    }

    public enum Mp3RandomSetting
    {
        Off = 0,
        On = 1,
    }
    public enum Mp3Volume
    {
        Mute = 0,
        Small = 1,
        Middle = 2,
        Large = 3,
    }
    /// <summary>
    /// None, All and Normal list the songs without grouping; Preset, where the thumbnails view
    /// starts, groups by album.
    /// </summary>
    public enum MusicFilterMode
    {
        None = 0,
        Albums = 1,
        Artists = 2,
        Genres = 3,
        All = None,
        Normal = None,
        Album = Albums,
        Preset = Albums,
        Artist = Artists,
        Genre = Genres,
    }
    public enum MusicType
    {
        Music = 0,
        PurchasedMusic = 1,
        AudioFile = Music,
        Song = PurchasedMusic,
    }

    public enum TreeNodeType
    {
        Module = 0,
        Func,
        Function = Func,
    };

    /// <summary>
    /// Values follow declaration order from 0, so inserting a member renumbers every app after it;
    /// Unknown stays the last numbered app, and the names after it are other names for apps above.
    /// </summary>
    public enum UsageTrackingApp
    {
        MyHome = 0,                   
        MyFiles                                        ,
        MyAlbums                                    ,
        MyPhotos                                    ,
        MyMusic                                        ,
        MyVideos                                    ,
        MyVideoCollections                    ,
        MyWhatsNew                              ,
        MyAppZone                              ,
        MyWidgets   ,
        MyApps                                     ,
        MySos                                    ,
        MyBrowser                 ,
        MyHelp                    ,
        DashBanner,
        Babylon,
        Roboform,
        SentryBay,
        Unknown,
        URDRIVE = MyHome,
        PhotoGallery = MyPhotos,
        MyVideo = MyVideos,
        MyVideoCollection = MyVideoCollections
    };

    public enum ViewControlStatus
    {
        Activated = 0,
        InActivated,
        Active = Activated,
        Actived = Activated,
        Checked = Activated,
        InActive = InActivated,
        Inactivated = InActivated,
        Inactived = InActivated,
        Nocheck = InActivated,
    }

    /// <summary>
    /// Implicit numbering from 0; a new key belongs after the last numbered key (before the other
    /// names for existing keys) so existing numbers keep their meaning.
    /// </summary>
    public enum ViewItemColumnKey
    {
        Unknown = 0,
        Name,
        Str_TempName,
        Str_NameWithoutExtension,
        Str_TempNameWithoutExtension,
        Str_FullPath,
        Str_DateCreated,
        Str_DateModified,
        Size,
        Kind,
        Artist,
        Str_Album,
        Extension,
        Image,
        Category,
        Rating,
        DownloadedPercentage,
        Str_DownloadingStatusMessage,
        Genre,
        Str_ThumbnailsViewPrimaryProperty,
        ThumbnailsViewSecondaryProperty,   
        SongCount,
        Type,
        DrawItemBackground,
        Long_Initial_Rating,
        Long_Rating,
        Long_UncommitedRating,
        Bool_LastItemWhenSorting,
        Bool_RemovingUnderlyingFile,
        Str_Time,
        Str_Title,
        Long_Preferred_ThumbnailsViewItemImage_Width,
        Long_Preferred_ThumbnailsViewItemImage_Height,
        Long_Target_Application_Panel,
        Bool_IsVirtualFolder,
        Obj_VirtualFolderFilesList,
        Obj_MediaMetaData,
        Bool_IsFileItem ,
        Bool_DrawChromeBorderAroundThumbnailsViewItemImage, 
        Bool_FeaturedGame,
        Bool_Deletable,
        Bool_Removal_NameExt,
        AreExtensionsShown,
        PhysicalFileExists,
        Str_Year,
        FullPath = Str_FullPath,
        AllowDeletion = Bool_Deletable,
        IsFileInfo = Bool_IsFileItem,
        MoreThanOnePathFullViaCollection = Bool_IsVirtualFolder,
        CoveredFullPaths = Obj_VirtualFolderFilesList,
        Collection = Str_Album,
        Duration = Str_Time
    }
    public enum ViewMode
    {
        Detail = 0,
        Thumbnail,
        ListView_Details = Detail,
        ListView_Thumbnail = Thumbnail,
    }

    /// <summary>
    /// The home page's rollover balloons on or off (AppConfigData.RollOverSetting holds the name).
    /// </summary>
    public enum RollOverState
    {
        False = 0,
        True
    }

    /// <summary>
    /// The item properties a favorite's double-click reads: the panel it opens (31, the games
    /// panel, by default: the file is opened by the shell).
    /// </summary>
    public enum AppViewItemProperty
    {
        AppEntryID = ViewItemColumnKey.Long_Target_Application_Panel
    }
}
