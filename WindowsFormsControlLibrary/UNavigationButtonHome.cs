/*
 * Defines the home navigation button by filling the base class's override hooks with fixed values:
 * a resource bitmap, a 50 by 90 size, layout constants, the module name from the shared variable
 * pool, and an outline built from one-pixel columns. Unlike the MyFiles, MyMusic and MyPictures
 * buttons, it overrides neither AllowDragEnter, GetDestFullPath nor GetVerticalAdjustmentForPopup.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{

    public class UNavigationButtonHome : UNavigationButtonBase
    {
        public UNavigationButtonHome()
            : base()
        {
            // The base constructor has already run here, so base code that reads NavigationItem
            // during construction sees the value from before this assignment.
            NavigationItem = urDrive.Utility.AppPanel.HOME;
        }

        protected override void InitButtonBitmapAndSize()
        {
            // The size comes from the same getters the base class can call, so change
            // GetBackgroundWidth and GetBackgrounHeight rather than these lines.
            this.BackgroundImage = Properties.Resources.NavigationButton_Home;
            this.Width = GetBackgroundWidth();
            this.Height = GetBackgrounHeight();
        }

        protected override string GetName()
        {
            return AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_HOME;
        }

        protected override int GetBackgroundWidth()
        {
            return 50;
        }
        protected override int GetBackgrounHeight()
        {
            return 90;
        }

        /// <summary>
        /// The outline's lowest filled row is 33 (column 9 starts at row 15 and spans 19 rows), so
        /// 39 lies six rows below it.
        /// </summary>
        protected override int GetImageLowestYCoordinate()
        {
            return 39;
        }
        protected override int GetHilightHeightWhenRaised()
        {
            return 8;
        }

        protected override int GetTextAreaYCoordinate()
        {
            return 41;
        }

        /// <summary>
        /// Rectangle(x, y, 1, h) fills column x from row y to y + h - 1. The columns rise to a peak
        /// at column 24 (rows 0 to 32) and fall away on both sides. No two strips overlap, so the
        /// path stays a plain union even under GraphicsPath's default alternate fill, where
        /// overlapping figures would cancel.
        /// </summary>
        protected override void InitButtonImageShape(System.Drawing.Drawing2D.GraphicsPath gp)
        {
            gp.AddRectangle(new Rectangle(7, 17, 1, 2));
            gp.AddRectangle(new Rectangle(8, 16, 1, 3));
            // Column 8 gets a second strip here, which leaves rows 19 to 27 of that column
            // unfilled.
            gp.AddRectangle(new Rectangle(8, 28, 1, 4));
            gp.AddRectangle(new Rectangle(9, 15, 1, 19));
            gp.AddRectangle(new Rectangle(10, 14, 1, 20));
            gp.AddRectangle(new Rectangle(11, 13, 1, 21));
            gp.AddRectangle(new Rectangle(12, 12, 1, 22));
            gp.AddRectangle(new Rectangle(13, 11, 1, 22));
            gp.AddRectangle(new Rectangle(14, 10, 1, 24));
            gp.AddRectangle(new Rectangle(15, 9, 1, 25));
            gp.AddRectangle(new Rectangle(16, 8, 1, 26));
            gp.AddRectangle(new Rectangle(17, 7, 1, 26));
            gp.AddRectangle(new Rectangle(18, 6, 1, 27));
            gp.AddRectangle(new Rectangle(19, 5, 1, 28));
            gp.AddRectangle(new Rectangle(20, 4, 1, 29));
            gp.AddRectangle(new Rectangle(21, 3, 1, 30));
            gp.AddRectangle(new Rectangle(22, 2, 1, 31));
            gp.AddRectangle(new Rectangle(23, 1, 1, 32));
            gp.AddRectangle(new Rectangle(24, 0, 1, 33));
            gp.AddRectangle(new Rectangle(25, 1, 1, 32));
            gp.AddRectangle(new Rectangle(26, 2, 1, 31));
            gp.AddRectangle(new Rectangle(27, 3, 1, 30));
            gp.AddRectangle(new Rectangle(28, 4, 1, 29));
            gp.AddRectangle(new Rectangle(29, 5, 1, 28));
            gp.AddRectangle(new Rectangle(30, 6, 1, 27));
            gp.AddRectangle(new Rectangle(31, 7, 1, 26));
            gp.AddRectangle(new Rectangle(32, 8, 1, 25));
            gp.AddRectangle(new Rectangle(33, 9, 1, 24));
            gp.AddRectangle(new Rectangle(34, 10, 1, 23));
            gp.AddRectangle(new Rectangle(35, 11, 1, 22));
            gp.AddRectangle(new Rectangle(36, 12, 1, 21));
            gp.AddRectangle(new Rectangle(37, 13, 1, 21));
            gp.AddRectangle(new Rectangle(38, 14, 1, 20));
            gp.AddRectangle(new Rectangle(39, 15, 1, 19));
            gp.AddRectangle(new Rectangle(40, 16, 1, 3));
            // Column 40 likewise has two strips, which leaves rows 19 to 29 unfilled.
            gp.AddRectangle(new Rectangle(40, 30, 1, 3));
            gp.AddRectangle(new Rectangle(41, 17, 1, 2));

        }
    }
}
