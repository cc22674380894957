/*
 * Batches list-view updates that arrive from file-system, cache and other notification sources,
 * then applies each batch in one pass on a background worker. Callers push items through the
 * public Buffer methods. Each item goes into the newest open ChangeBuffer, or into a new buffer
 * once the current one has stopped accepting work. Each buffer starts its own BackgroundWorker on
 * its first item, keeps collecting until a quiet period, time cap or count cap ends the collection
 * window, then replays its lists against the data and view sources. When it finishes it raises an
 * event that removes it from the container's list.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.IO;
using urDrive.WindowsFormsControlLibrary;
using urDrive.Business;
using urDrive.Utility;

namespace urDrive.Components
{
    /// <summary>
    /// Keeps two separate chains of ChangeBuffer objects: one for file-system and UI notifications,
    /// one for cache-system property changes. Each chain rolls over to a new buffer when its open
    /// buffer closes.
    /// </summary>
    public class FileSystemChangeBuffers
    {
       #region Protected Class Data

        /// <summary>
        /// Shared cancel flag that every buffer's worker polls through GetCanceled. Nothing in this
        /// class clears it, so once Cancel is called, buffers created afterwards stop collecting on
        /// their first poll.
        /// </summary>
        protected bool _bCancelled;
       #region Necessary Pieces
        /// <summary>
        /// These references are handed unchanged to every ChangeBuffer created below, so all
        /// buffers update the same list view, data source and view source.
        /// </summary>
        protected UListView _listView;
        protected ListViewControllerBase _listViewController;
        protected DataSourceBase _listViewDataSource;
        protected ListViewPopulationStrategyBase _populationStrategy;
        protected ViewSourceBase _listViewViewSource;
       #endregion

        /// <summary>
        /// Newest buffer first, because creation inserts at index 0. Access is guarded by locking
        /// the list itself, since buffers are added from callers' threads and removed when a worker
        /// completes.
        /// </summary>
        protected List<ChangeBuffer> _fileSystemBuffers = new List<ChangeBuffer>();
        /// <summary>
        /// Same ordering and locking rules as _fileSystemBuffers, but only cache-system
        /// property-change buffers are kept here. This means a closed file buffer never blocks a
        /// cache buffer, and the reverse.
        /// </summary>
        protected List<ChangeBuffer> _cacheSystemBuffers = new List<ChangeBuffer>();

        #endregion

        /// <summary>
        /// Signature of ChangeBuffer.AllChangesCommittedEvent. The sender is the buffer that has
        /// finished applying its changes.
        /// </summary>
        public delegate void ChangeBufferCommittedEventHandler(Object sender, EventArgs e);

        #region Protected Methods

        protected ListViewPopulationStrategyBase GetPopulationStrategy()
        {
            return _populationStrategy;
        }

        #endregion

        #region Constructors and Helper Methods

        /// <summary>
        /// Stores the collaborators for later buffers. No buffer or worker exists until the first
        /// item is buffered.
        /// </summary>
        public FileSystemChangeBuffers(UListView listView, ListViewControllerBase listViewController, DataSourceBase listViewDataSource, ViewSourceBase listViewViewSource, ListViewPopulationStrategyBase populationStrategy)
        {
            _listView = listView;
            _listViewController = listViewController;
            _listViewDataSource = listViewDataSource;
            _populationStrategy = populationStrategy;
            _listViewViewSource = listViewViewSource;
        }

        #endregion

        /// <summary>
        /// Sets the shared flag. Running workers see it at their next poll, stop waiting, and break
        /// out of each processing loop on its next item.
        /// </summary>
        public void Cancel()
        {
            _bCancelled = true;
        }

        public bool GetCanceled()
        {
            return _bCancelled;
        }

        #region Open/Close/Transition methods

        /// <summary>
        /// Creates a buffer, subscribes to its completion so it can be removed later, and puts it
        /// at the front of the file-system chain. On any exception the result is null or a buffer
        /// that was never listed, and callers' null dereferences are caught by their own empty
        /// catch blocks.
        /// </summary>
        protected ChangeBuffer CreateNewFileSystemBuffer()
        {
            ChangeBuffer buffer = null;

            try
            {
                buffer = new ChangeBuffer(_listView, _listViewController, _listViewDataSource, _listViewViewSource, this, _populationStrategy);
                // Without this subscription, a finished buffer would stay in the list
                // indefinitely. It would be skipped by the open-buffer search but never released.
                buffer.AllChangesCommittedEvent += new ChangeBufferCommittedEventHandler(Buffer_AllChangesCommittedEvent);
            
                lock (_fileSystemBuffers)
                {
                    // Inserting at the front makes the open-buffer search below meet the newest
                    // buffer first.
                    _fileSystemBuffers.Insert(0, buffer);
                }
            }
            catch { };

            return buffer;
        }

        /// <summary>
        /// Works like CreateNewFileSystemBuffer, but registers the buffer in the cache-system
        /// chain, which only GetCacheSystemOpenBuffer searches.
        /// </summary>
        protected ChangeBuffer CreateNewCacheSystemBuffer()
        {
            ChangeBuffer buffer = null;

            try
            {
                buffer = new ChangeBuffer(_listView, _listViewController, _listViewDataSource, _listViewViewSource, this, _populationStrategy);
                buffer.AllChangesCommittedEvent += new ChangeBufferCommittedEventHandler(Buffer_AllChangesCommittedEvent);
            
                lock (_cacheSystemBuffers)
                {
                    _cacheSystemBuffers.Insert(0, buffer);
                }
            }
            catch { };

            return buffer;
        }

        /// <summary>
        /// Returns the first buffer in front-to-back order whose IsOpen is true, or null when the
        /// list is empty, every buffer is closed, or an exception occurs. A null result makes
        /// callers create a new buffer.
        /// </summary>
        protected ChangeBuffer GetFileSystemOpenBuffer()
        {
            ChangeBuffer aBuffer = null;

            try
            {
                lock (_fileSystemBuffers)
                {
                    // The lock is held for the whole scan, so creation and removal cannot change
                    // the list while it is being enumerated.
                    foreach (ChangeBuffer buffer in _fileSystemBuffers)
                    {
                        if (buffer.IsOpen())
                        {
                            aBuffer = buffer;
                            break;
                        }
                    }
                }
            }
            catch { };

            return aBuffer;
        }

        /// <summary>
        /// Searches the cache-system chain with the same front-to-back rule and null result as
        /// GetFileSystemOpenBuffer.
        /// </summary>
        protected ChangeBuffer GetCacheSystemOpenBuffer()
        {
            ChangeBuffer aBuffer = null;

            try
            {
                lock (_cacheSystemBuffers)
                {
                    foreach (ChangeBuffer buffer in _cacheSystemBuffers)
                    {
                        if (buffer.IsOpen())
                        {
                            aBuffer = buffer;
                            break;
                        }
                    }
                }
            }
            catch { };

            return aBuffer;
        }

        #endregion

        #region Event Buffering

        /// <summary>
        /// Counts one cache-system property change. The call goes to the open cache buffer, or to a
        /// new one if there is none or the open one rejects it. No payload is stored, only the
        /// count that can force an early flush.
        /// </summary>
        public void BufferCachingSystemPropertyChangedEvents()
        {
            try
            {
                bool bNeedNewBuffer = false;

                ChangeBuffer currentBuffer = GetCacheSystemOpenBuffer();

                if (currentBuffer != null)
                {
                    // False means the buffer's worker has already ended its collection window
                    // between the search and this call, so the change must go to a fresh buffer.
                    bool bSuccess = currentBuffer.AddCacheSystemPropertyChangedEvent();
                    if (!bSuccess)
                    {
                        bNeedNewBuffer = true;
                    }
                }
                else
                {
                    bNeedNewBuffer = true;
                }

                if (bNeedNewBuffer)
                {
                    try
                    {
                        // If creation failed and returned null, the call below throws and the
                        // inner catch drops this change without a trace.
                        ChangeBuffer newBuffer = CreateNewCacheSystemBuffer();
                        newBuffer.AddCacheSystemPropertyChangedEvent();
                    }
                    catch
                    {
                    };
                }

            }
            catch
            {
            };
        }


        /// <summary>
        /// Shared routing for every BufferedEventBase item. Try the newest open file-system buffer,
        /// and fall back to a newly created one when the add is refused or no buffer is open. All
        /// the typed Buffer methods below repeat this same two-step pattern for their own lists.
        /// </summary>
        protected void AddEventToChangeBuffer(BufferedEventBase changeEvent)
        {
            try
            {
                bool bNeedNewBuffer = false;

                ChangeBuffer currentBuffer = GetFileSystemOpenBuffer();

                if (currentBuffer != null)
                {
                    // An add fails only when the buffer has just closed, so at most one extra
                    // buffer is created per call.
                    bool bSuccess = currentBuffer.AddEvent(changeEvent);
                    
                    if (!bSuccess)
                    {
                        bNeedNewBuffer = true;
                    }
                }
                else
                {
                    bNeedNewBuffer = true;
                }

                if (bNeedNewBuffer)
                {
                    try
                    {
                        // The new buffer is open from construction, so this add normally succeeds
                        // and starts its worker.
                        ChangeBuffer newBuffer = CreateNewFileSystemBuffer();
                        newBuffer.AddEvent(changeEvent);
                    }
                    catch
                    {
                    };
                }
                
            }
            catch
            {
            };
        }

        /// <summary>
        /// Public entry for generic buffered events. These are replayed later through the
        /// controller's BufferedEventProcessor, in arrival order.
        /// </summary>
        public void BufferEvent(BufferedEventBase changeEvent)
        {
            try
            {
                AddEventToChangeBuffer(changeEvent);
            }
            catch
            {
            };
        }

        /// <summary>
        /// Same routing as the general overload. Callers holding this concrete type bind here at
        /// compile time.
        /// </summary>
        public void BufferEvent(FileSystemWatcherDeletedEvent changeEvent)
        {
            try
            {
                AddEventToChangeBuffer(changeEvent);
            }
            catch
            {
            };
        }

        /// <summary>
        /// Same routing as the general overload, for playlist sender events.
        /// </summary>
        public void BufferEvent(MusicPlaylistSenderEvent changeEvent)
        {
            try 
            {
                AddEventToChangeBuffer(changeEvent);
            }
            catch
            {
            };
        }

        /// <summary>
        /// Queues a music album, artist or genre change for the file-system chain. During the
        /// flush, only addition events that carry the matching name flag produce a new folder item.
        /// </summary>
        public void BufferMusicCategoryUpdates(PropertyChangedEventArgs args)
        {
            try
            {
                bool bNeedNewBuffer = false;

                ChangeBuffer currentBuffer = GetFileSystemOpenBuffer();

                if (currentBuffer != null)
                {
                    bool bSuccess = currentBuffer.AddMusicCategoryUpdate(args);
                    
                    if (!bSuccess)
                    {
                        bNeedNewBuffer = true;
                    }
                }
                else
                {
                    bNeedNewBuffer = true;
                }

                if (bNeedNewBuffer)
                {
                    try
                    {
                        ChangeBuffer newBuffer = CreateNewFileSystemBuffer();
                        newBuffer.AddMusicCategoryUpdate(args);
                    }
                    catch
                    {
                    };
                }
                
            }
            catch
            {
            };
        }


        /// <summary>
        /// Queues a warehouse-originated creation. During the flush it becomes a file item built
        /// with the warehouse media object, unless the path is hidden or the strategy shows folders
        /// only.
        /// </summary>
        public void BufferFileCreationViewUpdates(WarehouseNotifyUIEventArgs args)
        {
            try{
            bool bNeedNewBuffer = false;

            ChangeBuffer currentBuffer = GetFileSystemOpenBuffer();

            if (currentBuffer != null)
            {
                bool bSuccess = currentBuffer.AddFileCreation(args);
                
                if (!bSuccess)
                {
                    bNeedNewBuffer = true;
                }
            }
            else
            {
                bNeedNewBuffer = true;
            }

            if (bNeedNewBuffer)
            {
                try
                {
                    ChangeBuffer newBuffer = CreateNewFileSystemBuffer();
                    newBuffer.AddFileCreation(args);
                }
                catch
                {
                };
            }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Queues a raw path creation. During the flush it becomes a folder or file item, depending
        /// on the attributes it has on disk at that time.
        /// </summary>
        public void BufferFileCreationViewUpdates(string sFullPath)
        {
            try
            {
            bool bNeedNewBuffer = false;

            ChangeBuffer currentBuffer = GetFileSystemOpenBuffer();

            if (currentBuffer != null)
            {
                bool bSuccess = currentBuffer.AddFileCreation(sFullPath);
                
                if (!bSuccess)
                {
                    bNeedNewBuffer = true;
                }
            }
            else
            {
                bNeedNewBuffer = true;
            }

            if (bNeedNewBuffer)
            {
                try
                {
                    ChangeBuffer newBuffer = CreateNewFileSystemBuffer();
                    newBuffer.AddFileCreation(sFullPath);
                }
                catch
                {
                };
            }
            }
            catch{
            }
        }
        
        /// <summary>
        /// Queues a warehouse-originated deletion. During the flush, the data item is removed by
        /// the event's full path.
        /// </summary>
        public void BufferFileDeletionViewUpdates(WarehouseNotifyUIEventArgs args)
        {
            try
            {
            bool bNeedNewBuffer = false;

            ChangeBuffer currentBuffer = GetFileSystemOpenBuffer();

            if (currentBuffer != null)
            {
                bool bSuccess = currentBuffer.AddFileDeletion(args);
                
                if (!bSuccess)
                {
                    bNeedNewBuffer = true;
                }
            }
            else
            {
                bNeedNewBuffer = true;
            }

            if (bNeedNewBuffer)
            {
                try
                {
                    ChangeBuffer newBuffer = CreateNewFileSystemBuffer();
                    newBuffer.AddFileDeletion(args);
                }
                catch
                {
                };
            }
            }
            catch {
            }
        }

        /// <summary>
        /// Queues a raw path deletion. During its flush, folders that no longer exist on disk are
        /// also purged.
        /// </summary>
        public void BufferFileDeletionViewUpdates(string sFullPath)
        {
            try
            { 
            bool bNeedNewBuffer = false;

            ChangeBuffer currentBuffer = GetFileSystemOpenBuffer();

            if (currentBuffer != null)
            {
                bool bSuccess = currentBuffer.AddFileDeletion(sFullPath);
                
                if (!bSuccess)
                {
                    bNeedNewBuffer = true;
                }
            }
            else
            {
                bNeedNewBuffer = true;
            }

            if (bNeedNewBuffer)
            {
                try
                {
                    ChangeBuffer newBuffer = CreateNewFileSystemBuffer();
                    newBuffer.AddFileDeletion(sFullPath);
                }
                catch
                {
                };
            }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Queues a warehouse rename. The target buffer also switches to quick-update timing, so
        /// the rename appears after about 100 ms of quiet instead of 1000 ms.
        /// </summary>
        public void BufferFileRenameViewUpdates(WarehouseNotifyUIEventArgs args)
        {
            try
            {
            bool bNeedNewBuffer = false;

            ChangeBuffer currentBuffer = GetFileSystemOpenBuffer();

            if (currentBuffer != null)
            {
                bool bSuccess = currentBuffer.AddFileRename(args);
                
                if (!bSuccess)
                {
                    bNeedNewBuffer = true;
                }
            }
            else
            {
                bNeedNewBuffer = true;
            }

            if (bNeedNewBuffer)
            {
                try
                {
                    ChangeBuffer newBuffer = CreateNewFileSystemBuffer();
                    newBuffer.AddFileRename(args);
                }
                catch
                {
                };
            }
            }
            catch
            {
            }
            
        }

        /// <summary>
        /// Queues a file-system rename. The receiving buffer switches to the same quick-update
        /// timing as warehouse renames.
        /// </summary>
        public void BufferFileRenameViewUpdates(RenamedEventArgs args)
        {
            try
            {
                bool bNeedNewBuffer = false;

                ChangeBuffer currentBuffer = GetFileSystemOpenBuffer();

                if (currentBuffer != null)
                {
                    bool bSuccess = currentBuffer.AddFileRename(args);

                    if (!bSuccess)
                    {
                        bNeedNewBuffer = true;
                    }
                }
                else
                {
                    bNeedNewBuffer = true;
                }

                if (bNeedNewBuffer)
                {
                    try
                    {
                        ChangeBuffer newBuffer = CreateNewFileSystemBuffer();
                        newBuffer.AddFileRename(args);
                    }
                    catch
                    {
                    }
                    ;
                }

            }
            catch
            {
            }
        }

        public void BufferFileModification(string sFullPath)
        {
        }

        /// <summary>
        /// Runs when a buffer's worker has completed. The buffer is removed from whichever chain
        /// holds it, so later open-buffer searches no longer scan it.
        /// </summary>
        protected void Buffer_AllChangesCommittedEvent(object sender, EventArgs e)
        {
            try
            {
                ChangeBuffer aBuffer = sender as ChangeBuffer;
                if (aBuffer != null)
                {
                    bool bSuccess = false;
                    lock (_fileSystemBuffers)
                    {
                        // Remove returns false when the buffer is not in the file-system chain,
                        // which is how a cache-system buffer is recognised.
                        bSuccess = _fileSystemBuffers.Remove(aBuffer);
                    }

                    // The cache chain is only checked and locked when needed. The two locks are
                    // never held together.
                    if (!bSuccess)
                    {
                        lock (_cacheSystemBuffers)
                        {
                            bSuccess = _cacheSystemBuffers.Remove(aBuffer);
                        }
                    }
                }
            }
            catch { };
        }

        #endregion

        #region CLASS : ChangeBuffer

        /// <summary>
        /// One batch of pending updates. Adds are accepted while _bAcceptingMoreWork is true. The
        /// first add starts a worker that waits for a quiet period, closes the batch, then applies
        /// every list in a fixed order: buffered events, music updates, renames, deletions, then
        /// creations.
        /// </summary>
        protected class ChangeBuffer
        {

            /// <summary>
            /// The wait loop ends once the count exceeds this value. The 1025th cache property
            /// change therefore closes the window at the next poll, even if changes keep arriving.
            /// </summary>
            public const int CacheSystemPropertyChangedEventFlushThreshold = 1024;
            /// <summary>
            /// Incremented only by AddCacheSystemPropertyChangedEvent. It is not guarded by a lock,
            /// unlike the list adds.
            /// </summary>
            protected int _nPropertyChangedEventCount = 0;

            /// <summary>
            /// True from construction until the wait loop exits. After that, every Add method
            /// returns false, and the container routes further items to a new buffer.
            /// </summary>
            protected bool _bAcceptingMoreWork;

            #region Surrounding Info
            protected UListView _listView;
            protected ListViewControllerBase _listViewController;
            protected DataSourceBase _listViewDataSource;
            protected ListViewPopulationStrategyBase _populationStrategy;
            protected ViewSourceBase _listViewViewSource;
            #endregion

            #region Surrounding Container
            /// <summary>
            /// Back-reference used only to read the shared cancel flag.
            /// </summary>
            protected FileSystemChangeBuffers _container;
            #endregion

            /// <summary>
            /// Fixed at construction. It is the base for the 3600 ms cap on the collection window.
            /// </summary>
            protected DateTime _timeStart;
            /// <summary>
            /// Refreshed by every accepted add. The worker ends the window once this timestamp is
            /// older than the current wait period.
            /// </summary>
            protected DateTime _timeLastEvent;

            #region AllChangesCommittedEvent
            /// <summary>
            /// Non-null while a worker is running. It is reset to null in RunWorkerCompleted.
            /// </summary>
            protected BackgroundWorker _worker;
                   
            /// <summary>
            /// The container subscribes here when it creates the buffer. The event is raised once
            /// per worker run, after all lists have been applied or abandoned.
            /// </summary>
            public event ChangeBufferCommittedEventHandler AllChangesCommittedEvent;

            /// <summary>
            /// The null check skips raising when nobody has subscribed.
            /// </summary>
            protected void RaiseChangeBufferCommittedEvent()
            {
                if (AllChangesCommittedEvent != null)
                {
                    AllChangesCommittedEvent(this, new EventArgs());
                }
            }

            #endregion

            #region Processors

            protected ListViewPopulationStrategyBase GetListViewPopulationStrategy()
            {
                return _populationStrategy;
            }

            #endregion

            #region Quick Rename/Create/Delete toggles

            /// <summary>
            /// Read by the worker on every poll, which is why the field is volatile. Once a rename
            /// sets it, the remaining wait shortens from 1000 ms to 100 ms, and polling speeds up
            /// from 200 ms to 20 ms.
            /// </summary>
            protected volatile bool _bQuickUpdate;

            public bool GetQuickUpdate()
            {
                return _bQuickUpdate;
            }

            /// <summary>
            /// Any exception is swallowed, so a failed set leaves the previous timing in place.
            /// </summary>
            public void SetQuickUpdate(bool b)
            {
                try
                {
                    lock (_syncQuickUpdateLocker)
                    {
                        _bQuickUpdate = b;
                    }
                }
                catch { };
            }

            #endregion

            #region Event Types

                /// <summary>
                /// Raw path lists and FileSystemWatcher rename arguments. Each list is locked on
                /// itself, both by its Add method and by the worker while it replays the list.
                /// </summary>
                protected List<String>                      _listCreatedFiles = new List<String>();
                protected List<String>                      _listDeletedFiles = new List<String>();
                protected List<RenamedEventArgs>            _listRenamedFiles = new List<RenamedEventArgs>();

                /// <summary>
                /// Warehouse notifications keep their media object, which is passed on when the
                /// file item is built.
                /// </summary>
                protected List<WarehouseNotifyUIEventArgs>  _listCreatedFilesFromWarehouse = new List<WarehouseNotifyUIEventArgs>();
                protected List<WarehouseNotifyUIEventArgs>  _listDeletedFilesFromWarehouse = new List<WarehouseNotifyUIEventArgs>();
                protected List<WarehouseNotifyUIEventArgs>  _listRenamedFilesFromWarehouse = new List<WarehouseNotifyUIEventArgs>();

                /// <summary>
                /// Music update arguments, checked by runtime type during the flush.
                /// </summary>
                protected List<PropertyChangedEventArgs>    _listMusicCategoryUpdates = new List<PropertyChangedEventArgs>();

                /// <summary>
                /// Generic events, dispatched by concrete type to the controller's processor. Types
                /// not matched there are ignored.
                /// </summary>
                protected List<BufferedEventBase>           _listBufferedEvents = new List<BufferedEventBase>();

                /// <summary>
                /// Guards writes to _bQuickUpdate. Reads go through the volatile field without this
                /// lock.
                /// </summary>
                protected object _syncQuickUpdateLocker = new object();

            #endregion

            #region Constructor and Helper Methods

            /// <summary>
            /// A new buffer starts open, with its time cap counting from now. No worker runs until
            /// the first add.
            /// </summary>
            public ChangeBuffer(UListView listView, ListViewControllerBase listViewController, DataSourceBase listViewDataSource, ViewSourceBase listViewViewSource, FileSystemChangeBuffers container, ListViewPopulationStrategyBase populationStrategy)
            {
                _listView               = listView;
                _listViewController     = listViewController;
                _listViewDataSource     = listViewDataSource;
                _populationStrategy    = populationStrategy;
                _listViewViewSource = listViewViewSource;
                _container              = container;
                // Open from construction, so the container's first add to a new buffer succeeds.
                _bAcceptingMoreWork     = true;
                _timeStart              = DateTime.Now;
            }

            /// <summary>
            /// Starts the collection worker only if none is running. Every later add calls this
            /// too, and those calls do nothing while _worker is set.
            /// </summary>
            protected void StartWorker()
            {
                if (_worker == null)
                {
                    _worker = new BackgroundWorker();
                    _worker.WorkerSupportsCancellation = true;
                    _worker.DoWork += new DoWorkEventHandler(OnWorker_DoWork);
                    _worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnWorker_RunWorkerCompleted);
                    // DoWork runs on a thread-pool thread, so every list access there takes the
                    // same lock that the Add methods use.
                    _worker.RunWorkerAsync();
                }
            }

            /// <summary>
            /// Two phases. First, a wait loop polls until cancellation, the count cap, the 3600 ms
            /// cap, or a quiet period ends the window, and then closes the buffer. Second, the
            /// lists are replayed against the data and view sources, with view-source events
            /// switched off. Each item's exception is swallowed, so one bad item does not stop the
            /// rest.
            /// </summary>
            protected void OnWorker_DoWork(object sender, DoWorkEventArgs e)
            {
                try
                {
                try
                {

                while (true)
                {
                    // Cancellation, whether shared or from the worker, or an overflowing cache
                    // count, ends the wait at once. The lists are still processed below, but most
                    // loops check cancellation and exit on their first item.
                    if (_container.GetCanceled() || ((BackgroundWorker)sender).CancellationPending 
                        || _nPropertyChangedEventCount > CacheSystemPropertyChangedEventFlushThreshold)//Flush Cache System Buffer regularly
                    {
                        break;
                    }

                    TimeSpan runningTime = DateTime.Now - _timeStart;
                    // 1800 * 2 gives a 3600 ms cap. A buffer receiving an event every 500 ms would
                    // otherwise never reach a quiet period, so this guarantees it flushes.
                    if (runningTime.TotalMilliseconds > (1800 * 2))
                    {
                        break;
                    }

                    // Time since the last accepted add. Example in normal mode: events at 0 ms and
                    // 400 ms, with polling every 200 ms, end the loop at the first poll 1000 ms or
                    // more after 400 ms, at about 1400 ms.
                    TimeSpan withoutANewBufferEventPeriod = DateTime.Now - _timeLastEvent;
                    bool bQuickUpdate1 =  GetQuickUpdate();
                    // Quick mode, which a rename switches on, waits 100 ms of quiet instead of
                    // 1000 ms.
                    int nTimeToWaitForMoreEvents1 = (bQuickUpdate1) ? 100 : 1000;
                    int nSleepTimeOut = (bQuickUpdate1) ? 20 : 200;
                    // Still inside the quiet window, so sleep briefly and re-check all exit
                    // conditions.
                    if (withoutANewBufferEventPeriod.TotalMilliseconds < nTimeToWaitForMoreEvents1)
                    {
                         System.Threading.Thread.Sleep(nSleepTimeOut);
                    }
                    else
                    {
                        // A full quiet period has passed without new adds, which ends collection
                        // normally.
                        break;  
                    }
                }
                }
                finally
                {
                    // Done in finally, so the buffer closes however the loop exits. From here on,
                    // adds return false and the container opens a new buffer for them.
                    _bAcceptingMoreWork = false;
                }

                // The original setting is saved so that events are re-enabled and a refresh is
                // raised only if they were on before.
                bool bRaisingEvents = _listViewViewSource.EnableRaisingEvents;
                try
                {
                   if (bRaisingEvents)
                   {
                       // Suppressing per-item notifications during the batch lets the finally
                       // block replace them with a single "Refresh".
                       _listViewViewSource.EnableRaisingEvents = false;
                   }

                   #region Handle BufferedEvents
                   try
                   {
                        // Generic events go first, in arrival order. This section has no
                        // cancellation check, so the whole list is replayed even after Cancel.
                        BufferedEventProcessorBase processor = _listViewController.GetBufferedEventProcessor();
                        lock (_listBufferedEvents)
                        {
                            // The type checks come in this order, and each event matches at most
                            // one branch.
                            foreach (BufferedEventBase anEvent in _listBufferedEvents)
                            {
                                if (anEvent is FileSystemWatcherCreatedEvent)
                                {
                                    processor.ProcessEvent((FileSystemWatcherCreatedEvent)anEvent);
                                }
                                else if (anEvent is FileSystemWatcherRenamedEvent)
                                {
                                    processor.ProcessEvent((FileSystemWatcherRenamedEvent)anEvent);
                                }
                                else if (anEvent is FileSystemWatcherDeletedEvent)
                                {
                                    processor.ProcessEvent((FileSystemWatcherDeletedEvent)anEvent);
                                }
                                else if (anEvent is MusicPlaylistSenderEvent)
                                {
                                    processor.ProcessEvent((MusicPlaylistSenderEvent)anEvent);
                                }
                                else if (anEvent is SearchSystemNotifyEvent)
                                {
                                    processor.ProcessEvent((SearchSystemNotifyEvent)anEvent);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                   #endregion

                   #region Music Category Updates
                   // Music updates add folder items only. Removals and events without the name
                   // flag are skipped.
                   lock (_listMusicCategoryUpdates)
                   {
                       foreach (PropertyChangedEventArgs upd in _listMusicCategoryUpdates)
                       {
                           try
                           {
                               if (_container.GetCanceled() || ((BackgroundWorker)sender).CancellationPending)
                               {
                                   break;
                               }

                               // Album and artist are exclusive branches keyed on PropertyName.
                               // Genre is tested separately below and uses musicPathorGenreName as
                               // the folder name.
                               if (upd is MusicAlbumMusicAddedEventArgs)
                               {
                                   MusicAlbumMusicAddedEventArgs typedUpdate = ( MusicAlbumMusicAddedEventArgs) upd;
                                   if ((typedUpdate.isAlbumName) && (typedUpdate.isAddition))
                                   {
                                       DataItemBase albumItem = GetListViewPopulationStrategy().CreateListViewFolderDataItem(typedUpdate.PropertyName, upd);
                                       _listViewDataSource.Add(albumItem);
                                   }
                               }
                               else if (upd is MusicArtistMusicAddedEventArgs)
                               {
                                   MusicArtistMusicAddedEventArgs typedUpdate = (MusicArtistMusicAddedEventArgs)upd;
                                   if ((typedUpdate.isArtistName) && (typedUpdate.isAddition))
                                   {
                                       DataItemBase artistItem = GetListViewPopulationStrategy().CreateListViewFolderDataItem(typedUpdate.PropertyName, upd);
                                       _listViewDataSource.Add(artistItem);
                                   }
                               }

                               if (upd is MusicGenreMusicAddedEventArgs)
                               {
                                   MusicGenreMusicAddedEventArgs typedUpdate = (MusicGenreMusicAddedEventArgs)upd;
                                   if ((typedUpdate.isGenreName) && (typedUpdate.isAddition))
                                   {
                                       DataItemBase genreItem = GetListViewPopulationStrategy().CreateListViewFolderDataItem(typedUpdate.musicPathorGenreName, upd);
                                       _listViewDataSource.Add(genreItem);
                                   }
                               }
                           }
                           catch
                           {
                           };
                       };
                   }
                   #endregion

                   #region Renamed Warehouse Media
                   // Warehouse renames replace the item found under the old path with a new file
                   // item built from the new path and the event's media. Nothing happens if the
                   // old item or its view item is not found.
                   lock (_listRenamedFilesFromWarehouse)
                   {
                       foreach (WarehouseNotifyUIEventArgs args in _listRenamedFilesFromWarehouse)
                       {
                           try
                           {
                                if (_container.GetCanceled() || ((BackgroundWorker)sender).CancellationPending)
                                {
                                    break;
                                }

                                // A cast failure here throws, and the catch skips only this
                                // rename.
                                RenamedEventArgs renamedEvent = (RenamedEventArgs)args.eventArg;

                                //Select the displayDataItem
                                DataItemBase displayDataItem = _listViewDataSource.Get(renamedEvent.OldFullPath);
                                if (displayDataItem != null)
                                {
                                   ViewItemBase displayViewItem = _listViewViewSource.Get(displayDataItem);

                                    if (displayViewItem != null)
                                    {
                                       FileInfo info = new FileInfo(renamedEvent.FullPath);
                                       DataItemBase aDataItem = GetListViewPopulationStrategy().CreateListViewFileDataItem(info, args.media);

                                       // Swaps the new data item into the old item's place. When
                                       // the swap is refused, the old view item is removed, so a
                                       // stale name is not left on screen.
                                       bool bCanSwapFiles = _listViewDataSource.Add(displayDataItem, aDataItem, displayViewItem);
                                       if (!bCanSwapFiles)
                                       {
                                           _listViewViewSource.Remove(displayDataItem);
                                       }
                                   }
                                }
                           }
                           catch
                           {
                           };
                       };
                   }
                   #endregion

                   #region Renamed File System Files
                   // File-system renames follow the same lookup and swap, but the new item's kind
                   // depends on the renamed path's attributes. The swap result is ignored, so a
                   // refused swap leaves the old view item in place.
                   lock (_listRenamedFiles)
                   {
                       foreach (RenamedEventArgs renamedEvent in _listRenamedFiles)
                       {
                          try
                          {
                              if (_container.GetCanceled() || ((BackgroundWorker)sender).CancellationPending)
                              {
                                  break;
                              }

                              //Select the displayDataItem

                              DataItemBase displayDataItem = _listViewDataSource.Get(renamedEvent.OldFullPath);
                              if (displayDataItem != null)
                              {
                                  ViewItemBase displayViewItem = _listViewViewSource.Get(displayDataItem);

                                  if (displayViewItem != null)
                                  {
                                      FileInfo info = new FileInfo(renamedEvent.FullPath);
                                      DataItemBase aDataItem = null;

                                      // Reading Attributes on a path that has disappeared throws,
                                      // and the catch skips this rename.
                                      if ((info.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                                      {
                                          aDataItem = GetListViewPopulationStrategy().CreateListViewFolderDataItem(info);
                                      }
                                      else
                                      {
                                          aDataItem = GetListViewPopulationStrategy().CreateListViewFileDataItem(info);
                                      }

                                      _listViewDataSource.Add(displayDataItem, aDataItem, displayViewItem);
                                  }
                              }
                          }
                          catch
                          {
                          };
                       };
                   }
                   #endregion

                   #region Deleted Warehouse Files

                   // Warehouse deletions run after renames, so a file renamed and then deleted in
                   // the same batch is looked up by its new path.
                   lock (_listDeletedFilesFromWarehouse)
                    {
                        foreach (WarehouseNotifyUIEventArgs args in _listDeletedFilesFromWarehouse)
                        {
                            try
                            {
                                if (_container.GetCanceled() || ((BackgroundWorker)sender).CancellationPending)
                                {
                                    break;
                                }

                                _listViewDataSource.Remove(args.eventArg.FullPath);
                            }
                            catch
                            {
                            };
                        }
                    }

                   #endregion

                   #region Deleted System Files

                    // Each raw deletion also triggers a scan of every data item, removing
                    // directories that no longer exist on disk. With N deletions in one batch, the
                    // full item set is scanned N times.
                    lock (_listDeletedFiles)
                    {
                        foreach (String aDeletedFile in _listDeletedFiles)
                        {
                            try{
                                if (_container.GetCanceled() || ((BackgroundWorker)sender).CancellationPending)
                                {
                                    break;
                                }

                                _listViewDataSource.Remove(aDeletedFile);

                                //Remove old DIR's that we know are gone from in memory representation
                                IList<DataItemBase> fullSet = _listViewDataSource.GetAllItems();
                                // A directory key is checked only after AppCommon.AddDriveLetter
                                // is applied to it. Any directory that Directory.Exists reports as
                                // missing is removed from the data source.
                                foreach (DataItemBase dataItem in fullSet)
                                {
                                    if (dataItem.IsDirectory())
                                    {
                                        string sDataItemFolder = dataItem.GetKey();
                                        if (!Directory.Exists(AppCommon.AddDriveLetter(sDataItemFolder)))
                                        {
                                            _listViewDataSource.Remove(sDataItemFolder);
                                        }
                                    }
                                }
                            }
                            catch{
                            };
                        }
                    }
                   #endregion

                   #region Created Warehouse Files

                    // Warehouse creations come last but one. Hidden paths are skipped, and in
                    // folders-only mode nothing is added from this list.
                    lock (_listCreatedFilesFromWarehouse)
                    {
                        foreach (WarehouseNotifyUIEventArgs args in _listCreatedFilesFromWarehouse)
                        {
                            try{
                                if (_container.GetCanceled() || ((BackgroundWorker)sender).CancellationPending)
                                {
                                    break;
                                }

                                // Reading Attributes on a path that is already gone throws, and
                                // the item is skipped by the catch.
                                FileInfo info = new FileInfo(args.eventArg.FullPath);
                                //Check for Hidden property so we don't display hidden folders....
                                if ((info.Attributes & FileAttributes.Hidden) != 0)
                                {
                                    continue;
                                }

                                // Warehouse items are always built as files, so folders-only mode
                                // shows none of them.
                                if (!GetListViewPopulationStrategy().GetShowFoldersOnly())
                                {
                                    DataItemBase aDataItem = GetListViewPopulationStrategy().CreateListViewFileDataItem(info, args.media);

                                    _listViewDataSource.Add(aDataItem);

                                    // Items the user dropped or pasted are selected. Only the
                                    // first one in the session is scrolled into view, because the
                                    // strategy flag is read and cleared together.
                                    if (GetListViewPopulationStrategy().WasFileDroppedOrPastedByUser(args.eventArg.FullPath))
                                    {
                                        ViewItemBase aViewItem = _listViewViewSource.Get(aDataItem);
                                        if (aViewItem != null)
                                        {
                                            try
                                            {
                                                aViewItem.Selected = true;

                                                // Reading and then clearing the flag means later
                                                // dropped items in this or later batches are
                                                // selected but not scrolled to.
                                                bool bMakeFirstItemVisible = GetListViewPopulationStrategy().GetMakeFirstDroppedOrPastedItemVisible();
                                                GetListViewPopulationStrategy().SetMakeFirstDroppedOrPastedItemVisible(false);
                                                
                                                if (bMakeFirstItemVisible)
                                                {
                                                    _listView.MakeItemVisible(aDataItem, false);
                                                }
                                            }
                                            catch{
                                            };
                                        }
                                    }
                                }
                            }
                            catch{
                            };
                        };
                    }
                   #endregion

                    #region Created System Files
                    // Raw creations are processed last. Hidden entries are skipped, and each path
                    // becomes a folder or file item by its current attributes. Unlike warehouse
                    // creations, folders-only mode is not checked here.
                    lock (_listCreatedFiles)
                   {
                       foreach (String aFullPath in _listCreatedFiles)
                       {
                           try{
                               if (_container.GetCanceled() || ((BackgroundWorker)sender).CancellationPending)
                               {
                                   break;
                               }

                               FileInfo info = new FileInfo(aFullPath);
                               FileAttributes attributes = info.Attributes;
                               //Check for Hidden property so we don't display hidden folders....
                               if ((attributes & FileAttributes.Hidden) != 0)
                               {
                                   continue;
                               }

                               DataItemBase aDataItem = null;
                               // The Directory bit picks the item kind. For example, a created
                               // subfolder produces a folder item, and a text file produces a file
                               // item.
                               if ((attributes & FileAttributes.Directory) == FileAttributes.Directory)
                               {
                                   aDataItem = GetListViewPopulationStrategy().CreateListViewFolderDataItem(info);
                               }
                               else
                               {
                                   aDataItem = GetListViewPopulationStrategy().CreateListViewFileDataItem(info);
                               }

                               _listViewDataSource.Add(aDataItem);

                               // Same rule as for warehouse creations: select dropped or pasted
                               // items, and scroll only to the first one.
                               if (GetListViewPopulationStrategy().WasFileDroppedOrPastedByUser(aFullPath))
                               {
                                   ViewItemBase aViewItem = _listViewViewSource.Get(aDataItem);
                                   if (aViewItem != null)
                                   {
                                       try
                                       {   
                                           aViewItem.Selected = true;

                                           bool bMakeFirstItemVisible = GetListViewPopulationStrategy().GetMakeFirstDroppedOrPastedItemVisible();
                                           GetListViewPopulationStrategy().SetMakeFirstDroppedOrPastedItemVisible(false);

                                           if (bMakeFirstItemVisible)
                                           {
                                               _listView.MakeItemVisible(aDataItem, false);
                                           }
                                       }
                                       catch{
                                       };
                                   }
                               }
                           }
                           catch{
                           };
                       }
                   }
                    #endregion

                    }
                    catch
                    {
                    }
                    finally
                    {
                        // Event raising is restored only if it was on when the flush began. A
                        // single "Refresh" then stands in for all the changes that were
                        // suppressed.
                        if (bRaisingEvents)
                        {
                            _listViewViewSource.EnableRaisingEvents = true;
                            _listViewViewSource.RaiseCollectionChangeEvent("Refresh");
                        }
                    }
                }
                catch { };
            }

            /// <summary>
            /// Runs after DoWork has returned, including after a swallowed failure. Clearing
            /// _worker comes before raising the event, and the event lets the container drop this
            /// buffer.
            /// </summary>
            protected void OnWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
                _worker = null;
                RaiseChangeBufferCommittedEvent();
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// Open means still collecting. It turns false for good once the wait loop exits.
            /// </summary>
            public bool IsOpen()
            {
                return _bAcceptingMoreWork;
            }

            /// <summary>
            /// Counts one cache change while the buffer is open. No payload is stored; the count
            /// only serves to end the wait early once it exceeds the threshold. Returns false when
            /// the buffer has closed.
            /// </summary>
            public bool AddCacheSystemPropertyChangedEvent()
            {
                bool bSuccess = false;

                try
                {
                    // The open check here is not under a lock, unlike the list adds.
                    if (_bAcceptingMoreWork)
                    {
                        _timeLastEvent = DateTime.Now;

                        // For example, 1025 accepted calls push the count to 1025, which is above
                        // 1024, so the next poll ends the window.
                        _nPropertyChangedEventCount++;

                        bSuccess = true;
                    }

                    // Runs even when the add was refused. It starts a worker only when none is
                    // currently set.
                    StartWorker();
                }
                catch { };

                return bSuccess;
            }


            /// <summary>
            /// Appends a generic event and refreshes the quiet timer. The open check and the append
            /// share the list's lock, so the worker, which locks the same list while replaying it,
            /// never sees a half-finished add.
            /// </summary>
            public bool AddEvent(BufferedEventBase changeEvent)
            {
                bool bSuccess = false;

                try
                {
                    // Taking the lock before checking the flag means an add either lands before
                    // the worker takes this list, or sees the buffer closed and returns false.
                    lock (_listBufferedEvents)
                    {
                        if (_bAcceptingMoreWork)
                        {
                            _timeLastEvent = DateTime.Now;

                            _listBufferedEvents.Add(changeEvent);

                            bSuccess = true;
                        }
                    }

                    StartWorker();
                }
                catch { };

                return bSuccess;
            }

            /// <summary>
            /// Same open check, lock and timer refresh as AddEvent, applied to the music update
            /// list.
            /// </summary>
            public bool AddMusicCategoryUpdate(PropertyChangedEventArgs args)
            {
                bool bSuccess = false;

                try
                {
                    lock (_listMusicCategoryUpdates)
                    {
                        if (_bAcceptingMoreWork)
                        {
                            _timeLastEvent = DateTime.Now;

                            _listMusicCategoryUpdates.Add(args);

                            bSuccess = true;
                        }
                    }

                    StartWorker();
                }
                catch { };

                return bSuccess;
            }

            /// <summary>
            /// Queues a warehouse creation under its list's lock. Returns false once the buffer has
            /// closed.
            /// </summary>
            public bool AddFileCreation(WarehouseNotifyUIEventArgs args)
            {
                bool bSuccess = false;

                try
                {
                    lock (_listCreatedFilesFromWarehouse)
                    {
                        if (_bAcceptingMoreWork)
                        {
                            _timeLastEvent = DateTime.Now;

                            _listCreatedFilesFromWarehouse.Add(args);

                            bSuccess = true;
                        }
                    }

                    StartWorker();
                }
                catch { };

                return bSuccess;

            }

            /// <summary>
            /// Queues a raw created path. Duplicates are stored as given, and each one is added
            /// again during the flush.
            /// </summary>
            public bool AddFileCreation(String sFullPath)
            {
                bool bSuccess = false;

                try
                {
                    lock (_listCreatedFiles)
                    {
                        if (_bAcceptingMoreWork)
                        {
                            _timeLastEvent = DateTime.Now;

                            _listCreatedFiles.Add(sFullPath);

                            bSuccess = true;
                        }
                    }

                    StartWorker();
                }
                catch { };

                return bSuccess;
            }

            /// <summary>
            /// Queues a warehouse deletion. During the flush, removal uses the event's full path.
            /// </summary>
            public bool AddFileDeletion(WarehouseNotifyUIEventArgs args)
            {
                bool bSuccess = false;

                try
                {
                    lock (_listDeletedFilesFromWarehouse)
                    {
                        if (_bAcceptingMoreWork)
                        {
                            _timeLastEvent = DateTime.Now;

                            _listDeletedFilesFromWarehouse.Add(args);

                            bSuccess = true;
                        }
                    }

                    StartWorker();
                }
                catch { };

                return bSuccess;
            }

            /// <summary>
            /// Queues a raw deleted path. Each entry costs a full directory-existence scan during
            /// the flush.
            /// </summary>
            public bool AddFileDeletion(String sFullPath)
            {
                bool bSuccess = false;

                try
                {
                    lock (_listDeletedFiles)
                    {
                        if (_bAcceptingMoreWork)
                        {
                            _timeLastEvent = DateTime.Now;

                            _listDeletedFiles.Add(sFullPath);

                            bSuccess = true;
                        }
                    }

                    StartWorker();
                }
                catch { };

                return bSuccess;
            }

            /// <summary>
            /// Queues a warehouse rename and switches this buffer to quick timing, so a rename
            /// shows after about 100 ms of quiet.
            /// </summary>
            public bool AddFileRename(WarehouseNotifyUIEventArgs args)
            {
                bool bSuccess = false;

                try
                {
                    lock (_listRenamedFilesFromWarehouse)
                    {
                        if (_bAcceptingMoreWork)
                        {
                            _timeLastEvent = DateTime.Now;

                            _listRenamedFilesFromWarehouse.Add(args);

                            bSuccess = true;
                        }
                    }
                    
                    // Set after the lock is released and whether or not the add succeeded. The
                    // running wait loop picks it up at its next poll.
                    SetQuickUpdate(true);
                    
                    StartWorker();
                }
                catch { };

                return bSuccess;
            }

            /// <summary>
            /// Queues a file-system rename, with the same quick-timing switch as the warehouse
            /// overload.
            /// </summary>
            public bool AddFileRename(RenamedEventArgs args)
            {
                bool bSuccess = false;

                try
                {
                    lock (_listRenamedFiles)
                    {
                        if (_bAcceptingMoreWork)
                        {
                            _timeLastEvent = DateTime.Now;

                            _listRenamedFiles.Add(args);

                            bSuccess = true;
                        }
                    }

                    SetQuickUpdate(true);
                    
                    StartWorker();
                }
                catch { };

                return bSuccess;
            }
            #endregion
        }


        #endregion
    }    
}
