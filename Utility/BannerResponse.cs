/*
 * Plain reply shapes: each package inherits status, error code and message through BaseResponse
 * and ErrorResponse, and adds a banner URL plus a list of banner or news entries, each with
 * language, region, path and active and expiry dates held as strings.
 */
using System.Collections.Generic;
using urDrive.Utility;

namespace urDrive.Utility
{
    public class Banner
    {
        public string BannerID;
        public string language;
        public string path;
        public string region;
        public string date_active;
        public string date_expiry;
    }

    public class BaseResponse
    {
        public string status;
    }
    public class ErrorResponse : BaseResponse
    {
        public string error_code;
        public string error_msg;
    }

    public class BannerPackage : ErrorResponse
    {
        public string banner_url;
        /// <summary>
        /// Starts as an empty list, so a package with no entries added holds zero items rather than
        /// null.
        /// </summary>
        public List<Banner> banners = new List<Banner>();
    }

    public class FennetroNews
    {
        public string NewsID;
        public string date_active;
        public string date_expiry;
        public string language;
        public string path;
        public string region;
    }

    public class FennetroNewsPackage : ErrorResponse
    {
        public string banner_url;
        public List<FennetroNews> fennetronews = new List<FennetroNews>();
    }
}
