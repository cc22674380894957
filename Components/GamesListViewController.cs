/*
 * Fills a games list view on a background worker from three sources: a game list XML file, the
 * games folder, and apps recorded as downloaded in AppCommon.DMDataSource. Each source wraps a
 * file in a ListViewGamesDataItem, adds it to the data source and counts it in
 * _nListViewItemCounter for BulkInitUIUpdate. Each also checks backgroundWorkerParam for
 * cancellation between items. The controller limits loose files to .exe and builds the right-click
 * menu from the selection. On delete it removes an online game's image folder and its app record
 * before the base deletion runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using urDrive.WindowsFormsControlLibrary;
using urDrive.Utility;
using System.Drawing;
using urDrive.Components.Properties;
using Melrito;
using System.Data;
using urDrive.Business;

using System.Xml;
using System.Xml.Serialization;

namespace urDrive.Components
{
    public class GamesListViewController: ListViewControllerBase
    {
        /// <summary>
        /// Created on the first delete that reaches DeleteActualFile and reused after that.
        /// </summary>
        private AppDownloadManager downloadManager;
        public GamesListViewController(string sName, UListView listView, Messenger mediator):
            base(sName,listView,mediator)
        {
        }

        protected override void InitControl()
        {
            base.InitControl();
            // Registers for ExecuteSearch only when an app-level messenger exists; without one,
            // this controller receives no search messages.
            if (this.GetAppLevelMessenger() != null)
            {
                this.GetAppLevelMessenger().Register(this, new string[] { "ExecuteSearch" });
            }
        }
		protected override void CreateItemComparer()
		{
			try
			{
				// The rubrics are listed with folder grouping first, then ascending name. If
				// building the comparer throws, _viewItemComparer keeps its earlier value.
				List<int> viewItemsSortingOrderList = new List<int>();
				viewItemsSortingOrderList.Add((int)ListViewSortingRubricIndex.QUICK_SORT_FOLDER);
                viewItemsSortingOrderList.Add((int)ListViewSortingRubricIndex.SORT_NAME_ASCENDING);
				this._viewItemComparer = new GamesListViewItemComparer(viewItemsSortingOrderList,(int)ListViewSortingRubricIndex.QUICK_SORT_FOLDER);
			}
			catch{}
        }

       
		/// <summary>
		/// The extension is lowercased before the comparison, so "Chess.EXE" is shown but
		/// "chess.exe.lnk" (extension ".lnk") is not.
		/// </summary>
		protected override bool ShowThisFile(FileInfo fi)
		{
			// Only exe
			if (fi.Extension.ToLower() == ".exe")
            {
				return true;
            }
				
			return false;
		}

        public void StartInitListView(string sDirectory, bool bRecurse)
        {
            StartBulkInitListView(new StartBulkInitListViewParam(string.Empty, true));
        }

        public override void Init(Messenger messenger)
        {
			base.Init(messenger);
			// Set after base.Init, so it replaces whatever the base assigned to currentFilePath.
			currentFilePath = Constants.strurDriveMyAppsFullPath;
        }
		/// <summary>
		/// Empty override, so drops on the panel add nothing.
		/// </summary>
		protected override void _listView_PanelDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{		
		}
		/// <summary>
		/// Sources load in a fixed order: game list, games folder, then downloaded apps. They share
		/// _nListViewItemCounter, so UI refreshes keep counting across all three. A failure reading
		/// the game list is written to the console and the folder sources still load.
		/// </summary>
		protected override void RecursiveBulkInitListViewFromFileSystem(object startingPoint, int nUIUpdateFrequency, bool bRecurse, BackgroundWorkerParam backgroundWorkerParam)
        {
			try
            {
                try
                {
                    RecursiveListViewFromGameList(nUIUpdateFrequency, bRecurse, backgroundWorkerParam);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception: " + ex.Message);
                }
                // A throw from the games folder, such as a missing directory, reaches the outer
                // catch, and the apps folder is then never loaded.
                RecursiveListViewFromGamesFolder(Constants.strurDriveGamesFullPath, nUIUpdateFrequency, bRecurse, backgroundWorkerParam);
                RecursiveListViewFromAppsFolder(Constants.strurDriveMyAppsFullPath, nUIUpdateFrequency, bRecurse, backgroundWorkerParam);
            }
            catch{}
        }

        /// <summary>
        /// Makes two passes over startingPoint. The first takes loose files directly inside it,
        /// unless only folders are shown. The second, when bRecurse is set, adds one item for each
        /// visible subfolder that holds an executable named after it. A startingPoint that is not a
        /// string leaves the path empty.
        /// </summary>
        protected void RecursiveListViewFromGamesFolder(object startingPoint, int nUIUpdateFrequency, bool bRecurse, BackgroundWorkerParam backgroundWorkerParam)
        {
 			string sStartingPath = string.Empty;
			if (startingPoint is string)
				sStartingPath= (string)startingPoint;

			if (!ShowFolderOnly())
			{
				// Only top-level files are listed. An error here is not caught in this method and
				// goes to the caller.
				string[] children = FileSystemDataService.GetChildFiles(sStartingPath);
				foreach (string childFile in children)
				{
                    // Cancelling ends only the file pass. The folder pass below still runs and
                    // checks again at each subfolder that has a matching executable.
                    if (backgroundWorkerParam != null && backgroundWorkerParam.BackgroundWorker.CancellationPending)
					{
						backgroundWorkerParam.CancellationOccurred = true;
						break;
					}
					FileInfo fi = new FileInfo(childFile);

					if (ShowThisFile(fi))
					{
						// The count goes up before the item is built, so a file whose item fails
						// still raises the number passed to BulkInitUIUpdate.
						_nListViewItemCounter++;
						try
						{
                            DataItemBase dataItem = new ListViewGamesDataItem(fi, false);		
                            GetDataSource().Add(dataItem);
							
							BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
						}
						catch(PathTooLongException ex)
						{
							Console.WriteLine("Exception: " + ex.Message);
						}
						catch{}
					}
				}
			}

            //Folders
            {
                // This is not a full tree walk: each direct subfolder adds at most one item, found
                // by GetActualExecutiveFile.
                if (bRecurse)
                {
                    string[] childrenFolder = Directory.GetDirectories(sStartingPath);
                    DirectoryInfo di;
                    foreach (string childFolder in childrenFolder)
                    {
					    try
					    {
						    di = new DirectoryInfo(childFolder);
                            if (!di.Exists || (di.Attributes & FileAttributes.Hidden) != 0)
                                continue;
                            // A folder named "Chess" is searched, along with its subfolders, for
                            // "chess.exe" in any letter case. Folders without one are skipped.
                            FileInfo actualGamefile = GetActualExecutiveFile(di.Name + ".exe", di);
                            if (actualGamefile == null)
                                continue;

					        if (backgroundWorkerParam != null && backgroundWorkerParam.BackgroundWorker.CancellationPending)
					        {
						        backgroundWorkerParam.CancellationOccurred = true;
						        break;
					        }
						    FileInfo fi = actualGamefile;

						    // The file found ends in .exe, so this class's ShowThisFile accepts
						    // it. The check only matters if a derived class narrows it.
						    if (ShowThisFile(fi))
						    {
							    _nListViewItemCounter++;
							    try
							    {
							        DataItemBase dataItem = new ListViewGamesDataItem(fi, false);		
							        GetDataSource().Add(dataItem);
							        BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
							    }
							    catch(PathTooLongException ex)
							    {
								    Console.WriteLine("Exception: " + ex.Message);
							    }
							    catch{}
						    }
					    }catch{}
				    }		
				}
			}
			
		}


        protected void RecursiveListViewFromAppsFolder(object startingPoint, int nUIUpdateFrequency, bool bRecurse, BackgroundWorkerParam backgroundWorkerParam)
        {
            if (AppCommon.DMDataSource != null)
            {
                // The filter compares Kind with the enum member's name, i.e. Kind='MyDownloadApp'.
                DataRow[] rows = AppCommon.DMDataSource.Select("Kind='" + AppStoreKind.MyDownloadApp.ToString() + "'");
                if ((rows != null) && rows.Length > 0)
                {
                    string fullpath = string.Empty;
                    foreach (DataRow row in rows)
                    {
                        // startingPoint is joined as text with a backslash, so a row named "Chess"
                        // becomes a folder called Chess directly under the apps path.
                        fullpath = startingPoint + "\\" + row["Name"];
                         DirectoryInfo di;
                        try
                        {
                            di = new DirectoryInfo(fullpath);
                            if (!di.Exists || (di.Attributes & FileAttributes.Hidden) != 0)
                                continue;
                            FileInfo actualGamefile = GetActualExecutiveFile(di.Name + ".exe", di);
                            if (actualGamefile == null)
                                continue;

                            if (backgroundWorkerParam != null && backgroundWorkerParam.BackgroundWorker.CancellationPending)
                            {
                                backgroundWorkerParam.CancellationOccurred = true;
                                // The break leaves only this row loop. The online selection below
                                // still runs and checks cancellation for each row.
                                break;
                            }
                            FileInfo fi = actualGamefile;

                            if (ShowThisFile(fi))
                            {
                                _nListViewItemCounter++;
                                try
                                {
                                    DataItemBase dataItem = new ListViewGamesDataItem(fi, false);
                                    GetDataSource().Add(dataItem);
                                    BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                                }
                                catch (PathTooLongException ex)
                                {
                                    Console.WriteLine("Exception: " + ex.Message);
                                }
                                catch { }
                            }
                        }
                        catch { }
                    }
                }

                rows = AppCommon.DMDataSource.Select("ExecuteType LIKE 'http://%' AND Kind='" + AppStoreKind.MyDownloadApp.ToString() + "'");
                if (rows != null && rows.Length > 0)
                {
                    string imageFullPath = string.Empty;
                    foreach (DataRow row in rows)
                    {
                        try
                        {
                            // A missing picture falls back to the default image, so each selected
                            // row still produces an item.
                            imageFullPath = Constants.strurDriveDMImageFullpath + row["ImageName"];
                            if (!File.Exists(imageFullPath))
                            {
                                imageFullPath = Constants.strurDriveDMDefaultImageFullpath;
                            }

                            FileInfo fi = new FileInfo(imageFullPath);

                            if (backgroundWorkerParam != null && backgroundWorkerParam.BackgroundWorker.CancellationPending)
                            {
                                backgroundWorkerParam.CancellationOccurred = true;
                                break;
                            }

                            {
                                // No ShowThisFile check here, because the file is a picture, not
                                // an executable.
                                _nListViewItemCounter++;
                                try
                                {
                                    DataItemBase dataItem = new ListViewGamesDataItem(fi, row, GamesType.OnlineGames, false);
                                    GetDataSource().Add(dataItem);
                                    BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                                }
                                catch (PathTooLongException ex)
                                {
                                    Console.WriteLine("Exception: " + ex.Message);
                                }
                                catch { }
                            }

                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the game list XML into a DataSet and adds one GameList item per row of the first
        /// table. DTD processing is prohibited and no resolver is set, so the file cannot pull in
        /// declarations or external entities. A missing or malformed file throws out of this
        /// method to the caller.
        /// </summary>
        protected void RecursiveListViewFromGameList(int nUIUpdateFrequency, bool bRecurse, BackgroundWorkerParam backgroundWorkerParam)
        {

            DataSet gamesDataSource = new DataSet();
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(Constants.strGamelistFullPath, readerSettings))
            {
                gamesDataSource.ReadXml(reader);
            }
            // ReadXml infers tables from the file. Only the first table is used, and a file with
            // no rows adds nothing.
            if (gamesDataSource != null && gamesDataSource.Tables.Count > 0 && gamesDataSource.Tables[0] != null && gamesDataSource.Tables[0].Rows.Count > 0)
            {
                
                string imageFullPath;
                Image image;
                foreach (DataRow row in gamesDataSource.Tables[0].Rows)
                {
                    // ImageName is appended directly to the images folder path, with no separator
                    // added.
                    imageFullPath = Constants.strurDriveGamesListImages + row["ImageName"].ToString();
                    if (!Directory.Exists(Constants.strurDriveGamesListImages))
                    {
                        Directory.CreateDirectory(Constants.strurDriveGamesListImages);
                        if (!File.Exists(imageFullPath))
                        {
                            image = Resources.ResourceManager.GetObject("Default") as Image;
                            // Mono writes a picture to the path as given, so the backslashes are mapped first.
                            image.Save(Path.GetFullPath(imageFullPath));
                        }
                    }
                    FileInfo imageFile = new FileInfo(imageFullPath);
                    try
                    {
                        if (imageFile == null)
                            continue;

                        // A cancelled worker stops this list here. The folder sources called
                        // afterwards make their own checks.
                        if (backgroundWorkerParam != null && backgroundWorkerParam.BackgroundWorker.CancellationPending)
                        {
                            backgroundWorkerParam.CancellationOccurred = true;
                            break;
                        }
                        FileInfo fi = imageFile;

                        {
                            _nListViewItemCounter++;
                            try
                            {
                                DataItemBase dataItem = new ListViewGamesDataItem(fi, row, GamesType.GameList, true);
                                GetDataSource().Add(dataItem);
                                BulkInitUIUpdate(_nListViewItemCounter, nUIUpdateFrequency);
                            }
                            catch (PathTooLongException ex)
                            {
                                Console.WriteLine("Exception: " + ex.Message);
                            }
                            catch { }
                        }
                    }
                    catch { }

                }
            }
        }

        /// <summary>
        /// Searches depth-first and returns the first match. Files directly in di are checked
        /// first, then each subfolder in the order GetDirectories returns them. Names are compared
        /// after lowercasing. An access error at any level goes up to the caller, whose catch skips
        /// that folder.
        /// </summary>
        private FileInfo GetActualExecutiveFile(string gameName, DirectoryInfo di)
        {
            foreach (FileInfo fi in di.GetFiles())
            {
                if (fi.Name.ToLower().Equals(gameName.ToLower()))
                {
                    return fi;
                }
            }
            
            foreach (DirectoryInfo sub in di.GetDirectories())
            {
                FileInfo fi = GetActualExecutiveFile(gameName, sub);
                if(fi != null)
                    return fi;
            }
            return null;
        }

        protected override bool GetIncludeFilesInChildDirectoriesOption()
		{
			return true;
		}

		/// <summary>
		/// True when any selected item has GAME_MENU_ITEM_TYPE set. A null list, or an error while
		/// reading properties, gives false.
		/// </summary>
		protected bool ContainsFeaturedGame(List<ViewItemBase> items)
		{
			try
			{
				if (items != null)
				{
					foreach (ViewItemBase viewItem in items)
					{
						bool bGamesMenu = viewItem.GetBoolProperty((int)GamesListViewItemProperty.GAME_MENU_ITEM_TYPE);

						if (bGamesMenu)
						{
							return true;
						}
					}
				}

			}
			catch{}
			return false;
		}
		/// <summary>
		/// The menu items are shared fields, so their Enabled values are reset from the current
		/// selection on every right-click.
		/// </summary>
		protected override void OnListView_RetrieveContextMenu(object sender, RetrieveContextMenuEventArgs e)
        {
            ContextMenu cm = null;
            try
			{
				List<ViewItemBase> items = GetListView().SelectedItems;

				///////////////////////
				//CONFIGURE ENTIRE MENU
				if (ContainsFeaturedGame(items))
				{
					// Any game-menu item in the selection suppresses the menu entirely.
					e.ContextMenu = null;
					return;
				}
				///////////////////////

				base.LocalizeText(); 
				// Condition 1: (Item Selected) OR (Nothing Selected)
				cm = new ContextMenu();
				cm.MenuItems.Add(this._mnuItemOpen);
                // Open needs exactly one item. Cut, copy and deselect need at least one. Delete
                // follows EnableDeleteMenuItem, and select-all is always on.
                this._mnuItemOpen.Enabled = (items.Count == 1);
				cm.MenuItems.Add("-");
				cm.MenuItems.Add(this._mnuItemCut);
				this._mnuItemCut.Enabled = (items.Count != 0);
				cm.MenuItems.Add(this._mnuItemCopy);
				this._mnuItemCopy.Enabled = (items.Count != 0);
				cm.MenuItems.Add("-");
				cm.MenuItems.Add(this._mnuItemDelete);
				this._mnuItemDelete.Enabled = EnableDeleteMenuItem(items);
				cm.MenuItems.Add("-");
                cm.MenuItems.Add(this._mnuItemSelectAll);
                this._mnuItemSelectAll.Enabled = true;
				cm.MenuItems.Add(this._mnuItemDeselectAll);
                this._mnuItemDeselectAll.Enabled = (items.Count != 0);
				cm.MenuItems.Add("-");
				cm.MenuItems.Add(this._mnuItemRefresh);
				// Assigned last, so a throw while building leaves e.ContextMenu as it was.
				e.ContextMenu = cm;
			} 
			catch{}
        }

        /// <summary>
        /// Only ListViewGamesDataItem items are handled; for others nothing happens and the base
        /// deletion is not reached. Any throw ends the method silently and skips the remaining
        /// steps.
        /// </summary>
        protected override void DeleteActualFile(ListViewViewItem viewItem)
        {
            try
            {
                if (viewItem.DataItem != null)
                {
                    ListViewGamesDataItem game = viewItem.DataItem as ListViewGamesDataItem;
                    if (game != null)
                    {
                        string imagePath = string.Empty;
                        // Only online games get an image path. For others the empty path fails
                        // Directory.Exists, so nothing is removed.
                        if (game.GameType == GamesType.OnlineGames)
                            imagePath = game.GetOnlineGameImagePath();
                        // The default image path is never deleted; this comparison ignores letter
                        // case.
                        if (Directory.Exists(imagePath) && Constants.strurDriveDMDefaultImageFullpath.ToLower() != imagePath.ToLower())
                        {
                            Directory.Delete(imagePath, true);
                        }
                        if(downloadManager == null)
                            downloadManager = new AppDownloadManager();
                        // The app record is removed by name before the base deletion runs.
                        downloadManager.DeleteAppByAppName(game.GetName());
                        base.DeleteActualFile(viewItem);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Empty override, so no rename text box is shown for games.
        /// </summary>
        protected override void ActivateRenameTextBox(object arg)
        {
        }
    }
}
