/*
 * Filters the music list view like the generic list filter. An item is shown when the lowercased
 * filter appears in its display name, album, artist, genre or year. The fields are tried in that
 * order, and the first hit stops the checks for that item.
 */
using System;
using System.Collections.Generic;

using urDrive.WindowsFormsControlLibrary;
using urDrive.Utility;


namespace urDrive.Components
{
	public class MyMusicListViewDataSourceController : ListViewDataSourceController
	{
		public MyMusicListViewDataSourceController(string sName, DataSourceBase dataSource)
			: base(sName, dataSource)
		{
		}

        /// <summary>
        /// Defers to ListViewDataSourceController, so music rows become ListViewViewItem objects.
        /// </summary>
        public override ViewItemBase CreateNewViewItem(DataItemBase dataItem)
        {
            return base.CreateNewViewItem(dataItem);
        }

		/// <summary>
		/// Repeats the base filtering rather than calling it, so a change to one is not seen by the
		/// other. Null input throws before the try.
		/// </summary>
		public override void ApplyFilter(string sFilter)
		{
			sFilter = sFilter.Trim();
			if (string.IsNullOrEmpty(sFilter))
			{
				this.RemoveFilter();
				return;
			}

			try
			{
				_viewSource.EnableRaisingEvents = false;
				_viewSource.Clear(false);

				sFilter = sFilter.ToLower();
				Dictionary<string,DataItemBase> dataSourceDictionary = _dataSource.GetDictionary();

				string itemDescription;
				bool bShowItem ;
				DataItemCommon dataItemCommon;
				ViewItemBase viewItem;

				lock(dataSourceDictionary)
				{
					foreach (KeyValuePair<string,DataItemBase> pair in dataSourceDictionary)
					{
						bShowItem = false;
						try
						{
							// If any property read returns null, ToLower throws, and the catch
							// leaves the item hidden even when a later field would have matched.
							dataItemCommon = pair.Value as DataItemCommon;
							if (dataItemCommon != null)
							{
                                //Display Name
                                itemDescription = dataItemCommon.GetProperty((int)MusicListViewItemProperty.DISPLAY_NAME);
                                // Example: the filter "99" against a track from year "1999" misses
                                // on name, album, artist and genre, then matches on year.
                                bShowItem = itemDescription.ToLower().Contains(sFilter);
                                if (!bShowItem)
                                {
                                    //Album
                                    itemDescription = dataItemCommon.GetProperty((int)MusicListViewItemProperty.ALBUM);
                                    bShowItem = itemDescription.ToLower().Contains(sFilter);
                                }
                                if (!bShowItem)
                                {
                                    //Artist
                                    itemDescription = dataItemCommon.GetProperty((int)MusicListViewItemProperty.ARTIST);
                                    bShowItem = itemDescription.ToLower().Contains(sFilter);
                                }
                                if (!bShowItem)
                                {
                                    //Genre
                                    itemDescription = dataItemCommon.GetProperty((int)MusicListViewItemProperty.GENRE);
                                    bShowItem = itemDescription.ToLower().Contains(sFilter);
                                }
                                if (!bShowItem)
                                {
                                    //Year
                                    itemDescription = dataItemCommon.GetProperty((int)MusicListViewItemProperty.YEAR);
                                    bShowItem = itemDescription.ToLower().Contains(sFilter);
                                }
							}
						}catch{}
					
						if (bShowItem)
						{
							viewItem = CreateNewViewItem(pair.Value);
							_viewSource.Add(viewItem);
						}
					
					}
				}
				_sFilter = sFilter;	
			}
			catch{}
			finally
			{
				// Events come back on and one Reset is raised whether or not the rebuild
				// succeeded.
				_viewSource.EnableRaisingEvents = true;
				_viewSource.RaiseCollectionChangeEvent("Reset");
			}
		}

 
	}
}
