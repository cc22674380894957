/*
 * Pairs a playlist view source with the item in it that should play; either field may be null.
 */
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
    public class MusicPlaybackRequiredInput
    {
        public ViewSourceBase Playlist;
        public ViewItemBase ItemToPlay;

        public MusicPlaybackRequiredInput(ViewSourceBase playlist, ViewItemBase itemToPlay)
        {
            Playlist = playlist;
            ItemToPlay = itemToPlay;
        }
    }
}
