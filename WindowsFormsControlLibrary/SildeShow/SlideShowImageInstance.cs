/*
 * Holds one slide-show image that is read from disk on a background thread, so constructing or
 * reloading an instance does not block the caller. Every load takes the shared static imageObj
 * lock, so only one file is decoded at a time across all instances. After a load,
 * GeneratedCompleted fires only when the instance is marked IsActiveImage, and it fires on the
 * worker thread. The two event argument classes carry image-change and loading-indicator flags.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;

namespace urDrive.WindowsFormsControlLibrary.SildeShow
{
    public class SlideShowImageInstance
    {

        public static object imageObj = new object();

        public event EventHandler GeneratedCompleted;

        /// <summary>
        /// Back image
        /// </summary>
        public Image Backimage;

        public string FullPath = string.Empty;

        /// <summary>
        /// Becomes true only after Backimage has been loaded; a missing or unreadable file leaves
        /// it false.
        /// </summary>
        public bool blnGenerated = false;

        public bool IsActiveImage = false;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fullpath">full path</param>
        public SlideShowImageInstance(string fullpath)
        {
            FullPath = fullpath;
            var thr = new Thread(new ThreadStart(GeneratedImageInstance));
            thr.Start();

        }

        public void Clear()
        {
            Backimage = null;
            SildeShowControl.Instance.needDraw = false;
            blnGenerated = false;
            IsActiveImage = false;
        }

        public void Reload()
        {
            Reload(string.Empty);
        }
        /// <summary>
        /// A null or empty path keeps the current FullPath. Clear runs before the new thread
        /// starts, so the old image and flags are already gone while the reload is pending.
        /// </summary>
        public void Reload(string fullPath)
        {
            try
            {
                if (!string.IsNullOrEmpty(fullPath))
                {
                    FullPath = fullPath;
                }
                Clear();
                var thr = new Thread(new ThreadStart(GeneratedImageInstance));
                thr.Start();
            }
            catch
            {


            }

        }

        public void GeneratedImageInstance()
        {
            FileStream fm = null;
            try
            {


                lock (imageObj)
                {
                    try
                    {
                        if (File.Exists(FullPath))
                        {
                            fm = new FileStream(FullPath, FileMode.Open, FileAccess.Read);

                            // The decoded image is cloned so Backimage stays usable after the
                            // stream is closed on the next lines.
                            Backimage = (Image)Image.FromStream(fm).Clone();
                            blnGenerated = true;
                            if (fm != null)
                            {
                                fm.Close();
                                fm.Dispose();
                            }
                            SildeShowControl.Instance.needDraw = false;
                        }
                    }
                    catch
                    {
                        if (fm != null)
                        {
                            fm.Dispose();
                        }
                    }

                }

                // This check also runs when the file was missing or failed to load, so subscribers
                // can receive the event with blnGenerated still false and Backimage null.
                if (IsActiveImage && GeneratedCompleted != null)
                {
                    GeneratedCompleted(this, null);
                    SildeShowControl.Instance.needDraw = false;

                }
            }
            catch (System.Exception)
            {
                try
                {
                    if (fm != null)
                    {
                        fm.Close();
                        fm.Dispose();
                    }

                }
                catch
                {


                }

            }

        }
    }
    public class OnShowImgStatusChangeEventArgs : EventArgs
    {
        public Image imageNeedToChange;
        public bool IsNeedShowErrImg;
        public bool IsFromRatation;
        /// <summary>
        /// isRota defaults to false, so callers that omit it report a change that did not come from
        /// a rotation.
        /// </summary>
        public OnShowImgStatusChangeEventArgs(Image imageElement, bool errImg, bool isRota = false)
        {
            imageNeedToChange = imageElement;
            IsNeedShowErrImg = errImg;
            IsFromRatation = isRota;
        }
    }
    public class LoadingImageEventArgs : EventArgs
    {
        public LoadingImageEventArgs(bool isNeedShow)
        {
            onShow = isNeedShow;
        }

        public bool onShow;
    }

}
