using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

using Infragistics.Win;

using Infragistics.Win.CalcEngine;



using Infragistics.Win.Layout;
using ISerialization = System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
    #region UltraGridColumn Class
    /// <summary>
    /// UltraGridColumn represents a singular column in the UltraGrid.
    /// </summary>
	/// <remarks>
	/// <p class="body">
	/// Within a band, a column object determines the data and type of data 
	/// which will be shown in the column. It also determines how the column 
	/// will be sorted and how the column will appear visually. Some of the visual
	/// settings include whether the column is hidden, the width of the column, etc.
	/// </p>
	/// </remarks>   
    public partial class UltraGridColumn : KeyedSubObjectBase, ISerialization.ISerializable, IValueListsCollectionProvider, ILayoutChildItem, IGridBagConstraint, IEditType, IFormulaProviderEx, IProvideRowLayoutColumnInfo
	{
		#region Internal Methods

		/// <summary>
		/// Fills the header swap dropdown with the columns this one may trade places with. The
		/// fix/unfix item goes in first, then each column that passes the filters, in collection
		/// order.
		/// </summary>
		internal void CreateSwapList( ValueList swapDropDown )
		{
			// The band is dereferenced here before any null check on it.
			ColumnsCollection cols = this.Band.Columns;

			if ( cols == null )
				return;

			// Resolved before the loop because every fixed-header check below is made against this
			// one region; when there is no band, layout or active region it stays null and those
			// checks are skipped entirely.
			ColScrollRegion activeColScrollRegion = this.Band == null || this.Band.Layout == null ? null : this.Band.Layout.ActiveColScrollRegion;

			// Added before any column item, so the fix/unfix entry always sits at the top of the
			// list.
			this.Band.AddSwapDropdownFixUnfixItem( swapDropDown, this.Header );

			UltraGridGroup thisGroup = this.GroupResolved;
			
			for ( int i = 0; i < cols.Count; i ++ )
			{
				UltraGridColumn col = cols[i];

				// can't swap this item with itself
				//
				if ( col == this )
					continue;

				if ( col.IsChaptered )
					continue;

				// As of 1.5, we are not going to allow the user to drag
				// hidden columns around. We don't want the user to have
				// to deal with the details of reinserting the column 
				// back in amongst it's visible kin.
				//
				if ( col.HiddenResolved )
					continue;

				UltraGridGroup testGroup = col.GroupResolved;

				AllowColSwapping allowColSwapping = this.Band.AllowColSwappingResolved;

				if ( activeColScrollRegion != null && this.Band.AreFixedHeadersAllowed( activeColScrollRegion ) )
				{
					if ( thisGroup != null || testGroup != null )
					{
						// Under fixed headers, a grouped column and an ungrouped column are never
						// offered as swap partners.
						if ( thisGroup == null || testGroup == null )
							continue;

						// Columns in groups on opposite sides of the fixed/unfixed boundary are
						// swappable only when both groups show a fixed header indicator.
						if ( this.Band.IsHeaderFixed( activeColScrollRegion, this.Header ) != this.Band.IsHeaderFixed( activeColScrollRegion, col.Header ) )
						{
							if ( FixedHeaderIndicator.None == thisGroup.Header.FixedHeaderIndicatorResolved )
								continue;

							if ( FixedHeaderIndicator.None != testGroup.Header.FixedHeaderIndicatorResolved )
							{
								// allowed
							}
							else
								continue;
						}
						else
						{
							// Both sides are comparisons, so this is true only when both groups
							// show a fixed header indicator or neither does; columns whose groups
							// differ in that respect are dropped.
							if ( FixedHeaderIndicator.None == thisGroup.Header.FixedHeaderIndicatorResolved == ( FixedHeaderIndicator.None == testGroup.Header.FixedHeaderIndicatorResolved ) )
							{
								// allow
							}
							else
								continue;
						}
					}
					else
					{
						// Ungrouped columns on opposite sides of the fixed boundary need a fixed
						// header indicator on both headers before they can swap.
						if ( this.Band.IsHeaderFixed( activeColScrollRegion, this.Header ) != this.Band.IsHeaderFixed( activeColScrollRegion, col.Header ) )
						{
							if ( FixedHeaderIndicator.None == this.Header.FixedHeaderIndicatorResolved
								|| FixedHeaderIndicator.None == col.Header.FixedHeaderIndicatorResolved )
								continue;
						}
						else
						{
							// allowed
						}
					}
				}

				// The WithinGroup rule is applied after the fixed-header checks, so a column must
				// pass both to be listed.
				if ( ( allowColSwapping == AllowColSwapping.WithinGroup ) &&
					( thisGroup != testGroup ) )
					continue;

				// The column object itself is the item's data value and its caption is the display
				// text.
				swapDropDown.ValueListItems.Add( col, col.Header.Caption );
			}
		}

		/// <summary>
		/// Shrinks a cell rectangle so it does not draw over the row's border. The top and bottom
		/// edges are always trimmed; the left edge only on the first item and the right edge only
		/// on the last.
		/// </summary>
		internal void AdjustForRowBorders( ref Rectangle rect )
		{
			UIElementBorderStyle thisBorderStyle = this.Band.BorderStyleRowResolved;

			int border3DSize = this.Layout.GetBorderThickness( thisBorderStyle );

			if ( border3DSize < 1 )
				return;

			// Each inset is capped below half the size, minus one pixel, so the two opposite
			// insets never meet. For example, with width 6 and border 2: 6/2 - 3 = 0, so no
			// horizontal inset is applied.
			int hBorder = rect.Width / 2 - (1 + border3DSize);
			int vBorder = rect.Height / 2 - (1 + border3DSize);

			// ensure the borders don't overlap the rect
			//
			int vBorderSize = Math.Max( 0, Math.Min( border3DSize, vBorder ) );
			int hBorderSize = Math.Max( 0, Math.Min( border3DSize, hBorder ) );

			rect.Offset( 0, vBorderSize );

			rect.Height = rect.Height - 2 * vBorderSize;

			// When the rectangle is too narrow for any horizontal inset, the left and right edges
			// are left alone.
			if ( hBorderSize < 1 )
				return;

			if ( this.FirstItem )
			{
				rect.X		 = rect.X + hBorderSize;
				rect.Width	 = rect.Width - hBorderSize;
			}

			if ( this.LastItem )
			{
                rect.Width = rect.Width - hBorderSize;
			}
		}

		/// <summary>
		/// Moves the rectangle down to this column's display level within a multi-level row and
		/// caps its height at that level's height. The original bottom is kept as the limit, so the
		/// result never extends past it.
		/// </summary>
		internal void AdjustForCellLevel( ref Rectangle rect, UltraGridRow Row )
		{
			int rectBottom = rect.Bottom;

			int displayLevel = this.GetDisplayLevel();

			rect.Offset( 0, Row.GetLevelOffset( displayLevel, true ) );
			// Measured from the bottom saved before the offset. Taking the old height minus the
			// offset keeps the rectangle from growing past its starting bottom edge.
			rect.Height = Math.Min( rectBottom - rect.Top, Row.GetLevelHeight( displayLevel ) );
		}


		/// <summary>
		/// Insets all four sides by the band's cell spacing. Each inset is capped the same way as
		/// the row-border insets, so a small rectangle never collapses to a negative size.
		/// </summary>
		internal void AdjustForCellSpacing( ref Rectangle rect )
		{
			int cellSpacing = this.band.CellSpacingResolved;

			if ( cellSpacing < 1 )
				return;

			// The cap uses the layout's overall border style, while the inset amount itself is the
			// cell spacing.
			int border3DSize = this.Layout.GetBorderThickness( this.band.Layout.BorderStyle );

			int hBorder = rect.Width  / 2 - (1 + border3DSize );
			int vBorder = rect.Height / 2 - (1 + border3DSize );

			// ensure the borders don't overlap the rect
			//
			int vBorderSize = Math.Max( 0, Math.Min( cellSpacing, vBorder ) );
			int hBorderSize = Math.Max( 0, Math.Min( cellSpacing, hBorder ) );

			rect.Inflate( -hBorderSize, -vBorderSize );
		}

		#endregion Internal Methods

		#region GetMinWidth (for drag resizing)
		/// <summary>
		/// Returns the minimum width (in pixels) of the column.
        /// </summary>
		protected int GetMinWidth()
		{
			// A positive stored minimum width takes precedence over the style-based value,
			// including any extra header padding below.
			if ( minWidth > 0 )
				return minWidth;

            // Used when the column has no explicit minimum. Columns that draw a button or glyph
            // need at least room for it; all other columns get 8 pixels.
            int calculatedMinWidth = 0;

			switch ( this.GetStyleResolved( null ) )
				{
					case ColumnStyle.EditButton:
					case ColumnStyle.CheckBox:
					case ColumnStyle.TriStateCheckBox:
                    case ColumnStyle.DropDown:
                    case ColumnStyle.DropDownList:
                    case ColumnStyle.DropDownValidate:
                    case ColumnStyle.DropDownCalendar:
                    case ColumnStyle.DropDownSuggest:
                    case ColumnStyle.DropDownSuggestAlwaysExpanded:
					    
                        calculatedMinWidth = null != this.Layout
						    ? this.Layout.EditButtonWidth
						    : SystemInformation.VerticalScrollBarWidth;
						break; 

					default:
						calculatedMinWidth = 8;
						break;
				}

			// Headers in the WindowsXPCommand style get 6 extra pixels.
			if ( null != this.Band &&
				HeaderStyle.WindowsXPCommand == this.Band.HeaderStyleResolved )
				calculatedMinWidth += 6;

            // On this path minWidth is never positive, so the calculated value is what gets
            // returned.
            return Math.Max(minWidth, calculatedMinWidth);

		}
		#endregion GetMinWidth (for drag resizing)

		#region Column Sizing

		#region PerformAutoResize
		/// <summary>
		/// <b>PerformAutoResize</b> - This method will auto size the width of the column. This method should only 
		/// be called after the control has been initialized and the band object has been associated with the 
		/// rows collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>PerformAutoResize</b> method will size the width of an UltraGridColumn so that the cell 
		/// contents, summaries and column header contents (as controlled by the <see cref="UltraGridBase.DisplayLayout.AutoSizeOptions">AutoSizeOptions</see> property of the 
		/// <see cref="DisplayLayout"/>) are fully visible.
		/// </p>
		/// <p class="body">The width will always be the width of the longest text in either the cells (for the 
		/// specified number of rows) or the header, in the case of <see cref="UltraGridBase.DisplayLayout.AutoSizeOptions">AutoSizeOptions</see> set to include the column 
		/// header. The minimum width will be 10 pixels, unless the font is smaller in a particular row, in 
		/// which case the width will be similarly smaller.</p>
		/// <p class="body">The <b>method</b> PerformAutoResize(PerformAutoSizeType ) overload also enables the selective resizing of 
		/// the column based on its number of visible rows.
		/// </p>
		/// <p class="note"><b>Note: </b>You can programmatically invoke this method under the Initialize event.</p>
		/// The Windows Forms PerformAutoResize Constants are:
		/// <blockquote>
		///     PerformAutoSizeType.AllRowsInBand<br />
		///     PerformAutoSizeType.DisplayedCellsInColumn<br />
		///     PerformAutoSizeType.VisibleRows<br />
		///     PerformAutoSizeType.None<br />          
		///     
		/// </blockquote>
		/// </remarks>
		/// <param name="nRows">Enter an integer greater than 0 to specify how many rows to size on.</param>
		public void PerformAutoResize( int nRows )
		{
			// Only positive counts are accepted. Zero and negative values have special meanings in
			// the helper: 0 means all rows in the band, and a negative value means visible rows.
			if ( nRows <= 0 )
				throw new ArgumentOutOfRangeException( "nRows", nRows, SR.GetString("LER_ArgumentException_3") );

			this.PerformAutoResizeHelper( null, nRows, 0 );
		}

		/// <summary>
		/// Sizes the width of the column based on a specified number of rows.
		/// </summary>
		/// <param name="nRows">Indicates the number of rows to size on.</param>
		/// <param name="maxRowCollectionsToTraverse">Indicates the maximum rowscollections to traverse when considering the specified number of rows to size on. Specify a value greater than 0.</param>		
		public void PerformAutoResize( int nRows, int maxRowCollectionsToTraverse )
		{
			if ( nRows <= 0 )
				throw new ArgumentOutOfRangeException( "nRows", nRows, SR.GetString("LER_ArgumentException_3") );

			if ( maxRowCollectionsToTraverse <= 0 )
				throw new ArgumentOutOfRangeException( "maxRowCollectionsToTraverse", maxRowCollectionsToTraverse, SR.GetString("LER_ArgumentException_3") );

			this.PerformAutoResizeHelper( null, nRows, maxRowCollectionsToTraverse );
		}

		/// <summary>
		/// <b>PerformAutoResize</b> - This method will auto size the width of the specified column based on its rows.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This overload of the PerformAutoResize method calculates an optimal width for the column. It calculates the 
		/// width based on a specific row set: AllRowsInBand, DisplayedCellsInColumn, VisibleRows and NoneEnumeration.
		/// </p>
		/// <p class="note"><b>Note: </b>You can programmatically invoke this method under the Initialize event.</p>
		/// <p class="body">The Windows Forms PerformAutoResize Constants are:</p>
		/// <blockquote>
		///     PerformAutoSizeType.AllRowsInBand<br />
		///     PerformAutoSizeType.DisplayedCellsInColumn<br />
		///     PerformAutoSizeType.VisibleRows<br />
		///     PerformAutoSizeType.None<br />          
		///     
		/// </blockquote>
		/// </remarks>
		/// <param name="autoSizeType">This enumeration specifies the set of rows to size the columns  width on.</param>
		/// <seealso cref="DisplayLayout.AutoFitColumns"/>
		/// <seealso cref="DisplayLayout.AutoSizeOptions"/>
		public void PerformAutoResize(PerformAutoSizeType autoSizeType)
		{
			this.PerformAutoResize( autoSizeType, true );
		}
		
		/// <summary>
		/// Resizes the width of the column based on its autoresize type and whether or not the column width is to include the header caption.
		/// </summary>
		/// <param name="autoSizeType"></param>
		/// <param name="includeHeader"></param>
		public void PerformAutoResize( PerformAutoSizeType autoSizeType, bool includeHeader )
		{
			// Maps AllRowsInBand to 0 (every row in the band) and any other size type to -1 (the
			// rows currently shown in the scroll regions).
			this.PerformAutoResizeHelper( null, 
				PerformAutoSizeType.AllRowsInBand == autoSizeType ? 0 : -1,
				true, 
				includeHeader, 
				true );
		}

		/// <summary>
		/// <b>PerformAutoResize</b> - This method will auto size the width of the column. This method should only be
		/// called after the control has been initialized and the band object has been associated with the rows collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>PerformAutoResize</b> method will size the width of an UltraGridColumn so that the cell contents, summaries and column 
		/// header contents (as controlled by the <see cref="UltraGridBand.AutoResizeColumnWidthOptionsResolved">AutoResizeColumnWidthOptionsDefault</see> property) are fully visible.
		/// </p>
		/// <p class="body">The width will always be the width of the longest text in either the cells (for the 
		/// specified number of rows) or the header, in the case of <see cref="UltraGridBand.AutoResizeColumnWidthOptionsResolved">AutoResizeColumnWidthOptionsDefault</see> set to include the column 
		/// header. The minimum width will be 10 pixels, unless the font is smaller in a particular row, in 
		/// which case the width will be similarly smaller.
		/// </p>
		/// <p class="body">When used without parameters PerformAutoResize autosizes the column to fully display all the visible rows and column6 header.</p>
		/// <p class="note"><b>Note: </b>You can programmatically invoke this method under the Initialize event.</p>
		/// The Windows Forms PerformAutoResize Constants are:
		/// <blockquote>
		///     PerformAutoSizeType.AllRowsInBand<br />
		///     PerformAutoSizeType.DisplayedCellsInColumn<br />
		///     PerformAutoSizeType.VisibleRows<br />
		///     PerformAutoSizeType.None<br />          
		///     
		/// </blockquote>
		/// <p class="body">
		/// The <b>method</b> PerformAutoResize overloads enable you to specify which parts of the column to be resized.
		/// </p>
        /// </remarks>
		public void PerformAutoResize( )
		{   
			// Does nothing when the column is not yet attached to a band.
			if( null != this.band )
			{
				AutoResizeColumnWidthOptions autoResizeColumnWidthOptions = this.band.AutoResizeColumnWidthOptionsResolved;

				this.PerformAutoResizeHelper( null, -1, true, autoResizeColumnWidthOptions, 0 );
			}
		}

		/// <summary>
		/// Resizes the width of the column based on its autoresize type and autoresize type column set.
		/// </summary>
		/// <param name="autoSizeType"></param>
		/// <param name="autoResizeColumnWidthOptions"></param>
		public void PerformAutoResize(PerformAutoSizeType autoSizeType, AutoResizeColumnWidthOptions autoResizeColumnWidthOptions)
		{
			// A zero options value means none were given, so the band's default for this size type
			// is used instead.
			if ( 0 == autoResizeColumnWidthOptions )
				autoResizeColumnWidthOptions = this.band.GetAutoResizeColumnWidthOptionsDefault( autoSizeType );

			this.PerformAutoResizeHelper( null, 
				PerformAutoSizeType.AllRowsInBand == autoSizeType ? 0 : -1,
				true, 
				autoResizeColumnWidthOptions, 
				0 );
		}
		#endregion PerformAutoResize

		#region CalculateAutoResizeWidth

        /// <summary>
        /// Calculates the width of the column based on a specified autosize type and whether or not the column header is to be included.
        /// </summary>
        /// <param name="autoSizeType">The rows to include in the calculation.</param>
        /// <param name="includeHeader">If true the width is calculated based on the column header otherwise the width of the rows are calculated.</param>
        /// <returns>An integer value specifying the width of the column in pixels.</returns>
		public int CalculateAutoResizeWidth (PerformAutoSizeType autoSizeType, bool includeHeader)
		{
			// With no rows to size on, the result is either the header-only width or the column's
			// current width unchanged.
			if ( PerformAutoSizeType.None == autoSizeType )
			{
				return includeHeader 
					? this.PerformAutoResizeHelper( null, 0, false, true, false ) 
					: this.Width;
			}
            
			return this.PerformAutoResizeHelper( null, 
				PerformAutoSizeType.AllRowsInBand == autoSizeType ? 0 : -1,
				false, 
				includeHeader, 
				true );
		}

        /// <summary>
        /// Calculates the width of the column based on a specified number of rows and whether or not the column header is to be included.
        /// </summary>
        /// <param name="nRows">An integer value specifying the number of rows to include in the calculation.</param>
        /// <param name="includeHeader">If true the width is calculated based on the column header otherwise the width of the rows are calculated.</param>
        /// <returns>An integer value specifying the width of the column.</returns>
		public int CalculateAutoResizeWidth( int nRows, bool includeHeader )
		{
			if ( nRows <= 0 )
				throw new ArgumentOutOfRangeException( "nRows", nRows, SR.GetString("LER_ArgumentException_3") );

			return this.PerformAutoResizeHelper( null, nRows, false, includeHeader, false );
		}

		/// <summary>
		/// Calculates the width of the column based on the specified AutoSize type and whether or not the autoresize header is to be include.
		/// </summary>
		/// <param name="autoSizeType"></param>
		/// <param name="autoResizeColumnWidthOptions"></param>
		public int CalculateAutoResizeWidth(PerformAutoSizeType autoSizeType, AutoResizeColumnWidthOptions autoResizeColumnWidthOptions)
		{
			if ( 0 == autoResizeColumnWidthOptions )
				autoResizeColumnWidthOptions = this.band.GetAutoResizeColumnWidthOptionsDefault( autoSizeType );

			if ( PerformAutoSizeType.None == autoSizeType )
			{
				// Same rule as above, with the header flag read from the options.
				return 0 != ( autoResizeColumnWidthOptions & AutoResizeColumnWidthOptions.IncludeHeader )
					? this.PerformAutoResizeHelper( null, 0, false, true, false ) 
					: this.Width;
			}

			return this.PerformAutoResizeHelper( null, 
				PerformAutoSizeType.AllRowsInBand == autoSizeType ? 0 : -1, 
				false, 
				autoResizeColumnWidthOptions, 
				0 );
		}

		#endregion CalculateAutoResizeWidth

		#region PerformAutoResizeHelper

		internal void PerformAutoResizeHelper( RowsCollection rows, int nRows )
		{
			this.PerformAutoResizeHelper( rows, nRows, 0 );
		}

		internal void PerformAutoResizeHelper( RowsCollection rows, int nRows, int maxRowsCollections )
		{
			// The band's defaults decide whether header, cells and summaries are measured for this
			// row count.
			AutoResizeColumnWidthOptions autoResizeColumnWidthOptions = band.GetAutoResizeColumnWidthOptionsDefault( nRows );
			this.PerformAutoResizeHelper( rows, nRows, true, autoResizeColumnWidthOptions, maxRowsCollections );
		}

		internal int PerformAutoResizeHelper( RowsCollection rows, int nRows, bool applyWidth, bool includeHeader, bool includeCells )
		{	
			AutoResizeColumnWidthOptions autoResizeColumnWidthOptions = band.GetAutoResizeColumnWidthOptionsDefault( nRows, includeHeader, includeCells );

			return this.PerformAutoResizeHelper( rows, nRows, applyWidth, autoResizeColumnWidthOptions, 0 );
		}

		/// <summary>
		/// The core sizer. It measures the header and/or cells, adds row borders when the band is
		/// not in row layout, and either returns the width or also applies it. It returns 0 when
		/// the column or layout is disposed or not attached.
		/// </summary>
		internal int PerformAutoResizeHelper( RowsCollection rows, int nRows, bool applyWidth, AutoResizeColumnWidthOptions options, int maxRowsCollections )
		{
			if ( this.Disposed ||
				null == this.band ||
				null == this.Layout ||
				this.Layout.Disposed ||
				null == this.Layout.Grid )
				return 0;
			
			bool  includeHeader	= 0 != ( options & AutoResizeColumnWidthOptions.IncludeHeader );
			bool  includeCells	= 0 != ( options & AutoResizeColumnWidthOptions.IncludeCells );
			bool  includeSummaryRows	= 0 != ( options & AutoResizeColumnWidthOptions.IncludeSummaryRows );
				
			// Measurements are limited to at least 10000 pixels, or the visible extent of the
			// active column region if that is wider.
			int maxColWidth = Math.Max( 10000, this.Layout.ActiveColScrollRegion.ClippedExtent );

			int headerWidth = 0;

			// A hidden header contributes nothing, even when the header is asked for.
			if ( includeHeader && !this.Header.HiddenResolved )
				headerWidth = this.CalculateHeaderTextWidth( maxColWidth );

			int maxCellWidth = ( includeCells || includeSummaryRows ) 
				? this.CalculateMaxCellTextWidth( maxColWidth, rows, nRows, maxRowsCollections, options ) 
				: 0;

			// always ensure that there is room to display the button cell image/glyph
			if ( ColumnStyle.EditButton == this.Style )
				maxCellWidth += null != this.Layout
					? this.Layout.EditButtonWidth
					: SystemInformation.VerticalScrollBarWidth;
            
			int autoWidth = Math.Max( headerWidth, maxCellWidth );

			// In the classic layout the row border is added only on the outer edges, or on both
			// sides in card view. Row layout sizes cells and labels separately, so no border is
			// added there.
			if ( ! this.Band.UseRowLayoutResolved  && this.Band.Layout != null )
			{			
				int border = this.Band.Layout.GetBorderThickness( this.Band.BorderStyleRowResolved );

				bool showFirstBorder = this.FirstItem || this.Band.CardView;
				bool showLastBorder  = this.LastItem  || this.Band.CardView;

				autoWidth += showFirstBorder ? border : 0 ;
				autoWidth += showLastBorder  ? border : 0 ;					
			}

		
			if ( !applyWidth )
				return autoWidth;
				
			// The width is set first, then the row layout preferred sizes are updated.
			this.Width = autoWidth;
			
			if ( this.Band.UseRowLayoutResolved )
			{
				Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo layout = this.RowLayoutColumnInfo;
				LabelPosition labelPosition = layout.LabelPositionResolved;
				switch ( labelPosition )
				{
					case LabelPosition.Default:
					case LabelPosition.None:
					case LabelPosition.Top:
					case LabelPosition.Bottom:
					case LabelPosition.LabelOnly:
						// When the label sits above, below or without the cell, label and cell
						// share one width, so both take the larger value. A label placed beside
						// the cell keeps its own width.
						headerWidth = maxCellWidth = Math.Max( maxCellWidth, headerWidth );
						break;
					case LabelPosition.Left:
					case LabelPosition.Right:
						break;
					default:
						Debug.Assert( false, "Invalid LabelPosition enum" );
						headerWidth = maxCellWidth = Math.Max( maxCellWidth, headerWidth );
						break;
				}


				// Only the parts that were actually measured are written back. This stops a zero
				// width from replacing a preferred size that was not measured.
				if ( includeCells )
					layout.PreferredCellSize = new Size( maxCellWidth,	layout.PreferredCellSize.Height );

				if ( includeHeader )
					layout.PreferredLabelSize = new Size( headerWidth,	layout.PreferredLabelSize.Height );
			}

			return autoWidth;
		}
		#endregion PerformAutoResizeHelper
		
		#region CalculateHeaderTextWidth
		internal int CalculateHeaderTextWidth( int maxColWidth )
		{
			return this.CalculateHeaderTextWidth( maxColWidth, false );
		}

		/// <summary>
		/// Measures the header: caption (or editor) plus borders, sort indicator, swap, filter and
		/// summary buttons, fixed indicator, image and checkbox. When includeOnlyTextandImage is
		/// true, only the text plus the image width is returned, with no borders or buttons.
		/// </summary>
		internal int CalculateHeaderTextWidth(  int maxColWidth, bool includeOnlyTextandImage )
		{
			Graphics gr = this.Layout.GetCachedGraphics();

			AppearanceData colorInfo = new AppearanceData();
			this.Header.ResolveAppearance( ref colorInfo );

			UltraGridLayout displayLayout = this.Layout;

			Font font = displayLayout.Grid.Font;
			Font fontDispose = null;

			if ( colorInfo.HasFontData )
			{
				// The created font is this method's own and is disposed in the finally block. The
				// grid's font is never disposed here.
				fontDispose = colorInfo.CreateFont( font );

				if ( null != fontDispose )
					font = fontDispose;
			}


			try
			{
				int borderThickness = this.Band.HeaderBorderThickness;
			
				HeaderBase header		= this.Header;			
				int width;

				if ( !header.CanEnterEditMode )
				{
					Size size = displayLayout.MeasureString(gr, this.Header.Caption, font, maxColWidth, 
						null, this.Header.TextOrientationResolved);				
					width = size.Width;
				}
				else
				{
					Size size = header.Editor.GetSize( displayLayout.HeaderEditorOwner, header, false, true, false );

					width = size.Width;
				}
			
				// Captured before borders and buttons are added, so the text-and-image-only result
				// leaves them out.
				int minWidth = width;

				// add for borders
				width += 2 * borderThickness;

				// following block added for AutoResizeColumnWidthOptions.IncludeTextAndImageOnlyInHeaders so that
				// we do not include the sort icon, header checkbox or any buttons in the width of the header
				bool headerSortingIconCouldbeShown = false;
				// Sort space is reserved only when the column is already sorted
				// (OnlyWhenAutoSorting) or could be sorted (Always). Any other setting reserves
				// none.
				switch ( this.ReserveSortIndicatorSpaceWhenAutoSizingResolved )
				{
					case ReserveSortIndicatorSpaceWhenAutoSizing.OnlyWhenAutoSorting:
						headerSortingIconCouldbeShown = this.Band.HasSortedColumns ? this.Band.SortedColumns.Exists(this.Key) : false; 
						break;
					case ReserveSortIndicatorSpaceWhenAutoSizing.Always:
						headerSortingIconCouldbeShown = this.IsSortable;
						break;
				}
	
				// add space for the sort indicator
				if ( headerSortingIconCouldbeShown )
					width += SortIndicatorUIElement.SORTIND_WIDTH + 2;

				// add space for swapping			
				if ( this.Header != null )
				{
					if ( this.Header.AllowSwapping )
						width += this.Band.SwapDropDownButtonWidth;

					if ( this.Header != null )
					{
						if ( this.Header.HasFilterIcons )
							width += this.Band.FilterDropdownButtonWidth;
					}

					// add space for summary columns
					if ( this.Header.AllowRowSummaries )
						width += this.Band.RowSummariesButtonWidth;
	
					// account for fixed header indicator
					//
					if ( this.Band.UseFixedHeaders
						&& FixedHeaderIndicator.None != this.Header.FixedHeaderIndicatorResolved )
						width += this.FixedHeaderIndicatorWidth;

					// add space for image
					//
					Image image = colorInfo.GetImage( this.Layout.Grid.ImageList );

					if ( null != image )
					{
						Size sizeImage = image.Size;

						int headerHeight = this.Header.Height;
						// A tall image is scaled to the header height minus 2, keeping its aspect
						// ratio. For example, a 32x32 image in a 18-pixel header becomes 16 pixels
						// wide, plus 1 pixel of spacing.
						if ( headerHeight > 2 && sizeImage.Height > headerHeight - 2 )
							sizeImage.Width = (int)( sizeImage.Width * ( (double)( headerHeight - 2 ) / (double)sizeImage.Height ) );

						sizeImage.Width += 1;

						width += sizeImage.Width;
						minWidth += sizeImage.Width;
					}
				}
				
				if ( includeOnlyTextandImage )
					return minWidth;

				// The checkbox is added after the early return, so the text-and-image-only width
				// leaves it out.
				if ( this.ContainsVisibleHeaderCheckBoxOnLeftOrRight )
				{
					Size size = this.band.GetHeaderCheckBoxSize( GlyphType.UnChecked, this.Layout.UIElementInternal );

					size.Width += 3;
					
					width += size.Width;
				}
				
				return width;
			}
			finally
			{
				if ( null != fontDispose )
					fontDispose.Dispose();

				this.Layout.ReleaseCachedGraphics( gr );
			}			
		}
		#endregion CalculateHeaderTextWidth
	
		#region CalculateCellTextWidth
		/// <summary>
		/// Measures the content width of one cell. Group-by rows and rows from another band count
		/// as 0. Plain-text display measures the text plus padding; otherwise the editor reports
		/// its size.
		/// </summary>
		internal int CalculateCellTextWidth( UltraGridRow row, Graphics gr, StringFormat stringFormat, int maxColWidth )
		{
			if ( row is UltraGridGroupByRow )
				return 0;

			if ( row.Band != this.Band )
				return 0;

			int width = 0;
			EmbeddableEditorBase editor			= this.GetEditor( row );			
			
			if ( null == editor || this.GetCellDisplayStyleResolved( row ) == Win.UltraWinGrid.CellDisplayStyle.PlainText )
			{			
				int cellPadding						= this.band.CellPaddingResolved;
			
				Font font							= this.Layout.Grid.Font;
				Font fontDispose					= null;

				string text							= this.GetCellText( row );
			
				AppearanceData colInfo = new AppearanceData();

				row.ResolveCellAppearance( this, ref colInfo ); 

				if ( colInfo.HasFontData )
				{
					fontDispose = colInfo.CreateFont( font );

					if ( null != fontDispose )
						font = fontDispose;
				}
			
				width = 2 * cellPadding;
								
				Size size = this.Layout.MeasureString(gr, text, font, maxColWidth, stringFormat );				
			
				width += size.Width;
				
				// A side-aligned image is assumed to be square with the cell's height, so that
				// height is added as its width. A centered image overlaps the text and adds
				// nothing.
				if ( null != colInfo.Image && ( HAlign.Center != colInfo.ImageHAlign ) )
				{
					Rectangle rect = new Rectangle();
					row.GetCellRect( this, ref rect, ref colInfo );
					width += rect.Height;
				}
							
				if ( null != fontDispose )
					fontDispose.Dispose();

				fontDispose			= null;
			}
			else
			{		
				// The editor gets the row height minus the auto-preview area, so multi-line
				// editors measure against the height they actually have.
				int availableHeight = row.HeightInsideRowBorders - row.AutoPreviewHeight;
				
				Size size = editor.GetSize( row.GetEditorOwnerInfo( this ), row,
					false, true, false, 0, availableHeight );

				width = size.Width;				
			}
			
			if ( row.HasDataError(this) )
			{		
				// Account for data error image if necessary
				//
                
				Image cellImage = row.GetDataErrorImage(this, out _);

				// Set it to an initial value larger than the image size
				// to account for the 'select' region used in card view
				//
				int cellImageSize = 16;

				if ( cellImage != null )
				{
					// account for two pixel borders on left and right
					//
					cellImageSize = 4 + cellImage.Width;

					// if we have one then add it to our width
					//
					width += cellImageSize;
				}
			}
			
			return width;
		}
		#endregion CalculateCellTextWidth

		#region CalculateSummaryTextWidth
		/// <summary>
		/// Width of one summary value: its text plus borders on both sides, plus a side-aligned
		/// image. The font is disposed before the image is resolved, since only the text uses it.
		/// </summary>
		internal int CalculateSummaryTextWidth( int maxColWidth, SummaryValue summaryValue )
		{
			Graphics gr = this.Layout.GetCachedGraphics();

			AppearanceData colorInfo = new AppearanceData();

			Infragistics.Win.AppearancePropFlags requestedProps = AppearancePropFlags.BackColor | AppearancePropFlags.TextHAlign |
				AppearancePropFlags.TextVAlign | AppearancePropFlags.FontData;
			summaryValue.ResolveAppearance( ref colorInfo, ref requestedProps );

			Font font = this.Layout.Grid.Font;

			Font fontDispose = null;

			if ( colorInfo.HasFontData )
			{
				fontDispose = colorInfo.CreateFont( font );

				if ( null != fontDispose )
					font = fontDispose;
			}

			int borderThickness = this.Layout.GetBorderThickness( summaryValue.BorderStyleResolved );				
			
			Size size = this.Layout.MeasureString(gr, summaryValue.SummaryText, font, maxColWidth);
			
			int width = size.Width;
			
			// add for borders
			width += 2 * borderThickness;

			if ( fontDispose != null )
				fontDispose.Dispose();

			// add space for image
			//
			if ( null != colorInfo.Image && ( HAlign.Center != colorInfo.ImageHAlign ) )
			{
				UltraGridBase grid = summaryValue.Grid;
				Image image = colorInfo.GetImage( grid != null ? grid.ImageList : null );
				if ( null != image )
					width += image.Width;
			}

			this.Layout.ReleaseCachedGraphics( gr );	

			return width;
		}
		#endregion CalculateSummaryTextWidth

		#region CalculateMaxSummaryTextWidth
		internal int CalculateMaxSummaryTextWidth( int maxColWidth, UltraGridRow row )
		{
			return this.CalculateMaxSummaryTextWidth( maxColWidth, row.ParentCollection );
		}

		internal int CalculateMaxSummaryTextWidth( int maxColWidth, RowsCollection rows )
		{
			int summaryValueIndex	= 0;
			int maxWidth = 0;

			// Walks summaries by index until none is returned, covering every display area so that
			// a summary shown anywhere can widen the column.
			SummaryValue summaryValue = rows.SummaryValues.GetSummaryValueFromPosition( SummaryPosition.UseSummaryPositionColumn,
				this,
				summaryValueIndex,
				SummaryDisplayAreas.Top | SummaryDisplayAreas.TopFixed | SummaryDisplayAreas.Bottom | SummaryDisplayAreas.BottomFixed |
			    SummaryDisplayAreas.InGroupByRows | SummaryDisplayAreas.GroupByRowsFooter | SummaryDisplayAreas.RootRowsFootersOnly );

			while ( null != summaryValue )
			{
				maxWidth = Math.Max( maxWidth, this.CalculateSummaryTextWidth( maxColWidth, summaryValue ) );

				summaryValueIndex ++;

				summaryValue = rows.SummaryValues.GetSummaryValueFromPosition( SummaryPosition.UseSummaryPositionColumn,
					this,
					summaryValueIndex,
					SummaryDisplayAreas.Top | SummaryDisplayAreas.TopFixed | SummaryDisplayAreas.Bottom | SummaryDisplayAreas.BottomFixed  |
				    SummaryDisplayAreas.InGroupByRows | SummaryDisplayAreas.GroupByRowsFooter | SummaryDisplayAreas.RootRowsFootersOnly );
			}

			return maxWidth;
		}
		#endregion CalculateMaxSummaryTextWidth

		#region CalculateMaxCellTextWidth
		/// <summary>
		/// Widest cell or summary across either the visible rows (when nRows is negative) or a
		/// traversal of the row collections. The result includes cell spacing and borders and is
		/// capped at maxColWidth. Graphics caching is opened here and always closed in the finally
		/// block.
		/// </summary>
		internal int CalculateMaxCellTextWidth( int maxColWidth, RowsCollection rows, int nRows, int maxRowsCollections, AutoResizeColumnWidthOptions options )
		{	
			Infragistics.Win.DrawUtility.BeginGraphicsCaching();
			Graphics gr	 = null;

			int maxWidth = 0;
			int scrollBarWidth = this.VerticalScrollBarWidth;

			UltraGridLayout layout = this.Layout;

			try
			{
				gr = layout.GetCachedGraphics( );

				// set the stringformat
				//
				StringFormatFlags stringFormatFlags = 0;

				if ( !this.IsCellMultiLine )
					stringFormatFlags = StringFormatFlags.NoWrap;
				
				StringFormat stringFormat = new StringFormat( stringFormatFlags );

				int nCellSpacing = 2 * this.band.CellSpacingResolved;
			
				// Set border thickness to that of cell so we don't miss out on cell's border 
				// width while autosizing.
				//
				int borderThickness = layout.GetBorderThickness( this.band.BorderStyleCellResolved );
			
				// When summaries are measured, the wider of the cell and summary border
				// thicknesses is used for all rows.
				if ( 0 != ( options & AutoResizeColumnWidthOptions.IncludeSummaryRows ) )
				{
					int border3DSizeSummary = this.Layout.GetBorderThickness( this.band.BorderStyleSummaryValueResolved );
					borderThickness = Math.Max( borderThickness, border3DSizeSummary );
				}

				// Subtract the widths we know will be applied to every cell
				// by the border widths
				// 
				int adjustedMax = maxColWidth - nCellSpacing + 2 * borderThickness;
		
				// determine the width based on the rows in the current band
				// crude traversal based on existing scroll region
				// get active vert region and collection
				// does not cause rows to be loaded
				if ( nRows < 0 )
				{
					for ( int i = 0; i < layout.RowScrollRegions.Count; i++ )
					{
						RowScrollRegion	vsr		= layout.RowScrollRegions[ i ];
						VisibleRowsCollection gvr		= vsr.VisibleRows;

						for ( int j = 0; j < gvr.Count; j++ )
						{
							UltraGridRow row = gvr[ j ].Row;
						
							if ( row.IsSummaryRow && 0 != ( options & AutoResizeColumnWidthOptions.IncludeSummaryRows ) )
							{
								maxWidth = Math.Max( maxWidth, this.CalculateMaxSummaryTextWidth( adjustedMax, row ) );
							}
							else if ( !row.IsSummaryRow && 0 != ( options & AutoResizeColumnWidthOptions.IncludeCells ) )
								maxWidth = Math.Max( maxWidth, this.CalculateCellTextWidth( row, gr, stringFormat, adjustedMax ) );
						
							// Filter-row buttons are added to the running maximum, not to that
							// row's own width, so they can stack onto a wider earlier row.
							if ( row.IsFilterRow )
							{
								FilterOperatorLocation filterOperatorLocation = this.FilterOperatorLocationResolved;
								if ( filterOperatorLocation == FilterOperatorLocation.WithOperand )
									maxWidth += layout.GetIdealOperatorButtonSize().Width;

								if ( this.FilterClearButtonVisibleResolved )
									maxWidth += layout.GetIdealClearButtonSize().Width;
							}


							// Once the cap is reached, the rest of this scroll region is skipped;
							// later regions are still visited but stay at the cap.
							if ( maxWidth > adjustedMax )
							{
								maxWidth = adjustedMax;
								break;
							}
						}
					}

					// compare the value with ours
					//
					maxWidth = Math.Min( maxColWidth, maxWidth + nCellSpacing + 2 * borderThickness ); 
				}
				else
				{
					// Traverses the rows specified by the nRows complying to both nRows and
					// maxRowsCollections parameters.  
					UltraGridColumn.TraverseRowsCallback callback  = 
						new UltraGridColumn.TraverseRowsCallback( 
								this,
								gr, 
								stringFormat,
								nRows,
								adjustedMax,
								maxRowsCollections,
								options );

					RowsCollection internalRows = rows != null ? rows : layout.Rows;

					// The callback gathers the widest width into callback.width while obeying both
					// nRows and maxRowsCollections.
					internalRows.InternalTraverseRowsHelper( this.Band, callback, callback, true, true );

					maxWidth = Math.Min( maxColWidth, callback.width + nCellSpacing + 2 * borderThickness );
					
					// The filter row is measured separately because the traversal does not report
					// it. It is measured against maxColWidth rather than adjustedMax, and its
					// result is not re-capped.
					if ( internalRows.IsFilterRowVisibleHelper )
					{
						int filterRowWidth = 0;
						filterRowWidth = CalculateCellTextWidth( internalRows.FilterRow, gr, stringFormat, maxColWidth );

						FilterOperatorLocation filterOperatorLocation = this.FilterOperatorLocationResolved;
						if ( filterOperatorLocation == FilterOperatorLocation.WithOperand )
							filterRowWidth += layout.GetIdealOperatorButtonSize().Width;

						if ( this.FilterClearButtonVisibleResolved )
							filterRowWidth += layout.GetIdealClearButtonSize().Width;

						filterRowWidth += nCellSpacing + 2 * borderThickness;

						maxWidth = Math.Max( maxWidth, filterRowWidth );
					}
				}

				if ( null != stringFormat )
					stringFormat.Dispose();

				stringFormat = null;
			}
			finally
			{
				if ( null != gr )
					layout.ReleaseCachedGraphics( gr );

				gr = null;

				Infragistics.Win.DrawUtility.EndGraphicsCaching();
			}
			
			return maxWidth;
		}

		#endregion // CalculateMaxCellTextWidth

		#region ShouldCellValueBeDisplayedInCard
		/// <summary>
		/// Decides whether a card shows this cell. Compressed cards show values only when expanded.
		/// Non-variable-height card styles always show values. Variable-height cards hide null,
		/// DBNull, blank strings and numeric or char zero, but add rows always show.
		/// </summary>
		internal bool ShouldCellValueBeDisplayedInCard( UltraGridRow row )
		{
			// Checked before the card style, so the compressed state takes precedence even when
			// the row is null-safe.
			if ( null != row && row.IsCardStyleCompressed )
				return !row.IsCardCompressed;

			if ( this.Band.CardSettings.StyleResolved != CardStyle.VariableHeight )
				return true;
			
			// In variable-height style, a null row means there is no value, so it is not shown.
			if ( null == row )
				return false;

			// Add and template rows are shown even when empty, so the user has somewhere to enter
			// data.
			if ( row.IsAddRow || row.IsAddRowFromTemplate || row.IsTemplateAddRow )
				return true;

			object value = row.GetCellValue( this );

			if ( null == value || value is System.DBNull )
				return false;

			string s = value as string;

			if ( null != s )
				return s.Trim().Length > 0;
			if ( value is int )
				return (int)value != 0;
			else if ( value is uint )
				return (uint)value != 0;
			else if ( value is short )
				return (short)value != 0;
			else if ( value is ushort )
				return (ushort)value != 0;
			else if ( value is long )
				return (long)value != 0;
			else if ( value is ulong )
				return (ulong)value != 0;
			else if ( value is decimal )
				return (decimal)value != 0.0m ;
			else 	if ( value is float )
				return (float)value != 0;
			else 	if ( value is double )
				return (double)value != 0;
			else if ( value is byte )
				return (byte)value != 0;
			else if ( value is sbyte )
				return (sbyte)value != 0;
			else if ( value is char )
				return (char)value != 0;

			bool ret;

			// Any other type is shown when its text is non-blank. A ToString that throws counts as
			// blank.
			try
			{
				ret = value.ToString().Trim().Length > 0;
			}
			catch
			{
				ret = false;
			}

			return ret;
		}
		#endregion ShouldCellValueBeDisplayedInCard

		#region ApplyDataFilter
		/// <summary>
		/// Converts a value through the row's resolved editor. When there is no editor, the value
		/// is returned unchanged and error is null.
		/// </summary>
		internal object ApplyDataFilter(UltraGridRow row, object value,
			ConversionDirection direction, out string error)
		{
			error = null;
			
			// get the editor from the column
			EmbeddableEditorBase editor = row.GetEditorResolved(this);
			
			// check the cache for an editor owner
			EmbeddableEditorOwnerBase owner = row.GetEditorOwnerInfo(this);
			
			// Create a context object to pass through
			object ownerContext = row;

			if (editor == null)
				return value;
			
			return this.ApplyDataFilter(editor, owner, ownerContext, value, direction, out error);
		}

		/// <summary>
		/// When conversion fails, the result is null and error is never empty: the editor's
		/// message, a formatted message, or a fixed fallback.
		/// </summary>
		internal object ApplyDataFilter(EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext, 
			object value, ConversionDirection direction, out string error)
		{
			error = null;
			bool convertPerformed;

			object convertedValue = editor.GetDataFilteredDestinationValue(value, direction, 
				out convertPerformed, owner, ownerContext, out error);

			if ( ! convertPerformed )
			{
				// An empty editor message is replaced too, not just a null one.
				if ( error == null || error.Length == 0 )
					error = SR.GetString("DataErrorCellUpdateUnableToConvert",(value != null ? value.GetType().Name : "null"),this.DataType);

				// still no error? punt...
				if ( error == null)
					error = "Error converting.";

				convertedValue = null;

			}
			return convertedValue;
		}
		#endregion ApplyDataFilter

        #endregion // Column Sizing

    }
    #endregion UltraGridColumn Class
}
