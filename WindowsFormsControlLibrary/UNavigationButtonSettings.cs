/*
 * Configures the settings navigation button: the constructor tags it with AppPanel.SETTINGS, and
 * the overrides give its bitmap, a 60 by 90 size, a name string, an image bottom, a raised
 * highlight height and a roughly round outline of one-pixel columns. It keeps the base label
 * position and, like the news button, leaves drag entry, the drop path and the popup offset to
 * UNavigationButtonBase. InitButtonBitmapAndSize reads the size overrides, so the control and the
 * outline stay in step only if both are changed together with the bitmap.
 */
using System;

namespace urDrive.WindowsFormsControlLibrary
{
    using urDrive.Utility;

    /// <summary>
    /// Settings panel button; it sets no drop folder.
    /// </summary>
    public class UNavigationButtonSettings : UNavigationButtonBase
    {
        /// <summary>
        /// Runs after base() returns, so the base constructor executes before NavigationItem holds
        /// SETTINGS.
        /// </summary>
        public UNavigationButtonSettings()
            : base()
        {
            NavigationItem = urDrive.Utility.AppPanel.SETTINGS;
        }


        protected override void InitButtonBitmapAndSize()
        {
            this.BackgroundImage = Properties.Resources.NavigationButton_Settings;
            // Gives 60 by 90, read back through the two size overrides.
            this.Width = GetBackgroundWidth();
            this.Height = GetBackgrounHeight();
        }
        protected override String GetName()
        {
            return AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYSETTINGS;
        }

        /// <summary>
        /// 60 wide; the outline spans x 11 to 48.
        /// </summary>
        protected override int GetBackgroundWidth()
        {
            // Centering check: x 11 to 48 leaves 11 pixels on the left (x 0 to 10) and 11 on the
            // right (x 49 to 59).
            return 60;
        }
        protected override int GetBackgrounHeight()
        {
            return 90;
        }

        /// <summary>
        /// Columns reach y 36, from (25, 0, 1, 37), so 36 touches the lowest outline row.
        /// </summary>
        protected override int GetImageLowestYCoordinate()
        {
            return 36;
        }
        protected override int GetHilightHeightWhenRaised()
        {
            // At 7, this is the smallest raised highlight height among these buttons; the others
            // use 8, 9 or 10.
            return 7;
        }

        
        /// <summary>
        /// Keeps the base label position.
        /// </summary>
        protected override int GetTextAreaYCoordinate()
        {
            // Because the value comes from UNavigationButtonBase, any change there moves this
            // label as well, so it has to stay below the image bottom of 36 returned above.
            return base.GetTextAreaYCoordinate();
        }
        /// <summary>
        /// Roughly round outline: columns x 25 to 34 are tallest and cover y 0 to 36. The sides
        /// narrow toward x 11 and 48, and each column is one pixel wide.
        /// </summary>
        protected override void InitButtonImageShape(System.Drawing.Drawing2D.GraphicsPath gp)
        {
            // Each x from 11 to 48 appears once, so the columns never overlap and the path's
            // default alternate fill mode fills every one of them.
            gp.AddRectangle(new System.Drawing.Rectangle(11, 14, 1, 10));
            gp.AddRectangle(new System.Drawing.Rectangle(12, 13, 1, 12));
            gp.AddRectangle(new System.Drawing.Rectangle(13, 12, 1, 13));
            // At x 14 the shape widens sharply: the top rises from y 12 to y 7 and the height
            // grows from 13 to 24. Going from x 45 to x 46 mirrors this step on the right.
            gp.AddRectangle(new System.Drawing.Rectangle(14, 7, 1, 24));
            gp.AddRectangle(new System.Drawing.Rectangle(15, 6, 1, 25));
            gp.AddRectangle(new System.Drawing.Rectangle(16, 5, 1, 27));
            gp.AddRectangle(new System.Drawing.Rectangle(17, 4, 1, 30));
            gp.AddRectangle(new System.Drawing.Rectangle(18, 3, 1, 32));
            gp.AddRectangle(new System.Drawing.Rectangle(19, 3, 1, 32));
            gp.AddRectangle(new System.Drawing.Rectangle(20, 3, 1, 32));
            gp.AddRectangle(new System.Drawing.Rectangle(21, 3, 1, 32));
            gp.AddRectangle(new System.Drawing.Rectangle(22, 3, 1, 32));
            gp.AddRectangle(new System.Drawing.Rectangle(23, 2, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(24, 1, 1, 35));
            // Worked example: (25, 0, 1, 37) covers y 0 to 36. The ten tallest columns, x 25 to
            // 34, center on 29.5, which is also the center of the 60 pixel width.
            gp.AddRectangle(new System.Drawing.Rectangle(25, 0, 1, 37));
            gp.AddRectangle(new System.Drawing.Rectangle(26, 0, 1, 37));
            gp.AddRectangle(new System.Drawing.Rectangle(27, 0, 1, 37));
            gp.AddRectangle(new System.Drawing.Rectangle(28, 0, 1, 37));
            gp.AddRectangle(new System.Drawing.Rectangle(29, 0, 1, 37));
            gp.AddRectangle(new System.Drawing.Rectangle(30, 0, 1, 37));
            gp.AddRectangle(new System.Drawing.Rectangle(31, 0, 1, 37));
            gp.AddRectangle(new System.Drawing.Rectangle(32, 0, 1, 37));
            gp.AddRectangle(new System.Drawing.Rectangle(33, 0, 1, 37));
            gp.AddRectangle(new System.Drawing.Rectangle(34, 0, 1, 37));
            gp.AddRectangle(new System.Drawing.Rectangle(35, 1, 1, 35));
            gp.AddRectangle(new System.Drawing.Rectangle(36, 2, 1, 34));
            gp.AddRectangle(new System.Drawing.Rectangle(37, 3, 1, 32));
            gp.AddRectangle(new System.Drawing.Rectangle(38, 3, 1, 32));
            gp.AddRectangle(new System.Drawing.Rectangle(39, 3, 1, 32));
            gp.AddRectangle(new System.Drawing.Rectangle(40, 3, 1, 32));
            gp.AddRectangle(new System.Drawing.Rectangle(41, 3, 1, 32));
            gp.AddRectangle(new System.Drawing.Rectangle(42, 4, 1, 30));
            gp.AddRectangle(new System.Drawing.Rectangle(43, 5, 1, 28));
            gp.AddRectangle(new System.Drawing.Rectangle(44, 6, 1, 26));
            gp.AddRectangle(new System.Drawing.Rectangle(45, 7, 1, 24));
            gp.AddRectangle(new System.Drawing.Rectangle(46, 13, 1, 12));
            gp.AddRectangle(new System.Drawing.Rectangle(47, 14, 1, 11));
            gp.AddRectangle(new System.Drawing.Rectangle(48, 15, 1, 9));
        }


    }
}
