// Stand-in for ShellLib's ShellFileOperation (the shell's SHFileOperation copy, move and delete
// with its progress dialog), which can't be had: it does the same work with System.IO, silently.
using System;
using System.IO;

namespace ShellLib
{
    public class ShellFileOperation
    {
        public enum FileOperations
        {
            FO_MOVE = 1,
            FO_COPY = 2,
            FO_DELETE = 3
        }

        public FileOperations Operation;
        public IntPtr OwnerWindow;
        public string[] SourceFiles;
        public string[] DestFiles;

        /// <summary>
        /// Returns true when every file was done. The flag is the caller's wish to see the shell's
        /// progress dialog, which this stand-in never shows.
        /// </summary>
        public bool DoOperation(bool showDialog)
        {
            bool result = true;
            for (int i = 0; i < SourceFiles.Length; i++)
            {
                try
                {
                    string source = SourceFiles[i];
                    // As the shell, a file is not copied or moved onto itself (which would empty
                    // or delete it here).
                    if (Operation != FileOperations.FO_DELETE
                        && string.Equals(Path.GetFullPath(source), Path.GetFullPath(DestFiles[i]), StringComparison.OrdinalIgnoreCase))
                    {
                        result = false;
                        continue;
                    }
                    if (Operation == FileOperations.FO_DELETE)
                    {
                        if (Directory.Exists(source)) Directory.Delete(source, true);
                        else File.Delete(source);
                    }
                    else if (Operation == FileOperations.FO_COPY)
                    {
                        Copy(source, DestFiles[i]);
                    }
                    else
                    {
                        if (Directory.Exists(source)) Directory.Move(source, DestFiles[i]);
                        else
                        {
                            if (File.Exists(DestFiles[i])) File.Delete(DestFiles[i]);
                            File.Move(source, DestFiles[i]);
                        }
                    }
                }
                catch (Exception)
                {
                    result = false;
                }
            }
            return result;
        }

        private static void Copy(string source, string dest)
        {
            if (!Directory.Exists(source))
            {
                File.Copy(source, dest, true);
                return;
            }
            Directory.CreateDirectory(dest);
            foreach (string entry in Directory.GetFileSystemEntries(source))
            {
                Copy(entry, Path.Combine(dest, Path.GetFileName(entry)));
            }
        }
    }
}
