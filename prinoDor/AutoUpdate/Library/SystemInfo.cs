/*
 * Keeps process-wide language settings in mutable static fields (a default language code, a
 * resource manager and a culture), and Release frees the manager's cached resources once one has
 * been assigned.
 */
using System.Globalization;
using System.Resources;

namespace prinoDor.AutoUpdate.Library
{
    public class SystemInfo
    {

        static public string DefaultLanguage = "EN";
        static public ResourceManager MyResManager = null;
        static public CultureInfo MyCulture = null;

        static public void Release()
        {
            if (MyResManager != null)
            {
                MyResManager.ReleaseAllResources();
            }
        }
        public SystemInfo()
        {
        }
    }
}
