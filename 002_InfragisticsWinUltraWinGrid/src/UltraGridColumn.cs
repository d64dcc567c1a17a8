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
			get
			{
                // A chaptered column always reports as hidden, whatever its hidden field holds.
                // The setter refuses to unhide one.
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
			set
			{
				if ( this.hidden != value )
				{
                    if (this.IsChaptered && !value)
                        throw new NotSupportedException(Shared.SR.GetString("LE_NotSupportedException_65"));

					// The cached column span and the fixed header verification version depend on
					// visibility. They are dirtied here so the next layout pass recomputes them.
					this.hidden = value;

					this.DirtyHasColSpan( );

					// If the hidden property changes, then we need to reset the cached sizes.
					// 
					if ( this.Band != null && this.Band.UseRowLayoutResolved )
						this.Band.DirtyRowLayoutCachedInfo( );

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
			// The default is false, so the flag is only persisted when it is true.
			return this.hidden;
		}

		/// <summary>
		/// Resets Hidden to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHidden()
		{
			// The field is written directly, which skips the span and row layout cache dirtying
			// that the setter does.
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
					// Undefined enum values are rejected, but only when the new value differs from
					// the current one.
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
			return DefaultableBoolean.Default != this.hiddenWhenGroupBy;
		}

		/// <summary>
		/// Resets the HiddenWhenGroupBy property to its
		/// default value.
		/// </summary>
		public void ResetHiddenWhenGroupBy()
		{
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
			get
			{
				// The header is created on first access and its property changes are forwarded.
				// IsHeaderAllocated lets callers check for a header without creating one.
				if ( null == this.header )
				{
					this.header = new ColumnHeader(this);
					this.header.SubObjectPropChanged += new Infragistics.Shared.PropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.header;
			}
		}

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
			if ( null != this.header )
				this.header.Reset();
		}
		#endregion

		#region CellWidthDefault

		internal int CellWidthDefault
		{
			get
			{
				Size size = this.CellSizeDefault;
				return size.Width;
			}
		}
		#endregion
		
		#region CellSizeDefault

		internal System.Drawing.Size CellSizeDefault
		{
			get
			{
				this.band.ValidateColumnCardFontCache( );

				Size size = this.cachedCellSizeDefault;
				// When the layout has no grid, a fixed 100 x 18 size is returned and nothing is
				// cached, so the size is measured once a grid is present.
				if ( size.Width <= 0 || size.Height <= 0 )
				{
					if ( null == this.Layout.Grid )
						return new Size( 100, 18 );

					AppearanceData appData = new AppearanceData( );
					ResolveAppearanceContext context = new ResolveAppearanceContext(
						typeof(Infragistics.Win.UltraWinGrid.UltraGridCell),
						AppearancePropFlags.FontRender );
					context.IsCellOnly = true;
					this.ResolveAppearance( ref appData, ref context );

					// take into account the space taken by border, cell padding and cell spacing
					//
					int borderStyle = this.Layout.GetBorderThickness( this.Band.BorderStyleCellResolved );
					int padding = borderStyle + this.band.CellPaddingResolved + this.band.CellSpacingResolved;

					// Each data type gets a representative sample string, and the cell is sized to
					// fit its rendered text. Types not listed fall back to "WWWg", which covers
					// both wide glyphs and a descender.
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

					size = this.Layout.CalculateFontSize( ref appData, sampleString );
					// Padding is the border thickness plus cell padding plus cell spacing, counted
					// once for each side. For example, a border of 1, padding of 2 and spacing of
					// 0 give 3, so 6 pixels are added to both the width and the height.
					int csize = 2 * padding;

					size.Width += csize;
					size.Height += csize;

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
							// Styles that draw a button make the cell wider by the edit button
							// width plus 3. If there is no layout, the system scrollbar width is
							// used instead.
							int val = null == layout ? SystemInformation.VerticalScrollBarWidth : layout.EditButtonWidth;
							size.Width += val + 3; 

							break;
						}
						default:
							break;
					}

					// The width is capped only when the control's handle exists, because before
					// that the client rectangle may not reflect the real size. The cap is the
					// client width minus the grid border on both sides, so a default-sized cell
					// never exceeds the visible area.
					if ( null != this.Layout.Grid && this.Layout.Grid is UltraGrid
						&& null != this.Layout.Grid.ControlForGridDisplay
						&& this.Layout.Grid.ControlForGridDisplay.Created
						&& this.Layout.Grid.ControlForGridDisplay.IsHandleCreated )
					{
						int w = size.Width;
						Rectangle r = this.Layout.Grid.ControlForGridDisplayClientAreaRectangle;
						size.Width = Math.Min( w, r.Width - 2 * this.Layout.GetBorderThickness( this.Layout.BorderStyleResolved ) );
					}

					this.cachedCellSizeDefault = size;
				}


				// MaxWidth is checked before MinWidth, so if the two conflict the minimum wins.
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
			get
			{
				// Use synchronized widths only when not using RowLayout.
				// 
				UltraGridBand rowLayoutBand = this.Band;
				// A synchronized width overrides everything except in row layout mode, where
				// widths are managed by the row layout.
				if ( null == rowLayoutBand || ! rowLayoutBand.UseRowLayoutResolved )
				{
					if ( this.synchronizedWidth > 0 )
						return this.synchronizedWidth;
				}

				// A width below 1 means it was never set. The band's ColWidth comes first; after
				// that the width is derived from the content.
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
						// Outside card view, and outside row layout with headers in the same area,
						// the column must also fit its header. For example, a label 80 wide and a
						// default cell 60 wide give max(84, 60) = 84.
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
			set 
			{
				// Negative widths are rejected. Chaptered columns ignore the assignment entirely,
				// which fits Hidden always returning true for them.
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( Shared.SR.GetString("LE_ArgumentOutOfRangeException_67"), value, Shared.SR.GetString("LE_ArgumentOutOfRangeException_310"));

				if ( this.IsChaptered )
					return;

				// When the column belongs to a band with a layout, SetWidth is used so that
				// dependent sizes are updated. When it is detached, only the field is stored.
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
			return this.width > 0;
		}

		/// <summary>
		/// Resets the Width to its default value. If a width is not specified, a value based on the appearance settings will be used.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetWidth()
		{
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
				return this.Width;
			}
		}
		#endregion

        /// <summary>
        /// Rebuilds the cached header label size. A size that is already cached is reused unless
        /// the header text wraps or is vertical. Wrapped or vertical text depends on the available
        /// width, so it is remeasured whenever the layout's column header height version changes.
        /// </summary>
        private void VerifyCardLabelSizeCache ( )
        {
            this.band.ValidateColumnCardFontCache();

            // Column header's height depends on the row when there are multi-row resizable 
            // rows. So keep track of the header height version number.
            //
            bool columnHeaderHeightVersionNumberUnchanged = null != this.Layout
                && this.verifiedColumnHeaderHeightVersionNumber == this.Layout.ColumnHeaderHeightVersionNumber;

            // The version is recorded before the early returns below, so a changed version
            // triggers only one remeasure.
            this.verifiedColumnHeaderHeightVersionNumber = this.Layout.ColumnHeaderHeightVersionNumber;

            bool wrapHeaderText = null != this.Band && this.Band.WrapHeaderTextResolved;
            TextOrientationInfo headerTextOrientation = this.Header.TextOrientationResolved;
            bool isVerticalHeaderTextOrientation = null != headerTextOrientation && !headerTextOrientation.Equals( TextOrientationInfo.Horizontal );

            // Wrapped or vertical header text depends on the available space.
            //
            bool dependsOnAvailableSpace = isVerticalHeaderTextOrientation || wrapHeaderText;
        	
            if ( ! this.cachedCardLabelSize.IsEmpty && ! dependsOnAvailableSpace )
                return;

            if ( columnHeaderHeightVersionNumberUnchanged && dependsOnAvailableSpace )
                return;

            if ( null == this.Layout.Grid )
                return;

            AppearanceData appData = new AppearanceData( );
            
            this.Header.ResolveAppearance( ref appData, AppearancePropFlags.FontRender );

            // if there aren't any characters in the caption then use "Wg" so that we can size the column
            String theString = this.Header.Caption;
                        
            // An empty caption is measured as "Wg" so the header still gets a height, and wrapping
            // is turned off because there is no real text to wrap.
            if( theString == null || theString.Length < 1 )
            {
                theString = "Wg";

                wrapHeaderText = false;
            }

            HeaderStyle headerStyle = this.Band.HeaderStyleResolved;

            if ( wrapHeaderText )
            {
                int headerTrackWidth;

				// The width available for wrapping is resolved in this order: the row layout
				// header rect, then the card label width, then the synchronized width, then the
				// explicit width, and finally the maximum width.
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
					
					if ( RowSelectorHeaderStyle.ColumnChooserButton == this.Band.RowSelectorHeaderStyleResolved && headerTrackWidth > 0 )
						headerTrackWidth += this.Header.RowSelectorExtent;
				}

				// Header adornments, borders (6 pixels when XP themed, otherwise 2) and a sort
				// indicator are subtracted from the track width. The sort indicator is only
				// subtracted when more than 40 pixels remain, so narrow headers are not squeezed
				// to nothing. If the track width is zero or less, the text is measured without
				// wrapping.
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

					// When adjacent borders merge, every header except the first shares a border
					// with its neighbor, which frees one pixel.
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
			
			// Padding is added for the theme, the borders and the sort indicator regardless of
			// whether text is wrapped.
			if ( HeaderStyle.XPThemed == headerStyle )
				this.cachedCardLabelSize.Width += 7;

			this.cachedCardLabelSize.Height += 2*this.Band.HeaderBorderThickness;
			this.cachedCardLabelSize.Width += SortIndicatorUIElement.SORTIND_WIDTH;
			
			// Account for the header checkbox in the card label size.
			//
			if ( this.ContainsVisibleHeaderCheckBoxOnLeftOrRight )
			{
				Size size = this.band.GetHeaderCheckBoxSize( GlyphType.None, this.Layout.UIElementInternal );
				this.cachedCardLabelSize.Width += size.Width;
			}
			else if ( this.band.ContainsColumnWithVisibleHeaderCheckBoxOnTopOrBottom )
			{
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
				if ( wrapHeaderText )
					this.Band.DirtyRowLayoutCachedInfo( );

                this.Layout.DirtyGridElement( true );
			}

			this.cachedCardLabelSize_Prev = this.cachedCardLabelSize;
		}

		#region WidthOfHeaderAdornments

        /// <summary>
        /// The combined width of the swap, filter, summary and fixed header buttons shown in the
        /// header. CardLabelSize adds this width to the cached text size, and the wrap calculation
        /// subtracts it from the track width.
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
			get 
			{
				this.VerifyCardLabelSizeCache();

				int height;

				Size size = this.CellSizeDefault;
				height = size.Height;

				// In row layout mode the label is laid out separately, so only the cell height
				// counts. Otherwise the card cell must also be tall enough for the label.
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
		/// The child data member is the band's data member followed by "." and the property name,
		/// or just the property name when the band has none. Failures are reported as data errors
		/// and null is returned, so binding can happen again later.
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
					// No currency manager is fetched when the property has the same name as the
					// band key and the band's list is a BindingSource.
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

		internal void InitPropertyDescriptor( PropertyDescriptor propertyDescriptor, UltraGridBand[] oldBands )
		{
			this.propertyDescriptor = propertyDescriptor;			

			UltraGridBand band		= this.Band;
			UltraGridLayout layout	= null == band ? null : band.Layout;

			// Properties that are not browsable start out hidden. This only ever sets hidden to
			// true; it never clears a hidden flag already set.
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
			// Image checks on cell values are turned off for a typed property that cannot hold an
			// image. Properties typed as object, and ValuePropertyDescriptor, keep the check.
			if ( null != this.propertyDescriptor && ! ( this.propertyDescriptor is ValuePropertyDescriptor ) )
			{
                Type propType = this.propertyDescriptor.PropertyType;
                if ( typeof( object ) != propType && typeof( Image ) != propType && ! typeof( System.Drawing.Image ).IsAssignableFrom( propType ) )
                    this.shouldCheckForImageCellValue = false;
			}
            
			this.bound = true;
            // Set the chaptered column's type as ChapteredColumnType
            if (this.IsChaptered)
            {
                // Chaptered columns take a marker data type and, where the depth limit allows,
                // bind or create a child band. They return early and skip the font, editor and
                // data column cache resets below.
                this.dataType = typeof(Infragistics.Win.UltraWinGrid.ChapteredColumnType);

                UltraGridBand childBand = null == layout ? null : layout.Bands.GetChildBand( this );
                // With no layout, the depth limit defaults to 100. The child band is created only
                // while the band's level is below the limit minus 1.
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

							childBand = layout.Bands.InternalAdd( band, this,
								oldBands, out bandCreated );
							
							// A newly created band is hidden when the layout loads new bands as
							// hidden. A band that is reused keeps its own visibility.
							if ( null != layout && NewBandLoadStyle.Hide == layout.NewBandLoadStyleInEffect && bandCreated )
							{
								childBand.Hidden = true;
							}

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
                return;
            }
			
			// This dereferences the property descriptor, so an unbound call that passes null must
			// not reach this line.
			this.dataType = this.propertyDescriptor.PropertyType;
			this.ClearFontCache( );

			if ( null != this.Band )
				this.Band.DirtyRowLayoutCachedInfo( );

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
			set
			{
				// The level must lie in the range from 0 to LevelCount - 1. With a single level
				// the valid value 0 is accepted, and no change is made.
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
			get
			{
				if ( this.FirstItemInLevel && this.Band.RowSelectorExtent > 0 )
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
			get
			{
				// The cached index is trusted only if that slot in the list still holds this
				// column. Otherwise the index is looked up again. Any exception during the check
				// falls through to the lookup.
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

			set 
			{ 
				if ( this.formatInfo != value )
				{
					this.formatInfo = value; 
					// A new format provider changes how masks are parsed, so the cached parsed
					// mask is cleared.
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
			get 
			{ 
				// Unbound columns are never read-only here. A bound column with no property
				// descriptor is read-only.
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
			get
			{
                if ( null == this.band )
                    return null;

                // In column layout, and for unknown styles, there is no group. In group layout the
                // row layout's parent group is used instead of the Group property.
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
			get
			{
				// A bound column's key always comes from the property name, so setting base.Key
				// has no visible effect while the column is bound.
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
				
				if ( this.Key.Equals( value )  )
					return;

				// If the column is a part of a formula, then remove the reference
				// from the calculation network.
				//
				this.FormulaHolder.RemoveReferenceFromCalcNetwork( );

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
			// Bound keys are never persisted, because they come from the data source.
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
			// AllowEdit is treated as the default and is not persisted.
			return this.activation != Activation.AllowEdit;
		}
		#endregion
	}
}
