/*
 * Holds the one XmlDocument that AppDownloadManager reads and edits, loaded lazily from the
 * download file on first use, and builds the AppCommon.DMDataSource table from the same file. doc
 * is assigned before Load, so a failed load keeps an empty document that is never reloaded.
 * GetDMDataSource locks the shared document so it reads the file while no manager method is saving
 * it. When the file yields no table, it sets up an empty table with the columns the manager
 * writes.
 */
using System;
using System.Xml;
using System.Data;
using urDrive.Utility;

namespace urDrive.Business
{
    public class DMXMLDoc
    {

        static XmlDocument doc;
        public static XmlDocument instance()
        {
            if (doc == null)
            {
                try
                {
                    doc = new XmlDocument();
                    doc.Load(Constants.strurDriveDMFullPath);
                }
                catch (Exception e) { }

            }
            return doc;
        }
        public static void GetDMDataSource()
        {
            lock (instance())
            {
                DataSet ds = new DataSet();
                ds.ReadXml(Constants.strurDriveDMFullPath);
                if (ds != null && ds.Tables.Count > 0)
                {
                    AppCommon.DMDataSource = ds.Tables[0];
                }
                else
                {
                    DataTable dt = new DataTable();
                    dt.Columns.Add("ID", typeof(string));
                    dt.Columns.Add("Name", typeof(string));
                    dt.Columns.Add("Desc", typeof(string));
                    dt.Columns.Add("Kind", typeof(string));
                    dt.Columns.Add("ImageName", typeof(string));
                    dt.Columns.Add("Size", typeof(string));
                    dt.Columns.Add("ExecuteType", typeof(string));
                    dt.Columns.Add("Rating", typeof(string));
                    dt.Columns.Add("IsFinishedDownloadImage", typeof(bool));
                    dt.Columns.Add("DecompressFinished", typeof(bool));
                    dt.Columns.Add("DecompressFinishedDateTime", typeof(DateTime));

                    AppCommon.DMDataSource = dt;
                }
            }

        }
    }
}
