/*
 * A list-view item for a game that gets its name, path and image either from a file or from a data
 * row. For online and jar games the name, target and image name come from the DataRow given to the
 * constructor. For other games they come from the file, and the image name is looked up by file
 * name in AppCommon.DMDataSource. Images are loaded from disk, and Resources.Default is used when
 * loading fails. Featured games report Bool_FeaturedGame as true and draw a chrome border around
 * their thumbnail.
 */
using System;
using System.IO;
using urDrive.Utility;
using urDrive.Business;
using System.Drawing;
using System.Windows.Forms;

using System.Drawing.Imaging;
using urDrive.Components.Properties;
using System.Data;
namespace urDrive.Components
{
    public class ListViewGamesDataItem : ListViewDataItem
    {
        private FileInfo _fileInfo;
        private DataRow _row;
        private bool _bFeaturedGame;
        /// <summary>
        /// Chooses between the row and the file for name, path and thumbnail. The constructor
        /// without a row leaves it at the enum's default value.
        /// </summary>
        public GamesType GameType;
        #region constructor
        public ListViewGamesDataItem(FileInfo fileInfo, bool bFeaturedGame)
            : base(fileInfo)
        {
            _fileInfo = fileInfo;
            _bFeaturedGame = bFeaturedGame;
        }

        public ListViewGamesDataItem(FileInfo fileInfo, DataRow row, GamesType _gameType, bool bFeaturedGame)
            : base(fileInfo)
        {
            _fileInfo = fileInfo;
            this.GameType = _gameType;
            _row = row;
            _bFeaturedGame = bFeaturedGame;
        }
        #endregion
        #region overriden methods

        public override string GetName()
        {
            // Online and jar games take their name from the row; with no row the name is empty.
            if (GameType == GamesType.online || GameType == GamesType.jar)
            {
                if (_row != null)
                {
                    return _row["Name"] as string;
                }
                return string.Empty;
            }
            else
            {
                // Replace removes the extension text, so "Chess.exe" becomes "Chess". A file
                // without an extension keeps the base name unchanged.
                return _fileInfo.Extension.Length == 0 ? base.GetName() : base.GetName().Replace(_fileInfo.Extension, "");
            }
        }

        /// <summary>
        /// Returns the path of the file behind the item, since GetFullPath is overridden for online
        /// and jar games.
        /// </summary>
        public string GetOnlineGameImagePath()
        {
            return base.GetFullPath();
        }

        /// <summary>
        /// The returned "path" depends on type. Online games return the row's "url", jar games
        /// return its "ExecuteType", and all others return the file path; a missing row gives an
        /// empty string.
        /// </summary>
        public override string GetFullPath()
        {
            if (GameType == GamesType.online)
            {
                if (_row != null)
                {
                    return _row["url"] as string;
                }
                return string.Empty;
            }
            if (GameType == GamesType.jar)
            {
                if (_row != null)
                {
                    return _row["ExecuteType"] as string;
                }
                return string.Empty;
            }
            else
            {
                return base.GetFullPath();
            }
        }
        public override Bitmap GetThumbnailOfImageFile()
        {
            string tmpname = null;
            string str = null;
            // Online and jar games use the row's ImageName. When it is empty or missing, the
            // system icon for the file is used.
            if (GameType == GamesType.online || GameType == GamesType.jar)
            {
                tmpname = GetName();
                str = _row != null ? _row["ImageName"] as string : null;
                if (str != string.Empty && str != null)
                {
                    return GetImageByImageName(str);
                }
                return DataItemCommon.sysIcons.GetThumbnailImage(_fileInfo.FullName);
            }
            else
            {
                tmpname = Path.GetFileNameWithoutExtension(_fileInfo.FullName);
                AppDownloadManager ADM = new AppDownloadManager();
                // Single quotes are doubled so the name stays inside the filter literal: "Tom's"
                // becomes Name='Tom''s'. Only the first matching row is used.
                DataRow[] drss = AppCommon.DMDataSource.Select("Name='" + tmpname.Replace("'", "''") + "'");
                if (drss.Length == 0)
                {
                    return DataItemCommon.sysIcons.GetThumbnailImage(_fileInfo.FullName);

                }
                str = drss[0]["ImageName"] as string;
                if (str != string.Empty && str != null)
                {
                    return GetImageByImageName(str);
                }
                return DataItemCommon.sysIcons.GetThumbnailImage(_fileInfo.FullName);
            }
        }
        /// <summary>
        /// Online and jar games read the item's own file and do not use ImageName. Other games read
        /// ImageName from the DM image folder.
        /// </summary>
        public Bitmap GetImageByImageName(string ImageName)
        {
            Bitmap current = null;
            String fileFullpathbeforedrm = null;
            if (GameType == GamesType.online || GameType == GamesType.jar)
            {
                fileFullpathbeforedrm = _fileInfo.FullName;
            }
            else
            {
                fileFullpathbeforedrm = Constants.strurDriveDMImageFullpath + ImageName;
            }
            if (fileFullpathbeforedrm != null && File.Exists(fileFullpathbeforedrm))
            {
                FileStream fileStream = null;
                try
                {
                    {
                        // read from the file in drm folder.
                        if (GameType == GamesType.online || GameType == GamesType.jar)
                        {
                            fileStream = new FileStream(fileFullpathbeforedrm, FileMode.Open, FileAccess.Read);
                        }
                        else
                        {
                            fileStream = new FileStream(Constants.strurDriveDMImageFullpath + ImageName, FileMode.Open, FileAccess.Read);
                        }
                        // The image is wrapped in a new Bitmap so the result does not depend on
                        // the stream, which the finally block then closes.
                        current = new Bitmap(Image.FromStream(fileStream, true, false));
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream.Dispose();
                    }
                }
            }

            // A missing file or an unreadable image both fall back to the default resource, so
            // this never returns null.
            if (current == null)
            {
                current = Resources.Default;
            }
            return current;
        }
        public override bool GetBoolProperty(int nPropertyRetrievalKey)
        {
            ViewItemColumnKey viewItemProperty = (ViewItemColumnKey)nPropertyRetrievalKey;

            // The featured flag is answered from this item's field; every other key goes to the
            // base class.
            if (viewItemProperty == ViewItemColumnKey.Bool_FeaturedGame)
            {
                return _bFeaturedGame;
            }

            return base.GetBoolProperty(nPropertyRetrievalKey);
        }

        protected override bool GetDrawChromeBorderAroundThumbnailsViewItemImage()
        {
            return _bFeaturedGame;
        }

        #endregion
    }
}
