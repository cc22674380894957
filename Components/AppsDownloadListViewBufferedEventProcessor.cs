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
        /// Ignores which path was deleted. Instead it rechecks every item whose property 5 names a
        /// file that no longer exists.
        /// </summary>
        public override void ProcessEvent(FileSystemWatcherDeletedEvent bufferedEvent)
        {//FileChangeNotification
            try
            {
                IList<DataItemBase> datas = _listViewController.GetDataSource().GetAllItems();
                List<string> exe = new List<string>();
                string fullpath;
                foreach (DataItemBase data in datas)
                {
                        if (data != null)
                        {
                            fullpath=data.GetProperty(5);
                            // Items with an empty property 5 are always kept.
                            if (!string.IsNullOrEmpty(fullpath) && !File.Exists(fullpath))
                            {
                                _listViewController.GetDataSource().Remove(data);
                                exe.Add(data.GetProperty(1));
                            }
                        }
                    }
                // All collected property 1 values go to AppDownloadManager in a single call.
                // Nothing is called when no item was removed.
                if (exe != null && exe.Count > 0)
                {
                    AppDownloadManager appDownloadManager = new AppDownloadManager();
                    appDownloadManager.DeleteAppByAppName(exe);
                }
                
            }
            catch { }
        }
    }
}
