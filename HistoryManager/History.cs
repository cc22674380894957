using System;
using System.Collections.Generic;
using System.Text;
using urDrive.Utility;

namespace urDrive.HistoryManager
{
    /// <summary>
    /// Class model of Panel navigation 
    /// </summary>
    public class History
    {

        /// <summary>
        /// Panel shown by this node. The root uses AppPanel.Non.
        /// </summary>
        private AppPanel AppPanel;

        private List<Object> ObjValueList;//all args

        /// <summary>
        /// create the root of tree
        /// </summary>
        public History()
        {
            AppPanel = AppPanel.Non;

            ObjValueList = new List<object>();
        }

        /// <summary>
        /// create the general node of tree
        /// </summary>
        /// <param name="panel">AppPanel which is to appear</param>
        /// <param name="args">AppPanel's parameter</param>
        public History(AppPanel panel, object args)
        {
            AppPanel = panel;
            ObjValueList = new List<object>();
            if (args != null)
            {
                foreach (object o in (Object[])args)
                {
                    ObjValueList.Add(o);
                }
              
            }
        }

        /// <summary>
        /// Check if a History node is the Mainpage node
        /// </summary>
        /// <returns>If the node is the mainpage node return true, else return false</returns>
        public bool IsHomePage()
        {
            if (AppPanel != AppPanel.PageHomePanel)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Get AppPanel arguments
        /// </summary>
        /// <returns>Args</returns>
        public Object[] GetArgs()
        {
            if (ObjValueList.Count == 0)
            {
                return null;
            }
            else
            {
                return ObjValueList.ToArray();
            }
        }

        /// <summary>
        /// Get AppPanel type
        /// </summary>
        /// <returns>AppPanel type</returns>
        public AppPanel GetAppPanel()
        {
            return AppPanel;
        }
      
        /// <summary>
        /// Print out a single node/item's content
        /// </summary>
        /// <returns>single node/item's content</returns>
        public string PrintMyself()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(AppPanel.ToString());
            sb.Append("\t");
            if (ObjValueList != null)
            {

                foreach (Object o in ObjValueList)
                {
                    sb.Append(o.ToString());

                    sb.Append("\t");
                }
            }

            return sb.ToString();
        }

    }
}
