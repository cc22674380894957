/*
 * Shows a borderless, topmost popup with a background image and a caption and instruction set
 * through SetTitle and SetMessage. Each paint draws a rounded one-pixel black border and clips the
 * window to the same rounded shape. Clicking the small label in the corner closes the popup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using urDrive.Utility;
using System.Drawing.Drawing2D;
using urDrive.Business;

namespace urDrive.Components
{
    public class frmGamesPanelInfoPopup : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Label lblInstruction;
        /// <summary>
        /// Rebuilt on every paint from the form's current size.
        /// </summary>
        private Rectangle rec;
        private GraphicsPath round;
        private Pen borderPen;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.lblInstruction = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(310, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 20);
            this.label1.TabIndex = 0;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // lblCaption
            // 
            this.lblCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblCaption.ForeColor = System.Drawing.Color.White;
            this.lblCaption.Location = new System.Drawing.Point(40, 10);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(264, 20);
            this.lblCaption.TabIndex = 1;
            // 
            // lblInstruction
            // 
            this.lblInstruction.BackColor = System.Drawing.Color.Transparent;
            this.lblInstruction.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblInstruction.ForeColor = System.Drawing.Color.White;
            this.lblInstruction.Location = new System.Drawing.Point(9, 62);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new System.Drawing.Size(138, 83);
            this.lblInstruction.TabIndex = 2;
            // 
            // frmGamesPanelInfoPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::urDrive.Components.Properties.Resources.game_use;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(339, 154);
            this.Controls.Add(this.lblInstruction);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmGamesPanelInfoPopup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion

        public frmGamesPanelInfoPopup()
        {
            InitializeComponent();
            borderPen = new Pen(new SolidBrush(Color.Black), 1);
            DoubleBuffered = true;
            try
            {
                // Pixels drawn in exactly this color are shown as see-through.
                this.TransparencyKey = Color.FromArgb(237, 0, 140);
            }
            catch
            {

            }
        }

        public void SetTitle(string sTitle)
        {
            this.lblCaption.Text = sTitle;
        }

        public void SetMessage(string sMessage)
        {
            this.lblInstruction.Text = sMessage;
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        /// <summary>
        /// Skipped when the form has zero size. Otherwise it draws a rounded path with a corner
        /// value of 5 and sets it as the Region, so corners outside the path are cut from the
        /// window.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (this.Width > 0 && this.Height > 0)
                {
                    this.rec = new Rectangle(0, 0, this.Width, this.Height);
                    this.round = GDIHelper.CreateGraphicsPath(rec, 5);
                    e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    e.Graphics.DrawPath(this.borderPen, this.round);
                    this.Region = new Region(round);
                }
                base.OnPaint(e);
            }
            catch
            {

            }
        }

        /// <summary>
        /// label1 is an 18 by 20 transparent area near the top-right corner that acts as the close
        /// button.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
