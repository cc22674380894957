/*
 * Property-change event arguments that carry an integer value with the property name, read back
 * through GetPropertyValue.
 */
using System.ComponentModel;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UListViewPropertyChangedEventArgs : PropertyChangedEventArgs
    {       
        protected int _nPropertyValue;

        public int GetPropertyValue()
        {
            return _nPropertyValue;
        }

        public UListViewPropertyChangedEventArgs ( string sPropertyName, int nPropertyValue ) : base(sPropertyName)
        {
            _nPropertyValue = nPropertyValue;
        }        
    }
}
