/*
 * Photo data source controller that keeps the base view-item creation and filtering; both
 * overrides just forward to DataSourceControllerBase.
 */
using urDrive.WindowsFormsControlLibrary;
using urDrive.Utility;

namespace urDrive.Components
{
	public class MyPhotosListViewDataSourceController : DataSourceControllerBase
	{
		public MyPhotosListViewDataSourceController(string sName, DataSourceBase dataSource)
			: base(sName, dataSource)
		{
		}

		public override ViewItemBase CreateNewViewItem(DataItemBase dataItem)
		{
			return base.CreateNewViewItem(dataItem);
		}

		public override void ApplyFilter(string sFilter)
		{
			base.ApplyFilter(sFilter);
		}
	}
}
