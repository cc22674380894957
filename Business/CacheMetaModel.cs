using System.Security.Cryptography;

using urDrive.Utility;
using System.IO;

using TagLib;

using System.Drawing;

namespace urDrive.Business
{
    /// <summary>
    /// A mutual agreement between cross structure interface layer and business layer
    /// </summary>
    public enum MediaType
    {
        Image,
        Music,
        Video,
        Others
    }

    /// <summary>
    /// A mutual agreement between cross structure interface layer and business layer to define
    /// what are the metadata supported by urdrive.
    /// </summary>
    public interface mediaMetaData
    {
        /// <summary>
        /// to get ttumbnail of media object
        /// </summary>
        /// <returns>thumbnail in HD or SD quality</returns>
        System.Drawing.Image getThumbnail(string _pathnoDrvLtLow);

        /// <summary>
        /// to get vadiable attribute according to its name
        /// </summary>
        /// <param name="_attributeName">new feature attribute's name</param>
        /// <returns>attribution string</returns>
        string getPropertyString(string _attributeName);

        /// <summary>
        /// to get variable attribute according to its name.
        /// </summary>
        /// <param name="_attributeName">new feature attribute's name</param>
        /// <returns>attribution value in long style</returns>
        long getPropertyLong(string _attributeName);
    }

    /// <summary>
    /// File attributes that can be looked up for a cached media item.
    /// </summary>
    public enum FileProperties
    {
        Path,
        Size,
        CreationTime,
        LastWriteTime,
    }

    /// <summary>
    /// Builds a thumbnail bitmap for the file at the given path.
    /// </summary>
    public delegate System.Drawing.Bitmap ThumbnailCreateDelegate(string filePath);
}
