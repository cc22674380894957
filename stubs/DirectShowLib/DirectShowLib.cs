// Stand-in for the part of DirectShowLib that reads a video's length: a filter graph that renders
// the file and answers its duration. DirectShow is Windows only; here the graph reads the length
// from the file's own headers through TagLibSharp, and a file it can't read fails as RenderFile
// does.
using System;

namespace DirectShowLib
{
    public interface IGraphBuilder
    {
        int RenderFile(string lpcwstrFile, string lpcwstrPlayList);
    }

    public interface IMediaPosition
    {
        int get_Duration(out double pLength);
    }

    public class FilterGraph : IGraphBuilder, IMediaPosition
    {
        private double dDuration;

        public int RenderFile(string lpcwstrFile, string lpcwstrPlayList)
        {
            using (TagLib.File file = TagLib.File.Create(lpcwstrFile))
            {
                dDuration = file.Properties.Duration.TotalSeconds;
            }
            return 0;
        }

        public int get_Duration(out double pLength)
        {
            pLength = dDuration;
            return 0;
        }
    }
}
