/*
 * Keeps a file's path, size, creation time and last-write time, filled from a FileInfo by update.
 * It hands these values out by FileProperties value, either as text or as a long for comparisons.
 * The path changes only through updatePath.
 */
using System;
using System.Drawing;
using System.IO;

namespace urDrive.Business
{
	public class FileMetaData
	{
		private string filePathDrvLtLow;
		private DateTime creationTime;
		private DateTime LastWriteTime;
		private Int64 filesize;

		public FileMetaData(string _filePathDrvLtLow)
		{
			this.filePathDrvLtLow = _filePathDrvLtLow;
		}


		public void updatePath(string _newFilePathDrvLtLow)
		{
			this.filePathDrvLtLow = _newFilePathDrvLtLow;

		}


		/// <summary>
		/// The file must exist, because FileInfo.Length throws for a missing file; creationTime and
		/// LastWriteTime are assigned before that, so they can change even when the call fails.
		/// </summary>
		public void update(FileInfo _file)
		{
			//General Properties..

			creationTime = _file.CreationTime;
			LastWriteTime = _file.LastWriteTime;
			filesize = _file.Length;

		}


		public string getPropertyString(FileProperties _property)
		{
			
			string str = "";

			switch (_property)
			{
				case FileProperties.Path:

					str = getPath();

					break;

				case FileProperties.Size:

					str = getSize().ToString();

					break;

				case FileProperties.CreationTime:
					str = getCreationTime().ToString();
					break;

				case FileProperties.LastWriteTime:
					str = getLastWriteTime().ToString();
					break;

			}

			return str;
		}

		/// <summary>
		/// Times come back as ticks so they compare as plain numbers; Path and any other value give
		/// 0, and a 2,048-byte file yields 2048 for Size.
		/// </summary>
		public long getPropertyLong(FileProperties _property)
		{

			long lval = 0;

			switch (_property)
			{
				case FileProperties.Size:
					lval = getSize();
					break;

				case FileProperties.CreationTime:
					lval = getCreationTime().Ticks;
					break;

				case FileProperties.LastWriteTime:
					lval = getLastWriteTime().Ticks;
					break;
				default:
					lval = 0;
					break;

			}

			return lval;
		}

		private string getPath()
		{
			return filePathDrvLtLow;
		}

		private Int64 getSize()
		{
			return filesize;
		}

		private DateTime getCreationTime()
		{
			return creationTime;
		}

		private DateTime getLastWriteTime()
		{
			return LastWriteTime;
		}


	}
}
