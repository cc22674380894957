/*
 * Adds focus and tooltip handling for a list view made of a column header, a list panel and two
 * scroll bars. A mouse-up on the header or either scroll bar sends focus back to the list panel.
 * The owner forwards mouse moves and leaves through OnMouseMove and OnMouseLeave. A move to a new
 * point over an item restarts a 200 ms timer. When the timer ticks, the panel's tooltip shows that
 * item's text, or is deactivated if the text is empty. Each method catches and ignores every
 * exception.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UListViewEventsManager
    {
        protected UListViewExtendedProperties _extendedProperties;
        protected UListViewColumnHeader _columnHeader;
        protected UListView _listView;
        protected UListViewPanel _listViewPanel;
        protected UdScrollBarEx _hScrollBar;
        protected UdScrollBarEx _vScrollBar;
        protected ToolTip _toolTipControl;
        protected Timer _tmrToolTip;
        /// <summary>
        /// Item under the cursor at the last OnMouseMove, or null over empty space; the timer tick
        /// reads it.
        /// </summary>
        protected ViewItemBase _toolTippedViewItem;
        /// <summary>
        /// Starts at (-1, -1) so the first real mouse position always counts as a move.
        /// </summary>
        protected Point _ptLastToolTip = new Point(-1, -1);

        public UListViewEventsManager(UListViewExtendedProperties extendedProperties, UListViewColumnHeader columnHeader, UListView listView, UListViewPanel listViewPanel, UdScrollBarEx hScrollBar, UdScrollBarEx vScrollBar)
        {
            try
            {
                this._extendedProperties = extendedProperties;
                this._columnHeader = columnHeader;
                this._listView = listView;
                this._listViewPanel = listViewPanel;
                this._hScrollBar = hScrollBar;
                this._vScrollBar = vScrollBar;

                // If any collaborator is null, the exception stops the rest of the constructor,
                // including InitToolTip, and the tooltip fields stay null.
                this._columnHeader.MouseUp += new MouseEventHandler(_columnHeader_MouseUp);

                this._hScrollBar.MouseUp += new MouseEventHandler(_hScrollBar_MouseUp);
                this._vScrollBar.MouseUp += new MouseEventHandler(_vScrollBar_MouseUp);

                this.InitToolTip();
            }
            catch
            {
            }
        }



        private void _columnHeader_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                this.SetFocusToListViewPanel();
            }
            catch
            {
            }
        }

        private void _hScrollBar_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                this.SetFocusToListViewPanel();
            }
            catch
            {
            }
        }

        private void _vScrollBar_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                this.SetFocusToListViewPanel();
            }
            catch
            {
            }
        }

        protected void SetFocusToListViewPanel()
        {
            try
            {
                this._listViewPanel.Focus();
            }
            catch
            {
            }
        }


        protected void InitToolTip()
        {
            try
            {
                // Passing the panel's component container ties the tooltip's lifetime to that
                // container.
                this._toolTipControl = new ToolTip(this._listViewPanel.GetComponents());

                // The tooltip stays inactive until a timer tick finds text to show.
                this._toolTipControl.Active = false;
                this._toolTipControl.InitialDelay = 100;
                this._toolTipControl.ReshowDelay = 100;

                this._tmrToolTip = new Timer();
                // The cursor must rest this many milliseconds before a tooltip appears.
                this._tmrToolTip.Interval = 200;
                this._tmrToolTip.Enabled = false;
                this._tmrToolTip.Tick += new EventHandler(_tmrTooltip_Tick);
            }
            catch
            {
            }
        }


        public void OnMouseMove(MouseEventArgs e, ViewItemBase viewItem)
        {
            try
            {
                // With tooltips disabled nothing is tracked, so _toolTippedViewItem keeps whatever
                // it held before.
                if (!this._listView.EnableToolTip)
                {
                    return;
                }

                // Only a real position change restarts the wait, so repeated move events at the
                // same point do not postpone the tooltip. Over empty space the timer is not
                // restarted, but the item is cleared below, so a pending tick shows nothing.
                if (this._ptLastToolTip.X != e.X
                    || this._ptLastToolTip.Y != e.Y)
                {
                    if (viewItem != null)
                    {
                        this._toolTipControl.Active = false;

                        // Stop then Start resets the countdown. For example, moves every 100 ms
                        // keep delaying the tooltip until the cursor rests for a full 200 ms.
                        this._tmrToolTip.Stop();
                        this._tmrToolTip.Enabled = true;
                        this._tmrToolTip.Start();
                    }
                }

                this._ptLastToolTip = new Point(e.X, e.Y);
                this._toolTippedViewItem = viewItem;
            }
            catch
            {
            }
        }


        public void OnMouseLeave(EventArgs e)
        {
            try
            {
                if (!this._listView.EnableToolTip)
                {
                    return;
                }

                // Leaving the list both cancels a pending tooltip and hides one already shown.
                this.StopToolTipTimer(true);
            }
            catch
            {
            }
        }


        private void _tmrTooltip_Tick(object sender, EventArgs e)
        {
            try
            {
                if (!this._listView.EnableToolTip)
                {
                    return;
                }

                // The timer acts as a one-shot; it fires once per rest and the next move re-arms
                // it.
                this.StopToolTipTimer(false);

                if (this._toolTippedViewItem != null)
                {
                    string sText = this._toolTippedViewItem.GetToolTipText();
                    if (string.IsNullOrEmpty(sText))
                    {
                        this._toolTipControl.Active = false;
                    }
                    else
                    {
                        this._toolTipControl.Active = true;
                        // The text is attached to the whole panel rather than to an item, so each
                        // tick replaces whatever text was shown before.
                        this._toolTipControl.SetToolTip(this._listViewPanel, sText);
                    }
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// The default keeps a visible tooltip on screen; OnMouseLeave passes true to hide it as
        /// well.
        /// </summary>
        public void StopToolTipTimer(bool bDeactivateToolTip = false)
        {
            try
            {
                if (!this._listView.EnableToolTip)
                {
                    return;
                }

                this._tmrToolTip.Enabled = false;
                this._tmrToolTip.Stop();

                if (bDeactivateToolTip)
                {
                    this._toolTipControl.Active = false;
                }
            }
            catch
            {
            }
        }

        
    }
}
