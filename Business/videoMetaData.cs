/*
 * Holds cached facts for one video file under two keys: a lowercase path without the drive letter,
 * and the same path in its original case. The facts come from a FileInfo in updatePropertiesOnce
 * or updateProperties, with duration from VideoThumbnailCreator and a type name from the shell or
 * registry, or they are copied from another instance in videoMetaCopyOnce. The isUpdated flag
 * gates the getters: until it is set, most fields read as "unknown" and each read pushes a
 * metadata request. getPropertyString first consumes any pending refresh mark in
 * CacheMetaManager.BeforeRefreshData. getThumbnail reads the shared thumbnail provider and pushes
 * a creation request on a miss.
 */
using System;
using System.Drawing;
using urDrive.Utility;
using System.IO;
using Microsoft.Win32;

namespace urDrive.Business
{
	/// <summary>
	/// Cached details for one video file: file-system facts, type name and duration text.
	/// </summary>
	[Serializable()]
	public class videoMetaData : mediaMetaData
	{
		/// <summary>
		/// Lowercase key without the drive letter. It is sent on the request stacks and used for
		/// the thumbnail lookup, the extension and the duration path.
		/// </summary>
		private string fullPathnoDrvLtLow = "";
		/// <summary>
		/// Set by a successful update or copy; only setUpdatedFlag can clear it again.
		/// </summary>
		private bool isUpdated;
		private localFileAttributes attributes;
		private long filesize;
		private DateTime creationTime;
		private DateTime lastWriteTime;
		/// <summary>
		/// Stays null until an update or copy fills it.
		/// </summary>
		private string duration;
		private string strtype = AppCommon.unknown;

		/// <summary>
		/// Original-case path without the drive letter, used for the displayed name, full name and
		/// directory.
		/// </summary>
		private string filePathnoDrvLtOrgC;


		/// <summary>
		/// Only the two keys change; the cached facts and the updated flag are kept as they are.
		/// </summary>
		public void updatePaths(string _fullPathnoDrvLt, string _filePathnoDrvLtOrgC)
		{
			fullPathnoDrvLtLow = _fullPathnoDrvLt;

			filePathnoDrvLtOrgC = _filePathnoDrvLtOrgC;

		}


		public videoMetaData(string _fullNamenoDrvLt, string _filePathnoDrvLtOrgC)
		{
			fullPathnoDrvLtLow = _fullNamenoDrvLt;

			filePathnoDrvLtOrgC = _filePathnoDrvLtOrgC;

		}

		/// <summary>
		/// Copies every field, paths and duration included, only while this object is not yet
		/// updated. After a copy, a later updatePropertiesOnce call does nothing.
		/// </summary>
		public void videoMetaCopyOnce(videoMetaData _video)
		{

			try
			{
				if (false == isUpdated)
				{


					filePathnoDrvLtOrgC = _video.filePathnoDrvLtOrgC;

					fullPathnoDrvLtLow = _video.fullPathnoDrvLtLow;

					filesize = _video.filesize;
					attributes = _video.attributes;
					creationTime = _video.creationTime;
					lastWriteTime = _video.lastWriteTime;
					strtype = _video.strtype;
					duration = _video.duration;
					setUpdatedFlag(true);
				}
			}
			catch 
			{
			}

		}

		/// <summary>
		/// A missing file returns early with the flag still clear, so a later call can try again.
		/// </summary>
		public void updatePropertiesOnce(FileInfo _file)
		{
			try
			{
				if (false == _file.Exists)
				{
					return;
				}


				if (false == isUpdated)
				{
					//General Properties..
					attributes = (localFileAttributes)(uint)_file.Attributes;
					creationTime = _file.CreationTime;
					lastWriteTime = _file.LastWriteTime;
					filesize = _file.Length;
					// Duration is read through the drive-lettered lowercase path, not through the
					// FileInfo.
					duration = VideoThumbnailCreator.getVideoDuration(AppCommon.AddDriveLetter(fullPathnoDrvLtLow));
					/* Getting MIMETYPE **/
					strtype = Win32API.GetTypeName(_file.FullName);

					// When the shell gives an empty name, the registry "Content Type" under the
					// extension key (such as ".avi") is used. If that lookup throws, strtype keeps
					// the shell's result.
					if (strtype.Length == 0 || strtype == null)
					{
						try
						{
							string ext = _file.Extension;
							RegistryKey rk = Registry.ClassesRoot.OpenSubKey(ext);

							strtype = (string)rk.GetValue("Content Type");

						}
						catch {
						}
					}

					// The flag is set last, so an exception in any earlier step leaves it clear
					// and the read is retried later.
					setUpdatedFlag(true);
				}
			}
			catch 
			{

			}

		}


		/// <summary>
		/// Always re-reads, whatever the updated flag says; failures are swallowed and leave the
		/// flag as it was.
		/// </summary>
		public void updateProperties(FileInfo _file)
		{
			try
			{
				if (false == _file.Exists)
				{
					return;
				}

				// Here the duration is read before the file facts, the reverse of the order in
				// updatePropertiesOnce.
				duration = VideoThumbnailCreator.getVideoDuration(AppCommon.AddDriveLetter(fullPathnoDrvLtLow));

				attributes = (localFileAttributes)(uint)_file.Attributes;
				creationTime = _file.CreationTime;
				lastWriteTime = _file.LastWriteTime;
				filesize = _file.Length;

				/* Getting MIMETYPE **/
				strtype = Win32API.GetTypeName(_file.FullName);
				if (strtype.Length == 0 || strtype == null)
				{
					try
					{
						string ext = _file.Extension;
						RegistryKey rk = Registry.ClassesRoot.OpenSubKey(ext);

						strtype = (string)rk.GetValue("Content Type");

					}
					catch {
					}
				}

				setUpdatedFlag(true);
			}
			catch 
			{

			}
		}


		/// <summary>
		/// The argument is replaced by this object's key. On a miss, a thumbnail request is pushed
		/// and the default video image is returned.
		/// </summary>
		public Image getThumbnail(string _videoPathnoDrvLtLow)
		{
			_videoPathnoDrvLtLow = fullPathnoDrvLtLow;


			ScreenVideoThumbProvider<string, Image> screenVideoThumbProvider = ScreenVideoThumbProvider<string, Image>.CreateInstance();

			if (screenVideoThumbProvider.ContainsKey(_videoPathnoDrvLtLow))
			{
				return screenVideoThumbProvider[_videoPathnoDrvLtLow];

			}
			else
			{
				try
				{
					// If the push throws, the catch falls through and the default image is still
					// returned.
					CacheMetaManager.ScreenVideoThumbnailCreatorStack.send(fullPathnoDrvLtLow);

					return CacheMetaManager.DefaultVideoThumbnail;
				}
				catch 
				{
				}
			}

			return CacheMetaManager.DefaultVideoThumbnail;
		}


		public string getPropertyString(string _attributeName)
		{
			// The mark is removed before the refresh is queued, so each mark yields one refresh
			// request.
			if (CacheMetaManager.BeforeRefreshData.ContainsKeyLocked(this.fullPathnoDrvLtLow))
			{
				
				CacheMetaManager.BeforeRefreshData.removeLocked(this.fullPathnoDrvLtLow);

				CacheMetaManager.ScreenVideoRefreshedMetaQueue.send(this.fullPathnoDrvLtLow);
				
			}

			return getPropertyStringVersion1(_attributeName);
		}


		public string getPropertyStringVersion1(string _attributeName)
		{
			string str = "";
			// Unlike images, every call before the update pushes another metadata request.
			if (!getUpdatedFlag() && !(_attributeName.Equals("name") || _attributeName.Equals("fullpath") || _attributeName.Equals("dir")))
			{
				CacheMetaManager.ScreenVideoMetaStack.send(fullPathnoDrvLtLow);
				return AppCommon.unknown;
			}

			// Unrecognised attribute names return an empty string.
			switch (_attributeName)
			{
				case "name":
					str = getName();

					break;

				case "fullpath":
					str = getFullName();


					break;

				case "attributes":

					str = getAttributes().ToString();

					break;

				case "size":
					str = AppCommon.GetFileFactSize(getFilesize());

					break;

				case "dir":
					str = getDirectoryname();
					break;

				case "extensionname":

					str = getExtensionname();
					break;

				case "mimetype":

					str = getStrtype();
					break;

				case "strtype":

					str = getStrtype();
					break;

				case "creationtime":
					str = getCreationTime().ToString();
					break;

				case "lastwritetime":
					str = getLastWriteTime().ToString();
					break;

				case "time":
					// "time" is the video's duration text.
					str = getDuration().ToString();
					break;

			}

			return str;
		}

		/// <summary>
		/// Every field is 0 until updated; dates are given as ticks for sorting.
		/// </summary>
		public long getPropertyLong(string _attributeName)
		{
			long lval = 0;
			if (!getUpdatedFlag())
			{
				return 0;
			}

			switch (_attributeName)
			{
				case "size":
					lval = getFilesize();
					break;

				case "creationtime":
					lval = getCreationTime().Ticks;
					break;

				case "lastwritetime":
					lval = getLastWriteTime().Ticks;
					break;

			}

			return lval;
		}

		public string getFilePathnoDrvLtOrgC()
		{
			return filePathnoDrvLtOrgC;

		}

		/// <summary>
		/// Passing false makes the getters answer "unknown" and push metadata requests again.
		/// </summary>
		public void setUpdatedFlag(bool _isUpdated)
		{
			this.isUpdated = _isUpdated;
		}

		public bool getUpdatedFlag()
		{
			return this.isUpdated;

		}

		private string getDuration()
		{
			return duration;

		}
		
		public long getFilesize()
		{
			return filesize;

		}
		
		public string getDirectoryname()
		{
			// The directory comes from the original-case path, while the extension comes from the
			// lowercase key.
			return AppCommon.AddDriveLetter(AppCommon.getDirPathfromThis(filePathnoDrvLtOrgC));

		}
		
		public string getStrtype()
		{
			return strtype;
		}

		/// <summary>
		/// Replaces the type name directly and leaves the updated flag untouched.
		/// </summary>
		public void setStrtype(string strtype)
		{
			this.strtype = strtype;
		}

		public DateTime getCreationTime()
		{
			return creationTime;
		}

		public DateTime getLastWriteTime()
		{
			return lastWriteTime;
		}


		public localFileAttributes getAttributes()
		{
			return attributes;
		}


		public string getExtensionname()
		{
			string extension = AppCommon.GetExtensionfromPath(fullPathnoDrvLtLow);

			if (extension == null || extension.Length == 0)
			{
				return AppCommon.unknown;
			}
			else
			{
				return extension;
			}
		}

		public string getName()
		{
			return AppCommon.getFileNamefromThis(filePathnoDrvLtOrgC);
		}

		public string getFullName()
		{
			return AppCommon.AddDriveLetter(filePathnoDrvLtOrgC);

		}

	}
}
