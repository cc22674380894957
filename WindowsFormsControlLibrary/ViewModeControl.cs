/*
 * A Windows Forms user control that holds two adjacent UdViewMode buttons, one for detail view and
 * one for thumbnail view. A click raises AfterViewChanged with that button's ControlViewMode and
 * marks the other button Inactivated; the clicked button's own status is not set here. Hosts call
 * UpdateControlToActivatedStatus to set both buttons from one mode. The constructor must run
 * InitializeComponent first, because the handlers and the update method use both button fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
    public class ViewModeControl : UserControl
    {
        private ViewModeEventHandler ViewEvent;

        private IContainer components;

        public UdViewMode udViewModeDetail;

        public UdViewMode udViewModeThumbnail;

        public event ViewModeEventHandler AfterViewChanged
        {
            add
            {
                // Lock-free subscribe: the new delegate is stored only if ViewEvent still holds
                // the value read. Otherwise the loop retries with the value seen, so concurrent
                // adds are not lost.
                ViewModeEventHandler viewModeEvent = this.ViewEvent;
                ViewModeEventHandler comparand;
                do
                {
                    comparand = viewModeEvent;
                    ViewModeEventHandler value2 = (ViewModeEventHandler)Delegate.Combine(comparand, value);
                    viewModeEvent = System.Threading.Interlocked.CompareExchange<ViewModeEventHandler>(ref this.ViewEvent, value2, comparand);
                }
                while ((viewModeEvent != comparand));
            }
            remove
            {
                ViewModeEventHandler viewModeEvent = this.ViewEvent;
                ViewModeEventHandler comparand;
                do
                {
                    comparand = viewModeEvent;
                    ViewModeEventHandler value2 = (ViewModeEventHandler)Delegate.Remove(comparand, value);
                    viewModeEvent = System.Threading.Interlocked.CompareExchange<ViewModeEventHandler>(ref this.ViewEvent, value2, comparand);
                }
                while ((viewModeEvent != comparand));
            }
        }

        public ViewModeControl()
        {
            this.InitializeComponent();
        }

        private void udViewModeDetail_Click(object sender, EventArgs e)
        {
            // The event is raised only when there are handlers. The other button is still
            // inactivated when there are none.
            if (this.ViewEvent != null)
            {
                urDrive.Utility.ViewModeControlEventArgs viewModeControlEventArgs = new urDrive.Utility.ViewModeControlEventArgs();
                viewModeControlEventArgs._ViewMode = udViewModeDetail.ControlViewMode;
                this.ViewEvent(viewModeControlEventArgs);
            }
            udViewModeThumbnail.ControlStatus = ViewControlStatus.Inactivated;
        }

        private void udViewModeThumbnail_Click(object sender, EventArgs e)
        {
            if (this.ViewEvent != null)
            {
                urDrive.Utility.ViewModeControlEventArgs viewModeControlEventArgs = new urDrive.Utility.ViewModeControlEventArgs();
                viewModeControlEventArgs._ViewMode = udViewModeThumbnail.ControlViewMode;
                this.ViewEvent(viewModeControlEventArgs);
            }
            udViewModeDetail.ControlStatus = ViewControlStatus.Inactivated;
        }

        public void UpdateControlToActivatedStatus(ViewMode _viewMode)
        {
            // For example, ViewMode.Detail activates the detail button and inactivates the
            // thumbnail button. Any other mode leaves both inactivated.
            udViewModeDetail.ControlStatus = _viewMode == ViewMode.Detail ? ViewControlStatus.Activated : ViewControlStatus.Inactivated;
            udViewModeThumbnail.ControlStatus = _viewMode == ViewMode.Thumbnail ? ViewControlStatus.Activated : ViewControlStatus.Inactivated;
        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are disposed only on an explicit Dispose, not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both 35-pixel buttons sit at x=1 and x=36, so they touch inside the 75-pixel-wide
        /// control.
        /// </summary>
        private void InitializeComponent()
        {
            this.udViewModeDetail = new UdViewMode();
            this.udViewModeThumbnail = new UdViewMode();
            ((ISupportInitialize)this.udViewModeDetail).BeginInit();
            ((ISupportInitialize)this.udViewModeThumbnail).BeginInit();
            this.SuspendLayout();
            // 
            // udViewModeDetail
            // 
            this.udViewModeDetail.BackColor = Color.Transparent;
            this.udViewModeDetail.ControlStatus = ViewControlStatus.Inactivated;
            this.udViewModeDetail.ControlViewMode = ViewMode.Detail;
            this.udViewModeDetail.Image = Properties.Resources.BTM_Listview_inactivated;
            this.udViewModeDetail.Location = new Point(1, 2);
            this.udViewModeDetail.Name = "udViewModeDetail";
            this.udViewModeDetail.Size = new Size(35, 18);
            this.udViewModeDetail.TabIndex = 0;
            this.udViewModeDetail.TabStop = false;
            this.udViewModeDetail.Click += new EventHandler(this.udViewModeDetail_Click);
            // 
            // udViewModeThumbnail
            // 
            this.udViewModeThumbnail.BackColor = Color.Transparent;
            this.udViewModeThumbnail.ControlStatus = ViewControlStatus.Inactivated;
            this.udViewModeThumbnail.ControlViewMode = ViewMode.Thumbnail;
            this.udViewModeThumbnail.Image = Properties.Resources.BTM_Thumbnailview_inactivated;
            this.udViewModeThumbnail.Location = new Point(36, 2);
            this.udViewModeThumbnail.Name = "udViewModeThumbnail";
            this.udViewModeThumbnail.Size = new Size(35, 18);
            this.udViewModeThumbnail.TabIndex = 1;
            this.udViewModeThumbnail.TabStop = false;
            this.udViewModeThumbnail.Click += new EventHandler(this.udViewModeThumbnail_Click);
            // 
            // ViewModeControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.udViewModeThumbnail);
            this.Controls.Add(this.udViewModeDetail);
            this.Font = new Font("Arial", 8.25F);
            this.Name = "ViewModeControl";
            this.Size = new Size(75, 22);
            this.DoubleBuffered = true;
            ((ISupportInitialize)this.udViewModeDetail).EndInit();
            ((ISupportInitialize)this.udViewModeThumbnail).EndInit();
            this.ResumeLayout(false);
        }
    }
}
