/*
 * Reads the language code from the app config, falls back to "en" when it is null or empty, then
 * builds the resources for that language.
 */
using System.Resources;

namespace prinoDor.AutoUpdate.Library
{
    public class LanguageManager
    {

        //语言支持
        public static void GetDefaultLanguage()
        {
            string strXPathExpress = "//LanguageCode";
            //获取默认语言
            SystemInfo.DefaultLanguage = XMLHelper.ReadDefaultLanguage(Constants.strAppConfigPath, strXPathExpress);
            // InitResource lowercases this value, so it must not be null when called.
            if (string.IsNullOrEmpty(SystemInfo.DefaultLanguage))
            {
                SystemInfo.DefaultLanguage = "en";
            }
            //读取多语言资源文件。
            MyResourceManager.InitResource();
        }
    }
}
