/*
 * Implements the flexible-object interface; the child list and every property lookup, whatever its
 * index, return null.
 */
using System.Collections.Generic;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Components
{
    public class FlexObject : IFlexibleObject
    {

        #region IFlexibleContainerMembers
        public IList<IFlexibleObject> GetChildObjects()
        {
            return null;
        }

        public object GetProperty(int nProperty)
        {
            return null;
        }
        #endregion
    }
}
