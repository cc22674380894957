namespace urDrive.WindowsFormsControlLibrary
{
    partial class UFavoritesBase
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
            this.lblTooltipActivator = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // lblTooltipActivator
            // 
            this.lblTooltipActivator.AllowDrop = true;
            this.lblTooltipActivator.BackColor = System.Drawing.Color.Transparent;
            this.lblTooltipActivator.Location = new System.Drawing.Point(-1, -1);
            this.lblTooltipActivator.Name = "lblTooltipActivator";
            this.lblTooltipActivator.Size = new System.Drawing.Size(108, 34);
            this.lblTooltipActivator.TabIndex = 6;
            this.toolTip.SetToolTip(this.lblTooltipActivator, "Add and organize files that you frequently use.");
            this.lblTooltipActivator.DragEnter += new System.Windows.Forms.DragEventHandler(this.lblTooltipActivator_DragEnter);
            this.lblTooltipActivator.DragLeave += new System.EventHandler(this.lblTooltipActivator_DragLeave);
            this.lblTooltipActivator.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTooltipActivator_MouseDown);
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 50000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;
            this.toolTip.ShowAlways = true;
            // 
            // UFavoritesBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTooltipActivator);
            this.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UFavoritesBase";
            this.Size = new System.Drawing.Size(760, 201);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTooltipActivator;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
