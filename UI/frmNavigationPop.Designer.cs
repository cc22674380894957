namespace urDrive.UI
{
    partial class frmNavigationPop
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

        private void InitializeComponent()
        {
            this.myPoplistview = new urDrive.Libraries.MyListview();
            this.SuspendLayout();
            // 
            // myPoplistview
            // 
            this.myPoplistview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.myPoplistview.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.myPoplistview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myPoplistview.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myPoplistview.ForeColor = System.Drawing.Color.White;
            this.myPoplistview.Location = new System.Drawing.Point(0, 0);
            this.myPoplistview.Name = "myPoplistview";
            this.myPoplistview.Size = new System.Drawing.Size(216, 0);
            this.myPoplistview.TabIndex = 0;
            this.myPoplistview.UseCompatibleStateImageBehavior = false;
            // 
            // frmNavigationPop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(216, -30);
            this.ControlBox = false;
            this.Controls.Add(this.myPoplistview);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmNavigationPop";
            this.Opacity = 0.85D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Deactivate += new System.EventHandler(this.frmNavigationPop_Deactivate);
            this.Load += new System.EventHandler(this.frmNavigationPop_Load);
            this.Leave += new System.EventHandler(this.frmNavigationPop_Deactivate);
            this.ResumeLayout(false);

        }

        private urDrive.Libraries.MyListview myPoplistview;
    }
}
