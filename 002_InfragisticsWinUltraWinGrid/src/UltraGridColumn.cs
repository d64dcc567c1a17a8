/*
 * Models one grid column: its display settings, its binding to a data member, its measured default
 * sizes and its part in sorting, merging, formulas and row layout. Binding runs through
 * InitPropertyDescriptor. It sets the data type, the hidden flag and the chaptered flag, and for
 * list-typed members it finds or creates a child band with its own binding manager. Cell and
 * header label sizes are measured lazily from resolved fonts and cached until ClearFontCache, a
 * new property descriptor or a changed header-height version calls for a remeasure. Most setters
 * compare, store and raise a property change, and most ShouldSerialize methods compare against the
 * field initializers. GetObjectData output feeds Deserialize, which InitializeFrom uses to copy
 * another column's settings after resetting this column's own.
 */
using System;
using System.Collections;
using System.ComponentModel; 
using System.ComponentModel.Design;
using System.Drawing;

using System.Drawing.Design; 
using System.Globalization;
using System.Windows.Forms;

using System.Data;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;

using System.Windows.Forms.Design;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Shared.Serialization;


using System.Runtime.Versioning;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// An object used to store data or represent a layout and/or data source.
	/// </summary>
	[Serializable]
	public partial class UltraGridColumn : Infragistics.Shared.KeyedSubObjectBase, ISerializable, Infragistics.Win.IValueListsCollectionProvider, Infragistics.Win.Layout.ILayoutChildItem, Infragistics.Win.Layout.ILayoutItem, Infragistics.Win.Layout.IGridBagConstraint, Infragistics.Win.IEditType, Infragistics.Win.CalcEngine.IFormulaProviderEx, Infragistics.Win.CalcEngine.IFormulaProvider, IProvideRowLayoutColumnInfo
	{
		#region Hidden

		/// <summary>
		/// When true, the column won't be displayed in the ultragrid.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_AppearanceCache_P_Hidden")]
		public bool Hidden 
		{ 
			// The visible state resolves in three steps. A chaptered column is always hidden. In
			// OutlookGroupBy view, a group-by column whose HiddenWhenGroupBy resolves true is
			// hidden, unless it is the band's last group-by column and no other column is visible,
			// so at least one column stays on screen. Otherwise the stored flag is returned. A
			// group-by column can therefore read as hidden while the field is still false.
			get
			{
                if (this.IsChaptered)
                    return true; // always hidden if column is chaptered

				// If this is a Group By column and the band has outlook style group by
				// rows and the HiddenWhenGroupBy is resolved to true, then return false if it's 
				// the last group by column and there are no other visible columns.
				//
				if ( null != this.band && this.IsGroupByColumn && UltraWinGrid.ViewStyleBand.OutlookGroupBy == this.Band.Layout.ViewStyleBand )
				{
					bool hiddenWhenGroupByResolved = this.HiddenWhenGroupByResolved;

					if ( hiddenWhenGroupByResolved )
					{
						if ( this == this.band.SortedColumns.LastGroupByColumn 
							&& ! this.band.Columns.AreThereAnyOtherVisibleColumns( this ) )
						{
							return false;
						}
						else
							return true;
					}
				}

				return this.hidden;
			}
			// Compares with the stored field, not the resolved getter, so a column that only reads
			// as hidden through group-by can still be set hidden for real. Unhiding throws for a
			// chaptered column only when its stored flag is true; hiding a chaptered column is
			// always allowed.
			set
			{
				if ( this.hidden != value )
				{
                    if (this.IsChaptered && !value)
                        throw new NotSupportedException(Shared.SR.GetString("LE_NotSupportedException_65"));

					this.hidden = value;

					this.DirtyHasColSpan( );

					// If the hidden property changes, then we need to reset the cached sizes.
					// 
					if ( this.Band != null && this.Band.UseRowLayoutResolved )
						this.Band.DirtyRowLayoutCachedInfo( );

					// Both this setter and HiddenWhenGroupBy bump the band's fixed-header verify
					// version, since either can change which columns show.
					if ( this.Band != null )
						this.Band.BumpFixedHeadersVerifyVersion( );

					this.NotifyPropChange(PropertyIds.Hidden);
				}
			}
		}

		/// <summary>
		/// Returns true if Hidden is not it's default value
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeHidden()
		{
			// Saves only true, the default being false. The resolved group-by and chaptered states
			// are never saved.
			return this.hidden;
		}

		/// <summary>
		/// Resets Hidden to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHidden()
		{
			// Writes the field directly, so unlike the setter it neither dirties the row-layout
			// cache nor bumps the fixed-header version; only the change notification goes out.
			this.hidden = false;
			this.NotifyPropChange(PropertyIds.Hidden);
		}

		/// <summary>
		/// When true, the column won't be displayed 
		/// when grouped by one or more columns.
		/// </summary>
		[LocalizedCategory("LC_Display")]
		[LocalizedDescription("LD_AppearanceCache_P_HiddenWhenGroupBy")]
		public DefaultableBoolean HiddenWhenGroupBy 
		{
			get
			{ 
				return this.hiddenWhenGroupBy;
			}
			set
			{
				if ( value != this.hiddenWhenGroupBy )
				{
					// The enum check runs only when the value differs, so assigning the current
					// value again never throws.
					if (!System.Enum.IsDefined(typeof(DefaultableBoolean), value))
						throw new InvalidEnumArgumentException("HiddenWhenGroupBy", (int)value, typeof(DefaultableBoolean));

					this.hiddenWhenGroupBy = value;

					if ( this.Band != null )
						this.Band.BumpFixedHeadersVerifyVersion( );

					this.NotifyPropChange( PropertyIds.HiddenWhenGroupBy );
				}
			}
		}

		internal protected bool ShouldSerializeHiddenWhenGroupBy()
		{
			// Default leaves the choice to the band's override (see HiddenWhenGroupByResolved), so
			// only an explicit True or False is saved.
			return DefaultableBoolean.Default != this.hiddenWhenGroupBy;
		}

		/// <summary>
		/// Resets the HiddenWhenGroupBy property to its
		/// default value.
		/// </summary>
		public void ResetHiddenWhenGroupBy()
		{
			// Goes through the setter, so the fixed-header version is bumped and a change is
			// raised as for any assignment.
			this.HiddenWhenGroupBy = DefaultableBoolean.Default;
		}
		#endregion // Hidden

        #region Header

        /// <summary>
		/// Object that contains appearance and header specific settings.
		/// </summary>
		[LocalizedDescription("LD_AppearanceCache_P_Header")]
		[LocalizedCategory("LC_Default")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]		
		public ColumnHeader Header
		{
			// Creates the header on first read and subscribes to its sub-object changes, so header
			// edits come back through OnSubObjectPropChanged as a Header change. Reading this
			// property therefore allocates a header.
			get
			{
				if ( null == this.header )
				{
					this.header = new ColumnHeader(this);
					this.header.SubObjectPropChanged += new Infragistics.Shared.PropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.header;
			}
		}

        /// <summary>
        /// Tests for a header without creating one, which the Header getter would do.
        /// </summary>
        internal bool IsHeaderAllocated
        {
            get { return ( null != this.header ); }
        }	

		/// <summary>
		/// Used internally to determine when this property should be persisted.
		/// </summary>
		/// <returns>True if the header is non-null and the header shouldserialize is true</returns>
		protected bool ShouldSerializeHeader()
		{

			// A header that was never created has nothing to save, and checking the field avoids
			// allocating one just to ask.
			if ( null != this.header )
				return this.header.ShouldSerialize();

			return false;

		}

		/// <summary>
		/// Resets the header to its default settings.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeader()
		{
			// Resets only a header that already exists; none is created just to be reset.
			if ( null != this.header )
				this.header.Reset();
		}

		/// <summary>A change of the header or of the row layout info reaches the band as a change of the column.</summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Any sub-object other than the header is reported under RowLayoutColumnInfo, and the
			// original change info travels along as the inner change.
			this.NotifyPropChange( propChange.Source == this.header ? PropertyIds.Header : PropertyIds.RowLayoutColumnInfo, propChange );
		}
		#endregion

		#region CellWidthDefault

		/// <summary>
		/// Width part of CellSizeDefault, so it carries the same MinWidth and MaxWidth clamp.
		/// </summary>
		internal int CellWidthDefault
		{
			get
			{
				return this.CellSizeDefault.Width;
			}
		}
		#endregion
		
		#region CellSizeDefault

		/// <summary>
		/// Measures a sample string typical of the data type in the cell's resolved font. It then
		/// adds border, padding and spacing on both sides plus room for a drop-down or edit button,
		/// and caps the width at the grid's client area. The measured size stays cached while both
		/// dimensions are positive. MinWidth and MaxWidth are applied after the cache on every
		/// read, so changing them needs no remeasure.
		/// </summary>
		internal System.Drawing.Size CellSizeDefault
		{
			get
			{
				// Runs before the cached size is trusted, so any band-level font cache check
				// happens first.
				this.band.ValidateColumnCardFontCache( );

				Size size = this.cachedCellSizeDefault;
				if ( size.Width <= 0 || size.Height <= 0 )
				{
					// With no grid there is no font to measure with. The fixed 100 by 18 fallback
					// is returned without being cached, so a later read measures for real once a
					// grid exists.
					if ( null == this.Layout.Grid )
						return new Size( 100, 18 );

					AppearanceData appData = new AppearanceData( );
					ResolveAppearanceContext context = new ResolveAppearanceContext(
						typeof(Infragistics.Win.UltraWinGrid.UltraGridCell),
						AppearancePropFlags.FontRender );
					context.IsCellOnly = true;
					// IsCellOnly keeps any row's appearance out of the font lookup, so the default
					// size does not depend on a particular row.
					this.ResolveAppearance( ref appData, ref context );

					// take into account the space taken by border, cell padding and cell spacing
					//
					int borderStyle = this.Layout.GetBorderThickness( this.Band.BorderStyleCellResolved );
					// Example: border thickness 1, cell padding 2 and spacing 0 give padding 3.
					// The csize below is then 6, added to both width and height.
					int padding = borderStyle + this.band.CellPaddingResolved + this.band.CellSpacingResolved;

					// The sample strings only give a typical text extent per data type; they are
					// measured, never shown. Types not listed fall through to the last sample.
					string sampleString = null;
					if ( this.DataType == typeof( System.String ) )
						sampleString = "One sample string";
					else if ( this.DataType == typeof( System.DateTime ) )
						sampleString = "23_23_2002";
					else if ( this.DataType == typeof( bool ) )
						sampleString = "false";
					else if ( this.DataType == typeof( int ) ||
						this.DataType == typeof( float ) || this.DataType == typeof( uint) )
						sampleString = "3,456,789";
					else if ( this.DataType == typeof( long ) || this.DataType == typeof( ulong ) ||
						this.DataType == typeof( double ) || this.DataType == typeof( decimal ) )
						sampleString = "1,123,456,789";
					else if ( this.DataType == typeof( short ) ||
						this.DataType == typeof( ushort ) )
						sampleString = "-13,456";
					else if ( this.DataType == typeof( byte ) || this.DataType == typeof( sbyte ) ||
						this.DataType == typeof( char ) )
						sampleString = "W";
					else if ( this.DataType == typeof( Guid ) )
                        // Sample guid string
                        sampleString = "{C0E65F47-F307-41d7-ADB3-04CA00C01F10}";
                        
					else if ( typeof( System.Drawing.Color ) == this.DataType )
						sampleString = "(255, 255, 255)";
					else
						sampleString = "WWWg";

					// CalculateFontSize returns the text extent in the resolved font; padding,
					// buttons and caps are applied afterwards.
					size = this.Layout.CalculateFontSize( ref appData, sampleString );
					int csize = 2 * padding;

					size.Width += csize;
					size.Height += csize;

					// A null row gives the column-wide style. A Default style resolves to
					// CheckBox, DropDown or Edit in GetStyleResolved, so a column with a value
					// list also gets the button room.
					ColumnStyle colStyle = this.GetStyleResolved( null );
					switch ( colStyle )
					{
						case ColumnStyle.EditButton:
						case ColumnStyle.DropDown:
						case ColumnStyle.DropDownList:
						case ColumnStyle.DropDownValidate:
						case ColumnStyle.DropDownCalendar:
						{
							// 3 pixels extra to make the buttons look nice
							UltraGridLayout layout = this.Layout;
							// Uses the system scroll bar width when there is no layout, then adds
							// 3 more pixels. Example: an edit button width of 17 turns a 100 wide
							// text size into 120.
							int val = null == layout ? SystemInformation.VerticalScrollBarWidth : layout.EditButtonWidth;
							size.Width += val + 3; 

							break;
						}
						default:
							break;
					}

					// Only a created UltraGrid control with a handle has a real client area;
					// otherwise the width is left uncapped.
					if ( null != this.Layout.Grid && this.Layout.Grid is UltraGrid
						&& null != this.Layout.Grid.ControlForGridDisplay
						&& this.Layout.Grid.ControlForGridDisplay.Created
						&& this.Layout.Grid.ControlForGridDisplay.IsHandleCreated )
					{
						int w = size.Width;
						Rectangle r = this.Layout.Grid.ControlForGridDisplayClientAreaRectangle;
						// Caps the width at the client width less the grid border on both sides.
						// Example: a client width of 300 and a border of 1 give a cap of 298.
						size.Width = Math.Min( w, r.Width - 2 * this.Layout.GetBorderThickness( this.Layout.BorderStyleResolved ) );
					}

					// The cache holds the size before MinWidth and MaxWidth; those are applied
					// below on every read.
					this.cachedCellSizeDefault = size;
				}


				// Example: maxWidth 80 and a measured width of 120 return 80, and a minWidth of
				// 100 would then raise it to 100. So MinWidth wins when the two conflict.
				if ( this.maxWidth > 0 && size.Width > this.MaxWidthActual )
					size.Width = this.MaxWidthActual;

				if ( this.minWidth > 0 && size.Width < this.minWidth )
					size.Width = this.minWidth;

				return size;
			}
		}	
		#endregion		// CellSizeDefault

		#region Width

		/// <summary>
		/// Gets or sets the width (in pixels) of cells in 
		/// this column.
		/// </summary>
		/// <remarks>
		/// <para class="body">		
		/// If not set, a default width will be calculated based on the cell's appearance.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_AppearanceCache_P_Width")]
		[LocalizedCategory("LC_Appearance")]
		public int Width
		{
			// Resolves in this order: the synchronized width, used only when the band does not use
			// row layout; then an explicit width of 1 or more; then the band's ColWidthResolved
			// when positive; then a measured width.
			get
			{
				// Use synchronized widths only when not using RowLayout.
				// 
				UltraGridBand rowLayoutBand = this.Band;
				if ( null == rowLayoutBand || ! rowLayoutBand.UseRowLayoutResolved )
				{
					if ( this.synchronizedWidth > 0 )
						return this.synchronizedWidth;
				}

				// The measured width is the cell default in card view, and in row layout when
				// headers share the cell area. Otherwise it is the larger of the header label
				// width plus 4 and the cell default, plus any header check box placed beside the
				// caption. Example: a label 60 wide and a cell default of 80 give max(64, 80) =
				// 80. With no band and no explicit width, the stored 0 is returned.
				if ( this.width < 1 && null != this.band )
				{
					if ( rowLayoutBand.ColWidthResolved > 0 )
						return rowLayoutBand.ColWidthResolved;

					int w = 0;

					// If the band is in card view, then the columns should only take up enough width as
					// their default cell size and not as much as their header's width.
					// 
					if ( rowLayoutBand.CardView
						|| ( rowLayoutBand.UseRowLayoutResolved
						     && ! rowLayoutBand.AreColumnHeadersInSeparateLayoutArea ) )
					{
						w = this.CellWidthDefault;
					}
					else
					{
						Size z = this.CardLabelSize;
						w = Math.Max( z.Width + 4, this.CellWidthDefault );
					}

					// Account for the header checkboxes.
					//
					if ( this.ContainsVisibleHeaderCheckBoxOnLeftOrRight )
						w += rowLayoutBand.GetHeaderCheckBoxSize( GlyphType.None, this.Layout.UIElementInternal ).Width;

					return w;
				}
				else
								return this.width;
			}
			// Negative values throw, and a chaptered column ignores any width. With a band and
			// layout, the value goes through SetWidth with min/max clamping, row layout dirtying
			// and notification. Without them it is stored as given, unclamped.
			set 
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( Shared.SR.GetString("LE_ArgumentOutOfRangeException_67"), value, Shared.SR.GetString("LE_ArgumentOutOfRangeException_310"));

				if ( this.IsChaptered )
					return;

				if ( null != this.Band && null != this.Band.Layout )
					this.SetWidth( value, false, true, true, true, true );
				else
				{
					if ( this.width != value )
					{
						this.width = value;
						this.NotifyPropChange( PropertyIds.Width );
					}
				}
			}
		}

		/// <summary>
		/// Used internally to determine when this property should be persisted.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeWidth()
		{
			// Only an explicit width is saved; the measured default is recomputed after loading.
			return this.width > 0;
		}

		/// <summary>
		/// Resets the Width to its default value. If a width is not specified, a value based on the appearance settings will be used.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetWidth()
		{
			// Writes the field directly rather than through SetWidth, so no clamp or row-layout
			// step runs. The next Width read falls back to the measured default.
			if ( 0 != this.width )
			{
				this.width = 0;
				this.NotifyPropChange( PropertyIds.Width );
			}
		}

		/// <summary>
		/// The width of the column in pixels.
		/// </summary>
		[Browsable(false), EditorBrowsable( EditorBrowsableState.Never ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("LD_AppearanceCache_P_Extent")]		
		public int Extent
		{
			get 
			{ 
				// Same value as Width, fallbacks included.
				return this.Width;
			}
		}
		#endregion

        /// <summary>
        /// Remeasures cachedCardLabelSize, the header caption's size, only when needed. A plain
        /// header is measured once and stays cached until the cache is cleared. Wrapped or vertical
        /// text depends on the space available, so it is remeasured each time the layout's column
        /// header height version changes. Nothing is measured without a layout and a grid. After
        /// measuring, the method adds header chrome, sort indicator and check box room, adjusts for
        /// touch mode, and dirties the grid element when the height changed.
        /// </summary>
        private void VerifyCardLabelSizeCache ( )
        {
            this.band.ValidateColumnCardFontCache();

            // Column header's height depends on the row when there are multi-row resizable 
            // rows. So keep track of the header height version number.
            //
            bool columnHeaderHeightVersionNumberUnchanged = null != this.Layout
                && this.verifiedColumnHeaderHeightVersionNumber == this.Layout.ColumnHeaderHeightVersionNumber;

            bool wrapHeaderText = null != this.Band && this.Band.WrapHeaderTextResolved;
            TextOrientationInfo headerTextOrientation = this.Header.TextOrientationResolved;
            bool isVerticalHeaderTextOrientation = null != headerTextOrientation && !headerTextOrientation.Equals( TextOrientationInfo.Horizontal );

            // Wrapped or vertical header text depends on the available space.
            //
            bool dependsOnAvailableSpace = isVerticalHeaderTextOrientation || wrapHeaderText;
        	
            // A plain header with a cached size needs no work; a version change alone does not
            // remeasure it.
            if ( ! this.cachedCardLabelSize.IsEmpty && ! dependsOnAvailableSpace )
                return;

            // The version flag was read before anything below records the new version, so it tells
            // whether the last measurement used the current version. Wrapped or vertical text
            // measured at the current version is kept.
            if ( columnHeaderHeightVersionNumberUnchanged && dependsOnAvailableSpace )
                return;

            // Without a layout and grid there is no font to measure with, and the cache is left as
            // it is.
            if ( null == this.Layout || null == this.Layout.Grid )
                return;

            // The version is recorded once a measurement is certain to happen, so a changed
            // version triggers only one remeasure.
            this.verifiedColumnHeaderHeightVersionNumber = this.Layout.ColumnHeaderHeightVersionNumber;

            AppearanceData appData = new AppearanceData( );
            
            this.Header.ResolveAppearance( ref appData, AppearancePropFlags.FontRender );

            // if there aren't any characters in the caption then use "Wg" so that we can size the column
            String theString = this.Header.Caption;
                        
            // The placeholder caption is measured on one line, so wrapping is switched off for it.
            if( theString == null || theString.Length < 1 )
            {
                theString = "Wg";

                wrapHeaderText = false;
            }

            HeaderStyle headerStyle = this.Band.HeaderStyleResolved;

            // The wrap width comes from where the header is drawn. In row layout it is the cached
            // header rectangle, or Width before that rectangle exists. In card view it is the card
            // label width. Otherwise it is the synchronized width, then an explicit Width, then
            // MaxWidthActual. A track width of 0 or less means no width is known, and the text is
            // measured unwrapped.
            if ( wrapHeaderText )
            {
                int headerTrackWidth;

				if ( this.Band.UseRowLayoutResolved )
				{
					Rectangle itemRect = this.RowLayoutColumnInfo.CachedItemRectHeader;
					headerTrackWidth = itemRect.Width;

					if ( headerTrackWidth <= 0 )
						headerTrackWidth = this.Width;
				}
				else if ( this.Band.CardView )
					headerTrackWidth = Band.CardLabelWidthResolvedHelper( true );
				else
				{
					headerTrackWidth = this.synchronizedWidth;
					if ( headerTrackWidth < 1 )
					{
						if ( this.ShouldSerializeWidth() )
							headerTrackWidth = this.Width;
						else
							headerTrackWidth = this.MaxWidthActual;
					}
					
					// With the column chooser button in the row selector header, the row selector
					// extent is added to a known track width.
					if ( RowSelectorHeaderStyle.ColumnChooserButton == this.Band.RowSelectorHeaderStyleResolved && headerTrackWidth > 0 )
						headerTrackWidth += this.Header.RowSelectorExtent;
				}

				if ( headerTrackWidth > 0 )
				{
					// to get the header track width, take away width of 
					// the adornments
					//
					headerTrackWidth = headerTrackWidth - this.WidthOfHeaderAdornments;

					// Handle header borders
					if ( HeaderStyle.XPThemed == headerStyle )
						headerTrackWidth -= 6;
					else
						headerTrackWidth -= 2;

					if ( this.Layout.CanMergeAdjacentBorders( this.Band.BorderStyleHeaderResolved )
						&& ! this.Header.FirstItem )
						headerTrackWidth += 1;

					// Account for the sort indicators.
					//
					if ( headerTrackWidth > 40 )
					{
						if ( SortIndicator.Ascending == this.SortIndicator || SortIndicator.Descending == this.SortIndicator
							|| SortIndicator.Disabled == this.SortIndicator )
						{
							headerTrackWidth -= SortIndicatorUIElement.SORTIND_WIDTH;

							headerTrackWidth -= 2;
						}
					}
				}

				if ( headerTrackWidth > 0 )
					this.cachedCardLabelSize = this.Layout.CalculateFontSize( ref appData, theString ,
                    headerTrackWidth, this.Header.TextOrientationResolved );
				else
                    this.cachedCardLabelSize = this.Layout.CalculateFontSize( ref appData, theString, this.Header.TextOrientationResolved );
            			
				if ( ! columnHeaderHeightVersionNumberUnchanged && null != this.Layout )
					this.verifiedColumnHeaderHeightVersionNumber = this.Layout.ColumnHeaderHeightVersionNumber;
			}
			else
			{
                this.cachedCardLabelSize = this.Layout.CalculateFontSize( ref appData, theString, this.Header.TextOrientationResolved );
            }
			
			// The additions below apply to every measurement, wrapped or not: 7 more for themed
			// headers, the header border on top and bottom, and a sort indicator width. The sort
			// indicator width is added whether or not the column is sorted, so the label size does
			// not change when sorting changes.
			if ( HeaderStyle.XPThemed == headerStyle )
				this.cachedCardLabelSize.Width += 7;

			this.cachedCardLabelSize.Height += 2*this.Band.HeaderBorderThickness;
			this.cachedCardLabelSize.Width += SortIndicatorUIElement.SORTIND_WIDTH;
			
			// Account for the header checkbox in the card label size.
			//
			if ( this.ContainsVisibleHeaderCheckBoxOnLeftOrRight )
			{
				// A check box beside the caption widens the label by its width.
				Size size = this.band.GetHeaderCheckBoxSize( GlyphType.None, this.Layout.UIElementInternal );
				this.cachedCardLabelSize.Width += size.Width;
			}
			else if ( this.band.ContainsColumnWithVisibleHeaderCheckBoxOnTopOrBottom )
			{
				// Reached only when this column has no side check box. If any column of the band
				// shows one above or below its caption, this label grows by the check box height
				// as well.
				Size size = this.band.GetHeaderCheckBoxSize( GlyphType.None, this.Layout.UIElementInternal );
				this.cachedCardLabelSize.Height += size.Height;
			}

            this.cachedCardLabelSize = this.band.AdjustForTouchMode( this.cachedCardLabelSize );

			// If the card label height has changed, reset the row layout's cached information
			// so it gets recalculated.
			// 
			if ( this.cachedCardLabelSize_Prev.Height != this.cachedCardLabelSize.Height
				&& null != this.Layout )
			{
				// The row layout cache is dirtied only for wrapped text; the grid element is
				// dirtied for any height change since the previous measurement.
				if ( wrapHeaderText )
					this.Band.DirtyRowLayoutCachedInfo( );

                this.Layout.DirtyGridElement( true );
			}

			// Kept so the next measurement can tell whether the height moved.
			this.cachedCardLabelSize_Prev = this.cachedCardLabelSize;
		}

		#region WidthOfHeaderAdornments

        /// <summary>
        /// Sums the widths of the header's buttons: swap drop-down, filter icon, row summaries
        /// button and, when the band uses fixed headers, the fixed-header indicator. It is not
        /// cached, so callers always see the current buttons. Example: a swap button of 12 and a
        /// filter button of 14 give 26.
        /// </summary>
        private int WidthOfHeaderAdornments
        {
            get
            {
                int ret = 0;
                HeaderBase header = this.Header;

                if ( null != header )
                {
                    if( header.AllowSwapping )
                        ret += this.band.SwapDropDownButtonWidth;

                    if( header.HasFilterIcons )
                        ret += this.band.FilterDropdownButtonWidth;

                    if ( header.AllowRowSummaries )
                        ret += this.band.RowSummariesButtonWidth;
            
                    if ( this.Band.UseFixedHeaders
                        && FixedHeaderIndicator.None != header.FixedHeaderIndicatorResolved )
                        ret += this.FixedHeaderIndicatorWidth;
                }
                
                return ret;                                
            }// get
        }// WidthOfHeaderAdornments

		#endregion //WidthOfHeaderAdornments

		#region CardLabelSize

		/// <summary>
		/// Adds the current adornment widths to the cached caption size on every read. The cache
		/// excludes them, just as the wrap track width in VerifyCardLabelSizeCache has them
		/// subtracted.
		/// </summary>
		internal System.Drawing.Size CardLabelSize
		{
			get 
			{
				this.VerifyCardLabelSizeCache( );
				
				Size sz = this.cachedCardLabelSize;

				sz.Width += this.WidthOfHeaderAdornments; 

				return sz;
			} // get
		}
		
		#endregion CardLabelSize

		#region VerticalScrollBarWidth (internal)

		/// <summary>
		/// Falls back to the system metric when the column has no band or layout.
		/// </summary>
		internal int VerticalScrollBarWidth
		{
			get
			{
				UltraGridLayout layout = null == this.band ? null : this.band.Layout;
				return null == layout ? SystemInformation.VerticalScrollBarWidth : layout.VerticalScrollBarWidthResolved;
			}
		}

		#endregion VerticalScrollBarWidth (internal)

		#region HorizontalScrollBarHeight (internal)

		/// <summary>
		/// Falls back to the system metric when the column has no band or layout.
		/// </summary>
		internal int HorizontalScrollBarHeight
		{
			get
			{
				UltraGridLayout layout = null == this.band ? null : this.band.Layout;
				return null == layout ? SystemInformation.HorizontalScrollBarHeight : layout.HorizontalScrollBarHeightResolved;
			}
		}

		#endregion HorizontalScrollBarHeight (internal)

		#region CardCellHeight
		// Returns the height of the column in card/chaptered View

		internal int CardCellHeight
		{
			// Takes the taller of the cell's default height and the header label height, so a card
			// row fits both its label and its value. When the band uses row layout, only the cell
			// height counts.
			get 
			{
				this.VerifyCardLabelSizeCache();

				int height;

				Size size = this.CellSizeDefault;
				height = size.Height;

				if ( null == this.Layout || ! this.Band.UseRowLayoutResolved )
					height = Math.Max( height, this.CardLabelSize.Height );

				return height;
			}
		}

		#endregion CardCellHeight

		#region IsChaptered

		/// <summary>
		/// Returns true if the column is a chaptered column created for so
		/// called band in band / chaptered groups. A column is a chaptered column
		/// if it's bound to an IList data member as opposed to a regular simple member.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsChaptered
		{
			// Set by InitPropertyDescriptor from the bound property's type, or through
			// InternalSetCachedIsChaptered.
			get
			{
				return this.cachedIsChaptered;
			}
		}

		internal void InternalSetCachedIsChaptered( bool val )
		{
			this.cachedIsChaptered = val;
		}

		#endregion // IsChaptered

		/// <summary>
		/// Builds the child band's data member by appending this column's property name to the
		/// band's: band member "Customers" with property "Orders" gives "Customers.Orders", and an
		/// empty band member gives "Orders". It then asks the grid for that member's currency
		/// manager. The request is skipped when the band has no binding manager, or when the
		/// property name equals the band key while the band's list is a BindingSource. Lookup
		/// errors go to the grid's data error handler, and null is returned.
		/// </summary>
		internal BindingManagerBase CreateChildBandBindingManagerHelper( out string newDataMember )
		{
			UltraGridBand band = this.Band;
			UltraGridLayout layout = null == band ? null : band.Layout;

			if ( null == band.DataMember || band.DataMember.Length < 1 )
				newDataMember = this.propertyDescriptor.Name;
			else
				newDataMember = band.DataMember + "." + this.propertyDescriptor.Name;

			BindingManagerBase bindingManager = null;

			try
			{
				if ( null == bindingManager && band.BindingManager != null )
				{
					if ( ! ( this.propertyDescriptor.Name == band.Key && band.List is BindingSource ) )
						bindingManager = layout.Grid.GetCurrencyManager( newDataMember );
				}
			}
			catch ( Exception e )
			{
				// Ignore the error as this column will get bound properly at some later point.
				//
				if ( null != layout && null != layout.Grid )
					layout.Grid.InternalHandleDataError( Shared.SR.GetString("DataError_CurrencyManagerRetrievalFailure"), e, true );
			}

			return bindingManager;
		}

		/// <summary>
		/// Binds the column to a data member. The column is hidden when the descriptor is not
		/// browsable, and marked chaptered when the property type is an IList or a generic
		/// IEnumerable but not an array. The method also decides whether cell values must be
		/// checked for images. A chaptered column gets ChapteredColumnType and a child band, found
		/// or created, and returns early. Other columns take the property's type and clear the
		/// font, row layout, editor and data column caches that depend on it.
		/// </summary>
		internal void InitPropertyDescriptor( PropertyDescriptor propertyDescriptor, UltraGridBand[] oldBands )
		{
			this.propertyDescriptor = propertyDescriptor;			

			UltraGridBand band		= this.Band;
			UltraGridLayout layout	= null == band ? null : band.Layout;

			// Both checks only ever set hidden, so a browsable descriptor never unhides a column
			// hidden before.
			if ( null != this.propertyDescriptor && null != this.propertyDescriptor.Attributes &&
				this.propertyDescriptor.Attributes.Contains( BrowsableAttribute.No ) )
				this.hidden = true;

			if ( ! this.hidden && null != this.propertyDescriptor && ! this.propertyDescriptor.IsBrowsable )
				this.hidden = true;

			if ( null != this.propertyDescriptor )
			{
				Type type = this.propertyDescriptor.PropertyType;
				bool instancedGenericEnum = Infragistics.Win.DataBindingUtils.ImplementsGenericIEnumerable( type );

				// Don't treat arrays as chaptered columns because we can't show arrays in
				// the child band.
				//
				this.cachedIsChaptered = ( typeof( System.Collections.IList ).IsAssignableFrom( type ) || instancedGenericEnum )
					&& ! typeof( System.Array ).IsAssignableFrom( type );
			}
			else
				this.cachedIsChaptered = false;

			// Only check for image cell values if the property descriptor is not of a
			// specific non-image type.
			//
			this.shouldCheckForImageCellValue = true;
			// Only object or an Image type can hold images, so any other descriptor type turns the
			// image check off. A ValuePropertyDescriptor keeps it on whatever its type.
			if ( null != this.propertyDescriptor && ! ( this.propertyDescriptor is ValuePropertyDescriptor ) )
			{
                Type propType = this.propertyDescriptor.PropertyType;
                if ( typeof( object ) != propType && typeof( Image ) != propType && ! typeof( System.Drawing.Image ).IsAssignableFrom( propType ) )
                    this.shouldCheckForImageCellValue = false;
			}
            
			// From here on the column counts as bound: Key returns the descriptor's name,
			// IsReadOnly follows the descriptor, and setting DataType throws.
			this.bound = true;
            // Set the chaptered column's type as ChapteredColumnType
            if (this.IsChaptered)
            {
                this.dataType = typeof(Infragistics.Win.UltraWinGrid.ChapteredColumnType);

                UltraGridBand childBand = null == layout ? null : layout.Bands.GetChildBand( this );
                // Without a layout, the depth limit is taken as 100. Example: with a limit of 100,
                // a band at hierarchical level 98 still gets a child band (98 < 99). One at level
                // 99 does not, and its column stays chaptered with no child band.
                int maxBandDepth = null == layout ? 100 : layout.MaxBandDepthEnforced;

                // If the level count has been exceeded, then skip the code below.
                //
                if ( band.HierarchicalLevel < maxBandDepth - 1 )
                {
                    try
                    {
						string newDataMember;
						BindingManagerBase bindingManager = this.CreateChildBandBindingManagerHelper( out newDataMember );

						if ( null == childBand )
						{
							bool bandCreated;

							// InternalAdd reports whether it made a new band, so
							// NewBandLoadStyle.Hide hides only bands created here, not bands that
							// already existed.
							childBand = layout.Bands.InternalAdd( band, this,
								oldBands, out bandCreated );
							
							if ( null != layout && NewBandLoadStyle.Hide == layout.NewBandLoadStyleInEffect && bandCreated )
							{
								childBand.Hidden = true;
							}

                            // Both branches end in InitListManager, so an existing child band is
                            // also rebound to the new manager and data member.
                            childBand.InitListManager( bindingManager, newDataMember, oldBands );
                        }
                        else
							childBand.InitListManager( bindingManager, newDataMember, oldBands );
                    }
                    catch ( Exception ex )
                    {
                        // It's possible for this column to not be in a grid at this point
                        // in case of Multiple layouts.
                        // 
						if ( null != layout && null != layout.Grid )
							layout.Grid.InternalHandleDataError( Shared.SR.GetString("DataError_CurrencyManagerRetrievalFailure"), ex, true );
                        
					}					
                }
                // Chaptered columns skip the cache clearing below, and their data type stays
                // ChapteredColumnType.
                return;
            }
			
			this.dataType = this.propertyDescriptor.PropertyType;
			// The data type picks the sample string and style used for sizing, so both measured
			// sizes are cleared.
			this.ClearFontCache( );

			if ( null != this.Band )
				this.Band.DirtyRowLayoutCachedInfo( );

			// The default editor is rebuilt for the new type on the next GetEditor call.
			this.DirtyDefaultEditor( );

			// Release the grid data column cache
			this.cachedDataColumn_lastPropDesc = null;
			this.cachedDataColumn = null;
		}


		#region PropertyDescriptor

		/// <summary>
		/// Corresponding PropertyDescriptor if the column is bound to a data source
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
	     EditorBrowsable( EditorBrowsableState.Advanced )]
		public PropertyDescriptor PropertyDescriptor
		{
			get{ return this.propertyDescriptor; }
		}
		#endregion PropertyDescriptor

		#region Level

		/// <summary>
		/// Returns the level of all the cells in this column. E.g. if a column has 5 cell, then the level
		/// of all the 5 cells is the same. Additionally if you are using override levelAppearances, levelIndent,
		/// levelSeparatorWidth etc... then this property tells you which level overrides should apply for this
		/// column. level-overrides.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("LD_AppearanceCache_P_Level")]
		[LocalizedCategory("LC_Appearance")]
		public int Level
		{
			get{ return this.level; }
			// Values outside 0 to LevelCount - 1 throw. Example: with a LevelCount of 1 only 0 is
			// accepted, and nothing changes, because levels are applied only when the band has
			// more than one.
			set
			{
				if ( value < 0 || value >= this.Band.LevelCount )
					throw new ArgumentOutOfRangeException( Shared.SR.GetString("LE_ArgumentOutOfRangeException_69"), value, Shared.SR.GetString("LE_ArgumentOutOfRangeException_311"));

				if ( this.level != value && this.Band.LevelCount > 1 )
				{
					this.InternalSetLevel( value, true );
				}
			}
		}
		#endregion //Level

		#region IsFirstVisibleColumnOnLevel
		/// <summary>
		/// Indicates whether or not this column is the first column in the band, 
		/// taking into account the group hierarchy, and collapsed columns.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsFirstVisibleColumnOnLevel
		{
			// True only for the first shown column on its level; when the column has a resolved
			// group, that group must also be the first item.
			get
			{
				if ( this.FirstItemInLevel )
				{
					if ( null != this.GroupResolved )
						return this.GroupResolved.FirstItem;
					else
						return true;
				}
				else
					return false;
			}
		}
		#endregion // IsFirstVisibleColumnOnLevel	

		#region Index

		/// <summary>
		/// Gets the index of the object in the collection
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedCategory("LC_Default")]
		[LocalizedDescription("LD_AppearanceCache_P_Index")]
		[MergableProperty(false)]
		public int Index
		{
			// Reuses the cached index while the band's column list still holds this column at that
			// position; otherwise it searches the collection again. Any exception during the quick
			// check falls through to the full search, and a negative cached index always takes the
			// search path.
			get
			{
				try
				{
                    // Use the cached index if it's still valid.
                    // 
                    if ( this.index >= 0 )
                        if ( this.index < this.band.columns.listInternal.Count )
                            if ( this == this.band.columns.listInternal[this.index] )
                            {
                                return this.index;
                            }
				}
				catch ( Exception ) {}
		
				this.index = this.band.Columns.IndexOf( this );
				return this.index;
			}
		}
		#endregion

		#region Format

		/// <summary>
		/// Property: Default format string to use when converting column values to strings
		/// </summary>
		[LocalizedDescription("LD_AppearanceCache_P_Format")]
		[LocalizedCategory("LC_Appearance")]
		[Localizable( true )]
		public string Format
		{
			get { return this.format; }

			set 
			{ 
				if ( this.format != value )
				{
					this.format = value;
					this.NotifyPropChange( PropertyIds.ColumnFormat );
				}
			}
		}

		/// <summary>
		/// Used to determine whether the persistence code should persist the property's value.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeFormat()
		{
			// Null means no format, while an empty string is still saved.
			return null != this.format;
		}

		/// <summary>
		/// Resets the Format property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFormat() 
		{ 
			this.Format = null; 
		}

		#endregion

		#region FormatInfo

		/// <summary>
		/// A <see cref="IFormatProvider"/> used to format data into strings. The format info may also be provided via the <see cref="Format"/> property.
		/// </summary>
		/// <remarks>
		/// The value assigned to this property should be either a <see cref="System.Globalization.DateTimeFormatInfo"/> to format dates and times or a <see cref="System.Globalization.NumberFormatInfo"/> to format non-date values.
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable(false)]
		public IFormatProvider FormatInfo 
		{
			get { return this.formatInfo; }

			// A new provider also runs ClearCachedParsedMask and raises the same ColumnFormat
			// change as Format. ConvertValueToDataType uses it as the culture only when it is a
			// CultureInfo, but always as the provider for Convert.ChangeType.
			set 
			{ 
				if ( this.formatInfo != value )
				{
					this.formatInfo = value; 
					this.ClearCachedParsedMask( );
					this.NotifyPropChange( PropertyIds.ColumnFormat );
				}
			}
		}
		#endregion

		#region IsReadOnly

		/// <summary>
		/// Gets whenter the column allows updating.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns true if the column is bound and either the bound list is read-only 
		/// or the property the column is bound to is read-only or unavailable.
		/// </p>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable(false)]
		public bool IsReadOnly
		{
			// Only bound columns can be read-only. A read-only bound list makes every bound column
			// read-only. Otherwise the descriptor's IsReadOnly decides, and a bound column without
			// a descriptor counts as read-only. Unbound columns return false.
			get 
			{ 
				if ( this.Band.IsBoundListReadOnly && this.IsBound )
				{
					return true;
				}
				else
				{
					PropertyDescriptor prop = this.PropertyDescriptor;

					if ( this.IsBound )
					{
						// If bound and the property descriptor is null, then read-only
						//
						return null != prop ? prop.IsReadOnly : true;					
					}								
				}

				return false;
			}
		}
		#endregion //IsReadOnly

		#region Group

		/// <summary>
		/// Returns or sets the group that this column belongs to.
		/// </summary>
		[LocalizedDescription("LD_AppearanceCache_P_Group")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false )]
		public UltraGridGroup Group
		{
			get
			{
				return this.group;
			}
			// Goes through SetGroup with position -1 and the current level, so the level is kept
			// when the column moves between groups.
			set
			{
				if ( value != this.Group )
					this.SetGroup( value, -1, this.level );
			}
		}

		/// <summary>
		/// Resolved Group property of the column. Takes into account GroupLayout RowLayoutStyle.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false )]
		public UltraGridGroup GroupResolved
		{
			// The group follows the band's RowLayoutStyle. Without row layout it is the Group
			// property; in GroupLayout it is the row layout info's parent group; in ColumnLayout,
			// any other style, or with no band, there is none. ILayoutChildItem.ParentGroup
			// returns this value.
			get
			{
                if ( null == this.band )
                    return null;

                switch ( this.band.RowLayoutStyle )
                {
                    case RowLayoutStyle.None:
                        return this.Group;
                    case RowLayoutStyle.ColumnLayout:
                        return null;
                    case RowLayoutStyle.GroupLayout:
                        return this.RowLayoutColumnInfo.ParentGroup;
                    default:
                        return null;
                }
			}
		}
		#endregion Group

		#region IsBound

		/// <summary>
		/// Gets whether the column is bound to a data source corresponding to a member in the specified data source.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable(false)]
		public bool IsBound
		{
			get { return this.bound; }
		}
		#endregion //IsBound

		#region Key

		/// <summary>
		/// The unique identifier for this column within the collection
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// <b>Key</b> is a string value that identifies a column in a <see cref="UltraGrid"/>.
		/// </p> 
		/// <p class="body">
		/// For a bound column the key is the name of the property the column is bound to. Changing the key of a bound column
		/// in a display, print or export layout of a grid with a data source is not supported.
		/// </p>
		/// <p class="body">
		/// For example, using code to change the <see cref="UltraGridColumn.Width">Width</see> property of a column named 
		/// <b>"CompanyName"</b> you would write the following:
		/// <br>UltraGrid.<b>DisplayLayout.Bands[0].Columns[</b><b><i>"CompanyName"</i></b><b>]</b><i>
		/// </i><i>.Width</i> = 200;
		/// </p>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), MergableProperty(false)]
		[LocalizedDescription("LD_AppearanceCache_P_Key")]
		[LocalizedCategory("LC_Default")]
		public override string Key
		{
			// A bound column with a descriptor reports the descriptor's name, so any key stored in
			// the base is shadowed while bound.
			get
			{
				if ( this.IsBound && null != this.propertyDescriptor )
					return this.propertyDescriptor.Name;
				else
					return base.Key;
			}
			set
			{
				// Don't allow changing the Key for bound columns
				// in a display, printing or export layout. Since
				// the grid is shared between different layouts, changing
				// the name of the column in one layout will change it
				// for all the layouts and will break the binding.
				//
                if ( this.IsBound && null != this.band && null != this.band.Layout
                    && null != this.Layout.Grid && null != this.Layout.Grid.DataSource )
                {
					if ( band.Layout.IsDisplayLayout ||
                        band.Layout.IsPrintLayout ||
                        band.Layout.IsExportLayout )
					{
						throw new NotSupportedException(Shared.SR.GetString("LE_NotSupportedException_71"));	
					}
				}
				
				// Compares with the resolved key, so for a bound column, assigning the property
				// name again returns early.
				if ( this.Key.Equals( value )  )
					return;

				// If the column is a part of a formula, then remove the reference
				// from the calculation network.
				//
				this.FormulaHolder.RemoveReferenceFromCalcNetwork( );

				// Runs between the removal from the calc network above and the re-add below, so
				// the reference leaves under the old key and returns under the new one.
				base.Key = value;

				this.BumpCalcReferenceParserInstanceVersion( );
				
				// Add the reference back to the calculation network with the new key.
				//
				this.FormulaHolder.AddReferenceToCalcNetwork();

				this.NotifyPropChange( PropertyIds.Key );
			}
		}

		internal void InternalResetInternedKey()
		{
			this.ResetInternedKey( );
		}

		/// <summary>
		/// Returns true if Key is not it's default value
		/// </summary>
		/// <returns></returns>
		public override bool ShouldSerializeKey()
		{
			// Bound keys come from the data source and are never saved; an unbound column saves a
			// non-empty key.
			if ( this.bound )
				return false;

			return this.Key.Length > 0;
		}

		/// <summary>
		/// Resets Key to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public override void ResetKey() 
		{
			// A bound column's key cannot be reset. For an unbound one the base key is cleared
			// directly, without the setter's calc network steps or change notification.
			if ( !this.IsBound ) 
				base.Key = string.Empty; 
		}
		#endregion //Key

		#region CellActivation

		/// <summary>
		/// Determines at the column level if the cell can be activated it's cell editor.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_AppearanceCache_P_CellActivation")]
		public Activation CellActivation
		{
			get { return this.activation; }

			set 
			{ 
				if ( this.activation != value ) 
				{
					// Validated only when the value differs. AllowEdit is the default, so
					// ShouldSerializeCellActivation saves any other value.
					if ( !System.Enum.IsDefined( typeof( Activation ), value ) )
						throw new InvalidEnumArgumentException("CellActivation", (int)value, typeof(Activation)); 

					this.activation = value;
					
					this.NotifyPropChange( PropertyIds.Activation );
				}
			}
		}

		/// <summary>
		/// Determines if the activation setting should be persisted.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeCellActivation()
		{
			return this.activation != Activation.AllowEdit;
		}
		#endregion

		#region Fields

		private UltraGridBand band;
		private ColumnHeader header;
		private PropertyDescriptor propertyDescriptor;
		/// <summary>
		/// String until a descriptor or the DataType setter supplies another type;
		/// ChapteredColumnType for chaptered columns.
		/// </summary>
		private Type dataType = typeof( string );
		/// <summary>
		/// Set by InitPropertyDescriptor or Deserialize. While set, Key and IsReadOnly follow the
		/// descriptor and DataType cannot be assigned.
		/// </summary>
		private bool bound;
		private bool hidden;
		private DefaultableBoolean hiddenWhenGroupBy = DefaultableBoolean.Default;
		/// <summary>
		/// 0 means no explicit width; Width then derives one.
		/// </summary>
		private int width;
		/// <summary>
		/// Recorded by SetWidth when asked to synchronize. Width prefers it over the own width
		/// unless the band uses row layout, and header text wraps to it.
		/// </summary>
		private int synchronizedWidth;
		/// <summary>
		/// Last known position in the band's columns; -1 until Index first searches.
		/// </summary>
		private int index = -1;
		private int level;
		private string format;
		private IFormatProvider formatInfo;
		private Activation activation = Activation.AllowEdit;
		private UltraGridGroup group;
		internal SortIndicator sortIndicator = SortIndicator.None;
		private SortIndicator tempSortIndicator = SortIndicator.None;
		private bool cachedIsChaptered;
		private bool shouldCheckForImageCellValue = true;
		/// <summary>
		/// Caption size without header adornments; empty means not yet measured.
		/// </summary>
		private Size cachedCardLabelSize = Size.Empty;
		/// <summary>
		/// Size after the previous measurement, compared to detect a height change.
		/// </summary>
		private Size cachedCardLabelSize_Prev = Size.Empty;
		/// <summary>
		/// Measured cell size before MinWidth and MaxWidth are applied; empty means measure on the
		/// next read.
		/// </summary>
		private Size cachedCellSizeDefault = Size.Empty;
		/// <summary>
		/// Header height version the label was last measured at; -1 until a measurement records
		/// one.
		/// </summary>
		private int verifiedColumnHeaderHeightVersionNumber = -1;
		/// <summary>
		/// Cached DataTable column and the descriptor it was looked up for; GetDataColumn looks up
		/// again when the descriptor changes.
		/// </summary>
		private DataColumn cachedDataColumn;
		private PropertyDescriptor cachedDataColumn_lastPropDesc;
		private RowLayoutColumnInfo rowLayoutColumnInfo;
		private IValueList valueList;
		/// <summary>
		/// A value list can also be saved as an id or a control name, and ShouldSerializeValueList
		/// keeps saving while either is set.
		/// </summary>
		private int valueListId;
		private string valueListControlName;
		private Control editorControl;
		private string editorControlName;
		private Component editorComponent;
		private string editorComponentName;
		private EmbeddableEditorBase editor;
		/// <summary>
		/// Lazily made EditorWithText, used when Editor is null and cleared by DirtyDefaultEditor.
		/// </summary>
		private EmbeddableEditorBase defaultEditor;
		private GridEmbeddableEditorOwnerInfoBase editorOwnerInfo;
		private int unboundRelativePosition;
		private IComparer sortComparer;
		private IComparer groupByComparer;
		private IComparer rowFilterComparer;
		private object groupByEvaluator;
		private object mergedCellEvaluator;
		private object valueBasedAppearance;
		private XsdConstraintFlags xsdSuppliedConstraints = XsdConstraintFlags.None;

		// Only the cells' appearance is made and drawn; a saved column carries the others through these holders.
		private AppearanceHolder cellAppearanceHolder;
		private object cellButtonAppearanceHolder;
		private object maskLiteralsAppearanceHolder;
		private object formulaErrorAppearanceHolder;
		private object mergedCellAppearanceHolder;
		private object filterCellAppearanceHolder;
		private object filterOperatorAppearanceHolder;
		private object groupByRowAppearanceHolder;
		private object groupByRowConnectorAppearanceHolder;

		#endregion // Fields

		#region Constructors

		/// <summary>Creates an unbound column of the band with the key.</summary>
		internal UltraGridColumn( string key, UltraGridBand band )
		{
			// A null key is stored as empty.
			base.Key = key ?? string.Empty;
			this.band = band;
		}

		/// <summary>Reads a column saved by GetObjectData.</summary>
		protected UltraGridColumn( SerializationInfo info, StreamingContext context )
		{
			// This constructor leaves band null, so Band and Layout return null and getters that
			// need a band take their no-band paths.
			this.Deserialize( info );
		}

		/// <summary>Takes the source's header and cells' appearance, the other settings that GetObjectData saves for it (a sub-object as a copy), its defaults included, and its value list where the categories hold ValueLists.</summary>
		internal void InitializeFrom( UltraGridColumn source, PropertyCategories propertyCategories )
		{
			// Each setting this column holds away from its default goes back to a new column's, as the source leaves out those it holds at theirs.
			UltraGridColumn defaults = new UltraGridColumn( this.Key, this.band ), own = new UltraGridColumn( this.Key, this.band );
			// own holds this column's current settings, loaded into a fresh column, so comparing
			// its fields with those of defaults shows which fields these settings move away from
			// their defaults.
			own.Deserialize( this.GetSettings( propertyCategories ) );

			// Only fields declared on UltraGridColumn are walked, so base class fields are
			// untouched. object.Equals compares reference-type fields by reference unless their
			// type overrides Equals. Example: with MaxWidth 200 set here, own.maxWidth is 200 and
			// defaults.maxWidth is 0, so this.maxWidth goes back to 0 before the source's settings
			// are read.
			foreach ( FieldInfo field in typeof( UltraGridColumn ).GetFields( BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
			{
				if ( ! object.Equals( field.GetValue( own ), field.GetValue( defaults ) ) )
					field.SetValue( this, field.GetValue( defaults ) );
			}

			// Reads over the reset fields, so each field in the categories ends up with either the
			// source's value or the default.
			this.Deserialize( source.GetSettings( propertyCategories ) );
			// The header and the cells' appearance are left out of GetSettings and are taken here
			// through their own paths.
			this.Header.InitializeFrom( source.Header );
			this.CellAppearance = (Appearance)Utils.Clone( null == source.cellAppearanceHolder ? null : source.cellAppearanceHolder.RootAppearance );

			// The value list is shared by reference, and only when the categories include
			// ValueLists.
			if ( 0 != ( propertyCategories & PropertyCategories.ValueLists ) )
				this.ValueList = source.ValueList;
		}

		/// <summary>The settings GetObjectData saves for the categories but the value lists, without the header and the cells' appearance, a sub-object as a copy.</summary>
		private SerializationInfo GetSettings( PropertyCategories propertyCategories )
		{
			// A SerializationInfo offers no way to remove entries, so everything is saved into a
			// scratch info first and only the kept entries are copied into the second. The
			// categories, with ValueLists masked out, travel as the streaming context's additional
			// object.
			SerializationInfo saved = new SerializationInfo( typeof( UltraGridColumn ), new FormatterConverter( ) );
			SerializationInfo settings = new SerializationInfo( typeof( UltraGridColumn ), new FormatterConverter( ) );
			( (ISerializable)this ).GetObjectData( saved, new StreamingContext( StreamingContextStates.Clone, propertyCategories & ~PropertyCategories.ValueLists ) );

			foreach ( SerializationEntry entry in saved )
			{
				if ( ! ( entry.Value is ColumnHeader || entry.Value is AppearanceHolder ) )
					settings.AddValue( entry.Name, entry.Value is SubObjectBase ? Utils.Clone( entry.Value ) : entry.Value );
			}

			return settings;
		}

		/// <summary>Takes the cells' appearance from the saved holder, which the formatter has filled by now.</summary>
		[OnDeserialized]
		private void OnDeserialized( StreamingContext context )
		{
			// The holder the formatter made is swapped for one built through CellAppearanceHolder,
			// which wires change notifications to this column. Clearing the field first makes that
			// getter create a fresh holder. A column saved without a holder keeps none.
			AppearanceHolder saved = this.cellAppearanceHolder;
			this.cellAppearanceHolder = null;

			if ( null != saved )
				this.CellAppearanceHolder.Appearance = saved.RootAppearance;
		}

		/// <summary>Takes the settings saved in info.</summary>
		private void Deserialize( SerializationInfo info )
		{
			// Reads entries by name and skips unknown ones. A name that is absent leaves the field
			// as it is, so InitializeFrom's reset step decides what a missing setting becomes.
			// Header and RowLayoutColumnInfo are reattached to this column and subscribed, as
			// their lazy getters would do. The other holders and evaluators are kept as stored
			// objects.
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Key":
						// Writes base.Key directly, bypassing the Key setter's layout check and
						// calc network steps.
						base.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), string.Empty );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
					case "IsBound":
						this.bound = (bool)Utils.DeserializeProperty( entry, typeof( bool ), false );
						break;
					case "Hidden":
						this.hidden = (bool)Utils.DeserializeProperty( entry, typeof( bool ), false );
						break;
					case "HiddenWhenGroupBy":
						this.hiddenWhenGroupBy = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.hiddenWhenGroupBy );
						break;
					case "Header":
						// InitColumn binds the saved header to this column, and the subscription
						// matches what the Header getter does for a new header.
						this.header = (ColumnHeader)Utils.DeserializeObjectProperty( entry );
						this.header.InitColumn( this );
						this.header.SubObjectPropChanged += new PropChangeEventHandler( this.SubObjectPropChangeHandler );
						break;
					case "Width":
						this.width = (int)Utils.DeserializeProperty( entry, typeof( int ), 0 );
						break;
					case "Level":
						this.level = (int)Utils.DeserializeProperty( entry, typeof( int ), 0 );
						break;
					case "Format":
						this.format = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "CellActivation":
						this.activation = (Activation)Utils.DeserializeProperty( entry, typeof( Activation ), this.activation );
						break;
					case "DataType":
						// Type.GetType returns null for a name it cannot resolve, and the current
						// data type is then kept.
						this.dataType = Type.GetType( (string)entry.Value ) ?? this.dataType;
						break;
					case "SortIndicator":
						this.sortIndicator = (SortIndicator)Utils.DeserializeProperty( entry, typeof( SortIndicator ), this.sortIndicator );
						break;
					case "ValueList":
						this.valueList = (IValueList)Utils.DeserializeObjectProperty( entry );
						break;
					case "ValueListId":
						this.valueListId = (int)Utils.DeserializeProperty( entry, typeof( int ), 0 );
						break;
					case "ValueListControl":
						this.valueListControlName = (string)entry.Value;
						break;
					case "EditorControlName":
						this.editorControlName = (string)entry.Value;
						break;
					case "EditorComponentName":
						this.editorComponentName = (string)entry.Value;
						break;
					case "UnboundRelativePosition":
						this.unboundRelativePosition = (int)Utils.DeserializeProperty( entry, typeof( int ), 0 );
						break;
					case "RowLayoutColumnInfo":
						// Like the header, the saved row layout info is pointed back at this
						// column and subscribed, so its changes raise RowLayoutColumnInfo changes.
						this.rowLayoutColumnInfo = (RowLayoutColumnInfo)Utils.DeserializeObjectProperty( entry );
						this.rowLayoutColumnInfo.Column = this;
						this.rowLayoutColumnInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;
					case "XsdSuppliedConstraints":
						this.xsdSuppliedConstraints = (XsdConstraintFlags)Utils.DeserializeProperty( entry, typeof( XsdConstraintFlags ), this.xsdSuppliedConstraints );
						break;
					case "SortComparer":
						this.sortComparer = (IComparer)entry.Value;
						break;
					case "GroupByComparer":
						this.groupByComparer = (IComparer)entry.Value;
						break;
					case "RowFilterComparer":
						this.rowFilterComparer = (IComparer)entry.Value;
						break;
					case "GroupByEvaluator":
						this.groupByEvaluator = entry.Value;
						break;
					case "MergedCellEvaluator":
						this.mergedCellEvaluator = entry.Value;
						break;
					case "CellAppearanceHolder":
						// The formatter fills the saved holder after this; OnDeserialized takes its appearance.
						this.cellAppearanceHolder = (AppearanceHolder)entry.Value;
						break;
					case "CellButtonAppearanceHolder":
						this.cellButtonAppearanceHolder = entry.Value;
						break;
					case "MaskListeralsAppearanceHolder":
						this.maskLiteralsAppearanceHolder = entry.Value;
						break;
					case "FormulaErrorAppearance":
						this.formulaErrorAppearanceHolder = entry.Value;
						break;
					case "MergedCellAppearance":
						this.mergedCellAppearanceHolder = entry.Value;
						break;
					case "FilterCellAppearance":
						this.filterCellAppearanceHolder = entry.Value;
						break;
					case "FilterOperatorAppearance":
						this.filterOperatorAppearanceHolder = entry.Value;
						break;
					case "GroupByRowAppearance":
						this.groupByRowAppearanceHolder = entry.Value;
						break;
					case "GroupByRowConnectorAppearance":
						this.groupByRowConnectorAppearanceHolder = entry.Value;
						break;
					case "ValueBasedAppearance":
						this.valueBasedAppearance = entry.Value;
						break;
					case "AllowGroupBy":
						this.allowGroupBy = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowGroupBy );
						break;
					case "AllowRowFiltering":
						this.allowRowFiltering = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowRowFiltering );
						break;
					case "AllowRowSummaries":
						this.allowRowSummaries = (AllowRowSummaries)Utils.DeserializeProperty( entry, typeof( AllowRowSummaries ), this.allowRowSummaries );
						break;
					case "AutoCompleteMode":
						this.autoCompleteMode = (System.Windows.Forms.AutoCompleteMode)Utils.DeserializeProperty( entry, typeof( System.Windows.Forms.AutoCompleteMode ), this.autoCompleteMode );
						break;
					case "AutoEditMode":
						this.autoEditMode = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.autoEditMode );
						break;
					case "AutoSizeEdit":
						this.autoSizeEdit = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.autoSizeEdit );
						break;
					case "AutoSizeMode":
						this.autoSizeMode = (ColumnAutoSizeMode)Utils.DeserializeProperty( entry, typeof( ColumnAutoSizeMode ), this.autoSizeMode );
						break;
					case "AutoSuggestFilterMode":
						this.autoSuggestFilterMode = (AutoSuggestFilterMode)Utils.DeserializeProperty( entry, typeof( AutoSuggestFilterMode ), this.autoSuggestFilterMode );
						break;
					case "ButtonDisplayStyle":
						this.buttonDisplayStyle = (ButtonDisplayStyle)Utils.DeserializeProperty( entry, typeof( ButtonDisplayStyle ), this.buttonDisplayStyle );
						break;
					case "CellClickAction":
						this.cellClickAction = (CellClickAction)Utils.DeserializeProperty( entry, typeof( CellClickAction ), this.cellClickAction );
						break;
					case "CellDisplayStyle":
						this.cellDisplayStyle = (CellDisplayStyle)Utils.DeserializeProperty( entry, typeof( CellDisplayStyle ), this.cellDisplayStyle );
						break;
					case "CellMultiLine":
						this.cellMultiLine = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.cellMultiLine );
						break;
					case "CharacterCasing":
						this.characterCasing = (CharacterCasing)Utils.DeserializeProperty( entry, typeof( CharacterCasing ), this.characterCasing );
						break;
					case "ColSpan":
						this.colSpan = (int)Utils.DeserializeProperty( entry, typeof( int ), this.colSpan );
						break;
					case "ColumnChooserCaption":
						this.columnChooserCaption = (string)Utils.DeserializeProperty( entry, typeof( string ), this.columnChooserCaption );
						break;
					case "CustomFilterDialogCaption":
						this.customFilterDialogCaption = (string)Utils.DeserializeProperty( entry, typeof( string ), this.customFilterDialogCaption );
						break;
					case "DefaultCellValue":
						// Stored in defaultAddRowCellValue, the field behind the DefaultCellValue
						// property.
						this.defaultAddRowCellValue = Utils.DeserializeObjectProperty( entry );
						break;
					case "ExcludeFromColumnChooser":
						this.excludeFromColumnChooser = (ExcludeFromColumnChooser)Utils.DeserializeProperty( entry, typeof( ExcludeFromColumnChooser ), this.excludeFromColumnChooser );
						break;
					case "FilterClearButtonVisible":
						this.filterClearButtonVisible = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.filterClearButtonVisible );
						break;
					case "FilterComparisonStyle":
						this.filterComparisonStyle = (FilterComparisonStyle)Utils.DeserializeProperty( entry, typeof( FilterComparisonStyle ), this.filterComparisonStyle );
						break;
					case "FilterComparisonType":
						this.filterComparisonType = (FilterComparisonType)Utils.DeserializeProperty( entry, typeof( FilterComparisonType ), this.filterComparisonType );
						break;
					case "FilterEvaluationTrigger":
						this.filterEvaluationTrigger = (FilterEvaluationTrigger)Utils.DeserializeProperty( entry, typeof( FilterEvaluationTrigger ), this.filterEvaluationTrigger );
						break;
					case "FilterOperandDropDownItems":
						this.filterOperandDropDownItems = (FilterOperandDropDownItems)Utils.DeserializeProperty( entry, typeof( FilterOperandDropDownItems ), this.filterOperandDropDownItems );
						break;
					case "FilterOperandStyle":
						this.filterOperandStyle = (FilterOperandStyle)Utils.DeserializeProperty( entry, typeof( FilterOperandStyle ), this.filterOperandStyle );
						break;
					case "FilterOperatorDefaultValue":
						this.filterOperatorDefaultValue = (FilterOperatorDefaultValue)Utils.DeserializeProperty( entry, typeof( FilterOperatorDefaultValue ), this.filterOperatorDefaultValue );
						break;
					case "FilterOperatorDropDownItems":
						this.filterOperatorDropDownItems = (FilterOperatorDropDownItems)Utils.DeserializeProperty( entry, typeof( FilterOperatorDropDownItems ), this.filterOperatorDropDownItems );
						break;
					case "FilterOperatorLocation":
						this.filterOperatorLocation = (FilterOperatorLocation)Utils.DeserializeProperty( entry, typeof( FilterOperatorLocation ), this.filterOperatorLocation );
						break;
					case "Formula":
						this.formula = (string)Utils.DeserializeProperty( entry, typeof( string ), this.formula );
						break;
					case "FormulaErrorValue":
						this.formulaErrorValue = Utils.DeserializeObjectProperty( entry );
						break;
					case "GroupByMode":
						this.groupByMode = (GroupByMode)Utils.DeserializeProperty( entry, typeof( GroupByMode ), this.groupByMode );
						break;
					case "HiddenWhenGroupByOverride":
						this.hiddenWhenGroupByOverride = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.hiddenWhenGroupByOverride );
						break;
					case "HiddenWhenParentGroupCollapsed":
						this.hiddenWhenParentGroupCollapsed = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.hiddenWhenParentGroupCollapsed );
						break;
					case "IgnoreMultiCellOperation":
						this.ignoreMultiCellOperation = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.ignoreMultiCellOperation );
						break;
					case "ImeMode":
						this.imeMode = (ImeMode)Utils.DeserializeProperty( entry, typeof( ImeMode ), this.imeMode );
						break;
					case "InitialSortDirection":
						this.initialSortDirection = (SortDirection)Utils.DeserializeProperty( entry, typeof( SortDirection ), this.initialSortDirection );
						break;
					case "InvalidValueBehavior":
						this.invalidValueBehavior = (InvalidValueBehavior)Utils.DeserializeProperty( entry, typeof( InvalidValueBehavior ), this.invalidValueBehavior );
						break;
					case "LockedWidth":
						this.lockedWidth = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.lockedWidth );
						break;
					case "MaskClipMode":
						this.maskClipMode = (MaskMode)Utils.DeserializeProperty( entry, typeof( MaskMode ), this.maskClipMode );
						break;
					case "MaskDataMode":
						this.maskDataMode = (MaskMode)Utils.DeserializeProperty( entry, typeof( MaskMode ), this.maskDataMode );
						break;
					case "MaskDisplayMode":
						this.maskDisplayMode = (MaskMode)Utils.DeserializeProperty( entry, typeof( MaskMode ), this.maskDisplayMode );
						break;
					case "MaskInput":
						this.maskInput = (string)Utils.DeserializeProperty( entry, typeof( string ), this.maskInput );
						break;
					case "MaxLength":
						this.maxLength = (int)Utils.DeserializeProperty( entry, typeof( int ), this.maxLength );
						break;
					case "MaxValue":
						this.maxValue = Utils.DeserializeObjectProperty( entry );
						break;
					case "MaxValueExclusive":
						this.maxValueExclusive = Utils.DeserializeObjectProperty( entry );
						break;
					case "MaxWidth":
						this.maxWidth = (int)Utils.DeserializeProperty( entry, typeof( int ), this.maxWidth );
						break;
					case "MergedCellContentArea":
						this.mergedCellContentArea = (MergedCellContentArea)Utils.DeserializeProperty( entry, typeof( MergedCellContentArea ), this.mergedCellContentArea );
						break;
					case "MergedCellEvaluationType":
						this.mergedCellEvaluationType = (MergedCellEvaluationType)Utils.DeserializeProperty( entry, typeof( MergedCellEvaluationType ), this.mergedCellEvaluationType );
						break;
					case "MergedCellStyle":
						this.mergedCellStyle = (MergedCellStyle)Utils.DeserializeProperty( entry, typeof( MergedCellStyle ), this.mergedCellStyle );
						break;
					case "MinLength":
						this.minLength = (int)Utils.DeserializeProperty( entry, typeof( int ), this.minLength );
						break;
					case "MinValue":
						this.minValue = Utils.DeserializeObjectProperty( entry );
						break;
					case "MinValueExclusive":
						this.minValueExclusive = Utils.DeserializeObjectProperty( entry );
						break;
					case "MinWidth":
						this.minWidth = (int)Utils.DeserializeProperty( entry, typeof( int ), this.minWidth );
						break;
					case "NullText":
						this.nullText = (string)Utils.DeserializeProperty( entry, typeof( string ), this.nullText );
						break;
					case "Nullable":
						this.nullable = (Nullable)Utils.DeserializeProperty( entry, typeof( Nullable ), this.nullable );
						break;
					case "PadChar":
						this.padChar = (char)Utils.DeserializeProperty( entry, typeof( char ), this.padChar );
						break;
					case "PromptChar":
						this.promptChar = (char)Utils.DeserializeProperty( entry, typeof( char ), this.promptChar );
						break;
					case "ProportionalResize":
						this.proportionalResize = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.proportionalResize );
						break;
					case "RegexPattern":
						this.regexPattern = (string)Utils.DeserializeProperty( entry, typeof( string ), this.regexPattern );
						break;
					case "ReserveSortIndicatorSpaceWhenAutoSizing":
						this.reserveSortIndicatorSpaceWhenAutoSizing = (ReserveSortIndicatorSpaceWhenAutoSizing)Utils.DeserializeProperty( entry, typeof( ReserveSortIndicatorSpaceWhenAutoSizing ), this.reserveSortIndicatorSpaceWhenAutoSizing );
						break;
					case "ShowCalculatingText":
						this.showCalculatingText = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.showCalculatingText );
						break;
					case "ShowInkButton":
						this.showInkButton = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.showInkButton );
						break;
					case "SortComparisonType":
						this.sortComparisonType = (SortComparisonType)Utils.DeserializeProperty( entry, typeof( SortComparisonType ), this.sortComparisonType );
						break;
					case "Style":
						this.style = (ColumnStyle)Utils.DeserializeProperty( entry, typeof( ColumnStyle ), this.style );
						break;
					case "SupportDataErrorInfo":
						this.supportDataErrorInfo = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.supportDataErrorInfo );
						break;
					case "TabIndex":
						this.tabIndex = (int)Utils.DeserializeProperty( entry, typeof( int ), this.tabIndex );
						break;
					case "TabStop":
						this.tabStop = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.tabStop );
						break;
					case "TipStyleCell":
						this.tipStyleCell = (TipStyle)Utils.DeserializeProperty( entry, typeof( TipStyle ), this.tipStyleCell );
						break;
					case "UseEditorMaskSettings":
						this.useEditorMaskSettings = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.useEditorMaskSettings );
						break;
					case "VertScrollBar":
						this.vertScrollBar = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.vertScrollBar );
						break;
				}
			}
		}

		#endregion // Constructors

		#region Object model

		/// <summary>The band the column belongs to.</summary>
		public UltraGridBand Band
		{
			get { return this.band; }
		}

		/// <summary>The layout of the column's band.</summary>
		public UltraGridLayout Layout
		{
			get { return null == this.band ? null : this.band.Layout; }
		}

		/// <summary>
		/// Null when the column has no band, layout or grid; IsInDesigner and
		/// IFormulaProvider.Participant build on it.
		/// </summary>
		internal UltraGridBase GetGrid( )
		{
			UltraGridLayout layout = this.Layout;
			return null == layout ? null : layout.Grid;
		}

		internal bool IsInDesigner
		{
			get
			{
				UltraGridBase grid = this.GetGrid( );
				return null != grid && grid.DesignMode;
			}
		}

		/// <summary>The type of the column's values.</summary>
		public Type DataType
		{
			get { return this.dataType; }
			// Bound columns take their type from the descriptor, so setting it throws, and null is
			// stored as string. The default editor is dropped so that it is rebuilt for the new
			// type.
			set
			{
				if ( this.IsBound )
					throw new NotSupportedException( Shared.SR.GetString( "LE_UltraGridColumn_BoundDataType" ) );

				if ( this.dataType != value )
				{
					this.dataType = value ?? typeof( string );
					this.DirtyDefaultEditor( );
					this.NotifyPropChange( PropertyIds.DataType );
				}
			}
		}

		protected bool ShouldSerializeDataType()
		{
			// Saved only for unbound columns whose type is not string.
			return ! this.IsBound && typeof( string ) != this.dataType;
		}

		protected bool ShouldSerializeLevel()
		{
			return 0 != this.level;
		}

		/// <summary>
		/// Sets the level without the range check in Level; notify lets callers change levels
		/// without raising a change.
		/// </summary>
		internal void InternalSetLevel( int level, bool notify )
		{
			this.level = level;

			if ( notify )
				this.NotifyPropChange( PropertyIds.Level );
		}

		internal int UnboundRelativePosition
		{
			get { return this.unboundRelativePosition; }
		}

		internal void SetGroup( UltraGridGroup group, int visiblePosition, int level )
		{
			this.group = group;
			this.level = level;
			this.NotifyPropChange( PropertyIds.Group );
		}

		/// <summary>
		/// Clamps to MaxWidth and then MinWidth when honorMinMax is set, records the value as the
		/// synchronized width when asked, and stores it only if it differs. synchronizedWidth is
		/// written before the equality check, so a synchronize call with an unchanged width still
		/// updates it. Example: max 200, min 50 and value 300 give 200; min 250 with max 200 gives
		/// 250.
		/// </summary>
		internal void SetWidth( int value, bool synchronize, bool notify, bool dirtyRowLayout, bool honorMinMax, bool bumpVersion )
		{
			if ( honorMinMax )
			{
				if ( this.maxWidth > 0 && value > this.maxWidth )
					value = this.maxWidth;

				if ( this.minWidth > 0 && value < this.minWidth )
					value = this.minWidth;
			}

			if ( synchronize )
				this.synchronizedWidth = value;

			if ( this.width == value )
				return;

			this.width = value;

			if ( dirtyRowLayout && null != this.band && this.band.UseRowLayoutResolved )
				this.band.DirtyRowLayoutCachedInfo( );

			if ( notify )
				this.NotifyPropChange( PropertyIds.Width );
		}

		/// <summary>
		/// The raw MaxWidth field. 0 means no maximum, which callers test with maxWidth &gt; 0.
		/// </summary>
		internal int MaxWidthActual
		{
			get { return this.maxWidth; }
		}

		internal void DirtyHasColSpan( )
		{
		}

		/// <summary>
		/// Empties both size caches, so the next CellSizeDefault or CardLabelSize read measures
		/// again.
		/// </summary>
		internal void ClearFontCache( )
		{
			this.cachedCellSizeDefault = Size.Empty;
			this.cachedCardLabelSize = Size.Empty;
		}

		/// <summary>
		/// The cheap checks come first, so an unsorted column or a band without sorted columns
		/// never reaches SortedColumns.
		/// </summary>
		internal bool IsGroupByColumn
		{
			get
			{
				return null != this.band && SortIndicator.None != this.sortIndicator
					&& this.band.HasSortedColumns && this.band.SortedColumns.IsGroupByColumn( this );
			}
		}

		/// <summary>
		/// The column's own True or False decides. Default leaves it to the band's override, which
		/// hides unless it resolves False. With no band, the column counts as hidden when grouped.
		/// </summary>
		internal bool HiddenWhenGroupByResolved
		{
			get
			{
				if ( DefaultableBoolean.Default != this.hiddenWhenGroupBy )
					return DefaultableBoolean.True == this.hiddenWhenGroupBy;

				return null == this.band || DefaultableBoolean.False != this.band.Override.HiddenWhenGroupByResolved( this.band );
			}
		}

		/// <summary>True where the column or its header is hidden, or its band is.</summary>
		public bool HiddenResolved
		{
			// Reads the header field rather than Header, so resolving never creates a header.
			get { return this.Hidden || ( null != this.header && this.header.Hidden ) || ( null != this.band && this.band.HiddenResolved ); }
		}

		internal void ClickGroupByButton( )
		{
			this.band.SortedColumns.Add( this, SortIndicator.Ascending == this.sortIndicator, true );
		}

		/// <summary>True once the column has left its band.</summary>
		internal bool Disposed
		{
			// A column removed from its band's collection, or never given a band, counts as
			// disposed.
			get { return null == this.band || ! this.band.Columns.Contains( this ); }
		}

		/// <summary>True while the column is in its band.</summary>
		internal bool IsStillValid
		{
			get { return ! this.Disposed; }
		}

		internal bool FirstItem
		{
			get { return this.Header.FirstItem; }
		}

		/// <summary>True for the band's last column that shows.</summary>
		internal bool LastItem
		{
			// Scans from the end for the first column that shows, so "last" follows the collection
			// order, not the header display order.
			get
			{
				ColumnsCollection columns = this.band.Columns;

				for ( int i = columns.Count - 1; i >= 0; i-- )
				{
					if ( ! columns[i].HiddenResolved )
						return columns[i] == this;
				}

				return false;
			}
		}

		/// <summary>True for the first column that shows on the column's level.</summary>
		internal bool FirstItemInLevel
		{
			// Walks the collection in order and stops at the first shown column whose level
			// matches.
			get
			{
				foreach ( UltraGridColumn column in this.band.Columns )
				{
					if ( ! column.HiddenResolved && column.level == this.level )
						return column == this;
				}

				return false;
			}
		}

		internal int GetDisplayLevel( )
		{
			return this.level;
		}

		/// <summary>True where a click on the header sorts by the column.</summary>
		internal bool IsSortable
		{
			// Chaptered columns, columns with no band and columns whose indicator is Disabled
			// never sort. Otherwise the override's HeaderClickAction must be SortSingle or
			// SortMulti.
			get
			{
				if ( this.IsChaptered || null == this.band || SortIndicator.Disabled == this.sortIndicator )
					return false;

				HeaderClickAction action = this.band.Override.HeaderClickActionResolved( this.band );
				return HeaderClickAction.SortSingle == action || HeaderClickAction.SortMulti == action;
			}
		}

		/// <summary>The width of the button that fixes the header in place.</summary>
		internal int FixedHeaderIndicatorWidth
		{
			// Same width as the sort indicator; WidthOfHeaderAdornments adds it when fixed headers
			// show an indicator.
			get { return SortIndicatorUIElement.SORTIND_WIDTH; }
		}

		/// <summary>True when the header shows its check box beside the caption.</summary>
		internal bool ContainsVisibleHeaderCheckBoxOnLeftOrRight
		{
			get { return this.HeaderCheckBoxVisible && ( HeaderCheckBoxAlignment.Left == this.HeaderCheckBoxAlignmentResolved || HeaderCheckBoxAlignment.Right == this.HeaderCheckBoxAlignmentResolved ); }
		}

		/// <summary>True when the header of a bool column, whose cells show check boxes, shows its check box.</summary>
		internal bool HeaderCheckBoxVisible
		{
			// Needs both an Always visibility, after Default is resolved through the override, and
			// a bool data type; a column of any other type shows no header check box.
			get { return HeaderCheckBoxVisibility.Always == this.HeaderCheckBoxVisibilityResolved && typeof( bool ) == this.DataType; }
		}

		private HeaderCheckBoxAlignment headerCheckBoxAlignment;

		/// <summary>Where the header shows its check box; Default takes the override's.</summary>
		public HeaderCheckBoxAlignment HeaderCheckBoxAlignment
		{
			get { return this.headerCheckBoxAlignment; }
			set
			{
				if ( this.headerCheckBoxAlignment != value )
				{
					this.headerCheckBoxAlignment = value;
					this.NotifyPropChange( PropertyIds.HeaderCheckBoxAlignment );
				}
			}
		}

		internal HeaderCheckBoxAlignment HeaderCheckBoxAlignmentResolved
		{
			get { return HeaderCheckBoxAlignment.Default != this.headerCheckBoxAlignment ? this.headerCheckBoxAlignment : this.band.Override.HeaderCheckBoxAlignmentResolved( this.band ); }
		}

		private HeaderCheckBoxSynchronization headerCheckBoxSynchronization;

		/// <summary>Which rows the header's check box checks; Default takes the override's.</summary>
		public HeaderCheckBoxSynchronization HeaderCheckBoxSynchronization
		{
			get { return this.headerCheckBoxSynchronization; }
			set
			{
				if ( this.headerCheckBoxSynchronization != value )
				{
					this.headerCheckBoxSynchronization = value;
					this.NotifyPropChange( PropertyIds.HeaderCheckBoxSynchronization );
				}
			}
		}

		internal HeaderCheckBoxSynchronization HeaderCheckBoxSynchronizationResolved
		{
			get { return HeaderCheckBoxSynchronization.Default != this.headerCheckBoxSynchronization ? this.headerCheckBoxSynchronization : this.band.Override.HeaderCheckBoxSynchronizationResolved( this.band ); }
		}

		private HeaderCheckBoxVisibility headerCheckBoxVisibility;

		/// <summary>Whether the header shows a check box that checks or unchecks the column's cells; Default takes the override's.</summary>
		public HeaderCheckBoxVisibility HeaderCheckBoxVisibility
		{
			get { return this.headerCheckBoxVisibility; }
			set
			{
				if ( this.headerCheckBoxVisibility != value )
				{
					this.headerCheckBoxVisibility = value;
					this.NotifyPropChange( PropertyIds.HeaderCheckBoxVisibility );
				}
			}
		}

		internal HeaderCheckBoxVisibility HeaderCheckBoxVisibilityResolved
		{
			get { return HeaderCheckBoxVisibility.Default != this.headerCheckBoxVisibility ? this.headerCheckBoxVisibility : this.band.Override.HeaderCheckBoxVisibilityResolved( this.band ); }
		}

		internal FilterOperatorLocation FilterOperatorLocationResolved
		{
			// Default resolves straight to WithOperand without asking the override.
			get { return FilterOperatorLocation.Default != this.filterOperatorLocation ? this.filterOperatorLocation : FilterOperatorLocation.WithOperand; }
		}

		/// <summary>The operator a value typed into the filter row filters with: the column's, else the band's or layout's override's, else Equals.</summary>
		internal FilterOperatorDefaultValue FilterOperatorDefaultValueResolved
		{
			get { return FilterOperatorDefaultValue.Default != this.filterOperatorDefaultValue ? this.filterOperatorDefaultValue : this.band.Override.FilterOperatorDefaultValueResolved( this.band ); }
		}

		internal bool FilterClearButtonVisibleResolved
		{
			// Only an explicit False hides the button; Default and True show it.
			get { return DefaultableBoolean.False != this.filterClearButtonVisible; }
		}

		internal ReserveSortIndicatorSpaceWhenAutoSizing ReserveSortIndicatorSpaceWhenAutoSizingResolved
		{
			get
			{
				// Default resolves to OnlyWhenAutoSorting.
				return ReserveSortIndicatorSpaceWhenAutoSizing.Default != this.reserveSortIndicatorSpaceWhenAutoSizing
					? this.reserveSortIndicatorSpaceWhenAutoSizing : ReserveSortIndicatorSpaceWhenAutoSizing.OnlyWhenAutoSorting;
			}
		}

		/// <summary>Masks are kept and saved, not applied while editing, so no parsed mask is cached to clear.</summary>
		internal void ClearCachedParsedMask( )
		{
		}

		#endregion // Object model

		#region Sorting

		/// <summary>The column's sort direction; setting it sorts the band's rows by the column.</summary>
		public SortIndicator SortIndicator
		{
			get { return this.sortIndicator; }
			// Equal values return early. With no band, or for Disabled, the indicator is stored
			// directly; any other value goes to the band's SetSortedColumn.
			set
			{
				if ( this.sortIndicator == value )
					return;

				if ( null == this.band || SortIndicator.Disabled == value )
				{
					this.InternalSetSortIndicator( value );
					return;
				}

				this.band.SetSortedColumn( this, value, false );
			}
		}

		/// <summary>
		/// Stores the value and raises SortIndicator only; the band's sorted columns are not
		/// touched.
		/// </summary>
		internal void InternalSetSortIndicator( SortIndicator value )
		{
			if ( this.sortIndicator == value )
				return;

			this.sortIndicator = value;
			this.NotifyPropChange( PropertyIds.SortIndicator );
		}

		protected bool ShouldSerializeSortIndicator()
		{
			return SortIndicator.None != this.sortIndicator;
		}

		/// <summary>Compares cell values when rows sort by the column; null compares the values themselves.</summary>
		public IComparer SortComparer
		{
			// The comparers and evaluators in this region are plain fields; assigning them raises
			// no property change.
			get { return this.sortComparer; }
			set { this.sortComparer = value; }
		}

		public IComparer GroupByComparer
		{
			get { return this.groupByComparer; }
			set { this.groupByComparer = value; }
		}

		public IComparer RowFilterComparer
		{
			get { return this.rowFilterComparer; }
			set { this.rowFilterComparer = value; }
		}

		public object GroupByEvaluator
		{
			get { return this.groupByEvaluator; }
			set { this.groupByEvaluator = value; }
		}

		public object MergedCellEvaluator
		{
			get { return this.mergedCellEvaluator; }
			set { this.mergedCellEvaluator = value; }
		}

		#endregion // Sorting

		#region Values and editors

		/// <summary>The list whose texts cells show for their values: a ValueList or an UltraDropDown.</summary>
		public IValueList ValueList
		{
			get { return this.valueList; }
			set
			{
				if ( this.valueList != value )
				{
					this.valueList = value;
					this.NotifyPropChange( PropertyIds.ValueList );
				}
			}
		}

		protected bool ShouldSerializeValueList()
		{
			// Saved when any of the three forms of reference is present: a list object, a list id
			// or a control name.
			return null != this.valueList || 0 != this.valueListId || null != this.valueListControlName;
		}

		/// <summary>
		/// The row is not consulted, so every row gets the column's list.
		/// </summary>
		internal IValueList GetValueList( UltraGridRow row )
		{
			return this.valueList;
		}

		/// <summary>The editor cells of the column use; null gives the default text editor.</summary>
		public EmbeddableEditorBase Editor
		{
			get { return this.editor; }
			set
			{
				if ( this.editor != value )
				{
					this.editor = value;
					this.NotifyPropChange( PropertyIds.Editor );
				}
			}
		}

		/// <summary>
		/// Returns the assigned editor, else an EditorWithText created on first use and kept per
		/// column; the row does not change the result.
		/// </summary>
		internal EmbeddableEditorBase GetEditor( UltraGridRow row )
		{
			if ( null != this.editor )
				return this.editor;

			if ( null == this.defaultEditor )
				this.defaultEditor = new EditorWithText( );

			return this.defaultEditor;
		}

		internal void DirtyDefaultEditor( )
		{
			this.defaultEditor = null;
		}

		internal GridEmbeddableEditorOwnerInfoBase EditorOwnerInfo
		{
			get
			{
				// Created on first use and then reused.
				if ( null == this.editorOwnerInfo )
					this.editorOwnerInfo = new GridEmbeddableEditorOwnerInfoBase( this );

				return this.editorOwnerInfo;
			}
		}

		public Control EditorControl
		{
			get { return this.editorControl; }
			set { this.editorControl = value; }
		}

		protected bool ShouldSerializeEditorControl()
		{
			return null != this.editorControl || null != this.editorControlName;
		}

		public Component EditorComponent
		{
			get { return this.editorComponent; }
			set { this.editorComponent = value; }
		}

		public object ValueBasedAppearance
		{
			get { return this.valueBasedAppearance; }
			set { this.valueBasedAppearance = value; }
		}

		protected bool ShouldSerializeValueBasedAppearance()
		{
			return null != this.valueBasedAppearance;
		}

		internal XsdConstraintFlags XsdSuppliedConstraints
		{
			get { return this.xsdSuppliedConstraints; }
		}

		/// <summary>
		/// A null NullText reads as empty, so callers need no null check.
		/// </summary>
		internal string NullTextResolved
		{
			get { return this.nullText ?? string.Empty; }
		}

		/// <summary>
		/// Returns the stored style unresolved; Default stays Default here.
		/// </summary>
		internal CellDisplayStyle GetCellDisplayStyleResolved( UltraGridRow row )
		{
			return this.cellDisplayStyle;
		}

		/// <summary>
		/// Resolves in order: an explicit style, then CheckBox for bool columns, then DropDown when
		/// a value list is set, else Edit. The row is not consulted. Example: a Default-styled int
		/// column with a ValueList resolves to DropDown, which also earns it button room in
		/// CellSizeDefault.
		/// </summary>
		internal ColumnStyle GetStyleResolved( UltraGridRow row )
		{
			if ( ColumnStyle.Default != this.style )
				return this.style;

			if ( typeof( bool ) == this.dataType )
				return ColumnStyle.CheckBox;

			return null != this.valueList ? ColumnStyle.DropDown : ColumnStyle.Edit;
		}

		internal bool IsColumnStyleButton( UltraGridRow row )
		{
			return ColumnStyle.Button == this.GetStyleResolved( row );
		}

		internal bool IsColumnStyleEditButton( UltraGridRow row )
		{
			return ColumnStyle.EditButton == this.GetStyleResolved( row );
		}

		/// <summary>
		/// Only an explicit True makes cells multiline; Default counts as single-line.
		/// </summary>
		internal bool IsCellMultiLine
		{
			get { return DefaultableBoolean.True == this.cellMultiLine; }
		}

		/// <summary>Converts a value to the column's data type; null where it does not convert.</summary>
		internal object ConvertValueToDataType( object value )
		{
			// Null, DBNull and values already of the data type pass through unchanged. A
			// Nullable<T> type converts to T. A blank or whitespace string becomes DBNull. Other
			// strings go through the type's TypeConverter, using FormatInfo as culture when it is
			// a CultureInfo and the current culture otherwise. Everything else goes to
			// Convert.ChangeType, including strings the converter cannot take. A null result
			// therefore means either a null input or a failed conversion.
			if ( null == value || DBNull.Value == value || this.dataType.IsInstanceOfType( value ) )
				return value;

			Type type = System.Nullable.GetUnderlyingType( this.dataType ) ?? this.dataType;

			try
			{
				string text = value as string;

				if ( null != text )
				{
					if ( 0 == text.Trim( ).Length )
						return DBNull.Value;

					// Example: for an int column, "42" converts to 42 through the Int32 converter,
					// while "abc" throws inside and the method returns null.
					TypeConverter converter = TypeDescriptor.GetConverter( type );

					if ( converter.CanConvertFrom( typeof( string ) ) )
						return converter.ConvertFromString( null, this.formatInfo as CultureInfo ?? CultureInfo.CurrentCulture, text );
				}

				// Example: a double 3.7 for an int column becomes 4, since Convert.ChangeType
				// rounds. A FormatInfo that is a NumberFormatInfo is used as provider here, though
				// the string path above does not use it.
				return Convert.ChangeType( value, type, this.formatInfo ?? CultureInfo.CurrentCulture );
			}
			catch ( Exception )
			{
				return null;
			}
		}

		/// <summary>
		/// Only a band whose list is a DataView yields a column, looked up in its table by the
		/// descriptor's name; other lists and unbound columns give null. The result is cached per
		/// descriptor instance and looked up again only when the descriptor changes, which
		/// InitPropertyDescriptor forces by clearing the cache.
		/// </summary>
		internal DataColumn GetDataColumn( )
		{
			if ( this.cachedDataColumn_lastPropDesc != this.propertyDescriptor )
			{
				this.cachedDataColumn_lastPropDesc = this.propertyDescriptor;

				DataView view = null == this.band ? null : this.band.List as DataView;
				DataTable table = null == view ? null : view.Table;
				this.cachedDataColumn = null == table || null == this.propertyDescriptor ? null : table.Columns[this.propertyDescriptor.Name];
			}

			return this.cachedDataColumn;
		}

		#endregion // Values and editors

		#region Formula

		private FormulaHolder formulaHolder;

		/// <summary>
		/// Created on first use. The Key setter calls into it, so renaming a column creates its
		/// holder.
		/// </summary>
		internal FormulaHolder FormulaHolder
		{
			get
			{
				if ( null == this.formulaHolder )
					this.formulaHolder = new FormulaHolder( this );

				return this.formulaHolder;
			}
		}

		internal bool HasActiveFormula
		{
			get { return this.FormulaHolder.HasActiveFormula; }
		}

		/// <summary>Tells the column's calc references that its key changed; they read the key when named, so nothing is kept to bump.</summary>
		internal void BumpCalcReferenceParserInstanceVersion( )
		{
		}

		IUltraCalcReference IFormulaProvider.Reference
		{
			get { return this.FormulaHolder.Reference; }
		}

		/// <summary>
		/// The grid serves as participant only when it implements IUltraCalcParticipant; otherwise
		/// this is null.
		/// </summary>
		IUltraCalcParticipant IFormulaProvider.Participant
		{
			get { return this.GetGrid( ) as IUltraCalcParticipant; }
		}

		IUltraCalcManager IFormulaProvider.CalcManager
		{
			get { return this.FormulaHolder.CalcManager; }
		}

		#endregion // Formula

		#region Row layout

		/// <summary>Where the column sits when its band uses the row layout.</summary>
		public RowLayoutColumnInfo RowLayoutColumnInfo
		{
			// Created on first read, pointed at this column and subscribed, so its changes reach
			// OnSubObjectPropChanged and go out as RowLayoutColumnInfo changes. GroupResolved in
			// GroupLayout, the IGridBagConstraint members and PreferredSize all read it, so they
			// create it too.
			get
			{
				if ( null == this.rowLayoutColumnInfo )
				{
					this.rowLayoutColumnInfo = new RowLayoutColumnInfo( ) { Column = this };
					this.rowLayoutColumnInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.rowLayoutColumnInfo;
			}
		}

		protected bool ShouldSerializeRowLayoutColumnInfo()
		{
			// Info that was never created has nothing to save.
			return null != this.rowLayoutColumnInfo && this.rowLayoutColumnInfo.ShouldSerialize( );
		}

		/// <summary>The column's width by the height its cell was given, such as by a drag, or else the default cell height.</summary>
		Size Infragistics.Win.Layout.ILayoutItem.PreferredSize
		{
			// Example: Width 120 with no preferred cell height and a default cell height of 20
			// gives 120 by 20; a preferred height of 40 gives 120 by 40.
			get { return new Size( this.Width, this.RowLayoutColumnInfo.PreferredCellSize.Height > 0 ? this.RowLayoutColumnInfo.PreferredCellSize.Height : this.CellSizeDefault.Height ); }
		}

		Size Infragistics.Win.Layout.ILayoutItem.MinimumSize
		{
			get { return new Size( this.GetMinWidth( ), 0 ); }
		}

		bool Infragistics.Win.Layout.ILayoutItem.IsVisible
		{
			get { return ! this.HiddenResolved; }
		}

		/// <summary>
		/// These grid-bag members pass the row layout info's values through unchanged.
		/// </summary>
		int Infragistics.Win.Layout.IGridBagConstraint.OriginX { get { return this.RowLayoutColumnInfo.OriginX; } }

		int Infragistics.Win.Layout.IGridBagConstraint.OriginY { get { return this.RowLayoutColumnInfo.OriginY; } }

		int Infragistics.Win.Layout.IGridBagConstraint.SpanX { get { return this.RowLayoutColumnInfo.SpanX; } }

		int Infragistics.Win.Layout.IGridBagConstraint.SpanY { get { return this.RowLayoutColumnInfo.SpanY; } }

		float Infragistics.Win.Layout.IGridBagConstraint.WeightX { get { return this.RowLayoutColumnInfo.WeightX; } }

		float Infragistics.Win.Layout.IGridBagConstraint.WeightY { get { return this.RowLayoutColumnInfo.WeightY; } }

		Infragistics.Win.Layout.ILayoutGroup Infragistics.Win.Layout.ILayoutChildItem.ParentGroup { get { return this.GroupResolved; } }

		#endregion // Row layout

		#region TraverseRowsCallback

		/// <summary>Measures the column's cells during a traversal into width; stops after nRows rows or maxRowsCollections collections (where positive), or at maxWidth.</summary>
		internal class TraverseRowsCallback : IRowCallback, IRowsCollectionCallback
		{
			/// <summary>
			/// Widest text seen so far; the caller reads it when the traversal ends.
			/// </summary>
			internal int width;
			private UltraGridColumn column;
			private Graphics graphics;
			private StringFormat stringFormat;
			private int nRows;
			private int maxWidth;
			private int maxRowsCollections;
			private AutoResizeColumnWidthOptions options;
			private int rowsCount;
			private int rowsCollectionsCount;

			internal TraverseRowsCallback( UltraGridColumn column, Graphics graphics, StringFormat stringFormat,
				int nRows, int maxWidth, int maxRowsCollections, AutoResizeColumnWidthOptions options )
			{
				this.column = column;
				this.graphics = graphics;
				this.stringFormat = stringFormat;
				this.nRows = nRows;
				this.maxWidth = maxWidth;
				this.maxRowsCollections = maxRowsCollections;
				this.options = options;
			}

			/// <summary>
			/// Summary rows are measured only with IncludeSummaryRows and other rows only with
			/// IncludeCells, but every row raises rowsCount. Returning false ends the traversal.
			/// Example: with nRows 3, the third row brings rowsCount to 3 and stops the walk.
			/// </summary>
			public bool ProcessRow( UltraGridRow row )
			{
				if ( row.IsSummaryRow )
				{
					if ( 0 != ( this.options & AutoResizeColumnWidthOptions.IncludeSummaryRows ) )
						this.width = Math.Max( this.width, this.column.CalculateMaxSummaryTextWidth( this.maxWidth, row ) );
				}
				else if ( 0 != ( this.options & AutoResizeColumnWidthOptions.IncludeCells ) )
					this.width = Math.Max( this.width, this.column.CalculateCellTextWidth( row, this.graphics, this.stringFormat, this.maxWidth ) );

				this.rowsCount++;

				return this.width < this.maxWidth && ( this.nRows <= 0 || this.rowsCount < this.nRows );
			}

			/// <summary>
			/// Counts before checking, so maxRowsCollections 2 lets two collections through and
			/// refuses the third; 0 or less sets no limit.
			/// </summary>
			public bool ProcessRowsCollection( RowsCollection rows )
			{
				this.rowsCollectionsCount++;

				return this.maxRowsCollections <= 0 || this.rowsCollectionsCount <= this.maxRowsCollections;
			}
		}

		#endregion // TraverseRowsCallback

		#region Appearance holders

		/// <summary>The look of the column's cells in no particular state: the column's CellAppearance, the override's, its row's (unless context.IsCellOnly), then the layout's.</summary>
		internal void ResolveAppearance( ref AppearanceData appData, ref ResolveAppearanceContext context )
		{
			// One set of unresolved-property flags is passed by reference through each source in
			// turn. Without a band, only the column's own cell appearance is consulted.
			if ( null != this.cellAppearanceHolder && this.cellAppearanceHolder.HasAppearance )
				this.cellAppearanceHolder.RootAppearance.MergeData( ref appData, ref context.UnresolvedProps );

			if ( null == this.band )
				return;

			UltraGridOverride.ResolveAppearance( this.band, PropertyIds.CellAppearance, ref appData, ref context.UnresolvedProps );

			if ( ! context.IsCellOnly && null != context.Row )
				context.Row.ResolveAppearance( ref appData, ref context.UnresolvedProps );

			this.band.Layout.ResolveAppearance( ref appData, ref context.UnresolvedProps, false );
		}

		/// <summary>The look of the column's cells, over the override's CellAppearance.</summary>
		public Appearance CellAppearance
		{
			// Reading creates the holder, so ShouldSerializeCellAppearance returns true from the
			// first read on, even when nothing was set.
			get { return this.CellAppearanceHolder.Appearance; }
			set
			{
				this.CellAppearanceHolder.Appearance = value;
				this.NotifyPropChange( PropertyIds.CellAppearance );
			}
		}

		private AppearanceHolder CellAppearanceHolder
		{
			// Made on first use with a callback that raises CellAppearance together with the
			// appearance's own change info; OnDeserialized relies on this to rewire a loaded
			// holder.
			get { return this.cellAppearanceHolder ?? ( this.cellAppearanceHolder = new AppearanceHolder( ( sender, e ) => this.NotifyPropChange( PropertyIds.CellAppearance, e.ChangeInfo ) ) ); }
		}

		/// <summary>
		/// These holders count as set once they exist; their content is not inspected.
		/// </summary>
		protected bool ShouldSerializeCellAppearance() { return null != this.cellAppearanceHolder; }

		protected bool ShouldSerializeCellButtonAppearance() { return null != this.cellButtonAppearanceHolder; }

		protected bool ShouldSerializeMaskLiteralsAppearance() { return null != this.maskLiteralsAppearanceHolder; }

		protected bool ShouldSerializeFormulaErrorAppearance() { return null != this.formulaErrorAppearanceHolder; }

		protected bool ShouldSerializeMergedCellAppearance() { return null != this.mergedCellAppearanceHolder; }

		protected bool ShouldSerializeFilterCellAppearance() { return null != this.filterCellAppearanceHolder; }

		protected bool ShouldSerializeFilterOperatorAppearance() { return null != this.filterOperatorAppearanceHolder; }

		protected bool ShouldSerializeGroupByRowAppearance() { return null != this.groupByRowAppearanceHolder; }

		protected bool ShouldSerializeGroupByRowConnectorAppearance() { return null != this.groupByRowConnectorAppearanceHolder; }

		#endregion // Appearance holders

		#region Settings
		/// <summary>
		/// These initializers are the defaults the ShouldSerialize methods below compare with, and
		/// the values InitializeFrom restores by way of a fresh column.
		/// </summary>
		private DefaultableBoolean allowGroupBy = DefaultableBoolean.Default;
		private DefaultableBoolean allowRowFiltering = DefaultableBoolean.Default;
		private AllowRowSummaries allowRowSummaries = AllowRowSummaries.Default;
		private System.Windows.Forms.AutoCompleteMode autoCompleteMode = System.Windows.Forms.AutoCompleteMode.None;
		private DefaultableBoolean autoEditMode = DefaultableBoolean.Default;
		private DefaultableBoolean autoSizeEdit = DefaultableBoolean.Default;
		private ColumnAutoSizeMode autoSizeMode = ColumnAutoSizeMode.Default;
		private AutoSuggestFilterMode autoSuggestFilterMode = AutoSuggestFilterMode.Default;
		private ButtonDisplayStyle buttonDisplayStyle = ButtonDisplayStyle.OnMouseEnter;
		private CellClickAction cellClickAction = CellClickAction.Default;
		private CellDisplayStyle cellDisplayStyle = CellDisplayStyle.Default;
		private DefaultableBoolean cellMultiLine = DefaultableBoolean.Default;
		private CharacterCasing characterCasing = CharacterCasing.Normal;
		private int colSpan = 1;
		private string columnChooserCaption = null;
		private string customFilterDialogCaption = null;
		private object defaultAddRowCellValue = null;
		private ExcludeFromColumnChooser excludeFromColumnChooser = ExcludeFromColumnChooser.Default;
		private DefaultableBoolean filterClearButtonVisible = DefaultableBoolean.Default;
		private FilterComparisonStyle filterComparisonStyle = FilterComparisonStyle.Default;
		private FilterComparisonType filterComparisonType = FilterComparisonType.Default;
		private FilterEvaluationTrigger filterEvaluationTrigger = FilterEvaluationTrigger.Default;
		private FilterOperandDropDownItems filterOperandDropDownItems = FilterOperandDropDownItems.Default;
		private FilterOperandStyle filterOperandStyle = FilterOperandStyle.Default;
		private FilterOperatorDefaultValue filterOperatorDefaultValue = FilterOperatorDefaultValue.Default;
		private FilterOperatorDropDownItems filterOperatorDropDownItems = FilterOperatorDropDownItems.Default;
		private FilterOperatorLocation filterOperatorLocation = FilterOperatorLocation.Default;
		private string formula = null;
		private object formulaErrorValue = null;
		private GroupByMode groupByMode = GroupByMode.Default;
		private DefaultableBoolean hiddenWhenGroupByOverride = DefaultableBoolean.Default;
		private DefaultableBoolean hiddenWhenParentGroupCollapsed = DefaultableBoolean.Default;
		private DefaultableBoolean ignoreMultiCellOperation = DefaultableBoolean.Default;
		private ImeMode imeMode = ImeMode.NoControl;
		private SortDirection initialSortDirection = SortDirection.Default;
		private InvalidValueBehavior invalidValueBehavior = InvalidValueBehavior.Default;
		private bool lockedWidth = false;
		private MaskMode maskClipMode = MaskMode.Raw;
		private MaskMode maskDataMode = MaskMode.Raw;
		private MaskMode maskDisplayMode = MaskMode.Raw;
		private string maskInput = null;
		private int maxLength = 0;
		private object maxValue = null;
		private object maxValueExclusive = null;
		private int maxWidth = 0;
		private MergedCellContentArea mergedCellContentArea = MergedCellContentArea.Default;
		private MergedCellEvaluationType mergedCellEvaluationType = MergedCellEvaluationType.Default;
		private MergedCellStyle mergedCellStyle = MergedCellStyle.Default;
		private int minLength = 0;
		private object minValue = null;
		private object minValueExclusive = null;
		private int minWidth = 0;
		private string nullText = null;
		private Nullable nullable = Nullable.Automatic;
		private char padChar = ' ';
		private char promptChar = '_';
		private bool proportionalResize = false;
		private string regexPattern = null;
		private ReserveSortIndicatorSpaceWhenAutoSizing reserveSortIndicatorSpaceWhenAutoSizing = ReserveSortIndicatorSpaceWhenAutoSizing.Default;
		private DefaultableBoolean showCalculatingText = DefaultableBoolean.Default;
		private DefaultableBoolean showInkButton = DefaultableBoolean.Default;
		private SortComparisonType sortComparisonType = SortComparisonType.Default;
		private ColumnStyle style = ColumnStyle.Default;
		private DefaultableBoolean supportDataErrorInfo = DefaultableBoolean.Default;
		private int tabIndex = -1;
		private bool tabStop = true;
		private TipStyle tipStyleCell = TipStyle.Default;
		private bool useEditorMaskSettings = false;
		private bool vertScrollBar = false;

		public DefaultableBoolean AllowGroupBy
		{
			get { return this.allowGroupBy; }
			set
			{
				if ( this.allowGroupBy != value )
				{
					this.allowGroupBy = value;
					this.NotifyPropChange( PropertyIds.AllowGroupBy );
				}
			}
		}

		protected bool ShouldSerializeAllowGroupBy()
		{
			return DefaultableBoolean.Default != this.allowGroupBy;
		}

		public DefaultableBoolean AllowRowFiltering
		{
			get { return this.allowRowFiltering; }
			set
			{
				// Besides the notification, the layout's grid element is dirtied when a layout
				// exists.
				if ( this.allowRowFiltering != value )
				{
					this.allowRowFiltering = value;
					this.NotifyPropChange( PropertyIds.AllowRowFiltering );

					if ( null != this.Layout )
						this.Layout.DirtyGridElement( true );
				}
			}
		}

		protected bool ShouldSerializeAllowRowFiltering()
		{
			return DefaultableBoolean.Default != this.allowRowFiltering;
		}

		public AllowRowSummaries AllowRowSummaries
		{
			get { return this.allowRowSummaries; }
			set
			{
				if ( this.allowRowSummaries != value )
				{
					this.allowRowSummaries = value;
					this.NotifyPropChange( PropertyIds.AllowRowSummaries );
				}
			}
		}

		protected bool ShouldSerializeAllowRowSummaries()
		{
			return AllowRowSummaries.Default != this.allowRowSummaries;
		}

		/// <summary>The column's AllowRowSummaries, else its band's override's, else the layout's; False by default.</summary>
		internal AllowRowSummaries AllowRowSummariesResolved
		{
			get
			{
				if ( AllowRowSummaries.Default != this.allowRowSummaries )
					return this.allowRowSummaries;

				return null == this.band ? AllowRowSummaries.False : this.band.Override.AllowRowSummariesResolved( this.band );
			}
		}

		public System.Windows.Forms.AutoCompleteMode AutoCompleteMode
		{
			get { return this.autoCompleteMode; }
			set
			{
				if ( this.autoCompleteMode != value )
				{
					this.autoCompleteMode = value;
					this.NotifyPropChange( PropertyIds.AutoCompleteMode );
				}
			}
		}

		protected bool ShouldSerializeAutoCompleteMode()
		{
			return System.Windows.Forms.AutoCompleteMode.None != this.autoCompleteMode;
		}

		public DefaultableBoolean AutoEditMode
		{
			get { return this.autoEditMode; }
			set
			{
				if ( this.autoEditMode != value )
				{
					this.autoEditMode = value;
					this.NotifyPropChange( PropertyIds.AutoEditMode );
				}
			}
		}

		protected bool ShouldSerializeAutoEditMode()
		{
			return DefaultableBoolean.Default != this.autoEditMode;
		}

		public DefaultableBoolean AutoSizeEdit
		{
			get { return this.autoSizeEdit; }
			set
			{
				if ( this.autoSizeEdit != value )
				{
					this.autoSizeEdit = value;
					this.NotifyPropChange( PropertyIds.AutoSizeEdit );
				}
			}
		}

		protected bool ShouldSerializeAutoSizeEdit()
		{
			return DefaultableBoolean.Default != this.autoSizeEdit;
		}

		public ColumnAutoSizeMode AutoSizeMode
		{
			get { return this.autoSizeMode; }
			set
			{
				if ( this.autoSizeMode != value )
				{
					this.autoSizeMode = value;
					this.NotifyPropChange( PropertyIds.AutoSizeMode );
				}
			}
		}

		protected bool ShouldSerializeAutoSizeMode()
		{
			return ColumnAutoSizeMode.Default != this.autoSizeMode;
		}

		public AutoSuggestFilterMode AutoSuggestFilterMode
		{
			get { return this.autoSuggestFilterMode; }
			set
			{
				if ( this.autoSuggestFilterMode != value )
				{
					this.autoSuggestFilterMode = value;
					this.NotifyPropChange( PropertyIds.AutoSuggestFilterMode );
				}
			}
		}

		protected bool ShouldSerializeAutoSuggestFilterMode()
		{
			return AutoSuggestFilterMode.Default != this.autoSuggestFilterMode;
		}

		public ButtonDisplayStyle ButtonDisplayStyle
		{
			get { return this.buttonDisplayStyle; }
			set
			{
				if ( this.buttonDisplayStyle != value )
				{
					this.buttonDisplayStyle = value;
					this.NotifyPropChange( PropertyIds.ButtonDisplayStyle );
				}
			}
		}

		protected bool ShouldSerializeButtonDisplayStyle()
		{
			// OnMouseEnter is this setting's default, so it is compared here instead of a Default
			// member.
			return ButtonDisplayStyle.OnMouseEnter != this.buttonDisplayStyle;
		}

		public CellClickAction CellClickAction
		{
			get { return this.cellClickAction; }
			set
			{
				if ( this.cellClickAction != value )
				{
					this.cellClickAction = value;
					this.NotifyPropChange( PropertyIds.CellClickAction );
				}
			}
		}

		protected bool ShouldSerializeCellClickAction()
		{
			return CellClickAction.Default != this.cellClickAction;
		}

		public CellDisplayStyle CellDisplayStyle
		{
			get { return this.cellDisplayStyle; }
			set
			{
				if ( this.cellDisplayStyle != value )
				{
					this.cellDisplayStyle = value;
					this.NotifyPropChange( PropertyIds.CellDisplayStyle );
				}
			}
		}

		protected bool ShouldSerializeCellDisplayStyle()
		{
			return CellDisplayStyle.Default != this.cellDisplayStyle;
		}

		public DefaultableBoolean CellMultiLine
		{
			get { return this.cellMultiLine; }
			set
			{
				if ( this.cellMultiLine != value )
				{
					this.cellMultiLine = value;
					this.NotifyPropChange( PropertyIds.CellMultiLine );
				}
			}
		}

		protected bool ShouldSerializeCellMultiLine()
		{
			return DefaultableBoolean.Default != this.cellMultiLine;
		}

		public CharacterCasing CharacterCasing
		{
			get { return this.characterCasing; }
			set
			{
				if ( this.characterCasing != value )
				{
					this.characterCasing = value;
					this.NotifyPropChange( PropertyIds.CharacterCasing );
				}
			}
		}

		protected bool ShouldSerializeCharacterCasing()
		{
			return CharacterCasing.Normal != this.characterCasing;
		}

		public int ColSpan
		{
			get { return this.colSpan; }
			set
			{
				if ( this.colSpan != value )
				{
					this.colSpan = value;
					this.NotifyPropChange( PropertyIds.ColSpan );
				}
			}
		}

		protected bool ShouldSerializeColSpan()
		{
			// 1 is the default span, so only other spans are saved.
			return 1 != this.colSpan;
		}

		public string ColumnChooserCaption
		{
			get { return this.columnChooserCaption; }
			set
			{
				if ( this.columnChooserCaption != value )
				{
					this.columnChooserCaption = value;
					this.NotifyPropChange( PropertyIds.ColumnChooserCaption );
				}
			}
		}
		/// <summary>The caption the column chooser shows: ColumnChooserCaption, else the header's caption.</summary>
		internal string ColumnChooserCaptionResolved
		{
			get { return null != this.columnChooserCaption ? this.columnChooserCaption : this.Header.Caption; }
		}


		protected bool ShouldSerializeColumnChooserCaption()
		{
			return null != this.columnChooserCaption;
		}

		public string CustomFilterDialogCaption
		{
			get { return this.customFilterDialogCaption; }
			set
			{
				if ( this.customFilterDialogCaption != value )
				{
					this.customFilterDialogCaption = value;
					this.NotifyPropChange( PropertyIds.CustomFilterDialogCaption );
				}
			}
		}

		protected bool ShouldSerializeCustomFilterDialogCaption()
		{
			return null != this.customFilterDialogCaption;
		}

		public object DefaultCellValue
		{
			get { return this.defaultAddRowCellValue; }
			set
			{
				// object.Equals compares boxed values, so an equal value raises nothing, while a
				// value of another type, such as 1L against an int 1, counts as a change.
				if ( !object.Equals( this.defaultAddRowCellValue, value ) )
				{
					this.defaultAddRowCellValue = value;
					this.NotifyPropChange( PropertyIds.DefaultCellValue );
				}
			}
		}

		protected bool ShouldSerializeDefaultCellValue()
		{
			return null != this.defaultAddRowCellValue;
		}

		public ExcludeFromColumnChooser ExcludeFromColumnChooser
		{
			get { return this.excludeFromColumnChooser; }
			set
			{
				if ( this.excludeFromColumnChooser != value )
				{
					this.excludeFromColumnChooser = value;
					this.NotifyPropChange( PropertyIds.ExcludeFromColumnChooser );
				}
			}
		}

		protected bool ShouldSerializeExcludeFromColumnChooser()
		{
			return ExcludeFromColumnChooser.Default != this.excludeFromColumnChooser;
		}

		public DefaultableBoolean FilterClearButtonVisible
		{
			get { return this.filterClearButtonVisible; }
			set
			{
				if ( this.filterClearButtonVisible != value )
				{
					this.filterClearButtonVisible = value;
					this.NotifyPropChange( PropertyIds.FilterClearButtonVisible );
				}
			}
		}

		protected bool ShouldSerializeFilterClearButtonVisible()
		{
			return DefaultableBoolean.Default != this.filterClearButtonVisible;
		}

		public FilterComparisonStyle FilterComparisonStyle
		{
			get { return this.filterComparisonStyle; }
			set
			{
				if ( this.filterComparisonStyle != value )
				{
					this.filterComparisonStyle = value;
					this.NotifyPropChange( PropertyIds.FilterComparisonStyle );
				}
			}
		}

		protected bool ShouldSerializeFilterComparisonStyle()
		{
			return FilterComparisonStyle.Default != this.filterComparisonStyle;
		}

		public FilterComparisonType FilterComparisonType
		{
			get { return this.filterComparisonType; }
			set
			{
				if ( this.filterComparisonType != value )
				{
					this.filterComparisonType = value;
					this.NotifyPropChange( PropertyIds.FilterComparisonType );
				}
			}
		}

		/// <summary>The column's comparison style; Default compares the display text, then the value.</summary>
		internal FilterComparisonStyle FilterComparisonStyleResolved
		{
			get { return FilterComparisonStyle.Default == this.filterComparisonStyle ? FilterComparisonStyle.ValueOrDisplayText : this.filterComparisonStyle; }
		}

		/// <summary>The column's comparison type; Default is case-insensitive.</summary>
		internal FilterComparisonType FilterComparisonTypeResolved
		{
			get { return FilterComparisonType.Default == this.filterComparisonType ? FilterComparisonType.CaseInsensitive : this.filterComparisonType; }
		}

		protected bool ShouldSerializeFilterComparisonType()
		{
			return FilterComparisonType.Default != this.filterComparisonType;
		}

		public FilterEvaluationTrigger FilterEvaluationTrigger
		{
			get { return this.filterEvaluationTrigger; }
			set
			{
				if ( this.filterEvaluationTrigger != value )
				{
					this.filterEvaluationTrigger = value;
					this.NotifyPropChange( PropertyIds.FilterEvaluationTrigger );
				}
			}
		}

		protected bool ShouldSerializeFilterEvaluationTrigger()
		{
			return FilterEvaluationTrigger.Default != this.filterEvaluationTrigger;
		}

		public FilterOperandDropDownItems FilterOperandDropDownItems
		{
			get { return this.filterOperandDropDownItems; }
			set
			{
				if ( this.filterOperandDropDownItems != value )
				{
					this.filterOperandDropDownItems = value;
					this.NotifyPropChange( PropertyIds.FilterOperandDropDownItems );
				}
			}
		}

		protected bool ShouldSerializeFilterOperandDropDownItems()
		{
			return FilterOperandDropDownItems.Default != this.filterOperandDropDownItems;
		}

		public FilterOperandStyle FilterOperandStyle
		{
			get { return this.filterOperandStyle; }
			set
			{
				if ( this.filterOperandStyle != value )
				{
					this.filterOperandStyle = value;
					this.NotifyPropChange( PropertyIds.FilterOperandStyle );
				}
			}
		}

		protected bool ShouldSerializeFilterOperandStyle()
		{
			return FilterOperandStyle.Default != this.filterOperandStyle;
		}

		public FilterOperatorDefaultValue FilterOperatorDefaultValue
		{
			get { return this.filterOperatorDefaultValue; }
			set
			{
				if ( this.filterOperatorDefaultValue != value )
				{
					this.filterOperatorDefaultValue = value;
					this.NotifyPropChange( PropertyIds.FilterOperatorDefaultValue );
				}
			}
		}

		protected bool ShouldSerializeFilterOperatorDefaultValue()
		{
			return FilterOperatorDefaultValue.Default != this.filterOperatorDefaultValue;
		}

		public FilterOperatorDropDownItems FilterOperatorDropDownItems
		{
			get { return this.filterOperatorDropDownItems; }
			set
			{
				if ( this.filterOperatorDropDownItems != value )
				{
					this.filterOperatorDropDownItems = value;
					this.NotifyPropChange( PropertyIds.FilterOperatorDropDownItems );
				}
			}
		}

		protected bool ShouldSerializeFilterOperatorDropDownItems()
		{
			return FilterOperatorDropDownItems.Default != this.filterOperatorDropDownItems;
		}

		public FilterOperatorLocation FilterOperatorLocation
		{
			get { return this.filterOperatorLocation; }
			set
			{
				if ( this.filterOperatorLocation != value )
				{
					this.filterOperatorLocation = value;
					this.NotifyPropChange( PropertyIds.FilterOperatorLocation );
				}
			}
		}

		protected bool ShouldSerializeFilterOperatorLocation()
		{
			return FilterOperatorLocation.Default != this.filterOperatorLocation;
		}

		public string Formula
		{
			get { return this.formula; }
			set
			{
				if ( this.formula != value )
				{
					this.formula = value;
					// Compiles through the FormulaHolder on every change, including a change to
					// null, before the change is raised.
					this.FormulaHolder.CompileFormula( );
					this.NotifyPropChange( PropertyIds.Formula );
				}
			}
		}

		protected bool ShouldSerializeFormula()
		{
			return null != this.formula;
		}

		public object FormulaErrorValue
		{
			get { return this.formulaErrorValue; }
			set
			{
				if ( !object.Equals( this.formulaErrorValue, value ) )
				{
					this.formulaErrorValue = value;
					this.NotifyPropChange( PropertyIds.FormulaErrorValue );
				}
			}
		}

		protected bool ShouldSerializeFormulaErrorValue()
		{
			return null != this.formulaErrorValue;
		}

		public GroupByMode GroupByMode
		{
			get { return this.groupByMode; }
			set
			{
				if ( this.groupByMode != value )
				{
					this.groupByMode = value;
					this.NotifyPropChange( PropertyIds.GroupByMode );
				}
			}
		}

		protected bool ShouldSerializeGroupByMode()
		{
			return GroupByMode.Default != this.groupByMode;
		}

		public DefaultableBoolean HiddenWhenGroupByOverride
		{
			get { return this.hiddenWhenGroupByOverride; }
			set
			{
				if ( this.hiddenWhenGroupByOverride != value )
				{
					this.hiddenWhenGroupByOverride = value;
					this.NotifyPropChange( PropertyIds.HiddenWhenGroupByOverride );
				}
			}
		}

		protected bool ShouldSerializeHiddenWhenGroupByOverride()
		{
			return DefaultableBoolean.Default != this.hiddenWhenGroupByOverride;
		}

		public DefaultableBoolean HiddenWhenParentGroupCollapsed
		{
			get { return this.hiddenWhenParentGroupCollapsed; }
			set
			{
				if ( this.hiddenWhenParentGroupCollapsed != value )
				{
					this.hiddenWhenParentGroupCollapsed = value;
					this.NotifyPropChange( PropertyIds.HiddenWhenParentGroupCollapsed );
				}
			}
		}

		protected bool ShouldSerializeHiddenWhenParentGroupCollapsed()
		{
			return DefaultableBoolean.Default != this.hiddenWhenParentGroupCollapsed;
		}

		public DefaultableBoolean IgnoreMultiCellOperation
		{
			get { return this.ignoreMultiCellOperation; }
			set
			{
				if ( this.ignoreMultiCellOperation != value )
				{
					this.ignoreMultiCellOperation = value;
					this.NotifyPropChange( PropertyIds.IgnoreMultiCellOperation );
				}
			}
		}

		protected bool ShouldSerializeIgnoreMultiCellOperation()
		{
			return DefaultableBoolean.Default != this.ignoreMultiCellOperation;
		}

		public ImeMode ImeMode
		{
			get { return this.imeMode; }
			set
			{
				if ( this.imeMode != value )
				{
					this.imeMode = value;
					this.NotifyPropChange( PropertyIds.ImeMode );
				}
			}
		}

		protected bool ShouldSerializeImeMode()
		{
			return ImeMode.NoControl != this.imeMode;
		}

		public SortDirection InitialSortDirection
		{
			get { return this.initialSortDirection; }
			set
			{
				if ( this.initialSortDirection != value )
				{
					this.initialSortDirection = value;
					this.NotifyPropChange( PropertyIds.InitialSortDirection );
				}
			}
		}

		protected bool ShouldSerializeInitialSortDirection()
		{
			return SortDirection.Default != this.initialSortDirection;
		}

		public InvalidValueBehavior InvalidValueBehavior
		{
			get { return this.invalidValueBehavior; }
			set
			{
				if ( this.invalidValueBehavior != value )
				{
					this.invalidValueBehavior = value;
					this.NotifyPropChange( PropertyIds.InvalidValueBehavior );
				}
			}
		}

		protected bool ShouldSerializeInvalidValueBehavior()
		{
			return InvalidValueBehavior.Default != this.invalidValueBehavior;
		}

		public bool LockedWidth
		{
			get { return this.lockedWidth; }
			set
			{
				if ( this.lockedWidth != value )
				{
					this.lockedWidth = value;
					this.NotifyPropChange( PropertyIds.LockedWidth );
				}
			}
		}

		protected bool ShouldSerializeLockedWidth()
		{
			return false != this.lockedWidth;
		}

		public MaskMode MaskClipMode
		{
			get { return this.maskClipMode; }
			set
			{
				if ( this.maskClipMode != value )
				{
					this.maskClipMode = value;
					this.NotifyPropChange( PropertyIds.MaskClipMode );
				}
			}
		}

		protected bool ShouldSerializeMaskClipMode()
		{
			return MaskMode.Raw != this.maskClipMode;
		}

		public MaskMode MaskDataMode
		{
			get { return this.maskDataMode; }
			set
			{
				if ( this.maskDataMode != value )
				{
					this.maskDataMode = value;
					this.NotifyPropChange( PropertyIds.MaskDataMode );
				}
			}
		}

		protected bool ShouldSerializeMaskDataMode()
		{
			return MaskMode.Raw != this.maskDataMode;
		}

		public MaskMode MaskDisplayMode
		{
			get { return this.maskDisplayMode; }
			set
			{
				if ( this.maskDisplayMode != value )
				{
					this.maskDisplayMode = value;
					this.NotifyPropChange( PropertyIds.MaskDisplayMode );
				}
			}
		}

		protected bool ShouldSerializeMaskDisplayMode()
		{
			return MaskMode.Raw != this.maskDisplayMode;
		}

		public string MaskInput
		{
			get { return this.maskInput; }
			set
			{
				if ( this.maskInput != value )
				{
					this.maskInput = value;
					this.NotifyPropChange( PropertyIds.MaskInput );
				}
			}
		}

		protected bool ShouldSerializeMaskInput()
		{
			return null != this.maskInput;
		}

		public int MaxLength
		{
			get { return this.maxLength; }
			set
			{
				if ( this.maxLength != value )
				{
					this.maxLength = value;
					this.NotifyPropChange( PropertyIds.MaxLength );
				}
			}
		}

		protected bool ShouldSerializeMaxLength()
		{
			return 0 != this.maxLength;
		}

		public object MaxValue
		{
			get { return this.maxValue; }
			set
			{
				if ( !object.Equals( this.maxValue, value ) )
				{
					this.maxValue = value;
					this.NotifyPropChange( PropertyIds.MaxValue );
				}
			}
		}

		protected bool ShouldSerializeMaxValue()
		{
			return null != this.maxValue;
		}

		public object MaxValueExclusive
		{
			get { return this.maxValueExclusive; }
			set
			{
				if ( !object.Equals( this.maxValueExclusive, value ) )
				{
					this.maxValueExclusive = value;
					this.NotifyPropChange( PropertyIds.MaxValueExclusive );
				}
			}
		}

		protected bool ShouldSerializeMaxValueExclusive()
		{
			return null != this.maxValueExclusive;
		}

		public int MaxWidth
		{
			get { return this.maxWidth; }
			set
			{
				if ( this.maxWidth != value )
				{
					this.maxWidth = value;
					this.NotifyPropChange( PropertyIds.MaxWidth );
				}
			}
		}

		protected bool ShouldSerializeMaxWidth()
		{
			// 0 means no maximum width, matching the maxWidth > 0 tests in the sizing code.
			return 0 != this.maxWidth;
		}

		public MergedCellContentArea MergedCellContentArea
		{
			get { return this.mergedCellContentArea; }
			set
			{
				if ( this.mergedCellContentArea != value )
				{
					this.mergedCellContentArea = value;
					this.NotifyPropChange( PropertyIds.MergedCellContentArea );
				}
			}
		}

		protected bool ShouldSerializeMergedCellContentArea()
		{
			return MergedCellContentArea.Default != this.mergedCellContentArea;
		}

		public MergedCellEvaluationType MergedCellEvaluationType
		{
			get { return this.mergedCellEvaluationType; }
			set
			{
				if ( this.mergedCellEvaluationType != value )
				{
					this.mergedCellEvaluationType = value;

					// Both this setter and MergedCellStyle bump the layout's merged-cell version
					// when the column has a band.
					if ( null != this.band )
						this.band.Layout.BumpMergedCellVersion( );

					this.NotifyPropChange( PropertyIds.MergedCellEvaluationType );
				}
			}
		}

		protected bool ShouldSerializeMergedCellEvaluationType()
		{
			return MergedCellEvaluationType.Default != this.mergedCellEvaluationType;
		}

		public MergedCellStyle MergedCellStyle
		{
			get { return this.mergedCellStyle; }
			set
			{
				if ( this.mergedCellStyle != value )
				{
					this.mergedCellStyle = value;

					if ( null != this.band )
						this.band.Layout.BumpMergedCellVersion( );

					this.NotifyPropChange( PropertyIds.MergedCellStyle );
				}
			}
		}

		protected bool ShouldSerializeMergedCellStyle()
		{
			return MergedCellStyle.Default != this.mergedCellStyle;
		}

		public int MinLength
		{
			get { return this.minLength; }
			set
			{
				if ( this.minLength != value )
				{
					this.minLength = value;
					this.NotifyPropChange( PropertyIds.MinLength );
				}
			}
		}

		protected bool ShouldSerializeMinLength()
		{
			return 0 != this.minLength;
		}

		public object MinValue
		{
			get { return this.minValue; }
			set
			{
				if ( !object.Equals( this.minValue, value ) )
				{
					this.minValue = value;
					this.NotifyPropChange( PropertyIds.MinValue );
				}
			}
		}

		protected bool ShouldSerializeMinValue()
		{
			return null != this.minValue;
		}

		public object MinValueExclusive
		{
			get { return this.minValueExclusive; }
			set
			{
				if ( !object.Equals( this.minValueExclusive, value ) )
				{
					this.minValueExclusive = value;
					this.NotifyPropChange( PropertyIds.MinValueExclusive );
				}
			}
		}

		protected bool ShouldSerializeMinValueExclusive()
		{
			return null != this.minValueExclusive;
		}

		public int MinWidth
		{
			get { return this.minWidth; }
			set
			{
				if ( this.minWidth != value )
				{
					this.minWidth = value;
					this.NotifyPropChange( PropertyIds.MinWidth );
				}
			}
		}

		protected bool ShouldSerializeMinWidth()
		{
			// 0 means no minimum width, matching the minWidth > 0 tests in the sizing code.
			return 0 != this.minWidth;
		}

		public string NullText
		{
			get { return this.nullText; }
			set
			{
				if ( this.nullText != value )
				{
					this.nullText = value;
					this.NotifyPropChange( PropertyIds.NullText );
				}
			}
		}

		protected bool ShouldSerializeNullText()
		{
			return null != this.nullText;
		}

		public Nullable Nullable
		{
			get { return this.nullable; }
			set
			{
				if ( this.nullable != value )
				{
					this.nullable = value;
					this.NotifyPropChange( PropertyIds.Nullable );
				}
			}
		}

		protected bool ShouldSerializeNullable()
		{
			return Nullable.Automatic != this.nullable;
		}

		public char PadChar
		{
			get { return this.padChar; }
			set
			{
				if ( this.padChar != value )
				{
					this.padChar = value;
					this.NotifyPropChange( PropertyIds.PadChar );
				}
			}
		}

		/// <summary>
		/// A space is the default pad character and an underscore the default prompt character, so
		/// only other characters are saved.
		/// </summary>
		protected bool ShouldSerializePadChar()
		{
			return ' ' != this.padChar;
		}

		public char PromptChar
		{
			get { return this.promptChar; }
			set
			{
				if ( this.promptChar != value )
				{
					this.promptChar = value;
					this.NotifyPropChange( PropertyIds.PromptChar );
				}
			}
		}

		protected bool ShouldSerializePromptChar()
		{
			return '_' != this.promptChar;
		}

		public bool ProportionalResize
		{
			get { return this.proportionalResize; }
			set
			{
				if ( this.proportionalResize != value )
				{
					this.proportionalResize = value;
					this.NotifyPropChange( PropertyIds.ProportionalResize );
				}
			}
		}

		protected bool ShouldSerializeProportionalResize()
		{
			return false != this.proportionalResize;
		}

		public string RegexPattern
		{
			get { return this.regexPattern; }
			set
			{
				if ( this.regexPattern != value )
				{
					this.regexPattern = value;
					this.NotifyPropChange( PropertyIds.RegexPattern );
				}
			}
		}

		protected bool ShouldSerializeRegexPattern()
		{
			return null != this.regexPattern;
		}

		public ReserveSortIndicatorSpaceWhenAutoSizing ReserveSortIndicatorSpaceWhenAutoSizing
		{
			get { return this.reserveSortIndicatorSpaceWhenAutoSizing; }
			set
			{
				if ( this.reserveSortIndicatorSpaceWhenAutoSizing != value )
				{
					this.reserveSortIndicatorSpaceWhenAutoSizing = value;
					this.NotifyPropChange( PropertyIds.ReserveSortIndicatorSpaceWhenAutoSizing );
				}
			}
		}

		protected bool ShouldSerializeReserveSortIndicatorSpaceWhenAutoSizing()
		{
			return ReserveSortIndicatorSpaceWhenAutoSizing.Default != this.reserveSortIndicatorSpaceWhenAutoSizing;
		}

		public DefaultableBoolean ShowCalculatingText
		{
			get { return this.showCalculatingText; }
			set
			{
				if ( this.showCalculatingText != value )
				{
					this.showCalculatingText = value;
					this.NotifyPropChange( PropertyIds.ShowCalculatingText );
				}
			}
		}

		protected bool ShouldSerializeShowCalculatingText()
		{
			return DefaultableBoolean.Default != this.showCalculatingText;
		}

		public DefaultableBoolean ShowInkButton
		{
			get { return this.showInkButton; }
			set
			{
				if ( this.showInkButton != value )
				{
					this.showInkButton = value;
					this.NotifyPropChange( PropertyIds.ShowInkButton );
				}
			}
		}

		protected bool ShouldSerializeShowInkButton()
		{
			return DefaultableBoolean.Default != this.showInkButton;
		}

		public SortComparisonType SortComparisonType
		{
			get { return this.sortComparisonType; }
			set
			{
				if ( this.sortComparisonType != value )
				{
					this.sortComparisonType = value;
					this.NotifyPropChange( PropertyIds.SortComparisonType );
				}
			}
		}

		protected bool ShouldSerializeSortComparisonType()
		{
			return SortComparisonType.Default != this.sortComparisonType;
		}

		public ColumnStyle Style
		{
			get { return this.style; }
			set
			{
				if ( this.style != value )
				{
					this.style = value;
					this.NotifyPropChange( PropertyIds.Style );
				}
			}
		}

		protected bool ShouldSerializeStyle()
		{
			return ColumnStyle.Default != this.style;
		}

		public DefaultableBoolean SupportDataErrorInfo
		{
			get { return this.supportDataErrorInfo; }
			set
			{
				if ( this.supportDataErrorInfo != value )
				{
					this.supportDataErrorInfo = value;
					this.NotifyPropChange( PropertyIds.SupportDataErrorInfo );
				}
			}
		}

		protected bool ShouldSerializeSupportDataErrorInfo()
		{
			return DefaultableBoolean.Default != this.supportDataErrorInfo;
		}

		public int TabIndex
		{
			get { return this.tabIndex; }
			set
			{
				if ( this.tabIndex != value )
				{
					this.tabIndex = value;
					this.NotifyPropChange( PropertyIds.TabIndex );
				}
			}
		}

		protected bool ShouldSerializeTabIndex()
		{
			// -1, the default, is not saved.
			return -1 != this.tabIndex;
		}

		public bool TabStop
		{
			get { return this.tabStop; }
			set
			{
				if ( this.tabStop != value )
				{
					this.tabStop = value;
					this.NotifyPropChange( PropertyIds.TabStop );
				}
			}
		}

		protected bool ShouldSerializeTabStop()
		{
			// Saved only when the tab stop is turned off.
			return true != this.tabStop;
		}

		public TipStyle TipStyleCell
		{
			get { return this.tipStyleCell; }
			set
			{
				if ( this.tipStyleCell != value )
				{
					this.tipStyleCell = value;
					this.NotifyPropChange( PropertyIds.TipStyleCell );
				}
			}
		}

		protected bool ShouldSerializeTipStyleCell()
		{
			return TipStyle.Default != this.tipStyleCell;
		}

		public bool UseEditorMaskSettings
		{
			get { return this.useEditorMaskSettings; }
			set
			{
				if ( this.useEditorMaskSettings != value )
				{
					this.useEditorMaskSettings = value;
					this.NotifyPropChange( PropertyIds.UseEditorMaskSettings );
				}
			}
		}

		protected bool ShouldSerializeUseEditorMaskSettings()
		{
			return false != this.useEditorMaskSettings;
		}

		public bool VertScrollBar
		{
			get { return this.vertScrollBar; }
			set
			{
				if ( this.vertScrollBar != value )
				{
					this.vertScrollBar = value;
					this.NotifyPropChange( PropertyIds.VertScrollBar );
				}
			}
		}

		protected bool ShouldSerializeVertScrollBar()
		{
			return false != this.vertScrollBar;
		}

		#endregion // Settings

		#region Merged cells

		/// <summary>
		/// Merged cells keyed by the first row of their run; GetMergedCell replaces an entry when
		/// the run changes.
		/// </summary>
		private System.Collections.Generic.Dictionary<UltraGridRow, MergedCell> mergedCells;

		/// <summary>True when the column's cells merge: its MergedCellStyle, else the override's, is Always, or OnlyWhenSorted while the column is sorted.</summary>
		internal bool MergedCellEnabledResolved
		{
			// With no band nothing merges, whatever the column's own style.
			get
			{
				if ( null == this.band )
					return false;

				MergedCellStyle style = MergedCellStyle.Default != this.mergedCellStyle ? this.mergedCellStyle : this.band.Override.MergedCellStyleResolved( this.band );

				return MergedCellStyle.Always == style
					|| ( MergedCellStyle.OnlyWhenSorted == style && ( SortIndicator.Ascending == this.SortIndicator || SortIndicator.Descending == this.SortIndicator ) );
			}
		}

		/// <summary>The merged cell the row's cell of this column is part of, or null when no adjacent sibling holds an equal value.</summary>
		internal MergedCell GetMergedCell( UltraGridRow row )
		{
			// Only shown data rows can merge; any other row gets null.
			if ( !this.MergedCellEnabledResolved || !row.IsDataRow || row.HiddenResolved )
				return null;

			System.Collections.Generic.List<UltraGridRow> rows = new System.Collections.Generic.List<UltraGridRow>( );
			rows.Add( row );

			// Walks up while each earlier visible data sibling merges with the current top of the
			// run, then down from the bottom. Example: sibling values A, B, B, B, C with the third
			// row asked for. Going up takes the second row and stops at A; going down takes the
			// fourth and stops at C. The run is rows two to four.
			for ( UltraGridRow prev = row.GetVisibleSiblingRow( false, false, IncludeRowTypes.DataRowsOnly ); null != prev && this.CanMergeCells( prev, rows[0] ); prev = prev.GetVisibleSiblingRow( false, false, IncludeRowTypes.DataRowsOnly ) )
				rows.Insert( 0, prev );

			for ( UltraGridRow next = row.GetVisibleSiblingRow( true, false, IncludeRowTypes.DataRowsOnly ); null != next && this.CanMergeCells( rows[rows.Count - 1], next ); next = next.GetVisibleSiblingRow( true, false, IncludeRowTypes.DataRowsOnly ) )
				rows.Add( next );

			// A single cell is not a merged cell.
			if ( rows.Count < 2 )
				return null;

			// The same run gives back the same object, so its element is found again on the next pass.
			if ( null == this.mergedCells )
				this.mergedCells = new System.Collections.Generic.Dictionary<UltraGridRow, MergedCell>( );

			MergedCell cell;

			// Keyed by the run's first row. A cached cell is reused only while Spans confirms it
			// covers the same rows; otherwise a new one replaces it.
			if ( !this.mergedCells.TryGetValue( rows[0], out cell ) || !cell.Spans( rows ) )
				this.mergedCells[rows[0]] = cell = new MergedCell( this, rows );

			return cell;
		}

		/// <summary>True when the lower row's cell joins the upper's: equal values (texts with MergeSameText), and no child rows shown between them.</summary>
		private bool CanMergeCells( UltraGridRow upper, UltraGridRow lower )
		{
			if ( upper.Expanded && upper.HasChildBandsAllocated && null != upper.ChildBands.GetFirstVisibleRow( ) )
				return false;

			if ( MergedCellEvaluationType.MergeSameText == this.mergedCellEvaluationType )
				return this.GetCellText( upper ) == this.GetCellText( lower );

			// object.Equals compares types too, so an int 1 and a long 1 do not merge;
			// MergeSameText compares the display texts instead.
			return object.Equals( upper.GetCellValue( this ), lower.GetCellValue( this ) );
		}

		#endregion // Merged cells

		/// <summary>The next or prior column shown in the band, or null at the edge.</summary>
		internal UltraGridColumn GetRelatedVisibleColumn( VisibleRelation relation )
		{
			// Follows the band's ordered headers, so neighbours are taken in display order.
			// Example: at the first header, Previous gives index -1 and returns null; a column
			// whose header is not in the list also gives null.
			HeadersCollection headers = this.band.OrderedColumnHeaders;

			for ( int i = 0; i < headers.Count; i++ )
			{
				if ( headers[i].Column == this )
				{
					int index = VisibleRelation.Next == relation ? i + 1 : i - 1;
					return index >= 0 && index < headers.Count ? headers[index].Column : null;
				}
			}

			return null;
		}

		/// <summary>True when the column takes a place in its band's row layout.</summary>
		internal bool IsVisibleInLayout
		{
			get { return !this.HiddenResolved; }
		}
	}
}
