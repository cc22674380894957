/*
 * Configures the videos navigation button by filling in fixed values through UNavigationButtonBase
 * overrides: its bitmap and 65 by 90 size, its name string, the image bottom, the raised highlight
 * height, the label position and an outline built from one-pixel columns. It also opts into drag
 * entry and names the videos folder as the drop destination. InitButtonBitmapAndSize reads the
 * size overrides, and the outline and y values are fitted to the same bitmap, so all of them have
 * to change together if the image changes.
 */
using System;

namespace urDrive.WindowsFormsControlLibrary
{
    using urDrive.Utility;

    /// <summary>
    /// Videos panel button; it accepts drops into the videos folder.
    /// </summary>
    public class UNavigationButtonMyVideos : UNavigationButtonBase
    {
        /// <summary>
        /// The body runs only after base() has finished, so the base constructor executes before
        /// NavigationItem holds MYVIDEOS.
        /// </summary>
        public UNavigationButtonMyVideos()
            : base()
        {
            NavigationItem = urDrive.Utility.AppPanel.MYVIDEOS;
        }

        /// <summary>
        /// No vertical shift for the popup.
        /// </summary>
        public override int GetVerticalAdjustmentForPopup()
        {
            return 0;
        }
        

        protected override void InitButtonBitmapAndSize()
        {
            this.BackgroundImage = Properties.Resources.NavigationButton_MyVideos;
            // Width and height are read back through the overrides rather than typed in, so
            // editing GetBackgroundWidth or GetBackgrounHeight is enough to resize; here that
            // gives 65 by 90.
            this.Width = GetBackgroundWidth();
            this.Height = GetBackgrounHeight();
        }

        /// <summary>
        /// Folder for dropped files; used only while drag entry is allowed.
        /// </summary>
        protected override String GetDestFullPath()
        {
            return Constants.strurDriveMyVideosFullPath ;
        }

        protected override bool AllowDragEnter()
        {
            // Unconditional: this override performs no check of its own on what is being dragged.
            return true;
        }

        protected override String GetName()
        {
            return AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYVIDEOS;
        }

        /// <summary>
        /// 65 wide; the outline spans x 15 to 49.
        /// </summary>
        protected override int GetBackgroundWidth()
        {
            // Centering check: the outline covers x 15 to 49, 35 columns, leaving 15 pixels on the
            // left (x 0 to 14) and 15 on the right (x 50 to 64).
            return 65;
        }

        protected override int GetBackgrounHeight()
        {
            return 90;
        }


        /// <summary>
        /// Columns end at y 33, so 36 sits just below them.
        /// </summary>
        protected override int GetImageLowestYCoordinate()
        {
            return 36;
        }

        protected override int GetHilightHeightWhenRaised()
        {
            return 9;
        }

        
        /// <summary>
        /// Label at y 43, below the image bottom at 36.
        /// </summary>
        protected override int GetTextAreaYCoordinate()
        {
            // Six free rows, y 37 to 42, separate the image bottom at 36 from this label.
            return 43;
        }

        /// <summary>
        /// Full fully qualified Rectangle is used because this file does not import System.Drawing.
        /// Columns x 17 to 47 cover y 0 to 33, with rounded ends at x 15, 16, 48 and 49.
        /// </summary>
        protected override void InitButtonImageShape(System.Drawing.Drawing2D.GraphicsPath gp)
        {
            // Each x from 15 to 49 is added once, so no two columns overlap. Under GraphicsPath's
            // default alternate fill mode, an overlapping pair would cancel out and leave a hole
            // wherever the path is filled.
            gp.AddRectangle(new System.Drawing.Rectangle(15, 2, 1, 30));
            gp.AddRectangle(new System.Drawing.Rectangle(16, 1, 1, 32));
            // Worked example: (17, 0, 1, 34) covers x 17 and y 0 to 33. Height 34 is what puts the
            // bottom at 33, three rows above the 36 from GetImageLowestYCoordinate.
            gp.AddRectangle(new System.Drawing.Rectangle(17, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(18, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(19, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(20, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(21, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(22, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(23, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(24, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(25, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(26, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(27, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(28, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(29, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(30, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(31, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(32, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(33, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(34, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(35, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(36, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(37, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(38, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(39, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(40, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(41, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(42, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(43, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(44, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(45, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(46, 0, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(47, 0, 1, 34));
            // The ends shrink one row at top and bottom per step: (48, 1, 1, 32) covers y 1 to 32
            // and (49, 2, 1, 30) covers y 2 to 31. They mirror x 16 and x 15 to round the corners.
            gp.AddRectangle(new System.Drawing.Rectangle(48, 1, 1, 32));
            gp.AddRectangle(new System.Drawing.Rectangle(49, 2, 1, 30));

        }


    }
}
