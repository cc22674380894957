/*
 * Defines the help entry of the navigation bar. The constructor binds the button to the help guide
 * panel, and the overrides give the base class a fixed background bitmap, a 50 by 90 size, a
 * display name from the shared variable pool and a pixel outline for the button image. The
 * control's Width and Height are set from the same overrides that report the background size, so
 * the two always agree.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary.Properties;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UNavigationButtonHelp : UNavigationButtonBase
    {
        public UNavigationButtonHelp()
        {
            // Points this button at the help guide panel in the constructor, so the value is set
            // before any caller can read it.
            NavigationItem = AppPanel.MyHelpGuide;
        }

        protected override void InitButtonBitmapAndSize()
        {
            // Width and height come from the two overrides below, not from the bitmap, so a new
            // image of another size also needs those values changed.
            BackgroundImage = Resources.NavigationButton_Help;
            Width = GetBackgroundWidth();
            Height = GetBackgrounHeight();
        }

        protected override string GetName()
        {
            // The name is read from the shared pool on each call rather than cached.
            return AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYHELP;
        }

        protected override int GetBackgroundWidth()
        {
            return 50;
        }

        protected override int GetBackgrounHeight()
        {
            return 90;
        }

        protected override int GetImageLowestYCoordinate()
        {
            // Matches the bottom of the outline built below: the tallest strips start at y 0 and
            // are 36 high.
            return 36;
        }

        protected override int GetHilightHeightWhenRaised()
        {
            return 7;
        }

        protected override int GetTextAreaYCoordinate()
        {
            // Keeps the base class position for the text area; only the other metrics differ for
            // this button.
            return base.GetTextAreaYCoordinate();
        }

        protected override void InitButtonImageShape(GraphicsPath gp)
        {
            // Builds the image shape from one-pixel-wide vertical strips, one per column from x 7
            // to x 42, each given as (x, top, 1, height); tops fall and heights grow toward the
            // middle, columns 21 to 28 cover the full 0 to 36 range, and the two halves are nearly
            // mirrored, so the outline is a rounded blob about 36 pixels across.
            gp.AddRectangle(new Rectangle(7, 14, 1, 11));
            gp.AddRectangle(new Rectangle(8, 11, 1, 16));
            gp.AddRectangle(new Rectangle(9, 9, 1, 20));
            gp.AddRectangle(new Rectangle(10, 7, 1, 23));
            gp.AddRectangle(new Rectangle(11, 6, 1, 25));
            gp.AddRectangle(new Rectangle(12, 5, 1, 27));
            gp.AddRectangle(new Rectangle(13, 4, 1, 29));
            gp.AddRectangle(new Rectangle(14, 3, 1, 30));
            gp.AddRectangle(new Rectangle(15, 3, 1, 31));
            gp.AddRectangle(new Rectangle(16, 2, 1, 33));
            gp.AddRectangle(new Rectangle(17, 2, 1, 33));
            gp.AddRectangle(new Rectangle(18, 1, 1, 34));
            gp.AddRectangle(new Rectangle(19, 1, 1, 35));
            gp.AddRectangle(new Rectangle(20, 1, 1, 35));
            gp.AddRectangle(new Rectangle(21, 0, 1, 36));
            gp.AddRectangle(new Rectangle(22, 0, 1, 36));
            gp.AddRectangle(new Rectangle(23, 0, 1, 36));
            gp.AddRectangle(new Rectangle(24, 0, 1, 36));
            gp.AddRectangle(new Rectangle(25, 0, 1, 36));
            gp.AddRectangle(new Rectangle(26, 0, 1, 36));
            gp.AddRectangle(new Rectangle(27, 0, 1, 36));
            gp.AddRectangle(new Rectangle(28, 0, 1, 36));
            gp.AddRectangle(new Rectangle(29, 1, 1, 35));
            gp.AddRectangle(new Rectangle(30, 1, 1, 35));
            gp.AddRectangle(new Rectangle(31, 1, 1, 35));
            gp.AddRectangle(new Rectangle(32, 2, 1, 33));
            gp.AddRectangle(new Rectangle(33, 2, 1, 33));
            gp.AddRectangle(new Rectangle(34, 3, 1, 31));
            gp.AddRectangle(new Rectangle(35, 3, 1, 31));
            gp.AddRectangle(new Rectangle(36, 4, 1, 29));
            gp.AddRectangle(new Rectangle(37, 5, 1, 27));
            gp.AddRectangle(new Rectangle(38, 6, 1, 25));
            gp.AddRectangle(new Rectangle(39, 7, 1, 23));
            gp.AddRectangle(new Rectangle(40, 9, 1, 20));
            gp.AddRectangle(new Rectangle(41, 11, 1, 16));
            gp.AddRectangle(new Rectangle(42, 14, 1, 11));
        }
    }
}
