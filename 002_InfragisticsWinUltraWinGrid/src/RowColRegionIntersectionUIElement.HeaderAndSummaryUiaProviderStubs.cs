/*
 * Supplies UI Automation providers for the non-cell parts of a grid row/column scroll region
 * intersection: band header areas, card label areas (one per card row, or one merged area per rows
 * collection), single headers, summary footer rows and their summary values. It also supplies a
 * legacy accessible object for the region itself. Each container builds an ordered list of
 * children (headers or visible summary values), creates one child stub per item on first use,
 * caches it in a dictionary and answers first, last, next and previous queries by indexing into
 * that list. Children report their parent by returning the creating container's Provider.
 * Containers find their own parent through the intersection element's GetRowUiaProviderStub, or
 * use the element's own provider when there is no parent row. Header lists are rebuilt only when
 * the band's ColumnsVersion changes.
 */
using System;
using System.Windows.Forms;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UIAutomation;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Win.UIAutomation.Stubs;
using System.Windows.Automation;
using System.Windows.Automation.Provider;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// UIElement that manages the row and col scroll region intersection
    /// </summary>
    public partial class RowColRegionIntersectionUIElement : UIElement
	{
		#region UIAutomation

		/// <summary>
		/// Label area of a single card row: its headers come from that row's band, and its parent
		/// in the automation tree is that row's own provider.
		/// </summary>
		internal class CardLabelAreaUiaProviderStub : CardLabelAreaUiaProviderStubBase<UltraGridRow>
		{
			internal CardLabelAreaUiaProviderStub( UltraGridRow row, RowColRegionIntersectionUIElement rowColRegionIntersectionUIElement )
				: base( row, rowColRegionIntersectionUIElement )
			{ }

			#region Row

			/// <summary>
			/// For internal use only.
			/// </summary>
			public UltraGridRow Row { get { return this.GridItem; } }

			#endregion

			/// <summary>
			/// Band used by the base class both to build the header list and to reject headers that
			/// belong to another band.
			/// </summary>
			internal override UltraGridBand Band
			{
				get
				{
					return this.Row.Band;
				}
			}

			/// <summary>
			/// Called by the base GetHeaderUiaProviderStub on a cache miss; passing this per-row
			/// stub selects the constructor that makes it the new header's parent.
			/// </summary>
			internal override HeaderUiaProviderStub CreateNewHeaderUiaProviderStub( HeaderBase header )
			{
				return new HeaderUiaProviderStub( header, this );
			}


			/// <summary>
			/// The label area sits directly under its row, so the parent is the provider of the
			/// stub the intersection element keeps for this row.
			/// </summary>
			public override IRawElementProviderFragment GetParent( )
			{
                RowColRegionIntersectionUIElement.RowUiaProviderStubBase parent = this.RowColRegionIntersectionUIElement.GetRowUiaProviderStub( this.Row ) ;
                return parent.Provider;
			}
		}

		/// <summary>
		/// Label area shared by all cards of one rows collection, keyed by the collection rather
		/// than by a row.
		/// </summary>
		internal class CardMergedLabelAreaUiaProviderStub : CardLabelAreaUiaProviderStubBase<RowsCollection>
		{
			internal CardMergedLabelAreaUiaProviderStub( RowsCollection rows, RowColRegionIntersectionUIElement rowColRegionIntersectionUIElement )
				: base( rows, rowColRegionIntersectionUIElement )
			{ }

			#region Row

			/// <summary>
			/// For internal use only.
			/// </summary>
			public RowsCollection Rows { get { return this.GridItem; } }

			#endregion

			internal override UltraGridBand Band
			{
				get
				{
					return this.Rows.Band;
				}
			}

			internal override HeaderUiaProviderStub CreateNewHeaderUiaProviderStub( HeaderBase header )
			{
				return new HeaderUiaProviderStub( header, this );
			}

			/// <summary>
			/// A collection with no parent row hangs directly off the intersection element's
			/// provider; otherwise it hangs off the parent row's child band stub chosen by the
			/// collection's ParentChildBand.
			/// </summary>
			public override IRawElementProviderFragment GetParent( )
			{
				UltraGridRow parentRow = this.Rows.ParentRow;
				if ( parentRow == null )
					return this.RowColRegionIntersectionUIElement.UIAutomationProvider;

				RowUiaProviderStubBase parent = this.RowColRegionIntersectionUIElement.GetRowUiaProviderStub( parentRow );
				return parent.GetChildBandUiaProviderStub( Rows.ParentChildBand ).Provider;
			}
		}

		internal partial class BandHeadersUiaProviderStub : GridItemUiaProviderBase<RowsCollection>, IScrollItemProvider
		{
			#region Headers

			/// <summary>
			/// Ordered child list: band header first when visible, then visible group headers, then
			/// visible non-chaptered column headers. The list is cached and rebuilt only when
			/// band.ColumnsVersion differs from the stored value; e.g. stored 3, band now 4, so the
			/// list is cleared, refilled and 4 is stored. The same list instance is reused, so a
			/// caller still holding it sees its contents change after a rebuild.
			/// </summary>
			internal List<HeaderBase> Headers
			{
				get
				{
					UltraGridBand band = this.Band;
					if ( this.headers != null && this.columnsVersion == band.ColumnsVersion )
						return this.headers;

					// Storing the version before refilling makes the next read with an unchanged
					// version return the cached list.
					this.columnsVersion = band.ColumnsVersion;

					if ( this.headers != null )
						this.headers.Clear( );
					else
						this.headers = new List<HeaderBase>( );


					// The band header is added before everything else, so when visible it is
					// always the first child, in card view as well.
					if ( band.HeaderVisible )
						this.headers.Add( band.Header );

					// When the UI layout is card-view, groups and headers are not laid out on this element
					// (see ColScrollRegion.CalcHeaders)
					if ( !band.CardView )
					{
						// if GroupsDisplayed groups layout the headers
						if (band.GroupsDisplayed && band.GroupHeadersVisible)
						{
							GroupsCollection groups = band.Groups;
							// Group headers follow collection order; hidden groups are skipped,
							// and none are added unless groups are displayed with visible group
							// headers.
							for (int i = 0; i < groups.Count; i++)
							{
								UltraGridGroup group = groups[i];
								if (!group.HiddenResolved )
									this.headers.Add( groups[i].Header );
							}
						}

						// if ColHeaders visible layout the headers
						if ( band.ColHeadersVisible )
						{
							ColumnsCollection columns = band.Columns;

							// Column headers follow Columns collection order; hidden and chaptered
							// columns are left out.
							for ( int i = 0; i < columns.Count; i++ )
							{
								UltraGridColumn column = columns[i];
								if ( !column.HiddenResolved && !column.IsChaptered )
									this.headers.Add( columns[i].Header );
							}
						}
					}

					return this.headers;
				}
			}

			/// <summary>
			/// Created on first use; keeping one stub per header makes repeated navigation to the
			/// same header return the same provider object.
			/// </summary>
			private Dictionary<HeaderBase, HeaderUiaProviderStub> HeaderUiaProviders
			{
				get
				{
					if ( this.headerUiaProviders == null )
						this.headerUiaProviders = new Dictionary<HeaderBase, HeaderUiaProviderStub>( );

					return this.headerUiaProviders;
				}
			}

			internal HeaderUiaProviderStub GetHeaderUiaProviderStub( HeaderBase header )
			{
				return this.GetHeaderUiaProviderStub( header, true );
			}

			/// <summary>
			/// Returns null for a header whose band is not this rows collection's band. Otherwise
			/// returns the cached stub, creating and storing it on a miss unless createIfNeeded is
			/// false, in which case a miss yields null.
			/// </summary>
			internal HeaderUiaProviderStub GetHeaderUiaProviderStub( HeaderBase header, bool createIfNeeded )
			{
				if ( header.Band != this.Rows.Band )
					return null;

				HeaderUiaProviderStub providerStub;
				bool found = this.HeaderUiaProviders.TryGetValue( header, out providerStub );

				if ( found == false && createIfNeeded )
				{
					providerStub = new HeaderUiaProviderStub( header, this );
					this.HeaderUiaProviders[ header ] = providerStub;
				}

				return providerStub;
			}

			#endregion // Headers

			#region UIElementType

			internal override Type UIElementType
			{
				get
				{
					return typeof( BandHeadersUIElement );
				}
			}

			#endregion // UIElementType

			#region Rows

			public RowsCollection Rows { get { return this.GridItem; } }

			#endregion

			#region GetAutomationId

			/// <summary>
			/// A fixed id: every band header area reports the same value whatever its band.
			/// </summary>
			protected override string GetAutomationId( )
			{
				return "Band Headers";
			}

			#endregion // GetAutomationId

			#region GetControlType

			public override ControlType GetControlType( )
			{
				return ControlType.Header;
			}

			#endregion // GetControlType

			#region GetFirstChild

			/// <summary>
			/// The first entry of Headers, or null when nothing is visible, e.g. a hidden band
			/// header with no visible group or column headers.
			/// </summary>
			public override IRawElementProviderFragment GetFirstChild( )
			{
                List<HeaderBase> headers = this.Headers;

                if (headers.Count > 0)
                {
                    HeaderBase header = headers[0];
                    return this.GetHeaderUiaProviderStub(header).Provider;
                }

				return null;
			}

			#endregion // GetFirstChild

			#region GetLastChild

			public override IRawElementProviderFragment GetLastChild( )
			{
                List<HeaderBase> headers = this.Headers;

                int headersCount = headers.Count;

                if (headersCount > 0)
                {
                    HeaderBase header = headers[headersCount - 1];
                    return this.GetHeaderUiaProviderStub(header).Provider;
                }

                return null;
			}

			#endregion // GetLastChild

			#region GetIsEnabled

			protected override bool GetIsEnabled( )
			{
				return true;
			}

			#endregion // GetIsEnabled

			#region GetParent

			/// <summary>
			/// Same parent rule as the merged card label area: root collections go to the
			/// intersection element's provider, child collections to the parent row's child band
			/// stub.
			/// </summary>
			public override IRawElementProviderFragment GetParent( )
			{
				UltraGridRow row = this.Rows.ParentRow;
				if ( row == null )
					return this.RowColRegionIntersectionUIElement.UIAutomationProvider;

				RowUiaProviderStubBase parent = this.RowColRegionIntersectionUIElement.GetRowUiaProviderStub( row );
				return parent.GetChildBandUiaProviderStub( Rows.ParentChildBand ).Provider;
			}

			#endregion // GetParent

			#region NavigateChildren

			/// <summary>
			/// Finds the child's header in the current Headers list and steps one position.
			/// Example: with three headers, forward from index 2 gives 3, which is not below 3, so
			/// null; backward from 0 gives -1, so null. A header no longer in the list, or a child
			/// that is not a header stub, also yields null.
			/// </summary>
			public override IRawElementProviderFragment NavigateChildren( FragmentUIAProviderStub childStub, bool forward )
			{
				HeaderUiaProviderStub headerStub = childStub as HeaderUiaProviderStub;
				if ( headerStub != null )
				{
					List<HeaderBase> headers = this.Headers;
					int index = headers.IndexOf( headerStub.Header );

					if ( index >= 0 )
					{
						index = index + ( forward ? 1 : -1 );
						if ( index < 0 || index >= headers.Count )
							return null;

						HeaderBase header = headers[index];
						return this.GetHeaderUiaProviderStub( header ).Provider;
					}

					return null;
				}

				return null;
			}

			#endregion // NavigateChildren

			#region GetIsKeyboardFocusable

			protected override bool GetIsKeyboardFocusable( )
			{
				return false;
			}

			#endregion // GetIsKeyboardFocusable

			#region IScrollItemProvider

			/// <summary>
			/// Scrolls the collection's first row into view in this stub's row scroll region.
			/// </summary>
			void IScrollItemProvider.ScrollIntoView( )
			{
				this.RowScrollRegion.ScrollRowIntoView( this.Rows[0] );
			}

			#endregion // IScrollItemProvider
		}

		/// <summary>
		/// Provider for one band, group or column header. Each of the four constructors accepts a
		/// different container type and stores it, which later drives GetParent and
		/// GetContainingUIElement.
		/// </summary>
		internal class HeaderUiaProviderStub
			: GridItemUiaProviderBase<HeaderBase>
			, IScrollItemProvider
		{
			#region Member Variables

			/// <summary>
			/// The container that created this header stub; returned as the parent and searched for
			/// the containing UI element.
			/// </summary>
			private FragmentUIAProviderStub parentStub;

			#endregion // Member Variables

			#region Constructors

			internal HeaderUiaProviderStub( HeaderBase header, RowColRegionIntersectionUIElement.BandHeadersUiaProviderStub parentStub )
				: base( new GridItemUiaContext( header, parentStub.RowColRegionIntersectionUIElement ) )
			{
				this.parentStub = parentStub;
			}

			internal HeaderUiaProviderStub( HeaderBase header, RowColRegionIntersectionUIElement.RowUiaProviderStub parentStub )
				: base( new GridItemUiaContext( header, parentStub.RowColRegionIntersectionUIElement ) )
			{
				this.parentStub = parentStub;
			}

			internal HeaderUiaProviderStub( HeaderBase header, RowColRegionIntersectionUIElement.CardLabelAreaUiaProviderStubBase<RowsCollection> parentStub )
				: base( new GridItemUiaContext( header, parentStub.RowColRegionIntersectionUIElement ) )
			{
				this.parentStub = parentStub;
			}

			internal HeaderUiaProviderStub( HeaderBase header, RowColRegionIntersectionUIElement.CardLabelAreaUiaProviderStubBase<UltraGridRow> parentStub )
				: base( new GridItemUiaContext( header, parentStub.RowColRegionIntersectionUIElement ) )
			{
				this.parentStub = parentStub;
			}

			#endregion // Constructors

			#region UIElementType

			internal override Type UIElementType
			{
				get
				{
					return typeof( HeaderUIElement );
				}
			}

			#endregion // UIElementType

			#region Header

			public HeaderBase Header { get { return this.GridItem; } }

			#endregion

			#region GetAutomationId

			/// <summary>
			/// Column headers give "[Column Header] key" and group headers give "[Group Header]
			/// key". An empty or null key is replaced by the index; e.g. a column at index 2 with
			/// no key gives "[Column Header] 2". A header with neither a column nor a group gives
			/// "Band Header".
			/// </summary>
			protected override string GetAutomationId( )
			{
				UltraGridColumn column = this.Header.Column;
				if ( column != null )
				{
					string key = column.Key;
					if ( string.IsNullOrEmpty( key ) )
					{
						key = column.Index.ToString( );
						column.Band.Columns.Exists( key );
					}	

					return string.Format( "[Column Header] {0}", key );
				}

				UltraGridGroup group = this.Header.Group;
				if ( group != null )
				{
					string key = group.Key;
					if ( string.IsNullOrEmpty( key ) )
					{
						key = group.Index.ToString( );
						group.Band.Groups.Exists( key );
					}	

					return string.Format( "[Group Header] {0}", key );
				}

				return "Band Header";
			}

			#endregion // GetAutomationId

			#region GetContainingUIElement

			/// <summary>
			/// Tries each container type the parent may have, in a fixed order, and returns the
			/// first non-null UIElement found. A matching parent whose UIElement is null falls
			/// through to the remaining checks and finally to the base lookup.
			/// </summary>
			internal override UIElement GetContainingUIElement( )
			{
				UIElement container = null;

				RowColRegionIntersectionUIElement.BandHeadersUiaProviderStub bandHeaders = this.parentStub as RowColRegionIntersectionUIElement.BandHeadersUiaProviderStub;
				if ( bandHeaders != null )
				{
					container = bandHeaders.UIElement;
					if ( container != null )
						return container;
				}

				RowColRegionIntersectionUIElement.RowUiaProviderStub rowStub = this.parentStub as RowColRegionIntersectionUIElement.RowUiaProviderStub;
				if ( rowStub != null )
				{
					container = rowStub.UIElement;
					if ( container != null )
						return container;
				}

				RowColRegionIntersectionUIElement.CardMergedLabelAreaUiaProviderStub mergedLabelArea = this.parentStub as RowColRegionIntersectionUIElement.CardMergedLabelAreaUiaProviderStub;
				if ( mergedLabelArea != null )
				{
					container = mergedLabelArea.UIElement;
					if ( container != null )
						return container;
				}

				RowColRegionIntersectionUIElement.CardLabelAreaUiaProviderStub cardLabelArea = this.parentStub as RowColRegionIntersectionUIElement.CardLabelAreaUiaProviderStub;
				if ( cardLabelArea != null )
				{
					container = cardLabelArea.UIElement;
					if ( container != null )
						return container;
				}

				return base.GetContainingUIElement( );
			}

			#endregion // GetContainingUIElement

			#region GetControlType

			public override ControlType GetControlType( )
			{
				return ControlType.HeaderItem;
			}

			#endregion // GetControlType

			#region GetDefaultName

			/// <summary>
			/// The accessible name is the header's caption.
			/// </summary>
			protected override string GetDefaultName( )
			{
				return this.Header.Caption;
			}

			#endregion // GetDefaultName

			#region GetFirstChild

			/// <summary>
			/// Headers are leaves in the automation tree, so both child queries return null.
			/// </summary>
			public override IRawElementProviderFragment GetFirstChild( )
			{
				return null;
			}

			#endregion // GetFirstChild

			#region GetLastChild

			public override IRawElementProviderFragment GetLastChild( )
			{
				return null;
			}

			#endregion // GetLastChild

			#region GetIsEnabled

			/// <summary>
			/// Enabled unless the header's resolved activation is Disabled.
			/// </summary>
			protected override bool GetIsEnabled( )
			{
                return this.Header.ActivationResolvedInternal != Activation.Disabled;
			}

			#endregion // GetIsEnabled

			#region GetParent

			public override IRawElementProviderFragment GetParent( )
			{
				return this.parentStub.Provider;
			}

			#endregion // GetParent

			#region GetIsKeyboardFocusable

			protected override bool GetIsKeyboardFocusable( )
			{
				return false;
			}

			#endregion // GetIsKeyboardFocusable

			#region IScrollItemProvider

			/// <summary>
			/// Scrolls this header into view in the stub's column scroll region.
			/// </summary>
			void IScrollItemProvider.ScrollIntoView( )
			{
				this.ColScrollRegion.ScrollHeaderIntoView( this.Header, false );
			}

			#endregion // IScrollItemProvider
		}

		#region SummaryRowUiaProviderStub Class

		/// <summary>
		/// Summary footer row. Its children are the entries of the parent rows collection's
		/// SummaryValues that this summary row reports as visible.
		/// </summary>
		internal class SummaryRowUiaProviderStub : RowUiaProviderStubBase
		{
			/// <summary>
			/// One stub per summary value, created on first request, so navigation returns the same
			/// provider each time.
			/// </summary>
			private Dictionary<SummaryValue, SummaryValueUiaProviderStub> summaryValueUiaProviders;
			
			internal SummaryRowUiaProviderStub( UltraGridSummaryRow summaryRow, RowColRegionIntersectionUIElement rowColRegionIntersectionUIElement )
				: base( summaryRow, rowColRegionIntersectionUIElement )
			{
			}

			/// <summary>
			/// Group-by row the summary display area is tied to. When it is not null, it decides
			/// both the parent and the containing element.
			/// </summary>
			private UltraGridGroupByRow GroupByRowContext
			{
				get
				{
					return this.SummaryRow.SummaryDisplayAreaContext.GroupByRowContext;
				}
			}

			private Dictionary<SummaryValue, SummaryValueUiaProviderStub> SummaryValueUiaProviders
			{
				get
				{
					if ( this.summaryValueUiaProviders == null )
						this.summaryValueUiaProviders = new Dictionary<SummaryValue, SummaryValueUiaProviderStub>( );

					return this.summaryValueUiaProviders;
				}
			}

			public UltraGridSummaryRow SummaryRow
			{
				get
				{
					return ( UltraGridSummaryRow )this.Row;
				}
			}

			/// <summary>
			/// Walks SummaryValues from the given value's position, forward or backward, and
			/// returns the first value IsSummaryVisible accepts. A null start begins just outside
			/// the range (-1 forward, Count backward), so the first index tried is 0 or Count-1.
			/// Example: Count 4 with values 0 and 1 hidden; forward from null tries 0, then 1, then
			/// returns the stub for 2. Running off either end yields null.
			/// </summary>
			private SummaryValueUiaProviderStub GetRelatedSummaryValueUiaProviderStub( SummaryValueUiaProviderStub summaryValueUiaProviderStub, bool forward )
			{
				UltraGridSummaryRow summaryRow = this.SummaryRow;
				RowsCollection rows = summaryRow.ParentCollection;
				SummaryValuesCollection svc = rows.SummaryValues;
				int currentIndex;

				if ( summaryValueUiaProviderStub != null )
				{
					SummaryValue summaryValue = summaryValueUiaProviderStub.SummaryValue;
					currentIndex = svc.IndexOf( summaryValue );
				}
				else
				{
					if ( svc == null || svc.Count == 0 )
						return null;

					currentIndex = forward ? -1 : svc.Count;
				}

				int increment = forward ? 1 : -1;
				int nextIndex = currentIndex + increment;
				while ( nextIndex >= 0 && nextIndex < svc.Count )
				{
					SummaryValue newSummaryValue = svc[nextIndex];
					if ( this.SummaryRow.IsSummaryVisible( newSummaryValue.SummarySettings ) )
						return this.GetSummaryValueUiaProviderStub( newSummaryValue );
					nextIndex += increment;
				}

				return null;
			}

			internal void DisposeUIAProviders( UltraGridSummaryRow childRow )
			{
			}

			/// <summary>
			/// Shortcut that always creates and caches the stub when it is missing.
			/// </summary>
			internal SummaryValueUiaProviderStub GetSummaryValueUiaProviderStub( SummaryValue summaryValue )
			{
				return this.GetSummaryValueUiaProviderStub( summaryValue, true );
			}

			/// <summary>
			/// Dictionary lookup keyed by the summary value; with createIfNeeded false a miss
			/// returns null instead of creating a stub.
			/// </summary>
			internal SummaryValueUiaProviderStub GetSummaryValueUiaProviderStub( SummaryValue summaryValue, bool createIfNeeded )
			{
				SummaryValueUiaProviderStub providerStub;
				bool found = this.SummaryValueUiaProviders.TryGetValue( summaryValue, out providerStub );

				if ( found == false && createIfNeeded )
				{
					providerStub = new SummaryValueUiaProviderStub( summaryValue, this );
					this.SummaryValueUiaProviders[ summaryValue ] = providerStub;
				}

				return providerStub;
			}

			internal override void DisposeUIAProviders( UltraGridRow childRow )
			{
			}

			/// <summary>
			/// In a group-by context, the group-by row's element in this stub's row and column
			/// scroll regions is the container; if there is no such context or element, the base
			/// lookup is used.
			/// </summary>
			internal override UIElement GetContainingUIElement( )
			{
				UltraGridGroupByRow groupByRow = this.GroupByRowContext;
				if ( groupByRow != null )
				{
					UIElement element = groupByRow.GetUIElement( this.RowScrollRegion, this.ColScrollRegion );
					if ( element != null )
						return element;
				}

				return base.GetContainingUIElement( );
			}

			/// <summary>
			/// Uses the band's summary footer caption when the row shows it, otherwise the base
			/// name.
			/// </summary>
			protected override string GetDefaultName( )
			{
				if ( this.SummaryRow.ShouldDisplaySummaryFooterCaption )
					return this.SummaryRow.Band.SummaryFooterCaption;

				return base.GetDefaultName( );
			}

			public override IRawElementProviderFragment GetFirstChild( )
			{
				SummaryValueUiaProviderStub providerStub = this.GetRelatedSummaryValueUiaProviderStub( null, true );
				return providerStub != null ? providerStub.Provider : null;
			}

			public override IRawElementProviderFragment GetLastChild( )
			{
				SummaryValueUiaProviderStub providerStub = this.GetRelatedSummaryValueUiaProviderStub( null, false );
				return providerStub != null ? providerStub.Provider : null;
			}

			/// <summary>
			/// Inside a group-by row, the footer's parent is that group-by row's provider.
			/// Otherwise the usual rule applies: the intersection element's provider at the root,
			/// or the parent row's child band stub for this row's ParentChildBand.
			/// </summary>
			public override IRawElementProviderFragment GetParent( )
			{
				UltraGridGroupByRow groupByRow = this.GroupByRowContext;
				if ( groupByRow == null )
				{
					UltraGridRow parentRow = this.Row.ParentRow;
					if ( parentRow == null )
						return this.RowColRegionIntersectionUIElement.UIAutomationProvider;

					RowUiaProviderStubBase parent = this.RowColRegionIntersectionUIElement.GetRowUiaProviderStub( parentRow );
					return parent.GetChildBandUiaProviderStub( Row.ParentChildBand ).Provider;
				}

				RowUiaProviderStubBase gbrStub = this.RowColRegionIntersectionUIElement.GetRowUiaProviderStub( groupByRow );
				return gbrStub.Provider;

			}

			protected override bool GetIsKeyboardFocusable()
			{
				return false;
			}

			/// <summary>
			/// Only summary value children can be navigated; the step goes through
			/// GetRelatedSummaryValueUiaProviderStub, so hidden values are skipped.
			/// </summary>
			public override IRawElementProviderFragment NavigateChildren( FragmentUIAProviderStub childStub, bool forward )
			{
				SummaryValueUiaProviderStub summaryValueStub = childStub as SummaryValueUiaProviderStub;
				if ( summaryValueStub != null )
				{
					SummaryValueUiaProviderStub relatedStub = this.GetRelatedSummaryValueUiaProviderStub( summaryValueStub, forward );
					if ( relatedStub != null )
						return relatedStub.Provider;

					return null;
				}

				return null;
			}

			/// <summary>
			/// The element is looked up by the parent rows collection rather than by the row,
			/// paired with SummaryFooterUIElement below.
			/// </summary>
			internal override object UIElementContext { get { return this.SummaryRow.ParentCollection; } }

			internal override Type UIElementType
			{
				get
				{
					return typeof( SummaryFooterUIElement );
				}
			}
		}

		#endregion // SummaryRowUiaProviderStub Class

		#region SummaryValueUiaProviderStub Class

		/// <summary>
		/// Provider for one summary value, exposed as read-only text through IValueProvider.
		/// </summary>
		internal class SummaryValueUiaProviderStub
			: GridItemUiaProviderBase<SummaryValue>
			, IValueProvider
		{
			private SummaryRowUiaProviderStub parentRowStub;
			
			internal SummaryValueUiaProviderStub( SummaryValue summaryValue, SummaryRowUiaProviderStub parentRowStub )
				: base( new GridItemUiaContext( summaryValue, parentRowStub.RowColRegionIntersectionUIElement ) )
			{
				this.parentRowStub = parentRowStub;
			}

			private SummaryRowUiaProviderStub ParentRowStub
			{
				get
				{
					return this.parentRowStub;
				}
			}

			public SummaryValue SummaryValue
			{
				get
				{
					return this.GridItem;
				}
			}

			/// <summary>
			/// The id is the value's position in its parent collection; e.g. the third value gives
			/// "2".
			/// </summary>
			protected override string GetAutomationId( )
			{
				int index = this.SummaryValue.ParentCollection.IndexOf( this.SummaryValue );
				return index.ToString( );
			}

			public override ControlType GetControlType()
			{
				return ControlType.Text;
			}

			/// <summary>
			/// Summary values report themselves as disabled and, below, as not keyboard focusable.
			/// </summary>
			protected override bool GetIsEnabled()
			{
				return false;
			}

			public override IRawElementProviderFragment GetParent()
			{
				return this.ParentRowStub.Provider;
			}

			protected override bool GetIsKeyboardFocusable()
			{
				return false;
			}

			internal override Type UIElementType
			{
				get
				{
					return typeof( SummaryValueUIElement );
				}
			}

			/// <summary>
			/// Read-only, consistent with SetValue throwing NotSupportedException.
			/// </summary>
			bool IValueProvider.IsReadOnly
			{
				get
				{
					return true;
				}
			}

			void IValueProvider.SetValue( string value )
			{
				throw new NotSupportedException( );
			}

			/// <summary>
			/// The exposed value is the summary's display text.
			/// </summary>
			string IValueProvider.Value
			{
				get
				{
					return this.SummaryValue.SummaryText;
				}
			}
		}

		#endregion // SummaryValueUiaProviderStub Class

		#region CardLabelAreaUiaProviderStubBase<T> Class

		/// <summary>
		/// Shared base for card label areas. Subclasses provide the band and the header stub
		/// factory; this class builds the header list, caches the header stubs and handles child
		/// navigation.
		/// </summary>
		internal abstract class CardLabelAreaUiaProviderStubBase<T> : GridItemUiaProviderBase<T>
		{
			internal CardLabelAreaUiaProviderStubBase( T context, RowColRegionIntersectionUIElement rowColRegionIntersectionUIElement )
				: base( new GridItemUiaContext( context, rowColRegionIntersectionUIElement ) )
			{ }

			#region Band

			internal abstract UltraGridBand Band { get; }

			#endregion

			#region Headers

			private Dictionary<HeaderBase, HeaderUiaProviderStub> headerUiaProviders;
			private List<HeaderBase> headers;
			/// <summary>
			/// Starts at -1; together with the null list, this makes the first read of Headers
			/// build the list.
			/// </summary>
			private int columnsVersion = -1;

			/// <summary>
			/// Called only on a cache miss, so each subclass can pass itself to the
			/// HeaderUiaProviderStub constructor that matches its own type.
			/// </summary>
			internal abstract HeaderUiaProviderStub CreateNewHeaderUiaProviderStub( HeaderBase header );

			/// <summary>
			/// Unlike the band header area, there is no band header here. Group headers are added
			/// only in card view with groups displayed and group headers visible; column headers
			/// are added whenever ColHeadersVisible is set. The list uses the same version-checked
			/// cache.
			/// </summary>
			internal List<HeaderBase> Headers
			{
				get
				{
					UltraGridBand band = this.Band;
					if ( this.headers != null && this.columnsVersion == band.ColumnsVersion )
						return this.headers;

					this.columnsVersion = band.ColumnsVersion;

					if ( this.headers != null )
						this.headers.Clear( );
					else
						this.headers = new List<HeaderBase>( );

					if ( band.CardView && band.GroupsDisplayed && band.GroupHeadersVisible )
					{
						GroupsCollection groups = band.Groups;
						for ( int i = 0; i < groups.Count; i++ )
						{
							UltraGridGroup group = groups[i];
							if ( !group.HiddenResolved )
								this.headers.Add( groups[i].Header );
						}
					}

					if ( band.ColHeadersVisible )
					{
						ColumnsCollection columns = band.Columns;

						for ( int i = 0; i < columns.Count; i++ )
						{
							UltraGridColumn column = columns[i];
							if ( !column.HiddenResolved && !column.IsChaptered )
								this.headers.Add( columns[i].Header );
						}
					}

					return this.headers;
				}
			}

			private Dictionary<HeaderBase, HeaderUiaProviderStub> HeaderUiaProviders
			{
				get
				{
					if ( this.headerUiaProviders == null )
						this.headerUiaProviders = new Dictionary<HeaderBase, HeaderUiaProviderStub>( );

					return this.headerUiaProviders;
				}
			}

			internal HeaderUiaProviderStub GetHeaderUiaProviderStub( HeaderBase header )
			{
				return this.GetHeaderUiaProviderStub( header, true );
			}

			/// <summary>
			/// Rejects headers of any other band with null; otherwise returns the cached stub,
			/// built through CreateNewHeaderUiaProviderStub on a miss.
			/// </summary>
			internal HeaderUiaProviderStub GetHeaderUiaProviderStub( HeaderBase header, bool createIfNeeded )
			{
				if ( header.Band != this.Band )
					return null;

				HeaderUiaProviderStub providerStub;
				bool found = this.HeaderUiaProviders.TryGetValue( header, out providerStub );

				if ( found == false && createIfNeeded )
				{
					providerStub = this.CreateNewHeaderUiaProviderStub( header );
					this.HeaderUiaProviders[header] = providerStub;
				}

				return providerStub;
			}

			#endregion // Headers

			#region UIElementType

			internal override Type UIElementType
			{
				get
				{
					return typeof( CardLabelAreaUIElement );
				}
			}

			#endregion // UIElementType

			#region GetAutomationId

			/// <summary>
			/// A fixed id shared by every card label area.
			/// </summary>
			protected override string GetAutomationId( )
			{
				return "CardLabelArea";
			}

			#endregion // GetAutomationId

			#region GetControlType

			public override ControlType GetControlType( )
			{
				return ControlType.Header;
			}

			#endregion // GetControlType

			#region GetFirstChild

			public override IRawElementProviderFragment GetFirstChild( )
			{
                List<HeaderBase> headers = this.Headers;

                if (headers.Count > 0)
                {
                    HeaderBase header = headers[0];
                    return this.GetHeaderUiaProviderStub(header).Provider;
                }

				return null;
			}

			#endregion // GetFirstChild

			#region GetLastChild

			public override IRawElementProviderFragment GetLastChild( )
			{
                List<HeaderBase> headers = this.Headers;

                int headersCount = headers.Count;

                if (headersCount > 0)
                {
                    HeaderBase header = headers[headersCount - 1];
                    return this.GetHeaderUiaProviderStub(header).Provider;
                }

                return null;
			}

			#endregion // GetLastChild

			#region GetIsEnabled

			protected override bool GetIsEnabled( )
			{
				return true;
			}

			#endregion // GetIsEnabled

			#region NavigateChildren

			/// <summary>
			/// Same stepping rule as the band header area: one position through Headers, with null
			/// past either end or for an unknown child.
			/// </summary>
			public override IRawElementProviderFragment NavigateChildren( FragmentUIAProviderStub childStub, bool forward )
			{
				HeaderUiaProviderStub headerStub = childStub as HeaderUiaProviderStub;
				if ( headerStub != null )
				{
					List<HeaderBase> headers = this.Headers;
					int index = headers.IndexOf( headerStub.Header );

					if ( index >= 0 )
					{
						index = index + ( forward ? 1 : -1 );
						if ( index < 0 || index >= headers.Count )
							return null;

						HeaderBase header = headers[index];
						return this.GetHeaderUiaProviderStub( header ).Provider;
					}

					return null;
				}

				return null;
			}

			#endregion // NavigateChildren

			#region GetIsKeyboardFocusable

			protected override bool GetIsKeyboardFocusable( )
			{
				return false;
			}

			#endregion // GetIsKeyboardFocusable
		}

		#endregion // CardLabelAreaUiaProviderStubBase<T> Class

		#endregion // UIAutomation

		#region RowColRegionAccessibleObject Class

		/// <summary>
		/// Accessible object for <see cref="RowColRegionIntersectionUIElement"/>.
		/// </summary>
        public partial class RowColRegionAccessibleObject : UIElementAccessibleObject
		{
			/// <summary>
			/// The intersection element this object describes; used by the default action and the
			/// selection check.
			/// </summary>
			private RowColRegionIntersectionUIElement rowColElement;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="rowColElement"></param>
			public RowColRegionAccessibleObject( RowColRegionIntersectionUIElement rowColElement )
				: base( rowColElement, AccessibleRole.Grouping, Shared.SR.GetString( "AccessibleName_RowColRegion" ) )
			{
				this.rowColElement = rowColElement;
			}

			/// <summary>
			/// Default action.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					return Shared.SR.GetString( "DefaultAction_RowColRegion" );
				}
			}

			/// <summary>
			/// DoDefaultAction.
			/// </summary>
			public override void DoDefaultAction()
			{
				// Only when the element is enabled and both regions exist, this intersection's row
				// and column scroll regions become the grid's active ones.
				if ( rowColElement.Enabled )
				{
					RowScrollRegion rsr = rowColElement.RowScrollRegion;
					ColScrollRegion csr = rowColElement.ColScrollRegion;

					if ( rsr != null && csr != null )
					{
						rsr.Layout.Grid.ActiveRowScrollRegion = rsr;
						csr.Layout.Grid.ActiveColScrollRegion = csr;
					}
				}
			}

			/// <summary>
			/// Overridden. Returns the specified child.
			/// </summary>
			/// <param name="index">Index of the child to retrive.</param>
			/// <returns>The child accessible object.</returns>
			public override AccessibleObject GetChild( int index )
			{
				// Exposes no children, matching the zero count from GetChildCount.
				return null;
			}

			/// <summary>
			/// Overridden. Returns the number of children.
			/// </summary>
			/// <returns>The number of children.</returns>
			public override int GetChildCount()
			{
				// In this case the actual cells are also drawn on the row col region and are added
				// as ui elements. So we must not be adding PseudoChildElements in this case.
				// 
				return 0;
			}

			/// <summary>
			/// Overridden. Returns the focused child.
			/// </summary>
			/// <returns>The focused child</returns>
			public override AccessibleObject GetFocused()
			{
				return null;
			}

			/// <summary>
			/// Overridden. Returns the selected child.
			/// </summary>
			/// <returns>The selected child</returns>
			public override AccessibleObject GetSelected()
			{
				if ( Grid == null || Grid.ActiveColScrollRegion != rowColElement.ColScrollRegion
					|| Grid.ActiveRowScrollRegion != rowColElement.RowScrollRegion )
					return null;
				return null;
			}

		}

		#endregion // RowColRegionAccessibleObject Class
    }
}
