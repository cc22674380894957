/*
 * Shows a row of navigation tiles, a favorites bar and a banner, and turns tile clicks into the
 * page's UNavigationItemMouseClicked event. For the kids item, the page first tries to start an
 * app found through the registry. A click swaps in the tile's pressed icon, and for some items
 * timer1 restores every icon five seconds later; until then further clicks are ignored. The arrows
 * and OnSizeChanged never move the tile controls: they rotate caption, icon and item through
 * lstNavigations, so ListPanels must be rerun whenever a tile's visibility changes. Activate
 * re-localizes captions by each tile's current item, shows or hides Music, relists the tiles and
 * sets up the shared banner.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using urDrive.Components.Properties;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;
using UtilityAppCommon = urDrive.Utility.AppCommon;
using NavigationPanelProperties = urDrive.Components._02_HomePage.Form1.NavigationPanelProperties;

#endregion

namespace urDrive.Components
{
    /// <summary>
    /// Implements IExplicitSetFocusRequiredControl through TakeFocus, which OnMouseDown also calls,
    /// so a click on the page's own surface moves focus to the page.
    /// </summary>
    public class UPanelHomePage : UAppPanelBase, IExplicitSetFocusRequiredControl
    {
        /// <summary>
        /// Holds the last balloon returned by UdRollOver.GetInstance. The hover handler and the
        /// load-time AntiVirus tip both overwrite it, and it stays null when GetInstance returns
        /// null.
        /// </summary>
        private UdRollOver _UdRollOver;
        /// <summary>
        /// Static, so every instance shares one banner and the most recently constructed page wins.
        /// ADSBanner and Activate both use this shared field.
        /// </summary>
        private static UADSBanner uADSBanner;

        private bool isLoaded = false;

        #region UCommonItemEventHandler public event method

        /// <summary>
        /// Backing delegate for the public event. The click handler invokes it directly, so every
        /// raise site must check it for null first.
        /// </summary>
        private NavigationItemEventHandler UNavigationItemMouseClickedEventHandler;

        /// <summary>
        /// Delegate.Combine keeps duplicates, so a handler added twice runs twice per click.
        /// Delegate.Remove takes off only its last occurrence, and removing a handler that was
        /// never added leaves the list unchanged.
        /// </summary>
        public event NavigationItemEventHandler UNavigationItemMouseClicked
        {
            add { UNavigationItemMouseClickedEventHandler = (NavigationItemEventHandler)Delegate.Combine(UNavigationItemMouseClickedEventHandler, value); }
            remove { UNavigationItemMouseClickedEventHandler = (NavigationItemEventHandler)Delegate.Remove(UNavigationItemMouseClickedEventHandler, value); }
        }

        #endregion

        /// <summary>
        /// Runs InitializeComponent first so the designer controls exist before the banner is
        /// shared, the list of tiles is built and the flow panel is resized.
        /// </summary>
        public UPanelHomePage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because _uADSBanner is created there. Assigning
            // earlier would store null into the shared field.
            uADSBanner = _uADSBanner;

            // Alpha is 0, so this brush paints nothing visible.
            _semiSmokedLayerBrush = new SolidBrush(Color.FromArgb(0, 0, 0, 0));
            // Builds the first rotation list from the tiles visible at construction. Activate
            // rebuilds it after deciding whether Music is shown.
            ListPanels();
            // Puts the flow panel back to its designer size of 738 by 154 after initialization.
            udFlowLayoutPanelLight1.Size = new Size(738, 154);
        }



        #region Properties...

        public UADSBanner ADSBanner
        {
            get
            {
                return uADSBanner;
            }
        }

        #endregion

        /// <summary>
        /// Set to the clicked item on each accepted click, before any handler runs.
        /// </summary>
        private AppPanel _currentPanel = AppPanel.AppPanel_Unknown;
        
        /// <summary>
        /// Created with the page and only cleared or refilled afterwards, so it is never null here.
        /// Index 0 is the leftmost visible tile, and its order follows the flow panel's Controls
        /// order.
        /// </summary>
        private List<UdNavigationPanel> lstNavigations = new List<UdNavigationPanel>();

        /// <summary>
        /// Rebuilds the rotation list from visible tiles only, in Controls order. Rotation, the
        /// arrows and OnSizeChanged all depend on this order and count, so call it again whenever a
        /// tile's visibility changes.
        /// </summary>
        private void ListPanels()
        {
            if (lstNavigations != null)
                lstNavigations.Clear();
            foreach (Control ctl in udFlowLayoutPanelLight1.Controls)
            {
                if (ctl is UdNavigationPanel && ctl.Visible)
                    lstNavigations.Add(ctl as UdNavigationPanel);
            }
        }

        /// <summary>
        /// The page's display name is the localized text for the welcome key, read again on each
        /// call.
        /// </summary>
        public override string GetName()
        {
            return LocalizationWrapper.GetLocalizationText("COMMON_STR_WELCOME");
        }

        #region udAreaMenu Event method


        private void udNavigation_UNavigationItemMouseLeave(object sender, NavigationEventArgs e)
        {
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shows the roll-over balloon for the hovered tile's current item, anchored to that tile,
        /// unless the roll-over setting parses to False.
        /// </summary>
        private void udNavigation_UNavigationItemMouseHover(object sender, NavigationEventArgs e)
        {
            Cursor = Cursors.Hand;

            // Enum.Parse ignores case here. It throws if the setting is not a RollOverState name.
            if (RollOverState.False == (RollOverState)Enum.Parse(typeof(RollOverState), UtilityAppCommon.DataPool.AppConfigData.RollOverSetting, true))
            {
                return;
            }
            // GetInstance is keyed by the item the tile now shows, so after a rotation the balloon
            // matches the content and not the control.
            this._UdRollOver = UdRollOver.GetInstance(e.NavigationItem);

            if (this._UdRollOver != null)
            {
                // Positions the balloon against the parent form and the hovered tile, then shows
                // it, widens it to the form's width, activates it and sets IsLoading. The same
                // sequence runs for the load-time AntiVirus tip.
                this._UdRollOver.setBalloonPosition(this.ParentForm, e.AppButton);
                this._UdRollOver.Show();
                this._UdRollOver.Width = this.ParentForm.Width;
                this._UdRollOver.Activate();
                this._UdRollOver.IsLoading = true;
            }
        }

        private UdNavigationPanel _udNavigationPanel = null;
        /// <summary>
        /// Handles a click on any tile. It shows the pressed icon, raises
        /// UNavigationItemMouseClicked (or launches the kids app), then restores the icon either at
        /// once or after timer1 fires.
        /// </summary>
        private void udNavigation_UNavigationItemMouseClicked(object sender, NavigationEventArgs e)
        {
            // Ignores clicks while the last clicked tile still waits for timer1 (Interval 5000 ms)
            // to restore its icon.
            if (_udNavigationPanel != null && _udNavigationPanel.IsNeedRepaint) return;
            // Remembered so the guard above can test its IsNeedRepaint flag on the next click.
            this._udNavigationPanel = e.AppButton as UdNavigationPanel;
            // GetDarkIcon returns null for items it has no case for, so such a tile would show no
            // icon until it is reset.
            _udNavigationPanel.NavigationIcon = GetDarkIcon(e.NavigationItem);
            // Refresh paints the pressed icon now, before the handlers below run on this thread.
            _udNavigationPanel.Refresh();
            // Recorded even if no handler is subscribed and nothing opens.
            this._currentPanel = e.NavigationItem;

            bool ret = false;
            // With no subscribers nothing is launched, so ret stays false.
            if (UNavigationItemMouseClickedEventHandler != null)
            {
                // Only the kids item gets special handling. Every other item simply raises the
                // page event.
                switch (e.NavigationItem)
                {
                    case AppPanel.AppPanel_ForKids:
                        try
                        {
                            // Searches the current user's NewShortcuts value names for one ending
                            // in "fooz kids.lnk", ignoring case. The value name itself is passed
                            // to Process.Start as the path.
                            RegistryKey cuRegistryKey = Registry.CurrentUser;
                            RegistryKey cuNewShortcutKey =
                                cuRegistryKey.OpenSubKey("Software\\Microsoft\\Windows\\Currentversion\\Explorer\\StartPage\\NewShortcuts", true);
                            if (cuNewShortcutKey != null)
                            {
                                string[] strValues = cuNewShortcutKey.GetValueNames();

                                foreach (var strValue in strValues)
                                {
                                    // A failed start is swallowed so the remaining names are still
                                    // tried.
                                    try
                                    {
                                        // ToLower before EndsWith makes the test case-insensitive.
                                        // Only the tail of the name is checked, so any folder
                                        // prefix matches.
                                        if (strValue.ToLower().EndsWith("fooz kids.lnk"))
                                        {
                                            Process.Start(strValue);
                                            ret = true;
                                            break;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }

                            // Falls back to the uninstall key under LocalMachine. Only string
                            // values whose data ends in "fooz kids.exe" are started.
                            if (!ret)
                            {
                                RegistryKey lmRegistryKey =
                                    Registry.LocalMachine.OpenSubKey(
                                        "Software\\Microsoft\\Windows\\Currentversion\\Uninstall\\FoozKids", false);
                                if (lmRegistryKey != null)
                                {
                                    string[] strValues = lmRegistryKey.GetValueNames();
                                    // Reused across iterations. Each GetValue result replaces it.
                                    string value = string.Empty;
                                    foreach (string strValue in strValues)
                                    {
                                        try
                                        {
                                            // The "as string" cast turns non-string data, such as
                                            // DWORD or binary values, into null, and the
                                            // IsNullOrEmpty check then skips it.
                                            value = lmRegistryKey.GetValue(strValue) as string;
                                            if (!string.IsNullOrEmpty(value) && value.ToLower()
                                                                                .EndsWith("fooz kids.exe"))
                                            {
                                                Process.Start(value);
                                                ret = true;
                                                break;
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }

                            // The page event is raised only when nothing was launched, so the host
                            // panel opens only if the app was not started.
                            if (!ret)
                            {
                                UNavigationItemMouseClickedEventHandler(sender, e);
                            }
                        }
                        catch
                        {
                            // Any exception from the registry lookup, such as a failure to open a
                            // key, ends in the page event, so the host panel still opens when the
                            // launch path fails.
                            UNavigationItemMouseClickedEventHandler(sender, e);
                        }


                        break;
                    default:
                        // Every item except kids raises the page event unchanged, with the
                        // original sender.
                        UNavigationItemMouseClickedEventHandler(sender, e);
                        break;
                }
            }

            // These items, and a successful kids launch, keep the pressed icon until timer1 resets
            // every tile. Other items get the default icon back right away.
            if (e.NavigationItem == AppPanel.AppPanel_Browse
                || e.NavigationItem == AppPanel.AppPanel_BackUp
                || e.NavigationItem == AppPanel.AppPanel_Facebook
                || e.NavigationItem == AppPanel.AppPanel_Twitter
                || e.NavigationItem == AppPanel.AppPanel_Youtube
                || ret
                )
            {
                // Setting this flag makes the guard at the top reject clicks until timer1_Tick
                // clears it. Because timer1 is not restarted while it runs, the reset comes five
                // seconds after the first such click.
                _udNavigationPanel.IsNeedRepaint = true;
                timer1.Start();
                return;
            }
            // Items such as AntiVirus, Games, Store and the Music item get their normal icon back
            // as soon as the handlers return, so their pressed look lasts only while the event
            // runs.
            _udNavigationPanel.NavigationIcon = GetDefaultIcon(e.NavigationItem);
        }

        /// <summary>
        /// Matches ".exe" in any letter case.
        /// </summary>
        protected bool ShowThisFile(FileInfo fi)
        {
            // Extension includes the dot and is empty for a file without one. So "Setup.EXE"
            // matches, while "setup" and "setup.exe.bak" do not.
            if (fi.Extension.ToLower() == ".exe")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Depth-first search. The files of a folder are checked before its subfolders, and the
        /// first whole-name match wins, ignoring case. Returns null when nothing matches. Errors
        /// from GetFiles or GetDirectories are not caught here.
        /// </summary>
        private FileInfo GetActualExecutiveFile(string gameName, DirectoryInfo di)
        {
            // Example: if the game name is "play.exe" and the root has no such file but its first
            // subfolder holds "Play.EXE", the recursion into that subfolder returns it and the
            // loop stops. Later sibling folders are not searched.
            FileInfo ret = null;
            foreach (FileInfo fi in di.GetFiles())
            {
                //Let's check the app name
                if (fi.Name.ToLower().Equals(gameName.ToLower()))
                {
                    ret = fi;
                    break;
                }
            }

            if (ret == null)
            {
                foreach (var diSub in di.GetDirectories())
                {
                    ret = GetActualExecutiveFile(gameName, diSub);
                    if (ret != null)
                    {
                        break;
                    }
                }
            }
            return ret;
        }

        #endregion

        /// <summary>
        /// Runs once per click: it stops itself after resetting every tile to the default icon for
        /// the item it now shows and clearing IsNeedRepaint, which lets clicks through again.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Walks every child in the flow panel, including the hidden Music tile, not just
            // lstNavigations. Each tile gets the default icon of the item it currently shows, so
            // rotated content keeps a matching icon.
            foreach (Control ctl in udFlowLayoutPanelLight1.Controls)
            {

                UdNavigationPanel udNavP = ctl as UdNavigationPanel;
                if (udNavP != null)
                {
                    udNavP.NavigationIcon = GetDefaultIcon(udNavP.NavigationItem);
                    udNavP.IsNeedRepaint = false;
                }
            }
            // Stopping here makes the timer one-shot. The next qualifying click starts it again.
            timer1.Stop();
        }

        /// <summary>
        /// Captions are chosen by each tile's current NavigationItem, so after a rotation every
        /// tile gets the caption of the content it shows.
        /// </summary>
        public override void Activate()
        {
            // The base activation runs first, before the captions and favorites texts are
            // refreshed.
            base.Activate();
            foreach (UdNavigationPanel udPanel in lstNavigations)
            {
                // Items with no case here keep whatever caption they already have.
                switch (udPanel.NavigationItem)
                {
                    case AppPanel.AppPanel_AntiVirus:
                        udPanel.NavigationCaption = LocalizationWrapper.GetLocalizationText("URDRIVE_ANTI_VIRUS_CAPTION");
                        break;
                    case AppPanel.AppPanel_Browse:
                        udPanel.NavigationCaption = LocalizationWrapper.GetLocalizationText("URDRIVE_BROWSE_CAPTION");
                        break;
                    case AppPanel.AppPanel_BackUp:
                        udPanel.NavigationCaption = LocalizationWrapper.GetLocalizationText("URDRIVE_BACKUP_CAPTION");
                        break;
                    case AppPanel.AppPanel_ForKids:
                        udPanel.NavigationCaption = LocalizationWrapper.GetLocalizationText("URDRIVE_FOOZKIDS_CAPTION");
                        break;
                    case AppPanel.AppPanel_Music:
                        udPanel.NavigationCaption = LocalizationWrapper.GetLocalizationText("URDRIVE_MUSIC_CAPTION");
                        break;
                    case AppPanel.AppPanel_Games:
                        udPanel.NavigationCaption = LocalizationWrapper.GetLocalizationText("URDRIVE_GAMES_CAPTION");
                        break;
                    case AppPanel.AppPanel_Store:
                        udPanel.NavigationCaption = LocalizationWrapper.GetLocalizationText("URDRIVE_STORE_CAPTION");
                        break;
                    case AppPanel.AppPanel_Facebook:
                        udPanel.NavigationCaption = LocalizationWrapper.GetLocalizationText("URDRIVE_FACEBOOK_CAPTION");
                        break;
                    case AppPanel.AppPanel_Youtube:
                        udPanel.NavigationCaption = LocalizationWrapper.GetLocalizationText("URDRIVE_YOUTUBE_CAPTION");
                        break;
                    case AppPanel.AppPanel_Twitter:
                        udPanel.NavigationCaption = LocalizationWrapper.GetLocalizationText("URDRIVE_TWITTER_CAPTION");
                        break;
                }
            }

            uFavorites1.Title = LocalizationWrapper.GetLocalizationText("URDRIVE_FAVORITES_CAPTION");
            uFavorites1.UpdateTabTooltip(LocalizationWrapper.GetLocalizationText("URDRIVE_FAVORITES_TAB_TOOLTIPS"));
            uFavorites1.UpdateBoxTooltip(LocalizationWrapper.GetLocalizationText("URDRIVE_FAVORITES_BOX_TOOLTIPS"));
            
            // Focus goes to the favorites bar each time the page is activated.
            uFavorites1.Focus();

            //check if need to hide this panel.
            udNavigationMusic.Visible = UtilityAppCommon.IsMusicStoreAvaiable;


            // Rebuilt after the Music tile's visibility may have changed, so rotation only covers
            // shown tiles.
            ListPanels();

            // Goes through the static field, so the banner set up is the one from the most
            // recently constructed page.
            uADSBanner.SetupADSBannerContent();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // The result of TakeFocus is ignored. If the page cannot take focus, nothing else
            // happens.
            TakeFocus();
        }

        #region IExplicitSetFocusRequiredControl

        /// <summary>
        /// Returns Control.Focus, which is false when the page cannot take focus, for example while
        /// it is hidden or disabled.
        /// </summary>
        public bool TakeFocus()
        {
            return this.Focus();
        }

        #endregion


        
        #region ..............................

        /// <summary>
        /// n is the number of tiles that fit across the flow panel. leftMargin spreads the leftover
        /// width between them.
        /// </summary>
        int n = 6;
        /// <summary>
        /// Initial left margin matching the designer spacing. OnSizeChanged recomputes it from the
        /// flow panel width.
        /// </summary>
        int leftMargin = 3;
        protected override void OnSizeChanged(EventArgs e)
        {
            try
            {
                base.OnSizeChanged(e);
                // With the designer sizes, (738 - 16) / 117 = 6 tiles. Nine tiles are visible
                // while Music is hidden, so n stays 6.
                n = (udFlowLayoutPanelLight1.Width - 16) / udNavigationBrowser.Width;
                // Caps n when fewer tiles are visible than would fit. Example: three visible tiles
                // in 738 px give n = 3 and leftMargin = (738 - 351 - 12) / 2 = 187.
                if (lstNavigations != null && n >= lstNavigations.Count)
                    n = lstNavigations.Count;
                // Example: (738 - 117*6 - 7*3) / (6 - 1) = 15 / 5 = 3. If n is 1 the division
                // throws, the catch skips it and the margins stay as they were.
                leftMargin = (udFlowLayoutPanelLight1.Width - udNavigationBrowser.Width * n - (n + 1) * 3) / (n - 1);
                // The same left margin goes to all nine non-AntiVirus tiles, hidden Music
                // included, so Music is already spaced if it is shown later. AntiVirus keeps its
                // designer margin.
                udNavigationBrowser.Margin = new Padding(leftMargin, 3, 3, 3);
                udNavigationBackUp.Margin = new Padding(leftMargin, 3, 3, 3);
                udNavigationFoozKids.Margin = new Padding(leftMargin, 3, 3, 3);
                udNavigationStore.Margin = new Padding(leftMargin, 3, 3, 3);
                udNavigationGames.Margin = new Padding(leftMargin, 3, 3, 3);
                udNavigationMusic.Margin = new Padding(leftMargin, 3, 3, 3);
                udNavigationPanelFacebook.Margin = new Padding(leftMargin, 3, 3, 3);
                udNavigationPanelYoutube.Margin = new Padding(leftMargin, 3, 3, 3);
                udNavigationPanelTwitter.Margin = new Padding(leftMargin, 3, 3, 3);
            }
            catch (Exception)
            {
            }
            // These run even when the margin step failed, because they sit after the catch.
            ReSortFeatures();
            ReSetArrowButtonVisable();
        }

        /// <summary>
        /// Pressed icon for a tile. Returns null for items not listed, so keep it in step with
        /// GetDefaultIcon.
        /// </summary>
        private Image GetDarkIcon(AppPanel appPanel)
        {
            // Stays null for any item without a case, which the caller then assigns as the icon.
            Image image = null;

            switch (appPanel)
            {
                case AppPanel.AppPanel_AntiVirus:
                    image = Resources.icon_AntiVirus_press;
                    break;

                case AppPanel.AppPanel_Browse:
                    image = Resources.icon_Search_press;
                    break;

                case AppPanel.AppPanel_BackUp:
                    image = Resources.icon_BackUp_press;
                    break;

                case AppPanel.AppPanel_Games:
                    image = Resources.icon_Games_press;
                    break;

                case AppPanel.AppPanel_ForKids:
                    image = Resources.icon_foozkids_press;
                    break;

                // The Music tile carries AppPanel_MusicStore, so this case, and not
                // AppPanel_Music, supplies its pressed icon.
                case AppPanel.AppPanel_MusicStore:
                    image = Resources.icon_Music2_press;
                    break;

                case AppPanel.AppPanel_Store:
                    image = Resources.icon_Store_press;
                    break;

                case AppPanel.AppPanel_Facebook:
                    image = Resources.icon_Facebook_press;
                    break;

                case AppPanel.AppPanel_Twitter:
                    image = Resources.icon_Twitter_press;
                    break;

                case AppPanel.AppPanel_Youtube:
                    image = Resources.icon_YouTube_press;
                    break;
            }

            return image;
        }

        /// <summary>
        /// Normal icon per item, matching the designer icons. It is used both by the click handler
        /// and by timer1_Tick, so the two switches must list the same items.
        /// </summary>
        private Image GetDefaultIcon(AppPanel appPanel)
        {
            Image image = null;

            switch (appPanel)
            {
                case AppPanel.AppPanel_AntiVirus:
                    image = Resources.icon_AntiVirus;
                    break;
                case AppPanel.AppPanel_Games:
                    image = Resources.icon_Games;
                    break;
                case AppPanel.AppPanel_ForKids:
                    image = Resources.icon_foozkids;
                    break;
                
                case AppPanel.AppPanel_BackUp:
                    image = Resources.icon_BackUp;
                    break;

                case AppPanel.AppPanel_Browse:
                    image = Resources.icon_Search;
                    break;

                case AppPanel.AppPanel_MusicStore:
                    image = Resources.icon_Music;
                    break;

                case AppPanel.AppPanel_Store:
                    image = Resources.icon_Store;
                    break;

                case AppPanel.AppPanel_Facebook:
                    image = Resources.icon_Facebook;
                    break;

                case AppPanel.AppPanel_Twitter:
                    image = Resources.icon_Twitter;
                    break;

                case AppPanel.AppPanel_Youtube:
                    image = Resources.icon_YouTube;
                    break;

            }

            return image;
        }
        #endregion
        
        #region Click all buttons in order
        /// <summary>
        /// The worker thread only posts the AntiVirus tip back onto the UI thread (BeginInvoke:
        /// Invoke runs it on the worker when Load comes while the handle is still being made),
        /// so the tip appears once the UI thread is free after Load.
        /// </summary>
        private void UPanelHomePage_Load(object sender, EventArgs e)
        {
            // A new foreground thread whose only job is to post ShowAntiVirusRollOver to the UI
            // thread. It exits right after BeginInvoke returns.
            ThreadStart ts = new ThreadStart(ShowDefaultRollOver);
            Thread thread = new Thread(ts);
            thread.Start();
        }
        private delegate void ShowRollOverDelgete();
        private void ShowDefaultRollOver()
        {
            // BeginInvoke needs the page's window handle, which exists by the time Load is raised.
            // The call returns at once and the balloon is shown later by the UI thread's message
            // loop.
            this.BeginInvoke(new ShowRollOverDelgete(ShowAntiVirusRollOver));
        }
        private void ShowAntiVirusRollOver()
        {
            // Same gate as the hover handler. Enum.Parse throws for an unknown setting name, and
            // on the UI thread that exception reaches the posted callback.
            if (RollOverState.False == (RollOverState)Enum.Parse(typeof(RollOverState), UtilityAppCommon.DataPool.AppConfigData.RollOverSetting, true))
            {
                return;
            }
            this._UdRollOver = UdRollOver.GetInstance(AppPanel.AppPanel_AntiVirus);
            if (this._UdRollOver != null)
            {
                // Anchored to the AntiVirus control itself, whatever content that tile shows after
                // any rotation.
                this._UdRollOver.setBalloonPosition(this.ParentForm, this.udNavigationAntiVirus);
                this._UdRollOver.Show();
                this._UdRollOver.Width = this.ParentForm.Width;
                this._UdRollOver.Activate();
                this._UdRollOver.IsLoading = true;
            }
        }

        #endregion


        #region ..........

        /// <summary>
        /// An inactive arrow ignores clicks. ReSetArrowButtonVisable decides activity after each
        /// rotation and each resize.
        /// </summary>
        private void LeftArrow_Click(object sender, EventArgs e)
        {
            if (udLeftArrow.IsActive)
                ItemsLeftMove();
        }

        private void udRightArrow_Click(object sender, EventArgs e)
        {
            if (udRightArrow.IsActive)
                ItemsRightMove();
        }
        /// <summary>
        /// Scratch storage for the content that wraps around during one rotation. Each move
        /// overwrites it completely.
        /// </summary>
        private NavigationPanelProperties tempNavigationPanelProperties;
        /// <summary>
        /// Shared by both move methods, which set it from lstNavigations.Count at their start.
        /// ReSortFeatures declares its own local count instead.
        /// </summary>
        int count = 0;

        /// <summary>
        /// Rotates content, not controls: caption, icon and item shift one tile right and the last
        /// wraps to the first. Example: A,B,C becomes C,A,B. The tiles stay where they are.
        /// </summary>
        private void ItemsLeftMove()
        {
            // An empty list skips the rotation, and the arrows and the refresh are left untouched.
            count = lstNavigations.Count;
            if (count > 0)
            {
                tempNavigationPanelProperties.Caption = lstNavigations[count - 1].NavigationCaption;
                tempNavigationPanelProperties.NavigationIcon = lstNavigations[count - 1].NavigationIcon;
                tempNavigationPanelProperties.NavigationItem = lstNavigations[count - 1].NavigationItem;
                // Copies from the end downward so each tile takes its left neighbour's content
                // before that neighbour is overwritten. With three tiles: i = 3 copies [1] into
                // [2], then i = 2 copies [0] into [1], and the saved last tile then fills [0].
                for (int i = count; i > 1; i--)
                {
                    lstNavigations[i - 1].NavigationCaption = lstNavigations[i - 2].NavigationCaption;
                    lstNavigations[i - 1].NavigationIcon = lstNavigations[i - 2].NavigationIcon;
                    lstNavigations[i - 1].NavigationItem = lstNavigations[i - 2].NavigationItem;
                }
                lstNavigations[0].NavigationCaption = tempNavigationPanelProperties.Caption;
                lstNavigations[0].NavigationIcon = tempNavigationPanelProperties.NavigationIcon;
                lstNavigations[0].NavigationItem = tempNavigationPanelProperties.NavigationItem;
                ReSetArrowButtonVisable();
                // Refresh repaints the flow panel and its tiles at once, so the rotated captions
                // and icons appear before the handler returns.
                udFlowLayoutPanelLight1.Refresh();
            }
        }

        private void ReSetArrowButtonVisable()
        {
            // Both arrows are derived from state after the move, so calling this twice in a row
            // gives the same result.
            UdNavigationPanel twitterFeature = GetTwitterFeature();

            // The left arrow is active only while the first tile shows something other than
            // AntiVirus, which means the row has been rotated.
            udLeftArrow.IsActive = udNavigationAntiVirus.NavigationItem == AppPanel.AppPanel_AntiVirus ? false : true;

            // The right arrow stays active until the Twitter content sits on a visible tile whose
            // Right is less than the flow panel's Right.
            udRightArrow.IsActive = twitterFeature == null ? true : false;
        }

        /// <summary>
        /// Returns the visible tile now showing Twitter whose Right is less than the flow panel's
        /// Right, or null. The cast assumes every visible child is a UdNavigationPanel, which holds
        /// for the designer layout.
        /// </summary>
        private UdNavigationPanel GetTwitterFeature()
        {
            UdNavigationPanel reUdPanel = null;
            foreach (Control ctl in udFlowLayoutPanelLight1.Controls)
            {
                if (ctl.Visible)
                {
                    reUdPanel = ctl as UdNavigationPanel;
                    // The first visible tile that shows Twitter and ends left of the flow panel's
                    // Right wins. A visible Twitter tile beyond that edge is skipped and the
                    // search continues.
                    if (reUdPanel.NavigationItem == AppPanel.AppPanel_Twitter && ctl.Right < udFlowLayoutPanelLight1.Right)
                        break;
                    reUdPanel = null;
                }
            }
            return reUdPanel;
        }

        /// <summary>
        /// While Twitter is found and some other tile lies to its right but still inside the panel,
        /// rotate left once and check again. It stops when Twitter is the rightmost tile that fits
        /// or is no longer found. Index 0 is never tested.
        /// </summary>
        private void ReSortFeatures()
        {
            // Each pass rotates once to the left and then recurses. It repeats until
            // GetTwitterFeature returns null or no tile lies between Twitter's Right and the flow
            // panel's Right.
            UdNavigationPanel udReturn = GetTwitterFeature();
            if (udReturn != null)
            {
                // A local that shadows the count field, so the rotations called inside this loop
                // do not disturb the loop bound.
                int count = lstNavigations.Count;
                bool isNeedSort = false;
                for (int i = count - 1; i > 0; i--)
                {
                    if (lstNavigations[i].Right < udFlowLayoutPanelLight1.Right && lstNavigations[i].Right > udReturn.Right)
                    {
                        ItemsLeftMove();
                        isNeedSort = true;
                        break;
                    }
                }
                if (isNeedSort)
                    ReSortFeatures();
            }
        }

        /// <summary>
        /// The opposite of ItemsLeftMove: content shifts one tile left and the first wraps to the
        /// last. Example: A,B,C becomes B,C,A.
        /// </summary>
        private void ItemsRightMove()
        {
            count = lstNavigations.Count;
            if (count > 0)
            {
                tempNavigationPanelProperties.Caption = lstNavigations[0].NavigationCaption;
                tempNavigationPanelProperties.NavigationIcon = lstNavigations[0].NavigationIcon;
                tempNavigationPanelProperties.NavigationItem = lstNavigations[0].NavigationItem;
                // Copies from the front forward so each tile takes its right neighbour's content
                // before that neighbour changes. With three tiles: [1] goes into [0], [2] into
                // [1], and the saved first tile fills [2].
                for (int i = 0; i < count - 1; i++)
                {
                    lstNavigations[i].NavigationCaption = lstNavigations[i + 1].NavigationCaption;
                    lstNavigations[i].NavigationIcon = lstNavigations[i + 1].NavigationIcon;
                    lstNavigations[i].NavigationItem = lstNavigations[i + 1].NavigationItem;
                }
                lstNavigations[count - 1].NavigationCaption = tempNavigationPanelProperties.Caption;
                lstNavigations[count - 1].NavigationIcon = tempNavigationPanelProperties.NavigationIcon;
                lstNavigations[count - 1].NavigationItem = tempNavigationPanelProperties.NavigationItem;

                ReSetArrowButtonVisable();
                udFlowLayoutPanelLight1.Refresh();
            }
        }

        #endregion

        #region Code Iniated by Designer

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, which owns the flow panel and timer1 because both
            // were created with it. The base call then disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UPanelHomePage));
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
            this.uFavorites1 = new urDrive.Components.UFavorites();
            this._uADSBanner = new urDrive.WindowsFormsControlLibrary.UADSBanner();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.udRightArrow = new urDrive.Components.UdRightArrow();
            this.udLeftArrow = new urDrive.Components.UdLeftArrow();
            this.udFlowLayoutPanelLight1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udRightArrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udLeftArrow)).BeginInit();
            this.SuspendLayout();
            // 
            // udFlowLayoutPanelLight1
            // 
            this.udFlowLayoutPanelLight1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.udFlowLayoutPanelLight1.BackColor = System.Drawing.Color.Transparent;
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationAntiVirus);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationBrowser);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationBackUp);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationFoozKids);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationGames);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationStore);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationMusic);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationPanelFacebook);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationPanelYoutube);
            this.udFlowLayoutPanelLight1.Controls.Add(this.udNavigationPanelTwitter);
            this.udFlowLayoutPanelLight1.Location = new System.Drawing.Point(32, 0);
            this.udFlowLayoutPanelLight1.Name = "udFlowLayoutPanelLight1";
            this.udFlowLayoutPanelLight1.Size = new System.Drawing.Size(738, 154);
            this.udFlowLayoutPanelLight1.TabIndex = 12;
            this.udFlowLayoutPanelLight1.WidthFlowLayoutPanel = 738;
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
            this.udNavigationAntiVirus.NavigationIcon = global::urDrive.Components.Properties.Resources.icon_AntiVirus;
            this.udNavigationAntiVirus.NavigationItem = urDrive.Utility.AppPanel.AppPanel_AntiVirus;
            this.udNavigationAntiVirus.Size = new System.Drawing.Size(117, 145);
            this.udNavigationAntiVirus.TabIndex = 12;
            this.udNavigationAntiVirus.UNavigationItemMouseHover += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseHover);
            this.udNavigationAntiVirus.UNavigationItemMouseLeave += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseLeave);
            this.udNavigationAntiVirus.UNavigationItemMouseClicked += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseClicked);
            // 
            // udNavigationBrowser
            // 
            this.udNavigationBrowser.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationBrowser.FilesCount = 0;
            this.udNavigationBrowser.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationBrowser.Location = new System.Drawing.Point(126, 3);
            this.udNavigationBrowser.Name = "udNavigationBrowser";
            this.udNavigationBrowser.NavigationCaption = "BROWSE";
            this.udNavigationBrowser.NavigationIcon = global::urDrive.Components.Properties.Resources.icon_Search;
            this.udNavigationBrowser.NavigationItem = urDrive.Utility.AppPanel.AppPanel_Browse;
            this.udNavigationBrowser.Size = new System.Drawing.Size(117, 145);
            this.udNavigationBrowser.TabIndex = 12;
            this.udNavigationBrowser.UNavigationItemMouseHover += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseHover);
            this.udNavigationBrowser.UNavigationItemMouseLeave += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseLeave);
            this.udNavigationBrowser.UNavigationItemMouseClicked += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseClicked);
            // 
            // udNavigationBackUp
            // 
            this.udNavigationBackUp.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationBackUp.FilesCount = 0;
            this.udNavigationBackUp.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationBackUp.Location = new System.Drawing.Point(249, 3);
            this.udNavigationBackUp.Name = "udNavigationBackUp";
            this.udNavigationBackUp.NavigationCaption = "BACK UP";
            this.udNavigationBackUp.NavigationIcon = global::urDrive.Components.Properties.Resources.icon_BackUp;
            this.udNavigationBackUp.NavigationItem = urDrive.Utility.AppPanel.AppPanel_BackUp;
            this.udNavigationBackUp.Size = new System.Drawing.Size(117, 145);
            this.udNavigationBackUp.TabIndex = 16;
            this.udNavigationBackUp.UNavigationItemMouseHover += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseHover);
            this.udNavigationBackUp.UNavigationItemMouseLeave += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseLeave);
            this.udNavigationBackUp.UNavigationItemMouseClicked += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseClicked);
            // 
            // udNavigationFoozKids
            // 
            this.udNavigationFoozKids.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationFoozKids.FilesCount = 0;
            this.udNavigationFoozKids.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationFoozKids.Location = new System.Drawing.Point(372, 3);
            this.udNavigationFoozKids.Name = "udNavigationFoozKids";
            this.udNavigationFoozKids.NavigationCaption = "FOR KIDS";
            this.udNavigationFoozKids.NavigationIcon = global::urDrive.Components.Properties.Resources.icon_foozkids;
            this.udNavigationFoozKids.NavigationItem = urDrive.Utility.AppPanel.AppPanel_ForKids;
            this.udNavigationFoozKids.Size = new System.Drawing.Size(117, 145);
            this.udNavigationFoozKids.TabIndex = 15;
            this.udNavigationFoozKids.UNavigationItemMouseHover += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseHover);
            this.udNavigationFoozKids.UNavigationItemMouseLeave += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseLeave);
            this.udNavigationFoozKids.UNavigationItemMouseClicked += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseClicked);
            // 
            // udNavigationStore
            // 
            this.udNavigationStore.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationStore.FilesCount = 0;
            this.udNavigationStore.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationStore.Location = new System.Drawing.Point(618, 3);
            this.udNavigationStore.Name = "udNavigationStore";
            this.udNavigationStore.NavigationCaption = "STORE";
            this.udNavigationStore.NavigationIcon = global::urDrive.Components.Properties.Resources.icon_Store;
            this.udNavigationStore.NavigationItem = urDrive.Utility.AppPanel.AppPanel_Store;
            this.udNavigationStore.Size = new System.Drawing.Size(117, 145);
            this.udNavigationStore.TabIndex = 15;
            this.udNavigationStore.UNavigationItemMouseHover += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseHover);
            this.udNavigationStore.UNavigationItemMouseLeave += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseLeave);
            this.udNavigationStore.UNavigationItemMouseClicked += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseClicked);
            // 
            // udNavigationGames
            // 
            this.udNavigationGames.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationGames.FilesCount = 0;
            this.udNavigationGames.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationGames.Location = new System.Drawing.Point(495, 3);
            this.udNavigationGames.Name = "udNavigationGames";
            this.udNavigationGames.NavigationCaption = "GAMES";
            this.udNavigationGames.NavigationIcon = global::urDrive.Components.Properties.Resources.icon_Games;
            this.udNavigationGames.NavigationItem = urDrive.Utility.AppPanel.AppPanel_Games;
            this.udNavigationGames.Size = new System.Drawing.Size(117, 145);
            this.udNavigationGames.TabIndex = 13;
            this.udNavigationGames.UNavigationItemMouseHover += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseHover);
            this.udNavigationGames.UNavigationItemMouseLeave += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseLeave);
            this.udNavigationGames.UNavigationItemMouseClicked += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseClicked);
            // 
            // udNavigationMusic
            // 
            this.udNavigationMusic.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationMusic.FilesCount = 0;
            this.udNavigationMusic.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationMusic.Location = new System.Drawing.Point(741, 3);
            this.udNavigationMusic.Name = "udNavigationMusic";
            this.udNavigationMusic.NavigationCaption = "MUSIC";
            this.udNavigationMusic.NavigationIcon = global::urDrive.Components.Properties.Resources.icon_Music;
            this.udNavigationMusic.NavigationItem = urDrive.Utility.AppPanel.AppPanel_MusicStore;
            this.udNavigationMusic.Size = new System.Drawing.Size(117, 145);
            this.udNavigationMusic.TabIndex = 14;
            this.udNavigationMusic.Visible = false;
            this.udNavigationMusic.UNavigationItemMouseHover += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseHover);
            this.udNavigationMusic.UNavigationItemMouseLeave += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseLeave);
            this.udNavigationMusic.UNavigationItemMouseClicked += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseClicked);
            // 
            // udNavigationPanelFacebook
            // 
            this.udNavigationPanelFacebook.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationPanelFacebook.FilesCount = 0;
            this.udNavigationPanelFacebook.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationPanelFacebook.Location = new System.Drawing.Point(864, 3);
            this.udNavigationPanelFacebook.Name = "udNavigationPanelFacebook";
            this.udNavigationPanelFacebook.NavigationCaption = "FACKBOOK";
            this.udNavigationPanelFacebook.NavigationIcon = global::urDrive.Components.Properties.Resources.icon_Facebook;
            this.udNavigationPanelFacebook.NavigationItem = urDrive.Utility.AppPanel.AppPanel_Facebook;
            this.udNavigationPanelFacebook.Size = new System.Drawing.Size(117, 145);
            this.udNavigationPanelFacebook.TabIndex = 45;
            this.udNavigationPanelFacebook.UNavigationItemMouseHover += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseHover);
            this.udNavigationPanelFacebook.UNavigationItemMouseLeave += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseLeave);
            this.udNavigationPanelFacebook.UNavigationItemMouseClicked += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseClicked);
            // 
            // udNavigationPanelYoutube
            // 
            this.udNavigationPanelYoutube.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationPanelYoutube.FilesCount = 0;
            this.udNavigationPanelYoutube.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationPanelYoutube.Location = new System.Drawing.Point(987, 3);
            this.udNavigationPanelYoutube.Name = "udNavigationPanelYoutube";
            this.udNavigationPanelYoutube.NavigationCaption = "YOUTUBE";
            this.udNavigationPanelYoutube.NavigationIcon = global::urDrive.Components.Properties.Resources.icon_YouTube;
            this.udNavigationPanelYoutube.NavigationItem = urDrive.Utility.AppPanel.AppPanel_Youtube;
            this.udNavigationPanelYoutube.Size = new System.Drawing.Size(117, 145);
            this.udNavigationPanelYoutube.TabIndex = 46;
            this.udNavigationPanelYoutube.UNavigationItemMouseHover += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseHover);
            this.udNavigationPanelYoutube.UNavigationItemMouseLeave += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseLeave);
            this.udNavigationPanelYoutube.UNavigationItemMouseClicked += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseClicked);
            // 
            // udNavigationPanelTwitter
            // 
            this.udNavigationPanelTwitter.BackColor = System.Drawing.Color.Transparent;
            this.udNavigationPanelTwitter.FilesCount = 0;
            this.udNavigationPanelTwitter.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udNavigationPanelTwitter.Location = new System.Drawing.Point(1110, 3);
            this.udNavigationPanelTwitter.Name = "udNavigationPanelTwitter";
            this.udNavigationPanelTwitter.NavigationCaption = "TWITTER";
            this.udNavigationPanelTwitter.NavigationIcon = global::urDrive.Components.Properties.Resources.icon_Twitter;
            this.udNavigationPanelTwitter.NavigationItem = urDrive.Utility.AppPanel.AppPanel_Twitter;
            this.udNavigationPanelTwitter.Size = new System.Drawing.Size(117, 145);
            this.udNavigationPanelTwitter.TabIndex = 47;
            this.udNavigationPanelTwitter.UNavigationItemMouseHover += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseHover);
            this.udNavigationPanelTwitter.UNavigationItemMouseLeave += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseLeave);
            this.udNavigationPanelTwitter.UNavigationItemMouseClicked += new urDrive.Utility.NavigationItemEventHandler(this.udNavigation_UNavigationItemMouseClicked);
            // 
            // uFavorites1
            // 
            this.uFavorites1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uFavorites1.BackColor = System.Drawing.Color.Transparent;
            this.uFavorites1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uFavorites1.Location = new System.Drawing.Point(7, 453);
            this.uFavorites1.Name = "uFavorites1";
            this.uFavorites1.Size = new System.Drawing.Size(783, 34);
            this.uFavorites1.TabIndex = 23;
            this.uFavorites1.Title = "Favorites";
            // 
            // _uADSBanner
            // 
            this._uADSBanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._uADSBanner.BackColor = System.Drawing.Color.Transparent;
            this._uADSBanner.Font = new System.Drawing.Font("Arial", 8.25F);
            this._uADSBanner.Location = new System.Drawing.Point(305, 384);
            this._uADSBanner.Name = "_uADSBanner";
            this._uADSBanner.Padding = new System.Windows.Forms.Padding(5);
            this._uADSBanner.Size = new System.Drawing.Size(478, 70);
            this._uADSBanner.TabIndex = 24;
            // 
            // timer1
            // 
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // udRightArrow
            // 
            this.udRightArrow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.udRightArrow.Image = ((System.Drawing.Image)(resources.GetObject("udRightArrow.Image")));
            this.udRightArrow.InitialImage = global::urDrive.Components.Properties.Resources.Btn_right_normal;
            this.udRightArrow.IsActive = true;
            this.udRightArrow.Location = new System.Drawing.Point(770, 41);
            this.udRightArrow.Name = "udRightArrow";
            this.udRightArrow.Size = new System.Drawing.Size(30, 36);
            this.udRightArrow.TabIndex = 31;
            this.udRightArrow.TabStop = false;
            this.udRightArrow.Click += new System.EventHandler(this.udRightArrow_Click);
            // 
            // udLeftArrow
            // 
            this.udLeftArrow.Image = ((System.Drawing.Image)(resources.GetObject("udLeftArrow.Image")));
            this.udLeftArrow.InitialImage = global::urDrive.Components.Properties.Resources.Btn_right_normal;
            this.udLeftArrow.IsActive = false;
            this.udLeftArrow.Location = new System.Drawing.Point(0, 41);
            this.udLeftArrow.Margin = new System.Windows.Forms.Padding(0);
            this.udLeftArrow.Name = "udLeftArrow";
            this.udLeftArrow.Size = new System.Drawing.Size(30, 36);
            this.udLeftArrow.TabIndex = 30;
            this.udLeftArrow.TabStop = false;
            this.udLeftArrow.Click += new System.EventHandler(this.LeftArrow_Click);
            // 
            // UPanelHomePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.udRightArrow);
            this.Controls.Add(this.udLeftArrow);
            this.Controls.Add(this.uFavorites1);
            this.Controls.Add(this.udFlowLayoutPanelLight1);
            this.Controls.Add(this._uADSBanner);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UPanelHomePage";
            this.Size = new System.Drawing.Size(800, 484);
            this.Load += new System.EventHandler(this.UPanelHomePage_Load);
            this.udFlowLayoutPanelLight1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udRightArrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udLeftArrow)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private urDrive.WindowsFormsControlLibrary.UdFlowLayoutPanelLight udFlowLayoutPanelLight1;
        private urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationAntiVirus;
        private urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationBrowser;
        private urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationGames;
        private urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationMusic;
        private urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationStore;
        private UFavorites uFavorites1;
        private urDrive.WindowsFormsControlLibrary.UADSBanner _uADSBanner;
        /// <summary>
        /// Runs every 5000 ms once started. Started by qualifying clicks and stopped by its own
        /// tick, so in practice it fires once per start.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationFoozKids;
        private urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationBackUp;
        /// <summary>
        /// Public, unlike most tiles, so code outside the class can reach this tile directly. The
        /// same holds for udRightArrow and the YouTube and Twitter tiles.
        /// </summary>
        public urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationPanelFacebook;
        private UdLeftArrow udLeftArrow;
        public UdRightArrow udRightArrow;
        public urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationPanelYoutube;
        public urDrive.WindowsFormsControlLibrary.UdNavigationPanel udNavigationPanelTwitter;

        #endregion
    }
}
