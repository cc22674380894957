/*
 * The window lists download entries from the XML download list, queues a download job for each
 * listed app, and shows each job's progress. On load, the headers are localized, the row height is
 * set and SetupData binds the filtered rows. Formatting a Progress cell adds a job through
 * SystemInfo.urDriveDM, with HandleCustomEvent as its callback. That callback updates the XML
 * entry and starts a background thread that unzips the file and retries until it succeeds. Each
 * timer tick matches rows to job statuses, feeds the progress cells, writes completion flags back
 * to the XML and removes rows that are finalized or have no job.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Telerik.WinControls;
using Telerik.WinControls.UI;

using urDrive.urDriveBLL;
using urDrive.Utility;
using urDrive.Libraries;

using Melrito;
namespace urDrive.urAppZone
{
    /// <summary>
    /// Window listing pending app downloads. Grid rows come from the "download-info" table of the
    /// XML download list, and a one-second timer keeps the progress cells and the XML in step with
    /// the download jobs.
    /// </summary>
    public class frmAppDownload : Telerik.WinControls.UI.ShapedForm
    {
        /// <summary>
        /// Container created in InitializeComponent; it owns MoveTimer, so disposing it also
        /// disposes the timer.
        /// </summary>
        System.ComponentModel.IContainer components;
        private Telerik.WinControls.Themes.Office2007BlackTheme office2007BlackTheme1;
        private Telerik.WinControls.UI.RadGridView fileGridControl;
        private System.Windows.Forms.Timer MoveTimer;
        /// <summary>
        /// Created in the Load handler and null before then; HandleCustomEvent skips the XML status
        /// update while it is null.
        /// </summary>
        private DownloadManagerXMLManager dmManager;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call, not when disposing
            // is false.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Initialize UElement
        #region Windows Form Designer generated code
        /// <summary>
        /// The order in which columns are added fixes the cell indexes used elsewhere: 0 Type, 1
        /// Product, 2 AppName, 3 ID, 4 AppDesc, 5 DownloadUrl, 6 Size, 7 Progress, 8 Kind.
        /// FieldName values bind to columns of the "download-info" table, plus the KindImage column
        /// that SetupData adds.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            GridViewImageColumn gridViewImageColumn1 = new GridViewImageColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn1 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn2 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn3 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn4 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn5 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn6 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn7 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn8 = new GridViewTextBoxColumn();
            this.office2007BlackTheme1 = new Telerik.WinControls.Themes.Office2007BlackTheme();
            this.fileGridControl = new Telerik.WinControls.UI.RadGridView();
            this.MoveTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.fileGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileGridControl.MasterGridViewTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // fileGridControl
            // 
            this.fileGridControl.AutoScroll = true;
            this.fileGridControl.BackColor = System.Drawing.SystemColors.Control;
            this.fileGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.fileGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileGridControl.EnableAlternatingRowColor = true;
            this.fileGridControl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fileGridControl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fileGridControl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fileGridControl.Location = new System.Drawing.Point(0, 0);
            // 
            // 
            // 
            this.fileGridControl.MasterGridViewTemplate.AllowAddNewRow = false;
            this.fileGridControl.MasterGridViewTemplate.AllowDeleteRow = false;
            this.fileGridControl.MasterGridViewTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewImageColumn1.AllowResize = false;
            gridViewImageColumn1.DataType = typeof(System.Drawing.Image);
            gridViewImageColumn1.FieldAlias = "AppImage";
            gridViewImageColumn1.FieldName = "KindImage";
            gridViewImageColumn1.HeaderText = "Type";
            gridViewImageColumn1.UniqueName = "AppImage";
            gridViewImageColumn1.Width = 70;
            gridViewTextBoxColumn1.AllowResize = false;
            gridViewTextBoxColumn1.FieldName = "ProductName";
            gridViewTextBoxColumn1.HeaderText = "Product";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.UniqueName = "Product";
            gridViewTextBoxColumn1.Width = 260;
            gridViewTextBoxColumn2.AllowResize = false;
            gridViewTextBoxColumn2.FieldName = "Name";
            gridViewTextBoxColumn2.HeaderText = "AppName";
            gridViewTextBoxColumn2.IsVisible = false;
            gridViewTextBoxColumn2.UniqueName = "AppName";
            gridViewTextBoxColumn2.Width = 5;
            gridViewTextBoxColumn3.AllowResize = false;
            gridViewTextBoxColumn3.FieldName = "ID";
            gridViewTextBoxColumn3.HeaderText = "ID";
            gridViewTextBoxColumn3.IsVisible = false;
            gridViewTextBoxColumn3.UniqueName = "ID";
            gridViewTextBoxColumn3.Width = 5;
            gridViewTextBoxColumn4.AllowResize = false;
            gridViewTextBoxColumn4.FieldName = "Desc";
            gridViewTextBoxColumn4.HeaderText = "AppDesc";
            gridViewTextBoxColumn4.IsVisible = false;
            gridViewTextBoxColumn4.UniqueName = "AppDesc";
            gridViewTextBoxColumn4.Width = 5;
            gridViewTextBoxColumn5.AllowResize = false;
            gridViewTextBoxColumn5.FieldName = "DownloadUrl";
            gridViewTextBoxColumn5.HeaderText = "DownloadUrl";
            gridViewTextBoxColumn5.IsVisible = false;
            gridViewTextBoxColumn5.UniqueName = "DownloadUrl";
            gridViewTextBoxColumn5.Width = 5;
            gridViewTextBoxColumn6.AllowResize = false;
            gridViewTextBoxColumn6.FieldName = "Size";
            gridViewTextBoxColumn6.HeaderText = "Size";
            gridViewTextBoxColumn6.IsVisible = false;
            gridViewTextBoxColumn6.UniqueName = "Size";
            gridViewTextBoxColumn6.Width = 5;
            gridViewTextBoxColumn7.AllowResize = false;
            gridViewTextBoxColumn7.FieldName = "Status";
            gridViewTextBoxColumn7.HeaderText = "Progress";
            gridViewTextBoxColumn7.ReadOnly = true;
            gridViewTextBoxColumn7.UniqueName = "Progress";
            gridViewTextBoxColumn7.Width = 120;
            gridViewTextBoxColumn8.FieldName = "Kind";
            gridViewTextBoxColumn8.HeaderText = "Kind";
            gridViewTextBoxColumn8.IsVisible = false;
            gridViewTextBoxColumn8.UniqueName = "Kind";
            gridViewTextBoxColumn8.Width = 5;
            this.fileGridControl.MasterGridViewTemplate.Columns.Add(gridViewImageColumn1);
            this.fileGridControl.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.fileGridControl.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn2);
            this.fileGridControl.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn3);
            this.fileGridControl.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn4);
            this.fileGridControl.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn5);
            this.fileGridControl.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn6);
            this.fileGridControl.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn7);
            this.fileGridControl.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn8);
            this.fileGridControl.MasterGridViewTemplate.ShowRowHeaderColumn = false;
            this.fileGridControl.Name = "fileGridControl";
            this.fileGridControl.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.fileGridControl.ShowGroupPanel = false;
            this.fileGridControl.Size = new System.Drawing.Size(497, 268);
            this.fileGridControl.TabIndex = 0;
            this.fileGridControl.ThemeName = "Office2007Black";
            this.fileGridControl.ViewCellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.fileGridControl_ViewCellFormatting);
            this.fileGridControl.CreateCell += new Telerik.WinControls.UI.GridViewCreateCellEventHandler(this.fileGridControl_CreateCell);
            // 
            // MoveTimer
            // 
            this.MoveTimer.Enabled = true;
            this.MoveTimer.Interval = 1000;
            this.MoveTimer.Tick += new System.EventHandler(this.MoveTimer_Tick);
            // 
            // frmAppDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 268);
            this.Controls.Add(this.fileGridControl);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmAppDownload";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.UFormViewDetails_Load);
            ((System.ComponentModel.ISupportInitialize)(this.fileGridControl.MasterGridViewTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileGridControl)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        /// <summary>
        /// Only builds the controls; data is loaded later by the Load handler.
        /// </summary>
        public frmAppDownload()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        /// <summary>
        /// Swaps in custom cell element types so the Product and Progress columns can draw their
        /// own content.
        /// </summary>
        private void fileGridControl_CreateCell(object sender, Telerik.WinControls.UI.GridViewCreateCellEventArgs e)
        {
            // Only data cells are replaced; header and other cell types keep their default
            // elements.
            if (e.CellType == typeof(Telerik.WinControls.UI.GridDataCellElement))
            {
                Telerik.WinControls.UI.GridViewDataColumn dataColumn = e.Column as Telerik.WinControls.UI.GridViewDataColumn;
                // These names must match the UniqueName values given to the columns in
                // InitializeComponent.
                if (dataColumn.UniqueName == "Progress")
                {
                    e.CellType = typeof(CustomProgressCell);
                }
                else if(dataColumn.UniqueName=="Product")
                {
                    e.CellType = typeof(CustomProductCell);
                }
            }
        }
        /// <summary>
        /// Fills Product cells from the hidden name and description columns. For Progress cells, it
        /// ensures a download job exists for the row's app ID.
        /// </summary>
        private void fileGridControl_ViewCellFormatting(object sender, Telerik.WinControls.UI.CellFormattingEventArgs e)
        {
            int rowIndex = e.CellElement.RowIndex;
            if (e.CellElement is CustomProductCell)
            {
                // Cell 2 is the hidden AppName column; with no name, the label is left unchanged.
                if (this.fileGridControl.Rows[rowIndex].Cells[2] == null)
                {
                    return;
                }
                string productName = this.fileGridControl.Rows[rowIndex].Cells[2].Value as string;

                if (string.IsNullOrEmpty(productName))
                {
                    return;
                }
                string desc = this.fileGridControl.Rows[rowIndex].Cells[4].Value as string;
                CustomProductCell _cell = e.CellElement as CustomProductCell;
                _cell.AssignContentToLable(productName, desc);
                // Sizes the custom cell to the element being formatted so its labels fill the
                // cell.
                _cell.Size = e.CellElement.Size;
            }
            else if (e.CellElement is CustomProgressCell)
            {
               
                CustomProgressCell _cell = e.CellElement as CustomProgressCell;

                if (SystemInfo.urDriveDM != null)
                {
                    ArrayList allDownloadingAppIDs = new ArrayList();
                    // Fills the list by reference with one statusPair per job known to the
                    // download manager; a fresh list is built on every formatting pass.
                    SystemInfo.urDriveDM.JobStatusGetAll(ref allDownloadingAppIDs);
                    // Cell indexes follow the column order set in InitializeComponent: 2 AppName,
                    // 3 ID, 4 AppDesc, 5 DownloadUrl, 7 Progress.
                    string strAppID = this.fileGridControl.Rows[rowIndex].Cells[3].Value as string;
                    string strAppName = this.fileGridControl.Rows[rowIndex].Cells[2].Value as string;
                    string strDesc = this.fileGridControl.Rows[rowIndex].Cells[4].Value as string;

                    // Rows without an app ID never queue a job.
                    if (string.IsNullOrEmpty(strAppID))
                    {
                        return;
                    }
                    // Carries the row's ID, name and description into JobAdd, which uses them as
                    // the job's item.
                    Melrito.DownLoadItem aProduct = new Melrito.DownLoadItem();

                    aProduct.AppID = strAppID;                    
                    aProduct.AppName = strAppName;
                    aProduct.Desc =strDesc;
                    // Source URL for the job, read from the hidden DownloadUrl column.
                    string strDownloadedURL = this.fileGridControl.Rows[rowIndex].Cells[5].Value as string;
                    

                    // Receives the new job's ID by reference from JobAdd.
                    long jobid = 0;
                    // Formatting runs on every repaint, so a job is only added when no existing
                    // job has the same trimmed app ID; otherwise each redraw would queue the
                    // download again.
                    if (allDownloadingAppIDs != null && allDownloadingAppIDs.Count == 0)
                    {
                        // The download and target folders are both the temp path, and the file is
                        // named after the app ID, e.g. ID 42 gives 42.zip.
                        SystemInfo.urDriveDM.JobAdd(strDownloadedURL, aProduct, ref jobid, System.IO.Path.GetTempPath(), System.IO.Path.GetTempPath(), strAppID + ".zip", HandleCustomEvent);
                    }
                    else
                    {
                        bool isAlreadyInJobStatus = false;
                        // Linear scan over all current jobs looking for this app ID.
                        for (int index = 0; index < allDownloadingAppIDs.Count; index++)
                        {
                            statusPair aPairStatus = allDownloadingAppIDs[index] as statusPair;
                            // Both sides are trimmed, so a job ID of " 42" matches a row ID of
                            // "42".
                            if (aPairStatus.AppID.Trim() == strAppID.Trim())
                            {
                                isAlreadyInJobStatus = true;
                                break;
                            }
                        }
                        if (!isAlreadyInJobStatus)
                        {
                            SystemInfo.urDriveDM.JobAdd(strDownloadedURL, aProduct, ref jobid, System.IO.Path.GetTempPath(), System.IO.Path.GetTempPath(), strAppID + ".zip", HandleCustomEvent);
                        }
                    }
                }
            }
        }

        #region Handle The Event
        /// <summary>
        /// Callback registered with each JobAdd call and raised by the download manager with the
        /// job's details. Exceptions are swallowed, so a failure here leaves the XML and the files
        /// unchanged without notice.
        /// </summary>
        private void HandleCustomEvent(object sender, DownloadManagerArgs e)
        {
            // The event message carries the job's statusPair, which is handed to the unpack
            // thread.
            Melrito.statusPair status = e.Message;
            try
            {

                // Unpacked apps go to an Apps folder one level above the startup path, created on
                // first use.
                string finalPath = Constants.strApplicationStartupPath + "\\..\\Apps";



                string _appType = string.Empty;
                if (!System.IO.Directory.Exists(finalPath))
                    System.IO.Directory.CreateDirectory(finalPath);

                if (dmManager != null)
                {
                    // The XML entry for this app ID is updated before its unpacking starts.
                    dmManager.UpdateDownloadStatus(status.AppID);
                }

                // Unpacking is handed to its own thread, so this callback returns without waiting
                // for the unzip.
                DoDecompression(status);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Starts one new thread for each callback, passing the status pair as the thread argument.
        /// </summary>
        private void DoDecompression(Melrito.statusPair _status)
        {
            // Unpacking runs off the UI thread. As a background thread it does not keep the
            // process alive when the app exits.
            System.Threading.Thread thread = new Thread(new ParameterizedThreadStart(Decompression));
            thread.IsBackground = true;
            thread.Start(_status);
        }
        #endregion

        #region BIND THE GRID DATA
        /// <summary>
        /// Wired to Load in InitializeComponent. Any exception is swallowed, so a failure in
        /// SetupData leaves the grid empty but the window open.
        /// </summary>
        public void UFormViewDetails_Load(object sender, EventArgs eventArgs)
        {
            try
            {
                dmManager = new DownloadManagerXMLManager();                
                BindEntriesToGrid();
                // Row height is set after binding so the 32-pixel icons are not clipped.
                this.fileGridControl.GridElement.RowHeight = 38;
                this.fileGridControl.GridElement.TableHeaderHeight = 20;
                SetupData();
                
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reads the whole XML file into a new DataSet on each call. Only the read is locked;
        /// filtering and image loading work on the private copy.
        /// </summary>
        private void SetupData()
        {
            DataSet myDataSet = new DataSet();
            lock (objXML)
            {
                myDataSet.ReadXml(Constants.strDMConfigFullPath);
            }
            // If the file has no "download-info" table, the grid is unbound and shows no rows.
            if (myDataSet != null && myDataSet.Tables.Count > 0 && myDataSet.Tables["download-info"] != null)
            {
                DataTable dtConfigInfo = myDataSet.Tables["download-info"];
                string strProductName = string.Empty;
                string strProductType = string.Empty;
                string strImageName = string.Empty;
                DataView dv = null;
                // An empty table leaves dv null, so the grid is unbound here as well.
                if (dtConfigInfo != null && dtConfigInfo.Rows.Count > 0)
                {
                    // KindImage is not stored in the XML. It is added to the freshly read table to
                    // hold the icon thumbnails bound to the Type column.
                    dtConfigInfo.Columns.Add("KindImage", typeof(System.Drawing.Image));

                    dv = dtConfigInfo.DefaultView;
                    // Only entries neither unpacked nor already downloaded are listed.
                    string str = "DecompressFinished=False and AlreadyDownloaded=False";
                    dv.RowFilter = str;
                    foreach (DataRowView dr in dv)
                    {
                        // Only entries that pass this check get a thumbnail; the others keep a
                        // null KindImage.
                        if (dr["Kind"] != null)
                        {
                            string strDefaultIconPath = Constants.strResources_DMImages_FullPath + "Default.jpg";
                            // The icon path is the resources image folder joined with the entry's
                            // ImageName value, e.g. "app.png" is looked up in that folder.
                            strImageName = Constants.strResources_DMImages_FullPath + dr["ImageName"].ToString();
                            Image img = null;
                            try
                            {
                                // A FileStream opened read-only feeds Image.FromStream. GDI+ needs
                                // the stream to remain open while the image is in use.
                                System.IO.FileStream fs = new System.IO.FileStream(strImageName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                                img = Image.FromStream(fs, true);

                            }
                            catch
                            {
                                // A missing or unreadable icon file falls back to the built-in
                                // default image.
                                img = urDrive.urAppZone.Properties.Resources.Default;
                            }
                            // 32x32 thumbnails fit the 38-pixel row height set in the Load
                            // handler.
                            dr["KindImage"] = img.GetThumbnailImage(32, 32, null, new IntPtr());
                        }
                    }
                }

                // Binding the filtered view means the grid shows only rows that pass the
                // RowFilter, not the whole table.
                this.fileGridControl.DataSource = dv;
            }
            else
            {
                this.fileGridControl.DataSource = null;
            }
        }
        public void SearchFiles(string path, string keyword)
        {
            if (keyword.Length > 0)
            {
                List<DirectorySource> dsList = new List<DirectorySource>();
            }
        }
        /// <summary>
        /// Sets up the given column as a read-only, visible, left-aligned column and returns the
        /// same instance, so calls can be chained.
        /// </summary>
        private GridViewDataColumn CreateFilesTemplateViewColumn(GridViewDataColumn col, string strUniqueName, string fieldName, string headerText, Type dataType)
        {
            col.UniqueName = strUniqueName;
            col.FieldName = fieldName;
            col.HeaderText = headerText;
            col.ReadOnly = true;
            col.DataType = dataType;
            col.IsVisible = true;
            col.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            return col;
        }
        /// <summary>
        /// BeginUpdate and EndUpdate wrap the header changes so the grid lays out once, not once
        /// per column.
        /// </summary>
        public void BindEntriesToGrid()
        {
            // Header texts come from the shared resource manager for the current culture.
            this.fileGridControl.GridElement.BeginUpdate();

            if (this.fileGridControl.Columns != null)
            {
                // Localizes the visible headers. Indexes 0, 1 and 7 are the Type, Product and
                // Progress columns.
                this.fileGridControl.Columns[0].HeaderText =SystemInfo.MyResManager.GetString("urAppZone_Type", SystemInfo.MyCulture);
                this.fileGridControl.Columns[1].HeaderText =SystemInfo.MyResManager.GetString("urAppZone_Name", SystemInfo.MyCulture);
                this.fileGridControl.Columns[7].HeaderText =SystemInfo.MyResManager.GetString("urAppZone_Status", SystemInfo.MyCulture); ;
            }
            this.fileGridControl.GridElement.EndUpdate();
        }
        #endregion 

        #region IVS SOLUTION
        #region Local Utility
        /// <summary>
        /// Fires every 1000 ms from load onward, since the designer enables the timer. Each pass
        /// reloads job statuses for every row.
        /// </summary>
        private void MoveTimer_Tick(object sender, System.EventArgs e)
        {
            try
            {
                // Rows.Count is read again on each pass, so removals inside the loop shorten the
                // loop.
                for (int index = 0; index < this.fileGridControl.Rows.Count; index++)
                {
                    // Only column 7 (Progress) gets a CustomProgressCell from CreateCell. Rows
                    // without a realized cell element fail this test and are skipped.
                    if (this.fileGridControl.Rows[index].Cells[7].CellElement is CustomProgressCell)
                    {
                        CustomProgressCell _cell = this.fileGridControl.Rows[index].Cells[7].CellElement as CustomProgressCell;
                        // App ID from hidden column 3, used both to match the job and to build the
                        // XML filter.
                        string strAppID =this.fileGridControl.Rows[index].Cells[3].Value as string;
                        // Quotes are doubled so an ID with an apostrophe stays one literal in the
                        // DataTable filter, e.g. O'Neil becomes ID='O''Neil'.
                        string strIDFilter = "ID='" + (strAppID ?? string.Empty).Replace("'", "''") + "'";

                        ArrayList allDownloadingAppIDs = new ArrayList();
                        // With no download manager, the list stays empty, no job matches, and the
                        // row is removed below.
                        if (SystemInfo.urDriveDM != null)
                        {
                            SystemInfo.urDriveDM.JobStatusGetAll(ref allDownloadingAppIDs);
                        }
                        statusPair statuKind;

                        bool isAlreadyInJobStatus = false;
                        for (int j = 0; j < allDownloadingAppIDs.Count; j++)
                        {
                            statuKind = allDownloadingAppIDs[j] as statusPair;
                            // Unlike the check in ViewCellFormatting, this comparison does not
                            // trim, so IDs must match exactly.
                            if (statuKind.AppID == strAppID)
                            {
                                isAlreadyInJobStatus = true;
                                // Passes the job's current status pair to the progress cell for
                                // display.
                                _cell.Start(statuKind);

                                DataSet myDataSet = new DataSet();
                                // The XML is read again for every matched row, so each tick sees
                                // what the previous write produced.
                                myDataSet.ReadXml(Constants.strDMConfigFullPath);
                                DataTable dtProducts = null;
                                if (myDataSet != null && myDataSet.Tables["download-info"] != null)
                                {
                                    dtProducts = myDataSet.Tables["download-info"];
                                }

                                

                                //When finished the downloading,need update the xml "download_info.xml"
                                if ( statuKind.status == downloadStatus.DManagement_T_COMPLETED && dtProducts != null && (statuKind.status == downloadStatus.DManagement_T_COMPLETED))
                                {
                                    // Select(...)[0] assumes the XML holds a row for this ID; with
                                    // none, it throws and the outer catch ends this tick.
                                    dtProducts.Select(strIDFilter)[0]["ISFinishedDownload"] = true;
                                }


                                //When already decompress,need to delete the record in grid
                                if (dtProducts != null && statuKind.status == downloadStatus.DManagement_T_FINALIZED)
                                {

                                    // Setting DecompressFinished keeps this row out of the
                                    // SetupData filter the next time the window loads.
                                    dtProducts.Select(strIDFilter)[0]["ISFinishedDownload"] = true;
                                    dtProducts.Select(strIDFilter)[0]["DecompressFinished"] = true;
                                   this.fileGridControl.Rows.Remove(this.fileGridControl.Rows[index]);
                                }
                                // Marks the edits as committed before the whole DataSet is written
                                // back to the file.
                                myDataSet.AcceptChanges();
                                // The list is rewritten under objXML, the same lock SetupData
                                // reads it under.
                                lock (objXML)
                                {
                                    myDataSet.WriteXml(urDrive.Utility.Constants.strDMConfigFullPath);
                                }
                                // Only the first job that matches the app ID is used.
                                break;
                            }
                        }

                        // A row whose app ID has no matching job in the download manager is
                        // dropped from the grid.
                        if (!isAlreadyInJobStatus)
                        {
                           this.fileGridControl.Rows.Remove(this.fileGridControl.Rows[index]);
                        }
                    }
                }
            }
            catch
            {
            }
        }
        
        #endregion
        #endregion
        #region Doing Decompression
        /// <summary>
        /// Static, so every instance of this window shares one lock around the XML download list.
        /// </summary>
        private static object objXML = new object();
        /// <summary>
        /// Thread entry point, run off the UI thread. Anything other than a statusPair ends the
        /// thread at once, and exceptions end it silently.
        /// </summary>
        private void Decompression(object _objStatus)
        {
            try
            {
                statusPair statusPairKind = null;
                if (_objStatus != null)
                {
                    statusPairKind = _objStatus as statusPair;
                }
                if (statusPairKind == null)
                {
                    return;
                }

                //change the status
                SystemInfo.urDriveDM.ChangetheDownItemStatusByJobID(statusPairKind.jobID, downloadStatus.DManagement_T_DECOMPRESSING);

                bool result = false;
                // UnZipFile returns whether the extraction succeeded and sets result by reference;
                // the retry loop continues only while both are false.
                bool extractResult = FileManager.UnZipFile(statusPairKind, ref result);

                //if the exeption is caused by not done the compress. Sleep 0.2s. Try the unzip again.
                while (!extractResult && !result)
                {
                    // A file that stays unreadable for one second leads to about five retries,
                    // since each pass waits 200 ms.
                    System.Threading.Thread.Sleep(200);
                    // The decompressing status is set again on every retry.
                    SystemInfo.urDriveDM.ChangetheDownItemStatusByJobID(statusPairKind.jobID, downloadStatus.DManagement_T_DECOMPRESSING);
                    result = false;
                    extractResult = FileManager.UnZipFile(statusPairKind, ref result);
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
