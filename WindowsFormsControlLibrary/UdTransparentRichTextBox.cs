/*
 * A user control that shows multiline text in a transparent TextBox, with a custom scroll bar
 * docked on the right, and forwards Text to that inner box.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UdTransparentRichTextBox : System.Windows.Forms.UserControl
    {


        public UdTransparentRichTextBox()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            this.BackColor = Color.Transparent;
            // The designer leaves VerticalScrollBar null, so linking it to the custom bar has to
            // happen after InitializeComponent.
            transparentTextBox.VerticalScrollBar = udScrollBarEx;
        }

        public string Text
        {
            get
            {
                return transparentTextBox.Text;
            }
            set
            {
                transparentTextBox.Text = value;
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required by the Designer
        /// </summary>
        private System.ComponentModel.IContainer components;
        private urDrive.WindowsFormsControlLibrary.UdScrollBarEx udScrollBarEx;

        private TransparentTextBox transparentTextBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The text box is 355 wide inside a 337-wide panel and anchored on all sides, so its
        /// rightmost 18 pixels stay clipped by the panel as it resizes.
        /// </summary>
        private void InitializeComponent()
        {
            this.udScrollBarEx = new urDrive.WindowsFormsControlLibrary.UdScrollBarEx();
            this.panel1 = new System.Windows.Forms.Panel();
            this.transparentTextBox = new urDrive.WindowsFormsControlLibrary.TransparentTextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // udScrollBarEx
            // 
            this.udScrollBarEx.BorderColor = System.Drawing.Color.Transparent;
            this.udScrollBarEx.Dock = System.Windows.Forms.DockStyle.Right;
            this.udScrollBarEx.LargeChange = 30;
            this.udScrollBarEx.Location = new System.Drawing.Point(337, 0);
            this.udScrollBarEx.Name = "udScrollBarEx";
            this.udScrollBarEx.Opacity = ((byte)(255));
            this.udScrollBarEx.Size = new System.Drawing.Size(16, 316);
            this.udScrollBarEx.TabIndex = 0;
            this.udScrollBarEx.TrackBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(31)))), ((int)(((byte)(31)))));
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.transparentTextBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(337, 316);
            this.panel1.TabIndex = 2;
            // 
            // transparentTextBox
            // 
            this.transparentTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.transparentTextBox.BackAlpha = 0;
            this.transparentTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.transparentTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.transparentTextBox.HorizontalScrollBar = null;
            this.transparentTextBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.transparentTextBox.Location = new System.Drawing.Point(0, 3);
            this.transparentTextBox.Multiline = true;
            this.transparentTextBox.Name = "transparentTextBox";
            this.transparentTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.transparentTextBox.Size = new System.Drawing.Size(355, 311);
            this.transparentTextBox.TabIndex = 1;
            this.transparentTextBox.VerticalScrollBar = null;
            // 
            // UdTransparentRichTextBox
            // 
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.udScrollBarEx);
            this.Name = "UdTransparentRichTextBox";
            this.Size = new System.Drawing.Size(353, 316);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion



        private Panel panel1;
    }
}
