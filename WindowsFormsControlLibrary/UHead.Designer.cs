namespace urDrive.WindowsFormsControlLibrary
{
    partial class UHead
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.picHead = new System.Windows.Forms.PictureBox();
            this.lbWelcome = new System.Windows.Forms.Label();
            this.linkLabelSignUp = new System.Windows.Forms.LinkLabel();
            this.lkLabelSignIn = new System.Windows.Forms.LinkLabel();
            this.lbName = new System.Windows.Forms.Label();
            this._picArrDown = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picHead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picArrDown)).BeginInit();
            this.SuspendLayout();
            // 
            // picHead
            // 
            this.picHead.BackColor = System.Drawing.Color.Transparent;
            this.picHead.Image = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.Head;
            this.picHead.Location = new System.Drawing.Point(127, 5);
            this.picHead.Name = "picHead";
            this.picHead.Size = new System.Drawing.Size(32, 32);
            this.picHead.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picHead.TabIndex = 0;
            this.picHead.TabStop = false;
            this.picHead.Click += new System.EventHandler(this.picHead_Click);
            this.picHead.MouseEnter += new System.EventHandler(this.picHead_MouseEnter);
            this.picHead.MouseLeave += new System.EventHandler(this.picHead_MouseLeave);
            // 
            // lbWelcome
            // 
            this.lbWelcome.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbWelcome.ForeColor = System.Drawing.Color.White;
            this.lbWelcome.Location = new System.Drawing.Point(-2, -12);
            this.lbWelcome.Name = "lbWelcome";
            this.lbWelcome.Size = new System.Drawing.Size(122, 32);
            this.lbWelcome.TabIndex = 1;
            this.lbWelcome.Text = "URDRIVE_Head_Welcome";
            this.lbWelcome.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // linkLabelSignUp
            // 
            this.linkLabelSignUp.AutoEllipsis = true;
            this.linkLabelSignUp.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelSignUp.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelSignUp.LinkColor = System.Drawing.Color.White;
            this.linkLabelSignUp.Location = new System.Drawing.Point(73, 20);
            this.linkLabelSignUp.Name = "linkLabelSignUp";
            this.linkLabelSignUp.Size = new System.Drawing.Size(53, 14);
            this.linkLabelSignUp.TabIndex = 3;
            this.linkLabelSignUp.TabStop = true;
            this.linkLabelSignUp.Text = "LOGIN_SIGNIN";
            this.linkLabelSignUp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkLabelSignUp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkLabelSignIn_LinkClicked);
            // 
            // lkLabelSignIn
            // 
            this.lkLabelSignIn.AccessibleName = "";
            this.lkLabelSignIn.AutoEllipsis = true;
            this.lkLabelSignIn.BackColor = System.Drawing.Color.Transparent;
            this.lkLabelSignIn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lkLabelSignIn.LinkColor = System.Drawing.Color.White;
            this.lkLabelSignIn.Location = new System.Drawing.Point(8, 20);
            this.lkLabelSignIn.Name = "lkLabelSignIn";
            this.lkLabelSignIn.Size = new System.Drawing.Size(60, 14);
            this.lkLabelSignIn.TabIndex = 4;
            this.lkLabelSignIn.TabStop = true;
            this.lkLabelSignIn.Text = "LOGIN_SIGNUP";
            this.lkLabelSignIn.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lkLabelSignIn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSignUp_LinkClicked);
            // 
            // lbName
            // 
            this.lbName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.lbName.AutoEllipsis = true;
            this.lbName.BackColor = System.Drawing.Color.Transparent;
            this.lbName.ForeColor = System.Drawing.Color.White;
            this.lbName.Location = new System.Drawing.Point(8, 20);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(114, 18);
            this.lbName.TabIndex = 5;
            this.lbName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbName.MouseEnter += new System.EventHandler(this.lbName_MouseEnter);
            this.lbName.MouseLeave += new System.EventHandler(this.lbName_MouseLeave);
            // 
            // _picArrDown
            // 
            this._picArrDown.Image = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.Favorite_tab_arrow_down;
            this._picArrDown.Location = new System.Drawing.Point(107, 27);
            this._picArrDown.Name = "_picArrDown";
            this._picArrDown.Size = new System.Drawing.Size(10, 10);
            this._picArrDown.TabIndex = 6;
            this._picArrDown.TabStop = false;
            this._picArrDown.MouseEnter += new System.EventHandler(this._picArrDown_MouseEnter);
            this._picArrDown.MouseLeave += new System.EventHandler(this._picArrDown_MouseLeave);
            // 
            // UHead
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.lkLabelSignIn);
            this.Controls.Add(this.linkLabelSignUp);
            this.Controls.Add(this._picArrDown);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.lbWelcome);
            this.Controls.Add(this.picHead);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UHead";
            this.Size = new System.Drawing.Size(159, 38);
            this.Load += new System.EventHandler(this.UHead_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picHead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picArrDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.PictureBox picHead;
        private System.Windows.Forms.Label lbWelcome;
        private System.Windows.Forms.LinkLabel linkLabelSignUp;
        private System.Windows.Forms.LinkLabel lkLabelSignIn;
        public System.Windows.Forms.Label lbName;
        private System.Windows.Forms.PictureBox _picArrDown;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
