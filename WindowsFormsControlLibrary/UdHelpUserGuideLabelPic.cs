/*
 * Declares a value type pairing an image with a description string, and a user control set up for
 * its own transparent, double-buffered painting with a 1 pixel padding and a default size of 600
 * by 350.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// Holds an image and its text side by side; the constructor assigns both fields as given.
    /// </summary>
    public struct ImageLabel
    {
        public Image _img;
        public string _descrp;
        public ImageLabel(Image img, string str)
        {
            _img = img;
            _descrp = str;
        }
    }
    [System.ComponentModel.DesignerCategory("Code")]
    public class UdHelpUserGuideLabelPic : UdUserControlBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public UdHelpUserGuideLabelPic()
        {
            InitializeComponent();
        
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer makes all drawing go
            // through WM_PAINT into a back buffer, and SupportsTransparentBackColor allows the
            // Transparent BackColor set in InitializeComponent.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            ColorComponent_A = 0;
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
            // UdHelpUserGuideLabelPic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "UdHelpUserGuideLabelPic";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(600, 350);
            this.ResumeLayout(false);

        }

        #endregion

      


    }
}
