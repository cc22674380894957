using System;
using System.Collections.Generic;
using urDrive.Utility;

namespace urDrive.HistoryManager
{
    /// <summary>
    /// The panels shown, for back and forward: the list ends with the panel on screen, and going
    /// back moves its last entry onto the forward stack.
    /// </summary>
    public class HistoryList
    {
        private List<History> _list = new List<History>();
        private Stack<History> _forwardStack = new Stack<History>();

        public void AddNewHistory(History history)
        {
            _list.Add(history);
        }

        /// <summary>
        /// Whether the last entry shows the same panel with the same arguments.
        /// </summary>
        public bool IsMacthLastOneInList(History history)
        {
            return _list.Count > 0 && _list[_list.Count - 1].PrintMyself() == history.PrintMyself();
        }

        public bool IsStackEmpty()
        {
            return _forwardStack.Count == 0;
        }

        public void ClearForwardStack()
        {
            _forwardStack.Clear();
        }

        public bool IsListMorThanOne()
        {
            return _list.Count > 1;
        }

        /// <summary>
        /// Going back: the panel on screen goes onto the forward stack; gives the one before it.
        /// </summary>
        public History MoveLastInListToStack()
        {
            if (_list.Count < 2)
            {
                throw new InvalidOperationException("Nothing to go back to.");
            }
            _forwardStack.Push(_list[_list.Count - 1]);
            _list.RemoveAt(_list.Count - 1);
            return _list[_list.Count - 1];
        }

        /// <summary>
        /// Going forward: the top of the forward stack goes back onto the list and is given.
        /// </summary>
        public History MoveTopInStatckToList()
        {
            History history = _forwardStack.Pop();
            _list.Add(history);
            return history;
        }

        /// <summary>
        /// The panel last left by going back.
        /// </summary>
        public AppPanel GetTopElementInStack()
        {
            return _forwardStack.Peek().GetAppPanel();
        }

        /// <summary>
        /// The panel before the last one of the list: the one left by going forward.
        /// </summary>
        public AppPanel GetLastSEElementInList()
        {
            return _list[_list.Count - 2].GetAppPanel();
        }
    }
}
