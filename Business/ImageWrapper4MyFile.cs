/*
 * Wraps a path and a thumbnail image that are set from outside; the property getters answer null
 * and 0 for any name, so it carries no file facts.
 */
using System.Drawing;

namespace urDrive.Business
{
	public class ImageWrapper4MyFile:mediaMetaData
	{
		private string filePathnoDrvLtLow;
		private Image thumbnail;

		public void setFilePathnoDrvLtLow(string _filePathnoDrvLtLow)
		{
			this.filePathnoDrvLtLow = _filePathnoDrvLtLow;

		}

		public string getFilePathnoDrvLtLow()
		{
			return filePathnoDrvLtLow;

		}

		public void setThumbnail(Image _thumbnail)
		{
			this.thumbnail = _thumbnail;
		}

		/// <summary>
		/// The argument is ignored, and the stored thumbnail is returned, which is null until
		/// setThumbnail is called.
		/// </summary>
		public Image getThumbnail(string _pathnoDrvLtLow)
		{
			return this.thumbnail;
	
		}

		public string getPropertyString(string _attributeName)
		{
			return null;
		}

		public long getPropertyLong(string _attributeName)
		{
			return 0;
		}


	}
}
