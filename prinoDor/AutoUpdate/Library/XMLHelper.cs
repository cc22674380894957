/*
 * Reads and writes small XML settings files, and keeps each value it reads or writes in a static
 * in-memory cache so repeat reads skip the disk. A reader checks the cache first. On a miss it
 * parses the whole file with XmlDocument, selects a node by XPath and caches the result, even an
 * empty one. A writer loads the file into a DataSet, changes the first row of a named table, saves
 * the file and then refreshes the same cache entry. GetFolderFullPathByModuleName reads a fixed
 * tree file and never uses the cache.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Data;

namespace prinoDor.AutoUpdate.Library
{
    public class XMLHelper
    {
        /// <summary>
        /// Shared by every method and keyed by htXMLCacheGetKey; a Hashtable returns null for a
        /// missing key, which htXMLCacheFind reports as a miss.
        /// </summary>
        static Hashtable htXMLCache = new Hashtable();

        #region private

        /// <summary>
        /// Builds a case-insensitive key from the file name without its directory, then the path
        /// and the node, e.g. C:\App\cfg.xml, WhatsNew, Ver gives CFG.XML_WHATSNEW_VER; a backslash
        /// at index 0 is not cut.
        /// </summary>
        private static string htXMLCacheGetKey(string sFile, string sPath, string sNode)
        {
            int nLastIndex = sFile.LastIndexOf('\\');
            if (nLastIndex > 0)
            {
                sFile = sFile.Substring(nLastIndex + 1);
            }
            return (sFile.ToUpper() + "_" + sPath.ToUpper() + "_" + sNode.ToUpper());
        }
        /// <summary>
        /// Any failure, such as a null argument, is swallowed and reported as a miss (null).
        /// </summary>
        private static string htXMLCacheFind(string sFile, string sPath, string sNode)
        {
            string sRet = null;
            try
            {
                string sKey = htXMLCacheGetKey(sFile, sPath, sNode);
                sRet = htXMLCache[sKey] as string;
            }
            catch (Exception)
            {
            }
            return sRet;
        }

        /// <summary>
        /// Overwrites an existing entry or adds a new one; errors are ignored, leaving the cache as
        /// it was.
        /// </summary>
        private static void htXMLCacheUpdate(string sFile, string sPath, string sNode, string sValue)
        {
            try
            {
                string sKey = htXMLCacheGetKey(sFile, sPath, sNode);
                if (htXMLCache[sKey] != null)
                {
                    htXMLCache[sKey] = sValue;
                }
                else
                {
                    htXMLCache.Add(sKey, sValue);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Quotes a value for an XPath expression: single quotes if it has none, else double
        /// quotes, else concat, e.g. a'b"c becomes concat('a',"'",'b"c').
        /// </summary>
        private static string XPathLiteral(string value)
        {
            if (value == null) value = string.Empty;
            if (value.IndexOf('\'') < 0) return "'" + value + "'";
            if (value.IndexOf('"') < 0) return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        #endregion

        #region public
        public static string ReadDefaultLanguage(string strFullPath, string nodeName)
        {
            // The UpdateWhatsNew constant is mapped to the element name WhatsNew before serving as
            // both cache path and XPath.
            if (nodeName == Constants.UpdateWhatsNew)
            {
                nodeName = "WhatsNew";
            }
            string value = htXMLCacheFind(strFullPath, nodeName, "DefaultLanguage");
            if (value != null)
            {
                return value; // read from hashtable first
            }
            value = string.Empty;

            XmlTextReader xmlReader = new XmlTextReader(strFullPath);
            // Null resolvers keep the reader and the document from fetching external DTDs or
            // entities.
            xmlReader.XmlResolver = null;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(xmlReader);
            XmlNode rootNode = xmlDoc.DocumentElement;

            // The node is found relative to the root element and its inner text is the value; a
            // missing node leaves the empty string.
            XmlNode myNode = rootNode.SelectSingleNode(nodeName);
            if (myNode != null)
            {
                value = myNode.InnerText;
            }
            xmlReader.Close();
            // Empty results are cached too, so the file is not parsed again for this key until a
            // writer updates it.
            htXMLCacheUpdate(strFullPath, nodeName, "DefaultLanguage", value);
            return value;

        }

        /// <summary>
        /// Read whats new
        /// </summary>
        /// <returns></returns>
        public static string ReadWhatsNew(string strFullPath, string nodeName)
        {
            // Here nodeName names an attribute of the WhatsNew element, and the cache path
            // WhatsNew matches the key WriteFinishUpdated stores.
            string value = htXMLCacheFind(strFullPath, "WhatsNew", nodeName);
            if (value != null)
            {
                return value; // read from hashtable first
            }
            value = string.Empty;

            XmlTextReader xmlReader = new XmlTextReader(strFullPath);
            xmlReader.XmlResolver = null;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(xmlReader);
            XmlNode rootNode = xmlDoc.DocumentElement;

            XmlNode myNode = rootNode.SelectSingleNode("WhatsNew");
            if (myNode != null)
            {
                value = myNode.Attributes[nodeName].Value;
            }
            xmlReader.Close();
            htXMLCacheUpdate(strFullPath, "WhatsNew", nodeName, value);
            return value;

        }


        /// <summary>
        /// Looks the module up among second-level nodes first, then first-level ones, and returns
        /// the trimmed FolderFullPath attribute or an empty string if neither matches.
        /// </summary>
        public static string GetFolderFullPathByModuleName(string strPropertyName)
        {
            XmlTextReader xmlReader = new XmlTextReader(Constants.strTreeManagerFullPath);
            xmlReader.XmlResolver = null;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(xmlReader);
            XmlNode rootNode = xmlDoc.DocumentElement;
            XmlNode mynode;
            // XPathLiteral keeps module names that contain quotes from breaking the expression.
            string xpath = "//TreeMannger/FirstLevelNode/SecondLevelNode[@ModuleName=" + XPathLiteral(strPropertyName) + "]";
            mynode = rootNode.SelectSingleNode(xpath);
            if (mynode == null)
            {
                xpath = "//TreeMannger/FirstLevelNode[@ModuleName=" + XPathLiteral(strPropertyName) + "]";
                mynode = rootNode.SelectSingleNode(xpath);
            }

            string strValue = string.Empty;
            if (mynode != null)
            {
                strValue = (mynode.Attributes["FolderFullPath"].Value).Trim();
            }
            xmlReader.Close();
            return strValue;
        }


        #endregion

        /// <summary>
        /// In the DataSet the AppLanguage element becomes a table, and DefaultLanguage in its first
        /// row is replaced before the file is saved back; any exception is discarded.
        /// </summary>
        public static void WriteDefaultLanguage(string strFullPath, string nodeValue)
        {
            try
            {
                DataSet myDataSet = new DataSet();
                myDataSet.ReadXml(strFullPath);
                DataTable myTable = myDataSet.Tables["AppLanguage"];
                myTable.Rows[0]["DefaultLanguage"] = nodeValue;
                myDataSet.AcceptChanges();
                myDataSet.WriteXml(strFullPath);
                // The cache path is AppLanguage, so ReadDefaultLanguage sees this value only when
                // called with AppLanguage as its node name.
                htXMLCacheUpdate(strFullPath, "AppLanguage", "DefaultLanguage", nodeValue);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Follows the same DataSet pattern for a column of the WhatsNew table, but without
        /// exception handling, so read and write errors reach the caller.
        /// </summary>
        public static void WriteFinishUpdated(string strFullPath, string strNodeName, string strNodeValue)
        {

            DataSet myDataSet = new DataSet();
            myDataSet.ReadXml(strFullPath);
            DataTable myTable = myDataSet.Tables["WhatsNew"];

            myTable.Rows[0][strNodeName] = strNodeValue;
            myDataSet.AcceptChanges();
            myDataSet.WriteXml(strFullPath);
            // Refreshing the cache after the write lets ReadWhatsNew return the new value without
            // reparsing the file.
            htXMLCacheUpdate(strFullPath, "WhatsNew", strNodeName, strNodeValue);

        }
    }
}
