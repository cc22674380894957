/*
 * Represents one slideshow picture file: it records the path and extension, supplies an embedded
 * preview or a screen-fitted copy of a picture, and tracks a count of pending quarter turns.
 * Rotation happens in two stages. RotateMySelf turns the driver's current back image in memory and
 * advances the count. Save then writes that count into the file on disk and resets it to Normal.
 * JPEG files, judged by extension, are rewritten through the JPEG encoder's Transformation
 * parameter, while other formats are decoded, rotated as a bitmap and saved under a temporary name
 * that replaces the original.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;

namespace urDrive.WindowsFormsControlLibrary.SildeShow
{
    /// <summary>
    /// Owns the Image in img, which Dispose releases; setting the Image property only swaps the
    /// reference and does not dispose the earlier image.
    /// </summary>
    public class ImageElement : IDisposable
    {
        #region Fields

        static object obj = new object();
        
        #region non-static

        public string SourceFilePath = string.Empty;

        /// <summary>
        /// Includes the leading dot and keeps the file's own case, e.g. ".JPG"; it is empty when
        /// the path has no dot.
        /// </summary>
        public string SourceFileExtension = string.Empty;

        private Image img;

        /// <summary>
        /// Quarter turns clockwise not yet written to disk; RotateMySelf advances it and a
        /// completed Save resets it to Normal.
        /// </summary>
        private RotateStatus _rotateStatus = RotateStatus.Normal;

        public bool IsComplete = false;
        /// <summary>
        /// Set to true by GetThumbnail once an embedded preview has been decoded; nothing here sets
        /// it back to false.
        /// </summary>
        public bool hasPreview = false;

        public int lastShownTimeInMili = 0;

        #endregion

        #region static

        /// <summary>
        /// All accepted extensions joined into one string; CheckAvailability searches inside it
        /// with IndexOf instead of comparing whole entries.
        /// </summary>
        static private readonly string Extension = ".jpg.png.jpeg.bmp.gif";

        /// <summary>
        /// Property id that GetThumbnail looks for in the picture's property list; the bytes of
        /// that property are decoded as a separate image.
        /// </summary>
        const int THUMBNAIL_DATA = 0x501B;

        #endregion

        /// <summary>
        /// Created per instance and taken by RotateMySelf; a Mutex belongs to the thread that
        /// acquired it, so the release must run on that same thread.
        /// </summary>
        private Mutex accessLock;
        #endregion

        #region Properties
        public RotateStatus RotateS
        {
            get
            {
                return _rotateStatus;
            }
            set
            {
                _rotateStatus = value;
            }
        }

        public Image Image
        {
            get
            {
                return img;
            }
            set
            {
                img = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Derives the extension from the path once; the file itself is not opened here.
        /// </summary>
        public ImageElement(string filePath)
        {
            SourceFilePath = filePath;
            SourceFileExtension = GetSourceFileExtension(filePath);
            accessLock = new Mutex();

        }

        /// <summary>
        /// 获取图片附带的缩略图对象
        /// </summary>
        /// <returns></returns>
        Image GetThumbnail(string path)
        {
            FileStream fs = null;
            try
            {
                // Returns the preview stored inside the file, or null when the property is absent
                // or anything throws. Color management and data validation are turned off because
                // only the property list is read.
                fs = File.OpenRead(path);
                Image img = Image.FromStream(fs, false, false);

                // Early out.
                bool found = false;
                int index;
                // Linear scan of the property ids; if the id never appears, found stays false and
                // the method returns null at once.
                for (index = 0; index < img.PropertyIdList.Length; index++)
                    if (img.PropertyIdList[index] == THUMBNAIL_DATA)
                    {
                        found = true;
                        break;
                    }
                if (!found)
                {
                    return null;
                }


                PropertyItem item = img.GetPropertyItem(THUMBNAIL_DATA);
                // The file stream and the full picture are closed here because the preview bytes
                // are already held in item.
                fs.Close(); img.Dispose();

                byte[] imageBytes = item.Value;
                // The preview bytes go into a memory stream that is left open, since an Image
                // built from a stream needs that stream for its whole lifetime.
                MemoryStream stream = new MemoryStream(imageBytes.Length);
                stream.Write(imageBytes, 0, imageBytes.Length);
                hasPreview = true;
                return Image.FromStream(stream);
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Dispose();
                }
            }
        }

        /// <summary>
        /// 用BackGround中的图片旋转，因为在Playing的时候还需要原有的图像
        /// </summary>
        /// <returns></returns>
        public bool RotateMySelf()
        {
            bool result = false;
            try
            {
                // The mutex is held for the rotation and released in the finally block.
                accessLock.WaitOne();
                // Works on the driver's shared back image and not on the file, so the shown
                // picture can be turned several times before Save persists the total.
                if (ImageDriver.GetInstance().CurrentImageInstance.Backimage != null)
                {
                    Bitmap bmp = new Bitmap(ImageDriver.GetInstance().CurrentImageInstance.Backimage);
                    bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);

                    // The rotated bitmap is cloned so bmp can be disposed while the copy lives on
                    // as the new back image.
                    Image rotatedCopy = (Image)bmp.Clone();

                    ImageDriver.GetInstance().CurrentImageInstance.Backimage = rotatedCopy;
                    if (bmp != null)
                    {
                        bmp.Dispose();
                    }
                }

                // When Backimage is null no pixels change, img becomes null, and the count below
                // still advances.
                img = ImageDriver.GetInstance().CurrentImageInstance.Backimage;
                // Counts quarter turns modulo four: ClockWiseThree wraps to Normal, and any other
                // status moves to the next integer value of the enum, e.g. Normal to ClockWiseOne.
                if (RotateS == RotateStatus.ClockWiseThree)
                {
                    RotateS = RotateStatus.Normal;
                }
                else
                {
                    RotateS = (RotateStatus)(((int)RotateS + 1));
                }


                result = true;
            }
            catch (Exception)
            {

                result = false;
            }
            finally
            {
                accessLock.ReleaseMutex();
            }

            return result;
        }

        /// <summary>
        /// This method is to create a thumbnail image object which fits the slideshow control.
        /// </summary>
        /// <param name="image">source Image</param>
        /// <returns></returns>

        public Image Thumbnail(Image image)
        {
            try
            {
                // Fits the source inside the slideshow control while keeping its aspect ratio; a
                // picture smaller than the control in both directions keeps its own size and is
                // never enlarged.
                int width = SildeShowControl.Instance.Width;
                int hight = SildeShowControl.Instance.Height;

                int newWidth, newHight;

                #region 计算缩略图的大小
                /*
                * 大概有如下三种情况
                * srcWidth < width && srcHeight < hight 
                * srcWidth / srcHeight > width / hight
                * srcWidth / srcHeight < width / hight
                */

                double newWidthDb = 0;
                double newHightDb = 0;
                double widthDb = Convert.ToDouble(width);
                double hightDb = Convert.ToDouble(hight);
                double srcWidthDb = Convert.ToDouble(image.Width);
                double srcHightDb = Convert.ToDouble(image.Height);

                // Example with an 800x600 control. A 1600x900 source has ratio 1.78, above 1.33,
                // so width becomes 800 and height 800*900/1600 = 450. A 600x1200 source has ratio
                // 0.5, so it takes the last branch and gets height 600 and width 300. A source
                // matching the control in either dimension skips the first case.
                if (srcWidthDb < widthDb && srcHightDb < hightDb)
                {
                    newWidthDb = srcWidthDb;
                    newHightDb = srcHightDb;
                }
                else if ((srcWidthDb / srcHightDb) > (widthDb / hightDb))
                {
                    // Width have exceeded the screen width.
                    newWidthDb = width;
                    newHightDb = newWidthDb * srcHightDb / srcWidthDb;

                }
                else
                { // Hight have exceeded the screen hight
                    newHightDb = hight;
                    newWidthDb = newHightDb * srcWidthDb / srcHightDb;
                }
                #endregion
                // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                // value, so 450.5 becomes 450.
                newWidth = Convert.ToInt32(newWidthDb); newHight = Convert.ToInt32(newHightDb);
                Size size = new Size(newWidth, newHight);
                // A control with zero width or height makes the Bitmap constructor throw, and the
                // catch then returns null.
                Image outImage = new Bitmap(size.Width, size.Height);
                Graphics g = Graphics.FromImage(outImage);
                g.InterpolationMode = InterpolationMode.High;

                g.SmoothingMode = SmoothingMode.HighQuality;

                g.Clear(Color.Black);
                // Scales the whole source rectangle into the whole output rectangle, using the
                // high-quality interpolation set above.
                g.DrawImage(image, new Rectangle(0, 0, outImage.Width, outImage.Height),
                        new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
                g.Dispose();

                return outImage;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns true unconditionally; its parameterless bool signature fits the
        /// Image.GetThumbnailImageAbort delegate.
        /// </summary>
        protected static bool ThumbnailCallback()
        {
            return true;
        }
        /// <summary>
        /// 保存图片旋转状态
        /// </summary>
        public void Save()
        {
            // Persists the pending rotation count to the file and then refreshes the display;
            // every exception is caught here, so callers get no signal of failure.
            try
            {
               
                //以下两种方式有效，对应于BMP,PNG,JPEG格式
                if (GetImageFormat().Equals(ImageFormat.Jpeg))
                {
                    // Takes the encoder transformation path, chosen from the extension and not
                    // from the file's contents.
                    WriteNewDescriptionInImage(SourceFilePath, string.Empty, _rotateStatus);
                }
                else { 
                bool isNeedRotate = false;

                FileStream fs = new FileStream(SourceFilePath, FileMode.Open, FileAccess.Read);
                Image sourceImage = System.Drawing.Image.FromStream(fs);
                Console.WriteLine(sourceImage.Height + "," +sourceImage.Width +sourceImage.Size);
                ImageFormat iFormat = sourceImage.RawFormat;

                // The decoded picture is re-encoded into memory and a new Bitmap is built from
                // those bytes, so targetImage no longer depends on fs, and the source file can be
                // closed and deleted while targetImage stays usable.
                MemoryStream memory = new MemoryStream();

                sourceImage.Save(memory, iFormat);

                // ToArray still returns the buffer after the MemoryStream has been closed.
                memory.Close();
                byte[] sourceByte = memory.ToArray();

                MemoryStream ms = new MemoryStream();
                ms.Write(sourceByte, 0, sourceByte.Length);
                ms.Position = 0;
                Image targetImage = new Bitmap(ms);
                if (RotateS != RotateStatus.Normal)
                {
                    isNeedRotate = true;
                    // Maps ClockWiseOne, ClockWiseTwo and ClockWiseThree to 90, 180 and 270 degree
                    // turns.
                    switch (RotateS)
                    {
                        case RotateStatus.ClockWiseTwo:
                            targetImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            break;
                        case RotateStatus.ClockWiseThree:
                           
                            targetImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            break;

                        case RotateStatus.ClockWiseOne:

                            targetImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            break;
                    }

                }

                try
                {
                    if (isNeedRotate)
                    {
                        // Writes a sibling file with .temp appended, e.g. photo.png.temp, then
                        // swaps it in. The read stream is closed first because its open handle
                        // would block File.Delete, and File.Move cannot overwrite, so the original
                        // must be gone before the rename.
                        targetImage.Save(SourceFilePath + ".temp", iFormat);
                        if (File.Exists(SourceFilePath))
                        {
                            if (fs != null)
                            {
                                fs.Close(); fs.Dispose();
                            }

                            File.Delete(SourceFilePath);
                        }

                        File.Move(SourceFilePath + ".temp", SourceFilePath);
                        Console.WriteLine(targetImage.Size);
                        // Reset only after the swap, so if anything before it throws the pending
                        // count is still there for another attempt.
                        RotateS = RotateStatus.Normal;
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    sourceImage.Dispose();
                    targetImage.Dispose();

                    if (fs != null)
                    {
                        fs.Close(); fs.Dispose();
                    }
                }
                }

                // Reloads the current instance so its back image comes from the saved file, then
                // puts that image into the picture currently on show.
                if (ImageDriver.GetInstance().CurrentImageInstance != null)
                {
                    ImageDriver.GetInstance().CurrentImageInstance.Reload();
                }
                ImageDriver.GetInstance().CurrentImgOnShow.Image = ImageDriver.GetInstance().CurrentImageInstance.Backimage;

            }
            catch
            {
            }
        }


        //以下为针对JPEG格式的Exif信息的修改

        static ImageCodecInfo GetEncoderInfo(String mineType)
        {

            try
            {
                ImageCodecInfo[] encoders;
                encoders = ImageCodecInfo.GetImageEncoders();
                // Returns the first installed encoder whose MIME type matches exactly, e.g.
                // "image/jpeg", or null when none matches or enumeration throws.
                for (int i = 0; i < encoders.Length; ++i)
                {
                    if (encoders[i].MimeType == mineType)
                    {
                        return encoders[i];
                    }
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// 写入JPEG中的EXIF 信息
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="NewDescription"></param>
        /// <param name="status"></param>
        void WriteNewDescriptionInImage(String FileName, String NewDescription, RotateStatus status)
        {
            // Rotates a JPEG file on disk by saving it through the encoder's Transformation
            // parameter and then replacing the original with the result. Only status is checked
            // against Normal; the angle comes from RotateS, and Save passes _rotateStatus, which
            // is the same value.
            try
            {
                //the status is nromal don't need to save
                if (status == RotateStatus.Normal) { return; }
                else
                {
                    Image Img;
                    String tempFilePath;
                    System.Drawing.Imaging.ImageCodecInfo info = GetEncoderInfo("image/jpeg");
                    System.Drawing.Imaging.Encoder encoder = System.Drawing.Imaging.Encoder.Transformation;
                    System.Drawing.Imaging.EncoderParameter encoderparameter;
                    System.Drawing.Imaging.EncoderParameters encoderparameters = new System.Drawing.Imaging.EncoderParameters(1);
                    FileStream fs = null;
                    FileStream filestream = null;
                    try
                    {
                        tempFilePath = FileName + ".temp";
                        // Starts at 90 degrees; the switch below replaces it according to RotateS.
                        encoderparameter = new System.Drawing.Imaging.EncoderParameter(encoder, (long)EncoderValue.TransformRotate90);
                        encoderparameters.Param[0] = encoderparameter;
                        filestream = new FileStream(FileName, FileMode.Open, FileAccess.Read);
                        // Loaded with embedded color management turned on and image data
                        // validation turned off.
                        Img = Image.FromStream(filestream, true, false);
                        
                        switch (RotateS)
                        {
                            case RotateStatus.ClockWiseTwo:
                                encoderparameter = new System.Drawing.Imaging.EncoderParameter(encoder, (long)EncoderValue.TransformRotate180);
                                break;
                            case RotateStatus.ClockWiseThree:
                                encoderparameter = new System.Drawing.Imaging.EncoderParameter(encoder, (long)EncoderValue.TransformRotate270);
                                break;
                            case RotateStatus.ClockWiseOne:
                                encoderparameter = new System.Drawing.Imaging.EncoderParameter(encoder, (long)EncoderValue.TransformRotate90);
                                break;
                        }
                        encoderparameters.Param[0] = encoderparameter;
                        Img.Save(tempFilePath, info, encoderparameters);
                        Img.Dispose();
                        Img = null;
                        GC.Collect();
                        // The source stream is closed before File.Delete because its open handle
                        // would block deleting the file; the temp file then takes over the
                        // original name.
                        filestream.Close(); filestream.Dispose();
                        File.Delete(FileName);
                        File.Move(tempFilePath, FileName);
                        // Reset only after the rename, so an earlier exception leaves the pending
                        // rotation in place.
                        RotateS = RotateStatus.Normal;
                    }
                    catch (Exception )
                    {
                       
                    }
                    finally
                    {
                        if (fs != null)
                        {
                            fs.Close(); fs.Dispose();
                        }
                        if (filestream != null)
                        {
                            filestream.Close(); filestream.Dispose();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps the stored extension to a GDI+ format; any extension not listed, including an empty
        /// one, falls back to Jpeg, which sends Save down the JPEG path.
        /// </summary>
        ImageFormat GetImageFormat()
        {
            // The extension is lowercased first, so ".JPG" matches as well.
            switch (SourceFileExtension.ToLower())
            {
                case ".jpeg":
                case ".jpg":
                    return ImageFormat.Jpeg;
                case ".png":
                    return ImageFormat.Png;
                case ".icon":
                    return ImageFormat.Icon;
                case ".bmp":
                    return ImageFormat.Bmp;
                case ".emf":
                    return ImageFormat.Emf;
                case ".exif":
                    return ImageFormat.Exif;
                case ".gif":
                     return ImageFormat.Gif;
                case ".tiff":
                    return ImageFormat.Tiff;
                case ".wmf":
                   return ImageFormat.Wmf;
                default:
                    return ImageFormat.Jpeg;
            }
        }

        /// <summary>
        /// Releases the held image and clears the reference, so a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (img != null)
            {
                img.Dispose();
                img = null;


            }
        }

        /// <summary>
        /// 图片是否可用
        /// </summary>
        /// <returns></returns>
        public bool CheckAvailability()
        {
            // True only for a non-empty extension whose lowercased form occurs somewhere in
            // Extension, e.g. ".PNG" becomes ".png" and is found.
            return (((SourceFileExtension.Length > 0 && Extension.IndexOf(SourceFileExtension.ToLower()) >= 0)));
        }

        private string GetSourceFileExtension(string filePath)
        {
            // Takes everything from the last dot on, dot included: "a.b.JPG" gives ".JPG", and a
            // path with no dot gives an empty string.
            int index = filePath.LastIndexOf('.');
            if (index < 0)
            {
                return string.Empty;
            }
            return filePath.Substring(index);
        }
        #endregion


    }
}
