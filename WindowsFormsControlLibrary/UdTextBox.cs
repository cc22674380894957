/*
 * A PictureBox that hosts a TransparentTextBox child and draws a rounded, semi-transparent
 * vertical gradient with a border behind it. Text, Font, ReadOnly, PassworChar and ForeColor are
 * passed through to the child. UsedInComboBox and IsSearchTextBox choose both the shape of the
 * outline path and where the child sits. The Region is rebuilt from that path on every paint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UdTextBox : PictureBox
    {
        private Color _linearGradientStart;
        private Color _linearGradientEnd;
        private Color _borderColor;
        /// <summary>
        /// The alpha, 0 to 255, applied to both gradient colors. Color.FromArgb throws on values
        /// outside that range.
        /// </summary>
        private int _backgroundOpacity;
        public TransparentTextBox TransparentTextBox;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// InitializeComponent must run first because it creates the child. The lines after it then
        /// override the designer's colors, giving the child a fully transparent background.
        /// </summary>
        public UdTextBox()
        {
            InitializeComponent();
            this.Height = 17;

            TransparentTextBox.ForeColor = Color.White;
            TransparentTextBox.BorderStyle = BorderStyle.None;
            TransparentTextBox.BackColor = Color.FromArgb(0, 172, 172, 172);
            TransparentTextBox.TabIndex = 0;
            
            _linearGradientStart = Color.FromArgb(124, 124, 124);
            _linearGradientEnd = Color.FromArgb(172, 172, 172);
            _borderColor = Color.FromArgb(100, 100, 100);

            UsedInComboBox = false;
            _backgroundOpacity = 150;
        }

        protected override void OnResize(EventArgs e)
        {
            ReSize();
        }

        /// <summary>
        /// Positions the child by mode. At width 150, height 18 and child height 13, the standalone
        /// mode gives (1,2) and width 148. The combo mode gives x 10 and width 140, and the search
        /// mode gives (2,2) and width 146.
        /// </summary>
        private void ReSize()
        {
            int distance = 1;
            if (UsedInComboBox)
            {
                distance = 10;
                if (IsSearchTextBox)
                {
                    distance = 2;
                    TransparentTextBox.Location = new Point(distance, 2);
                    TransparentTextBox.Width = Width - distance - 2;
                }
                else
                {
                    TransparentTextBox.Location = new Point(distance, (Height - TransparentTextBox.Height) / 2);
                    TransparentTextBox.Width = Width - distance;
                }
            }
            else
            {
                TransparentTextBox.Location = new Point(distance, (Height - TransparentTextBox.Height) / 2);
                TransparentTextBox.Width = Width - distance * 2;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            GraphicsPath graphicsPath;
            if (!UsedInComboBox)
            {
                graphicsPath = GDIHelper.CreateGraphicsPath(-1, -1, Width + 1, Height + 1, 4);
            }
            else
            {
                if (!IsSearchTextBox)
                {
                    // The rectangle is twice the control's width, so its right part lies past the
                    // control's right edge. The search variant uses a fixed height of 19
                    // regardless of Height.
                    graphicsPath = GDIHelper.CreateLeftHalfGraphicsPath(new Rectangle(-1, -1, Width * 2, this.Height + 1), 4);
                }
                else
                {
                    graphicsPath = GDIHelper.CreateLeftHalfGraphicsPath(new Rectangle(-1, -1, Width * 2, 19), 4);
                }
            }
            // Setting Region before drawing clips the control, and the child drawn over it, to the
            // path's shape.
            Region = new Region(graphicsPath);
            DrawBackground(e.Graphics, graphicsPath);
            DrawBorder(e.Graphics, graphicsPath);
            // The path is disposed only after both drawing steps, because both of them use it.
            if (graphicsPath != null) graphicsPath.Dispose();
        }

        private void DrawBackground(Graphics g, GraphicsPath graphicsPath)
        {
            // The gradient spans ClientRectangle from top to bottom, with both end colors at the
            // same alpha.
            LinearGradientBrush lgb = new LinearGradientBrush(ClientRectangle, Color.FromArgb(_backgroundOpacity, _linearGradientStart), Color.FromArgb(_backgroundOpacity,_linearGradientEnd), LinearGradientMode.Vertical);

            g.FillRegion(lgb, new Region(graphicsPath));
        }

        private void DrawBorder(Graphics g, GraphicsPath graphicsPath)
        {
            g.DrawPath(new Pen(_borderColor,3), graphicsPath);
        }
        #region Public propertys

        public override string Text
        {
            get { return TransparentTextBox.Text; }
            set { TransparentTextBox.Text = value; }
        }

        public bool IsSearchTextBox { get; set; }

        public bool UsedInComboBox { get; set; }

        /// <summary>
        /// The setter does not invalidate, so a new opacity shows on the next paint.
        /// LinearGradientEnd reads it when that property is set.
        /// </summary>
        public int Optical
        {
            get{return _backgroundOpacity;}
            set { _backgroundOpacity = value; }
        }

        public bool ReadOnly
        {
            get { return TransparentTextBox.ReadOnly; }
            set { TransparentTextBox.ReadOnly = value; }
        }
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        //Use following two colors to create gradient background
        [DefaultValue(typeof(Color), "124, 124, 124")]
        public Color LinearGradientStart
        {
            get { return _linearGradientStart; }
            set { _linearGradientStart = value; Invalidate(); }
        }

        [DefaultValue(typeof(Color), "172, 172, 172")]
        public Color LinearGradientEnd
        {
            get { return _linearGradientEnd; }
            // Besides the gradient end, this also sets the BackColor of the control and of the
            // child, using the current opacity.
            set { _linearGradientEnd = value; this.BackColor = Color.FromArgb(_backgroundOpacity, value); this.TransparentTextBox.BackColor = Color.FromArgb(_backgroundOpacity, value);  Invalidate(); }
        }

        /// <summary>
        /// The child's height can change with its font, so ReSize recomputes its vertical
        /// centering.
        /// </summary>
        public override System.Drawing.Font Font
        {
            get { return TransparentTextBox.Font; }
            set 
            {
                TransparentTextBox.Font = value;
                ReSize(); 
            }
        }

        [Description("ForeColor"), Category("Text Box ForeColor")]
        public new System.Drawing.Color ForeColor
        {
            // The getter returns the base value. The setter keeps the base and the child in step.
            get { return base.ForeColor; }
            set { TransparentTextBox.ForeColor = value; base.ForeColor = value; }
        }

        [Description("PassworChar"), Category("Text Box PassworChar")]
        public char PassworChar
        {
            get { return TransparentTextBox.PasswordChar; }
            set { TransparentTextBox.PasswordChar = value; }
        }    
        #endregion
        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.TransparentTextBox = new TransparentTextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // TransparentTextBox
            // 
            this.TransparentTextBox.BackAlpha = 0;
            this.TransparentTextBox.BackColor = System.Drawing.Color.FromArgb(255, 255, 255, 255);
            this.TransparentTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TransparentTextBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.TransparentTextBox.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.TransparentTextBox.HorizontalScrollBar = null;
            this.TransparentTextBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.TransparentTextBox.Location = new System.Drawing.Point(0, 4);
            this.TransparentTextBox.Name = "TransparentTextBox";
            this.TransparentTextBox.Size = new System.Drawing.Size(100, 13);
            this.TransparentTextBox.TabIndex = 0;
            this.TransparentTextBox.VerticalScrollBar = null;
            // 
            // UdTextBox
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.TransparentTextBox);
            this.Size = new System.Drawing.Size(150, 18);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
            this.TabIndex = 0;
            this.PassworChar = '\0'; 
        }

        #endregion
    }
}
