/*
 * Wraps a list panel in a composite control that adds a title bar, a column header, vertical and
 * horizontal scroll bars, a music preset filter strip and a slide-show play picture, and passes
 * most panel settings and commands straight through. The constructor builds one shared
 * UListViewExtendedProperties object and hands it, with a renderer and an events manager, to the
 * title label, column header and panel, so all of them read the same column and scroll state.
 * Panel events such as item clicks, wheel scrolls, context-menu requests and key previews are
 * raised again from this control with itself as sender. Change notices from the bound ViewSource
 * update the vertical scroll range and raise a ContentChanged notification. Column resizes and
 * horizontal scrolls recompute the horizontal bar and move the shared left logical pixel. Many
 * public methods swallow every exception, so a failing call returns quietly instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using urDrive.Utility;

namespace urDrive.WindowsFormsControlLibrary
{
	public partial class UListView : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Names of the notifications raised through PropertyChanged; ContentChanged is sent
		/// whenever the bound ViewSource reports an Add, Remove, Clear, Refresh or Reset change.
		/// </summary>
		public static class Event
		{
			public const String ContentChanged = "ContentChanged";
		}

		public const int GENERAL_MARGIN = 10;
		public const int RATING_STARS_AREA_PADDING = 10;
		public const int RATING_STARS_AREA_HEAD_WIDTH = 10;
		public const int RATING_STARS_AREA_TAIL_WIDTH = 10;
		public const int RATING_SYSTEM_NUMBER_OF_STARS = 5;
		public const int RATING_STAR_BOUNDARY_WIDTH = 15;
		public const int RATING_STAR_BOUNDARY_HEIGHT = 15;
		public const int OPERATIONS_STARS_AREA_PADDING = 10;
		private const int ROUND_CORNER_RADIUS = 7;

		private IContainer components;
		private UListViewPanel _uListViewPanel;
		private UListViewLabel _uLabelListViewTitle;
		private UdScrollBarEx _vScrollBar;
		private UListViewColumnHeader _uListViewColumnHeader;
		public PictureBox SildeShowPlay;
		private UMusicPresetFilterControl uMusicPresetFilterControl1;
		private UdScrollBarEx udHorizontalScrollBar;
		private ToolTip toolTip2;

		private bool _isDownloadingListView = true;
		public Boolean IsDownloadingListView
		{
			get { return _isDownloadingListView; }
			set { _isDownloadingListView = value; }
		}

		private bool _isAppsListView = false;
		public Boolean IsAppsListView
		{
			get { return _isAppsListView; }
			set { _isAppsListView = value; }
		}

		/// <summary>
		/// Keeps the slide-show play picture 40 pixels left of the title label's right edge, at a
		/// fixed y of 8; with the designer width of 623 it lands at x 583. The constructor
		/// subscribes this handler only after the child controls and extended properties are set
		/// up.
		/// </summary>
		private void UListView_Resize(Object sender, EventArgs e)
		{
			try
			{
				SildeShowPlay.Location = new Point(_uLabelListViewTitle.Width - 40, 8);
			}
			catch
			{ }
		}

		/// <summary>
		/// Checked by RaiseRetrieveContextMenuEvent; while false, context-menu requests from the
		/// panel are not passed on to subscribers.
		/// </summary>
		protected bool _bEnableContextMenu = true;
		public bool EnableContextMenu
		{
			get { return _bEnableContextMenu; }
			set { _bEnableContextMenu = value; }
		}

		/// <summary>
		/// Shared state object created once in the constructor and passed to the renderer, events
		/// manager, title label, column header and panel. The ExtendedProperties setter discards
		/// its value, so this instance stays the one those parts were given.
		/// </summary>
		private UListViewExtendedProperties _uListViewExtendedProperties;
		public UListViewExtendedProperties ExtendedProperties
		{
			get
			{
				return _uListViewExtendedProperties;
			}
			private set
			{ }
		}

		/// <summary>
		/// Multiplier between logical scroll units and scroll bar values; SetVScrollBarRange scales
		/// both bounds by it.
		/// </summary>
		public int SmoothScrollFactor
		{
			get { return _uListViewPanel.SmoothScrollFactor; }
			set { _uListViewPanel.SmoothScrollFactor = value; }
		}

		/// <summary>
		/// Reads false and ignores writes while the panel field is null.
		/// </summary>
		public bool DrawOvercastLayer
		{
			get {
				if (_uListViewPanel == null)
				{
					return false;
				}

				return _uListViewPanel.DrawOvercastLayer;
			}
			set {
				if (_uListViewPanel != null)
				{
					_uListViewPanel.DrawOvercastLayer = value;
				}
			}
		}

		public bool ThreeDViewItems
		{
			get {
				return _uListViewPanel.ThreeDViewItems;
			}
			set {
				_uListViewPanel.ThreeDViewItems = value;
			}
		}

		protected string _sHeaderText = "Header";
		public string HeaderText
		{
			get { return _uLabelListViewTitle.Text; }
			set { _uLabelListViewTitle.Text = value; }
		}

		/// <summary>
		/// Returns an empty string and ignores writes while the panel field is null.
		/// </summary>
		public string MessageWhenEmpty
		{
			get
			{
				if (_uListViewPanel != null)
				{
					return _uListViewPanel.MessageWhenEmpty;
				}
				else
				{
					return String.Empty;
				}
			}
			set
			{
				if (_uListViewPanel != null)
				{
					_uListViewPanel.MessageWhenEmpty = value;
				}
			}
		}

		/// <summary>
		/// Never returns null: if the panel field is null, or the panel returns null or throws, the
		/// finally block substitutes a new empty list.
		/// </summary>
		public List<ViewItemBase> SelectedItems
		{
			get
			{
				List<ViewItemBase> selected = null;

				try
				{
					if (_uListViewPanel != null)
					{
						selected = _uListViewPanel.SelectedItems;
					}
				}
				catch { }
				finally
				{
					if (selected == null)
					{
						selected = new List<ViewItemBase>();
					}
				}
				return selected;
			}
		}

		/// <summary>
		/// Read only inside Init; changing it after Init has run does not change whether the panel
		/// accepts drops.
		/// </summary>
		protected bool _bAllowDropIntoListViewPanel = true;
		public bool AllowDropIntoListViewPanel
		{
			get { return _bAllowDropIntoListViewPanel; }
			set { _bAllowDropIntoListViewPanel = value; }
		}

		/// <summary>
		/// A view that uListView supports, must be one of the members of 
		/// the UListViewDisplayMode enum
		/// </summary>
		protected UListViewDisplayMode _allowedDisplayMode = UListViewDisplayMode.Unknown;
		/// <summary>
		/// Unknown means no restriction; any other value makes the DisplayMode setter accept only
		/// that one mode.
		/// </summary>
		public UListViewDisplayMode AllowedDisplayMode
		{
			get { return _allowedDisplayMode; }
			set { _allowedDisplayMode = value; }
		}

		protected bool _bEnableToolTip = true;
		public bool EnableToolTip
		{
			get { return _bEnableToolTip; }
			set { _bEnableToolTip = value; }
		}

		/// <summary>
		/// Reports true when no extended properties object exists, so outlines are painted by
		/// default; writes are dropped in that case.
		/// </summary>
		public bool ShowAdditionalBordersAndOutlines
		{
			get
			{
				return (_uListViewExtendedProperties == null) || _uListViewExtendedProperties.ShowAdditionalBordersAndOutlines;
			}
			set
			{
				if (_uListViewExtendedProperties != null)
				{
					_uListViewExtendedProperties.ShowAdditionalBordersAndOutlines = value;
				}
			}
		}

		/// <summary>
		/// Reports 0 while the title label is null, otherwise the label's current height, which is
		/// 30 in the designer layout.
		/// </summary>
		public int TitleHeight
		{
			get
			{
				if (_uLabelListViewTitle == null)
				{
					return 0;
				}
				else
				{
					return _uLabelListViewTitle.Height;
				}
			}
			private set { }
		}

		/// <summary>
		/// Values other than the allowed mode are ignored without any error; for example with
		/// AllowedDisplayMode set to Thumbnails, assigning Details leaves the current mode
		/// unchanged.
		/// </summary>
		public UListViewDisplayMode DisplayMode
		{
			get { return _uListViewPanel.DisplayMode; }
			set
			{
				if (_allowedDisplayMode == UListViewDisplayMode.Unknown
				    ||
				    value == _allowedDisplayMode)
				{
					SetDisplayMode(value, true);
				}
			}
		}

		/// <summary>
		/// Does nothing when the requested mode equals the current one. Otherwise it shows a wait
		/// cursor, lets the panel convert the current vertical scroll value for the outgoing mode,
		/// sets the column header visibility for the new mode and then switches the panel. The
		/// saved cursor is restored in finally even if any step throws.
		/// </summary>
		public void SetDisplayMode(UListViewDisplayMode value, bool bLockWindowUpdate)
		{

			if (_uListViewPanel.DisplayMode != value)
			{
				Cursor saveCursor = Cursor;
				try
				{
					Cursor = Cursors.WaitCursor;

					try
					{
						// The panel ignores vertical scroll-bar events only while the value is
						// converted; the finally block turns that off again even when the
						// conversion throws.
						_uListViewPanel.SetIgnoreVScrollBarEvent(true);
						PreDisplayModeChangeScrollBarUpdate();
					}
					catch { }
					finally
					{
						_uListViewPanel.SetIgnoreVScrollBarEvent(false);
					}
					
					switch(value)
					{
						case UListViewDisplayMode.Details:
							if (!_uListViewColumnHeader.Visible)
							{
								_uListViewColumnHeader.Visible = true;
							}
							_uListViewColumnHeader.Visible = false;

							break;
						case UListViewDisplayMode.Thumbnails:
							_uListViewColumnHeader.Visible = false;
							break;
					}

					// Assigned last, after the scroll value has been converted and the header
					// visibility set for the new mode.
					_uListViewPanel.DisplayMode = value;
				}
				catch
				{ }
				finally
				{
					Cursor = saveCursor;
				}
			}
		}

		private ViewSourceBase _viewSource;
		/// <summary>
		/// The source is handed to the panel before it is stored here and subscribed, so the panel
		/// already holds it when the first change notice arrives; assigning null stores null and
		/// subscribes nothing.
		/// </summary>
		public ViewSourceBase ViewSource
		{
			get { return _viewSource; }
			set
			{
				_uListViewPanel.SetViewSource(value);

				_viewSource = value;

				if (_viewSource != null)
				{
					_viewSource.PropertyChanged += OnViewSourceCollectionChanged;
				}
			}
		}

#region Layout
		/// <summary>
		/// Hiding the title docks the vertical scroll bar to the right edge and moves the panel to
		/// the top-left corner; showing it sets the scroll bar back to Dock None.
		/// </summary>
		public bool ShowHeader
		{
			get { return _uLabelListViewTitle.Visible; }
			set
			{
				_uLabelListViewTitle.Visible = value;
				if (!value)
				{
					// resume normal fill up style
					_vScrollBar.Dock = DockStyle.Right;

					// reposition the UListViewPanel manually since there isn't a header 
					// visible any more
					_uListViewPanel.Top = 0;
					_uListViewPanel.Left = 0;
				}
				else
				{
					_vScrollBar.Dock = DockStyle.None;
				}
			}
		}

		/// <summary>
		/// Limits the title text to end at the filter strip's left edge while the strip is visible,
		/// and passes -1 instead of an edge when it is hidden.
		/// </summary>
		public void AdjustListViewHeaderTextSpaceBasedOnMusicPresetFiltersStatus()
		{
			try
			{
				_uLabelListViewTitle.SetTextRightBoundary(uMusicPresetFilterControl1.Visible ?
				                                          uMusicPresetFilterControl1.Left : -1);
			}
			catch
			{ }
		}

		/// <summary>
		/// Visibility is set first because the text boundary is computed from it, and the label is
		/// repainted afterwards so it draws with the new boundary.
		/// </summary>
		public void ShowMusicPresetFilters(Boolean b)
		{
			try
			{
				uMusicPresetFilterControl1.Visible = b;
				AdjustListViewHeaderTextSpaceBasedOnMusicPresetFiltersStatus();
				_uLabelListViewTitle.Invalidate();
			}
			catch { }
		}

		/// <summary>
		/// Uses the play picture's left edge as the title text boundary whether or not the picture
		/// is visible.
		/// </summary>
		public void AdjustListViewHeaderTextSpaceBasedOnPhotoPlayButtonStatus()
		{
			try
			{
				_uLabelListViewTitle.SetTextRightBoundary(SildeShowPlay.Left);
			}
			catch
			{ }
		}

		/// <summary>
		/// Callable from any thread; the visibility change is moved onto the picture's UI thread.
		/// </summary>
		public void ShowSlideShowPlayButton(Boolean bShow)
		{
			try
			{
				ThreadSafeUpdateSlideShowPlayVisibility(bShow);
			}
			catch { }
		}

		#region Thread-Safe GUI update methods related - start
		protected delegate void UpdateSlideShowPlayVisibilityDelegate(bool bVisible);
		/// <summary>
		/// Invoke runs the update synchronously on the picture's owning thread when called from
		/// another thread, otherwise the update runs directly; any exception is swallowed in either
		/// path.
		/// </summary>
		protected void ThreadSafeUpdateSlideShowPlayVisibility(bool bVisible)
		{
			try
			{
				if (SildeShowPlay.InvokeRequired)
				{
					SildeShowPlay.Invoke(new UpdateSlideShowPlayVisibilityDelegate(UpdateSlideShowPlayVisibility), new object[] { bVisible });
				}
				else
				{
					UpdateSlideShowPlayVisibility(bVisible);
				}
			}
			catch { }
		}

		protected void UpdateSlideShowPlayVisibility(bool bVisible)
		{
			try
			{
				SildeShowPlay.Visible = bVisible;
			}
			catch
			{ }
		}
		#endregion // end of Thread-Safe GUI update methods related

		/// <summary>
		/// Forwards the mode to the filter strip; any exception is ignored.
		/// </summary>
		public void UpdateMusicFilterMode(MusicFilterMode mode)
		{
			try
			{
				uMusicPresetFilterControl1.UpdateControlToActivatedStatus(mode);
			}
			catch
			{ }
		}
#endregion

		protected ViewItemBaseComparer _viewItemComparer = null;
		public ViewItemBaseComparer ViewItemComparer
		{
			get
			{
				return _viewItemComparer;
			}
			// Setting the comparer also passes it to the column header, so both hold the same
			// instance.
			set
			{
				_viewItemComparer = value;
				_uListViewColumnHeader.SetViewItemComparer(value);
			}
		}
		
#region Property Change Notification
		private PropertyChangedEventHandler propertyChanged;
		public event PropertyChangedEventHandler PropertyChanged
		{
			add { propertyChanged += value; }
			remove { propertyChanged -= value; }
		}
		/// <summary>
		/// Sends a UListViewPropertyChangedEventArgs carrying the property name and the current
		/// item count of ViewSource. Any exception from reading the count or from a handler is
		/// swallowed, and handlers after a throwing one in the chain do not run.
		/// </summary>
		protected void RaisePropertyChangedEvent(String sProperty)
		{
			if (propertyChanged != null)
			{
				try
				{
					propertyChanged(this,
					                new UListViewPropertyChangedEventArgs(sProperty,
					                                                      ViewSource.Count()));
				}
				catch
				{ }
			}
		}
#endregion

#region ItemClick Related
		/// <summary>
		/// Item clicks from the panel are raised again through this event with the UListView as
		/// sender.
		/// </summary>
		private ItemClickEventHandler itemClick;
		public event ItemClickEventHandler ItemClick
		{
			add { itemClick += value; }
			remove { itemClick -= value; }
		}

		protected virtual void RaiseItemClickEvent(ItemClickEvent eventArgs)
		{
			if (itemClick != null)
			{
				itemClick(this, eventArgs);
			}
		}
#endregion // ItemClick Related

#region ItemDoubleClick Related
		/// <summary>
		/// Double clicks from the panel are raised again through this event with the UListView as
		/// sender.
		/// </summary>
		private ItemDoubleClickEventHandler itemDoubleClick;
		public event ItemDoubleClickEventHandler ItemDoubleClick
		{
			add { itemDoubleClick += value; }
			remove { itemDoubleClick -= value; }
		}

		protected virtual void RaiseItemDoubleClickEvent(ItemDoubleClickEvent eventArgs)
		{
			if (itemDoubleClick != null)
			{
				itemDoubleClick(this, eventArgs);
			}
		}
#endregion // ItemDoubleClick Related

#region RetrieveVirtualItem Related
		/// <summary>
		/// Occurs when a list-view item needs to be repainted. This event provides
		/// the information about which particular item needs to be repainted.
		/// </summary>
		
		private PropertyChangedEventHandler retrieveVirtualItem;
		public event PropertyChangedEventHandler RetrieveVirtualItem
		{
			add { retrieveVirtualItem += value; }
			remove { retrieveVirtualItem -= value; }
		}

		/// <summary>
		/// Unlike the wheel and context-menu raisers, exceptions from handlers are not caught here
		/// and reach the panel's caller.
		/// </summary>
		protected void RaiseRetrieveVirtualItemEvent(PropertyChangedEventArgs args)
		{
			if (retrieveVirtualItem != null)
			{
				retrieveVirtualItem(this, args);
			}
		}
#endregion // RetrieveVirtualItem Related

#region MouseWheelScrolled Related
		private MouseWheelEventHandler mouseWheelScrolled;
		public event MouseWheelEventHandler MouseWheelScrolled
		{
			add { mouseWheelScrolled += value; }
			remove { mouseWheelScrolled -= value; }
		}

		/// <summary>
		/// Exceptions thrown by handlers are swallowed.
		/// </summary>
		protected virtual void RaiseMouseWheelScrolledEvent(EventArgs e)
		{
			try
			{
				if (mouseWheelScrolled != null)
				{
					mouseWheelScrolled(this, e);
				}
			}
			catch { }
		}
#endregion // MouseWheelScrolled Related

#region RetrieveContextMenu Related
		private RetrieveContextMenuEventHandler retrieveContextMenu;
		public event RetrieveContextMenuEventHandler RetrieveContextMenu
		{
			add { retrieveContextMenu += value; }
			remove { retrieveContextMenu -= value; }
		}

		/// <summary>
		/// Requests are dropped when EnableContextMenu is false or nobody has subscribed.
		/// </summary>
		protected virtual void RaiseRetrieveContextMenuEvent(RetrieveContextMenuEventArgs e)
		{
			try
			{
				if (EnableContextMenu && (retrieveContextMenu != null))
				{
					retrieveContextMenu(this, e);
				}
			}
			catch
			{ }
		}
#endregion // RetrieveContextMenu Related

		/// <summary>
		/// Both are created in the constructor from the shared extended properties and passed to
		/// the panel in InitUListViewPanel.
		/// </summary>
		protected UListViewEventsManager _eventsManager;
		protected UListViewRenderer _renderer;

		/// <summary>
		/// The top edge pen is black at alpha (int)(255 * 0.44) = 112; the arc and side-line pen is
		/// lighter at alpha 80.
		/// </summary>
		private Pen _semiPenControlBorderTopEdge = new Pen(Color.FromArgb((int)(255 * 0.44), 0, 0, 0));
		private Pen _semiPenControlBorderArc = new Pen(Color.FromArgb(80, 0, 0, 0));

		/// <summary>
		/// The diameter has to stay twice the radius: arcs are drawn in a diameter-sized square
		/// while straight lines stop one radius short of the corner.
		/// </summary>
		private int _nCornerRadius = 7;
		private int _nCornerDiameter = 14;

		private int GetCornerRadius()
		{
			return _nCornerRadius;
		}

		private int GetCornerDiameter()
		{
			return _nCornerDiameter;
		}

		/// <summary>
		/// The designer turns panel events off, and they are switched on right after the child
		/// controls exist. The numbered order is required because the events manager and renderer
		/// take the extended properties, and InitUListViewPanel passes the renderer and events
		/// manager on to the panel.
		/// </summary>
		public UListView()
		{
			InitializeComponent();
			_uListViewPanel.EnableRaiseEvents = true;
			this.DoubleBuffered = true;

			// in the following order
			// 1. ExtendedProperties
			_uListViewExtendedProperties = new UListViewExtendedProperties();

			// 2. events manager and renderer
			_eventsManager = new UListViewEventsManager(_uListViewExtendedProperties,
			                                            _uListViewColumnHeader,
			                                            this,
			                                            _uListViewPanel,
			                                            udHorizontalScrollBar,
			                                            _vScrollBar);
			_renderer = new UListViewRenderer(_uListViewExtendedProperties,
			                                  _uListViewColumnHeader,
			                                  _uListViewPanel,
			                                  udHorizontalScrollBar,
			                                  _vScrollBar);

			// 3. Init UI controls
			InitHeaderLabel();
			InitUListViewColumnHeader();
			InitUListViewPanel();

			// Brush in the control's back color at construction time; later BackColor changes do
			// not update it.
			brushTransparent = new SolidBrush(this.BackColor);
			
			_uListViewPanel.VScrollBarVisibilityChanged += OnListViewPanel_VScrollBarVisibilityChanged;
			_uListViewPanel.ItemClick += OnUListViewPanel_ItemClick;
			_uListViewPanel.ItemDoubleClick += OnUListViewPanel_ItemDoubleClick;
			_uListViewPanel.MouseWheelScrolled += OnListViewPanel_MouseWheelScrolled;
			_uListViewPanel.PreviewKeyDown += OnListViewPanel_PreviewKeyDown;
			_uListViewPanel.RetrieveContextMenu += OnListView_RetrieveContextMenu;
			_uListViewPanel.RetrieveVirtualItem += OnUListViewPanelRetrieveVirtualItem;

			// Assigning the property runs its setter, which sets the vertical scroll bar to Dock
			// None.
			ShowHeader = true; // show by default

			// starts to take effect after any ExtendedProperties portion has been initialized
			this.Resize += UListView_Resize;
			_uListViewColumnHeader.ColumnResized += _uListViewColumnHeader_ColumnResized;
			udHorizontalScrollBar.Scroll += OnHScrollBar_Scroll;
		}

		/// <summary>
		/// Returning true for the four arrow keys marks them as handled dialog keys, so WinForms
		/// does not use them to move focus to another control; every other key goes to the base
		/// implementation.
		/// </summary>
		protected override Boolean ProcessDialogKey(Keys keyData)
		{  
			// We want to get these keys
			switch (keyData) 
			{ 
				case Keys.Down:
				case Keys.Up:
				case Keys.Left:
				case Keys.Right:
					return true;  
			}
           
			// Otherwise, allow the base class to deal with it
			return base.ProcessDialogKey(keyData);
		}
	
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
		}

		/// <summary>
		/// Passes the application messenger to the filter strip and the column header, then applies
		/// AllowDropIntoListViewPanel. An exception at any step skips the remaining steps without
		/// notice.
		/// </summary>
		public virtual void Init(Messenger appLevelMessenger)
		{
			try
			{
				uMusicPresetFilterControl1.Init(appLevelMessenger);
				_uListViewColumnHeader.Init(appLevelMessenger);
				if (!AllowDropIntoListViewPanel)
				{
					_uListViewPanel.AllowDrop = false;
				}
			}
			catch
			{ }
		}

		/// <summary>
		/// The computed width is held in a local only; nothing outside the method changes.
		/// </summary>
		protected virtual void OnListViewPanel_VScrollBarVisibilityChanged(object sender)
		{
			try
			{
				int nWidth;
				if (_vScrollBar.Visible)
				{
					nWidth = Width + _vScrollBar.Width;
				}
				else
				{
					nWidth = Width;
				}
			}
			catch
			{}
		}

		protected virtual void OnUListViewPanel_ItemClick(object sender, ItemClickEvent eventArgs)
		{
			RaiseItemClickEvent(eventArgs);
		}

		protected virtual void OnUListViewPanel_ItemDoubleClick(object sender, ItemDoubleClickEvent eventArgs)
		{
			RaiseItemDoubleClickEvent(eventArgs);
		}

#region Initialization
		/// <summary>
		/// Exceptions from the label's Init reach the constructor, unlike the column header init
		/// below, which swallows them.
		/// </summary>
		protected void InitHeaderLabel()
		{
			_uLabelListViewTitle.Init(ExtendedProperties);
		}

		protected void InitUListViewColumnHeader()
		{
			try
			{
				_uListViewColumnHeader.Init(ExtendedProperties);
			}
			catch
			{ }
		}

		/// <summary>
		/// Requires _renderer and _eventsManager to exist already; the constructor creates them
		/// before calling this.
		/// </summary>
		protected void InitUListViewPanel()
		{
			_uListViewPanel.Init(ExtendedProperties,
			                     _renderer,
			                     _eventsManager,
			                     udHorizontalScrollBar,
			                     _vScrollBar,
			                     _uListViewColumnHeader);
		}
#endregion // end of Initialization

		// Save the current VScrollBar.Value to the corresponding 
		// DisplayModeContext struct
		private void PreDisplayModeChangeScrollBarUpdate()
		{
			_uListViewPanel.PreDisplayModeChangeScrollBarValueConversion();
		}

		// Call this method carefully since it may cause backing field of any existing
		// scrollable content to be zero. 
		private void SetVScrollBarRange(int nMin, int nMax)
		{
			// Bounds are scaled by SmoothScrollFactor: nMin 0 and nMax 20 with a factor of 30 give
			// a scroll bar range of 0 to 600.
			_vScrollBar.Minimum = nMin * SmoothScrollFactor;
			_vScrollBar.Maximum = nMax * SmoothScrollFactor;
		}

#region PreviewKeyDown
		private PreviewKeyDownEventHandler previewKeyDown;
		/// <summary>
		/// Hides the inherited Control.PreviewKeyDown event; subscribers here receive the panel's
		/// key previews with this control as sender.
		/// </summary>
		public event PreviewKeyDownEventHandler PreviewKeyDown
		{
			add { previewKeyDown += value; }
			remove { previewKeyDown -= value; }
		}
		protected void OnListViewPanel_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (previewKeyDown != null)
			{
				previewKeyDown(this, e);
			}
		}
#endregion // PreviewKeyDown

		protected void OnListViewPanel_MouseWheelScrolled(object sender, EventArgs e)
		{
			RaiseMouseWheelScrolledEvent(e);
		}

		protected void OnListView_RetrieveContextMenu(object sender, RetrieveContextMenuEventArgs e)
		{
			RaiseRetrieveContextMenuEvent(e);
		}

		protected void OnUListViewPanelRetrieveVirtualItem(object sender, PropertyChangedEventArgs args)
		{
			RaiseRetrieveVirtualItemEvent(args);
		}

		/// <summary>
		/// Args that are not ViewSourceBaseCollectionChangedEventArgs are ignored. For every
		/// property name except Clear the panel recomputes its vertical range, passing true only
		/// for Reset. Trace: Reset gives UpdateVScrollBarMinMax(true) and a ContentChanged event;
		/// Clear skips the range update but still raises ContentChanged; an unlisted name updates
		/// the range with false and raises nothing.
		/// </summary>
		protected void OnViewSourceCollectionChanged(object sender, PropertyChangedEventArgs args)
		{
			// Here we only consider "complete" reset which is done by debug hotkey instead of partial
			// reset used by filter switching
			var realArgs = args as ViewSourceBaseCollectionChangedEventArgs;

			bool bCompleteReset = false;
			if(realArgs != null)
			{
				bCompleteReset = (String.Compare(realArgs.PropertyName, "Reset") == 0);
			}
			else
			{
				return;
			}
			
			if (realArgs.PropertyName != "Clear")
			{
				_uListViewPanel.UpdateVScrollBarMinMax(bCompleteReset);
			}
			switch (realArgs.PropertyName)
			{
				case "Add":
				case "Remove":
				case "Clear":
				case "Refresh":
				case "Reset":
					RaisePropertyChangedEvent(Event.ContentChanged);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Clears through the bound ViewSource; any exception is swallowed.
		/// </summary>
		public void Clear(bool bRedrawImmediately = false)
		{
			try
			{
				ViewSource.Clear(bRedrawImmediately);
			}
			catch
			{ }
		}
		
#region VScrollBar
		/// <summary>
		/// Passes the scroll bar's new value to the panel, which does the actual scrolling.
		/// </summary>
		private void OnVScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			try
			{
				_uListViewPanel.OnVScrollBar_Scroll(e.NewValue);
			}
			catch
			{ }
		}
#endregion // end of VScrollBar

		/// <summary>
		/// Both overloads pass bMinimalShift to the panel unchanged; one takes a data item, the
		/// other a view item.
		/// </summary>
		public void MakeItemVisible(DataItemBase dataItem, bool bMinimalShift = false)
		{
			try
			{
				_uListViewPanel.MakeItemVisible(dataItem, bMinimalShift);
			}
			catch
			{ }
		}

		public void MakeItemVisible(ViewItemBase viewItem, bool bMinimalShift = false)
		{
			try
			{
				_uListViewPanel.MakeItemVisible(viewItem, bMinimalShift);
			}
			catch
			{ }
		}
		
#region Max area
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
		}

		/// <summary>
		/// The outline is drawn after the base background so the background fill does not cover it.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			base.OnPaintBackground(pevent);
			PaintOutline_Version2(pevent.Graphics);
		}

		/// <summary>
		/// Draws a top outline with arcs at both top corners and a straight edge between them, then
		/// side lines down to the column header bottom in Details mode or to the title bottom in
		/// Thumbnails mode.
		/// </summary>
		private void PaintOutline_Version1_Momentum(Graphics g)
		{
			SmoothingMode saveMode = g.SmoothingMode;
			try
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.DrawArc(_semiPenControlBorderArc,
				         new Rectangle(_uLabelListViewTitle.Left, _uLabelListViewTitle.Top, 
				                      GetCornerDiameter(), GetCornerDiameter()),
				         180, 90);
				g.DrawLine(_semiPenControlBorderTopEdge,
				           _uLabelListViewTitle.Left + GetCornerRadius(), _uLabelListViewTitle.Top,
				           _uLabelListViewTitle.Left + _uLabelListViewTitle.Width - GetCornerRadius(), _uLabelListViewTitle.Top);
				g.DrawArc(_semiPenControlBorderArc,
			              new Rectangle(_uLabelListViewTitle.Left + _uLabelListViewTitle.Width - GetCornerDiameter() - 1,
			                            _uLabelListViewTitle.Top, GetCornerDiameter(), GetCornerDiameter()),
			              270, 90);
				switch(DisplayMode)
				{
					case UListViewDisplayMode.Details:
						int nTop = _uLabelListViewTitle.Top + GetCornerRadius();
						int nBottom = _uListViewColumnHeader.Top + _uListViewColumnHeader.Height;
						g.DrawLine(_semiPenControlBorderArc,
						           _uLabelListViewTitle.Left, nTop,
						           _uLabelListViewTitle.Left, nBottom);
						g.DrawLine(_semiPenControlBorderArc,
						           _uLabelListViewTitle.Left + _uLabelListViewTitle.Width - 1, nTop,
						           _uLabelListViewTitle.Left + _uLabelListViewTitle.Width - 1, nBottom);
						break;
					case UListViewDisplayMode.Thumbnails:
						int nTop2 = _uLabelListViewTitle.Top + GetCornerRadius();
						int nBottom2 = _uLabelListViewTitle.Bottom;
						g.DrawLine(_semiPenControlBorderArc,
						           _uLabelListViewTitle.Left, nTop2,
						           _uLabelListViewTitle.Left, nBottom2);
						g.DrawLine(_semiPenControlBorderArc,
						           _uLabelListViewTitle.Left + _uLabelListViewTitle.Width - 1, nTop2,
						           _uLabelListViewTitle.Left + _uLabelListViewTitle.Width - 1, nBottom2);
						break;
				}
			}
			catch
			{ }
			finally
			{
				g.SmoothingMode = saveMode;
			}
		}

		/// <summary>
		/// Skipped when ShowAdditionalBordersAndOutlines is false; that early return still restores
		/// the smoothing mode through finally. Only the top-right corner is rounded: with the title
		/// at 0,0, width 623 and radius 7, the top edge runs from x 0 to 616 and the arc sits in
		/// the 14 by 14 square at x 608.
		/// </summary>
		private void PaintOutline_Version2(Graphics g)
		{
			SmoothingMode saveMode = g.SmoothingMode;
			try
			{
				if (!ShowAdditionalBordersAndOutlines)
				{
					return;
				}
				
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.DrawLine(_semiPenControlBorderTopEdge,
				           _uLabelListViewTitle.Left, _uLabelListViewTitle.Top,
				           _uLabelListViewTitle.Left + _uLabelListViewTitle.Width - GetCornerRadius(), _uLabelListViewTitle.Top);
				g.DrawArc(_semiPenControlBorderArc,
			              new Rectangle(_uLabelListViewTitle.Left + _uLabelListViewTitle.Width - GetCornerDiameter() - 1,
			                            _uLabelListViewTitle.Top, GetCornerDiameter(), GetCornerDiameter()),
			              270, 90);
				switch(DisplayMode)
				{
					// The left line starts at the very top because that corner is square, and the
					// right line starts below the arc at y 7; both end at the column header
					// bottom, 30 + 20 = 50 with the designer sizes.
					case UListViewDisplayMode.Details:
						int nTop = _uLabelListViewTitle.Top;
						int nTopBelowArc = _uLabelListViewTitle.Top + GetCornerRadius();
						int nBottom = _uListViewColumnHeader.Top + _uListViewColumnHeader.Height;
						g.DrawLine(_semiPenControlBorderArc,
						           _uLabelListViewTitle.Left, nTop,
						           _uLabelListViewTitle.Left, nBottom);
						g.DrawLine(_semiPenControlBorderArc,
						           _uLabelListViewTitle.Left + _uLabelListViewTitle.Width - 1, nTopBelowArc,
						           _uLabelListViewTitle.Left + _uLabelListViewTitle.Width - 1, nBottom);
						break;
					// The column header is hidden in this mode, so both lines stop at the title
					// bottom; modes other than Details and Thumbnails draw only the top edge and
					// arc.
					case UListViewDisplayMode.Thumbnails:
						int nTopThumbnails = _uLabelListViewTitle.Top + GetCornerRadius();
						int nBottomThumbnails = _uLabelListViewTitle.Bottom;
						g.DrawLine(_semiPenControlBorderArc,
						           _uLabelListViewTitle.Left, nTopThumbnails,
						           _uLabelListViewTitle.Left, nBottomThumbnails);
						g.DrawLine(_semiPenControlBorderArc,
						           _uLabelListViewTitle.Left + _uLabelListViewTitle.Width - 1, nTopThumbnails,
						           _uLabelListViewTitle.Left + _uLabelListViewTitle.Width - 1, nBottomThumbnails);
						break;
				}
			}
			catch
			{ }
			finally
			{
				g.SmoothingMode = saveMode;
			}
		}

		/// <summary>
		/// Recomputes the vertical scroll range, without a reset, each time the control's size
		/// changes.
		/// </summary>
		private void UListView_SizeChanged(object sender, EventArgs e)
		{
			try
			{
				if( _uListViewPanel != null )
				{
					_uListViewPanel.UpdateVScrollBarMinMax( false ) ;
				}
			}
			catch
			{}
		}
#endregion // Max area

		/// <summary>
		/// While the panel field is null these getters fall back to fixed values: width 140, height
		/// 160, paddings 6 and extra height 0; the setters have no such check.
		/// </summary>
		public int ThumbnailsViewItemWidth
		{
			get
			{
				if (_uListViewPanel != null)
				{
					return _uListViewPanel.ThumbnailsViewItemWidth;
				}
				else
				{
					return 140;
				}
			}
			set { _uListViewPanel.ThumbnailsViewItemWidth = value; }
		}

		public int ThumbnailsViewItemHeight
		{
			get
			{
				if (_uListViewPanel != null)
				{
					return _uListViewPanel.ThumbnailsViewItemHeight;
				}
				else
				{
					return 160;
				}
			}
			set { _uListViewPanel.ThumbnailsViewItemHeight = value; }
		}

		public int ThumbnailsViewItemTopPadding
		{
			get
			{
				if (_uListViewPanel != null)
				{
					return _uListViewPanel.ThumbnailsViewItemTopPadding;
				}
				else
				{
					return 6;
				}
			}
			set { _uListViewPanel.ThumbnailsViewItemTopPadding = value; }
		}

		public int ThumbnailsViewItemBottomPadding
		{
			get
			{
				if (_uListViewPanel != null)
				{
					return _uListViewPanel.ThumbnailsViewItemBottomPadding;
				}
				else
				{
					return 6;
				}
			}
			set { _uListViewPanel.ThumbnailsViewItemBottomPadding = value; }
		}

		public int ThumbnailsViewItemSidePadding
		{
			get
			{
				if (_uListViewPanel != null)
				{
					return _uListViewPanel.ThumbnailsViewItemSidePadding;
				}
				else
				{
					return 6;
				}
			}
			set { _uListViewPanel.ThumbnailsViewItemSidePadding = value; }
		}

		public int ExtraLogicalHeight
		{
			get
			{
				if (_uListViewPanel != null)
				{
					return _uListViewPanel.ExtraLogicalHeight;
				}
				else
				{
					return 0;
				}
			}
			set { _uListViewPanel.ExtraLogicalHeight = value; }
		}
		
		/// <summary>
		/// These pass-throughs have no null check on the panel, so they throw if it is null.
		/// </summary>
		public int ThumbnailsViewItemImageTopPadding
		{
			get
			{
				return _uListViewPanel.ThumbnailsViewItemImageTopPadding;
			}
			set { _uListViewPanel.ThumbnailsViewItemImageTopPadding = value; }
		}

		public int ThumbnailsViewImageWidth
		{
			get
			{
				return _uListViewPanel.ThumbnailsViewImageWidth;
			}
			set { _uListViewPanel.ThumbnailsViewImageWidth = value; }
		}

		public int ThumbnailsViewImageHeight
		{
			get
			{
				return _uListViewPanel.ThumbnailsViewImageHeight;
			}
			set { _uListViewPanel.ThumbnailsViewImageHeight = value; }
		}

		public int PreferredThumbnailsViewImageWidth
		{
			get
			{
				return _uListViewPanel.PreferredThumbnailsViewImageWidth;
			}
			set { _uListViewPanel.PreferredThumbnailsViewImageWidth = value; }
		}

		public int PreferredThumbnailsViewImageHeight
		{
			get
			{
				return _uListViewPanel.PreferredThumbnailsViewImageHeight;
			}
			set { _uListViewPanel.PreferredThumbnailsViewImageHeight = value; }
		}

		public ThumbnailViewItemStyle ThumbnailViewItemDisplayStyle
		{
			get
			{
				return _uListViewPanel.ThumbnailViewItemDisplayStyle;
			}
			set { _uListViewPanel.ThumbnailViewItemDisplayStyle = value; }
		}

		public int ThumbnailsViewItemHSpace
		{
			get
			{
				return _uListViewPanel.ThumbnailsViewItemHSpace;
			}
			set { _uListViewPanel.ThumbnailsViewItemHSpace = value; }
		}

		public int ThumbnailsViewItemVSpace
		{
			get
			{
				return _uListViewPanel.ThumbnailsViewItemVSpace;
			}
			set { _uListViewPanel.ThumbnailsViewItemVSpace = value; }
		}

		/// <summary>
		/// Reads false and ignores writes if the panel throws.
		/// </summary>
		public bool AlwaysHideVScrollBar
		{
			get
			{
				Boolean b = false;
				try
				{
					b = _uListViewPanel.AlwaysHideVScrollBar;
				}
				catch
				{ }
				return b;
			}
			set
			{
				try
				{
					_uListViewPanel.AlwaysHideVScrollBar = value;
				}
				catch
				{ }
			}
		}
		
		/// <summary>
		/// From another thread the call is marshalled with a synchronous Invoke, so the text box is
		/// activated before this method returns.
		/// </summary>
		public void ActivateItemRenameTextBox(ListViewItemRenameTextBox tb,
		                                     UListViewColumnDescriptor colDesc,
		                                     string sInitialText)
		{
			try
			{
				if (_uListViewPanel != null)
				{
					if (_uListViewPanel.InvokeRequired)
					{
						_uListViewPanel.Invoke(new MethodInvoker( () =>
						{
							_uListViewPanel.ActivateItemRenameTextBox(tb, colDesc, sInitialText);
						}));
					}
					else
					{
						_uListViewPanel.ActivateItemRenameTextBox(tb, colDesc, sInitialText);
					}
				}
			}
			catch
			{ }
		}

		/// <summary>
		/// Returns 0 when the panel field is null or reading its height throws.
		/// </summary>
		public int GetListViewPanelHeight()
		{
			try
			{
				if (_uListViewPanel != null)
				{
					return _uListViewPanel.Height;
				}
			}
			catch
			{ }
			return 0;
		}

		public void FocusToListViewPanel()
		{
			try
			{
				if (_uListViewPanel != null)
				{
					_uListViewPanel.Focus();
				}
			}
			catch
			{ }
		}

		public void DeselectAll(Boolean bRefreshImmediately)
		{
			try
			{
				_uListViewPanel.DeselectAll(bRefreshImmediately);
			}
			catch
			{ }
		}

		public void SelectItem(DataItemBase key, Boolean bDeselectOthers, Boolean bUpdateImmediately)
		{
			try
			{
				_uListViewPanel.SelectItem(key, bDeselectOthers, bUpdateImmediately);
			}
			catch
			{ }
		}

		private void udSplitterPanel1_VisibleChanged(Object sender, EventArgs e)
		{

		}

		public UListViewPanel GetUListViewPanel()
		{
			return _uListViewPanel;
		}

		/// <summary>
		/// Raised for drops on the panel, with the panel as sender, and also when outside code
		/// calls UListViewDragDrop.
		/// </summary>
		private DragEventHandler panelDragDropEvent;
		public event DragEventHandler PanelDragDrop
		{
			add { panelDragDropEvent += value; }
			remove { panelDragDropEvent -= value; }
		}

		public ViewItemBase GetItemByPosition(Point p)
		{
			return _uListViewPanel.GetItemByPosition(p, false);
		}

		private void _uListViewPanel_DragDrop(object sender, DragEventArgs e)
		{
			if (panelDragDropEvent != null)
			{
				panelDragDropEvent(sender, e);
			}
		}

		/// <summary>
		/// Only file drops are accepted, as copies; any other data gets the None effect, for which
		/// WinForms raises no DragDrop.
		/// </summary>
		private void _uListViewPanel_DragEnter(Object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Lets outside code raise PanelDragDrop with its own sender and args.
		/// </summary>
		public void UListViewDragDrop(object sender, DragEventArgs e)
		{
			if (panelDragDropEvent != null)
			{
				panelDragDropEvent(sender, e);
			}
		}

		/// <summary>
		/// The selection and paging commands below delegate to the panel and ignore any exception.
		/// </summary>
		public void SelectFirstItem()
		{
			try
			{
				_uListViewPanel.SelectFirstItem();
			}
			catch
			{ }
		}

		public void SelectLastItem()
		{
			try
			{
				_uListViewPanel.SelectLastItem();
			}
			catch
			{ }
		}

		public void SelectItemToTheLeft()
		{
			try
			{
				_uListViewPanel.SelectItemToTheLeft();
			}
			catch
			{ }
		}

		public void SelectItemToTheRight()
		{
			try
			{
				_uListViewPanel.SelectItemToTheRight();
			}
			catch
			{ }
		}

		public void SelectItemAbove()
		{
			try
			{
				_uListViewPanel.SelectItemAbove();
			}
			catch
			{ }
		}

		public void SelectItemBelow()
		{
			try
			{
				_uListViewPanel.SelectItemBelow();
			}
			catch
			{ }
		}

		public void PageUp()
		{
			try
			{
				_uListViewPanel.PageUp();
			}
			catch
			{ }
		}

		public void PageDown()
		{
			try
			{
				_uListViewPanel.PageDown();
			}
			catch
			{ }
		}

		/// <summary>
		/// The horizontal bar is recomputed from the new column widths first, then the vertical
		/// range, then the panel repaints synchronously.
		/// </summary>
		private void _uListViewColumnHeader_ColumnResized(Object sender, EventArgs args)
		{
			try
			{
				RenderHorizontalScrollBar();
				_uListViewPanel.UpdateVScrollBarMinMax(false);
				_uListViewPanel.Refresh();
			}
			catch
			{}
		}

		/// <summary>
		/// Copies the bar value into the LeftLogicalPixel shared through ExtendedProperties, then
		/// repaints the header before the panel unless the renderer is ignoring horizontal scroll
		/// events.
		/// </summary>
		private void OnHScrollBar_Scroll(Object sender, ScrollEventArgs e)
		{
			try
			{
				ExtendedProperties.LeftLogicalPixel = udHorizontalScrollBar.Value;

				// different orders result in different presentations
				// the current way to invalidate regions looks more fluent
				if (!_renderer.IgnoreHScrollBarEvent)
				{
					_uListViewColumnHeader.Refresh();
					_uListViewPanel.Refresh();
				}
			}
			catch
			{ }
		}

		/// <summary>
		/// Sum of all column descriptor widths; an exception partway through returns the partial
		/// sum.
		/// </summary>
		protected int GetColumnHeadersLogicalWidth()
		{
			int width = 0;
			try
			{
				foreach (UListViewColumnDescriptor cd in ExtendedProperties.ColumnDescriptors)
				{
					width += cd.Width;
				}
			}
			catch
			{ }
			return width;
		}

		/// <summary>
		/// Header width minus the vertical scroll bar width, whether or not that bar is visible.
		/// </summary>
		protected int GetColumnHeadersDeviceWidth()
		{
			int width = 0;
			try
			{
				width = _uListViewColumnHeader.Width - _vScrollBar.Width;
			}
			catch
			{ }
			return width;
		}

		/// <summary>
		/// Shows the bar only when the columns are wider than the room for them. Example: columns
		/// of 300 and 400 give 700 logical pixels against 623 - 16 = 607 available, so Maximum is
		/// 93 and LargeChange 607. Otherwise the shared offset and bar value go back to 0 and the
		/// bar is hidden.
		/// </summary>
		protected void RenderHorizontalScrollBar()
		{
			try
			{
				int nColumnHeaderWidth = GetColumnHeadersLogicalWidth();
				int nAvailableWidth = GetColumnHeadersDeviceWidth();

				if (nColumnHeaderWidth > nAvailableWidth)
				{
					udHorizontalScrollBar.Minimum = 0;
					udHorizontalScrollBar.Maximum = nColumnHeaderWidth - nAvailableWidth;
					udHorizontalScrollBar.SmallChange = 10;
					udHorizontalScrollBar.LargeChange = nAvailableWidth;
					udHorizontalScrollBar.Visible = true;
				}
				else
				{
					ExtendedProperties.LeftLogicalPixel = 0;
					udHorizontalScrollBar.Value = 0;

					udHorizontalScrollBar.Visible = false;
				}
			}
			catch
			{}
		}

		/// <summary>
		/// The tooltip text is read from the localization table under the given key.
		/// </summary>
		public void SetToolTipsToPlaySlide()
		{
			toolTip2.SetToolTip(SildeShowPlay, LocalizationWrapper.GetLocalizationText("URDRIVE_MYPHOTO_SLIDESHOW_PLAYBUTTON_TOOLTIPS"));
		}

		[DllImport("user32.dll")]
		private static extern long LockWindowUpdate(IntPtr Handle);

		private Point pointStart;
		private Point pointEnd;
		private Rectangle currentSelectedRectangle = default(Rectangle);
		private SolidBrush brush = new SolidBrush(Color.FromArgb(40, Color.White));
		
		/// <summary>
		/// Start and end are both set to the press point and the rectangle's corner moves there;
		/// its size is left as it was.
		/// </summary>
		private void _uListViewPanel_MouseDown(object sender, MouseEventArgs e)
		{
			pointStart = e.Location;
			pointEnd = e.Location;
			currentSelectedRectangle.Location = pointStart;
		}

		SolidBrush brushTransparent;
		private void _uListViewPanel_MouseUp(object sender, MouseEventArgs e)
		{
		}

		private void _uListViewPanel_MouseMove(object sender, MouseEventArgs e)
		{
		}
		
		private void ProcessMutiSelectedItemByMouse(bool flg, MouseEventArgs e)
		{
		}
	}
}
