/*
 * Builds a tree view for one application panel out of the Module and Function tables of a shared
 * data set. The public entry point picks the module's root rows, turns each into a node tagged
 * with TreeNodeData, and then fills its children. The children come either from Function rows,
 * followed recursively by Parent name, or, for a PLAYLISTS root, from the play-list manager. A
 * SelectedNode field is cleared at the start of each fill and overwritten by every row flagged as
 * selected. Once all nodes exist, that node (or the first root) becomes the view's selection.
 */
using System;
using System.Data;
using System.Windows.Forms;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;

namespace urDrive.Business
{
    /// <summary>
    /// Fills a tree view from the shared "Module" and "Function" tables in
    /// UrDriveCommon.dsTreeDataSource. Both tables are kept in fields, so they carry over from one
    /// call to the next; the selected node is found anew by each call.
    /// </summary>
    public class TreeManager
    {
        #region fields

        private DataTable dtFunction;
        private DataTable dtModule;

        /// <summary>
        /// Holds the node chosen for selection during one fill. Because a module row is flagged
        /// before its children are added, a flagged child later in the walk replaces it, so the
        /// last flagged row reached wins.
        /// </summary>
        TreeNode SelectedNode;

        #endregion

        public void SetupDataByModule(UdTreeView _treeView, AppPanel app)
        {
            // Any exception in the fill is swallowed, so the caller gets whatever nodes were added
            // before the failure.
            try
            {
                // The module name is the enum name, except for Mix, whose rows are stored under
                // "MixModules". The library panels share their value with other names, so ToString
                // may answer any of them: they are named here.
                string modName = app.ToString();
                switch (app)
                {
                    case AppPanel.Mix:
                        modName = "MixModules";
                        break;
                    case AppPanel.urDriveSystem_Photo:
                        modName = "urDriveSystem_Photo";
                        break;
                    case AppPanel.urDriveSystem_Music:
                        modName = "urDriveSystem_Music";
                        break;
                    case AppPanel.urDriveSystem_Video:
                        modName = "urDriveSystem_Video";
                        break;
                }
                // With no view or no data set, nothing is cleared or filled, though the sort step
                // below still runs.
                if ((_treeView != null) && (UrDriveCommon.dsTreeDataSource != null))
                {
                    if (UrDriveCommon.dsTreeDataSource.Tables["Function"] != null)
                    {
                        dtFunction = UrDriveCommon.dsTreeDataSource.Tables["Function"];
                    }
                    if (UrDriveCommon.dsTreeDataSource.Tables["Module"] != null)
                    {
                        dtModule = UrDriveCommon.dsTreeDataSource.Tables["Module"];
                    }
                    // BeginUpdate defers repainting while the tree is rebuilt; EndUpdate after the
                    // loop releases it.
                    _treeView.BeginUpdate();
                    _treeView.Nodes.Clear();
                    SelectedNode = null;

                    TreeNode node = null;
                    if (dtModule != null)
                    {
                        // Only top-level rows whose Parent is the literal 'Root' for this module
                        // become root nodes; deeper levels come from the Function table.
                        DataRow[] dr = dtModule.Select("ModuleName='" + modName + "' and [Parent]='Root'");

                        if (dr != null && dr.Length > 0)
                        {
                            string localizedText = string.Empty;
                            foreach (DataRow row in dr)
                            {
                                node = new TreeNode();
                                TreeNodeData TND = new TreeNodeData();

                                node.Name = row["NodName"] as string;
                                localizedText = row["Text"] as string;
                                // A row without Text of its own is captioned by its NodName.
                                if (string.IsNullOrEmpty(localizedText))
                                {
                                    localizedText = AppCommon.GetLocalizationTextByNodName(node.Name);
                                }
                                node.Text = localizedText;

                                TND.type = TreeNodeType.Module;
                                TND.NodName = row["NodName"] as string;
                                TND.Text = localizedText;
                                TND.Parent = row["Parent"] as string;
                                TND.ChildPanel = row["ChildPanel"] as string;
                                TND.Highlight = row["Highlight"] as string;
                                try
                                {
                                    // A DBNull cell gives an empty string here, so a missing
                                    // AllowedClicked counts as allowed. Text that bool.Parse
                                    // rejects, such as "yes", lands in the catch, which also
                                    // yields true.
                                    if (!string.IsNullOrEmpty(row["AllowedClicked"].ToString()))
                                    {
                                        TND.AllowedClicked = bool.Parse(row["AllowedClicked"].ToString());
                                    }
                                    else
                                    {
                                        TND.AllowedClicked = true;
                                    }
                                }
                                catch
                                {
                                    TND.AllowedClicked = true;
                                }

                                try
                                {
                                    // A missing or unparsable SelectedNode value leaves the module
                                    // unflagged.
                                    if (!string.IsNullOrEmpty(row["SelectedNode"].ToString()))
                                    {
                                        TND.SelectedNode = bool.Parse(row["SelectedNode"].ToString());
                                    }
                                    else
                                    {
                                        TND.SelectedNode = false;
                                    }
                                }
                                catch
                                {
                                    TND.SelectedNode = false;
                                }
                                if (TND.SelectedNode)
                                {
                                    SelectedNode = node;
                                }
                                node.Tag = TND;
                                _treeView.Nodes.Add(node);


                                // Children are only added when a Function table has been loaded at
                                // some point. For a PLAYLISTS root, the Function table is not
                                // consulted at all.
                                if (dtFunction != null)
                                {
                                    // The ToUpper comparison makes the match case-insensitive, so
                                    // "PlayLists" also takes the play-list branch.
                                    if (TND.NodName.ToUpper().Equals("PLAYLISTS"))
                                    {
                                        LoadPlayList(node);
                                    }
                                    else
                                    {
                                        SetupChildNodesByParentNode(node);
                                    }
                                }

                                // Only the exact string "True" expands the node; "true", an empty
                                // cell, or a non-string value such as a typed boolean (which 'as
                                // string' turns into null) leaves it collapsed.
                                if ("True".Equals(row["Expand"] as string))
                                {
                                    node.Expand();
                                }
                            }
                        }
                        
                        // Selection is set only after every root and child exists, so a flagged
                        // child deep in the tree can be selected. For example, if root A is
                        // flagged and its child A2 is also flagged, A2 is selected.
                        if (_treeView.Nodes.Count > 0)
                        {
                            if (SelectedNode != null)
                            {
                                _treeView.SelectedNode = SelectedNode;
                            }
                            else
                            {
                                _treeView.SelectedNode = _treeView.Nodes[0];
                            }
                        }
                       
                    }
                    _treeView.EndUpdate();
                }

                // The Music control view is sorted after filling, which reorders the nodes but
                // keeps the same node objects, selection included.
                if (app == AppPanel.MusicControlView)
                {
                    _treeView.Sort();
                }
            }
            catch { }
        }

        public void SetupDataByModule(TreeView _treeView, AppPanel app)
        {
            // A TreeView that is not a UdTreeView becomes null here, so the null check above skips
            // filling it.
            SetupDataByModule(_treeView as UdTreeView, app);
        }

        /// <summary>
        /// Depth-first: each added function node immediately collects its own children by looking
        /// up rows whose Parent equals its NodName, so a whole branch is built before its next
        /// sibling.
        /// </summary>
        private void SetupChildNodesByParentNode(TreeNode parNode)
        {
            if ((parNode != null) && (dtFunction != null))
            {
                // Single quotes in the name are doubled to suit DataTable filter syntax; for
                // example, O'Brien becomes 'O''Brien'. A null name matches rows whose Parent is
                // empty.
                DataRow[] dr = dtFunction.Select("[Parent]='" + (parNode.Name ?? string.Empty).Replace("'", "''") + "'");

                TreeNode node = null;
                if (dr != null && dr.Length > 0)
                {
                    string localizedText = string.Empty;
                    foreach (DataRow row in dr)
                    {
                        node = new TreeNode();
                        node.Name = row["NodName"] as string;
                        // The MusicStore and MusicStoreDownloading rows are dropped unless the
                        // music store is available. Because the recursive call sits inside this
                        // block, their whole subtrees are dropped with them.
                        if (AppCommon.IsMusicStoreAvaiable || (!("MusicStore".Equals(node.Name)) && (!("MusicStoreDownloading".Equals(node.Name)))))
                        {
                            localizedText = row["Text"] as string;
                            if (string.IsNullOrEmpty(localizedText))
                            {
                                localizedText = AppCommon.GetLocalizationTextByNodName(node.Name);
                            }
                            node.Text = localizedText;
                            TreeNodeData TND = new TreeNodeData();
                            TND.type = TreeNodeType.Function;
                            TND.Text = localizedText;
                            TND.NodName = row["NodName"] as string;
                            TND.Parent = row["Parent"] as string;
                            TND.ChildPanel = row["ChildPanel"] as string;
                            TND.Highlight = row["Highlight"] as string;

                            try
                            {
                                if (!string.IsNullOrEmpty(row["AllowedClicked"].ToString()))
                                {
                                    TND.AllowedClicked = bool.Parse(row["AllowedClicked"].ToString());
                                }
                                else
                                {
                                    TND.AllowedClicked = true;
                                }
                            }
                            catch
                            {
                                TND.AllowedClicked = true;
                            }
                            try
                            {
                                // Each flagged function row replaces the selection recorded so
                                // far.
                                if (!string.IsNullOrEmpty(row["SelectedNode"].ToString()))
                                {
                                    TND.SelectedNode = bool.Parse(row["SelectedNode"].ToString());
                                }
                                else
                                {
                                    TND.SelectedNode = false;
                                }
                            }
                            catch
                            {
                                TND.SelectedNode = true;
                            }
                            if (TND.SelectedNode)
                            {
                                SelectedNode = node;
                            }
                            node.Tag = TND;
                            parNode.Nodes.Add(node);
                            SetupChildNodesByParentNode(node);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each play-list entry becomes one child node whose Tag is the PlayListItem itself rather
        /// than a TreeNodeData, so code reading Tag must handle both types. Errors from the
        /// play-list manager are swallowed, leaving the nodes added so far.
        /// </summary>
        private void LoadPlayList(TreeNode parentNode)
        {
            try
            {
                if (parentNode != null)
                {
                    TreeNode node = null;
                    
                    foreach (PlayListItem item in PlayListManager.GetInstance().GetPlayListEntry())
                    {
                        node = new TreeNode(item.PlayListName);
                        // Name keeps the play-list name even when the caption below is replaced.
                        node.Name = item.PlayListName;
                        node.Tag = item;
                        parentNode.Nodes.Add(node);

                        // The entry with index -1 is shown with the localized recently-played
                        // caption instead of its stored name.
                        if (item.PlayListIndex == -1)
                        {
                            node.Text = LocalizationWrapper.GetLocalizationText("MYMUSIC_RECENTLY_PLAYED");
                        }
                    }
                }
            }
            catch { }
        }
    }
}
