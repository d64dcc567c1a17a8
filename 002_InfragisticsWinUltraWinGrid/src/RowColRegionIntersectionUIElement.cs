using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Automation.Provider;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System;

using Infragistics.Win.Layout;
using Infragistics.Win.UIAutomation;
using System.Runtime.CompilerServices;
using Infragistics.Win.UIAutomation.Stubs;
using System.Windows.Automation;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// A class which wraps the Intersections between RowScrollRegions and ColScrollRegions.
    /// </summary>
    public partial class RowColRegionIntersectionUIElement : UIElement
    {
        #region Private Members

        private Dictionary<UltraGridRow, RowUiaProviderStubBase> rowUiaProviders;
        private BandHeadersUiaProviderStub bandHeadersUiaProvider;
        private CardMergedLabelAreaUiaProviderStub cardMergedLabelAreaUiaProvider;
        private RowScrollRegion rsr;
        private ColScrollRegion csr;
        private System.Windows.Forms.AccessibleObject accessibilityObject;
        private int lastActiveCellBorderThickness;
        private Pen cachedActiveCellBorderPen;
        private SolidBrush cachedSelectionOverlayBrush;
        private Pen cachedSelectionBorderPen;
        private int verifiedRowChildElementsCacheVersion = -1;

        #endregion //Private Members

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        public RowColRegionIntersectionUIElement(UIElement parent)
            : base(parent)
        {
        }

        #endregion //Constructor

        #region Initialize

        /// <summary>
        /// Initializes the element with its row and column scroll regions.
        /// </summary>
        /// <param name="rsr">The row scroll region.</param>
        /// <param name="csr">The column scroll region.</param>
        protected internal void Initialize(RowScrollRegion rsr, ColScrollRegion csr)
        {
            this.rsr = rsr;
            this.csr = csr;
            // The row scroll region is the primary context, so base context lookups resolve it
            // without an override.
            this.PrimaryContext = rsr;
        }

        #endregion //Initialize

        #region IUIAProviderFactory Members

        /// <summary>
        /// Called (lazily) to create the RowColRegionIntersectionUIElementUIAProviderStub.
        /// </summary>
        /// <returns>A fragment provider.</returns>
        protected override IRawElementProviderFragment CreateUIAutomationProvider()
        {
            return new RowColRegionIntersectionUIElementUiaProviderStub( this ).Provider;
        }

        /// <summary>
        /// Gets a boolean indicating whether or not we intend to be providing UI automation
        /// information for this element.
        /// </summary>
        public override bool IsUiaElement { get { return true; } }

        #endregion //IUIAProviderFactory Members

        #region UIA Provider Stubs

        private BandHeadersUiaProviderStub BandHeadersUiaProvider
        {
            get
            {
                if (null == this.bandHeadersUiaProvider)
                    this.bandHeadersUiaProvider = new BandHeadersUiaProviderStub(this.Grid.Rows, this);

                return this.bandHeadersUiaProvider;
            }
        }

        private CardMergedLabelAreaUiaProviderStub CardMergedLabelAreaUiaProvider
        {
            get
            {
                if (null == this.cardMergedLabelAreaUiaProvider)
                    this.cardMergedLabelAreaUiaProvider = new CardMergedLabelAreaUiaProviderStub(this.Grid.Rows, this);

                return this.cardMergedLabelAreaUiaProvider;
            }
        }

        private Dictionary<UltraGridRow, RowUiaProviderStubBase> RowUiaProviders
        {
            get
            {
                if (null == this.rowUiaProviders)
                    this.rowUiaProviders = new Dictionary<UltraGridRow, RowUiaProviderStubBase>();

                return this.rowUiaProviders;
            }
        }

        internal static RowUiaProviderStubBase CreateRowUiaProviderStub(UltraGridRow row, RowColRegionIntersectionUIElement rowColRegionIntersectionUIElement)
        {
            // Maps a row kind to its stub type. Rows of any other kind get no stub, and null is
            // stored for them in the dictionary.
            if (row.IsDataRow || row.IsFilterRow || row.IsTemplateAddRow ||
                row.IsUnModifiedAddRowFromTemplate || row.IsUnmodifiedTemplateAddRow)
                return new RowUiaProviderStub(row, rowColRegionIntersectionUIElement);

            if (row.IsGroupByRow)
                return new GroupByRowUiaProviderStub((UltraGridGroupByRow)row, rowColRegionIntersectionUIElement);

            if (row.IsSummaryRow)
                return new SummaryRowUiaProviderStub((UltraGridSummaryRow)row, rowColRegionIntersectionUIElement);

            return null;
        }

        internal void DisposeUIAProviders(UltraGridRow row)
        {
            UltraGridRow parentRow = row.ParentRow;
            RowUiaProviderStubBase stub;

            // Root rows are keyed directly in the dictionary, so removal happens here; nested rows
            // are owned by their parent row's stub, which disposes them.
            if (null == parentRow)
            {
                stub = this.GetRowUiaProviderStub(row, false);

                // GetRowUiaProviderStub with createIfNeeded false ran first, so the dictionary
                // exists whenever stub is non-null.
                if (null != stub)
                    this.rowUiaProviders.Remove(row);

                return;
            }

            stub = this.GetRowUiaProviderStub(parentRow, false);

            if (null != stub)
                stub.DisposeUIAProviders(row);
        }

        internal BandHeadersUiaProviderStub GetBandHeadersUiaProviderStub(RowsCollection rows)
        {
            return this.GetBandHeadersUiaProviderStub(rows, true);
        }

        internal BandHeadersUiaProviderStub GetBandHeadersUiaProviderStub(RowsCollection rows, bool createIfNeeded)
        {
            // Root-level rows share the single band headers stub held by this element; with
            // createIfNeeded false an absent stub stays absent.
            if (null == rows.ParentRow)
            {
                if (null == this.bandHeadersUiaProvider && !createIfNeeded)
                    return null;

                return this.BandHeadersUiaProvider;
            }

            // An empty child collection has no first row, so the template add row stands in to
            // locate the owning child band stub.
            UltraGridRow firstRow = rows.Count > 0
                ? rows[0]
                : rows.TemplateAddRow;

            RowUiaProviderStubBase rowStub = this.GetRowUiaProviderStub(firstRow, createIfNeeded);

            if (null != rowStub)
            {
                IRawElementProviderFragment parent = rowStub.GetParent();
                ChildBandUiaProviderStub childBandStub = UIAutomation.Utilities.GetStub(parent) as ChildBandUiaProviderStub;
                // The row stub's parent is expected to be a child band stub; band headers for a
                // child collection are owned there, not by this element.
                return childBandStub.GetBandHeadersUiaProviderStub(createIfNeeded);
            }

            return null;
        }

        internal CardMergedLabelAreaUiaProviderStub GetCardMergedLabelAreaUiaProviderStub(RowsCollection rows)
        {
            return this.GetCardMergedLabelAreaUiaProviderStub(rows, true);
        }

        internal CardMergedLabelAreaUiaProviderStub GetCardMergedLabelAreaUiaProviderStub(RowsCollection rows, bool createIfNeeded)
        {
            // Same rule as for band headers: root-level rows use the element-owned card label area
            // stub, created only on request.
            if (null == rows.ParentRow)
            {
                if (null == this.cardMergedLabelAreaUiaProvider && !createIfNeeded)
                    return null;

                return this.CardMergedLabelAreaUiaProvider;
            }

            UltraGridRow firstRow = rows.Count > 0
                ? rows[0]
                : rows.TemplateAddRow;

            RowUiaProviderStubBase rowStub = this.GetRowUiaProviderStub(firstRow, createIfNeeded);

            if (null != rowStub)
            {
                IRawElementProviderFragment parent = rowStub.GetParent();
                ChildBandUiaProviderStub childBandStub = UIAutomation.Utilities.GetStub(parent) as ChildBandUiaProviderStub;
                return childBandStub.GetCardMergedLabelAreaUiaProviderStub(createIfNeeded);
            }

            return null;
        }

        internal RowUiaProviderStubBase GetRowUiaProviderStub(UltraGridRow row)
        {
            return this.GetRowUiaProviderStub(row, true);
        }

        internal RowUiaProviderStubBase GetRowUiaProviderStub(UltraGridRow row, bool createIfNeeded)
        {
            RowUiaProviderStubBase stub;

            if (null == row.ParentRow)
            {
                bool found = this.RowUiaProviders.TryGetValue(row, out stub);

                // A cached root-row stub is trusted only while its automation ID still matches the
                // row's current index; after a reorder the stale stub is dropped and, when
                // createIfNeeded is true, rebuilt, so clients never see an ID for the old
                // position.
                if (found && null != stub && row.Index.ToString() != stub.GetAutomationIDInternal())
                {
                    this.RowUiaProviders.Remove(row);
                    found = false;
                }

                if (!found && createIfNeeded)
                {
                    stub = CreateRowUiaProviderStub(row, this);
                    this.RowUiaProviders[row] = stub;
                }
            }
            else
            {
                // For a nested row, walk down from the root ancestor, resolving each level's child
                // band stub and then the row stub inside it. The loop stops as soon as a level
                // yields no stub, returning null when createIfNeeded is false and nothing was
                // cached.
                Stack<UltraGridRow> parentChain = GridUtils.BuildParentChainStack(row);
                UltraGridRow rootRow = parentChain.Pop();
                RowUiaProviderStubBase currentStub = this.GetRowUiaProviderStub(rootRow, createIfNeeded);

                while (null != currentStub && parentChain.Count > 0)
                {
                    UltraGridRow childRow = parentChain.Pop();
                    UltraGridChildBand childBand = childRow.ParentChildBand;
                    ChildBandUiaProviderStub childBandStub = currentStub.GetChildBandUiaProviderStub(childBand, createIfNeeded);

                    // If the child band stub is missing, currentStub becomes null and the walk
                    // ends.
                    currentStub = null != childBandStub
                        ? childBandStub.GetRowUiaProviderStub(childRow, createIfNeeded)
                        : null;
                }

                stub = currentStub;
            }

            return stub;
        }

        internal void RaiseUIAutomationPropertyChangedEventInternal(AutomationPropertyIds propertyId, object oldValue, object newValue)
        {
            base.RaiseUIAutomationPropertyChangedEvent(propertyId, oldValue, newValue);
        }

        internal void RaiseUIAutomationEventInternal(AutomationEventIds eventId)
        {
            base.RaiseUIAutomationEvent(eventId);
        }

        #endregion //UIA Provider Stubs

        #region GridChildElement Members

        #region GetContext

        /// <summary>
        /// Gets an object of the specified context.
        /// </summary>
        /// <param name="type">The Type of context being requested.</param>
        /// <param name="checkParentElementContexts">If true, then check UIElement.parent(s) for non-null value if 
        /// current element's context is null or if current element isn't a GridElement.</param>
        /// <returns>The context matching the specified Type. If no match is found then a null reference (Nothing in Visual Basic) is returned.</returns>
        public override object GetContext(Type type, bool checkParentElementContexts)
        {
            // Column scroll region context is answered here because PrimaryContext holds only the
            // row scroll region.
            if (type == typeof(ColScrollRegion))
                return this.csr;

            return base.GetContext(type, checkParentElementContexts);
        }

        #endregion //GetContext

        #region ContinueDescendantSearch

        /// <summary>
        /// Determines whether the search for descendants of a given type should continue with descendants of this instance.
        /// </summary>
        /// <param name="type">The Type of the descendants to look for.</param>
        /// <param name="contexts">List of context - specifying ranges, element state.</param>
        /// <returns>True if search for descendants should continue; Otherwise false.</returns>
        /// <remarks>
        /// <p class="body">If the method returns false, that means the search for that specific branch stops, 
        /// however the search may continue down other branches as the search moves down the structure.</p>
        /// </remarks>
        protected override bool ContinueDescendantSearch(Type type, object[] contexts)
        {
            // if the contexts collection is not null and contains objects, ...
            if (contexts != null)
            {
                // ... check each context object and look for contexts
                // that don't match the current element. Each of those indicates
                // that the element doesn't fall into the range the context specifies
                // and since we don't clip our bounds, we'll check here
                // to determine if we want to stop the search.
                for (int i = 0; i < contexts.Length; i++)
                {
                    object item = contexts[i];

                    if (item != null)
                    {
                        Type itemType = item.GetType();

                        // Exact type match is used, so a context of a derived region type is not
                        // compared against this element's regions.
                        if (typeof(RowScrollRegion) == itemType && this.rsr != item)
                            return false;

                        if (typeof(ColScrollRegion) == itemType && this.csr != item)
                            return false;
                    }
                }
            }

            // otherwise, all is well so perform the search
            return true;
        }

        #endregion //ContinueDescendantSearch

        #region RowScrollRegion

        /// <summary>
        /// Returns this row level element's row scroll region
        /// </summary>
        public RowScrollRegion RowScrollRegion
        {
            get { return this.rsr; }
        }

        #endregion //RowScrollRegion

        #region ColScrollRegion

        /// <summary>
        /// Returns this row level element's col scroll region
        /// </summary>
        public ColScrollRegion ColScrollRegion
        {
            get { return this.csr; }
        }

        #endregion //ColScrollRegion

        #region ClipChildren

        /// <summary>
        /// Return true to inform the UI Element Infrastructure that it should  clip the drawing of its children to the edges of its own bounding rect.
        /// </summary>
        protected override bool ClipChildren
        {
            // Children are clipped to this element's rect, which keeps content from the
            // overlapping scroll regions from drawing past the intersection.
            get { return true; }
        }

        #endregion //ClipChildren

        #region AddAttachedHeaders

        private int CalcVisibleRowLevel(VisibleRow vr)
        {
            int level = 0;
            // Counts ancestors only: a root visible row is level 0, a row under one parent is
            // level 1.
            vr = vr.ParentVisibleRow;

            while (null != vr)
            {
                level++;
                vr = vr.ParentVisibleRow;
            }

            return level;
        }

        private void AddAttachedHeaders(VisibleRow vr,
            UIElementsCollection oldElements,
            Rectangle[] levelRects, bool[] levelFlags,
            int[] rowConnectorCeilings)
        {
            VisibleRow attachedHeadersRow = vr.AttachedHeadersRow;

            // Attached header rows form a chain; each link may contribute its own band headers
            // element.
            while (null != attachedHeadersRow)
            {
                BandHeadersUIElement attachedBandHeadersUI = AddBandHeaderHelper(
                    oldElements,
                    attachedHeadersRow.Band,
                    attachedHeadersRow,
                    0,
                    false);

                if (null != attachedBandHeadersUI)
                {
                    int level = CalcVisibleRowLevel(attachedHeadersRow);
                    AddAttachedHeaderHelper(attachedBandHeadersUI, levelRects, levelFlags, rowConnectorCeilings, level);
                }

                attachedHeadersRow = attachedHeadersRow.AttachedHeadersRow;
            }
        }

        /// <summary>
        /// Level counts group-by levels plus one per band nesting step. Example: a child band with
        /// 2 group-by columns whose parent has 1 gives 2 + 1 + 1 = 4.
        /// </summary>
        private int CalcRowLevel(UltraGridBand band)
        {
            int level = band.HasSortedColumns
                ? band.SortedColumns.GroupBySortColumnsCount
                : 0;

            int ret = level;

            if (null != band.ParentBand)
                ret += 1 + CalcRowLevel(band.ParentBand);

            return ret;
        }

        private void AddAttachedHeaderHelper(BandHeadersUIElement bandHeadersElem,
            Rectangle[] levelRects, bool[] levelFlags,
            int[] rowConnectorCeilings, int rowLevel)
        {
            if (null != bandHeadersElem)
            {
                // A negative level means the caller did not supply one, so it is derived from the
                // band.
                if (rowLevel < 0)
                    rowLevel = CalcRowLevel(bandHeadersElem.Band);

                Rectangle rect = bandHeadersElem.Rect;

                if (null != levelRects && null != levelFlags)
                {
                    for (int i = levelRects.Length - 1; i >= 0; i--)
                    {
                        // Level rectangles at or right of the header's left edge are pushed down
                        // so their tops start below the header, never moved up.
                        if (levelFlags[i] && !levelRects[i].IsEmpty && levelRects[i].X >= rect.X)
                            levelRects[i].Y = Math.Max(levelRects[i].Y, rect.Bottom);
                    }
                }

                SetRowConnectorCeilings(rowConnectorCeilings, rect.Bottom, rowLevel);
            }
        }

        private void SetRowConnectorCeilings(int[] rowConnectorCeilings, int ceiling, int rowLevel)
        {
            if (null != rowConnectorCeilings)
            {
                // Only deeper levels are capped; the header's own level and shallower ones keep
                // their ceilings. Example: rowLevel 1 updates entries 2 and up to at least the
                // header bottom.
                for (int i = 1 + rowLevel; i < rowConnectorCeilings.Length; i++)
                    rowConnectorCeilings[i] = Math.Max(rowConnectorCeilings[i], ceiling);
            }
        }

        #endregion //AddAttachedHeaders

        #region Misc

        private bool IsPrevSiblingRowFromGroupByRowsCollection(UltraGridRow row)
        {
            // Looks at the previous visible sibling, special rows included; a row with no such
            // sibling yields false.
            UltraGridRow prevSibling = row.GetVisibleSiblingRow(false, true, IncludeRowTypes.SpecialRows);

            return null != prevSibling
                && prevSibling.IsFromGroupByRowsParentCollection;
        }

        private bool IsNextSiblingRowFromGroupByRowsCollection(UltraGridRow row)
        {
            // Same check toward the next visible sibling; no sibling yields false.
            UltraGridRow nextSibling = row.GetVisibleSiblingRow(true, true, IncludeRowTypes.SpecialRows);

            return null != nextSibling
                && nextSibling.IsFromGroupByRowsParentCollection;
        }

        #endregion //Misc

        #endregion //GridChildElement Members
    }
}
