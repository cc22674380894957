/*
 * Builds a file-based resource manager for the current language code and stores it in SystemInfo
 * with a matching culture. The code must already be set, because it is lowercased first. A missing
 * resource file or an invalid culture name both fall back to English, but only the missing-file
 * case writes "en" back to the config.
 */
using System.IO;
using System.Resources;
using System.Globalization;

namespace prinoDor.AutoUpdate.Library
{
    public class MyResourceManager
    {
        public MyResourceManager()
        {

        }

        /// <summary>
        /// 资源定制
        /// </summary>
        public static void InitResource()
        {
            ResourceManager resManager = null;
            CultureInfo culture = null;
            string configFolder = Constants.strConfigFullPath;
            // The code "FR" gives "Resource_fr", checked as Resource_fr.resources; the folder is
            // joined without a separator, so it must end in one.
            string baseName = "Resource_" + SystemInfo.DefaultLanguage.ToLower();

            if (!File.Exists(configFolder + baseName + ".resources"))
            {
                // Without a file for the code, English is used and "en" is written back to
                // AppConfig.xml, so the fallback persists.
                baseName = "Resource_" + "EN";
                //获取资源文件
                resManager = System.Resources.ResourceManager.CreateFileBasedResourceManager(baseName, configFolder, null);
                //捕获语言，英语做为默认语言
                culture = new CultureInfo("en");
                SystemInfo.MyResManager = resManager;
                SystemInfo.MyCulture = culture;
                XMLHelper.WriteDefaultLanguage(Constants.strAppConfigPath, "en");
                SystemInfo.DefaultLanguage = "en";
                return;
            }
            //获取资源文件
            resManager = System.Resources.ResourceManager.CreateFileBasedResourceManager(baseName, configFolder, null);

            //捕获语言

            try
            {
                // On an unknown culture name, the manager above still reads the original code's
                // file; only the culture and the stored code become English.
                culture = new CultureInfo(SystemInfo.DefaultLanguage);

            }
            catch
            {
                culture = new CultureInfo("en");
                SystemInfo.DefaultLanguage = "en";
            }
            SystemInfo.MyResManager = resManager;
            SystemInfo.MyCulture = culture;

        }

    }
}
