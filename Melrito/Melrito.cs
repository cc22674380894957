/*
 * Downloads files over HTTP, one worker thread per job, into a temporary file that is moved into a
 * destination folder once every byte has arrived. DownloadManager.JobAdd fills a downloadItem,
 * starts DownloadProcess.ProcessThread on it and keeps it in an ArrayList shared with that thread.
 * Suspend, resume and remove calls act by setting the item's AutoResetEvents, fields or flags, and
 * some then block until the thread sets hndEventResponse. Initialize, then Start, must run before
 * JobAdd, which needs the list and the record tree they create. Close saves unfinished jobs into a
 * MemoryRecordCollect tree of key-value records.
 */
using System;
using System.Threading;
using System.Net;
using System.IO;
using System.Collections;
using System.Collections.Generic;


namespace Melrito
{
    /// <summary>
    /// The numeric values are saved as "LastStatus" and read back by cast, so the order of these
    /// members is part of the saved record format. The names after extractFinished are other
    /// names for the states above.
    /// </summary>
    public enum downloadStatus
    {
        /// <summary>
        /// A new statusPair or downloadItem starts here, and fLoadJobList gets this value when a
        /// record has no "LastStatus", since it casts the default "0".
        /// </summary>
        none = 0,
        /// <summary>
        /// ProcessThread sets init before its first pass; with downloading and waitRetry it is one
        /// of the three states from which step 2 starts a transfer.
        /// </summary>
        init,
        waitForResponse,
        webFileNotExist,
        /// <summary>
        /// Set when the stream ends before Content-Length bytes have arrived; step 3 treats it as
        /// retryable.
        /// </summary>
        connectionBroken ,
        downloading ,
        /// <summary>
        /// Step 3 sets this after a retryable error and sleeps periodForRetry milliseconds, so the
        /// next pass starts a fresh transfer.
        /// </summary>
        waitRetry ,
        /// <summary>
        /// While a job is in this state, step 2 is skipped and step 1 keeps polling for a resume.
        /// </summary>
        suspended ,
        completed ,
        /// <summary>
        /// The job loop ends on this state, and after it the thread turns it into finished.
        /// </summary>
        fileIsMoving ,
        /// <summary>
        /// fSaveJobList leaves jobs in this state out of the saved list, and it is the only state
        /// on which the thread raises its event.
        /// </summary>
        finished ,
        errFileOpAccess ,
        errFileOpDrive ,
        errFileOpDirectory ,
        errWebOpRequest,
        errWebOpDownload ,
        errUserForceStop,
        /// <summary>
        /// The thread stops on this state and keeps its temp file; a job saved with it gets only
        /// the file move retried by fLoadJobList.
        /// </summary>
        errMoveFileFail,
        extracting,
        extractFinished,
        /// <summary>
        /// Each alias has the same number as the member it names, so ACTIVE == downloading holds
        /// and both save as the same LastStatus.
        /// </summary>
        ACTIVE = downloading,
        SUSPEND = suspended,
        Paused = suspended,
        COMPLETED = finished,
        DManagement_T_COMPLETED = finished,
        FAILED = errMoveFileFail,
        jobUnpackStatus = extracting,
        DManagement_T_DECOMPRESSING = extracting,
        DecompressFinished = extractFinished,
        DManagement_T_FINALIZED = extractFinished
    };
    /// <summary>
    /// Set by JobSuspend(string) and both JobResume overloads; the read loop checks it after each
    /// nonempty read and blocks on hndEventController while it is Pause.
    /// </summary>
    public enum ProcessStatus
    {
        Downloading = 0,
        Pause
    }

    /**
     * Describes the application associated with a downloading job.
     * */
    public struct DownLoadItem
    {
        /// <summary>
        /// Copied into downloadItem.strAppID, which the app-id overloads of findjob, JobSuspend,
        /// JobResume, JobRemove and ChangetheDownItemStatusByAppID match against.
        /// </summary>
        public string AppID;
        public string AppName;
        public string Desc;
        public string Size;
        /// <summary>
        /// OnRaiseDownloadManagerEvent copies this into DownloadManagerArgs.Banner as well as into
        /// the message's item.
        /// </summary>
        public object banner;
    }
    
    /// <summary>
    /// A copy of one job's progress fields, filled by JobStatusGetAll and
    /// OnRaiseDownloadManagerEvent; it does not change as the job moves on.
    /// </summary>
    public class statusPair
    {
        /// <summary>
        /// lengthTotal is the response Content-Length and lengthCurrent the bytes written to the
        /// temp file so far.
        /// </summary>
        public long lengthTotal, lengthCurrent;
        public long jobID;
        public string URL;
        /// <summary>
        /// Remaining seconds estimated by ProcessThread, truncated to int; -1 means no estimate has
        /// been made yet.
        /// </summary>
        public int ETA;
        public int nPercent;
        public downloadStatus status;
        public string errMsg;
        public string AppID;
        public DownLoadItem item;

        public statusPair()
        {
            lengthTotal = 0;
            lengthCurrent = 0;
            jobID = 0;
            URL = "";
            AppID = "";
            nPercent = 0;
            status = downloadStatus.none;
            errMsg = "";
            ETA = -1;
            // item starts as a default DownLoadItem, with all its fields null.
            item = new DownLoadItem();
        }
    }
    /**
     * This class simply encapsulates a key-value pair.
     * */
    public class MemoryRecordItem
    {
        public string KeyName;
        public string Value;
        /// <summary>
        /// Held apart from Value: the string overloads of SetValue and GetValue use Value and the
        /// Int64 ones use nValue, so a key set with SetValue("k", "5") reads back through
        /// GetValue("k", 9L) as 0, not 5 or 9.
        /// </summary>
        public Int64 nValue;
        /// <summary>
        /// findItem matches only records with this false and findSubKey only those with it true, so
        /// a plain key and a sub key may share one name.
        /// </summary>
        public bool bIsSubKey;

        public MemoryRecordItem()
        {
            KeyName = "";
            Value = "";
            nValue = 0;
            bIsSubKey = false;
        }
    }

    /**
    * This class simulates the Windows registry structure.
    * It has key-value pairs and subordinate nodes as well.
    * 
    * BECAREFUL not to create any circular references !
    * */
    public class MemoryRecordCollect: MemoryRecordItem
    {
        /// <summary>
        /// List to hold the records ...
        /// </summary>
        public ArrayList records = new ArrayList();

        /**
         * Close a Collection ...
         * */
        ~MemoryRecordCollect()
        {
            // Runs on the finalizer thread and only empties this collection's list.
            Close();
        }

        /**
        * This is the reset function for a Memory Collection.
        * */
        public void Close()
        {
            // Only this level's list is emptied; nested collections are dropped from it but their
            // own records are left as they are.
            while (records.Count > 0)
            {
                records.RemoveAt(0);
            }
        }
        /**
        * This function deletes a subordinate node if it exists.
        * */
        public void DeleteSubKey(string kname)
        {
            // Removes the first sub key with this name, if any; a plain key of the same name
            // stays.
            MemoryRecordCollect it = findSubKey(kname);
            if (it != null)
            {
                records.Remove(it);
            }
        }
        /**
        * This key is used to add a new key.
        * */
        public void AddKey(string kname, string val)
        {
            // Appends without looking for an existing key, so a name can occur twice and findItem
            // then returns the earlier one; SetValue checks first to avoid this.
            MemoryRecordItem it = new MemoryRecordItem();
            it.KeyName = kname;
            it.Value = val;
            records.Add(it);
  }

        /**
        * This key is used to add a new key.
        * */
        public void AddKey(string kname, Int64 val)
        {
            // Value keeps its empty default, so this key reads back as "" through GetValue(string,
            // string).
            MemoryRecordItem it = new MemoryRecordItem();
            it.KeyName = kname;
            it.nValue = val;
            records.Add(it);
        }

        /**
        * This function changes a Key's value if it exists.
        * */
        public void SetValue(string kname, string val)
        {
            // Updates the first plain key of this name in place, or appends a new one when none
            // exists.
            MemoryRecordItem it = findItem(kname);
            if (it != null)
            {
                it.Value = val;
                return;
            }
            AddKey(kname, val);
        }

        /**
        * This function changes a Key's value if it exists.
        * */
        public void SetValue(string kname, Int64 val)
        {
            // Same lookup as the string overload, but writes only nValue.
            MemoryRecordItem it = findItem(kname);
            if (it != null)
            {
                it.nValue = val;
                return;
            }
            AddKey(kname, val);
        }
        /**
        * This function returns a subordinate node if it exists.
        * and create a new node and inserts it into record list.
        * */
        public MemoryRecordCollect CreateSubKey(string kname)
        {
            // Returns the existing sub key when present, so repeated calls with one name give the
            // same object and its records.
            MemoryRecordCollect mc = findSubKey(kname);
            if (mc == null)
            {
                mc = new MemoryRecordCollect();
                mc.KeyName = kname;
                mc.bIsSubKey = true;
                records.Add(mc);
                return mc;
            }
            return mc;
        }

        /**
        * This function returns a Key's value (Int64 type).
        * */
        public Int64 GetValue(string kname, Int64 defV)
        {
            // Returns nValue even if the key was stored through the string overload; defV is used
            // only when no plain key has this name.
            MemoryRecordItem it = findItem(kname);
            if (it != null)
            {
                return it.nValue;
            }
            else
                return defV;
        }

        /**
        * This function returns a Key's value (string type).
        * */
        public string GetValue(string kname, string defV)
        {
            // Returns Value, which is "" for a key stored only through the Int64 overload.
            MemoryRecordItem it = findItem(kname);
            if (it != null)
            {
                return it.Value;
            }
            else
                return defV;
        }

        /**
        * This function checks the key exists in the Collection
        * by the searching with the Key Name.
        * */
        public MemoryRecordItem findItem(string kname)
        {
            // Linear scan of this level only, with an ordinal, case-sensitive name match; returns
            // the first hit or null.
            MemoryRecordItem it = null;
            foreach (MemoryRecordItem rit in records)
            {
                if (rit.bIsSubKey == false && rit.KeyName == kname)
                {
                    it = rit;
                    break;
                }
            }
            return it;
        }

        /**
        * This function checks the subordinate node exists in the Collection
        * by the searching with the Key Name.
        * */
        public MemoryRecordCollect findSubKey(string kname)
        {
            MemoryRecordCollect mc = null;
            foreach (MemoryRecordItem rmc in records)
            {
                if (rmc.bIsSubKey == true && rmc.KeyName == kname)
                {
                    // Only CreateSubKey sets bIsSubKey to true here, and only on a
                    // MemoryRecordCollect, so the cast holds for records made through these
                    // methods.
                    mc = (MemoryRecordCollect)rmc;
                    break;
                }
            }
            return mc;
        }

    }

    /**
    * Structure that specifies a downloading job ...
    * */
    public class downloadItem
    {
        /// <summary>
        /// The manager's threadManager list, set by JobAdd; the worker thread reads it when it ends
        /// after a finished download.
        /// </summary>
        public ArrayList parent;
        /// <summary>
        /// Milliseconds step 3 sleeps before a retry, and before the thread ends on a forced stop
        /// or a failed move.
        /// </summary>
        public int periodForRetry, periodForFileMove;
        public string strAppID;
        public string strURL;
        public string errMsg;
        /// <summary>
        /// The temp file in this folder is named urdrv_tmp_ plus uid, so jobs sharing a folder do
        /// not collide.
        /// </summary>
        public string TempFolder;
        public string DestinationFolder;
        public string strFileName;
        public downloadStatus status;
        /// <summary>
        /// Set by JobRemove; the thread answers it in step 1 or in its read loop.
        /// </summary>
        public AutoResetEvent hndEventQuitNotify;
        /// <summary>
        /// Suspend and resume are set by the int-id JobSuspend and JobResume, Response is set by
        /// the thread to acknowledge each quit, suspend or resume, and Controller releases a thread
        /// paused through ProcessStatus.Pause.
        /// </summary>
        public AutoResetEvent hndEventSuspendNotify, hndEventResumeNotify, hndEventResponse,hndEventController;
        /// <summary>
        /// Job id taken from the manager's counter, starting at 1 for the first JobAdd.
        /// </summary>
        public long uid;
        public int nPercent;
        public DownloadProcess dwnObject;
        public Thread dwnThread;

        /// <summary>
        /// Content-Length of the response; below 10 the job ends as webFileNotExist.
        /// </summary>
        public Int64 objectLength;
        public Int64 progressPosition;
        /// <summary>
        /// Smoothed estimate of seconds left; the read loop in ProcessThread derives it.
        /// </summary>
        public double ETA;
        /// <summary>
        /// Size of the read buffer; JobAdd overwrites it with the manager's global size, while
        /// reloaded jobs keep 4096.
        /// </summary>
        public int iBufferSize;
        /// <summary>
        /// ProcessThread copies this delegate once when it starts, so handlers added to this field
        /// afterwards are not called.
        /// </summary>
        public EventHandler<DownloadManagerArgs> RaiseDownloadManagerEvent;
        public DownLoadItem CurrentAppItem;
        public ProcessStatus processStatus;
        public downloadItem()
        {
            parent = null;
            periodForRetry = 2500;
            periodForFileMove = 2500;
            strAppID = "";
            strURL = "";
            errMsg = "";
            TempFolder = "";
            DestinationFolder = "";
            strFileName = "";
            status = downloadStatus.none;
            // JobAdd and fLoadJobList replace the quit and response events made here with new
            // ones.
            hndEventQuitNotify = new AutoResetEvent(false);
            hndEventSuspendNotify = new AutoResetEvent(false);
            hndEventResumeNotify = new AutoResetEvent(false);
            hndEventResponse = new AutoResetEvent(false);
            hndEventController = new AutoResetEvent(false);
            uid = 0;
            nPercent = 0;
            objectLength = 0;
            progressPosition = 0;
            dwnObject = null;
            dwnThread = null;
            ETA = -1;
            iBufferSize = 4096;
            RaiseDownloadManagerEvent = null;
            CurrentAppItem = new DownLoadItem();
        }
    }

    /**
     */
    public class DownloadManagerArgs : EventArgs
    {
        /// <summary>
        /// Each args object gets its own statusPair, which OnRaiseDownloadManagerEvent fills just
        /// before calling the handlers.
        /// </summary>
        private statusPair message = new statusPair();
        private object banner = null;
        
        /// <summary>
        /// message
        /// </summary>
        public statusPair Message
        {
            get { return message; }
            set { message = value; }
        }

        /// <summary>
        /// banner
        /// </summary>
        public object Banner
        {
            get { return banner; }
            set { banner = value; }
        }

    }

    /**
     * Manages a downloading process ...
     * */
    public class DownloadProcess
    {
        /**
         * Download thread parameters .
         * */
        public downloadItem threadParams = null;
        /**
         * Download progress event handler ...
         * */
        private EventHandler<DownloadManagerArgs> downloadEventHandler;

        /**
         * This event is used to monitor the downloading process ...
         * */
        public event EventHandler<DownloadManagerArgs> RaiseDownloadManagerEvent
        {
            // Builds a new combined delegate and publishes it with CompareExchange, looping if
            // another thread changed the field in between, so concurrent subscriptions are not
            // lost.
            add
            {
                EventHandler<DownloadManagerArgs> eventHandler = downloadEventHandler;
                EventHandler<DownloadManagerArgs> comparand;
                do
                {
                    comparand = eventHandler;
                    EventHandler<DownloadManagerArgs> handler2 = (EventHandler<DownloadManagerArgs>)Delegate.Combine(comparand, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler<DownloadManagerArgs>>(ref downloadEventHandler, handler2, comparand);
                }
                while (eventHandler != comparand);
            }
            // Same compare-and-swap loop as add; removing a handler that is not subscribed leaves
            // the field as it was.
            remove
            {
                EventHandler<DownloadManagerArgs> eventHandler = downloadEventHandler;
                EventHandler<DownloadManagerArgs> comparand;
                do
                {
                    comparand = eventHandler;
                    EventHandler<DownloadManagerArgs> handler2 = (EventHandler<DownloadManagerArgs>)Delegate.Remove(comparand, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler<DownloadManagerArgs>>(ref downloadEventHandler, handler2, comparand);
                }
                while (eventHandler != comparand);
            }
        }

        /**
         * Execute the OnRaiseDownloadManagerEvent event ...
         * */
        protected virtual void OnRaiseDownloadManagerEvent(DownloadManagerArgs e)
        {
            // The field is read once into a local, so a concurrent remove cannot empty it between
            // the null test and the call; with no handler the args are not filled.
            EventHandler<DownloadManagerArgs> handler = downloadEventHandler;
            if (handler != null)
            {
                // Fills the message from the job's fields as they are at this moment.
                e.Message.AppID = threadParams.strAppID;
                e.Message.jobID = threadParams.uid;
                e.Message.nPercent = threadParams.nPercent;
                e.Message.status = threadParams.status;
                e.Message.errMsg = threadParams.errMsg;
                e.Message.URL = threadParams.strURL;
                e.Message.lengthCurrent = threadParams.progressPosition;
                e.Message.lengthTotal= threadParams.objectLength;
                e.Message.ETA = (int)threadParams.ETA;
                e.Message.item = threadParams.CurrentAppItem;
                e.Banner = threadParams.CurrentAppItem.banner;

                // Handlers run on the download thread, with this DownloadProcess as sender.
                handler((object)this, e);
            }
        }

        /**
         * This fucntion will be called as a thread.
         * So we have to care about the stack usage to prevent from ExecutionEngineException.
         * */
        public void ProcessThread()
        {
            // Any exception not handled inside ends the thread through the empty catch at the
            // bottom.
            try
            {
                int read = 0;
                int ptr;
                string tFileName;
                string dFileName;

                bool signalled=false;
                bool responseReceived=false;
                // One buffer, sized once from iBufferSize, is reused for every read of every
                // attempt.
                byte[] buffer = new byte[threadParams.iBufferSize];
                ptr = 0;
                // duringTicks sums the time spent in reads and writes until ptr, the bytes since
                // the last estimate, reaches five buffers.
                Int64 StartTicks, EndTicks, duringTicks = 0;
                double ExpectedTime;

                FileStream fStream = null;
                BinaryWriter bWriter = null;
                WebRequest webReq = null;
                WebResponse webResponse = null;
                Stream respStream = null;
                // init lets step 2 start a transfer on the first pass.
                threadParams.status = downloadStatus.init;


                // Replaces any handler subscribed on this DownloadProcess before the thread
                // started.
                this.downloadEventHandler = threadParams.RaiseDownloadManagerEvent;

                // Trailing backslashes are trimmed before joining, so "C:\dl\" and "C:\dl" both
                // give "C:\dl\app.zip" for strFileName "app.zip".
                dFileName = String.Format("{0}\\{1}", threadParams.DestinationFolder.TrimEnd(new char[] { '\\' }), threadParams.strFileName);
                // Temp path for this job: uid 7 gives urdrv_tmp_7 in the temp folder.
                tFileName = String.Format("{0}\\urdrv_tmp_{1}", threadParams.TempFolder.TrimEnd(new char[] { '\\' }), threadParams.uid);
                // Each pass handles controller signals, maybe runs one transfer, then handles
                // errors; only fileIsMoving ends the loop by its condition, every other exit is a
                // break.
                do
                {
                    #region Step 1 : Interactive with Controller ...
                    // WaitOne with a zero timeout polls without blocking; a suspended job waits up
                    // to 100 ms for its resume instead of spinning. An AutoResetEvent resets when
                    // it is observed, so each Set is consumed by exactly one poll.
                    signalled = threadParams.hndEventResumeNotify.WaitOne(threadParams.status == downloadStatus.suspended ? 100 : 0, false);
                    if (signalled)
                    {
                        // downloading makes step 2 start a new transfer later in this same pass.
                        threadParams.status = downloadStatus.downloading;
                        threadParams.hndEventResponse.Set();
                    }
                    // A suspend is answered here too, so one made while the job retries, waits or
                    // is suspended already does not wait for a read that never comes.
                    signalled = threadParams.hndEventSuspendNotify.WaitOne(0, false);
                    if (signalled)
                    {
                        threadParams.status = downloadStatus.suspended;
                        threadParams.hndEventResponse.Set();
                    }
                    // Quit is tested last, so when several events are pending in one pass its
                    // status is the one kept.
                    signalled = threadParams.hndEventQuitNotify.WaitOne(0, false);
                    if (signalled)
                    {
                        threadParams.status = downloadStatus.errUserForceStop;
                        threadParams.hndEventResponse.Set();
                    }
                    #endregion
                    #region Step 2 : Perform the downloadling of a specified file ...
                    // Any other state, such as suspended or errUserForceStop, skips the transfer
                    // for this pass.
                    if (threadParams.status == downloadStatus.downloading ||
                        threadParams.status == downloadStatus.waitRetry||
                        threadParams.status==downloadStatus.init)
                    {
                        try
                        {
                            // Each attempt, including one after a resume or a retry, deletes the
                            // temp file and restarts from byte 0.
                            if (File.Exists(tFileName))
                                File.Delete(tFileName);
                            threadParams.progressPosition = 0;

                            // CreateNew throws IOException if the file exists, which the
                            // IOException catch below reports as errWebOpDownload.
                            fStream = new FileStream(tFileName, FileMode.CreateNew);
                            bWriter = new BinaryWriter(fStream);

                            threadParams.status = downloadStatus.waitForResponse;

                            webReq = WebRequest.Create(threadParams.strURL);
                            // 60000 ms limit on getting the response; a timeout raises a
                            // WebException that the catch below sorts by responseReceived.
                            webReq.Timeout = 60000;
                            webResponse = webReq.GetResponse();

                            // ContentLength is -1 when the server sends no length, and the "< 10"
                            // test treats that the same as a missing file. The break leaves the
                            // outer job loop, so this status is never retried, and the closes
                            // below are skipped: the file and the response are closed here.
                            threadParams.objectLength = webResponse.ContentLength;
                            if (threadParams.objectLength < 10)
                            {
                                threadParams.status = downloadStatus.webFileNotExist;
                                bWriter.Close();
                                webResponse.Close();
                                break;
                            }

                            respStream = webResponse.GetResponseStream();

                            // Set before the first read, so a WebException from here on is
                            // reported as errWebOpDownload rather than errWebOpRequest.
                            responseReceived = true;
                            threadParams.status = downloadStatus.downloading;
                            while (true)
                            {
                                StartTicks = DateTime.Now.Ticks;
                              
                                // Read may return fewer bytes than asked for, and returns 0 only
                                // at the end of the stream.
                                read = respStream.Read(buffer, 0, threadParams.iBufferSize);
                                bWriter.Write(buffer, 0, read);

                                threadParams.progressPosition += read;
                                // Multiplying before dividing keeps integer precision: 512000 of
                                // 2048000 bytes gives 51200000 / 2048000 = 25. objectLength is at
                                // least 10 here, so the division cannot be by zero.
                                threadParams.nPercent = (int)((threadParams.progressPosition * 100) / (threadParams.objectLength));
                                
                                EndTicks = DateTime.Now.Ticks;
                                
                                duringTicks += (EndTicks - StartTicks);
                                ptr += read;
                                // With the default 4096-byte buffer the estimate is redone after
                                // at least 20480 bytes.
                                if (ptr >= threadParams.iBufferSize * 5)
                                {
                                    // Ticks are 100 ns, so there are 10^7 per second. For 40960
                                    // ticks over ptr = 20480 bytes the rate is 2 ticks per byte;
                                    // with 5000000 bytes left that gives 5000000 / 10^7 * 2 = 1.0
                                    // second.
                                    ExpectedTime = ((1.0 * duringTicks) / ptr);
                                    ExpectedTime = ((((double)(threadParams.objectLength - threadParams.progressPosition) / (10 * 1000 * 1000)) * (ExpectedTime)));
                                    
                                    // Averages with the previous estimate to smooth it: the first
                                    // one averages with -1, so an estimate of 1.0 gives 0.0, and a
                                    // next estimate of 0.8 gives 0.4.
                                    threadParams.ETA = ((threadParams.ETA + ExpectedTime) / 2);

                                    ptr = 0;
                                    duringTicks = 0;
                                }
                                // At end of stream the byte count decides: all Content-Length
                                // bytes means completed, fewer means connectionBroken, which step
                                // 3 retries.
                                if (read == 0)
                                {
                                    if (threadParams.progressPosition == threadParams.objectLength)
                                    {
                                        threadParams.status = downloadStatus.completed;
                                    }
                                    else
                                    {
                                        threadParams.status = downloadStatus.connectionBroken;
                                    }
                                    break;
                                }
                                else
                                {
                                    // These checks run only after a nonempty read, so a read that
                                    // blocks delays the answer to JobRemove or JobSuspend(int).
                                    signalled = threadParams.hndEventQuitNotify.WaitOne(0, false);
                                    if (signalled)
                                    {
                                        threadParams.status = downloadStatus.errUserForceStop;
                                        threadParams.hndEventResponse.Set();
                                        break;
                                    }
                                    signalled = threadParams.hndEventSuspendNotify.WaitOne(0, false);
                                    if (signalled)
                                    {
                                        threadParams.status = downloadStatus.suspended;
                                        threadParams.hndEventResponse.Set();
                                        break;
                                    }

                                    // Pause from JobSuspend(string) blocks the thread here with
                                    // the response still open; JobResume or JobRemove sets
                                    // hndEventController to let it read on from where it was, and
                                    // JobResume(string) also puts the status back to downloading.
                                    if (threadParams.processStatus == ProcessStatus.Pause)
                                    {
                                        threadParams.status = downloadStatus.suspended;
                                        threadParams.hndEventController.WaitOne();
                                    }
                                }
                            }
                        }
                        catch (System.UnauthorizedAccessException e)
                        {
                            // Access denials from the temp file operations land here; step 3
                            // retries every error caught in this group.
                            threadParams.status = downloadStatus.errFileOpAccess;
                            threadParams.errMsg = String.Format("Error occured during file process. Msg = {0} !", e.Message);
                        }
                        catch (System.IO.DriveNotFoundException e)
                        {
                            // DriveNotFoundException and DirectoryNotFoundException derive from
                            // IOException, so their catches must stay above the IOException one or
                            // they would be reported as errWebOpDownload.
                            threadParams.status = downloadStatus.errFileOpDrive;
                            threadParams.errMsg = String.Format("Error occured during file process. Msg = {0} !", e.Message);
                        }
                        catch (System.IO.DirectoryNotFoundException e)
                        {
                            threadParams.status = downloadStatus.errFileOpDirectory;
                            threadParams.errMsg = String.Format("Error occured during file process. Msg = {0} !", e.Message);
                        }
                        catch (System.Net.WebException e)
                        {
                            // responseReceived splits a failure into one while asking for the
                            // response and one while reading the body.
                            if (responseReceived == true)
                                threadParams.status = downloadStatus.errWebOpDownload;
                            else
                                threadParams.status = downloadStatus.errWebOpRequest;
                            threadParams.errMsg = String.Format("Error occured during web process. Msg = {0} !", e.Message);
                        }
                        catch (System.IO.IOException e)
                        {
                            // Other IO errors, such as a broken read of the response stream, are
                            // treated as download errors.
                            threadParams.status = downloadStatus.errWebOpDownload;
                            threadParams.errMsg = String.Format("Error occured during web process. Msg = {0} !", e.Message);
                        }

                        /* IMPORTANT NOTE : It's permitted to call the Close() function more than once, but don't
                         *                  to call the Dispose() function twice. 
                         */
                        if (bWriter != null) bWriter.Close();
                        if (fStream != null) fStream.Close();
                        if (respStream != null) respStream.Close();
                        if (webResponse != null) webResponse.Close();

                        // completed means exactly Content-Length bytes arrived; the move happens
                        // only after the temp file has been closed.
                        if (threadParams.status == downloadStatus.completed)
                        {
                            try
                            {
                                // An existing destination file is replaced.
                                if (File.Exists(dFileName))
                                    File.Delete(dFileName);

                                // fileIsMoving is set before the move, so a successful move ends
                                // the job loop, while a failed one overwrites it with
                                // errMoveFileFail.
                                threadParams.status = downloadStatus.fileIsMoving;
                                File.Move(tFileName, dFileName);
                            }
                            catch (Exception e)
                            {
                                // The temp file stays where it is; step 3 then ends the thread.
                                threadParams.status = downloadStatus.errMoveFileFail;
                                threadParams.errMsg = String.Format("Error occured during move the completed file. Msg = {0} !", e.Message);
                            }
                        }

                    }
                    #endregion
                    #region Step 3 : Error Checking and Auto-Retry ...
                    // No retry count is kept: a job failing this way is retried every
                    // periodForRetry ms until it is removed, suspended or succeeds.
                    if (threadParams.status == downloadStatus.connectionBroken ||
                        threadParams.status == downloadStatus.errWebOpDownload ||
                        threadParams.status == downloadStatus.errWebOpRequest ||
                        threadParams.status == downloadStatus.errFileOpAccess ||
                        threadParams.status == downloadStatus.errFileOpDrive ||
                        threadParams.status == downloadStatus.errFileOpDirectory ||
                        threadParams.status == downloadStatus.errFileOpDirectory)
                    {
                        // waitRetry makes step 2 start a fresh transfer on the next pass; Sleep(0)
                        // first yields the rest of the time slice.
                        threadParams.status = downloadStatus.waitRetry;
                        Thread.Sleep(0);
                        Thread.Sleep(threadParams.periodForRetry);
                    }
                    // A forced stop or a failed move leaves the loop after a pause of
                    // periodForFileMove ms, keeping its status.
                    if (threadParams.status == downloadStatus.errUserForceStop || threadParams.status == downloadStatus.errMoveFileFail)
                    {
                        Thread.Sleep(0);
                        Thread.Sleep(threadParams.periodForFileMove);
                        break;

                    }
                    #endregion
                }
                while (threadParams.status != downloadStatus.fileIsMoving);
                // Only a successful move becomes finished; a break leaves its own status, such as
                // errUserForceStop or webFileNotExist.
                if (threadParams.status == downloadStatus.fileIsMoving)
                    threadParams.status = downloadStatus.finished;

                /* Destroying all the synchronization objects ...*/
                threadParams.hndEventQuitNotify.Close();
                // The closed events are set to null so JobRemove, JobSuspend(int) and
                // JobResume(int) can tell the thread is over; hndEventController is left open.
                threadParams.hndEventQuitNotify = null;
                threadParams.hndEventResponse.Close();
                threadParams.hndEventResponse = null;
                threadParams.hndEventResumeNotify.Close();
                threadParams.hndEventResumeNotify = null;
                threadParams.hndEventSuspendNotify.Close();
                threadParams.hndEventSuspendNotify = null;

                /* If the download process has normally finished, 
                 * try to remove the job information from the Download Manager ...*/
                if (threadParams.status == downloadStatus.finished)
                {
                    // Handlers are called only on this path, once the file is in place; failed or
                    // stopped jobs raise no event.
                    OnRaiseDownloadManagerEvent(new DownloadManagerArgs());
                    
                    try{
                        foreach (downloadItem item in threadParams.parent)
                        {
                            if (item.uid == threadParams.uid)
                            {
                                if (threadParams.status != downloadStatus.extractFinished ||
                                    threadParams.status != downloadStatus.extractFinished)
                                break;
                                threadParams.parent.Remove(item);
                                break;
                            }
                        }
                    }
                    catch(Exception exp){
                        String temp=String.Format("Error occured during remove the completed job. Msg = {0} !", exp.Message);
                    }
                }
            }
            catch
            {
                /** Nothing ...*/
            }
            /** The downloading job's thread is over from here...*/
        }
    }
    /**
    * Manages the thread for the download service ...
    * It can create a new download thread at any time as possible as.
    * Can supports Job - Create, Job - Remove, Job - Suspend, Job - Resume, Job - Status_Exam
    * Download Manager can have a following two statuses : init state and downloading state ...
    * */
    public class DownloadManager
    {
        /** Job ID index ...*/
        long JobIDIndex;
        /** Specify the global buffer size ...*/
        int iGlobalBufferSize = 4096;
        /** Lock for the JobStatusGetAll Process Upgrade ...*/
        private Object locker = new Object();
        /**Job List ...*/
        ArrayList threadManager;

        /** Status saving memory record variable ...*/
        MemoryRecordCollect mKey;
        /* Memory record deposit instance ...*/
        MemoryRecordCollect srvKey;

        /** Temporary, Destination folder information ...*/
        string strTempFolder;
        /// <summary>
        /// Default folders from Initialize, used by JobAdd when its own folder arguments are empty
        /// or blank.
        /// </summary>
        string strDestinationFolder;

        /** flag to check whether Download Manager has stop */
        bool bClosed;
        /**
         * Constructor
         * */
        public DownloadManager()
        {
            // threadManager stays null until Initialize, and mKey until Start.
            bClosed = false;
            JobIDIndex = 0;
            threadManager = null;
            strTempFolder = "";
            strDestinationFolder = "";
        }

        /**
         * Destructor 
         */
        ~DownloadManager()
        {
            // Runs on the finalizer thread and goes through the same Close and record cleanup as
            // an explicit Stop.
            Stop();
        }

        /**
         * Initialize the Download Manager ...
         * */
        public bool Initialize(string tempFolder, string DestinationFolder)
        {
            // A second call keeps the first folders and job list and still returns true.
            if (threadManager != null) return true;

            strTempFolder = tempFolder;
            strDestinationFolder = DestinationFolder;
            threadManager = new ArrayList();

            return true;
        }

        /**
         * Function to start the Download Manager ...
         * */
        public bool Start()
        {
            // Clearing the flag lets a later Close save and stop jobs again.
            bClosed = false;

            /** Loads the job information from the memory record ... */
            mKey = new MemoryRecordCollect();
            // mKey is created fresh just above, so this yields the default here: the counter so
            // far, which keeps the ids of jobs still in the list from being given again.
            string str = mKey.GetValue("UNI_ID", JobIDIndex.ToString());
            JobIDIndex = Convert.ToInt64(str);
           
            /* Opens up Download Service Key ...*/
            /* Build save/load instance ...*/
            srvKey = mKey.CreateSubKey("Remained_Job");
            // Jobs are loaded from srvKey only once the id counter is above 0.
            if (JobIDIndex > 0)
            {
                fLoadJobList();
            }
            return true;
        }

        /**
         * Function to start the Download Manager ...
         *  - iBufSize : specifies the buffer size for downloading...
         * */
        public bool Start(int iBufSize)
        {
            // The buffer size only grows: Start(1024) keeps 4096, Start(65536) raises it for jobs
            // added afterwards.
            if (iBufSize > iGlobalBufferSize)
            {
                iGlobalBufferSize = iBufSize;
            }
            return Start();
        }

        /**
         * Close the Downlaod Manager ...
         * */
        public bool Close()
        {
            // After a Close that got through, later calls, including the one from Stop in the
            // finalizer, do nothing.
            if (bClosed) //check is already stopped or not
                return true;

            // Job records are written before the threads are aborted, so each item's status is
            // taken while its thread still runs.
            fSaveJobList();

            try
            {
                if (threadManager != null && threadManager.Count > 0)
                {
                    downloadItem info;
                    for (int i = 0; i < threadManager.Count; i++)
                    {
                        info = (downloadItem)threadManager[i];
                        try
                        {
                            // On runtimes where Thread.Abort throws instead of aborting, the catch
                            // makes the thread a background thread so it does not keep the process
                            // alive.
                            info.dwnThread.Abort();
                        }
                        catch
                        {
                            info.dwnThread.IsBackground = true;
                        }
                    }
                }
                // bClosed stays false only if something outside the per-thread try throws; true is
                // returned either way.
                bClosed = true;
            }
            catch
            {
                bClosed = false;
            }
            return true;
        }

        /// <summary>
        /// Closes, then empties and drops both record trees; JobAdd returns false until Start
        /// builds them again, since it writes the id counter into mKey.
        /// </summary>
        public bool Stop()
        {
            this.Close();
            if (srvKey != null)
            {
                srvKey.Close();
                srvKey = null;
            }
            if (mKey != null)
            {
                mKey.Close();
                mKey = null;
            }
            return true;
        }

        /**
         * Function to add a new job into Download Manager for processing ...
         *  - URL : specifies the remote file's URL address ...
         *  - AppItem : specifies the associated application ...
         *  - jobID: specifies the downloading job's id ...
         *  - completedEvent : specifies the user defined download process event ...
         * */
        public bool JobAdd(string URL, DownLoadItem AppItem, ref long jobID, string TempFolder, string DestFolder, string filename, EventHandler<DownloadManagerArgs> completedEvent)
        {
            // Any exception in here makes JobAdd return false.
            try
            {
                int pos;
                string fname;
                
                bool foldersReady = false;

                /* Creates a new DownloadProcess class instance */
                DownloadProcess dwnObject = new DownloadProcess();
                dwnObject.threadParams = new downloadItem();
                 
                // A null URL throws here, which returns false.
                dwnObject.threadParams.strURL = URL.ToString();
                /* Fills job information ...*/
                dwnObject.threadParams.uid = JobIDIndex = JobIDIndex + 1;
                dwnObject.threadParams.CurrentAppItem = AppItem;
                /* Writes the job information into the memory record ...*/
                mKey.SetValue("UNI_ID", JobIDIndex);
                // The new id is reported before the folder checks, so a caller gets it even when
                // JobAdd then returns false; the counter stays advanced either way.
                jobID = dwnObject.threadParams.uid;

                dwnObject.threadParams.parent = threadManager;
                dwnObject.threadParams.strAppID = AppItem.AppID;
                dwnObject.threadParams.hndEventQuitNotify = new AutoResetEvent(false);
                dwnObject.threadParams.hndEventResponse = new AutoResetEvent(false);
                dwnObject.threadParams.status = downloadStatus.init;
                dwnObject.threadParams.dwnObject = dwnObject;
                dwnObject.threadParams.iBufferSize = iGlobalBufferSize;
                // Added before the thread starts, as ProcessThread takes its handler from this
                // field only once.
                dwnObject.threadParams.RaiseDownloadManagerEvent += completedEvent;

                if (TempFolder == null) TempFolder = "";
                TempFolder = TempFolder.Trim();

                // An empty or blank folder argument falls back to the folder given to Initialize.
                if (TempFolder.Length == 0)
                    dwnObject.threadParams.TempFolder = strTempFolder;
                else
                    dwnObject.threadParams.TempFolder = TempFolder;

                if (DestFolder == null) DestFolder = "";
                DestFolder = DestFolder.Trim();
                if (DestFolder.Length == 0)
                    dwnObject.threadParams.DestinationFolder = strDestinationFolder;
                else
                    dwnObject.threadParams.DestinationFolder = DestFolder;

                if (filename == null) filename = "";
                filename = filename.Trim();
                // The file name defaults to the text after the last '/', or after the last
                // backslash when there is none: "a/b/app.zip" gives "app.zip", and a URL with
                // neither gives itself.
                pos = URL.LastIndexOf('/');
                if (pos < 0)
                    pos = URL.LastIndexOf('\\');
                fname = URL.Substring(pos + 1);
                // A nonblank filename argument wins over the name from the URL.
                if(filename.Length==0)
                    dwnObject.threadParams.strFileName = fname;
                else
                    dwnObject.threadParams.strFileName = filename;
                
                foldersReady = true;
                try
                {
                    // Both folders are created when missing, and a leftover destination file and
                    // temp file for this uid are deleted before the thread starts.
                    if (!Directory.Exists(dwnObject.threadParams.DestinationFolder))
                    {
                        Directory.CreateDirectory(dwnObject.threadParams.DestinationFolder);
                    }
                    if (!Directory.Exists(dwnObject.threadParams.TempFolder))
                    {
                        Directory.CreateDirectory(dwnObject.threadParams.TempFolder);
                    }
                    fname = String.Format("{0}\\{1}", dwnObject.threadParams.DestinationFolder, dwnObject.threadParams.strFileName);
                    if (File.Exists(fname))
                        File.Delete(fname);
                    fname = String.Format("{0}\\urdrv_tmp_{1}", dwnObject.threadParams.TempFolder, dwnObject.threadParams.uid);
                    if (File.Exists(fname))
                        File.Delete(fname);
                }
                catch (Exception e)
                {
                    // Any folder or file error means no thread is started and false is returned;
                    // the id counter is not rolled back.
                    foldersReady = false;
                    String temp=String.Format("Error occured during Check the Specified path. Msg = {0} !", e.Message);
                }
                if (foldersReady == true)
                {
                   
                        // The item joins threadManager only after its thread has started.
                        dwnObject.threadParams.dwnThread = new Thread(new ThreadStart(dwnObject.ProcessThread));
                   
                        dwnObject.threadParams.dwnThread.Start();

                    /* Appending new information in the downloading queue ...*/
                    threadManager.Add(dwnObject.threadParams);
                    return true;
                }
                else
                    return false;

            }
            catch 
            {
                return false;
            }
        }
        /// <summary>
        /// Linear scan for the first item whose uid equals jobID; an int id cannot reach uids above
        /// int.MaxValue.
        /// </summary>
        downloadItem findjob(int jobID)
        {
            downloadItem item = null;
            foreach (object i in threadManager)
            {
                if (((downloadItem)i).uid == jobID)
                {
                    item = (downloadItem)i;
                    break;
                }
            }
            return item;
        }

        /// <summary>
        /// Writes the status field of the first item with this uid without signalling its thread;
        /// the thread acts on it at its next status test, so downloading, waitRetry or init start a
        /// new transfer in the next step 2.
        /// </summary>
        public void ChangetheDownItemStatusByJobID(long jobID,downloadStatus _status)
        {
            try
            {
                if (threadManager != null)
                {
                    int length = threadManager.Count;
                    downloadItem item = null;
                    for (int i = 0; i < length; i++)
                    {
                        // as gives null for an entry that is not a downloadItem, which is then
                        // skipped.
                        item = threadManager[i] as downloadItem;
                        if (item != null && item.uid == jobID)
                        {
                            item.status = _status;
                            // downloadItem is a class, so this stores the same reference back into
                            // the list.
                            threadManager[i] = item;
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same as the uid version, matched on the app id; only the first job with that id changes.
        /// </summary>
        public void ChangetheDownItemStatusByAppID(string strAppID, downloadStatus _status)
        {
            try
            {
                if (threadManager != null)
                {
                    int length = threadManager.Count;
                    downloadItem item = null;
                    for (int i = 0; i < length; i++)
                    {
                        item = threadManager[i] as downloadItem;
                        if (item != null && item.strAppID == strAppID)
                        {
                            item.status = _status;
                            threadManager[i] = item;
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
        }
        downloadItem findjob(string strAppID)
        {
            downloadItem item = null;
            // An empty app id finds nothing, so jobs added without one can be reached only by uid.
            if (strAppID.Length > 0)
            {
                foreach (object i in threadManager)
                {
                    // String.Compare here is culture-sensitive and case-sensitive.
                    if (String.Compare(((downloadItem)i).strAppID, strAppID) == 0)
                    {
                        item = (downloadItem)i;
                        break;
                    }
                }
            }
            return item;
        }
        /// <summary>
        /// Asks the thread to stop, waits for its answer, then drops the item from the list.
        /// </summary>
        public bool JobRemove(int jobID)
        {
            downloadItem item = null;
            item = findjob(jobID);
            if (item != null)
            {
                // null means the thread has closed its events, so the item is only dropped.
                if (item.hndEventQuitNotify != null)
                {
                    item.hndEventQuitNotify.Set();
                    // A job paused through its app id waits on the controller: it is let go to
                    // see the quit.
                    item.hndEventController.Set();
                    // Blocks with no timeout until the thread sets hndEventResponse, which it does
                    // in step 1 or after its next read; a thread sleeping before a retry answers
                    // only after the sleep.
                    item.hndEventResponse.WaitOne();
                }
                // The item leaves the list even though the thread may still be sleeping through
                // periodForFileMove before it ends.
                threadManager.Remove((object)item);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Same steps as JobRemove(int), with the job found by app id.
        /// </summary>
        public bool JobRemove(string strAppID)
        {
            downloadItem item = null;
            item = findjob(strAppID);
            if (item != null)
            {
                if (item.hndEventQuitNotify != null)
                {
                    item.hndEventQuitNotify.Set();
                    item.hndEventController.Set();
                    item.hndEventResponse.WaitOne();
                }
                threadManager.Remove((object)item);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Does not wait for the thread. A reading thread blocks at its next Pause check; one in
        /// step 1 or 3 sees status suspended and skips step 2 until the status changes.
        /// </summary>
        public bool JobSuspend(string appID)
        {
            downloadItem item = null;
            item = findjob(appID);
            if (item != null)
            {
                item.status = downloadStatus.suspended;
                item.processStatus = ProcessStatus.Pause;
                return true;
            }
            else
                return false;
        }
        public bool JobSuspend(int jobID)
        {
            downloadItem item = null;
            item = findjob(jobID);
            if (item != null)
            {
                // The thread leaves its read loop, or answers in step 1, with status suspended
                // and signals back. It then waits in step 1 until a resume arrives, and a resumed
                // transfer starts again from byte 0. A job whose thread is over has no events left.
                if (item.hndEventSuspendNotify != null)
                {
                    item.hndEventSuspendNotify.Set();
                    // No timeout: a thread waiting for a response or a read delays this return.
                    item.hndEventResponse.WaitOne();
                }
                return true;
            }
            else
                return false;
        }

        public bool JobResume(int jobID)
        {
            downloadItem item = null;
            item = findjob(jobID);
            if (item != null)
            {
                // Clears a Pause set through JobSuspend(string) before the thread is released.
                item.processStatus = ProcessStatus.Downloading;
                // Releases a thread blocked by ProcessStatus.Pause, and one that JobSuspend(int)
                // left waiting in step 1.
                item.hndEventController.Set();
                // The resume event exists only while the thread runs.
                if (item.hndEventResumeNotify != null)
                    item.hndEventResumeNotify.Set();

                return true;
            }
            else    
                return false;
        }

        /// <summary>
        /// Unlike JobResume(int), this sets the status directly and does not use the resume event;
        /// a thread waiting in step 1 starts a new transfer on its next pass.
        /// </summary>
        public bool JobResume(string appID)
        {
            downloadItem item = null;
            item = findjob(appID);
            if (item != null)
            {
                item.status = downloadStatus.downloading;
                item.processStatus = ProcessStatus.Downloading;
                item.hndEventController.Set();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Copies the job's current percent; nPercent is untouched when no job has this id.
        /// </summary>
        public bool JobStatusGet(int jobID, ref int nPercent)
        {
            downloadItem item = null;
            item = findjob(jobID);
            if (item != null)
            {
                nPercent = item.nPercent;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Same lookup as JobStatusGet, returning the status instead.
        /// </summary>
        public bool JobStatusGetEx(int jobID, ref downloadStatus status)
        {
            downloadItem item = null;
            item = findjob(jobID);
            if (item != null)
            {
                status = item.status;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Fills allStatus with one snapshot per job; returns false for a null list or before
        /// Initialize.
        /// </summary>
        public bool JobStatusGetAll(ref ArrayList allStatus)
        {
            /** Modified for EVENT upgrade, because this upgrade can cause a heavy thread-concurrent problem ...*/
            if (allStatus == null) return false;
            // Earlier contents are removed even when false is returned later.
            if (allStatus.Count > 0)
                allStatus.RemoveRange(0, allStatus.Count);
            statusPair status;
            if (threadManager != null)
            {
                // locker is used by no other method, so it orders calls to this method only.
                lock (locker)
                {
                    // If the enumeration throws, the snapshots taken so far stay in allStatus and
                    // true is still returned.
                    try
                    {
                        foreach (downloadItem item in threadManager)
                        {
                            // item and banner are not copied into these snapshots.
                            status = new statusPair();
                            status.AppID = item.strAppID;
                            status.jobID = item.uid;
                            status.nPercent = item.nPercent;
                            status.status = item.status;
                            status.errMsg = item.errMsg;
                            status.URL = item.strURL;
                            status.lengthCurrent = item.progressPosition;
                            status.lengthTotal = item.objectLength;
                            status.ETA = (int)item.ETA;
                            allStatus.Add(status);
                        }
                    }
                    catch (Exception e)
                    {
                        String temp=String.Format("Error occured while process the thread Pool ! Err = {0}",e.Message);
                    }
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Writes each unfinished job into srvKey: JOB_n holds the uid of the n-th one,
        /// JOB_uid_Data holds the flag "W" next to a sub key of the same name with its fields, and
        /// Remained_Jobs the count. With uids 3 downloading, 5 finished and 6 suspended this gives
        /// JOB_1 = "3", JOB_2 = "6" and Remained_Jobs = 2.
        /// </summary>
        private void fSaveJobList()
        {
            MemoryRecordCollect rmc;
            // count is saved through the Int64 overload because fLoadJobList reads it back with
            // GetValue(string, Int64), which returns nValue.
            int count = 0;
           /* The following list memory fragment operates the unfinished jobs ...*/
            if (threadManager != null)
            {
                string MCName, text;
                foreach (downloadItem item in threadManager)
                {
                    try
                    {
                        MCName = String.Format("JOB_{0}_Data", item.uid);
                        // Every state but finished is saved, errors included.
                        if (item.status != downloadStatus.finished)
                        {
                            count++;
                            // n counts only saved jobs, so JOB_1 to JOB_count have no gaps even
                            // when finished jobs sit between them.
                            text = String.Format("JOB_{0}", count);

                            /** Adding the job id ... */
                            srvKey.SetValue(text, item.uid.ToString());
                            /** Changes the job flag ... */
                            srvKey.SetValue(MCName, "W");

                            /** Creating a new RecordCollect instance for adding job data ...*/
                            rmc = srvKey.CreateSubKey(MCName);
                            // Numbers are stored as text through the string overload and parsed
                            // back by fLoadJobList.
                            rmc.SetValue("DestFolder", item.DestinationFolder);
                            rmc.SetValue("TempFolder", item.TempFolder);
                            rmc.SetValue("FileName", item.strFileName);
                            rmc.SetValue("Percent", item.nPercent.ToString());
                            rmc.SetValue("Length", item.objectLength.ToString());
                            rmc.SetValue("Position", item.progressPosition.ToString());
                            rmc.SetValue("URL", item.strURL);
                            rmc.SetValue("UID", item.uid.ToString());
                            rmc.SetValue("AppID", item.strAppID);
                            rmc.SetValue("LastStatus", ((int)item.status).ToString());

                            /**
                            * Job deposition is completed ... Releases the Collection
                             * Internal Collections ...
                            */
                            rmc.Close();
                        }
                        else
                        {
                            /* Checks whether a finished job's memory record has remained or not, and if it remained, 
                            * cleans it up ...*/
                            text = srvKey.GetValue(MCName, "X");
                            // The flag "W" marks a record saved earlier, and "X" is only the
                            // not-found default; DeleteSubKey drops the sub key but the flag key
                            // stays.
                            if (String.Compare(text, "W") == 0)
                            {
                                srvKey.DeleteSubKey(MCName);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        String temp=String.Format("Error occured during Registry operation. Msg = {0} !",e.Message);
                    }
                }
            }
            /**
            * The job list operation finished here ...
            * */
            if (srvKey != null)
            {
                /* Writes the number of unfinished jobs ... */
                srvKey.SetValue("Remained_Jobs", (Int64)count);
            }
        }

        /// <summary>
        /// Rebuilds jobs from the records in srvKey: a job saved as errMoveFileFail gets only its
        /// file move retried, any other gets a new thread from byte 0.
        /// </summary>
        private void fLoadJobList()
        {
            MemoryRecordCollect rmc;
            int count = 0;
            int i;
            bool fDone;
            string MCName, keyName, text;
            DownloadProcess curObject = null;

            /* Gets the number of last remained jobs ... */
            count = (int)srvKey.GetValue("Remained_Jobs", 0);
            for (i = 0; i < count; i++)
            {
                keyName = String.Format("JOB_{0}", (i + 1));
                // A missing JOB_n gives "0", so the lookup below uses JOB_0_Data, which
                // CreateSubKey makes empty, and every field takes its default.
                keyName = srvKey.GetValue(keyName, "0");
                /** Creates new download thread */
                MCName = String.Format("JOB_{0}_Data", Convert.ToInt64(keyName));
                // CreateSubKey returns the saved sub key, or a new empty one when it is missing.
                rmc = srvKey.CreateSubKey(MCName);

                /**
                * Fills the job parameters from the memory record ... 
                * */
                curObject = new DownloadProcess();
                curObject.threadParams = new downloadItem();
                curObject.threadParams.DestinationFolder = rmc.GetValue("DestFolder", "");
                curObject.threadParams.TempFolder = rmc.GetValue("TempFolder", "");
                curObject.threadParams.strFileName = rmc.GetValue("FileName", "");
                // Numbers were saved as strings, so each is parsed back; a non-numeric string
                // throws out of this method.
                curObject.threadParams.nPercent = Convert.ToInt16( rmc.GetValue("Percent", "0"));
                curObject.threadParams.objectLength = Convert.ToInt64(rmc.GetValue("Length", "0"));
                curObject.threadParams.progressPosition = Convert.ToInt64(rmc.GetValue("Position", "0"));
                curObject.threadParams.strURL = rmc.GetValue("URL", "");
                curObject.threadParams.uid = Convert.ToInt64(rmc.GetValue("UID", "0"));
                curObject.threadParams.strAppID = rmc.GetValue("AppID", "");
                // Restores the saved state's number; anything but errMoveFileFail is replaced by
                // init below.
                curObject.threadParams.status =(downloadStatus) Convert.ToInt16(rmc.GetValue("LastStatus", "0"));

                fDone = true;
                // Only the move is retried for these jobs; they get no thread and are not added to
                // threadManager.
                if (curObject.threadParams.status == downloadStatus.errMoveFileFail)
                {
                    text = String.Format("{0}\\{1}", curObject.threadParams.DestinationFolder, curObject.threadParams.strFileName);
                    // keyName is reused here for the urdrv_tmp_ path of this uid.
                    keyName = String.Format("{0}\\urdrv_tmp_{1}", curObject.threadParams.TempFolder, curObject.threadParams.uid);
                    try
                    {
                        if (File.Exists(text))
                            File.Delete(text);
                        File.Move(keyName, text);
                    }
                    catch (Exception e)
                    {
                        // After a failed retry the record stays in srvKey.
                        fDone = false;
                        curObject.threadParams.status = downloadStatus.errMoveFileFail;
                        curObject.threadParams.errMsg = String.Format("Error occured during move the completed file. Msg = {0} !", e.Message);
                    }
                    if (fDone == true)
                    {
                        // A successful move drops this job's sub key from srvKey.
                        string mcname = String.Format("JOB_{0}_Data", curObject.threadParams.uid);
                        srvKey.DeleteSubKey(mcname);
                    }
                }
                else
                {
                    // Every other saved job restarts as init; the saved position is not used,
                    // since step 2 starts again from byte 0. The job has no handler, app item or
                    // parent, and keeps the 4096-byte buffer.
                    curObject.threadParams.hndEventQuitNotify = new AutoResetEvent(false);
                    curObject.threadParams.hndEventResponse = new AutoResetEvent(false);
                    curObject.threadParams.status = downloadStatus.init;
                    curObject.threadParams.dwnObject = curObject;
                    curObject.threadParams.dwnThread = new Thread(new ThreadStart(curObject.ProcessThread));
                    curObject.threadParams.dwnThread.Start();

                    /* Appending new information in the downloading queue ...*/
                    threadManager.Add(curObject.threadParams);
                }
                // Close empties this job's sub key, so its saved fields no longer stay in srvKey
                // after loading.
                rmc.Close();
            }
        }
    }
}
