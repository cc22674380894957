/*
 * Shows games as thumbnails in a list that GamesListViewController fills and keeps. The
 * constructor hands the controller the list view and a messenger private to this panel.
 * OneTimeInit must run before the list fills: it passes the app-level messenger and then starts
 * loading. Activate and Deactivate switch the controller's Active flag. A double-click opens
 * online and jar games in a frmOnlineGame window and starts anything else by its file name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
    /// <summary>
    /// Games: the games of the games list, the games folder and the downloaded apps in one list
    /// (GamesListViewController). A double-click starts a game; an online game opens in its own
    /// window.
    /// </summary>
    public class UPanelGames : UAppPanelBase
    {
        private GamesListViewController _listViewController;
        /// <summary>
        /// Shared only with the controller created in the constructor.
        /// </summary>
        private Messenger _intraPanelMessenger = new Messenger();

        public UPanelGames()
        {
            InitializeComponent();
            // Needs the controls made by InitializeComponent, so it must come after that call.
            _listViewController = new GamesListViewController(GetName(), _uListView, _intraPanelMessenger);
            _uListView.ItemDoubleClick += new ItemDoubleClickEventHandler(_uListView_ItemDoubleClick);
        }

        public override void OneTimeInit(Messenger appLevelMessenger)
        {
            base.OneTimeInit(appLevelMessenger);
            // Init comes first, so the controller holds the app messenger before the list starts
            // filling.
            _listViewController.Init(appLevelMessenger);
            _listViewController.StartInitListView(string.Empty, true);
        }

        public override void Activate()
        {
            base.Activate();
            _uHeaderPanelGames.Text = GetName();
            // Set after the base activation; Deactivate clears it.
            _listViewController.Active = true;
        }

        public override void Deactivate()
        {
            base.Deactivate();
            _listViewController.Active = false;
        }

        public override string GetName()
        {
            return LocalizationWrapper.GetLocalizationText("URDRIVE_GAMES_CAPTION");
        }

        /// <summary>
        /// Dims the list while the games' instructions show over it.
        /// </summary>
        public void SetDrawOvercastLayer(bool bDraw)
        {
            _uListView.DrawOvercastLayer = bDraw;
            // Invalidate(true) also repaints the child controls, so the dimming shows at once.
            _uListView.Invalidate(true);
        }

        void _uListView_ItemDoubleClick(object sender, ItemDoubleClickEvent e)
        {
            try
            {
                // If the item is not a ListViewViewItem, the next line throws and the catch
                // swallows it, so nothing opens.
                ListViewViewItem viewItem = e.ViewItemBase as ListViewViewItem;
                ListViewGamesDataItem game = viewItem.DataItem as ListViewGamesDataItem;
                // Online and jar games get their path as the window's Url. Any other item,
                // including one with no game data, goes to Process.Start, which opens the path
                // with its associated program.
                if (game != null && (game.GameType == GamesType.online || game.GameType == GamesType.jar))
                {
                    frmOnlineGame onlineGame = new frmOnlineGame();
                    onlineGame.Text = game.GetName();
                    onlineGame.Url = game.GetFullPath();
                    onlineGame.Show();
                }
                else
                {
                    System.Diagnostics.Process.Start(viewItem.GetFullName());
                }
            }
            catch
            {
            }
        }

        #region Designer generated code

        private UListViewLabel _uHeaderPanelGames;
        private UListView _uListView;

        private void InitializeComponent()
        {
            this._uHeaderPanelGames = new urDrive.WindowsFormsControlLibrary.UListViewLabel();
            this._uListView = new urDrive.WindowsFormsControlLibrary.UListView();
            this.SuspendLayout();
            // 
            // _uHeaderPanelGames
            // 
            this._uHeaderPanelGames.BackColor = System.Drawing.Color.Transparent;
            this._uHeaderPanelGames.Dock = System.Windows.Forms.DockStyle.Top;
            this._uHeaderPanelGames.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._uHeaderPanelGames.ForeColor = System.Drawing.Color.White;
            this._uHeaderPanelGames.HalfTopArcPaint = true;
            this._uHeaderPanelGames.Location = new System.Drawing.Point(0, 0);
            this._uHeaderPanelGames.Name = "_uHeaderPanelGames";
            this._uHeaderPanelGames.Padding = new System.Windows.Forms.Padding(10, 8, 0, 0);
            this._uHeaderPanelGames.Size = new System.Drawing.Size(795, 33);
            this._uHeaderPanelGames.TabIndex = 1;
            this._uHeaderPanelGames.Text = "Header";
            // 
            // _uListView
            // 
            this._uListView.AllowedDisplayMode = urDrive.WindowsFormsControlLibrary.UListViewDisplayMode.ThumbnailsView;
            this._uListView.BackColor = System.Drawing.Color.Transparent;
            this._uListView.DisplayMode = urDrive.WindowsFormsControlLibrary.UListViewDisplayMode.ThumbnailsView;
            this._uListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._uListView.EnableContextMenu = true;
            this._uListView.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._uListView.Location = new System.Drawing.Point(0, 33);
            this._uListView.Name = "_uListView";
            this._uListView.ShowHeader = false;
            this._uListView.Size = new System.Drawing.Size(795, 417);
            this._uListView.TabIndex = 0;
            // 
            // UPanelGames
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._uListView);
            this.Controls.Add(this._uHeaderPanelGames);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UPanelGames";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 5, BottomHorizontalBandHeight);
            this.Size = new System.Drawing.Size(800, 450);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
