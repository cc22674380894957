/*
 * Pair of back/forward image buttons for history navigation. Owners subscribe to
 * myEventPicBack_Click and myEventPicForward_Click, and call MyDeleagtePicChange to say which
 * directions are available. The control then swaps the images and forwards a click only for an
 * enabled direction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using urDrive.Properties;

namespace urDrive.Controls
{
    public class uHistory : UserControl
    {
        /// <summary>
        /// Assigned by the owner; a click is ignored while the handler is null.
        /// </summary>
        public EventHandler myEventPicBack_Click;
        public EventHandler myEventPicForward_Click;
        /// <summary>
        /// Both start false, so clicks are swallowed until MyDeleagtePicChange is first invoked,
        /// even though the designer shows the enabled images.
        /// </summary>
        private bool _flgBack = false;
        private bool _flgForward = false;
        /// <summary>
        /// The constructor subscribes ChangePic here, and owners invoke it; for example,
        /// MyDeleagtePicChange(true, false) enables back only. Assigning with = instead of += would
        /// drop ChangePic, so the flags and images would stop updating.
        /// </summary>
        public DeleagtePicChange MyDeleagtePicChange;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox picForward;
        private System.Windows.Forms.PictureBox picBack;
        private System.Windows.Forms.PictureBox pictureBox1;

        public uHistory()
        {
            InitializeComponent();
            this.MyDeleagtePicChange += new DeleagtePicChange(ChangePic);
        }
        private void picBack_Click(object sender, EventArgs e)
        {
            if (myEventPicBack_Click != null&&_flgBack)
            {
                myEventPicBack_Click.Invoke(sender, e);
            }
        }
        private void picForward_Click(object sender, EventArgs e)
        {
            if (myEventPicForward_Click != null&&_flgForward)
            {
                myEventPicForward_Click.Invoke(sender, e);
            }
        }
        public delegate void DeleagtePicChange(bool flgBack, bool flgForward);

        private void ChangePic(bool flgBack,bool flgForward) 
        {
            _flgBack = flgBack;
            _flgForward = flgForward;
            // true shows PrevBtnWhite or NextWhite, and false shows PrevBtn2 or NextBtn1.
            if(!flgBack)
               this.picBack.Image = Resources.PrevBtn2;
            else
               this.picBack.Image = Resources.PrevBtnWhite ;

            if (!flgForward)
                this.picForward.Image = Resources.NextBtn1;
            else
                this.picForward.Image = Resources.NextWhite ;
        }
        private void picBack_MouseEnter(object sender, EventArgs e)
        {
            // The hand cursor appears on hover whether or not the direction is enabled.
            this.picBack.Cursor = Cursors.Hand;
        }

        private void picBack_MouseLeave(object sender, EventArgs e)
        {
            this.picBack.Cursor = Cursors.Default;
        }

        private void picForward_MouseEnter(object sender, EventArgs e)
        {
            this.picForward.Cursor = Cursors.Hand;
        }

        private void picForward_MouseLeave(object sender, EventArgs e)
        {
            this.picForward.Cursor = Cursors.Default;
        }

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
            this.picForward = new System.Windows.Forms.PictureBox();
            this.picBack = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picForward)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // picForward
            // 
            this.picForward.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picForward.Image = Resources.NextWhite;
            this.picForward.Location = new System.Drawing.Point(27, 1);
            this.picForward.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picForward.Name = "picForward";
            this.picForward.Size = new System.Drawing.Size(20, 16);
            this.picForward.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picForward.TabIndex = 0;
            this.picForward.TabStop = false;
            this.picForward.MouseLeave += new System.EventHandler(this.picForward_MouseLeave);
            this.picForward.Click += new System.EventHandler(this.picForward_Click);
            this.picForward.MouseEnter += new System.EventHandler(this.picForward_MouseEnter);
            // 
            // picBack
            // 
            this.picBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picBack.Image = Resources.PrevBtnWhite;
            this.picBack.Location = new System.Drawing.Point(1, 1);
            this.picBack.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picBack.Name = "picBack";
            this.picBack.Size = new System.Drawing.Size(20, 16);
            this.picBack.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBack.TabIndex = 1;
            this.picBack.TabStop = false;
            this.picBack.MouseLeave += new System.EventHandler(this.picBack_MouseLeave);
            this.picBack.Click += new System.EventHandler(this.picBack_Click);
            this.picBack.MouseEnter += new System.EventHandler(this.picBack_MouseEnter);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.Line;
            this.pictureBox1.Location = new System.Drawing.Point(22, 1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(6, 14);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // uHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = Resources.BFback;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.picForward);
            this.Controls.Add(this.picBack);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "uHistory";
            this.Size = new System.Drawing.Size(50, 16);
            ((System.ComponentModel.ISupportInitialize)(this.picForward)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
