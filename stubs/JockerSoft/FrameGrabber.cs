// Stand-in for JockerSoft.Media.FrameGrabber, which grabs a frame of a video through DirectShow, a
// Windows renderer that can't be had here. It grabs nothing: a video keeps the default cover.
using System.Drawing;

namespace JockerSoft.Media
{
    public static class FrameGrabber
    {
        /// <summary>
        /// The frame at the given fraction of the video's length; null, as no renderer is here.
        /// </summary>
        public static Image GetFrameFromVideo(string videoFile, double percentagePosition)
        {
            return null;
        }
    }
}
