namespace urDrive.urAppZone
{
    partial class UurAppZoneHistory
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.roundRectShape1 = new Telerik.WinControls.RoundRectShape(this.components);
            this.radpnlMain = new Telerik.WinControls.UI.RadPanel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.radRight = new Telerik.WinControls.UI.RadLabel();
            this.radLeft = new Telerik.WinControls.UI.RadLabel();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.radpnlMain)).BeginInit();
            this.radpnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // roundRectShape1
            // 
            this.roundRectShape1.RoundRadius = 3;
            // 
            // radpnlMain
            // 
            this.radpnlMain.Controls.Add(this.pictureBox3);
            this.radpnlMain.Controls.Add(this.pictureBox2);
            this.radpnlMain.Controls.Add(this.pictureBox1);
            this.radpnlMain.Controls.Add(this.radRight);
            this.radpnlMain.Controls.Add(this.radLeft);
            this.radpnlMain.Controls.Add(this.label1);
            this.radpnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radpnlMain.Font = new System.Drawing.Font("Arial", 8.25F);
            this.radpnlMain.Location = new System.Drawing.Point(0, 0);
            this.radpnlMain.Name = "radpnlMain";
            // 
            // 
            // 
            this.radpnlMain.PanelContainer.Size = new System.Drawing.Size(105, 25);
            this.radpnlMain.Size = new System.Drawing.Size(105, 25);
            this.radpnlMain.TabIndex = 0;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radpnlMain.GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.Black;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::urDrive.urAppZone.Resource.AppReStart;
            this.pictureBox3.Location = new System.Drawing.Point(54, 2);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(17, 20);
            this.pictureBox3.TabIndex = 9;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::urDrive.urAppZone.Resource.AppRefresh;
            this.pictureBox2.Location = new System.Drawing.Point(69, 2);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 20);
            this.pictureBox2.TabIndex = 8;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.HandleRefreshButton);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::urDrive.urAppZone.Resource.AppBack;
            this.pictureBox1.Location = new System.Drawing.Point(85, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(17, 20);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // radRight
            // 
            this.radRight.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.radRight.Location = new System.Drawing.Point(100, 1);
            this.radRight.Name = "radRight";
            this.radRight.Size = new System.Drawing.Size(176, 27);
            this.radRight.TabIndex = 3;
            this.radRight.Text = "&gt;";
            this.radRight.ThemeName = "Office2007Black";
            this.radRight.Visible = false;
            // 
            // radLeft
            // 
            this.radLeft.BackColor = System.Drawing.Color.White;
            this.radLeft.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.radLeft.Location = new System.Drawing.Point(199, 174);
            this.radLeft.Name = "radLeft";
            this.radLeft.Size = new System.Drawing.Size(159, 18);
            this.radLeft.TabIndex = 2;
            this.radLeft.Text = "&lt;";
            this.radLeft.ThemeName = "Office2007Black";
            this.radLeft.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(16, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Back";
            this.label1.Visible = false;
            // 
            // UurAppZoneHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.radpnlMain);
            this.Name = "UurAppZoneHistory";
            this.Size = new System.Drawing.Size(105, 25);
            ((System.ComponentModel.ISupportInitialize)(this.radpnlMain)).EndInit();
            this.radpnlMain.ResumeLayout(false);
            this.radpnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadPanel radpnlMain;
        private System.Windows.Forms.Label label1;
        private Telerik.WinControls.RoundRectShape roundRectShape1;
        private Telerik.WinControls.UI.RadLabel radLeft;
        private Telerik.WinControls.UI.RadLabel radRight;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
    }
}
