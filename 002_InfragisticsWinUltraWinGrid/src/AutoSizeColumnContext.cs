/*
 * Computes an auto-size width for one grid column as a resumable state machine, so the work can be
 * spread over many calls instead of being done at once. A caller invokes ProcessCurrentPhase
 * repeatedly until CurrentAutoSizePhase reaches Complete; each call runs one phase, or one row
 * step in the row-processing phase, and most phases then move to the next. The phases share state
 * in fields: the header width, a running cell text width, and drawing resources (cached graphics,
 * a StringFormat, GDI measurement caching) that are acquired in CellsAndSummaries_Initial and
 * released in CellsAndSummaries_CleanUp, or by Cancel when the work is stopped part-way. Rows are
 * either read from the visible rows of each row scroll region or walked depth-first through an
 * explicit stack of row contexts. The Miscellaneous phase then combines the header and cell
 * widths, adds borders and optionally applies the result to the column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Collections;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Holds one column's sizing job; a new instance starts in the Initial phase because
    /// currentAutoSizePhase defaults to the enum's first member.
    /// </summary>
    internal class AutoSizeColumnContext
    {
        private UltraGridColumn column;
        /// <summary>
        /// Row collection the traversal starts from; null means the layout's root Rows.
        /// </summary>
        private RowsCollection rows;
        /// <summary>
        /// Selects the row source: a negative value walks the visible rows of every row scroll
        /// region, zero traverses the row collections depth-first through autoSizeRowsStack, and
        /// any positive value makes CellsAndSummaries_Initial throw.
        /// </summary>
        private int nRows;
        /// <summary>
        /// When false, the Miscellaneous phase stores the computed width without assigning it to
        /// the column.
        /// </summary>
        private bool applyWidth;
        private AutoResizeColumnWidthOptions autoResizeColumnWidthOptions;
        /// <summary>
        /// Only passed on to the traversal callback; this class does not read it itself.
        /// </summary>
        private int maxRowsCollections;

        /// <summary>
        /// Phases in execution order; AdvanceToNextPhase moves from each member to the next, and
        /// Complete is terminal.
        /// </summary>
        internal enum AutoSizePhase
        {
            Initial,
            Header,
            CellsAndSummaries_Initial,
            CellsAndSummaries_ProcessRows,
            CellsAndSummaries_CleanUp,
            Miscellaneous,
            Complete,
        }

        /// <summary>
        /// Final result, set in the Miscellaneous phase, or set to 0 when the column is no longer
        /// valid.
        /// </summary>
        private int width;
        private AutoSizePhase currentAutoSizePhase;

        internal AutoSizeColumnContext(UltraGridColumn column, RowsCollection rows, int nRows, bool applyWidth, AutoResizeColumnWidthOptions autoResizeColumnWidthOptions, int maxRowsCollections)
        {
            this.column = column;
            this.rows = rows;
            this.nRows = nRows;
            this.applyWidth = applyWidth;
            this.autoResizeColumnWidthOptions = autoResizeColumnWidthOptions;
            this.maxRowsCollections = maxRowsCollections;

            // The band is compared against each row's band during traversal, and the layout
            // supplies graphics, border thickness and scroll regions to the later phases.
            band = this.column.Band;
            layout = this.column.Layout;
        }

        /// <summary>
        /// Moves one step along the fixed phase order; a call made in Complete leaves the phase at
        /// Complete.
        /// </summary>
        private void AdvanceToNextPhase()
        {
            switch (this.CurrentAutoSizePhase)
            {
                case AutoSizePhase.Initial:
                    {
                        this.currentAutoSizePhase = AutoSizePhase.Header;
                    }
                    break;
                case AutoSizePhase.Header:
                    {
                        this.currentAutoSizePhase = AutoSizePhase.CellsAndSummaries_Initial;
                    }
                    break;
                case AutoSizePhase.CellsAndSummaries_Initial:
                    {
                        this.currentAutoSizePhase = AutoSizePhase.CellsAndSummaries_ProcessRows;
                    }
                    break;
                case AutoSizePhase.CellsAndSummaries_ProcessRows:
                    {
                        this.currentAutoSizePhase = AutoSizePhase.CellsAndSummaries_CleanUp;
                    }
                    break;
                case AutoSizePhase.CellsAndSummaries_CleanUp:
                    {
                        this.currentAutoSizePhase = AutoSizePhase.Miscellaneous;
                    }
                    break;
                case AutoSizePhase.Miscellaneous:
                    {
                        this.currentAutoSizePhase = AutoSizePhase.Complete;
                    }
                    break;
                case AutoSizePhase.Complete:
                default:
                    break;
            }
        }

        /// <summary>
        /// Exposes the phase so the work loop can be driven from outside; it reaches Complete after
        /// the Miscellaneous step, or straight from Initial when the column is no longer valid.
        /// </summary>
        internal AutoSizePhase CurrentAutoSizePhase
        {
            get { return this.currentAutoSizePhase; }
        }

        /// <summary>
        /// Only the cell phases hold resources (cached graphics, the string format and GDI
        /// measurement caching), so only they need clean-up on cancel; they are held from the end of
        /// CellsAndSummaries_Initial until the CellsAndSummaries_CleanUp step has run.
        /// </summary>
        internal void Cancel()
        {
            // Cancelling in Miscellaneous or Complete releases nothing, because
            // ProcessCurrentPhase has already run the clean-up step before advancing there, so
            // resources are not freed a second time.
            switch (this.currentAutoSizePhase)
            {
                case AutoSizePhase.Initial:
                case AutoSizePhase.Header:
                case AutoSizePhase.CellsAndSummaries_Initial:
                    break;
                case AutoSizePhase.CellsAndSummaries_ProcessRows:
                case AutoSizePhase.CellsAndSummaries_CleanUp:
                    {
                        this.ProcessCellsAndSummariesPhase_CleanUp();
                    }
                    break;
                case AutoSizePhase.Miscellaneous:
                case AutoSizePhase.Complete:
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs one step of a depth-first walk that uses autoSizeRowsStack instead of recursion:
        /// the popped context names a row collection and the index of the next row to visit in it.
        /// The row is passed to rowCallback, the context is pushed back with its index advanced if
        /// the callback returns true, and then at most one child collection of that row is pushed
        /// on top, so it is visited before the row's next sibling.
        /// </summary>
        internal void InternalTraverseRowsHelper(
            RowContext rowContext,
            IRowCallback rowCallback,
            IRowsCollectionCallback rowsCollectionCallback,
            bool recursive,
            bool includeTemplateAddRows)
        {
            // The collection callback is consulted on every step for this context, not only on
            // entry; a false result ends the whole traversal by emptying the stack and moving on
            // to CellsAndSummaries_CleanUp.
            if (rowsCollectionCallback != null)
            {
                if (!rowsCollectionCallback.ProcessRowsCollection(rowContext.Rows))
                {
                    this.autoSizeRowsStack.Clear();

                    this.AdvanceToNextPhase();

                    return;
                }
            }

            // An exhausted collection is not pushed back, so the next pop resumes the parent
            // collection below it on the stack; for example, a context over 3 rows with index 3 is
            // dropped here.
            if (rowContext.Index >= rowContext.Rows.Count)
                return;

            UltraGridRow r = rowContext.Rows[rowContext.Index];

            // When ProcessRow returns false the context is not pushed back, so the remaining rows
            // of this collection are skipped, though this row's own children may still be pushed.
            bool cont = rowCallback.ProcessRow(r);
            if (cont)
            {
                rowContext.Index++;

                this.autoSizeRowsStack.Push(rowContext);
            }

            if (recursive)
            {
                // Descends only where the walk can lead to the target band: either the row's band
                // is an ancestor of it, or the row is a group-by row in the target band itself.
                if (this.band.IsDescendantOfBand(r.Band) || r is UltraGridGroupByRow && this.band == r.Band)
                {
                    if (r.ChildBands != null)
                    {
                        for (int i = 0; i < r.childBands.Count; i++)
                        {
                            UltraGridChildBand childBand = r.ChildBands[i];
                            // Only the first child band that is the target band or one of its
                            // ancestors is pushed, at index 0, and returning right away leaves it
                            // on top of the parent's context. Example: for a row with child bands
                            // A and B where the target lies under B, A is skipped and B's rows are
                            // pushed.
                            if (this.band == childBand.Band || this.band.IsDescendantOfBand(childBand.Band))
                            {
                                RowContext aRowContext = new RowContext(childBand.Rows, 0);

                                this.autoSizeRowsStack.Push(aRowContext);

                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Performs one unit of work per call. Every phase except CellsAndSummaries_ProcessRows
        /// advances after its single step; that phase handles one row per call and advances itself
        /// when the stack empties, the scroll regions run out, the width limit is hit or the
        /// collection callback stops the walk.
        /// </summary>
        internal void ProcessCurrentPhase()
        {
            switch (this.CurrentAutoSizePhase)
            {
                // If ProcessIntitialPhase jumps straight to Complete, the AdvanceToNextPhase call
                // that follows leaves it there.
                case AutoSizePhase.Initial:
                    {
                        this.ProcessIntitialPhase();

                        this.AdvanceToNextPhase();
                    }
                    break;
                case AutoSizePhase.Header:
                    {
                        this.ProcessHeaderPhase();

                        this.AdvanceToNextPhase();
                    }
                    break;
                case AutoSizePhase.CellsAndSummaries_Initial:
                    {
                        this.ProcessCellsAndSummariesPhase_Initial();

                        this.AdvanceToNextPhase();
                    }
                    break;
                case AutoSizePhase.CellsAndSummaries_ProcessRows:
                    {
                        this.ProcessCellsAndSummariesPhase_ProcessRows();
                    }
                    break;
                case AutoSizePhase.CellsAndSummaries_CleanUp:
                    {
                        this.ProcessCellsAndSummariesPhase_CleanUp();

                        this.AdvanceToNextPhase();
                    }
                    break;
                case AutoSizePhase.Miscellaneous:
                    {
                        this.ProcessMiscellaneousPhase();

                        this.AdvanceToNextPhase();
                    }
                    break;
                case AutoSizePhase.Complete:
                default:
                    break;
            }
        }

        /// <summary>
        /// Decoded once from the option flags in the Initial phase so later steps test plain
        /// booleans.
        /// </summary>
        private bool includeHeader;
        private bool includeCells;
        private bool includeSummary;

        private void ProcessIntitialPhase()
        {
            // A column that is no longer valid yields width 0 and skips all other phases,
            // including those that acquire drawing resources, so Cancel has nothing to release.
            if (!this.column.IsStillValid)
            {
                this.width = 0;

                this.currentAutoSizePhase = AutoSizePhase.Complete;

                return;
            }

            this.includeHeader = ((this.autoResizeColumnWidthOptions & AutoResizeColumnWidthOptions.IncludeHeader) != 0);
            this.includeCells = ((this.autoResizeColumnWidthOptions & AutoResizeColumnWidthOptions.IncludeCells) != 0);
            this.includeSummary = ((this.autoResizeColumnWidthOptions & AutoResizeColumnWidthOptions.IncludeSummaryRows) != 0);

            // The width cap is at least 10000, or the scroll region's clipped extent when that is
            // larger; for example, an extent of 800 gives 10000 and an extent of 12000 gives
            // 12000.
            this.maxColWidth = Math.Max(10000, this.column.Layout.ActiveColScrollRegion.ClippedExtent);
        }

        private int maxColWidth;
        private int headerWidth;
        private int maxWidth;
        private UltraGridBand band;
        private UltraGridLayout layout;

        private void ProcessHeaderPhase()
        {
            // Figure out area needed for header
            // 
            this.headerWidth = 0;

            // A hidden header, or options without IncludeHeader, contributes 0, so only the cells
            // decide the width.
            if (this.includeHeader && !this.column.Header.HiddenResolved)
            {
                this.headerWidth = this.column.CalculateHeaderTextWidth(this.maxColWidth);
            }
        }

        /// <summary>
        /// Fields from here on belong to the cell phases; gr and stringformat are resources this
        /// instance owns until ProcessCellsAndSummariesPhase_CleanUp releases them.
        /// </summary>
        private int maxCellTextWidth;
        private Graphics gr;
        private StringFormat stringformat;
        private int cellSpacing;
        private int borderThickness;
        private int maxAvailableCellTextWidth;
        private int rowScrollRegionIndex;
        private int visibleRowIndex;
        private UltraGridColumn.TraverseRowsCallback columnAutoSizeTraverseRowsCallback;
        /// <summary>
        /// Pending row contexts for the depth-first traversal; the top context is the collection
        /// being worked on.
        /// </summary>
        private Stack<RowContext> autoSizeRowsStack;

        private void ProcessCellsAndSummariesPhase_Initial()
        {
            // Opens a caching scope that ProcessCellsAndSummariesPhase_CleanUp closes with
            // EndGraphicsCaching, so the two calls stay paired even on Cancel.
            DrawUtility.BeginGraphicsCaching();

            this.gr = null;

            // Initialize
            // 
            this.maxCellTextWidth = 0;

            // Pick up things that are common for each row. Get a Graphics context.
            // Calculate appropriate StringFormat for the cell (add no wrap attribute for single line
            // Calculate cell spacing - there is a space before and after
            this.gr = this.layout.GetCachedGraphics();

            StringFormatFlags flags = 0;
            // Single-line cells are measured without wrapping, so the text reports its full
            // unwrapped width.
            if (!this.column.IsCellMultiLine)
                flags = StringFormatFlags.NoWrap;

            this.stringformat = new StringFormat(flags);

            this.cellSpacing = 2 * this.band.CellSpacingResolved;

            this.borderThickness = this.layout.GetBorderThickness(this.band.BorderStyleCellResolved);

            // Widest text a cell may report. Example: maxColWidth 10000 and CellSpacingResolved 3,
            // so cellSpacing is 6, with border thickness 1: 10000 - 6 + 2 = 9996.
            this.maxAvailableCellTextWidth = this.maxColWidth - this.cellSpacing + 2 * this.borderThickness;

            // Call BeginGdiTextMeasurementCaching in case we need to call GetPreferredSize - which creates the same 
            // temporary resources (i.e. Win32 Fonts) which we use to measure the text.
            // 
            this.column.Editor.BeginGdiTextMeasurementCaching();

            if (this.nRows < 0)
            {
                // Go through the visible rows in this.column. Note that there may
                // be differing numbers of rows in different scrolling regions

                // Initialize the row scroll region and visible row indexes that we'll iterate over
                //
                this.rowScrollRegionIndex = 0;
                this.visibleRowIndex = 0;
            }
            else if (this.nRows == 0)
            {
                // this will be used while traversing the rows one step at a time
                //
                this.columnAutoSizeTraverseRowsCallback = new UltraGridColumn.TraverseRowsCallback(
                    this.column, this.gr, this.stringformat, this.nRows, this.maxAvailableCellTextWidth, this.maxRowsCollections, this.autoResizeColumnWidthOptions);

                // A null rows argument starts the walk from the layout's root rows; the stack
                // starts with that collection at index 0.
                RowsCollection startRows = this.rows != null ? this.rows : this.layout.Rows;
                RowContext startRowContext = new RowContext(startRows, 0);

                this.autoSizeRowsStack = new Stack<RowContext>();
                this.autoSizeRowsStack.Push(startRowContext);
            }
            else
            {
                throw new NotImplementedException(@"nRows > 0 case is not implemented, because it was not needed for asynchronous exporting");
            }
        }

        private void ProcessCellsAndSummariesPhase_ProcessRows()
        {
            // Full traversal: one popped context per call, ending when the stack is empty.
            if (this.nRows == 0)
            {
                if (this.autoSizeRowsStack.Count == 0)
                {
                    this.AdvanceToNextPhase();

                    return;
                }

                RowContext rowContext = this.autoSizeRowsStack.Pop();

                this.InternalTraverseRowsHelper(rowContext, this.columnAutoSizeTraverseRowsCallback, this.columnAutoSizeTraverseRowsCallback, true, true);
            }
            else if (this.nRows < 0)
            {
                // All regions are done, so the running maximum gets the spacing and both borders
                // added and is clamped to maxColWidth. Example: text 120, cellSpacing 2 and border
                // 1 give min(maxColWidth, 124).
                if (this.rowScrollRegionIndex >= this.layout.RowScrollRegions.Count)
                {
                    // Finish processing the data and add on some extra space so
                    // the text doesn't look too squished
                    //
                    this.maxCellTextWidth = Math.Min(this.maxColWidth, this.maxCellTextWidth + this.cellSpacing + 2 * this.borderThickness);

                    this.AdvanceToNextPhase();

                    return;
                }

                // Go through the visible rows in each scroll region.
                //
                this.ProcessCellsAndSummariesPhase_ProcessRows_VisibleRows();
            }
        }

        /// <summary>
        /// Handles one visible row of the current scroll region per call, using
        /// rowScrollRegionIndex and visibleRowIndex as a cursor that carries over between calls.
        /// </summary>
        private void ProcessCellsAndSummariesPhase_ProcessRows_VisibleRows()
        {
            RowScrollRegion rsr = this.layout.RowScrollRegions[this.rowScrollRegionIndex];
            VisibleRowsCollection visibleRows = rsr.VisibleRows;
            // A scroll region that shows no rows is skipped.
            if (this.visibleRowIndex >= visibleRows.Count)
            {
                this.visibleRowIndex = 0;
                this.rowScrollRegionIndex++;
                return;
            }
            UltraGridRow row = visibleRows[this.visibleRowIndex].Row;

            this.ProcessCellsAndSummariesPhase_ProcessRows_VisibleRow(row);

            this.visibleRowIndex++;
            // Moves the cursor to the next region as soon as this one is used up, so the next call
            // starts on a fresh region.
            if (this.visibleRowIndex >= rsr.VisibleRows.Count)
            {
                this.visibleRowIndex = 0;
                this.rowScrollRegionIndex++;
            }

            // Make sure we don't go over the limit
            // 
            if (this.maxCellTextWidth > this.maxAvailableCellTextWidth)
            {
                this.maxCellTextWidth = this.maxAvailableCellTextWidth;

                this.AdvanceToNextPhase();
            }
        }

        /// <summary>
        /// Folds one row into maxCellTextWidth: summary rows count only with IncludeSummaryRows and
        /// data rows only with IncludeCells, each measured by the column's own method and capped at
        /// maxAvailableCellTextWidth.
        /// </summary>
        private void ProcessCellsAndSummariesPhase_ProcessRows_VisibleRow(UltraGridRow row)
        {
            //SUMMARY ROWS - get summary text that will be displayed in this column 
            // and maintain largest one. Call GetPreferredSize on the calculated string
            // to figure total width 
            // 
            if (row.IsSummaryRow &&
                (this.autoResizeColumnWidthOptions & AutoResizeColumnWidthOptions.IncludeSummaryRows) != 0)
            {
                this.maxCellTextWidth = Math.Max(this.maxCellTextWidth, this.column.CalculateMaxSummaryTextWidth(this.maxAvailableCellTextWidth, row));
            }
            // DATA ROWS - for each row in current region, get the 
            // cell text that will be displayed in this column and maintain 
            // largest one. Call GetPreferredSize on the calculated string
            // to find out total width
            // 
            else if (!row.IsSummaryRow && this.includeCells)
            {
                this.maxCellTextWidth = Math.Max(this.maxCellTextWidth, this.column.CalculateCellTextWidth(
                    row, this.gr, this.stringformat, this.maxAvailableCellTextWidth));
            }

            // FILTER ROWS - include the filter operator location and clear button in the this.column's preferred width calculation
            // when they are visible
            if (row.IsFilterRow)
            {
                // The button widths are added to the running maximum as it stands after this row,
                // not to this row's own measurement, and the filter check runs apart from the
                // summary and data branches.
                FilterOperatorLocation filterOperatorLocation = this.column.FilterOperatorLocationResolved;

                if (filterOperatorLocation == FilterOperatorLocation.WithOperand)
                {
                    this.maxCellTextWidth += this.layout.GetIdealOperatorButtonSize().Width;
                }

                if (this.column.FilterClearButtonVisibleResolved)
                {
                    this.maxCellTextWidth += this.layout.GetIdealClearButtonSize().Width;
                }
            }
        }

        private void ProcessCellsAndSummariesPhase_CleanUp()
        {
            // Ends the measurement caching begun in CellsAndSummaries_Initial; this runs either as
            // the CleanUp step or from Cancel.
            this.column.Editor.EndGdiTextMeasurementCaching();

            if (this.nRows == 0)
            {
                // In traversal mode the widest text comes from the callback's width; the spacing
                // and both borders are added and the result is clamped, for example 120 + 2 + 2 *
                // 1 = 124, below a 10000 cap. In visible-row mode the value was already finished
                // during ProcessRows.
                this.maxCellTextWidth = Math.Min(this.maxColWidth, this.columnAutoSizeTraverseRowsCallback.width + this.cellSpacing + 2 * this.borderThickness);
            }

            // The null checks and the resetting to null let this run when the resources were never
            // created or were already released.
            if (this.stringformat != null)
            {
                this.stringformat.Dispose();
                this.stringformat = null;
            }

            if (this.gr != null)
            {
                layout.ReleaseCachedGraphics(this.gr);
                this.gr = null;
            }

            DrawUtility.EndGraphicsCaching();
        }

        /// <summary>
        /// Combines the header and cell widths into the final width and, when applyWidth is set,
        /// writes it to the column.
        /// </summary>
        private void ProcessMiscellaneousPhase()
        {
            // EditButton columns have a button that vs as wide as a scrollbar
            // so make sure the column is at least as wide as the button
            // 
            if (ColumnStyle.EditButton == this.column.Style)
            {
                // Edit-button columns get room for the button: the layout's EditButtonWidth, or
                // the system vertical scroll bar width when there is no layout.
                this.maxCellTextWidth += (null == this.layout ? SystemInformation.VerticalScrollBarWidth : this.layout.EditButtonWidth);
            }

            // The wider of header and cells wins; for example, a header of 80 and cells of 124
            // give 124.
            this.maxWidth = Math.Max(this.headerWidth, this.maxCellTextWidth);

            if (!this.column.Band.UseRowLayoutResolved && this.column.Band.Layout != null)
            {
                int borderWidth = this.column.Band.Layout.GetBorderThickness(this.column.Band.BorderStyleRowResolved);
                // Outside row layout, a row border is added on the outer side of the first and
                // last columns, or on both sides in card view. Example: border 1 on a column that
                // is first but not last adds 1.
                bool hasLeftBorder = this.column.FirstItem || this.column.Band.CardView;
                bool hasRightBorder = this.column.LastItem || this.column.Band.CardView;

                this.maxWidth += (hasLeftBorder ? borderWidth : 0) + (hasRightBorder ? borderWidth : 0);
            }

            // If we're not going to apply a width, just return that value.
            //
            if (!this.applyWidth)
            {
                this.width = this.maxWidth;

                return;
            }

            this.column.Width = this.maxWidth;
            
            if (this.column.Band.UseRowLayoutResolved)
            {
                // The width is read back from the column after the assignment and used for both
                // preferred sizes, each keeping its height unchanged.
                int headerElementWidth = this.column.Width;

                RowLayoutColumnInfo rowLayoutColumnInfo = this.column.RowLayoutColumnInfo;

                // Operate on the RowLayoutColumnInfo, not on the RowLayoutCellInfo and RowLayoutLabelInfo, so the
                // header and cell elements stay in sync with the other autosize phases.
                //

                if (this.includeCells)
                {
                    rowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(headerElementWidth, rowLayoutColumnInfo.PreferredCellSize.Height);
                }

                if (this.includeHeader)
                {
                    rowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(headerElementWidth, rowLayoutColumnInfo.PreferredLabelSize.Height);
                }
            }

            // Records maxWidth as the result, as the branch that skips applying the width does.
            this.width = this.maxWidth;
        }
    }
}
