namespace urDrive.WindowsFormsControlLibrary.SildeShow
{
    /// <summary>
    /// report task status in indor retrieve thread
    /// </summary>
    public enum ProduceTaskResultStatus
    {
        /// <summary>
        /// Result codes sent from the image retrieve thread. The numeric order follows the
        /// declaration order.
        /// </summary>
        TASK_FAILED,            // task failed ,imidiately stop this task and report to up member
        TASK_IMGINBUFFER,       // the image in buffer, end load 
        TASK_PREVIEW,           // update the preview image
        TASK_SHOWLOADING,       // start loding image, the foreground will show the loading image
        TASK_SUCCESSFUL,        // task finish successfully ,end load
        TASK_IMAGELOADING,       // image is loading, but it is not the first time to laod.because ,the 
                                // first time only load a small image to update preview image.
        TASK_INIMAGEBUFFER,  //check buffered image
        /// <summary>
        /// The image is taken from the buffer rather than loaded again.
        /// </summary>
        TASK_READIMAGEFROMBUFFER
    }
}
