using urDrive.Utility;

namespace urDrive.Components
{
    /// <summary>
    /// Which list a controller drives.
    /// </summary>
    public enum ListViewControllerType
    {
        Unknown = 0,
        MyFiles,
        MyPhotos,
        MyMusic,
        MyVideos
    }

    /// <summary>
    /// The item property a file list's search looks in.
    /// </summary>
    public enum MyCommonListViewItemProperty
    {
        DISPLAY_NAME = ViewItemColumnKey.Name
    }

    /// <summary>
    /// The item properties the music list's search looks in.
    /// </summary>
    public enum MusicListViewItemProperty
    {
        DISPLAY_NAME = ViewItemColumnKey.Str_Title,
        ALBUM = ViewItemColumnKey.Str_Album,
        ARTIST = ViewItemColumnKey.Artist,
        GENRE = ViewItemColumnKey.Genre,
        YEAR = ViewItemColumnKey.Str_Year
    }

    /// <summary>
    /// The item property each column of the videos' details view shows.
    /// </summary>
    public enum ColumnOrder
    {
        Thumbnail = ViewItemColumnKey.Image,
        Name = ViewItemColumnKey.Str_NameWithoutExtension,
        Duration = ViewItemColumnKey.Str_Time,
        Album = ViewItemColumnKey.Str_Album,
        Artist = ViewItemColumnKey.Artist,
        Year = ViewItemColumnKey.Str_Year
    }

    public enum UHorizontalAlignment
    {
        Left = 0,
        Center,
        Right
    }

    /// <summary>
    /// The sort keys of the games list: by name.
    /// </summary>
    public enum ListViewSortingRubricIndex
    {
        QUICK_SORT_FOLDER = ViewItemColumnKey.Name,
        SORT_NAME_ASCENDING = ViewItemColumnKey.Name
    }

    /// <summary>
    /// The item property that marks a game of the games list (GamesList.xml).
    /// </summary>
    public enum GamesListViewItemProperty
    {
        GAME_MENU_ITEM_TYPE = ViewItemColumnKey.Bool_FeaturedGame
    }

    /// <summary>
    /// The Kind of an app in the download records (DMConfig.xml).
    /// </summary>
    public enum AppStoreKind
    {
        MyDownloadApp
    }
}
