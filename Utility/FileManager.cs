/*
 * Deletes, clears, copies and unzips folders on disk. Deletion walks the tree itself and clears
 * read-only flags before each file delete. The two shell copy methods override hooks of
 * FileManagerBase and receive their arguments as a Hashtable keyed 0 to 3, which DoDragDrop builds
 * and runs on a background thread. Each copy raises the base completion event through
 * AfterCopyComplete in a finally block, so listeners are told even when the copy throws. UnZip
 * tries to remove and recreate its target folder before extracting, and ignores failures in that
 * step.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ShellLib;
using Microsoft.Win32;
using System.Collections;

namespace urDrive.Utility
{
    /// <summary>
    /// Only the two copy overrides use the event plumbing inherited from FileManagerBase.
    /// </summary>
    public class FileManager : FileManagerBase
    {
        /// <summary>
        /// 删除文件夹
        /// </summary>
        /// <param name="dir">文件夹完整目录</param>
        public void DeleteDirectory(string dir)
        {
            // DeleteDirectoryCopy already removes dir itself; the check below is a second attempt
            // that acts only if the folder is still there.
            DeleteDirectoryCopy(dir);
            if (Directory.Exists(dir)) //如果存在这个文件夹删除之
            {
                Directory.Delete(dir, true);
            }
        }


        /// <summary>
        /// Works depth-first: each file in dir loses its read-only flag and is deleted, each
        /// subfolder goes through the same call, and then dir itself is removed. A missing dir does
        /// nothing, and any IO error propagates to the caller.
        /// </summary>
        public void DeleteDirectoryCopy(string dir)
        {
            if (Directory.Exists(dir))
            {
                string[] files = Directory.GetFileSystemEntries(dir);
                for (int i = 0; i < files.Length; i++)
                {
                    if (File.Exists(files[i]))//是文件
                    {
                        FileInfo fi = new FileInfo(files[i]);
                        if ((fi.Attributes & FileAttributes.ReadOnly) != 0)
                        {
                            File.SetAttributes(files[i], FileAttributes.Normal);
                        }
                        File.Delete(files[i]);
                    }
                    else //是文件夹
                    {
                        DeleteDirectoryCopy(files[i]);
                    }
                }
                if (Directory.Exists(dir)) //如果存在这个文件夹删除之
                {
                    Directory.Delete(dir, true);
                }
            }
        }

        /// <summary>
        /// Sends one path to the shell delete operation and passes its result back; a null or empty
        /// path, or any exception, gives false.
        /// </summary>
        public static bool DeleteFilesUseShell(string FullPath)
        {
            if (string.IsNullOrEmpty(FullPath))
                return false;
            try
            {
                ShellFileOperation fileOp = new ShellFileOperation();
                string[] sourceFiles = new string[1];
                sourceFiles[0] = FullPath;
                fileOp.Operation = ShellFileOperation.FileOperations.FO_DELETE;
                fileOp.SourceFiles = sourceFiles;
                bool result = fileOp.DoOperation(true);
                if (result)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Runs on the worker thread that DoDragDrop starts. ob must be that method's Hashtable:
        /// key 0 is the target folder, key 1 the source paths, key 2 the owner window handle. Any
        /// failure, including a null or wrong argument, is swallowed, and the completion event
        /// still fires.
        /// </summary>
        public override void CopyFilesUseShell(object ob)
        {
            try
            {
                Hashtable hashtable = ob as Hashtable;
                string destfullpath = (hashtable[0] as string);
                string[] sourcefiles = (hashtable[1] as string[]);
                IntPtr phandle = (IntPtr)hashtable[2];
                ShellFileOperation fileOp = new ShellFileOperation();
                string[] destFiles = new string[sourcefiles.Length];//目标文件列表
                for (int i = 0; i < sourcefiles.Length; i++)
                {
                    // The copy is flat: each file keeps only its name under the target. Example:
                    // target D:\out\ and source C:\a\b.txt give D:\out\b.txt, because trailing
                    // backslashes are trimmed before one is added.
                    destFiles[i] = destfullpath.TrimEnd(new char[] { '\\' }) + "\\" + Path.GetFileName(sourcefiles[i]);
                }
                fileOp.OwnerWindow = phandle;
                fileOp.SourceFiles = sourcefiles;
                fileOp.DestFiles = destFiles;
                fileOp.Operation = ShellFileOperation.FileOperations.FO_COPY;
                fileOp.DoOperation(true);
            }
            catch
            {
            }
            finally
            {
                AfterCopyComplete();
            }
        }


        /// <summary>
        /// Like CopyFilesUseShell, but key 3 holds the common root of the sources, and each
        /// destination keeps the path below that root, so the folder structure is rebuilt under the
        /// target. Only the root's length is used to cut each source path, so every source must
        /// begin with the root followed by a backslash.
        /// </summary>
        public override void CopyFilesWithSourceFullPathUseShell(object ob)
        {
            try
            {
                Hashtable hashtable = ob as Hashtable;
                string destfullpath = (hashtable[0] as string);
                string[] sourcefiles = (hashtable[1] as string[]);
                IntPtr phandle = (IntPtr)hashtable[2];
                string sourceFullPath = hashtable[3] as string;
                sourceFullPath = sourceFullPath.ToLower();
                ShellFileOperation fileOp = new ShellFileOperation();
                string[] destFiles = new string[sourcefiles.Length];//目标文件列表
                for (int i = 0; i < sourcefiles.Length; i++)
                {
                    // Example with root C:\src (length 6) and source C:\src\a\b.txt: the last
                    // backslash is at 8, so reducelen is 1, folder a is made under the target, and
                    // the destination becomes target\a\b.txt. For C:\src\f.txt reducelen is -1,
                    // and no folder is made.
                    int index = sourcefiles[i].LastIndexOf('\\');
                    int reducelen = index - sourceFullPath.Length - 1;
                    if (reducelen > 0)
                    {
                        string mddir = destfullpath.TrimEnd(new char[] { '\\' }) + "\\" + sourcefiles[i].Substring(sourceFullPath.Length + 1, index - sourceFullPath.Length - 1);
                        //如果替换的不一致创建新的文件夹
                        try
                        {
                            // Folders are made before the copy runs. CreateDirectory does nothing
                            // when the folder exists, and a failure here is ignored.
                            Directory.CreateDirectory(mddir);
                        }
                        catch { }
                    }
                    destFiles[i] = destfullpath.TrimEnd(new char[] { '\\' }) + "\\" + sourcefiles[i].Substring(sourceFullPath.Length + 1, sourcefiles[i].Length - sourceFullPath.Length - 1);
                }
                fileOp.OwnerWindow = phandle;
                fileOp.SourceFiles = sourcefiles;
                fileOp.DestFiles = destFiles;
                fileOp.Operation = ShellFileOperation.FileOperations.FO_COPY;
                fileOp.DoOperation(true);
            }
            catch
            {
            }
            finally
            {
                AfterCopyComplete();
            }
        }

        /// <summary>
        /// Deletes a file or a whole tree bottom-up. Attributes are set to Normal first so
        /// read-only entries can go. A folder's contents are removed before the folder, whose own
        /// Delete is not recursive. A null argument throws.
        /// </summary>
        public static void DeleteFileSystemInfo(FileSystemInfo fsi)
        {
            fsi.Attributes = FileAttributes.Normal;
            var di = fsi as DirectoryInfo;
            if (di != null)
            {
                foreach (var dirInfo in di.GetFileSystemInfos())
                    DeleteFileSystemInfo(dirInfo);
            }
            fsi.Delete();
        }
        /// <summary>
        /// 解压缩压缩包 beta 2.0版本全局替换zip解压缩类
        /// </summary>
        /// <param name="folderOrFilePath">解压到哪个目录</param>
        /// <param name="ZipPath">哪个压缩包</param>
        public void UnZip(string folderOrFilePath, string ZipPath)
        {
            try
            {
                // C:\out and C:\out\ both become C:\out\, so entry names can be appended by plain
                // concatenation.
                folderOrFilePath = folderOrFilePath.TrimEnd('\\') + "\\";
                FileManager m_FileManager;
                try
                {
                    // An existing target is removed and then recreated. Errors here are swallowed,
                    // so extraction may write over whatever remained.
                    if (Directory.Exists(folderOrFilePath))
                    {
                        m_FileManager = new FileManager();
                        m_FileManager.DeleteDirectory(folderOrFilePath);
                    }
                    Directory.CreateDirectory(folderOrFilePath);
                }
                catch
                {
                }
                string baseFullPath = Path.GetFullPath(folderOrFilePath);
                ZipInputStream s = new ZipInputStream(File.OpenRead(ZipPath));
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    string entryFullPath = Path.GetFullPath(folderOrFilePath + theEntry.Name);
                    // Each entry's resolved path must stay inside the target folder. Entries whose
                    // names lead outside it, such as one starting with ..\, are skipped instead of
                    // written.
                    if (!entryFullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string fileName = Path.GetFileName(theEntry.Name);
                    if (theEntry.IsDirectory)
                    {
                        if (!Directory.Exists(folderOrFilePath + directoryName))
                        {
                            Directory.CreateDirectory(folderOrFilePath + directoryName);
                        }
                    }
                    else if (theEntry.IsFile)
                    {
                        // Files at the archive root have an empty directory name and need no
                        // folder. Other files get their folder created even when the archive lists
                        // no directory entry for it.
                        if (!string.IsNullOrEmpty(directoryName) && !Directory.Exists(folderOrFilePath + directoryName))
                        {
                            Directory.CreateDirectory(folderOrFilePath + directoryName);
                        }
                        FileStream streamWriter = File.Create(folderOrFilePath + theEntry.Name);
                        // Copies the entry in 2048-byte chunks until Read returns 0, which marks
                        // the end of the current entry.
                        int size = 2048;
                        byte[] data = new byte[2048];
                        while (true)
                        {
                            size = s.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                streamWriter.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }
                        streamWriter.Close();
                    }
                }
                // An exception leaves the method, to the caller, and skips these closes.
                if (s != null)
                    s.Close();
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 复制文件夹
        /// </summary>
        /// <param name="srcDirectory"></param>
        /// <param name="destDirectory"></param>
        public void CopyDirctoryWithoutReplace(string srcDirectory, string destDirectory)
        {
            // Files go straight into destDirectory, which is not created here, and always replace
            // any file of the same name. A subfolder is copied, recursively, only when no folder
            // of that name exists at the target. An existing one is skipped with all its contents.
            string[] sources = Directory.GetFileSystemEntries(srcDirectory);
            for (int i = 0; i < sources.Length; i++)
            {
                FileInfo fi = new FileInfo(sources[i]);
                // FileInfo on a folder path still reports that folder's attributes, which is how
                // folders are told apart from files here.
                if ((fi.Attributes & FileAttributes.Directory) != 0)
                {
                    string dirname = destDirectory + "\\" + Path.GetFileName(sources[i]);
                    if (!Directory.Exists(dirname))
                    {
                        Directory.CreateDirectory(dirname);
                        CopyDirctoryWithoutReplace(sources[i], dirname);
                    }
                }
                else
                {
                    string destFile = destDirectory + "\\" + Path.GetFileName(sources[i]);
                    var tfi = new FileInfo(destFile);
                    if (tfi.Exists)
                    {
                        // The old file is made writable and deleted first so a read-only file does
                        // not block the copy. If that fails, File.Copy with overwrite still runs
                        // and may throw.
                        try
                        {
                            tfi.Attributes = FileAttributes.Normal;
                            tfi.Delete();
                        }
                        catch { }
                    }
                    File.Copy(sources[i], destFile, true);
                }
            }
        }
        /// <summary>
        /// 删除文件夹下的文件和子文件夹
        /// </summary>
        /// <param name="dir">文件夹完整目录</param>
        public void ClearDirectory(string dir)
        {
            // Empties dir but keeps the folder itself. Any exception silently ends the whole pass,
            // so some entries may remain.
            try
            {
                if (Directory.Exists(dir))
                {
                    string[] files = Directory.GetFileSystemEntries(dir);
                    for (int i = 0; i < files.Length; i++)
                    {
                        if (File.Exists(files[i]))//是文件
                        {
                            FileInfo fi = new FileInfo(files[i]);
                            if ((fi.Attributes & FileAttributes.ReadOnly) != 0)
                            {
                                File.SetAttributes(files[i], FileAttributes.Normal);
                            }
                            File.Delete(files[i]);
                        }
                        else //是文件夹
                        {
                            // The check below deletes the subfolder just cleared; for files it
                            // finds nothing, since the file is already gone.
                            ClearDirectory(files[i]);
                        }
                        if (Directory.Exists(files[i])) //如果存在这个文件夹删除之
                        {
                            Directory.Delete(files[i], true);
                        }
                    }
                }
            }
            catch { }
        }



        /// <summary>
        /// Returns true when di has at least one subfolder without the Hidden attribute. A null or
        /// missing di, or one with only hidden subfolders, gives false. Files are not checked.
        /// </summary>
        public static bool CheckIsExistAppearanceFolder(DirectoryInfo di)
        {
            bool result = false;
            if (di == null || !di.Exists) return result;
            System.IO.DirectoryInfo[] dirs = di.GetDirectories();
            foreach (System.IO.DirectoryInfo dir in dirs)
            {
                if ((dir.Attributes & FileAttributes.Hidden) == 0)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
    }
}
