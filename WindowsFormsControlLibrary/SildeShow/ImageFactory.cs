/*
 * Keeps a small sliding buffer of ImageElement holders for a slideshow and loads their pictures on
 * worker threads. ImageListSetUp seeds the list, then each next or back step goes through
 * PrePareImageElement, which either reuses the neighbouring buffered element or adds the fresh
 * one, evicting an element at the opposite end once the buffer holds _maxListSize.
 * ProduceImageList starts threads that open a file, letterbox it into an 800x600 bitmap and report
 * through OnImageProduceTaskCompleted, so those handlers run on the worker threads. AssignTask
 * instead raises that event synchronously with a status chosen from the element's state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;

namespace urDrive.WindowsFormsControlLibrary.SildeShow
{
    public class ImageFactory : IDisposable
    {
        private Thread _myWorkingThread;
        /// <summary>
        /// Three loader slots are created unstarted, so the IsAlive checks in ProduceImageList have
        /// a thread to test on the first call.
        /// </summary>
        private List<Thread> _loadingNextThreeImageThread;
        private Mutex _Lock;
        public event EventHandler OnImageProduceTaskCompleted;
        #region Variables
        private List<ImageElement> _myImageList = null;//a list of image holders and images it should caintain
        /// <summary>
        /// With 5 here, index 4 is the slot where a next step starts evicting from the front.
        /// </summary>
        private int _maxListSize = 5; //the most image elements kept in the list
        private int _clearSize = 1;//how many images should be released per time in the list

        private int _imageWidth = 800;
        private int _imageHeight = 600;
        //image in buffer list
        private bool isImageInBufferList = false;
        #endregion

        #region properties
        /// <summary>
        /// The list is handed out and replaced by reference, so callers and this class act on the
        /// same buffer.
        /// </summary>
        public List<ImageElement> myImageList
        {
            get { return _myImageList; }
            set { _myImageList = value; }
        }
        #endregion

        #region constructure
        public ImageFactory()
        {
            _myWorkingThread = new Thread(ProduceImage);
                // Marked background so it does not keep the process alive after the foreground
                // threads end.
                _myWorkingThread.IsBackground=true;
                _myImageList = new List<ImageElement>();
                _loadingNextThreeImageThread = new List<Thread> { new Thread(ProduceImage), new Thread(ProduceImage), new Thread(ProduceImage) };
                _Lock = new Mutex();
        }
        #endregion
        /// <summary>
        /// Compares paths case-insensitively after trimming and returns the first matching index,
        /// or -1 when none matches or the scan throws, for example on a null path.
        /// </summary>
        private int searchImageInBuffer(string filePath)
        {
            int result = -1;
            int count = 0;
            try
            {
            foreach (ImageElement imgE in _myImageList)
            {
                if (imgE.SourceFilePath.ToLower().Trim().Equals(filePath.ToLower().Trim()))
                {
                    result=count;
                    break;
                }
                count++;
            }                        
            }
            catch
            {
            }
            return result;

        }
        /// <summary>
        /// Picks the element to show after a next or back step; nextShowImg arrives as a fresh
        /// element and may leave as an already buffered one, in which case the fresh one is
        /// disposed. Returns true once a branch has run and false if anything threw.
        /// </summary>
        public bool PrePareImageElement(bool IsFromNextClick, ImageElement currentImg, ref ImageElement nextShowImg,int IsReachEnd)
        {
            bool isSucessfull = false;
            // Only the REACH_END_REPEAT status enables the lookup by path below; other values go
            // straight to the index-based logic.
            bool IsReachImageListEnd = IsReachEnd == (int)ListEndCheckStatus.REACH_END_REPEAT;
            try
            {

                int indexOfCurrentlyShown = 0;
                try
                {
                    // IndexOf gives -1 when currentImg is not in the list; a next click then
                    // appends the fresh element, and a back click takes neither branch.
                    indexOfCurrentlyShown = _myImageList.IndexOf(currentImg);
                }
                catch (System.Exception e)
                {
                   
                    indexOfCurrentlyShown=0;
                }
                if (IsFromNextClick)
                {
                    //also consider the end of the playing way
                    if (IsReachImageListEnd==true)
                    {
                        //if it has already show some image in the buffer list 
                        int foundInListIndex=-1;
                        // Once the show has wrapped around, the next path may already be buffered
                        // at any position, so it is found by path rather than by index.
                        foundInListIndex = searchImageInBuffer(nextShowImg.SourceFilePath);
                        if (foundInListIndex != -1)
                        {
                            nextShowImg.Dispose();
                            nextShowImg = _myImageList[foundInListIndex];
                            return true;
                        }
                    }
                    // Example with five buffered: while showing index 4, checkListCapacity(false)
                    // drops index 0, the rest shift down, and the fresh element is appended at
                    // index 4.
                    if (indexOfCurrentlyShown == _maxListSize - 1)
                    {
                       // Release one per time;
                        checkListCapacity(false);
                        _myImageList.Add(nextShowImg);
                    }
                    else if (indexOfCurrentlyShown < _maxListSize-1)
                    {
                       
                       // Showing index 2 of a five-element list reuses element 3; showing the last
                       // element of a shorter list, say index 2 of 3, appends the fresh one
                       // instead.
                       if (indexOfCurrentlyShown >= 0 && indexOfCurrentlyShown!=_myImageList.Count-1)
                        {
                        nextShowImg.Dispose();
                        nextShowImg = _myImageList[indexOfCurrentlyShown + 1];
                       }
                        else
                        {
                            _myImageList.Add(nextShowImg);
                        }
                    }



                }
                else// been click by the back button
                {
                    // At the front there is no earlier buffered element, so the fresh one is
                    // inserted at index 0, after the last element is evicted if the list is full.
                    if (indexOfCurrentlyShown == 0)
                    {
                        //release the last
                       checkListCapacity(true);
                        _myImageList.Insert(0, nextShowImg);
                    }
                    else if (indexOfCurrentlyShown > 0)
                    {
                        nextShowImg.Dispose();
                        nextShowImg = _myImageList[indexOfCurrentlyShown - 1];
                    }
                 
                } isSucessfull = true;
              
            }
            catch (Exception e)
            {
               
            }
            return isSucessfull;
        }

        /// <summary>
        /// Seeds the buffer with the first element shown; PrePareImageElement locates later steps
        /// by that element's position.
        /// </summary>
        public void ImageListSetUp(ImageElement firstOne)
        {
            _myImageList.Add(firstOne);
        }

        /// <summary>
        /// Raises the completion event synchronously: TASK_IMGINBUFFER for an already loaded
        /// element, otherwise TASK_PREVIEW or TASK_SHOWLOADING depending on hasPreview. Any
        /// exception, including one thrown by a handler, makes it return false.
        /// </summary>
        public bool AssignTask(ImageElement incompletedImgE)
        {
            bool isAssigned = true;
            try
            {
                if (_myWorkingThread.IsAlive)
                {
                    _myWorkingThread.Abort();
                }
                if (incompletedImgE.IsComplete)
                {
                    OnImageProduceTaskCompleted(this, new ImageCompletedEventArgs(incompletedImgE, ProduceTaskResultStatus.TASK_IMGINBUFFER));
                }
                else
                {
                    incompletedImgE.lastShownTimeInMili = System.DateTime.Now.Millisecond;
                    if (incompletedImgE.hasPreview)
                    {
                         
                        OnImageProduceTaskCompleted(this, new ImageCompletedEventArgs(incompletedImgE, ProduceTaskResultStatus.TASK_PREVIEW));
                    }
                    else
                    {
                        OnImageProduceTaskCompleted(this, new ImageCompletedEventArgs(incompletedImgE, ProduceTaskResultStatus.TASK_SHOWLOADING));
                    }
                }
            }
            catch (Exception e)
            {
                
                isAssigned = false;
            }
            return isAssigned;
        }
        #region functions

        /// <summary>
        /// Disposes every buffered element and empties the list; exceptions are swallowed so
        /// disposing does not throw.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_myWorkingThread.IsAlive)
                {
                    _myWorkingThread.Abort();
                }
                foreach (ImageElement imgE in _myImageList)
                {
                    imgE.Dispose();
                }
                _myImageList.Clear();
            }
            catch
            {

            }
        }



        // is called when a new image needs to be added to the list which is at the max capacity,
        // release the first or last image in the list, and free memory
        // as we do not want to list images to take too much memeory
        private bool checkListCapacity(bool isaddToFront)
        {
            bool isSuccessfull = true;
            try
            {
                // Nothing is evicted until the list holds _maxListSize elements. With isaddToFront
                // the removal starts at Count - _clearSize, so for five elements index 4 goes;
                // otherwise it starts at index 0.
                if (_myImageList.Count >= _maxListSize)
                {
                    int startIndex = 0;
                    int endIndex = 0;
                    if (isaddToFront)
                    {
                        startIndex = _myImageList.Count - _clearSize;
                    }
                    endIndex = startIndex + _clearSize;
                    for (int i = startIndex; i < endIndex; i++)
                    {
                        // Each element is disposed before removal so its image memory is released,
                        // not just dropped from the list.
                        _myImageList[i].Dispose();
                        _myImageList.RemoveAt(i);//removes at anyway

                    }
                   
                }
            }
            catch (Exception e)
            {
               
                isSuccessfull = false;
            }

            return isSuccessfull;
        }
        /// <summary>
        /// method for produce one image
        /// </summary>
        private void ProduceImage(object workObj)
        {
            FileStream fs = null;
            try
            {
              // The thread argument must be an ImageElement; anything else throws here and is
              // reported as TASK_FAILED carrying a null element.
              ImageElement imgE = (ImageElement)workObj;
              string sourceFilePath = imgE.SourceFilePath;
              fs = new FileStream(sourceFilePath, FileMode.Open, FileAccess.Read);
              Image image = Image.FromStream(fs, true, false);
              Image outputImage=null;
                outputImage = CreatOnShowImage(image);
                // TASK_IMAGELOADING is raised after scaling has finished and before the result is
                // checked, so handlers see it even when the outcome is TASK_FAILED.
                OnImageProduceTaskCompleted(this, new ImageCompletedEventArgs(imgE,  ProduceTaskResultStatus.TASK_IMAGELOADING));
                if (outputImage != null)
                {
                    imgE.IsComplete = true;
                    imgE.Image = outputImage;
                     if (imgE.lastShownTimeInMili != 0)
                     {
                        imgE.lastShownTimeInMili=0;
                     }
           
                    OnImageProduceTaskCompleted(this, new ImageCompletedEventArgs(imgE,  ProduceTaskResultStatus.TASK_SUCCESSFUL));
                }
                else
                {
                    
                    OnImageProduceTaskCompleted(this, new ImageCompletedEventArgs(imgE,  ProduceTaskResultStatus.TASK_FAILED));
                }
               
            }
            catch (ThreadAbortException e)
            {
                 // An abort from ProduceImageList or AssignTask ends the thread quietly, with no
                 // completion event.
                 return;
            }
            catch(Exception e)
            {
                OnImageProduceTaskCompleted(this, new ImageCompletedEventArgs(workObj as ImageElement,  ProduceTaskResultStatus.TASK_FAILED));             

            }
            finally
            {
                if (fs != null)
                {
                    // The stream stays open until the scaled copy has been drawn into its own
                    // bitmap, as GDI+ needs the stream of an image made by FromStream while that
                    // image is read.
                    fs.Close();
                }

            }
        }
        /// <summary>
        /// Starts one loader thread for each of the first three paths, aborting any loader still
        /// running in that slot. A list with fewer than three paths throws on indexing and returns
        /// false, though threads for the earlier paths have already started. Each element is
        /// created here and not added to _myImageList, so its result arrives only through the
        /// event.
        /// </summary>
        public bool ProduceImageList(List<string> imgList)
        {
            bool isSucessful=false;
            try
            {
                for (int i = 0; i < 3; i++)
                {
                    if (_loadingNextThreeImageThread[i].IsAlive)
                    {
                        _loadingNextThreeImageThread[i].Abort();
                    }
                    _loadingNextThreeImageThread[i] = new Thread(ProduceImage);
                    // ProduceImage casts its argument to ImageElement, so each path is wrapped in
                    // an element before the thread starts.
                    _loadingNextThreeImageThread[i].Start(new ImageElement(imgList[i]));
                    // True only once the third thread (i == 2) has started.
                    if (i > 1)
                    {
                        isSucessful = true;
                        isImageInBufferList = true;
        }

                }
                return isSucessful;
            }
            catch (Exception e)
            {
                return false;
            }
            
          
        }

        // create a image image on show ,which is in size of 800px*600px
        private Image CreatOnShowImage(Image OrigImg)
        {
            try
            {
                int width = _imageWidth;// 800;
                int height = _imageHeight;//600;

                int TargetWidth = width;
                int TargetHeight = height;
                int OriginalWidth = OrigImg.Width;
                int OriginalHeight = OrigImg.Height;
                int targetX = 0;
                int targetY = 0;

                // Compares aspect ratios by cross-multiplying instead of dividing. A 1600x900
                // source gives 600*1600 = 960000 > 800*900 = 720000, so it is wider than 4:3;
                // height becomes 900*800/1600 = 450 and targetY = 75. A 600x800 source takes the
                // else branch: width 600*600/800 = 450 and targetX = 175.
                if (TargetHeight * OriginalWidth > TargetWidth * OriginalHeight)
                {
                    TargetHeight = OriginalHeight * width / OriginalWidth;
                    targetY = (height - TargetHeight) / 2;
                }
                else
                {
                    TargetWidth = OriginalWidth * height / OriginalHeight;
                    targetX = (width - TargetWidth) / 2;
                }
                Bitmap bmpOut = new Bitmap(width, height);
                Graphics g = Graphics.FromImage(bmpOut);
                // The margins left by letterboxing stay transparent rather than being filled with
                // a colour.
                g.Clear(Color.Transparent);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.DrawImage(OrigImg, new Rectangle(targetX, targetY, TargetWidth, TargetHeight), new Rectangle(0, 0, OriginalWidth, OriginalHeight), GraphicsUnit.Pixel);
                g.Dispose();
                return bmpOut;
            }
            catch (Exception e)
            { 
                // A null result makes ProduceImage report TASK_FAILED.
                return null;
            }
           
        }
        #endregion

        /// <summary>
        /// Removes the element and returns the one before it as the next to show. When the deleted
        /// element was first, null is returned and the list is emptied; an element not in the list
        /// makes RemoveAt(-1) throw, which also clears the list and returns null.
        /// </summary>
        public ImageElement RemoveImageElementInList(ImageElement deletingImage)
        {
            ImageElement whereToShow = null;
            try
            {
                if (_myImageList != null)
                {
                    int indexOfImg = _myImageList.IndexOf(deletingImage);
                    _myImageList.RemoveAt(indexOfImg);
                    if (_myImageList.Count > 0)
                    {
                        if (indexOfImg > 0)
                        {
                            whereToShow = _myImageList[indexOfImg - 1];
                        }
                        else
                        {
                            _myImageList.Clear();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _myImageList.Clear();
            }
            return whereToShow;
            }
       }
    }
