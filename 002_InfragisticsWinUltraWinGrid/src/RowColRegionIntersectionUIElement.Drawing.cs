using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using System.Windows.Automation.Provider;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The class for the RowColRegionIntersectionUIElement.
	/// </summary>
	public partial class RowColRegionIntersectionUIElement : Infragistics.Win.UIElement
	{
		#region OnAfterDraw

		/// <summary>
		/// Overridden.
		/// </summary>
		/// <param name="defaultDrawParams">The drawing parameters</param>
		protected override void OnAfterDraw( ref UIElementDrawParams defaultDrawParams )
		{
			// The base drawing runs first, so the selection overlay and active-cell border are
			// painted over the cells this element already drew.
			base.OnAfterDraw ( ref defaultDrawParams );

			UltraGridBase grid = GridUtils.GetGridFromUIElement( this );

			// Check for ultragrid vs. DDBase before actually
			// drawing.
            UltraGrid ultraGrid = grid as UltraGrid;

            // Only an UltraGrid has a Selected collection and an active cell; drop-downs take the
            // else branch, which draws only their single selected row.
            if (ultraGrid != null)
            {
                // Get the selected object from the grid's allocated selected collections
                //
                // We want to use SelectedIfAllocated since we don't want just querying for
                // the current selection to cause an allocation.
                //
                Infragistics.Win.UltraWinGrid.Selected selected = ultraGrid.SelectedIfAllocated;

                // only draw the selection overlay if Selected object has allready been
                // allocated and a selection has been made
                if (selected != null)
                {
                    // Draw the selection overlay
                    System.Drawing.Color selectionOverlayColor = ultraGrid.DisplayLayout.SelectionOverlayColorResolved;
                    System.Drawing.Color selectionOverlayBorderColor = ultraGrid.DisplayLayout.SelectionOverlayBorderColorResolved;

                    // No overlay is drawn when both the fill color and the border color resolve to
                    // Empty.
                    if (selectionOverlayColor != System.Drawing.Color.Empty || selectionOverlayBorderColor != System.Drawing.Color.Empty)
                    {
                        // Only the band of the first selected item is used, and rows take
                        // precedence over cells, which take precedence over columns.
                        if ( selected.HasRows )
                            this.DrawSelectionOverlay( ref defaultDrawParams, ultraGrid.Selected.Rows[0].Band, true, selectionOverlayColor, selectionOverlayBorderColor);
                        else if ( selected.HasCells )
                            this.DrawSelectionOverlay( ref defaultDrawParams, ultraGrid.Selected.Cells[0].Band, false, selectionOverlayColor, selectionOverlayBorderColor );
						else if ( selected.HasColumns )
							this.DrawSelectionOverlay( ref defaultDrawParams, ultraGrid.Selected.Columns[0].Band, false, selectionOverlayColor, selectionOverlayBorderColor );
                    }
                }

                UltraGridCell activeCell = ultraGrid.ActiveCellInternal;

                if (activeCell != null)
                {
                    // This value also sets the width of the cached pen below.
                    int borderThickeness = activeCell.Band.ActiveCellBorderThicknessResolved;
                    System.Drawing.Color borderColor = Color.Empty;

                    // For a one-pixel border, a color is taken only from the resolved cell
                    // appearance. If that gives Empty, the next test skips drawing and the normal
                    // cell border is left as it is.
                    if ( 1 == borderThickeness )
                    {
                        // Get the border color from the row
                        // Get the border color resolved off the cell
                        AppearanceData data = new AppearanceData();
                        AppearancePropFlags flags = AppearancePropFlags.BorderColor;

						activeCell.Row.ResolveCellAppearance( activeCell.Column, ref data, ref flags, 
							true, false, ForceActive.Cell, false, false, false, false );

                        borderColor = data.BorderColor;
                    }

                    // Only draw active cell overlay if border is thicker than 1 pixel
                    if (borderThickeness > 1 || borderColor != System.Drawing.Color.Empty)
                    {
						// The element is looked up for this element's own row and column scroll
						// regions, so each intersection draws only its own copy of the cell.
						CellUIElementBase cellUIElement = activeCell.GetUIElement(this.RowScrollRegion, this.ColScrollRegion) as CellUIElementBase;

						// In certain painting scenarios, the cell UI element may not be present.
						//
						if ( null == cellUIElement )
							return;

                        if (borderColor == System.Drawing.Color.Empty)
                        {
							AppearanceData data = new AppearanceData( );
							AppearancePropFlags flags = AppearancePropFlags.BorderColor;

							// Get the border color from the cell UI element, which does resolution
							// on cell->row->band->layout to get the border color.
							//
							cellUIElement.InternalInitAppearance( ref data, ref flags );

							borderColor = data.BorderColor;
                        }

						System.Drawing.Pen borderPen = this.GetCachedActiveCellBorderPen( borderThickeness, borderColor );
                        
						// The rectangle that is stroked. The call with true below gives the
						// destination area, which is used only to decide whether to clip.
						Rectangle cellRect = UltraGridCell.CalculateCellOverlayRect( cellUIElement, borderThickeness, false );

						Rectangle destRect = UltraGridCell.CalculateCellOverlayRect( cellUIElement, borderThickeness, true );
						Rectangle clippedDestRect = cellUIElement.AdjustRectForClipping( destRect );

						// Clipping is changed only when the cell is partly hidden, for example
						// under a fixed column or by scrolling. Otherwise the graphics clip is
						// left untouched.
						bool clippingNeeded = destRect != clippedDestRect;
						Region oldClipRegion = defaultDrawParams.Graphics.Clip;
						Region tempClipRegion = null;

						try
						{
							if ( clippingNeeded )
							{
								tempClipRegion = new Region( clippedDestRect );
								defaultDrawParams.Graphics.Clip = tempClipRegion;
							}

							defaultDrawParams.Graphics.DrawRectangle( borderPen, cellRect );
                        
							// Records the thickness last drawn, exposed through
							// LastActiveCellBorderThickness.
							this.lastActiveCellBorderThickness = borderThickeness;
						}
						finally
						{
							// Restore the clipping of the graphics object if we had adjusted it.
							//
							if ( clippingNeeded )
								defaultDrawParams.Graphics.Clip = oldClipRegion;

							// Dispose the temporary clip region
							// 
							if ( null != tempClipRegion )
								tempClipRegion.Dispose( );
						}
                    }
                }
            }
            else
            {
                Infragistics.Win.UltraWinGrid.UltraDropDownBase dd = grid as Infragistics.Win.UltraWinGrid.UltraDropDownBase;

                if (dd != null)
                {
                    // A drop-down has at most one selected row, so it always uses the row overlay
                    // for that row's band.
                    UltraGridRow row = dd.SelectedRow;

                    if (row != null)
                    {
                        // Draw the selection overlay
                        System.Drawing.Color selectionOverlayColor = dd.DisplayLayout.SelectionOverlayColorResolved;
                        System.Drawing.Color selectionOverlayBorderColor = dd.DisplayLayout.SelectionOverlayBorderColorResolved;

                        if (selectionOverlayColor != System.Drawing.Color.Empty || selectionOverlayBorderColor != System.Drawing.Color.Empty)
                        {
                            this.DrawSelectionOverlay(ref defaultDrawParams, row.Band, true, selectionOverlayColor, selectionOverlayBorderColor);
                        }
                    }
                }
            }
		}

        /// <summary>
        /// Gets the LastActiveCellBorderThickkness
        /// </summary>
        internal int LastActiveCellBorderThickness
        {
            get { return this.lastActiveCellBorderThickness; }
        }
		#endregion

		#region GetCachedActiveCellBorderPen

		/// <summary>
		/// Creates the cached pen if necessary and returns it upon return.
		/// </summary>
		/// <param name="borderThickeness"></param>
		/// <param name="color"></param>
		/// <returns></returns>
		private System.Drawing.Pen GetCachedActiveCellBorderPen( int borderThickeness, System.Drawing.Color color )
		{
			// The pen is reused only while both its width and its color match. A change to either
			// disposes the old pen and creates a new one.
			if ( null != this.cachedActiveCellBorderPen &&
				 this.cachedActiveCellBorderPen.Width == borderThickeness &&
				 this.cachedActiveCellBorderPen.Color == color )
				return this.cachedActiveCellBorderPen;

			// If there is a cached pen, then dispose it as we have to create a new one.
			//
			if ( null != this.cachedActiveCellBorderPen )
				this.cachedActiveCellBorderPen.Dispose( );

			// A pen returned earlier may already be disposed here, so callers must fetch it again
			// on every draw.
			this.cachedActiveCellBorderPen = new Pen( color, borderThickeness );
			return this.cachedActiveCellBorderPen;
		}
		#endregion

		#region OnDispose
		/// <summary>
		/// Called to dispose of the UI element when it is no longer needed. Internal use only.
		/// </summary>
		protected override void OnDispose()
		{
			// Destroy cached active cell border pen.
			//
			if ( null != this.cachedActiveCellBorderPen )
			{
				this.cachedActiveCellBorderPen.Dispose( );
				this.cachedActiveCellBorderPen = null;
			}

			// Destroy the cached cached selection pen
			//
			if ( null != this.cachedSelectionBorderPen )
			{
				this.cachedSelectionBorderPen.Dispose( );
				this.cachedSelectionBorderPen = null;
			}

			// Destroy cached selection overlay color brush
			//
			if ( null != this.cachedSelectionOverlayBrush )
			{
				this.cachedSelectionOverlayBrush.Dispose( );
				this.cachedSelectionOverlayBrush = null;
			}

			// call base class's implementation
			//
			base.OnDispose( );
		}
		#endregion // OnDispose

        #region DrawSelectionOverlay
 
        // Sides left by the last region calculation, used when the border is drawn.
        private Border3DSide selectionOverlayBorders = Border3DSide.All;

        private void DrawSelectionOverlay( ref UIElementDrawParams drawParams, UltraGridBand band, bool isRowSelection, Color selectionColor, Color borderColor)
        {
            // This element's rectangle is adjusted to drawing coordinates once and shared by all
            // three fixed-state passes.
            Rectangle rect = this.Rect;
            drawParams.AdjustForDrawing( ref rect );

            // Cells are drawn in three separate passes: left-fixed, right-fixed, then scrolling
            // columns. The cell branch of the helper keeps only cells whose header FixedState
            // matches the pass, so each pass gets its own regions and borders.
            this.DrawSelectionOverlay( rect, ref drawParams, band, isRowSelection, selectionColor, borderColor, FixedState.Left );
            this.DrawSelectionOverlay( rect, ref drawParams, band, isRowSelection, selectionColor, borderColor, FixedState.Right );
            this.DrawSelectionOverlay( rect, ref drawParams, band, isRowSelection, selectionColor, borderColor, FixedState.None );
        }

		/// <summary>
		/// Calculates SelectionOverlayRegionInfo.
		/// </summary>
		/// <param name="regionRect"></param>
		/// <param name="drawParams"></param>
		/// <param name="band"></param>
		/// <param name="isRowSelection"></param>
		/// <param name="selectionColor"></param>
		/// <param name="borderColor"></param>
		/// <param name="fixedState"></param>
		/// <returns></returns>
		private SelectionOverlayRegionInfo CalculateSelectionOverlayRegionInfo( Rectangle regionRect,
			ref UIElementDrawParams drawParams, UltraGridBand band, bool isRowSelection,
			Color selectionColor, Color borderColor, FixedState fixedState )
		{
			// The three regions belong to regionInfo. The caller disposes them in its finally
			// block.
			SelectionOverlayRegionInfo regionInfo = new SelectionOverlayRegionInfo( regionRect );

			Region cellRegion = regionInfo.CellRegion;
			Region borderRegion = regionInfo.BorderRegion;
			Region clippingRegion = regionInfo.ClippingRegion;

			Border3DSide borders = Border3DSide.All;
			bool hasFoundSelection = false;

			int borderThickness = band.Layout.SelectionOverlayBorderThicknessResolved;

			// borders is still All at this point, so hadInitialRightBorder is passed as true.
			this.CalculateSelectionOverlayRegionsHelper( this,
				cellRegion, borderRegion, borderThickness, isRowSelection,
				ref borders, ref hasFoundSelection, clippingRegion, ( borders & Border3DSide.Right ) != 0, fixedState );

			this.selectionOverlayBorders = borders;

			return regionInfo;
		}

		/// <summary>
        /// 
        /// </summary>
        /// <param name="regionRect"></param>
        /// <param name="drawParams"></param>
        /// <param name="band"></param>
        /// <param name="isRowSelection"></param>
        /// <param name="selectionColor"></param>
        /// <param name="borderColor"></param>
		/// <param name="fixedState"></param>
        private void DrawSelectionOverlay(Rectangle regionRect, ref UIElementDrawParams drawParams, UltraGridBand band, bool isRowSelection, Color selectionColor, Color borderColor, FixedState fixedState)
        {
			// Each call builds its own regions and disposes them before returning.
			SelectionOverlayRegionInfo regionInfo = this.CalculateSelectionOverlayRegionInfo( regionRect,
				ref drawParams, band, isRowSelection, selectionColor, borderColor, fixedState );

			try
			{
				Region cellRegion = regionInfo.CellRegion;
				Region borderRegion = regionInfo.BorderRegion;
				Region clippingRegion = regionInfo.ClippingRegion;

				Border3DSide borders = this.selectionOverlayBorders;

				int borderThickness = band.Layout.SelectionOverlayBorderThicknessResolved;

				// Save off the original clip region.
				// 
				Region origClipRegion = drawParams.Graphics.Clip;

				// First draw the selection
				// 
				if ( selectionColor != System.Drawing.Color.Empty && selectionColor.A > 0 )
				{
					SolidBrush selectionBrush = this.GetCachedSelectionOverlayBrush( selectionColor );

					try
					{
						// Set the clipping rect to our clipping rect.
						// 
						drawParams.Graphics.Clip = clippingRegion;

						drawParams.Graphics.FillRegion( selectionBrush, cellRegion );
					}
					finally
					{
						// Restore the graphics object's clip rect that we overrode.
						// 
						drawParams.Graphics.Clip = origClipRegion;
					}
				}

				// Now draw the border.
				//
				if ( borderColor != System.Drawing.Color.Empty && borderColor.A > 0 && borderThickness > 0 )
				{
					// The border is drawn only when the bordered area is exactly one rectangle.
					// Disjoint selections give several scans and get a fill but no border. The
					// early return still goes through the outer finally, so regionInfo is
					// disposed.
					RectangleF[] regionScans = borderRegion.GetRegionScans( new System.Drawing.Drawing2D.Matrix( ) );

					if ( null == regionScans || 1 != regionScans.Length )
						return;

					Pen borderPen = this.GetCachedSelectionBorderPen( borderThickness, borderColor );
					// The scan is in floating point, so it is truncated to whole pixels for
					// DrawRectangle and DrawLine.
					Rectangle regionScansRect = Rectangle.Truncate( regionScans[0] );

					// An odd pen takes a pixel off the selected rows' width and height, keeping the outline on them.
					if ( isRowSelection && borderThickness % 2 != 0 )
					{
						regionScansRect.Width--;
						regionScansRect.Height--;
					}

					// If we are drawing cell borders, deflate the border region by cell spacing.
					//
					if ( ! isRowSelection )
					{
						int borderSpacing = band.CellSpacingResolved;
						// Cell border rectangles were grown by the cell spacing when they were
						// collected, so they are shrunk back by the same amount here. With a
						// spacing of 2, each side moves in by 2 pixels.
						regionScansRect.Inflate( -borderSpacing, -borderSpacing ); 
					}

					// Set the clipping rect to our clipping rect.
					drawParams.Graphics.Clip = clippingRegion;
					
					try
					{
						// When every side is present, one rectangle is drawn. Otherwise each
						// remaining side is drawn as a separate line, so that sides merged with an
						// adjacent selection are left open.
						if ( borders == Border3DSide.All )
							drawParams.Graphics.DrawRectangle( borderPen, regionScansRect );
						else
						{
							Point bottomLeft = new Point( regionScansRect.X, regionScansRect.Bottom );
							Point bottomRight = new Point( bottomLeft.X + regionScansRect.Width, bottomLeft.Y );
							Point topRight = new Point( regionScansRect.Right, regionScansRect.Top );

							// The vertical lines extend by half the pen width past each end to
							// fill the corners. With a thickness of 4, they start 2 pixels above
							// the top and end 2 pixels below the bottom.
							if ( ( borders & Border3DSide.Left ) != 0 )
								drawParams.Graphics.DrawLine( borderPen, 
									new Point( regionScansRect.Location.X, regionScansRect.Location.Y - borderThickness / 2 ),
									new Point( bottomLeft.X, bottomLeft.Y + borderThickness / 2 ) );

							if ( ( borders & Border3DSide.Bottom ) != 0 )
								drawParams.Graphics.DrawLine( borderPen, bottomLeft, bottomRight );

							if ( ( borders & Border3DSide.Right ) != 0 )
								drawParams.Graphics.DrawLine( borderPen, 
									new Point( bottomRight.X, bottomRight.Y + borderThickness / 2 ),
									new Point( topRight.X, topRight.Y - borderThickness / 2 ) );

							if ( ( borders & Border3DSide.Top ) != 0 )
								drawParams.Graphics.DrawLine( borderPen, topRight, regionScansRect.Location );
						}
					}
					finally
					{
						// Restore the graphics object's clip rect that we overrode.
						drawParams.Graphics.Clip = origClipRegion;
					}
				}
			}
			finally
			{
				// Destroy the temporary objects we created.
				//

				if ( null != regionInfo )
					regionInfo.Dispose( );
			}
        }	

		/// <summary>
        /// 
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="cellRegion"></param>
        /// <param name="borderRegion"></param>
        /// <param name="borderThickness"></param>
        /// <param name="isRowSelection"></param>
        /// <param name="borders"></param>
        /// <param name="hasFoundSelection"></param>
        /// <param name="clippingRegion"></param>
		/// <param name="hadInitialRightBorder">Indicates if we started out with right border. In card view, we set the right border to false
		/// because of the card label area but if we a cell is selected on another card, we set it back to true.</param>
		/// <param name="fixedState"></param>
        private void CalculateSelectionOverlayRegionsHelper(UIElement parent, Region cellRegion, Region borderRegion, int borderThickness, bool isRowSelection, ref Border3DSide borders, ref bool hasFoundSelection, Region clippingRegion, bool hadInitialRightBorder, FixedState fixedState)
        {
            RowCellAreaUIElement rowAreaElement;

            // The search goes down through nested elements until it reaches the row cell areas.
            // Any other element that has children is searched recursively.
            foreach (UIElement element in parent.ChildElements)
            {
                rowAreaElement = element as RowCellAreaUIElement;

                if (rowAreaElement == null)
                {
                    if (element.HasChildElements)
                        this.CalculateSelectionOverlayRegionsHelper(element, cellRegion, borderRegion, borderThickness, isRowSelection, ref borders, ref hasFoundSelection, clippingRegion, hadInitialRightBorder, fixedState);
                }
                else
                {
                    // If we are rendering each row as full screen width then
                    // draw a row selection (Rectangle) spanning the width
                    // of the grid.
                    //
                    if (isRowSelection)
                    {
                        UltraGridRow row = rowAreaElement.Row;

                        // A row is taken in the scrolling pass alone, so a translucent
                        // overlay is filled over it once.
                        if (row.Selected && FixedState.None == fixedState)
                        {
                            // The fill always covers the full row area. The border rectangle is
                            // then adjusted for the pen width.
                            Rectangle rect = rowAreaElement.DrawingRect;
                            cellRegion.Union(rect);

                            // Worked numbers: a thickness of 3 gives 1, the rectangle grows by 1
                            // on each side. A thickness of 2 gives 1 then 0, leaving the rectangle
                            // unchanged. A thickness of 4 gives 2 then 1. An odd thickness's pixel
                            // comes off the joined rows when the border is drawn, so adjacent rows
                            // stay one block.
                            int inflateValue = borderThickness / 2;

						    if (borderThickness % 2 == 0)
							    inflateValue--;
					
						    rect.Inflate(inflateValue,inflateValue);

                            borderRegion.Union(rect);
							
							// If the row overlaps a full screen row, we need to exclude a portion from the 
							// clipping region
							//
							RowUIElementBase rowUIElementBase = rowAreaElement.GetAncestor(typeof(RowUIElementBase)) as RowUIElementBase;
							if ( rowUIElementBase != null )
							{
								// Where the row is drawn only partly, the hidden strips above or
								// below its clip rectangle are removed from the clip. This keeps
								// the overlay off the area that covers the row.
								Rectangle rowClipRect = rowUIElementBase.GetResolvedClipSelfRect( );

								if (rowClipRect.Bottom != rowUIElementBase.Rect.Bottom)
									// Exclude the bottom ClipRect
									clippingRegion.Exclude(new Rectangle(this.Rect.X,rowClipRect.Bottom, this.Rect.Width, this.Rect.Height));

								if (rowClipRect.Top != rowUIElementBase.Rect.Top)
									// Exclude the top ClipRect
									clippingRegion.Exclude(new Rectangle(this.Rect.X,this.Rect.Y, this.Rect.Width,rowClipRect.Top - this.Rect.Top));
							}

                            // The top border is removed only while handling the first selected row
                            // found. Top is known to be set here, so the XOR clears it.
                            if (!hasFoundSelection && ((borders & Border3DSide.Top) != 0))
                            {
                                UltraGridRow prevRow = row.GetPrevVisibleRow();
						
                                // Only an adjacent selected row in the same row collection joins
                                // this selection. A previous row from another collection leaves
                                // the top border in place.
                                if (prevRow != null && prevRow.ParentCollection == row.ParentCollection)
                                {
                                    if (prevRow.Selected)
                                    {
                                        if (prevRow.VisibleIndex == -1 || !hasFoundSelection)
                                            borders = borders ^ Border3DSide.Top;
                                    }
                                }
                            }

                            // Set after the first selected row, so later rows never change the top
                            // border.
                            hasFoundSelection = true;
                        }
                    }
                    else
                    // otherwise only draw a simple selection overlay for selected
                    // cells
                    {
                        bool foundLeftmostCellInRowAreaElement = false;
						CellUIElement lastCellUIElement = null;
                        Rectangle cellBorderRect = Rectangle.Empty;

						// The order in the UIElements collection depends on the scroll position. The logic
						// below assumes the elements are in left to right order. When horizontally scrolled,
						// the rightmost element comes first, so sort the elements by their location.
						//
						List<UIElement> rowChildElements = new List<UIElement>( rowAreaElement.ChildElements );
						// The comparison orders by Left, then by Top, so cells stacked in the same
						// column come top to bottom.
						rowChildElements.Sort( new Comparison<UIElement>( this.UIElementLocationComparison ) );

						foreach ( UIElement childElement in rowChildElements )
						{
                            CellUIElement cellElement = childElement as CellUIElement;

                            if (cellElement != null)
                            {
                                // A cell counts as selected either through its own selection or
                                // through its column header being selected.
                                if (cellElement.Cell.Selected || cellElement.Column.Header.Selected)
                                {
                                    ColumnHeader header = cellElement.Column.Header;

                                    if (header.FixedState == fixedState)
                                    {
                                        // A thickness of 0 gives the fill area. The border area is
                                        // calculated separately below, using the real thickness.
                                        Rectangle overlayRect = UltraGridCell.CalculateCellOverlayRect(cellElement, 0, false);
                                        cellRegion.Union(overlayRect);

                                        Rectangle cellElementRect = cellElement.Rect;

                                        Rectangle parentRect = cellElement.Parent == null ? cellElementRect : cellElement.Parent.Rect;

                                        // Do special in-group-by handling.
                                        //
                                        if (parentRect.Top - 1 == cellElementRect.Top)
                                        {
                                            cellElementRect.Y++;
                                            cellElementRect.Height--;
                                        }

                                        Rectangle clipRect = cellElement.GetResolvedClipSelfRect();

                                        // For each side on which the cell is partly hidden, the
                                        // strip beyond its visible part is removed from the clip,
                                        // so the overlay does not paint over neighboring elements.
                                        if (!clipRect.IsEmpty)
                                        {
                                            if (clipRect.Left != cellElementRect.Left)
                                                // Exclude the left ClipRect
                                                clippingRegion.Exclude(new Rectangle(this.Rect.X, this.Rect.Y, clipRect.Left - this.Rect.X - (cellElement.CanMergeBorderSide(Border3DSide.Left) ? 1 : 0), this.Rect.Height));

                                            if (clipRect.Top != cellElementRect.Top)
                                                // Exclude the top ClipRect
                                                clippingRegion.Exclude(new Rectangle(this.Rect.X, this.Rect.Y, this.Rect.Width, clipRect.Top - this.Rect.Top));

                                            if (clipRect.Right != cellElementRect.Right)
                                                // Exclude the right ClipRect
                                                clippingRegion.Exclude(new Rectangle(clipRect.Right, this.Rect.Y, this.Rect.Width, this.Rect.Height));

                                            if (clipRect.Bottom != cellElementRect.Bottom)
                                                // Exclude the bottom ClipRect
                                                clippingRegion.Exclude(new Rectangle(this.Rect.X, clipRect.Bottom, this.Rect.Width, this.Rect.Height));
                                        }

                                        overlayRect = UltraGridCell.CalculateCellOverlayRect(cellElement, borderThickness, false);

                                        // The left border is decided once per row area, using the
                                        // leftmost matching cell, which is why the cells were
                                        // sorted first.
                                        if (!foundLeftmostCellInRowAreaElement)
                                        {
                                            foundLeftmostCellInRowAreaElement = true;

                                            if ((borders & Border3DSide.Left) != 0)
                                            {
                                                // First get all the cells in the position
                                                //
                                                UltraGridCell[] cellsInPosition = cellElement.GetAllCellsFromPosition(false);

                                                if (cellsInPosition.Length == 1)
                                                {
                                                    // If only one cell in the position,
                                                    // then just check whether the cell
                                                    // element is at the left of the partition
                                                    //
                                                    if (cellElement.ClipRect.X > cellElementRect.X)
                                                        borders = borders ^ Border3DSide.Left;
                                                }
                                                else
                                                {
                                                    // Get all the cells in the position and as soon as a cell is selected,
                                                    // turn off th left border
                                                    //
                                                    for (int i = cellsInPosition.Length - 2; i >= 0; i--)
                                                    {
                                                        if (cellsInPosition[i].Selected)
                                                        {
                                                            borders = borders ^ Border3DSide.Left;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // The border rectangle is grown by the cell spacing so
                                        // that adjacent cells' rectangles meet. This is undone
                                        // when the border is drawn.
                                        overlayRect.Inflate(cellElement.Cell.Band.CellSpacingResolved, cellElement.Cell.Band.CellSpacingResolved);

                                        // Adding a rectangle to the region is held back by one
                                        // cell. The last cell's rectangle is kept in
                                        // cellBorderRect so it can be widened to the right before
                                        // it is added.
                                        if (cellBorderRect != Rectangle.Empty)
                                            borderRegion.Union(cellBorderRect);

                                        cellBorderRect = overlayRect;

                                        if (!hasFoundSelection && ((borders & Border3DSide.Top) != 0))
                                        {
                                            UltraGridRow prevRow = cellElement.Row.GetPrevVisibleRow();
						
                                            if (prevRow != null && prevRow.ParentCollection == cellElement.Row.ParentCollection)
                                            {
                                                // The top border is removed when the whole column is
                                                // selected, or when the cell in the same column of
                                                // the previous row is selected.
                                                if (cellElement.Column.Header.Selected || prevRow.Cells[cellElement.Cell.Column].Selected )
                                                {
                                                    if (prevRow.VisibleIndex == -1 || !hasFoundSelection)
                                                        borders = borders ^ Border3DSide.Top;
                                                }
                                            }
                                        }

                                        hasFoundSelection = true;

                                        lastCellUIElement = cellElement;
                                    }
                                }
                            }
                        }

                        if (cellBorderRect != Rectangle.Empty)
                        {
                            if (lastCellUIElement != null && hadInitialRightBorder)
                            {
                                UltraGridCell[] cellsInPosition = lastCellUIElement.GetAllCellsFromPosition(true);

                                // Index 0 is skipped. The first later entry that is selected and
                                // belongs to the same fixed area opens the right border, so the
                                // selection continues past this element.
                                for (int i = 1; i < cellsInPosition.Length; i++)
								{
									UltraGridCell cell = cellsInPosition[i];
									if ( cell.Selected && cell.Column.Header.FixedState == fixedState )
                                    {
                                        borders = borders ^ Border3DSide.Right;

                                        // The last rectangle is extended to this element's right
                                        // edge, so that the open side reaches the boundary.
                                        if (this.Rect.Right > cellBorderRect.Right)
                                            cellBorderRect.Width += (this.Rect.Right - cellBorderRect.Right);
                                        
                                        break;
                                    }
                                }
                            }

                            borderRegion.Union(cellBorderRect);
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Orders by the left edge, then by the top edge.
		/// </summary>
		private int UIElementLocationComparison( UIElement elementX, UIElement elementY )
		{
			int ret = ( elementX.Rect.Left ).CompareTo( elementY.Rect.Left );

			if ( 0 != ret )
				return ret;

			return elementX.Rect.Top.CompareTo( elementY.Rect.Top );
		}

		#endregion // DrawSelectionOverlay

		#region GetCachedSelectionOverlayBrush

		/// <summary>
		/// Creates the cached brush if necessary and returns it upon return.
		/// </summary>
		/// <param name="color"></param>
		/// <returns></returns>
		private System.Drawing.SolidBrush GetCachedSelectionOverlayBrush( System.Drawing.Color color )
		{
			// The brush is reused while its color matches. Otherwise the old brush is disposed and
			// a new one is created.
			if ( null != this.cachedSelectionOverlayBrush &&
				 this.cachedSelectionOverlayBrush.Color == color )
				return this.cachedSelectionOverlayBrush;

			// If there is a cached brush, then dispose it as we have to create a new one.
			//
			if ( null != this.cachedSelectionOverlayBrush )
				this.cachedSelectionOverlayBrush.Dispose( );

			this.cachedSelectionOverlayBrush = new SolidBrush( color );
			return this.cachedSelectionOverlayBrush;
		}
		#endregion

		#region GetCachedSelectionBorderPen

		/// <summary>
		/// Creates the cached pen if necessary and returns it upon return.
		/// </summary>
		/// <param name="borderThickeness"></param>
		/// <param name="color"></param>
		/// <returns></returns>
		private System.Drawing.Pen GetCachedSelectionBorderPen( int borderThickeness, System.Drawing.Color color )
		{
			// The width is compared after a cast to int, because the pen stores it as a float.
			if ( null != this.cachedSelectionBorderPen &&
				( int )this.cachedSelectionBorderPen.Width == borderThickeness &&
				this.cachedSelectionBorderPen.Color == color )
				return this.cachedSelectionBorderPen;

			// If there is a cached pen, then dispose it as we have to create a new one.
			//
			if ( null != this.cachedSelectionBorderPen )
				this.cachedSelectionBorderPen.Dispose( );

			this.cachedSelectionBorderPen = new Pen( color, borderThickeness );
			return this.cachedSelectionBorderPen;
		}
		#endregion // GetCachedSelectionBorderPen

		#region Add/AddChildBandExpansionIndicatorHeaderHandlers

		#region AddChildBandExpansionIndicatorHeaderUIElement

		private ChildBandExpansionIndicatorHeaderUIElement AddChildBandExpansionIndicatorHeaderUIElement(Infragistics.Win.UIElementsCollection oldElements, ViewStyleBase viewStyle, UltraGridBand band, VisibleRow vr, BandHeadersUIElement bandHeadersElement)
		{
			// An expansion header is added only when there is a band header, the row's band is not
			// the root (index 0), the parent row is not in a group-by collection, and the view
			// style allows child bands to collapse.
			if (bandHeadersElement != null && vr.Row.ParentChildBand != null && vr.Row.ParentChildBand.Band.Index != 0 && !(vr.Row.ParentRow.ParentCollection.IsGroupByRows) && viewStyle.CanCollapseChildBands())
			{
				// Use this element
				//
				ChildBandExpansionIndicatorHeaderUIElement childBandExpandIndicator =
					(ChildBandExpansionIndicatorHeaderUIElement)UIElement.ExtractExistingElement(oldElements, typeof(ChildBandExpansionIndicatorHeaderUIElement), true);

				// Create a new one if null was passed in
				//
				if (null == childBandExpandIndicator)
					childBandExpandIndicator = new ChildBandExpansionIndicatorHeaderUIElement(this);

				childBandExpandIndicator.Initialize(vr.Row.ParentChildBand);

				// At this point we know we do want a BandExpansionHeader. Get the Parent band header's rectangle and make a rect
				// the same height as those headers but with a different width
				//
				Rectangle parentBandHeaderRect = bandHeadersElement.Rect;
				// The indicator sits just left of the band headers, with the same height. With a
				// header X of 200 and a RowConnectorLineOffset of 10, it runs from X 180 for a
				// width of 20.
				childBandExpandIndicator.Rect = new Rectangle(parentBandHeaderRect.X - (band.RowConnectorLineOffset * 2),
																   parentBandHeaderRect.Y,
																   band.RowConnectorLineOffset * 2,
																   parentBandHeaderRect.Height);

				base.ChildElements.Add(childBandExpandIndicator);

				return childBandExpandIndicator;
			}
			else
				return null;			
		}

		#endregion //AddChildBandExpansionIndicatorHeaderUIElement

		#endregion //Add/AddChildBandExpansionIndicatorHeaderHandlers 

		#region UiaProvider


		internal partial class RowColRegionIntersectionUIElementUiaProviderStub : UIElementUIAProviderStub, IItemContainerProvider
		{
			private RowColRegionIntersectionScrollProvider					scrollProvider;

			internal RowColRegionIntersectionUIElementUiaProviderStub( RowColRegionIntersectionUIElement rowColRegionIntersectionUIElement ) : base( rowColRegionIntersectionUIElement )
			{
			}

			private ColScrollRegion ColScrollRegion
			{
				get
				{
					return this.RowColRegionIntersectionUIElement.ColScrollRegion;
				}
			}

			private RowScrollRegion RowScrollRegion
			{
				get
				{
					return this.RowColRegionIntersectionUIElement.RowScrollRegion;
				}
			}

			public RowColRegionIntersectionUIElement RowColRegionIntersectionUIElement
			{
				get
				{
					return this.Context as RowColRegionIntersectionUIElement;
				}
			}

			private RowColRegionIntersectionScrollProvider ScrollProvider
			{
				get
				{
					// The scroll provider is created on first use and then kept for the life of
					// this stub.
					if ( null == this.scrollProvider )
						scrollProvider = new RowColRegionIntersectionScrollProvider( this.RowColRegionIntersectionUIElement );

					return this.scrollProvider;
				}
			}

			protected override string GetAutomationId( )
			{
				// Example result: "ColScrollRegion: 0, RowScrollRegion: 1". Identical index pairs
				// would give identical ids.
				return string.Format( "ColScrollRegion: {0}, RowScrollRegion: {1}",
									  this.RowColRegionIntersectionUIElement.ColScrollRegion.Index,
									  this.RowColRegionIntersectionUIElement.RowScrollRegion.Index );
			}

			public override System.Windows.Automation.ControlType GetControlType( )
			{
				return System.Windows.Automation.ControlType.Tree;
			}

			/// <summary>
			/// The child order is: band headers, card label area, then rows. GetLastChild and
			/// NavigateChildren walk the same order.
			/// </summary>
			public override IRawElementProviderFragment GetFirstChild( )
			{
				// The RowColRegionIntersection's FirstChild could be the BandHeadersElement or 
				// RowAreaElement.
				//
				if ( HasBandHeader( this.RowColRegionIntersectionUIElement.Grid.DisplayLayout.Rows ) )
					return this.RowColRegionIntersectionUIElement.BandHeadersUiaProvider.Provider;

				if ( HasCardLabelArea( this.RowColRegionIntersectionUIElement.Grid.DisplayLayout.Rows ) )
					return this.RowColRegionIntersectionUIElement.CardMergedLabelAreaUiaProvider.Provider;

				UltraGridLayout layout = this.RowScrollRegion.Layout;
				UltraGridRow firstRow = layout.Rows.GetFirstVisibleRow( IncludeRowTypes.SpecialRows );

				if ( null != firstRow )
					return this.RowColRegionIntersectionUIElement.GetRowUiaProviderStub ( firstRow ).Provider;

				return null;

			}

			public override IRawElementProviderFragment GetLastChild( )
			{
				// The RowColRegionIntersection's LastChild could be the BandHeadersElement or 
				// RowAreaElement.
				//
				UltraGridLayout layout = this.RowScrollRegion.Layout;
				// Searching from the end, the last visible row comes before the card label area,
				// which comes before the band headers.
				UltraGridRow lastRow = layout.Rows.GetLastVisibleRow( IncludeRowTypes.SpecialRows );
				if ( null != lastRow )
					return this.RowColRegionIntersectionUIElement.GetRowUiaProviderStub( lastRow ).Provider;

				if ( HasCardLabelArea( this.RowColRegionIntersectionUIElement.Grid.DisplayLayout.Rows ) )
					return this.RowColRegionIntersectionUIElement.CardMergedLabelAreaUiaProvider.Provider;

				if ( HasBandHeader( this.RowColRegionIntersectionUIElement.Grid.DisplayLayout.Rows ) )
					return this.RowColRegionIntersectionUIElement.BandHeadersUiaProvider.Provider;

				return null;
			}

			protected override bool GetIsKeyboardFocusable( )
			{
				return true;
			}

			public override object GetPatternProvider( AutomationPatternIds patternId )
			{
				return patternId == AutomationPatternIds.ScrollPatternId ? this.ScrollProvider : base.GetPatternProvider( patternId );
			}

			public override IRawElementProviderFragment NavigateChildren( Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub childStub, bool forward )
			{
				RowUiaProviderStubBase rowStub = childStub as RowUiaProviderStubBase;

				if ( null != rowStub )
				{
					UltraGridRow row = rowStub.Row;
					// Moving between rows stays among visible siblings and includes special rows.
					// Moving back from the first row goes to the card label area or the band
					// headers.
					UltraGridRow sibling = row.GetVisibleSiblingRow( forward, false, IncludeRowTypes.SpecialRows );

					if ( null != sibling )
						return this.RowColRegionIntersectionUIElement.GetRowUiaProviderStub( sibling ).Provider;
					else
					{

						// If we've reached the first child, then return NULL
						//
						if ( ! forward )
						{
							if ( HasCardLabelArea( this.RowColRegionIntersectionUIElement.Grid.DisplayLayout.Rows ) )
								return this.RowColRegionIntersectionUIElement.CardMergedLabelAreaUiaProvider.Provider;

							if ( HasBandHeader( this.RowColRegionIntersectionUIElement.Grid.DisplayLayout.Rows ) )
								return this.RowColRegionIntersectionUIElement.BandHeadersUiaProvider.Provider;

							// Should never get here. This is only hit when we're traversing the children
							// of a RCRI that doesn't have band headers and the migraiton is made to the previous row.
							//
							return null;

						}
						else
							return null;
					}
				}

					
				RowColRegionIntersectionUIElement.BandHeadersUiaProviderStub bandHeadersStub =
					childStub as RowColRegionIntersectionUIElement.BandHeadersUiaProviderStub;
				
				
				// Band headers are always first, so moving backward from them gives null. Moving
				// forward goes to the card label area if there is one, otherwise to the first row.
				if ( null != bandHeadersStub )
				{
					// Migrate to the next sibling of the BandHeaders. If the BandHeadersElement is the 
					// FirstChild and we're navigating backwards, return NULL as it's the FirstChild.
					//
					if ( forward )
					{
						if ( HasCardLabelArea( this.RowColRegionIntersectionUIElement.Grid.DisplayLayout.Rows ) )
							return this.RowColRegionIntersectionUIElement.CardMergedLabelAreaUiaProvider.Provider;

						UltraGridLayout layout = this.RowScrollRegion.Layout;
						UltraGridRow firstRow = layout.Rows.GetFirstVisibleRow( IncludeRowTypes.SpecialRows );

						if ( null != firstRow )
							return this.RowColRegionIntersectionUIElement.GetRowUiaProviderStub( firstRow ).Provider;
						else
							return null;

					}
					else
						return null;

				}

				RowColRegionIntersectionUIElement.CardMergedLabelAreaUiaProviderStub cardMergedLabelAreaStub =
					childStub as RowColRegionIntersectionUIElement.CardMergedLabelAreaUiaProviderStub;
				
				if ( null != cardMergedLabelAreaStub )
				{
					if ( forward )
					{
						UltraGridLayout layout = this.RowScrollRegion.Layout;
						UltraGridRow firstRow = layout.Rows.GetFirstVisibleRow( IncludeRowTypes.SpecialRows );

						if ( null != firstRow )
							return this.RowColRegionIntersectionUIElement.GetRowUiaProviderStub( firstRow ).Provider;
						else
							return null;
					}
					else
					{
						// When navigating back from the card-label area go to the band headers.
						if ( HasBandHeader( this.RowColRegionIntersectionUIElement.Grid.DisplayLayout.Rows ) )
							return this.RowColRegionIntersectionUIElement.BandHeadersUiaProvider.Provider;
						else
							return null;
					}
				}
				
				return null;
			}

			protected override void RefreshCustomProperties( CustomProperties customProperties )
			{
				base.RefreshCustomProperties( customProperties );

				// The count comes from the layout's root rows and does not depend on this
				// element's scroll position.
				customProperties[ "DataRowCount" ] = this.RowScrollRegion.Layout.Rows.GetVisibleRowCount( false );
			}
		}
		#endregion // UiaProvider
	}
}
