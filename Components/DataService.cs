/*
 * Hands out container objects by requested type from one shared instance reached through the
 * static accessor, as the constructor is protected.
 */
using System.Windows.Forms;

using System.Drawing.Imaging;
using System.IO;

namespace urDrive.Components
{
    public class DataService : IDataService
    {
        /// <summary>
        /// Built at type initialization; every accessor call returns this object.
        /// </summary>
        protected static DataService _instance = new DataService();
        public static DataService GetInstance()
        {
            return _instance;
        }

        protected DataService()
        {
            
        }

        #region IDataServiceMembers
        public IFlexibleObject GetContainer(FlexibleObjectType type, string sOptionalDirectoryParameter)
        {
            IFlexibleObject retObj = null;
            // Only Directory yields an object; AlbumsContainer and any other type return null.
            switch(type)
            {
                case FlexibleObjectType.Directory:
                    retObj = new FlexObject();
                    break;
                case FlexibleObjectType.AlbumsContainer:
                    break;
            }
            return retObj;
        }
        #endregion
    }
}
