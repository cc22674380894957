/*
 * Extracts a zip archive into a destination folder with SharpZipLib, entry by entry in archive
 * order. Entries whose combined path would land outside the folder are skipped, missing subfolders
 * are created, and an existing file is made Normal and deleted before being rewritten. Progress
 * goes through the static SetProcessBar delegate, which must be assigned before Unzip reads any
 * non-empty entry.
 */
using System;
using System.IO;

namespace prinoDor.AutoUpdate
{
    public class ZIP
    {
        public delegate void processbar(int current, int total);
        /// <summary>
        /// Shared by all callers: assigning it replaces the handler for every later Unzip call.
        /// </summary>
        public static processbar SetProcessBar;

        public static void Unzip(string zipFilePath, string destinationFilePath)
        {
            ICSharpCode.SharpZipLib.Zip.ZipInputStream zipStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipFilePath));
            try
            {
                ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;
                while ((theEntry = zipStream.GetNextEntry()) != null)
                {
                    // An entry named ..\x resolves above the destination and is skipped without
                    // writing anything.
                    if (!IsInsideFolder(destinationFilePath, destinationFilePath + "\\" + theEntry.Name))
                    {
                        continue;
                    }
                    string directoryName = System.IO.Path.GetDirectoryName(theEntry.Name);
                    string fileName = System.IO.Path.GetFileName(theEntry.Name);
                    if (!Directory.Exists(destinationFilePath + "\\" + directoryName)) { Directory.CreateDirectory(destinationFilePath + "\\" + directoryName); }
                    if (fileName != String.Empty)
                    {
                        System.IO.FileInfo file = new System.IO.FileInfo(destinationFilePath + "\\" + theEntry.Name);
                        if (file.Exists)
                        {
                            // Flags such as ReadOnly would make Delete fail, so any attribute set
                            // other than Normal is reset first.
                            if (file.Attributes != System.IO.FileAttributes.Normal)
                            {
                                file.Attributes = System.IO.FileAttributes.Normal;
                            }
                            file.Delete();
                        }
                        System.IO.FileStream streamWriter = System.IO.File.Create(destinationFilePath + "\\" + theEntry.Name);
                        if (theEntry.Size != 0)
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];       //暂存的字节数组
                            while (true)
                            {
                                size = zipStream.Read(data, 0, data.Length);    //每次解压2048个字节
                                if (size > 0)                                     //读取到的字节大于零
                                {
                                    streamWriter.Write(data, 0, size);          //写入到文件中，readSize为此次实际写入的字节数
                                    // Called once per chunk with the chunk size divided by 6 and a
                                    // fixed total of 1. A full 2048-byte read passes 341; a 5-byte
                                    // tail passes 0.
                                    SetProcessBar(size / 6, 1);     //设置进度条
                                }
                                else
                                    break;
                            }
                        }
                        streamWriter.Close();
                    }
                }
            }
            finally
            {
                // Closes the archive whether the loop finished or threw.
                zipStream.Close();
            }

        }

        /// <summary>
        /// Appending the separator stops a sibling such as C:\out2 from passing as inside C:\out.
        /// The ordinal, case-insensitive prefix test matches how Windows compares paths.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string targetPath)
        {
            string root = Path.GetFullPath(baseFolder + "\\");
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            string fullTarget = Path.GetFullPath(targetPath);
            return fullTarget.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
