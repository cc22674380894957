/*
 * Three bounded queues of the same shape, holding strings, ImageWrapper4MyFile items and
 * CacheLimitedCapacityMsgQCustimizedArgs, never block a sender. When a send pushes the count past
 * the capacity, the oldest item is dropped. Receivers poll under the queue's lock every 20 ms
 * until an item arrives, and they get items oldest first. With capacity 2, sending a, b and c
 * leaves b and c, so the next receive returns b.
 */
using System.Collections.Generic;
using System.Threading;

namespace urDrive.Business
{
	public class CacheLimitedCapacityMsgQ
	{
		   private int capacityofQueue;
		   private Queue<string> queue;

		   public CacheLimitedCapacityMsgQ(int _capacityofQueue)
		   { 
			   this.capacityofQueue=_capacityofQueue;
			   this.queue=new Queue<string>();
			   
          }

		   public void send(string filePathnoDrvLt)
		   {
			   lock (this.queue)
			   {
			       this.queue.Enqueue(filePathnoDrvLt);
			       // Enqueue comes before the check, so with capacity 0 every item is dropped at
			       // once and receive waits forever.
			       if (this.queue.Count > capacityofQueue)
			       {
			           this.queue.Dequeue();
			       }
			   }
			   
            
		   }

		   public string receive()
		   {
               // The loop sleeps 20 ms between checks instead of waiting on a handle. An item can
               // sit up to about 20 ms, and the caller's thread is held with no timeout until one
               // arrives.
               while (true)
               {
                   lock (this.queue)
                   {
                       if (this.queue.Count > 0) return this.queue.Dequeue();
                   }
                   Thread.Sleep(20);
               }
		   }
	}

    public class CacheLimitedCapacity4MyFileMsgQ
    {
        private int capacityofQueue;
        private Queue<ImageWrapper4MyFile> queue;

        public CacheLimitedCapacity4MyFileMsgQ(int _capacityofQueue)
        {
            this.capacityofQueue = _capacityofQueue;
            this.queue = new Queue<ImageWrapper4MyFile>();

        }

        public void send(ImageWrapper4MyFile imageWrapper4MyFile)
        {
            lock (this.queue)
            {
                this.queue.Enqueue(imageWrapper4MyFile);
                // The same drop-oldest rule as the string queue.
                if (this.queue.Count > capacityofQueue)
                {
                    this.queue.Dequeue();
                }
            }


        }

        public ImageWrapper4MyFile receive()
        {
            while (true)
            {
                lock (this.queue)
                {
                    // The count check and the Dequeue happen under one lock, so two receivers
                    // cannot both take the last item.
                    if (this.queue.Count > 0) return this.queue.Dequeue();
                }
                Thread.Sleep(20);
            }
        }
    }

    public class CacheLimitedCapacityCustimizedArgsMsgQ
    {


        private int capacityofQueue;
        private Queue<CacheLimitedCapacityMsgQCustimizedArgs> queue;

        public CacheLimitedCapacityCustimizedArgsMsgQ(int _capacityofQueue)
        {
            this.capacityofQueue = _capacityofQueue;
            this.queue = new Queue<CacheLimitedCapacityMsgQCustimizedArgs>();
        }

        public void send(CacheLimitedCapacityMsgQCustimizedArgs folderPath)
        {
            lock (this.queue)
            {
                this.queue.Enqueue(folderPath);
                if (this.queue.Count > capacityofQueue)
                {
                    this.queue.Dequeue();
                }
            }


        }

        public CacheLimitedCapacityMsgQCustimizedArgs receive()
        {
            while (true)
            {
                lock (this.queue)
                {
                    if (this.queue.Count > 0) return this.queue.Dequeue();
                }
                Thread.Sleep(20);
            }
        }

    }

    /// <summary>
    /// Carries a path together with isBruteForceAdd through the third queue, which only stores and
    /// returns it.
    /// </summary>
    public class CacheLimitedCapacityMsgQCustimizedArgs
    {
        public bool isBruteForceAdd;
        public string filePathnoDrvLt;
        public CacheLimitedCapacityMsgQCustimizedArgs(bool _isBruteForceAdd,string _filePathnoDrvLt)
        { 
            this.isBruteForceAdd=_isBruteForceAdd;
            this.filePathnoDrvLt=_filePathnoDrvLt;
        }
    }
}
