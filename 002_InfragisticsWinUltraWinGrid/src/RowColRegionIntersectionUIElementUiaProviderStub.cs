/*
 * Exposes the grid rows shown in one row/column scroll region intersection to UI Automation. The
 * intersection's stub answers item-container searches by row name or by automation id over the
 * layout's top-level rows, fetching row stubs from the intersection element only when a row
 * matches. A nested scroll provider turns UIA scroll requests into actions on the intersection's
 * row and column scroll regions. A generic base pairs a grid item with the intersection element
 * and finds the item's on-screen UI element by descendant search. The row stubs build on it with
 * expand/collapse and scroll-into-view, and they cache child stubs for cells, headers and child
 * bands, walking sibling children in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Automation;
using System.Drawing;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class RowColRegionIntersectionUIElement
	{
		internal partial class RowColRegionIntersectionUIElementUiaProviderStub : UIElementUIAProviderStub, IItemContainerProvider
		{
			#region Private Vars


			#endregion Private Vars

			#region Private Methods

			/// <summary>
			/// Maps a UIA provider back to its grid row. Only a fragment whose stub is a
			/// RowUiaProviderStub yields a row. A null provider, a non-fragment or any other kind
			/// of stub gives null.
			/// </summary>
			private UltraGridRow GetRowFromProvider(IRawElementProviderSimple provider)
			{
				IRawElementProviderFragment fragment = provider as IRawElementProviderFragment;

				if (fragment != null)
				{
					FragmentUIAProviderStub stub = UIAutomation.Utilities.GetStub(fragment);

					RowUiaProviderStub rowStub = stub as RowUiaProviderStub;

					if (rowStub != null)
						return rowStub.Row;
				}

				return null;
			}

			#endregion Private Methods

			#region Internal Methods


			/// <summary>
			/// Tells whether the band of this rows collection draws its own header area. Hidden
			/// headers give false. Outside-border placements give true except for group-by rows.
			/// Fixed top and bottom placements give true only for the top-level collection. Any
			/// other resolved placement gives true.
			/// </summary>
			internal static bool HasBandHeader(RowsCollection rows)
			{
				UltraGridBand band = rows.Band;

				if (!band.HeadersAreaVisible)
					return false;

				switch (band.HeaderPlacementResolved)
				{
					case (HeaderPlacement.OutsideBorderSynced):
					case (HeaderPlacement.OutsideBorder):
						return (!rows.IsGroupByRows);

					case (HeaderPlacement.FixedOnTop):
						return rows.IsTopLevel;

					case (HeaderPlacement.FixedOnBottom):
						return rows.IsTopLevel;
				}

				return true;
			}

			/// <summary>
			/// Static check that is true only when the band is in card view with the MergedLabels
			/// style; every other style, and non-card bands, give false.
			/// </summary>
			internal static bool HasCardLabelArea(RowsCollection rows)
			{
				UltraGridBand band = rows.Band;

				if (!band.CardView)
					return false;

				switch (band.CardSettings.StyleResolved)
				{
					case (CardStyle.MergedLabels):
						return true;

					case (CardStyle.StandardLabels):
					case (CardStyle.VariableHeight):
					case (CardStyle.Compressed):
						return false;
				}

				return false;
			}

			#endregion Internal Methods

			#region IItemContainerProvider Members

			/// <summary>
			/// Only Name and AutomationId searches are served. Both scan only the layout's
			/// top-level Rows collection, so rows inside child bands are never found here.
			/// </summary>
			IRawElementProviderSimple IItemContainerProvider.FindItemByProperty(IRawElementProviderSimple startAfter, int propertyId, object value)
			{
				//  If the specified property can not be supported, then return null.
				if (!Enum.IsDefined(typeof(AutomationPropertyIds), propertyId))
					return null;

				// The cast is safe because the IsDefined check above has already rejected ids
				// outside the enum.
				AutomationPropertyIds property = (AutomationPropertyIds)propertyId;

				//  Process the specified property.
				switch (property)
				{
					case (AutomationPropertyIds.Name):

						string name = value.ToString();

						RowsCollection rows = this.RowScrollRegion.Layout.Rows;

						// -1 makes the loop below start at index 0 when there is no startAfter. If
						// startAfter is the row at index 3, the scan starts at index 4.
						int startIndex = -1;

						//  If the 'startAfter' provider was specified, then get the base index
						//  in the collection of rows.
						if (startAfter != null)
						{
							UltraGridRow row = this.GetRowFromProvider(startAfter);

							// A startAfter whose row is not in the top-level collection, such as a
							// row in a child band, ends the search with null instead of restarting
							// from the top.
							startIndex = rows.IndexOf(row);

							//  If the row did not exist in this collection, then return null.
							if (startIndex == -1)
								return null;
						}

						//  Loop over all the visible rows to see if we find a match.
						for (int i = startIndex + 1; i < rows.Count; ++i)
						{
							UltraGridRow row = rows[i];

							// Hidden rows are skipped, so they can never match by name.
							if (row.HiddenResolved)
								continue;

							RowColRegionIntersectionUIElement.RowUiaProviderStubBase rowStub =
								this.RowColRegionIntersectionUIElement.GetRowUiaProviderStub(row, false);

							string rowName;

							// An existing stub's name is preferred, since it may differ from the
							// default. Without a stub, the default name (a group-by row's is its
							// description) is computed so that no stub is created for rows that
							// don't match.
							if (rowStub != null)
								rowName = rowStub.Name;
							else if (row is UltraGridGroupByRow)
								rowName = ((UltraGridGroupByRow)row).Description;
							else
								rowName = RowUiaProviderStubBase.GetDefaultName(row, this.ColScrollRegion);

							// string.Compare with ignoreCase false is a case-sensitive,
							// culture-sensitive comparison, so "abc" does not match "ABC".
							if (string.Compare(name, rowName, false) == 0)
							{
								// A stub is created only for the matching row, so a search never
								// creates stubs for rows that don't match.
								if (rowStub == null)
									rowStub = this.RowColRegionIntersectionUIElement.GetRowUiaProviderStub(row, true);

								return rowStub.Provider;
							}
						}

						break;

					// Automation ids are row indexes written as text, as produced by
					// CreateAutomationId, so the id is parsed back into an index.
					case (AutomationPropertyIds.AutomationId):

						string idString = value.ToString();

						int idInt;

						bool isId = int.TryParse(idString, out idInt);

						if (!isId)
							return null;
						
						RowsCollection rowsCollection = this.RowScrollRegion.Layout.Rows;

						// An id outside 0..Count-1 matches nothing. For example, "7" in a
						// collection of 5 rows returns null.
						if (idInt < 0 || idInt >= rowsCollection.Count)
							return null;


						UltraGridRow rowById = rowsCollection[idInt];

						if (startAfter != null)
						{
							UltraGridRow startAfterRow = this.GetRowFromProvider(startAfter);

							// A start-after provider that is no row matches nothing, as in the name search.
							if (startAfterRow == null)
								return null;

							// This uses the index of the startAfter row within its own collection.
							// For example, with startAfter at index 4, id "4" gives null and id
							// "5" gives rows[5]. Unlike the name search, hidden rows are not
							// skipped here.
							int rowIndex = startAfterRow.Index;

							if (idInt <= rowIndex)
								return null;
						}
						
						var dataItemProvider = this.RowColRegionIntersectionUIElement.GetRowUiaProviderStub(rowById);

						return dataItemProvider.Provider;
				}

				// Reached when a recognized property is not handled by the switch, or when the
				// name search finds no match.
				return null;
			}

			#endregion

			#region RowColRegionIntersectionScrollProvider Class

			/// <summary>
			/// Scroll pattern for the intersection. The base receives the column region's scroll
			/// bar info as the horizontal axis and the row region's as the vertical axis, in that
			/// order.
			/// </summary>
			protected class RowColRegionIntersectionScrollProvider : ScrollBarInfo.ScrollPatternProviderBase
			{
				#region Private Vars

				private RowColRegionIntersectionUIElement rowColRegionIntersectionUIElement;

				#endregion Private Vars

				#region Constructor

				internal RowColRegionIntersectionScrollProvider(RowColRegionIntersectionUIElement rowColRegionIntersectionUIElement)
					: base(rowColRegionIntersectionUIElement.ColScrollRegion.ScrollBarInfo, rowColRegionIntersectionUIElement.RowScrollRegion.ScrollBarInfo)
				{
					this.rowColRegionIntersectionUIElement = rowColRegionIntersectionUIElement;
				}

				#endregion Constructor

				#region Properties

				#region Private Properties


				private ColScrollRegion ColScrollRegion
				{
					get
					{
						return this.rowColRegionIntersectionUIElement.ColScrollRegion;
					}
				}

				private RowScrollRegion RowScrollRegion
				{
					get
					{
						return this.rowColRegionIntersectionUIElement.RowScrollRegion;
					}
				}

				#endregion Private Properties

				#endregion Properties

				#region Methods

				#region Private Methods

				/// <summary>
				/// Maps a generic scroll bar action to a row scroll action, where First means up
				/// and Last means down. A null or unmapped action gives null, so the vertical axis
				/// is left unscrolled.
				/// </summary>
				private static RowScrollAction? GetRowScrollAction(ScrollBarAction? scrollBarAction)
				{
					if (!scrollBarAction.HasValue)
						return null;

					switch (scrollBarAction.GetValueOrDefault())
					{
						case (ScrollBarAction.Top):
							return RowScrollAction.Top;

						case (ScrollBarAction.Bottom):
							return RowScrollAction.Bottom;

						case (ScrollBarAction.LineFirst):
							return RowScrollAction.LineUp;

						case (ScrollBarAction.LineLast):
							return RowScrollAction.LineDown;

						case (ScrollBarAction.PageFirst):
							return RowScrollAction.PageUp;

						case (ScrollBarAction.PageLast):
							return RowScrollAction.PageDown;
					}

					return null;
				}

				/// <summary>
				/// Same mapping for the horizontal axis: Top becomes Left, Bottom becomes Right,
				/// and First/Last become Left/Right for both line and page steps. A null or
				/// unmapped action gives null.
				/// </summary>
				private static ColScrollAction? GetColScrollAction(ScrollBarAction? scrollBarAction)
				{
					if (!scrollBarAction.HasValue)
						return null;

					switch (scrollBarAction.GetValueOrDefault())
					{
						case (ScrollBarAction.Top):
							return ColScrollAction.Left;

						case (ScrollBarAction.Bottom):
							return ColScrollAction.Right;

						case (ScrollBarAction.LineFirst):
							return ColScrollAction.LineLeft;

						case (ScrollBarAction.LineLast):
							return ColScrollAction.LineRight;

						case (ScrollBarAction.PageFirst):
							return ColScrollAction.PageLeft;

						case (ScrollBarAction.PageLast):
							return ColScrollAction.PageRight;
					}

					return null;
				}

				#endregion Private Methods

				#region Protected Methods

				/// <summary>
				/// The horizontal range is the column region's Extent, while the vertical range
				/// below is counted in visible rows, so the two axes use different units.
				/// </summary>
				protected override double GetVisibleRangeHorizontal()
				{
					return this.ColScrollRegion.Extent;
				}

				protected override double GetVisibleRangeVertical()
				{
					return this.RowScrollRegion.VisibleRows.Count;
				}

				/// <summary>
				/// The vertical scroll is applied before the horizontal one. Each axis moves only
				/// when its action maps to a region action.
				/// </summary>
				protected override void Scroll(ScrollBarAction? horizontalScrollBarAction, ScrollBarAction? verticalScrollBarAction)
				{
					RowScrollAction? rowScrollAction = GetRowScrollAction(verticalScrollBarAction);

					if (rowScrollAction.HasValue)
						this.RowScrollRegion.Scroll(rowScrollAction.Value);

					ColScrollAction? colScrollAction = GetColScrollAction(horizontalScrollBarAction);

					if (colScrollAction.HasValue)
						this.ColScrollRegion.Scroll(colScrollAction.Value);
				}

				/// <summary>
				/// Positions are written straight to the regions, rows first, without any
				/// conversion between the two axes' units.
				/// </summary>
				protected override void SetScrollValue(int newHorizontalPosition, int newVerticalPosition)
				{
					this.RowScrollRegion.ScrollPosition = newVerticalPosition;
					this.ColScrollRegion.Position = newHorizontalPosition;
				}

				#endregion Protected Methods

				#endregion Methods
			}

			#endregion
		}

		/// <summary>
		/// Base for UIA stubs of one grid item of type T. The GridItemUiaContext passed to the base
		/// becomes Context and is read back through DataItemUiaContextInst.
		/// </summary>
		internal abstract class GridItemUiaProviderBase<T> : FragmentUIAProviderStub
		{
			#region GridItemUiaContext Class

			/// <summary>
			/// Immutable pairing of a grid item with the intersection element it is shown in. The
			/// constructor rejects null for either one.
			/// </summary>
			internal class GridItemUiaContext
			{
				#region Private Vars

				private T gridItem;
				private RowColRegionIntersectionUIElement rowColRegionIntersectionUIElement;

				#endregion Private Vars

				#region Constructor

				internal GridItemUiaContext(T gridItem, RowColRegionIntersectionUIElement rowColRegionIntersectionUIElement)
				{
					if (gridItem == null)
						throw new ArgumentNullException("gridItem");

					if (rowColRegionIntersectionUIElement == null)
						throw new ArgumentNullException("rowColRegionIntersectionUIElement");

					this.gridItem = gridItem;
					this.rowColRegionIntersectionUIElement = rowColRegionIntersectionUIElement;
				}

				#endregion Constructor

				#region Properties

				#region Public Properties

				public T GridItem
				{
					get
					{
						return this.gridItem;
					}
				}

				public RowColRegionIntersectionUIElement RowColRegionIntersectionUIElement
				{
					get
					{
						return this.rowColRegionIntersectionUIElement;
					}
				}

				#endregion Public Properties

				#endregion Properties
			}

			#endregion GridItemUiaContext Class

			#region Fields

			#region Private Fields

			#endregion Private Fields

			#endregion Fields

			#region Methods

			#region Constructors

			internal GridItemUiaProviderBase(GridItemUiaContext dataItemContext)
				: base(dataItemContext)
			{
			}

			#endregion Constructors

			#region Public Methods

			/// <summary>
			/// Converts the item's element rectangle from control coordinates to screen
			/// coordinates. It returns Rectangle.Empty when no element is found or when the control
			/// is gone.
			/// </summary>
			public override Rectangle GetBoundingRectangle()
			{
				UIElement uiElement = this.UIElement;

				if (uiElement != null)
				{
					Control control = uiElement.Control;

					// The disposing and disposed checks keep the screen conversion from running on
					// a control that is being torn down.
					if (control != null && !control.Disposing && !control.IsDisposed)
						return control.RectangleToScreen(uiElement.Rect);
				}

				return Rectangle.Empty;
			}

			/// <summary>
			/// The root comes from the intersection element, so every item stub under one
			/// intersection reports the same fragment root.
			/// </summary>
			public override IRawElementProviderFragmentRoot GetFragmentRoot()
			{
				return UIAutomation.Utilities.GetFragmentRootFromUIElement(this.RowColRegionIntersectionUIElement);
			}

			#endregion Public Methods

			#region Protected Methods

			protected override Control GetMarshallingControl()
			{
				return this.RowColRegionIntersectionUIElement.Control;
			}

			/// <summary>
			/// An item counts as offscreen exactly when no UI element for it can be found. The
			/// method always returns true after setting the flag.
			/// </summary>
			protected override bool GetIsOffscreen(out bool isOffScreen)
			{
				UIElement uiElement = this.UIElement;

				isOffScreen = (uiElement == null);

				return true;
			}

			#endregion Protected Methods

			#endregion Methods

			#region Properties

			#region Internal Properties

			/// <summary>
			/// The element type that UIElement searches for. A null type means no element is looked
			/// up at all.
			/// </summary>
			internal abstract System.Type UIElementType { get; }

			#endregion Internal Properties

			#region Private Properties

			private GridItemUiaContext DataItemUiaContextInst
			{
				get
				{
					return (GridItemUiaContext)this.Context;
				}
			}

			#endregion Private Properties

			#region Public/Internal Properties

			/// <summary>
			/// Root of the descendant search used by UIElement. By default it is the intersection
			/// element, and subclasses may return a narrower element.
			/// </summary>
			internal virtual Infragistics.Win.UIElement GetContainingUIElement()
			{
				return this.RowColRegionIntersectionUIElement;
			}

			/// <summary>
			/// Recomputed on every access. It looks under the containing element for a descendant
			/// of UIElementType whose context is UIElementContext, and gives null if the type or
			/// the container is null.
			/// </summary>
			internal virtual Infragistics.Win.UIElement UIElement
			{
				get
				{
					System.Type uiElementType = this.UIElementType;

					if (uiElementType == null)
						return null;

					UIElement containing = this.GetContainingUIElement( );

					if ( null == containing )
						return null;

					return containing.GetDescendant( uiElementType, this.UIElementContext );
				}
			}

			/// <summary>
			/// By default the element's context must be the grid item itself, so the element that
			/// matches is the one drawn for that item.
			/// </summary>
			internal virtual object UIElementContext
			{
				get
				{
					return this.GridItem;
				}
			}

			public T GridItem
			{
				get
				{
					return this.DataItemUiaContextInst.GridItem;
				}
			}

			internal ColScrollRegion ColScrollRegion
			{
				get
				{
					return this.RowColRegionIntersectionUIElement.ColScrollRegion;
				}
			}

			internal RowScrollRegion RowScrollRegion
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
					return this.DataItemUiaContextInst.RowColRegionIntersectionUIElement;
				}
			}

			#endregion Internal/Public Properties

			#endregion Properties
		}

		/// <summary>
		/// Row stub reported as a DataItem. It adds scroll-into-view and expand/collapse, where
		/// expansion means uncompressing for compressed card-style cards.
		/// </summary>
		internal abstract class RowUiaProviderStubBase : GridItemUiaProviderBase<UltraGridRow>, IScrollItemProvider, IExpandCollapseProvider
		{
			#region Fields

			#region Private Fields

			#endregion Private Fields

			#endregion Fields

			#region Methods

			#region Constructors

			internal RowUiaProviderStubBase(UltraGridRow row, RowColRegionIntersectionUIElement rowColRegionIntersectionUIElement)
				: base(new GridItemUiaContext(row, rowColRegionIntersectionUIElement))
			{
			}

			#endregion Constructors

			#region Private Methods

			/// <summary>
			/// For a card in compressed style, expanding clears IsCardCompressed and collapsing
			/// sets it. Every other row toggles Expanded.
			/// </summary>
			private void SetRowExpanded(bool expanded)
			{
				UltraGridRow row = this.Row;

				if (row.IsCard && row.IsCardStyleCompressed)
				{
					row.IsCardCompressed = !expanded;
				}
				else
				{
					row.Expanded = expanded;
				}
			}

			#endregion Private Methods

			#region Internal/Public Methods

			/// <summary>
			/// Gives internal callers the id that the base computes through the protected
			/// GetAutomationId.
			/// </summary>
			internal string GetAutomationIDInternal()
			{
				return this.GetAutomationId();
			}


			internal RowColRegionIntersectionUIElement.ChildBandUiaProviderStub GetChildBandUiaProviderStub(UltraGridChildBand childBand)
			{
				return this.GetChildBandUiaProviderStub(childBand, true);
			}

			/// <summary>
			/// The base always returns null, so only subclasses that override this supply
			/// child-band stubs. GetParent relies on an override when the parent row has one.
			/// </summary>
			internal virtual RowColRegionIntersectionUIElement.ChildBandUiaProviderStub GetChildBandUiaProviderStub(UltraGridChildBand childBand, bool createIfNeeded)
			{
				return null;
			}

			#endregion Internal/Public Methods

			#region Protected Methods

			/// <summary>
			/// The id is the row's Index within its own rows collection. For example, the third row
			/// gets "2", so rows in different child bands can share an id.
			/// </summary>
			protected override string CreateAutomationId()
			{
				return this.Row.Index.ToString();
			}

			public override ControlType GetControlType()
			{
				return ControlType.DataItem;
			}


			protected override string GetDefaultName()
			{
				return GetDefaultName(this.Row, this.ColScrollRegion);
			}

			/// <summary>
			/// The default name is the row's cell text in the band's first visible column for the
			/// given column scroll region. FindItemByProperty also uses it to get names without
			/// creating stubs.
			/// </summary>
			internal static string GetDefaultName(UltraGridRow row, ColScrollRegion colScrollRegion)
			{
				UltraGridColumn firstVisCol = row.Band.GetFirstVisibleCol(colScrollRegion, true);
				
				return row.GetCellText(firstVisCol);
			}


			/// <summary>
			/// Every activation except Disabled counts as enabled.
			/// </summary>
			protected override bool GetIsEnabled()
			{
				return this.Row.ActivationResolvedInternal != Activation.Disabled;
			}

			/// <summary>
			/// A top-level row's parent is the intersection element's provider. A child row's
			/// parent is the child-band stub of its parent row, giving the tree intersection → row
			/// → child band → rows.
			/// </summary>
			public override IRawElementProviderFragment GetParent()
			{
				UltraGridRow parentRow = this.Row.ParentRow;

				if (parentRow == null)
					return this.RowColRegionIntersectionUIElement.UIAutomationProvider;

				RowColRegionIntersectionUIElement.RowUiaProviderStubBase rowStub =
					this.RowColRegionIntersectionUIElement.GetRowUiaProviderStub(parentRow);

				return rowStub.GetChildBandUiaProviderStub(this.Row.ParentChildBand).Provider;
			}

			protected override bool GetIsKeyboardFocusable()
			{
				return true;
			}

			#endregion Protected Methods

			#endregion Methods

			#region Properties

			#region Private Properties


			#endregion Private Properties

			#region Public/Internal Properties

			/// <summary>
			/// Makes the descendant search in UIElement find the row's element, whose context is
			/// the row itself.
			/// </summary>
			internal override System.Type UIElementType
			{
				get
				{
					return typeof(RowUIElementBase);
				}
			}

			public UltraGridRow Row
			{
				get
				{
					return this.GridItem;
				}
			}

			#endregion Public/Internal Properties

			#region Internal Properties

			internal abstract void DisposeUIAProviders(UltraGridRow childRow);

			#endregion Internal Properties

			#endregion Properties

			#region IScrollItemProvider Members

			void IScrollItemProvider.ScrollIntoView()
			{
				this.RowScrollRegion.ScrollRowIntoView(this.Row);
			}
			#endregion

			#region IExpandCollapseProvider Members

			void IExpandCollapseProvider.Collapse()
			{
				this.SetRowExpanded(false);
			}

			void IExpandCollapseProvider.Expand()
			{
				this.SetRowExpanded(true);
			}

			/// <summary>
			/// A compressed-style card reports its compression state. Any other row is a LeafNode
			/// when it has no child bands or none with a visible row, and otherwise reports
			/// Collapsed or Expanded from Expanded.
			/// </summary>
			ExpandCollapseState IExpandCollapseProvider.ExpandCollapseState
			{
				get
				{
					UltraGridRow row = this.Row;

					if (row.IsCard && row.IsCardStyleCompressed)
					{
						if (row.IsCardCompressed)
							return ExpandCollapseState.Collapsed;

						return ExpandCollapseState.Expanded;
					}

					if (row.childBands == null ||
						row.childBands.GetFirstVisibleRow() == null)
					{
						return ExpandCollapseState.LeafNode;
					}
					else if (!row.Expanded)
					{
						return ExpandCollapseState.Collapsed;
					}
					else
					{
						return ExpandCollapseState.Expanded;
					}
				}
			}

			#endregion
		}

		internal partial class RowUiaProviderStub : RowUiaProviderStubBase
		{
			#region Fields

			#region Private Fields

			/// <summary>
			/// Per-row caches keyed by the child object, so repeated lookups of the same cell,
			/// header or child band return the same stub. Each dictionary is created on its first
			/// use through its property.
			/// </summary>
			private Dictionary<UltraGridChildBand, ChildBandUiaProviderStub> childBandUiaProviders;
			private Dictionary<UltraGridCell, CellUiaProviderStub> cellUiaProviders;
			private Dictionary<HeaderBase, HeaderUiaProviderStub> headerUiaProviders;

			/// <summary>
			/// Created on the first read of CardLabelAreaUiaProvider and reused after that.
			/// </summary>
			private CardLabelAreaUiaProviderStub cardLabelAreaUiaProvider;

			#endregion Private Fields

			#endregion Fields

			#region Methods

			#region Constructors

			internal RowUiaProviderStub(UltraGridRow row, RowColRegionIntersectionUIElement rowColRegionIntersectionUIElement)
				: base(row, rowColRegionIntersectionUIElement)
			{
			}

			#endregion Constructors

			#region CardLabelAreaUiaProvider

			private CardLabelAreaUiaProviderStub CardLabelAreaUiaProvider
			{
				get
				{
					if ( null == this.cardLabelAreaUiaProvider )
						this.cardLabelAreaUiaProvider = new CardLabelAreaUiaProviderStub( this.Row, this.RowColRegionIntersectionUIElement );

					return this.cardLabelAreaUiaProvider;
				}
			}

			#endregion // CardLabelAreaUiaProvider

			#region Private Methods

			#region CellUiaProviders

			private Dictionary<UltraGridCell, CellUiaProviderStub> CellUiaProviders
			{
				get
				{
					if (this.cellUiaProviders == null)
						this.cellUiaProviders = new Dictionary<UltraGridCell, CellUiaProviderStub>();

					return this.cellUiaProviders;
				}
			}

			#endregion CellUiaProviders

			#region GetFirstChildNormal

			/// <summary>
			/// Children come in the order card label area, first visible cell, then the first child
			/// band with a visible row. A compressed card exposes no children.
			/// </summary>
			private IRawElementProviderFragment GetFirstChildNormal()
			{
				if ( this.Row.IsCardCompressed )
					return null;

				CardLabelAreaUiaProviderStub cardLabelAreaUiaProviderStub = this.GetCardLabelAreaUiaProviderStub( );
                if ( null != cardLabelAreaUiaProviderStub )
                    return cardLabelAreaUiaProviderStub.Provider;

                CellUiaProviderStub cellUiaProviderStub = this.GetRelatedCellUiaProviderStub(null, true);

				if (cellUiaProviderStub != null)
					return cellUiaProviderStub.Provider;

                ChildBandUiaProviderStub childBandUiaProviderStub = this.GetRelatedChildBandUiaProviderStub( null, true );

                if ( childBandUiaProviderStub != null )
					return childBandUiaProviderStub.Provider;

				return null;
			}

			/// <summary>
			/// Row-layout variant: the first visible layout item (cell or header) comes first, then
			/// the first child band with visible rows.
			/// </summary>
			private IRawElementProviderFragment GetFirstChildRowLayout()
			{
				FragmentUIAProviderStub layoutItemUiaProvider = this.GetRelatedLayoutItemUiaProviderStub(null, true);

				if (layoutItemUiaProvider != null)
					return layoutItemUiaProvider.Provider;

				ChildBandUiaProviderStub childBandUiaProviderStub = this.GetRelatedChildBandUiaProviderStub(null, true);

				if (childBandUiaProviderStub != null)
					return childBandUiaProviderStub.Provider;

				return null;
			}

			#endregion GetFirstChildNormal

			#region GetLastChildNormal

			/// <summary>
			/// Mirror of GetFirstChildNormal: last child band first, then last visible cell, then
			/// the card label area.
			/// </summary>
			private IRawElementProviderFragment GetLastChildNormal()
			{
				if ( this.Row.IsCardCompressed )
					return null;

				ChildBandUiaProviderStub childBandUiaProviderStub = this.GetRelatedChildBandUiaProviderStub(null, false);

				if (childBandUiaProviderStub != null)
					return childBandUiaProviderStub.Provider;

				CellUiaProviderStub cellUiaProviderStub = this.GetRelatedCellUiaProviderStub(null, false);

				if (cellUiaProviderStub != null)
					return cellUiaProviderStub.Provider;

                CardLabelAreaUiaProviderStub cardLabelAreaUiaProviderStub = this.GetCardLabelAreaUiaProviderStub( );
                if ( null != cardLabelAreaUiaProviderStub )
                    return cardLabelAreaUiaProviderStub.Provider;

                return null;
			}

			/// <summary>
			/// Mirror of GetFirstChildRowLayout: the last child band, then the last visible layout
			/// item.
			/// </summary>
			private IRawElementProviderFragment GetLastChildRowLayout()
			{
				ChildBandUiaProviderStub childBandUiaProviderStub = this.GetRelatedChildBandUiaProviderStub(null, false);

				if (childBandUiaProviderStub != null)
					return childBandUiaProviderStub.Provider;

				FragmentUIAProviderStub layoutItemUiaProvider = this.GetRelatedLayoutItemUiaProviderStub(null, false);

				if (layoutItemUiaProvider != null)
					return layoutItemUiaProvider.Provider;

				return null;
			}

			#endregion GetLastChildNormal

			/// <summary>
			/// Finds the layout item for a stub: a cell maps to its column and a header maps to
			/// itself. Any other stub gives null.
			/// </summary>
			private Infragistics.Win.Layout.ILayoutItem GetLayoutItem(FragmentUIAProviderStub layoutItemUiaProviderStub)
			{
				CellUiaProviderStub cellUiaProviderStub = layoutItemUiaProviderStub as CellUiaProviderStub;

				if (cellUiaProviderStub != null)
					return cellUiaProviderStub.Cell.Column;

				HeaderUiaProviderStub headerUiaProviderStub = layoutItemUiaProviderStub as HeaderUiaProviderStub;

				if (headerUiaProviderStub != null)
					return headerUiaProviderStub.Header;

				return null;
			}

			/// <summary>
			/// With no starting cell, it picks the band's first or last visible column in this
			/// column scroll region. Otherwise it steps to the next or prior visible column. It
			/// gives null when no column remains.
			/// </summary>
			private CellUiaProviderStub GetRelatedCellUiaProviderStub(CellUiaProviderStub cellUiaProviderStub, bool forward)
			{
				UltraGridRow row = this.Row;

				UltraGridColumn relatedColumn;

				if (cellUiaProviderStub != null)
				{
					UltraGridCell cell = cellUiaProviderStub.Cell;

					UltraGridColumn col = cell.Column;

					relatedColumn = col.GetRelatedVisibleColumn(forward ? VisibleRelation.Next : VisibleRelation.Prior);
				}
				else
				{

					UltraGridBand band = row.Band;

					if (forward)
						relatedColumn = band.GetFirstVisibleCol(this.ColScrollRegion, true);
					else
						relatedColumn = band.GetLastVisibleCol(this.ColScrollRegion, true);
				}

				if (relatedColumn != null)
				{
					// The row's cell for that column is looked up, and its stub is fetched through
					// GetCellUiaProviderStub.
					UltraGridCell cell = row.Cells[relatedColumn];

					return this.GetCellUiaProviderStub(cell);
				}

				return null;
			}

			/// <summary>
			/// Steps through the row's layout items from the given stub, or from an end when there
			/// is none, and returns the stub of the next visible item. It gives null when none
			/// remains or the start can't be located.
			/// </summary>
			private FragmentUIAProviderStub GetRelatedLayoutItemUiaProviderStub(FragmentUIAProviderStub layoutItemUiaProviderStub, bool forward)
			{
				UltraGridRow row = this.Row;

				Infragistics.Win.Layout.GridBagLayoutManager gridBagLayoutManager = (Infragistics.Win.Layout.GridBagLayoutManager)row.LayoutManager;

				if (gridBagLayoutManager == null || gridBagLayoutManager.LayoutItems.Count == 0)
					return null;

				// With no start, index begins one step outside the list (-1 forward, Count
				// backward), so the first step lands on 0 or Count-1. For example, forward from
				// item 1 of 4 checks items 2 and 3, then stops at 4.
				int endIndex = (forward) ? gridBagLayoutManager.LayoutItems.Count : -1;

				int index;

				int incr = (forward) ? 1 : -1;

				if (layoutItemUiaProviderStub != null)
				{
					Infragistics.Win.Layout.ILayoutItem layoutItem = this.GetLayoutItem(layoutItemUiaProviderStub);

					index = gridBagLayoutManager.LayoutItems.IndexOf(layoutItem);

					// Several cells may share a column, so match the layout item by
					// the cell's row and column.
					if (-1 == index)
					{
						CellUiaProviderStub cellUiaProviderStub = layoutItemUiaProviderStub as CellUiaProviderStub;
						UltraGridCell cell = null == cellUiaProviderStub ? null : cellUiaProviderStub.Cell;
						if (null != cell)
						{
							for (int i = 0; i < gridBagLayoutManager.LayoutItems.Count; i++)
							{
								RowAutoSizeLayoutManagerHolder.CellLayoutItem cellLayoutItem = gridBagLayoutManager.LayoutItems[i]
									as RowAutoSizeLayoutManagerHolder.CellLayoutItem;

								if (null != cellLayoutItem && cellLayoutItem.Row == cell.Row &&
									cellLayoutItem.Column == cell.Column)
								{
									index = i;

									break;
								}
							}
						}
					}

					// A start stub that matches no layout item, even after the cell search, ends
					// the walk.
					if (-1 == index)
						return null;
				}
				else
					index = (forward) ? -1 : gridBagLayoutManager.LayoutItems.Count;

				index += incr;

				while (index != endIndex)
				{
					Infragistics.Win.Layout.ILayoutItem layoutItem = gridBagLayoutManager.LayoutItems[index];

					if (layoutItem.IsVisible)
					{
						return this.GetLayoutItemUiaProviderStub(layoutItem);
					}

					index += incr;
				}

				return null;
			}

			/// <summary>
			/// Child bands are children only while the row is expanded. Bands without a visible row
			/// are skipped. For example, going forward from band 0 of 3 when band 1 is empty
			/// returns band 2.
			/// </summary>
			private ChildBandUiaProviderStub GetRelatedChildBandUiaProviderStub(ChildBandUiaProviderStub childBandUiaProviderStub, bool forward)
			{
				UltraGridRow row = this.Row;

				if (!row.Expanded)
					return null;

				int index;

				UltraGridChildBand childBand;

				if (childBandUiaProviderStub != null)
				{
					childBand = childBandUiaProviderStub.ChildBand;

					// When the start band's index is -1, a forward walk starts over from the first
					// band, while a backward walk finds nothing.
					index = (row.ChildBands == null) ? -1 : row.childBands.IndexOf(childBand);
				}
				else
				{
					if (row.ChildBands == null || row.ChildBands.Count == 0)
						return null;

					index = (forward) ? -1 : row.ChildBands.Count;
				}

				int incr = (forward) ? 1 : -1;

				int i = index + incr;

				// The walk stays within 0..Count-1 in either direction, so it never wraps around.
				while ( i >= 0 && i < row.ChildBands.Count )
				{
					UltraGridChildBand cb = row.ChildBands[i];

					UltraGridRow cbRow = cb.Rows.GetFirstVisibleRow();

					if (cbRow != null)
					{
						return this.GetChildBandUiaProviderStub(cb);
					}

					i += incr;
				}

				return null;
			}

			#endregion Private Methods

			#region Internal/Public Methods

			internal HeaderUiaProviderStub GetHeaderUiaProviderStub(HeaderBase header)
			{
				return this.GetHeaderUiaProviderStub(header, true);
			}

			/// <summary>
			/// Only headers of this row's band get a stub here; headers of other bands give null. A
			/// stub is cached per header and created, with this row stub passed in, only when
			/// createIfNeeded is set.
			/// </summary>
			internal HeaderUiaProviderStub GetHeaderUiaProviderStub(HeaderBase header, bool createIfNeeded)
			{
				if (header.Band != this.Row.Band)
					return null;

				HeaderUiaProviderStub headerStub;

				bool stubFound = this.HeaderUiaProviders.TryGetValue(header, out headerStub);

				if (!stubFound && createIfNeeded)
				{
					headerStub = new HeaderUiaProviderStub(header, this);
					this.HeaderUiaProviders[header] = headerStub;
				}

				return headerStub;
			}

			#region ChildBandUiaProviders

			private Dictionary<UltraGridChildBand, ChildBandUiaProviderStub> ChildBandUiaProviders
			{
				get
				{
					if (this.childBandUiaProviders == null)
						this.childBandUiaProviders = new Dictionary<UltraGridChildBand, ChildBandUiaProviderStub>();

					return this.childBandUiaProviders;
				}
			}

			#endregion ChildBandUiaProviders

			#region HeaderUiaProviders

			private Dictionary<HeaderBase, HeaderUiaProviderStub> HeaderUiaProviders
			{
				get
				{
					if (this.headerUiaProviders == null)
						this.headerUiaProviders = new Dictionary<HeaderBase, HeaderUiaProviderStub>();

					return this.headerUiaProviders;
				}
			}

			#endregion HeaderUiaProviders

			#region HasCardLabelArea

			/// <summary>
			/// This instance check is true for card view with StandardLabels, VariableHeight or
			/// Compressed style, and false for MergedLabels, other styles and non-card bands.
			/// </summary>
			internal bool HasCardLabelArea( )
			{
				UltraGridBand band = this.Row.Band;

				if ( !band.CardView )
					return false;

				switch ( band.CardSettings.StyleResolved )
				{
					case ( CardStyle.MergedLabels):
						return false;
					case ( CardStyle.StandardLabels ):
					case ( CardStyle.VariableHeight ):
					case ( CardStyle.Compressed ):
						return true;
				}

				return false;
			}

			#endregion // HasCardLabelArea

			#endregion Internal/Public Methods

			#endregion Methods
		}
	}
}
