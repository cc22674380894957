/*
 * Strategy objects that turn FileInfo into list data items and remember which paths the user
 * dropped or pasted. Controllers record destination paths as files arrive and later call
 * WasFileDroppedOrPastedByUser, which answers true once per path.
 * ResetUserDroppedOrPastedFilesDetectionParms clears that set and the make-visible flag. The base
 * builds generic file and folder items, and the derived strategies swap in other file or photo
 * item types. Creation errors return null, so callers must handle null.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.IO;

using urDrive.Business;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
	public class ListViewPopulationStrategyBase
	{
		protected bool _bMakeFirstDroppedOrPastedItemVisible;
		protected bool _bShowFoldersOnly;
		protected bool _bShowFilesOnly;

		public ListViewPopulationStrategyBase()
		{
			_bShowFoldersOnly = false;
			_bShowFilesOnly = false;
		}
		public void ResetUserDroppedOrPastedFilesDetectionParms()
		{
			try
			{
				 // Clear the dictionary of previously dropped/pasted files
				SetMakeFirstDroppedOrPastedItemVisible(false);
				lock(_userDroppedOrPastedFiles)
				{
					_userDroppedOrPastedFiles.Clear();
				}
			}
			catch{}
		}
		public bool GetMakeFirstDroppedOrPastedItemVisible()
		{
			return _bMakeFirstDroppedOrPastedItemVisible;
		}
		public void SetMakeFirstDroppedOrPastedItemVisible(bool b)
		{
			_bMakeFirstDroppedOrPastedItemVisible = b;
		}

		
		/// <summary>
		/// Used as a set: keys are lowercase destination-plus-filename paths, and values are always
		/// null.
		/// </summary>
		protected SortedDictionary<string,string> _userDroppedOrPastedFiles = new SortedDictionary<string,string>();
		/// <summary>
		/// Key example: destination "C:\Pics" with source "D:\a\Cat.JPG" gives "c:\pics\cat.jpg". A
		/// file already in the set throws on Add and is skipped on its own; a null destination or
		/// array adds nothing.
		/// </summary>
		public void AddUserDroppedOrPastedFiles(string sDestFullPath, string[] sSourceFiles)
		{
			try
			{
				string sDestFullPathLowerCase = sDestFullPath.ToLower();
				string sSourceFileNameCaseInsens;
				foreach (string sSourceFile in sSourceFiles)
				{
					try
					{
						sSourceFileNameCaseInsens = Path.GetFileName(sSourceFile);
						lock(_userDroppedOrPastedFiles)
						{
							_userDroppedOrPastedFiles.Add(sDestFullPathLowerCase + @"\" + sSourceFileNameCaseInsens.ToLower(),null);
						}
					}	
					catch{}
				}
			}
			catch{}
		}

		/// <summary>
		/// Answers only once: a hit removes the key, so a second call for the same path returns
		/// false. The path is lowercased to match the stored form, and null gives false.
		/// </summary>
		public bool WasFileDroppedOrPastedByUser(string sFilePath)
		{
			try
			{
				string sKeyValue = null;
				lock(_userDroppedOrPastedFiles)
				{
					if (_userDroppedOrPastedFiles.TryGetValue(sFilePath.ToLower(), out sKeyValue))
					{
						_userDroppedOrPastedFiles.Remove(sFilePath.ToLower());
						return true;
					}
				}
			}
			catch{}		
			return false;
		}

		#region -------------------  VIRTUAL METHODS ----------------
		public virtual bool GetShowFoldersOnly()
		{
			return _bShowFoldersOnly;
		}
		public virtual void SetShowFoldersOnly(bool b)
		{
			_bShowFoldersOnly = b;
		}

		public virtual bool GetShowFilesOnly()
		{
			return _bShowFilesOnly;
		}

		public virtual void SetShowFilesOnly(bool b)
		{
			_bShowFilesOnly = b;
		}

        public virtual DataItemBase CreateListViewFolderDataItem(FileInfo fileInfo)
		{
			DataItemBase dataItem= null;
			try
			{
				{
					dataItem = new ListViewDirectoryDataItem(fileInfo);
				}

			}catch{}
            return dataItem;

		}

        /// <summary>
        /// Both category overloads return null, and none of the strategies here override them.
        /// </summary>
        public virtual DataItemBase CreateListViewFolderDataItem(string sMusicCategory, PlayListItem playList)
        {
		    return null;

        }

        public virtual DataItemBase CreateListViewFolderDataItem(string sMusicCategory, PropertyChangedEventArgs args)
        {
		    return null;

        }

        public virtual DataItemBase CreateListViewFileDataItem(FileInfo fileInfo)
		{
			DataItemBase dataItem= null;
			try
			{
				{
					dataItem = new ListViewFileDataItem(fileInfo);
				}

			}catch{}
			return dataItem;
		}

		public virtual DataItemBase CreateListViewFileDataItem(FileInfo fileInfo, mediaMetaData mediaMetaData)
		{
			DataItemBase dataItem= null;
			try
			{
				{
					dataItem = new ListViewDataItem(fileInfo, mediaMetaData);
				}
			}
			catch{}
			return dataItem;
		}
		/// <summary>
		/// Returns null in each strategy here.
		/// </summary>
		public virtual DataItemBase CreateListViewFileDataItemForSearch(FileInfo fileInfo, mediaMetaData mediaMetaData)
		{
			return null;
		}
		#endregion
	}
	public class MyFilesPopulationStrategy : ListViewPopulationStrategyBase
	{
        public override DataItemBase CreateListViewFileDataItem(FileInfo fileInfo)
		{
			DataItemBase dataItem= null;
			try
			{
				{
					dataItem = new ListViewFileDataItem(fileInfo);
				}
			}
			catch{}
			return dataItem;
		}

		/// <summary>
		/// The base builds a ListViewDataItem when metadata is given; this strategy keeps
		/// ListViewFileDataItem instead.
		/// </summary>
		public override DataItemBase CreateListViewFileDataItem(FileInfo fileInfo, mediaMetaData mediaMetaData)
		{
			DataItemBase dataItem= null;
			try
			{
				{
					dataItem = new ListViewFileDataItem(fileInfo, mediaMetaData);
				}
			}
			catch{}
			return dataItem;
		}
	}
	public class MyPhotosPopulationStrategy : ListViewPopulationStrategyBase
	{
		public override DataItemBase CreateListViewFolderDataItem(FileInfo fileInfo)
		{
			DataItemBase dataItem= null;
			try
			{
				// With files-only set, no folder item is made and null is returned.
				if (!GetShowFilesOnly())
				{
					dataItem = new PhotoDirectoryDataItem(fileInfo);
				}

			}catch{}
			return dataItem;
		}

        /// <summary>
        /// Photo files get PhotoFileDataItem only through this metadata overload. The
        /// single-argument overload falls back to the base ListViewFileDataItem.
        /// </summary>
        public override DataItemBase CreateListViewFileDataItem(FileInfo fileInfo, mediaMetaData mediaMetaData)
		{
			DataItemBase dataItem= null;
			try
			{
				{
					dataItem = new PhotoFileDataItem(fileInfo, mediaMetaData);
				}
			}
			catch{}
			return dataItem;
		}
	}
}
