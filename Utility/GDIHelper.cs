/*
 * Builds GDI+ GraphicsPath outlines for rounded rectangles, halves of them, a popup with a
 * pointer, and a tabbed panel, and fills small corner shapes. Every builder appends lines and arcs
 * to one figure; GDI+ joins each segment's start to the previous segment's end with a straight
 * line, so segment endpoints need not meet exactly. Arcs use corner boxes 2*radius square, so the
 * outline keeps its intended shape only while 2*radius fits within the width and height. Each
 * path-returning method creates a new GraphicsPath, and that object is IDisposable.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
namespace urDrive.Utility
{
    public class GDIHelper
    {
        /// <summary>
        /// Chooses which top corner PaintSpecialShapeByRect fills.
        /// </summary>
        public enum SpecialShapeDirection
        {
            Left = 0,
            Right = 1,
        }
        public GDIHelper()
        {
        }

        /// <summary>
        /// Traces clockwise from the top edge, using the arcs for the top-right (270°),
        /// bottom-right (0°), bottom-left (90°) and top-left (180°) corners, each sweeping 90°. For
        /// example, rect (0,0,100,40) with radius 5 places the top-right corner box at (90,0),
        /// sized 10x10. CloseFigure joins the last arc back to the start.
        /// </summary>
        public static GraphicsPath CreateGraphicsPath(Rectangle rect, int radius)
        {
            int x = rect.X;
            int y = rect.Y;
            int width = rect.Width;
            int height = rect.Height;

            GraphicsPath viewPathTopLeft = new GraphicsPath();
            viewPathTopLeft.AddLine(x + radius, y, x + width - radius * 2, y);
            viewPathTopLeft.AddArc(x + width - radius * 2, y, radius * 2, radius * 2, 270, 90);

            viewPathTopLeft.AddLine(x + width, y + radius, x + width, y + height - radius * 2);
            viewPathTopLeft.AddArc(x + width - radius * 2, y + height - radius * 2, radius * 2, radius * 2, 0, 90);

            viewPathTopLeft.AddLine(x + width - radius * 2, y + height, x + radius, y + height);
            viewPathTopLeft.AddArc(x, y + height - radius * 2, radius * 2, radius * 2, 90, 90);

            viewPathTopLeft.AddLine(x, y + height - radius * 2, x, y + radius);
            viewPathTopLeft.AddArc(x, y, radius * 2, radius * 2, 180, 90);
            viewPathTopLeft.CloseFigure();

            return viewPathTopLeft;
        }

        /// <summary>
        /// Adds only the four corner arcs, with straight joins between them. There is no
        /// CloseFigure, so the figure stays open along the top edge: a drawn outline leaves that
        /// gap, while FillPath still fills the whole area.
        /// </summary>
        public static GraphicsPath CreateArcGraphicsPath(Rectangle rect, int radius)
        {
            int x = rect.X;
            int y = rect.Y;
            int width = rect.Width;
            int height = rect.Height;

            GraphicsPath viewPathTopLeft = new GraphicsPath();
            viewPathTopLeft.AddArc(x + width - radius * 2, y, radius * 2, radius * 2, 270, 90);
            viewPathTopLeft.AddArc(x + width - radius * 2, y + height - radius * 2, radius * 2, radius * 2, 0, 90);
            viewPathTopLeft.AddArc(x, y + height - radius * 2, radius * 2, radius * 2, 90, 90);
            viewPathTopLeft.AddArc(x, y, radius * 2, radius * 2, 180, 90);

            return viewPathTopLeft;
        }

        /// <summary>
        /// Same outline as the Rectangle overload, taking the coordinates as separate integers.
        /// </summary>
        public static GraphicsPath CreateGraphicsPath(int x, int y, int width, int height, int radius)
        {
            GraphicsPath viewPathTopLeft = new GraphicsPath();
            viewPathTopLeft.AddLine(x + radius, y, x + width - radius * 2, y);
            viewPathTopLeft.AddArc(x + width - radius * 2, y, radius * 2, radius * 2, 270, 90);

            viewPathTopLeft.AddLine(x + width, y + radius, x + width, y + height - radius * 2);
            viewPathTopLeft.AddArc(x + width - radius * 2, y + height - radius * 2, radius * 2, radius * 2, 0, 90);

            viewPathTopLeft.AddLine(x + width - radius * 2, y + height, x + radius, y + height);
            viewPathTopLeft.AddArc(x, y + height - radius * 2, radius * 2, radius * 2, 90, 90);

            viewPathTopLeft.AddLine(x, y + height - radius * 2, x, y + radius);
            viewPathTopLeft.AddArc(x, y, radius * 2, radius * 2, 180, 90);
            viewPathTopLeft.CloseFigure();
            return viewPathTopLeft;
        }

        /// <summary>
        /// A rounded rectangle whose bottom edge carries a downward triangle, traced right to left.
        /// TriangleX is measured from x+radius, and the tip hangs TriangleHeight below y+height,
        /// outside the given height. For example, x=0, y=0, width=200, height=80, radius=5, with a
        /// triangle 20 wide, 10 high and TriangleX 30, gives a base from (35,80) to (55,80) and a
        /// tip at (45,90).
        /// </summary>
        public static GraphicsPath CreateGraphicsPathPopup(int x, int y, int width, int height, int radius, int TriangleWidth, int TriangleHeight, int TriangleX)
        {
            int btWidth = TriangleWidth;
            int btHeight = TriangleHeight;
            int btX = TriangleX;

            GraphicsPath viewPathTopLeft = new GraphicsPath();
            viewPathTopLeft.AddLine(x + radius, y, x + width - radius * 2, y);
            viewPathTopLeft.AddArc(x + width - radius * 2, y, radius * 2, radius * 2, 270, 90);

            viewPathTopLeft.AddLine(x + width, y + radius, x + width, y + height - radius * 2);
            viewPathTopLeft.AddArc(x + width - radius * 2, y + height - radius * 2, radius * 2, radius * 2, 0, 90);
            Point pointStart, pointMiddle, pointEnd, pointRightEnd, pointLastPoint;
            pointStart = new Point(x + radius, y + height);
            pointMiddle = new Point(pointStart.X + btX, pointStart.Y);
            pointEnd = new Point(pointMiddle.X + btWidth / 2, pointMiddle.Y + btHeight);
            pointRightEnd = new Point(pointMiddle.X + btWidth, pointMiddle.Y);
            pointLastPoint = new Point(x + width - radius * 2, y + height);
            viewPathTopLeft.AddLine(pointLastPoint, pointRightEnd);
            viewPathTopLeft.AddLine(pointRightEnd, pointEnd);
            viewPathTopLeft.AddLine(pointEnd, pointMiddle);
            viewPathTopLeft.AddLine(pointMiddle, pointStart);

            viewPathTopLeft.AddArc(x, y + height - radius * 2, radius * 2, radius * 2, 90, 90);

            viewPathTopLeft.AddLine(x, y + height - radius * 2, x, y + radius);
            viewPathTopLeft.AddArc(x, y, radius * 2, radius * 2, 180, 90);
            viewPathTopLeft.CloseFigure();
            return viewPathTopLeft;
        }

        /// <summary>
        /// Rounded top corners with a flat bottom at y+height/2, using integer division. With rect
        /// (0,0,100,40), the shape ends at y=20.
        /// </summary>
        public static GraphicsPath CreateTopHalfGraphicsPath(Rectangle rect, float radius)
        {
            int x = rect.X;
            int y = rect.Y;
            int width = rect.Width;
            int height = rect.Height;

            GraphicsPath viewPathTopLeft = new GraphicsPath();
            viewPathTopLeft.AddLine(x + radius, y, x + width - radius * 2, y);
            viewPathTopLeft.AddArc(x + width - radius * 2, y, radius * 2, radius * 2, 270, 90);

            viewPathTopLeft.AddLine(x + width, y + radius, x + width, y + height / 2);
            viewPathTopLeft.AddLine(x + width - radius * 2, y + height / 2, x, y + height / 2);
            viewPathTopLeft.AddLine(x, y + height / 2, x, y + radius);
            viewPathTopLeft.AddArc(x, y, radius * 2, radius * 2, 180, 90);

            viewPathTopLeft.CloseFigure();
            return viewPathTopLeft;
        }
        /// <summary>
        /// Complements CreateTopHalfGraphicsPath: a flat top at the same y+height/2 line and
        /// rounded bottom corners.
        /// </summary>
        public static GraphicsPath CreateBottomHalfGraphicsPath(Rectangle rect, float radius)
        {
            int x = rect.X;
            int y = rect.Y;
            int width = rect.Width;
            int height = rect.Height;

            GraphicsPath viewPathTopLeft = new GraphicsPath();
            float startY = y + height / 2;
            viewPathTopLeft.AddLine(x, startY, x + width, startY);
            viewPathTopLeft.AddLine(x + width, startY, x + width, y + height - radius * 2);
            viewPathTopLeft.AddArc(x + width - radius * 2, y + height - radius * 2, radius * 2, radius * 2, 0, 90);

            viewPathTopLeft.AddLine(x + width - radius * 2, y + height, x + radius, y + height);
            viewPathTopLeft.AddArc(x, y + height - radius * 2, radius * 2, radius * 2, 90, 90);

            viewPathTopLeft.AddLine(x, y + height - radius * 2, x, startY);
            viewPathTopLeft.CloseFigure();
            return viewPathTopLeft;
        }

        /// <summary>
        /// Covers x to x+width/2, rounding only the left corners. The vertical line at the midpoint
        /// forms the flat right side.
        /// </summary>
        public static GraphicsPath CreateLeftHalfGraphicsPath(Rectangle rect, float radius)
        {
            int x = rect.X;
            int y = rect.Y;
            int width = rect.Width;
            int height = rect.Height;

            GraphicsPath viewPathTopLeft = new GraphicsPath();
            viewPathTopLeft.AddLine(x + width / 2 - radius * 2, y + height, x + radius, y + height);
            viewPathTopLeft.AddArc(x, y + height - radius * 2, radius * 2, radius * 2, 90, 90);

            viewPathTopLeft.AddLine(x, y + height - radius * 2, x, y + radius);
            viewPathTopLeft.AddArc(x, y, radius * 2, radius * 2, 180, 90);
            viewPathTopLeft.AddLine(x + width / 2, y, x + width / 2, y + height);
            viewPathTopLeft.CloseFigure();
            return viewPathTopLeft;
        }

        /// <summary>
        /// Mirror of the left half: it covers x+width/2 to x+width and rounds only the right
        /// corners.
        /// </summary>
        public static GraphicsPath CreateRightHalfGraphicsPath(Rectangle rect, float radius)
        {
            int x = rect.X;
            int y = rect.Y;
            int width = rect.Width;
            int height = rect.Height;

            GraphicsPath viewPathTopLeft = new GraphicsPath();
            viewPathTopLeft.AddLine(x + width / 2, y, x + width - radius * 2, y);
            viewPathTopLeft.AddArc(x + width - radius * 2, y, radius * 2, radius * 2, 270, 90);

            viewPathTopLeft.AddLine(x + width, y + radius, x + width, y + height - radius * 2);
            viewPathTopLeft.AddArc(x + width - radius * 2, y + height - radius * 2, radius * 2, radius * 2, 0, 90);
            viewPathTopLeft.AddLine(x + width / 2, y + height, x + width / 2, y);
            viewPathTopLeft.CloseFigure();

            return viewPathTopLeft;
        }
        /// <summary>
        /// The body starts titleHeight below rect.Y, with a rounded top-right corner and square
        /// other corners. rTop is twice titleHeight tall, so the top half of it forms a tab that
        /// ends exactly on the body's top edge. For example, rect (0,0,300,200) with a 80x24 title
        /// gives a body from y=24 and a tab from (0,0) to (80,24). Because AddPath is called with
        /// connect false, the tab is a separate figure.
        /// </summary>
        public static GraphicsPath CreateFavoritesGraphicsPath(Rectangle rect, int titleWidth, int titleHeight, int radius)
        {
            int x = rect.X;
            int y = rect.Y + titleHeight;
            int width = rect.Width;
            int height = rect.Height - titleHeight;

            GraphicsPath viewPathTopLeft = new GraphicsPath();
            viewPathTopLeft.AddLine(x, y, x + width - radius * 2, y);
            viewPathTopLeft.AddArc(x + width - radius * 2, y, radius * 2, radius * 2, 270, 90);

            viewPathTopLeft.AddLine(x + width, y + radius, x + width, y + height - radius * 2);
            viewPathTopLeft.AddLine(x + width, y + height, x + radius, y + height);
            viewPathTopLeft.AddLine(x, y + height, x, y);
            Rectangle rTop = new Rectangle(x, y - titleHeight, titleWidth, titleHeight * 2);
            viewPathTopLeft.AddPath(GDIHelper.CreateTopHalfGraphicsPath(rTop, radius), false);
            viewPathTopLeft.CloseFigure();
            return viewPathTopLeft;
        }

        /// <summary>
        /// Rounds only the two top corners and runs the sides down to the full height, with a
        /// square bottom.
        /// </summary>
        public static GraphicsPath CreateTopTwoArcGraphicsPath(Rectangle rect, float radius)
        {
            int x = rect.X;
            int y = rect.Y;
            int width = rect.Width;
            int height = rect.Height;

            GraphicsPath viewPathTopLeft = new GraphicsPath();
            viewPathTopLeft.AddLine(x + radius, y, x + width - radius * 2, y);
            viewPathTopLeft.AddArc(x + width - radius * 2, y, radius * 2, radius * 2, 270, 90);

            viewPathTopLeft.AddLine(x + width, y + radius, x + width, y + height);
            viewPathTopLeft.AddLine(x + width - radius * 2, y + height, x, y + height);
            viewPathTopLeft.AddLine(x, y + height, x, y + radius);
            viewPathTopLeft.AddArc(x, y, radius * 2, radius * 2, 180, 90);

            viewPathTopLeft.CloseFigure();
            return viewPathTopLeft;
        }

        /// <summary>
        /// For Left, the figure runs along the top edge to the top-centre, follows the inscribed
        /// ellipse to the left-centre, and returns by the left edge. FillPath therefore paints only
        /// the top-left corner area outside the ellipse. Right builds the mirrored figure through
        /// the top-right corner. The temporary path is disposed here; the Graphics and the brush
        /// remain the caller's.
        /// </summary>
        public static void PaintSpecialShapeByRect(Graphics g, Rectangle rect, SolidBrush brush, SpecialShapeDirection direction)
        {
            GraphicsPath viewPath = new GraphicsPath();
            if (direction == SpecialShapeDirection.Left)
            {
                viewPath.AddLine(rect.X, rect.Y, rect.X + rect.Width / 2, rect.Y);
                viewPath.AddArc(rect, -90, -90);
                viewPath.AddLine(rect.X, rect.Y, rect.X, rect.Y + rect.Height / 2);
            }
            else if (direction == SpecialShapeDirection.Right)
            {
                viewPath.AddArc(rect, 0, -90);
                Point p1 = new Point(rect.X + rect.Width, rect.Y);
                Point p2 = new Point(rect.X + rect.Width, rect.Y + rect.Height / 2);
                viewPath.AddLine(p2, p1);
                Point p3 = new Point(rect.X + rect.Width / 2, rect.Y);
                viewPath.AddLine(p1, p3);
            }
            viewPath.CloseFigure();
            g.FillPath(brush, viewPath);
            viewPath.Dispose();

        }
    }
}
