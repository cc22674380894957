using System.Drawing;
using System.Drawing.Drawing2D;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// Rounded rectangles for the list's items.
    /// </summary>
    public static class UDrawingRoutines
    {
        private static GraphicsPath CreateRoundRectPath(float x, float y, float width, float height, float radius)
        {
            GraphicsPath path = new GraphicsPath();
            float d = radius * 2;
            path.AddArc(x, y, d, d, 180, 90);
            path.AddArc(x + width - d, y, d, d, 270, 90);
            path.AddArc(x + width - d, y + height - d, d, d, 0, 90);
            path.AddArc(x, y + height - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Fills the rounded rectangle with one brush and outlines it with the pen; with one
        /// brush there is no split to place, so fTopPortion changes nothing.
        /// </summary>
        public static void FillRoundRect(Graphics g, Pen pen, Brush brush, float x, float y, float width, float height, float radius, float fTopPortion)
        {
            if (width <= 0 || height <= 0)
            {
                return;
            }
            using (GraphicsPath path = CreateRoundRectPath(x, y, width, height, System.Math.Min(radius, System.Math.Min(width, height) / 2)))
            {
                g.FillPath(brush, path);
                g.DrawPath(pen, path);
            }
        }

        /// <summary>
        /// Fills the top part (fTopPortion of the height, e.g. 0.45) with one brush and the rest
        /// with the other, then outlines the whole with the pen.
        /// </summary>
        public static void DrawTwoToneRoundRect(Graphics g, Pen pen, Brush brushTop, Brush brushBottom, float x, float y, float width, float height, float radius, float fTopPortion)
        {
            if (width <= 0 || height <= 0)
            {
                return;
            }
            radius = System.Math.Min(radius, System.Math.Min(width, height) / 2);
            using (GraphicsPath path = CreateRoundRectPath(x, y, width, height, radius))
            {
                Region saveClip = g.Clip;
                float fSplit = y + height * fTopPortion;
                g.SetClip(new RectangleF(x, y, width, fSplit - y), CombineMode.Intersect);
                g.FillPath(brushTop, path);
                g.Clip = saveClip;
                g.SetClip(new RectangleF(x, fSplit, width, y + height - fSplit), CombineMode.Intersect);
                g.FillPath(brushBottom, path);
                g.Clip = saveClip;
                g.DrawPath(pen, path);
            }
        }
    }
}
