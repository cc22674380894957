using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary;
using Xunit;

namespace urDrive.Tests
{
    /// <summary>
    /// Shows controls on a form and hands them window messages, as the toolkit does for mouse
    /// and keys.
    /// </summary>
    public static class Ui
    {
        public const int WM_ACTIVATE = 0x0006, WM_KEYDOWN = 0x0100, WM_KEYUP = 0x0101, WM_CHAR = 0x0102;
        public const int WM_MOUSEMOVE = 0x0200, WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202, WM_RBUTTONDOWN = 0x0204, WM_RBUTTONUP = 0x0205;
        public const int MK_LBUTTON = 1, MK_RBUTTON = 2;
        static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// A form on the tests' thread, as the program's window is on its own. While it is there,
        /// the workers of its lists end on this thread, as under Application.Run (xunit's context
        /// would wait for a worker that a failed test left waiting for this thread). Its lists leave
        /// their sources before it goes.
        /// </summary>
        public class TestForm : Form
        {
            readonly System.Threading.SynchronizationContext xunitContext = System.Threading.SynchronizationContext.Current;

            public TestForm()
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing) LeaveSources(this);
                base.Dispose(disposing);
                if (disposing) System.Threading.SynchronizationContext.SetSynchronizationContext(xunitContext);
            }
        }

        /// <summary>
        /// The lists under the controls leave their sources, and the changes already under way reach
        /// them, before the controls go: a worker's change sent to a list already gone would wait for
        /// good (the program's lists go only with its process).
        /// </summary>
        public static void LeaveSources(params Control[] parents)
        {
            foreach (UListViewPanel panel in Lists(parents).Where(p => p.GetViewSource() != null))
            {
                panel.GetViewSource().PropertyChanged -= (PropertyChangedEventHandler)Delegate.CreateDelegate(
                    typeof(PropertyChangedEventHandler), panel, "OnViewSourceCollectionChanged");
            }
            TestDrive.WaitFor(() => false, 300);
        }

        static IEnumerable<UListViewPanel> Lists(IEnumerable<Control> controls)
        {
            return controls.SelectMany(c => c is UListViewPanel ? new[] { (UListViewPanel)c } : Lists(c.Controls.Cast<Control>()));
        }

        public static Form Show(Size size, params Control[] controls)
        {
            Form form = new TestForm { ClientSize = size };
            form.Controls.AddRange(controls);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static void Send(Control c, int msg, int wParam, Point p)
        {
            wndProc.Invoke(c, new object[] { Message.Create(c.Handle, msg, (IntPtr)wParam, (IntPtr)((p.Y << 16) | (p.X & 0xffff))) });
            Application.DoEvents();
        }

        public static void Click(Control c, Point p)
        {
            Send(c, WM_LBUTTONDOWN, MK_LBUTTON, p);
            Send(c, WM_LBUTTONUP, 0, p);
        }

        public static void Drag(Control c, Point from, Point to)
        {
            Send(c, WM_LBUTTONDOWN, MK_LBUTTON, from);
            Send(c, WM_MOUSEMOVE, MK_LBUTTON, to);
            Send(c, WM_LBUTTONUP, 0, to);
        }

        public static void Key(Control c, int msg, Keys key)
        {
            Send(c, msg, (int)key, Point.Empty);
        }
    }

    public class ListViewTests
    {
        static DataItemBase File(string name, long size)
        {
            DataItemBase item = new DataItemBase();
            item.SetProperty((int)ViewItemColumnKey.Name, name);
            item.SetProperty((int)ViewItemColumnKey.Str_ThumbnailsViewPrimaryProperty, name);
            item.SetProperty((int)ViewItemColumnKey.Size, size);
            item.SetProperty((int)ViewItemColumnKey.Str_FullPath, "/photos/" + name);
            return item;
        }

        /// <summary>
        /// A list of five files with a Name and a Size column, sorted by name, as a library screen
        /// builds it.
        /// </summary>
        static UListView NewList(out ViewSourceBase view)
        {
            UListView list = new UListView { Size = new Size(600, 400) };
            list.Init(AppCommon.mAppLevelMessenger);
            list.ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor("Name", 200, (int)ViewItemColumnKey.Name));
            list.ExtendedProperties.ColumnDescriptors.Add(new UListViewColumnDescriptor("Size", 100, (int)ViewItemColumnKey.Size));
            ViewItemBaseComparer comparer = new ViewItemBaseComparer(new List<int>(), (int)ViewItemColumnKey.Name);
            view = new ViewSourceBase();
            view.Init(comparer);
            list.ViewSource = view;
            list.ViewItemComparer = comparer;
            string[] names = { "dogs.jpg", "alps.jpg", "eve.bmp", "beach.jpg", "city.png" };
            long[] sizes = { 400, 300, 100, 500, 200 };
            for (int i = 0; i < names.Length; i++)
            {
                view.Add(new ViewItemBase(File(names[i], sizes[i])));
            }
            return list;
        }

        static string[] Names(IEnumerable<ViewItemBase> items)
        {
            return items.Select(i => i.GetProperty((int)ViewItemColumnKey.Name)).ToArray();
        }

        static Point Middle(ViewItemBase item)
        {
            return new Point(item.Left + 40, (item.Top + item.Bottom) / 2);
        }

        [Fact]
        public void AColumnClickSortsTheListByItAndASecondClickFlipsIt()
        {
            ViewSourceBase view;
            UListView list = NewList(out view);
            using (Form form = Ui.Show(new Size(600, 400), list))
            {
                UListViewPanel panel = list.GetUListViewPanel();
                Assert.Equal(new[] { "alps.jpg", "beach.jpg", "city.png", "dogs.jpg", "eve.bmp" }, Names(view.GetAllItems()));

                // The Size header starts where the 200 pixel Name column ends.
                Ui.Click(panel, new Point(250, 8));
                Assert.Equal(new[] { "eve.bmp", "city.png", "alps.jpg", "dogs.jpg", "beach.jpg" }, Names(view.GetAllItems()));

                Ui.Click(panel, new Point(250, 8));
                Assert.Equal(new[] { "beach.jpg", "dogs.jpg", "alps.jpg", "city.png", "eve.bmp" }, Names(view.GetAllItems()));
                Assert.Same(list.ViewItemComparer, view.GetViewItemComparer());
            }
        }

        [Fact]
        public void AScrolledHeaderSortsByTheColumnUnderTheClickAndASortKeepsItsItems()
        {
            ViewSourceBase view;
            UListView list = NewList(out view);
            list.Size = new Size(250, 400);
            using (Form form = Ui.Show(new Size(250, 400), list))
            {
                UListViewPanel panel = list.GetUListViewPanel();
                // Scrolled 50 pixels right, the Size header (200 to 300) starts at 150 on screen.
                list.ExtendedProperties.LeftLogicalPixel = 50;
                Ui.Click(panel, new Point(180, 8));
                Assert.Equal(new[] { "eve.bmp", "city.png", "alps.jpg", "dogs.jpg", "beach.jpg" }, Names(view.GetAllItems()));

                // Sorted by size, a second Alps that differs only in case is held beside the first;
                // by name the two compare equal, so only one of them can stay.
                view.Add(new ViewItemBase(File("Alps.jpg", 301)));
                Assert.Equal(6, view.GetAllItems().Count);
                Record.Exception(() => Ui.Click(panel, new Point(50, 8)));
                Assert.Equal(new[] { "alps.jpg", "beach.jpg", "city.png", "dogs.jpg", "eve.bmp" }, Names(view.GetAllItems()));
            }
        }

        [Fact]
        public void AClickSelectsOneItemAndALassoSelectsTheItemsItCrosses()
        {
            ViewSourceBase view;
            UListView list = NewList(out view);
            using (Form form = Ui.Show(new Size(600, 400), list))
            {
                UListViewPanel panel = list.GetUListViewPanel();
                List<ViewItemBase> items = view.GetAllItems();

                Ui.Click(panel, Middle(items[1]));
                Assert.Equal(new[] { "beach.jpg" }, Names(list.SelectedItems));
                Ui.Click(panel, Middle(items[3]));
                Assert.Equal(new[] { "dogs.jpg" }, Names(list.SelectedItems));

                // From the empty space under the list up into the fourth row.
                Ui.Drag(panel, new Point(300, items[4].Bottom + 40), Middle(items[3]));
                Assert.Equal(new[] { "dogs.jpg", "eve.bmp" }, Names(list.SelectedItems));
            }
        }

        [Fact]
        public void TheThumbnailsViewLaysTheItemsOutInRows()
        {
            ViewSourceBase view;
            UListView list = NewList(out view);
            list.DisplayMode = UListViewDisplayMode.Thumbnails;
            using (Form form = Ui.Show(new Size(600, 400), list))
            {
                list.GetUListViewPanel().RenderItems();
                List<ViewItemBase> items = view.GetAllItems();
                int width = list.ThumbnailsViewItemWidth, height = list.ThumbnailsViewItemHeight;
                int perRow = list.GetUListViewPanel().Width / width;

                Assert.True(perRow >= 2 && perRow < items.Count);
                for (int i = 0; i < items.Count; i++)
                {
                    Assert.Equal(new Point((i % perRow) * width, (i / perRow) * height), new Point(items[i].Left, items[i].Top));
                    Assert.Equal(items[i].Left + (width - list.ThumbnailsViewImageWidth) / 2, items[i].ImageLeft);
                }
            }
        }

        /// <summary>
        /// The media cache adds the items from a thread of its own; the bar it shows is made on the
        /// window's thread, which can then scroll the list.
        /// </summary>
        [Fact]
        public void AListThatAnotherThreadGrowsPastAPageShowsItsBarAndScrolls()
        {
            ViewSourceBase view;
            UListView list = NewList(out view);
            using (Form form = Ui.Show(new Size(600, 400), list))
            {
                System.Threading.Thread cache = new System.Threading.Thread(() =>
                {
                    for (int i = 0; i < 40; i++) view.Add(new ViewItemBase(File("more" + i + ".jpg", i)));
                });
                cache.Start();
                Assert.True(TestDrive.WaitFor(() => !cache.IsAlive));
                UListViewPanel panel = list.GetUListViewPanel();
                Assert.True(panel._externalVScrollBar.Visible);
                Assert.False(panel._externalVScrollBar.InvokeRequired);
                Ui.Send(panel, 0x020A, -120 << 16, new Point(10, 10));
                Assert.True(panel._externalVScrollBar.Value > 0);
            }
        }
    }

    [Collection("Media drive")]
    public class FolderTreeTests
    {
        static string Photos { get { return Path.GetFullPath(Constants.strurDriveMyPhotoFullPath); } }

        /// <summary>
        /// The photo library's tree: its album node, watched on disk.
        /// </summary>
        static UTreeView NewTree(out TreeNode albums)
        {
            UTreeView tree = new UTreeView { Size = new Size(240, 320) };
            UdTreeView view = tree.GetTreeView();
            view.Nodes.Clear();
            albums = new TreeNode("Albums") { Name = "PhotoAlbumns" };
            albums.Tag = new TreeNodeData { NodName = "PhotoAlbumns", ChildPanel = "Photos" };
            view.Nodes.Add(albums);
            tree.CurrentAppPanel = AppPanel.MyPhoto;
            view.StartFileWatcher();
            return tree;
        }

        static string[] Texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        /// <summary>
        /// Renames the node as the user does (F2, the new name, Enter). A message box shown
        /// meanwhile is closed and fails the rename.
        /// </summary>
        static void Rename(UdTreeView view, TreeNode node, string name)
        {
            List<string> messages = new List<string>();
            Timer closer = DialogCloser(messages);
            UdTreeNodeLabel editor = OpenNameBox(view, node);
            editor.Text = name;
            Ui.Key(editor, Ui.WM_KEYDOWN, Keys.Enter);
            closer.Stop();
            Assert.Empty(messages);
        }

        /// <summary>
        /// Opens the node's name box as the user does (F2), once the folder has stood a moment as a
        /// user's has: Mono's watcher may report the rename of a folder made just before as a
        /// deletion and a creation, and the tree, which renames its node itself, would list it twice.
        /// </summary>
        static UdTreeNodeLabel OpenNameBox(UdTreeView view, TreeNode node)
        {
            TestDrive.WaitFor(() => false, 2500);
            view.SelectedNode = node;
            Ui.Key(view, Ui.WM_KEYUP, Keys.F2);
            UdTreeNodeLabel editor = view.Controls.OfType<UdTreeNodeLabel>().Single();
            Assert.True(editor.Visible);
            return editor;
        }

        /// <summary>
        /// Closes each message box shown while it runs, as OK does, and keeps its text.
        /// </summary>
        static Timer DialogCloser(List<string> messages)
        {
            Timer closer = new Timer { Interval = 300 };
            closer.Tick += (s, e) =>
            {
                foreach (UdDialogBase dialog in Application.OpenForms.OfType<UdDialogBase>().ToList())
                {
                    messages.Add(string.Join(" ", dialog.Controls.OfType<Label>().Select(l => l.Text)));
                    dialog.Close();
                }
            };
            closer.Start();
            return closer;
        }

        static void Cleaning(Action action, params string[] folders)
        {
            try
            {
                action();
            }
            finally
            {
                foreach (string folder in folders)
                {
                    if (Directory.Exists(Path.Combine(Photos, folder))) Directory.Delete(Path.Combine(Photos, folder), true);
                }
            }
        }

        [Fact]
        public void TheTreeListsTheNewSubfoldersAndRenamesOneOnDisk()
        {
            Cleaning(() =>
            {
                TreeNode albums;
                UTreeView tree = NewTree(out albums);
                using (Form form = Ui.Show(new Size(240, 320), tree))
                {
                    Directory.CreateDirectory(Path.Combine(Photos, "Summer"));
                    Directory.CreateDirectory(Path.Combine(Photos, "Autumn"));
                    Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return albums.Nodes.Count == 2; }));
                    Assert.Equal(new[] { "Autumn", "Summer" }, Texts(albums.Nodes));

                    Rename(tree.GetTreeView(), albums.Nodes[1], "Winter");

                    Assert.True(Directory.Exists(Path.Combine(Photos, "Winter")));
                    Assert.False(Directory.Exists(Path.Combine(Photos, "Summer")));
                    Assert.Equal(new[] { "Autumn", "Winter" }, Texts(albums.Nodes));

                    // Each paint hands the tree's overlay a new picture and frees the old one.
                    UdTreeView view = tree.GetTreeView();
                    PictureBox overlay = view.Controls.OfType<PictureBox>().Single(p => p.Dock == DockStyle.Fill);
                    view.Refresh();
                    Image painted = overlay.Image;
                    view.Refresh();
                    Assert.NotSame(painted, overlay.Image);
                    Assert.Throws<ArgumentException>(() => painted.Width);
                }
            }, "Summer", "Autumn", "Winter");
        }

        /// <summary>
        /// The sort after a new folder moved the selection off the folders beside it: to none for
        /// the last album, to the next node for a subfolder.
        /// </summary>
        [Fact]
        public void AFolderMadeBesideTheSelectedOneKeepsTheSelection()
        {
            Cleaning(() =>
            {
                TreeNode albums;
                UTreeView tree = NewTree(out albums);
                UdTreeView view = tree.GetTreeView();
                using (Form form = Ui.Show(new Size(240, 320), tree))
                {
                    foreach (string name in new[] { "Beach", "Holiday", "Zoo" })
                    {
                        Directory.CreateDirectory(Path.Combine(Photos, name));
                    }
                    Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return albums.Nodes.Count == 3; }));
                    TreeNode holiday = albums.Nodes.Find("Holiday", false)[0];
                    Directory.CreateDirectory(Path.Combine(Photos, "Holiday", "Day 2"));
                    Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return holiday.Nodes.Count == 1; }));

                    TreeNode beach = albums.Nodes.Find("Beach", false)[0], dayTwo = holiday.Nodes[0];
                    view.SelectedNode = beach;
                    Directory.CreateDirectory(Path.Combine(Photos, "City"));
                    Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return albums.Nodes.Count == 4; }));
                    Assert.Same(beach, view.SelectedNode);

                    holiday.Expand();
                    view.SelectedNode = dayTwo;
                    Directory.CreateDirectory(Path.Combine(Photos, "Holiday", "Day 1"));
                    Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return holiday.Nodes.Count == 2; }));
                    Assert.Same(dayTwo, view.SelectedNode);
                }
            }, "Beach", "Holiday", "Zoo", "City");
        }

        /// <summary>
        /// A refused character's message, once answered, leaves the name box open with the focus:
        /// the window's activation keeps the edit going, and a click on another node ends it on
        /// the node being named.
        /// </summary>
        [Fact]
        public void ARefusedCharacterLeavesTheNameBoxOpenForTheNodeBeingNamed()
        {
            Cleaning(() =>
            {
                LocalizationWrapper.InitialUrDrive();
                TreeNode albums;
                UTreeView tree = NewTree(out albums);
                UdTreeView view = tree.GetTreeView();
                using (Form form = Ui.Show(new Size(240, 320), tree))
                {
                    foreach (string name in new[] { "Beach", "Zoo" })
                    {
                        Directory.CreateDirectory(Path.Combine(Photos, name));
                    }
                    Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return albums.Nodes.Count == 2; }));
                    TreeNode zoo = albums.Nodes.Find("Zoo", false)[0];
                    List<string> messages = new List<string>();
                    Timer closer = DialogCloser(messages);
                    UdTreeNodeLabel editor = OpenNameBox(view, albums.Nodes.Find("Beach", false)[0]);
                    editor.Text = "Beach 2";
                    Ui.Send(editor, Ui.WM_CHAR, '?', Point.Empty);
                    closer.Stop();
                    Assert.Single(messages);

                    Ui.Send(form, Ui.WM_ACTIVATE, 1, Point.Empty);
                    Assert.True(editor.Visible);
                    Ui.Click(view, new Point(zoo.Bounds.X + 5, zoo.Bounds.Y + 5));

                    Assert.False(editor.Visible);
                    Assert.Equal(new[] { "Beach 2", "Zoo" }, Texts(albums.Nodes));
                    Assert.True(Directory.Exists(Path.Combine(Photos, "Beach 2")));
                }
            }, "Beach", "Zoo", "Beach 2");
        }

        /// <summary>
        /// A right-click on the selected node, handed to the overlay as the toolkit does, opens the
        /// node's menu once (the overlay's context-menu message opened it a second time).
        /// </summary>
        [Fact]
        public void ARightClickOnTheSelectedNodeOpensItsMenuOnce()
        {
            Cleaning(() =>
            {
                TreeNode albums;
                UTreeView tree = NewTree(out albums);
                UdTreeView view = tree.GetTreeView();
                using (Form form = Ui.Show(new Size(240, 320), tree))
                {
                    Directory.CreateDirectory(Path.Combine(Photos, "Beach"));
                    Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return albums.Nodes.Count == 1; }));
                    TreeNode beach = albums.Nodes[0];
                    view.SelectedNode = beach;
                    int opened = 0;
                    beach.ContextMenu.Popup += (s, e) => opened++;
                    FieldInfo menuWindow = typeof(Menu).GetField("Wnd", BindingFlags.Instance | BindingFlags.NonPublic);
                    Timer closer = new Timer { Interval = 300 };
                    closer.Tick += (s, e) => { Control shown = (Control)menuWindow.GetValue(beach.ContextMenu); if (shown != null) shown.Hide(); };
                    closer.Start();
                    Control overlay = view.Controls.Cast<Control>().Single(c => c.GetType().Name == "uPictureBox");
                    Point p = new Point(beach.Bounds.X + 5, beach.Bounds.Y + 5);
                    Ui.Send(overlay, Ui.WM_RBUTTONDOWN, Ui.MK_RBUTTON, p);
                    Ui.Send(overlay, Ui.WM_RBUTTONUP, 0, p);
                    closer.Stop();

                    Assert.Equal(1, opened);
                }
            }, "Beach");
        }

        [Fact]
        public void RenamingKeepsTheSiblingsWhenOneNameStartsWithABracket()
        {
            Cleaning(() =>
            {
                TreeNode albums;
                UTreeView tree = NewTree(out albums);
                using (Form form = Ui.Show(new Size(240, 320), tree))
                {
                    foreach (string name in new[] { "(1) Trip", "Beach", "Zoo" })
                    {
                        Directory.CreateDirectory(Path.Combine(Photos, name));
                    }
                    Assert.True(TestDrive.WaitFor(() => { Application.DoEvents(); return albums.Nodes.Count == 3; }));

                    Rename(tree.GetTreeView(), albums.Nodes.Find("Zoo", false)[0], "City");

                    Assert.Equal(new[] { "(1) Trip", "Beach", "City" }, Texts(albums.Nodes).OrderBy(t => t, StringComparer.Ordinal).ToArray());
                    Assert.True(Directory.Exists(Path.Combine(Photos, "City")));
                }
            }, "(1) Trip", "Beach", "Zoo", "City");
        }
    }
}
