/*
 * Fills the favorites list view from the favorites folder on the calling thread, adding files and
 * then folders but neither hidden files nor hidden folders. Init sets currentFilePath and locks
 * the system folders. It then starts a non-recursive bulk load, but only if the favorites folder
 * exists. The loader stops when a background worker asks to cancel or when the population
 * permission key no longer matches. Items are ordered by FavoritesListViewItemComparer, with Name
 * as the primary key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

using System.Drawing;
using System.Drawing.Imaging;
using UrDriveVariablesSelectorEnum = urDrive.Utility.DataPoolsWrapper.UrDriveVariablesSelectorEnum;

namespace urDrive.Components
{
    public class FavoritesListViewController : ListViewControllerBase
    {
        /// <summary>
        /// Holds the messenger passed to the constructor, the same one handed to the base class.
        /// </summary>
        private Messenger appLevelMessenger;


        //3.1 added param
        public FavoritesListViewController(string sName, UListView listView, Messenger mediator)
            : base(sName, listView, mediator)
        {
            appLevelMessenger = mediator;
        }

        #region protected overriden methods

        /// <summary>
        /// Name, date modified, size and kind are the sortable keys; sorting starts on Name.
        /// </summary>
        protected override void CreateItemComparer()
        {
            // convert enum constants into numbers to avoid boxing and unboxing
            List<int> listPropertyKeys = new List<int>();
            listPropertyKeys.Add((int)ViewItemColumnKey.Name);
            listPropertyKeys.Add((int)ViewItemColumnKey.Str_DateModified);
            listPropertyKeys.Add((int)ViewItemColumnKey.Size);
            listPropertyKeys.Add((int)ViewItemColumnKey.Kind);
            //
            _viewItemComparer = new FavoritesListViewItemComparer(listPropertyKeys, (int)ViewItemColumnKey.Name);
        }

        /// <summary>
        /// Population runs on the calling thread, not in a background worker.
        /// </summary>
        protected override bool GetPopulateListViewInBackgroundWorkerThread()
        {
            return false;
        }
        /// <summary>
        /// Hidden entries are left out. Any error while reading attributes also leaves the entry
        /// out, so unreadable entries are never shown.
        /// </summary>
        protected override bool ShowThisFile(FileInfo fi)
        {
            bool bReturn = true;
            try
            {
                if ((fi.Attributes & FileAttributes.Hidden) != 0)
                {
                    bReturn = false;
                }
            }
            catch
            {
                bReturn = false;
            }
            return bReturn;
        }
        #endregion

        public override void Init(Messenger messenger)
        {
            base.Init(messenger);

            //3.1 added property
            currentFilePath = Constants.strurDriveFavoritesFullPath;

            // With no favorites folder, nothing is locked or loaded and the list stays empty.
            if (Directory.Exists(Constants.strurDriveFavoritesFullPath))
            {
                AppCommon.LockurDriveSystemFolders(AppPanel.Favorites);
                StartBulkInitListView(new StartBulkInitListViewParam(Constants.strurDriveFavoritesFullPath, false));
            }
        }

        #region file system related methods



        /// <summary>
        /// Initializes listview as well as underlying data source from starting directory
        /// </summary>
        protected override void RecursiveBulkInitListViewFromFileSystem(
            object startingPoint,
            int nUIUpdateFrequency,
            bool bRecurse,
            ListViewControllerBase.BackgroundWorkerParam backgroundWorkerParam
        )
        {

            // Only a string starting point is accepted; any other type ends the load with nothing
            // added.
            try
            {
                String startingDirectory;
                if (startingPoint is String)
                {
                    startingDirectory = (String)startingPoint;
                }

                else
                {
                    return;
                }

                // Files are added before folders, so the data source holds all files first, in the
                // order GetChildFiles returns them.
                if (!ShowFolderOnly())
                {
                    string[] files = FileSystemDataService.GetChildFiles(startingDirectory);
                    foreach (string file in files)
                    {

                        // A cancellation request is recorded on the worker parameter before
                        // stopping. Without a worker parameter there is nothing to cancel.
                        if (backgroundWorkerParam != null && backgroundWorkerParam.BackgroundWorker.CancellationPending)
                        {
                            backgroundWorkerParam.CancellationOccurred = true;
                            break;
                        }
                        FileInfo fi = new FileInfo(file);

                        if (ShowThisFile(fi))
                        {
                            try
                            {
                                // A mismatched permission key stops the file loop without marking
                                // cancellation, so a newer population can take over.
                                if (backgroundWorkerParam != null && !DoListViewPopulationPermissionKeysMatch(backgroundWorkerParam.ListViewPopulationPermissionKey))
                                {
                                    break;
                                }
                                DataItemBase dataItem = GetListViewPopulationStrategy().CreateListViewFileDataItem(fi);
                                GetDataSource().Add(dataItem);
                                _nListViewItemCounter++;
                                // Each added item increases the shared counter, and
                                // BulkInitUIUpdate uses it with nUIUpdateFrequency to decide when
                                // to update the UI.
                                BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                            }
                            catch (PathTooLongException exc)
                            {
                                // A path that is too long is reported on the console and skipped.
                                // Any other error also skips just that file.
                                Console.WriteLine("Exception: " + exc.Message);
                            }
                            catch
                            { }
                        }
                    }
                }

                if (MustShowFolder())
                {
                    string[] dirs = Directory.GetDirectories(startingDirectory);

                    foreach (string subdir in dirs)
                    {
                        // Each folder path is wrapped in a FileInfo so ShowThisFile can test its
                        // hidden attribute the same way it does for files.
                        FileInfo fi = new FileInfo(subdir);

                        if (ShowThisFile(fi))
                        {
                            try
                            {
                                DirectoryInfo dir = new DirectoryInfo(subdir);
                                // The check is repeated through DirectoryInfo, so a folder that no
                                // longer exists is skipped as well.
                                if (!dir.Exists || (dir.Attributes & FileAttributes.Hidden) != 0)
                                {
                                    continue;
                                }
                            }
                            catch
                            { }
                            try
                            {
                                if (backgroundWorkerParam != null && !DoListViewPopulationPermissionKeysMatch(backgroundWorkerParam.ListViewPopulationPermissionKey))
                                {
                                    // As in the file loop, a key mismatch ends the folder loop.
                                    break;
                                }
                                DataItemBase dataItem = GetListViewPopulationStrategy().CreateListViewFolderDataItem(fi);

                                GetDataSource().Add(dataItem);
                                _nListViewItemCounter++;
                                BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                            }
                            catch
                            { }


                        }
                    }
                }
            }
            catch
            { }
        }

        #endregion
        #region creation of viwes

        /// <summary>
        /// The Name column also gets the temporary-name key. Any failure while building columns is
        /// swallowed, which can leave only some columns present.
        /// </summary>
        public override void CreateListViewColumns()
        {
            try
            {
                if (GetListView() != null)
                {
                    string sNullColumnName = string.Empty;
                    GetListView().ExtendedProperties.ColumnDescriptors.
                        Add(new UListViewColumnDescriptor(sNullColumnName, 30, (int)ViewItemColumnKey.Image, false, false));

                    GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(UrDriveVariablesSelectorEnum.NAME, 180,
                        (int)ViewItemColumnKey.Name, (int)ViewItemColumnKey.Str_TempName));

                    GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(UrDriveVariablesSelectorEnum.SIZE, 70,
                        (int)ViewItemColumnKey.Size));

                    GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(UrDriveVariablesSelectorEnum.CREATED_DATE, 105,
                        (int)ViewItemColumnKey.Str_DateCreated));

                    GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(UrDriveVariablesSelectorEnum.MODIFIED_DATE, 105,
                        (int)ViewItemColumnKey.Str_DateModified));

                    GetListView().ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor(UrDriveVariablesSelectorEnum.TYPE, 70,
                        (int)ViewItemColumnKey.Kind));
                }

            }
            catch
            { }
        }

        /// <summary>
        /// Folders are always listed in this view.
        /// </summary>
        protected override bool MustShowFolder()
        {
            return true;
        }
        #endregion
    }
}
