/*
 * Turns buffered file-system, search and playlist notifications into changes on a list view's data
 * source, reaching the data source, view source and population strategy through the shared
 * controller. Create events, search events and renames whose old path is unknown all go through
 * AddToListView. That method builds a folder or file item and, for items the user dropped or
 * pasted, selects the new view item. Renames move the existing view item onto a freshly built data
 * item, and deletes remove by path and then sweep away folder items whose directory is gone. Each
 * handler swallows every exception, so a failure stops that handler quietly and keeps any change
 * already made.
 */
using System;
using System.Collections.Generic;
using urDrive.WindowsFormsControlLibrary;
using System.IO;
using urDrive.Utility;
using urDrive.Business;

namespace urDrive.Components {
	public class BufferedEventProcessorBase {

		protected UListView		_listView;
		protected ListViewControllerBase	_listViewController;

		public BufferedEventProcessorBase(UListView listView, ListViewControllerBase listViewController) {
			_listView				= listView;
			_listViewController		= listViewController;
		}

		/// <summary>
		/// Hidden entries are skipped before any item is built. Directory or file is decided from
		/// the attribute flags, and the population strategy builds the matching item type. The view
		/// item is looked up only after Add, from the data item just added.
		/// </summary>
		protected void		AddToListView(string sFullPath) {
			try{
				// add to data source
				DataSourceBase dataSource	= _listViewController.GetDataSource();
				ViewSourceBase viewSource	= _listViewController.GetViewSource();
				FileInfo fi = new FileInfo(sFullPath);

				FileAttributes fileAttributes = fi.Attributes;
				if((fileAttributes & FileAttributes.Hidden) != 0) {
					return;
				}

				DataItemBase data = null;
				
				if((fileAttributes & FileAttributes.Directory) == FileAttributes.Directory) {
					data	= _listViewController.GetListViewPopulationStrategy().CreateListViewFolderDataItem(fi);
				}
				else {
					data	= _listViewController.GetListViewPopulationStrategy().CreateListViewFileDataItem(fi);
				}
		
				dataSource.Add(data);

				if (_listViewController.GetListViewPopulationStrategy().WasFileDroppedOrPastedByUser(sFullPath)) {
					ViewItemBase viewItem	= viewSource.Get(data);
					if (viewItem != null) {
                        try {
                            viewItem.Selected = true;
                            // The make-visible flag is read and then cleared, so among several
                            // dropped or pasted items only the first one to get here is scrolled
                            // into view; later ones are only selected.
                            bool makeFirstItemVisible = _listViewController.GetListViewPopulationStrategy().GetMakeFirstDroppedOrPastedItemVisible();
                            _listViewController.GetListViewPopulationStrategy().SetMakeFirstDroppedOrPastedItemVisible(false);
                            if (makeFirstItemVisible) {
                                _listView.MakeItemVisible(data, false);
                            }
                        }
                        catch { }
					}
				}

			}
			catch{}
		}

        public virtual void ProcessEvent()
        {

        }

		public virtual void ProcessEvent(FileSystemWatcherCreatedEvent bufferedEvent) {
			try{
				// add to data source
				AddToListView(bufferedEvent.Args.FullPath);
			}
			catch{}
		}

        /// <summary>
        /// The path comes from Args.fileinfo.FullName and then takes the same add path as a create
        /// event.
        /// </summary>
        public virtual void ProcessEvent(SearchSystemNotifyEvent bufferedEvent) {
            try {
                // add to data source
                AddToListView(bufferedEvent.Args.fileinfo.FullName);
            }
            catch { }
        }

		public virtual void ProcessEvent(FileSystemWatcherRenamedEvent bufferedEvent) {
			try{
                Console.Out.WriteLine("*** RenamedEvent = old = " + bufferedEvent.Args.OldFullPath + ", new = " + bufferedEvent.Args.FullPath);

                DataSourceBase	dataSource	= _listViewController.GetDataSource();
				ViewSourceBase	viewSource	= _listViewController.GetViewSource();
			
				// remove from data source and add to data source
				DataItemBase oldData	= dataSource.Get(bufferedEvent.Args.OldFullPath);
				// The old item is looked up by its old full path. If it exists but has no view
				// item, nothing changes; only an old path absent from the data source leads to the
				// new path being added as a fresh item.
				if (oldData != null) {
					// view item associated with data item
					ViewItemBase viewItem	= viewSource.Get(oldData);
					if (viewItem != null) {
						// The new item is built from the new path with the same folder or file
						// choice as in AddToListView, but hidden entries are not filtered out
						// here.
						FileInfo fi = new FileInfo(bufferedEvent.Args.FullPath);

						DataItemBase newData = null;
						if((fi.Attributes & FileAttributes.Directory) == FileAttributes.Directory) {
							newData	= _listViewController.GetListViewPopulationStrategy().CreateListViewFolderDataItem(fi);
						}
						else {
							newData	= _listViewController.GetListViewPopulationStrategy().CreateListViewFileDataItem(fi);
						}

						// transfer view item to new view source
						dataSource.Add(oldData, newData, viewItem);
					}
				}
				else {
					// create a new Data item and a new view item in the destination folder
					AddToListView(bufferedEvent.Args.FullPath);
				}

			}
			catch{}
		}

		/// <summary>
		/// Removal is by full path first. Then every folder item's key, with
		/// AppCommon.AddDriveLetter applied, is tested with Directory.Exists, and the item is
		/// removed by that key if the directory is gone, so folders inside a deleted tree also drop
		/// out.
		/// </summary>
		public virtual void ProcessEvent(FileSystemWatcherDeletedEvent bufferedEvent) {
			try{
				DataSourceBase dataSource	= _listViewController.GetDataSource();
				
				//for some strange reason, the items do not go away in the reverse order they were created. so, we must search the entire list of data items

				// remove directly
				dataSource.Remove(bufferedEvent.Args.FullPath);

				// attempt to find orphan folder list view items
				IList<DataItemBase> datas	= dataSource.GetAllItems();
				foreach(DataItemBase data in datas) {
					if (data.IsDirectory()) {
						string sFileName	= data.GetKey();
						// can we test if it is valid?
						if (!Directory.Exists(AppCommon.AddDriveLetter(sFileName))) {
							// remove
							dataSource.Remove(sFileName);
						}
					}
				}
				
			}
			catch{}
		}

        /// <summary>
        /// Only PlaylistEventArgs is handled: its PropertyName serves as the data-source key, and
        /// when that key maps to a ListViewDataItem, that item's Obj_MediaMetaData is replaced with
        /// the event's music value. A missing key or any other item type is ignored.
        /// </summary>
        public virtual void ProcessEvent(MusicPlaylistSenderEvent bufferedEvent)
        {
            try
            {
                // add to data source
                if (bufferedEvent != null && bufferedEvent.Args is PlaylistEventArgs)
                {
                    PlaylistEventArgs playlistEventArgs = (PlaylistEventArgs)bufferedEvent.Args;
                    string fullPath = playlistEventArgs.PropertyName;
                    DataSourceBase dataSource = _listViewController.GetDataSource();
                    DataItemBase data = dataSource.Get(fullPath);
                    if (data is ListViewDataItem)
                    {
                        ListViewDataItem listViewDataItem = (ListViewDataItem)data;
                        listViewDataItem.SetProperty((int)ViewItemColumnKey.Obj_MediaMetaData, playlistEventArgs.music);
                    }
                }
            }
            catch { }
        }

	}
}
