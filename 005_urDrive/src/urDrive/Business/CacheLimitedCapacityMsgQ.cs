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
			   this.queue.Enqueue(filePathnoDrvLt);
			   if (this.queue.Count > capacityofQueue)
			   {
				   this.queue.Dequeue();
			   }
			   
            
		   }

		   public string receive()
		   {
               while(this.queue.Count==0)
               {
                   Thread.Sleep(20);
               }
               return this.queue.Dequeue();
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
            this.queue.Enqueue(imageWrapper4MyFile);
            if (this.queue.Count > capacityofQueue)
            {
                this.queue.Dequeue();
            }


        }

        public ImageWrapper4MyFile receive()
        {
            while (this.queue.Count == 0)
            {
                Thread.Sleep(20);
            }
            return this.queue.Dequeue();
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
            this.queue.Enqueue(folderPath);
            if (this.queue.Count > capacityofQueue)
            {
                this.queue.Dequeue();
            }


        }

        public CacheLimitedCapacityMsgQCustimizedArgs receive()
        {
            while (this.queue.Count == 0)
            {
                Thread.Sleep(20);
            }
            return this.queue.Dequeue();
        }

    }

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
