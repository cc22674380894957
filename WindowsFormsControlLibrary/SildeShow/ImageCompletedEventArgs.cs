using System;

namespace urDrive.WindowsFormsControlLibrary.SildeShow
{
    // once the thread has finished its work ,teh result is sent by this object
    public class ImageCompletedEventArgs : EventArgs
    {
        public ImageCompletedEventArgs(ImageElement imageElement, ProduceTaskResultStatus status)
        {
            ResultImage=imageElement;
            TaskStatus=status;
        }
        public ImageElement ResultImage;
        public ProduceTaskResultStatus TaskStatus;
    }
}
