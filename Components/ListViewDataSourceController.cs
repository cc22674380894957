/*
 * Filters the list view by a case-insensitive substring of each item's display name. The view
 * source is rebuilt from the full data source dictionary. An empty filter removes filtering
 * instead.
 */
using System;
using System.Collections.Generic;

using urDrive.WindowsFormsControlLibrary;
using urDrive.Utility;

namespace urDrive.Components
{
	public class ListViewDataSourceController : DataSourceControllerBase
	{
		public ListViewDataSourceController(string sName, DataSourceBase dataSource)
			: base(sName, dataSource)
		{
		}

        public override ViewItemBase CreateNewViewItem(DataItemBase dataItem)
        {
			return new ListViewViewItem(dataItem);
        } 

		public override void ApplyFilter(string sFilter)
		{
			// A null filter throws here, outside the try, and a filter of only whitespace counts
			// as empty. For example, "  Chess " becomes "chess" and matches "Chess Master".
			sFilter = sFilter.Trim();
			if (string.IsNullOrEmpty(sFilter))
			{
				this.RemoveFilter();
				return;
			}

			try
			{
				// Change events are off while the view is rebuilt. Finally turns them back on and
				// raises a single Reset, even after an error.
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
                            // Items that are not DataItemCommon, or whose name read throws, stay
                            // hidden.
                            dataItemCommon = pair.Value as DataItemCommon;
                            if (dataItemCommon != null)
                            {
                                //Display Name
                                itemDescription = dataItemCommon.GetProperty((int)MyCommonListViewItemProperty.DISPLAY_NAME);
                                bShowItem = itemDescription.ToLower().Contains(sFilter);
                            }
						}catch{}

						if (bShowItem)
						{
							viewItem = CreateNewViewItem(pair.Value);
							_viewSource.Add(viewItem);
						}

					}
				}
				// Stored lowercased, and only when the rebuild finished.
				_sFilter = sFilter;	
			}
			catch{}
			finally
			{
				_viewSource.EnableRaisingEvents = true;
				_viewSource.RaiseCollectionChangeEvent("Reset");
			}
		}
	}
}
