/*
 * Defines the My Pictures navigation button, which at 70 by 90 is the widest of these buttons. It
 * uses a resource bitmap, layout constants, the photos module name from the shared variable pool
 * and a one-pixel-column outline. It accepts drag-enter with Constants.strurDriveMyPhotoFullPath
 * as the destination and returns 6, the largest popup adjustment of the three buttons that
 * override it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;



namespace urDrive.WindowsFormsControlLibrary
{
    using urDrive.Utility;

    public class UNavigationButtonMyPictures : UNavigationButtonBase
    {
        public UNavigationButtonMyPictures()
            : base()
        {
            // The button is tagged with AppPanel.MYPICTURES, while its name comes from
            // URDRIVE_MODULE_MYPHOTOS, so a search for one identifier will not find the other.
            NavigationItem = urDrive.Utility.AppPanel.MYPICTURES;
        }


        public override int GetVerticalAdjustmentForPopup()
        {
            return 6;
        }

 

        protected override void InitButtonBitmapAndSize()
        {
            this.BackgroundImage = Properties.Resources.NavigationButton_MyPictures;
            this.Width = GetBackgroundWidth();
            this.Height = GetBackgrounHeight();
        }

        /// <summary>
        /// The path constant is named for photos, which matches GetName rather than the class name.
        /// </summary>
        protected override String GetDestFullPath()
        {
            return Constants.strurDriveMyPhotoFullPath;
        }

        protected override bool AllowDragEnter()
        {
            return true;
        }

        protected override String GetName()
        {
            return AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYPHOTOS;
        }

        protected override int GetBackgroundWidth()
        {
            return 70;
        }

        protected override int GetBackgrounHeight()
        {
            return 90;
        }


        /// <summary>
        /// The outline's lowest filled row is 28 (columns 18 to 51 start at row 0 and span 29
        /// rows), so 30 sits two rows below it, with the text area at 48 further down.
        /// </summary>
        protected override int GetImageLowestYCoordinate()
        {
            return 30;
        }
        protected override int GetHilightHeightWhenRaised()
        {
            return 10;
        }


        protected override int GetTextAreaYCoordinate()
        {
            return 48;
        }


        /// <summary>
        /// This builds a near rectangle over columns 17 to 52. The 34 inner columns each cover rows
        /// 0 to 28, while end columns 17 and 52 cover only rows 1 to 27, which trims one pixel from
        /// each corner. Strips do not overlap, so the default alternate fill still gives their
        /// union.
        /// </summary>
        protected override void InitButtonImageShape(System.Drawing.Drawing2D.GraphicsPath gp)
        {
            gp.AddRectangle(new Rectangle(17, 1, 1, 27));
            gp.AddRectangle(new Rectangle(18, 0, 1, 29));
            gp.AddRectangle(new Rectangle(19, 0, 1, 29));
            gp.AddRectangle(new Rectangle(20, 0, 1, 29));
            gp.AddRectangle(new Rectangle(21, 0, 1, 29));
            gp.AddRectangle(new Rectangle(22, 0, 1, 29));
            gp.AddRectangle(new Rectangle(23, 0, 1, 29));
            gp.AddRectangle(new Rectangle(24, 0, 1, 29));
            gp.AddRectangle(new Rectangle(25, 0, 1, 29));
            gp.AddRectangle(new Rectangle(26, 0, 1, 29));
            gp.AddRectangle(new Rectangle(27, 0, 1, 29));
            gp.AddRectangle(new Rectangle(28, 0, 1, 29));
            gp.AddRectangle(new Rectangle(29, 0, 1, 29));
            gp.AddRectangle(new Rectangle(30, 0, 1, 29));
            gp.AddRectangle(new Rectangle(31, 0, 1, 29));
            gp.AddRectangle(new Rectangle(32, 0, 1, 29));
            gp.AddRectangle(new Rectangle(33, 0, 1, 29));
            gp.AddRectangle(new Rectangle(34, 0, 1, 29));
            gp.AddRectangle(new Rectangle(35, 0, 1, 29));
            gp.AddRectangle(new Rectangle(36, 0, 1, 29));
            gp.AddRectangle(new Rectangle(37, 0, 1, 29));
            gp.AddRectangle(new Rectangle(38, 0, 1, 29));
            gp.AddRectangle(new Rectangle(39, 0, 1, 29));
            gp.AddRectangle(new Rectangle(40, 0, 1, 29));
            gp.AddRectangle(new Rectangle(41, 0, 1, 29));
            gp.AddRectangle(new Rectangle(42, 0, 1, 29));
            gp.AddRectangle(new Rectangle(43, 0, 1, 29));
            gp.AddRectangle(new Rectangle(44, 0, 1, 29));
            gp.AddRectangle(new Rectangle(45, 0, 1, 29));
            gp.AddRectangle(new Rectangle(46, 0, 1, 29));
            gp.AddRectangle(new Rectangle(47, 0, 1, 29));
            gp.AddRectangle(new Rectangle(48, 0, 1, 29));
            gp.AddRectangle(new Rectangle(49, 0, 1, 29));
            gp.AddRectangle(new Rectangle(50, 0, 1, 29));
            gp.AddRectangle(new Rectangle(51, 0, 1, 29));
            gp.AddRectangle(new Rectangle(52, 1, 1, 27));
        }


    }
}
