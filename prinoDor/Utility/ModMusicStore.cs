/*
 * Holds a music store's language, page addresses and update time as public string fields.
 */
namespace prinoDor.Utility
{
    public class ModMusicStore
    {
        public string LanguageCode = string.Empty;
        public string LandingPageUrl = "http://stores.7digital.com/default.aspx?shop=1313";
        public string LoginUrl = "";
        public string SearchUrl = "";
        /// <summary>
        /// Stored as text, not a date type, and empty until assigned.
        /// </summary>
        public string Last_update_datetime = "";

    }
}
