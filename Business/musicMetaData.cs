/*
 * Holds metadata for one music file, read from its tags through TagLib# plus file-system facts.
 * Once the tags are read, it registers the object in the genre, album and artist indexes of
 * CacheMetaManager. Callers either read the tags directly with updateProperties or
 * updatePropertiesOnce, or copy them from another instance with musicMetaCopyOnce. The isUpdated
 * flag decides whether the 'Once' variants act and whether getters return real values. Before the
 * flag is set, most string lookups queue the path for background tag reading and return the
 * unknown placeholder, and thumbnail lookups queue creation and return a default image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TagLib;
using urDrive.Utility;
using IPicture = TagLib.IPicture;
namespace urDrive.Business
{
	[Serializable()]
	public class musicMetaData : mediaMetaData
	{
		/// <summary>
		/// False until tags are read or copied; it guards the 'Once' methods and makes
		/// getPropertyLong return 0 and most string lookups return the unknown placeholder.
		/// </summary>
		private bool isUpdated;
		private string album;
		private string artists;
		private string genres;
		private string time;
		private string title;
		private localFileAttributes attributes;
		private string mimeType;

		/// <summary>
		/// Key under which this object is stored in the genre, album and artist indexes and sent to
		/// the metadata and thumbnail queues; getDir and getExtensionname also read it.
		/// </summary>
		private string fullPathnoDrvLtLow;
		private long filesize;
		private DateTime creationTime;
		private DateTime lastWriteTime;
		/// <summary>
		/// Source of getName, getFullName and getFilePathnoDrvLtOrgC.
		/// </summary>
		private string filePathnoDrvLtOrgC = null;


		#region For Update 

		/// <summary>
		/// Only the stored paths change; entries already added to the genre, album and artist
		/// indexes under the old path are not touched here.
		/// </summary>
		public void updatePaths(string _fullPathnoDrvLtLow, string _filePathnoDrvLtOrgC)
		{
			fullPathnoDrvLtLow = _fullPathnoDrvLtLow;
			filePathnoDrvLtOrgC = _filePathnoDrvLtOrgC;

		}



		#endregion

		public musicMetaData(string _fullNamenoDrvLt, string _filePathnoDrvLtOrgC)
		{
			fullPathnoDrvLtLow = _fullNamenoDrvLt;
			filePathnoDrvLtOrgC = _filePathnoDrvLtOrgC;
		}



		/// <summary>
		/// Reads tags only while the object is not updated; a missing file or a file without a tag
		/// returns early and leaves the flag false, so a later call retries.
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
					//Tag Read Properties..
					TagLib.ByteVector.UseBrokenLatin1Behavior = true;
					// TagLib.File.Create picks the format from the file; an unsupported or
					// unreadable file throws, and the outer catch swallows it, leaving the flag
					// false.
					TagLib.File file = TagLib.File.Create(_file.FullName);

					if (file.Tag == null)
					{
						return;
					}


					if (file.Tag.Title != null && file.Tag.Title.Length > 0)
					{
						this.title = file.Tag.Title;
					}
					else
					{
						this.title = null;
					}
					// A missing album becomes the literal 'Unknown', and that string becomes the
					// album index key; getAlbum shows AppCommon.unknown only for an empty album.
					this.album = file.Tag.Album;





					if (album == null)
					{
						album = "Unknown";
					}


					string[] genres = file.Tag.Genres;

					// Each genre is followed by a space, so Rock and Pop give 'Rock Pop '; this
					// exact string is the genre index key, and a tag with no genres gives
					// 'Unknown'.
					this.genres = "";

					foreach (string genre in genres)
					{
						this.genres += (genre + " ");
					}

					if (this.genres == null || this.genres.Equals(""))
					{
						this.genres = "Unknown";
					}

					// Duration is formatted by TimeSpan, so 3 minutes 25 seconds gives 00:03:25.
					time = file.Properties.Duration.ToString();

					// Album artists are preferred; only when there are none are the track artists
					// used, joined the same way as the genres.
					string[] artistNames = file.Tag.AlbumArtists;
					artists = "";

					if (artistNames.Length == 0)
					{
						artistNames = file.Tag.Artists;
					}

					foreach (string artist in artistNames)
					{
						artists += (artist + " ");
					}

					if (artists == null || artists.Equals(""))
					{
						artists = "Unknown";
					}
					
					// TagLib# mime types look like taglib/mp3; skipping the seven characters of
					// taglib/ leaves mp3, and any other form stores an empty string, shown as
					// unknown.
					if (file.MimeType.ToLower().Contains("taglib"))
					{
						this.mimeType = file.MimeType.Substring(7);
						this.mimeType = this.mimeType.ToLower();
					}
					else
					{
						this.mimeType = String.Empty;
					}

					//General Properties..
					attributes = (localFileAttributes)(uint)_file.Attributes;
					creationTime = _file.CreationTime;
					lastWriteTime = _file.LastWriteTime;
					filesize = _file.Length;

					if (album == null && artists == null && genres == null)
					{
						return;
					}

					// Registration comes before the flag is set, so the indexes already hold the
					// object when lookups stop returning the unknown placeholder.
					addAAG2UpdaterDB();

					setUpdatedFlag(true);
				}
			}
			catch (Exception)
			{
			}
		}


		/// <summary>
		/// Unlike updatePropertiesOnce, it reads tags whatever the flag says, so it refreshes a
		/// filled object and adds it to the indexes again under its current genre, album and
		/// artist. When the tag has no taglib mime type, the previous mimeType is kept.
		/// </summary>
		public void updateProperties(FileInfo _file)
		{
			try
			{
				if (!_file.Exists)
				{
					return;
				}

				//Tag Read Properties..
				TagLib.ByteVector.UseBrokenLatin1Behavior = true;

				TagLib.File file = TagLib.File.Create(_file.FullName);


				if (file.Tag == null)
				{
					return;
				}


				if (file.Tag.Title != null && file.Tag.Title.Length > 0)
				{
					this.title = file.Tag.Title;

				}
				else
				{
					this.title = null;
				}
				this.album = file.Tag.Album;





				if (album == null)
				{
					album = "Unknown";
				}

				string[] genres = file.Tag.Genres;

				this.genres = "";

				foreach (string genre in genres)
				{
					this.genres += (genre + " ");

				}

				if (this.genres == null || this.genres.Equals(""))
				{
					this.genres = "Unknown";
				}

				time = file.Properties.Duration.ToString();

				string[] artistNames = file.Tag.AlbumArtists;
				artists = "";

				if (artistNames.Length == 0)
				{
					artistNames = file.Tag.Artists;
				}

				foreach (string artist in artistNames)
				{
					artists += (artist + " ");

				}

				if (artists == null || artists.Equals(""))
				{
					artists = "Unknown";
				}


				if (file.MimeType.ToLower().Contains("taglib"))
				{
					this.mimeType = file.MimeType.Substring(7);
					this.mimeType = this.mimeType.ToLower();
				}


				//General Properties..
				attributes = (localFileAttributes)(uint)_file.Attributes;
				creationTime = _file.CreationTime;
				lastWriteTime = _file.LastWriteTime;
				filesize = _file.Length;



				if (album == null && artists == null && genres == null)
				{
					return;
				}


				addAAG2UpdaterDB();

				setUpdatedFlag(true);


			}
			catch 
			{
			}
		}

		/// <summary>
		/// Returns the first embedded picture with non-empty data as a Bitmap; a file with no
		/// usable picture, or any exception, gives the default music thumbnail.
		/// </summary>
		public static Image CreateThumbnail(string musicPathDrvLtLow)
		{
			MemoryStream ms = null;

			try
			{
				TagLib.ByteVector.UseBrokenLatin1Behavior = true;
				TagLib.File file = TagLib.File.Create(musicPathDrvLtLow);

				foreach (IPicture pic in file.Tag.Pictures)
				{
					ms = new MemoryStream(pic.Data.Data);

					if (ms.Length != 0)
					{
						// Image.FromStream needs its stream for the image's lifetime, so a copy
						// is returned and the stream disposed.
						Image img = new Bitmap(Image.FromStream(ms));

						ms.Dispose();
						ms.Close();

						return img;
					}

				}


			}
			catch 
			{
				if (ms != null)
				{
					ms.Dispose();
					ms.Close();

				}

			}
			

			return CacheMetaManager.DefaultMusicThumbnail;
		}



		/// <summary>
		/// Copies every field of another instance into this one while it is not updated, then
		/// registers it in the indexes and sets the flag.
		/// </summary>
		public void musicMetaCopyOnce(musicMetaData _music)
		{
			try
			{
				if (false == isUpdated)
				{

					filePathnoDrvLtOrgC = _music.filePathnoDrvLtOrgC;

					album = _music.album;
					artists = _music.artists;
					genres = _music.genres;
					time = _music.time;
					title = _music.title;
					attributes = _music.attributes;
					mimeType = _music.mimeType;
					creationTime = _music.creationTime;
					fullPathnoDrvLtLow = _music.fullPathnoDrvLtLow;
					filePathnoDrvLtOrgC = _music.filePathnoDrvLtOrgC;
					filesize = _music.filesize;
					creationTime = _music.creationTime;
					lastWriteTime = _music.lastWriteTime;


					if (album == null && artists == null && genres == null)
					{
						return;
					}


					addAAG2UpdaterDB();
					setUpdatedFlag(true);
				}
			}
			catch
			{
			}
		}



		/// <summary>
		/// The argument is overwritten with the stored path; on a cache miss, creation is queued
		/// unless the path is the unknown placeholder, and the default image is returned in the
		/// meantime.
		/// </summary>
		public Image getThumbnail(string musicPathnoDrvLtLow)
		{


			musicPathnoDrvLtLow = fullPathnoDrvLtLow;


			ScreenMusicThumbProvider<string, Image> screenMusicThumbProvider = ScreenMusicThumbProvider<string, Image>.CreateInstance();


			if (screenMusicThumbProvider.ContainsKey(musicPathnoDrvLtLow))
			{
				return screenMusicThumbProvider[musicPathnoDrvLtLow];
			}
			else
			{
				if (!fullPathnoDrvLtLow.Equals(AppCommon.unknown))
				{
					CacheMetaManager.ScreenMusicThumbnailCreatorQ.send(fullPathnoDrvLtLow);
				}
			}


			return CacheMetaManager.DefaultMusicThumbnail;
		}


		/// <summary>
		/// A path listed in BeforeRefreshData is removed and sent to the refreshed-meta queue, so
		/// the notice is sent once for each listing.
		/// </summary>
		public string getPropertyString(string _attributeName)
		{
			if (CacheMetaManager.BeforeRefreshData.ContainsKeyLocked(this.fullPathnoDrvLtLow))
			{
				
				CacheMetaManager.BeforeRefreshData.removeLocked(this.fullPathnoDrvLtLow);

				CacheMetaManager.ScreenMusicRefreshedMetaQueue.send(this.fullPathnoDrvLtLow);

			}

			return getPropertyStringVersion1(_attributeName);
		}

		public string getPropertyStringVersion1(string _attributeName)
		{
			string str = "";

			// Before the update, a title lookup falls back to the file name rather than the
			// unknown placeholder.
			if (!getUpdatedFlag() && _attributeName.Equals("title"))
			{
				return getName();
			}


			// Other lookups except name, fullpath and dir queue the path on every call, unlike the
			// image version which queues once, and return the unknown placeholder.
			if (!getUpdatedFlag() && !(_attributeName.Equals("name") || _attributeName.Equals("fullpath") || _attributeName.Equals("dir")))
			{
				if (!fullPathnoDrvLtLow.Equals(AppCommon.unknown))
				{
					CacheMetaManager.ScreenMusicMetaStack.send(fullPathnoDrvLtLow);
				}
				return AppCommon.unknown;
			}

			switch (_attributeName)
			{
				case "album":
					str = getAlbum();

					break;

				case "artist":
					str = getArtist();

					break;

				case "genres":
					str = getGenres();

					break;

				case "time":
					str = getTime();

					break;

				case "attributes":
					str = getAttributes().ToString();

					break;

				case "title":
					str = getTitle();

					break;

				case "strtype":
					str = getMimeType();

					break;

				case "mimetype":
					str = getMimeType();

					break;

				case "extensionname":
					str = getExtensionname();

					break;



				case "name":
					str = getName();

					break;

				case "fullpath":
					str = getFullName();

					break;

				case "dir":
					str = getDir();
					break;

				case "size":
					str = AppCommon.GetFileFactSize(getSize());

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
					lval = getSize();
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


		#region For Writing on Disk

		/// <summary>
		/// Adds this object to the genre, album and artist indexes under its current strings, keyed
		/// by fullPathnoDrvLtLow.
		/// </summary>
		public void addAAG2UpdaterDB()
		{
			addGenre2UpdaterDB();
			addAlbum2UpdaterDB();
			addArtist2UpdaterDB();
		}

		/// <summary>
		/// A genre string not yet in the index first gets an empty dictionary through AddGenre, and
		/// then the music is added; the album and artist methods follow the same pattern.
		/// </summary>
		public void addGenre2UpdaterDB()
		{
			if (false == CacheMetaManager.WarehouseWatchingMusicbyGenre.ContainsKey(genres))
			{
				var metaList = new Dictionary<string, musicMetaData>();
				CacheMetaManager.WarehouseWatchingMusicbyGenre.AddGenre(genres, metaList);

				CacheMetaManager.WarehouseWatchingMusicbyGenre.AddMusicinGenre(genres, this, fullPathnoDrvLtLow);
			}
			else
			{
				CacheMetaManager.WarehouseWatchingMusicbyGenre.AddMusicinGenre(genres, this, fullPathnoDrvLtLow);
			}
		}

		private void addAlbum2UpdaterDB()
		{
			if (false == CacheMetaManager.WarehouseWatchingMusicbyAlbum.ContainsKey(album))
			{
				var metaList = new Dictionary<string, musicMetaData>();
				CacheMetaManager.WarehouseWatchingMusicbyAlbum.AddAlbum(album, metaList);
				CacheMetaManager.WarehouseWatchingMusicbyAlbum.AddMusicinAlbum(album, this, fullPathnoDrvLtLow);
			}
			else
			{
				CacheMetaManager.WarehouseWatchingMusicbyAlbum.AddMusicinAlbum(album, this, fullPathnoDrvLtLow);
			}
		}

		private void addArtist2UpdaterDB()
		{
			if (false == CacheMetaManager.WarehouseWatchingMusicbyArtist.ContainsKey(artists))
			{
				var metaList = new Dictionary<string, musicMetaData>();
				CacheMetaManager.WarehouseWatchingMusicbyArtist.AddArtist(artists, metaList);
				CacheMetaManager.WarehouseWatchingMusicbyArtist.AddMusicinArtist(artists, this, fullPathnoDrvLtLow);
			}
			else
			{
				CacheMetaManager.WarehouseWatchingMusicbyArtist.AddMusicinArtist(artists, this, fullPathnoDrvLtLow);
			}
		}
		#endregion



		public string getFilePathnoDrvLtOrgC()
		{
			return filePathnoDrvLtOrgC;
		}

		/// <summary>
		/// An empty or missing tag title falls back to the file name.
		/// </summary>
		public string getTitle()
		{
			if (title == null || title.Length == 0)
			{
				return getName();

			}
			else
			{
				return title;

			}
		}

		public localFileAttributes getAttributes()
		{
			return attributes;
		}

		public void setUpdatedFlag(bool _isUpdated)
		{
			isUpdated = _isUpdated;
		}

		public bool getUpdatedFlag()
		{
			return isUpdated;
		}

		public string getAlbum()
		{
			if (album == null || album.Length == 0)
			{
				return AppCommon.unknown;
			}
			else
			{
				return album;
			}
		}

		public string getArtist()
		{
			if (artists == null || artists.Length == 0)
			{
				return AppCommon.unknown;
			}
			else
			{
				return artists;
			}
		}

		public string getGenres()
		{
			if (genres == null || genres.Length == 0)
			{
				return AppCommon.unknown;
			}
			else
			{
				return genres;
			}
		}

		public string getExtensionname()
		{
			string str = AppCommon.GetExtensionfromPath(fullPathnoDrvLtLow);

			if (str == null || str.Length == 0)
			{
				return AppCommon.unknown;
			}
			else
			{
				return str;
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

		/// <summary>
		/// Reads fullPathnoDrvLtLow, while getName and getFullName read filePathnoDrvLtOrgC.
		/// </summary>
		public string getDir()
		{
			return AppCommon.AddDriveLetter(AppCommon.getDirPathfromThis(fullPathnoDrvLtLow));
		}

		public DateTime getCreationTime()
		{
			return creationTime;
		}

		public DateTime getLastWriteTime()
		{
			return lastWriteTime;
		}

		public long getSize()
		{
			return filesize;
		}

		public string getTime()
		{
			if (time == null || time.Length == 0)
			{
				return AppCommon.unknown;
			}
			else
			{
				return time;
			}
		}

		public string getMimeType()
		{
			if (mimeType == null || mimeType.Length == 0)
			{
				return AppCommon.unknown;
			}
			else
			{
				return mimeType;
			}
		}
	}
}
