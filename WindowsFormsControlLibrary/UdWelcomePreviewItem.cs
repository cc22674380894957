/*
 * Provides a small selectable tile that draws one centered application icon, chosen by
 * AppPreviewItem, on its background. Clicking toggles IsSelected, whose setter calls PaintShape.
 * PaintShape switches the background between black and transparent and clips the control to an
 * outline with square top corners and rounded bottom corners. AfterClickUdWelcomePreviewItem is
 * then raised. The Load handler runs PaintShape once so the clipping shape exists before the first
 * click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UdWelcomePreviewItem : UserControl
    {
        public event System.EventHandler AfterClickUdWelcomePreviewItem;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Only the IsSelected setter writes this field, and that setter reapplies the background
        /// colour and region each time.
        /// </summary>
        private bool _isSelected;
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;

                PaintShape();
            }
        }


        /// <summary>
        /// Defaults to APP_MYMUSIC, so a tile left unset shows icon_5. Setting the property does
        /// not invalidate the control; the new icon appears on the next background paint.
        /// </summary>
        private AppPanel _appPreviewItem = AppPanel.APP_MYMUSIC;
        public AppPanel AppPreviewItem
        {
            get
            {
                return _appPreviewItem;
            }
            set
            {
                _appPreviewItem = value;
            }
        }

        /// <summary>
        /// Drawing origin for the icon; each icon case in OnPaintBackground overwrites it before
        /// drawing.
        /// </summary>
        Point point = new Point(18, 15);

        public UdWelcomePreviewItem()
        {
            InitializeComponent();

            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Reading Handle forces the window handle to exist, and any exception, such as one raised
        /// after disposal, is swallowed. The Graphics object is only passed on to DrawRoundRect,
        /// which sets its smoothing mode and replaces the Region rather than drawing anything.
        /// </summary>
        public void PaintShape()
        {
            try
            {
                Graphics gx = System.Drawing.Graphics.FromHwnd(this.Handle);

                this.BackColor = _isSelected ? System.Drawing.Color.Black : System.Drawing.Color.Transparent;
                DrawRoundRect(gx, 0, 0, this.Width, this.Height, 8);
            }
            catch
            {
            }
        }

        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            Graphics g = e.Graphics;

            // Each case centers its icon with integer division; on the designer size of 55 by 47,
            // an icon of 31 by 27 would be drawn at (12, 10). An icon larger than the control gets
            // a negative origin and is cropped evenly. APP_SETTINGS and unlisted values draw no
            // icon.
            switch (_appPreviewItem)
            { 
                case AppPanel.APP_BLUETOOTH:
                    {
                        point = new Point((this.Width - global::urDrive.WindowsFormsControlLibrary.Properties.Resources.icon_4.Width) / 2, (this.Height - global::urDrive.WindowsFormsControlLibrary.Properties.Resources.icon_4.Height) / 2);
                        g.DrawImage(global::urDrive.WindowsFormsControlLibrary.Properties.Resources.icon_4, point);
                    }
                    break;
                case AppPanel.APP_MYMUSIC:
                    {
                        point = new Point((this.Width - global::urDrive.WindowsFormsControlLibrary.Properties.Resources.icon_5.Width) / 2, (this.Height - global::urDrive.WindowsFormsControlLibrary.Properties.Resources.icon_5.Height) / 2);
                        g.DrawImage(global::urDrive.WindowsFormsControlLibrary.Properties.Resources.icon_5, point);
                    }
                    break;
                case AppPanel.APP_PANDORAIR:
                    {
                        point = new Point((this.Width - global::urDrive.WindowsFormsControlLibrary.Properties.Resources.icon_1.Width) / 2, (this.Height - global::urDrive.WindowsFormsControlLibrary.Properties.Resources.icon_1.Height) / 2);
                        g.DrawImage(global::urDrive.WindowsFormsControlLibrary.Properties.Resources.icon_1, point);
                    }
                    break;
                case AppPanel.APP_ANTIVIRUS:
                    {
                        point = new Point((this.Width - global::urDrive.WindowsFormsControlLibrary.Properties.Resources.new_anti_virus_icon.Width) / 2, (this.Height - global::urDrive.WindowsFormsControlLibrary.Properties.Resources.new_anti_virus_icon.Height) / 2);
                        g.DrawImage(global::urDrive.WindowsFormsControlLibrary.Properties.Resources.new_anti_virus_icon, point);
                    }
                    break;
                case AppPanel.APP_VOICE:
                    {
                        point = new Point((this.Width - global::urDrive.WindowsFormsControlLibrary.Properties.Resources.icon_3.Width) / 2, (this.Height - global::urDrive.WindowsFormsControlLibrary.Properties.Resources.icon_3.Height) / 2);
                        g.DrawImage(global::urDrive.WindowsFormsControlLibrary.Properties.Resources.icon_3, point);
                    }
                    break;
                case AppPanel.APP_TUNEIN:
                    {
                        point = new Point((this.Width - global::urDrive.WindowsFormsControlLibrary.Properties.Resources.icon_2.Width) / 2, (this.Height - global::urDrive.WindowsFormsControlLibrary.Properties.Resources.icon_2.Height) / 2);
                        g.DrawImage(global::urDrive.WindowsFormsControlLibrary.Properties.Resources.icon_2, point);
                    }
                    break;
                case AppPanel.APP_SETTINGS:
                    break;
            }
        }

        /// <summary>
        /// Draws nothing itself: it builds an outline and sets it as the control's Region, which
        /// clips both painting and mouse input. The top edge runs straight across the full width,
        /// so the top corners stay square, while the two bottom corners get arcs of diameter radius
        /// * 2 - 1.
        /// </summary>
        public void DrawRoundRect(Graphics g, float x, float y, float width, float height, float radius)
        {
            g.SmoothingMode =SmoothingMode.AntiAlias;
            GraphicsPath gp = new GraphicsPath();
            gp.AddLine(x, y, x + width, y);
            gp.AddLine(x + width, y + radius, x + width, y + height - radius * 2);
            // With the 55 by 47 default and radius 8, the right edge runs from y 8 to y 31, and
            // this arc's box starts at (39, 31) and measures 15 by 15.
            gp.AddArc(x + width - radius * 2, y + height - radius * 2, radius * 2 - 1, radius * 2 - 1, 0, 90);
            gp.AddLine(x + width - radius * 2, y + height, x + radius, y + height);
            gp.AddArc(x, y + height - radius * 2, radius * 2 - 1, radius * 2 - 1, 90, 90);
            gp.AddLine(x, y + height - radius * 2, x, y + radius);
            // Closing the figure joins the left edge's end at (x, y + radius) back to the start at
            // (x, y), completing the square top-left corner.
            gp.CloseFigure();
            this.Region = new Region(gp);
            gp.Dispose();
        }

        private void UdWelcomePreviewItem_Load(object sender, EventArgs e)
        {
            PaintShape();
        }

        private void UdWelcomePreviewItem_Click(object sender, EventArgs e)
        {
            // The selection is toggled before the event is raised, so subscribers already see the
            // new IsSelected value; the original sender and arguments are passed through
            // unchanged.
            IsSelected = !IsSelected;

            if (AfterClickUdWelcomePreviewItem != null)
            {
                AfterClickUdWelcomePreviewItem(sender, e);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UdWelcomePreviewItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 11F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "UdWelcomePreviewItem";
            this.Size = new System.Drawing.Size(55, 47);
            this.Load += new System.EventHandler(this.UdWelcomePreviewItem_Load);
            this.Click += new System.EventHandler(this.UdWelcomePreviewItem_Click);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
