/*
 * Lays out seven navigation panels in a horizontal strip inside a flow panel and scrolls the strip
 * one item width at a time. The right and left arrow picture boxes call ItemsRightMove and
 * ItemsLeftMove on click and on hover; each shifts every panel's X by the width of
 * udNavigationBrowser, then hides panels that fall outside the container. OnSizeChanged works out
 * how many items fit (n), the gap between them (leftMargin) and which panels show, keeping the
 * previous count in tmp to tell growth from shrinkage. ShowLocation writes the resulting positions
 * and counters into the labels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using urDrive.Components;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;
using urDrive.Properties;


namespace urDrive
{
    public partial class Form2 : Form
    {

        /// <summary>
        /// Panels in left-to-right order; list index drives the scroll loops and the visibility
        /// rule. Null until LoadLocation runs.
        /// </summary>
        List<UdNavigationPanel> panels;
        /// <summary>
        /// Whole items that fit in the container, capped at panels.Count.
        /// </summary>
        int n = 5;

        /// <summary>
        /// Left margin given to every panel except the first, so that n items and their 3-pixel
        /// gaps fill the container width.
        /// </summary>
        int leftMargin = 3;
        /// <summary>
        /// Value of n before the latest resize, compared with the new n to tell whether capacity
        /// shrank or grew.
        /// </summary>
        int tmp = 5;

        public Form2()
        {
            // LoadLocation must come after this call because the list holds the controls it
            // creates; resize events raised in here see panels as null, which is why later code
            // checks for null.
            InitializeComponent();
            LoadLocation();
        }


        #region LoadinItemsIntoList
        private void LoadLocation()
        {
            panels = new List<UdNavigationPanel> { udNavigationAntiVirus, udNavigationBrowser, udNavigationBackUp, udNavigationFoozKids, udNavigationMusic, udNavigationGames, udNavigationStore };
        }
        #endregion

        /// <summary>
        /// The right-hand arrow reveals later items by moving the strip left.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            ItemsRightMove();

        }

        /// <summary>
        /// The left-hand arrow moves the strip back toward the first item.
        /// </summary>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            ItemsLeftMove();
        }


        /// <summary>
        /// Hovering scrolls the same way as clicking.
        /// </summary>
        private void pictureBox1_MouseHover(object sender, EventArgs e)
        {
            ItemsRightMove();

        }


        private void pictureBox2_MouseHover(object sender, EventArgs e)
        {
            ItemsLeftMove();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            try
            {
                // Saved before n is recomputed so the branches below can compare old and new
                // capacity.
                tmp = n;
                base.OnSizeChanged(e);
                // Integer division: a 615-pixel container with 117-pixel items gives n = 5.
                n = udFlowLayoutPanelLight1.Width / udNavigationBrowser.Width;
                if (panels != null && n >= panels.Count)
                {
                    n = panels.Count;
                }
                // For width 615 and n = 5: (615 - 585 - 18) / 4 = 3. When n is 1 the division by
                // zero throws, and the empty catch skips the margins, arrow position and labels.
                leftMargin = (udFlowLayoutPanelLight1.Width - (udNavigationBrowser.Width * n) - ((n + 1) * 3)) / (n - 1);

                // udNavigationAntiVirus is left out, so the first item keeps its own margin.
                udNavigationBrowser.Margin = new System.Windows.Forms.Padding(leftMargin, 3, 3, 3);
                udNavigationBackUp.Margin = new System.Windows.Forms.Padding(leftMargin, 3, 3, 3);
                udNavigationFoozKids.Margin = new System.Windows.Forms.Padding(leftMargin, 3, 3, 3);
                udNavigationGames.Margin = new System.Windows.Forms.Padding(leftMargin, 3, 3, 3);
                udNavigationStore.Margin = new System.Windows.Forms.Padding(leftMargin, 3, 3, 3);
                udNavigationMusic.Margin = new System.Windows.Forms.Padding(leftMargin, 3, 3, 3);


                // Runs only when the strip has been scrolled (first panel left of the origin) and
                // capacity changed.
                if (udNavigationAntiVirus.Location.X < 0 && tmp != n)
                {
                    if (tmp > n)
                    {
                        // On shrinking, panels up to index max - n are hidden: with Store (6) the
                        // rightmost visible and n falling to 5, indices 0 and 1 hide and 2 to 6
                        // stay shown.
                        int currentMaxVisibleItemIndex = getCurrentMaxXVisibleItemIndex();
                        for (int i = 0; i < panels.Count; i++)
                        {
                            if (i <= (currentMaxVisibleItemIndex - (n)))
                            {
                                panels[i].Visible = false;
                            }
                            else
                            {
                                panels[i].Visible = true;
                            }
                        }
                    }
                    else
                    {
                        if (udNavigationAntiVirus.Location.X < 0)
                        {
                            // On growing, every panel moves right by one item width to fill the
                            // new space.
                            foreach (UdNavigationPanel panel in panels)
                            {
                                panel.Location = new System.Drawing.Point(panel.Location.X + udNavigationBrowser.Width, panel.Location.Y);
                            }
                        }
                        else
                        {
                            ResetItemsLocation();
                        }
                    }

                }

                // Unscrolled or grown strips get visibility recomputed from positions; a first
                // panel at exactly X = 0 matches neither case.
                if (udNavigationAntiVirus.Location.X > 0 || (udNavigationAntiVirus.Location.X < 0 && tmp < n))
                {
                    ResetVisibility();
                }

                // Keeps the right arrow against the container's right edge as it stretches with
                // the form.
                pictureBox1.Location = new System.Drawing.Point(udFlowLayoutPanelLight1.Location.X + udFlowLayoutPanelLight1.Width, pictureBox1.Location.Y);

                ShowLocation();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Diagnostic output: each panel's name, location, visibility and margins, plus container
        /// width, tmp, n, leftMargin and the rightmost visible index.
        /// </summary>
        private void ShowLocation()
        {
            label1.Text = udNavigationAntiVirus.Name + " : " + udNavigationAntiVirus.Location.ToString() + " " + udNavigationAntiVirus.Visible.ToString() + " udNavigationAntiVirus left&right margin " + udNavigationAntiVirus.Margin.Left + " " + udNavigationAntiVirus.Margin.Right;
            label2.Text = udNavigationBrowser.Name + " : " + udNavigationBrowser.Location.ToString() + " " + udNavigationBrowser.Visible.ToString() + " udNavigationBrowser  left&right margin " + udNavigationBrowser.Margin.Left + " " + udNavigationBrowser.Margin.Right;
            label3.Text = udNavigationBackUp.Name + " : " + udNavigationBackUp.Location.ToString() + " " + udNavigationBackUp.Visible.ToString() + " udNavigationBackUp  left&right margin " + udNavigationBackUp.Margin.Left + " " + udNavigationBackUp.Margin.Right;
            label4.Text = udNavigationFoozKids.Name + " : " + udNavigationFoozKids.Location.ToString() + " " + udNavigationFoozKids.Visible.ToString() + " udNavigationFoozKids  left&right margin " + udNavigationFoozKids.Margin.Left + " " + udNavigationFoozKids.Margin.Right;
            label5.Text = udNavigationMusic.Name + " : " + udNavigationMusic.Location.ToString() + " " + udNavigationMusic.Visible.ToString() + " udNavigationMusic  left&right margin " + udNavigationMusic.Margin.Left + " " + udNavigationMusic.Margin.Right;
            label6.Text = udNavigationGames.Name + " : " + udNavigationGames.Location.ToString() + " " + udNavigationGames.Visible.ToString() + " udNavigationGames  left&right margin " + udNavigationGames.Margin.Left + " " + udNavigationGames.Margin.Right;
            label7.Text = udNavigationStore.Name + " : " + udNavigationStore.Location.ToString() + " " + udNavigationStore.Visible.ToString() + " udNavigationStore  left&right margin " + udNavigationStore.Margin.Left + " " + udNavigationStore.Margin.Right;
            label8.Text = "udFlowLayoutPanelLight1 :" + udFlowLayoutPanelLight1.Width.ToString();
            label9.Text = "TMP " + tmp + " Number of panel " + n + " leftMargin  : " + leftMargin.ToString() + " RIGHT MARGIN " + udNavigationStore.Margin.Right.ToString();
            label10.Text = "udMaxLocationItem " + getCurrentMaxXVisibleItemIndex();
        }


        private void ItemsRightMove()
        {
            // Capacity is recomputed only while the last panel starts at or beyond the container's
            // right edge; otherwise the stored n is kept before the cap below.
            if (panels[panels.Count - 1].Location.X >= udFlowLayoutPanelLight1.Width)
            {
                n = udFlowLayoutPanelLight1.Width / udNavigationBrowser.Width;
            }
            if (panels != null && n >= panels.Count)
            {
                n = panels.Count;
            }
            leftMargin = (udFlowLayoutPanelLight1.Width - (udNavigationBrowser.Width * n) - ((n + 1) * 3)) / (n - 1);
            // Scrolls only if Store, plus the extra spacing of (leftMargin - 3) per gap, still
            // reaches past the right edge, so the strip stops once the last item is in view.
            if ((udNavigationStore.Location.X + (leftMargin - 3) * (n - 1)) >= udFlowLayoutPanelLight1.Width)
            {
                for (int i = 0; i < panels.Count; i++)
                {
                    panels[i].Location = new System.Drawing.Point(panels[i].Location.X - udNavigationBrowser.Width, panels[i].Location.Y);
                    // Hidden if pushed past the left edge or if its X plus (leftMargin - 3) * (i -
                    // 1) reaches the right edge; with leftMargin 3 the extra term is zero.
                    if (panels[i].Location.X < 0 || (panels[i].Location.X + (leftMargin - 3) * (i - 1)) >= udFlowLayoutPanelLight1.Width)
                    {
                        panels[i].Visible = false;
                    }
                    else
                    {
                        panels[i].Visible = true;
                    }
                }

            }

            ShowLocation();
        }

        /// <summary>
        /// Scrolls only while the first panel is left of the origin, and uses the leftMargin from
        /// the last resize or right move.
        /// </summary>
        private void ItemsLeftMove()
        {
            if (panels[0].Location.X < 0)
            {
                for (int i = 0; i < panels.Count; i++)
                {

                    panels[i].Location = new System.Drawing.Point(panels[i].Location.X + udNavigationBrowser.Width, panels[i].Location.Y);
                    if (panels[i].Location.X < 0 || (panels[i].Location.X + (leftMargin - 3) * (i - 1)) >= udFlowLayoutPanelLight1.Width)
                    {
                        panels[i].Visible = false;
                    }
                    else
                    {
                        panels[i].Visible = true;
                    }
                }

            }

            ShowLocation();
        }

        /// <summary>
        /// Designer positions: 3 plus 123 per index, one 117-pixel item and two 3-pixel margins
        /// each.
        /// </summary>
        private void ResetItemsLocation()
        {
            udNavigationAntiVirus.Location = new System.Drawing.Point(3, 3);
            udNavigationBrowser.Location = new System.Drawing.Point(126, 3);
            udNavigationBackUp.Location = new System.Drawing.Point(249, 3);
            udNavigationFoozKids.Location = new System.Drawing.Point(372, 3);
            udNavigationMusic.Location = new System.Drawing.Point(495, 3);
            udNavigationGames.Location = new System.Drawing.Point(618, 3);
            udNavigationStore.Location = new System.Drawing.Point(741, 3);
        }

        /// <summary>
        /// Applies the same hide rule as the scroll methods to the current positions, skipping null
        /// entries.
        /// </summary>
        private void ResetVisibility()
        {
            if (panels != null)
            {
                for (int i = 0; i < panels.Count; i++)
                {
                    if (panels[i] != null)
                    {
                        if (panels[i].Location.X < 0 || (panels[i].Location.X + (leftMargin - 3) * (i - 1)) >= udFlowLayoutPanelLight1.Width)
                        {
                            panels[i].Visible = false;
                        }
                        else
                        {
                            panels[i].Visible = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the index of the visible panel with the greatest X, or 0 when panels is null or
        /// no visible panel lies right of panel 0; equal X keeps the earlier index.
        /// </summary>
        private int getCurrentMaxXVisibleItemIndex()
        {
            int udMaxLocationItem = 0;
            if (panels != null)
            {
                for (int i = 0; i < panels.Count; i++)
                {
                    if (panels[i].Visible)
                    {
                        if (panels[i].Location.X > panels[udMaxLocationItem].Location.X)
                        {
                            udMaxLocationItem = i;
                        }
                    }
                }
            }
            return udMaxLocationItem;
        }

        /// <summary>
        /// Refreshes the diagnostic labels on demand.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ShowLocation();
        }

    }
}
