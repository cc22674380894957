/*
 * Builds a test form with a strip of navigation panels, two arrow buttons and a small list view.
 * The arrow buttons rotate the panels' contents around the strip. The panels stay in place, and
 * only their caption, icon and navigation item move from one panel to the next. Form1_Load has to
 * run before the buttons do anything, because it collects the panels into lstNavigations and gets
 * the shared tooltip form. Hovering over either button positions that tooltip next to the button
 * and shows it.
 */
using System;
using urDrive.Components.Properties;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components._02_HomePage
{
    public class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The constructor only builds the controls; lstNavigations stays empty until Form1_Load
        /// runs, so clicks that arrive before the form loads find a count of zero and change
        /// nothing.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose; when disposing is
            // false, managed components are left to their own finalizers.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "Import Tracks"}, -1, System.Drawing.Color.Gray, System.Drawing.Color.Empty, new System.Drawing.Font("Arial", 12F));
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "Import Ablums"}, -1, System.Drawing.Color.Gray, System.Drawing.Color.Empty, new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            this.udFlowLayoutPanelLight1 = new urDrive.WindowsFormsControlLibrary.UdFlowLayoutPanelLight(this.components);
            this.udNavigationAntiVirus = new urDrive.WindowsFormsControlLibrary.UdNavigationPanel();
            this.udNavigationBrowser = new urDrive.WindowsFormsControlLibrary.UdNavigationPanel();
            this.udNavigationBackUp = new urDrive.WindowsFormsControlLibrary.UdNavigationPanel();
            this.udNavigationFoozKids = new urDrive.WindowsFormsControlLibrary.UdNavigationPanel();
            this.udNavigationStore = new urDrive.WindowsFormsControlLibrary.UdNavigationPanel();
            this.udNavigationGames = new urDrive.WindowsFormsControlLibrary.UdNavigationPanel();
            this.udNavigationMusic = new urDrive.WindowsFormsControlLibrary.UdNavigationPanel();
            this.udNavigationPanelFacebook = new urDrive.WindowsFormsControlLibrary.UdNavigationPanel();
            this.udNavigationPanelYoutube = new urDrive.WindowsFormsControlLibrary.UdNavigationPanel();
            this.udNavigationPanelTwitter = new urDrive.WindowsFormsControlLibrary.UdNavigationPanel();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.udFlowLayoutPanelLight1.SuspendLayout();
            this.SuspendLayout();
            // 
            // udFlowLayoutPanelLight1
            // 
            this.udFlowLayoutPanelLight1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.udFlowLayoutPanelLight1.BackColor = System.Drawing.Color.Transparent;
            this.udFlowLayoutPanelLight1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationAntiVirus);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationBrowser);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationBackUp);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationFoozKids);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationStore);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationGames);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationMusic);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationPanelFacebook);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationPanelYoutube);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationPanelTwitter);
            this.udFlowLayoutPanelLight1.Location = new System.Drawing.Point(12, 12);
            this.udFlowLayoutPanelLight1.Name = "udFlowLayoutPanelLight1";
            this.udFlowLayoutPanelLight1.Size = new System.Drawing.Size(566, 154);
            this.udFlowLayoutPanelLight1.TabIndex = 13;
            this.udFlowLayoutPanelLight1.WidthFlowLayoutPanel = 566;
            this.udFlowLayoutPanelLight1.WrapContents = false;
            // 
            // udNavigationAntiVirus
            // 
            this.udNavigationAntiVirus.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationAntiVirus.FilesCount = 0;
            this.udNavigationAntiVirus.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationAntiVirus.Location = new System.Drawing.Point(3, 3);
            this.udNavigationAntiVirus.Name = "udNavigationAntiVirus";
            this.udNavigationAntiVirus.NavigationCaption = "ANTI-VIRUS";
            this.udNavigationAntiVirus.NavigationIcon = Resources.icon_AntiVirus;
            this.udNavigationAntiVirus.NavigationItem = urDrive.Utility.AppPanel.Antivirus;
            this.udNavigationAntiVirus.Size = new System.Drawing.Size(117, 145);
            this.udNavigationAntiVirus.TabIndex = 12;
            // 
            // udNavigationBrowser
            // 
            this.udNavigationBrowser.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationBrowser.FilesCount = 0;
            this.udNavigationBrowser.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationBrowser.Location = new System.Drawing.Point(126, 3);
            this.udNavigationBrowser.Name = "udNavigationBrowser";
            this.udNavigationBrowser.NavigationCaption = "BROWSE";
            this.udNavigationBrowser.NavigationIcon = Resources.icon_Search;
            this.udNavigationBrowser.NavigationItem = urDrive.Utility.AppPanel.BrowserHome;
            this.udNavigationBrowser.Size = new System.Drawing.Size(117, 145);
            this.udNavigationBrowser.TabIndex = 12;
            // 
            // udNavigationBackUp
            // 
            this.udNavigationBackUp.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationBackUp.FilesCount = 0;
            this.udNavigationBackUp.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationBackUp.Location = new System.Drawing.Point(249, 3);
            this.udNavigationBackUp.Name = "udNavigationBackUp";
            this.udNavigationBackUp.NavigationCaption = "BACK UP";
            this.udNavigationBackUp.NavigationIcon = Resources.icon_BackUp;
            this.udNavigationBackUp.NavigationItem = urDrive.Utility.AppPanel.Backup;
            this.udNavigationBackUp.Size = new System.Drawing.Size(117, 145);
            this.udNavigationBackUp.TabIndex = 16;
            // 
            // udNavigationFoozKids
            // 
            this.udNavigationFoozKids.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationFoozKids.FilesCount = 0;
            this.udNavigationFoozKids.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationFoozKids.Location = new System.Drawing.Point(372, 3);
            this.udNavigationFoozKids.Name = "udNavigationFoozKids";
            this.udNavigationFoozKids.NavigationCaption = "FOR KIDS";
            this.udNavigationFoozKids.NavigationIcon = Resources.icon_foozkids;
            this.udNavigationFoozKids.NavigationItem = urDrive.Utility.AppPanel.Foozkids;
            this.udNavigationFoozKids.Size = new System.Drawing.Size(117, 145);
            this.udNavigationFoozKids.TabIndex = 15;
            // 
            // udNavigationStore
            // 
            this.udNavigationStore.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationStore.FilesCount = 0;
            this.udNavigationStore.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationStore.Location = new System.Drawing.Point(495, 3);
            this.udNavigationStore.Name = "udNavigationStore";
            this.udNavigationStore.NavigationCaption = "STORE";
            this.udNavigationStore.NavigationIcon = Resources.icon_Store;
            this.udNavigationStore.NavigationItem = urDrive.Utility.AppPanel.Store;
            this.udNavigationStore.Size = new System.Drawing.Size(117, 145);
            this.udNavigationStore.TabIndex = 15;
            // 
            // udNavigationGames
            // 
            this.udNavigationGames.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationGames.FilesCount = 0;
            this.udNavigationGames.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationGames.Location = new System.Drawing.Point(618, 3);
            this.udNavigationGames.Name = "udNavigationGames";
            this.udNavigationGames.NavigationCaption = "GAMES";
            this.udNavigationGames.NavigationIcon = Resources.icon_Games;
            this.udNavigationGames.NavigationItem = urDrive.Utility.AppPanel.Games;
            this.udNavigationGames.Size = new System.Drawing.Size(117, 145);
            this.udNavigationGames.TabIndex = 13;
            // 
            // udNavigationMusic
            // 
            this.udNavigationMusic.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationMusic.FilesCount = 0;
            this.udNavigationMusic.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationMusic.Location = new System.Drawing.Point(741, 3);
            this.udNavigationMusic.Name = "udNavigationMusic";
            this.udNavigationMusic.NavigationCaption = "MUSIC";
            this.udNavigationMusic.NavigationIcon = Resources.icon_Music;
            this.udNavigationMusic.NavigationItem = urDrive.Utility.AppPanel.UrMusic;
            this.udNavigationMusic.Size = new System.Drawing.Size(117, 145);
            this.udNavigationMusic.TabIndex = 14;
            this.udNavigationMusic.Visible = false;
            // 
            // udNavigationPanelFacebook
            // 
            this.udNavigationPanelFacebook.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationPanelFacebook.FilesCount = 0;
            this.udNavigationPanelFacebook.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationPanelFacebook.Location = new System.Drawing.Point(864, 3);
            this.udNavigationPanelFacebook.Name = "udNavigationPanelFacebook";
            this.udNavigationPanelFacebook.NavigationCaption = "FACKBOOK";
            this.udNavigationPanelFacebook.NavigationIcon = ((System.Drawing.Image)(resources.GetObject("udNavigationPanelFacebook.NavigationIcon")));
            this.udNavigationPanelFacebook.NavigationItem = urDrive.Utility.AppPanel.SocialFacebook;
            this.udNavigationPanelFacebook.Size = new System.Drawing.Size(117, 145);
            this.udNavigationPanelFacebook.TabIndex = 45;
            this.udNavigationPanelFacebook.Visible = false;
            // 
            // udNavigationPanelYoutube
            // 
            this.udNavigationPanelYoutube.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationPanelYoutube.FilesCount = 0;
            this.udNavigationPanelYoutube.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationPanelYoutube.Location = new System.Drawing.Point(987, 3);
            this.udNavigationPanelYoutube.Name = "udNavigationPanelYoutube";
            this.udNavigationPanelYoutube.NavigationCaption = "YOUTUBE";
            this.udNavigationPanelYoutube.NavigationIcon = ((System.Drawing.Image)(resources.GetObject("udNavigationPanelYoutube.NavigationIcon")));
            this.udNavigationPanelYoutube.NavigationItem = urDrive.Utility.AppPanel.SocialTwitter;
            this.udNavigationPanelYoutube.Size = new System.Drawing.Size(117, 145);
            this.udNavigationPanelYoutube.TabIndex = 46;
            this.udNavigationPanelYoutube.Visible = false;
            // 
            // udNavigationPanelTwitter
            // 
            this.udNavigationPanelTwitter.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationPanelTwitter.FilesCount = 0;
            this.udNavigationPanelTwitter.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationPanelTwitter.Location = new System.Drawing.Point(1110, 3);
            this.udNavigationPanelTwitter.Name = "udNavigationPanelTwitter";
            this.udNavigationPanelTwitter.NavigationCaption = "TWITTER";
            this.udNavigationPanelTwitter.NavigationIcon = ((System.Drawing.Image)(resources.GetObject("udNavigationPanelTwitter.NavigationIcon")));
            this.udNavigationPanelTwitter.NavigationItem = urDrive.Utility.AppPanel.SocialYoutube;
            this.udNavigationPanelTwitter.Size = new System.Drawing.Size(117, 145);
            this.udNavigationPanelTwitter.TabIndex = 47;
            this.udNavigationPanelTwitter.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(118, 249);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 14;
            this.button1.Text = "<<";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.MouseEnter += new System.EventHandler(this.button1_MouseEnter);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(304, 249);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 15;
            this.button2.Text = ">>";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.button2.MouseEnter += new System.EventHandler(this.button2_MouseEnter);
            // 
            // listView1
            // 
            this.listView1.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            listViewItem1.ToolTipText = "Import Tracks";
            listViewItem2.ToolTipText = "Import Ablums";
            this.listView1.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2});
            this.listView1.LabelWrap = false;
            this.listView1.Location = new System.Drawing.Point(426, 204);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(120, 68);
            this.listView1.TabIndex = 16;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.List;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(661, 426);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.udFlowLayoutPanelLight1);
            this.Name = "Form1";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.udFlowLayoutPanelLight1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        urDrive.WindowsFormsControlLibrary.UdFlowLayoutPanelLight udFlowLayoutPanelLight1;
        urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationAntiVirus;
        urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationBrowser;
        urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationBackUp;
        urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationFoozKids;
        urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationStore;
        urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationGames;
        urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationMusic;
        public urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationPanelFacebook;
        public urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationPanelYoutube;
        public urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationPanelTwitter;

        /// <summary>
        /// Form1_Load fills this list in the order the panels were added to the flow panel,
        /// AntiVirus first and Twitter last, and that order is the ring both arrow buttons rotate.
        /// </summary>
        System.Collections.Generic.List<urDrive.WindowsFormsControlLibrary.UdNavigationPanel> lstNavigations = new System.Collections.Generic.List<urDrive.WindowsFormsControlLibrary.UdNavigationPanel>();
        System.Windows.Forms.Button button1;
        System.Windows.Forms.Button button2;
        private System.Windows.Forms.ListView listView1;

        
        #region NavitationPanelSorting
        /// <summary>
        /// Holds the three panel properties that a rotation moves, so one panel's values can be
        /// kept while its slot is overwritten.
        /// </summary>
        public struct NavigationPanelProperties
        {
            public string Caption;
            public urDrive.Utility.AppPanel NavigationItem;
            public System.Drawing.Image NavigationIcon;
        }
        /// <summary>
        /// Scratch copy shared by both click handlers; it holds the values of the first slot a
        /// rotation overwrites.
        /// </summary>
        NavigationPanelProperties tempNavigationPanelProperties;

        /// <summary>
        /// Reset from lstNavigations.Count at the start of each click, so it always matches the
        /// current list size.
        /// </summary>
        int count;

        /// <summary>
        /// Rotates the contents one place to the left: the first panel's values are saved, each
        /// panel takes the values of the one after it, and the saved values go to the last panel.
        /// With A, B, C the result is B, C, A; with one panel nothing visibly changes.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            count = lstNavigations.Count;
            if (count > 0)
            {
                tempNavigationPanelProperties.Caption = lstNavigations[0].NavigationCaption;
                tempNavigationPanelProperties.NavigationIcon = lstNavigations[0].NavigationIcon;
                tempNavigationPanelProperties.NavigationItem = lstNavigations[0].NavigationItem;

                // The loop stops at count - 2 so that i + 1 stays in range; the last slot is
                // filled from the saved copy instead.
                for (int i = 0; i < count - 1; i++)
                {
                    lstNavigations[i].NavigationCaption = lstNavigations[i + 1].NavigationCaption;
                    lstNavigations[i].NavigationIcon = lstNavigations[i + 1].NavigationIcon;
                    lstNavigations[i].NavigationItem = lstNavigations[i + 1].NavigationItem;
                }

                lstNavigations[count - 1].NavigationCaption = tempNavigationPanelProperties.Caption;
                lstNavigations[count - 1].NavigationIcon = tempNavigationPanelProperties.NavigationIcon;
                lstNavigations[count - 1].NavigationItem = tempNavigationPanelProperties.NavigationItem;

                udFlowLayoutPanelLight1.Refresh();
            }
        }

        /// <summary>
        /// Rotates the contents one place to the right, the mirror of button1_Click: A, B, C
        /// becomes C, A, B.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            count = lstNavigations.Count;
            if (count > 0)
            {
                tempNavigationPanelProperties.Caption = lstNavigations[count - 1].NavigationCaption;
                tempNavigationPanelProperties.NavigationIcon = lstNavigations[count - 1].NavigationIcon;
                tempNavigationPanelProperties.NavigationItem = lstNavigations[count - 1].NavigationItem;

                // The loop walks down from the end so that each slot is read before it is
                // overwritten; with count 3 it copies index 1 into 2, then index 0 into 1.
                for (int i = count; i > 1; i--)
                {
                    lstNavigations[i - 1].NavigationCaption = lstNavigations[i - 2].NavigationCaption;
                    lstNavigations[i - 1].NavigationIcon = lstNavigations[i - 2].NavigationIcon;
                    lstNavigations[i - 1].NavigationItem = lstNavigations[i - 2].NavigationItem;
                }

                lstNavigations[0].NavigationCaption = tempNavigationPanelProperties.Caption;
                lstNavigations[0].NavigationIcon = tempNavigationPanelProperties.NavigationIcon;
                lstNavigations[0].NavigationItem = tempNavigationPanelProperties.NavigationItem;
                udFlowLayoutPanelLight1.Refresh();
            }
        }
        #endregion
        frmTooltips _frmTooltips = null;
        private void Form1_Load(object sender, EventArgs e)
        {
            // Every UdNavigationPanel is collected, hidden ones included, so the contents of
            // panels with Visible false also rotate into visible slots; other controls are
            // skipped.
            foreach (System.Windows.Forms.Control udControl in udFlowLayoutPanelLight1.Controls)
            {
                if (udControl is urDrive.WindowsFormsControlLibrary.UdNavigationPanel)
                {
                    lstNavigations.Add(((urDrive.WindowsFormsControlLibrary.UdNavigationPanel)udControl));
                }
            }
            _frmTooltips = frmTooltips.GetInstance();
        }

        private void button2_MouseEnter(object sender, EventArgs e)
        {
            // Stays null until Form1_Load has run, so a hover before that shows nothing.
            if (_frmTooltips != null)
            {
                _frmTooltips.setBalloonPosition(this, button2);
                _frmTooltips.Show();
            }
        }

        private void button1_MouseEnter(object sender, EventArgs e)
        {
            if (_frmTooltips != null)
            {
                _frmTooltips.setBalloonPosition(this, button1);
                _frmTooltips.Show();
            }
        }

    }
}
