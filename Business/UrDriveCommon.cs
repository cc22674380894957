/*
 * Static helpers shared across the app. They hold process-wide state (a usage table, the tree's
 * DataSet, a web client, and AppCommon's download manager), count ad usage as formatted strings,
 * show localized dialogs that fall back to Yes on any exception, and build the status-bar text for
 * download progress under a private lock.
 */
using System;
using System.Collections;
using System.Data;
using Microsoft.Win32;
using System.Web;
using System.Web.Security;
using System.Windows.Forms;

using Melrito;
using urDrive.Utility;


using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Business
{
    /// <summary>
    /// UrDrive common
    /// </summary>
    public class UrDriveCommon
    {
        #region Static Field

        //仅在toc数据下载完成后添加！不单独添加！！！
        public static Hashtable htUsageTracking = new Hashtable();

        //treeview的资料来源
        public static DataSet dsTreeDataSource = new DataSet();

        //webclient共通
        public static UrDriveUrFoozClient urDriveWebClient = new UrDriveUrFoozClient();

        /// <summary>
        /// The app downloads: the one download manager that AppCommon holds.
        /// </summary>
        public static DownloadManager urDriveDM
        {
            get { return AppCommon.urDriveDM; }
        }

        #endregion

        #region function for usage tracking

        //根据不同程序，并不同ads资讯，集中记录下来播放了几次
        public static void RecodeDashBanner(UsageTrackingApp app,string type, string AdsID)
        {
            string strBannerTag;

            try
            {
                // The tag is the enum value plus one; for example, an app whose value is 2 gives
                // tag "3".
                strBannerTag = ((int)app + 1).ToString();
            }
            catch
            {
                strBannerTag = "13";
            }

            try
            {
                // The key is tag + type + AdsID, so "3" + "display" + "A7" gives "3displayA7". A
                // missing Hashtable key reads as null, so the first call stores
                // "3\tID=A7&display=1".
                if (htUsageTracking[strBannerTag + type + AdsID] == null)
                {
                    htUsageTracking[strBannerTag + type + AdsID]
                        = strBannerTag + "\tID=" + AdsID + "&" + type + "=1";
                }
                else
                {
                    string tmpBanner = htUsageTracking[strBannerTag + type + AdsID] as string;
                    // Splitting on '=' gives ["3\tID", "A7&display", "1"], so index 2 is the count
                    // and the next value ends in display=2. If AdsID or type contains '=', any
                    // parse error is swallowed and the entry stays unchanged.
                    string tmpDisplay = tmpBanner.Split('=')[2];

                    htUsageTracking[strBannerTag + type + AdsID] = strBannerTag + "\tID=" + AdsID + "&" + type + "=" + ((int.Parse(tmpDisplay) + 1).ToString());
                }
            }
            catch
            {
            }
        }

        #endregion

        #region About Notify Information or Question

        public static DialogResult ShowQuestion(string variable)
        {
            try
            {   
                return DialogResultHelper.SysQuestion(variable.GetLocalizationText());
            }
            catch
            {
                // Any failure, including one in localization, answers Yes.
                return DialogResult.Yes;
            }

        }

        public static DialogResult ShowQuestion(string variable, string titleString)
        {
            try
            {
                return DialogResultHelper.SysQuestion(variable.GetLocalizationText(),titleString.GetLocalizationText());
            }
            catch
            {
                return DialogResult.Yes;
            }
        }

        public static DialogResult ShowInformation(string variable, string titleString = "")
        {
            try
            {
                return DialogResultHelper.SysInformation(variable.GetLocalizationText(), titleString.GetLocalizationText());
            }
            catch
            {
                return DialogResult.Yes;
            }
        }

        #endregion

        #region Download
        static private object _lockStatus = new object();

        /// <summary>
        /// 获取下载状态描述，用于statusbar
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        public static string GetDownloadPercentageDesc(statusPair _status)
        {
            // One static lock serializes every caller of this method.
            lock (_lockStatus)
            {
                string strTotalSize = string.Empty;
                string strDownloadSize = string.Empty;
                int sec = -1;
                string strSec = string.Empty;
                // Sizes above 1 MiB are shown in MB to two decimals, and smaller ones in KB. For
                // example, 5,242,880 bytes gives "5 MB", exactly 1,048,576 gives "1024 KB", and
                // 1,536 gives "1.5 KB", with the decimal separator following the current culture.
                strTotalSize = (_status.lengthTotal > 1024 * 1024) ? (System.Math.Round(_status.lengthTotal / 1024.0 / 1024.0, 2) + " MB") : (System.Math.Round(_status.lengthTotal / 1024.0, 2) + " KB");
                // Totals of 0 to 5 bytes round to "0 KB" and are shown as "-- KB".
                if (strTotalSize == "0 KB")
                    strTotalSize = "-- KB";
                strDownloadSize = (_status.lengthCurrent > 1024 * 1024) ? (System.Math.Round(_status.lengthCurrent / 1024.0 / 1024.0, 2) + " MB") : (System.Math.Round(_status.lengthCurrent / 1024.0, 2) + " KB");

                // A paused download reports its sizes and the stopped text, skipping the ETA.
                if (_status.status == downloadStatus.Paused)
                    return strDownloadSize + " of " + strTotalSize + " - " + AppCommon.DataPool.urDriveVarPool.DOWNLOADING_STOPPED;

                sec = _status.ETA;
                // A negative ETA is shown as 9999 seconds.
                strSec = (sec < 0) ? "9999" : sec.ToString();
                // Below 100 percent, the text gives current of total, then the ETA, then the
                // seconds and remaining texts. At 100 or more, only the total and the done text
                // remain.
                return (_status.nPercent < 100) ? (strDownloadSize + " of " + strTotalSize + " - " + strSec + " " + AppCommon.DataPool.urDriveVarPool.DOWNLOADING_SECONDS + " " + AppCommon.DataPool.urDriveVarPool.DOWNLOADING_REMAINING) : (strTotalSize + " - " + AppCommon.DataPool.urDriveVarPool.DOWNLOADING_DONE);
            }
        }
        #endregion

    }


}
