/*
 * Builds a horizontal breadcrumb bar from navigation XML, with one white clickable label per level
 * and an arrow image between levels, then resizes the control to fit. SetupNavigationByItemID
 * saves the XML in the shared SystemInfo table, clears the panel and lays out the first node.
 * SetupChildNavigationByItemID then follows the chain of first children recursively. Clicking a
 * label raises RediectToNewURL with the URL stored in that label, and label1 raises it with a home
 * page URL. DeleteNavigationItem drops labels to the right of a given one and rewrites the saved
 * XML to match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Melrito;
using urDrive.Entities;
using urDrive.Utility;
using urDrive.urDriveBLL;
using Telerik.WinControls.UI;
using urDrive.Libraries;

namespace urDrive.urAppZone
{
    public partial class UNavigation : UserControl
    {
        /// <summary>
        /// Page Redirect
        /// </summary>
        public event OnRediectEventHander RediectToNewURL;

        public UNavigation()
        {
            InitializeComponent();
        }

        public void SetupNavigationByItemID(string strInnerXML)
        {
            // The XML is saved before it is parsed, so the shared entry is updated even if parsing
            // then throws.
            SystemInfo.hturDriveFiles["AppStoreNavXML"] = strInnerXML;
            XmlDocument xdoc = new XmlDocument();
            xdoc.InnerXml = strInnerXML;
            XmlNode node = xdoc.DocumentElement.SelectSingleNode("/urDrive-applicaion/xml-data");
            Label lb = null;

            // When xml-data has no children, the existing labels stay in place and the width is
            // not recomputed.
            if (node.ChildNodes.Count > 0)
            {
                this.radpnlMain.Controls.Clear();
            }
            else
            {
                return;
            }
            XmlNode firstNav = node.ChildNodes[0];
            int left = 5;
            lb = new Label();
            lb.ForeColor = Color.White;
            lb.AutoSize = true;
            lb.Name = firstNav.Attributes["label"].Value + DateTime.Now.ToString("yyyymmddhhmmss");
            lb.Text = firstNav.Attributes["label"].Value;
            // Tag carries the URL that lbNav_Click later raises.
            lb.Tag = firstNav.Attributes["url"].Value;
            lb.Left = left;
            lb.Top = 2;
            lb.Click += new EventHandler(lbNav_Click);
            lb.MouseEnter += new EventHandler(lbNav_MouseEnter);
            lb.MouseLeave += new EventHandler(lbNav_MouseLeave);

            lb.TextAlign = ContentAlignment.MiddleCenter;
            this.radpnlMain.Controls.Add(lb);

            // Next x position: a label at 5 that is 40 wide sends the next item to 47.
            left = left + lb.Width + 2;
            if (firstNav.ChildNodes.Count > 0)
            {
                // Only the first child at each level is followed, so the XML is read as a single
                // path, not a tree.
                SetupChildNavigationByItemID(firstNav.ChildNodes[0], left);
            }
            SetWidthToSelf();
        }

        /// <summary>
        /// Sums each panel label's width plus 2, then adds the two end pieces. Labels 40 and 15
        /// wide with end pieces 10 each give 42 + 17 + 20 = 79. The loop casts every panel control
        /// to Label.
        /// </summary>
        private void SetWidthToSelf()
        {
            Width = 0;
            foreach (Label item in this.radpnlMain.Controls)
            {
                Width = Width + item.Width + 2;
            }
            Width = Width + this.radLeft.Width + this.radRight.Width;
        }

        private void lbNav_MouseLeave(object sender, EventArgs e)
        {
            (sender as Label).Cursor = Cursors.Default;
        }

        private void lbNav_MouseEnter(object sender, EventArgs e)
        {
            (sender as Label).Cursor = Cursors.Hand;
        }

        private void lbNav_Click(object sender, EventArgs e)
        {
            Label currentSelected = sender as Label;
            if (currentSelected != null)
            {
                // Arrow labels get no Click handler, so only navigation labels reach here.
                OnMyRediectToNewURLClicked(currentSelected.Tag as string);
            }
        }

        private void DeleteNavigationItem(Label lbNav)
        {
            // Matches are collected first because removing controls while enumerating the same
            // collection would invalidate the loop.
            Hashtable hashDelete = new System.Collections.Hashtable();
            foreach (Label item in this.radpnlMain.Controls)
            {
                // A larger Left means the label lies later in the bar, so everything after lbNav
                // is removed and lbNav itself stays.
                if (item.Left > lbNav.Left)
                {
                    hashDelete.Add(item.Name, item);
                }
            }
            foreach (DictionaryEntry dic in hashDelete)
            {
                this.radpnlMain.Controls.Remove(dic.Value as Label);
            }
            //Rewrite XML
            StringBuilder xmlCode = new StringBuilder();
            xmlCode.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?><urDrive-applicaion><type>navigations</type><xml-data>");
            string xml = string.Empty;
            int allChildCount = 0;
            foreach (Label item in this.radpnlMain.Controls)
            {
                // Arrow labels have no Tag and are skipped, so only navigation items are written.
                if (item.Tag != null)
                {
                    // Each element stays open so the next one nests inside it, matching the
                    // first-child chain that setup reads. Every element gets a fresh GUID id, and
                    // the text and URL are escaped.
                    xml = "<navigation id=\"" + Guid.NewGuid().ToString() + "\" label=\"" + SecurityElement.Escape(item.Text.Trim()) + "\" url=\"" + SecurityElement.Escape(item.Tag.ToString()) + "\">";
                    xmlCode.Append(xml);
                    allChildCount++;
                }
            }
            // Closes the nested elements: two items give <navigation A><navigation
            // B></navigation></navigation>.
            for (int i = 0; i < allChildCount; i++)
            {
                xmlCode.Append("</navigation>");
            }
            xmlCode.Append("</xml-data></urDrive-applicaion>");
            SystemInfo.hturDriveFiles["AppStoreNavXML"] = xmlCode.ToString();

            SetWidthToSelf();
        }

        protected virtual void OnMyRediectToNewURLClicked(string strURL)
        {
            // With no subscribers, a click does nothing.
            if (RediectToNewURL != null)
            {
                RediectToNewURL(strURL);
            }
        }

        /// <summary>
        /// left is the x position just after the previous label. The method adds a 15-wide arrow at
        /// left + 2, and the next label starts at left + 17. For example, with left 47 the arrow
        /// sits at 49 and the label at 64.
        /// </summary>
        private void SetupChildNavigationByItemID(XmlNode navigation, int left)
        {
            int currentLeft = left;
            Label lb = null;
            if (navigation != null)
            {
                Label lbPic = new Label();
                lbPic.Image = global::urDrive.urAppZone.Properties.Resources.jt;
                lbPic.Left = currentLeft + 2;
                lbPic.AutoSize = false;
                lbPic.Name = "lb" + Guid.NewGuid().ToString();
                lbPic.Size = new Size(15, this.Height);
                this.radpnlMain.Controls.Add(lbPic);

                currentLeft = currentLeft + lbPic.Width + 2;

                lb = new Label();
                lb.AutoSize = true;
                lb.ForeColor = Color.White;
                // When an id attribute exists, the label name uses it; otherwise it uses the
                // current time, as for the first node.
                if (navigation.Attributes["id"] != null)
                {
                    lb.Name = navigation.Attributes["label"].Value + navigation.Attributes["id"].Value;
                }
                else
                {
                    lb.Name = navigation.Attributes["label"].Value + DateTime.Now.ToString("yyyymmddhhmmss");
                }
                lb.Text = navigation.Attributes["label"].Value;
                lb.Tag = navigation.Attributes["url"].Value;
                lb.Click += new EventHandler(lbNav_Click);
                lb.Top = 2;
                lb.MouseEnter += new EventHandler(lbNav_MouseEnter);
                lb.MouseLeave += new EventHandler(lbNav_MouseLeave);
                lb.Left = currentLeft;
                lb.Height = Height;
                lb.TextAlign = ContentAlignment.MiddleCenter;
                this.radpnlMain.Controls.Add(lb);

                currentLeft = currentLeft + lb.Width + 2;

                if (navigation.ChildNodes.Count > 0)
                {
                    SetupChildNavigationByItemID(navigation.ChildNodes[0], currentLeft);
                }
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {
            // The home page URL comes from the app config file under the key urAppZoneHomePage.
            string LinkURL = XMLHelper.ReadDefaultLanguage(Constants.strAppConfigPath, "urAppZoneHomePage");
            OnMyRediectToNewURLClicked(LinkURL);
        }

        private void label1_MouseLeave(object sender, EventArgs e)
        {
            (sender as Label).Cursor = Cursors.Default;
        }

        private void label1_MouseEnter(object sender, EventArgs e)
        {
            (sender as Label).Cursor = Cursors.Hand;
        }
    }
}
