/*
 * Shows one image scaled to the control's bounds and, when selected, draws a yellow 3-pixel border
 * around it as a rectangle or a rounded path. The image is supplied directly, copied from a file,
 * shrunk to 20% with an 800x600 floor, or built as a 66x66 thumbnail by GenThumbnail, which runs
 * either inline or on a background thread. Painting goes through OnPaintBackground into DrawItem.
 * CopyImageForPreview keeps one scaled copy keyed by the main form size, and Dispose frees both
 * images.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;


namespace urDrive.WindowsFormsControlLibrary
{
	/// <summary>
	/// Picture control that draws an image with an optional selection border.
	/// </summary>
	public class UdImage : System.Windows.Forms.Control, System.IDisposable
	{
		/// <summary>
		/// Stays null until a constructor or GenThumbnail assigns it, so until then only the
		/// background is painted.
		/// </summary>
		private Image _Img;

		private bool _Selected;

		private System.ComponentModel.IContainer components;

		public Image Image
		{
			// No Invalidate here, so a new image appears only on the next repaint.
			set { _Img = value; }
			get { return _Img; }
		}

		public bool Selected
		{
			set
			{
				if (value != _Selected)
				{
					_Selected = value;
					Invalidate();
				}
			}
			get { return _Selected; }
		}

		private SelectedBorderStyle _SelectedBorderStyle;

		public SelectedBorderStyle SelectedBorderStyle
		{
			set
			{
				if (_SelectedBorderStyle != value)
				{
					_SelectedBorderStyle = value;
					Invalidate();
				}
			}
			get { return _SelectedBorderStyle; }
		}

		/// <summary>
		/// GenThumbnail reads from this, so it must be set before that runs.
		/// </summary>
		public FileInfo File;
		/// <summary>
		/// Only GenThumbnail clears this, for non-JPEG/PNG files. It stays true while a thumbnail
		/// is pending and when loading throws.
		/// </summary>
		public bool isValid = true;

		/// <summary>
		/// Every public constructor chains here. UserPaint with AllPaintingInWmPaint makes the
		/// control do all its own drawing.
		/// </summary>
		private UdImage()
		{
			InitializeComponent();
			SetStyle(ControlStyles.SupportsTransparentBackColor |
				ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint |
				ControlStyles.OptimizedDoubleBuffer, true);
			DoubleBuffered = true;
		}

		public UdImage(Image image) : this()
		{
			_Img = image;
		}

		public UdImage(string filename, string tag) : this()
		{
			FileStream fs = null;
			try
			{
				File = new FileInfo(filename);
				// ReadWrite sharing lets other handles keep writing the file while it is read.
				fs = File.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

				using (Image loaded = Image.FromStream(fs))
				{
					// GDI+ needs the source stream for an image's whole lifetime, so copying into
					// a new Bitmap is what allows the stream to be closed.
					this._Img = new Bitmap(loaded);
				}
				this.Tag = tag;

				fs.Close();
				fs.Dispose();
			}
			catch
			{
				// Any failure leaves _Img null and Tag unset.
				if (fs != null)
				{
					fs.Close();
					fs.Dispose();
				}
			}
		}

		public UdImage(FileInfo file) : this()
		{
			this.File = file;

			// The constructor returns before the thumbnail exists, and nothing repaints when it is
			// done. IsBackground keeps this thread from holding the process open.
			Thread myThread = new Thread(new ThreadStart(GenThumbnail));
			myThread.IsBackground = true;
			myThread.Start();

			this.Tag = file.Name;
		}

		public UdImage(FileInfo file, string strSaveFileName,bool useOrginalImage) : this()
		{
			this.File = file;
			if (useOrginalImage == true)
			{
				FileStream fs = null;
				try
				{
					fs = this.File.OpenRead();
					var fileSize = file.Length;
					Image img = Image.FromStream(fs);
					// The scaled Bitmap is independent of img and the stream, so both are released
					// straight after.
					this._Img = ScaleByPercent(img, 20);
					img.Dispose();
					fs.Close();
					fs.Dispose();
				}
				catch
				{
					if (fs != null)
					{
						fs.Close();
						fs.Dispose();
					}
				}
			}
			else
			{
				Thread myThread = new Thread(new ThreadStart(GenThumbnail));
				myThread.IsBackground = true;
				myThread.Start();
			}
			
			this.Tag = strSaveFileName;
		}

		System.Drawing.Image ScaleByPercent(System.Drawing.Image imgPhoto, int Percent)
		{
			// Each side is floored on its own, so the aspect ratio can change. For example,
			// 4000x3000 gives 800x600, and 5000x1000 gives 1000x200, raised to 1000x600.
			float nPercent = ((float)Percent / 100);
			int sourceWidth = imgPhoto.Width;
			int sourceHeight = imgPhoto.Height;
			int sourceX = 0;
			int sourceY = 0;
			int destX = 0;
			int destY = 0;

			int destWidth = (int)(sourceWidth * nPercent);
			if (destWidth < 800)
			{
				destWidth = 800;
			}

			int destHeight = (int)(sourceHeight * nPercent);
			if (destHeight < 600)
			{
				destHeight = 600;
			}

			Bitmap bmPhoto = new Bitmap(destWidth, destHeight,PixelFormat.Format24bppRgb);
			// Copies the source DPI so the result keeps the same physical size metadata.
			bmPhoto.SetResolution(imgPhoto.HorizontalResolution, imgPhoto.VerticalResolution);

			Graphics grPhoto = Graphics.FromImage(bmPhoto);
			grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

			grPhoto.DrawImage(imgPhoto,
				new Rectangle(destX, destY, destWidth, destHeight),
				new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
				GraphicsUnit.Pixel);

			grPhoto.Dispose();
			return bmPhoto;
		}


		public UdImage(FileInfo file, string strSaveFileName) : this()
		{
			try
			{
				this.File = file;
				// Runs on the calling thread. GenThumbnail swallows its own errors.
				GenThumbnail();
				this.Tag = strSaveFileName;
			}
			catch (Exception)
			{
			}
		}

		public UdImage(Image targetImage, string filePathStored)
			: this()
		{
			this._Img = targetImage;
			this.Tag = filePathStored;
		}

		#region IDisposable Members

		public void Dispose()
		{
			// base.Dispose() reaches the Dispose(bool) override below.
			base.Dispose();
		}

		#endregion

		public Image background_PreviewImage;

		public Image CopyImageForPreview (Size mainFormSize,Size previewSize)
		{
			// The parameter previewSize shadows the field, so this.previewSize is the cached main
			// form size. The requested preview size is not part of the cache key.
			if (this.background_PreviewImage != null && mainFormSize.Equals(this.previewSize))
			{
				return this.background_PreviewImage;
			}

			// Integer percentages truncate. A 1000x800 form with a 250x200 preview gives 25% each
			// way, so an 800x600 image becomes 200x150.
			int heightPercent = previewSize.Height * 100 / mainFormSize.Height;
			int widthPercent = previewSize.Width * 100 / mainFormSize.Width;

			int width = _Img.Width * widthPercent / 100;
			int height = _Img.Height * heightPercent / 100;

			try
			{
				int sourceWidth = _Img.Width;
				int sourceHeight = _Img.Height;
				int destWidth = width;
				int destHeight = height;
				int destX = 0;
				int destY = 0;

				// A zero width or height makes Bitmap throw. The method then returns null and
				// keeps the old cache.
				Bitmap ThumbImage = new Bitmap(width, height);
				Graphics g = Graphics.FromImage(ThumbImage);  //gdi+ pic from bitmap
				g.Clear(Color.Transparent);
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				g.DrawImage(_Img,
					new Rectangle(destX, destY, destWidth, destHeight),
					new Rectangle(0, 0, sourceWidth, sourceHeight),
					GraphicsUnit.Pixel);

				g.Dispose();
				// The caller gets the cached object itself, which Dispose later frees.
				this.background_PreviewImage = ThumbImage;
				this.previewSize = mainFormSize;
				return ThumbImage;
			}
			catch (Exception)
			{
				return null;
			}
		}

		public Size previewSize = new Size(0, 0);

		private void GenThumbnail()
		{
			// Serializes thumbnail generation on this instance.
			lock (this)
			{
				Stream fs = null;

				try
				{
					// Create thumbnail
					int width = 66, height = 66;

					fs = File.OpenRead();

					Image img = Image.FromStream(fs, true, false);

					// On rejection, _Img is left untouched and finally still closes the stream.
					if (!img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Jpeg) &&
						!img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Png))
					{
						isValid = false;
						return;
					}

					// Computer target Image height & width

					int orgImgWidth = img.Width;
					int orgImgHeight = img.Height;
					int destWidth = width;
					int destHeight = height;
					int destX = 0;
					int destY = 0;

					// Letterboxes into 66x66. For a 200x100 image, 13200 > 6600, so destHeight =
					// 100*66/200 = 33 and destY = 16; portrait images are centered horizontally
					// instead.
					if ((destHeight * orgImgWidth) > (destWidth * orgImgHeight))
					{
						destHeight = orgImgHeight * width / orgImgWidth;
						destY = (height - destHeight) / 2;
					}
					else
					{
						destWidth = orgImgWidth * height / orgImgHeight;
						destX = (width - destWidth) / 2;
					}

					Bitmap ThumbImage = new Bitmap(width, height);
					Graphics g = Graphics.FromImage(ThumbImage);  //gdi+ pic from bitmap
					g.Clear(Color.Transparent);
					g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
					g.DrawImage(img,
						new Rectangle(destX, destY, destWidth, destHeight),
						new Rectangle(0, 0, orgImgWidth, orgImgHeight),
						GraphicsUnit.Pixel);

					img.Dispose();
					g.Dispose();

					// Assigned without Invalidate.
					_Img = ThumbImage;
				}
				catch
				{
				}
				finally
				{
					if (fs != null)
					{
						fs.Close();
						fs.Dispose();
					}
				}
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// The image is drawn over the base background fill.
			base.OnPaintBackground(e);
			if (this._Img != null)
			{
				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				this.DrawItem(_Img, e.Graphics);
			}
		}

		private void DrawItem(Image img, Graphics g)
		{
			if (this._Selected)
			{
				int borderWidth = 3;

				Pen p = new Pen(Color.FromArgb(255, 222, 0), borderWidth);
				// Subtracting 1 keeps the right and bottom strokes inside the client area.
				int width = this.ClientRectangle.Width - 1, height = this.ClientRectangle.Height - 1;

				if (_SelectedBorderStyle == SelectedBorderStyle.Rectangle)
				{
					g.DrawRectangle(p, this.ClientRectangle.X, this.ClientRectangle.Y, width, height);
				}
				else
				{
					g.DrawImage(img, borderWidth, borderWidth, this.Width - borderWidth, this.Height - borderWidth);
					GraphicsPath path = urDrive.Utility.GDIHelper.CreateGraphicsPath(this.ClientRectangle.X, this.ClientRectangle.Y, width, height, 4);
					g.DrawPath(p, path);
				}
				g.DrawImage(img, borderWidth - 1, borderWidth - 1, width - borderWidth, height - borderWidth);
			}
			else
			{
				// Stretches to the full control size without keeping the aspect ratio.
				g.DrawImage(img, 0, 0, this.Width, this.Height);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                if (components != null)
                {
                    components.Dispose();
                }
				// The control owns its image, including one passed in by a caller, and disposes it
				// here.
				if (_Img != null)
				{
					_Img.Dispose();
				}
				if (background_PreviewImage != null)
				{
					background_PreviewImage.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
