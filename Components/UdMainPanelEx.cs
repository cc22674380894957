/*
 * Paints a dark grey band along the panel's bottom edge when its only child is a UPanelFoozkids or
 * UPanelGames. The band is drawn during background painting, right after the base background, so
 * child controls paint over it. Every paint step swallows its exceptions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
    public class UdMainPanelEx : UdMainPanel
    {
        protected static Brush _bottomHorizontalBandBrush = new SolidBrush(Color.FromArgb(255, 90, 90, 90));

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            try
            {
                base.OnPaintBackground(pevent);
                DrawBottomHorizontalBandIfNecessary(pevent.Graphics);
            }
            catch { }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
            }
            catch { }

        }

        protected void DrawBottomHorizontalBandIfNecessary(Graphics g)
        {
            try
            {
                // With zero or several children no band is drawn, even if one of them matches.
                if (this.Controls.Count == 1)
                {
                    Object o = this.Controls[0];
                    if (o is UPanelFoozkids || o is UPanelGames)
                    {
                        DrawBottomHorizontalBand(g);
                    }
                }
            }
            catch { }
        }

        protected void DrawBottomHorizontalBand(Graphics g)
        {
            try
            {
                // The band spans the full width. For example, with a height of 600 and a band
                // height of 40, it fills rows 560 to 599.
                g.FillRectangle(_bottomHorizontalBandBrush, 0, this.Height - UAppPanelBase.BottomHorizontalBandHeight, this.Width, UAppPanelBase.BottomHorizontalBandHeight);
            }
            catch { }
        }
    }
}
