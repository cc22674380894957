/*
 * File-system helpers for a Windows Forms client. It deletes, clears and counts folder trees, puts
 * file lists on the clipboard for copy or cut, picks unused numbered folder names, resets
 * attributes and finds files by extension. It also lists the ancestor folders of a path, waits for
 * a file to stop growing and formats sizes. FilePathList is the shared state: callers fill it with
 * selected paths, and the clipboard and new-folder methods read it without changing it. Most
 * listing methods treat an unreadable folder as empty, and several swallow exceptions, so a
 * failure shows only as a missing result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace prinoDor.prinoDorBLL
{
    public class FileManager
    {
        /// <summary>
        /// Holds the paths chosen by the caller. CreateNewFolderFromSelection uses only the last
        /// entry, as its target folder.
        /// </summary>
        public List<string> FilePathList;
        private Form FormHandle;

        public FileManager()
        {
            FilePathList = new List<string>();
        }

        public FileManager(Form handle)
        {
            FilePathList = new List<string>();
            FormHandle = handle;
        }

        /// <summary>
        /// DeleteDirectoryCopy already removes dir when it exists, so this check deletes dir only
        /// if it is still present afterwards.
        /// </summary>
        public void DeleteDirectory(string dir)
        {
            DeleteDirectoryCopy(dir);
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Works depth-first: each file loses its read-only flag before File.Delete, and each
        /// subfolder is emptied recursively before the final Directory.Delete of dir. Exceptions
        /// are not caught and stop the walk. A missing dir does nothing.
        /// </summary>
        public void DeleteDirectoryCopy(string dir)
        {
            if (Directory.Exists(dir))
            {
                FileInfo info;
                foreach (string entry in Directory.GetFileSystemEntries(dir))
                {
                    if (File.Exists(entry))
                    {
                        info = new FileInfo(entry);
                        if ((info.Attributes & FileAttributes.ReadOnly) != 0)
                        {
                            File.SetAttributes(entry, FileAttributes.Normal);
                        }
                        File.Delete(entry);
                    }
                    else
                    {
                        DeleteDirectoryCopy(entry);
                    }
                }
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
            }
        }

        /// <summary>
        /// Empties dir and swallows every exception, so a partial clear is silent. Each
        /// subfolder is cleared and then removed; dir itself is kept.
        /// </summary>
        public static void ClearDirectory(string dir)
        {
            try
            {
                if (Directory.Exists(dir))
                {
                    FileInfo info;
                    foreach (string entry in Directory.GetFileSystemEntries(dir))
                    {
                        if (File.Exists(entry))
                        {
                            info = new FileInfo(entry);
                            // Read-only is replaced by Normal first because File.Delete refuses
                            // read-only files.
                            if ((info.Attributes & FileAttributes.ReadOnly) != 0)
                            {
                                File.SetAttributes(entry, FileAttributes.Normal);
                            }
                            File.Delete(entry);
                        }
                        else
                        {
                            ClearDirectory(entry);
                        }
                        // This runs after the recursive clear, so the subfolder is already empty
                        // when it is deleted. For a file entry the check is false.
                        if (Directory.Exists(entry))
                        {
                            Directory.Delete(entry, true);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Counts files only, descending into every subfolder; folders themselves add nothing. For
        /// example, two files plus a subfolder holding three files gives 5. A missing dir gives 0.
        /// </summary>
        public static int GetDirectoryLength(string dir)
        {
            int count = 0;
            if (Directory.Exists(dir))
            {
                foreach (string entry in Directory.GetFileSystemEntries(dir))
                {
                    if (File.Exists(entry))
                    {
                        count++;
                    }
                    else
                    {
                        dir = entry;
                        count += GetDirectoryLength(dir);
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Always returns a new, empty list.
        /// </summary>
        public static List<string> GetAllModuleFilePath()
        {
            List<string> list = new List<string>();
            return list;
        }

        public void CopyFileToClipboard()
        {
            if (FilePathList == null || FilePathList.Count == 0)
            {
                return;
            }
            // The FileDrop payload lists every selected path. The four-byte "Preferred DropEffect"
            // stream written next is what a paste target reads to choose how to treat the files,
            // and it is the only difference from CutFileToClipboard.
            IDataObject data = new DataObject(DataFormats.FileDrop, FilePathList.ToArray());
            MemoryStream stream = new MemoryStream(4);
            byte[] effect = new byte[] { 5, 0, 0, 0 };
            stream.Write(effect, 0, effect.Length);
            data.SetData("Preferred DropEffect", stream);
            Clipboard.SetDataObject(data);
        }

        public void CutFileToClipboard()
        {
            if (FilePathList == null || FilePathList.Count == 0)
            {
                return;
            }
            IDataObject data = new DataObject(DataFormats.FileDrop, FilePathList.ToArray());
            MemoryStream stream = new MemoryStream(4);
            // Everything else matches CopyFileToClipboard; only this effect value differs.
            byte[] effect = new byte[] { 2, 0, 0, 0 };
            stream.Write(effect, 0, effect.Length);
            data.SetData("Preferred DropEffect", stream);
            Clipboard.SetDataObject(data);
        }

        public void CreateNewFolderFromSelection(string strFolderName)
        {
            if (FilePathList == null || FilePathList.Count == 0)
            {
                return;
            }
            // The trailing separator is reduced to exactly one backslash so that folderName can be
            // appended directly.
            string path = FilePathList[FilePathList.Count - 1].ToString();
            path = path.TrimEnd('\\') + "\\";
            if (path == null || path == "")
            {
                return;
            }
            FileInfo info = new FileInfo(path);
            // A folder is created only when the last selection is a directory. Its name comes from
            // GetLastNameInDirectory, so it avoids existing numbered folders, and a failed create
            // is ignored.
            if ((info.Attributes & FileAttributes.Directory) != 0)
            {
                string folderName = GetLastNameInDirectory(path, strFolderName);
                if (!Directory.Exists(path + folderName))
                {
                    try
                    {
                        Directory.CreateDirectory(path + folderName);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Returns a name one higher than any existing numbered variant. A folder matches when its
        /// name starts with FileName, ignoring case; the rest of its name is parsed as an int,
        /// becomes 0 when empty or not numeric, and is then incremented. Example with "New Folder":
        /// folders "New Folder" and "New Folder2" give 1 and 3, so the result is "New Folder3".
        /// With no match or an unreadable path, FileName is returned unchanged.
        /// </summary>
        public string GetLastNameInDirectory(string path, string FileName)
        {
            new FileInfo(path);
            FileSystemInfo[] folders;
            DirectoryInfo dirInfo;
            try
            {
                dirInfo = new DirectoryInfo(path);
                folders = dirInfo.GetDirectories();
            }
            catch (Exception)
            {
                folders = new FileSystemInfo[0];
            }
            int max = 0;
            for (int i = 0; i < folders.Length; i++)
            {
                if (folders[i].Name.ToLower().StartsWith(FileName.ToLower()))
                {
                    string suffix = folders[i].Name.Substring(FileName.Length, folders[i].Name.Length - FileName.Length);
                    int number = 0;
                    try
                    {
                        number = Convert.ToInt32(suffix);
                    }
                    catch
                    {
                    }
                    number++;
                    if (number > max)
                    {
                        max = number;
                    }
                }
            }
            if (max == 0)
            {
                return FileName;
            }
            return FileName + max.ToString();
        }

        /// <summary>
        /// Runs the same scan as GetLastNameInDirectory but without the increment, so it returns
        /// the highest existing suffix. "New Folder2" yields "New Folder2", while a lone "New
        /// Folder" (suffix 0) yields plain FileName.
        /// </summary>
        public string GetMaxNameInDirectory(string path, string FileName)
        {
            new FileInfo(path);
            FileSystemInfo[] folders;
            DirectoryInfo dirInfo;
            try
            {
                dirInfo = new DirectoryInfo(path);
                folders = dirInfo.GetDirectories();
            }
            catch (Exception)
            {
                folders = new FileSystemInfo[0];
            }
            int max = 0;
            for (int i = 0; i < folders.Length; i++)
            {
                if (folders[i].Name.ToLower().StartsWith(FileName.ToLower()))
                {
                    string suffix = folders[i].Name.Substring(FileName.Length, folders[i].Name.Length - FileName.Length);
                    int number = 0;
                    try
                    {
                        number = Convert.ToInt32(suffix);
                    }
                    catch
                    {
                    }
                    if (number > max)
                    {
                        max = number;
                    }
                }
            }
            if (max == 0)
            {
                return FileName;
            }
            return FileName + max.ToString();
        }

        /// <summary>
        /// Returns true only when it created the folder. It returns false when FilePath is not a
        /// directory, when the target already exists or when creation throws IOException; other
        /// exceptions are not caught.
        /// </summary>
        public bool CreateNewFolder(string FilePath, string strFolderName)
        {
            FileInfo info = new FileInfo(FilePath);
            if ((info.Attributes & FileAttributes.Directory) != 0)
            {
                FilePath = FilePath.TrimEnd('\\');
                FilePath += "\\";
                if (!Directory.Exists(FilePath + strFolderName))
                {
                    try
                    {
                        Directory.CreateDirectory(FilePath + strFolderName);
                        return true;
                    }
                    catch (IOException)
                    {
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Each entry's subtree is handled before the entry itself is set to Normal, and folder
        /// entries go through FileInfo just like files. Errors are not caught.
        /// </summary>
        public void SetAllFileAttributes(string path)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(path);
            FileSystemInfo[] entries = dirInfo.GetFileSystemInfos();
            for (int i = 0; i < entries.Length; i++)
            {
                FileInfo info = new FileInfo(entries[i].FullName);
                if ((info.Attributes & FileAttributes.Directory) != 0)
                {
                    SetAllFileAttributes(entries[i].FullName);
                }
                info.Attributes = FileAttributes.Normal;
            }
        }

        /// <summary>
        /// Maps each non-hidden file directly inside path, not in subfolders, from its name without
        /// extension to its full path. Hashtable.Add throws on a duplicate key, so files sharing a
        /// base name, such as a.txt and a.log, make this throw. An unreadable path gives an empty
        /// table.
        /// </summary>
        public Hashtable GetAllDirectoryFullPathByDirectory(string path)
        {
            Hashtable table = new Hashtable();
            FileSystemInfo[] files;
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(path);
                files = dirInfo.GetFiles();
            }
            catch (Exception)
            {
                files = new FileSystemInfo[0];
            }
            for (int i = 0; i < files.Length; i++)
            {
                FileInfo info = new FileInfo(files[i].FullName);
                if ((info.Attributes & FileAttributes.Hidden) == 0)
                {
                    table.Add(info.Extension.Length == 0 ? info.Name : info.Name.Replace(info.Extension, string.Empty), info.FullName);
                }
            }
            return table;
        }

        /// <summary>
        /// Recursively appends to list the full paths of non-hidden files whose lowercased
        /// extension, dot included, is in FiterExtensionNameList. The filter list must therefore
        /// hold lower-case entries such as ".txt". A hidden folder is skipped along with its
        /// contents, and an unreadable folder adds nothing.
        /// </summary>
        public void GetAllFiterFilesFromDirectory(string path, List<string> FiterExtensionNameList, List<string> list)
        {
            FileSystemInfo[] entries;
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(path);
                entries = dirInfo.GetFileSystemInfos();
            }
            catch (Exception)
            {
                entries = new FileSystemInfo[0];
            }
            for (int i = 0; i < entries.Length; i++)
            {
                FileInfo info = new FileInfo(entries[i].FullName);
                string extension = info.Extension.ToLower();
                if ((info.Attributes & FileAttributes.Hidden) == 0)
                {
                    if ((entries[i].Attributes & FileAttributes.Directory) != 0)
                    {
                        GetAllFiterFilesFromDirectory(entries[i].FullName, FiterExtensionNameList, list);
                    }
                    else if (FiterExtensionNameList.Contains(extension))
                    {
                        list.Add(entries[i].FullName);
                    }
                }
            }
        }

        /// <summary>
        /// Collects the same files as the three-argument overload and passes DestPath unchanged
        /// down the recursion.
        /// </summary>
        public void GetAllFiterFilesFromDirectory(string SrcPath, string DestPath, List<string> FiterExtensionNameList, List<string> list)
        {
            FileSystemInfo[] entries;
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(SrcPath);
                entries = dirInfo.GetFileSystemInfos();
            }
            catch (Exception)
            {
                entries = new FileSystemInfo[0];
            }
            for (int i = 0; i < entries.Length; i++)
            {
                FileInfo info = new FileInfo(entries[i].FullName);
                string extension = info.Extension.ToLower();
                if ((info.Attributes & FileAttributes.Hidden) == 0)
                {
                    if ((entries[i].Attributes & FileAttributes.Directory) != 0)
                    {
                        GetAllFiterFilesFromDirectory(entries[i].FullName, DestPath, FiterExtensionNameList, list);
                    }
                    else if (FiterExtensionNameList.Contains(extension))
                    {
                        list.Add(entries[i].FullName);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the chain of folders from RootPath down to CurrentPath, both normalised to full
        /// paths without a trailing backslash. A bare drive such as "C:" becomes "C:\" to match
        /// what Path.GetDirectoryName gives at a drive root. Example: root "C:\Data" and current
        /// "C:\Data\A\B" give C:\Data, C:\Data\A, C:\Data\A\B. If the root is not an ancestor, the
        /// walk goes up to the drive root, where GetDirectoryName returns null and the loop ends.
        /// </summary>
        public static List<string> GetAllParentFullPath(string RootPath, string CurrentPath)
        {
            CurrentPath = CurrentPath.TrimEnd('\\');
            CurrentPath = Path.GetFullPath(CurrentPath);
            RootPath = RootPath.TrimEnd('\\');
            try
            {
                if (!RootPath.EndsWith(":"))
                {
                    RootPath = Path.GetFullPath(RootPath);
                }
                else
                {
                    RootPath += "\\";
                }
            }
            catch (Exception)
            {
            }
            List<string> list = new List<string>();
            // CurrentPath is added here; the loop then adds each parent up to and including the
            // root.
            list.Add(CurrentPath);
            if (RootPath.Equals(CurrentPath))
            {
                return list;
            }
            while (!RootPath.Equals(CurrentPath) && CurrentPath != null)
            {
                CurrentPath = Path.GetDirectoryName(CurrentPath);
                if (CurrentPath != null)
                {
                    list.Add(CurrentPath);
                }
            }
            list.Reverse();
            return list;
        }

        /// <summary>
        /// True when the path names either an existing folder or an existing file.
        /// </summary>
        public static bool FileExists(string fullpath)
        {
            if (Directory.Exists(fullpath))
            {
                return true;
            }
            if (File.Exists(fullpath))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Blocks the calling thread and checks the length once per second until it does not grow
        /// between two checks. For example, lengths 100, 250, 250 return after two waits, and a
        /// shrinking file also ends the loop. Any exception, such as the file vanishing, ends the
        /// wait silently.
        /// </summary>
        public static void Waiting(string path)
        {
            try
            {
                FileInfo info = new FileInfo(path);
                long previousLength;
                long currentLength = info.Length;
                do
                {
                    previousLength = currentLength;
                    Thread.Sleep(1000);
                    info.Refresh();
                    currentLength = info.Length;
                } while (previousLength < currentLength);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Formats a byte count in 1024-based units and truncates, rather than rounds, to two
        /// decimals. For example, 0 gives "--", 500 gives "500 Byte", 1536 gives "1.5KB" and 1100
        /// gives "1.07KB" from 1.074…. Negative values fall into the Byte branch.
        /// </summary>
        public static string GetFileFactSize(long Size)
        {
            string result = "";
            long length = 0L;
            length = Size;
            if (length == 0L)
            {
                result = "--";
            }
            else if (length < 1024)
            {
                result = length.ToString() + " Byte";
            }
            else if (length >= 1024 && length < 1048576L)
            {
                result = Convert.ToString(length / 1024f);
                if (result.IndexOf(".") > 0 && result.Length - result.IndexOf(".") >= 3)
                {
                    result = result.Substring(0, result.IndexOf(".") + 3);
                }
                result += "KB";
            }
            else if (length >= 1048576L && length < 1073741824L)
            {
                result = Convert.ToString(length / 1048576f);
                if (result.IndexOf(".") > 0 && result.Length - result.IndexOf(".") >= 3)
                {
                    result = result.Substring(0, result.IndexOf(".") + 3);
                }
                result += "MB";
            }
            else if (length >= 1073741824L)
            {
                result = Convert.ToString(length / 1073741824f);
                if (result.IndexOf(".") > 0 && result.Length - result.IndexOf(".") >= 3)
                {
                    result = result.Substring(0, result.IndexOf(".") + 3);
                }
                result += "GB";
            }
            return result;
        }

        /// <summary>
        /// Strips a ".00" part; otherwise it raises a fractional string by adding 1 and cutting at
        /// the decimal point. For example, "3.00" gives "3" and "2.5" gives 3.5, then "3". Null or
        /// empty input gives an empty string.
        /// </summary>
        private static string GetIntFactSize(string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                if (str.IndexOf('.') > -1)
                {
                    if (str.IndexOf(".00") > -1)
                    {
                        return str.Replace(".00", "");
                    }
                    string rounded = (double.Parse(str) + 1d).ToString();
                    return rounded.Substring(0, rounded.IndexOf('.'));
                }
                return str;
            }
            return string.Empty;
        }

        /// <summary>
        /// Delegate signatures for rename and merge notifications, each carrying a
        /// FileRenameEventArgs.
        /// </summary>
        public delegate void DelFileRename(FileRenameEventArgs e);
        public delegate void DelFolderMegre(FileRenameEventArgs e);
        public delegate void DelFolderRename(FileRenameEventArgs e);
    }

    /// <summary>
    /// Carries the old and new full paths of a rename, together with the Windows Forms label-edit
    /// arguments for the edited item.
    /// </summary>
    public class FileRenameEventArgs : EventArgs
    {
        public string OldFileFullPath;
        public string NewFileFullPath;
        public System.Windows.Forms.LabelEditEventArgs LEEventArgs;
    }
}
