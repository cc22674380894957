using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
	public partial class UListView : UserControl
	{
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
			this.components = new global::System.ComponentModel.Container();
			this.SildeShowPlay = new PictureBox();
			this.udHorizontalScrollBar = new UdScrollBarEx();
			this.uMusicPresetFilterControl1 = new UMusicPresetFilterControl();
			this._vScrollBar = new UdScrollBarEx();
			this._uListViewColumnHeader = new UListViewColumnHeader();
			this._uListViewPanel = new UListViewPanel();
			this._uLabelListViewTitle = new UListViewLabel();
			this.toolTip2 = new ToolTip(this.components);
			((global::System.ComponentModel.ISupportInitialize)this.SildeShowPlay).BeginInit();
			this.SuspendLayout();
			this.SildeShowPlay.Image = global::urDrive.WindowsFormsControlLibrary.Properties.Resources.SildeShowpLAY;
			this.SildeShowPlay.Location = new Point(585, 8);
			this.SildeShowPlay.Name = "SildeShowPlay";
			this.SildeShowPlay.Size = new Size(19, 16);
			this.SildeShowPlay.SizeMode = PictureBoxSizeMode.AutoSize;
			this.SildeShowPlay.TabIndex = 7;
			this.SildeShowPlay.TabStop = false;
			this.SildeShowPlay.Visible = false;
			this.udHorizontalScrollBar.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.udHorizontalScrollBar.BorderColor = Color.Transparent;
			this.udHorizontalScrollBar.LargeChange = 5;
			this.udHorizontalScrollBar.Location = new Point(0, 335);
			this.udHorizontalScrollBar.Name = "udHorizontalScrollBar";
			this.udHorizontalScrollBar.Opacity = 255;
			this.udHorizontalScrollBar.Orientation = ScrollBarOrientation.Horizontal;
			this.udHorizontalScrollBar.Size = new Size(607, 16);
			this.udHorizontalScrollBar.TabIndex = 9;
			this.udHorizontalScrollBar.TrackBackColor = Color.FromArgb(31, 31, 31);
			this.uMusicPresetFilterControl1.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.uMusicPresetFilterControl1.BackColor = Color.Transparent;
			this.uMusicPresetFilterControl1.Location = new Point(434, 5);
			this.uMusicPresetFilterControl1.Margin = new Padding(0);
			this.uMusicPresetFilterControl1.Name = "uMusicPresetFilterControl1";
			this.uMusicPresetFilterControl1.Size = new Size(153, 20);
			this.uMusicPresetFilterControl1.TabIndex = 8;
			this.uMusicPresetFilterControl1.Visible = false;
			this._vScrollBar.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right);
			this._vScrollBar.BorderColor = Color.Transparent;
			this._vScrollBar.LargeChange = 15;
			this._vScrollBar.Location = new Point(607, 30);
			this._vScrollBar.Name = "_vScrollBar";
			this._vScrollBar.Opacity = 255;
			this._vScrollBar.Size = new Size(16, 321);
			this._vScrollBar.TabIndex = 6;
			this._vScrollBar.TrackBackColor = Color.FromArgb(31, 31, 31);
			this._vScrollBar.Scroll += new ScrollEventHandler(this.OnVScrollBar_Scroll);
			this._uListViewColumnHeader.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this._uListViewColumnHeader.Cursor = Cursors.Hand;
			this._uListViewColumnHeader.Location = new Point(0, 30);
			this._uListViewColumnHeader.Name = "_uListViewColumnHeader";
			this._uListViewColumnHeader.Size = new Size(623, 20);
			this._uListViewColumnHeader.TabIndex = 5;
			this._uListViewPanel.AllowDrop = true;
			this._uListViewPanel.AlwaysHideVScrollBar = false;
			this._uListViewPanel.BackColor = Color.Transparent;
			this._uListViewPanel.Cursor = Cursors.Default;
			this._uListViewPanel.DetailsViewItemHeight = 30;
			this._uListViewPanel.DisplayMode = UListViewDisplayMode.Details;
			this._uListViewPanel.Dock = DockStyle.Fill;
			this._uListViewPanel.EnableRaiseEvents = false;
			this._uListViewPanel.ExtraLogicalHeight = 0;
			this._uListViewPanel.Location = new Point(0, 30);
			this._uListViewPanel.Name = "_uListViewPanel";
			this._uListViewPanel.ShowAdditionalBordersAndOutlines = true;
			this._uListViewPanel.Size = new Size(623, 321);
			this._uListViewPanel.SmoothScrollFactor = 30;
			this._uListViewPanel.TabIndex = 2;
			this._uListViewPanel.Text = "melritoPanel1";
			this._uListViewPanel.ThreeDViewItems = false;
			this._uListViewPanel.ThumbnailsViewItemBottomPadding = 6;
			this._uListViewPanel.ThumbnailsViewItemHSpace = 0;
			this._uListViewPanel.ThumbnailsViewItemSidePadding = 6;
			this._uListViewPanel.ThumbnailsViewItemTopPadding = 6;
			this._uListViewPanel.ThumbnailsViewItemVSpace = 0;
			this._uListViewPanel.ThumbnailViewItemDisplayStyle = ThumbnailViewItemStyle.Normal;
			this._uListViewPanel.DragDrop += new DragEventHandler(this._uListViewPanel_DragDrop);
			this._uListViewPanel.DragEnter += new DragEventHandler(this._uListViewPanel_DragEnter);
			this._uListViewPanel.MouseDown += new MouseEventHandler(this._uListViewPanel_MouseDown);
			this._uListViewPanel.MouseMove += new MouseEventHandler(this._uListViewPanel_MouseMove);
			this._uListViewPanel.MouseUp += new MouseEventHandler(this._uListViewPanel_MouseUp);
			this._uLabelListViewTitle.BackColor = Color.Transparent;
			this._uLabelListViewTitle.Dock = DockStyle.Top;
			this._uLabelListViewTitle.Font = new Font("Arial", 11f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this._uLabelListViewTitle.ForeColor = Color.White;
			this._uLabelListViewTitle.HalfTopArcPaint = true;
			this._uLabelListViewTitle.Location = new Point(0, 0);
			this._uLabelListViewTitle.Name = "_uLabelListViewTitle";
			this._uLabelListViewTitle.Padding = new Padding(10, 7, 0, 0);
			this._uLabelListViewTitle.ShowAdditionalBordersAndOutlines = true;
			this._uLabelListViewTitle.Size = new Size(623, 30);
			this._uLabelListViewTitle.TabIndex = 0;
			this._uLabelListViewTitle.Text = "Header";
			this._uLabelListViewTitle.UseMnemonic = false;
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.udHorizontalScrollBar);
			this.Controls.Add(this.uMusicPresetFilterControl1);
			this.Controls.Add(this.SildeShowPlay);
			this.Controls.Add(this._vScrollBar);
			this.Controls.Add(this._uListViewColumnHeader);
			this.Controls.Add(this._uListViewPanel);
			this.Controls.Add(this._uLabelListViewTitle);
			this.DoubleBuffered = true;
			this.Name = "UListView";
			this.Size = new Size(623, 351);
			this.SizeChanged += new EventHandler(this.UListView_SizeChanged);
			((global::System.ComponentModel.ISupportInitialize)this.SildeShowPlay).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
