/*
 * Rebuilds the child elements of this row/column region intersection from the current visible
 * headers and rows. The previous children are kept in oldUIElements so the helper methods can
 * reuse them, and whatever is left there is disposed at the end. Merged cell elements are taken
 * off the end of the old children first and embedded again last, and fixed headers are positioned
 * into a separate collection before the row loop and appended after it. The row loop walks the
 * visible rows top to bottom, adding row and header elements, group-by indentation connectors, and
 * sibling row connectors; per-depth arrays carry each open connector from one row to the next. The
 * sibling connectors are gathered in their own collection, cut around child band expansion
 * indicators, and then inserted in front of any bottom-fixed row elements.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class RowColRegionIntersectionUIElement : UIElement
    {
        protected override void PositionChildElements()
        {
            // A failure while regenerating is swallowed, so positioning still goes ahead with
            // whatever headers csr currently holds.
            try
            {
                this.csr.RegenerateVisibleHeaders();
            }
            catch (Exception)
            {
            }

            // As with the headers, an exception here is ignored, and the loop below uses the rows
            // rsr holds afterwards.
            try
            {
                this.rsr.RegenerateVisibleRows();
            }
            catch (Exception)
            {
            }

            int i;
            int j;

            // The previous children act as a pool: helpers such as AddRowHelper and
            // ExtractExistingElement receive this collection to reuse elements, and what remains
            // in it is disposed at the end of the method.
            UIElementsCollection oldUIElements = this.ChildElements;
            UIElementsCollection sibConnectors = null;

            // Detaching the old collection means the children added below build a new collection,
            // while oldUIElements keeps the previous ones.
            this.childElementsCollection = null;

            UIElementsCollection mergedCellUIElements = null;

            // Extract MergedCellUIElements from the end of the old collection and move them to their own collection
            for (i = oldUIElements.Count - 1; i >= 0; i--)
            {
                // Merged cells sit at the end of the old children, so the scan runs backwards and
                // stops at the first element that is not a MergedCellUIElement. Collected this
                // way, they end up in reverse order.
                MergedCellUIElement mcell = oldUIElements[i] as MergedCellUIElement;

                if (mcell == null)
                    break;

                if (mergedCellUIElements == null)
                    mergedCellUIElements = new UIElementsCollection(i);

                // Example: with 5 old children whose indices 3 and 4 are merged cells, the scan
                // stops at index 2, the increment makes i 3, and RemoveRange(3, 2) cuts both
                // merged cells from the old collection. If every child is a merged cell, i ends at
                // 0 and all of them are removed.
                mergedCellUIElements.Add(mcell);
            }

            // Adjust the index by 1 since the loop stopped on the first non merged cell.
            i++;

            // If we found any MergedCells, remove them from the element collection
            if (mergedCellUIElements != null)
                oldUIElements.RemoveRange(i, oldUIElements.Count - i);

            // Get the UltraGridLayout and the Visible Rows collection
            UltraGridLayout layout = this.rsr.Layout;

            VisibleRowsCollection visibleRows = this.rsr.VisibleRows;
            // rowCount is captured once; the connector code later compares it with
            // visibleRows.Count and returns early if the collection changed size during the loop.
            int rowCount = visibleRows.Count;

            // Get the view style being used
            ViewStyleBase viewStyle = layout.ViewStyleImpl;

            // Declare various variables that we need inside the loop
            VisibleRow visRow = null;
            UltraGridBand band;
            UltraGridRow lastProcessedRow = null;
            Rectangle connectorRect;
            Rectangle rectTmp;

            // newRectValue is a copy of this element's rectangle; its Top and Bottom bound
            // connector ceilings, empty rows and the extension of open connectors.
            Rectangle newRectValue = this.rectValue;

            // lastRowRect holds the outside rectangle of the previous non-card row and is used to
            // bridge the gap between parent-collection changes.
            Rectangle lastRowRect = new Rectangle(0, 0, 0, 0);
            // renderRect is the working strip for the current row's sibling connector; its Y and
            // Height are recomputed for every row before use.
            Rectangle renderRect = new Rectangle(0, 0, 0, 0);

            // Sibling row connector objects indexed by hierarchical depth
            SiblingRowConnectorUIElement[] sibConnector = null;

            SiblingRowConnectorUIElement addedConnector = null;

            // depthIndex, connectorDepth and lastConnectorDepth index sibConnector by band
            // hierarchical level, and the last two track the depth of the current and previous
            // processed row.
            int depthIndex = 0;
            int connectorDepth = 0;
            int lastConnectorDepth = 0;

            // displayRowConnectors is true if they are being displayed
            bool displayRowConnectors = viewStyle.IsMultiBandDisplay;

            // Set once any row element is produced; if it stays false and no fixed headers were
            // made, fixed headers are positioned again after the loop.
            bool anyRowsDisplayed = false;

            // If expansion indicators are always shown on band zero, allow row connectors to be shown.
            if (!displayRowConnectors)
            {
                UltraGridBand bandZero = layout.BandZero;
                if ((bandZero != null) && (bandZero.ExpansionIndicatorResolved == ShowExpansionIndicator.Always))
                    displayRowConnectors = true;
            }

            // only show sibling row connectors in an UltraGrid
            if (!(layout.Grid is UltraGrid))
                displayRowConnectors = false;

            bool rowConnectorsDisplayed = true;

            if (rowConnectorsDisplayed)
                rowConnectorsDisplayed = layout.RowConnectorStyleResolved != RowConnectorStyle.None;

            // The sibConnector array is only allocated when connectors will be drawn, which is why
            // every later access to it is guarded by displayRowConnectors and
            // rowConnectorsDisplayed.
            if (displayRowConnectors && rowConnectorsDisplayed)
            {
                // Make an array to hold the sibling row connector objects, which are indexed by depth.
                sibConnector = new SiblingRowConnectorUIElement[layout.MaxBandDepthEnforced];

                // Create a container to hold our sibling row connector elements. They are
                // inserted into the child elements at the end of this method.
                sibConnectors = new UIElementsCollection(Math.Max(10, rowCount + 5));
            }

            // Rects that are drawn to the left of group by rows to support indentation in group by.
            Rectangle[] indentationGroupByRowsRect = null;

            // Flag used to indicate if the corresponding rect in the indentationGroupByRowsRect
            // represents a group by row that is expanded.
            bool[] indentationIsGroupByRowExpanded = null;

            // Array of group by rows indexed by the level where they are displayed.
            VisibleRow[] indentationGroupByVisibleRows = null;

            // The first visible row determines whether fixed headers sit above the rows and gives
            // the starting value for maxRow.
            VisibleRow firstVRow = rowCount > 0 ? visibleRows[0] : null;

            // Find the maximum level.
            int maxRow = firstVRow != null ? this.CalcVisibleRowLevel(firstVRow) : 0;

            // maxRow becomes the deepest level returned by CalcVisibleRowLevel over all visible
            // rows, or 0 with no rows; it sizes the per-level arrays below.
            for (i = rowCount - 1; i >= 0; --i)
            {
                VisibleRow vr = visibleRows[i];

                int level = this.CalcVisibleRowLevel(vr);

                if (level > maxRow)
                    maxRow = level;
            }

            int[] heightBoundaryArray = null;

            // One connector ceiling per level from 0 to maxRow, all starting at the region's top.
            // Fixed top rows and fixed headers later push these values down so connectors start
            // below them.
            int[] minYatDepthEnforced = new int[1 + maxRow];
            GridUtils.InitializeArray(minYatDepthEnforced, newRectValue.Top);

            // The group-by arrays have maxRow slots, so only levels 0 to maxRow-1 can carry an
            // indentation connector; rows at the deepest level never open one.
            if (maxRow > 0)
            {
                indentationGroupByRowsRect = new Rectangle[maxRow];
                indentationIsGroupByRowExpanded = new bool[maxRow];
                indentationGroupByVisibleRows = new VisibleRow[maxRow];

                heightBoundaryArray = new int[maxRow];
                for (i = 0; i < heightBoundaryArray.Length; i++)
                    heightBoundaryArray[i] = 0;

                // Seeds each level with the first row found there by walking every visible row up
                // through its visible parents, so ancestors of the first rows are recorded even
                // when they are not themselves in the visible collection.
                for (i = 0; i < rowCount; i++)
                {
                    for (VisibleRow curRow = visibleRows[i]; curRow != null; curRow = curRow.ParentVisibleRow)
                    {
                        int level = this.CalcVisibleRowLevel(curRow);
                        // A level with no slot is passed over, but the walk goes on to the row's
                        // parent, which is at a shallower level.
                        if (level >= indentationGroupByVisibleRows.Length)
                            continue;

                        // Once a level is filled, the first row seen there is kept and the walk
                        // for this row stops.
                        if (indentationGroupByVisibleRows[level] != null)
                            break;

                        Rectangle curDim = curRow.GetDimensions(this.ColScrollRegion, VisibleRowDimensions.OutsideRow, DimOriginBase.OnScreen);

                        indentationGroupByVisibleRows[level] = curRow;

                        // A group-by ancestor gets a strip at the row's left edge, as wide as the
                        // band's group-by indentation and starting at the inner top of this
                        // element, marked expanded so a vertical line runs down beside its visible
                        // descendants. Its Height stays 0 here and is grown as rows are processed.
                        // Because Width is non-zero, IsEmpty is false for this strip.
                        if (curRow.Row is UltraGridGroupByRow)
                        {
                            indentationGroupByRowsRect[level] = Rectangle.Empty;
                            indentationGroupByRowsRect[level].X = curDim.X;
                            indentationGroupByRowsRect[level].Width = curRow.Band.IndentationGroupByRowResolved;
                            indentationGroupByRowsRect[level].Y = this.RectInsideBorders.Top;
                            indentationIsGroupByRowExpanded[level] = true;
                        }
                        else
                        {
                            // A non-group-by row leaves an empty rectangle at its level; the
                            // connector loops test IsEmpty and skip such levels.
                            indentationGroupByRowsRect[level] = Rectangle.Empty;
                            indentationIsGroupByRowExpanded[level] = false;
                        }
                    }
                }
            }

            bool hasGroupByIndentation = maxRow > 0;

            VisibleRow previousRow = null;
            VisibleRow lastProcessedVRow = null;
            // Both depths start at -1 and are refreshed per row from the previous visible row and
            // the last row that went through connector processing.
            int prevSiblConnDepth = -1;
            int prevProcessedConnDepth = -1;
            bool isPrintLayout = layout.IsPrintLayout;

            // minRowStartY rises to the bottom of the lowest fixed top row and maxRowEndY falls to
            // the top of the highest fixed bottom row; together they clamp group-by connectors and
            // the empty rows area.
            int minRowStartY = newRectValue.Top;
            int maxRowEndY = newRectValue.Bottom;

            // Swapping in a null collection makes the fixed headers that PositionFixedHeaders adds
            // collect in a separate collection, which is captured and then replaced by the saved
            // one so rows go back into the main children.
            UIElementsCollection savedChildElements = this.childElementsCollection;
            this.childElementsCollection = null;

            bool firstVRowIsNotFixedBottom = firstVRow != null && FixedRowStyle.Bottom != firstVRow.Row.FixedResolvedLocation;
            int minRowStartYFromFixedHeaders;
            // Called before the row loop with the indentation arrays and ceilings, so the fixed
            // headers can adjust the ceilings and report in minRowStartYFromFixedHeaders how far
            // down they reach.
            this.PositionFixedHeaders(oldUIElements, firstVRowIsNotFixedBottom, indentationGroupByRowsRect, indentationIsGroupByRowExpanded, minYatDepthEnforced, out minRowStartYFromFixedHeaders);

            UIElementsCollection fixedHeaderUIElements = this.childElementsCollection;
            this.childElementsCollection = savedChildElements;

            bool showRowAutoPreviews = layout.HasEmptyRowSettings && layout.EmptyRowSettings.ShowEmptyRowsResolved;
            // With no rows, empty rows begin below the region top or below the fixed headers,
            // whichever is lower.
            int autoPreviewStartY = Math.Max(newRectValue.Top, minRowStartYFromFixedHeaders);

            // Collected so that sibling connectors crossing these indicator headers can be cut
            // around them after the loop.
            List<ChildBandExpansionIndicatorHeaderUIElement> expansionIndicators = new List<ChildBandExpansionIndicatorHeaderUIElement>();

            for (i = 0; i < rowCount; i++)
            {
                if (i > 0)
                    previousRow = visibleRows[i - 1];

                VisibleRow curVRow = visibleRows[i];

                // Attached headers for the row are added before the row element itself.
                this.AddAttachedHeaders(curVRow, oldUIElements, indentationGroupByRowsRect, indentationIsGroupByRowExpanded, minYatDepthEnforced);

                // Get the bounds of the row
                Rectangle curRect = curVRow.GetDimensions(this.ColScrollRegion, VisibleRowDimensions.OutsideRow, DimOriginBase.OnScreen);

                // In print layout the loop stops at the first row, other than the first, whose
                // bottom extends past the region; the first row is always laid out even if it
                // overflows.
                if (isPrintLayout && i > 0 && curVRow.BottomInClientOverall > newRectValue.Bottom)
                    break;

                if (previousRow != null)
                    prevSiblConnDepth = this.CalcVisibleRowLevel(previousRow);

                if (lastProcessedVRow != null)
                    prevProcessedConnDepth = this.CalcVisibleRowLevel(lastProcessedVRow);

                // Get the band that the row belongs to
                band = curVRow.Row.Band;

                // Get the depth of the row so we can correctly position it
                int curVRowDepth = this.CalcVisibleRowLevel(curVRow);

                bool isGroupByRow = curVRow.Row is UltraGridGroupByRow;

                bool isFromGroupByRowsParentCollection = curVRow.Row.IsFromGroupByRowsParentCollection;

                UIElement rowUIElement = null;

                BandHeadersUIElement hdrsElementToUse = null;

                // Group-by rows and card view rows take the simple path: a row element with no
                // border merging, and for group-by rows a band header when the row has one.
                if (isGroupByRow || curVRow.Band.CardView)
                {
                    rowUIElement = this.AddRowHelper(oldUIElements, ref curRect, curVRow, false);

                    if (isGroupByRow && curVRow.HasHeader)
                        hdrsElementToUse = this.AddBandHeaderHelper(oldUIElements, curVRow.Band, curVRow, 0, false);
                }
                else
                {
                    // skipDblTopBorderDisplay is kept unchanged for the header check below, while
                    // skipDblTopBorderForRow may be cleared so the row draws its own top border.
                    bool skipDblTopBorderDisplay = curVRow.SkipDblTopBorderDisplay();
                    bool skipDblTopBorderForRow = skipDblTopBorderDisplay;

                    // if the header is visible and its borders can be merged with the row's,
                    // the row still draws its own top border
                    if (skipDblTopBorderForRow && curVRow.HasHeader &&
                        layout.CanMergeAdjacentBorders(curVRow.Band.BorderStyleHeaderResolved) &&
                        layout.CanMergeAdjacentBorders(curVRow.Band.BorderStyleRowSelectorResolved) &&
                        curVRow.Band.GetTotalHeaderHeight() > 0)
                        skipDblTopBorderForRow = false;

                    // Hidden rows get no row element, but can still contribute headers and
                    // connector geometry through curRect.
                    if (!curVRow.Row.HiddenResolved)
                    {
                        rowUIElement = this.AddRowHelper(oldUIElements, ref curRect, curVRow, skipDblTopBorderForRow);

                        anyRowsDisplayed = true;
                    }

                    if (curVRow.HasHeader)
                    {
                        hdrsElementToUse = this.AddBandHeaderHelper(oldUIElements, curVRow.Band, curVRow, 0, false);

                        ChildBandExpansionIndicatorHeaderUIElement childExpIndicatorElement = this.AddChildBandExpansionIndicatorHeaderUIElement(oldUIElements, viewStyle, band, curVRow, hdrsElementToUse);
                        if (childExpIndicatorElement != null)
                            expansionIndicators.Add(childExpIndicatorElement);

                        // Tell the row element that the top border is overlapped by the headers.
                        RowUIElementBase rowElementBase = rowUIElement as RowUIElementBase;
                        // Only done when the element really belongs to this row and the double top
                        // border was to be skipped, since the header then covers the row's top
                        // border.
                        if (rowElementBase != null && rowElementBase.Row == curVRow.Row && skipDblTopBorderDisplay)
                            rowElementBase.InitializeTopBorderOverlappedWithHeaders(true);
                    }
                }

                // Covers the group-by and card view path, which does not set the flag itself.
                if (!anyRowsDisplayed)
                    anyRowsDisplayed = rowUIElement != null;

                FixedRowStyle fixedStyle = curVRow.Row.FixedResolvedLocation;

                // Example: a fixed top row spanning 40 to 60 raises minRowStartY to at least 60,
                // and SetRowConnectorCeilings receives that value with the row's depth so
                // connectors start below it.
                if (FixedRowStyle.Top == fixedStyle)
                {
                    minRowStartY = Math.Max(minRowStartY, curRect.Bottom);
                    this.SetRowConnectorCeilings(minYatDepthEnforced, minRowStartY, curVRowDepth);
                }
                else if (FixedRowStyle.Bottom == fixedStyle)
                {
                    maxRowEndY = Math.Min(maxRowEndY, curRect.Top);
                }

                // autoPreviewStartY ends up just below the last row that is not bottom-fixed.
                // Example: curRect bottom 200, height 20, spacing after 2 gives 202; for a hidden
                // row it becomes 202 - 22 = 180, which is the row's own top.
                if (showRowAutoPreviews && FixedRowStyle.Bottom != fixedStyle)
                {
                    autoPreviewStartY = curRect.Bottom + curVRow.Row.RowSpacingAfterResolved;

                    if (curVRow.Row.HiddenResolved)
                        autoPreviewStartY = autoPreviewStartY - (curRect.Height + curVRow.Row.RowSpacingAfterResolved);
                }

                if (hasGroupByIndentation)
                {
                    int curIndentLevel = this.CalcVisibleRowLevel(curVRow);

                    if (previousRow != null)
                    {
                        // Closes group-by connectors from the current row's level down to, but not
                        // including, the previous row's level: a group that was open at a deeper
                        // level than this row has ended, so its strip is emitted ending at this
                        // row.
                        for (int groupingLevel = curIndentLevel; groupingLevel < indentationGroupByRowsRect.Length; groupingLevel++)
                        {
                            // The loop only visits levels shallower than the previous row's depth;
                            // at or below it no group can have ended.
                            if (prevSiblConnDepth <= groupingLevel)
                                break;

                            if (indentationGroupByRowsRect[groupingLevel].IsEmpty || !indentationIsGroupByRowExpanded[groupingLevel])
                                continue;

                            // Reuses a GroupByRowConnectorUIElement from the old children when
                            // ExtractExistingElement returns one, otherwise creates a new one.
                            GroupByRowConnectorUIElement groupByRowConnector = (GroupByRowConnectorUIElement)UIElement.ExtractExistingElement(oldUIElements, typeof(GroupByRowConnectorUIElement), true);
                            if (groupByRowConnector == null)
                                groupByRowConnector = new GroupByRowConnectorUIElement(this);

                            UltraGridGroupByRow groupByRow = indentationGroupByVisibleRows[groupingLevel].Row as UltraGridGroupByRow;

                            groupByRowConnector.Initialize(groupByRow);

                            Rectangle groupByRowConnectorRect = indentationGroupByRowsRect[groupingLevel];
                            // Keeps the strip from starting above the bottom of any fixed top
                            // rows.
                            groupByRowConnectorRect.Y = Math.Max(groupByRowConnectorRect.Y, minRowStartY);

                            // By default the strip ends at the current row's top; a smaller
                            // non-zero boundary recorded for a shallower level below the strip's
                            // top would shorten it.
                            int bottomValue = curRect.Top;
                            if (heightBoundaryArray != null)
                            {
                                for (j = 0; j < groupingLevel && j < heightBoundaryArray.Length; j++)
                                {
                                    if (heightBoundaryArray[j] > groupByRowConnectorRect.Top)
                                    {
                                        if (heightBoundaryArray[j] > 0 && bottomValue > heightBoundaryArray[j])
                                            bottomValue = heightBoundaryArray[j];
                                    }
                                }
                            }

                            // When the row shows a band header, the connector stops at the
                            // header's top instead of the row's top.
                            if (curVRow.HasHeader && hdrsElementToUse != null)
                            {
                                Rectangle tmpRect = hdrsElementToUse.Rect;
                                bottomValue = tmpRect.Top;
                            }

                            groupByRowConnectorRect.Height = bottomValue - groupByRowConnectorRect.Top;

                            groupByRowConnector.Rect = groupByRowConnectorRect;

                            this.ChildElements.Add(groupByRowConnector);

                            // Marking the level collapsed prevents this strip from being extended
                            // by later rows or emitted again after the loop.
                            indentationIsGroupByRowExpanded[groupingLevel] = false;
                        }
                    }

                    // Update whether or not the group by row is expanded and where the
                    // vertical connector below it starts.
                    if (curIndentLevel < indentationGroupByRowsRect.Length)
                    {
                        // A group-by row opens its own level: an expanded row starts its strip at
                        // its own bottom, and a collapsed row sets Y to -1 so that no strip is
                        // drawn at that level.
                        UltraGridGroupByRow groupByRow = curVRow.Row as UltraGridGroupByRow;
                        if (groupByRow != null)
                        {
                            indentationIsGroupByRowExpanded[curIndentLevel] = groupByRow.Expanded;
                            indentationGroupByRowsRect[curIndentLevel].Y = indentationIsGroupByRowExpanded[curIndentLevel] ? curRect.Bottom : -1;
                            indentationGroupByVisibleRows[curIndentLevel] = curVRow;
                        }
                    }

                    // Update the heights of any elements that belong on a level above us
                    for (int groupingLevel = 0; groupingLevel < curIndentLevel; groupingLevel++)
                    {
                        // Every open strip at a shallower level grows to the current row's bottom.
                        // Example: a strip with Top 120 and a row ending at 200 gets Height 80.
                        if (indentationGroupByRowsRect[groupingLevel].IsEmpty || !indentationIsGroupByRowExpanded[groupingLevel])
                            continue;

                        indentationGroupByRowsRect[groupingLevel].Height = curRect.Bottom - indentationGroupByRowsRect[groupingLevel].Top;
                    }
                }

                if (!curVRow.Band.CardView)
                {
                    // Sibling connectors are computed for every non-card row; rectTmp keeps the
                    // row's outside rectangle for geometry and for lastRowRect.
                    rectTmp = curRect;

                    // A single childless band without expansion indicators needs no hierarchy connectors.
                    if ((lastProcessedRow == null) && displayRowConnectors && (band.ParentBand == null) && !band.HasChildBands())
                    {
                        // Only Never or Default turn connectors off here; any other setting keeps
                        // them for the single top-level band.
                        if (band.ExpansionIndicatorResolved == ShowExpansionIndicator.Never
                            || band.ExpansionIndicatorResolved == ShowExpansionIndicator.Default)
                            displayRowConnectors = false;
                    }

                    if (displayRowConnectors && rowConnectorsDisplayed)
                    {
                        bool drawingConnectors = false;
                        bool drawExpansionIndicatorExtent = curVRow.Row.HasExpansionIndicator;

                        // if the count of visible rows changed while processing the loop, stop
                        if (rowCount != visibleRows.Count)
                            return;

                        // Connector depth comes from the band's hierarchical level, while
                        // curVRowDepth comes from CalcVisibleRowLevel; sibConnector is indexed by
                        // the band level.
                        connectorDepth = band.HierarchicalLevel;

                        Rectangle rowRect = rowUIElement != null ? rowUIElement.Rect : rectTmp;
                        // Example: a row at Top 100 with Height 20 gives centerOfRow 100 + 1 + 10
                        // = 111; a connector not starting at the ceiling then gets Y 110 and
                        // Height 1.
                        int centerOfRow = rowRect.Top + 1 + (rowRect.Height / 2);

                        UltraGridRow parentRow = curVRow.Row.ParentRow;
                        bool hasGroupByRowParent = parentRow is UltraGridGroupByRow;

                        // The first processed row starts its connector at the ceiling for its
                        // depth when it continues a sibling chain from above the visible area,
                        // unless its previous sibling comes from a group-by rows collection or it
                        // is the first child directly under a group-by row.
                        bool startAtDepthCeiling =
                            (!hasGroupByRowParent || curVRow.Row.HasPrevSibling(false, true, IncludeRowTypes.SpecialRows))
                            && lastProcessedRow == null
                            && !this.IsPrevSiblingRowFromGroupByRowsCollection(curVRow.Row)
                            && ((!viewStyle.HasMultiRowTiers && connectorDepth > 0)
                                || curVRow.Row.HasPrevSibling(false, true, IncludeRowTypes.SpecialRows)
                                || curVRow.Row.HasSiblingInPrevSiblingBand(true, true));

                        if (startAtDepthCeiling)
                        {
                            renderRect.Y = minYatDepthEnforced[curVRowDepth];
                        }
                        else
                        {
                            renderRect.Y = centerOfRow - 1;

                            UltraGridChildBand parentChildBand = curVRow.Row.ParentChildBand;

                            // For a placeholder row in the parent's last child band the start
                            // moves up by the row's height.
                            if (curVRow.Row.IsPlaceHolderRow && parentChildBand != null && parentChildBand.Index == curVRow.Row.ParentRow.ChildBands.Count - 1)
                                renderRect.Y -= curVRow.Row.Height;
                        }

                        renderRect.Height = centerOfRow - renderRect.Top;

                        // The strip is 5 pixels wide, starting 2 pixels left of the band's
                        // connector line offset, so the line sits in the middle column.
                        renderRect.X = rectTmp.Left + band.RowConnectorLineOffset - 2;
                        renderRect.Width = 5;

                        // When the row has an expansion indicator and the strip does not start at
                        // the ceiling, it shifts down by half the indicator width rounded up; a
                        // width of 9 moves it 5 pixels.
                        if (drawExpansionIndicatorExtent && renderRect.Top > minYatDepthEnforced[curVRowDepth])
                            renderRect.Offset(0, (band.ExpansionIndicatorWidth + 1) / 2);

                        // For the first processed row, connectors for ancestors and previous
                        // siblings may lie above the visible area and must be started here, since
                        // no earlier row created them.
                        if (lastProcessedRow == null)
                        {
                            bool displayedNonCardSiblingConnector = false;

                            // Connect each ancestor that has a following sibling.
                            for (visRow = curVRow.ParentVisibleRow; visRow != null; visRow = visRow.ParentVisibleRow)
                            {
                                // Don't show sibling row connectors for group-by rows.
                                if (visRow.Row is UltraGridGroupByRow)
                                    continue;

                                // Only ancestors with a following sibling, in their own collection
                                // or in a later sibling band, need a line passing beside the
                                // current row.
                                if (!visRow.Row.HasNextSibling(false, true, IncludeRowTypes.SpecialRows) && !visRow.Row.HasSiblingInNextSiblingBand(true, true))
                                    continue;

                                if (this.IsNextSiblingRowFromGroupByRowsCollection(visRow.Row))
                                    continue;

                                connectorRect = renderRect;

                                int offset = 0;
                                // The horizontal shift moves the strip from the current band's
                                // indent to the ancestor band's indent, using fixed header origins
                                // when multi-row tiers use fixed headers and plain band origins
                                // otherwise.
                                if (viewStyle.HasMultiRowTiers && band.UseFixedHeadersResolved(this.csr))
                                {
                                    int visRowOrigin = this.csr.GetBandOrigin(visRow.Band) + visRow.Band.GetFixedHeaders_OriginDelta(this.csr);
                                    int curRowOrigin = this.csr.GetBandOrigin(band) + band.GetFixedHeaders_OriginDelta(this.csr);

                                    // calc the fixed header area delta
                                    offset = visRowOrigin - curRowOrigin;
                                }
                                else
                                {
                                    // calc the origin (indent) delta between the connector band and the current band
                                    offset = visRow.Band.GetOrigin() - band.GetOrigin();
                                }

                                // Adjust for any indentation of a group-by row.
                                if (curVRow.Row is UltraGridGroupByRow)
                                    offset -= band.CalcGroupByRowIndent((UltraGridGroupByRow)curVRow.Row);

                                connectorRect.Offset(offset, 0);

                                int rowConDepth = this.CalcVisibleRowLevel(visRow);

                                // An ancestor with no earlier sibling starts its line at the
                                // current row's center; otherwise the line runs from that ancestor
                                // level's ceiling.
                                if (lastProcessedRow != null || this.IsPrevSiblingRowFromGroupByRowsCollection(visRow.Row) ||
                                    ((viewStyle.HasMultiRowTiers || connectorDepth <= 0)
                                    && !visRow.Row.HasPrevSibling(false, true, IncludeRowTypes.SpecialRows)
                                    && !visRow.Row.HasSiblingInPrevSiblingBand(true, true)))
                                {
                                    connectorRect.Y = centerOfRow - 1;
                                }
                                else
                                {
                                    connectorRect.Y = minYatDepthEnforced[rowConDepth];
                                }

                                addedConnector = this.AddRowConnectorHelper(sibConnectors, oldUIElements, connectorRect, visRow.Band, visRow.Row, false);

                                // mark the connector so that we know there's another
                                // peer hierarchy node above it
                                if (addedConnector != null)
                                {
                                    addedConnector.SetRowAboveTipEnabled(true);

                                    // Stored per ancestor level so later rows and the final pass
                                    // can extend this connector downward.
                                    sibConnector[visRow.Band.HierarchicalLevel] = addedConnector;
                                }
                            }

                            connectorRect = renderRect;

                            if (!isFromGroupByRowsParentCollection)
                            {
                                // The connector above the row stops short of the indicator by half
                                // its width, using integer division: 9 gives 4.
                                if (drawExpansionIndicatorExtent)
                                    connectorRect.Height = connectorRect.Height - band.ExpansionIndicatorWidth / 2;

                                // Draws the line from above down to this row, attached to the
                                // previous visible relative, when the row has a previous sibling
                                // that is not from a group-by rows collection.
                                if ((!hasGroupByRowParent || curVRow.Row.Band.GetChildBandCount(true) > 0) &&
                                    (curVRow.Row.HasPrevSibling(false, true, IncludeRowTypes.SpecialRows) ||
                                    (!hasGroupByRowParent && curVRow.Row.HasSiblingInPrevSiblingBand(true, true))) &&
                                    !this.IsPrevSiblingRowFromGroupByRowsCollection(curVRow.Row))
                                {
                                    UltraGridRow prevRelativeRow = curVRow.Row.GetPrevVisibleRelative(true, true, false);

                                    if (prevRelativeRow != null && !(prevRelativeRow is UltraGridGroupByRow))
                                    {
                                        addedConnector = this.AddRowConnectorHelper(sibConnectors, oldUIElements, connectorRect, prevRelativeRow.Band, prevRelativeRow, false);

                                        if (addedConnector != null)
                                            addedConnector.SetRowAboveTipEnabled(true);

                                        displayedNonCardSiblingConnector = true;
                                    }
                                }
                            }

                            // If we didn't display a connector yet, connect the row to its parent.
                            if (!viewStyle.HasMultiRowTiers)
                            {
                                visRow = curVRow.ParentVisibleRow;

                                if (visRow != null
                                    // Don't show sibling row connectors for group-by rows.
                                    && !(visRow.Row is UltraGridGroupByRow)
                                    && !(curVRow.Row is UltraGridGroupByRow)
                                    && !displayedNonCardSiblingConnector)
                                {
                                    addedConnector = this.AddRowConnectorHelper(sibConnectors, oldUIElements, connectorRect, visRow.Band, visRow.Row, true);

                                    if (addedConnector != null)
                                        addedConnector.SetRowAboveTipEnabled(true);

                                    displayedNonCardSiblingConnector = true;
                                }
                            }

                            // A connector was added above the row, so continue below it.
                            if (displayedNonCardSiblingConnector)
                            {
                                // After a connector above the row, the strip restarts just under
                                // it, and below the indicator if there is one, with Height 1 until
                                // a later row stretches it.
                                renderRect.Y = connectorRect.Bottom - 1;

                                if (drawExpansionIndicatorExtent)
                                    renderRect.Y = renderRect.Y + band.ExpansionIndicatorWidth;

                                renderRect.Height = 1;
                            }

                            // Only a following sibling makes this row start a connector that later
                            // rows extend.
                            if (curVRow.Row.HasNextSibling(false, true, IncludeRowTypes.SpecialRows) ||
                                (curVRow.Row.HasSiblingInNextSiblingBand(true, true) && !this.IsNextSiblingRowFromGroupByRowsCollection(curVRow.Row)))
                            {
                                drawingConnectors = true;
                            }
                        }
                        else if (lastProcessedRow.ParentCollection != curVRow.Row.ParentCollection)
                        {
                            // The row lies in a different parent collection than the last
                            // processed row; this branch handles moving to a shallower level, or
                            // any change when rows are not tiered.
                            if (curVRowDepth < prevProcessedConnDepth || !viewStyle.HasMultiRowTiers)
                            {
                                bool rowConnectorAdded = false;

                                if (sibConnector[connectorDepth] == null)
                                {
                                    UltraGridRow siblingRow = curVRow.Row.GetVisibleSiblingRow(false, true, IncludeRowTypes.SpecialRows);

                                    if (curVRow.ParentVisibleRow != null)
                                    {
                                        // No connector is open at this depth, and the parent row,
                                        // or the sibling found, is not among the visible rows, so
                                        // the line must start at this level's ceiling.
                                        if ((!visibleRows.HasAssociatedVisibleRow(curVRow.ParentVisibleRow.Row)
                                            && !curVRow.ParentVisibleRow.Row.IsFromGroupByRowsParentCollection
                                            && siblingRow == null)
                                            || (siblingRow != null
                                            && !visibleRows.HasAssociatedVisibleRow(siblingRow)
                                            && !siblingRow.IsFromGroupByRowsParentCollection
                                            && !siblingRow.IsCard))
                                        {
                                            connectorRect = renderRect;
                                            connectorRect.Y = minYatDepthEnforced[this.CalcVisibleRowLevel(curVRow)];

                                            int expannAdj;
                                            if (!drawExpansionIndicatorExtent)
                                                expannAdj = 0;
                                            else
                                                expannAdj = band.ExpansionIndicatorWidth;

                                            // Example: renderRect.Y 110 with indicator width 9
                                            // gives a bottom of 101; with ceiling 30 the connector
                                            // height is 71.
                                            int connectorBottom = renderRect.Y - expannAdj;
                                            connectorRect.Height = connectorBottom - connectorRect.Y;

                                            // When the band differs from the row's band, the strip
                                            // is shifted by the difference in their origins.
                                            if (band != curVRow.Band)
                                            {
                                                // calc the origin (indent) delta between the row's band and the current band
                                                int offset = curVRow.Band.GetOrigin() - band.GetOrigin();

                                                connectorRect.Offset(offset, 0);
                                            }

                                            this.AddRowConnectorHelper(sibConnectors, oldUIElements, connectorRect, band, curVRow.Row, false);
                                            rowConnectorAdded = true;
                                        }
                                    }
                                }

                                // Extend the last sibling connector at this depth down to the current row.
                                if (sibConnector[connectorDepth] != null)
                                {
                                    // The last open connector at this depth is stretched to the
                                    // current strip's top, less the indicator width minus one when
                                    // there is an indicator.
                                    connectorRect = sibConnector[connectorDepth].Rect;
                                    connectorRect.Height = renderRect.Top - connectorRect.Top;
                                    lastRowRect.Height = renderRect.Top - lastRowRect.Top;

                                    if (drawExpansionIndicatorExtent)
                                        connectorRect.Height = connectorRect.Height - (band.ExpansionIndicatorWidth - 1);

                                    sibConnector[connectorDepth].Rect = connectorRect;
                                }

                                // Clears all depths from the current one to the last processed
                                // depth, so connectors left over from the deeper rows are no
                                // longer extended. Example: moving from depth 2 to depth 0 clears
                                // slots 0, 1 and 2.
                                for (depthIndex = connectorDepth; depthIndex <= lastConnectorDepth; depthIndex++)
                                    sibConnector[depthIndex] = null;

                                if (!curVRow.Row.HiddenResolved &&
                                    !isFromGroupByRowsParentCollection &&
                                    !viewStyle.HasMultiRowTiers &&
                                    !lastProcessedRow.IsFromGroupByRowsParentCollection &&
                                    !rowConnectorAdded &&
                                    !this.IsPrevSiblingRowFromGroupByRowsCollection(curVRow.Row))
                                {
                                    // Bridges the gap from the previous row's bottom to this
                                    // strip's top, minus the indicator width, with at least 1
                                    // pixel of height.
                                    int bottom = renderRect.Top;
                                    renderRect.Y = lastRowRect.Bottom;
                                    renderRect.Height = bottom - lastRowRect.Bottom;

                                    if (drawExpansionIndicatorExtent)
                                        renderRect.Height -= band.ExpansionIndicatorWidth;

                                    renderRect.Height = Math.Max(1, renderRect.Height);

                                    // When this row is deeper than the last processed row, the
                                    // bridge is attached to the parent row and the strip then
                                    // restarts below it.
                                    if (curVRowDepth > prevProcessedConnDepth)
                                    {
                                        visRow = curVRow.ParentVisibleRow;

                                        if (visRow != null)
                                        {
                                            connectorRect = renderRect;

                                            this.AddRowConnectorHelper(sibConnectors, oldUIElements, connectorRect, visRow.Band, visRow.Row, true);

                                            renderRect.Y = connectorRect.Bottom;

                                            if (drawExpansionIndicatorExtent)
                                                renderRect.Y = renderRect.Y + band.ExpansionIndicatorWidth;

                                            renderRect.Height = 1;
                                        }
                                    }

                                    drawingConnectors = true;
                                }
                                else if (curVRow.Row.HasNextSibling(false, true, IncludeRowTypes.SpecialRows) ||
                                    (curVRow.Row.HasSiblingInNextSiblingBand(true, true) && !this.IsNextSiblingRowFromGroupByRowsCollection(curVRow.Row)))
                                {
                                    drawingConnectors = true;
                                }
                            }
                            else
                            {
                                drawingConnectors = true;
                            }
                        }
                        else if (curVRow.Row.HasPrevSibling(false, true, IncludeRowTypes.SpecialRows) ||
                            curVRow.Row.HasNextSibling(false, true, IncludeRowTypes.SpecialRows) ||
                            (curVRow.Row.HasSiblingInNextSiblingBand(true, true) && !this.IsNextSiblingRowFromGroupByRowsCollection(curVRow.Row)) ||
                            (curVRow.Row.HasSiblingInPrevSiblingBand(true, true) && !this.IsPrevSiblingRowFromGroupByRowsCollection(curVRow.Row)))
                        {
                            // Within the same parent collection, the row joins the connector chain
                            // if it has any sibling before or after it.
                            drawingConnectors = true;
                        }
                        else
                        {
                            // depthIndex still holds the value from the last loop that assigned
                            // it, not necessarily connectorDepth.
                            sibConnector[depthIndex] = null;
                        }

                        if (drawingConnectors)
                        {
                            // Extend the previous connector at this depth down to the current row.
                            if (sibConnector[connectorDepth] != null)
                            {
                                // Example: an open connector at Top 50 and a strip at Top 110 give
                                // Height 60, plus 1 so it reaches the strip without a gap, or
                                // minus the indicator width when the row has an indicator.
                                connectorRect = sibConnector[connectorDepth].Rect;
                                connectorRect.Height = renderRect.Top - connectorRect.Top;

                                if (drawExpansionIndicatorExtent)
                                    connectorRect.Height = connectorRect.Height - band.ExpansionIndicatorWidth;
                                else
                                    connectorRect.Height = connectorRect.Height + 1;

                                sibConnector[connectorDepth].Rect = connectorRect;
                            }

                            // A new connector starts below this row only if it is not from a
                            // group-by rows parent collection, has a following sibling, and either
                            // lacks a group-by parent or its band has child bands or shows
                            // expansion indicators explicitly.
                            bool addConnectorBelowRow =
                                !isFromGroupByRowsParentCollection
                                && (!hasGroupByRowParent
                                    || curVRow.Row.Band.GetChildBandCount(true) > 0
                                    || (curVRow.Row.Band.ExpansionIndicatorResolved != ShowExpansionIndicator.Default
                                        && curVRow.Row.Band.ExpansionIndicatorResolved != ShowExpansionIndicator.Never))
                                && (curVRow.Row.HasNextSibling(false, true, IncludeRowTypes.SpecialRows)
                                    || (curVRow.Row.HasSiblingInNextSiblingBand(true, true) && !this.IsNextSiblingRowFromGroupByRowsCollection(curVRow.Row)));

                            if (addConnectorBelowRow)
                            {
                                // When the strip reaches past the region's bottom, the below-row
                                // tip is enabled on the old connector at this depth and again on
                                // the new one.
                                if (sibConnector[connectorDepth] != null && renderRect.Bottom > newRectValue.Bottom)
                                    sibConnector[connectorDepth].SetRowBelowTipEnabled(true);

                                sibConnector[connectorDepth] = this.AddRowConnectorHelper(sibConnectors, oldUIElements, renderRect, band, curVRow.Row, false);

                                if (sibConnector[connectorDepth] != null && renderRect.Bottom > newRectValue.Bottom)
                                    sibConnector[connectorDepth].SetRowBelowTipEnabled(true);
                            }
                            else
                            {
                                sibConnector[connectorDepth] = null;
                            }

                            // Extend the connectors of ancestors that have following siblings.
                            for (visRow = curVRow.ParentVisibleRow; visRow != null; visRow = visRow.ParentVisibleRow)
                            {
                                if (visRow.Row is UltraGridGroupByRow)
                                    continue;

                                if (visRow.Row.HasNextSibling(false, true, IncludeRowTypes.SpecialRows) || visRow.Row.HasSiblingInNextSiblingBand(true, true))
                                {
                                    depthIndex = visRow.Band.HierarchicalLevel;

                                    if (sibConnector[depthIndex] != null)
                                    {
                                        connectorRect = sibConnector[depthIndex].Rect;
                                        connectorRect.Height = renderRect.Top - connectorRect.Top;

                                        if (drawExpansionIndicatorExtent && connectorRect.Height > band.ExpansionIndicatorWidth - 1)
                                            connectorRect.Height = connectorRect.Height - (band.ExpansionIndicatorWidth - 1);

                                        sibConnector[depthIndex].Rect = connectorRect;
                                    }
                                }
                            }
                        }

                        // These values feed the next row: lastProcessedRow selects the branch, and
                        // lastConnectorDepth bounds the slots cleared on a parent-collection
                        // change.
                        lastProcessedRow = curVRow.Row;
                        lastConnectorDepth = connectorDepth;
                        lastProcessedVRow = curVRow;
                    }

                    // Recorded for every non-card row, whether or not connectors are drawn, as the
                    // starting point of the next bridge.
                    lastRowRect = rectTmp;
                }
            }

            // Handle empty rows after the last row
            bool emptyRowsAdded = false;
            // Empty rows fill from just below the last non-bottom-fixed row down to the first
            // bottom-fixed row or the region's bottom. Example: start 202 and end 400 give height
            // 198; a zero or negative height adds nothing.
            if (showRowAutoPreviews)
            {
                int autoPreviewEndY = maxRowEndY;

                Rectangle autoPreviewRect = newRectValue;
                autoPreviewRect.Y = autoPreviewStartY;
                autoPreviewRect.Height = autoPreviewEndY - autoPreviewRect.Y;

                if (autoPreviewRect.Height > 0)
                {
                    this.AddEmptyRowsUIElement(oldUIElements, autoPreviewRect);
                    emptyRowsAdded = true;
                }
            }

            // Group-by levels still open after the last row get their strips emitted here,
            // reaching down to the bottom-fixed rows, or to the empty rows when those were added.
            for (i = 0; indentationGroupByRowsRect != null && i < indentationGroupByRowsRect.Length; i++)
            {
                if (indentationGroupByRowsRect[i].IsEmpty || !indentationIsGroupByRowExpanded[i])
                    continue;

                GroupByRowConnectorUIElement groupByRowConnector = (GroupByRowConnectorUIElement)UIElement.ExtractExistingElement(oldUIElements, typeof(GroupByRowConnectorUIElement), true);
                if (groupByRowConnector == null)
                    groupByRowConnector = new GroupByRowConnectorUIElement(this);

                groupByRowConnector.Initialize(indentationGroupByVisibleRows[i].Row as UltraGridGroupByRow);

                Rectangle groupByRowConnectorRect = indentationGroupByRowsRect[i];

                groupByRowConnectorRect.Y = Math.Max(groupByRowConnectorRect.Y, minRowStartY);

                int bottomValue = maxRowEndY;

                // Stop above the empty rows
                if (emptyRowsAdded)
                    bottomValue = Math.Min(bottomValue, autoPreviewStartY);

                if (heightBoundaryArray != null)
                {
                    for (j = 0; j < i && j < heightBoundaryArray.Length; j++)
                    {
                        if (heightBoundaryArray[j] > groupByRowConnectorRect.Top)
                        {
                            if (heightBoundaryArray[j] > 0 && bottomValue > heightBoundaryArray[j])
                                bottomValue = heightBoundaryArray[j];
                        }
                    }
                }

                groupByRowConnectorRect.Height = bottomValue - groupByRowConnectorRect.Top;

                groupByRowConnector.Rect = groupByRowConnectorRect;

                this.ChildElements.Add(groupByRowConnector);
            }

            // Extend the connectors of the last processed row's ancestors that have
            // following siblings to the bottom.
            if (displayRowConnectors && lastProcessedRow != null && rowConnectorsDisplayed)
            {
                // Walks up from the last processed row through its parents; every non-group-by
                // level with a following sibling has its open connector stretched to the region's
                // bottom, with the below-row tip enabled.
                for (UltraGridRow tmpRow = lastProcessedRow; tmpRow != null; tmpRow = tmpRow.ParentRow)
                {
                    if (tmpRow is UltraGridGroupByRow)
                        continue;

                    if (tmpRow.HasNextSibling(false, true, IncludeRowTypes.SpecialRows) || tmpRow.HasSiblingInNextSiblingBand(true, true))
                    {
                        depthIndex = tmpRow.Band.HierarchicalLevel;

                        if (sibConnector[depthIndex] != null)
                        {
                            connectorRect = sibConnector[depthIndex].Rect;
                            connectorRect.Height = newRectValue.Bottom - connectorRect.Top;
                            sibConnector[depthIndex].Rect = connectorRect;

                            sibConnector[depthIndex].SetRowBelowTipEnabled(true);
                        }
                    }
                }
            }

            // Fixed headers go after the rows and group-by connectors; if none were produced and
            // no row was shown, PositionFixedHeaders is called again with no indentation arrays or
            // ceilings.
            if (fixedHeaderUIElements != null)
                this.ChildElements.AddRange(fixedHeaderUIElements);
            else if (!anyRowsDisplayed)
                this.PositionFixedHeaders(oldUIElements, false, null, null, null, out minRowStartYFromFixedHeaders);

            // Make sure all the sibling row connectors are before
            // any bottom fixed row elements.
            if (rowConnectorsDisplayed && sibConnectors != null)
            {
                // int.MaxValue stands for "no bottom-fixed row found"; the later clamp to Count
                // then appends the connectors at the end.
                int newSiblingRowConnectorIndex = int.MaxValue;
                int count = this.ChildElements.Count;

                for (j = 0; j < count; j++)
                {
                    UIElement elem = this.ChildElements[j];
                    // The first child whose row context is fixed to the bottom marks where the
                    // connectors are inserted, so they come before bottom-fixed row elements.
                    UltraGridRow row = elem.GetContext(typeof(UltraGridRow)) as UltraGridRow;

                    if (row != null && row.FixedResolvedLocation == FixedRowStyle.Bottom)
                    {
                        newSiblingRowConnectorIndex = j;
                        break;
                    }
                }

                if (expansionIndicators != null)
                {
                    foreach (ChildBandExpansionIndicatorHeaderUIElement expIndicator in expansionIndicators)
                    {
                        Rectangle rect = expIndicator.Rect;

                        // Iterating over a snapshot array allows the loop body to remove
                        // connectors from, or add them to, sibConnectors.
                        foreach (SiblingRowConnectorUIElement sibRowConnector in sibConnectors.ToArray())
                        {
                            Rectangle sibRect = sibRowConnector.Rect;

                            if (sibRect.IntersectsWith(rect))
                            {
                                // Example: a connector spanning 100 to 180 crossing an indicator
                                // from 130 to 150 gives topOffset 30 and bottomOffset 30, so it is
                                // cut to 100 to 130 and a new connector covers 150 to 180.
                                int topOffset = rect.Top - sibRowConnector.Rect.Top;
                                int bottomOffset = sibRowConnector.Rect.Bottom - rect.Bottom;

                                bool drawTop = topOffset > 0;
                                bool drawBottom = bottomOffset > 0;

                                // A connector fully covered by the indicator is moved back into
                                // the old elements, where it is disposed with the rest.
                                if (!drawTop && !drawBottom)
                                {
                                    // completely remove the connector
                                    sibConnectors.Remove(sibRowConnector);
                                    oldUIElements.Add(sibRowConnector);
                                }
                                else
                                {
                                    if (drawTop)
                                    {
                                        Rectangle tmpRect = sibRowConnector.Rect;
                                        tmpRect.Height = topOffset;
                                        sibRowConnector.Rect = tmpRect;
                                    }

                                    if (drawBottom)
                                    {
                                        Rectangle tmpRect = sibRowConnector.Rect;
                                        tmpRect.Height = bottomOffset;
                                        tmpRect.Y = rect.Bottom;

                                        // When both pieces remain, the existing element keeps the
                                        // top piece and a new connector is added for the bottom
                                        // piece; when only the bottom remains, the element itself
                                        // is moved.
                                        if (drawTop)
                                            addedConnector = this.AddRowConnectorHelper(sibConnectors, oldUIElements, tmpRect, sibRowConnector.ParentBand, sibRowConnector.ParentRow, false);
                                        else
                                            sibRowConnector.Rect = tmpRect;
                                    }
                                }
                            }
                        }
                    }
                }

                // Clamping turns the int.MaxValue sentinel into an append at the end of the
                // children.
                newSiblingRowConnectorIndex = Math.Min(this.ChildElements.Count, newSiblingRowConnectorIndex);
                this.ChildElements.InsertRange(newSiblingRowConnectorIndex, sibConnectors);
            }

            // embed the merged cell elements into our child elements.
            this.PositionMergedCellElements(mergedCellUIElements);

            // Merged cell elements not taken by PositionMergedCellElements are disposed with this
            // collection.
            if (mergedCellUIElements != null)
                mergedCellUIElements.DisposeElements();

            // Old children that no helper took are disposed here.
            oldUIElements.DisposeElements();

            // Records the layout cache version these children were built for.
            this.verifiedRowChildElementsCacheVersion = layout.RowChildElementsCacheVersion;
        }
    }
}
