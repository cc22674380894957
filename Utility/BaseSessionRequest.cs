/*
 * Holds the API key, UUID and two data templates for a session request as plain get/set
 * properties. Two static helpers shorten a four-part version to major.minor.revision, dropping the
 * third part. Reading the running assembly's version also sets AppCommon.ClientVersionNumber to
 * major.minor as a side effect. Both helpers swallow any exception and return what they already
 * hold.
 */
using System;
using urDrive.Utility;

namespace urDrive.Utility
{
    public class BaseSessionRequest
    {
        private string apikey;
        private string uuid;
        private string data_template;
        private string data_template_forpanel;

        public string ApiKey
        {
            get { return apikey; }
            set { apikey = value; }
        }
        public string UUID
        {
            get { return uuid; }
            set { uuid = value; }
        }
        public string DataTemplate
        {
            get { return data_template; }
            set { data_template = value; }
        }
        public string DataTemplateForPanel
        {
            get { return data_template_forpanel; }
            set { data_template_forpanel = value; }
        }
        public static string GetCurrentSoftwareVersion()
        {
            // Stays empty if reading the assembly version throws; if only the split or indexing
            // fails, the full unshortened version string is returned instead.
            string strCurrentVersion = string.Empty;
            try
            {
                strCurrentVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

                string[] arrVersionMembers = strCurrentVersion.Split(new char[] { '.' });

                strCurrentVersion = arrVersionMembers[0] + "."
                                    + arrVersionMembers[1] +"."
                                    + arrVersionMembers[3];

                AppCommon.ClientVersionNumber = arrVersionMembers[0] + "." + arrVersionMembers[1];
            }
            catch 
            {
            }

            return strCurrentVersion;
        }


        public static string _getCurrentAutoUpdateVersion(string autoUpdateFilePath)
        {
            // Returned unchanged when the file is missing, has no version resource so FileVersion
            // is null, or has fewer than four version parts.
            string s1 = "3.0.0";
            try
            {
                System.Diagnostics.FileVersionInfo fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(autoUpdateFilePath);
                string[] v = fileVersionInfo.FileVersion.Split(new char[] { '.' });
                s1 = v[0] + "." + v[1] + "." + v[3];
            }
            catch (Exception)
            {
            }

            return s1;
        }
    }
}
