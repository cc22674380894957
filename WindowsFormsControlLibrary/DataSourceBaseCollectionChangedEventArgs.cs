/*
 * Event arguments whose PropertyName holds an action string and which also carry the affected data
 * item and, optionally, its view item; the two-argument constructor leaves ViewItem null.
 */
using System.ComponentModel;

namespace urDrive.WindowsFormsControlLibrary
{
    public class DataSourceBaseCollectionChangedEventArgs : PropertyChangedEventArgs
    {
        public DataItemBase DataItem;

        public ViewItemBase ViewItem;

        public DataSourceBaseCollectionChangedEventArgs(string sAction, DataItemBase dataItem)
            : base(sAction)
        {
            this.DataItem = dataItem;
            this.ViewItem = null;
        }

        public DataSourceBaseCollectionChangedEventArgs(string sAction, DataItemBase dataItem, ViewItemBase viewItem)
            : base(sAction)
        {
            this.DataItem = dataItem;
            this.ViewItem = viewItem;
        }
    }



}
