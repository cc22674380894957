/*
 * Runs copy work on background threads and reports its end through AfterCompleteDragDropEvent.
 * DoDragDrop packs its arguments into a Hashtable under keys 0 to 3 and hands it to a virtual copy
 * method that FileManager overrides; the base versions do nothing. The event is raised on the
 * worker thread that does the copy, not on the caller's thread.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.Threading;
using ShellLib;
using Microsoft.Win32;
using System.Collections;

namespace urDrive.Utility
{
    public class FileManagerBase
    {
        public delegate void AfterCompleteDragDropDelegate();
        public event AfterCompleteDragDropDelegate AfterCompleteDragDropEvent = null;

        public delegate void MethodDelegate(object ob);
        /// <summary>
        /// Background threads do not keep the process alive, so a copy still running when the
        /// application exits is stopped.
        /// </summary>
        public void StartNewThread(MethodDelegate mothed, object ob)
        {
            Thread newThread = new Thread(new ParameterizedThreadStart(mothed));
            newThread.IsBackground = true;
            newThread.Start(ob);
        }
        /// <summary>
        /// 从源文件列表src拖放到目标文件或文件夹dest
        /// </summary>
        /// <param name="destfullpath"></param>
        /// <param name="sourcefiles"></param>
        /// <param name="phandle"></param>
        public void DoDragDrop(string destfullpath, string[] sourcefiles, IntPtr phandle)
        {
            // The call returns at once; the copy runs later on its own thread.
            Hashtable ht = new Hashtable();
            ht.Add(0, destfullpath);
            ht.Add(1, sourcefiles);
            ht.Add(2, phandle);
            MethodDelegate mythreaddelegate = new MethodDelegate(CopyFilesUseShell);
            StartNewThread(mythreaddelegate, ht);
        }
        public void DoDragDrop(string destfullpath, string[] sourcefiles, IntPtr phandle,string srcFullPath)
        {
            Hashtable ht = new Hashtable();
            ht.Add(0, destfullpath);
            ht.Add(1, sourcefiles);
            ht.Add(2, phandle);
            // Key 3 carries the source root that the override uses to keep subfolder paths.
            ht.Add(3, srcFullPath);
            MethodDelegate mythreaddelegate = new MethodDelegate(CopyFilesWithSourceFullPathUseShell);
            StartNewThread(mythreaddelegate, ht);
        }

        protected void AfterCopyComplete()
        {
            // Does nothing when no handler is attached.
            if (AfterCompleteDragDropEvent != null)
            {
                AfterCompleteDragDropEvent();
            }
        }
        public virtual void CopyFilesUseShell(object ob)
        {

        }

        public virtual void CopyFilesWithSourceFullPathUseShell(object ob)
        {

        }
    }
}
