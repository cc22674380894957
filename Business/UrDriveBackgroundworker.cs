/*
 * Runs the application's start-up and shutdown chores against shared state in AppCommon and its
 * DataPool. DoWork fills the file-type filters and loads the download manager's data before
 * starting the manager. It then checks music store availability on a background thread, builds the
 * music store download table, loads cache metadata, locks and creates working folders, and deletes
 * leftover files; it has no catch, so an exception in one step skips every later step.
 * PrepareDataForurDrive loads the tree XML and clears read-only flags on config files, and
 * DoWorkAfterClosingApp closes the download manager and saves the config.
 */
using System;
using urDrive.Utility;
using urDrive.Business.Wrapper;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.ComponentModel.Design;
using System.Data;
using System.Net;
using System.Threading;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Business
{
    public class UrDriveBackgroundworker
    {
        public void DoWork()
        {
            this.InitBaseDataForModules();
            this.InitDMDataStruct();
            this.InitDownloadManager();
            this.InitMusicStoreAvailability();
            this.InitDMMusicStoreDataStruct();
            this.InitCacheMeta();
            this.LockurDriveFolder();
            // Runs last, after LockurDriveFolder has created the working folders; failures inside
            // it are caught per file or folder.
            this.ClearPhaseOneUnusedFiles();
        }

        public void PrepareDataForurDrive()
        {
            InitTreeData();

            // This also sets DriverLetter to the drive's root, so it must run even when the config
            // folder is missing.
            SetConfigFilesNotReadonly();
            try
            {
                // Turns on the Internet feature control that silences navigation click sounds of
                // web browser controls, for this process only; any failure is ignored.
                URLSecurityZoneAPI.InternetSetFeatureEnabled(URLSecurityZoneAPI.InternetFeaturelist.FEATURE_DISABLE_NAVIGATION_SOUNDS, URLSecurityZoneAPI.SetFeatureOn.SET_FEATURE_ON_PROCESS, true);
            }
            catch { }
        }

        public void InitTreeData()
        {
            // ReadXml merges the file's tables and rows into the shared DataSet; there is no
            // catch, so a missing or malformed file throws to the caller before the config step
            // runs.
            UrDriveCommon.dsTreeDataSource.ReadXml(urDrive.Utility.Constants.strTreeManagerFullPath);
            foreach (DataTable t in UrDriveCommon.dsTreeDataSource.Tables)
            {
                // Columns are added only when the XML did not already define them, so rows loaded
                // from the file hold DBNull in a new column until it is set.
                if (!t.Columns.Contains("AllowedClicked"))
                {
                    t.Columns.Add("AllowedClicked", typeof(bool));
                }
                if (!t.Columns.Contains("SelectedNode"))
                {
                    t.Columns.Add("SelectedNode", typeof(bool));
                }
            }

        }
        
        public void InitBaseDataForModules()
        {
            // Each list is filled only when it exists; calling this again appends the same entries
            // a second time if the list accepts duplicates.
            if (urDrive.Utility.AppCommon.DataPool.lstMusicFilter != null)
            {
                urDrive.Utility.AppCommon.DataPool.lstMusicFilter.Add(".mp3");
            }

            if (urDrive.Utility.AppCommon.DataPool.lstPhotoFilter != null)
            {
                urDrive.Utility.AppCommon.DataPool.lstPhotoFilter.Add(".jpeg");
                urDrive.Utility.AppCommon.DataPool.lstPhotoFilter.Add(".jpg");
                urDrive.Utility.AppCommon.DataPool.lstPhotoFilter.Add(".bmp");
                urDrive.Utility.AppCommon.DataPool.lstPhotoFilter.Add(".gif");
                urDrive.Utility.AppCommon.DataPool.lstPhotoFilter.Add(".png");
            }

            if (urDrive.Utility.AppCommon.DataPool.lstVideoFilter != null)
            {
                urDrive.Utility.AppCommon.DataPool.lstVideoFilter.Add(".avi");
                urDrive.Utility.AppCommon.DataPool.lstVideoFilter.Add(".asf");
                urDrive.Utility.AppCommon.DataPool.lstVideoFilter.Add(".mpeg");
                urDrive.Utility.AppCommon.DataPool.lstVideoFilter.Add(".mpg");
                urDrive.Utility.AppCommon.DataPool.lstVideoFilter.Add(".wmv");
                urDrive.Utility.AppCommon.DataPool.lstVideoFilter.Add(".rmvb");
                urDrive.Utility.AppCommon.DataPool.lstVideoFilter.Add(".rm");
                urDrive.Utility.AppCommon.DataPool.lstVideoFilter.Add(".dat");
                urDrive.Utility.AppCommon.DataPool.lstVideoFilter.Add(".mp4");
                urDrive.Utility.AppCommon.DataPool.lstVideoFilter.Add(".mov");
            }

            if (urDrive.Utility.AppCommon.DataPool.lstSpecialCharacters != null)
            {
                // These nine characters are the ones Windows does not allow in file names.
                urDrive.Utility.AppCommon.DataPool.lstSpecialCharacters.Add(":");
                urDrive.Utility.AppCommon.DataPool.lstSpecialCharacters.Add("/");
                urDrive.Utility.AppCommon.DataPool.lstSpecialCharacters.Add("\\");
                urDrive.Utility.AppCommon.DataPool.lstSpecialCharacters.Add("*");
                urDrive.Utility.AppCommon.DataPool.lstSpecialCharacters.Add("?");
                urDrive.Utility.AppCommon.DataPool.lstSpecialCharacters.Add("<");
                urDrive.Utility.AppCommon.DataPool.lstSpecialCharacters.Add(">");
                urDrive.Utility.AppCommon.DataPool.lstSpecialCharacters.Add("|");
                urDrive.Utility.AppCommon.DataPool.lstSpecialCharacters.Add("\"");
            }
        }

        private void InitDMDataStruct()
        {
            // Called before InitDownloadManager, so whatever GetDMDataSource loads is in place
            // when the manager starts.
            DMXMLDoc.GetDMDataSource();
        }

        /// <summary>
        /// The app downloads' manager, which DoWorkAfterClosingApp closes; its jobs download into
        /// the temp folder.
        /// </summary>
        private void InitDownloadManager()
        {
            // The temp folder is passed for both arguments, and Start is called only after
            // Initialize.
            urDrive.Utility.AppCommon.urDriveDM.Initialize(Path.GetTempPath(), Path.GetTempPath());
            urDrive.Utility.AppCommon.urDriveDM.Start();
        }

        /// <summary>
        /// Asks once, on a thread of its own, whether the music store serves the user's country.
        /// The panels read the answer when they are shown: the Music tree is built when its panel
        /// is first shown, the home page's music tile each time the home page is.
        /// </summary>
        private void InitMusicStoreAvailability()
        {
            Thread thread = new Thread(new ThreadStart(CheckMusicStoreAvailability));
            // A background thread does not keep the process alive if the app exits while the
            // request is still waiting.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// The music store's location service, on the host of the settings' MusicStoreServer,
        /// answers the store's home page for a country it serves and nothing for another. Without
        /// an answer the store stays hidden, as it is until one comes.
        /// </summary>
        public void CheckMusicStoreAvailability()
        {
            try
            {
                // PathAndQuery drops the scheme and host of the configured home page URL, so the
                // request goes to URDRIVE_MUSICSTORE_HOST with that path; country, language code
                // and UUID are escaped before being formatted into the data template, so
                // characters such as spaces or ampersands cannot break the query.
                string strUrl = Constants.URDRIVE_MUSICSTORE_HOST + new Uri(Constants.URDRIVE_MUSICSTORE_GETHOMEPAGEURL).PathAndQuery
                    + string.Format(Constants.URDRIVE_MUSICSTOREHOMEPAGE_DATAPLATE, Uri.EscapeDataString(urDrive.Utility.AppCommon.DataPool.AppConfigData.Country),
                    Uri.EscapeDataString(urDrive.Utility.AppCommon.DataPool.AppConfigData.LanguageCode), Uri.EscapeDataString(urDrive.Utility.AppCommon.DataPool.AppConfigData.UUID));
                using (WebClient client = new WebClient())
                {
                    // Any response that is not empty after trimming whitespace marks the store
                    // available, and an empty one marks it unavailable; on an exception the flag
                    // keeps its previous value.
                    urDrive.Utility.AppCommon.IsMusicStoreAvaiable = client.DownloadString(strUrl).Trim().Length > 0;
                }
            }
            catch
            {
            }
        }

        private void InitDMMusicStoreDataStruct()
        {
            // Built only once; a table that is already set is kept with its rows.
            if (urDrive.Utility.AppCommon.DMMusicStore == null)
            {
                // Every column, including Percent and TrackSize, holds strings, so readers must
                // parse numbers themselves.
                DataTable dtableMusicStore = new DataTable();
                dtableMusicStore.Columns.Add("TrackID", typeof(string));
                dtableMusicStore.Columns.Add("TrackName", typeof(string));
                dtableMusicStore.Columns.Add("TrackArtist", typeof(string));
                dtableMusicStore.Columns.Add("TrackAlbum", typeof(string));
                dtableMusicStore.Columns.Add("TrackDuration", typeof(string));
                dtableMusicStore.Columns.Add("TrackRating", typeof(string));
                dtableMusicStore.Columns.Add("TrackSize", typeof(string));
                dtableMusicStore.Columns.Add("DownloadUrl", typeof(string));
                dtableMusicStore.Columns.Add("Percent", typeof(string));
                dtableMusicStore.Columns.Add("DownloadStatus", typeof(string));

                urDrive.Utility.AppCommon.DMMusicStore = dtableMusicStore;
            }
        }

        private void InitCacheMeta()
        {
            CacheMetaManager cacheMetaMgr = CacheMetaManager.CreateInstance();
            // Loads the metadata right after the instance is obtained, before any later start-up
            // step runs.
            cacheMetaMgr.loadMetadataController();
        }

        public void DoWorkAfterClosingApp()
        {
            try
            {
                // The manager is closed before the config is saved; both share one try, so if
                // Close throws, SaveAppConfig is skipped and the error is ignored.
                if (urDrive.Utility.AppCommon.urDriveDM != null)
                {
                    urDrive.Utility.AppCommon.urDriveDM.Close();
                }

                urDrive.Utility.XMLHelper.SaveAppConfig();
            }
            catch { }
        }

        public void KillurDriveGames()
        {
            // Passes the fixed process name to the general kill routine; every running process
            // with that name, in any letter case, is ended.
            string strProcessName = "urDriveGame";
            KillStandaloneProgramByName(strProcessName);
        }

        public void KillStandaloneProgramByName(string programName)
        {
            // Null or empty names return at once, so no process is ever matched against an empty
            // name.
            if (String.IsNullOrEmpty(programName))
            {
                return;
            }

            Process[] processes = System.Diagnostics.Process.GetProcesses();
            foreach (Process pro in processes)
            {
                // ProcessName has no .exe extension, so programName must be the bare name; the
                // comparison ignores case and surrounding spaces, and every matching process is
                // killed.
                if (pro.ProcessName.ToLower().Trim() == programName.ToLower().Trim())
                {
                    // Kill is not caught here, so a process that cannot be ended or has already
                    // exited throws and stops the loop for the remaining processes.
                    pro.Kill();
                }
            }
        }
        
        private void LockurDriveFolder()
        {
            // The four panels' system folders are locked before the working folders below are
            // created.
            urDrive.Utility.AppCommon.LockurDriveSystemFolders(AppPanel.BannerManagerPanel);
            urDrive.Utility.AppCommon.LockurDriveSystemFolders(AppPanel.Advertising);
            urDrive.Utility.AppCommon.LockurDriveSystemFolders(AppPanel.CommunityNetworkPanel);
            urDrive.Utility.AppCommon.LockurDriveSystemFolders(AppPanel.AccountManger);

            // CreateDirectory also creates any missing parent folders; an existing folder is left
            // as it is.
            if (!System.IO.Directory.Exists(Constants.strBanersFullpath))
            {
                System.IO.Directory.CreateDirectory(Constants.strBanersFullpath);
            }

            if (!System.IO.Directory.Exists(Constants.strurDriveDMImageFullpath))
            {
                System.IO.Directory.CreateDirectory(Constants.strurDriveDMImageFullpath);
            }

            if (!System.IO.Directory.Exists(Constants.strFennetroNewsFullpath))
            {
                System.IO.Directory.CreateDirectory(Constants.strFennetroNewsFullpath);
            }

            if (!System.IO.Directory.Exists(Constants.strAvatarFolderPath))
            {
                System.IO.Directory.CreateDirectory(Constants.strAvatarFolderPath);
            }

            if (!System.IO.Directory.Exists(Constants.strBackgroundImageFolderPath))
            {
                System.IO.Directory.CreateDirectory(Constants.strBackgroundImageFolderPath);
            }
           
            if (!System.IO.Directory.Exists(Constants.strurDriveGamesFullPath))
            {
                System.IO.Directory.CreateDirectory(Constants.strurDriveGamesFullPath);
            }
        }

        private void SetConfigFilesNotReadonly()
        {
            urDrive.Utility.AppCommon.DriverLetter = Constants.strurDriveDriveLetter;
            DirectoryInfo dirInfo = new DirectoryInfo(Constants.strConfigFolderFullPath);
            if (!dirInfo.Exists)
            {
                return;
            }
            // GetFileSystemInfos returns the files and subfolders of the top level only; nested
            // entries are not visited.
            var files = dirInfo.GetFileSystemInfos();
            if (files != null && files.Length > 0)
            {
                foreach (var file in files)
                {
                    {
                        if ((file.Attributes & FileAttributes.ReadOnly) != 0)
                        {
                            // Normal replaces all attributes, so a read-only entry that was also
                            // hidden or archived loses those flags too.
                            file.Attributes = FileAttributes.Normal;
                        }
                    }
                }
            }
        }
         
        private void ClearPhaseOneUnusedFiles()
        {
            // Names of files removed from the application folder; each is joined to
            // strurDriveFolder with a backslash.
            string[] rootDLLList = 
            {
                "Interop.IWshRuntimeLibrary.dll",
                "System.Net.Json.dll",
                "System.Runtime.InteropServices.APIs.dll",
                "System.Windows.Forms.dll",
                "System.Windows.Forms.TreeListView.dll",
                "TagLib.dll",
                "Telerik.WinControls.dll",
                "Telerik.WinControls.Docking.dll",
                "Telerik.WinControls.GridView.dll",
                "Telerik.WinControls.RadDock.dll",
                "Telerik.WinControls.Themes.Office2007Black.dll",
                "Telerik.WinControls.UI.Design.dll",
                "Telerik.WinControls.UI.dll",
                "TelerikCommon.dll",
                "TelerikData.dll",
                "urDrive.Albums.dll",
                "urDrive.Entities.dll",
                "urDrive.Files.dll",
                "urDrive.Libraries.dll",
                "urDrive.Music.dll",
                "urDrive.urAppZone.dll",
                "urDrive.urDriveBLL.dll",
                "urDrive.Video.dll",
                "urDrive.XmlSerializers.dll",
                "update.flg"
            };

            string[] resourcesFolderList = 
            {
                "ButtonImages", 
                "DMKind", 
                "Help", 
                "HomeBannerImage",
                "License",
                "RoboForm2Go",
                "SosClient",
                "Videos",
                "WhatsNew"
            };

            string[] configFileList = 
            {
                "Button.xml",
                "ButtonMusicLibrary.xml",
                "ComboList.xml",
                "GridView.xml",
                "LanguageDefine.xml",
                "NavigationItems.xml",
                "NewButton.xml",
                "Panel.xml",
                "ToolBar.xml",
                "ToolMenu.xml",
                "TreeMannger.xml",
                "TreeView.xml",
                "URDriveCommon.xml"
            };

            string fullPathOfFile = string.Empty;
            // fullPathOfFile and fileInfo are reused across all three loops; each catch block
            // reads the path set in the same iteration.
            FileInfo fileInfo = null;
            foreach (string dllFileName in rootDLLList)
            {
                try
                {
                    // Only the root list adds a separator; the config and resources paths below
                    // are concatenated directly, so those constants must end in a backslash for
                    // the paths to point inside them.
                    fullPathOfFile = Constants.strurDriveFolder + "\\" + dllFileName;
                    if (!File.Exists(fullPathOfFile))
                    {
                        continue;
                    }

                    // File.Delete throws on a read-only file, which sends control to the catch;
                    // there the flag is cleared and the delete is tried once more, and a second
                    // failure is ignored before the loop moves on.
                    File.Delete(fullPathOfFile);
                }
                catch
                {
                    try
                    {
                        fileInfo = new FileInfo(fullPathOfFile);
                        if ((fileInfo.Attributes & FileAttributes.ReadOnly) != 0)
                        {
                            fileInfo.Attributes = FileAttributes.Normal;
                        }

                        File.Delete(fullPathOfFile);
                    }
                    catch { }
                }
            }

            foreach (string configFileName in configFileList)
            {
                try
                {
                    // A config file that is absent is skipped; otherwise it follows the same
                    // delete, clear read-only and retry pattern as the root files.
                    fullPathOfFile = Constants.strConfigFolderFullPath + configFileName;
                    if (!File.Exists(fullPathOfFile))
                    {
                        continue;
                    }

                    File.Delete(fullPathOfFile);
                }
                catch
                {
                    try
                    {
                        fileInfo = new FileInfo(fullPathOfFile);
                        if ((fileInfo.Attributes & FileAttributes.ReadOnly) != 0)
                        {
                            fileInfo.Attributes = FileAttributes.Normal;
                        }

                        File.Delete(fullPathOfFile);
                    }
                    catch { }
                }
            }

            FileManager fm = new FileManager();
            foreach (string folderName in resourcesFolderList)
            {
                try
                {
                    fullPathOfFile = Constants.strResourcesFullPath + folderName;
                    if (!Directory.Exists(fullPathOfFile))
                    {
                        continue;
                    }

                    // Folders are deleted through FileManager without the read-only retry used for
                    // files; any failure skips just that folder.
                    fm.DeleteDirectory(fullPathOfFile);
                }
                catch { }
            }
        }

    }
}
