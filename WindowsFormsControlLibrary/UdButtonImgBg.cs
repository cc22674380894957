/*
 * Draws a resizable button from three image slices, a fixed left cap, a stretched middle that
 * carries the text and a fixed right cap, and recolours them by ButtonStyle. The designer code
 * creates the slices, then the constructor resizes them to the 106 by 51 default and loads the
 * green images. Setting ButtonString stores the text on the middle slice and, when
 * NeedExtendAutoMatic is on, measures it with TextFont, widens or narrows the button and places
 * all three slices again. NeedExtendAutoMatic and TextFont must therefore be set before
 * ButtonString to take effect.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UdButtonImgBg : Panel
    {
        /// <summary>
        /// Owns the middle slice, which is created with this container, so Dispose releases it
        /// along with the container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.PictureBox pictureBox_left;
        public System.Windows.Forms.PictureBox pictureBox_right;
        public UdPicboxForEULA pictureBox_mid;
        private UdButtonImgBg.EULAButtonColorStyle _BackgroundColorStyle;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBox_left = new System.Windows.Forms.PictureBox();
            this.pictureBox_right = new System.Windows.Forms.PictureBox();
            this.pictureBox_mid = new UdPicboxForEULA(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_left)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_right)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_mid)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_left
            // 
            this.pictureBox_left.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox_left.Location = new System.Drawing.Point(0, 0);
            this.pictureBox_left.Name = "pictureBox_left";
            this.pictureBox_left.Size = new System.Drawing.Size(100, 150);
            this.pictureBox_left.TabIndex = 0;
            this.pictureBox_left.TabStop = false;
            // 
            // pictureBox_right
            // 
            this.pictureBox_right.Location = new System.Drawing.Point(320, 0);
            this.pictureBox_right.Name = "pictureBox_right";
            this.pictureBox_right.Size = new System.Drawing.Size(100, 150);
            this.pictureBox_right.TabIndex = 1;
            this.pictureBox_right.TabStop = false;
            // 
            // pictureBox_mid
            // 
            this.pictureBox_mid.Location = new System.Drawing.Point(146, 28);
            this.pictureBox_mid.Name = "pictureBox_mid";
            this.pictureBox_mid.Size = new System.Drawing.Size(100, 50);
            this.pictureBox_mid.TabIndex = 2;
            this.pictureBox_mid.TabStop = false;
            // 
            // UdButtonImgBg
            // 
            this.Controls.Add(this.pictureBox_mid);
            this.Controls.Add(this.pictureBox_right);
            this.Controls.Add(this.pictureBox_left);
            this.Name = "UdButtonImgBg";
            this.Size = new System.Drawing.Size(420, 150);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_left)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_right)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_mid)).EndInit();
            this.ResumeLayout(false);
        }

        private int _Radius = 5;

        public UdButtonImgBg()
        {
            InitializeComponent();
            // The styles are set after InitializeComponent and before BackColor, because a
            // transparent BackColor is only accepted once SupportsTransparentBackColor is on.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
            this.ForeColor = Color.White;
            this.BackColor = Color.Transparent;
            this.Height = 51;
            this.Width = 106;

            // Three-slice layout: a 12 px left cap, a 20 px right cap, and a middle that fills the
            // rest. At the default width of 106 the middle is 74 px.
            pictureBox_left.Top = pictureBox_mid.Top = pictureBox_right.Top = 0;
            pictureBox_left.Size = new Size(12, 51);
            pictureBox_mid.Left = pictureBox_left.Right;
            pictureBox_mid.Size = new Size(this.Width - 12 - 20, 51);
            pictureBox_right.Left = pictureBox_mid.Right;
            pictureBox_right.Size = new Size(20, 51);

            // The green images match the default ButtonStyle, since the stored style field starts
            // at Green (0).
            pictureBox_left.BackgroundImage = Properties.Resources.green_btn_left;
            pictureBox_mid.BackgroundImage = Properties.Resources.green_btn_repeat;
            pictureBox_right.BackgroundImage = Properties.Resources.green_btn_right;
            this.DoubleBuffered = true;
        }

        public event EventHandler OnSizeReChanged;
        public bool NeedExtendAutoMatic
        {
            get
            {
                return this._blnNeedExtendAutoMatic;
            }
            set
            {
                _blnNeedExtendAutoMatic = value;
            }
        }

        /// <summary>
        /// Overrides the text size used by the middle piece without resizing the button.
        /// </summary>
        public void resetStringSize(Size customerSize)
        {
            // A later ButtonString set with NeedExtendAutoMatic on replaces these values with a
            // fresh measurement.
            pictureBox_mid.stringW = customerSize.Width;
            pictureBox_mid.stringH = customerSize.Height;
            pictureBox_mid.Refresh();
        }

        /// <summary>
        /// Only acts when NeedExtendAutoMatic is set and the text is non-empty. Otherwise the width
        /// is left as it is.
        /// </summary>
        private void FitToText(string text)
        {
            if (this._blnNeedExtendAutoMatic && !string.IsNullOrEmpty(text))
            {
                Size mySize = this.pictureBox_mid.Size;
                // The middle's current size is passed as the proposed size; the result is the
                // width and height the text needs in TextFont.
                mySize = TextRenderer.MeasureText(text, this.TextFont, mySize, TextFormatFlags.Default);

                // Grows by exactly the shortfall. Text measured at 90 px in a 74 px middle makes
                // the button 106 + 16 = 122 wide, and the middle becomes 90.
                if (mySize.Width > pictureBox_mid.Width)
                {
                    this.Width += mySize.Width - pictureBox_mid.Width;
                }
                else if ((pictureBox_mid.Width - mySize.Width) > 10)
                {
                    // Returns to the 106 px default, or to the text width plus the caps if that is wider.
                    this.Width = Math.Max(106, mySize.Width + 12 + 20);
                }

                // When the text is narrower by 10 px or less, the width is kept: 70 px of text in
                // the 74 px middle leaves the button at 106. The measured size is stored either
                // way.
                this.pictureBox_mid.stringW = mySize.Width;
                this.pictureBox_mid.stringH = mySize.Height;

                // The caps must be laid out again after the width changes, because the middle's
                // width is taken from this.Width.
                pictureBox_left.Top = pictureBox_mid.Top = pictureBox_right.Top = 0;

                pictureBox_left.Size = new Size(12, 51);
                pictureBox_mid.Left = pictureBox_left.Right;
                pictureBox_mid.Size = new Size(this.Width - 12 - 20, 51);
                pictureBox_right.Left = pictureBox_mid.Right;
                pictureBox_right.Size = new Size(20, 51);
            }
        }

        public UdButtonImgBg.EULAButtonColorStyle ButtonStyle
        {
            get { return this._BackgroundColorStyle; }
            set
            {
                this._BackgroundColorStyle = value;
                // TotolStyle and any other value leave the current images unchanged.
                ChangeBackgroundByStyle(this._BackgroundColorStyle);
                // Refresh repaints at once so the new images appear without waiting for the next
                // paint.
                this.Refresh();
            }
        }

        public enum EULAButtonColorStyle
        {
            Green = 0,
            Gray = 1,
            TotolStyle = 2
        }

        public int Radius
        {
            get
            {
                return _Radius;
            }
            set
            {
                _Radius = value;
            }
        }

        public string ButtonString
        {
            get
            {
                // The text is held only by the middle slice; this control keeps no copy of it.
                return this.pictureBox_mid.Text;
            }
            set
            {
                // The text is stored before resizing, and the refresh comes after the new width is
                // set.
                this.pictureBox_mid.Text = value;
                
                this.FitToText(value);
                
                this.Refresh();
            }
        }

        public Font TextFont
        {
            get
            {
                return this.pictureBox_mid.TextFont;
            }
            set
            {
                // This is the font FitToText measures with, so changing it alone does not resize
                // the button.
                this.pictureBox_mid.TextFont = value;
            }
        }

        public Color TextColor
        {
            get
            {
                return this.pictureBox_mid.TextColor;
            }
            set
            {
                this.pictureBox_mid.TextColor = value;
            }
        }

        private void ChangeBackgroundByStyle(UdButtonImgBg.EULAButtonColorStyle style)
        {
            // Each recognised style swaps all three slices together, so the caps and the middle
            // always come from the same set.
            switch (style)
            {
                case UdButtonImgBg.EULAButtonColorStyle.Green:
                    pictureBox_left.BackgroundImage = Properties.Resources.green_btn_left;
                    pictureBox_mid.BackgroundImage = Properties.Resources.green_btn_repeat;
                    pictureBox_right.BackgroundImage = Properties.Resources.green_btn_right;
                    break;
                case UdButtonImgBg.EULAButtonColorStyle.Gray:
                    pictureBox_left.BackgroundImage = Properties.Resources.gray_btn_left;
                    pictureBox_mid.BackgroundImage = Properties.Resources.gray_btn_repeat;
                    pictureBox_right.BackgroundImage = Properties.Resources.gray_btn_right;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// False by default, so the button keeps its width whatever the text, unless this is turned
        /// on.
        /// </summary>
        private bool _blnNeedExtendAutoMatic;
    }
}
