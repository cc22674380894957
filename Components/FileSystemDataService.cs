/*
 * Caches one thumbnail attempt per file path behind a single shared FileSystemDataService
 * instance. GetThumbnail finds or creates a CachedFileInfo under a lock on the map and then asks
 * it for the bitmap. Each stored entry calls ThumbnailCreator at most once and keeps the result,
 * null included. Failures at either level are swallowed and give null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace urDrive.Components
{
	public class CachedFileInfo
	{
		protected string _sFilePath;
		protected bool _bThumbnailRetrievalAttempted;
		protected Bitmap _thumbnailImage;

		protected ThumbnailCreator _thumbnailCreator = new ThumbnailCreator();
	

		public CachedFileInfo(string sFilePath)
		{
			_sFilePath = sFilePath;
			_bThumbnailRetrievalAttempted = false;
		}

		/// <summary>
		/// The flag is set in finally, so a creator that throws still marks the entry as tried, and
		/// later calls return null without retrying. Each call on one entry returns the same Bitmap
		/// instance.
		/// </summary>
		public Bitmap GetThumbnailOfImageFile()
		{
			try
			{
				if (!_bThumbnailRetrievalAttempted)
				{
					_thumbnailImage = _thumbnailCreator.GetThumbnail(_sFilePath);
				}
			}
			catch{}
			finally
			{
				_bThumbnailRetrievalAttempted = true;
			}
			return _thumbnailImage;
		}
	}
	public class FileSystemDataService
	{
		protected static FileSystemDataService _instance = new FileSystemDataService();
		protected static int ANTICIPATED_MAP_COUNT = 10001;
		
		protected Dictionary<string, CachedFileInfo> _mapCachedFileInfo;
		public static FileSystemDataService GetInstance()
		{
			return _instance;
		}
		private FileSystemDataService()
		{
			Init();
		}
		public void Init()
		{
			// 10001 * .25 truncates to 2500, which is even, so it becomes 2501, the dictionary's
			// starting capacity.
			int nQuotient = (int)(ANTICIPATED_MAP_COUNT * .25);
			nQuotient = (nQuotient%2==0)? (nQuotient+1) : nQuotient;

			_mapCachedFileInfo = new Dictionary<string,CachedFileInfo>(nQuotient);

		}


		public Bitmap GetThumbnail(string sFilePath)
		{
			Bitmap thumbnailBitmap = null;
			try
			{
				CachedFileInfo cachedFileInfo = null;
				lock(_mapCachedFileInfo)
				{
					if (!_mapCachedFileInfo.TryGetValue(sFilePath, out cachedFileInfo))
					{
						cachedFileInfo = new CachedFileInfo(sFilePath);
						// Once the map holds 10001 entries, a new path gets an entry that is not
						// stored, so its thumbnail is built again on every call.
						if (_mapCachedFileInfo.Count < ANTICIPATED_MAP_COUNT)
						{
							_mapCachedFileInfo.Add(sFilePath,cachedFileInfo);
						}
					}
				}
				// This runs outside the lock, so a slow thumbnail build does not block lookups of
				// other paths.
				thumbnailBitmap = cachedFileInfo.GetThumbnailOfImageFile();
			}
			catch{}
			return thumbnailBitmap;
		}

        public static string[] GetChildFiles(string sDirectory)
        {
            return Directory.GetFiles(sDirectory);
        }
	}
}
