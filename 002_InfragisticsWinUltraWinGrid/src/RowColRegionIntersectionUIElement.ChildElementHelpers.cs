/*
 * Builds and places the child elements of one row/column scroll region intersection: rows, card
 * areas, band headers, top and bottom fixed headers, sibling row connectors, an empty-rows area, a
 * summary footer and merged cells. Almost every helper first tries to reuse a matching element
 * taken from the previous child list (oldElements) and creates a new one only when none fits.
 * Element positions come from the row scroll region (rsr), the column scroll region (csr) and this
 * element's own rect, and most helpers drop anything that does not intersect that rect.
 * AddRowHelper records each row's clip rect so the next layout pass can move an unchanged row
 * instead of reinitializing it. The rest of the file removes disposed children during
 * verification, turns mouse-pan deltas into repeated line scrolls and creates the accessibility
 * object lazily.
 */
namespace Infragistics.Win.UltraWinGrid
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using Infragistics.Shared;
    using Infragistics.Win;

    public partial class RowColRegionIntersectionUIElement : UIElement
    {
        /// <summary>
        /// Returns null when the connector rect misses this element's rect, or when the parent row
        /// comes from a group-by rows parent collection, so those rows get no sibling connector.
        /// Otherwise it reuses a SiblingRowConnectorUIElement pulled from oldElements, or creates
        /// one, and initializes and sizes it. The element is added to newConnectors rather than to
        /// ChildElements, so the caller decides where the connectors end up.
        /// </summary>
        private SiblingRowConnectorUIElement AddRowConnectorHelper(UIElementsCollection newConnectors, UIElementsCollection oldElements, Rectangle rcRowConnector, UltraGridBand parentBand, UltraGridRow parentRow, bool firstChildConnector)
        {
            if (rcRowConnector.IntersectsWith(this.rectValue))
            {
                if ((parentRow != null) && parentRow.IsFromGroupByRowsParentCollection)
                {
                    return null;
                }
                SiblingRowConnectorUIElement element = (SiblingRowConnectorUIElement) UIElement.ExtractExistingElement(oldElements, typeof(SiblingRowConnectorUIElement), true);
                if (element == null)
                {
                    element = new SiblingRowConnectorUIElement(this);
                }
                element.Initialize(parentBand, parentRow, firstChildConnector);
                element.Rect = rcRowConnector;
                newConnectors.Add(element);
                return element;
            }
            return null;
        }

        /// <summary>
        /// Places the band headers that stay fixed while the rows scroll, and reports through
        /// headersBottom the lowest bottom edge of the headers placed at the top. Headers fixed on
        /// the bottom are left out of that value. headersBottom starts at this element's top, so it
        /// stays there when no top header is placed.
        /// </summary>
        private void PositionFixedHeaders(UIElementsCollection oldElements, bool rowsHaveBeenAdded, Rectangle[] levelRects, bool[] levelFlags, int[] rowConnectorCeilings, out int headersBottom)
        {
            Rectangle rect = this.Rect;
            headersBottom = rect.Top;
            ViewStyleBase viewStyleImpl = this.rsr.Layout.ViewStyleImpl;
            // When the view style has no fixed headers and no rows were added, the first sorted
            // band still gets a header at the top. The summary footer flag is passed here, so an
            // empty root collection can also show its summary footer.
            if ((!viewStyleImpl.HasFixedHeaders && !rowsHaveBeenAdded) && (this.ColScrollRegion.Layout.SortedBands.Count > 0))
            {
                BandHeadersUIElement topHeaderElement = this.AddBandHeaderHelper(oldElements, this.rsr.Layout.SortedBands[0], null, 0, false, true);
                if (topHeaderElement != null)
                {
                    Rectangle topHeaderRect = topHeaderElement.Rect;
                    headersBottom = topHeaderRect.Bottom;
                }
            }
            int fixedBandCount = 0;
            // The array is sized by the total band count, and GetFixedHeaderBands fills only the
            // first fixedBandCount entries.
            UltraGridBand[] fixedBands = new UltraGridBand[this.RowScrollRegion.Layout.Bands.Count];
            int fixedHeaderHeight = viewStyleImpl.GetFixedHeaderHeight();
            bool forceAlignLeft = !viewStyleImpl.IsMultiBandDisplay;
            viewStyleImpl.GetFixedHeaderBands(this.RowScrollRegion.VisibleRows, fixedBands, ref fixedBandCount);
            int fixedHeadersBottom = -1;
            int offsetFromRsrTop = 0;
            // Headers fixed on the bottom stack down to the bottom of the region, below the rows.
            int offsetFromRsrBottom = this.rsr.ClippedExtent - viewStyleImpl.GetFixedHeadersExtent(this.RowScrollRegion.VisibleRows, true);
            for (int i = 0; i < fixedBandCount; i++)
            {
                UltraGridBand band = fixedBands[i];
                if (band != null)
                {
                    Rectangle headerRect;
                    if (HeaderPlacement.FixedOnBottom == band.HeaderPlacementResolved)
                    {
                        this.AddBandHeaderHelper(oldElements, band, null, fixedHeaderHeight, forceAlignLeft, false, offsetFromRsrBottom, out headerRect);
                        // With multi-row tiers every bottom header is given the same offset
                        // instead of being stacked one under another.
                        if (!viewStyleImpl.HasMultiRowTiers)
                            offsetFromRsrBottom += headerRect.Height;
                        continue;
                    }
                    // Top headers are placed at offsetFromRsrTop, which grows past each header
                    // placed so far unless the view style has multi-row tiers.
                    BandHeadersUIElement element = this.AddBandHeaderHelper(oldElements, band, null, fixedHeaderHeight, forceAlignLeft, false, offsetFromRsrTop, out headerRect);
                    if (!headerRect.IsEmpty)
                    {
                        // fixedHeadersBottom keeps the largest bottom edge seen and stays -1 when
                        // no top header had a non-empty rect.
                        fixedHeadersBottom = Math.Max(fixedHeadersBottom, headerRect.Bottom);
                    }
                    if (element != null)
                    {
                        this.AddAttachedHeaderHelper(element, levelRects, levelFlags, rowConnectorCeilings, -1);
                    }
                    if (!viewStyleImpl.HasMultiRowTiers)
                    {
                        // Turns the absolute bottom edge back into an offset from this element's
                        // top, so the next band's header starts right below it. Example: top 20,
                        // bottom 45 gives an offset of 25.
                        offsetFromRsrTop = fixedHeadersBottom - rect.Top;
                    }
                }
            }
            headersBottom = Math.Max(fixedHeadersBottom, headersBottom);
            // Only the first row element found as a descendant is trimmed, because it is the one
            // that can lie beneath the fixed headers.
            RowUIElementBase rowElement = (RowUIElementBase) this.GetDescendant(typeof(RowUIElementBase));
            if (rowElement != null)
            {
                // The limit is lowered by one pixel before the overlap test. Example: row Y 100,
                // row bottom 120, header bottom 111 gives a limit of 110 and an overlap of 10, so
                // the clip region becomes Y 110 with height 10. The row element's Rect is left as
                // it was; only its clip-self region shrinks.
                fixedHeadersBottom--;
                Rectangle rowRect = rowElement.Rect;
                if (rowRect.Y < fixedHeadersBottom)
                {
                    int overlap = Math.Min(fixedHeadersBottom, rowRect.Bottom) - rowRect.Y;
                    rowRect.Y += overlap;
                    rowRect.Height -= overlap;
                    rowElement.InternalSetClipSelfRegion(rowRect);
                }
            }
        }

        /// <summary>
        /// Takes a reusable row element out of elements and returns it, or returns null when the
        /// collection is null or nothing fits. The first pass looks for an element that already has
        /// this row's context and nulls its slot. The same pass records in index the last non-null
        /// slot, which is where the second, looser pass starts.
        /// </summary>
        internal static UIElement ExtractRowElement(UIElement parent, UIElementsCollection elements, UltraGridRow row)
        {
            if (elements != null)
            {
                UIElement element = null;
                int index = -1;
                int count = elements.Count;
                for (int i = 0; i < count; i++)
                {
                    element = elements[i];
                    if (element != null)
                    {
                        if (row.HasSameContext(parent, element))
                        {
                            elements[i] = null;
                            return element;
                        }
                        // index ends as the last non-null slot, or -1 when every slot is null, in
                        // which case the second loop does not run.
                        index = i;
                    }
                }
                UltraGridCell cellInEditMode = row.Layout.CellInEditMode;
                // When a different row holds the cell in edit mode, that row's element must not be
                // handed to this row, so the fallback pass skips it. When this row itself holds
                // the edit cell, editRow is null and nothing is skipped.
                UltraGridRow editRow = ((cellInEditMode == null) || (cellInEditMode.Row == row)) ? null : cellInEditMode.Row;
                // Searches backward for any compatible element. When it is found at j, the element
                // from the last non-null slot moves into slot j and the last slot is nulled, so
                // the empty slot always ends up at the end.
                for (int j = index; j >= 0; j--)
                {
                    element = elements[j];
                    if (((element != null) && row.IsUIElementCompatible(parent, element)) && ((editRow == null) || !editRow.HasSameContext(parent, element)))
                    {
                        if (j != index)
                        {
                            elements[j] = elements[index];
                        }
                        elements[index] = null;
                        return element;
                    }
                }
            }
            return null;
        }

        private void AddEmptyRowsUIElement(UIElementsCollection oldElements, Rectangle rect)
        {
            // Zero width or height is still accepted; only negative sizes skip the element. The
            // element goes straight into ChildElements.
            if ((rect.Height >= 0) && (rect.Width >= 0))
            {
                EmptyRowsAreaUIElement element = (EmptyRowsAreaUIElement) UIElement.ExtractExistingElement(oldElements, typeof(EmptyRowsAreaUIElement), true);
                if (element == null)
                {
                    element = new EmptyRowsAreaUIElement(this);
                }
                element.Rect = rect;
                base.ChildElements.Add(element);
            }
        }

        private UIElement AddRowHelper(UIElementsCollection oldElements, ref Rectangle rcElement, VisibleRow visibleRow, bool overlapTopBorder)
        {
            // Allows the cheap offset path only while this element's verified row child elements
            // cache version equals the layout's current RowChildElementsCacheVersion.
            return this.AddRowHelper(this, oldElements, ref rcElement, visibleRow, overlapTopBorder, this.verifiedRowChildElementsCacheVersion == this.rsr.Layout.RowChildElementsCacheVersion);
        }

        /// <summary>
        /// Puts one visible row's element under parentElement and returns it, or returns null when
        /// the adjusted rect misses the parent. An existing element for the same row is moved with
        /// Offset when nothing but its position changed. Any other reused or new element is fully
        /// reinitialized. rcElement is passed by ref, and both AdjustUIElementRect and
        /// AfterElementAdded may change it for the caller.
        /// </summary>
        internal UIElement AddRowHelper(UIElement parentElement, UIElementsCollection oldElements, ref Rectangle rcElement, VisibleRow visibleRow, bool overlapTopBorder, bool offsetElementIfPossible)
        {
            UIElement element = null;
            UltraGridRow row = visibleRow.Row;
            row.AdjustUIElementRect(ref rcElement);
            if (!rcElement.IntersectsWith(parentElement.Rect))
            {
                return null;
            }
            element = RowColRegionIntersectionUIElement.ExtractRowElement(this, oldElements, row);
            // This clip rect is stored on the row at the end of the method and compared on the
            // next pass to decide whether an offset is enough.
            Rectangle clipRect = Rectangle.Intersect(parentElement.ClipRect, rcElement);
            if (((element != null) && offsetElementIfPossible) && row.HasSameContext(this, element))
            {
                bool canOffset;
                Rectangle rect = element.Rect;
                // Offsetting is allowed only when the left edge and size are unchanged, so the
                // move is purely vertical.
                if (rect.Left == rcElement.Left)
                {
                    canOffset = rect.Size == rcElement.Size;
                }
                else
                {
                    canOffset = false;
                }
                HeaderBase lastVisibleHeader = row.Band.OrderedHeaders.LastVisibleHeader;
                // A last visible header that is fixed on the right turns offsetting off.
                if (((lastVisibleHeader != null) && lastVisibleHeader.FixOnRightResolved) && row.Band.IsHeaderFixed(this.ColScrollRegion, lastVisibleHeader))
                {
                    canOffset = false;
                }
                int left = rcElement.Left - rect.Left;
                int top = rcElement.Top - rect.Top;
                if (canOffset)
                {
                    // The clip rect saved last time is moved by the same delta and must equal the
                    // new clip rect. Example: saved clip (0,50,200,20) with the row moving down 20
                    // becomes (0,70,200,20). If the region edge now cuts the row differently, the
                    // rects differ and the row is reinitialized. With no saved clip rect,
                    // offsetting is refused.
                    Rectangle elementLastClipRect = row.GetElementLastClipRect(element);
                    if (!elementLastClipRect.IsEmpty)
                    {
                        elementLastClipRect.Offset(left, top);
                        canOffset = clipRect == elementLastClipRect;
                    }
                    else
                    {
                        canOffset = false;
                    }
                    RowUIElementBase existingRowElement = element as RowUIElementBase;
                    // A change in the top-border overlap flag also forces full reinitialization.
                    if ((existingRowElement != null) && (existingRowElement.OverlapTopBorder != overlapTopBorder))
                    {
                        canOffset = false;
                    }
                }
                if (canOffset)
                {
                    element.Offset(left, top, true);
                }
                else
                {
                    // This branch handles a same-context element that cannot be offset. It is
                    // initialized again in place instead of being replaced.
                    row.InitializeUIElement(element);
                    RowUIElement rowElement = element as RowUIElement;
                    if (rowElement != null)
                    {
                        rowElement.InitializeVisibleRow(visibleRow);
                    }
                    element.Rect = rcElement;
                }
            }
            else
            {
                // This branch handles an element reused from a different row, or no element at
                // all. A new one comes from CreateRowUIElement.
                if (element == null)
                {
                    element = row.CreateRowUIElement(parentElement);
                }
                row.InitializeUIElement(element);
                RowUIElement newRowElement = element as RowUIElement;
                if (newRowElement != null)
                {
                    newRowElement.InitializeVisibleRow(visibleRow);
                }
                element.Rect = rcElement;
            }
            RowUIElementBase rowElementBase = element as RowUIElementBase;
            if (rowElementBase != null)
            {
                // The overlap flag is set on every pass, so the next offset check compares against
                // the current value.
                rowElementBase.InitializeOverlapTopBorder(overlapTopBorder);
            }
            if (visibleRow.IsCardArea)
            {
                // Card areas are resized before being added. Their header is added only after the
                // card area is in the child list, so the header follows it in ChildElements.
                this.CardRowSizingHelper(element as CardAreaUIElement);
            }
            parentElement.ChildElements.Add(element);
            if (visibleRow.IsCardArea)
            {
                this.AddCardAreaBandHeaderHelper(oldElements, element, visibleRow);
            }
            row.AfterElementAdded(element, oldElements, ref rcElement);
            Rectangle clipSelfRect = Rectangle.Empty;
            // ClipBottomTo is an offset below the row's client top, and a negative value means no
            // clipping. Example: client top 100 and ClipBottomTo 15 give clipBottom 115. An
            // element spanning Y 100 to 130 gets a clip-self rect of height 15.
            if (visibleRow.ClipBottomTo >= 0)
            {
                int clipBottom = visibleRow.GetTopInClient() + visibleRow.ClipBottomTo;
                Rectangle elementRect = element.Rect;
                if (clipBottom < elementRect.Bottom)
                {
                    elementRect.Height = clipBottom - elementRect.Y;
                    clipSelfRect = elementRect;
                }
            }
            // Passing Rectangle.Empty when no clipping applies clears any clip-self rect left from
            // an earlier pass.
            row.SetElementClipSelfRect(element, clipSelfRect);
            row.SetElementLastClipRect(element, clipRect);
            return element;
        }

        /// <summary>
        /// Adds the header of a card area that has one. The header uses the card area's horizontal
        /// span, starts at the visible row's client top and is as tall as the band's total header
        /// height.
        /// </summary>
        private void AddCardAreaBandHeaderHelper(UIElementsCollection oldElements, UIElement cardAreaElement, VisibleRow visibleRow)
        {
            if (visibleRow.IsCardArea && visibleRow.HasHeader)
            {
                Rectangle headerRect = cardAreaElement.Rect;
                headerRect.Y = visibleRow.GetTopInClient();
                headerRect.Height = visibleRow.Band.GetTotalHeaderHeight();
                this.AddBandHeaderHelper(oldElements, visibleRow.Band, headerRect, false, visibleRow);
            }
        }

        /// <summary>
        /// For band 0, when the band is not shown as group-by rows, the card area spans the full
        /// inside-borders width and reaches down to the bottom of this element.
        /// </summary>
        private void CardRowSizingHelper(CardAreaUIElement cardRowElement)
        {
            if ((cardRowElement.Rows.Band.Index == 0) && !(cardRowElement.Rows.Band.HasGroupBySortColumns && cardRowElement.Rows.Band.Layout.ViewStyleImpl.SupportsGroupByRows))
            {
                Rectangle rectInsideBorders = base.RectInsideBorders;
                Rectangle rect = cardRowElement.Rect;
                rectInsideBorders.Y = rect.Top;
                rectInsideBorders.Height = this.RectInsideBorders.Bottom - rectInsideBorders.Top;
                cardRowElement.Rect = rectInsideBorders;
            }
            else
            {
                // Every other card area is clipped to the inside-borders rect and gets the width
                // it needs, capped by the space left to its right. Example: inside-borders right
                // 500 and card left 100 give 400 available. A required width of 250 gives 250, and
                // a negative required width gives the full 400.
                int width;
                Rectangle insideBorders = base.RectInsideBorders;
                Rectangle cardRect = cardRowElement.Rect;
                cardRowElement.Rect = Rectangle.Intersect(insideBorders, cardRect);
                int availableWidth = insideBorders.Right - cardRowElement.Rect.Left;
                int requiredWidth = cardRowElement.CalculateRequiredCardAreaWidth(availableWidth);
                if (requiredWidth < 0)
                {
                    width = availableWidth;
                }
                else
                {
                    width = Math.Min(availableWidth, requiredWidth);
                }
                cardRect.Width = width;
                // The cardRect copied before the first intersect is reused with the new width,
                // then clipped to the inside-borders rect again.
                cardRowElement.Rect = Rectangle.Intersect(base.RectInsideBorders, cardRect);
            }
        }

        /// <summary>
        /// Shorthand that adds no summary footer.
        /// </summary>
        private BandHeadersUIElement AddBandHeaderHelper(UIElementsCollection oldElements, UltraGridBand band, VisibleRow vr, int fixedHeaderHeight, bool forceAlignLeft) => 
            this.AddBandHeaderHelper(oldElements, band, vr, fixedHeaderHeight, forceAlignLeft, false);

        /// <summary>
        /// Shorthand that places the header at this element's top with no offset and discards the
        /// computed rect.
        /// </summary>
        private BandHeadersUIElement AddBandHeaderHelper(UIElementsCollection oldElements, UltraGridBand band, VisibleRow vr, int fixedHeaderHeight, bool forceAlignLeft, bool addSummaryFooter)
        {
            Rectangle rectangle;
            return this.AddBandHeaderHelper(oldElements, band, vr, fixedHeaderHeight, forceAlignLeft, addSummaryFooter, 0, out rectangle);
        }

        /// <summary>
        /// Works out a band header's rect from the column scroll region, adds the header through
        /// the rect-based overload and can add a summary footer beneath it. headerElemRect is set
        /// before the size check, so callers get the computed rect even when the header is too
        /// small to add and null is returned.
        /// </summary>
        private BandHeadersUIElement AddBandHeaderHelper(UIElementsCollection oldElements, UltraGridBand band, VisibleRow vr, int fixedHeaderHeight, bool forceAlignLeft, bool addSummaryFooter, int offsetFromRsrTop, out Rectangle headerElemRect)
        {
            int bandOrigin = this.csr.GetBandOrigin(band);
            int bandExtent = this.csr.GetBandExtent(band);
            UltraGridLayout layout = band.Layout;
            ViewStyleBase viewStyleImpl = layout.ViewStyleImpl;
            // The group-by connector extent is used only when alignment is not forced left and the
            // band either repeats headers per grouped row island or is an Outlook group-by band
            // with fixed headers. The header is then moved left by that extent and widened by the
            // same amount.
            int connectorsExtent = (forceAlignLeft || ((HeaderPlacement.OncePerGroupedRowIsland != band.HeaderPlacementResolved) && (!viewStyleImpl.IsOutlookGroupBy || !viewStyleImpl.BandHasFixedHeaders(band)))) ? 0 : viewStyleImpl.CalcGroupByConnectorsExtent(band);
            int preRowAreaExtent = band.PreRowAreaExtent;
            // Forcing left alignment folds the band origin into its extent, so the header starts
            // at the region origin. The pre-row area is dropped when the root rows are group-by
            // rows.
            if (forceAlignLeft)
            {
                bandExtent += bandOrigin;
                bandOrigin = 0;
                if (this.ColScrollRegion.Layout.Rows.IsGroupByRows)
                {
                    preRowAreaExtent = 0;
                }
            }
            int maxExtent = 0;
            if (band.RowLayoutStyle == RowLayoutStyle.None)
            {
                // Without a row layout style the header width is capped by what is left of the
                // column scroll region past the band's on-screen offset. A last visible header
                // fixed on the right caps it further at that header's right edge, less one pixel.
                int bandOffset = (bandOrigin - this.ColScrollRegion.Position) + band.GetFixedHeaders_OriginDelta(this.ColScrollRegion);
                maxExtent = this.ColScrollRegion.Extent - bandOffset;
                HeaderBase lastHeader = band.OrderedHeaders.LastVisibleHeader;
                if (((lastHeader != null) && lastHeader.FixOnRightResolved) && band.IsHeaderFixed(this.ColScrollRegion, lastHeader))
                {
                    maxExtent = Math.Min(maxExtent, ((lastHeader.GetOnScreenOrigin(this.ColScrollRegion, band.HasRowSelectors) + lastHeader.Extent) - bandOffset) - this.ColScrollRegion.Origin);
                    maxExtent--;
                }
            }
            else
            {
                maxExtent = 0x7fffffff;
            }
            int x = (((bandOrigin + preRowAreaExtent) + this.csr.Origin) - this.csr.Position) + band.GetFixedHeaders_OriginDelta(this.csr);
            x -= connectorsExtent;
            // Without a visible row the header sits offsetFromRsrTop below this element's top.
            // Otherwise it follows the visible row's top, moved by the row scroll region origin.
            int y = (vr == null) ? (base.Rect.Top + offsetFromRsrTop) : (vr.GetTop() + this.rsr.Origin);
            Rectangle rectangle = new Rectangle(x, y, (Math.Min(maxExtent, bandExtent - band.GetFixedHeaders_ExtentDelta(this.csr)) - preRowAreaExtent) + band.GetFixedHeaders_BandHeader_SummaryFooter_RightDelta(this.csr) + connectorsExtent, band.GetTotalHeaderHeight());
            // With multi-row tiers, a header shorter than the fixed header height is pushed down
            // so their bottoms line up. Example: fixed height 60 and header height 40 move it down
            // 20.
            if (viewStyleImpl.HasMultiRowTiers && ((fixedHeaderHeight > 0) && (fixedHeaderHeight > rectangle.Height)))
            {
                rectangle.Offset(0, fixedHeaderHeight - rectangle.Height);
            }
            headerElemRect = rectangle;
            if ((rectangle.Width <= 0) || (rectangle.Height <= 0))
            {
                return null;
            }
            BandHeadersUIElement element = this.AddBandHeaderHelper(oldElements, band, rectangle, forceAlignLeft, vr);
            // The summary footer is added only when requested, with no visible row, for the root
            // band of a layout whose root rows collection is empty. It is added even when the
            // header itself came back null.
            if ((addSummaryFooter && (band != null) && (((band.ParentBand == null) && (layout != null)) && ((layout.Rows != null) && (layout.Rows.Count == 0)))) && (vr == null))
            {
                RowsCollection rows = layout.Rows;
                if (rows.HasSummaryValues)
                {
                    SummaryDisplayAreaContext bottomScrollingSummariesContext = SummaryDisplayAreaContext.BottomScrollingSummariesContext;
                    int summaryFooterHeight = rows.SummaryValues.GetSummaryFooterHeight(bottomScrollingSummariesContext);
                    if (summaryFooterHeight > 0)
                    {
                        Rectangle footerRect = rectangle;
                        // The footer starts at the header's bottom edge and takes the height given
                        // for the bottom scrolling summaries context.
                        footerRect.Y = footerRect.Bottom;
                        footerRect.Height = summaryFooterHeight;
                        SummaryFooterUIElement summaryFooterElement = (SummaryFooterUIElement) UIElement.ExtractExistingElement(oldElements, typeof(SummaryFooterUIElement), true);
                        if (summaryFooterElement == null)
                        {
                            summaryFooterElement = new SummaryFooterUIElement(this, rows);
                        }
                        summaryFooterElement.Initialize(rows, bottomScrollingSummariesContext);
                        summaryFooterElement.Rect = footerRect;
                        base.ChildElements.Add(summaryFooterElement);
                    }
                }
            }
            return element;
        }

        /// <summary>
        /// Adds a BandHeadersUIElement at headerRect, or returns null when the rect misses this
        /// element. Reuse tries the old element tied to the same rows collection first, then any
        /// old header element, and only then creates one.
        /// </summary>
        private BandHeadersUIElement AddBandHeaderHelper(UIElementsCollection oldElements, UltraGridBand band, Rectangle headerRect, bool forceAlignLeft, VisibleRow visibleRow)
        {
            if (!headerRect.IntersectsWith(this.rectValue))
            {
                return null;
            }
            // The rows collection comes from the visible row. With no visible row, band 0 falls
            // back to the layout's root rows, and other bands keep null.
            RowsCollection rows = (visibleRow == null) ? null : visibleRow.Row.ParentCollection;
            if ((rows == null) && (band.Index == 0))
            {
                rows = band.Layout.Rows;
            }
            BandHeadersUIElement element = null;
            if (rows == null)
            {
                // With no rows collection, only an old element for this band's header with no
                // RowsCollection context is taken, and its slot is nulled so it cannot be used
                // twice.
                for (int i = 0; i < oldElements.Count; i++)
                {
                    UIElement oldElement = oldElements[i];
                    BandHeadersUIElement headerElement = oldElement as BandHeadersUIElement;
                    if (headerElement != null)
                    {
                        object context = headerElement.GetContext(typeof(BandHeader));
                        if (band.Header == context)
                        {
                            object rowsContext = headerElement.GetContext(typeof(RowsCollection));
                            if (rowsContext == null)
                            {
                                element = headerElement;
                                oldElements[i] = null;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                element = (BandHeadersUIElement) UIElement.ExtractExistingElement(oldElements, typeof(BandHeadersUIElement), true, rows);
            }
            if (element == null)
            {
                element = (BandHeadersUIElement) UIElement.ExtractExistingElement(oldElements, typeof(BandHeadersUIElement), true);
            }
            if (element == null)
            {
                element = new BandHeadersUIElement(this);
            }
            // A row is passed only for a visible row that is not a card area.
            element.InitializeBand(band, forceAlignLeft, rows, ((visibleRow == null) || visibleRow.IsCardArea) ? null : visibleRow.Row);
            element.Rect = headerRect;
            Rectangle clipSelfRect = Rectangle.Empty;
            // Clipping applies only when clipBottom falls between the header's top and bottom. The
            // element keeps the full headerRect, and only its clip-self region is shortened; an
            // empty rect clears any earlier clip.
            if ((visibleRow != null) && (visibleRow.ClipBottomTo >= 0))
            {
                int clipBottom = visibleRow.GetTopInClient() + visibleRow.ClipBottomTo;
                if ((clipBottom < headerRect.Bottom) && (clipBottom >= headerRect.Y))
                {
                    headerRect.Height = clipBottom - headerRect.Y;
                    clipSelfRect = headerRect;
                }
            }
            base.ChildElements.Add(element);
            element.InternalSetClipSelfRegion(clipSelfRect);
            return element;
        }

        /// <summary>
        /// Overridden with an empty body, so this element paints no back color of its own.
        /// </summary>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
        }

        /// <summary>
        /// Overridden with an empty body, so this element paints no background image of its own.
        /// </summary>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
        }

        protected override void VerifyChildElements(ControlUIElementBase controlElement, bool recursive)
        {
            // The caller's recursive flag is ignored; verification always recurses.
            recursive = true;
            base.VerifyChildElements(controlElement, recursive);
            if (recursive && (this.childElementsCollection != null))
            {
                UIElementsCollection childElementsCollection = this.childElementsCollection;
                int count = childElementsCollection.Count;
                int keptCount = 0;
                // Compacts the child list in place, keeping the order of elements that are not
                // disposed. Example: [A, B disposed, C] moves C to slot 1, and RemoveRange then
                // drops the one trailing slot.
                for (int i = 0; i < count; i++)
                {
                    UIElement element = childElementsCollection[i];
                    if (!element.Disposed)
                    {
                        if (i != keptCount)
                        {
                            childElementsCollection[keptCount] = childElementsCollection[i];
                        }
                        keptCount++;
                    }
                }
                if (keptCount < count)
                {
                    childElementsCollection.RemoveRange(keptCount, count - keptCount);
                }
            }
        }

        /// <summary>
        /// Adds a column to the list kept for its band's index when merged cells are enabled for it
        /// and the index fits the array, creating the list on first use. Returns true only when the
        /// column was added.
        /// </summary>
        private static bool AddColumnForMerging(List<UltraGridColumn>[] mergedCols, UltraGridColumn column)
        {
            if (column.MergedCellEnabledResolved)
            {
                int index = column.Band.Index;
                if ((index >= 0) && (index < mergedCols.Length))
                {
                    if (mergedCols[index] == null)
                    {
                        mergedCols[index] = new List<UltraGridColumn>();
                    }
                    mergedCols[index].Add(column);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds per-band lists of merge-enabled columns from the visible headers, expanding group
        /// headers into their columns. It then walks the row elements and creates one
        /// MergedCellUIElement per MergedCell, attaching every row element the cell covers. If no
        /// visible column has merging enabled, it returns early and the rows' hasMergedCells flags
        /// keep their old values.
        /// </summary>
        private void PositionMergedCellElements(UIElementsCollection oldMergedCellElems)
        {
            ColScrollRegion region = this.ColScrollRegion;
            UltraGridLayout layout = region.Layout;
            List<UltraGridColumn>[] mergedColumns = new List<UltraGridColumn>[layout.SortedBands.Count];
            bool anyMergedColumns = false;
            foreach (VisibleHeader current in region.VisibleHeaders)
            {
                HeaderBase header = current.Header;
                UltraGridColumn column = header.Column;
                if (column != null)
                {
                    anyMergedColumns |= AddColumnForMerging(mergedColumns, column);
                    continue;
                }
                UltraGridGroup group = header.Group;
                if (group != null)
                {
                    foreach (UltraGridColumn groupColumn in group.ColumnsResolved)
                    {
                        anyMergedColumns |= AddColumnForMerging(mergedColumns, groupColumn);
                    }
                }
            }
            if (anyMergedColumns)
            {
                // Keyed by MergedCell, so a cell spanning several rows gets one element, and later
                // rows only join its RowElements.
                Hashtable mergedCellElements = new Hashtable();
                UIElementsCollection childElements = base.ChildElements;
                int index = 0;
                // The count is taken once, so the merged cell elements appended to ChildElements
                // during this loop are not visited.
                int count = childElements.Count;
                while (index < count)
                {
                    RowUIElement rowElement = childElements[index] as RowUIElement;
                    UltraGridRow row = (rowElement == null) ? null : rowElement.Row;
                    if ((row != null) && (row.BandInternal != null))
                    {
                        rowElement.hasMergedCells = false;
                        List<UltraGridColumn> list = ((row.BandInternal.Index < 0) || (row.BandInternal.Index >= mergedColumns.Length)) ? null : mergedColumns[row.BandInternal.Index];
                        if (list != null)
                        {
                            int columnIndex = 0;
                            int columnCount = list.Count;
                            while (columnIndex < columnCount)
                            {
                                UltraGridColumn mergedColumn = list[columnIndex];
                                MergedCell cell = mergedColumn.GetMergedCell(row);
                                if (cell != null)
                                {
                                    rowElement.hasMergedCells = true;
                                    MergedCellUIElement mergedCellElement = (MergedCellUIElement) mergedCellElements[cell];
                                    if (mergedCellElement != null)
                                    {
                                        mergedCellElement.RowElements.Add(rowElement);
                                    }
                                    else
                                    {
                                        // A cell gets an element only when it has height and its
                                        // bottom lies below this row's top. Example: relative top
                                        // -30 and height 50 give 30 < 50, so the element starts 30
                                        // pixels above the row. With relative top -50 and height
                                        // 50 no element is made here.
                                        int topRelativeTo = cell.GetTopRelativeTo(row);
                                        int height = cell.Height;
                                        if ((height > 0) && (-topRelativeTo < height))
                                        {
                                            Rectangle rect = rowElement.Rect;
                                            int mergedCellTop = rect.Y + topRelativeTo;
                                            mergedCellElement = this.AddMergedCellElement(cell, mergedCellTop, height, oldMergedCellElems);
                                            if (mergedCellElement != null)
                                            {
                                                mergedCellElement.RowElements.Add(rowElement);
                                                mergedCellElements.Add(cell, mergedCellElement);
                                            }
                                        }
                                    }
                                }
                                columnIndex++;
                            }
                        }
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// Reuses an old element whose context is this merged cell when an old list is given,
        /// otherwise creates one. It then initializes the element and appends it to ChildElements.
        /// </summary>
        private MergedCellUIElement AddMergedCellElement(MergedCell mergedCell, int mergedCellTop, int mergedCellHeight, UIElementsCollection oldMergedCellElems)
        {
            MergedCellUIElement element = (oldMergedCellElems == null) ? null : ((MergedCellUIElement) UIElement.ExtractExistingElement(oldMergedCellElems, typeof(MergedCellUIElement), true, mergedCell));
            if (element == null)
            {
                element = new MergedCellUIElement(this);
            }
            element.Initialize(mergedCell, mergedCellTop, mergedCellHeight);
            base.ChildElements.Add(element);
            return element;
        }

        protected override bool SupportsVerticalMousePanning
        {
            get
            {
                UltraGridBase grid;
                // Only an UltraGrid qualifies. Other UltraGridBase types, or having no
                // DataAreaUIElement ancestor, give false.
                DataAreaUIElement ancestor = base.GetAncestor(typeof(DataAreaUIElement)) as DataAreaUIElement;
                if (ancestor != null)
                {
                    grid = ancestor.Layout.Grid as UltraGrid;
                }
                else
                {
                    grid = null;
                }
                if (grid != null)
                {
                    // A value supplied through the grid's external hook decides the result.
                    // Otherwise panning is supported when the active row scroll region will show a
                    // scrollbar.
                    bool? externalSupportsVerticalMousePanning = grid.GetExternalSupportsVerticalMousePanning(grid.ActiveRowScrollRegion);
                    if (externalSupportsVerticalMousePanning != null)
                    {
                        return externalSupportsVerticalMousePanning.Value;
                    }
                    if (grid.ActiveRowScrollRegion.WillScrollbarBeShown())
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        protected override bool SupportsHorizontalMousePanning
        {
            get
            {
                UltraGridBase grid = this.Grid;
                // There is no external hook here; only the active column scroll region's scrollbar
                // matters.
                if ((grid != null) && grid.ActiveColScrollRegion.WillScrollbarBeShown())
                {
                    return true;
                }
                return false;
            }
        }

        private UltraGridBase Grid
        {
            get
            {
                // Returns null when there is no DataAreaUIElement ancestor or its layout is null.
                DataAreaUIElement element = base.GetAncestor(typeof(DataAreaUIElement)) as DataAreaUIElement;
                UltraGridLayout layout = (element == null) ? null : element.Layout;
                if (layout == null)
                {
                    return null;
                }
                return layout.Grid;
            }
        }
        protected override void OnMousePanVertical(int delta)
        {
            UltraGridBase grid = this.Grid;
            // The grid's external handler gets the first chance, and line scrolling runs only when
            // there is no grid or the handler returns false.
            if ((grid == null) || !grid.ExternalOnMousePanVertical(delta))
            {
                int absDelta = Math.Abs(delta);
                // Deltas under 200 scroll one line, and larger ones scroll delta/100 lines.
                // Example: 350 gives 3. The sign picks the direction, and a zero delta still
                // scrolls one line down.
                int steps = 1;
                if (absDelta >= 200)
                {
                    steps = absDelta / 100;
                }
                RowScrollAction scrollAction = RowScrollAction.LineDown;
                if (delta < 0)
                {
                    scrollAction = RowScrollAction.LineUp;
                }
                for (int i = 1; i <= steps; i++)
                {
                    this.rsr.Scroll(scrollAction);
                }
            }
        }
        protected override void OnMousePanHorizontal(int delta)
        {
            // Uses smaller steps than vertical panning: under 100 scrolls one line, otherwise
            // delta/50 lines. Example: 130 gives 2. No external hook is consulted.
            int absDelta = Math.Abs(delta);
            int steps = 1;
            if (absDelta >= 100)
            {
                steps = absDelta / 50;
            }
            ColScrollAction scrollAction = ColScrollAction.LineRight;
            if (delta < 0)
            {
                scrollAction = ColScrollAction.LineLeft;
            }
            for (int i = 1; i <= steps; i++)
            {
                this.csr.Scroll(scrollAction);
            }
        }

        public override System.Windows.Forms.AccessibleObject AccessibilityInstance
        {
            get
            {
                // Created on first request through the grid. While the grid is null, null is
                // returned and creation is tried again on the next call.
                if (this.accessibilityObject == null)
                {
                    UltraGridBase grid = this.RowScrollRegion.Layout.Grid;
                    if (grid != null)
                    {
                        this.accessibilityObject = grid.CreateAccessibilityInstance(this);
                    }
                }
                return this.accessibilityObject;
            }
        }
    }
}
