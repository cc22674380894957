/*
 * Represents one artist as a virtual folder of songs. With no playlist, it lists every track
 * _cacheMetaDataMgr holds for that artist. With a playlist, it resolves each entry to cached
 * metadata under the My Music root and keeps only tracks whose artist matches exactly.
 * GetFilesList and GetSongCount apply the same filter, so the count matches the list, while
 * GetChildren always uses the unfiltered artist set.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using urDrive.Business;
using urDrive.Utility;

namespace urDrive.Components
{
    public class MusicArtistDataItem : MusicCategoryDataItem
    {
        public MusicArtistDataItem(string sArtist, PlayListItem playList)
            : base(sArtist, playList)
        {
        }

        /// <summary>
        /// The Artist column shows the category value itself instead of the blank the base class
        /// returns.
        /// </summary>
        public override string GetProperty(int nPropertyRetrievalKey)
        {
            switch ((ViewItemColumnKey)nPropertyRetrievalKey)
            {
                case ViewItemColumnKey.Artist: return this.GetName();
                default: return base.GetProperty(nPropertyRetrievalKey);
            }
        }

        /// <summary>
        /// Returns the first artist track whose thumbnail, looked up by its "fullpath", is a
        /// Bitmap. If no track has one, the artist has no tracks or the lookup throws, the default
        /// music cover is used.
        /// </summary>
        public override Bitmap GetThumbnailsViewItemImage()
        {
            try
            {
                Bitmap bmpMusicAlbumImage = null;

                Dictionary<string, musicMetaData> metaDatasInThisArtist = _cacheMetaDataMgr.getMusicinThisArtist(this._sCategoryInstanceMember);

                foreach (mediaMetaData md in metaDatasInThisArtist.Values)
                {
                    Image image = md.getThumbnail(md.getPropertyString("fullpath"));

                    if (image != null)
                    {
                        bmpMusicAlbumImage = (image as Bitmap);
                    }

                    if (bmpMusicAlbumImage != null)
                    {
                        return bmpMusicAlbumImage;
                    }
                }
            }
            catch
            { 
            }

            return ResourcesMgr.GetDefaultMusicCover();
        }
        
        protected override List<string> GetFilesList()
        {
            List<string> filesList = new List<string>();

            try
            {
                if (this._playList != null)
                {
                    List<MusicItem> musicEntries = PlayListManager.GetInstance().GetMusicEntryFromPlayList(this._playList);

                    foreach (MusicItem urPlayListEntry in musicEntries)
                    {
                        // The entry's FullPath is joined to strurDriveMyMusicFullPath by plain
                        // concatenation, so the entry must supply any separator.
                        string sFilePath = Constants.strurDriveMyMusicFullPath + urPlayListEntry.FullPath;

                        musicMetaData metaDataOfFile = _cacheMetaDataMgr.getSpecificMusic(sFilePath);

                        // String.Compare is case-sensitive here, so "ABBA" and "Abba" are
                        // different artists; entries with no cached metadata are skipped.
                        if (metaDataOfFile != null && String.Compare(this._sCategoryInstanceMember, this.GetCategoryInstanceMemberOf(metaDataOfFile)) == 0)
                        {
                            filesList.Add(sFilePath);
                        }
                    }

                }
                else
                {
                    // Without a playlist, every cached track of the artist is listed by its
                    // "fullpath" property.
                    Dictionary<string, musicMetaData> metaDatasInThisArtist = _cacheMetaDataMgr.getMusicinThisArtist(this._sCategoryInstanceMember);

                    foreach (mediaMetaData md in metaDatasInThisArtist.Values)
                    {
                        string sFullPath = md.getPropertyString("fullpath");

                        filesList.Add(sFullPath);
                    }
                }                
            }
            catch
            { 
            }

            return filesList;
        }

        /// <summary>
        /// Counts with the same rules as GetFilesList. For example, a playlist of five entries with
        /// two matching this artist gives "2" plus the plural unit. Exactly one track uses the
        /// singular unit. An exception keeps the count reached so far.
        /// </summary>
        public override string GetSongCount()
        {
            int nTrackCount = 0;

            try
            {
                if (this._playList != null)
                {
                    List<MusicItem> musicEntries = PlayListManager.GetInstance().GetMusicEntryFromPlayList(this._playList);

                    foreach (MusicItem urPlayListEntry in musicEntries)
                    {
                        string sFilePath = Constants.strurDriveMyMusicFullPath + urPlayListEntry.FullPath;

                        musicMetaData metaDataOfFile = _cacheMetaDataMgr.getSpecificMusic(sFilePath);

                        if (metaDataOfFile != null && String.Compare(this._sCategoryInstanceMember, this.GetCategoryInstanceMemberOf(metaDataOfFile)) == 0)
                        {
                            nTrackCount++;
                        }
                    }
                }
                else
                {
                    Dictionary<string, musicMetaData> metaDatasInThisArtist = _cacheMetaDataMgr.getMusicinThisArtist(this._sCategoryInstanceMember);

                    nTrackCount = metaDatasInThisArtist.Count;
                }
            }
            catch
            {
            }

            string sUnit = string.Empty;
            if (nTrackCount == 1)
            {
                sUnit = urDrive.Utility.LocalizationWrapper.GetLocalizationText("COMMON_STR_SONG_UNIT_SINGULAR");
            }
            else
            {
                sUnit = urDrive.Utility.LocalizationWrapper.GetLocalizationText("COMMON_STR_SONG_UNIT_PLURAL");
            }
            return nTrackCount.ToString() + " " + sUnit;
        }

        /// <summary>
        /// Returns the keys of the artist dictionary without any playlist filter; the base list is
        /// used only if the lookup throws.
        /// </summary>
        public override List<string> GetChildren()
        {
            List<string> childrenInCategory = new List<string>();

            try
            {
                Dictionary<string, musicMetaData> metaDataInThisArtist = _cacheMetaDataMgr.getMusicinThisArtist(this._sCategoryInstanceMember);

                foreach (string fullPath in metaDataInThisArtist.Keys)
                {
                    childrenInCategory.Add(fullPath);
                }

                return childrenInCategory;
            }
            catch
            { 
            }

            return base.GetChildren();
        }
        

        /// <summary>
        /// A track's category value is its artist; a null metaData or a throwing getter gives an
        /// empty string.
        /// </summary>
        public override string GetCategoryInstanceMemberOf(musicMetaData metaData)
        {
            try
            {
                return metaData.getArtist();
            }
            catch
            { 
            }

            return string.Empty;
        }   
    }
}
