/*
 * Holds file-system metadata for one image: attributes, size, times and a type name, taken from a
 * FileInfo or copied from another instance. The isUpdated flag separates an empty object from a
 * filled one, and the 'Once' methods act only while it is false. Before the flag is set, lookups
 * other than name, fullpath and dir queue the path for background reading and return the unknown
 * placeholder. Thumbnails come from a shared cache keyed by the stored path; a miss queues
 * creation and returns the default photo image.
 */
using System;
using Microsoft.Win32;
using System.Drawing;
using System.IO;
using urDrive.Utility;

namespace urDrive.Business
{
	[Serializable()]
	public class imageMetaData : mediaMetaData
	{

		/// <summary>
		/// Serves as the key for the thumbnail cache, the metadata queues and BeforeRefreshData.
		/// </summary>
		private string fullPathnoDrvLtLow = "";
		private bool isUpdated;
		private localFileAttributes attributes;
		private long filesize;
		private DateTime creationTime;
		private DateTime lastWriteTime;
		private string strtype = AppCommon.unknown;
		/// <summary>
		/// Set the first time a metadata request is queued, so repeated lookups before the update
		/// send only one request.
		/// </summary>
		private bool hasRequiredMeta;

		/// <summary>
		/// Source of the displayed name, directory, album and full name.
		/// </summary>
		private string filePathnoDrvLtOrgC;



		public imageMetaData(string _fullNamenoDrvLtLow, string _filePathnoDrvLtOrgC)
		{
			fullPathnoDrvLtLow = _fullNamenoDrvLtLow;
			filePathnoDrvLtOrgC = _filePathnoDrvLtOrgC;

		}





		/// <summary>
		/// Copies only into an object that is not yet updated, then sets the flag, so a later
		/// updatePropertiesOnce does nothing; hasRequiredMeta is not copied.
		/// </summary>
		public void imageMetaCopyOnce(imageMetaData _image)
		{

			try
			{
				if (false == isUpdated)
				{

					filePathnoDrvLtOrgC = _image.filePathnoDrvLtOrgC;

					fullPathnoDrvLtLow = _image.fullPathnoDrvLtLow;
					filesize = _image.filesize;
					attributes = _image.attributes;
					creationTime = _image.creationTime;
					lastWriteTime = _image.lastWriteTime;
					strtype = _image.strtype;

					setUpdatedFlag(true);
				}
			}
			catch 
			{
			}

		}

		/// <summary>
		/// A missing file returns early with the flag still false, so a later call can try again.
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
					strtype = Win32API.GetTypeName(_file.FullName);


					if (strtype.Length == 0 || strtype == null)
					{
						try
						{
							string ext = _file.Extension;
							// Falls back to the 'Content Type' value under the extension's key in
							// HKEY_CLASSES_ROOT, for example the key .png; any exception here is
							// swallowed, leaving strtype as GetTypeName gave it.
							RegistryKey rk = Registry.ClassesRoot.OpenSubKey(ext);

							strtype = (string)rk.GetValue("Content Type");


						}
						catch {
						}
					}

					setUpdatedFlag(true);
				}
			}
			catch (Exception)
			{
			}
		}


		/// <summary>
		/// Reads the same facts as updatePropertiesOnce but ignores the flag, so it refreshes an
		/// object that is already filled; a missing file leaves every field unchanged.
		/// </summary>
		public void updateProperties(FileInfo _file)
		{
			try
			{

				if (false == _file.Exists)
				{
					return;
				}

				//General Properties..
				attributes = (localFileAttributes)(uint)_file.Attributes;
				creationTime = _file.CreationTime;
				lastWriteTime = _file.LastWriteTime;
				filesize = _file.Length;
				strtype = Win32API.GetTypeName(_file.FullName);

				if (strtype.Length == 0 || strtype == null)
				{
					try
					{
						string ext = _file.Extension;
						RegistryKey rk = Registry.ClassesRoot.OpenSubKey(ext);

						strtype = (string)rk.GetValue("Content Type");


					}
					catch 
					{

					}
				}


				setUpdatedFlag(true);

			}
			catch 
			{

			}
		}


		/// <summary>
		/// The argument is overwritten with the stored path, so the cache key is always this
		/// object's own path.
		/// </summary>
		public Image getThumbnail(string _imagePathnoDrvLtLow)
		{
			_imagePathnoDrvLtLow = fullPathnoDrvLtLow;

			ScreenImageThumbProvider<string, Image> screenImageThumbProvider = ScreenImageThumbProvider<string, Image>.CreateInstance();


			if (screenImageThumbProvider.ContainsKey(_imagePathnoDrvLtLow))
			{
				return screenImageThumbProvider[_imagePathnoDrvLtLow];
			}
			else
			{
				try
				{
					// On a cache miss the path is queued for thumbnail creation, and the default
					// photo thumbnail is returned at once instead of waiting.
					CacheLimitedCapacityMsgQCustimizedArgs argsCacheMsgQImageThumbnail = new CacheLimitedCapacityMsgQCustimizedArgs(false, fullPathnoDrvLtLow);

					CacheMetaManager.ScreenImageThumbnailCreatorQueue.send(argsCacheMsgQImageThumbnail);

					return CacheMetaManager.DefaultPhotoThumbnail;
                    
				}
				catch
				{
				}
            
			}

			return CacheMetaManager.DefaultPhotoThumbnail;
		}


		/// <summary>
		/// A path listed in BeforeRefreshData is removed and sent to the refreshed-meta queue, so
		/// the notice goes out on the first lookup after it was listed and not again.
		/// </summary>
		public string getPropertyString(string _attributeName)
		{
			if (CacheMetaManager.BeforeRefreshData.ContainsKeyLocked(this.fullPathnoDrvLtLow))
			{
				CacheMetaManager.BeforeRefreshData.removeLocked(this.fullPathnoDrvLtLow);
				CacheMetaManager.ScreenImageRefreshedMetaQueue.send(this.fullPathnoDrvLtLow);
			}

			return getPropertyStringVersion1(_attributeName);
		}

		private string getPropertyStringVersion1(string _attributeName)
		{
			string str = "";

			// Before the update only name, fullpath and dir are served, since they come from the
			// stored paths; any other name returns the unknown placeholder.
			if (!getUpdatedFlag() && !(_attributeName.Equals("name") || _attributeName.Equals("fullpath") || _attributeName.Equals("dir")))
			{
				if (!hasRequiredMeta)
				{
					CacheMetaManager.ScreenImageMetaQueue.send(this.fullPathnoDrvLtLow);
				}
				hasRequiredMeta = true;
				return AppCommon.unknown;
			}

			switch (_attributeName)
			{
				case "name":
					str = getName();

					break;

				case "fullpath":

					str = getFullNameLow();


					break;

				case "album":

					str = getAlbum();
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

				case "strtype":

					str = getStrtype();
					break;

				case "mimetype":

					str = getStrtype();
					break;

				case "creationtime":
					str = getCreationTime().ToString();
					break;

				case "lastwritetime":



					str = getLastWriteTime().ToString();

					break;

			}

			return str;
		}


		/// <summary>
		/// Returns 0 until the object is updated, and for any name other than size, creationtime
		/// and lastwritetime; times are ticks, so they order like the dates.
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


		public void updatePaths(string _fullPathnoDrvLtLow, string _filePathnoDrvLtOrgC)
		{
			fullPathnoDrvLtLow = _fullPathnoDrvLtLow;

			filePathnoDrvLtOrgC = _filePathnoDrvLtOrgC;

		}

		public void setUpdatedFlag(bool _isUpdated)
		{
			this.isUpdated = _isUpdated;
		}

		public bool getUpdatedFlag()
		{
			return this.isUpdated;

		}

		public long getFilesize()
		{
			return filesize;

		}

		public string getDirectoryname()
		{
			return AppCommon.AddDriveLetter(AppCommon.getDirPathfromThis(filePathnoDrvLtOrgC));

		}

		/// <summary>
		/// Takes the last backslash-separated segment of the directory, so C:\Photos\Trip gives
		/// Trip; a directory ending in a backslash gives an empty string.
		/// </summary>
		public string getAlbum()
		{
			string sDirectory = AppCommon.AddDriveLetter(AppCommon.getDirPathfromThis(filePathnoDrvLtOrgC));

			String[] parts = sDirectory.Split('\\');

			String album = parts[parts.Length - 1];

			return album;
		}

		public string getStrtype()
		{
			return strtype;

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

		public string getFilePathnoDrvLtOrgC()
		{
			return filePathnoDrvLtOrgC;
		}

		public void setFilePathnoDrvLtOrgC(string _filePathnoDrvLtOrgC)
		{
			this.filePathnoDrvLtOrgC = _filePathnoDrvLtOrgC;
		}

		public string getFullNameLow()
		{
			return AppCommon.AddDriveLetter(filePathnoDrvLtOrgC);

		}

	}
}
