/*
 * A blocking first-in, first-out queue of fixed size built from two semaphores: sendPool counts
 * free slots and receivePool counts filled ones. send waits while the queue is full, and receive
 * waits while it is empty. The size must be at least 1, or the Semaphore constructor throws.
 */
using System.Collections.Generic;
using System.Threading;

namespace urDrive.Business
{
	public class CacheMetaMessageQueue
	{
		   private int sizeofQueue;
		   private Queue<string> queue;
		   private Semaphore sendPool;
		   private Semaphore receivePool;


		   public CacheMetaMessageQueue(int _sizeofQueue)
		   { 
			   this.sizeofQueue=_sizeofQueue;
			   this.queue=new Queue<string>();
			   this.sendPool=new Semaphore(this.sizeofQueue,this.sizeofQueue);
			   this.receivePool = new Semaphore(0, this.sizeofQueue);
		   }

		   public void send(string folderPath)
		   {
			   this.sendPool.WaitOne();
			   lock (this.queue) { this.queue.Enqueue(folderPath); }
			   this.receivePool.Release();
            
		   }

		   public string receive()
		   {
			   this.receivePool.WaitOne();
			   string item;
			   lock (this.queue) { item = this.queue.Dequeue(); }
			   this.sendPool.Release();
			   return item;
		   }
	}
}
