/*
 * Wraps an owner-drawn UdTreeView with its own custom vertical scroll bar, paints a translucent
 * background with a rounded corner, and handles dragging files into and out of the tree. A drop
 * onto a node whose Tag resolves to an existing directory is passed to FileManager.DoDragDrop with
 * that directory as the target. A drop onto a PlayListItem node keeps only music files that are
 * not already under the my-music path, hands them to the file manager, and then broadcasts a
 * messenger notification. The drop handler stores the target node and the dropped paths in fields
 * so that the completion callback can read them. Dragging a node out starts an asynchronous shell
 * data object built from the node's FileSystemInfo path, and renames in the inner tree are
 * re-raised through AfterRenamingFolderOnTreeView.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using ShellLib;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UTreeView : UserControl
    {
        /// <summary>
        /// Holds the outgoing data object only while an outbound drag runs; the finally block in
        /// udTreeView_ItemDrag sets it back to null.
        /// </summary>
        private AsyncDataObject _asyncDataObject;

        /// <summary>
        /// Set by udTreeView_DragDrop and read by fileManagerBase_AfterCompleteDragDropEvent,
        /// whether that callback is called directly or raised by the file manager, so a newer drop
        /// replaces what the callback sees.
        /// </summary>
        private TreeNode treeNode;
        private string[] sourceFiles;

        private IContainer components;
        /// <summary>
        /// Given to udTreeView in the constructor, because InitializeComponent leaves the tree's
        /// VerticalScrollBar null.
        /// </summary>
        private UdScrollBarEx udVerticalScrollBar;
        private UdTreeView udTreeView;

        #region add or remove reference function.

        /// <summary>
        /// Backing delegate for AfterRenamingFolderOnTreeView; the accessors update it without a
        /// lock.
        /// </summary>
        private EventHandler AfterRenaming;

        public event EventHandler AfterRenamingFolderOnTreeView
        {
            add
            {
                // Takes a snapshot, builds the combined delegate, and stores it only if the field
                // still holds the snapshot; otherwise it retries with the newer value, so
                // concurrent subscriptions are not lost.
                EventHandler handler = this.AfterRenaming;
                EventHandler handler2;
                do
                {
                    handler2 = handler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(handler2, value);
                    handler = Interlocked.CompareExchange<EventHandler>(ref this.AfterRenaming, value2, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                // Same compare-and-retry loop as add, using Delegate.Remove on the snapshot.
                EventHandler handler = this.AfterRenaming;
                EventHandler handler2;
                do
                {
                    handler2 = handler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(handler2, value);
                    handler = Interlocked.CompareExchange<EventHandler>(ref this.AfterRenaming, value2, handler2);
                }
                while (handler != handler2);
            }
        }
        #endregion

        /// <summary>
        /// Stores nothing here; it reads and writes the inner tree's CurrentAppPanel.
        /// </summary>
        public urDrive.Utility.AppPanel CurrentAppPanel
        {
            get { return GetTreeView().CurrentAppPanel; }
            set
            {
                GetTreeView().CurrentAppPanel = value;
            }
        }

        public UTreeView()
        {
            this.InitializeComponent();
            this.DoubleBuffered = true;
            // Must run after InitializeComponent, which creates both controls and sets the tree's
            // VerticalScrollBar to null.
            udTreeView.VerticalScrollBar = udVerticalScrollBar;
            udTreeView.AfterRenamingFolderOnTreeView += new EventHandler(udTreeView_AfterRenamingFolderOnTreeView);
            udTreeView.MouseWheel += new MouseEventHandler(udTreeView_MouseWheel);
        }

        #region Event Handler

        private void udTreeView_MouseWheel(object sender, MouseEventArgs e)
        {
            // A negative Delta means the wheel turned toward the user, so scroll down; each notch
            // moves a fixed 2 whatever the size of the delta.
            if (e.Delta < 0)
            {
                udVerticalScrollBar.Value += 2;
            }
            else
            {
                udVerticalScrollBar.Value -= 2;
            }
        }

        private void udTreeView_AfterRenamingFolderOnTreeView(object sender, EventArgs e)
        {
            // Re-raises only when there are subscribers, passing the inner tree as the sender.
            if (this.AfterRenaming != null)
            {
                this.AfterRenaming(sender, e);
            }
        }


        #endregion

        public UdTreeView GetTreeView()
        {
            return udTreeView;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            DrawBackGround(e);
        }

        private void DrawBackGround(PaintEventArgs e)
        {
            // Black brush at alpha 76 of 255. DrawRoundRect also sets the control's Region, which
            // limits the visible area of the full-rectangle fill that follows.
            Brush b = new SolidBrush(Color.FromArgb(76, 0, 0, 0));
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            DrawRoundRect(e.Graphics, b, 0, 0, this.Width, this.Height, 8);
            e.Graphics.FillRectangle(b, 0, 0, this.Width, this.Height);
        }

        public void DrawRoundRect(Graphics g, Brush brush, int x, int y, int width, int height, int radius)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            GraphicsPath path = new GraphicsPath();

            // The path is drawn clockwise: the top edge, the right edge, the bottom edge (the line
            // joining the figure's points), the left edge up to y+radius, and a 90° arc from 180°
            // that rounds only the top-left corner. With radius 8 that arc runs from (0,8) to
            // (8,0); the other three corners stay square.
            path.AddLine(x + radius, y, x + width - radius, y);
            path.AddLine(x + width, y, x + width, y + height);
            path.AddLine(x, y + height, x, y + radius);
            path.AddArc(x, y, radius * 2, radius * 2, 180, 90);
            path.CloseFigure();
            g.FillPath(brush, path);
            // The control's Region is replaced on every background paint, so it follows the
            // current Width and Height.
            this.Region = new System.Drawing.Region(path);
            path.Dispose();
            Validate();
        }
        
        #region source panel event handlers

        private void udTreeView_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // GetData returns null when the drop holds no file list; the loop below then
                // throws, and the empty catch swallows the exception.
                sourceFiles = e.Data.GetData(DataFormats.FileDrop, false) as string[];
                // e.X and e.Y are in screen coordinates, so they are converted to the tree's
                // client coordinates before the hit test.
                treeNode = this.udTreeView.GetNodeAt(this.udTreeView.PointToClient(new Point(e.X, e.Y)));

                if (treeNode == null)
                {
                    return;
                }
                udTreeView.SelectedNode = treeNode;

                // Exact type match: a subclass of PlayListItem falls through to the folder branch.
                if (treeNode.Tag != null && treeNode.Tag.GetType().Equals(typeof(urDrive.Utility.PlayListItem)))
                {
                    List<string> mp3Files = new List<string>();

                    foreach (string filename in sourceFiles)
                    {
                        // Case-insensitive substring test: files already inside the my-music path,
                        // and files that are not of the music type, are skipped.
                        if (!filename.ToLower().Contains(urDrive.Utility.Constants.strurDriveMyMusicFullPath.ToLower()) && urDrive.Utility.AppCommon.IsSpecificType(filename, urDrive.Utility.AppPanel.MUSIC))
                        {
                            mp3Files.Add(filename);
                        }
                    }

                    // When no file qualifies, the completion callback is still called directly, so
                    // the messenger notification is always sent for a playlist drop.
                    if (mp3Files.Count > 0)
                    {

                        urDrive.Utility.FileManagerBase fileManager = new urDrive.Utility.FileManager();
                        // Subscribed before DoDragDrop so that a completion raised during the call
                        // is not missed.
                        fileManager.AfterCompleteDragDropEvent += new urDrive.Utility.FileManagerBase.AfterCompleteDragDropDelegate(fileManagerBase_AfterCompleteDragDropEvent);
                        fileManager.DoDragDrop(urDrive.Utility.Constants.strurDriveMyMusicFullPath, mp3Files.ToArray(), this.Handle);
                    }
                    else
                    {
                        this.fileManagerBase_AfterCompleteDragDropEvent();
                    }
                }
                else //folder
                {
                    String destinationPath = null;
                    // The destination is resolved from a string path, a DirectoryInfo or a
                    // TreeNodeData; any other Tag type leaves it null and nothing is transferred.
                    if (treeNode.Tag.GetType().Equals(typeof(string)))
                    {
                        destinationPath = treeNode.Tag.ToString();
                    }
                    else if (treeNode.Tag.GetType().Equals(typeof(DirectoryInfo)))
                    {
                        DirectoryInfo fi = treeNode.Tag as DirectoryInfo;
                        destinationPath = fi.FullName;
                    }
                    else if (treeNode.Tag.GetType().Equals(typeof(TreeNodeData)))
                    {
                        TreeNodeData tnd = treeNode.Tag as TreeNodeData;
                        destinationPath = tnd.GetFullPath();
                    }

                    if (destinationPath != null && Directory.Exists(destinationPath))
                    {
                        this.Focus();
                        urDrive.Utility.FileManagerBase fileManager = new urDrive.Utility.FileManager();
                        // Unlike the playlist branch, every dropped path is passed on without
                        // filtering.
                        fileManager.DoDragDrop(destinationPath, sourceFiles, this.Handle);
                    }
                }
                this.udTreeView.Focus();
            }
            catch
            {
            }

        }

        private void fileManagerBase_AfterCompleteDragDropEvent()
        {

            // Sends the full dropped list, not just the filtered music files. The cast requires
            // treeNode.Tag to be a PlayListItem, which only the playlist branch of the drop
            // handler guarantees.
            Hashtable htParameter = new Hashtable();
            htParameter.Add("PlayList", (urDrive.Utility.PlayListItem)treeNode.Tag);
            htParameter.Add("sourceFiles", sourceFiles);
            bool bUpdateTreeViewSelection = true;
            htParameter.Add("bUpdateTreeViewSelection", bUpdateTreeViewSelection);
            urDrive.Utility.AppCommon.mAppLevelMessenger.NotifyColleagues("URDRIVE_PLAYLIST_ADDINGMP3", htParameter);

        }

        private void udTreeView_DragEnter(object sender, DragEventArgs e)
        {
            // Resolves the destination the same way as udTreeView_DragDrop, but a missing node or
            // Tag simply leaves the effect unchanged.
            TreeNode node = this.udTreeView.GetNodeAt(this.udTreeView.PointToClient(new Point(e.X, e.Y)));
            if (node == null || node.Tag == null)
            {
                return;
            }

            String destinationPath = null;
            if (node.Tag.GetType().Equals(typeof(string)))
            {
                destinationPath = node.Tag.ToString();
            }
            else if (node.Tag.GetType().Equals(typeof(DirectoryInfo)))
            {
                DirectoryInfo fi = node.Tag as DirectoryInfo;
                destinationPath = fi.FullName;
            }
            else if (node.Tag.GetType().Equals(typeof(TreeNodeData)))
            {
                TreeNodeData tnd = node.Tag as TreeNodeData;
                destinationPath = tnd.GetFullPath();
            }

            // && binds tighter than ||, so this reads as (existing directory and file-drop data)
            // or a PlayListItem Tag; a playlist node accepts Copy even when the drag carries no
            // file list.
            if (destinationPath != null && Directory.Exists(destinationPath) &&
                e.Data.GetDataPresent(DataFormats.FileDrop) ||
                node.Tag.GetType().Equals(typeof(urDrive.Utility.PlayListItem)))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void udTreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            /// Only support the left-click drag operation
            /// 
            if (e.Button == MouseButtons.Left)
            {
                ShellItemCollection shellItemCollection = new ShellItemCollection();
                IntPtr pidlMain = IntPtr.Zero;
                String flderPath = String.Empty;


                /// Get the tag property of the TreeNode been dragged
                /// The tag property has to be a FileSystemInfo object
                /// 
                TreeNode tn = e.Item as System.Windows.Forms.TreeNode;
                // An unchecked cast: Item is assumed to be a TreeNode.
                object uNode = tn.Tag;
                if (uNode == null)
                {
                    return;
                }
                // Compares the direct base type, so FileInfo and DirectoryInfo Tags pass, while
                // deeper subclasses and other types end the drag here.
                if (!typeof(FileSystemInfo).Equals(uNode.GetType().BaseType))
                {
                    return;
                }
                flderPath = uNode.ToString();

                uint sfgao;
                // Parses the path into a shell item ID list; the resolved path is written into
                // sFile.
                ShellApi.SHParseDisplayName(flderPath, IntPtr.Zero, out pidlMain, 0, out sfgao);
                StringBuilder sFile = new StringBuilder(256);
                ShellApi.SHGetPathFromIDList(pidlMain, sFile);

                ShellItem si = new ShellItem(flderPath);
                shellItemCollection.Add(si);

                if (shellItemCollection.content.Count > 0)
                {
                    // Publishes the item both as a shell ID list and, below, as a file drop list,
                    // so targets that read either format can accept it.
                    _asyncDataObject = new AsyncDataObject("Shell IDList Array", shellItemCollection.BuildShellIDList());

                    StringCollection paths = new System.Collections.Specialized.StringCollection();

                    foreach (ShellItem shellItemAsyncDataObject in shellItemCollection.content)
                    {
                        paths.Add(shellItemAsyncDataObject._sPath);
                    }

                    if (paths.Count > 0)
                    {
                        _asyncDataObject.SetFileDropList(paths);
                    }

                }

                if (_asyncDataObject != null)
                {
                    /// Set the value to be Asynchronous DataObject
                    /// So the drop target don't need to wait.

                    try
                    {
                        // Asynchronous mode lets the drop target extract the data without blocking
                        // this control while the copy runs.
                        _asyncDataObject.IsAsynchronous = true;
                        AsyncDragAndDropSupport.DoDragDrop(_asyncDataObject, DragDropEffects.Copy);
                    }
                    catch
                    {
                    }
                    finally
                    {
                        /// release the object and waitting for the next used.
                        _asyncDataObject = null;
                    }
                }
            }
        }

        private void udTreeView_DragOver(object sender, DragEventArgs e)
        {
            // Works like udTreeView_DragEnter, but it clears the effect when there is no node or
            // Tag and it refuses playlist entries whose index is -1.
            TreeNode node = this.udTreeView.GetNodeAt(this.udTreeView.PointToClient(new Point(e.X, e.Y)));

            if (node == null || node.Tag == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            String destinationPath = null;

            if (node.Tag.GetType().Equals(typeof(string)))
            {
                destinationPath = node.Tag.ToString();
            }
            else if (node.Tag.GetType().Equals(typeof(DirectoryInfo)))
            {
                DirectoryInfo fi = node.Tag as DirectoryInfo;
                destinationPath = fi.FullName;
            }
            else if (node.Tag.GetType().Equals(typeof(TreeNodeData)))
            {
                TreeNodeData tnd = node.Tag as TreeNodeData;
                destinationPath = tnd.GetFullPath();
            }

            if (destinationPath != null && Directory.Exists(destinationPath) &&
                e.Data.GetDataPresent(DataFormats.FileDrop) ||
                node.Tag.GetType().Equals(typeof(urDrive.Utility.PlayListItem)))
            {
                if (node.Tag.GetType().Equals(typeof(urDrive.Utility.PlayListItem)))
                {
                    // A PlayListIndex of -1 marks a playlist node that will not accept drops, even
                    // though the combined test above let it pass.
                    if (((urDrive.Utility.PlayListItem)node.Tag).PlayListIndex == -1)
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                    e.Effect = DragDropEffects.Copy;
                }
                else
                    e.Effect = DragDropEffects.Copy;
            }
            else
                e.Effect = DragDropEffects.None;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when this is a managed dispose and a container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the scroll bar (hidden at first) and the tree, and adds one root node with fixed
        /// text. The tree sits at y 8, below the top-left corner arc of radius 8. The drag handlers
        /// are wired here, and both the tree's VerticalScrollBar and its HorizontalScrollBar are
        /// left null.
        /// </summary>
        private void InitializeComponent()
        {
            TreeNode treeNode1 = new TreeNode("My Photo Library My Photo Library My Photo Library My Photo LibraMy Photo Library My Photo Library ry ");
            this.udVerticalScrollBar = new UdScrollBarEx();
            this.udTreeView = new UdTreeView();
            this.SuspendLayout();
            // 
            // udVerticalScrollBar
            // 
            this.udVerticalScrollBar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.udVerticalScrollBar.BorderColor = Color.Transparent;
            this.udVerticalScrollBar.LargeChange = 5;
            this.udVerticalScrollBar.Location = new Point(230, 0);
            this.udVerticalScrollBar.Margin = new Padding(3, 0, 3, 3);
            this.udVerticalScrollBar.Name = "udVerticalScrollBar";
            this.udVerticalScrollBar.Opacity = 255;
            this.udVerticalScrollBar.Size = new Size(16, 334);
            this.udVerticalScrollBar.TabIndex = 1;
            this.udVerticalScrollBar.TrackBackColor = Color.FromArgb(31, 31, 31);
            this.udVerticalScrollBar.Visible = false;
            // 
            // udTreeView
            // 
            this.udTreeView.AllowDrop = true;
            this.udTreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.udTreeView.BackAlpha = 0;
            this.udTreeView.BackColor = Color.FromArgb(0, 0, 0);
            this.udTreeView.BorderStyle = BorderStyle.None;
            this.udTreeView.CurrentAppPanel = urDrive.Utility.AppPanel.NONE;
            this.udTreeView.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            this.udTreeView.Font = new Font("Arial", 8.25F, FontStyle.Bold);
            this.udTreeView.ForeColor = Color.WhiteSmoke;
            this.udTreeView.FullRowSelect = true;
            this.udTreeView.HorizontalScrollBar = null;
            this.udTreeView.HotTracking = true;
            this.udTreeView.ItemHeight = 18;
            this.udTreeView.LabelEdit = true;
            this.udTreeView.LinearGradientEndColor = Color.FromArgb(77, 77, 77);
            this.udTreeView.LinearGradientStartingColor = Color.Black;
            this.udTreeView.Location = new Point(0, 8);
            this.udTreeView.MinimumSize = new Size(100, 185);
            this.udTreeView.Name = "udTreeView";
            treeNode1.Name = "Node0";
            treeNode1.Text = "My Photo Library My Photo Library My Photo Library My Photo LibraMy Photo Library My Photo Library ry ";
            this.udTreeView.Nodes.AddRange(new TreeNode[] { treeNode1 });
            this.udTreeView.ShowLines = false;
            this.udTreeView.ShowNodeToolTips = true;
            this.udTreeView.ShowRootLines = false;
            this.udTreeView.Size = new Size(246, 318);
            this.udTreeView.TabIndex = 3;
            this.udTreeView.VerticalScrollBar = null;
            this.udTreeView.ItemDrag += new ItemDragEventHandler(this.udTreeView_ItemDrag);
            this.udTreeView.DragDrop += new DragEventHandler(this.udTreeView_DragDrop);
            this.udTreeView.DragEnter += new DragEventHandler(this.udTreeView_DragEnter);
            this.udTreeView.DragOver += new DragEventHandler(this.udTreeView_DragOver);
            // 
            // UTreeView
            // 
            this.Controls.Add(this.udVerticalScrollBar);
            this.Controls.Add(this.udTreeView);
            this.Margin = new Padding(0);
            this.Name = "UTreeView";
            this.Size = new Size(246, 326);
            this.ResumeLayout(false);
        }
    }
}
