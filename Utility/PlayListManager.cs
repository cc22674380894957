/*
 * Keeps playlists in an XML file at Constants.strMusicLibraryFullPath. The MusicLibrary root holds
 * one element per playlist with PlayListName and PlayListIndex attributes, and each playlist holds
 * MusicItem elements with MusicName, FullPath, Title, Artist, Album, Time and Genre attributes.
 * GetInstance must run first, because it loads the file into a static XmlDocument that every other
 * method reads; the document is shared by all callers and is reloaded from disk on each
 * GetInstance call. Every method that changes the document saves the whole file, and most methods
 * find a playlist by its name and its index together, both compared as strings.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Threading;
using System.Xml;

#endregion

namespace urDrive.Utility
{
    public class PlayListManager
    {
        #region Variable Signleton
        /// <summary>
        /// The manager has no instance fields; all state lives in the static xmlDoc.
        /// </summary>
        static PlayListManager _playListManager;

        static XmlDocument xmlDoc;

        #endregion

        #region Get Instance

        /// <summary>
        /// Get play list manager instance.
        /// </summary>
        /// <returns></returns>
        public static PlayListManager GetInstance()
        {
            Mutex mu = new Mutex();

            mu.WaitOne();

            if (_playListManager == null)
            {
                _playListManager = new PlayListManager();
            }

            // The document is replaced on every call, not only the first, so an instance obtained
            // earlier now works on the fresh load. A missing or malformed file makes Load throw,
            // and this method does not catch it.
            xmlDoc = new XmlDocument();
            xmlDoc.Load(Constants.strMusicLibraryFullPath.Trim());

            mu.Close();

            return _playListManager;
        }

        #endregion

        #region Get Play List Collection
        public List<PlayListItem> GetPlayListEntry()
        {
            // "/MusicLibrary" is an absolute path, so the root element must be named MusicLibrary;
            // otherwise the lookup returns null and the foreach below throws.
            XmlNode xmlNode = xmlDoc.DocumentElement.SelectSingleNode("/MusicLibrary");
            PlayListItem item = null;

            List<PlayListItem> Li = new List<PlayListItem>();

            // Every child of the root becomes a PlayListItem in file order, including the playlist
            // with index -1.
            foreach (XmlNode node in xmlNode)
            {
                item = new PlayListItem();

                item.PlayListName = node.Attributes["PlayListName"] == null ? string.Empty : node.Attributes["PlayListName"].Value;
                // A missing index defaults to 1, but text that is not a number makes
                // Convert.ToInt32 throw, and this method does not catch it.
                item.PlayListIndex = node.Attributes["PlayListIndex"] == null ? 1 : Convert.ToInt32(node.Attributes["PlayListIndex"].Value);

                Li.Add(item);

            }

            return Li;
        }
        #endregion

        #region Get Music Collection From Play List
        /// <summary>
        /// Collects the songs of the playlist that matches both name and index. Each attribute is
        /// read in its own try, so a missing one leaves that field at its MusicItem default instead
        /// of dropping the song. Any other failure ends the search and returns the songs gathered
        /// so far.
        /// </summary>
        public List<MusicItem> GetMusicEntryFromPlayList(PlayListItem Item)
        {
            List<MusicItem> Li = new List<MusicItem>();
            try
            {
                XmlNode xmlNode = xmlDoc.DocumentElement.SelectSingleNode("/MusicLibrary");

                foreach (XmlNode node in xmlNode)
                {
                    // A playlist element without PlayListName throws here, and the outer catch
                    // turns that into an early return.
                    if (node.Attributes["PlayListName"].Value == Item.PlayListName)
                    {
                        if (node.Attributes["PlayListIndex"].Value == Item.PlayListIndex.ToString())
                        {
                            foreach (XmlNode musicNode in node.ChildNodes)
                            {

                                MusicItem item = new MusicItem();
                                try
                                {
                                    item.MusicName = musicNode.Attributes["MusicName"].Value;
                                }

                                catch { }

                                try
                                {
                                    item.FullPath = musicNode.Attributes["FullPath"].Value;
                                }
                                catch { }
                                try
                                {
                                    item.Title = musicNode.Attributes["Title"].Value;
                                }
                                catch { }
                                try
                                {
                                    item.Artist = musicNode.Attributes["Artist"].Value;
                                }
                                catch { }
                                try
                                {
                                    item.Album = musicNode.Attributes["Album"].Value;
                                }
                                catch { }

                                try
                                {
                                    item.Time = musicNode.Attributes["Time"].Value;
                                }
                                catch { }
                                try
                                {
                                    item.Genre = musicNode.Attributes["Genre"].Value;
                                }
                                catch { }

                                Li.Add(item);
                            }

                        }
                    }
                }
            }
            catch
            {

            }
            return Li;
        }
        #endregion

        #region Add Play List
        /// <summary>
        /// Appends without checking for an existing playlist with the same name and index, so
        /// duplicates are possible. The new element stays in the in-memory document even when the
        /// save fails and false is returned.
        /// </summary>
        public bool AddPlayList(PlayListItem Item)
        {
            XmlNode xmlNode = xmlDoc.DocumentElement.SelectSingleNode("/MusicLibrary");

            XmlElement Element = xmlDoc.CreateElement("PlayListItem");

            // The index comes from the caller; GetMaxPlayListIndex returns one more than the
            // largest stored index.
            Element.SetAttribute("PlayListIndex", Item.PlayListIndex.ToString());
            Element.SetAttribute("PlayListName", Item.PlayListName);

            xmlNode.AppendChild(Element);

            try
            {
                xmlDoc.Save(Constants.strMusicLibraryFullPath.Trim());
            }
            catch
            {
                return false;

            }

            return true;
        }
        #endregion

        #region Rename Play List
        /// <summary>
        /// Renames every playlist that matches both name and index, and returns true whenever the
        /// save succeeds, even if nothing matched. The new name is not checked against existing
        /// ones.
        /// </summary>
        public bool RenamePlayList(PlayListItem Item, string NewName)
        {
            XmlNode xmlNode = xmlDoc.DocumentElement.SelectSingleNode("/MusicLibrary");

            foreach (XmlNode node in xmlNode)
            {
                if (node.Attributes["PlayListName"].Value == Item.PlayListName)
                {
                    if (node.Attributes["PlayListIndex"].Value == Item.PlayListIndex.ToString())
                    {
                        node.Attributes["PlayListName"].Value = NewName;
                    }
                }
            }

            try
            {
                xmlDoc.Save(Constants.strMusicLibraryFullPath.Trim());
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region Delete Play List
        /// <summary>
        /// Returns true whenever the save succeeds, whether or not a playlist was found to remove.
        /// </summary>
        public bool DeletePlayList(PlayListItem Item)
        {
            XmlNode xmlNode = xmlDoc.DocumentElement.SelectSingleNode("/MusicLibrary");

            foreach (XmlNode node in xmlNode)
            {

                if (node.Attributes["PlayListName"].Value == Item.PlayListName)
                {
                    if (node.Attributes["PlayListIndex"].Value == Item.PlayListIndex.ToString())
                    {
                        node.ParentNode.RemoveChild(node);
                    }
                }
            }

            try
            {
                xmlDoc.Save(Constants.strMusicLibraryFullPath.Trim());

                return true;
            }
            catch
            {
                return false;
            }


        }
        #endregion

        #region Add Music In Play List With Redraw Event
        /// <summary>
        /// Adds a new MusicItem element at the end of each matching playlist without checking
        /// whether the same FullPath is already there, so the same song can appear twice.
        /// </summary>
        public bool AddMusicInPlayList(PlayListItem playlistitem, MusicItem musicitem)
        {
            XmlNode topNode = xmlDoc.DocumentElement.SelectSingleNode("/MusicLibrary");
            foreach (XmlNode node in topNode)
            {
                if (node.Attributes["PlayListName"].Value == playlistitem.PlayListName)
                {
                    if (node.Attributes["PlayListIndex"].Value == playlistitem.PlayListIndex.ToString())
                    {
                        XmlElement Element = xmlDoc.CreateElement("MusicItem");

                        Element.SetAttribute("MusicName", musicitem.MusicName);
                        Element.SetAttribute("FullPath", musicitem.FullPath);
                        Element.SetAttribute("Title", musicitem.Title);
                        Element.SetAttribute("Artist", musicitem.Artist);
                        Element.SetAttribute("Album", musicitem.Album);
                        Element.SetAttribute("Time", musicitem.Time);
                        Element.SetAttribute("Genre", musicitem.Genre);

                        node.AppendChild(Element);
                    }
                }
            }

            try
            {

                xmlDoc.Save(Constants.strMusicLibraryFullPath.Trim());

                return true;
            }
            catch
            {
                return false;

            }
        }


        /// <summary>
        /// Keeps the playlist whose index is -1 in most-recent-first order: a song already in it
        /// moves to the front, and a new song is inserted at the front.
        /// </summary>
        public void AddMusicToRecentPlaylist(MusicItem musicItem)
        {
            XmlNode musicLibraryNode = xmlDoc.DocumentElement.SelectSingleNode("/MusicLibrary");

            if (musicLibraryNode != null)
            {
                foreach (XmlNode node in musicLibraryNode)
                {
                    // Only the index is compared here, not the name.
                    if (node.Attributes["PlayListIndex"].Value == "-1")
                    {

                        // Apostrophes are removed so the path cannot end the single-quoted XPath
                        // literal. A stored path that itself contains one then never matches, and
                        // that song is added again as a new entry.
                        string xPath = string.Format("MusicItem[@FullPath='{0}']", musicItem.FullPath.Replace("'", ""));
                        XmlNode existMusicNode = node.SelectSingleNode(xPath);
                        if ((existMusicNode != null) && (existMusicNode.ParentNode.Attributes["PlayListIndex"].Value == "-1"))
                        {
                            // Collects every other song in order and keeps the matching one aside,
                            // then clears the playlist and appends the match followed by the rest.
                            // For example, songs A, B, C with B played become B, A, C. If several
                            // entries share the path, only the last one seen is put back.
                            List<XmlNode> ContentNodeList = new List<XmlNode>();

                            XmlNode SelectedConNode = null;

                            foreach (XmlNode conNode in node)
                            {
                                if (conNode.Attributes["FullPath"].Value != existMusicNode.Attributes["FullPath"].Value)
                                {
                                    ContentNodeList.Add(conNode);
                                }
                                else
                                {
                                    SelectedConNode = conNode;

                                }
                            }

                            // Clearing InnerXml detaches the children, but the nodes held in
                            // ContentNodeList and SelectedConNode stay usable and are appended
                            // back.
                            node.InnerXml = string.Empty;

                            node.AppendChild(SelectedConNode);

                            foreach (XmlNode conNode in ContentNodeList)
                            {
                                node.AppendChild(conNode);

                            }

                        }
                        else
                        {
                            XmlElement Element = xmlDoc.CreateElement("MusicItem");

                            Element.SetAttribute("MusicName", musicItem.MusicName);
                            Element.SetAttribute("FullPath", musicItem.FullPath);
                            Element.SetAttribute("Title", musicItem.Title);
                            Element.SetAttribute("Artist", musicItem.Artist);
                            Element.SetAttribute("Album", musicItem.Album);
                            Element.SetAttribute("Time", musicItem.Time);
                            Element.SetAttribute("Genre", musicItem.Genre);

                            // Once the list holds 15 or more songs, one is dropped from the end
                            // for each song added, so it stops growing. For example, 15 songs
                            // become 14 after RemoveChild and 15 again after the insert. Below 15
                            // the list grows by one.
                            if (node.ChildNodes.Count >= 15)
                            {
                                node.RemoveChild(node.LastChild);
                                node.InsertBefore(Element, node.FirstChild);
                            }
                            node.InsertBefore(Element, node.FirstChild);

                        }




                    }
                }
            }

            // Save failures are ignored, and the method returns nothing to report them.
            try
            {
                xmlDoc.Save(Constants.strMusicLibraryFullPath.Trim());
            }
            catch { }
        }


        /// <summary>
        /// Finds the first song in the matching playlist whose MusicName is exactly equal and whose
        /// FullPath is equal ignoring case, overwrites all seven attributes, then stops searching
        /// every playlist. Since the match already requires equal MusicName and FullPath, writing
        /// them back changes at most the letter case of FullPath. The file is saved even when
        /// nothing matched, and save errors are ignored.
        /// </summary>
        public void UpdateMusicInPlayList(PlayListItem playlistitem, MusicItem musicitem)
        {
            XmlNode topNode = xmlDoc.DocumentElement.SelectSingleNode("/MusicLibrary");
            bool found = false;
            foreach (XmlNode node in topNode)
            {

                if (node.Attributes["PlayListName"].Value == playlistitem.PlayListName)
                {
                    if (node.Attributes["PlayListIndex"].Value == playlistitem.PlayListIndex.ToString())
                    {
                        string musicname = string.Empty;
                        string fullpath = string.Empty;

                        foreach (XmlNode musicnode in node.ChildNodes)
                        {
                            musicname = musicnode.Attributes["MusicName"].Value;
                            fullpath = musicnode.Attributes["FullPath"].Value;
                            if (musicname == musicitem.MusicName && fullpath.ToLower() == musicitem.FullPath.ToLower())
                            {
                                musicnode.Attributes["MusicName"].Value = musicitem.MusicName;
                                musicnode.Attributes["FullPath"].Value = musicitem.FullPath;
                                musicnode.Attributes["Title"].Value = musicitem.Title;
                                musicnode.Attributes["Artist"].Value = musicitem.Artist;
                                musicnode.Attributes["Album"].Value = musicitem.Album;
                                musicnode.Attributes["Time"].Value = musicitem.Time;
                                musicnode.Attributes["Genre"].Value = musicitem.Genre;

                                found = true;
                                break;


                            }
                        }

                    }
                }

                if (found)
                    break;

            }

            {
                try
                {
                    xmlDoc.Save(Constants.strMusicLibraryFullPath.Trim());
                }
                catch
                {

                }
            }
        }

        #endregion

        #region Delete Music From Play List
        /// <summary>
        /// Removes only the first song whose FullPath matches ignoring case. Breaking right after
        /// RemoveChild also stops the loop over ChildNodes, which has just changed. Returns true
        /// whenever the save succeeds, whether or not a song was found.
        /// </summary>
        public bool DeleteMusicFromPlayList(PlayListItem playlistitem, MusicItem item)
        {
            XmlNode xmlNode = xmlDoc.DocumentElement.SelectSingleNode("/MusicLibrary");

            foreach (XmlNode node in xmlNode)
            {
                if (node.Attributes["PlayListName"].Value == playlistitem.PlayListName)
                {
                    if (node.Attributes["PlayListIndex"].Value == playlistitem.PlayListIndex.ToString())
                    {
                        foreach (XmlNode ch in node.ChildNodes)
                        {

                            string path = ch.Attributes["FullPath"].Value;

                            if (path.ToLower().Equals(item.FullPath.ToLower()))
                            {
                                node.RemoveChild(ch);

                                break;
                            }
                        }
                    }
                }
            }

            try
            {
                xmlDoc.Save(Constants.strMusicLibraryFullPath.Trim());

                return true;


            }
            catch
            {
                return false;

            }
        }

        #endregion

        #region Check if item exist in playlist
        /// <summary>
        /// Returns the entries of ht whose value, as text, equals ignoring case the FullPath of
        /// some song in the matching playlist, keeping their original keys. For example, ht {1:
        /// "Pop\A.mp3", 2: "Pop\B.mp3"} checked against a playlist holding "pop\a.MP3" gives {1:
        /// "Pop\A.mp3"}.
        /// </summary>
        public Hashtable ExistingMusicFromPlaylist(PlayListItem allPlayListItem, Hashtable ht)
        {
            Hashtable htResult = new Hashtable();
            XmlNode xmlNode = xmlDoc.DocumentElement.SelectSingleNode("/MusicLibrary");

            foreach (XmlNode node in xmlNode)
            {
                if (node.Attributes["PlayListName"].Value == allPlayListItem.PlayListName)
                {
                    if (node.Attributes["PlayListIndex"].Value == allPlayListItem.PlayListIndex.ToString())
                    {
                        foreach (DictionaryEntry entry in ht)
                        {
                            foreach (XmlNode child in node.ChildNodes)
                            {
                                string path = child.Attributes["FullPath"].Value;

                                if (path.ToLower().Equals(entry.Value.ToString().ToLower()))
                                {
                                    try
                                    {
                                        // When a playlist lists the same path twice, the second
                                        // Add for that key throws ArgumentException, which is
                                        // swallowed so the entry appears once.
                                        htResult.Add(entry.Key, entry.Value);
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                }
            }

            return htResult;
        }
        #endregion

        /// <summary>
        /// Builds a MusicItem for a song given by its full path. The result always carries the
        /// shortened FullPath; the other fields and Cover are set only when a matching song is
        /// found, and otherwise stay at their defaults.
        /// </summary>
        public MusicItem GetMusicInstanceFromPlayList(PlayListItem playlistitem, string strOriFullPath)
        {
            MusicItem item = new MusicItem();

            // Drops as many leading characters as the music folder path has, without checking that
            // they are that folder, then trims. Stored FullPath values are compared against this
            // shorter form. For example, with the 9-character prefix "D:\Music\",
            // "D:\Music\pop\a.mp3" becomes "pop\a.mp3". A path shorter than the prefix throws
            // ArgumentOutOfRangeException.
            strOriFullPath = strOriFullPath.Substring(Constants.strurDriveMyMusicFullPath.Length).Trim();

            item.FullPath = strOriFullPath;

            XmlNode topNode = xmlDoc.DocumentElement.SelectSingleNode("/MusicLibrary");
            foreach (XmlNode node in topNode)
            {
                if (node.Attributes["PlayListName"].Value == playlistitem.PlayListName)
                {
                    if (node.Attributes["PlayListIndex"].Value == playlistitem.PlayListIndex.ToString())
                    {
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            string fullpath = childNode.Attributes["FullPath"].Value;

                            if (fullpath.ToLower().Equals(strOriFullPath.ToLower()))
                            {
                                item.Title = childNode.Attributes["Title"].Value;
                                item.Artist = childNode.Attributes["Artist"].Value;
                                item.Time = childNode.Attributes["Time"].Value;
                                item.Genre = childNode.Attributes["Genre"].Value;
                                item.Album = childNode.Attributes["Album"].Value;
                                item.MusicName = childNode.Attributes["MusicName"].Value;
                                item.Cover = Properties.Resources.musicCover;
                                break;

                            }

                        }

                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Suggests FileName plus a number one above the largest numeric suffix among playlist
        /// names that start with FileName, ignoring case, with 1 as the smallest. For example, with
        /// FileName "New Playlist" and existing "New Playlist", "New Playlist2" and "New
        /// Playlist5", the suffixes "", "2" and "5" give 0, 2 and 5, then 1, 3 and 6, so the result
        /// is "New Playlist6". With no match the result is "New Playlist1".
        /// </summary>
        public string GetLastNameInPlayList(string FileName)
        {

            XmlNode xmlNode = xmlDoc.DocumentElement.SelectSingleNode("/MusicLibrary");

            List<string> PlayNames = new List<string>();

            int Max = 1;
            foreach (XmlNode node in xmlNode)
            {
                if (node.Attributes["PlayListName"].Value.ToString().ToLower().StartsWith(FileName.ToLower()))
                {
                    string PlayName = node.Attributes["PlayListName"].Value.ToString();
                    if (!string.IsNullOrEmpty(PlayName))
                    {
                        // A suffix that is empty or not a number, such as "s", fails to parse and
                        // counts as 0, which adds only 1 to the candidates.
                        string strLast = PlayName.Substring(FileName.Length, PlayName.Length - FileName.Length);
                        int Cur = 0;

                        try
                        {
                            Cur = Convert.ToInt32(strLast);
                        }
                        catch
                        { }

                        Cur = Cur + 1;
                        if (Cur > Max)
                        {
                            Max = Cur;
                        }
                    }
                }
            }

            return FileName + Max.ToString();
        }

        /// <summary>
        /// Returns one more than the largest PlayListIndex, or 0 when there are no playlists or
        /// only the -1 one. For example, indexes -1, 1 and 3 give Cur values 0, 2 and 4, so the
        /// result is 4.
        /// </summary>
        public int GetMaxPlayListIndex()
        {

            XmlNode xmlNode = xmlDoc.DocumentElement.SelectSingleNode("/MusicLibrary");

            List<string> indexes = new List<string>();

            int Cur = 0;
            int Max = 0;
            foreach (XmlNode node in xmlNode)
            {
                try
                {
                    Cur = Convert.ToInt32(node.Attributes["PlayListIndex"].Value.ToString());
                }
                catch { }
                Cur = Cur + 1;
                if (Cur > Max)
                {
                    Max = Cur;
                }
            }

            return Max;
        }


    }
}
