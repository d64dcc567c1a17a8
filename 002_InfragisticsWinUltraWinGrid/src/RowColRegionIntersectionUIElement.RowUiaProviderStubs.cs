/*
 * Builds the UI Automation logical tree that sits under a grid row and column scroll region
 * intersection. Each stub answers first child, last child, parent and sibling queries for one grid
 * object. A data row's children are its card label area, then its cells (or its row-layout items),
 * then its child bands when the row is expanded. A group-by row has an optional summary row
 * followed by one child band stub. A child band has band headers, then a merged card label area,
 * then its rows. Stubs are cached in per-owner dictionaries or fields and built on first request,
 * and the createIfNeeded overloads let callers look one up without creating it.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UIAutomation;
using System.Security;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Infragistics.Win.Layout;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Allows management of one intersection of a UltraGrid Row and ColScrollRegion.
	/// </summary>
	public partial class RowColRegionIntersectionUIElement : UIElement
	{
        internal partial class RowUiaProviderStub : RowUiaProviderStubBase
        {
            /// <summary>
            /// Sibling order used when the band is not in a row layout: card label area first, then
            /// cells, then child bands. From the current child stub it finds the neighbour in the
            /// given direction and falls through to the next group at each edge. For example,
            /// moving backward from the first cell finds no cell, so it goes to the card label
            /// area.
            /// </summary>
            private IRawElementProviderFragment NavigateChildrenNormal(FragmentUIAProviderStub childStub, bool forward)
            {
                // The card label area is the first group. Going forward moves to a cell looked up
                // with no current cell, and going backward from it has nowhere to go.
                if (childStub is CardLabelAreaUiaProviderStub)
                {
                    if (forward)
                    {
                        FragmentUIAProviderStub cellStub = this.GetRelatedCellUiaProviderStub(null, forward);

                        return cellStub != null ? cellStub.Provider : null;
                    }
                    else
                    {
                        return null;
                    }
                }
                else if (childStub is CellUiaProviderStub)
                {
                    // The cell lookup is tried first, so the walk leaves the cells only when this
                    // cell is at the edge in the requested direction.
                    FragmentUIAProviderStub cellStub = this.GetRelatedCellUiaProviderStub(childStub as CellUiaProviderStub, forward);
                    if (cellStub != null)
                        return cellStub.Provider;

                    // Backward from the edge cell goes to the card label area.
                    // GetCardLabelAreaUiaProviderStub returns null when the row has none, so the
                    // result is then null.
                    if (!forward)
                    {
                        CardLabelAreaUiaProviderStub cardLabelAreaProvider = this.GetCardLabelAreaUiaProviderStub();
                        return cardLabelAreaProvider != null ? cardLabelAreaProvider.Provider : null;
                    }

                    // Forward past the last cell enters the child bands only when the row is
                    // expanded. A collapsed row has no later siblings, which matches GetLastChild
                    // ending at the cells.
                    if (forward && this.Row.Expanded)
                    {
                        FragmentUIAProviderStub childBandStub = this.GetRelatedChildBandUiaProviderStub(null, forward);
                        return childBandStub != null ? childBandStub.Provider : null;
                    }
                    else
                    {
                        return null;
                    }
                }
                else if (childStub is ChildBandUiaProviderStub)
                {
                    // Child bands come last. Backward from the first one steps back into the cells
                    // by asking for a cell related to no current cell, and forward from the last
                    // one ends the walk.
                    FragmentUIAProviderStub childBandStub = this.GetRelatedChildBandUiaProviderStub(childStub as ChildBandUiaProviderStub, forward);
                    if (childBandStub != null)
                        return childBandStub.Provider;

                    if (!forward)
                    {
                        FragmentUIAProviderStub cellStub = this.GetRelatedCellUiaProviderStub(null, forward);
                        return cellStub != null ? cellStub.Provider : null;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    // A child stub of any other type has no known siblings under this row.
                    return null;
                }
            }

            /// <summary>
            /// Sibling order used for ColumnLayout and GroupLayout bands: layout items (cells or
            /// headers placed by the row layout) first, then child bands. There is no card label
            /// area step in this ordering.
            /// </summary>
            private IRawElementProviderFragment NavigateChildrenRowLayout(FragmentUIAProviderStub childStub, bool forward)
            {
                if (childStub is ChildBandUiaProviderStub)
                {
                    FragmentUIAProviderStub childBandStub = this.GetRelatedChildBandUiaProviderStub(childStub as ChildBandUiaProviderStub, forward);
                    if (childBandStub != null)
                        return childBandStub.Provider;

                    if (!forward)
                    {
                        // Backward from the first child band returns to a layout item, requested
                        // with no current item.
                        FragmentUIAProviderStub lastLayoutItemStub = this.GetRelatedLayoutItemUiaProviderStub(null, forward);
                        return lastLayoutItemStub != null ? lastLayoutItemStub.Provider : null;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    // Any stub that is not a child band must map to a layout item of this row. If
                    // GetLayoutItem gives null, the stub is not part of this row's layout and
                    // navigation returns null.
                    FragmentUIAProviderStub stub = childStub;
                    ILayoutItem layoutItem = this.GetLayoutItem(stub);

                    if (layoutItem != null)
                    {
                        FragmentUIAProviderStub layoutItemStub = this.GetRelatedLayoutItemUiaProviderStub(stub, forward);
                        if (layoutItemStub != null)
                            return layoutItemStub.Provider;

                        // After the last layout item, forward navigation continues into the child
                        // bands only for an expanded row. Backward from the first layout item
                        // yields null.
                        if (forward && this.Row.Expanded)
                        {
                            FragmentUIAProviderStub childBandStub = this.GetRelatedChildBandUiaProviderStub(null, forward);
                            return childBandStub != null ? childBandStub.Provider : null;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                        return null;
                }
            }

            /// <summary>
            /// Returns a <see cref="CardLabelAreaUiaProviderStub"/>.
            /// </summary>
            internal CardLabelAreaUiaProviderStub GetCardLabelAreaUiaProviderStub()
            {
                // The parameterless overload always allows creation.
                return this.GetCardLabelAreaUiaProviderStub(true);
            }

            /// <summary>
            /// Returns a <see cref="CardLabelAreaUiaProviderStub"/>.
            /// </summary>
            internal CardLabelAreaUiaProviderStub GetCardLabelAreaUiaProviderStub(bool createIfNeeded)
            {
                // A row without a card label area gets null whatever createIfNeeded says.
                if (!this.HasCardLabelArea())
                    return null;

                // The CardLabelAreaUiaProvider property is read only when its backing field is
                // already set or creation is allowed. With createIfNeeded false and no existing
                // stub, the result is null.
                if (this.cardLabelAreaUiaProvider != null || createIfNeeded)
                    return this.CardLabelAreaUiaProvider;

                return null;
            }

            /// <summary>
            /// Returns a <see cref="CellUiaProviderStub"/>.
            /// </summary>
            internal CellUiaProviderStub GetCellUiaProviderStub(UltraGridCell cell)
            {
                // The one-argument overload creates the stub when it is missing.
                return this.GetCellUiaProviderStub(cell, true);
            }

            /// <summary>
            /// Returns a <see cref="CellUiaProviderStub"/>.
            /// </summary>
            internal CellUiaProviderStub GetCellUiaProviderStub(UltraGridCell cell, bool createIfNeeded)
            {
                // Only cells of this stub's row are accepted, so the CellUiaProviders cache holds
                // this row's cells and nothing else.
                if (cell.Row != this.Row)
                    return null;

                CellUiaProviderStub attached;
                // TryGetValue leaves attached null on a miss. A lookup with createIfNeeded false
                // therefore returns null for a cell that has no stub yet.
                bool found = this.CellUiaProviders.TryGetValue(cell, out attached);

                if (!found && createIfNeeded)
                {
                    // The new cell stub keeps this row stub as its parent, and
                    // CellUiaProviderStub.GetParent returns that parent's provider.
                    attached = new CellUiaProviderStub(cell, this);
                    this.CellUiaProviders[cell] = attached;
                }

                return attached;
            }

            /// <summary>
            /// Returns a <see cref="ChildBandUiaProviderStub"/>.
            /// </summary>
            internal override ChildBandUiaProviderStub GetChildBandUiaProviderStub(UltraGridChildBand childBand, bool createIfNeeded)
            {
                // Child bands whose ParentRow is another row are rejected, so the cache stays per
                // row.
                if (childBand.ParentRow != this.Row)
                    return null;

                ChildBandUiaProviderStub attached;
                bool found = this.ChildBandUiaProviders.TryGetValue(childBand, out attached);

                if (!found && createIfNeeded)
                {
                    // The child band stub is given the intersection element rather than this row
                    // stub. It finds its parent through that element from the band's ParentRow.
                    attached = new ChildBandUiaProviderStub(childBand, this.RowColRegionIntersectionUIElement);
                    this.ChildBandUiaProviders[childBand] = attached;
                }

                return attached;
            }

            /// <summary>
            /// Returns the <see cref="FragmentUIAProviderStub"/> for the specfied layout item.
            /// </summary>
            internal FragmentUIAProviderStub GetLayoutItemUiaProviderStub(ILayoutItem layoutItem)
            {
                return this.GetLayoutItemUiaProviderStub(layoutItem, true);
            }

            /// <summary>
            /// Returns the <see cref="FragmentUIAProviderStub"/> for the specfied layout item.
            /// </summary>
            internal FragmentUIAProviderStub GetLayoutItemUiaProviderStub(ILayoutItem layoutItem, bool createIfNeeded)
            {
                // Turns the layout item into a cell when it can. The item may already be a cell,
                // or a column, which resolves to this row's cell in that column, or a
                // CellLayoutItem, which resolves to the cell of its own row and column.
                UltraGridCell cell = layoutItem as UltraGridCell;
                if (cell == null)
                {
                    UltraGridColumn column = layoutItem as UltraGridColumn;
                    if (column != null)
                        cell = this.Row.Cells[column];
                }

                if (cell == null)
                {
                    RowAutoSizeLayoutManagerHolder.CellLayoutItem c = layoutItem as RowAutoSizeLayoutManagerHolder.CellLayoutItem;
                    if (c != null)
                        cell = c.Row.Cells[c.Column];
                }

                // For a CellLayoutItem whose Row is not this row, GetCellUiaProviderStub returns
                // null because of its row check.
                if (cell != null)
                    return this.GetCellUiaProviderStub(cell, createIfNeeded);

                // An item that is not a cell is treated as a header. When no header can be derived
                // from it either, the result is null.
                HeaderBase header = GridUtils.GetHeaderFromLayoutItem(layoutItem);
                return header != null ? this.GetHeaderUiaProviderStub(header, createIfNeeded) : null;
            }

            /// <summary>
            /// Passes the removal of a row's stub down to the child band stub that holds it. The
            /// child band stub is looked up without creating one, so nothing is built just to be
            /// discarded.
            /// </summary>
            internal override void DisposeUIAProviders(UltraGridRow childRow)
            {
                ChildBandUiaProviderStub childBandStub = this.GetChildBandUiaProviderStub(childRow.ParentChildBand, false);
                // Nothing is forwarded when no child band stubs have been cached or the row has no
                // child bands collection.
                if (childBandStub != null && this.childBandUiaProviders != null && this.Row.childBands != null)
                    childBandStub.DisposeUIAProviders(childRow);
            }

            /// <summary>
            /// Gets (read-only) a child of an element that is the first child in the logical tree.
            /// </summary>
            /// <returns>If <b>null</b>, the control that provides this UI automation provider has no child elements in the logical tree</returns>
            public override IRawElementProviderFragment GetFirstChild()
            {
                // Picks the child ordering from the band's layout style. ColumnLayout and
                // GroupLayout use the layout-item ordering. None, CardView and any other value use
                // the card label area, cells and child bands ordering.
                RowLayoutStyle rls = this.Row.Band.RowLayoutStyle;
                switch (rls)
                {
                    case RowLayoutStyle.None:
                        return this.GetFirstChildNormal();

                    case RowLayoutStyle.ColumnLayout:
                    case RowLayoutStyle.GroupLayout:
                        return this.GetFirstChildRowLayout();

                    case RowLayoutStyle.CardView:
                    default:
                        return this.GetFirstChildNormal();
                }
            }

            /// <summary>
            /// Gets (read-only) a child of an element that is the last child in the logical tree.
            /// </summary>
            /// <returns>If <b>null</b>, the control that provides this UI automation provider has no child elements in the logical tree</returns>
            public override IRawElementProviderFragment GetLastChild()
            {
                // Uses the same style dispatch as GetFirstChild so that the first child, last
                // child and sibling walks agree on one ordering.
                RowLayoutStyle rls = this.Row.Band.RowLayoutStyle;
                switch (rls)
                {
                    case RowLayoutStyle.None:
                        return this.GetLastChildNormal();

                    case RowLayoutStyle.ColumnLayout:
                    case RowLayoutStyle.GroupLayout:
                        return this.GetLastChildRowLayout();

                    case RowLayoutStyle.CardView:
                    default:
                        return this.GetLastChildNormal();
                }
            }

            /// <summary>
            /// Conditionally nagivates to a sibling provider.
            /// </summary>
            /// <param name="childStub">The current stub.</param>
            /// <param name="forward"><b>True</b> to navigate forward; otherwise <b>False</b> to navigate backwards.</param>
            /// <returns>The next available sibling provider.</returns>
            public override IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                // Dispatches on the same style as GetFirstChild and GetLastChild. A band whose
                // style changes between calls is navigated under the new ordering.
                RowLayoutStyle rls = this.Row.Band.RowLayoutStyle;
                switch (rls)
                {
                    case RowLayoutStyle.None:
                        return this.NavigateChildrenNormal(childStub, forward);

                    case RowLayoutStyle.ColumnLayout:
                    case RowLayoutStyle.GroupLayout:
                        return this.NavigateChildrenRowLayout(childStub, forward);

                    case RowLayoutStyle.CardView:
                    default:
                        return this.NavigateChildrenNormal(childStub, forward);
                }
            }
        }

        /// <summary>
        /// Stub for a group-by row. Its children are at most a summary row and a single child band
        /// stub that stands for the grouped rows.
        /// </summary>
        internal class GroupByRowUiaProviderStub : RowUiaProviderStubBase
        {
            /// <summary>
            /// One field is enough here because a group-by row's rows share one parent child band,
            /// so no per-band dictionary is needed.
            /// </summary>
            private ChildBandUiaProviderStub childBandUiaProvider;

            internal GroupByRowUiaProviderStub(UltraGridGroupByRow groupByRow, RowColRegionIntersectionUIElement rowColRegionIntersectionUIElement)
                : base(groupByRow, rowColRegionIntersectionUIElement)
            {
            }

            private ChildBandUiaProviderStub ChildBandUiaProvider
            {
                get
                { 
                    // Built on first access from the ParentChildBand of the group-by row's Rows.
                    // Later reads return the same instance.
                    if (this.childBandUiaProvider == null) 
                        this.childBandUiaProvider = new ChildBandUiaProviderStub(this.GroupByRow.Rows.ParentChildBand, this.RowColRegionIntersectionUIElement);
                    return this.childBandUiaProvider; 
                }
            }

            /// <summary>
            /// Returns the corresponding <see cref="UltraGridGroupByRow"/>.
            /// </summary>
            public UltraGridGroupByRow GroupByRow
            {
                // The constructor only accepts an UltraGridGroupByRow, so this cast matches the
                // row passed to the base.
                get { return (UltraGridGroupByRow)this.Row; }
            }

            /// <summary>
            /// Overload for group-by rows with the same behaviour as the UltraGridRow override
            /// below. It does nothing if the child band stub was never built.
            /// </summary>
            internal void DisposeUIAProviders(UltraGridGroupByRow childRow)
            {
                ChildBandUiaProviderStub childBandStub = this.childBandUiaProvider;
                if (childBandStub != null && this.Row.childBands != null)
                    childBandStub.DisposeUIAProviders(childRow);
            }

            /// <summary>
            /// Returns a <see cref="ChildBandUiaProviderStub"/>.
            /// </summary>
            internal override ChildBandUiaProviderStub GetChildBandUiaProviderStub(UltraGridChildBand childBand, bool createIfNeeded)
            {
                // The childBand argument is not used. Every call resolves to the single child band
                // stub, created only when createIfNeeded is true or it already exists.
                return this.childBandUiaProvider != null || createIfNeeded ? this.ChildBandUiaProvider : null;
            }

            /// <summary>
            /// Returns a <see cref="SummaryRowUiaProviderStub"/> in the group-by row summary context.
            /// </summary>
            private SummaryRowUiaProviderStub GetSummaryRowUiaProvider()
            {
                // A new summary row stub is built on each call and is not cached. It is null when
                // the group-by row has no summary row in its summary context.
                UltraGridSummaryRow row = UltraGridSummaryRow.GetInGroupByRowSummaryContext(this.GroupByRow);
                return row != null ? new SummaryRowUiaProviderStub(row, this.RowColRegionIntersectionUIElement) : null;
            }

            internal override void DisposeUIAProviders(UltraGridRow childRow)
            {
                ChildBandUiaProviderStub childBandStub = this.childBandUiaProvider;
                if (childBandStub != null && this.Row.childBands != null)
                    childBandStub.DisposeUIAProviders(childRow);
            }

            /// <summary>
            /// The automation name is the group-by row's Description text.
            /// </summary>
            protected override string GetDefaultName()
            {
                return this.GroupByRow.Description;
            }

            /// <summary>
            /// Gets (read-only) a child of an element that is the first child in the logical tree.
            /// </summary>
            /// <returns>If <b>null</b>, the control that provides this UI automation provider has no child elements in the logical tree</returns>
            public override IRawElementProviderFragment GetFirstChild()
            {
                // The summary row, when present, is the first child whether or not the row is
                // expanded.
                SummaryRowUiaProviderStub summaryRowUiaProvider = this.GetSummaryRowUiaProvider();
                if (summaryRowUiaProvider != null)
                    return summaryRowUiaProvider.Provider;

                UltraGridGroupByRow thisRow = this.GroupByRow;

                // A collapsed group-by row with no summary row has no children.
                if (thisRow.Expanded)
                {
                    if (thisRow.ChildBands == null)
                        return null;

                    // The first visible row and its parent child band only confirm that there is
                    // something to show. The result is always the single child band stub, not a
                    // stub built for aBand.
                    UltraGridRow aChildRow = thisRow.ChildBands.GetFirstVisibleRow();
                    if (aChildRow == null)
                        return null;

                    UltraGridChildBand aBand = aChildRow.ParentChildBand;
                    if (aBand == null)
                        return null;

                    return this.ChildBandUiaProvider.Provider;
                }
                else
                {
                    return null;
                }
            }

            /// <summary>
            /// Gets (read-only) a child of an element that is the last child in the logical tree.
            /// </summary>
            /// <returns>If <b>null</b>, the control that provides this UI automation provider has no child elements in the logical tree</returns>
            public override IRawElementProviderFragment GetLastChild()
            {
                // Reverse of GetFirstChild: the child band is the last child of an expanded row.
                // Otherwise the summary row is the last child.
                UltraGridGroupByRow thisRow = this.GroupByRow;

                if (thisRow.Expanded)
                {
                    // In an expanded row these checks return null at once when there are no child
                    // bands, no visible row or no parent band, so the summary row check below is
                    // reached only for a collapsed row.
                    if (thisRow.ChildBands == null)
                        return null;

                    UltraGridRow aChildRow = thisRow.ChildBands.GetLastVisibleRow();
                    if (aChildRow == null)
                        return null;

                    UltraGridChildBand aBand = aChildRow.ParentChildBand;
                    if (aBand == null)
                        return null;

                    return this.ChildBandUiaProvider.Provider;
                }

                SummaryRowUiaProviderStub summaryRowUiaProvider = this.GetSummaryRowUiaProvider();
                if (summaryRowUiaProvider != null)
                    return summaryRowUiaProvider.Provider;

                return null;
            }

            /// <summary>
            /// Gets the parent of this object.
            /// </summary>
            /// <returns>The <see cref="IRawElementProviderFragment"/> that is the parent of this object, if any; otherwise, <b>null</b>.</returns>
            public override IRawElementProviderFragment GetParent()
            {
                // A top-level group-by row is parented directly by the intersection element's
                // provider. A nested one is parented by the child band stub of its parent row that
                // matches this row's ParentChildBand.
                UltraGridRow parentRow = this.Row.ParentRow;

                if (parentRow == null)
                    return this.RowColRegionIntersectionUIElement.UIAutomationProvider;

                RowColRegionIntersectionUIElement.RowUiaProviderStubBase rowUiaProviderStub = this.RowColRegionIntersectionUIElement.GetRowUiaProviderStub(parentRow);

                return rowUiaProviderStub.GetChildBandUiaProviderStub(this.Row.ParentChildBand).Provider;
            }

            /// <summary>
            /// Gets a value that indicates whether the specified control is either the keyboard focus or contains the keyboard focus.
            /// </summary>
            /// <returns><b>True</b>, if the specified control element has the keyboard focus or <b>False</b>, otherwise.</returns>
            protected override bool GetIsKeyboardFocusable()
            {
                // Group-by rows are reported as never keyboard focusable.
                return false;
            }

            /// <summary>
            /// Conditionally navigates to a sibling provider.
            /// </summary>
            /// <param name="childStub">The current stub.</param>
            /// <param name="forward"><b>True</b> to navigate forward; otherwise <b>False</b> to navigate backwards.</param>
            /// <returns>The next available sibling provider.</returns>
            public override IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                // Only two moves exist between the two possible children. Forward from the summary
                // row goes to the child band, but only for an expanded row that has a visible row.
                // Backward from the child band goes to the summary row. Every other case returns
                // null.
                if (childStub is SummaryRowUiaProviderStub)
                {
                    if (forward)
                    {
                        UltraGridGroupByRow thisRow = this.GroupByRow;

                        if (thisRow.Expanded)
                        {
                            if (thisRow.ChildBands == null)
                                return null;

                            // GetLastVisibleRow is used only to confirm that a visible row exists
                            // before returning the child band stub.
                            UltraGridRow aChildRow = thisRow.ChildBands.GetLastVisibleRow();
                            if (aChildRow == null)
                                return null;

                            UltraGridChildBand aBand = aChildRow.ParentChildBand;
                            if (aBand == null)
                                return null;

                            return this.ChildBandUiaProvider.Provider;
                        }
                    }
                }
                else if (childStub is RowColRegionIntersectionUIElement.ChildBandUiaProviderStub)
                {
                    if (!forward)
                    {
                        SummaryRowUiaProviderStub summaryRowUiaProvider = this.GetSummaryRowUiaProvider();
                        if (summaryRowUiaProvider != null)
                            return summaryRowUiaProvider.Provider;
                    }
                }

                return null;
            }

            /// <summary>
            /// Tells the base which UI element type corresponds to this stub.
            /// </summary>
            internal override Type UIElementType { get { return typeof(GroupByRowUIElement); } }
        }

        /// <summary>
        /// Stub for a band of child rows, exposed as a DataGrid. Its children in order are the band
        /// headers, the merged card label area, then the visible rows including special rows. It
        /// caches one stub per row.
        /// </summary>
        internal class ChildBandUiaProviderStub : GridItemUiaProviderBase<UltraGridChildBand>
        {
            /// <summary>
            /// Cache of row stubs keyed by row. It is created lazily through RowUiaProviders and
            /// entries are evicted by DisposeUIAProviders or when they go stale.
            /// </summary>
            private Dictionary<UltraGridRow, RowUiaProviderStubBase> rowUiaProviders;
            private BandHeadersUiaProviderStub bandHeadersUiaProvider;
            private CardMergedLabelAreaUiaProviderStub cardMergedLabelAreaUiaProvider;

            internal ChildBandUiaProviderStub(UltraGridChildBand childBand, RowColRegionIntersectionUIElement rowColRegionIntersectionUIElement)
                : base(new GridItemUiaContext(childBand, rowColRegionIntersectionUIElement))
            {
            }

            private BandHeadersUiaProviderStub BandHeadersUiaProvider
            {
                get
                {
                    if (this.bandHeadersUiaProvider == null)
                        this.bandHeadersUiaProvider = new BandHeadersUiaProviderStub(this.ChildBand.Rows, this.RowColRegionIntersectionUIElement);

                    return this.bandHeadersUiaProvider;
                }
            }

            private CardMergedLabelAreaUiaProviderStub CardMergedLabelAreaUiaProvider
            {
                get
                {
                    if (this.cardMergedLabelAreaUiaProvider == null)
                        this.cardMergedLabelAreaUiaProvider = new CardMergedLabelAreaUiaProviderStub(this.ChildBand.Rows, this.RowColRegionIntersectionUIElement);

                    return this.cardMergedLabelAreaUiaProvider;
                }
            }

            private Dictionary<UltraGridRow, RowUiaProviderStubBase> RowUiaProviders
            {
                get
                {
                    if (this.rowUiaProviders == null)
                        this.rowUiaProviders = new Dictionary<UltraGridRow, RowUiaProviderStubBase>();

                    return this.rowUiaProviders;
                }
            }

            /// <summary>
            /// A child band has no UI element of its own, so no type is reported.
            /// </summary>
            internal override Type UIElementType { get { return null; } }


            /// <summary>
            /// Returns the corresponding <see cref="UltraGridChildBand"/>.
            /// </summary>
            public UltraGridChildBand ChildBand { get { return this.GridItem; } }


            /// <summary>
            /// Drops a row's cached stub. The lookup passes false so no stub is created. A hit
            /// implies the RowUiaProviders property already created the dictionary, so the field is
            /// non-null by the time Remove runs.
            /// </summary>
            internal void DisposeUIAProviders(UltraGridRow row)
            {
                RowUiaProviderStubBase attached = this.GetRowUiaProviderStub(row, false);

                if (attached != null)
                    this.rowUiaProviders.Remove(row);
            }

            /// <summary>
            /// Returns a <see cref="BandHeadersUiaProviderStub"/>.
            /// </summary>
            internal BandHeadersUiaProviderStub GetBandHeadersUiaProviderStub()
            {
                // The parameterless overload creates the headers stub on demand.
                return GetBandHeadersUiaProviderStub(true);
            }

            /// <summary>
            /// Returns a <see cref="BandHeadersUiaProviderStub"/>.
            /// </summary>
            internal BandHeadersUiaProviderStub GetBandHeadersUiaProviderStub(bool createIfNeeded)
            {
                // Returns the existing headers stub, or builds one only when createIfNeeded is
                // true. Otherwise it returns null.
                return this.bandHeadersUiaProvider != null || createIfNeeded ? this.BandHeadersUiaProvider : null;
            }

            /// <summary>
            /// Returns a <see cref="CardMergedLabelAreaUiaProviderStub"/>.
            /// </summary>
            internal CardMergedLabelAreaUiaProviderStub GetCardMergedLabelAreaUiaProviderStub()
            {
                return GetCardMergedLabelAreaUiaProviderStub(true);
            }

            /// <summary>
            /// Returns a <see cref="CardMergedLabelAreaUiaProviderStub"/>.
            /// </summary>
            internal CardMergedLabelAreaUiaProviderStub GetCardMergedLabelAreaUiaProviderStub(bool createIfNeeded)
            {
                // Same lookup-or-create rule as the headers stub, applied to the merged card label
                // area.
                return this.cardMergedLabelAreaUiaProvider != null || createIfNeeded ? this.CardMergedLabelAreaUiaProvider : null;
            }

            /// <summary>
            /// Returns a <see cref="RowUiaProviderStubBase"/>.
            /// </summary>
            internal RowUiaProviderStubBase GetRowUiaProviderStub(UltraGridRow row)
            {
                return this.GetRowUiaProviderStub(row, true);
            }

            /// <summary>
            /// Returns a <see cref="RowUiaProviderStubBase"/>.
            /// </summary>
            internal RowUiaProviderStubBase GetRowUiaProviderStub(UltraGridRow row, bool createIfNeeded)
            {
                // Rows belonging to another child band are rejected, so the cache keys are this
                // band's rows only.
                if (row.ParentChildBand != this.ChildBand)
                    return null;

                RowUiaProviderStubBase attached;
                bool found = this.RowUiaProviders.TryGetValue(row, out attached);

                // Staleness check. If the cached stub's automation id no longer equals the row's
                // current Index as text, the entry is removed and rebuilt. For example, a stub
                // whose id is "3" is dropped once its row's Index becomes 5.
                if (found && null != attached)
                {
                    int index = row.Index;
                    if (index.ToString() != attached.GetAutomationIDInternal())
                    {
                        this.RowUiaProviders.Remove(row);
                        found = false;
                    }
                }

                if (!found && createIfNeeded)
                {
                    // CreateRowUiaProviderStub builds the stub for this row. The new stub replaces
                    // any evicted entry under the same key.
                    attached = RowColRegionIntersectionUIElement.CreateRowUiaProviderStub(row, this.RowColRegionIntersectionUIElement);

                    this.RowUiaProviders[row] = attached;
                }

                return attached;
            }

            protected override string GetAutomationId()
            {
                // The automation id is the child band's Index as text.
                int index = this.ChildBand.Index;

                return index.ToString();
            }

            public override ControlType GetControlType()
            {
                return ControlType.DataGrid;
            }

            public override IRawElementProviderFragment GetFirstChild()
            {
                // First child follows the fixed order: band headers if the rows have them, else
                // the merged card label area, else the first visible row counting special rows. If
                // none of these exist, the result is null.
                if (RowColRegionIntersectionUIElementUiaProviderStub.HasBandHeader(this.ChildBand.Rows))
                    return this.GetBandHeadersUiaProviderStub().Provider;

                if (RowColRegionIntersectionUIElementUiaProviderStub.HasCardLabelArea(this.ChildBand.Rows))
                    return this.GetCardMergedLabelAreaUiaProviderStub().Provider;

                UltraGridRow firstRow = this.ChildBand.Rows.GetFirstVisibleRow(IncludeRowTypes.SpecialRows);
                if (firstRow != null)
                    return this.GetRowUiaProviderStub(firstRow).Provider;

                return null;
            }

            public override IRawElementProviderFragment GetLastChild()
            {
                // Last child checks the same three groups in reverse: last visible row, then the
                // card label area, then the headers.
                UltraGridRow lastRow = this.ChildBand.Rows.GetLastVisibleRow(IncludeRowTypes.SpecialRows);
                if (lastRow != null)
                    return this.GetRowUiaProviderStub(lastRow).Provider;

                if (RowColRegionIntersectionUIElementUiaProviderStub.HasCardLabelArea(this.ChildBand.Rows))
                    return this.GetCardMergedLabelAreaUiaProviderStub().Provider; 

                if (RowColRegionIntersectionUIElementUiaProviderStub.HasBandHeader(this.ChildBand.Rows))
                    return this.GetBandHeadersUiaProviderStub().Provider; 

                return null;
            }

            protected override bool GetIsEnabled()
            {
                return true;
            }

            public override IRawElementProviderFragment GetParent()
            {
                UltraGridRow parentRow = this.ChildBand.ParentRow;
                // A child band is always parented by the stub of its ParentRow, taken from the
                // intersection element.
                return this.RowColRegionIntersectionUIElement.GetRowUiaProviderStub(parentRow).Provider;
            }

            public override IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                // Sibling walk between rows uses GetVisibleSiblingRow with special rows included,
                // so it matches the rows counted by GetFirstChild and GetLastChild.
                if (childStub is RowUiaProviderStubBase)
                {
                    UltraGridRow thisRow = ((RowUiaProviderStubBase)childStub).Row;
                    UltraGridRow siblingRow = thisRow.GetVisibleSiblingRow(forward, false, IncludeRowTypes.SpecialRows);

                    if (siblingRow != null)
                        return this.GetRowUiaProviderStub(siblingRow).Provider;

                    // Backward from the first row goes to the card label area if present, else to
                    // the headers. Forward past the last row returns null.
                    if (!forward)
                    {
                        if (RowColRegionIntersectionUIElementUiaProviderStub.HasCardLabelArea(this.ChildBand.Rows))
                            return this.GetCardMergedLabelAreaUiaProviderStub().Provider;

                        if (RowColRegionIntersectionUIElementUiaProviderStub.HasBandHeader(this.ChildBand.Rows))
                            return this.GetBandHeadersUiaProviderStub().Provider;
                    }
                }
                else if (childStub is BandHeadersUiaProviderStub)
                {
                    // Headers come first, so only forward moves are answered: to the card label
                    // area, else to the first visible row.
                    if (forward)
                    {
                        if (RowColRegionIntersectionUIElementUiaProviderStub.HasCardLabelArea(this.ChildBand.Rows))
                            return this.GetCardMergedLabelAreaUiaProviderStub().Provider;

                        UltraGridRow firstRow = this.ChildBand.Rows.GetFirstVisibleRow(IncludeRowTypes.SpecialRows);
                        if (firstRow != null)
                            return this.GetRowUiaProviderStub(firstRow).Provider;
                    }
                }
                else if (childStub is CardMergedLabelAreaUiaProviderStub)
                {
                    // The card label area sits between the headers and the rows. Forward goes to
                    // the first row and backward goes to the headers.
                    if (forward)
                    {
                        UltraGridRow firstRow = this.ChildBand.Rows.GetFirstVisibleRow(IncludeRowTypes.SpecialRows);
                        if (firstRow != null)
                            return this.GetRowUiaProviderStub(firstRow).Provider;
                    }
                    else
                    {
                        if (RowColRegionIntersectionUIElementUiaProviderStub.HasBandHeader(this.ChildBand.Rows))
                            return this.GetBandHeadersUiaProviderStub().Provider;
                    }
                }

                return null;
            }

            protected override bool GetIsKeyboardFocusable()
            {
                return true;
            }

            protected override void RefreshCustomProperties(Infragistics.Win.UIAutomation.CustomProperties customProperties)
            {
                base.RefreshCustomProperties(customProperties);

                // Adds a DataRowCount custom property taken from GetVisibleRowCount(false) on the
                // band's rows.
                customProperties["DataRowCount"] = this.ChildBand.Rows.GetVisibleRowCount(false);
            }
        }

        /// <summary>
        /// Stub for one cell. It hands control type, password state and most patterns to the
        /// automation provider of the cell's resolved editor, and handles ScrollItem itself.
        /// </summary>
        internal class CellUiaProviderStub : GridItemUiaProviderBase<UltraGridCell>, IScrollItemProvider, IProvideEditorContext
        {
            /// <summary>
            /// The owning row stub, fixed at construction and returned as this cell's parent.
            /// </summary>
            private RowUiaProviderStub parentRowStub;
            private EmbeddableEditorBase.EmbeddableEditorUIAProviderStub editorUIAProviderStub;

            internal CellUiaProviderStub(UltraGridCell cell, RowUiaProviderStub parentRowStub)
                : base(new GridItemUiaContext(cell, parentRowStub.RowColRegionIntersectionUIElement))
            {
                this.parentRowStub = parentRowStub;
            }

            public EmbeddableEditorBase.EmbeddableEditorUIAProviderStub EditorUIAProviderStub
            {
                get
                {
                    // The editor's provider is built once and then cached. An editor resolved
                    // differently later is not picked up by this stub.
                    if (this.editorUIAProviderStub == null)
                    {
                        EmbeddableEditorBase editorResolved = this.Cell.EditorResolved;

						IRawElementProviderFragmentRoot fragmentRoot = this.GetFragmentRoot();

                        // The cell is passed both as the owning fragment and as the
                        // IProvideEditorContext source, together with the fragment root's stub and
                        // the row's owner info for the column.
                        this.editorUIAProviderStub = editorResolved.CreateUIAutomationProvider(
                            this, 
                            Infragistics.Win.UIAutomation.Utilities.GetStub(fragmentRoot) as FragmentRootUIAProviderStub,
                            this.Cell.Row.GetEditorOwnerInfo(this.Cell.Column),
                            this);
                    }

                    return this.editorUIAProviderStub;
                }
            }

            #region IProvideEditorContext Members

            public object GetOwnerContext()
            {
                // When the cell currently has a UI element, that element (as CellUIElementBase) is
                // the editor's context. Otherwise the row is.
                if (this.UIElement != null)
                    return this.UIElement as CellUIElementBase;

                return this.Cell.Row;
            }

            #endregion
            private RowUiaProviderStub ParentRowStub { get { return this.parentRowStub; } }

            /// <summary>
            /// Returns the UltraGridCell.
            /// </summary>
            public UltraGridCell Cell { get { return this.GridItem; } }

            protected override string GetAutomationId()
            {
                // The automation id is the column's Index as text, which tells the cells of one
                // row apart.
                int index = this.Cell.Column.Index;

                return index.ToString();
            }

            /// <summary>
            /// Gets control type of the specified control.
            /// </summary>
            /// <returns>The control type of the cell's editor.</returns>
            public override ControlType GetControlType()
            {
                // Reading EditorUIAProviderStub here creates the editor provider on first use.
                return this.EditorUIAProviderStub.GetControlType();
            }

            protected override string GetDefaultName()
            {
                // The default name is the column header's caption.
                return this.Cell.Column.Header.Caption;
            }

            /// <summary>
            /// Gets (read-only) a child of an element that is the first child in the logical tree.
            /// </summary>
            /// <returns>If <b>null</b>, the control that provides this UI automation provider has no child elements in the logical tree</returns>
            public override IRawElementProviderFragment GetFirstChild()
            {
                // The editor's provider is the cell's only child. The getter creates it, so this
                // is null only if the editor returns no provider.
                if (this.EditorUIAProviderStub != null)
                    return this.EditorUIAProviderStub.Provider;

                return null;
            }

            /// <summary>
            /// Gets (read-only) a child of an element that is the last child in the logical tree.
            /// </summary>
            /// <returns>If <b>null</b>, the control that provides this UI automation provider has no child elements in the logical tree</returns>
            public override IRawElementProviderFragment GetLastChild()
            {
                // With a single child, the first and last child are the same.
                return this.GetFirstChild();
            }

            protected override bool GetIsEnabled()
            {
                // A cell counts as enabled unless its resolved activation is Disabled. Keyboard
                // focusability follows the same value.
                return this.Cell.ActivationResolvedInternal != Activation.Disabled;
            }

            public override bool GetIsPassword()
            {
                return this.EditorUIAProviderStub.GetIsPassword();
            }

            public override IRawElementProviderFragment GetParent()
            {
                return this.ParentRowStub.Provider;
            }

            protected override bool GetIsKeyboardFocusable()
            {
                return this.GetIsEnabled();
            }

            /// <summary>
            /// Gets the object that is associated with the specified pattern.
            /// </summary>
            /// <param name="patternId">A value specifying the identifier of the pattern to retrieve.</param>
            /// <returns>A reference to the current pattern interface if it is supported; otherwise null.</returns>
            public override object GetPatternProvider(AutomationPatternIds patternId)
            {
                // ScrollItem is answered by the cell itself through IScrollItemProvider. Every
                // other pattern id is handed to the editor's provider.
                switch (patternId)
                {
                    case AutomationPatternIds.ScrollItemPatternId:
                        return this;
                }

                return this.EditorUIAProviderStub.GetPatternProvider(patternId);
            }

            protected override void RefreshCustomProperties(Infragistics.Win.UIAutomation.CustomProperties customProperties)
            {
                UltraGridCell cell = this.Cell;
                // Publishes the cell's current Text as the DisplayText custom property.
                if (cell != null)
                    customProperties["DisplayText"] = cell.Text;
            }

            internal override Type UIElementType { get { return typeof(CellUIElementBase); } }

            void IScrollItemProvider.ScrollIntoView()
            {
                // Scrolls the cell into view within this intersection's row and column scroll
                // regions.
                this.RowScrollRegion.ScrollCellIntoView(this.Cell, this.ColScrollRegion);
            }
        }

        /// <summary>
        /// This stub does not have a corresponding UIElement, but UIAProviders in the 
        /// logical tree need to exist anyway. It contains all layout headers in a Row 
        /// band intersected with a ColScrollRegion.
        /// </summary>
        internal partial class BandHeadersUiaProviderStub : GridItemUiaProviderBase<RowsCollection>, IScrollItemProvider
        {
            /// <summary>
            /// Header stubs cached per header, in the same way the row and cell stubs are cached.
            /// </summary>
            private Dictionary<HeaderBase, HeaderUiaProviderStub> headerUiaProviders;
            private List<HeaderBase> headers;
            /// <summary>
            /// Starts at -1 before any value is recorded.
            /// </summary>
            private int columnsVersion = -1;

            internal BandHeadersUiaProviderStub(RowsCollection rows, RowColRegionIntersectionUIElement rowColRegionIntersectionUIElement)
				: base(new GridItemUiaContext(rows,rowColRegionIntersectionUIElement))
            {
            }

            /// <summary>
            /// The band is taken from the rows collection this stub was built with.
            /// </summary>
            private UltraGridBand Band { get { return this.Rows.Band; } }
        }
    }
}
