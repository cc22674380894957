/*
 * Configures the news navigation button: the constructor tags it with AppPanel.NEWS, and the
 * overrides supply its bitmap, a 50 by 90 size, a name string, image and label y positions and a
 * hand-fitted outline of one-pixel columns. It overrides neither AllowDragEnter, GetDestFullPath
 * nor GetVerticalAdjustmentForPopup, so whatever UNavigationButtonBase returns for those stays in
 * force. The outline and the y values depend on the news bitmap and have to be updated along with
 * it.
 */
using System;

namespace urDrive.WindowsFormsControlLibrary
{
    using urDrive.Utility;

    /// <summary>
    /// News panel button; it sets no drop folder, so the base drag handling applies.
    /// </summary>
    public class UNavigationButtonNews : UNavigationButtonBase
    {
        /// <summary>
        /// NavigationItem is assigned only after base() returns, so the base constructor runs
        /// before this button knows its panel.
        /// </summary>
        public UNavigationButtonNews()
            : base()
        {
            NavigationItem = urDrive.Utility.AppPanel.NEWS;
        }

        protected override void InitButtonBitmapAndSize()
        {
            this.BackgroundImage = Properties.Resources.NavigationButton_News;
            // Size comes from the overrides below, 50 by 90 here, so the control follows any
            // change made there.
            this.Width = GetBackgroundWidth();
            this.Height = GetBackgrounHeight();
        }

        
 
        protected override String GetName()
        {
            return AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_FENNETRONEWS;
        }


        /// <summary>
        /// 50 wide; the outline spans x 4 to 45.
        /// </summary>
        protected override int GetBackgroundWidth()
        {
            // Centering check: the outline spans x 4 to 45, leaving 4 pixels on the left (x 0 to
            // 3) and 4 on the right (x 46 to 49).
            return 50;
        }

        protected override int GetBackgrounHeight()
        {
            return 90;
        }


        /// <summary>
        /// The lowest column ends at y 30, from (14, 9, 1, 22), so 33 sits below it.
        /// </summary>
        protected override int GetImageLowestYCoordinate()
        {
            return 33;
        }
        protected override int GetHilightHeightWhenRaised()
        {
            return 8;
        }


        /// <summary>
        /// Label at y 47, below the image bottom at 33.
        /// </summary>
        protected override int GetTextAreaYCoordinate()
        {
            // Leaves 13 free rows, y 34 to 46, between the image bottom and the label, more than
            // the 6 rows on the videos and files buttons.
            return 47;
        }

        /// <summary>
        /// Irregular outline with one-pixel columns, Rectangle(x, top, 1, height). Its top edge
        /// reaches y 0 at x 31 to 33. The bottom varies per column, so each height has to match the
        /// bitmap.
        /// </summary>
        protected override void InitButtonImageShape(System.Drawing.Drawing2D.GraphicsPath gp)
        {
            // Each x from 4 to 45 appears once, so no columns overlap and the filled area is
            // exactly their union, even under the path's default alternate fill mode.
            gp.AddRectangle(new System.Drawing.Rectangle(4, 16, 1, 3));
            gp.AddRectangle(new System.Drawing.Rectangle(5, 15, 1, 4));
            gp.AddRectangle(new System.Drawing.Rectangle(6, 15, 1, 6));
            gp.AddRectangle(new System.Drawing.Rectangle(7, 12, 1, 10));
            gp.AddRectangle(new System.Drawing.Rectangle(8, 12, 1, 12));
            gp.AddRectangle(new System.Drawing.Rectangle(9, 11, 1, 14));
            gp.AddRectangle(new System.Drawing.Rectangle(10, 11, 1, 16));
            gp.AddRectangle(new System.Drawing.Rectangle(11, 10, 1, 18));
            gp.AddRectangle(new System.Drawing.Rectangle(12, 10, 1, 20));
            gp.AddRectangle(new System.Drawing.Rectangle(13, 10, 1, 21));
            // Worked example: (14, 9, 1, 22) covers y 9 to 30. Columns x 13, 15 and 16 also end at
            // 30, and none goes lower, so 30 is the outline bottom.
            gp.AddRectangle(new System.Drawing.Rectangle(14, 9, 1, 22));
            gp.AddRectangle(new System.Drawing.Rectangle(15, 9, 1, 22));
            gp.AddRectangle(new System.Drawing.Rectangle(16, 9, 1, 22));
            gp.AddRectangle(new System.Drawing.Rectangle(17, 8, 1, 22));
            gp.AddRectangle(new System.Drawing.Rectangle(18, 8, 1, 22));
            gp.AddRectangle(new System.Drawing.Rectangle(19, 7, 1, 23));
            gp.AddRectangle(new System.Drawing.Rectangle(20, 7, 1, 22));
            gp.AddRectangle(new System.Drawing.Rectangle(21, 6, 1, 23));
            gp.AddRectangle(new System.Drawing.Rectangle(22, 6, 1, 23));
            gp.AddRectangle(new System.Drawing.Rectangle(23, 5, 1, 23));
            gp.AddRectangle(new System.Drawing.Rectangle(24, 4, 1, 24));
            gp.AddRectangle(new System.Drawing.Rectangle(25, 4, 1, 24));
            gp.AddRectangle(new System.Drawing.Rectangle(26, 3, 1, 24));
            gp.AddRectangle(new System.Drawing.Rectangle(27, 3, 1, 24));
            gp.AddRectangle(new System.Drawing.Rectangle(28, 2, 1, 25));
            gp.AddRectangle(new System.Drawing.Rectangle(29, 2, 1, 24));
            gp.AddRectangle(new System.Drawing.Rectangle(30, 1, 1, 25));
            // The peak: x 31 and x 32 cover y 0 to 25, while x 33 covers y 0 to 24.
            gp.AddRectangle(new System.Drawing.Rectangle(31, 0, 1, 26));
            gp.AddRectangle(new System.Drawing.Rectangle(32, 0, 1, 26));
            gp.AddRectangle(new System.Drawing.Rectangle(33, 0, 1, 25));
            gp.AddRectangle(new System.Drawing.Rectangle(34, 1, 1, 24));
            // From x 35 the top drops to y 3, then rises again to y 2 at x 37 to 39, putting a
            // notch in the top edge.
            gp.AddRectangle(new System.Drawing.Rectangle(35, 3, 1, 21));
            gp.AddRectangle(new System.Drawing.Rectangle(36, 3, 1, 21));
            gp.AddRectangle(new System.Drawing.Rectangle(37, 2, 1, 22));
            gp.AddRectangle(new System.Drawing.Rectangle(38, 2, 1, 22));
            gp.AddRectangle(new System.Drawing.Rectangle(39, 2, 1, 21));
            // The right side tapers fast: from x 40 to 45 the tops step 5, 7, 10, 13, 16, 18 while
            // the heights fall 18, 16, 12, 9, 6, 3.
            gp.AddRectangle(new System.Drawing.Rectangle(40, 5, 1, 18));
            gp.AddRectangle(new System.Drawing.Rectangle(41, 7, 1, 16));
            gp.AddRectangle(new System.Drawing.Rectangle(42, 10, 1, 12));
            gp.AddRectangle(new System.Drawing.Rectangle(43, 13, 1, 9));
            gp.AddRectangle(new System.Drawing.Rectangle(44, 16, 1, 6));
            gp.AddRectangle(new System.Drawing.Rectangle(45, 18, 1, 3));
        }

    }
}
