using System.Collections.Generic;
using urDrive.WindowsFormsControlLibrary;
using System.IO;
using urDrive.Business;
using urDrive.Utility;

namespace urDrive.Components
{
    public class AppsDownloadListViewBufferedEventProcessor : BufferedEventProcessorBase
    { //FileChangeNotification
        public AppsDownloadListViewBufferedEventProcessor(UListView listView, ListViewControllerBase listViewController): base(listView, listViewController)
        {
        }

        /// <summary>
        /// Ignores which path was deleted. Instead it rechecks every item whose Str_FullPath names a
        /// file that no longer exists.
        /// </summary>
        public override void ProcessEvent(FileSystemWatcherDeletedEvent bufferedEvent)
        {//FileChangeNotification
            try
            {
                IList<DataItemBase> datas = _listViewController.GetDataSource().GetAllItems();
                List<string> removedAppNames = new List<string>();
                string fullpath;
                foreach (DataItemBase data in datas)
                {
                        if (data != null)
                        {
                            fullpath=data.GetProperty((int)ViewItemColumnKey.Str_FullPath);
                            // Items with an empty Str_FullPath are always kept.
                            if (!string.IsNullOrEmpty(fullpath) && !File.Exists(fullpath))
                            {
                                _listViewController.GetDataSource().Remove(data);
                                removedAppNames.Add(data.GetProperty((int)ViewItemColumnKey.Name));
                            }
                        }
                    }
                // All collected Name values go to AppDownloadManager in a single call.
                // Nothing is called when no item was removed.
                if (removedAppNames != null && removedAppNames.Count > 0)
                {
                    AppDownloadManager appDownloadManager = new AppDownloadManager();
                    appDownloadManager.DeleteAppByAppName(removedAppNames);
                }
                
            }
            catch { }
        }
    }
}
