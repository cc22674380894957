/*
 * Abstract base for music virtual folders identified by one category string, which serves as both
 * name and key. It blanks file-oriented columns, shows a song count as the secondary thumbnail
 * text, and exposes the folder's files through Obj_VirtualFolderFilesList. Subclasses supply the
 * grouping by overriding GetFilesList, GetSongCount and GetCategoryInstanceMemberOf. Their
 * defaults here return an empty list, a count from getMusicinThisGenre and an empty string.
 */
using System.Collections.Generic;
using System.Drawing;
using urDrive.Business;
using urDrive.Utility;

namespace urDrive.Components
{
    public abstract class MusicCategoryDataItem : DataItemCommon
    {
        protected string _sCategoryInstanceMember;
        /// <summary>
        /// Null means no playlist filter; a subclass given a playlist restricts its tracks to that
        /// playlist's entries.
        /// </summary>
        protected PlayListItem _playList;
                

        /// <summary>
        /// sCategoryInstanceMember holds the category value for any subclass. MusicArtistDataItem
        /// passes the artist name.
        /// </summary>
        public MusicCategoryDataItem(string sCategoryInstanceMember, PlayListItem playList)
            : base()
        {
            try
            {
                this._sCategoryInstanceMember = sCategoryInstanceMember;
                this._playList = playList;
            }
            catch
            {
            }
        }

        public override string GetToolTipText()
        {
            try
            {
                return this.GetName();
            }
            catch
            {
            }

            return string.Empty;
        }

        public override Bitmap GetThumbnailsViewItemImage()
        {
            return base.GetThumbnailsViewItemImage();
        }
        
        public override bool GetBoolProperty(int nPropertyRetrievalKey)
        {
            switch ((ViewItemColumnKey)nPropertyRetrievalKey)
            {
                case ViewItemColumnKey.Bool_RemovingUnderlyingFile:   
                                                        return (this._playList == null);    //SongCategoryViewItems create a list of references to existing metadata objects. Hence we can allow Removal only when its bringing up the root view              
                // Every category item reports itself as a virtual folder rather than a real
                // directory.
                case ViewItemColumnKey.Bool_IsVirtualFolder: return true;
                                                        
                default:                                return base.GetBoolProperty(nPropertyRetrievalKey);
            }            
        }

        /// <summary>
        /// The files list is built anew on every request through the overridable GetFilesList.
        /// </summary>
        public override object GetObjectProperty(int nPropertyRetrievalKey)
        {
            switch ((ViewItemColumnKey)nPropertyRetrievalKey)
            {
                case ViewItemColumnKey.Obj_VirtualFolderFilesList:      return this.GetFilesList();
                default:                                                return base.GetObjectProperty(nPropertyRetrievalKey);
            }
        }
        
        /// <summary>
        /// Columns that apply only to single tracks return empty strings, Name and the two
        /// song-count keys are answered here, and all other keys go to the base.
        /// </summary>
        public override string GetProperty(int nPropertyRetrievalKey)
        {
            switch ((ViewItemColumnKey)nPropertyRetrievalKey)
            {
            case ViewItemColumnKey.Name:    return this.GetName();
                case ViewItemColumnKey.Artist:  return string.Empty;
                case ViewItemColumnKey.Image: return string.Empty;
                case ViewItemColumnKey.Kind:    return string.Empty;
                case ViewItemColumnKey.Genre: return string.Empty;
                case ViewItemColumnKey.ThumbnailsViewSecondaryProperty:  return this.GetSongCount();
                case ViewItemColumnKey.SongCount: return this.GetSongCount();
                case ViewItemColumnKey.Str_Title: return string.Empty;
                case ViewItemColumnKey.Str_Time: return string.Empty;
                default:                                                    return base.GetProperty(nPropertyRetrievalKey);
            }
        }

        /// <summary>
        /// The key equals the category value, so two items with the same value share a key.
        /// </summary>
        public override string GetKey()
        {
            return this.GetName();
        }

        public override string GetName()
        {
            return this._sCategoryInstanceMember;    
        }

        protected virtual List<string> GetFilesList()
        {
            List<string> filesList = new List<string>();

            return filesList;
        }

        /// <summary>
        /// The default count looks up getMusicinThisGenre with the category value. The unit is
        /// singular only for exactly 1, so 0 gives "0" plus the plural unit. An exception leaves
        /// the count at 0.
        /// </summary>
        public virtual string GetSongCount()
        {
            int nTrackCount = 0;

            try
            {
                Dictionary<string, musicMetaData> dic = _cacheMetaDataMgr.getMusicinThisGenre(this._sCategoryInstanceMember);

                nTrackCount = dic.Count;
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

        public override List<string> GetChildren()
        {
            return base.GetChildren();
        }

        /// <summary>
        /// Subclasses override this to read their category from a track's metadata; the default
        /// gives an empty string.
        /// </summary>
        public virtual string GetCategoryInstanceMemberOf(musicMetaData metaData)
        {
            string categoryInstanceMember = string.Empty;

            return categoryInstanceMember;
        }
        
    }
}
