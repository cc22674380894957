using System.Runtime.InteropServices;

namespace urDrive.Utility
{
    /// <summary>
    /// urlmon's feature switches of the embedded browser.
    /// </summary>
    public static class URLSecurityZoneAPI
    {
        public enum InternetFeaturelist
        {
            FEATURE_DISABLE_NAVIGATION_SOUNDS = 21,
        }

        public enum SetFeatureOn
        {
            SET_FEATURE_ON_PROCESS = 0x00000002,
        }

        [DllImport("urlmon.dll")]
        private static extern int CoInternetSetFeatureEnabled(InternetFeaturelist FeatureEntry, int dwFlags, bool fEnable);

        /// <summary>
        /// Turns the feature on or off; the result is the HRESULT, 0 when done.
        /// </summary>
        public static int InternetSetFeatureEnabled(InternetFeaturelist feature, SetFeatureOn flags, bool bEnable)
        {
            return CoInternetSetFeatureEnabled(feature, (int)flags, bEnable);
        }
    }
}
