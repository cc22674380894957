using System;
using System.Collections;
using System.IO;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// The ads banners downloaded to Resources\AdsBanner: one folder per type, named
    /// "&lt;Type&gt;Banner", holding the banner pages. getURL hands them out in turn.
    /// </summary>
    public class BannersWrapper
    {
        private static int _nCurrent = 0;

        /// <summary>
        /// The banner files, keyed "0" .. "n-1"; announces URDRIVE_ADSBANNERCHANGED when there are
        /// any.
        /// </summary>
        public Hashtable LoadADSBannerContent()
        {
            Hashtable htBanners = new Hashtable();
            if (Directory.Exists(Constants.strBanersFullpath))
            {
                string[] folders = Directory.GetDirectories(Constants.strBanersFullpath, "*Banner");
                Array.Sort(folders);
                foreach (string folder in folders)
                {
                    string[] files = Directory.GetFiles(folder);
                    Array.Sort(files);
                    foreach (string file in files)
                    {
                        htBanners[htBanners.Count.ToString()] = Path.GetFullPath(file);
                    }
                }
            }
            _nCurrent = 0;
            if (htBanners.Count > 0)
            {
                AppCommon.mAppLevelMessenger.NotifyColleagues(CrossModuleMessages.URDRIVE_ADSBANNERCHANGED, htBanners.Count);
            }
            return htBanners;
        }

        /// <summary>
        /// The next banner after the one on show, and its type (its folder's name without
        /// "Banner").
        /// </summary>
        public static Uri getURL(out string bannerType, Hashtable htBanners)
        {
            _nCurrent = (_nCurrent + 1) % htBanners.Count;
            string strPath = htBanners[_nCurrent.ToString()].ToString();
            bannerType = Path.GetFileName(Path.GetDirectoryName(strPath)).Replace("Banner", string.Empty);
            return new Uri(strPath);
        }
    }
}
