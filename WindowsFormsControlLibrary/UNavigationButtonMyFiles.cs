/*
 * Defines the My Files navigation button with the same override pattern as the other navigation
 * buttons: a resource bitmap, a 60 by 90 size, layout constants and an outline built column by
 * column. It also returns true from AllowDragEnter, supplies Constants.strurDriveMyFilesFullPath
 * as its destination path, and reports a popup vertical adjustment of 0.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace urDrive.WindowsFormsControlLibrary
{
    using urDrive.Utility;

    public class UNavigationButtonMyFiles : UNavigationButtonBase
    {
        public UNavigationButtonMyFiles()
            : base()
        {
            NavigationItem = urDrive.Utility.AppPanel.MYFILES;
        }

       
        /// <summary>
        /// This is the smallest popup adjustment among these buttons; MyMusic returns 1 and
        /// MyPictures returns 6.
        /// </summary>
        public override int GetVerticalAdjustmentForPopup()
        {
            return 0;
        }

        protected override void InitButtonBitmapAndSize()
        {
            this.BackgroundImage = Properties.Resources.NavigationButton_MyFiles;
            this.Width = GetBackgroundWidth();
            this.Height = GetBackgrounHeight();
        }

        /// <summary>
        /// The path is read from Constants rather than built here, so change the folder in that
        /// constant.
        /// </summary>
        protected override String GetDestFullPath()
        {
            return Constants.strurDriveMyFilesFullPath;
        }

        protected override bool AllowDragEnter()
        {
            return true;
        }


        protected override String GetName()
        {
            return AppCommon.DataPool.urDriveVarPool.URDRIVE_MODULE_MYFILES;
        }

        protected override int GetBackgroundWidth()
        {
           return 60;
        }

        protected override int GetBackgrounHeight()
        {
            return 90;
        }

        protected override int GetImageLowestYCoordinate()
        {
            // The outline's lowest filled row is 34 (columns 20 to 23 start at row 0 and span 35
            // rows), so 36 sits two rows below it.
            return 36;
        }

        protected override int GetHilightHeightWhenRaised()
        {
            return 9;
        }
        protected override int GetTextAreaYCoordinate()
        {
            return 43;
        }


        /// <summary>
        /// The outline uses one-pixel strips over columns 16 to 42. Columns 19 to 40 all start at
        /// row 0 and form a flat top, column 16 covers only rows 17 to 32, and columns 41 and 42
        /// narrow to rows 1 to 30 and rows 2 to 29. No strips overlap, so the default alternate
        /// fill still yields their union.
        /// </summary>
        protected override void InitButtonImageShape(System.Drawing.Drawing2D.GraphicsPath gp)
        {
            gp.AddRectangle(new Rectangle(16, 17, 1, 16));
            gp.AddRectangle(new Rectangle(17, 2, 1, 32));
            gp.AddRectangle(new Rectangle(18, 1, 1, 33));
            gp.AddRectangle(new Rectangle(19, 0, 1, 34));
            gp.AddRectangle(new Rectangle(20, 0, 1, 35));
            gp.AddRectangle(new Rectangle(21, 0, 1, 35));
            gp.AddRectangle(new Rectangle(22, 0, 1, 35));
            gp.AddRectangle(new Rectangle(23, 0, 1, 35));
            gp.AddRectangle(new Rectangle(24, 0, 1, 34));
            gp.AddRectangle(new Rectangle(25, 0, 1, 34));
            gp.AddRectangle(new Rectangle(26, 0, 1, 34));
            gp.AddRectangle(new Rectangle(27, 0, 1, 34));
            gp.AddRectangle(new Rectangle(28, 0, 1, 33));
            gp.AddRectangle(new Rectangle(29, 0, 1, 33));
            gp.AddRectangle(new Rectangle(30, 0, 1, 34));
            gp.AddRectangle(new Rectangle(31, 0, 1, 35));
            gp.AddRectangle(new Rectangle(32, 0, 1, 35));
            gp.AddRectangle(new Rectangle(33, 0, 1, 35));
            gp.AddRectangle(new Rectangle(34, 0, 1, 35));
            gp.AddRectangle(new Rectangle(35, 0, 1, 35));
            gp.AddRectangle(new Rectangle(36, 0, 1, 35));
            gp.AddRectangle(new Rectangle(37, 0, 1, 35));
            gp.AddRectangle(new Rectangle(38, 0, 1, 34));
            gp.AddRectangle(new Rectangle(39, 0, 1, 33));
            gp.AddRectangle(new Rectangle(40, 0, 1, 32));
            gp.AddRectangle(new Rectangle(41, 1, 1, 30));
            gp.AddRectangle(new Rectangle(42, 2, 1, 28));
        }

    }
}
