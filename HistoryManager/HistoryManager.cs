/*
 * Keeps back and forward navigation history for the app panels and keeps the subtitle bar's home,
 * back and forward buttons in step with it. One shared instance subscribes to
 * UAppPanelBase.OnWriteHistory when it is built. Add and that handler append a History unless it
 * matches the last list entry, and any new entry clears the forward stack. GoBack and MoveNext
 * each get a History from the list or stack and pass it to ShowCurrentPanel, which shows the
 * panel, restores its saved arguments and refreshes the buttons.
 */
using System;
using urDrive.Utility;
using urDrive.Components;

namespace urDrive.HistoryManager
{
    public class HistoryManager
    {
        /// <summary>
        /// Created with the type and returned by Instance. Building it wires up the history event
        /// and disables all three buttons, because no history exists yet.
        /// </summary>
        private static HistoryManager _HistoryManager = new HistoryManager();
        private HistoryList _HistoryList = new HistoryList();
        private AppUIMgr AppUIMgr = AppUIMgr.GetInstance();
        private int Index;
        private enum ButtonState
        {
            LISTEND_FORWARDEMPTY,
            LISTEND_FORWARD,
            LISTFRONT
        }

        /// <summary>
        /// Tells ShowCurrentPanel and IsNeedToShow which direction caused a display. NORMAL is only
        /// ever assigned in the constructor.
        /// </summary>
        enum UserControlState
        {
            ON_GOBACK,
            ON_FORWARD,
            NORMAL
        }

        private UserControlState currentState;
          
        #region private methodes

        public HistoryManager()
        {
            UAppPanelBase.OnWriteHistory += pancelBase_OnWriteHistory;
            AppUIMgr.GetSubTitleBar().uHistory1.homePageButton1.IsEnable = false;
            AppUIMgr.GetSubTitleBar().uHistory1.butForward.IsEnable = false;
            AppUIMgr.GetSubTitleBar().uHistory1.butNext.IsEnable = false;
            currentState = UserControlState.NORMAL;
        }
        public static HistoryManager Instance
        {
            get { return _HistoryManager; }
        }

        /// <summary>
        /// Sets each of the three buttons again on every call, so it must run after any change to
        /// the list or the stack.
        /// </summary>
        private void ChangeButtonStatu(AppPanel currentPanel)
        {
            //home button
            if (AppPanel.HOME == currentPanel)
            {
                AppUIMgr.GetSubTitleBar().uHistory1.homePageButton1.IsEnable = false;               
            }
            else
            {
                AppUIMgr.GetSubTitleBar().uHistory1.homePageButton1.IsEnable = true;
            }
            //in front of the history list , that means at least one panel is different that current panel need to back
            if (_HistoryList.IsListMorThanOne())
            {               
                AppUIMgr.GetSubTitleBar().uHistory1.butForward.IsEnable = true;
                
            }
            else
            {
                AppUIMgr.GetSubTitleBar().uHistory1.butForward.IsEnable = false;                

            }
            // forward stack not empty means there's some history can back
            if (!_HistoryList.IsStackEmpty())
            {               
                AppUIMgr.GetSubTitleBar().uHistory1.butNext.IsEnable = true;
            }
            else
            {
                AppUIMgr.GetSubTitleBar().uHistory1.butNext.IsEnable = false;
            }

        }

        /// <summary>
        /// Any exception from the history list or from showing the panel is caught and ignored, and
        /// in that case the buttons are not refreshed.
        /// </summary>
        public void GoBack()
        {
            try
            {
                History CurrentNeedToShow = _HistoryList.MoveLastInListToStack();
                ShowCurrentPanel(CurrentNeedToShow, UserControlState.ON_GOBACK);
            }
            catch (Exception)
            {
                
            }                      
        }

        /// <summary>
        /// Mirrors GoBack, passing ON_FORWARD so that IsNeedToShow compares against the list
        /// instead of the stack.
        /// </summary>
        public void MoveNext()
         {
             try
            {
                History CurrentNeedToShow = _HistoryList.MoveTopInStatckToList();
                ShowCurrentPanel(CurrentNeedToShow, UserControlState.ON_FORWARD);
            }
             catch (Exception)
             {
                
             }
        }
        #endregion
        #region public methods
        /// <summary>
        /// unique method to get last history panel..
        /// </summary>
        public AppPanel GetTopElementInStack()
        {
            // Falls back to INVALID_DATA if the lookup throws. It reads the list of the shared
            // instance.
            AppPanel returnPanel = AppPanel.INVALID_DATA;
            try
            {
                returnPanel = _HistoryManager._HistoryList.GetTopElementInStack();
            }
            catch (Exception)
            {
                returnPanel = AppPanel.INVALID_DATA;
            }
            return returnPanel;
        }
        /// <summary>
        /// back or forward operate must do real panel showing controling...other operations like enqueuing will just add the history but not show it~~
        /// </summary>
        private Boolean IsNeedToShow(UserControlState contorlState,AppPanel panel)
        {
            // True only if the panel differs from the stack top when going back, or from
            // GetLastSEElementInList when going forward. NORMAL always gives false.
            bool IsNeed = false;
            if (UserControlState.ON_GOBACK == contorlState)
            {
                if (_HistoryList.GetTopElementInStack() != panel)
                {
                    IsNeed = true;
                }
            }
            else if (UserControlState.ON_FORWARD == contorlState)
            {
                if (_HistoryList.GetLastSEElementInList() != panel)
                {
                    IsNeed = true;
                }
            }
            return IsNeed;
        }
        private void ShowCurrentPanel(History CurrentNeedToShow, UserControlState contorlState)
        {
            // For INVALID_DATA nothing is shown, but ChangeButtonStatu still runs and, because
            // INVALID_DATA is not HOME, it enables the home button.
            AppPanel NeedToShowPanel = CurrentNeedToShow.GetAppPanel();
            if (NeedToShowPanel != AppPanel.INVALID_DATA)
            {
                object[] ObjValues = CurrentNeedToShow.GetArgs();
                // Both search result panels send their saved arguments to the SEARCH_SONGS panel
                // and record SEARCH_SONGS as current, not the panel that was shown.
                if (NeedToShowPanel == AppPanel.SEARCH_RESULT || NeedToShowPanel == AppPanel.SEARCH_SONGS_NO_RESULT)
                {
                    // Skips ShowPanel when the panel already matches, but the arguments are still
                    // restored below.
                    if (IsNeedToShow(contorlState, NeedToShowPanel))
                    {
                        AppUIMgr.ShowPanel(NeedToShowPanel);

                    }
                    if (ObjValues != null)
                    {
                        UAppPanelBase appBase = AppUIMgr.GetAppPanel(AppPanel.SEARCH_SONGS);
                        appBase.ReadHistory(ObjValues);
                    }
                    AppCommon.CurrentAppPanel = AppPanel.SEARCH_SONGS;
                }
                else if (NeedToShowPanel == AppPanel.PROFILE_CREATE_FORM || NeedToShowPanel == AppPanel.FRIEND_LIST)
                {
                    // These two panels are shown without replaying any saved arguments.
                    AppUIMgr.ShowPanel(NeedToShowPanel);
                    AppCommon.CurrentAppPanel = NeedToShowPanel;
                }
                else
                {
                    AppUIMgr.ShowPanel(NeedToShowPanel);
                    // With no saved arguments the panel is shown in whatever state it already
                    // holds.
                    if (ObjValues != null)
                    {
                        UAppPanelBase appBase = AppUIMgr.GetAppPanel(NeedToShowPanel);
                        appBase.ReadHistory(ObjValues);
                    }
                    AppCommon.CurrentAppPanel = NeedToShowPanel;
                }

            }
            ChangeButtonStatu(NeedToShowPanel);
        }
        /// <summary>
        /// enqueue to the history
        /// </summary>
        /// <param name="appPanel"></param>
        public void Add(AppPanel appPanel)
        {
            // LOADING and SEARCH_NO_RESULT are never recorded, and returning here also skips the
            // button refresh.
            if (appPanel == AppPanel.LOADING || appPanel == AppPanel.SEARCH_NO_RESULT)
            {
                return;
            }
            History newHistory = new History(appPanel,null );
            // If the entry equals the last one in the list, nothing is added and the forward stack
            // is kept, but the buttons are still refreshed.
            if (!_HistoryList.IsMacthLastOneInList(newHistory))
            {
                _HistoryList.AddNewHistory(newHistory);
                // Recording a new entry after going back discards the forward history, so MoveNext
                // cannot return to the abandoned branch.
                if (!_HistoryList.IsStackEmpty())
                {
                    _HistoryList.ClearForwardStack();
                }
            }
            ChangeButtonStatu(appPanel);

        }
        #endregion
        /// <summary>
        /// Same as Add, but it keeps the panel's arguments for ReadHistory and does not filter out
        /// LOADING or SEARCH_NO_RESULT.
        /// </summary>
        void pancelBase_OnWriteHistory(AppPanel appPanel, object ObjValues)
        {
            History newHistory = new History(appPanel, ObjValues);
            if (!_HistoryList.IsMacthLastOneInList(newHistory))
            {
                _HistoryList.AddNewHistory(newHistory);
                if (!_HistoryList.IsStackEmpty())
                {
                    _HistoryList.ClearForwardStack();
                }
            }
            ChangeButtonStatu(appPanel);

        }
    }
}
