/*
 * The same two-semaphore bounded buffer as CacheMetaMessageQueue, except that receive pops the
 * most recently sent path first. Sending a and then b makes the next receive return b; send blocks
 * when full and receive blocks when empty.
 */
using System.Collections.Generic;
using System.Threading;

namespace urDrive.Business
{
	public class CacheMetaMessageStack
	{
		   private int sizeofStack;
		   private Stack<string> stack;
		   private Semaphore sendPool;
		   private Semaphore receivePool;


		   public CacheMetaMessageStack(int _sizeofStack)
		   { 
			   this.sizeofStack=_sizeofStack;
			   this.stack=new Stack<string>();
			   this.sendPool = new Semaphore(this.sizeofStack, this.sizeofStack);
			   this.receivePool = new Semaphore(0, this.sizeofStack);
		   }

		   public void send(string folderPath)
		   {
			   this.sendPool.WaitOne();
			   lock (this.stack) { this.stack.Push(folderPath); }
			   this.receivePool.Release();
            
		   }

		   public string receive()
		   {
			   this.receivePool.WaitOne();
			   string result;
			   lock (this.stack) { result = this.stack.Pop(); }
			   this.sendPool.Release();
			   return result;
		   }
	}
}
