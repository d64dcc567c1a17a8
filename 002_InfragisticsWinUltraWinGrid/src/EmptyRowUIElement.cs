using System;
using System.Collections;
using System.Drawing;
using Infragistics.Win;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Layout;


namespace Infragistics.Win.UltraWinGrid
{
	#region EmptyRowUIElement

	/// <summary>
	/// Empty row UIElement.
	/// </summary>
    public class EmptyRowUIElement : RowUIElementBase
    {
        #region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent UIElement.</param>
        public EmptyRowUIElement(UIElement parent) : base(parent)
            {
            }
		#endregion Constructor

		#region CreateRowCellAreaUIElement
		/// <summary>
		/// Factory method for creating the row cell area UIElement.
		/// </summary>
		/// <param name="oldElems">UIElementsCollection that old elements may be extracted from.</param>
		/// <returns>The CellAreaUIElement.</returns>
		protected override RowCellAreaUIElementBase CreateRowCellAreaUIElement(UIElementsCollection oldElems)
		{
			EmptyRowCellAreaUIElement re =
				(EmptyRowCellAreaUIElement)UIElement.ExtractExistingElement(
				oldElems, typeof(EmptyRowCellAreaUIElement), true);

			if ( re == null )
				return new EmptyRowCellAreaUIElement( this );

			return re; 
		}
		#endregion CreateRowCellAreaUIElement

        #region CreateRowSelectorUIElement
        /// <summary>
        /// Factory method for creating the row selector UIElement.
        /// </summary>
        /// <param name="oldElems">UIElementsCollection that old elements may be extracted from.</param>
        /// <returns>The RowSelectorUIElement.</returns>
        protected override RowSelectorUIElementBase CreateRowSelectorUIElement(UIElementsCollection oldElems)
        {
            EmptyRowSelectorUIElement re =
                (EmptyRowSelectorUIElement)UIElement.ExtractExistingElement(
                oldElems, typeof(EmptyRowSelectorUIElement), true);

            if (re == null)
                return new EmptyRowSelectorUIElement(this);

            return re;

        }
        #endregion CreateRowSelectorUIElement

        #region CreatePreRowAreaUIElement

        /// <summary>
        /// Factory method for creating the pre row area UIElement.
        /// </summary>
        /// <param name="oldElems">UIElementsCollection that old elements may be extracted from.</param>
        /// <returns>The PreRowAreaUIElement.</returns>
        protected override PreRowAreaUIElement CreatePreRowAreaUIElement(UIElementsCollection oldElems)
        {
            PreRowAreaUIElement re =
                (PreRowAreaUIElement)UIElement.ExtractExistingElement(
                oldElems, typeof(PreRowAreaUIElement), true);

            if (re == null)
                return new PreRowAreaUIElement(this);

            return re;
        }
        #endregion CreatePreRowAreaUIElement

        #region SelectableItem
        /// <summary>
        /// Retrieves the <see cref="Infragistics.Shared.ISelectableItem"/> associates with the <see cref="Infragistics.Win.UIElement"/>
        /// </summary>
        public override Infragistics.Shared.ISelectableItem SelectableItem
        {
            get
            {
                return null;
            }
        }
        #endregion //SelectableItem

    }
	#endregion // EmptyRowUIElement

	#region EmptyRowCellAreaUIElement

	/// <summary>
	/// Cell area UIElement for cells in empty row UIElements.
	/// </summary>
    public class EmptyRowCellAreaUIElement : RowCellAreaUIElementBase
    {
        #region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent UIElement.</param>
        public EmptyRowCellAreaUIElement(UIElement parent) : base(parent)
            {
            }
		#endregion Constructor

		#region CreateCellUIElement
		/// <summary>
		/// Factory method for creating the cell UIElement.  
		/// Does not actually position the element.  Call PositionCellUIElement
		/// for that.
		/// </summary>
		/// <param name="oldElems">UIElementsCollection that old elements may be extracted from.</param>
		/// <returns>The CellUIElement.</returns>
		protected override CellUIElementBase CreateCellUIElement(UIElementsCollection oldElems)
		{
			EmptyRowCellUIElement re =
				(EmptyRowCellUIElement)UIElement.ExtractExistingElement(
				oldElems, typeof(EmptyRowCellUIElement), true);

			if ( re == null )
				return new EmptyRowCellUIElement( this );

			return re;
		}
		#endregion CreateCellUIElement

		#region PositionChildElements
		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			EmptyRowCellUIElement cellElement = null;

			UltraGridEmptyRow row = this.Row as UltraGridEmptyRow;

			if ( null != row )
			{
				UltraGridBand band = row.BandInternal;

				EmptyRowStyle style = row.EmptyRowSettings.Style;

				if ( EmptyRowStyle.PrefixWithEmptyCell == style )
				{
					// The empty prefix cell is placed only under the first non-chaptered column.
					// If the band has none, no prefix cell is added.
					UltraGridColumn column = band.Columns.GetFirstNonChapteredColumn();

					if ( null != column )
					{
						// Attempt to find the UIElement for this cell in
						// the old element collection.
						//
						cellElement = (EmptyRowCellUIElement)UIElement.ExtractExistingElement(
							this.childElementsCollection, typeof(EmptyRowCellUIElement), true );

						// If not found create a new one.
						//
						if ( null == cellElement )
							cellElement = new EmptyRowCellUIElement( this );

                        // Since we are dealing with empty rows here, we need to use the empty
                        // row borders rather than the row's border style.
                        //
						cellElement.InitializeCell( column, row );

						bool canMergeBorder = band.Layout.CanMergeAdjacentBorders( row.BorderStyleCellResolved );

						// Logical rectangle for the empty cell's element.  Origin is relative
						// to the empty row element.
						//
						Rectangle rectCell = canMergeBorder ? this.Rect : this.RectInsideBorders;
						Rectangle cellElementRect = rectCell;
						// The prefix cell covers the width before the row's cells begin. For
						// example, with BeginCellsAt 20, a merged row border and no row layout,
						// the width becomes 20 - 1 + 1 = 20, capped at the row width.
						cellElementRect.Width = row.BeginCellsAt;

						if ( ! band.UseRowLayoutResolved && band.RowSelectorExtent > 0 &&
							band.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) )
							cellElementRect.Width--;
						if ( canMergeBorder )
						{
							if ( ! band.UseRowLayoutResolved || band.RowSelectorExtent == 0 )
								cellElementRect.Width++;
						}

						// Make sure we still work inside of the row.
						cellElementRect.Width = Math.Min( cellElementRect.Width, rectCell.Width );

						cellElement.Rect = cellElementRect;
					}
				}
			}
			
			// The prefix cell is added after the base positions the children, so the base pass
			// does not remove or reposition it.
			base.PositionChildElements();

			if ( null != cellElement )
				this.ChildElements.Add( cellElement );
		}
		#endregion PositionChildElements
	}
	#endregion // EmptyRowCellAreaUIElement

    #region RowSelectorUIElementBase

    /// <summary>
    /// Base UIElement for row selectors.
    /// </summary>
	public class RowSelectorUIElementBase : HeaderUIElementBase
	{
		/// <summary>
		/// The rectangle that remains inside the row selector after its child elements have been positioned.
		/// </summary>
		protected Rectangle			rowIndicatorIconRect   = Rectangle.Empty;

		#region Constructor

		/// <summary>
		/// The flags are passed to the HeaderUIElementBase constructor unchanged.
		/// </summary>
		internal RowSelectorUIElementBase( UIElement parent ) : base( parent, false, true )
		{
		}
		#endregion Constructor

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle insideRect = this.RectInsideBorders;
			UltraGridRow row = this.Row;
			UltraGridBand band = row.BandInternal;
			UltraGridLayout layout = band.Layout;

			DataErrorIconUIElement diElem = null;
			FixedRowIndicatorUIElement fdElem = null;
			TextUIElement numberText = null;

			RowSelectorEditTemplateUIElement rowSelectorETUIElem = null;

			// Reusable children are pulled out first and the collection is then cleared, so only
			// the elements re-added below remain.
			if ( null != this.childElementsCollection )
			{
				diElem = (DataErrorIconUIElement)UIElement.ExtractExistingElement( 
					this.childElementsCollection, typeof( DataErrorIconUIElement ), true );
				fdElem = (FixedRowIndicatorUIElement)UIElement.ExtractExistingElement( 
					this.childElementsCollection, typeof( FixedRowIndicatorUIElement ), true );

				// Reuse the existing text element to save on memory allocations.
				//
				numberText = (TextUIElement)UIElement.ExtractExistingElement( 
					this.childElementsCollection, typeof( TextUIElement ), true );

				rowSelectorETUIElem = (RowSelectorEditTemplateUIElement)UIElement.ExtractExistingElement( 
					this.childElementsCollection, typeof( RowSelectorEditTemplateUIElement ), true );

				// We add a TextUIElement below. Clear it here to allow the recycling of the
				// text element.
				// 
				this.childElementsCollection.Clear( );
			}

			// The fixed-row button is placed at the right edge. It uses width plus a 2-pixel gap,
			// for example 11 + 2 = 13 pixels when there is no layout.
			if ( FixedRowIndicator.Button == row.FixedRowIndicatorResolved )
			{
				Rectangle fixedRowIndicatorRect = insideRect;
				int width = layout == null ? 11 : layout.FixedRowIndicatorWidth;
				insideRect.Width -= 2 + width;
				fixedRowIndicatorRect.X = insideRect.Right + 1;
				fixedRowIndicatorRect.Width = width;
				if ( null == fdElem )
					fdElem = new FixedRowIndicatorUIElement( this );

				fdElem.Rect = fixedRowIndicatorRect;

				this.ChildElements.Add( fdElem );
			}

			bool bHasDataError = row.HasDataError();

			if ( bHasDataError )
			{
				AppearanceData iconAppData;
				Image dataErrorIconImage = row.GetDataErrorImage( null, out iconAppData );
				int iconWidth = 16;

				// Consider the image ratio when calculating the width of the data error icon.
				if ( dataErrorIconImage != null )
				{
					// The icon is scaled to fit the height less 4 pixels, but never enlarged, plus
					// 4 pixels of padding. It is then capped at max(a third of the width, 16) and
					// at the full width. For example, a 16x16 image in a 14-pixel-high area gives
					// 4 + 16 * 10/16 = 14.
					iconWidth = 4 + (int)( dataErrorIconImage.Width * Math.Min( 1f, (float)( insideRect.Height - 4 ) / dataErrorIconImage.Height ) );
					iconWidth = Math.Min( iconWidth, Math.Max( insideRect.Width / 3, 16 ) );
					iconWidth = Math.Min( iconWidth, insideRect.Width );
				}

				Rectangle errorIconRect = insideRect;
				errorIconRect.Width = iconWidth;

				// With Right or Default alignment the icon is placed at the right edge. Any other
				// alignment places it at the left.
				if ( HAlign.Right == iconAppData.ImageHAlign || HAlign.Default == iconAppData.ImageHAlign )
				{
					insideRect.Width -= iconWidth;
					errorIconRect.X = insideRect.Right;
				}
				else
				{
					insideRect.X += iconWidth;
					insideRect.Width -= iconWidth;
				}

				this.rowIndicatorIconRect = insideRect;

				if ( null == diElem )
					diElem = new DataErrorIconUIElement( this );

				diElem.InitImageAppData( ref iconAppData );
				diElem.Rect = errorIconRect;
				this.ChildElements.Add( diElem );
			}

			// Determine if we need to add a row number.
			//
			int rownumberwidth = band.GetRowSelectorNumberWidth( );

			if ( rownumberwidth > 0 && row.IsDataRow )
			{
				int rowNumber = row.RowSelectorNumer;

				// The number takes at least its own width, or the remaining width less 15 pixels
				// if that is larger. This leaves roughly 15 pixels for the indicator icon.
				rownumberwidth = Math.Max( rownumberwidth, insideRect.Width - 15 );

				// Shorthand for the row number rectangle.
				//
				Rectangle rectNumber = insideRect;
				rectNumber.Width = rownumberwidth;

				insideRect.Width = Math.Max( 0, insideRect.Right - rectNumber.Right );				
				insideRect.X = rectNumber.Right;

				// A negative number reserves the space but draws no text.
				if ( rowNumber >= 0 )
				{
					// Reuse the TextUIElement
					if ( null == numberText )
						numberText = new TextUIElement( this, rowNumber.ToString() );
					else
						numberText.Text = rowNumber.ToString();

					numberText.Rect = rectNumber;
					this.ChildElements.Add( numberText );
				}
			}

			if ( 0 != ( RowEditTemplateUIType.RowSelectorImage & band.RowEditTemplateUITypeResolved ) )
			{
				Rectangle rectRowSelTemplate = insideRect;

				int rowSelTemplateWidth = layout == null ? 10 : layout.RowEditTemplateIndicatorWidth;
				rectRowSelTemplate.Width = rowSelTemplateWidth;

				// The edit-template indicator is followed by a 2-pixel gap. The remaining width is
				// clamped at zero.
				insideRect.Width = Math.Max( 0, insideRect.Right - rectRowSelTemplate.Right - 2 );
				insideRect.X = rectRowSelTemplate.Right + 2;

				if ( null == rowSelectorETUIElem )
					rowSelectorETUIElem = new RowSelectorEditTemplateUIElement( this );

				rowSelectorETUIElem.Rect = rectRowSelTemplate;

				this.ChildElements.Add( rowSelectorETUIElem );
			}

			// Whatever width is left after all the indicators becomes the icon area. Offset keeps
			// this area in step with the element.
			this.rowIndicatorIconRect = insideRect;
		}
		#endregion PositionChildElements

		#region Row

		/// <summary>
		/// Returns the row.
		/// </summary>
		public UltraGridRow Row
		{ 
			get { return (UltraGridRow)this.Parent.GetContext( typeof(UltraGridRow) ); }
		}
		#endregion Row

		#region OnClick
		/// <summary>
		/// Called when an MouseDown event occurs on the HeaderUIElementBase after all UIElement's based hit testing is done.
		/// </summary>
		protected override void OnClick( )
		{
			UltraGrid grid = this.Row.Layout.Grid as UltraGrid;

			// If the grid doesn't have focus just return.
			if ( null != grid && ! grid.HasFocus )
				return;

			this.Row.SetFocusAndActivate();
		}
		#endregion OnClick

		#region Appearance

		/// <summary>
		/// Resolves the <see cref="UIElement.InitAppearance"/> appearance of the current <see cref="Win.UIElement"/>. This API resolves the appearances from its parent's appearance up to the root element. While resolving this appearance, this API uses the <b>AppStyling</b> engine. 
		/// </summary>
		/// <param name="appearance"><see cref="AppearanceData"/> struct with the resolved values.</param>
		/// <param name="requestedProps"><see cref="AppearancePropFlags"/>The <b>AppearancePropFlags</b> that should be resolved.</param>
		/// <remarks>
		/// 	<para class="body">Since this API uses <b>AppStyling</b> internally, for the element applicable image and background colors this API will return values resolved off the <b>AppStyling Role</b> that is associated with this element and its parent elements.</para>		
		/// <seealso cref="UIElement.InitAppearance"/>
		/// </remarks>
		protected override void InitAppearance(
			ref AppearanceData			appearance,
			ref AppearancePropFlags	requestedProps )
		{
			UltraGridRow row = this.Row;

			bool hotTracking = this.IsHotTracking;

			// Row selector appearance is resolved around the base call, with false before it and
			// true after it. The base therefore fills only the properties still unresolved after
			// the first call.
			row.ResolveRowSelectorAppearance( ref appearance, ref requestedProps, false, hotTracking ); 

			base.InitAppearance( ref appearance, ref requestedProps );

			row.ResolveRowSelectorAppearance( ref appearance, ref requestedProps, true, hotTracking );

			// Image alignment defaults to centered when nothing has set it. The flag is cleared so
			// later resolution leaves it alone.
			if ( 0 != (long)( AppearancePropFlags.ImageHAlign & requestedProps )
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Center;
				requestedProps ^= AppearancePropFlags.ImageHAlign;
			}

			if ( 0 != (long)( AppearancePropFlags.ImageVAlign & requestedProps )
				&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps ^= AppearancePropFlags.ImageVAlign;
			}
		}

		internal void InternalInitAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			this.InitAppearance( ref appData, ref flags );
		}
		#endregion Appearance

		#region IsHotTracking

		internal bool IsHotTracking
		{
			get { return GridUtils.IsRowHotTracking( this ); }
		}

		#endregion IsHotTracking

		#region BorderStyle

		/// <summary>
		/// Returns the border style of this UIElement.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{ 
				return this.Row.BandInternal.BorderStyleRowSelectorResolved;
			}
		}
		#endregion BorderStyle

        #region BorderSides

        /// <summary>
        /// Returns the position of the 3D borders.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                return Border3DSide.All;
            }
        }
        #endregion BorderSides
       
		#region Adjustable

		/// <summary>
		/// Boolean that indicates whether this UIElement is
		/// an adjustable element.
		/// </summary>
		/// <remarks>
		/// Conceptually adjustable elements are areas that can
		/// be resized with the mouse. For example the boundaries on the border
		/// element between scroll region UIElements is an adjustable area. So is
		/// the divider between header elements.
		/// <br />
		/// The actual adjustment behavior is handled by the UI delegate, 
		/// however adjustable elements provide the cursor to show and the specific
		/// calculation for the min and max values that the adjustment can range
		/// between. The calculation is done by the GetAdjustmentRange method.
		/// </remarks>
		public override bool Adjustable
		{
			get
			{ 
				// The selector can be resized only when the row height is not fixed and sizing is
				// not limited to row borders.
				return false == this.Row.IsFixedHeight && RowSizingArea.RowBordersOnly != this.Row.Band.RowSizingAreaResolved;
			}
		}
		#endregion Adjustable

		#region GetAdjustableCursor

		/// <summary>
		/// Returns the cursor for this UIElement.
		/// </summary>
		/// <param name="point">Point in control coordinates</param>
		/// <returns>Null if the cursor should not change</returns>
		/// <remarks>
		/// The element containing the point determines the adjustment cursor
		/// by calling its GetAdjustableCursor method. Individual UIElements
		/// may override this method to indicate the adjustment type at
		/// certain regions (on the left the border may adjust horizontal. In the bottom, vertical).
		/// </remarks>
		public override Cursor GetAdjustableCursor(Point point)
		{
			if( this.SupportsUpDownAdjustmentsFromPoint( point ) )
			{
				if(this.SupportsAutoSizing)
				{
					Cursor cursor = this.Row.Band.Layout.RowAutoSizeCursor;
			
					if ( null != cursor )
						return cursor;
				}

				return Cursors.SizeNS;
			}

			return null;
		}
		#endregion GetAdjustableCursor

        #region RowLayoutAdjustHelper

        private bool RowLayoutAdjustHelper( Point delta )
        {
            Infragistics.Win.Layout.ILayoutItem li;

            UIElementAdjustmentRangeParams range = new UIElementAdjustmentRangeParams( );
            return this.RowLayoutAdjustHelper( true, delta, out li, ref range );
        }

        // Overload of RowLayoutAdjustHelper that returns the adjustment offset range.
        // 
        private bool RowLayoutAdjustHelper( ref UIElementAdjustmentRangeParams range )
        {
            Infragistics.Win.Layout.ILayoutItem li;
            return this.RowLayoutAdjustHelper( false, Point.Empty, out li, ref range );
        }

        private bool RowLayoutAdjustHelper( bool applyAdjustment, Point delta, out Infragistics.Win.Layout.ILayoutItem layoutItem, 
            ref UIElementAdjustmentRangeParams range )
        {
            layoutItem = null;

            UltraGridRow row = this.Row;

            if ( null != row && row.Band.UseRowLayoutResolved )
            {
                // Get the cell that is at the bottom.
                //
                RowLayoutColumnInfo bottomRlci = null;
                foreach ( UltraGridColumn column in row.Band.Columns )
                {
                    RowLayoutColumnInfo rlci = column.RowLayoutColumnInfo;

                    if ( column.IsVisibleInLayout )
                    {
                        if ( RowLayoutSizing.Vertical == rlci.AllowCellSizingResolved ||
                            RowLayoutSizing.Both == rlci.AllowCellSizingResolved )
                        {
                            // The column whose OriginY + SpanY is largest is chosen, among visible
                            // columns that allow vertical sizing. Resizing that column's layout
                            // item changes the row height.
                            if ( null == bottomRlci || rlci.OriginY + rlci.SpanY > bottomRlci.OriginY + bottomRlci.SpanY )
                                bottomRlci = rlci;
                        }
                    }
                }

                if ( null != bottomRlci && null != bottomRlci.Column )
                {
                    layoutItem = bottomRlci.Column;

                    RowCellAreaUIElementBase rowCellAreaUIElement = null != this.Parent ? (RowCellAreaUIElementBase)this.Parent.GetDescendant( typeof( RowCellAreaUIElementBase ) ) : null;
                    System.Drawing.Size borderOrigin = null != rowCellAreaUIElement ? rowCellAreaUIElement.GetLayoutContainerSize( ) : System.Drawing.Size.Empty;

                    if ( applyAdjustment )
                    {
                        row.Band.ResizeLayoutItem( rowCellAreaUIElement, layoutItem, borderOrigin, delta );
                    }
                    else
                    {
                        int yOriginLower = 0, yOriginUpper = 0, heightLower = 0, heightUpper = 0;
                        System.Drawing.Size maxMinSize;
                        row.Band.GetLayoutItemResizeRange( rowCellAreaUIElement, layoutItem, borderOrigin,
                            ref yOriginLower, ref yOriginUpper, ref heightLower, ref heightUpper, out maxMinSize );

                        if ( heightUpper > 0 )
                            range.maxDeltaDown = Math.Max( 0, heightUpper - maxMinSize.Height );

                        // maxDeltaUp stays at or below zero and maxDeltaDown at or above zero,
                        // because both are measured against the minimum or maximum size.
                        range.maxDeltaUp = Math.Min( 0, heightLower - maxMinSize.Height );
                    }

                    return true;
                }
            }

            // False means row layout does not apply, and callers fall back to plain row height
            // resizing.
            return false;
        }
        #endregion // RowLayoutAdjustHelper

        #region GetAdjustmentRange

        /// <summary>
		/// called to get the range that limits the adjustment
		/// </summary>
        public override void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
		{
            base.GetAdjustmentRange(point, out range);

			if(false == this.SupportsUpDownAdjustmentsFromPoint(point))
				return;

			UltraGridRow row = this.Row;
			UltraGridBand band = this.Row.Band;

			if(row != null && band != null )
			{
				// If sizing of rows none, don't allow the adjustment
				if(band.IsRowSizingFixed)
					return;

				DataAreaUIElement dataAreaElem = (DataAreaUIElement)this.GetAncestor(typeof(DataAreaUIElement));
				RowColRegionIntersectionUIElement rowColRegionElem = (RowColRegionIntersectionUIElement)this.GetAncestor(typeof(RowColRegionIntersectionUIElement));

				// Base the values on the row ui element rather than this rectangle.
				// 
				RowUIElementBase row1UIElem = (RowUIElementBase)this.GetAncestor( typeof( RowUIElementBase ) );
				// Ranges are measured against the whole row element rather than the selector's own
				// rectangle.
				Rectangle rectInsideRow = null != row1UIElem ? row1UIElem.Rect : this.Rect;

                // If row layout is utilized then call RowLayoutAdjustHelper.
                // 
                if ( ! this.RowLayoutAdjustHelper( ref range ) )
                {
					// Calculate the maximum value for dragging up.
					// Notice regardless of whether the row can move up,
					// the rectangle will move to top of viewable area.
					// The element will go along for the ride.
					//
                    int minRowHeight = row.MinRowHeight;
                    // Dragging up is limited both by the minimum row height and by the distance
                    // from the row top to the region bottom.
                    if ( rectInsideRow.Height > minRowHeight )
                        range.maxDeltaUp = -Math.Min( rowColRegionElem.Rect.Bottom - rectInsideRow.Top, rectInsideRow.Height - minRowHeight );
                    else
                        range.maxDeltaUp = 0;
                }

				// Calculate the maximum delta for dragging off the bottom.
				//
				// Just like adjusting across, vertical adjustment is based on the bottom of the row.
				// 
				range.maxDeltaDown = Math.Max( 0, rowColRegionElem.Rect.Bottom - rectInsideRow.Bottom - 1 );

				// Draw the adjustment bar acros the data area.
				//
				range.upDownAdjustmentBar.X = dataAreaElem.Rect.Left;
				range.upDownAdjustmentBar.Width = dataAreaElem.Rect.Width;
			}
		}

		/// <summary>
		/// Applies the adjustment
		/// </summary>
		/// <param name="delta">Point that indicates how far the mouse moved</param>
		public override void ApplyAdjustment(Point delta)
		{
			// If really adjusting
			if(delta.Y != 0)
			{
				UltraGridRow row = this.Row;
				if(row != null)
				{
                    // If row layout is utilized then call RowLayoutAdjustHelper.
                    // 
                    if ( this.RowLayoutAdjustHelper( delta ) )
                    {
                        // In row layout, the layout item resize replaces the normal row height
                        // change.
                        return;
                    }

					int proposedHeight = row.BaseHeight + delta.Y;

					UltraGridLayout layout = row.Layout;

					// Exit edit mode because we will be invalidating the rows cache.
					//
					if ( !layout.ExitEditModeHelper( true, true ) )
						return;

					row.Band.ResizeRow(row, proposedHeight, true);

					RowScrollRegion rsr = (RowScrollRegion)this.Parent.GetContext( typeof(RowScrollRegion), true );
					if ( null != rsr )
						rsr.ScrollRowIntoView( row );
				}
			}
		}
		#endregion ApplyAdjustment

		#region SupportsAutoSizing
		private bool SupportsAutoSizing
		{
			get
			{
				return this.Row != null && 
					   this.Adjustable &&
					 ( 
						RowSizing.Free == this.Row.Band.RowSizingResolved ||
						RowSizing.AutoFree == this.Row.Band.RowSizingResolved
					 );
			}
		}
		#endregion SupportsAutoSizing
		
		#region OnDoubleClick

		/// <summary>
		/// Called when an MouseDown event occurs on the HeaderUIElementBase after all UIElement's based hit testing is done.
		/// </summary>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			// First check if we are in the adjustable area. Then we check
			// AutoSizing support.
			// 
			if ( adjustableArea && this.SupportsAutoSizing )
			{
				this.Row.PerformAutoSize( );
			}
			else
			{
				base.OnDoubleClick( adjustableArea );
			}
		}
		#endregion OnDoubleClick

		#region ThemedElement members
		#region ActiveThemeMouseTracking
		/// <summary>
		/// Indicates whether or not the element should use mouse tracking when determining the its appearance.
		/// </summary>
		protected override bool ActiveThemeMouseTracking
		{
			get
			{
				switch ( this.HeaderStyle )
				{
					case HeaderStyle.Default:
						break;
					case HeaderStyle.Standard:
						return false;
					case HeaderStyle.WindowsXPCommand:
					case HeaderStyle.XPThemed:
					case HeaderStyle.Office2007:
						return true;
				}

				return false;
			}
		}
		#endregion ActiveThemeMouseTracking

        #region DrawTheme
        /// <summary>
        /// Called to draw this element with a theme. Overridden by header so that the drawing line style can be 
        /// applied to the indicator that takes less space than the row. Can be overridden for increased control over theme drawing
        /// and/or painting.
        /// </summary>
        /// <returns><b>True</b> if the theme drew the UIElement.</returns>
        protected override bool DrawTheme( ref UIElementDrawParams drawParams )
        {
            if ( this.HeaderStyle == Infragistics.Win.HeaderStyle.XPThemed)
            {
                // The image is drawn again after the theme draws, so error icons and row numbers
                // still appear in printed and exported output.
                if (base.DrawTheme(ref drawParams))
                {
                    // We also need to draw the data error icons and the row selector numbers
                    // so that the printing/exporting functionality is not affected.
                    // 
                    this.DrawImage( ref drawParams );

                    return true;
                }
            }

            return false;
        }
        #endregion // DrawTheme
		#endregion ThemedElement members

		#region Header members

        #region HeaderState
        /// <summary>
        /// The HeaderButtonState associated with this header.
        /// </summary>
        protected override Infragistics.Win.UIElementButtonState HeaderState
		{
			get
			{
				// A selected or captured selector is shown as pressed.
				if ( this.Row.Selected || this.HasCapture )
					return UIElementButtonState.MouseDownAndOver;

				// Return the base state
				return base.HeaderState;
			}
		}
		#endregion HeaderState

		#region HeaderStyle
		/// <summary>
		/// The overall appearance for the header.
		/// </summary>
		protected override HeaderStyle HeaderStyle
		{
			get
			{
				return this.Row.BandInternal.RowSelectorStyleResolved;
			}
		}
		#endregion HeaderStyle

        #region RequiresSeparator
        /// <summary>
        /// Returns a boolean indicating whether a separator should be drawn for this header
        /// </summary>
        /// <value>Boolean value returned as True if the header.HeaderState value includes <see cref="Infragistics.Win.UIElementButtonState.MouseDown"/></value>
        protected override bool RequiresSeparator
        {
            get
            {
                UIElementButtonState headerState = this.HeaderState;
                return (headerState & UIElementButtonState.MouseDown) != 0;
            }
        }
        #endregion // RequiresSeparator

		#endregion Header members

		// Since printing and exporting repositions member elements other than this element
		// and its descendants, we need to add the following code to properly account for 
		// the change in element position.
		// 
		#region Offset

		/// <summary>
		/// Offsets UIElement's rect without raising events.
		/// </summary>
		/// <param name="deltaX">The horizontal offset.</param>
		/// <param name="deltaY">The vertical offset.</param>
		/// <param name="recursive">If true then descendents are offset too.</param>
		public override void Offset( int deltaX, int deltaY, bool recursive )
		{
			// The icon area is kept in the same coordinates as the element when printing or
			// exporting moves it.
			if ( ! this.rowIndicatorIconRect.IsEmpty )
				this.rowIndicatorIconRect.Offset( deltaX, deltaY );

			base.Offset( deltaX, deltaY, recursive );
		}
		#endregion Offset

        #region OnMouseEnterLeave

        // Added OnMouseEnterLeave methods for use with the new command painting headers.
        //
        private void OnMouseEnterLeave( bool enter )
        {
            RowCellAreaUIElementBase.OnMouseEnterLeaveHelper( this, enter );
        }
        #endregion // OnMouseEnterLeave

        #region OnMouseEnter

        /// <summary>
        /// Called when the mouse is inside the bounds this element. Called in response to the WM_MOUSEMOVE message.
        /// </summary>
        protected override void OnMouseEnter( )
        {
            this.OnMouseEnterLeave( true );

            base.OnMouseEnter( );
        }
        #endregion // OnMouseEnter

        #region OnMouseLeave

        /// <summary>
        /// Called when the mouse is outside the bounds this element but still over the element or one of its siblings.
        /// </summary>
        protected override void OnMouseLeave( )
        {
            this.OnMouseEnterLeave( false );

            base.OnMouseLeave( );
        }
        #endregion // OnMouseLeave

        #region UIRole

        /// <summary>
        /// Returns the associated AppStyling UIRole for the element represented by this UIElement
        /// </summary>
        public override AppStyling.UIRole UIRole
        {
            get { return StyleUtils.GetRole(this.Row.BandInternal, StyleUtils.Role.RowSelector); }
        }
        #endregion //UIRole
    }

    #endregion // RowSelectorUIElementBase

    #region EmptyRowSelectorUIElement

    /// <summary>
    /// UIElement for row selector of empty rows.
    /// </summary>
    public class EmptyRowSelectorUIElement : RowSelectorUIElementBase
    {
        #region Constructor

        /// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent UIElement.</param>
        public EmptyRowSelectorUIElement(UIElement parent)
            : base(parent)
            {
            }
		#endregion Constructor
    }
	#endregion // EmptyRowSelectorUIElement
}
