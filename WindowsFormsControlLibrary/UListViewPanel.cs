/*
 * Custom-drawn list panel that lays out and paints the items of a ViewSourceBase, either as
 * Details rows with columns or as a Thumbnails grid, and scrolls through external scroll bars.
 * Init must supply the extended properties, renderer, events manager, both bars and the column
 * header before most members work, and SetViewSource connects the data. Scrolling sets
 * _nTopLogicalPixel. RenderItems then fetches the items for that offset into _visibleItemsList and
 * gives each its rectangle, and OnPaint draws from that list. Mouse and keyboard handlers hit-test
 * the same list to select, hover, lasso-select, drag to the shell and raise item events, and work
 * from other threads is marshalled with Invoke or BeginInvoke.
 */
namespace urDrive.WindowsFormsControlLibrary
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Collections.Specialized;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Text;
  using System.Threading;
  using System.Windows.Forms;
  using Melrito;
  using ShellLib;
  using urDrive.Utility;
  using urDrive.WindowsFormsControlLibrary.Properties;
  using Timer = System.Windows.Forms.Timer;

  public class UListViewPanel : Panel
  {
    /// <summary>
    /// Shared by every panel instance. Each thumbnail image or details icon draw adds one, and
    /// every 100th call resets it and runs ReleaseMemory.
    /// </summary>
    private static long _lGarbageCollectCounter = 0L;

    /// <summary>
    /// Returns 30 until Init supplies extended properties, and a value set before then is dropped.
    /// </summary>
    public int DetailsViewItemHeight
    {
      get => _uListViewExtendedProperties == null ? 30 : _uListViewExtendedProperties.DetailsViewItemHeight;
      set
      {
        if (_uListViewExtendedProperties != null)
        {
          _uListViewExtendedProperties.DetailsViewItemHeight = value;
        }
      }
    }
    /// <summary>
    /// Added to an item's Top to place its 20x20 details icon.
    /// </summary>
    public int DetailsViewItemTopMargin = 5;
    public int DetailsViewItemBottomMargin = 5;
    /// <summary>
    /// Insets of the rounded thumbnail background and the 3D outline from the item cell. The side
    /// padding also insets the thumbnail text and the rename box.
    /// </summary>
    protected int _nThumbnailViewItemTopPadding = 6;
    protected int _nThumbnailViewItemBottomPadding = 6;
    protected int _nThumbnailViewItemSidePadding = 6;
    /// <summary>
    /// Drawn centred in the watermark font when there is no view source or it is empty. An empty
    /// string draws nothing.
    /// </summary>
    protected string _sMessageWhenEmpty = string.Empty;
    protected int _nItemCornerRadius = ITEM_ROUND_CORNER_RADIUS;
    protected int _nThumbnailsViewItemTextHeight = 15;
    /// <summary>
    /// Each StringFormat is a private clone, so changing it leaves the shared GenericDefault
    /// untouched. The constructor later rebuilds the thumbnail, popup and status formats as clones
    /// of the details one.
    /// </summary>
    protected StringFormat _sfDetailsView = (StringFormat)StringFormat.GenericDefault.Clone();
    protected StringFormat _sfThumbnailsView = (StringFormat)StringFormat.GenericDefault.Clone();
    protected StringFormat _sfPopupThumbnailsView = (StringFormat)StringFormat.GenericDefault.Clone();
    protected StringFormat _sfDownloadingStatusMessage = (StringFormat)StringFormat.GenericDefault.Clone();
    protected const int ITEM_ROUND_CORNER_RADIUS = 9;

    /// <summary>
    /// Static fonts, pens and brushes shared by all panels; the static constructor fills the ones
    /// not initialised here.
    /// </summary>
    protected static Font _fontItemText;
    protected static Font _fontItemText2;
    protected static Font _fontItemWatermarkText;
    protected static Pen _semiTransparentHilightPen;
    protected static Brush _semiSmokedLayerBrush;
    /// <summary>
    /// Per-instance pens and brushes for row stripes; DrawItemBackgroundDetailsView_V2 alternates
    /// the light and dark stripe brushes.
    /// </summary>
    private Pen _semiPenControlBorderDark = new Pen(Color.FromArgb(80, 0, 0, 0));
    private Pen _semiPenControlBorderLight = new Pen(Color.FromArgb(0, 0, 0, 0));
    private Pen _semiTransparentPenLight = new Pen(Color.FromArgb(64, 0, 0, 0));
    private Pen _semiTransparentPenDark = new Pen(Color.FromArgb(160, 0, 0, 0));
    private SolidBrush _semiTransparentBrushLight = new SolidBrush(Color.FromArgb(15, 255, 255, 255));
    private SolidBrush _semiTransparentBrushDark = new SolidBrush(Color.FromArgb(25, 0, 0, 0));
    protected static Brush _brushSelectedViewItemBackground;
    protected static Brush _brushUnselectedItemText;
    /// <summary>
    /// _brushSelectedItemText is built from this colour once, during type initialisation, so
    /// assigning a new colour afterwards does not change the brush already created.
    /// </summary>
    public static Color SelectedItemTextColor = Color.FromArgb(0xff, 0, 0xae, 0xef);
    protected static Brush _brushSelectedItemText = new SolidBrush(SelectedItemTextColor);
    protected static Pen _columnDividerSemiTransparentPenLight;
    protected static Pen _columnDividerSemiTransparentPenDark;

    /// <summary>
    /// Pixels added to the computed logical height (rows × row height), which lengthens the scroll
    /// range by the same amount.
    /// </summary>
    protected int _nExtraLogicalHeight;
    private UListViewExtendedProperties _uListViewExtendedProperties;
    protected UListViewRenderer _renderer;
    protected UListViewEventsManager _eventsManager;

    private UListViewDisplayMode _displayMode;
    private bool _drawOvercastLayer;
    private bool _threeDViewItems;
    /// <summary>
    /// Vertical scroll position in logical pixels, meaning the content y that sits at the top of
    /// the viewport. Dividing it by SmoothScrollFactor gives the first visible row, and the
    /// remainder gives how far that row is cut off.
    /// </summary>
    protected int _nTopLogicalPixel;
    /// <summary>
    /// Pixels the pointer must travel on either axis, after pressing a selected item, before a
    /// shell drag starts.
    /// </summary>
    protected int ITEM_DRAG_THRESHOLD = 5;

    private ViewSourceBase _viewSource;

    public UdScrollBarEx _externalHScrollBar;
    public UdScrollBarEx _externalVScrollBar;

    protected UListViewColumnHeader _columnHeader;

    /// <summary>
    /// Anchor for Shift range selection and the starting point for keyboard navigation.
    /// </summary>
    protected ViewItemBase _lastSelectedItem;
    /// <summary>
    /// Set when a plain click lands on an already selected item. Clearing the other selections
    /// waits until mouse up, so the press can still start a drag of the whole selection. Starting a
    /// drag clears this field.
    /// </summary>
    protected ViewItemBase _clearAllButThisItem;

    /// <summary>
    /// _bStartDragging means a press on a selected item armed a drag. _bInDragDrop means DoDragDrop
    /// is running, and it suppresses hover tracking.
    /// </summary>
    protected bool _bStartDragging;
    protected bool _bInDragDrop;
    protected Point _ptDragStart = new Point(0, 0);

    protected AsyncDataObject _asyncDataObject;

    protected bool _bStartLassoing;
    /// <summary>
    /// Scroll bar values captured when the lasso started. GenerateLassoRect compares them with the
    /// current values to keep the lasso start pinned to the content.
    /// </summary>
    protected int _nVScrollValue;
    protected int _nHScrollValue;
    protected Point _ptLassoStart = new Point(0, 0);
    protected Point _ptLassoEnd = new Point(0, 0);
    /// <summary>
    /// Ticks every 100 ms during a lasso, so a pointer held near an edge keeps auto-scrolling
    /// without moving.
    /// </summary>
    protected Timer _tmrLassoTool = new Timer();


    /// <summary>
    /// While true, OnVScrollBar_Scroll ignores the bar, so code can set the bar's Value after
    /// moving the view itself.
    /// </summary>
    protected bool _bIgnoreVScrollBarEvent;

    /// <summary>
    /// Items fetched and positioned by the last RenderItems call. Painting, hit testing, hover and
    /// lasso selection all work on this list. It is null until the first layout.
    /// </summary>
    private List<ViewItemBase> _visibleItemsList;
    private statusPair _statusPair;
    /// <summary>
    /// Buffer that the job manager's JobStatusGetAll refills each time an operations cell is drawn
    /// or an operation label is clicked.
    /// </summary>
    private ArrayList lstDownloadStatus = new ArrayList();

    private MouseWheelEventHandler _mouseWheelScrolled;

    private RetrieveContextMenuEventHandler _retrieveContextMenu;

    private VScrollBarVisibilityChangedEventHandler _vScrollBarVisibilityChanged;

    private ItemClickEventHandler _itemClick;

    private ItemDoubleClickEventHandler _itemDoubleClick;

    private PropertyChangedEventHandler _retrieveVirtualItem;

    /// <summary>
    /// Controls the mouse-wheel and context-menu events and the relayout in OnSizeChanged. The item
    /// click, double-click and scroll-bar visibility events are raised whatever its value.
    /// </summary>
    private bool _bEnableRaiseEvents;

    /// <summary>
    /// Called after each item image draw. Example: the 100th call makes the counter 100; 100 % 100
    /// is 0, so the counter returns to 0 and ReleaseMemory runs. Exceptions are swallowed so
    /// painting continues.
    /// </summary>
    private void IncrementGarbageCollectCounter()
    {
      try
      {
        _lGarbageCollectCounter++;
        if (_lGarbageCollectCounter % 100L == 0L)
        {
          _lGarbageCollectCounter = 0L;
          ReleaseMemory();
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// First tries to cap the process working set through Process.MaxWorkingSet. Only if that
    /// setter throws does it fall back to a full collection, wait for pending finalizers, and
    /// collect again so objects released by finalizers are reclaimed as well.
    /// </summary>
    private static void ReleaseMemory()
    {
      try
      {
        Process.GetCurrentProcess().MaxWorkingSet = (IntPtr)20000000L;
      }
      catch
      {
        try
        {
          GC.Collect();
          GC.WaitForPendingFinalizers();
          GC.Collect();
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Extra vertical pixels between the thumbnail image and the primary text, chosen by thumbnail
    /// style; Normal and any other style get 0. Both text drawing and the rename box use it, so the
    /// two line up.
    /// </summary>
    public int GetGapBetweenThumbnailAndTextInThumbnailsView()
    {
      int num = 0;
      try
      {
        switch (_thumbnailViewItemDisplayStyle)
        {
          case ThumbnailViewItemStyle.Favorites:
            num = -5;
            break;

          case ThumbnailViewItemStyle.Popup:
            num = 1;
            break;

          case ThumbnailViewItemStyle.Games:
            num = 14;
            break;
        }
      }
      catch
      {
      }
      return num;
    }

    /// <summary>
    /// This property and the other pass-through properties below dereference the extended
    /// properties directly, so they throw NullReferenceException until Init has run.
    /// </summary>
    public int ThumbnailsViewItemWidth {
      get => _uListViewExtendedProperties.ThumbnailsViewItemWidth;
      set => _uListViewExtendedProperties.ThumbnailsViewItemWidth = value;
    }
  
    public int ThumbnailsViewItemHeight
    {
      get => _uListViewExtendedProperties.ThumbnailsViewItemHeight;
      set => _uListViewExtendedProperties.ThumbnailsViewItemHeight = value;
    }

    public int ThumbnailsViewItemTopPadding
    {
      get => _nThumbnailViewItemTopPadding;
      set => _nThumbnailViewItemTopPadding = value;
    }

    public int ThumbnailsViewItemBottomPadding
    {
      get => _nThumbnailViewItemBottomPadding;
      set => _nThumbnailViewItemBottomPadding = value;
    }

    public int ThumbnailsViewItemSidePadding
    {
      get => _nThumbnailViewItemSidePadding;
      set => _nThumbnailViewItemSidePadding = value;
    }

    public int ExtraLogicalHeight
    {
      get => _nExtraLogicalHeight;
      set => _nExtraLogicalHeight = value;
    }

    /// <summary>
    /// Reads as true while no extended properties are set, and writes are dropped in that state.
    /// </summary>
    public bool ShowAdditionalBordersAndOutlines
    {
      get => (_uListViewExtendedProperties == null) || _uListViewExtendedProperties.ShowAdditionalBordersAndOutlines;
      set
      {
        if (_uListViewExtendedProperties != null)
        {
          _uListViewExtendedProperties.ShowAdditionalBordersAndOutlines = value;
        }
      }
    }

    public int ThumbnailsViewItemImageTopPadding
    {
      get => _uListViewExtendedProperties.ThumbnailsViewItemImageTopPadding;
      set => _uListViewExtendedProperties.ThumbnailsViewItemImageTopPadding = value;
    }

    public int ThumbnailsViewImageWidth
    {
      get => _uListViewExtendedProperties.ThumbnailsViewImageWidth;
      set => _uListViewExtendedProperties.ThumbnailsViewImageWidth = value;
    }

    public int ThumbnailsViewImageHeight
    {
      get => _uListViewExtendedProperties.ThumbnailsViewImageHeight;
      set => _uListViewExtendedProperties.ThumbnailsViewImageHeight = value;
    }

    public int PreferredThumbnailsViewImageWidth
    {
      get => _uListViewExtendedProperties.PreferredThumbnailsViewImageWidth;
      set => _uListViewExtendedProperties.PreferredThumbnailsViewImageWidth = value;
    }

    public int PreferredThumbnailsViewImageHeight
    {
      get => _uListViewExtendedProperties.PreferredThumbnailsViewImageHeight;
      set => _uListViewExtendedProperties.PreferredThumbnailsViewImageHeight = value;
    }

    public int ThumbnailsViewItemHSpace
    {
      get => _thumbnailsViewItemHSpace;
      set => _thumbnailsViewItemHSpace = value;
    }

    public int ThumbnailsViewItemVSpace
    {
      get => _thumbnailsViewItemVSpace;
      set => _thumbnailsViewItemVSpace = value;
    }

    public int ScrollBarSmallChange
    {
      get => _uListViewExtendedProperties.ScrollBarSmallChange;
      set => _uListViewExtendedProperties.ScrollBarSmallChange = value;
    }

    /// <summary>
    /// Reads false and ignores writes until extended properties exist. When true,
    /// UpdateVScrollBarRange keeps the vertical bar hidden whatever the range.
    /// </summary>
    public bool AlwaysHideVScrollBar
    {
      get
      {
        bool flag = false;
        try
        {
          if (_uListViewExtendedProperties != null)
          {
            flag = _uListViewExtendedProperties.AlwaysHideVScrollBar;
          }
        }
        catch
        {
        }
        return flag;
      }
      set
      {
        try
        {
          if (_uListViewExtendedProperties != null)
          {
            _uListViewExtendedProperties.AlwaysHideVScrollBar = value;
          }
        }
        catch
        {
        }
      }
    }

    public int ScrollBarPageSize
    {
      get => _uListViewExtendedProperties.ScrollBarPageSize;
      set => _uListViewExtendedProperties.ScrollBarPageSize = value;
    }

    /// <summary>
    /// Logical pixels per scrolled row: the getter returns the current row height (the details item
    /// height or the thumbnail item height), and the setter discards its value.
    /// </summary>
    public int SmoothScrollFactor
    {
      get => GetRowHeight();
      set {}
    }

    /// <summary>
    /// The private setter is empty, so the extended properties object can only be replaced through
    /// Init.
    /// </summary>
    public UListViewExtendedProperties ExtendedProperties
    {
      get => _uListViewExtendedProperties;
      private set {}
    }

    /// <summary>
    /// On a real change it re-renders the horizontal bar and recomputes the vertical range for the
    /// new mode without resetting its value. It then lays out without rendering the horizontal bar
    /// a second time, paints synchronously and takes focus. Converting the scroll value between
    /// modes is done separately, by PreDisplayModeChangeScrollBarValueConversion.
    /// </summary>
    public UListViewDisplayMode DisplayMode {
      get => _displayMode;
      set
      {
        if (_displayMode != value)
        {
          _displayMode = value;
          _renderer.RenderHorizontalScrollBar();
          UpdateVScrollBarMinMax(false);
          RenderItems(false);
          ThreadSafeUpdate();
          ThreadSafeFocus();
        }
      }
    }

    /// <summary>
    /// Never returns null. In design mode, on an exception, or when the source returns null, the
    /// finally block supplies an empty list. Each read asks the view source again.
    /// </summary>
    public List<ViewItemBase> SelectedItems
    {
      get {
        List<ViewItemBase> list = null;
        try
        {
          if (!DesignMode)
          {
            list = GetViewSource().GetSelectedItems();
          }
        }
        catch
        {
        }
        finally
        {
          if (list == null)
          {
            list = new List<ViewItemBase>();
          }
        }
        return list;
      }
    }

    public string MessageWhenEmpty {
      get => _sMessageWhenEmpty;
      set => _sMessageWhenEmpty = value;
    }
    
    /// <summary>
    /// Toggles a smoke layer that OnPaint draws last over the whole panel; a change repaints at
    /// once.
    /// </summary>
    public bool DrawOvercastLayer
    {
      get => _drawOvercastLayer;
      set
      {
        try
        {
          if (_drawOvercastLayer != value)
          {
            _drawOvercastLayer = value;
            CommonInvalidate();
            ThreadSafeUpdate();
          }
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Toggles the arc-and-line outline drawn around each thumbnail cell; a change repaints at
    /// once.
    /// </summary>
    public bool ThreeDViewItems
    {
      get => _threeDViewItems;
      set
      {
        if (_threeDViewItems != value)
        {
          _threeDViewItems = value;
          CommonInvalidate();
          ThreadSafeUpdate();
        }
      }
    }


    /// <summary>
    /// The diameter comes from the constant (2 × 9 = 18), while the radius getter returns the
    /// field.
    /// </summary>
    protected int GetItemCornerRadius() => _nItemCornerRadius;
    protected int GetItemCornerDiameter() => ITEM_ROUND_CORNER_RADIUS * 2;
    public ViewSourceBase GetViewSource() => _viewSource;
    
    /// <summary>
    /// Stores the source and subscribes OnViewSourceCollectionChanged to its PropertyChanged, so
    /// adds, removes, resets and refreshes trigger a relayout.
    /// </summary>
    public void SetViewSource(ViewSourceBase viewSource)
    {
      _viewSource = viewSource;
      if (_viewSource != null)
      {
        _viewSource.PropertyChanged += new PropertyChangedEventHandler(OnViewSourceCollectionChanged);
      }
    }

    /// <summary>
    /// This event and the others below store handlers with a compare-and-swap loop. The combined
    /// delegate is written only if the field still holds the value that was read; otherwise the
    /// loop retries with the newer value. Subscribes and unsubscribes from different threads
    /// therefore do not overwrite each other.
    /// </summary>
    public event MouseWheelEventHandler MouseWheelScrolled {
      add
      {
        MouseWheelEventHandler handler2;
        MouseWheelEventHandler handler = _mouseWheelScrolled;
        do
        {
          handler2 = handler;
          MouseWheelEventHandler value2 = (MouseWheelEventHandler)Delegate.Combine(handler2, value);
          handler = Interlocked.CompareExchange<MouseWheelEventHandler>(ref _mouseWheelScrolled, value2, handler2);
        }
        while (handler != handler2);
      }
      remove
      {
        MouseWheelEventHandler handler2;
        MouseWheelEventHandler handler = _mouseWheelScrolled;
        do
        {
          handler2 = handler;
          MouseWheelEventHandler value2 = (MouseWheelEventHandler)Delegate.Remove(handler2, value);
          handler = Interlocked.CompareExchange<MouseWheelEventHandler>(ref _mouseWheelScrolled, value2, handler2);
        }
        while (handler != handler2);
      }
    }

    /// <summary>
    /// OnMouseWheel raises this before the view moves; exceptions thrown by handlers are swallowed.
    /// </summary>
    protected virtual void RaiseMouseWheelScrolledEvent()
    {
      try
      {
        if ((EnableRaiseEvents && (_mouseWheelScrolled != null)))
        {
          _mouseWheelScrolled(this, new EventArgs());
        }
      }
      catch
      {
      }
    }

    public event RetrieveContextMenuEventHandler RetrieveContextMenu {
      add
      {
        RetrieveContextMenuEventHandler handler2;
        RetrieveContextMenuEventHandler handler = _retrieveContextMenu;
        do
        {
          handler2 = handler;
          RetrieveContextMenuEventHandler value2 = (RetrieveContextMenuEventHandler)Delegate.Combine(handler2, value);
          handler = Interlocked.CompareExchange<RetrieveContextMenuEventHandler>(ref _retrieveContextMenu, value2, handler2);
        }
        while (handler != handler2);
      }
      remove
      {
        RetrieveContextMenuEventHandler handler2;
        RetrieveContextMenuEventHandler handler = _retrieveContextMenu;
        do
        {
          handler2 = handler;
          RetrieveContextMenuEventHandler value2 = (RetrieveContextMenuEventHandler)Delegate.Remove(handler2, value);
          handler = Interlocked.CompareExchange<RetrieveContextMenuEventHandler>(ref _retrieveContextMenu, value2, handler2);
        }
        while (handler != handler2);
      }
    }

    /// <summary>
    /// Handlers fill RetrieveContextMenuEventArgs.ContextMenu, and OnMouseDown then assigns it to
    /// the panel's ContextMenu. With events disabled, the arguments keep their default.
    /// </summary>
    protected virtual void RaiseRetrieveContextMenuEvent(RetrieveContextMenuEventArgs e)
    {
      if ((EnableRaiseEvents && (_retrieveContextMenu != null)))
      {
        _retrieveContextMenu(this, e);
      }
    }

    public event VScrollBarVisibilityChangedEventHandler VScrollBarVisibilityChanged {
      add
      {
        VScrollBarVisibilityChangedEventHandler handler2;
        VScrollBarVisibilityChangedEventHandler handler = _vScrollBarVisibilityChanged;
        do
        {
          handler2 = handler;
          VScrollBarVisibilityChangedEventHandler value2 = (VScrollBarVisibilityChangedEventHandler)Delegate.Combine(handler2, value);
          handler = Interlocked.CompareExchange<VScrollBarVisibilityChangedEventHandler>(ref _vScrollBarVisibilityChanged, value2, handler2);
        }
        while (handler != handler2);
      }
      remove
      {
        VScrollBarVisibilityChangedEventHandler handler2;
        VScrollBarVisibilityChangedEventHandler handler = _vScrollBarVisibilityChanged;
        do
        {
          handler2 = handler;
          VScrollBarVisibilityChangedEventHandler value2 = (VScrollBarVisibilityChangedEventHandler)Delegate.Remove(handler2, value);
          handler = Interlocked.CompareExchange<VScrollBarVisibilityChangedEventHandler>(ref _vScrollBarVisibilityChanged, value2, handler2);
        }
        while (handler != handler2);
      }
    }

    /// <summary>
    /// Raised after every range update in UpdateVScrollBarRange, whether or not visibility actually
    /// changed.
    /// </summary>
    protected virtual void RaiseVScrollBarVisibilityChangedEvent()
    {
      if ((_vScrollBarVisibilityChanged != null))
      {
        _vScrollBarVisibilityChanged(this);
      }
    }

    public event ItemClickEventHandler ItemClick {
      add
      {
        ItemClickEventHandler handler2;
        ItemClickEventHandler handler = _itemClick;
        do
        {
          handler2 = handler;
          ItemClickEventHandler value2 = (ItemClickEventHandler)Delegate.Combine(handler2, value);
          handler = Interlocked.CompareExchange<ItemClickEventHandler>(ref _itemClick, value2, handler2);
        }
        while (handler != handler2);
      }
      remove
      {
        ItemClickEventHandler handler2;
        ItemClickEventHandler handler = _itemClick;
        do
        {
          handler2 = handler;
          ItemClickEventHandler value2 = (ItemClickEventHandler)Delegate.Remove(handler2, value);
          handler = Interlocked.CompareExchange<ItemClickEventHandler>(ref _itemClick, value2, handler2);
        }
        while (handler != handler2);
      }
    }

    /// <summary>
    /// Raised for the first visible item whose HitTest accepts the click.
    /// </summary>
    protected virtual void RaiseItemClickEvent(ItemClickEvent eventArgs)
    {
      if ((_itemClick != null))
      {
        _itemClick(this, eventArgs);
      }
    }

    public event ItemDoubleClickEventHandler ItemDoubleClick {
      add
      {
        ItemDoubleClickEventHandler handler2;
        ItemDoubleClickEventHandler handler = _itemDoubleClick;
        do
        {
          handler2 = handler;
          ItemDoubleClickEventHandler value2 = (ItemDoubleClickEventHandler)Delegate.Combine(handler2, value);
          handler = Interlocked.CompareExchange<ItemDoubleClickEventHandler>(ref _itemDoubleClick, value2, handler2);
        }
        while (handler != handler2);
      }
      remove
      {
        ItemDoubleClickEventHandler handler2;
        ItemDoubleClickEventHandler handler = _itemDoubleClick;
        do
        {
          handler2 = handler;
          ItemDoubleClickEventHandler value2 = (ItemDoubleClickEventHandler)Delegate.Remove(handler2, value);
          handler = Interlocked.CompareExchange<ItemDoubleClickEventHandler>(ref _itemDoubleClick, value2, handler2);
        }
        while (handler != handler2);
      }
    }

    /// <summary>
    /// Raised by a double-click on an item and by Enter in OnPreviewKeyDown with the first selected
    /// item.
    /// </summary>
    protected virtual void RaiseItemDoubleClickEvent(ItemDoubleClickEvent eventArgs)
    {
      if ((_itemDoubleClick != null))
      {
        _itemDoubleClick(this, eventArgs);
      }
    }

    public event PropertyChangedEventHandler RetrieveVirtualItem {
      add
      {
        PropertyChangedEventHandler handler2;
        PropertyChangedEventHandler handler = _retrieveVirtualItem;
        do
        {
          handler2 = handler;
          PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(handler2, value);
          handler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref _retrieveVirtualItem, value2, handler2);
        }
        while (handler != handler2);
      }
      remove
      {
        PropertyChangedEventHandler handler2;
        PropertyChangedEventHandler handler = _retrieveVirtualItem;
        do
        {
          handler2 = handler;
          PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(handler2, value);
          handler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref _retrieveVirtualItem, value2, handler2);
        }
        while (handler != handler2);
      }
    }

    /// <summary>
    /// Passes the description as the PropertyName of the event arguments.
    /// </summary>
    protected void RaiseRetrieveVirtualItemEvent(string sItemDesc)
    {
      _retrieveVirtualItem(this, new PropertyChangedEventArgs(sItemDesc));
    }

    public bool EnableRaiseEvents {
      get => _bEnableRaiseEvents;
      set => _bEnableRaiseEvents = value;
    }

    /// <summary>
    /// Returns the attached view source's count, or 0 when none is set. This value feeds the row
    /// counts and the empty-message check in OnPaint.
    /// </summary>
    public int GetItemsCount()
    {
      if (_viewSource != null)
      {
        return _viewSource.Count();
      }
      return 0;
    }

    protected static Pen GetHilightPen() => _semiTransparentHilightPen;
    protected static Brush GetSelectedViewItemBackgroundBrush() => _brushSelectedViewItemBackground;
    protected static Brush GetUnselectedItemTextBrush() => _brushUnselectedItemText;
    
    /// <summary>
    /// Selected items get the coloured text brush. A null item makes the property access throw, and
    /// the unselected brush is returned instead.
    /// </summary>
    protected Brush GetItemTextBrush(ViewItemBase item)
    {
      try
      {
        return item.Selected ? GetSelectedItemTextBrush() : GetUnselectedItemTextBrush();
      }
      catch
      {
        return GetUnselectedItemTextBrush();
      }
    }

    protected static Brush GetSelectedItemTextBrush() => _brushSelectedItemText;
    protected static Pen GetColumnDividerLightPen() => _columnDividerSemiTransparentPenLight;
    protected static Pen GetColumnDividerDarkPen() => _columnDividerSemiTransparentPenDark;

    /// <summary>
    /// Clears drag state. It runs in the finally after DoDragDrop and when building the drag data
    /// fails, so the next move goes back to hover tracking.
    /// </summary>
    protected void ResetDragAndDropParams()
    {
      _asyncDataObject = null;
      _bInDragDrop = false;
      _bStartDragging = false;
    }

    /// <summary>
    /// Returns all lasso state to idle after mouse up. The zero points make GenerateLassoRect
    /// produce an empty rectangle.
    /// </summary>
    protected void ResetLassoParams()
    {
      _ptLassoStart = new Point(0, 0);
      _ptLassoEnd = new Point(0, 0);
      _nVScrollValue = 0;
      _nHScrollValue = 0;
      _bStartLassoing = false;
    }

    /// <summary>
    /// Ticks call AutoScrollForLassoSelect. A lasso press starts the timer and the release stops
    /// it.
    /// </summary>
    protected void InitLassoSelectTimer()
    {
      try
      {
        _tmrLassoTool.Interval = 100;
        _tmrLassoTool.Enabled = false;
        _tmrLassoTool.Tick += new EventHandler(_tmrLassoSelect_Tick);
      }
      catch
      {
      }
    }

    /// <summary>
    /// The start point was recorded in client coordinates at the scroll position of the press, so
    /// it is shifted by how far the bars have moved since then; the end point is the live pointer.
    /// Example: press at y 100 with the bar at 0, bar now at 60, pointer at y 200 gives
    /// vScrollDelta −60, startY 40, so y 40 and height 160. Math.Abs lets the lasso be dragged up
    /// or left.
    /// </summary>
    protected Rectangle GenerateLassoRect()
    {
      Rectangle returnValue;
      try
      {
        int vScrollDelta = _nVScrollValue - _externalVScrollBar.Value;
        int hScrollDelta = _nHScrollValue - _externalHScrollBar.Value;
        int startX = _ptLassoStart.X + hScrollDelta;
        int startY = _ptLassoStart.Y + vScrollDelta;
        returnValue = new Rectangle((startX < _ptLassoEnd.X) ? startX : _ptLassoEnd.X, (startY < _ptLassoEnd.Y) ? startY : _ptLassoEnd.Y, Math.Abs(_ptLassoEnd.X - startX), Math.Abs(_ptLassoEnd.Y - startY));
      }
      catch
      {
        returnValue = new Rectangle(0, 0, 0, 0);
      }
      return returnValue;
    }

    /// <summary>
    /// Sets Selected on every item of the current page from whether its invalidation rectangle
    /// meets the lasso, so items that leave the lasso are deselected again. Items outside
    /// _visibleItemsList keep their state.
    /// </summary>
    protected void LassoSelect()
    {
      try
      {
        Rectangle rectangle = GenerateLassoRect();
        foreach (ViewItemBase item in _visibleItemsList)
        {
          item.Selected = rectangle.IntersectsWith(item.GetInvalidRect());
        }
      }
      catch
      {
      }
    }

    private void _tmrLassoSelect_Tick(object sender, EventArgs e)
    {
      AutoScrollForLassoSelect();
    }

    /// <summary>
    /// Checks the edges in the order top, bottom, right, left, and scrolls one bar by one step per
    /// call. The step is the thumbnail image height in Thumbnails mode and the details row height
    /// otherwise. Edge bands are 20 pixels, measured below the column header in Details and above a
    /// visible horizontal bar at the bottom. Returns true after scrolling, re-selecting and
    /// repainting, so the mouse-move caller skips its own pass.
    /// </summary>
    private bool AutoScrollForLassoSelect()
    {
      try
      {
        int scrollStep = (DisplayMode == UListViewDisplayMode.Thumbnails) ? ThumbnailsViewImageHeight : DetailsViewItemHeight;
        int edgeBand = 20;
        if (_ptLassoEnd.Y <= (edgeBand + ((DisplayMode == UListViewDisplayMode.Details) ? _columnHeader.Height : 0)))
        {
          if ((_externalVScrollBar.Visible && (_externalVScrollBar.Value > _externalVScrollBar.Minimum)))
          {
            // Scrolling up stops at 0; scrolling down, the value is clamped at Maximum.
            _externalVScrollBar.Value = (_externalVScrollBar.Value - scrollStep > 0) ? (_externalVScrollBar.Value - scrollStep) : 0;
            LassoSelect();
            this.Refresh();
            return true;
          }
        }
        else if (_ptLassoEnd.Y >= ((Height - edgeBand) - (_externalHScrollBar.Visible ? _externalHScrollBar.Height : 0)))
        {
          if ((_externalVScrollBar.Visible && (_externalVScrollBar.Value < _externalVScrollBar.Maximum)))
          {
            _externalVScrollBar.Value = ((_externalVScrollBar.Value + scrollStep) > _externalVScrollBar.Maximum) ? _externalVScrollBar.Maximum : (_externalVScrollBar.Value + scrollStep);
            LassoSelect();
            this.Refresh();
            return true;
          }
        }
        else if (_ptLassoEnd.X >= (GetAvailableWidth(false) - edgeBand))
        {
          if ((_externalHScrollBar.Visible && (_externalHScrollBar.Value < _externalHScrollBar.Maximum)))
          {
            _externalHScrollBar.Value = ((_externalHScrollBar.Value + scrollStep) > _externalHScrollBar.Maximum) ? _externalHScrollBar.Maximum : (_externalHScrollBar.Value + scrollStep);
            LassoSelect();
            this.Refresh();
            return true;
          }
        }
        else if (((_ptLassoEnd.X <= edgeBand) && _externalHScrollBar.Visible) && (_externalHScrollBar.Value > _externalHScrollBar.Minimum))
        {
          _externalHScrollBar.Value = (_externalHScrollBar.Value - scrollStep > 0) ? (_externalHScrollBar.Value - scrollStep) : 0;
          LassoSelect();
          this.Refresh();
          return true;
        }
      }
      catch
      {
      }
      return false;
    }

    /// <summary>
    /// Draws only while a lasso is active, and is called after the items so the lasso overlays
    /// them.
    /// </summary>
    protected void DrawLassoRectangle(Graphics g)
    {
      try
      {
        if (_bStartLassoing)
        {
          Rectangle rectangle = GenerateLassoRect();
          g.FillRectangle(_renderer.LassoSelectionBrush, rectangle);
          g.DrawRectangle(_renderer.LassoSelectionPen, rectangle);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Maps a client point to a grid cell for the lasso, returning the row in X and the column in
    /// Y, or (−1, −1) if something throws. For the start point, the scroll delta since the press is
    /// added back. The row is a ceiling division minus one: with row height 100, y 250 gives 2 + 1
    /// − 1 = 2 and y 200 gives 2 + 0 − 1 = 1. A y at or below 0 gives row 0, and the column works
    /// the same way with the item width.
    /// </summary>
    protected Point GetRowAndColumnFromPointInThumbnailsViewForLasso(Point ptMouse, bool bStartPoint)
    {
      Point point = new Point(-1, -1);
      try
      {
        int logicalY = ptMouse.Y + _nTopLogicalPixel;
        if (bStartPoint)
        {
          int vScrollDelta = _nVScrollValue - _externalVScrollBar.Value;
          logicalY += vScrollDelta;
        }
        int logicalX = ptMouse.X + ExtendedProperties.LeftLogicalPixel;
        int itemImageHeight = GetRowHeight();
        int row = 0;
        if (logicalY > 0)
        {
          row = (logicalY / itemImageHeight) + ((logicalY % itemImageHeight == 0) ? 0 : 1) - 1;
        }
        int column = 0;
        if (logicalX > 0)
        {
          column = (logicalX / ThumbnailsViewItemWidth) + ((logicalX % ThumbnailsViewItemWidth == 0) ? 0 : 1) - 1;
        }
        point.X = row;
        point.Y = column;
      }
      catch
      {
      }
      return point;
    }

    /// <summary>
    /// InitializeComponent runs first, creating the components container and _timer. The thumbnail,
    /// popup and status formats are cloned from the details format after it gets NoWrap, ellipsis
    /// trimming and centred line alignment. Each clone then overrides only what differs.
    /// </summary>
    public UListViewPanel()
    {
      InitializeComponent();
      DoubleBuffered = true;

      // File explorer style columns
      _sfDetailsView.FormatFlags |= StringFormatFlags.NoWrap;
      _sfDetailsView.Trimming = StringTrimming.EllipsisCharacter;
      _sfDetailsView.LineAlignment = StringAlignment.Center;

      // Thumbnails view column pane
      _sfThumbnailsView = (StringFormat)_sfDetailsView.Clone();
      _sfThumbnailsView.Alignment = StringAlignment.Center;
      _thumbnailViewItemDisplayStyle = ThumbnailViewItemStyle.Normal;

      // Popup View column pane
      _sfPopupThumbnailsView = (StringFormat)_sfDetailsView.Clone();
      _sfPopupThumbnailsView.Alignment = StringAlignment.Center;
      _sfPopupThumbnailsView.LineAlignment = StringAlignment.Near;
      // The popup format drops NoWrap and adds LineLimit, so a title can wrap inside the two-line
      // Popup rectangle while a line that fits only partly is not drawn.
      _sfPopupThumbnailsView.FormatFlags &= ~StringFormatFlags.NoWrap;
      _sfPopupThumbnailsView.FormatFlags |= StringFormatFlags.LineLimit;
      _sfPopupThumbnailsView.Trimming = StringTrimming.EllipsisCharacter;
      
      _sfDownloadingStatusMessage = (StringFormat)_sfDetailsView.Clone();
      _sfDownloadingStatusMessage.Alignment = StringAlignment.Near;

      // Lasso Select
      InitLassoSelectTimer();
    }

    public IContainer GetComponents() => components;

    /// <summary>
    /// Must be called before the panel is laid out or painted, since most scroll, layout and paint
    /// paths dereference these objects. The panel only changes the bars' value, range, size and
    /// visibility and draws the header; it does not create them.
    /// </summary>
    public void Init(UListViewExtendedProperties extendedProperties, UListViewRenderer renderer, UListViewEventsManager eventsManager, UdScrollBarEx externalHScrollBar, UdScrollBarEx externalVScrollBar, UListViewColumnHeader columnHeader)
    {
      _uListViewExtendedProperties = extendedProperties;
      _renderer = renderer;
      _eventsManager = eventsManager;
      _externalHScrollBar = externalHScrollBar;
      _externalVScrollBar = externalVScrollBar;
      _columnHeader = columnHeader;
    }

    /// <summary>
    /// Only ViewSourceBaseCollectionChangedEventArgs are handled. Add relayouts with the added
    /// item, which skips layout when that item lies past the current page. Remove, Reset and
    /// Refresh relayout the page. Update runs only when a layout took place.
    /// </summary>
    protected void OnViewSourceCollectionChanged(object sender, PropertyChangedEventArgs args)
    {
      ViewSourceBaseCollectionChangedEventArgs viewSourceCollectionBaseChangedEventArgs = args as ViewSourceBaseCollectionChangedEventArgs;
      if (viewSourceCollectionBaseChangedEventArgs != null) {
        if (viewSourceCollectionBaseChangedEventArgs.PropertyName == "Add")
        {
          if (RenderItems(viewSourceCollectionBaseChangedEventArgs.ViewItem))
          {
            ThreadSafeUpdate();
          }
        }
        else if (((viewSourceCollectionBaseChangedEventArgs.PropertyName == "Remove") || (viewSourceCollectionBaseChangedEventArgs.PropertyName == "Reset")) || (viewSourceCollectionBaseChangedEventArgs.PropertyName == "Refresh"))
        {
          if (viewSourceCollectionBaseChangedEventArgs.PropertyName == "Reset")
          {
            // Moves to the top without repainting; the RenderItems call that follows draws the
            // page from row 0.
            ScrollToItem(0, false);
          }
          if (RenderItems())
          {
            ThreadSafeUpdate();
          }
        }
      }
    }

    /// <summary>
    /// Items per row and rows per page depend on Width and Height, so a size change relayouts. This
    /// is skipped while EnableRaiseEvents is false.
    /// </summary>
    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e);
      if (_bEnableRaiseEvents)
      {
        RenderItems();
        ThreadSafeUpdate();
      }
    }

    protected override void OnResize(EventArgs eventargs)
    {
      base.OnResize(eventargs);
    }

    /// <summary>
    /// Counts whole rows that fit the viewport. Example: Details, Height 400, header 25, no
    /// horizontal bar, row height 30 gives 375 / 30 = 12. A result of 0, from a viewport shorter
    /// than a row or from an exception, is replaced by ScrollBarPageSize, so paging never steps by
    /// zero.
    /// </summary>
    protected int GetNumberOfRowsInAPage()
    {
      int returnValue = 0;
      try
      {
        switch (DisplayMode)
        {
          case UListViewDisplayMode.Details:
          case UListViewDisplayMode.Thumbnails:
            returnValue = GetAvailableHeight() / GetRowHeight();
            break;
          default:
            break;
        }
      }
      catch
      {
      }
      finally
      {
        if (returnValue == 0)
        {
          returnValue = ScrollBarPageSize;
        }
      }
      return returnValue;
    }

    protected int GetNumberOfRows(bool bIgnoreVerticalScrollBar = false) => GetNumberOfRows(DisplayMode, bIgnoreVerticalScrollBar);

    /// <summary>
    /// Details has one row per item. Thumbnails uses a ceiling division: width 500 and item width
    /// 120 give 4 per row, and 10 items give 10 / 4 = 2 plus 1 for the remainder, 3 rows. A panel
    /// narrower than one item divides by zero, and the catch yields 0. bIgnoreVerticalScrollBar
    /// measures the width as if the bar were hidden.
    /// </summary>
    protected int GetNumberOfRows(UListViewDisplayMode displayMode, bool bIgnoreVerticalScrollBar = false)
    {
      int returnValue = 0;
      try
      {
        int itemCount = GetItemsCount();
        switch (displayMode)
        {
          case UListViewDisplayMode.Details:
            returnValue = itemCount;
            break;
          case UListViewDisplayMode.Thumbnails:
          {
            int itemsPerRow = GetAvailableWidth(bIgnoreVerticalScrollBar) / ThumbnailsViewItemWidth;
            int numberOfRows = itemCount / itemsPerRow;
            returnValue = numberOfRows + ((itemCount % itemsPerRow == 0) ? 0 : 1);
            break;
          }
          default:
            break;
        }
      }
      catch
      {
      }
      return returnValue;
    }

    protected int GetLogicalHeight() => GetLogicalHeight(DisplayMode);

    /// <summary>
    /// Full content height for a mode: rows × that mode's row height + ExtraLogicalHeight, or 0 on
    /// failure.
    /// </summary>
    protected int GetLogicalHeight(UListViewDisplayMode displayMode)
    {
      int returnValue = 0;
      try
      {
        returnValue = (GetNumberOfRows(displayMode) * GetRowHeight(displayMode)) + ExtraLogicalHeight;
      }
      catch
      {
      }
      return returnValue;
    }

    /// <summary>
    /// Zero-based row holding the item in the current mode. Details rows equal the live order.
    /// Returns 0 if anything throws.
    /// </summary>
    protected int GetRowNumberOfItem(ViewItemBase viewItem)
    {
      try
      {
        switch (DisplayMode)
        {
          case UListViewDisplayMode.Details:
            return viewItem.GetLiveOrder();
          case UListViewDisplayMode.Thumbnails:
          {
            // One-based position; the ceiling division and the -1 below turn it into a zero-based
            // row. Example: 4 per row, live order 4 gives position 5, ceiling 2, row 1.
            int positionOneBased = viewItem.GetLiveOrder() + 1;

            int itemsPerRow = GetAvailableWidth(false) / ThumbnailsViewItemWidth;
            int numberOfRows = positionOneBased / itemsPerRow;
            if (positionOneBased % itemsPerRow != 0) {
              numberOfRows++;
            }
  
            int returnValue = numberOfRows - 1;
            return (returnValue < 0 ? 0 : returnValue);
          }
          default:
            break;
        }
      }
      catch
      {
      }
      return 0;
    }

    public bool GetIgnoreVScrollBarEvent() => _bIgnoreVScrollBarEvent;
    public void SetIgnoreVScrollBarEvent(bool b) => _bIgnoreVScrollBarEvent = b;

    /// <summary>
    /// The parameterless variant recomputes the range. The overload that takes arguments is virtual
    /// and empty here.
    /// </summary>
    protected virtual void OnVScrollBarMinMaxChangeEvent()
    {
      UpdateVScrollBarMinMax(false);
    }

    protected virtual void OnVScrollBarMinMaxChangeEvent(VScrollBarMinMaxChangeEventArgs e) {}

    /// <summary>
    /// Converts the bar value to a new SmoothScrollFactor by scaling it by new ÷ old. Example:
    /// value 90, old factor 30, new 60 gives 90 × 2 = 180. The view moves without repainting, and
    /// Maximum is raised first when the new value would exceed it.
    /// </summary>
    public void PreSmoothScrollFactorChangeScrollBarValueConversion(int nNewFactor)
    {
      float oldFactor = SmoothScrollFactor;
      int newValue = (int)(_externalVScrollBar.Value * (nNewFactor / oldFactor));
      ScrollToItem(newValue, false);
      if (_externalVScrollBar.Maximum < newValue)
      {
        _externalVScrollBar.Maximum = newValue;
      }
      _externalVScrollBar.Value = newValue;
    }

    /// <summary>
    /// Keeps the relative scroll position across a display-mode switch. It reads DisplayMode as the
    /// mode being left and computes the range of the other mode, applying the old fraction Value /
    /// Maximum to the new maximum. Example: Value 300 of 600 in Thumbnails with a Details maximum
    /// of 825 gives 0.5 × 825 = 412. The view moves without repainting.
    /// </summary>
    public void PreDisplayModeChangeScrollBarValueConversion()
    {
      try
      {
        switch (DisplayMode)
        {
          case UListViewDisplayMode.Thumbnails:
          {
            int logicalHeight = GetLogicalHeight(UListViewDisplayMode.Details);
            int max = logicalHeight - GetAvailableHeight(UListViewDisplayMode.Details);
            int value = (int)((((double)_externalVScrollBar.Value) / ((double)_externalVScrollBar.Maximum)) * max);
            value = (value > max) ? max : value;
            _externalVScrollBar.Maximum = max;
            _externalVScrollBar.Value = value;
            ScrollToItem(value, false);
            break;
          }
          case UListViewDisplayMode.Details:
          {
            int logicalHeight = GetLogicalHeight(UListViewDisplayMode.Thumbnails);
            int max = logicalHeight - GetAvailableHeight(UListViewDisplayMode.Thumbnails);
            int value = (int)((((double)_externalVScrollBar.Value) / ((double)_externalVScrollBar.Maximum)) * max);
            value = (value > max) ? max : value;
            _externalVScrollBar.Maximum = max;
            _externalVScrollBar.Value = value;
            ScrollToItem(value, false);
            break;
          }
        }
      }
      catch
      {
      }
    }

    public void UpdateHScrollBarMinMax(bool bResetValue) {}

    /// <summary>
    /// If every row fits a page (measured as if the bar were hidden, so the bar's own width does
    /// not change the answer), the view returns to the top and the value is reset. Otherwise max is
    /// the logical height minus the viewport height. Example: 40 Details rows of 30 = 1200 and a
    /// 375 viewport give max 825. The range is applied on the window thread, then the bars are
    /// resized.
    /// </summary>
    public void UpdateVScrollBarMinMax(bool bResetValue)
    {
      int min = 0;
      int max = 0;
      int num3 = GetItemsCount();
      bool bAllItemsFit = false;
      switch (DisplayMode)
      {
        case UListViewDisplayMode.Details:
        case UListViewDisplayMode.Thumbnails:
          bAllItemsFit = GetNumberOfRows(true) <= GetNumberOfRowsInAPage();
          break;
      }
      if (bAllItemsFit)
      {
        ScrollToItem(0, false);
        bResetValue = true;
      }
      else
      {
        switch (DisplayMode)
        {
          case UListViewDisplayMode.Details:
          {
            int logicalHeight = GetLogicalHeight();
            max = logicalHeight - GetAvailableHeight(DisplayMode);
            break;
          }
          case UListViewDisplayMode.Thumbnails:
          {
            int logicalHeight = GetLogicalHeight();
            max = logicalHeight - GetAvailableHeight();
            break;
          }
        }
      }

      if (max < 0) {
        max = 0;
      }

      if (_externalVScrollBar != null)
      {
        int largeChange = GetNumberOfRowsInAPage();

        if (BarsInvokeRequired()) {
          Invoke(new ThreadCorrectVScrollBarRangeUpdate(UpdateVScrollBarRange), new object[] {min, max, largeChange, bResetValue});
        } else {
          UpdateVScrollBarRange(min, max, largeChange, bResetValue);
        }
      }
      
      try
      {
        if (_externalVScrollBar.Visible && _externalHScrollBar.Visible)
        {
          // When both bars show, each stops short by the other's thickness, leaving the corner
          // free for the renderer's DrawIntersectionOfScrollBars.
          ThreadSafeVScrollBarSizeUpdate(Height - _externalHScrollBar.Height);
          ThreadSafeHScrollBarSizeUpdate(Width - _externalVScrollBar.Width);
        }
        else if (_externalVScrollBar.Visible && !_externalHScrollBar.Visible)
        {
          ThreadSafeVScrollBarSizeUpdate(Height);
        }
        else if (!_externalVScrollBar.Visible && _externalHScrollBar.Visible)
        {
          ThreadSafeHScrollBarSizeUpdate(Width);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Whether a change to the bars must go to the window's thread, through the panel's Invoke. The
    /// panel is asked: a bar not shown yet has no handle to ask (its Invoke then runs on the calling
    /// thread), and a bar shown from another thread would get its handle there.
    /// </summary>
    private bool BarsInvokeRequired()
    {
      return IsHandleCreated && InvokeRequired;
    }

    /// <summary>
    /// Does nothing when the height already matches; otherwise sets it directly or through Invoke
    /// on the window thread.
    /// </summary>
    protected void ThreadSafeVScrollBarSizeUpdate(int nNewHeight)
    {
      MethodInvoker method = null;
      try
      {
        if (_externalVScrollBar.Height != nNewHeight)
        {
          if (BarsInvokeRequired())
          {
            if (method == null)
            {
              method = delegate {
                _externalVScrollBar.Height = nNewHeight;
              };
            }
            Invoke(method);
          }
          else
          {
            _externalVScrollBar.Height = nNewHeight;
          }
        }
      }
      catch
      {
      }
    }

   protected void ThreadSafeHScrollBarSizeUpdate(int nNewWidth)
    {
      MethodInvoker method = null;
      try
      {
        if (_externalHScrollBar.Width != nNewWidth)
        {
          if (BarsInvokeRequired())
          {
            if (method == null)
            {
              method = delegate {
                _externalHScrollBar.Width = nNewWidth;
              };
            }
            Invoke(method);
          }
          else
          {
            _externalHScrollBar.Width = nNewWidth;
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Value is reset before Minimum and Maximum change. LargeChange and SmallChange are converted
    /// from rows to pixels with the current row height; for example, 12 rows per page at 30 pixels
    /// gives LargeChange 360. The bar shows whenever min and max differ, unless
    /// AlwaysHideVScrollBar keeps it hidden. An exception partway leaves the later settings
    /// unapplied.
    /// </summary>
    private void UpdateVScrollBarRange(int nMin, int nMax, int nLargeChange, bool bResetValue)
    {
      bool hasRange = nMin != nMax;
      try
      {
        if (bResetValue)
        {
          _externalVScrollBar.Value = 0;
        }
        _externalVScrollBar.Minimum = nMin;
        _externalVScrollBar.Maximum = nMax;
        _externalVScrollBar.LargeChange = nLargeChange * GetRowHeight();
        _externalVScrollBar.SmallChange = ScrollBarSmallChange * GetRowHeight();
        _externalVScrollBar.Visible = AlwaysHideVScrollBar ? false : hasRange;
        RaiseVScrollBarVisibilityChangedEvent();
      }
      catch
      {
      }
    }

    /// <summary>
    /// Looks up the view item for the data item and hands it to the ViewItemBase overload; failures
    /// are swallowed.
    /// </summary>
    public void MakeItemVisible(DataItemBase dataItem, bool bMinimalShift = false)
    {
      try
      {
        ViewItemBase viewItem = GetViewSource().Get(dataItem);
        MakeItemVisible(viewItem, bMinimalShift);
      }
      catch
      {
      }
    }

    /// <summary>
    /// With bMinimalShift the view moves as little as possible. An item below the last visible row
    /// is scrolled until its bottom meets the viewport bottom; any other item off screen is put at
    /// the top. Example: row height 30, row 20 (pixels 600–630), top 300, viewport 250 gives a
    /// delta of 630 − 550 = 80 and a new top of 380. Both paths then refresh the range, relayout
    /// and paint.
    /// </summary>
    public void MakeItemVisible(ViewItemBase viewItem, bool bMinimalShift = false)
    {
      try
      {
        if (bMinimalShift)
        {
          int rowNumberOfInterest = GetRowNumberOfItem(viewItem);
          GetFirstVisibleItemRowNumber();
          bool isBelowVisibleRange = rowNumberOfInterest > GetLastVisibleItemRowNumber();
          int topPixel = rowNumberOfInterest * GetRowHeight();
          int bottomPixel = topPixel + GetRowHeight();
          bool isFullyVisible = (topPixel >= _nTopLogicalPixel) && (bottomPixel <= (_nTopLogicalPixel + GetAvailableHeight()));
          if (!isFullyVisible)
          {
            if (isBelowVisibleRange)
            {
              int trueDelta = bottomPixel - (_nTopLogicalPixel + GetAvailableHeight());
              int value = _nTopLogicalPixel + trueDelta;
              ScrollToItem(value, false);
              try
              {
                // The view has already moved to this position, so the bar value is set while its
                // scroll callback is ignored.
                SetIgnoreVScrollBarEvent(true);
                _externalVScrollBar.Value = value;
              }
              catch
              {
              }
              finally
              {
                SetIgnoreVScrollBarEvent(false);
              }
            }
            else
            {
              ScrollToItem(viewItem, false, true);
            }
          }
          UpdateVScrollBarMinMax(false);
          RenderItems();
          ThreadSafeUpdate();
        }
        else
        {
          int rowNumberOfInterest = GetRowNumberOfItem(viewItem);
          // The item counts as visible only when its row is strictly after the first row and
          // before the last whole row. Example: top 95, factor 30, 12 rows per page gives first
          // row 3, and rows 4 to 13 count as visible. Anything else is scrolled to the top.
          bool isVisible = (rowNumberOfInterest <= (_nTopLogicalPixel / SmoothScrollFactor)) ? false : ((rowNumberOfInterest >= (((_nTopLogicalPixel / SmoothScrollFactor) + GetNumberOfRowsInAPage()) - ((_nTopLogicalPixel % SmoothScrollFactor == 0) ? 0 : 1))) ? false : true);
          if (!isVisible)
          {
            ScrollToItem(viewItem, false, true);
          }
          UpdateVScrollBarMinMax(false);
          RenderItems();
          ThreadSafeUpdate();
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Chooses a top row that shows the item, but near the end uses numOfRows − rowsInPage so the
    /// last page stays full. Example: 50 rows, 10 per page: row 45 gives 45 + 10 &gt; 49, so the
    /// top row is 40; row 20 gives top row 20. The pixel position is topRow × SmoothScrollFactor,
    /// and the bar is moved to match when requested.
    /// </summary>
    public void ScrollToItem(ViewItemBase viewItem, bool bUpdateUI, bool bUpdateVScrollBarValue)
    {
      int topRow = 0;
      switch (DisplayMode)
      {
        case UListViewDisplayMode.Details:
        case UListViewDisplayMode.Thumbnails:
        {
          int numOfRows = GetNumberOfRows();
          int rowNo = GetRowNumberOfItem(viewItem);
          int numOfRowsInPage = GetNumberOfRowsInAPage();
          if ((rowNo + numOfRowsInPage) > (numOfRows - 1))
          {
            topRow = numOfRows - numOfRowsInPage;
          }
          else
          {
            topRow = rowNo;
          }
          ScrollToItem(topRow * SmoothScrollFactor, bUpdateUI);
          if (bUpdateVScrollBarValue)
          {
            _externalVScrollBar.Value = topRow * SmoothScrollFactor;
          }
          break;
        }
      }
    }

    /// <summary>
    /// Scroll bar callback: scrolls and repaints at the new pixel value unless the ignore flag is
    /// set.
    /// </summary>
    public void OnVScrollBar_Scroll(int nNewValue)
    {
      if (GetIgnoreVScrollBarEvent())
      {
        return;
      }
      ScrollToItem(nNewValue, true);
    }

    /// <summary>
    /// Stores the new top and, when bUpdateUI is true, relayouts and paints. An unchanged value
    /// does nothing, so repeating a position costs no relayout.
    /// </summary>
    public void ScrollToItem(int nNewTopLogicalPixel, bool bUpdateUI = true)
    {
      try
      {
        if (_nTopLogicalPixel != nNewTopLogicalPixel)
        {
          _nTopLogicalPixel = nNewTopLogicalPixel;
          if (bUpdateUI)
          {
            RenderItems();
            ThreadSafeUpdate();
          }
        }
      }
      catch
      {
      }
    }

    protected override void OnScroll(ScrollEventArgs se)
    {
      base.OnScroll(se);
    }

    public bool RenderItems(bool bRenderHorizontalScrollBar = true)
    {
      return RenderItems(null, false, bRenderHorizontalScrollBar);
    }

    private bool RenderItems(ViewItemBase viewItemAffected)
    {
      return RenderItems(viewItemAffected, false, true);
    }

    /// <summary>
    /// Stops the tooltip timer, optionally re-renders the horizontal bar, and sets the vertical
    /// bar's visibility on the window thread from the all-rows-fit test. It then positions the
    /// page's items for the current mode. Returns false, without invalidating, when there is no
    /// view source or the affected item lies beyond the page.
    /// </summary>
    private bool RenderItems(ViewItemBase viewItemAffected, bool bMarkedOnly, bool bRenderHorizontalScrollBar = true)
    {
      MethodInvoker invoker = null;
      {
        _eventsManager.StopToolTipTimer(true);

        try
        {
          if (bRenderHorizontalScrollBar)
          {
            _renderer.RenderHorizontalScrollBar();
          }
        }
        catch
        {
        }

        bool bAllItemsFit = false;
        switch (DisplayMode)
        {
          case UListViewDisplayMode.Details:
          case UListViewDisplayMode.Thumbnails:
            bAllItemsFit = GetNumberOfRows(true) <= GetNumberOfRowsInAPage();
            break;
        }

        if (BarsInvokeRequired())
        {
          if (invoker == null)
          {
            invoker = delegate {
              _externalVScrollBar.Visible = !bAllItemsFit;
            };
          }
          Invoke(invoker);
        }
        else
        {
          _externalVScrollBar.Visible = !bAllItemsFit;
        }
      }

      switch (DisplayMode)
      {
        case UListViewDisplayMode.Details:
            if (!RenderItemsForDetailsView(viewItemAffected, bMarkedOnly))
            {
              return false;
            }
            break;
        case UListViewDisplayMode.Thumbnails:
            if (!RenderItemsForThumbnailsView(viewItemAffected, bMarkedOnly))
            {
              return false;
            }
            break;
      }
      return true;
    }

    /// <summary>
    /// Positions one full-width row per item, starting from the partly scrolled first row. Example:
    /// top 95, row height 30 gives row 3 and offset 5; the factor is −5/30, so the first top is −5
    /// plus the 25-pixel header, 20. availableHeight adds one row so a row cut by the bottom edge
    /// is fetched too: Height 400 gives 430 / 30 = 14 items. Bottom is Top + height − 1, so
    /// adjacent rows share no pixel.
    /// </summary>
    private bool RenderItemsForDetailsView(ViewItemBase viewItemAffected, bool bMarkedOnly)
    {
      if (_viewSource == null)
      {
        return false;
      }

      int rowNo = _nTopLogicalPixel / SmoothScrollFactor;
      int offsetY = _nTopLogicalPixel % SmoothScrollFactor;
      int availableHeight = Height + DetailsViewItemHeight;
      if ((viewItemAffected != null) && (viewItemAffected.GetLiveOrder() > (availableHeight / DetailsViewItemHeight)))
      {
        return false;
      }
      _visibleItemsList = _viewSource.GetItems(rowNo, availableHeight / DetailsViewItemHeight);
      float flMultiFactor = ((float)(-offsetY)) / ((float)(SmoothScrollFactor));
      int firstRowTop = ((int)(DetailsViewItemHeight * flMultiFactor)) + GetStartingYPosition();
      int index = 0;
      for (int j = firstRowTop; j < availableHeight; j += DetailsViewItemHeight)
      {
        if (index >= _visibleItemsList.Count)
        {
          break;
        }
        ViewItemBase item = _visibleItemsList[index];
        // With bMarkedOnly, only marked items are repositioned and each row is invalidated
        // separately. Otherwise every item is positioned and the whole client area is invalidated
        // once after the loop.
        if ((bMarkedOnly && item.Marked) || !bMarkedOnly)
        {
          item.Left = 0;
          item.Right = GetAvailableWidth(false);
          item.Top = j;
          item.Bottom = (j + DetailsViewItemHeight) - 1;
          item.Rendered = true;
        }
        if (bMarkedOnly)
        {
          CommonInvalidate(new Rectangle(item.Left, item.Top, GetAvailableWidth(false), DetailsViewItemHeight));
        }
        rowNo++;
        index++;
      }
      if (!bMarkedOnly)
      {
        CommonInvalidate();
      }
      return true;
    }

    /// <summary>
    /// Fetches whole rows from the first item of the first visible row and lays them out left to
    /// right, row by row, until a row would start below Height. Example: width 500, item width 120
    /// gives 4 per row; top 250 with item height 100 gives row 2, first index 8, offset 50, and a
    /// first row y of −50 + VSpace. Fetched items past the stopping row stay in the list without
    /// being repositioned.
    /// </summary>
    private bool RenderItemsForThumbnailsView(ViewItemBase viewItemAffected, bool bMarkedOnly)
    {
      if (_viewSource == null)
      {
        return false;
      }

      int nItemsInARow = GetAvailableWidth(false) / ThumbnailsViewItemWidth;
      int firstItemIndex = (_nTopLogicalPixel / SmoothScrollFactor) * nItemsInARow;
      int offsetY = _nTopLogicalPixel % SmoothScrollFactor;
      int availableHeight = Height + ThumbnailsViewItemHeight;
      _visibleItemsList = _viewSource.GetItems(firstItemIndex, (availableHeight / ThumbnailsViewItemHeight) * nItemsInARow);
      if ((viewItemAffected != null) && (viewItemAffected.GetLiveOrder() > (availableHeight / DetailsViewItemHeight)))
      {
        return false;
      }

      int x = ThumbnailsViewItemHSpace;
      int y = ThumbnailsViewItemVSpace;
      float flMultiFactor = ((float)(-offsetY)) / ((float)(SmoothScrollFactor));
      int firstRowOffset = (int)(ThumbnailsViewItemHeight * flMultiFactor);
      y = firstRowOffset + ThumbnailsViewItemVSpace;
      int index = 0;
      while (index < _visibleItemsList.Count)
      {
        if (y > Height)
        {
          break;
        }
        for (int j = 0; j < nItemsInARow; j++)
        {
          if (index >= _visibleItemsList.Count)
          {
            break;
          }
          ViewItemBase item = _visibleItemsList[index];
          if ((bMarkedOnly && item.Marked) || !bMarkedOnly)
          {
            item.Left = x;
            x += ThumbnailsViewItemWidth;
            item.Right = item.Left + ThumbnailsViewItemWidth;
            item.Top = y;
            item.Bottom = item.Top + ThumbnailsViewItemHeight;
            // Centres the image horizontally in the cell. Example: cell 120 and image 96 give
            // ImageLeft = Left + 12.
            item.ImageLeft = item.Left + ((ThumbnailsViewItemWidth - ThumbnailsViewImageWidth) / 2);
            item.ImageTop = item.Top + ThumbnailsViewItemImageTopPadding;
            item.ImageRight = item.ImageLeft + ThumbnailsViewImageWidth;
            item.ImageBottom = item.ImageTop + ThumbnailsViewImageHeight;
            item.Rendered = true;
            CommonInvalidate(new Rectangle(item.Left, item.Top, ThumbnailsViewItemWidth, ThumbnailsViewItemHeight));
          }
          index++;
        }
        x = 0;
        y += ThumbnailsViewItemHeight + ThumbnailsViewItemVSpace;
      }
      if (!bMarkedOnly)
      {
        CommonInvalidate();
      }
      return true;
    }

    /// <summary>
    /// Width minus the vertical bar when that bar is visible. Design mode and
    /// bIgnoreVerticalScrollBar skip the subtraction, which lets the fit test decide without
    /// depending on whether the bar is currently shown.
    /// </summary>
    protected int GetAvailableWidth(bool bIgnoreVerticalScrollBar = false)
    {
      int returnValue = Width;
      try
      {
        if (!DesignMode && (!bIgnoreVerticalScrollBar && _externalVScrollBar.Visible))
        {
          returnValue -= _externalVScrollBar.Width;
        }
      }
      catch
      {
      }
      return returnValue;
    }

    protected int GetAvailableHeight() => GetAvailableHeight(DisplayMode);

    /// <summary>
    /// Details subtracts the column header and a visible horizontal bar; Thumbnails uses the full
    /// Height. Design mode and exceptions give Height.
    /// </summary>
    protected int GetAvailableHeight(UListViewDisplayMode displayMode)
    {
      int returnValue = Height;
      try
      {
        if (!DesignMode)
        {
          switch (displayMode)
          {
            case UListViewDisplayMode.Details:
              returnValue -= _columnHeader.Height + (_externalHScrollBar.Visible ? _externalHScrollBar.Height : 0);
              break;
            default:
              break;
          }
        }
      }
      catch
      {
      }
      return returnValue;
    }

    /// <summary>
    /// Y of the first row: below the column header in Details, 0 otherwise.
    /// </summary>
    protected int GetStartingYPosition()
    {
      int returnValue = 0;
      try
      {
        if ((!DesignMode && (DisplayMode == UListViewDisplayMode.Details)))
        {
          returnValue += _columnHeader.Height;
        }
      }
      catch
      {
      }
      return returnValue;
    }

    /// <summary>
    /// Off the window thread, Invoke blocks until Focus has run there. Errors, including a missing
    /// window handle, are swallowed.
    /// </summary>
    protected void ThreadSafeFocus()
    {
      try
      {
        if (InvokeRequired)
        {
          Invoke(new ThreadSafeFocusDelegate(Focus));
        }
        else
        {
          Focus();
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Forces pending invalidations to paint now on the window thread; off that thread, Invoke
    /// waits for the paint to finish.
    /// </summary>
    protected void ThreadSafeUpdate()
    {
      try
      {
        if (InvokeRequired)
        {
          Invoke(new ThreadSafeUpdateDelegate(Update));
        }
        else
        {
          Update();
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// The items are laid out on the view source's worker too; the invalidation is posted to the
    /// list's thread (Mono's double buffer, unlike Win32's InvalidateRect, is not safe across threads).
    /// </summary>
    public void CommonInvalidate()
    {
      CommonInvalidate(ClientRectangle);
    }

    /// <summary>
    /// From another thread the request is queued with BeginInvoke, so the caller does not wait for
    /// the window thread.
    /// </summary>
    private void CommonInvalidate(Rectangle rc)
    {
      try
      {
        if (InvokeRequired)
        {
          BeginInvoke(new MethodInvoker(delegate { Invalidate(rc); }));
        }
        else
        {
          Invalidate(rc);
        }
      }
      catch
      {
      }
    }

    private void ClearMarks()
    {
    }

    /// <summary>
    /// The header control is kept hidden and is instead painted into this panel's Graphics, in
    /// Details only, in the same pass as the rows.
    /// </summary>
    protected void DrawColumnHeader(Graphics g, int nWidth, int nHeight)
    {
      try
      {
        if (_columnHeader.Visible)
        {
          _columnHeader.Visible = false;
        }
      }
      catch
      {
      }
      try
      {
        if (DisplayMode == UListViewDisplayMode.Details)
        {
          _columnHeader.PaintColumnHeaderBackground(g, nWidth, nHeight);
          _columnHeader.PaintColumnHeaderForeground(g, nWidth, nHeight);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Draws in this order: a short fading line on the left and right edges over the top fifth
    /// (available height 500 gives 100 pixels, alpha 0x50 down to 0); then either the empty message
    /// or the items, lasso and scroll-bar corner; the column header over the items; and last, the
    /// overcast layer over everything. Any exception silently ends this paint pass.
    /// </summary>
    protected override void OnPaint(PaintEventArgs pe)
    {
      try
      {
        base.OnPaint(pe);
        pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
        if (ShowAdditionalBordersAndOutlines)
        {
          using (Brush gradientBrush = new LinearGradientBrush(new Point(0, 0), new Point(0, GetAvailableHeight() / 5), Color.FromArgb(0x50, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)))
          {
            using (Pen pen = new Pen(gradientBrush))
            {
              pe.Graphics.DrawLine(pen, 0, 0, 0, GetAvailableHeight() / 5);
              pe.Graphics.DrawLine(pen, GetAvailableWidth(false) - 1, 0, GetAvailableWidth(false) - 1, GetAvailableHeight() / 5);
            }
          }
        }
        if (((_viewSource == null) || (_viewSource.Count() == 0)))
        {
          if (!string.IsNullOrEmpty(_sMessageWhenEmpty))
          {
            Rectangle layoutRectangle = new Rectangle(0, 0, Width, Height);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            pe.Graphics.DrawString(_sMessageWhenEmpty, _fontItemWatermarkText, Brushes.Gray, layoutRectangle, format);
          }
          DrawColumnHeader(pe.Graphics, Width, _columnHeader.Height);
        }
        else
        {
          DrawItems(pe.Graphics);
          DrawLassoRectangle(pe.Graphics);
          DrawColumnHeader(pe.Graphics, Width, _columnHeader.Height);
          _renderer.DrawIntersectionOfScrollBars(pe.Graphics);
        }
        if (DrawOvercastLayer)
        {
          pe.Graphics.FillRectangle(_semiSmokedLayerBrush, new Rectangle(0, 0, Width, Height));
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Draws with high-quality compositing and restores the caller's setting in finally, even when
    /// drawing throws.
    /// </summary>
    private void DrawItems(Graphics g)
    {
      CompositingQuality highQuality = g.CompositingQuality;
      try
      {
        g.CompositingQuality = CompositingQuality.HighQuality;
        switch (DisplayMode)
        {
          case UListViewDisplayMode.Details:
              DrawItemsForDetailsView(g);
              break;
          case UListViewDisplayMode.Thumbnails:
              DrawItemsForThumbnailsView(g);
              break;
        }
      }
      catch
      {
      }
      finally
      {
        g.CompositingQuality = highQuality;
      }
    }

    /// <summary>
    /// True for a hovered or selected item; null gives false.
    /// </summary>
    protected bool GetDrawItemInHilight(ViewItemBase item)
    {
      if (item != null)
      {
        if (item.MouseOver || item.Selected)
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// For each laid-out row it draws the stripe or selection background, a 20x20 icon shifted by
    /// the horizontal scroll, and then each column in order. Column dividers follow, down to the
    /// last row drawn.
    /// </summary>
    private void DrawItemsForDetailsView(Graphics g)
    {
      if (_visibleItemsList == null) {
        return;
      }

      try
      {
        int bottomOfVisisbleItems = -1;
        foreach (ViewItemBase item in _visibleItemsList)
        {
          // Even cached orders take the dark stripe and odd ones the light one, unless the row is
          // selected.
          bool bDarkRow = ((item.GetCachedOrder() % 2) == 0);
          DrawItemBackgroundDetailsView_V2(g, item, bDarkRow);
          
          int top = item.Top + DetailsViewItemTopMargin; 
          try
          {
            g.DrawImage(item.GetDetailsViewItemImage(), 5 - ExtendedProperties.LeftLogicalPixel, top, 20, 20);
            IncrementGarbageCollectCounter();
          }
          catch {}
  
          // Text columns start 30 pixels in, past the icon. The first column's width includes
          // those 30 pixels, which is why its text box and the advance subtract 30.
          int left = 30 - ExtendedProperties.LeftLogicalPixel;
          string str = string.Empty;
          for (int i = 0; i < ExtendedProperties.ColumnDescriptors.Count; i++)
          {
            str = string.Empty;
            bool isLeftMostColumn = i == 0;
            bool isRightMostColumn = i == (ExtendedProperties.ColumnDescriptors.Count - 1);
            bool bDrawText = true;
            if (ExtendedProperties.ColumnDescriptors[i].IsProgressColumn())
            {
              // The progress value is clamped below at 0. Under 100, a black track and, above 10,
              // a filled bar with the status text replace the text. At 100 or more, the status
              // message, or the localised completed text, is drawn as ordinary text.
              long longProperty = item.DataItem.GetLongProperty(((UListViewProgressColumnDescriptor) ExtendedProperties.ColumnDescriptors[i]).CurrentProgressRetrievalKey);
              if (longProperty < 0L)
              {
                longProperty = 0L;
              }
              if (longProperty < 100L)
              {
                bDrawText = false;
                GraphicsPath path = null;
                try
                {
                  path = urDrive.Utility.GDIHelper.CreateGraphicsPath(left + (isLeftMostColumn ? 0 : 10), item.Top + 6, (ExtendedProperties.ColumnDescriptors[i].Width - (isLeftMostColumn ? 30 : 10)) - 10, DetailsViewItemHeight - 12, 4);
                  g.FillPath(Brushes.Black, path);
                }
                catch {
                }
                finally
                {
                  if (path != null) {
                    path.Dispose();
                  }
                }
                if (longProperty > 10L)
                {
                  GraphicsPath path2 = null;
                  try
                  {
                    // Fraction of the track to fill; 98 or more snaps to full. Example: progress
                    // 50 in a 200-wide column that is not leftmost gives (190 × 0.5) − 12 = 83
                    // pixels.
                    double fraction = (longProperty > 100L ? 100L : longProperty) / 100.0;
                    if (fraction >= 0.98)
                    {
                      fraction = 1.0;
                    }
                    path2 = urDrive.Utility.GDIHelper.CreateGraphicsPath(left + (isLeftMostColumn ? 0 : 10) + 1, item.Top + 7, (int) (((ExtendedProperties.ColumnDescriptors[i].Width - (isLeftMostColumn ? 30 : 10))) * fraction) - 12, DetailsViewItemHeight - 14, 3);
                    g.FillPath(urDrive.Utility.Constants.MyAppsDownloadProgressBarForeBrush, path2);
                  }
                  catch
                  {
                  }
                  finally
                  {
                    if (path2 != null) {
                      path2.Dispose();
                    }
                  }
                }

                string text = item.GetProperty(((UListViewProgressColumnDescriptor) ExtendedProperties.ColumnDescriptors[i]).CurrentStatusRetrievalKey);
                RectangleF layoutRectangle = new RectangleF((float) ((left + (isLeftMostColumn ? 0 : 10)) + 10), item.Top + 6, (float) ((ExtendedProperties.ColumnDescriptors[i].Width - (isLeftMostColumn ? 30 : 10)) - 10 - 20), (float) (DetailsViewItemHeight - 12));
                g.DrawString(text, _fontItemText2, Brushes.White, layoutRectangle, this._sfDownloadingStatusMessage);
              }
              else 
              {
                if (item != null) {
                  str = item.DataItem.GetProperty((int)ViewItemColumnKey.Str_DownloadingStatusMessage);
                }
                if (string.IsNullOrEmpty(str))
                {
                  str = LocalizationWrapper.GetLocalizationText("COMMON_STR_100_PERCENT_COMPLETED");
                }
              }
            }
            else if (ExtendedProperties.ColumnDescriptors[i].IsRatingsColumn())
            {
              bDrawText = false;
              // The temporary rating is used unless it is −1. The value is clamped to 0–5, and
              // five stars are drawn 15 pixels apart: full while value − index ≥ 1, empty when it
              // is 0 or less.
              long valueToDrawStarsFor = item.GetLongProperty(((UListViewRatingsColumnDescriptor) ExtendedProperties.ColumnDescriptors[i]).TmpRatingRetrievalKey);
              if (valueToDrawStarsFor == -1L)
              {
                valueToDrawStarsFor = item.GetLongProperty(((UListViewRatingsColumnDescriptor) ExtendedProperties.ColumnDescriptors[i]).ColumnValueRetrievalKey);
              }
              if (valueToDrawStarsFor < 0L)
              {
                valueToDrawStarsFor = 0L;
              }
              else if (valueToDrawStarsFor > 5L)
              {
                valueToDrawStarsFor = 5L;
              }
              int startX = left + 10;
              for (int iStarIndex = 0; iStarIndex < 5; iStarIndex++)
              {
                int y = item.Top + 10;
                if ((valueToDrawStarsFor - iStarIndex) >= 1L)
                {
                  g.DrawImage(Resources.star_full, startX, y);
                }
                else if ((valueToDrawStarsFor - iStarIndex) <= 0.0)
                {
                  g.DrawImage(Resources.star_empty, startX, y);
                }
                else
                {
                  g.DrawImage(Resources.star_half, startX, y);
                }
                startX += 15;
              }
            }
            else if (ExtendedProperties.ColumnDescriptors[i].IsOperationsColumn())
            {
              // Reuses the child UdOperationLabel named after the item key, or creates one, and
              // syncs it with the job manager's status list. It draws the pause or reload icon for
              // the label's state and removes the label once the job is completed or failed.
              if (ExtendedProperties.ColumnDescriptors[i].Visable)
              {
                int operationlbY = item.Top + 10;
                int iDrawImageStartX = left + 10;

                UdOperationLabel oplb = null;
                //find if operation label control exist
                Control[] ctls = null;
                ctls = Controls.Find("lbOperation" + item.GetKey(), false);
                if (ctls != null && ctls.Length > 0)
                {
                  oplb = ctls[0] as UdOperationLabel;
                  oplb.CurrentItemLocation = new Point(item.Left, item.Top);
                  ctls[0].Location = new Point(left, operationlbY);
                }
                
                lstDownloadStatus.Clear();
                if (AppCommon.urDriveDM != null) 
                {
                  AppCommon.urDriveDM.JobStatusGetAll(ref lstDownloadStatus);
                }
                bool isCompleted = false;
                for (int iCount = lstDownloadStatus.Count, i1 = 0; i1 < iCount; i1++)
                {
                  _statusPair = (statusPair)lstDownloadStatus[i1];
                  if (_statusPair.AppID == item.GetKey())
                  {
                    // Completed and failed both count as finished. The scan stops at the first
                    // status with this item's key.
                    if (_statusPair.status == downloadStatus.COMPLETED || _statusPair.status == downloadStatus.FAILED)
                    {
                      isCompleted = true;
                      break;
                    }
                    else if (oplb != null && _statusPair.status == downloadStatus.ACTIVE)
                    {
                      oplb.DownloadStatus = downloadStatus.ACTIVE;
                    }
                    break;
                  }
                }

                //Existing Download operation label
                if (oplb != null)
                {
                  if (isCompleted) 
                  {
                    oplb.DownloadStatus = downloadStatus.COMPLETED;
                  }
                }
                else
                {
                  //Create only when not completed
                  if (!isCompleted) 
                  {  
                    item.Name = System.Guid.NewGuid().ToString();
                    oplb = new UdOperationLabel();
                    oplb.DownloadStatus = downloadStatus.ACTIVE;
                    oplb.AppID = item.GetKey();
                    oplb.Name = "lbOperation" + item.GetKey();
                    oplb.Click += new EventHandler(lbOperatopnLabel_Click);
                    oplb.CurrentItemLocation = new Point(item.Left, item.Top);
                    Controls.Add(oplb);
                    oplb.Location = new Point(left, operationlbY);
                  }
                }
                
                try
                { 
                  if (oplb != null)
                  {
                    switch (oplb.DownloadStatus)
                    {
                      case downloadStatus.ACTIVE:
                        g.DrawImage(Resources.icon_pause, iDrawImageStartX, operationlbY);
                        break;
                      case downloadStatus.SUSPEND:
                        g.DrawImage(Resources.icon_reload, iDrawImageStartX, operationlbY);
                        break;
                    }
                    if (isCompleted)
                    {
                      // The icon was still drawn in this pass. Once the label is removed, the next
                      // paint finds none and, the job being finished, does not create another.
                      Controls.Remove(oplb);
                      oplb = null;
                    }
                  }
                } 
                catch { }
              }
              // Width is reset on every row: 30 when visible, 0 when hidden. A hidden operations
              // column therefore takes no space and skips its text and advance.
              ExtendedProperties.ColumnDescriptors[i].Width = ExtendedProperties.ColumnDescriptors[i].Visable ? 30 : 0;
              if (!ExtendedProperties.ColumnDescriptors[i].Visable)
              {
                continue;
              }
            }

            if (bDrawText)
            {
              if (string.IsNullOrEmpty(str))
              {
                // A temporary key of −1 means there is none; an empty temporary value also falls
                // back to the normal value key.
                if (ExtendedProperties.ColumnDescriptors[i].ColumnTmpValueRetrievalKey != -1)
                {
                  str = item.GetProperty(ExtendedProperties.ColumnDescriptors[i].ColumnTmpValueRetrievalKey);
                }
                if (string.IsNullOrEmpty(str))
                {
                  str = item.GetProperty(ExtendedProperties.ColumnDescriptors[i].ColumnValueRetrievalKey);
                }
              }
              // The last column stretches to the available width. Other columns get a box starting
              // 21 pixels in (0 for the first column), narrowed by the same amount (30 for the
              // first column).
              g.DrawString(str, _fontItemText, GetItemTextBrush(item), isRightMostColumn ? new RectangleF(((float) (left + 0x10 + 5)), (float) (item.Top + 1), ((float) ((GetAvailableWidth(false) - left) - 0x10 - 5)), (float) (DetailsViewItemHeight - 2)) : new RectangleF((float) ((left + (isLeftMostColumn ? 0 : 0x15))), (float) (item.Top + 1), (float) (ExtendedProperties.ColumnDescriptors[i].Width - (isLeftMostColumn ? 30 : 0x15)), (float) (DetailsViewItemHeight - 2)), _sfDetailsView);
            }
            left += ExtendedProperties.ColumnDescriptors[i].Width - (isLeftMostColumn ? 30 : 0);
          }
          bottomOfVisisbleItems = item.Bottom;
        }

        // Dividers sit at the cumulative column widths, shifted by the horizontal scroll, with
        // none after the last column. Each has a light line one pixel right of the dark one.
        // bottomOfVisisbleItems stops them at the last row drawn.
        int nDividerDrawingStartX = -ExtendedProperties.LeftLogicalPixel;
        for (int j = 0; j < ExtendedProperties.ColumnDescriptors.Count; j++)
        {
          bool isLastColumn = j == (ExtendedProperties.ColumnDescriptors.Count - 1);
          nDividerDrawingStartX += ExtendedProperties.ColumnDescriptors[j].Width;
          if (!isLastColumn)
          {
            g.DrawLine(GetColumnDividerDarkPen(), nDividerDrawingStartX, 0, nDividerDrawingStartX, bottomOfVisisbleItems);
            g.DrawLine(GetColumnDividerLightPen(), nDividerDrawingStartX + 1, 0, nDividerDrawingStartX + 1, bottomOfVisisbleItems);
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Toggles the clicked label between active and suspended and sends the change to the job
    /// manager, then repaints only that row. It then checks whether any job is still active, stores
    /// the answer in AppCommon.ExistDownloadingbObject and notifies the app's messenger. Focus
    /// returns to the panel.
    /// </summary>
    private void lbOperatopnLabel_Click(object sender, EventArgs e)
    {
      UdOperationLabel oplb = sender as UdOperationLabel;
      if (oplb != null)
      {
        try
        {
          switch (oplb.DownloadStatus)
          {
            case downloadStatus.ACTIVE:
              oplb.DownloadStatus = downloadStatus.SUSPEND;
              AppCommon.urDriveDM.JobSuspend(oplb.AppID);
              break;
            case downloadStatus.SUSPEND:
              oplb.DownloadStatus = downloadStatus.ACTIVE;
              AppCommon.urDriveDM.JobResume(oplb.AppID);
              break;
          }

          // Hot Update the visible control zone only not entire form
          CommonInvalidate(new Rectangle(oplb.CurrentItemLocation.X, oplb.CurrentItemLocation.Y, GetAvailableWidth(false), DetailsViewItemHeight));

          lstDownloadStatus.Clear();
          if (AppCommon.urDriveDM != null) 
          {
            AppCommon.urDriveDM.JobStatusGetAll(ref lstDownloadStatus);
          }
          bool existsDownloadingObjects = false;
          for (int iCount = lstDownloadStatus.Count, i = 0; i < iCount; i++)
          {
            _statusPair = (statusPair) lstDownloadStatus[i];
            if (_statusPair.status == downloadStatus.ACTIVE)
            {
              existsDownloadingObjects = true;
              break;
            }
          }
          AppCommon.ExistDownloadingbObject = existsDownloadingObjects;
          AppCommon.mAppLevelMessenger.NotifyColleagues("UDRIVE_DOWNLAODINGCOUNTER_NOTIFYING", null);
        }
        catch { }
      }
      Focus();
    }

    /// <summary>
    /// Draws the background, image and text of each laid-out thumbnail, stopping at the first item
    /// whose Rendered flag is not set.
    /// </summary>
    private void DrawItemsForThumbnailsView(Graphics g)
    {
      try
      {
        foreach (ViewItemBase item in _visibleItemsList)
        {
          if (!item.Rendered)
          {
            break;
          }
          DrawItemBackgroundForThumbnailsView_NewViewSource(g, item);

          DrawItemImageForThumbnailsView_NewViewSource(g, item, item.GetLiveOrder());
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Text sits below the image, at y = Top + image top padding + image height + style gap + 5,
    /// inset by two side paddings on each side. Example: a 120-wide cell with padding 6 gives x =
    /// Left + 12 and width 96. Popup items get two lines of height and the wrapping format. The
    /// secondary line appears only in Normal style, 20 pixels below the image.
    /// </summary>
    private void DrawItemImageForThumbnailsView_NewViewSource(Graphics g, ViewItemBase item, int i)
    {
      DrawItemImageForThumbnailsView_NewViewSource(g, item);
      string sPrimaryProperty = item.GetPrimaryProperty();
      string sSecondaryProperty = item.GetSecondaryProperty();
      int nGapBetweenThumbnailAndTextInThumbnailsView = GetGapBetweenThumbnailAndTextInThumbnailsView();

      ThumbnailViewItemStyle thumbnailViewItemStyle = _thumbnailViewItemDisplayStyle;
      if (thumbnailViewItemStyle == ThumbnailViewItemStyle.Favorites)
      {
        _fontItemText2 = new Font("Arial", 8);
      }

      if (!string.IsNullOrEmpty(sPrimaryProperty))
      {
        int textHeight = 0;
        if (_thumbnailViewItemDisplayStyle == ThumbnailViewItemStyle.Popup)
        {
          textHeight = _nThumbnailsViewItemTextHeight * 2;
        }
        else
        {
          textHeight = _nThumbnailsViewItemTextHeight;
        }
        RectangleF layoutRectangle = new RectangleF((float) (item.Left + (_nThumbnailViewItemSidePadding * 2)), (float) (((item.Top + ThumbnailsViewItemImageTopPadding) + ThumbnailsViewImageHeight) + nGapBetweenThumbnailAndTextInThumbnailsView + 5), (float) (((item.Right - item.Left) - (_nThumbnailViewItemSidePadding * 4))), (float) textHeight);
        if (_thumbnailViewItemDisplayStyle == ThumbnailViewItemStyle.Games)
        {
          // The plate is inset 10 pixels from each side and the text 15, and both grow 3 pixels
          // vertically, so the text keeps a margin inside the plate.
          RectangleF tf2 = RectangleF.Inflate(layoutRectangle, -10f, 3f);
          layoutRectangle = RectangleF.Inflate(layoutRectangle, -15f, 3f);
          UDrawingRoutines.FillRoundRect(g, Pens.Black, new SolidBrush(Color.FromArgb(200, 0, 0, 0)), tf2.Left, tf2.Top, tf2.Width, tf2.Height, 10f, 0.45f);
        }
        if (_thumbnailViewItemDisplayStyle == ThumbnailViewItemStyle.Popup)
        {
          g.DrawString(sPrimaryProperty, _fontItemText2, GetItemTextBrush(item), layoutRectangle, _sfPopupThumbnailsView);
        }
        else
        {
          g.DrawString(sPrimaryProperty, _fontItemText2, GetItemTextBrush(item), layoutRectangle, _sfThumbnailsView);
        }
      }
      thumbnailViewItemStyle = _thumbnailViewItemDisplayStyle;
      if (thumbnailViewItemStyle != ThumbnailViewItemStyle.Normal)
      {
        return;
      }
      if (!string.IsNullOrEmpty(sSecondaryProperty))
      {
        g.DrawString(sSecondaryProperty, _fontItemText2, GetItemTextBrush(item), new RectangleF((float) (item.Left + (_nThumbnailViewItemSidePadding * 2)), (float) (((item.Top + ThumbnailsViewItemImageTopPadding) + ThumbnailsViewImageHeight) + 20), (float) (((item.Right - item.Left) - (_nThumbnailViewItemSidePadding * 4))), (float) _nThumbnailsViewItemTextHeight), _sfThumbnailsView);
      }
    }

    /// <summary>
    /// The target size comes from the item's preferred size, else the panel's preferred size, else
    /// the bitmap's own; −1 means unset. The source is cropped centrally to the target's aspect
    /// ratio, then drawn centred in the image cell and clamped to it. Example: a 200x100 bitmap
    /// with target 96x72 has 1.33 &lt; 2.0, so srcHeight is 100, srcWidth 96 × 100 / 72 = 133, and
    /// x = 33.
    /// </summary>
    private void DrawItemImageForThumbnailsView_NewViewSource(Graphics g, ViewItemBase item)
    {
      try
      {
        Bitmap thumbnailsViewItemImage = item.GetThumbnailsViewItemImage();
        if (thumbnailsViewItemImage == null)
        {
          return;
        }

        int preferredWidth = (int) item.GetLongProperty((int)ViewItemColumnKey.Long_Preferred_ThumbnailsViewItemImage_Width);
        int preferredHeight = (int) item.GetLongProperty((int)ViewItemColumnKey.Long_Preferred_ThumbnailsViewItemImage_Height);

        int width = thumbnailsViewItemImage.Width;
        int height = thumbnailsViewItemImage.Height;
        int targetWidth = (preferredWidth != -1) ? preferredWidth : ((PreferredThumbnailsViewImageWidth != -1) ? PreferredThumbnailsViewImageWidth : width);
        int targetHeight = (preferredHeight != -1) ? preferredHeight : ((PreferredThumbnailsViewImageHeight != -1) ? PreferredThumbnailsViewImageHeight : height);
        // Unused space when the target is smaller than the cell, split evenly on both sides by
        // spareWidth/2 and spareHeight/2 to centre the image; clamped at 0 so a larger target is
        // never shifted left or up.
        int spareWidth = ThumbnailsViewImageWidth - targetWidth;
        spareWidth = (spareWidth > 0) ? spareWidth : 0;
        int spareHeight = ThumbnailsViewImageHeight - targetHeight;
        spareHeight = (spareHeight > 0) ? spareHeight : 0;
        int x = 0;
        int y = 0;
        int srcWidth = 0;
        int srcHeight = 0;
        double targetAspect = ((double) targetWidth) / ((double) targetHeight);
        double srcAspect = ((double) width) / ((double) height);
        if (targetAspect >= srcAspect)
        {
          srcWidth = width;
          srcHeight = (targetHeight * width) / targetWidth;
          x = 0;
          y = (height - srcHeight) / 2;
          y = (y < 0) ? 0 : y;
        }
        else
        {
          srcHeight = height;
          srcWidth = (targetWidth * height) / targetHeight;
          y = 0;
          x = (width - srcWidth) / 2;
          x = (x < 0) ? 0 : x;
        }
        Rectangle rectangle = new Rectangle(x, y, srcWidth, srcHeight);
        Rectangle destRect = new Rectangle(item.ImageLeft + (spareWidth / 2), item.ImageTop + (spareHeight / 2), (targetWidth < ThumbnailsViewImageWidth) ? targetWidth : ThumbnailsViewImageWidth, (targetHeight < ThumbnailsViewImageHeight) ? targetHeight : ThumbnailsViewImageHeight);
        g.DrawImage(thumbnailsViewItemImage, destRect, rectangle, GraphicsUnit.Pixel);
        IncrementGarbageCollectCounter();
        if (item.GetBoolProperty((int)ViewItemColumnKey.Bool_DrawChromeBorderAroundThumbnailsViewItemImage))
        {
          // Centres the border bitmap over the drawn image, shifting it by half the size
          // difference on each axis.
          g.DrawImage(Resources._72_72_Silver_border_outside_shadow, destRect.Left - ((Resources._72_72_Silver_border_outside_shadow.Width - destRect.Width) / 2), destRect.Top - ((Resources._72_72_Silver_border_outside_shadow.Height - destRect.Height) / 2));
        }
      }
      catch {}
    }

    /// <summary>
    /// Draws a stripe with a light line along the top and a dark line along the bottom;
    /// bLightBackground picks the stripe brush.
    /// </summary>
    private void DrawItemBackgroundDetailsView_V1_Momentum(Graphics g, ViewItemBase item, bool bLightBackground)
    {
      g.FillRectangle(bLightBackground ? _semiTransparentBrushLight : _semiTransparentBrushDark, item.Left, item.Top + 1, item.Right - item.Left, (item.Bottom - item.Top) - 1);
      g.DrawLine(_semiTransparentPenLight, item.Left, item.Top, item.Right, item.Top);
      g.DrawLine(_semiTransparentPenDark, item.Left, item.Bottom, item.Right, item.Bottom);
    }

    /// <summary>
    /// Selection overrides the stripe. The +1 covers the row's last pixel, because Bottom is Top +
    /// height − 1.
    /// </summary>
    private void DrawItemBackgroundDetailsView_V2(Graphics g, ViewItemBase item, bool bDarkBackground)
    {
      g.FillRectangle(item.Selected ? GetSelectedViewItemBackgroundBrush() : (bDarkBackground ? _semiTransparentBrushDark : _semiTransparentBrushLight), item.Left, item.Top, (item.Right - item.Left), (item.Bottom - item.Top) + 1);
    }

    /// <summary>
    /// Pens are created and disposed on each call. With ThreeDViewItems, light arcs and lines go on
    /// the top and left before the fill, and dark lines on the right and bottom after it. The fill
    /// depends on the style: Normal fills only when the item asks for a background, with selection
    /// overriding; Popup highlights on hover; Games uses a fully transparent gradient.
    /// </summary>
    private void DrawItemBackgroundForThumbnailsView_NewViewSource(Graphics g, ViewItemBase item)
    {
      Pen lightPen = new Pen(Color.FromArgb(80, 0x80, 0x80, 0x80));
      Pen midPen = new Pen(Color.FromArgb(0xb0, 0x40, 0x40, 0x40));
      Pen darkPen = new Pen(Color.FromArgb(0xe4, 0x20, 0x20, 0x20));
      Brush brush = null;
      try
      {
        if (ThreeDViewItems)
        {
          g.DrawArc(lightPen, new Rectangle(item.Left + _nThumbnailViewItemSidePadding, item.Top + _nThumbnailViewItemTopPadding, GetItemCornerDiameter(), GetItemCornerDiameter()), 180f, 90f);
          g.DrawArc(midPen, new Rectangle(item.Left + _nThumbnailViewItemSidePadding, (item.Bottom - _nThumbnailViewItemBottomPadding) - GetItemCornerDiameter(), GetItemCornerDiameter(), GetItemCornerDiameter()), 90f, 90f);
          g.DrawArc(darkPen, new Rectangle((item.Right - _nThumbnailViewItemSidePadding) - GetItemCornerDiameter(), (item.Bottom - _nThumbnailViewItemBottomPadding) - GetItemCornerDiameter(), GetItemCornerDiameter(), GetItemCornerDiameter()), 0f, 90f);
          g.DrawArc(midPen, new Rectangle((item.Right - _nThumbnailViewItemSidePadding) - GetItemCornerDiameter(), item.Top + _nThumbnailViewItemTopPadding, GetItemCornerDiameter(), GetItemCornerDiameter()), 270f, 90f);
          g.DrawLine(lightPen, item.Left + _nThumbnailViewItemSidePadding, (item.Top + _nThumbnailViewItemTopPadding) + GetItemCornerRadius(), item.Left + _nThumbnailViewItemSidePadding, (item.Bottom - _nThumbnailViewItemBottomPadding) - GetItemCornerRadius());
          g.DrawLine(lightPen, (item.Left + _nThumbnailViewItemSidePadding) + GetItemCornerRadius(), item.Top + _nThumbnailViewItemTopPadding, (item.Right - _nThumbnailViewItemSidePadding) - GetItemCornerRadius(), item.Top + _nThumbnailViewItemTopPadding);
        }
        ThumbnailViewItemStyle thumbnailViewItemStyle = _thumbnailViewItemDisplayStyle;
        if (thumbnailViewItemStyle == ThumbnailViewItemStyle.Normal)
        {
          if (item.GetDrawItemBackground())
          {
            brush = new LinearGradientBrush(new Point(0, item.Top), new Point(0, item.Bottom), Color.FromArgb(0xff, 80, 100, 120), Color.FromArgb(0xff, 5, 20, 0x19));
            UDrawingRoutines.FillRoundRect(g, Pens.Black, item.Selected ? GetSelectedViewItemBackgroundBrush() : brush, item.Left + _nThumbnailViewItemSidePadding, item.Top + _nThumbnailViewItemTopPadding, (item.Right - item.Left) - (_nThumbnailViewItemSidePadding * 2), ((item.Bottom - item.Top) - _nThumbnailViewItemTopPadding) - _nThumbnailViewItemBottomPadding, GetItemCornerRadius(), 0.45f);
          }
        }
        else if (thumbnailViewItemStyle == ThumbnailViewItemStyle.Favorites)
        {
          brush = new LinearGradientBrush(new Point(0, item.Top), new Point(0, item.Bottom), Color.FromArgb(0xff, 0x76, 0x76, 0x76), Color.FromArgb(0xff, 0x67, 0x67, 0x67));
          LinearGradientBrush gradientBrush = new LinearGradientBrush(new Point(0, item.Top), new Point(0, item.Bottom), Color.FromArgb(0xff, 0x67, 0x67, 0x67), Color.FromArgb(0xff, 0x54, 0x54, 0x54));
          UDrawingRoutines.DrawTwoToneRoundRect(g, Pens.Black, brush, gradientBrush, (float) (item.Left + _nThumbnailViewItemSidePadding), (float) (item.Top + _nThumbnailViewItemTopPadding), (float) ((item.Right - item.Left) - (_nThumbnailViewItemSidePadding * 2)), (float) (((item.Bottom - item.Top) - _nThumbnailViewItemTopPadding) - _nThumbnailViewItemBottomPadding), (float) GetItemCornerRadius(), 0.45f);
          gradientBrush.Dispose();
        }
        else if (thumbnailViewItemStyle == ThumbnailViewItemStyle.Popup)
        {
          brush = new LinearGradientBrush(new Point(0, item.Top), new Point(0, item.Bottom), Color.FromArgb(0xff, 0, 0, 0), Color.FromArgb(0xff, 0, 0, 0));
          UDrawingRoutines.FillRoundRect(g, Pens.Black, item.MouseOver ? GetSelectedViewItemBackgroundBrush() : brush, item.Left + _nThumbnailViewItemSidePadding, item.Top + _nThumbnailViewItemTopPadding, (item.Right - item.Left) - (_nThumbnailViewItemSidePadding * 2), ((item.Bottom - item.Top) - _nThumbnailViewItemTopPadding) - _nThumbnailViewItemBottomPadding, GetItemCornerRadius(), 0.45f);
        }
        else if (thumbnailViewItemStyle == ThumbnailViewItemStyle.Games)
        {
          brush = new LinearGradientBrush(new Point(0, item.Top), new Point(0, item.Bottom), Color.FromArgb(0, 80, 100, 120), Color.FromArgb(0, 5, 20, 0x19));
          UDrawingRoutines.FillRoundRect(g, Pens.Black, brush, item.Left + _nThumbnailViewItemSidePadding, item.Top + _nThumbnailViewItemTopPadding, (item.Right - item.Left) - (_nThumbnailViewItemSidePadding * 2), ((item.Bottom - item.Top) - _nThumbnailViewItemTopPadding) - _nThumbnailViewItemBottomPadding, GetItemCornerRadius(), 0.45f);
        }
        if (ThreeDViewItems)
        {
          g.DrawLine(darkPen, item.Right - _nThumbnailViewItemSidePadding, (item.Top + _nThumbnailViewItemTopPadding) + GetItemCornerRadius(), item.Right - _nThumbnailViewItemSidePadding, (item.Bottom - _nThumbnailViewItemBottomPadding) - GetItemCornerRadius());
          g.DrawLine(darkPen, (item.Left + _nThumbnailViewItemSidePadding) + GetItemCornerRadius(), item.Bottom - _nThumbnailViewItemBottomPadding, (item.Right - _nThumbnailViewItemSidePadding) - GetItemCornerRadius(), item.Bottom - _nThumbnailViewItemBottomPadding);
        }
      }
      catch
      {
      }
      finally
      {
        if (brush != null) {
          brush.Dispose();
        }
        if (lightPen != null) {
          lightPen.Dispose();
        }
        if (midPen != null) {
          midPen.Dispose();
        }
        if (darkPen != null) {
          darkPen.Dispose();
        }
      }
    }

    /// <summary>
    /// One wheel notch (Delta 120) scrolls one row. The sign is flipped so wheel-up gives a
    /// negative step, and integer division turns deltas under 120 into 0. The new top is clamped to
    /// 0..Maximum, and the event is raised if the view or the bar will move. View and bar are
    /// updated separately so either can catch up to the other.
    /// </summary>
    protected override void OnMouseWheel(MouseEventArgs e)
    {
      try
      {
        base.OnMouseWheel(e);
        if (_externalVScrollBar.Visible)
        {
          int notches = e.Delta / -120;
          int newTop = _nTopLogicalPixel + (notches * SmoothScrollFactor);
          if (newTop < 0)
          {
            newTop = 0;
          }
          else if (newTop > _externalVScrollBar.Maximum)
          {
            newTop = _externalVScrollBar.Maximum;
          }
          bool viewMoves = _nTopLogicalPixel != newTop;
          bool barMoves = _externalVScrollBar.Value != newTop;
          if ((viewMoves || barMoves))
          {
            RaiseMouseWheelScrolledEvent();
          }
          if (viewMoves)
          {
            ScrollToItem(newTop);
          }
          if (barMoves)
          {
            _externalVScrollBar.Value = newTop;
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Raises ItemClick for the first item on the page that the click hits, then stops.
    /// </summary>
    protected override void OnMouseClick(MouseEventArgs e)
    {
      try
      {
        if (_visibleItemsList == null) {
          return;
        }

        foreach (ViewItemBase item in _visibleItemsList)
        {
          if (item.HitTest(e))
          {
            RaiseItemClickEvent(new ItemClickEvent(item));
            break;
          }
        }
      }
      catch
      {
      }
    }

    protected override void OnMouseDoubleClick(MouseEventArgs e)
    {
      try
      {
        if (_visibleItemsList == null) {
          return;
        }
        foreach (ViewItemBase item in _visibleItemsList)
        {
          if (item.HitTest(e))
          {
            RaiseItemDoubleClickEvent(new ItemDoubleClickEvent(item));
            break;
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Enter acts as a double-click on the first selected item. SelectedItems rebuilds its list on
    /// each read.
    /// </summary>
    protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
    {
      try
      {
        base.OnPreviewKeyDown(e);
        _eventsManager.StopToolTipTimer(true);
        if (e.KeyValue == (int)Keys.Enter)
        {
          if ((SelectedItems == null) || (SelectedItems.Count == 0))
          {
            return;
          }
          RaiseItemDoubleClickEvent(new ItemDoubleClickEvent(SelectedItems[0]));
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// A plain press on an unselected item clears the other selections. On an already selected
    /// item, clearing waits until mouse up through _clearAllButThisItem, and a right press on it
    /// keeps the whole selection. Shift selects from _lastSelectedItem to the item without moving
    /// the anchor; Ctrl toggles the item and makes it the anchor.
    /// </summary>
    protected void SelectItem(ViewItemBase item, MouseEventArgs e)
    {
      bool ctrlDown = ((Control.ModifierKeys & Keys.Control) != 0);
      bool shiftDown = ((Control.ModifierKeys & Keys.Shift) != 0);
      bool rightButton = e.Button == MouseButtons.Right;
      if (!ctrlDown && !shiftDown)
      {
        if (!rightButton || !item.Selected)
        {
          if (item.Selected)
          {
            _clearAllButThisItem = item;
          }
          else
          {
            _clearAllButThisItem = null;
            GetViewSource().ClearAllSelectStatus();
          }
        }
        item.Selected = true;
        _lastSelectedItem = item;
      }
      else if (shiftDown)
      {
        GetViewSource().SelectRange(_lastSelectedItem, item);
      }
      else if (ctrlDown)
      {
        item.Selected = !item.Selected;
        _lastSelectedItem = item;
      }

      CommonInvalidate();
      ThreadSafeUpdate();
    }

    /// <summary>
    /// Clicks on the Details header go to the header; a grabbed divider shows the resize cursor.
    /// Otherwise the panel takes focus, commits pending per-item edits and selects the hit item,
    /// then decides what a left drag will do. With no modifier, a press on empty space or on an
    /// item that was not selected starts a lasso; a press on a selected item arms a shell drag. A
    /// right press asks handlers for the context menu.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
      try
      {
        if ((DisplayMode == UListViewDisplayMode.Details) && (e.Y <= _columnHeader.Height))
        {
          if (_columnHeader.HandleMouseDown(this, e))
          {
            Cursor = Cursors.SizeWE;
          }
          return;
        }

        base.OnMouseDown(e);
        bool gotFocus = Focus();
        if (!gotFocus) {
          return;
        }
        if (_visibleItemsList == null) {
          return;
        }
        foreach (ViewItemBase item in _visibleItemsList)
        {
          item.CommitUncommittedData();
        }
        bool pressedUnselected = false;
        ViewItemBase hitItem = null;
        foreach (ViewItemBase item in _visibleItemsList)
        {
          if (item.HitTest(e))
          {
            if (!item.Selected)
            {
              pressedUnselected = true;
            }
            hitItem = item;
            SelectItem(item, e);
            break;
          }
        }
        if (hitItem == null)
        {
          // Empty space clears the selection and counts as a press on an unselected spot, so a
          // lasso starts.
          DeselectAll(true);
          pressedUnselected = true;
        }
        if (e.Button == MouseButtons.Left)
        {
          _ptDragStart = new Point(e.X, e.Y);
          bool ctrlDown = ((Control.ModifierKeys & Keys.Control) != 0);
          bool shiftDown = ((Control.ModifierKeys & Keys.Shift) != 0);
          if ((pressedUnselected && !ctrlDown) && !shiftDown)
          {
            _bStartDragging = false;
            _bStartLassoing = true;
            _ptLassoStart = new Point(e.X, e.Y);
            _ptLassoEnd = _ptLassoStart;
            _nVScrollValue = _externalVScrollBar.Value;
            _nHScrollValue = _externalHScrollBar.Value;
            _tmrLassoTool.Start();
            _tmrLassoTool.Enabled = true;
            return;
          }
          if (GetItemByPosition(_ptDragStart, true) != null)
          {
            _bStartDragging = true;
            _bStartLassoing = false;
            return;
          }
          _bStartDragging = false;
          _bStartLassoing = false;
        }
        else if (e.Button == MouseButtons.Right)
        {
          RetrieveContextMenuEventArgs args;
          // The empty try places the work in a finally block, which a thread abort does not
          // interrupt on .NET Framework.
          try {}
          finally
          {
            args = new RetrieveContextMenuEventArgs();
            RaiseRetrieveContextMenuEvent(args);
            ContextMenu = args.ContextMenu;
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Ends a column-divider drag in Details. For the left button it drops drag state, then either
    /// finishes the lasso or applies the pending clear-all-but-one. In Thumbnails the lasso becomes
    /// a cell range between the press and release points, passed to the view source with the row
    /// length; in Details the selection made by LassoSelect during the moves stands.
    /// </summary>
    protected override void OnMouseUp(MouseEventArgs e)
    {
      try
      {
        if ((DisplayMode == UListViewDisplayMode.Details) && _columnHeader.GetStartDraggingColumnDivider())
        {
          _columnHeader.HandleMouseUp(e);
          this.Cursor = Cursors.Default;
        }
        else
        {
          base.OnMouseUp(e);
          if (e.Button == MouseButtons.Left)
          {
            _asyncDataObject = null;
            _bStartDragging = false;
            if (_bStartLassoing)
            {
              _tmrLassoTool.Stop();
              _tmrLassoTool.Enabled = false;
              if (DisplayMode == UListViewDisplayMode.Thumbnails)
              {
                Point point = GetRowAndColumnFromPointInThumbnailsViewForLasso(_ptLassoStart, true);
                Point point2 = GetRowAndColumnFromPointInThumbnailsViewForLasso(_ptLassoEnd, false);
                if ((((point.X != -1) && (point.Y != -1)) && (point2.X != -1)) && (point2.Y != -1))
                {
                  int itemsInARow = GetAvailableWidth(false) / ThumbnailsViewItemWidth;
                  if (_viewSource != null)
                  {
                    _viewSource.SelectRangeForLasso(point.X, point.Y, point2.X, point2.Y, itemsInARow);
                  }
                }
              }
              ResetLassoParams();
              Refresh();
            }
            else
            {
              try
              {
                if (_clearAllButThisItem != null)
                {
                  try
                  {
                    GetViewSource().ClearAllSelectStatusExcept(_clearAllButThisItem);
                  }
                  catch
                  {
                  }
                  finally
                  {
                    _clearAllButThisItem = null;
                    CommonInvalidate();
                    ThreadSafeUpdate();
                  }
                }
              }
              catch
              {
              }
            }
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Clears hover and uncommitted per-item data on the current page, stops the thumbnail rotation
    /// timer, then repaints.
    /// </summary>
    protected override void OnMouseLeave(EventArgs e)
    {
      try
      {
        base.OnMouseLeave(e);
        _eventsManager.OnMouseLeave(e);
        if (_visibleItemsList != null)
        {
          foreach (ViewItemBase item in _visibleItemsList)
          {
            item.MouseOver = false;
            item.ResetUncommittedData();
          }
        }
        StopThumbnailRotationTimer();
        CommonInvalidate();
        ThreadSafeUpdate();
      }
      catch
      {
      }
    }

    /// <summary>
    /// In Details, moves over the header or during a divider drag go to the header, and to the
    /// events manager with no item.
    /// </summary>
    protected override void OnMouseMove(MouseEventArgs e)
    {
      try
      {
        if (DisplayMode == UListViewDisplayMode.Details) {
          if (e.Y <= _columnHeader.Height || _columnHeader.GetStartDraggingColumnDivider()) {
            _eventsManager.OnMouseMove(e, null);
            _columnHeader.HandleMouseMove(this, e);
            return;
          }
        }

        base.OnMouseMove(e);
        OnMouseMoveHelper_ViewItemSource(e);
      }
      catch {}
    }

    /// <summary>
    /// During a lasso it extends the lasso, and AutoScrollForLassoSelect re-selects and repaints
    /// when it scrolls. With no drag armed it tracks hover, invalidating only items whose hover or
    /// intra-item state changed. With a drag armed it waits for the threshold and then starts a
    /// shell drag-and-drop. While DoDragDrop runs, moves do nothing.
    /// </summary>
    protected void OnMouseMoveHelper_ViewItemSource(MouseEventArgs e)
    {
      try
      {
        if (_bStartLassoing)
        {
          _ptLassoEnd = new Point(e.X, e.Y);
          if (!AutoScrollForLassoSelect())
          {
            LassoSelect();
            Refresh();
          }
        }
        else if (!_bInDragDrop)
        {
          if (!_bStartDragging)
          {
            if (_visibleItemsList == null) {
              return;
            }

            ViewItemBase itemUnderCursor = null;
            foreach (ViewItemBase item in _visibleItemsList)
            {
              bool needsRepaint = false;
              if (item.HitTest(e))
              {
                itemUnderCursor = item;
                if (!item.MouseOver)
                {
                  needsRepaint = true;
                  item.MouseOver = true;
                }
                if (item.IntraItemHitTest(e, ExtendedProperties.ColumnDescriptors))
                {
                  needsRepaint = true;
                }
                if (needsRepaint)
                {
                  CommonInvalidate(item.GetInvalidRect());
                }
              }
              else
              {
                if (item.MouseOver)
                {
                  needsRepaint = true;
                  item.MouseOver = false;
                }
                if (item.ResetUncommittedData())
                {
                  needsRepaint = true;
                }
                if (needsRepaint)
                {
                  CommonInvalidate(item.GetInvalidRect());
                }
              }
            }

            ThreadSafeUpdate();
            _eventsManager.OnMouseMove(e, itemUnderCursor);
          }
          else
          {
            Point point = new Point(e.X, e.Y);
            // With the threshold at 5, a move of 6 pixels on either axis starts the drag and a
            // move of 5 does not.
            if ((Math.Abs(point.X - _ptDragStart.X) > ITEM_DRAG_THRESHOLD) || (Math.Abs(point.Y - _ptDragStart.Y) > ITEM_DRAG_THRESHOLD))
            {
              _clearAllButThisItem = null;
              // Collects a shell item for each selected item, then builds a Shell IDList Array
              // plus a file drop list of the same paths, offered to drop targets as a copy.
              ShellItemCollection collectionDraggingContents = new ShellItemCollection();
              try
              {
                List<ViewItemBase> selectedItemBaseList = GetViewSource().GetSelectedItems();
                foreach (ViewItemBase selectedItem in selectedItemBaseList)
                {
                  IntPtr pIdl = IntPtr.Zero;
                  try
                  {
                    // Items with children contribute each child path, with a drive letter added;
                    // otherwise the path in Str_FullPath is used.
                    List<string> listChildren = selectedItem.DataItem.GetChildren();
                    if (listChildren != null)
                    {
                      foreach (string childRequest in listChildren)
                      {
                        uint cchEaten = 0;
                        string sRequestWithDrive = AppCommon.AddDriveLetter(childRequest);
                        ShellApi.SHParseDisplayName(sRequestWithDrive, IntPtr.Zero, out pIdl, 0, out cchEaten);
                        StringBuilder pszPath = new StringBuilder(0x100);
                        ShellApi.SHGetPathFromIDList(pIdl, pszPath);
                        ShellItem item = new ShellItem(sRequestWithDrive);
                        collectionDraggingContents.Add(item);
                      }
                    }
                    else
                    {
                      string sProperty = selectedItem.GetProperty((int)ViewItemColumnKey.Str_FullPath);
                      if (!string.IsNullOrEmpty(sProperty))
                      {
                        uint charsEaten = 0;
                        ShellApi.SHParseDisplayName(sProperty, IntPtr.Zero, out pIdl, 0, out charsEaten);
                        StringBuilder pathBuffer = new StringBuilder(0x100);
                        ShellApi.SHGetPathFromIDList(pIdl, pathBuffer);
                        ShellItem shellItem = new ShellItem(sProperty);
                        collectionDraggingContents.Add(shellItem);
                      }
                    }
                  }
                  catch
                  {
                  }
                }
                if (collectionDraggingContents.content.Count > 0)
                {
                  _asyncDataObject = new AsyncDataObject("Shell IDList Array", collectionDraggingContents.BuildShellIDList());
                  StringCollection sImagefiles = new StringCollection();
                  foreach (ShellItem shellItem in collectionDraggingContents.content)
                  {
                    sImagefiles.Add(shellItem._sPath);
                  }
                  if (sImagefiles.Count > 0)
                  {
                    _asyncDataObject.SetFileDropList(sImagefiles);
                  }
                }
              }
              catch
              {
                // A failure while collecting resets the drag state, so no DoDragDrop follows.
                ResetDragAndDropParams();
              }
              if (_asyncDataObject != null)
              {
                try
                {
                  // _bInDragDrop blocks hover tracking for the duration of the drag, and the
                  // finally clears it and the armed flag whatever the outcome.
                  _bInDragDrop = true;
                  _asyncDataObject.IsAsynchronous = true;
                  AsyncDragAndDropSupport.DoDragDrop(_asyncDataObject, DragDropEffects.Copy);
                }
                catch {}
                finally
                {
                  ResetDragAndDropParams();
                }
              }
            }
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Places the rename box over the text of the single selected item and selects all its text;
    /// with zero or several items selected nothing happens. Details positions it relative to the
    /// item and the horizontal scroll, and Thumbnails uses the primary text's y plus one pixel.
    /// OriginalTop records the starting y.
    /// </summary>
    public void ActivateItemRenameTextBox(ListViewItemRenameTextBox tb, UListViewColumnDescriptor colDesc, string sInitialText)
    {
      try
      {
        List<ViewItemBase> list = null;
        list = GetViewSource().GetSelectedItems();
        if (list.Count == 1)
        {
          ViewItemBase item = list[0];
          if (tb != null)
          {
            tb.Parent = this;
            tb.Tag = item;
            if (DisplayMode == UListViewDisplayMode.Details)
            {
              tb.Font = _fontItemText;
              tb.Left = (item.Left - ExtendedProperties.LeftLogicalPixel) + 53;
              tb.Top = (item.Top + 10) - 1;
              tb.Width = colDesc.Width - 0x19;
              tb.Height = item.Bottom - item.Top;
            }
            else
            {
              tb.Font = _fontItemText2;
              int nGapBetweenThumbnailAndTextInThumbnailsView = GetGapBetweenThumbnailAndTextInThumbnailsView();
              tb.Left = item.Left + _nThumbnailViewItemSidePadding + 1;
              tb.Top = (((item.Top + ThumbnailsViewItemImageTopPadding) + ThumbnailsViewImageHeight) + nGapBetweenThumbnailAndTextInThumbnailsView + 5) + 1;
              tb.Width = ((item.Right - item.Left) - (_nThumbnailViewItemSidePadding * 2)) - 1;
            }
            tb.OriginalTop = tb.Top;
            tb.CausesValidation = true;
            tb.Visible = true;
            tb.Text = sInitialText;
            tb.Focus();
            tb.Select(0, tb.Text.Length);
          }
        }
      }
      catch
      {
      }
    }

    private Timer _tmrThumbnailRotation;

    /// <summary>
    /// Created on first use with a 500 ms interval; starting a timer that is already enabled does
    /// nothing.
    /// </summary>
    private void StartThumbnailRotationTimer()
    {
      if (_tmrThumbnailRotation == null)
      {
        _tmrThumbnailRotation = new Timer();
        _tmrThumbnailRotation.Interval = 500;
        _tmrThumbnailRotation.Enabled = false;
      }
      if (!_tmrThumbnailRotation.Enabled)
      {
        _tmrThumbnailRotation.Enabled = true;
        _tmrThumbnailRotation.Start();
      }
    }

    /// <summary>
    /// Does nothing when the timer was never created; errors are swallowed.
    /// </summary>
    private void StopThumbnailRotationTimer()
    {
      try
      {
        if (_tmrThumbnailRotation != null)
        {
          _tmrThumbnailRotation.Enabled = false;
          _tmrThumbnailRotation.Stop();
        }
      }
      catch { }
    }

    private ThumbnailViewItemStyle _thumbnailViewItemDisplayStyle;
    private int _thumbnailsViewItemHSpace;
    private int _thumbnailsViewItemVSpace;

    /// <summary>
    /// Read during every thumbnail paint, so changing it affects the next paint and the text gap.
    /// </summary>
    public ThumbnailViewItemStyle ThumbnailViewItemDisplayStyle {
      get => _thumbnailViewItemDisplayStyle;
      set => _thumbnailViewItemDisplayStyle = value;
    }

    /// <summary>
    /// Clears all selections in the view source and, when asked, repaints immediately.
    /// </summary>
    public void DeselectAll(bool bRefreshImmediately)
    {
      try
      {
        GetViewSource().ClearAllSelectStatus();
        if (bRefreshImmediately)
        {
          CommonInvalidate();
          ThreadSafeUpdate();
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Selects the item for the data key, optionally clearing the others first. It repaints only
    /// when something changed and bUpdateImmediately is set: the whole panel after a clear, just
    /// the item otherwise.
    /// </summary>
    public void SelectItem(DataItemBase key, bool bDeselectOthers, bool bUpdateImmediately)
    {
      try
      {
        bool changed = false;
        if (bDeselectOthers)
        {
          GetViewSource().ClearAllSelectStatus();
          changed = true;
        }
        ViewItemBase item = GetViewSource().Get(key);
        if (!item.Selected)
        {
          item.Selected = true;
          changed = true;
        }
          
        if (changed && bUpdateImmediately)
        {
          if (bDeselectOthers)
          {
            CommonInvalidate();
          }
          else
          {
            CommonInvalidate(item.GetInvalidRect());
          }
          ThreadSafeUpdate();
        }
      }
      catch
      {
      }
    }
    /// <summary>
    /// While this panel's own drag is armed and AppCommon.DisableCursorDraggingStatus is set,
    /// dragging over the panel shows no drop effect.
    /// </summary>
    protected override void OnDragOver(DragEventArgs drgevent) {
      base.OnDragOver(drgevent);
      if (_bStartDragging && AppCommon.DisableCursorDraggingStatus) {
        drgevent.Effect = DragDropEffects.None;
      }
    }
    protected override void OnDragLeave(EventArgs e) {
      base.OnDragLeave(e);
    }

    /// <summary>
    /// _blnMouseUp, set through IsMouseUp, ends the ScrollPanel loops; _timer sets blnCursorStatic
    /// after one second.
    /// </summary>
    private bool _blnMouseUp;
    private Timer _timer;

    [DllImport("user32.dll")]
    private static extern bool LockWindowUpdate(IntPtr hWnd);

    public bool IsMouseUp {
      get => _blnMouseUp;
      set => _blnMouseUp = value;
    }

    /// <summary>
    /// Selects exactly the page items that meet currentRect and writes their count to the console.
    /// If the vertical bar shows and an item lies under e.Location, that item is scrolled into view
    /// and the call ends. Otherwise a background thread runs ScrollPanel toward the top when the
    /// pointer is above the list view's screen position, else toward the bottom, and the one-second
    /// timer restarts with the cursor flag cleared.
    /// </summary>
    public void SelectItemsByRectangle(Rectangle currentRect, Point startPoint, Point endPoint, UListView listView, MouseEventArgs e) {
      if (_visibleItemsList == null || _visibleItemsList.Count == 0) {
        return;
      }
      
      int n = 0;
      foreach (ViewItemBase item in _visibleItemsList) {
        if (currentRect.IntersectsWith(item.GetInvalidRect())) {
          item.Selected = true;
          n++;
        } else {
          item.Selected = false;
        }
      }
      Console.Write("-----------------------------------\r\n");
      Console.Write("" + n + "\r\n");
      Console.Write("-----------------------------------\r\n");
      
      Point _newPoint = PointToScreen(e.Location);
      Point _listViewPoint = PointToScreen(listView.Location);
      if (_externalVScrollBar != null && _externalVScrollBar.Visible) {
        ViewItemBase ubItem = GetItemByPosition(e.Location);
        if (ubItem != null) {
          ScrollToItem(ubItem, true, true);
          _externalVScrollBar.Update();
          return;
        }
        bool blnDirection = false;
        if (_newPoint.Y < _listViewPoint.Y) {
          blnDirection = true;
        } else if (_newPoint.Y > _listViewPoint.Y + listView.Height) {
          blnDirection = false;
        }
        Thread t = new Thread(new ParameterizedThreadStart(ScrollPanel));
        t.Start(blnDirection);

        blnCursorStatic = false;
        _timer.Start();
      }
    }
    
    private bool blnCursorStatic = false;
    /// <summary>
    /// Steps the bar by 200 toward its minimum (true) or maximum (false) until the limit is reached
    /// or the mouse is released. Nothing happens unless _timer has already set blnCursorStatic when
    /// the thread starts.
    /// </summary>
    private void ScrollPanel(object flg) {
      if (!_blnMouseUp && blnCursorStatic) {
        if ((bool) flg) {
          while (_externalVScrollBar.Value > _externalVScrollBar.Minimum) {
            if (_blnMouseUp) {
              return;
            }
            _externalVScrollBar.Value = _externalVScrollBar.Value - 200;
          }
        } else {
          while (_externalVScrollBar.Value < _externalVScrollBar.Maximum) {
            if (_blnMouseUp) {
              return;
            }
            _externalVScrollBar.Value = _externalVScrollBar.Value + 200;
          }
        }
      }
    }
    
    /// <summary>
    /// Fires once: marks the cursor as static and stops itself.
    /// </summary>
    private void _timer_Tick(object sender, EventArgs e) {
      blnCursorStatic = true;
      _timer.Stop();
    }
    
    /// <summary>
    /// Returns the first item on the current page whose HitTest accepts the point, optionally only
    /// among selected items. Returns null when none matches or before the first layout.
    /// </summary>
    public ViewItemBase GetItemByPosition(Point p, bool bHitTestSelectedItemsOnly = false) {
      if (_visibleItemsList != null) {
        foreach (ViewItemBase item in _visibleItemsList) {
          if (!bHitTestSelectedItemsOnly || item.Selected) {
            if (item.HitTest(p)) {
              return item;
            }
          }
        }
      }
      return null;
    }

    protected int GetRowHeight() => GetRowHeight(DisplayMode);

    /// <summary>
    /// Design mode uses the details height. A 0 result from either mode, or an exception, is
    /// replaced by DetailsViewItemHeight.
    /// </summary>
    protected int GetRowHeight(UListViewDisplayMode displayMode)
    {
      if (DesignMode) {
        return DetailsViewItemHeight;
      }
      
      int returnValue = 0;
      try
      {
        switch (displayMode)
        {
          case UListViewDisplayMode.Details:
            returnValue = DetailsViewItemHeight;
            break;
          case UListViewDisplayMode.Thumbnails:
            returnValue = ThumbnailsViewItemHeight;
            break;
        }
      }
      catch
      {
      }
      finally
      {
        if (returnValue == 0)
        {
          returnValue = DetailsViewItemHeight;
        }
      }
      return returnValue;
    }

    protected int GetItemsInARow() => GetItemsInARow(DisplayMode);

    /// <summary>
    /// Details has one item per row. Thumbnails fits whole items across the available width, for
    /// example 500 / 120 = 4. The result stays 1 if the division throws.
    /// </summary>
    protected int GetItemsInARow(UListViewDisplayMode displayMode)
    {
      int returnValue = 1;
      try
      {
        switch (displayMode)
        {
          case UListViewDisplayMode.Details:
              returnValue = 1;
              break;
          case UListViewDisplayMode.Thumbnails:
              returnValue = GetAvailableWidth(false) / ThumbnailsViewItemWidth;
              break;
        }
      }
      catch
      {
      }
      return returnValue;
    }

    /// <summary>
    /// Row index at the top edge, counting a partly scrolled row.
    /// </summary>
    protected int GetFirstVisibleItemRowNumber()
    {
      int returnValue = 0;
      try
      {
        returnValue = (_nTopLogicalPixel / SmoothScrollFactor);
      }
      catch
      {
      }
      return returnValue;
    }

    /// <summary>
    /// Last fully shown row. Example: top 95, factor 30, 12 rows per page gives 3 + 12 − 1 − 1 =
    /// 13; at top 90 the remainder is 0, giving 14.
    /// </summary>
    protected int GetLastVisibleItemRowNumber()
    {
      int returnValue = 0;
      try
      {
        returnValue = ((_nTopLogicalPixel / SmoothScrollFactor) + (GetNumberOfRowsInAPage()) - 1) - ((_nTopLogicalPixel % SmoothScrollFactor == 0) ? 0 : 1);
      }
      catch
      {
      }
      return returnValue;
    }

    /// <summary>
    /// Moves the selection to the first item and scrolls it minimally into view. It does nothing
    /// when that item is already the anchor.
    /// </summary>
    public void SelectFirstItem()
    {
      try
      {
        ViewItemBase view = null;
        view = GetViewSource().GetFirstItem();
        if (((view != null) && !object.ReferenceEquals(_lastSelectedItem, view)))
        {
          _lastSelectedItem = view;
          GetViewSource().ClearAllSelectStatus();
          view.Selected = true;
          MakeItemVisible(_lastSelectedItem, true);
        }
      }
      catch
      {
      }
    }

    public void SelectLastItem()
    {
      try
      {
        ViewItemBase view = null;
        view = GetViewSource().GetLastItem();
        if (((view != null) && !object.ReferenceEquals(_lastSelectedItem, view)))
        {
          _lastSelectedItem = view;
          GetViewSource().ClearAllSelectStatus();
          view.Selected = true;
          MakeItemVisible(_lastSelectedItem, true);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Works only in Thumbnails. It steps one item back in source order, starting from the first
    /// item when no anchor exists yet.
    /// </summary>
    public void SelectItemToTheLeft()
    {
      try
      {
        if (DisplayMode == UListViewDisplayMode.Thumbnails)
        {
          ViewItemBase view = null;
          if (_lastSelectedItem == null)
          {
            view = GetViewSource().GetFirstItem();
          }
          else
          {
            view = GetViewSource().GetPreviousItem(_lastSelectedItem, 1, false);
          }
          if (((view != null) && !object.ReferenceEquals(_lastSelectedItem, view)))
          {
            _lastSelectedItem = view;
            GetViewSource().ClearAllSelectStatus();
            view.Selected = true;
            MakeItemVisible(_lastSelectedItem, true);
          }
        }
      }
      catch
      {
      }
    }

    public void SelectItemToTheRight()
    {
      try
      {
        if (DisplayMode == UListViewDisplayMode.Thumbnails)
        {
          ViewItemBase view = null;
          if (_lastSelectedItem == null)
          {
            view = GetViewSource().GetFirstItem();
          }
          else
          {
            view = GetViewSource().GetNextItem(_lastSelectedItem, 1, false);
          }
          if (((view != null) && !object.ReferenceEquals(_lastSelectedItem, view)))
          {
            _lastSelectedItem = view;
            GetViewSource().ClearAllSelectStatus();
            view.Selected = true;
            MakeItemVisible(_lastSelectedItem, true);
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Steps back a whole row of items (one in Details, items per row in Thumbnails), so the
    /// selection moves to the cell above.
    /// </summary>
    public void SelectItemAbove()
    {
      try
      {
        ViewItemBase view = null;
        if (_lastSelectedItem == null)
        {
          view = GetViewSource().GetFirstItem();
        }
        else
        {
          view = GetViewSource().GetPreviousItem(_lastSelectedItem, GetItemsInARow(), false);
        }
        if (((view != null) && !object.ReferenceEquals(_lastSelectedItem, view)))
        {
          _lastSelectedItem = view;
          GetViewSource().ClearAllSelectStatus();
          view.Selected = true;
          MakeItemVisible(_lastSelectedItem, true);
        }
      }
      catch
      {
      }
    }

    public void SelectItemBelow()
    {
      try
      {
        ViewItemBase view = null;
        if (_lastSelectedItem == null)
        {
          view = GetViewSource().GetFirstItem();
        }
        else
        {
          view = GetViewSource().GetNextItem(_lastSelectedItem, GetItemsInARow(), false);
        }
        if (((view != null) && !object.ReferenceEquals(_lastSelectedItem, view)))
        {
          _lastSelectedItem = view;
          GetViewSource().ClearAllSelectStatus();
          view.Selected = true;
          MakeItemVisible(_lastSelectedItem, true);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Steps back one page of items (items per row × rows per page) from the anchor, or from the
    /// last item on the page when there is no anchor. It then selects that item and scrolls
    /// minimally. Example: 4 per row and 3 rows per page step back 12 items.
    /// </summary>
    public void PageUp()
    {
      try
      {
        ViewItemBase itemToFind = null;
        if (_lastSelectedItem != null)
        {
          itemToFind = _lastSelectedItem;
        }
        else
        {
          if ((_visibleItemsList == null) || (_visibleItemsList.Count == 0))
          {
            return;
          }
          itemToFind = _visibleItemsList[_visibleItemsList.Count - 1];
        }
        ViewItemBase view = null;
        view = GetViewSource().GetPreviousItem(itemToFind, GetItemsInARow() * GetNumberOfRowsInAPage(), true);
        if (((view != null) && !object.ReferenceEquals(itemToFind, view)))
        {
          _lastSelectedItem = view;
          GetViewSource().ClearAllSelectStatus();
          view.Selected = true;
          MakeItemVisible(view, true);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Works like PageUp but moves forward, starting from the first item on the page when there is
    /// no anchor.
    /// </summary>
    public void PageDown()
    {
      try
      {
        ViewItemBase itemToFind = null;
        if (_lastSelectedItem != null)
        {
          itemToFind = _lastSelectedItem;
        }
        else
        {
          if ((_visibleItemsList == null) || (_visibleItemsList.Count == 0))
          {
            return;
          }
          itemToFind = _visibleItemsList[0];
        }
        ViewItemBase view = null;
        view = GetViewSource().GetNextItem(itemToFind, GetItemsInARow() * GetNumberOfRowsInAPage(), true);
        if (((view != null) && !object.ReferenceEquals(itemToFind, view)))
        {
          _lastSelectedItem = view;
          GetViewSource().ClearAllSelectStatus();
          view.Selected = true;
          MakeItemVisible(view, true);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Disposes the components container, which owns _timer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private IContainer components;

    /// <summary>
    /// Creates shared fonts, pens and brushes once for all panels; the Brushes entries are system
    /// brushes.
    /// </summary>
    static UListViewPanel()
    {
      _fontItemText = new Font("Arial", 8.4f, FontStyle.Bold);
      _fontItemText2 = new Font("Arial", 8);
      _fontItemWatermarkText = new Font("Arial", 16);
      _semiTransparentHilightPen = new Pen(Brushes.Yellow, 3);
      _semiSmokedLayerBrush = new SolidBrush(Color.FromArgb(180, 60, 60, 60));
      _brushSelectedViewItemBackground = Brushes.Black;
      _brushUnselectedItemText = Brushes.White;
      _columnDividerSemiTransparentPenLight = new Pen(Color.FromArgb(80, 0x80, 0x80, 0x80));
      _columnDividerSemiTransparentPenDark = new Pen(Color.FromArgb(0x30, 0x10, 0x10, 0x10));
    }

    private delegate void ThreadCorrectUIUpdate();

    /// <summary>
    /// Delegate types used with Invoke to run updates on the window thread.
    /// </summary>
    private delegate void ThreadCorrectVScrollBarRangeUpdate(int nMin, int nMax, int nLargeChange, bool bResetValue);

    private delegate bool ThreadSafeFocusDelegate();

    private delegate void ThreadSafeUpdateDelegate();

    /// <summary>
    /// Called first by the constructor. It creates the components container and a stopped
    /// one-second _timer inside it, with _timer_Tick attached.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      _timer = new Timer(components);
      _timer.Interval = 1000;
      _timer.Stop();
      _timer.Tick += new EventHandler(_timer_Tick);
    }
  }
}
