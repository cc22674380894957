/*
 * Plain event argument holders for navigation. Each property just stores what the raiser sets,
 * with no checks, so any of them can be null when read.
 */
using System;
using urDrive.Utility;
using System.Windows.Forms;

namespace urDrive.Utility
{
    /// <summary>
    /// Bundles an AppPanel, a Control, a panel name, a caption and an objPanel into one argument.
    /// </summary>
    public class NavigationEventArgs : EventArgs
    {
        private AppPanel _appPanel;
        /// <summary>
        /// 当前导航项
        /// </summary>
        public AppPanel NavigationItem
        {
            get { return _appPanel; }
            set { _appPanel = value; }
        }

        private Control _appButton;
        /// <summary>
        /// 当前导航项
        /// </summary>
        public Control AppButton
        {
            get { return _appButton; }
            set { _appButton = value; }
        }

        private string _curPanelName;

        public string CurPanelName
        {
            get { return _curPanelName; }
            set { _curPanelName = value; }
        }

        private string _panelNavigationCaption;
        public string PanelNavigationCaption
        {
            get { return _panelNavigationCaption; }
            set { _panelNavigationCaption = value; }
        }

        /// <summary>
        /// Holds a reference to the objPanel, so changes made through it are seen by everyone else
        /// holding the same panel.
        /// </summary>
        private objPanel _objPanel;

        public objPanel CurrentObjPanel
        {
            get { return _objPanel; }
            set { _objPanel = value; }
        }


    }

    /// <summary>
    /// Same pattern for the home page: a HomePageNav value and the Control tied to it.
    /// </summary>
    public class HomePageNavEventArgs : EventArgs
    {
        private HomePageNav _nav;
        /// <summary>
        /// 当前导航项
        /// </summary>
        public HomePageNav HomePageNav
        {
            get { return _nav; }
            set { _nav = value; }
        }

        private Control _navButton;
        /// <summary>
        /// 当前导航项
        /// </summary>
        public Control NavButton
        {
            get { return _navButton; }
            set { _navButton = value; }
        }

    }
}
