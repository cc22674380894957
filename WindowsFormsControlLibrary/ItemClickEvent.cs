/*
 * Event data holding the clicked view item, which is passed in through the constructor.
 */
using System;

namespace urDrive.WindowsFormsControlLibrary
{
    public class ItemClickEvent : EventArgs
    {
        protected ViewItemBase _viewItemBase;
        public ViewItemBase ViewItemBase
        {
            get { return _viewItemBase; }
            // The setter is empty, so assignments are ignored; subclasses can still change the
            // protected field.
            private set { }
        }
        public ItemClickEvent(ViewItemBase viewItemBase)
        {
            _viewItemBase = viewItemBase;
        }
    }
}
