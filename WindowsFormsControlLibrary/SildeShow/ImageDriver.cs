/*
 * Runs a slide show over a list of image paths, drawing each image as the background of the shared
 * SildeShowControl.Instance and advancing on a timer or on Next and Backward. The main path keeps
 * CurrentIndex into lstCurrentImageFullPathList plus two three-slot rings of
 * SlideShowImageInstance, ahead and behind, and reloads one slot per step instead of rebuilding. A
 * second path uses _myImageFileList, _currentImgOnShowIndex and an ImageFactory, whose completion
 * event reports load results for the element on show. FirstStartInit must run first, because it
 * supplies the path list and starting index that ShowNextImage, the timer, Rotation and Delete all
 * read. Play state, full screen, load results, end of list and close requests are reported to
 * other code through events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using static urDrive.Utility.AppCommon;
using urDrive.Utility;
using System.IO;
using System.Threading;

namespace urDrive.WindowsFormsControlLibrary.SildeShow
{
    /// <summary>
    /// Holds one shared instance, created when the type is initialised and returned by GetInstance.
    /// The constructor is public, so other instances can be made, but every instance draws onto the
    /// same SildeShowControl.Instance.
    /// </summary>
    public class ImageDriver : IDisposable
    {
        /// <summary>
        /// Timer period in milliseconds. It is read from the shared config when the object is
        /// built, raised to at least 3000 by the constructor, and replaced by TimeSetting.
        /// </summary>
        public int Interval = DataPool.AppConfigData.SildeShowTimerInterval;
        private static ImageDriver _instance = new ImageDriver();
        private ImageFactory _myImageFactory;

        /// <summary>
        /// ClickHandler waits on this mutex before it reads or changes the factory-path index.
        /// </summary>
        private System.Threading.Mutex _myClickLock;

        /// <summary>
        /// Path list for the factory path only (GetIndex, ClickHandler and the Boolean
        /// CheckRepeat). The timer and buttons use lstCurrentImageFullPathList instead.
        /// </summary>
        private List<String> _myImageFileList;
        private Boolean _IsFullScreen;
        private PlayButtonStatus _Status;

        private System.Timers.Timer Timer;
        private List<ImageElement> _nextThreeLoadingImage = new List<ImageElement>();

        /// <summary>
        /// Element for the image on show. ShowNextImage replaces it with each drawn file, and
        /// Delete and Rotation act on it.
        /// </summary>
        private ImageElement _currentImgOnShow;
        /// <summary>
        /// Position in _myImageFileList of the factory-path image. It changes only when the factory
        /// accepts a prepared element.
        /// </summary>
        private int _currentImgOnShowIndex;

        #region public receiver
        /// <summary>
        /// The only write in this class sets it to false, when an image is rotated in full screen.
        /// </summary>
        public bool CurrentSlodeShowControlStatus;

        #endregion

        public ImageDriver()
        {
            // Setting Status raises OnPlayButtonStatusChange, but no handler can be attached yet
            // while the constructor runs.
            Status = PlayButtonStatus.Stop;
            _IsFullScreen = false;
            // The interval has a floor of 3000 ms and the corrected value is written back to the
            // config. For example, a stored 1500 becomes 3000 both here and in the config.
            if (Interval < 3000)
            {
                Interval = 3000;
                DataPool.AppConfigData.SildeShowTimerInterval = Interval;
            }
            // AutoReset is left at true, so the timer keeps ticking until Pause or Stop. Play sets
            // the slide show control as SynchronizingObject, so Elapsed runs on its window's
            // thread, as Next and Backward do.
            Timer = new System.Timers.Timer(Interval);
            Timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
            _myImageFactory = new ImageFactory();
            // Load results from the factory reach _myImageFactory_OnImageProduceTaskCompleted,
            // which forwards only those for the element on show.
            _myImageFactory.OnImageProduceTaskCompleted += new EventHandler(_myImageFactory_OnImageProduceTaskCompleted);
            _myImageFileList = new List<String>();
            _myClickLock = (new System.Threading.Mutex());
        }

        /// <summary>
        /// Stops playback and the factory, then drops both rings and the current instance.
        /// CurrentIndex returns to -1, so only a new FirstStartInit can start another run. Any
        /// exception is swallowed, so a partial teardown is not reported.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Status = PlayButtonStatus.Stop;
                Timer.Stop();
                _myImageFactory.Dispose();
                if (_currentImageInstance != null)
                {
                    // Clear is called on the instance being shown, which is also a slot in one of
                    // the rings, before both rings are replaced with empty lists.
                    _currentImageInstance.Clear();
                }

                lstDirectionNextImageInstance = new List<SlideShowImageInstance>();
                lstDirectionPreviousImageInstance = new List<SlideShowImageInstance>();
                _currentImgOnShow = null;

                CurrentIndex = -1;

                _IsFullScreen = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lighter teardown used when full screen ends. The rings, the path list and CurrentIndex
        /// stay as they are.
        /// </summary>
        public void DisposeAfterExitFullScreen()
        {
            try
            {
                Status = PlayButtonStatus.Stop;
                Timer.Stop();
                _myImageFactory.Dispose();
                _IsFullScreen = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stops playback and the factory and resets the factory-path position to 0. The rings and
        /// CurrentIndex are left alone.
        /// </summary>
        public void DisposeAfterExit()
        {
            try
            {
                Status = PlayButtonStatus.Stop;
                Timer.Stop();
                _myImageFactory.Dispose();

                _currentImgOnShow = null;
                _currentImgOnShowIndex = 0;
                _IsFullScreen = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the shared instance, creating a new one only if the static field is null.
        /// </summary>
        public static ImageDriver GetInstance()
        {
            if (_instance == null)
            {
                _instance = new ImageDriver();
            }

            return _instance;
        }

        /// <summary>
        /// Empties both rings and blanks the control, but keeps the path list and CurrentIndex.
        /// Because the rings are then empty, the next ShowNextImage takes their fill branches and
        /// loads three fresh slots around CurrentIndex.
        /// </summary>
        public void ClearBuffer()
        {
            try
            {
                if (lstDirectionNextImageInstance != null)
                {
                    lstDirectionNextImageInstance.Clear();
                }
                if (lstDirectionPreviousImageInstance != null)
                {
                    lstDirectionPreviousImageInstance.Clear();
                }
                SildeShowControl.Instance.BackgroundImage = null;
                if (CurrentImageInstance != null)
                {
                    CurrentImageInstance = null;
                }
            }
            catch
            {
            }
        }

        #region communcation with outside
        /// <summary>
        /// The setter is private, so only Play, Pause, Stop and the teardown methods change the
        /// state, and each change is announced.
        /// </summary>
        public PlayButtonStatus Status
        {
            get { return _Status; }
            private set
            {
                try
                {
                    _Status = value;
                    // The new status is passed as the sender, boxed, with null event args.
                    // Exceptions thrown by a handler are swallowed here.
                    if (OnPlayButtonStatusChange != null)
                    {
                        OnPlayButtonStatusChange(value, null);
                    }
                }
                catch
                {
                }
            }
        }

        public List<String> ImageFileList
        {
            get { return _myImageFileList; }
            set { _myImageFileList = value; }
        }

        /// <summary>
        /// OnFullScreen fires only on a real change, with the new bool as the sender. Setting the
        /// same value twice raises it once.
        /// </summary>
        public Boolean IsFullScreen
        {
            get { return _IsFullScreen; }
            set
            {
                if (value != _IsFullScreen)
                {
                    _IsFullScreen = value;
                    if (OnFullScreen != null)
                    {
                        OnFullScreen(_IsFullScreen, null);
                    }
                }
            }
        }

        public ImageElement CurrentImgOnShow
        {
            get
            {
                return _currentImgOnShow;
            }
            set
            {
                _currentImgOnShow = value;
            }
        }

        public List<ImageElement> NextThreeLoadingImage
        {
            get
            {
                return _nextThreeLoadingImage;
            }
            set
            {
                _nextThreeLoadingImage = value;
            }
        }

        #endregion events

        public event EventHandler OnFullScreen;

        public event EventHandler OnCurrentOnShowImgStatusChange;

        public event EventHandler OnPlayButtonStatusChange;

        public event EventHandler OnSlideShowCloseRequest;

        public event EventHandler OnReachendLastImage;

        public event EventHandler OnShowLoadingImg;

        /// <summary>
        /// Each tick moves forward exactly like Next, but leaves Status alone. At a non-repeating
        /// end ShowNextImage returns early, and the timer keeps ticking without effect until it is
        /// paused or stopped.
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                ShowNextImage(Direction.Next);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Forwards factory results to OnCurrentOnShowImgStatusChange. Results for any element
        /// other than CurrentImgOnShow are dropped, so a late load for an image the user has
        /// already left cannot replace the display.
        /// </summary>
        private void _myImageFactory_OnImageProduceTaskCompleted(object sender, EventArgs e)
        {
            try
            {
                ImageCompletedEventArgs myImageCompletedEventArgs = e as ImageCompletedEventArgs;
                ImageElement ele = myImageCompletedEventArgs.ResultImage;
                ProduceTaskResultStatus status = myImageCompletedEventArgs.TaskStatus;

                if (ele == CurrentImgOnShow)
                {
                    switch (status)
                    {
                        // A task that is still loading produces no event. Buffered, successful and
                        // preview results all pass the element's image with both flags false.
                        case ProduceTaskResultStatus.TASK_IMAGELOADING:
                            break;
                        case ProduceTaskResultStatus.TASK_IMGINBUFFER:
                        case ProduceTaskResultStatus.TASK_SUCCESSFUL:
                            OnShowImgStatusChangeEventArgs ImgStatusChangeSuccessArgs = new OnShowImgStatusChangeEventArgs(ele.Image, false, false);
                            if (OnCurrentOnShowImgStatusChange != null)
                            {
                                OnCurrentOnShowImgStatusChange(this, ImgStatusChangeSuccessArgs);
                            }
                            break;
                        case ProduceTaskResultStatus.TASK_PREVIEW:
                            OnShowImgStatusChangeEventArgs ImgStatusChangePreview = new OnShowImgStatusChangeEventArgs(ele.Image, false, false);
                            if (OnCurrentOnShowImgStatusChange != null)
                            {
                                OnCurrentOnShowImgStatusChange(this, ImgStatusChangePreview);
                            }
                            break;
                        // A failed load sends a null image with the second flag set, letting the
                        // listener show an error state instead of a picture.
                        case ProduceTaskResultStatus.TASK_FAILED:
                            OnShowImgStatusChangeEventArgs ImgStatusChangeArgs = new OnShowImgStatusChangeEventArgs(null, true, false);
                            if (OnCurrentOnShowImgStatusChange != null)
                            {
                                OnCurrentOnShowImgStatusChange(this, ImgStatusChangeArgs);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// return the next image index
        /// </summary>
        /// <param name="IsNext"></param>
        /// <returns></returns>
        private int GetIndex(Boolean IsNext, int currentIndex)
        {
            try
            {
                // Moves one step and wraps at both ends. With 5 files, next from 4 gives 0 and
                // previous from 0 gives 4. Any exception returns 0.
                if (IsNext)
                {
                    if (currentIndex == _myImageFileList.Count - 1)
                    {
                        return 0;
                    }
                    else
                    {
                        return currentIndex + 1;
                    }
                }
                else
                {
                    if (currentIndex == 0)
                    {
                        return _myImageFileList.Count - 1;
                    }
                    else
                    {
                        return currentIndex - 1;
                    }
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Pauses autoplay before stepping back one image.
        /// </summary>
        public void Backward()
        {
            if (_Status != PlayButtonStatus.Pause)
            {
                Pause();
            }
            ShowNextImage(Direction.Previous);
            // After the step, the current instance is pointed at the first slot of the forward
            // ring. That slot was reloaded with the path at the new CurrentIndex, while the
            // backward slot that was drawn has been given another path.
            if (lstDirectionNextImageInstance != null && lstDirectionNextImageInstance.Count > 0)
            {
                _currentImageInstance = lstDirectionNextImageInstance[0];
            }
        }

        /// <summary>
        /// Pauses autoplay, then steps forward through the same ShowNextImage path that the timer
        /// uses.
        /// </summary>
        public void Next()
        {
            if (_Status != PlayButtonStatus.Pause)
            {
                Pause();
            }
            ShowNextImage(Direction.Next);
        }

        /// <summary>
        /// Reports whether a step in the given direction would cross an end of
        /// lstCurrentImageFullPathList, and whether repeat is on. It reads the CurrentIndex field
        /// rather than the currentIndex argument; every caller passes that field anyway. With 5
        /// paths, a Next step at index 4 gives REACH_END_REPEAT when repeat is on and
        /// REACH_END_NOT_REPEAT when it is off.
        /// </summary>
        private ListEndCheckStatus CheckRepeat(int currentIndex, Direction direction)
        {
            ListEndCheckStatus myListEndCheckStatus = ListEndCheckStatus.NOT_REACH_END;

            try
            {
                if (direction == Direction.Next)
                {
                    if (CurrentIndex == lstCurrentImageFullPathList.Count - 1)
                    {
                        if (DataPool.AppConfigData.SlideShowRepeat == true)
                        {
                            myListEndCheckStatus = ListEndCheckStatus.REACH_END_REPEAT;
                        }
                        else
                        {
                            myListEndCheckStatus = ListEndCheckStatus.REACH_END_NOT_REPEAT;
                        }
                    }
                }
                else
                {
                    if (CurrentIndex == 0)
                    {
                        if (DataPool.AppConfigData.SlideShowRepeat == true)
                        {
                            myListEndCheckStatus = ListEndCheckStatus.REACH_END_REPEAT;
                        }
                        else
                        {
                            myListEndCheckStatus = ListEndCheckStatus.REACH_END_NOT_REPEAT;
                        }
                    }
                }
                return myListEndCheckStatus;
            }
            catch
            {
                return myListEndCheckStatus;
            }
        }

        /// <summary>
        /// Same end check for the factory path, based on _currentImgOnShowIndex and
        /// _myImageFileList. It returns NOT_REACH_END on any exception.
        /// </summary>
        private ListEndCheckStatus CheckRepeat(int currentIndex, Boolean isNext)
        {
            ListEndCheckStatus myListEndCheckStatus = ListEndCheckStatus.NOT_REACH_END;

            try
            {
                if (isNext)
                {
                    if (_currentImgOnShowIndex == _myImageFileList.Count - 1)
                    {
                        if (DataPool.AppConfigData.SlideShowRepeat == true)
                        {
                            myListEndCheckStatus = ListEndCheckStatus.REACH_END_REPEAT;
                        }
                        else
                        {
                            myListEndCheckStatus = ListEndCheckStatus.REACH_END_NOT_REPEAT;
                        }
                    }
                }
                else
                {
                    if (_currentImgOnShowIndex == 0)
                    {
                        if (DataPool.AppConfigData.SlideShowRepeat == true)
                        {
                            myListEndCheckStatus = ListEndCheckStatus.REACH_END_REPEAT;
                        }
                        else
                        {
                            myListEndCheckStatus = ListEndCheckStatus.REACH_END_NOT_REPEAT;
                        }
                    }
                }
            }
            catch
            {
            }
            return myListEndCheckStatus;
        }

        /// <summary>
        /// Factory-path step. It computes the wrapped target index, builds an element for that
        /// file, and commits the new index and CurrentImgOnShow only if the factory accepts the
        /// element.
        /// </summary>
        private void ClickHandler(Boolean isNext)
        {
            try
            {
                _myClickLock.WaitOne();

                int nextIndex = this.GetIndex(isNext, _currentImgOnShowIndex);
                String nextFilePath = _myImageFileList[nextIndex];

                ImageElement tempImage = new ImageElement(nextFilePath);

                // The end check uses the position before the step. Stepping forward from the last
                // file is therefore caught here even though GetIndex has already wrapped nextIndex
                // to 0.
                ListEndCheckStatus cheStatus = this.CheckRepeat(_currentImgOnShowIndex, isNext);
                switch (cheStatus)
                {
                    // At an end without repeat, the unused element is disposed, playback pauses
                    // and OnReachendLastImage is raised with null sender and args.
                    case ListEndCheckStatus.REACH_END_NOT_REPEAT:
                        {
                            tempImage.Dispose();
                            Pause();
                            if (OnReachendLastImage != null)
                            {
                                OnReachendLastImage(null, null);
                            }
                            break;
                        }
                    case ListEndCheckStatus.NOT_REACH_END:
                    case ListEndCheckStatus.REACH_END_REPEAT:
                        {
                            // The end status is passed to the factory as an int. When the factory
                            // declines, the temporary element is disposed and the index stays
                            // unchanged.
                            if (_myImageFactory.PrePareImageElement(isNext, CurrentImgOnShow, ref tempImage, (int)cheStatus))
                            {
                                _currentImgOnShowIndex = nextIndex;
                                CurrentImgOnShow = tempImage;

                                _myImageFactory.AssignTask(tempImage);
                            }
                            else
                            {
                                tempImage.Dispose();
                            }
                            break;
                        }
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// current slideshow status
        /// </summary>
        private SlideShowImageInstance _currentImageInstance;
        /// <summary>
        /// The buffered instance that is currently drawn. It is always a slot of one of the two
        /// rings, so reloading that slot changes what this property refers to.
        /// </summary>
        public SlideShowImageInstance CurrentImageInstance
        {
            get { return _currentImageInstance; }
            set { _currentImageInstance = value; }
        }

        /// <summary>
        /// first load
        /// </summary>
        /// <param name="sourceFileList"></param>
        /// <param name="CurrentImgFilePath"></param>
        /// <param name="isDoubleClicked"></param>
        public void FirstStartInit(List<string> sourceFileList, string CurrentImgFilePath, bool isDoubleClicked)
        {
            // The caller's list object itself is kept, so Delete's RemoveAt also shortens the
            // caller's list.
            try
            {
                // The loading text is set on the control first, so it shows until an image has
                // been drawn.
                SildeShowControl.Instance.strText = LocalizationWrapper.GetLocalizationText("URDRIVE_SLIDESHOW_LOADING") + "...";

                _currentImgOnShow = new ImageElement(CurrentImgFilePath);

                lstCurrentImageFullPathList = sourceFileList;
                // The index is set one below the chosen image because
                // ShowNextImage(Direction.Next) advances it by one before showing. For image 4
                // this stores 3. The lookup ignores letter case, as the drive does; the paths keep
                // the drive's case, which a case-sensitive drive needs to open them.
                CurrentIndex = lstCurrentImageFullPathList.FindIndex(p => string.Equals(p, CurrentImgFilePath, StringComparison.OrdinalIgnoreCase)) - 1;

                ShowNextImage(Direction.Next);

                // A double click shows the chosen image with the timer stopped. Otherwise autoplay
                // starts, with the first advance one Interval later.
                if (isDoubleClicked == true)
                {
                    Stop();
                }
                else
                {
                    Play();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// get clone image and show
        /// </summary>
        /// <param name="direction"></param>
        private void ShowNextImage(Direction direction)
        {
            // Shows the neighbour in the given direction. The rings are rotated and the current
            // slot is chosen, its bitmap is drawn at once if it is ready, and otherwise drawing is
            // left to currentImageInstance_GeneratedCompleted. Any exception is swallowed.
            try
            {
                ListEndCheckStatus cheStatus = this.CheckRepeat(CurrentIndex, direction);
                // At an end without repeat, CurrentIndex is always either the last or the first
                // index, so the method returns without drawing. That early return also skips
                // ReleaseMemory.
                if (cheStatus == ListEndCheckStatus.REACH_END_NOT_REPEAT)
                {
                    if (CurrentIndex == lstCurrentImageFullPathList.Count - 1)
                    {
                        return;
                    }
                    else if (CurrentIndex == 0)
                    {
                        return;
                    }
                }
                else
                {
                    Boolean isPrevious = false;
                    // Going forward, the rings rotate first, which advances CurrentIndex, and then
                    // slot 0 of the forward ring, holding the new CurrentIndex, is shown.
                    if (direction == Direction.Next)
                    {
                        GenerateNextThreeImages(direction);
                        if (lstDirectionNextImageInstance.Count > 0)
                        {
                            _currentImageInstance = lstDirectionNextImageInstance[0];
                        }
                    }
                    else
                    {
                        // Going back, slot 0 of the backward ring already holds CurrentIndex-1 and
                        // is shown before any rotation. Rotating would reload that same slot with
                        // another path, so rotation waits until after drawing.
                        if (lstDirectionPreviousImageInstance.Count > 0)
                        {
                            _currentImageInstance = lstDirectionPreviousImageInstance[0];
                        }
                        isPrevious = true;
                    }

                    if (_currentImageInstance != null)
                    {
                        _currentImageInstance.IsActiveImage = true;
                        Boolean isNeedDraw = false;
                        // When the slot's bitmap is already loaded it is drawn now and needDraw is
                        // cleared. When it is not, needDraw is set and the completion handler
                        // draws later.
                        if (_currentImageInstance.Backimage != null)
                        {
                            SildeShowControl.Instance.needDraw = false;

                            Image tmpImage = (Image)_currentImageInstance.Backimage.Clone();

                            // Images smaller than the control in both dimensions are centred at
                            // their own size. All others are scaled to fit by Thumbnail. For
                            // example, 1024x768 on an 800x600 control becomes 800x600.
                            if ((tmpImage.Width < SildeShowControl.Instance.Width) && (tmpImage.Height < SildeShowControl.Instance.Height))
                            {
                                SildeShowControl.Instance.BackgroundImage = tmpImage;
                                SildeShowControl.Instance.BackgroundImageLayout = ImageLayout.Center;
                            }
                            else
                            {
                                Image thumb = Thumbnail(tmpImage);
                                // The control gets its own clone, so the thumbnail and the first
                                // copy can both be disposed right away. In the centred branch the
                                // clone is handed to the control directly and is not disposed.
                                SildeShowControl.Instance.BackgroundImage = (Image)thumb.Clone();
                                thumb.Dispose();
                                tmpImage.Dispose();
                            }

                            // CurrentImgOnShow is rebuilt from the shown slot, so Delete and
                            // Rotation act on the file actually on screen.
                            _currentImgOnShow = new ImageElement(_currentImageInstance.FullPath);
                            _currentImgOnShow.Image = (Image)_currentImageInstance.Backimage.Clone();
                        }
                        else
                        {
                            SildeShowControl.Instance.needDraw = true;
                            isNeedDraw = true;
                        }

                        // Removing the handler before adding it keeps one subscription per
                        // instance, even though the same slot objects are shown again and again as
                        // the rings rotate.
                        _currentImageInstance.GeneratedCompleted -= new EventHandler(currentImageInstance_GeneratedCompleted);
                        _currentImageInstance.GeneratedCompleted += new EventHandler(currentImageInstance_GeneratedCompleted);

                        // This is the deferred backward rotation: CurrentIndex drops by one and
                        // both rings shift, after the image has been cloned to the control.
                        if (isPrevious == true)
                        {
                            GenerateNextThreeImages(direction);
                            isPrevious = false;
                        }

                        SildeShowControl.Instance.needDraw = isNeedDraw;
                    }
                    else
                    {
                        SildeShowControl.Instance.needDraw = true;
                    }
                }
            }
            catch
            {
            }
            AppCommon.ReleaseMemory();
        }

        /// <summary>
        /// Slots built only when the backward ring is filled for a list of one or two paths.
        /// </summary>
        SlideShowImageInstance slideShowPreviousInstance1 = null;
        SlideShowImageInstance slideShowPreviousInstance2 = null;
        SlideShowImageInstance slideShowPreviousInstance3 = null;

        /// <summary>
        /// generate 3 picture object
        /// </summary>
        /// <param name="direction"></param>
        public void GenerateNextThreeImages(Direction direction)
        {
            // Moves CurrentIndex one step with wrap-around, then shifts both rings. Going forward
            // it updates the forward ring first; going back it updates the backward ring first.
            try
            {
                if (direction == Direction.Next)
                {
                    CurrentIndex++;

                    // With 4 paths, index 3 advances to 4 and wraps to 0.
                    if (CurrentIndex >= lstCurrentImageFullPathList.Count)
                    {
                        CurrentIndex = CurrentIndex % lstCurrentImageFullPathList.Count;
                    }

                    GenerateForwardThreeImages(direction);

                    GeneratePreviousThreeImages(direction);
                }
                else
                {
                    CurrentIndex--;

                    // Going back from 0 wraps to the last index.
                    if (CurrentIndex < 0)
                    {
                        CurrentIndex = lstCurrentImageFullPathList.Count - 1;
                    }

                    GeneratePreviousThreeImages(direction);

                    GenerateForwardThreeImages(direction);
                }
            }
            catch
            {
            }
        }

        private int inddd;
        /// <summary>
        /// Keeps the forward ring holding the paths at CurrentIndex, CurrentIndex+1 and
        /// CurrentIndex+2, wrapped. With 5 paths and CurrentIndex 4 that is 4, 0 and 1.
        /// </summary>
        private void GenerateForwardThreeImages(Direction direction)
        {
            try
            {
                int indexFirst = -1, indexSecond = -1, indexThird = -1;

                // Empty ring: it is filled with three new slots. With fewer than three paths,
                // indices wrap and repeat, so 2 paths at index 1 give 1, 0 and 1.
                if (lstDirectionNextImageInstance.Count <= 0)
                {
                    indexFirst = PrepareNextIndex(Direction.Next, CurrentIndex);
                    if (lstCurrentImageFullPathList.Count > indexFirst)
                        lstDirectionNextImageInstance.Add(new SlideShowImageInstance(lstCurrentImageFullPathList[indexFirst]));
                    indexSecond = PrepareNextIndex(Direction.Next, CurrentIndex + 1);
                    if (lstCurrentImageFullPathList.Count > indexSecond)
                        lstDirectionNextImageInstance.Add(new SlideShowImageInstance(lstCurrentImageFullPathList[indexSecond]));
                    indexThird = PrepareNextIndex(Direction.Next, CurrentIndex + 2);
                    if (lstCurrentImageFullPathList.Count > indexThird)
                        lstDirectionNextImageInstance.Add(new SlideShowImageInstance(lstCurrentImageFullPathList[indexThird]));
                }
                else if (lstDirectionNextImageInstance.Count > 0)
                {
                    SlideShowImageInstance tmpNextInstance = null;
                    // Moving forward, the old head (the image just left) is reloaded with
                    // CurrentIndex+2 and moved to the tail. Only one file is reloaded per step.
                    if (direction == Direction.Next)
                    {
                        //get the first one object
                        tmpNextInstance = lstDirectionNextImageInstance[0];
                        tmpNextInstance.Reload(lstCurrentImageFullPathList[PrepareNextIndex(Direction.Next, CurrentIndex + 2)]);
                        //move to the end
                        lstDirectionNextImageInstance.Add(tmpNextInstance);
                        //remove the first one object from SlideShowImageInstance
                        lstDirectionNextImageInstance.RemoveAt(0);
                    }
                    else
                    {
                        //get the last one object
                        tmpNextInstance = lstDirectionNextImageInstance[lstDirectionNextImageInstance.Count - 1];
                        // Moving back, the tail is reloaded with the new CurrentIndex and becomes
                        // the head. The ring again starts at the image on show.
                        tmpNextInstance.Reload(lstCurrentImageFullPathList[PrepareNextIndex(Direction.Next, CurrentIndex)]);
                        //move to the first
                        lstDirectionNextImageInstance.Insert(0, tmpNextInstance);
                        //remove the last one object from SlideShowImageInstance
                        lstDirectionNextImageInstance.RemoveAt(lstDirectionNextImageInstance.Count - 1);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps the backward ring holding CurrentIndex-1, CurrentIndex-2 and CurrentIndex-3,
        /// wrapped. With 5 paths and CurrentIndex 1 that is 0, 4 and 3.
        /// </summary>
        private void GeneratePreviousThreeImages(Direction direction)
        {
            try
            {
                int indexFirst = -1, indexSecond = -1, indexThird = -1;
                if (lstDirectionPreviousImageInstance.Count <= 0)
                {
                    int localIndex = -1;
                    // Before the first step CurrentIndex can be negative, and the fill then counts
                    // back from 0.
                    if (CurrentIndex < 0)
                    {
                        localIndex = 0;
                    }
                    else
                    {
                        localIndex = CurrentIndex;
                    }


                    // Lists of one or two paths get one or two slots. This keeps every offset at
                    // or above minus the list count, the range PrepareNextIndex can map back into
                    // the list. With 2 paths and index 0, offsets -1 and -2 map to 1 and 0.
                    if (lstCurrentImageFullPathList.Count == 1)
                    {
                        slideShowPreviousInstance1 = new SlideShowImageInstance(lstCurrentImageFullPathList[PrepareNextIndex(Direction.Previous, localIndex - 1)]);
                        if (!lstDirectionPreviousImageInstance.Contains(slideShowPreviousInstance1))
                        {
                            lstDirectionPreviousImageInstance.Add(slideShowPreviousInstance1);
                        }
                    }
                    else if (lstCurrentImageFullPathList.Count == 2)
                    {
                        //index onlywrite two
                        slideShowPreviousInstance1 = new SlideShowImageInstance(lstCurrentImageFullPathList[PrepareNextIndex(Direction.Previous, localIndex - 1)]);
                        slideShowPreviousInstance2 = new SlideShowImageInstance(lstCurrentImageFullPathList[PrepareNextIndex(Direction.Previous, localIndex - 2)]);
                        if (!lstDirectionPreviousImageInstance.Contains(slideShowPreviousInstance1))
                        {
                            lstDirectionPreviousImageInstance.Add(slideShowPreviousInstance1);
                        }
                        if (!lstDirectionPreviousImageInstance.Contains(slideShowPreviousInstance2))
                        {
                            lstDirectionPreviousImageInstance.Add(slideShowPreviousInstance2);
                        }
                    }
                    else
                    {
                        // Three or more paths: three slots behind the current index. With 3 paths
                        // and index 0, offsets -1, -2 and -3 map to 2, 1 and 0.
                        indexFirst = PrepareNextIndex(Direction.Previous, localIndex - 1);
                        if (lstCurrentImageFullPathList.Count > indexFirst)
                            lstDirectionPreviousImageInstance.Add(new SlideShowImageInstance(lstCurrentImageFullPathList[indexFirst]));
                        indexSecond = PrepareNextIndex(Direction.Previous, localIndex - 2);
                        if (lstCurrentImageFullPathList.Count > indexSecond)
                            lstDirectionPreviousImageInstance.Add(new SlideShowImageInstance(lstCurrentImageFullPathList[indexSecond]));
                        indexThird = PrepareNextIndex(Direction.Previous, localIndex - 3);
                        if (lstCurrentImageFullPathList.Count > indexThird)
                            lstDirectionPreviousImageInstance.Add(new SlideShowImageInstance(lstCurrentImageFullPathList[indexThird]));
                    }
                }
                else if (lstDirectionPreviousImageInstance.Count > 0)
                {
                    int localIndex = -1;
                    if (CurrentIndex < 0)
                    {
                        localIndex = lstCurrentImageFullPathList.Count - 1;
                    }
                    else
                    {
                        localIndex = CurrentIndex;
                    }

                    SlideShowImageInstance tmpPreviousInstance = null;
                    // Moving forward, the tail slot is reloaded with CurrentIndex-1 and moved to
                    // the head.
                    if (direction == Direction.Next)
                    {
                        //get the last one object
                        tmpPreviousInstance = lstDirectionPreviousImageInstance[lstDirectionPreviousImageInstance.Count - 1];
                        tmpPreviousInstance.Reload(lstCurrentImageFullPathList[PrepareNextIndex(Direction.Previous, localIndex - 1)]);
                        //move to the frist
                        lstDirectionPreviousImageInstance.Insert(0, tmpPreviousInstance);
                        //remove the last one object from SlideShowImageInstance
                        lstDirectionPreviousImageInstance.RemoveAt(lstDirectionPreviousImageInstance.Count - 1);
                    }
                    else
                    {
                        //get the first one object
                        tmpPreviousInstance = lstDirectionPreviousImageInstance[0];

                        if (lstCurrentImageFullPathList.Count == 1)
                        {
                            tmpPreviousInstance.Reload(lstCurrentImageFullPathList[PrepareNextIndex(Direction.Previous, localIndex)]);
                            lstDirectionPreviousImageInstance.Add(tmpPreviousInstance);
                        }
                        else if (lstCurrentImageFullPathList.Count == 2)
                        {
                            //index onlywrite two
                            tmpPreviousInstance.Reload(lstCurrentImageFullPathList[PrepareNextIndex(Direction.Previous, localIndex - 2)]);
                        }
                        else
                        {
                            // Moving back with three or more paths, the old head (the image just
                            // drawn) is reloaded with CurrentIndex-3 and moved to the tail, so the
                            // head is again CurrentIndex-1.
                            tmpPreviousInstance.Reload(lstCurrentImageFullPathList[PrepareNextIndex(Direction.Previous, localIndex - 3)]);
                        }
                        lstDirectionPreviousImageInstance.Add(tmpPreviousInstance);
                        lstDirectionPreviousImageInstance.RemoveAt(0);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Wraps an index into the path list. Values at or above the count are reduced modulo the
        /// count, so 7 with 5 paths gives 2. A negative value is added to the count, so -2 with 5
        /// paths gives 3. That mapping stays in range only down to minus the count.
        /// </summary>
        private int PrepareNextIndex(Direction direction, int index)
        {
            if (index >= lstCurrentImageFullPathList.Count)
            {
                index = index % lstCurrentImageFullPathList.Count;
            }
            else if (index < 0)
            {
                index = lstCurrentImageFullPathList.Count - Math.Abs(index);
            }
            return index;
        }

        /// <summary>
        /// Forward ring. After each step its head is the path at CurrentIndex, followed by the next
        /// two.
        /// </summary>
        public List<SlideShowImageInstance> lstDirectionNextImageInstance = new List<SlideShowImageInstance>();
        /// <summary>
        /// Backward ring. After each step its head is the path at CurrentIndex-1, followed by the
        /// two before it.
        /// </summary>
        public List<SlideShowImageInstance> lstDirectionPreviousImageInstance = new List<SlideShowImageInstance>();

        /// <summary>
        /// Paths for the timer and button path. They are set by FirstStartInit and shortened by
        /// Delete.
        /// </summary>
        private List<String> lstCurrentImageFullPathList;
        /// <summary>
        /// Position of the drawn image in lstCurrentImageFullPathList. It is -1 before the first
        /// show and after Dispose, and ShowNextImage advances it before drawing.
        /// </summary>
        private int CurrentIndex = -1;

        /// <summary>
        /// Runs when a ring slot finishes loading its bitmap and draws it using the same
        /// centre-or-fit rule as ShowNextImage. It clears needDraw because an image is now on the
        /// control.
        /// </summary>
        private void currentImageInstance_GeneratedCompleted(object sender, EventArgs e)
        {
            try
            {
                SildeShowControl.Instance.needDraw = false;

                Image tmpImage = (Image)((SlideShowImageInstance)sender).Backimage.Clone();

                if ((tmpImage.Width < SildeShowControl.Instance.Width) && (tmpImage.Height < SildeShowControl.Instance.Height))
                {
                    SildeShowControl.Instance.BackgroundImage = tmpImage;
                    SildeShowControl.Instance.BackgroundImageLayout = ImageLayout.Center;
                }
                else
                {
                    Image thumb = Thumbnail(tmpImage);
                    SildeShowControl.Instance.BackgroundImage = (Image)thumb.Clone();
                    thumb.Dispose();
                    tmpImage.Dispose();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stops the timer and marks the state as paused. Next, Backward and Rotation call this
        /// whenever the state is anything other than Pause.
        /// </summary>
        public void Pause()
        {
            Status = PlayButtonStatus.Pause;
            Timer.Stop();
        }

        /// <summary>
        /// Restarts the timer from a full Interval. Elapsed runs on the control's thread because of
        /// the SynchronizingObject.
        /// </summary>
        public void Play()
        {
            Status = PlayButtonStatus.Play;
            Timer.SynchronizingObject = SildeShowControl.Instance;
            Timer.Start();
        }

        /// <summary>
        /// Stops the timer. FirstStartInit uses this for a double click, so the chosen image stays
        /// on screen.
        /// </summary>
        public void Stop()
        {
            Status = PlayButtonStatus.Stop;
            Timer.Stop();
        }

        /// <summary>
        /// rotation command
        /// </summary>
        public void Rotation()
        {
            // Rotation always pauses autoplay first.
            if (_Status != PlayButtonStatus.Pause)
            {
                Pause();
            }

            try
            {
                // With nothing on show yet, this only creates the element for CurrentIndex, and
                // nothing is rotated on this call.
                if (_currentImgOnShow == null)
                {
                    _currentImgOnShow = new ImageElement(lstCurrentImageFullPathList[CurrentIndex]);
                }
                else if (_currentImgOnShow.RotateMySelf())
                {
                    // The image sent out is fitted from the current ring slot's bitmap, not from
                    // the rotated element. The third flag is set to mark a rotation.
                    Image img = Thumbnail(_currentImageInstance.Backimage);
                    OnShowImgStatusChangeEventArgs rotatedArgs = new OnShowImgStatusChangeEventArgs(img, false, true);
                    if (OnCurrentOnShowImgStatusChange != null)
                    {
                        OnCurrentOnShowImgStatusChange(this, rotatedArgs);
                    }
                    // In full screen a rotation also clears the public control status flag.
                    if (_IsFullScreen)
                    {
                        CurrentSlodeShowControlStatus = false;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// delete command
        /// </summary>
        public void Delete(Boolean isNeedPlay)
        {
            // Deletes the file on show, then moves to the image that follows it in the list. Any
            // exception is swallowed.
            try
            {
                if (File.Exists(_currentImgOnShow.SourceFilePath))
                {
                    File.Delete(_currentImgOnShow.SourceFilePath);
                }
                else
                {
                    // If the file is already gone a close request is raised, but the method still
                    // goes on to remove the entry from the list.
                    OnSlideShowCloseRequest(this, new EventArgs());
                }

                // Deleting the last remaining image closes the show instead of stepping.
                if (lstCurrentImageFullPathList != null && _currentImgOnShow != null && lstCurrentImageFullPathList.Count == 1)
                {
                    OnSlideShowCloseRequest(this, new EventArgs());
                    return;
                }

                // At the first or last index with repeat off, repeat is switched on in the shared
                // config and is not switched back here. Example with 5 paths at index 4: after
                // removal and the step back below, CurrentIndex is 3, which equals the last index
                // of the 4 left, so without repeat ShowNextImage would return without drawing.
                if (DataPool.AppConfigData.SlideShowRepeat == false)
                {
                    if (CurrentIndex == 0)
                    {
                        DataPool.AppConfigData.SlideShowRepeat = true;
                    }
                    else if (CurrentIndex == lstCurrentImageFullPathList.Count - 1)
                    {
                        DataPool.AppConfigData.SlideShowRepeat = true;
                    }
                }
                // Removing the entry and then stepping CurrentIndex back lets the forward step
                // land on the entry that moved into the freed slot. With a, b, c, d at index 2,
                // deleting c leaves index 1, and the step shows d.
                lstCurrentImageFullPathList.RemoveAt(CurrentIndex);
                CurrentIndex--;
                ShowNextImage(Direction.Next);
                if (isNeedPlay)
                {
                    Play();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// time setting
        /// </summary>
        /// <param name="time"></param>
        public void TimeSetting(int time)
        {
            // Applies a new interval given in seconds and always ends in the Play state, whatever
            // the state was before.
            try
            {
                Pause();
                // Converts seconds to milliseconds, so 5 becomes 5000. No 3000 ms floor is applied
                // here.
                Interval = time * 1000;
                DataPool.AppConfigData.SildeShowTimerInterval = Interval;
                Timer.Interval = Interval;
                Play();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 计算变换后图片的大小
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public Image Thumbnail(Image image)
        {
            // Returns a new bitmap that fits the image inside the control while keeping its aspect
            // ratio, on a black background. The caller owns the result. It returns null on any
            // exception, for example when a computed size is zero.
            try
            {
                int W = SildeShowControl.Instance.Width;
                int H = SildeShowControl.Instance.Height;

                double newWidth = 0, newHeight = 0;
                double w = Convert.ToDouble(W);
                double h = Convert.ToDouble(H);
                double tWidth = Convert.ToDouble(image.Width);
                double tHeight = Convert.ToDouble(image.Height);

                // An image smaller than the control in both directions is copied at its own size.
                if (tWidth < w && tHeight < h)//texture pic less then min w or min h
                {
                    newWidth = tWidth;
                    newHeight = tHeight;
                }
                else if (tWidth / tHeight > w / h)//texture pic needs to be shrinked
                {
                    // An image wider in proportion than the control is fitted to the control's
                    // width. On an 800x600 control, 1600x900 becomes 800x450.
                    newWidth = W;
                    newHeight = newWidth * tHeight / tWidth;
                }
                else
                {
                    // Otherwise the image is fitted to the control's height. On an 800x600
                    // control, 900x1200 becomes 450x600.
                    newHeight = H;
                    newWidth = newHeight * tWidth / tHeight;
                }

                // Convert.ToInt32 rounds to the nearest whole pixel, so 428.57 becomes 429.
                Size newImgSize = new Size(Convert.ToInt32(newWidth), Convert.ToInt32(newHeight));
                Image scaled = new Bitmap(newImgSize.Width, newImgSize.Height);
                Graphics g = Graphics.FromImage(scaled);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                // The black fill is what shows through any transparent areas of the source image.
                g.Clear(Color.Black);
                g.DrawImage(image, new Rectangle(0, 0, scaled.Width, scaled.Height), new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
                g.Dispose();

                return scaled;
            }
            catch
            {
                return null;
            }
        }
    }
}
