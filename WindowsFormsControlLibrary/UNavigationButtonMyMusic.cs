/*
 * Defines the My Music navigation button: a resource bitmap, a 60 by 90 size, layout constants,
 * the module name from the shared variable pool and a one-pixel-column outline. It also supports
 * drag-enter, with Constants.strurDriveMyMusicFullPath as the destination. The constructor only
 * tags the button with AppPanel.MYMUSIC.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;

namespace urDrive.WindowsFormsControlLibrary
{
    using urDrive.Utility;

    public class UNavigationButtonMyMusic : UNavigationButtonBase
    {

        public UNavigationButtonMyMusic()
            : base()
        {
            NavigationItem = urDrive.Utility.AppPanel.MYMUSIC;
        }

        /// <summary>
        /// The value 1 lies between the 0 of My Files and the 6 of My Pictures.
        /// </summary>
        public override int GetVerticalAdjustmentForPopup()
        {
            return 1;
        }
        
        
        protected override void InitButtonBitmapAndSize()
        {
            this.BackgroundImage = Properties.Resources.NavigationButton_MyMusic;
            this.Width = GetBackgroundWidth();
            this.Height = GetBackgrounHeight();
        }

        protected override String GetDestFullPath()
        {
            return Constants.strurDriveMyMusicFullPath;
        }

        protected override bool AllowDragEnter()
        {
            return true;
        }



        protected override String GetName()
        {
            return AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYMUSIC;
        }

        protected override int GetBackgroundWidth()
        {
            return 60;
        }
        protected override int GetBackgrounHeight()
        {
            return 90;
        }

        /// <summary>
        /// The outline's lowest filled row is 32 (column 15 starts at row 21 and spans 12 rows), so
        /// 35 sits three rows below it.
        /// </summary>
        protected override int GetImageLowestYCoordinate()
        {
            return 35;
        }

        protected override int GetHilightHeightWhenRaised()
        {
            return 9;
        }

        /// <summary>
        /// This override only forwards to the base implementation, so the text row is whatever
        /// UNavigationButtonBase returns. Removing the override would change nothing, but returning
        /// a constant here, as the other buttons do, would.
        /// </summary>
        protected override int GetTextAreaYCoordinate()
        {
            return base.GetTextAreaYCoordinate();
        }

        /// <summary>
        /// Rectangle(x, y, 1, h) fills column x from row y to y + h - 1. Columns 13 to 20 form a
        /// low block starting between rows 19 and 22, column 21 jumps up to start at row 3, and
        /// columns 24 to 43 start at row 0. The bottom edge varies between rows 30 and 32. Strips
        /// never overlap, so the default alternate fill keeps their union.
        /// </summary>
        protected override void InitButtonImageShape(System.Drawing.Drawing2D.GraphicsPath gp)
        {
            gp.AddRectangle(new Rectangle(13, 22, 1, 9));
            gp.AddRectangle(new Rectangle(14, 22, 1, 10));
            gp.AddRectangle(new Rectangle(15, 21, 1, 12));
            gp.AddRectangle(new Rectangle(16, 21, 1, 12));
            gp.AddRectangle(new Rectangle(17, 20, 1, 13));
            gp.AddRectangle(new Rectangle(18, 19, 1, 14));
            gp.AddRectangle(new Rectangle(19, 19, 1, 14));
            gp.AddRectangle(new Rectangle(20, 19, 1, 14));
            gp.AddRectangle(new Rectangle(21, 3, 1, 30));
            gp.AddRectangle(new Rectangle(22, 2, 1, 31));
            gp.AddRectangle(new Rectangle(23, 1, 1, 32));
            gp.AddRectangle(new Rectangle(24, 0, 1, 33));
            gp.AddRectangle(new Rectangle(25, 0, 1, 33));
            gp.AddRectangle(new Rectangle(26, 0, 1, 33));
            gp.AddRectangle(new Rectangle(27, 0, 1, 32));
            gp.AddRectangle(new Rectangle(28, 0, 1, 31));
            gp.AddRectangle(new Rectangle(29, 0, 1, 31));
            gp.AddRectangle(new Rectangle(30, 0, 1, 32));
            gp.AddRectangle(new Rectangle(31, 0, 1, 32));
            gp.AddRectangle(new Rectangle(32, 0, 1, 33));
            gp.AddRectangle(new Rectangle(33, 0, 1, 33));
            gp.AddRectangle(new Rectangle(34, 0, 1, 33));
            gp.AddRectangle(new Rectangle(35, 0, 1, 33));
            gp.AddRectangle(new Rectangle(36, 0, 1, 33));
            gp.AddRectangle(new Rectangle(37, 0, 1, 33));
            gp.AddRectangle(new Rectangle(38, 0, 1, 33));
            gp.AddRectangle(new Rectangle(39, 0, 1, 33));
            gp.AddRectangle(new Rectangle(40, 0, 1, 33));
            gp.AddRectangle(new Rectangle(41, 0, 1, 33));
            gp.AddRectangle(new Rectangle(42, 0, 1, 33));
            gp.AddRectangle(new Rectangle(43, 0, 1, 33));
            gp.AddRectangle(new Rectangle(44, 1, 1, 31));
            gp.AddRectangle(new Rectangle(45, 2, 1, 29));

        }


    }
}
