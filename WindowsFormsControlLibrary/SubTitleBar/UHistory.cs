/*
 * Lays out three navigation buttons in a row and turns each button's click into one of three
 * events of its own, passing the clicked button as sender. LayoutButtons is the single place that
 * sets the row, run once from the constructor and again whenever the home button is hidden or
 * shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary.SubTitleBar
{
    /// <summary>
    /// The history buttons of the sub title bar: home, back (butForward) and forward (butNext).
    /// A click on an enabled button raises HomePageClick, ForwardClick or NextClick.
    /// </summary>
    public class UHistory : UserControl
    {
        public HomePageButton homePageButton1;
        public PreviousArrow butForward;
        public ForwardArrow butNext;
        private bool _bHiddenHomeIcon = false;

        public event EventHandler HomePageClick;
        public event EventHandler ForwardClick;
        public event EventHandler NextClick;

        public UHistory()
        {
            homePageButton1 = new HomePageButton();
            butForward = new PreviousArrow();
            butNext = new ForwardArrow();
            homePageButton1.Name = "homePageButton1";
            butForward.Name = "butForward";
            butNext.Name = "butNext";
            homePageButton1.Click += new EventHandler(homePageButton1_Click);
            butForward.Click += new EventHandler(butForward_Click);
            butNext.Click += new EventHandler(butNext_Click);
            Controls.Add(homePageButton1);
            Controls.Add(butForward);
            Controls.Add(butNext);
            BackColor = Color.Transparent;
            Size = new Size(100, 21);
            // Positions depend on the buttons' own widths, so layout runs only after all three
            // buttons exist.
            LayoutButtons();
        }

        /// <summary>
        /// Hides the home button; the arrows move up to the left edge.
        /// </summary>
        public bool IsHiddenHomeIcon
        {
            get { return _bHiddenHomeIcon; }
            set
            {
                _bHiddenHomeIcon = value;
                LayoutButtons();
            }
        }

        private void LayoutButtons()
        {
            homePageButton1.Visible = !_bHiddenHomeIcon;
            homePageButton1.Location = new Point(0, 0);
            // With the home button shown, back starts 4 px after its right edge; forward always
            // follows back with a 2 px gap.
            butForward.Location = new Point(_bHiddenHomeIcon ? 0 : homePageButton1.Right + 4, 0);
            butNext.Location = new Point(butForward.Right + 2, 0);
        }

        /// <summary>
        /// Each handler forwards the button's own sender and arguments, and does nothing when no
        /// one has subscribed.
        /// </summary>
        private void homePageButton1_Click(object sender, EventArgs e)
        {
            if (HomePageClick != null)
            {
                HomePageClick(sender, e);
            }
        }

        private void butForward_Click(object sender, EventArgs e)
        {
            if (ForwardClick != null)
            {
                ForwardClick(sender, e);
            }
        }

        private void butNext_Click(object sender, EventArgs e)
        {
            if (NextClick != null)
            {
                NextClick(sender, e);
            }
        }
    }
}
