using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using urDrive.Utility;
using urDrive.WindowsFormsControlLibrary.Properties;


namespace urDrive.WindowsFormsControlLibrary
{
	/// <summary>
	/// Dark column header strip for the extended list view. A left click on a sortable column sets
	/// or flips the sort, and dragging a divider resizes the column to its left.
	/// </summary>
	public class UListViewColumnHeader : Panel
	{
		public UListViewColumnHeader()
		{
			InitializeComponent();

			this.DoubleBuffered = true;
			_viewItemComparer = null;
			
			try
			{
				// The bitmaps and string format are static and shared by every instance, so only
				// the first constructor loads them.
				if (_bmpSortDirectionAscending == null)
				{
					_bmpSortDirectionAscending = Resources.ColumnSortDirectionIndicator_Ascending;
				}

				if (_bmpSortDirectionDescending == null)
				{
					_bmpSortDirectionDescending = Resources.ColumnSortDirectionIndicator_Descending;
				}

				if (_sfDetailsView == null)
				{
					// This clones the shared GenericDefault instance so that changing its flags
					// and trimming does not affect other users of it.
					_sfDetailsView = (StringFormat)StringFormat.GenericDefault.Clone();
					_sfDetailsView.FormatFlags |= StringFormatFlags.NoWrap;
					_sfDetailsView.Trimming = StringTrimming.EllipsisCharacter;
					_sfDetailsView.LineAlignment = StringAlignment.Center;
				}
			
				this.Cursor = Cursors.Hand;
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// Initializes the column header.
		/// </summary>
		/// <param name="extendedProperties">
		/// A <see cref="UListViewExtendedProperties"/>
		/// </param>
		public void Init(UListViewExtendedProperties extendedProperties)
		{
			_uListViewExtendedProperties = extendedProperties;
		}

		/// <summary>
		/// Initializes the column header.
		/// </summary>
		/// <param name="appLevelMessenger">
		/// A <see cref="Messenger"/>
		/// </param>
		public void Init(Messenger appLevelMessenger)
		{
			_appLevelMessenger = appLevelMessenger;
		}

		/// <summary>
		/// Determines if a specified column represents the sort key.
		/// </summary>
		/// <param name="nColumnKey">
		/// A <see cref="System.Int32"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.Boolean"/>
		/// </returns>
		protected bool IsSortColumn(int nColumnKey)
		{
			return (_viewItemComparer != null && nColumnKey == _viewItemComparer.PrimarySortKey) ? true : false;
		}

		/// <summary>
		/// Determines if the ordering is ascending.
		/// </summary>
		/// <returns>
		/// A <see cref="System.Boolean"/>
		/// </returns>
		protected bool IsAscendingSort()
		{
			return (_viewItemComparer == null || _viewItemComparer.Ascending) ? true : false;
		}

		/// <summary>
		/// Handles column header canvas painting.
		/// </summary>
		/// <param name="pe">
		/// A <see cref="PaintEventArgs"/>
		/// </param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			try
			{
				base.OnPaint(pe);
				
				if (this.DesignMode)
				{
					return;
				}

				PaintColumnHeaderForeground(pe.Graphics, this.Width, this.Height);
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// Paints the column header foreground on the specified graphics ouput object.
		/// </summary>
		/// <param name="g">
		/// A <see cref="Graphics"/>
		/// </param>
		/// <param name="nWidth">
		/// A <see cref="System.Int32"/>
		/// </param>
		/// <param name="nHeight">
		/// A <see cref="System.Int32"/>
		/// </param>
		public void PaintColumnHeaderForeground(Graphics g, int nWidth, int nHeight)
		{
			try
			{
				// Drawing starts shifted left by the horizontal scroll offset. For example, with
				// LeftLogicalPixel 30 the first column begins at x = -30.
				int nX = -ExtendedProperties.LeftLogicalPixel;
				int nIconLeftPadding = 5;
				
				if (ExtendedProperties != null && ExtendedProperties.ColumnDescriptors != null)
				{
					for (int i = 0, nCount = ExtendedProperties.ColumnDescriptors.Count; i < nCount; i++)
					{
						// The last column is stretched to the full control width instead of using
						// its descriptor width.
						bool bLastColumn = (i == nCount - 1) ? true : false;
						bool bSortColumn = IsSortColumn(ExtendedProperties.ColumnDescriptors[i].ColumnValueRetrievalKey);
						
						int nTextLeftPadding = 0;
	
						/*
						 * Draw sort column background.
						 */
						if (bSortColumn)
						{
							// The sort column gets a darker fill, inset 2 pixels from the top and
							// left.
							g.FillRectangle(_semiSortColumnBrush, bLastColumn ? 
							                new Rectangle(nX+2, 2, nWidth - (nX + 1), nHeight - 2) :
							                new Rectangle(nX+2, 2, ExtendedProperties.ColumnDescriptors[i].Width-1, nHeight - 2)
							                );

							bool bAscending = IsAscendingSort();

							g.DrawImage(bAscending ? _bmpSortDirectionAscending : _bmpSortDirectionDescending, 
							            nX + nIconLeftPadding, 
							            (nHeight - _bmpSortDirectionAscending.Height) / 2);
						}
						
						// Room for the icon is reserved in every column, sorted or not, so titles
						// line up. With an icon 10 pixels wide, the text starts at nX + 5 + 15 =
						// nX + 20.
						nTextLeftPadding = nIconLeftPadding + _bmpSortDirectionAscending.Width;
	
						/*
						 * Draw column title.
						 */
						g.DrawString(ExtendedProperties.ColumnDescriptors[i].Name, 
						             _fontColumnHeader,
						             Brushes.White, 
						             bLastColumn ? 
						             	new RectangleF(nX+nIconLeftPadding + nTextLeftPadding, 1, nWidth - (nX + nIconLeftPadding + nTextLeftPadding), nHeight - 2) : 
						             	new RectangleF(nX+nIconLeftPadding + nTextLeftPadding, 1, ExtendedProperties.ColumnDescriptors[i].Width-nIconLeftPadding-nTextLeftPadding, nHeight - 2),
									 _sfDetailsView);
	
						/*
						 * Update the x position.
						 */
						nX += ExtendedProperties.ColumnDescriptors[i].Width;
						
						/*
						 * Draw column divider.
						 */
						if (!bLastColumn)
						{
							// The dark line and the light line one pixel to its right form a
							// 2-pixel divider at the column's right edge.
							g.DrawLine(_semiTransparentPenDark, nX, 0, nX, nHeight);
							g.DrawLine(_semiTransparentPenLight, nX+1, 0, nX+1, nHeight);
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Handles column header canvas background painting.
		/// </summary>
		/// <param name="e">
		/// A <see cref="PaintEventArgs"/>
		/// </param>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			try
			{
				base.OnPaintBackground(e);
				
				PaintColumnHeaderBackground(e.Graphics, this.Width, this.Height);
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// Paints the column header background on the specified graphics ouput object.
		/// </summary>
		/// <param name="g">
		/// A <see cref="Graphics"/>
		/// </param>
		/// <param name="nWidth">
		/// A <see cref="System.Int32"/>
		/// </param>
		/// <param name="nHeight">
		/// A <see cref="System.Int32"/>
		/// </param>
		public void PaintColumnHeaderBackground(Graphics g, int nWidth, int nHeight)
		{
			try
			{
				DrawSmokedLayer(g, nWidth, nHeight);
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// Blocks/Greys out the background.
		/// </summary>
		/// <param name="g">
		/// A <see cref="System.Drawing.Graphics"/>
		/// </param>
		protected virtual void DrawSmokedLayer(Graphics g, int nWidth, int nHeight)
		{
			// This fills the strip, then draws a light top edge and a dark bottom edge.
			g.FillRectangle(_semiSmokedLayerBrush, 0, 0, nWidth, nHeight);
			g.DrawLine(_semiTransparentPenLight, 0, 0, nWidth - 1, 0);
			g.DrawLine(_semiTransparentPenDark, 0, nHeight - 1, nWidth - 1, nHeight - 1);
		}

		/// <summary>
		/// Handles mouse click.
		/// </summary>
		/// <param name="e">
		/// A <see cref="MouseEventArgs"/>
		/// </param>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
		}

		/// <summary>
		/// Handles mouse down.
		/// </summary>
		/// <param name="e">
		/// A <see cref="MouseEventArgs"/>
		/// </param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			try
			{
				base.OnMouseDown(e);
				HandleMouseDown(this, e);
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// Handles mouse down.
		/// </summary>
		/// <param name="clickedControl">
		/// A <see cref="Control"/> in which the mouse down event was occured.
		/// </param>
		/// <param name="e">
		/// A <see cref="MouseEventArgs"/>
		/// </param>
		/// <returns>
		/// A <see cref="bool"/> True if the clicked item was a header of the extended listview; otherwise, false.  
		/// </returns>
		public bool HandleMouseDown(Control clickedControl, MouseEventArgs e)
		{
			try
			{
				// The click is ignored when the control cannot take focus.
				bool bGained = clickedControl.Focus();
				
				if (!bGained)
				{
					return false;
				}

				if (e.Button == MouseButtons.Left)
				{
					// HandleMouseMove sets the SizeWE cursor only while the pointer is over a
					// resizable divider, so a press there starts a drag instead of a sort.
					if (this.Cursor == Cursors.SizeWE)
					{
						_bStartDraggingColumnDivider = true;
						return true;
					}

					Cursor csrCurrent = null;

					try
					{
						// The previous cursor is restored in the finally block even if sorting
						// throws.
						csrCurrent = this.Cursor;
						this.Cursor = Cursors.WaitCursor;
						
						if (GetViewItemComparer() != null)
						{
							//
							// Get the column where the mouse was clicked.
							//
							int nColumn = GetClickedColumn(e, clickedControl.Width);
							
							if (nColumn != -1)
							{	
								int nLastPrimarySortKey = GetViewItemComparer().PrimarySortKey;


								// A click on a new column keeps the current Ascending flag. A
								// click on the current sort column only flips it.
								if (ExtendedProperties.ColumnDescriptors[nColumn].Sortable)
								{
					                //
					                // Determines whether an ordering should be changed or a column click is treated as a new sort key.
					                //
					                if (ExtendedProperties.ColumnDescriptors[nColumn].ColumnValueRetrievalKey != nLastPrimarySortKey)
					                {
					                    GetViewItemComparer().PrimarySortKey = ExtendedProperties.ColumnDescriptors[nColumn].ColumnValueRetrievalKey;
					                }
					                else
					                {
					                    GetViewItemComparer().Ascending = !GetViewItemComparer().Ascending; // Flip the sort order.
					                }
									
									this.Invalidate();
	                				// Update repaints immediately so the new sort indicator shows
	                				// before any slow work that follows.
	                				this.Update();
								}
							}
						}
					}
					catch
					{
					}
					finally
					{
						this.Cursor = csrCurrent;
					}
				}

			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// Handles mouse up.
		/// </summary>
		/// <param name="e">
		/// A <see cref="MouseEventArgs"/>
		/// </param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			try
			{
				base.OnMouseUp(e);
				HandleMouseUp(e);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Handles mouse up.
		/// </summary>
		/// <param name="e">
		/// A <see cref="MouseEventArgs"/>
		/// </param>
		public void HandleMouseUp(MouseEventArgs e)
		{
			try
			{
                if (e.Button == MouseButtons.Left)
                {
                    _bStartDraggingColumnDivider = false;
                }
			}
			catch
			{
			}
		}

		/// <summary>
		/// Handles mouse move.
		/// </summary>
		/// <param name="e">
		/// A <see cref="MouseEventArgs"/>
		/// </param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			try
			{
				HandleMouseMove(this, e);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Handles mouse move.
		/// </summary>
		/// <param name="e">
		/// A <see cref="MouseEventArgs"/>
		/// </param>
		public void HandleMouseMove(Control ownerControl, MouseEventArgs e)
		{
			try
			{
				// While dragging, width = pointer x + scroll offset - widths of the columns to the
				// left. For example, 150 + 20 - 100 = 70, and the result is raised to
				// MinColumnHeaderWidth if smaller.
				if (_bStartDraggingColumnDivider)
				{
					try
					{
						this.Cursor = Cursors.SizeWE;

						if (ExtendedProperties.ColumnDescriptors != null)
						{
							int nLeftWidths = 0;
							int i = 0;

							for (i = 0; i < _nResizedColumn; i++)
							{
								nLeftWidths += ExtendedProperties.ColumnDescriptors[i].Width;
							}

							int columnWidth = e.X + ExtendedProperties.LeftLogicalPixel - nLeftWidths;

							ExtendedProperties.ColumnDescriptors[_nResizedColumn].Width = (columnWidth < ExtendedProperties.MinColumnHeaderWidth) ? ExtendedProperties.MinColumnHeaderWidth : columnWidth;							
						}
					}
					catch
					{
					}
					finally
					{
						// This repaints and raises ColumnResized on every mouse move while
						// dragging.
						this.Invalidate();
						this.Update();
						RaiseColumnResizedEvent();
					}						
				}
				else
				{
					try
					{
						this.Cursor = Cursors.Hand;
						// This resets the resize target, so a later press starts a drag only if a
						// divider is found below.
						_nResizedColumn = -1;
						
						if (ExtendedProperties.ColumnDescriptors != null)
						{
							int nColumn = GetClickedColumn(e, ownerControl.Width);
							
							// Columns that cannot be sorted show the default cursor instead of the
							// hand.
							if (nColumn < ExtendedProperties.ColumnDescriptors.Count && !ExtendedProperties.ColumnDescriptors[nColumn].Sortable)
							{
								this.Cursor = Cursors.Default;
							}
							
							// The last column is skipped because it has no divider after it.
							int nColumnCount = ExtendedProperties.ColumnDescriptors.Count - 1;
							int nLeftWidths = -ExtendedProperties.LeftLogicalPixel;

							for (int i = 0; i < nColumnCount; i++)
							{
								UListViewColumnDescriptor columnDescriptor = ExtendedProperties.ColumnDescriptors[i];

								int nColumnRight = nLeftWidths + columnDescriptor.Width;
								
								// The divider hit zone is 3 pixels wide, centered on the column's
								// right edge.
								if (columnDescriptor.Resizable &&
									(e.X >= nColumnRight - 1 && e.X <= nColumnRight + 1))
								{
									this.Cursor = Cursors.SizeWE;
									_nResizedColumn = i;
									break;
								}

								nLeftWidths = nColumnRight;
							}

						}
					}
					catch
					{
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Gets the column position where the mouse was clicked.
		/// </summary>
		/// <param name="e">
		/// A <see cref="MouseEventArgs"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.Int32"/>
		/// </returns>
		protected int GetClickedColumn(MouseEventArgs e, int nWidth)
		{
			// This returns -1 when x falls in no column. The last column extends to nWidth,
			// matching how it is painted.
			int nReturn = -1;
			int nLeft = -ExtendedProperties.LeftLogicalPixel;

			/*
			 * Is the mouse hovering in the column header?
			 */
			if (ExtendedProperties.ColumnDescriptors != null)
			{
				int nCount = ExtendedProperties.ColumnDescriptors.Count;  
				
				for (int i = 0; i < nCount; i++)
				{
					// nRight is exclusive, so a pixel on a boundary belongs to the column on the
					// right.
					int nRight = 0;

					if (i == nCount - 1)
					{
						nRight = nWidth;
					}
					else
					{
						nRight = nLeft + ExtendedProperties.ColumnDescriptors[i].Width;
					}
					
					if (e.X >= nLeft && e.X < nRight)
					{
						nReturn = i;
						break;
					}
					
					nLeft = nRight;
				}			
			}
			
			return nReturn;
		}

		public bool GetStartDraggingColumnDivider()
		{
			return _bStartDraggingColumnDivider;
		}

		public event ColumnResizedEventHandler ColumnResized;

		protected virtual void RaiseColumnResizedEvent()
		{
			if (ColumnResized != null)
			{
				// Subscribers get no details. They must read the widths from ExtendedProperties.
				ColumnResized(this, new EventArgs());
			}
		}

		/// <summary>
		/// These static GDI objects live for the whole process and are shared by all headers.
		/// </summary>
		protected static Bitmap _bmpSortDirectionAscending = null;
		protected static Bitmap _bmpSortDirectionDescending = null;

		protected static Brush _semiSortColumnBrush = 	new SolidBrush(Color.FromArgb(255, 42, 42, 42));
		protected static Brush _semiSmokedLayerBrush = 	new SolidBrush(Color.FromArgb(255, 60, 60, 60));
		protected static Pen _semiTransparentPenLight = 	new Pen(Color.FromArgb(255, 96, 96, 96));
		protected static Pen _semiTransparentPenDark = 		new Pen(Color.FromArgb(112, 16, 16, 16));

		protected static Font _fontColumnHeader = 		new Font("Arial", 8.4f, FontStyle.Bold);
		protected static StringFormat _sfDetailsView =	null;

		/// <summary>
		/// -1 means no divider is under the pointer.
		/// </summary>
		protected int _nResizedColumn = -1;

		protected bool _bStartDraggingColumnDivider = false;
		
		public UListViewExtendedProperties ExtendedProperties
		{
			get
			{
				return _uListViewExtendedProperties;
			}
	
			// The setter does nothing. The value is assigned only through Init.
			private set { }
		}
		
		protected UListViewExtendedProperties _uListViewExtendedProperties = null;
		
		/// <summary>
		/// The message queue that broadcasts events at an application level.
		/// </summary>
		protected static Messenger _appLevelMessenger = null;
		
		/// <summary>
		/// Gets the message queue that broadcasts events at an application level.
		/// </summary>
		/// <returns>
		/// An <see cref="Messenger"/> that represents the message queue that broadcasts events at an application level. 
		/// </returns>
		protected static Messenger GetAppLevelMessenger()
		{
			return _appLevelMessenger;
		}
		
		/// <summary>
		/// Holds the primary sort key(i.e. selected column).
		/// </summary>
		protected ViewItemBaseComparer _viewItemComparer = null;
		
		/// <summary>
		/// Gets the item comparer(declared as ViewItemBaseComparer) associated with the column header.
		/// </summary>
		/// <returns>
		/// An <see cref="ViewItemBaseComparer"/> that represents the item comparer.
		/// </returns>
		protected ViewItemBaseComparer GetViewItemComparer()
		{
			return _viewItemComparer;
		}
		
		/// <summary>
		/// Sets the item comparer(declared as ViewItemBaseComparer) associated with the column header.
		/// </summary>
		public void SetViewItemComparer(ViewItemBaseComparer comparer)
		{
			_viewItemComparer = comparer;
		}

		/// <summary>
		/// Releases all resources used by the <see cref="T:System.ComponentModel.Component"/>, if any.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private IContainer components;

		/// <summary>
		/// Initializes the component.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

	}
}
