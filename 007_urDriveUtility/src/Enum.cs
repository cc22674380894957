using System;

namespace urDrive.Utility
{
	/// <summary>
	/// NUM_OF_SELECTION is not a choice; it counts the entries before it and stays last, so new
	/// choices go above it.
	/// </summary>
	public enum EULARadioButtonSelect
	{
		ACC = 0,
		DEC_Close,
		DEC_Uninstall,
		NUM_OF_SELECTION
	}

	public enum EULANortonButtonSelect
	{
		CHECKED = 0,
		UNCHECKED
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
        PathAvailability = 5
    }
    public enum GamesType
    {
        Unknown = 0,
        HDGames_Common = 1,
        OnlineGames_Preloaded = 2,
        OnlineGames_Flash = 3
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
    }
    public enum Mp3LoopingMode
    {
        Inactivated = 0,
        All = 1,
        One = 2,
    }
    public enum Mp3PlayBtnStatus
    {
        Play = 0,
        Pause = 1,
        None = 2,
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
    public enum MusicFilterMode
    {
        None = 0,
        Albums = 1,
        Artists = 2,
        Genres = 3,
    }
    public enum MusicType
    {
        Music = 0,
        PurchasedMusic = 1,
    }

    public enum TreeNodeType
    {
        Module = 0,
        Func,
    };

    /// <summary>
    /// Values follow declaration order from 0, so inserting a member renumbers every app after it;
    /// Unknown stays last.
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
        Unknown
    };

    public enum ViewControlStatus
    {
        Activated = 0,
        InActivated,
    }

    /// <summary>
    /// Implicit numbering from 0; a new key belongs at the end so existing numbers keep their
    /// meaning.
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
        Bool_Deletable
    }
    public enum ViewMode
    {
        Detail = 0,
        Thumbnail,
    }

}
