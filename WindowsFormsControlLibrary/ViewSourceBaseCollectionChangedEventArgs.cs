using System;
using System.Linq;
using System.ComponentModel;

namespace urDrive.WindowsFormsControlLibrary
{
    /// <summary>
    /// The PropertyChangedEventArgs argument indicates what action is taken for this view model.
    /// ViewSourceBaseCollectionChangedEventArgs derives from PropertyChangedEventArgs and includes
    /// another parameter holding the ViewItemBase concerned, so that it is passed
    /// to the subscribers and they can act accordingly.
    /// </summary>
   public class ViewSourceBaseCollectionChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Set once by the constructor; listeners read it to find which item the change concerns,
        /// and it may be null if the caller passed null.
        /// </summary>
        public ViewItemBase ViewItem;

        /// <summary>
        /// Only the second constructor fills this; with the first it stays null.
        /// </summary>
        public string _sDebugText;

        /// <summary>
        /// The action string becomes PropertyName on the base class, so listeners switch on it.
        /// </summary>
        public ViewSourceBaseCollectionChangedEventArgs(String sAction, ViewItemBase viewItem) : base (sAction)
        {
            ViewItem = viewItem;
        }
        public ViewSourceBaseCollectionChangedEventArgs(String sAction, ViewItemBase viewItem, string sDebugText)
            : base(sAction)
        {
            ViewItem = viewItem;
            _sDebugText = sDebugText;
        }
    }
}
