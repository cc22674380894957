/*
 * Holds a playlist's name and index, which are null and 0 until set.
 */
namespace urDrive.Utility
{
    public class PlayListItem
    {

        public PlayListItem()
        {
        }
        public string PlayListName
        {
            get;
            set;
        }
        public int PlayListIndex
        {
            get;
            set;
        }
    }

}
