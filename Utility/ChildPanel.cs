/*
 * Panel names shared as string constants. The values mix spaced captions, such as "Account Info",
 * with joined words, such as "MusicStore", so code that compares against them must use the exact
 * constant rather than a rebuilt string.
 */
namespace urDrive.Utility
{
    /// <summary>
    /// It is abstract and holds only constants, so it is never instantiated; members are read as
    /// ChildPanel.Name and are compiled into the code that uses them.
    /// </summary>
    public abstract class ChildPanel
    {
        public const string GeneralPanel = "General";
        public const string BackgroundPanel = "Background";
        public const string AvatarPanel = "Avatar";

        public const string UserGuide = "User Guide";
        public const string HelpVideo = "Help Video";
        public const string About = "About";

        public const string AppStore = "AppStore";
        public const string MyMusic = "MyMusic";
        public const string MyApps = "My Apps";
        public const string MusicStore = "MusicStore";
        public const string MusicStoreDownloading = "MusicStoreDownloading";
        public const string Downloads = "Downloads";
        public const string PurchasedApp = "PurchasedApp";
        public const string Apps = "Apps";
        public const string PurchasedMusic = "PurchasedMusic";

        public const string AccuntInfo = "Account Info";
        public const string EditAccuntInfo = "Edit Account Info";
        public const string EditPaymentInfo = "Edit Payment Info";
        public const string SignOut = "Sign Out";


        public const string VideoCollections = "VideoCollections";
        public const string Videos = "Videos";
        public const string AllMyVideosCollections = "AllMyVideosCollections";
        public const string Photos = "Photos";
    }
}
