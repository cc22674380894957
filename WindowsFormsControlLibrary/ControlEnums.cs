/*
 * Defines the enumerations shared by the library's controls for arrows, buttons, borders, scroll
 * bars, search targets, text alignment and list display. Several enums give extra names to
 * existing members, so those aliases compare equal and a switch statement can't list them as
 * separate cases.
 */
namespace urDrive.WindowsFormsControlLibrary
{
    public enum ArrowState
    {
        Up,
        Down
    }

    public enum ButtonState
    {
        Normal,
        Clicked
    }

    public enum MACBorderStyle
    {
        None,
        Dashed,
        Dotted,
        Inset,
        Outset,
        Solid,
        Adjust,
        Bump,
        Etched,
        Flat,
        Raised,
        RaisedInner,
        RaisedOuter,
        Sunken,
        SunkenInner,
        SunkenOuter
    }

    internal enum ScrollBarArrowButtonState
    {
        /// <summary>
        /// Up states take values 0 to 4 and down states 5 to 9, each group in the same order as
        /// ScrollBarState.
        /// </summary>
        UpNormal,
        UpHot,
        UpActive,
        UpPressed,
        UpDisabled,
        DownNormal,
        DownHot,
        DownActive,
        DownPressed,
        DownDisabled
    }

    public enum ScrollBarOrientation
    {
        Horizontal,
        Vertical
    }

    internal enum ScrollBarState
    {
        Normal,
        Hot,
        Active,
        Pressed,
        Disabled
    }

    public enum SearchType
    {
        Yahoo,
        MusicStore,
        AppStore,
        MyFiles,
        MyMusic,
        MyPhotos,
        MyVideos,
        Help,
        UnKnown,
        /// <summary>
        /// Each alias below shares the value of the member it is set to, so YahooSearch == Yahoo
        /// and Video == MyVideos.
        /// </summary>
        YahooSearch = Yahoo,
        MusicStoreSearch = MusicStore,
        AppStoreSearch = AppStore,
        MyFilesSearch = MyFiles,
        MyMusicSearch = MyMusic,
        MyPhotosSearch = MyPhotos,
        MyVideosSearch = MyVideos,
        MyHelpSearch = Help,
        File = MyFiles,
        Music = MyMusic,
        Image = MyPhotos,
        Video = MyVideos
    }

    public enum SelectedBorderStyle
    {
        Default,
        RounAndgle,
        /// <summary>
        /// Rectangle equals Default, value 0.
        /// </summary>
        Rectangle = Default
    }

    public enum TextAlign
    {
        /// <summary>
        /// Numbering starts at 1, so default(TextAlign), which is 0, matches no named member.
        /// </summary>
        Left = 1,
        Right = 2,
        Center = 3,
        Justify = 4
    }

    public enum ThumbnailViewItemStyle
    {
        Normal,
        Favorites,
        Popup,
        Games,
        /// <summary>
        /// Compact and Simple both equal Normal, and IconList equals Favorites.
        /// </summary>
        Compact = Normal,
        Simple = Normal,
        IconList = Favorites
    }

    /// <summary>
    /// Unknown is last, so the default value is Details. Saved settings hold Details as 0 and
    /// Thumbnails as 1; the other names are the callers' names for these values.
    /// </summary>
    public enum UListViewDisplayMode
    {
        Details,
        Thumbnails,
        Unknown,
        Detail = Details,
        DetailedView = Details,
        Columns = Details,
        ThumbnailView = Thumbnails,
        ThumbnailsView = Thumbnails,
        LargeIcons = Thumbnails,
        ListView = Thumbnails,
        All = Unknown
    }
}
