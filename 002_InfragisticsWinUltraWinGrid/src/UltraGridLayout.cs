namespace Infragistics.Win.UltraWinGrid {
    using System;
    using System.Dynamic;
    using System.Drawing;
    using System.Drawing.Design;
    using Infragistics.Win;
    using System.Windows.Forms;
    using Infragistics.Shared;
    using Infragistics.Win.Layout;
    using System.Linq;
    
    using System.Runtime.Serialization;

    #region UltraGridLayout

    public partial class UltraGridLayout : KeyedSubObjectBase, ICloneable, ISelectionStrategyProvider
    #region ISerializable Members

            , ISerializable
    #endregion //ISerializable Members
        , IImageListProvider, ISupportPresets
    {
        #region OnOverrideChanged

        /// <summary>
        /// Applies a changed override setting; band is the band whose override changed, or null for
        /// the layout's own override as OnSubObjectPropChanged passes it, and a null band makes
        /// ClearBandRowHeightMetrics reach every band. Whatever the property, the grand verify
        /// version goes up and cached resolved values are dropped first; a PropId that isn't a
        /// PropertyIds value, or one no case lists, stops there.
        /// </summary>
        internal void OnOverrideChanged(PropChangeInfo propChange, UltraGridBand band)
        {
            // grandVerifyVersion is also what ColumnHeaderHeightVersionNumber returns, so any
            // override change has column header heights measured again.
            this.BumpGrandVerifyVersion();

            StyleUtils.DirtyCachedPropertyVals(this);

            if (propChange.PropId is PropertyIds)
            {
                PropertyIds propId = (PropertyIds)propChange.PropId;

                switch (propId)
                {
                    // Rebuilds the visible rows and the grid element's children without clearing
                    // any cached heights.
                    case PropertyIds.LinkStyle:
                        if (null != this.rowScrollRegions)
                            this.rowScrollRegions.DirtyAllVisibleRows();

                        this.DirtyGridElement(true);
                        break;

                    // Header heights feed each band's cached height values, so those are cleared
                    // as well as the visible rows being rebuilt.
                    case PropertyIds.ColumnHeaderHeightMode:
                    case PropertyIds.ColumnHeaderHeight:
                    case PropertyIds.MinimumLabelHeight:
                        this.ClearBandRowHeightMetrics(band);

                        if (null != this.rowScrollRegions)
                            this.rowScrollRegions.DirtyAllVisibleRows();

                        this.DirtyGridElement(true);
                        break;

                    // Without a grid the case ends before any refresh. Passing invalidateOnly true
                    // makes DirtyGridElement only repaint; the child elements are still rebuilt,
                    // because BumpScrollableRowCountVersion dirties them itself.
                    case PropertyIds.CellClickAction:
                        if (this.grid == null)
                            break;

                        this.DirtyGridElement(true, true);
                        this.BumpScrollableRowCountVersion();
                        break;

                    // Auto preview and row height clear both the cached heights and the column
                    // metrics; the goto below then also runs the whole shared block under
                    // CellDisplayStyle.
                    case PropertyIds.AutoPreviewField:
                    case PropertyIds.RowHeight:
                        this.ClearBandRowHeightMetrics(band);
                        this.DirtyGridElement(true);

                        if (this.colScrollRegions != null)
                            this.colScrollRegions.DirtyMetrics();

                        // None of the propId tests in the shared block match these two ids, so
                        // they get only its unconditional steps.
                        goto case PropertyIds.CellDisplayStyle;

                    // Every id from here down to CellDisplayStyle falls into one shared block,
                    // which runs a set of unconditional refreshes and adds extra work only for the
                    // ids it tests by name.
                    case PropertyIds.AllowFilteringDefault:
                    case PropertyIds.AllowColSwapping:
                    case PropertyIds.AllowColMoving:
                    case PropertyIds.AllowGroupMoving:
                    case PropertyIds.AllowColSizing:
                    case PropertyIds.MaxColScrollRegions:
                    case PropertyIds.AllowDelete:

                    case PropertyIds.AddRowFormLocation:
                    case PropertyIds.CaptionVisible:
                    case PropertyIds.SelectTypeCol:
                    case PropertyIds.SelectTypeRow:
                    case PropertyIds.SelectTypeCell:
                    case PropertyIds.SelectTypeGroupByRow:
                    case PropertyIds.MaxSelectedRows:
                    case PropertyIds.MaxSelectedCells:
                    case PropertyIds.MaxSelectedCols:
                    case PropertyIds.SpecialRowSeparator:
                    case PropertyIds.SpecialRowSeparatorHeight:

                    case PropertyIds.SpecialRowPrompt:

                    case PropertyIds.GroupByRowIndentStyle:
                    case PropertyIds.GroupByRowDisplayStyle:
                    case PropertyIds.GroupByRowDescriptionMask:
                    case PropertyIds.MaxColScrollRegionSplits:
                    case PropertyIds.MaxRowScrollRegionSplits:

                    case PropertyIds.DefaultColWidth:
                    case PropertyIds.DefaultRowHeight:
                    case PropertyIds.SelectTypeRowSelector:

                    case PropertyIds.RowSelectorWidth:

                    case PropertyIds.PriorRowIndication:

                    case PropertyIds.SortIndicators:
                    case PropertyIds.BorderStyleCaption:

                    case PropertyIds.UseFixedHeaders:
                    case PropertyIds.RowEditTemplateUIType:
                    case PropertyIds.RowEditTemplate:
                    case PropertyIds.RowEditTemplateCaptionProvider:
                    
                    case PropertyIds.RowEditTemplateUIProvider:

                    case PropertyIds.RowEditTemplateRowSelectorImage:
                    case PropertyIds.ExpansionIndicator:
                    case PropertyIds.CollapsedGroupByRowCursor:
                    case PropertyIds.ExpandedGroupByRowCursor:
                    case PropertyIds.FilterUIType:
                    case PropertyIds.FilterUIProvider:
                    case PropertyIds.FilterOperandStyle:
                    case PropertyIds.FixedRowStyle:
                    case PropertyIds.FixedRowSortOrder:
                    case PropertyIds.FixedRowsLimit:
                    case PropertyIds.SummaryValueAppearance:
                    case PropertyIds.SummaryFooterCaptionAppearance:
                    case PropertyIds.SummaryFooterCaption:
                    case PropertyIds.SummaryDisplayArea:
                    case PropertyIds.SummaryFooterCaptionVisible:
                    case PropertyIds.RowSizing:
                    case PropertyIds.AllowRowLayoutCellSizing:
                    case PropertyIds.AllowRowLayoutCellSpanSizing:
                    case PropertyIds.AllowRowLayoutLabelSizing:
                    case PropertyIds.AllowRowLayoutLabelSpanSizing:
                    case PropertyIds.RowLayoutSizing:
                    case PropertyIds.RowLayoutDefaultCellDataType:
                    case PropertyIds.RowLayoutLabelPosition:

                    case PropertyIds.MultiCellOperationAction:

                    case PropertyIds.PreventMultiCellSelectionExpansion:

                    case PropertyIds.CellDisplayStyle:
                        // A new operand style goes through
                        // DirtyAllColumnsDisallowFilteringVersionForAllBands before the shared
                        // steps.
                        if (PropertyIds.FilterOperandStyle == propId)
                            this.DirtyAllColumnsDisallowFilteringVersionForAllBands();

                        // Fixed row style, limit and sort order also bump the fixed rows
                        // collections version.
                        if (PropertyIds.FixedRowStyle == propId
                            || PropertyIds.FixedRowsLimit == propId
                            || PropertyIds.FixedRowSortOrder == propId)
                            this.BumpFixedRowsCollectionsVersion();

                        // A new filter UI type or provider empties the filter drop-down's items so
                        // they are filled again for the new UI; the drop-down is only touched when
                        // the grid reports having one.
                        if (PropertyIds.FilterUIType == propId || PropertyIds.FilterUIProvider == propId)
                        {
                            if (null != this.grid && this.grid.HasFilterDropDown)
                            {
                                this.grid.FilterDropDown.ValueListItems.Clear();
                            }
                        }

                        // These three bump the scrollable row count, which also marks the visible
                        // rows dirty and rebuilds the element's children.
                        if (PropertyIds.SummaryDisplayArea == propId
                            || PropertyIds.FilterUIProvider == propId
                            || PropertyIds.FilterUIType == propId)
                            this.BumpScrollableRowCountVersion();

                        this.BumpVerifyEditorVersionNumber(null);

                        // The field is written directly, so the setter's rules (true dropped while
                        // no column scroll regions exist or while they initialize metrics) don't
                        // apply here.
                        this.synchronizedColListsDirty = true;

                        // Invalidate the info about the column regions width.
                        if ( null != this.colScrollRegions )
                            this.GetColScrollRegions( false ).DirtyMetrics();

                        // Row heights, visible rows, child elements and row layout are then
                        // refreshed for every id in the group, including the ids tested above.
                        this.ClearBandRowHeightMetrics(band);

                        if (null != this.rowScrollRegions)
                            this.rowScrollRegions.DirtyAllVisibleRows();

                        this.DirtyGridElement(true);
                        this.BumpCellChildElementsCacheVersion();
                        this.BumpRowLayoutVersion();
                        break;

                    // Padding, spacing, borders and band depth clear cached heights and column
                    // metrics, but the visible rows aren't dirtied directly here.
                    case PropertyIds.CellPadding:
                    case PropertyIds.CellSpacing:
                    case PropertyIds.RowPadding:
                    case PropertyIds.ColPadding:
                    case PropertyIds.BorderStyle:
                    case PropertyIds.MaxBandDepth:
                    case PropertyIds.RowLayoutRowSpacingBefore:
                    case PropertyIds.RowLayoutLabelSpacing:
                    case PropertyIds.RowLayoutRowSpacingAfter:
                    case PropertyIds.RowLayoutCellPadding:
                        this.ClearBandRowHeightMetrics(band);

                        this.DirtyGridElement(true);

                        if ( null != this.colScrollRegions )
                            this.GetColScrollRegions( false ).DirtyMetrics();

                        this.BumpCellChildElementsCacheVersion();
                        this.BumpRowLayoutVersion();
                        break;

                    // These only repaint: DirtyGridElement with no arguments keeps the existing
                    // elements.
                    case PropertyIds.DefaultSelectedBackColor:
                    case PropertyIds.DefaultSelectedForeColor:
                    case PropertyIds.BackColor:
                    case PropertyIds.FixedRowAnimationStyle:
                    case PropertyIds.MaskDataMode:
                    case PropertyIds.MaskClipMode:
                        this.DirtyGridElement();
                        break;

                    // The filters version goes up (read back through RowFiltersVersion) and the
                    // scrolling rows are counted again.
                    case PropertyIds.FilterEvaluationTrigger:
                        this.BumpRowFiltersVersion();
                        this.BumpScrollableRowCountVersion();
                        break;

                    // Spacing after summary footers and group-by summaries rebuilds the visible
                    // rows but leaves cached heights alone.
                    case PropertyIds.SummaryFooterSpacingAfter:
                    case PropertyIds.GroupBySummarySpacingAfter:
                        if (null != this.rowScrollRegions)
                            this.rowScrollRegions.DirtyAllVisibleRows();

                        this.DirtyGridElement(true);
                        break;

                    // The header click action and multi-line cells refresh heights, column
                    // metrics, the cell child cache and row layout together.
                    case PropertyIds.HeaderClickAction:
                    case PropertyIds.CellMultiLine:
                        this.ClearBandRowHeightMetrics(band);

                        this.DirtyGridElement(true);

                        if (this.colScrollRegions != null)
                            this.GetColScrollRegions(false).DirtyMetrics();

                        this.BumpCellChildElementsCacheVersion();
                        this.BumpRowLayoutVersion();
                        break;

                    // A change that carries font data resizes text: for a band's override with
                    // bands present it goes to every band through bands.OnBaseFontChanged,
                    // otherwise through the layout's own OnBaseFontChanged, which also rebuilds
                    // the elements. Without font data only a repaint is made, plus a child cache
                    // bump for the three row appearances; either way the row layout version is
                    // bumped.
                    case PropertyIds.HeaderAppearance:
                    case PropertyIds.NullText:
                    case PropertyIds.CellAppearance:
                    case PropertyIds.RowAppearance:
                    case PropertyIds.RowAlternateAppearance:
                    case PropertyIds.RowPreviewAppearance:
                    case PropertyIds.SortIndicatorAppearance:
                        if (null != propChange.FindPropId(Infragistics.Win.AppearancePropIds.FontData))
                        {
                            if (null != this.bands && null != band)
                                this.bands.OnBaseFontChanged();
                            else
                                this.OnBaseFontChanged();
                        }
                        else
                        {
                            this.DirtyGridElement();

                            if (PropertyIds.RowPreviewAppearance == propId
                                || PropertyIds.RowAppearance == propId
                                || PropertyIds.RowAlternateAppearance == propId)
                                this.BumpCellChildElementsCacheVersion();
                        }

                        this.BumpRowLayoutVersion();
                        break;

                    // Only the cell in edit mode repaints, and nothing repaints when no cell is
                    // being edited.
                    case PropertyIds.EditCellAppearance:
                        if (null != this.CellInEditMode)
                            this.CellInEditMode.InvalidateItem();

                        break;
                    case PropertyIds.CellActivation:
                        this.ClearBandRowHeightMetrics(band);

                        this.DirtyGridElement(true);

                        if (this.colScrollRegions != null)
                            this.GetColScrollRegions(false).DirtyMetrics();

                        this.BumpCellChildElementsCacheVersion();
                        this.BumpRowLayoutVersion();
                        break;

                    // Row selectors, row sizing and row filtering dirty the column metrics;
                    // AllowRowFiltering also bumps the scrollable row count, which rebuilds the
                    // elements, while the other two only repaint, as DirtyGridElement(false) keeps
                    // the elements.
                    case PropertyIds.AllowRowFiltering:
                    case PropertyIds.AllowRowSizing:
                    case PropertyIds.RowSelectors:
                        if (null != this.ColScrollRegions)
                            this.ColScrollRegions.DirtyMetrics();

                        if (propId == PropertyIds.AllowRowFiltering)
                        {
                            this.DirtyAllColumnsDisallowFilteringVersionForAllBands();
                            this.BumpScrollableRowCountVersion();
                        }
                        else
                            this.DirtyGridElement(false);

                        this.BumpRowLayoutVersion();
                        break;

                    // Row spacing, group-by summary style, header style and SortUsingFormat go
                    // through the same height clear and visible-row rebuild.
                    case PropertyIds.RowSpacingBefore:
                    case PropertyIds.RowSpacingAfter:
                    case PropertyIds.GroupBySummaryDisplayStyle:
                    case PropertyIds.HeaderStyle:
                    case PropertyIds.SortUsingFormat:

                        this.ClearBandRowHeightMetrics(band);

                        if (null != this.rowScrollRegions)
                            this.rowScrollRegions.DirtyAllVisibleRows();

                        this.DirtyGridElement(true);
                        break;

                    // Through the setter, true is kept only when column scroll regions exist and
                    // aren't initializing metrics; BumpFixedHeadersVerifyVersion then rebuilds the
                    // elements so the headers are placed again.
                    case PropertyIds.HeaderPlacement:
                        if (null != this.colScrollRegions)
                            this.ColScrollRegions.DirtyMetrics();

                        this.SynchronizedColListsDirty = true;
                        this.DirtyGridElement();
                        this.BumpRowLayoutVersion();
                        this.BumpFixedHeadersVerifyVersion();
                        break;

                    // Column metrics and row layout are refreshed, while the element is only
                    // repainted, not rebuilt.
                    case PropertyIds.ColHeadersVisible:
                        this.DirtyGridElement();

                        if (null != this.colScrollRegions)
                            this.GetColScrollRegions( false ).DirtyMetrics();

                        this.BumpRowLayoutVersion();
                        break;

                    // The element repaints and the cell child cache is bumped, without clearing
                    // any cached sizes.
                    case PropertyIds.FilterOperatorLocation:
                    case PropertyIds.FilterOperatorDefaultValue:
                    case PropertyIds.FilterClearButtonLocation:
                    case PropertyIds.FilterOperatorStyle:
                    case PropertyIds.ReadOnlyCellAppearance:
                    case PropertyIds.ActiveRowCellAppearance:
                        this.DirtyGridElement();
                        this.BumpCellChildElementsCacheVersion();
                        break;

                    case PropertyIds.SortUsingFormattedValue:
                        this.BumpSortVersionNumber();
                        break;

                    // Merged cell settings go through BumpMergedCellVersion, which rebuilds the
                    // grid element's children.
                    case PropertyIds.MergedCellStyle:
                    case PropertyIds.MergedCellContentArea:
                    case PropertyIds.MergedCellAppearance:
                    case PropertyIds.MergedCellEvaluationType:
                        this.BumpMergedCellVersion();
                        break;

                    // Empty rows and row selector images rebuild the element's children.
                    case PropertyIds.EmptyRows:
                    case PropertyIds.EmptyRowAppearance:
                    case PropertyIds.EmptyRowSettings:
                    case PropertyIds.RowSelectorImages:
                        this.DirtyGridElement(true);
                        this.BumpCellChildElementsCacheVersion();
                        break;

                    case PropertyIds.SummaryFooterCaptionLocation:
                        if (null != this.rowScrollRegions)
                            this.rowScrollRegions.DirtyAllVisibleRows();

                        this.DirtyGridElement(true);
                        break;
                    case PropertyIds.AutoSizeEdit:
                    case PropertyIds.TransparentDragDrop:
                        // don't need to do anything, since this property doesn't
                        // affect rendering
                        break;

                    // Row layout is switched for all bands at once here, so the heights of every
                    // band are cleared whatever band was passed.
                    case PropertyIds.UseRowLayout:
                        this.DirtyGridElement(true);
                        this.ClearBandRowHeightMetrics();
                        
                        break;

                    // Only bands resolved to row layout keep row layout cached info; a null band
                    // means the layout's own override, so every band is checked.
                    case PropertyIds.WrapHeaderText:
                    case PropertyIds.ColumnHeaderTextOrientation:
                        if (null == band)
                        {
                            foreach (UltraGridBand b in this.bands)
                            {
                                if (b.UseRowLayoutResolved)
                                    b.DirtyRowLayoutCachedInfo();
                            }
                        }
                        else if (band.UseRowLayoutResolved)
                        {
                            band.DirtyRowLayoutCachedInfo();
                        }

                        this.DirtyGridElement();
                        break;

                    // These three only repaint.
                    case PropertyIds.ActiveAppearancesEnabled:
                    case PropertyIds.SelectedAppearancesEnabled:
                    case PropertyIds.ActiveCellBorderThickness:
                        this.DirtyGridElement(false);
                        break;
                        
                    case PropertyIds.HeaderFormFontStyle:
                        if (null != this.rowScrollRegions)
                            this.rowScrollRegions.DirtyAllVisibleRows();

                        this.DirtyGridElement(true);
                        break;

                    // The cached caption height is reset, the element repaints, and
                    // DirtyHeaderCheckBoxHelper then rebuilds its children.
                    case PropertyIds.HeaderCheckBoxVisibility:
                        this.ClearCachedCaptionHeight();
                        this.DirtyGridElement();
                        this.BumpRowLayoutVersion();
                        this.DirtyHeaderCheckBoxHelper(band);
                        break;

                    // BumpFixedHeadersVerifyVersion rebuilds the elements so the headers are
                    // placed again.
                    case PropertyIds.HeaderCheckBoxAlignment:
                        this.BumpFixedHeadersVerifyVersion();
                        break;

                    case PropertyIds.BorderStyleFilterCell:
                        {
                            // Be sure invalidate the whole area including the border area. Border
                            // is not part of the element rect. It's drawn outside the rect.
                            //
                            UltraGrid ultraGrid = this.Grid as UltraGrid;
                            if ( null != ultraGrid && null != ultraGrid.ActiveCellInternal )
                                ultraGrid.ActiveCellInternal.InvalidateItemAllRegions( );
                        }
                        break;
                    case PropertyIds.HeaderCheckBoxSynchronization:
                        this.BumpHeaderCheckBoxSynchronizationVersion(band);
                        break;
                    // DirtyHeaderCheckBoxHelper rebuilds the element's children.
                    case PropertyIds.HeaderCheckBoxFaceStyle:
                        this.DirtyHeaderCheckBoxHelper(band);
                        break;

                    // Only the active cell's column header is repainted, in every scroll region;
                    // without an active cell none is.
                    case PropertyIds.ActiveCellColumnHeaderAppearance:
                        {
                            UltraGridCell activeCell = this.ActiveCellInternal;
                            if (null != activeCell)
                                activeCell.Column.Header.InvalidateItemAllRegions();
                        }
                        break;

                    // The row selector is reached through the active row's element; if the cell, a
                    // RowUIElement or the selector descendant is absent, the walk stops without
                    // repainting.
                    case PropertyIds.ActiveCellRowSelectorAppearance:
                        {
                            UltraGridCell activeCell = this.ActiveCellInternal;
                            if (null != activeCell)
                            {
                                RowUIElement rowElement = activeCell.Row.GetUIElement() as RowUIElement;
                                if (null != rowElement)
                                {
                                    UIElement rowSelectorElement = rowElement.GetDescendant(typeof(RowSelectorUIElementBase));
                                    if (null != rowSelectorElement)
                                        rowSelectorElement.Invalidate();
                                }
                            }
                        }
                        break;

                    // A base font delta takes the full refresh of heights, column metrics, cell
                    // child cache and row layout.
                    case PropertyIds.BaseFontDelta:
                        this.ClearBandRowHeightMetrics( band );
                        this.DirtyGridElement( true );

                        if (this.colScrollRegions != null)
                            this.GetColScrollRegions(false).DirtyMetrics();

                        this.BumpCellChildElementsCacheVersion();
                        this.BumpRowLayoutVersion();
                        break;

                    // Each id from here down to HeaderClickActionSynchronized, the more deeply
                    // indented labels included, shares the visible-row rebuild at the end.
                    case PropertyIds.ScrollBounds:
                    case PropertyIds.SpecialRowSeparatorStyle:
                    case PropertyIds.LoadStyle:
                    case PropertyIds.ScrollBars:
                    case PropertyIds.InterBandSpacing:
                    case PropertyIds.ScrollStyle:
                    case PropertyIds.ShowExpansionIndicator:
                    case PropertyIds.RowSelectorHeaderStyle:
                    case PropertyIds.ScrollTipField:
                    case PropertyIds.CaptionAppearance:
                    case PropertyIds.RowSelectorNumberStyle:
                    case PropertyIds.MaskInput:

                    case PropertyIds.AllowColumnChooser:
                    case PropertyIds.HeaderClickActionDefault:
                    case PropertyIds.ColumnChooserDialogDockedHAlign:
                    case PropertyIds.ColumnChooserDialogDockedVAlign:
                    case PropertyIds.ColumnChooserDialogDockedWidth:
                    case PropertyIds.ColumnChooserDialogDockedHeight:
                    case PropertyIds.ColumnChooserDialogDockable:
                    case PropertyIds.ColumnChooserDialogDiamondDragCursor:

                    case PropertyIds.FixedRowSortedPosition:
                    case PropertyIds.FixedRowIndicator:
                    case PropertyIds.FixedRowIndicatorColor:

                    case PropertyIds.RowSelectorHeaderAppearance:
                    case PropertyIds.RowSelectorAppearance:
                    case PropertyIds.RowSelectorHeaderImage:
                    case PropertyIds.RowSelectorImage:
                    case PropertyIds.RowSelectorMinImage:
                    case PropertyIds.RowSelectorImageAlign:
                    case PropertyIds.RowSelectorHeaderImageAlign:

                    case PropertyIds.AllowColSwappingDefault:
                    case PropertyIds.HeaderClickActionDefaultFixed:

                    case PropertyIds.RowSelectorAppearanceDefault:
                    case PropertyIds.RowSelectorStyle:

                        case PropertyIds.HeaderPrefix:
                        case PropertyIds.HeaderSuffix:
                        case PropertyIds.HeaderPlacementIndicator:
                        case PropertyIds.GroupByBoxAppearance:

                        case PropertyIds.AllowPerformanceDegradation:
                        case PropertyIds.AllowPerformanceDegradationHorizontalScrollbarConfirmDialog:
                        case PropertyIds.AllowPerformanceDegradationVerticalScrollbarConfirmDialog:
                        
                        case PropertyIds.ShowCaption:

                        case PropertyIds.CardAreaAlignment:
                        case PropertyIds.CardFixedHeaderOddSpan:
                        case PropertyIds.CardSpacingAfter:
                        case PropertyIds.CardSpacingBefore:
                        case PropertyIds.CardSpacingHorizontal:
                        case PropertyIds.CardSpacingVertical:
                        case PropertyIds.CardScrollbarAlignment:
                        case PropertyIds.CardWidth:

                        case PropertyIds.HeaderClickActionSynchronized:
                            if (null != this.rowScrollRegions)
                                this.rowScrollRegions.DirtyAllVisibleRows();

                            this.DirtyGridElement(true);
                            break;
                }
            }
        }

        #endregion // OnOverrideChanged	
    
        #region ClearBandRowHeightMetrics
        
        /// <summary>
        /// Clears every band's cached heights, the same as passing null.
        /// </summary>
        internal void ClearBandRowHeightMetrics()
        {
            this.ClearBandRowHeightMetrics(null);
        }
        
        /// <summary>
        /// With a band, only that band is cleared and the method returns; with null, each band in
        /// sortedBands is cleared in order, and a null sortedBands clears nothing. sortedBands is
        /// the same collection as bands from construction on.
        /// </summary>
        internal void ClearBandRowHeightMetrics(UltraGridBand band)
        {
            if (null != band)
            {
                    band.ClearCachedHeightValues();
                return;
            }

            if (this.sortedBands == null)
                return;

            for (int i = 0; i < this.sortedBands.Count; i++)
                this.sortedBands[i].ClearCachedHeightValues();
        }

        #endregion // ClearBandRowHeightMetrics		

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when a property of a sub object has changed.
        /// </summary>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Compares the sender by reference with each sub-object in a fixed order, handles only
            // the first match and returns; a change from any other source is not raised further.
            // Each handled change is re-raised through NotifyPropChange under the layout's id for
            // that sub-object, so listeners see it as a change of the layout.
            if (propChange.Source == this.overrideObj)
            {
                // The layout's own override is passed with a null band so its effects reach every
                // band.
                this.OnOverrideChanged(propChange, null);
                base.NotifyPropChange(PropertyIds.Override, propChange);
                return;
            }

            // Style, appearance, button appearance and hidden rebuild the whole grid element; any
            // other box property rebuilds only the box's own element, found under the grid
            // element. A PropId that isn't a PropertyIds value dirties nothing but is still
            // re-raised.
            if (propChange.Source == this.addNewBox)
            {
                bool dirtyGridElement = false;

                if (propChange.PropId is PropertyIds)
                {
                    switch ((PropertyIds)propChange.PropId)
                    {
                        case PropertyIds.AddNewBoxStyle:
                        case PropertyIds.Appearance:
                        case PropertyIds.ButtonAppearance:
                        case PropertyIds.Hidden:
                            dirtyGridElement = true;
                            break;
                    }

                    if (dirtyGridElement)
                    {
                        this.DirtyGridElement(true);
                    }
                    else
                    {
                        // GetUIElement(false) returns the grid's element without verifying it;
                        // with no grid it is null and nothing is dirtied.
                        UIElement element = this.GetUIElement(false);
                        if (null != element)
                        {
                            element = element.GetDescendant(typeof(AddNewBoxUIElement));
                            if (null != element)
                                element.DirtyChildElements();
                        }
                    }
                }

                base.NotifyPropChange(PropertyIds.AddNewBox, propChange);
                return;
            }

            // The group-by box follows the same rule as the add-new box, with its prompt, prompt
            // appearance, band labels and box style also counted as whole-grid changes.
            if (propChange.Source == this.groupByBox)
            {
                bool dirtyGridElement = false;

                if (propChange.PropId is PropertyIds)
                {
                    switch ((PropertyIds)propChange.PropId)
                    {
                        case PropertyIds.AddNewBoxStyle:
                        case PropertyIds.Appearance:
                        case PropertyIds.ButtonAppearance:
                        case PropertyIds.Hidden:
                        case PropertyIds.Prompt:
                        case PropertyIds.PromptAppearance:
                        case PropertyIds.BandLabelAppearance:
                        case PropertyIds.GroupByBoxStyle:
                            dirtyGridElement = true;
                            break;
                    }

                    if (dirtyGridElement)
                    {
                        this.DirtyGridElement(true);
                    }
                    else
                    {
                        UIElement element = this.GetUIElement(false);
                        if (null != element)
                        {
                            element = element.GetDescendant(typeof(GroupByBoxUIElement));
                            if (null != element)
                                element.DirtyChildElements();
                        }
                    }
                }

                base.NotifyPropChange(PropertyIds.GroupByBox, propChange);
                return;
            }

            if (propChange.Source == this.bands)
            {
                base.NotifyPropChange(PropertyIds.Bands, propChange);
                return;
            }

            if (propChange.Source == this.colScrollRegions)
            {
                base.NotifyPropChange(PropertyIds.ColScrollRegions, propChange);
                return;
            }

            if (propChange.Source == this.rowScrollRegions)
            {
                base.NotifyPropChange(PropertyIds.RowScrollRegions, propChange);
                return;
            }

            if (propChange.Source == this.valuelists)
            {
                base.NotifyPropChange(PropertyIds.ValueLists, propChange);
                return;
            }

            if (propChange.Source == this.appearances)
            {
                base.NotifyPropChange(Infragistics.Win.AppearancePropIds.Appearances, propChange);
                return;
            }

            if (propChange.Source == this.scrollbarLook)
            {
                base.NotifyPropChange(PropertyIds.ScrollBarLook, propChange);
                return;
            }

            if (this.filterOperatorValueListAll == propChange.Source)
            {
                base.NotifyPropChange(PropertyIds.FilterOperatorsValueList, propChange);
                return;
            }

            // Besides re-raising, the grand verify version goes up, the cell child cache is bumped
            // and the elements are rebuilt.
            if (this.emptyRowSettings == propChange.Source)
            {
                this.BumpGrandVerifyVersion();
                this.BumpCellChildElementsCacheVersion();
                this.DirtyGridElement(true);
                base.NotifyPropChange(PropertyIds.EmptyRowSettings, propChange);
                return;
            }

            // Row selector images only repaint.
            if (this.rowSelectorImages == propChange.Source)
            {
                this.DirtyGridElement();
                base.NotifyPropChange(PropertyIds.RowSelectorImages, propChange);
                return;
            }

            // Each holder's root appearance is compared with the sender; AppearancePropIds gives
            // the id to raise for the holder at the same index, so the two arrays must keep the
            // same length and order. Holders without an appearance are skipped.
            if (null != this.appearanceHolders)
            {
                for (int i = 0; i < this.appearanceHolders.Length; i++)
                {
                    if (null != this.appearanceHolders[i]
                        && this.appearanceHolders[i].HasAppearance
                        && propChange.Source == this.appearanceHolders[i].RootAppearance)
                    {
                        // The three tests look for font, image and text alignment ids in the
                        // change; any of them rebuilds the elements below.
                        bool fontChanged = null != propChange.FindPropId(Infragistics.Win.AppearancePropIds.FontData);
                        bool imageChanged = null != propChange.FindPropId(Infragistics.Win.AppearancePropIds.Image);
                        bool alignmentChanged = null != propChange.FindPropId(Infragistics.Win.AppearancePropIds.TextHAlign)
                            || null != propChange.FindPropId(Infragistics.Win.AppearancePropIds.TextVAlign);

                        // Holder 0 is the layout's Appearance: a back colour change syncs the
                        // grid's back colour, the base font is pushed to the bands on every change
                        // to it, font or not, and an image change bumps the cell child cache.
                        if (0 == i)
                        {
                            if ((Infragistics.Win.AppearancePropIds)propChange.PropId == Infragistics.Win.AppearancePropIds.BackColor)
                                this.SynchGridBackColor();

                            this.OnBaseFontChanged();

                            if (imageChanged)
                                this.BumpCellChildElementsCacheVersion();
                        }

                        if (fontChanged || imageChanged || alignmentChanged)
                            this.DirtyGridElement(true);

                        // The cached caption height is reset on any change to these appearances,
                        // whatever changed.
                        this.cachedCaptionHeight = 0;

                        base.NotifyPropChange(AppearancePropIds[i], propChange);
                        return;
                    }
                }
            }
        }

        #endregion // OnSubObjectPropChanged

        #region OnObjectPropChanged

        /// <summary>
        /// Called when a property of this object has changed.
        /// </summary>
        protected override void OnObjectPropChanged(PropChangeInfo propChange)
        {
            // The style-related properties drop the cached resolved values; the async export ones
            // also pass the new value to the grid's export status display, but only for the
            // display layout of a grid that has such a display. base.OnObjectPropChanged runs for
            // every change, null or non-PropertyIds ones included.
            if (null != propChange && propChange.PropId is PropertyIds)
            {
                switch ((PropertyIds)propChange.PropId)
                {
                    case PropertyIds.BorderStyle:
                    case PropertyIds.BorderStyleCaption:
                    case PropertyIds.ScrollBounds:
                    case PropertyIds.ScrollStyle:
                    case PropertyIds.ViewStyle:
                    case PropertyIds.ViewStyleBand:
                    case PropertyIds.AutoFitStyle:
                    case PropertyIds.TabNavigation:
                    case PropertyIds.RowConnectorStyle:
                    case PropertyIds.RowConnectorColor:
                    case PropertyIds.InterBandSpacing:
                        StyleUtils.DirtyCachedPropertyVals(this);
                        break;

                    case PropertyIds.AsyncExportCompleteImage:
                        {
                            StyleUtils.DirtyCachedPropertyVals(this);

                            if (this.IsDisplayLayout)
                            {
                                UltraGrid ultraGrid = this.Grid as UltraGrid;
                                if (null != ultraGrid && ultraGrid.HasAsyncExportStatusDisplay)
                                    ultraGrid.AsyncExportStatusDisplay.AsyncExportCompleteImage = this.AsyncExportCompleteImage;
                            }
                        }
                        break;

                    case PropertyIds.AllowCancelAsyncExport:
                        {
                            StyleUtils.DirtyCachedPropertyVals(this);

                            if (this.IsDisplayLayout)
                            {
                                UltraGrid ultraGrid = this.Grid as UltraGrid;
                                if (null != ultraGrid && ultraGrid.HasAsyncExportStatusDisplay)
                                    ultraGrid.AsyncExportStatusDisplay.ShowCancelButton = this.AllowCancelAsyncExport;
                            }
                        }
                        break;

                    // DirtyDataAreaElement forwards to DirtyGridElement(true, false), so the
                    // elements are rebuilt and the grid repaints.
                    case PropertyIds.BandExpansionIndicators:
                        this.DirtyDataAreaElement(false, true, false);
                        break;
                }
            }

            base.OnObjectPropChanged(propChange);
        }

        #endregion // OnObjectPropChanged

        #region ClearCachedCaptionHeight

        internal void ClearCachedCaptionHeight()
        {
            this.cachedCaptionHeight = 0;
        }

        #endregion // ClearCachedCaptionHeight

        #region Clone

        /// <summary>
        /// Returns a clone of this layout with all property categories copied.
        /// </summary>
        public UltraGridLayout Clone()
        {
            return this.Clone(PropertyCategories.All);
        }

        /// <summary>
        /// Returns a clone of this layout with the specified property categories copied.
        /// </summary>
        public UltraGridLayout Clone(PropertyCategories propertyCategories)
        {
            // The new layout has no grid, so InitializeFrom also adds the source's bands that it
            // lacks.
            UltraGridLayout layout = new UltraGridLayout();
            layout.InitializeFrom(this, propertyCategories);
            return layout;
        }

        #endregion // Clone
		
        #region CopyFrom
        
		/// <summary>
        /// Copies the values specified from the another instance of the UltraGridLayout
        /// </summary>
        public void CopyFrom(UltraGridLayout source)
        {
            this.CopyFrom(source, PropertyCategories.All);
        }

        /// <summary>
        /// Copies the values specified from the another instance of the UltraGridLayout
        /// </summary>
        public void CopyFrom(UltraGridLayout source, PropertyCategories propertyCategories)
        {
            // The key is saved because InitializeFrom overwrites it with the source's key; a null
            // source leaves the layout untouched. Calc manager notifications stay suspended and
            // initializingAllSubItems stays true for the whole copy, and the finally block undoes
            // both even when the copy throws, though the key may then be left as the source's.
            string oldKey = this.Key;

            if (null != source)
            {
                this.SuspendCalcManagerNotifications();

                this.initializingAllSubItems = true;

                try
                {
                    this.InitializeFrom(source, propertyCategories);
                }
                finally
                {
                    this.initializingAllSubItems = false;
                    this.ResumeCalcManagerNotifications();
                }

                this.Key = oldKey;
            }
        }

        #endregion // CopyFrom  

		#region ClipToParent

		internal void ClipToParent( ref Rectangle rectToClip )
		{
			this.ClipToParent( ref rectToClip, false );
		}

		/// <summary>
		/// clipRect starts as the display control's bounds in its parent's coordinates; with
		/// clientCoords it is moved to the origin. For example bounds (10, 20, 100, 50) with
		/// clientCoords become (0, 0, 100, 50), and a rect (-5, 10, 30, 60) is clipped to (0, 10,
		/// 25, 40); a rect wholly outside becomes Rectangle.Empty. The overload above passes false.
		/// </summary>
		internal void ClipToParent( ref Rectangle rectToClip, bool clientCoords )
		{	        
		    // Get the rect of the control. We want to set the clipping to be same as
		    // the control's because unless we do that, we'll draw into other grids as
		    // well.
		    // 
            Rectangle clipRect = this.Grid.ControlForGridDisplay.Bounds;

			// When the rectangle is in client coordinates, subtract off the grid's
			// location so that nested grids are clipped correctly.
			//
			if ( clientCoords )
			{
				Point location = this.Grid.ControlForGridDisplay.Location;
				clipRect.Offset( -location.X, -location.Y );
			}

			// Intersect it with the given rect
		    //
		    rectToClip = Rectangle.Intersect( clipRect, rectToClip );
		}

		#endregion // ClipToParent
		
        #region SynchronizedColListsDirty

        /// <summary>
        /// The setter keeps three rules: during the grid's InitializeLayout any value stores true;
        /// otherwise false is always stored; true is stored only when column scroll regions exist
        /// and aren't initializing metrics, and is dropped otherwise. So setting true before
        /// ColScrollRegions is first read leaves a false flag false.
        /// </summary>
        internal bool SynchronizedColListsDirty
        {
            get
            {
                return this.synchronizedColListsDirty;
            }
            set
            {
                if (null != this.grid && this.grid.InInitializeLayout)
                {
                    this.synchronizedColListsDirty = true;
                    return;
                }

                if (!value || (null != this.colScrollRegions &&
                                !this.colScrollRegions.InitializingMetrics))
                {
                    this.synchronizedColListsDirty = value;
                }
            }
        }

        #endregion // SynchronizedColListsDirty

		#region GetColScrollRegions
		
		/// <summary>
		/// Metrics are initialized only when asked and the grid has a window handle, has drawn once
		/// and isn't in InitializeLayout; otherwise the regions come back as they are.
		/// ColScrollRegions creates the collection with one region if it doesn't exist yet.
		/// </summary>
		internal ColScrollRegionsCollection GetColScrollRegions( bool initializeMetrics )
		{
			if ( initializeMetrics && this.grid != null && this.grid.IsHandleCreated && ! this.grid.FirstDraw && ! this.grid.InInitializeLayout )
				this.ColScrollRegions.InitializeMetrics( );

			return this.ColScrollRegions;
		}
		
		#endregion // GetColScrollRegions

        #region ScrollableRowCountVersion

        internal int ScrollableRowCountVersion
        {
            get
            {
                return this.scrollableRowCountVersion;
            }
        }

        /// <summary>
        /// Raises the count, bumps the grand verify version, then marks all visible rows dirty and
        /// rebuilds the elements; RowScrollRegions is read through the property, which creates the
        /// collection with one region if needed.
        /// </summary>
        internal void BumpScrollableRowCountVersion()
        {
            this.scrollableRowCountVersion++;
            this.BumpGrandVerifyVersion();
            this.RowScrollRegions.DirtyAllVisibleRows();
            this.DirtyGridElement(true);
        }

        #endregion // ScrollableRowCountVersion

        internal UIElement GetUIElement(bool verify)
        {
            return this.GetUIElement(verify, false);
        }

        /// <summary>
        /// Re-lays the element out when its rect no longer matches the display control's size at
        /// the origin: a 200 by 100 control with an element rect of (0, 0, 180, 100) gets its rect
        /// set to (0, 0, 200, 100) and its children verified. With no element nothing happens.
        /// </summary>
        internal void EnsureUIElementRectInitialized()
        {
            UIElement uiElement = this.UIElementInternal;

            if (null != uiElement && new Rectangle(new Point(0, 0), this.grid.ControlForGridDisplay.Size) != uiElement.Rect)
                this.GetUIElement(true, true);
        }

        /// <summary>
        /// The rect is set before verifying so the children are laid out in the new size. With
        /// verify true the element is used without a null check, so such callers need the grid's
        /// element to exist.
        /// </summary>
        internal UIElement GetUIElement(bool verify, bool forceInitializeRect)
        {
            UIElement element = this.UIElementInternal;

            if ( forceInitializeRect )
                this.InternalInitializeUltraGridUIElementRect( true );

            if ( verify )
                element.VerifyChildElements(true);

            return element;
        }

		#region Data side

		/// <summary>
		/// Set by InitGrid; while it is null, DirtyGridElement neither rebuilds nor repaints.
		/// </summary>
		private UltraGridBase grid;
		private BandsCollection bands;
		/// <summary>
		/// The same collection object as bands, set in the constructor; ClearBandRowHeightMetrics
		/// walks it.
		/// </summary>
		private BandsCollection sortedBands;
		/// <summary>
		/// The rows of band 0, built on first read of Rows and set back to null by
		/// ListManagerUpdated.
		/// </summary>
		private RowsCollection rows;
		private UltraGridOverride overrideObj;
		private RowScrollRegionsCollection rowScrollRegions;
		private ColScrollRegionsCollection colScrollRegions;
		private bool synchronizedColListsDirty;
		/// <summary>
		/// True only while CopyFrom runs InitializeFrom.
		/// </summary>
		private bool initializingAllSubItems;
		/// <summary>
		/// Raised by BumpScrollableRowCountVersion and read through ScrollableRowCountVersion.
		/// </summary>
		private int scrollableRowCountVersion;
		/// <summary>
		/// Raised on every override change and by ListManagerUpdated, among others; read through
		/// ColumnHeaderHeightVersionNumber.
		/// </summary>
		private int grandVerifyVersion;
		/// <summary>
		/// Set only while ListManagerUpdated fetches the currency manager, so a nested call during
		/// that fetch returns at once.
		/// </summary>
		private bool inListManagerUpdated;
		/// <summary>
		/// Reset to 0 by appearance holder changes and by ClearCachedCaptionHeight.
		/// </summary>
		private int cachedCaptionHeight;
		private Image asyncExportCompleteImage;
		private bool allowCancelAsyncExport = true;

		private AddNewBox addNewBox;
		private GroupByBox groupByBox;
		private ViewStyleBand viewStyleBand;
		private AppearancesCollection appearances;
		private EmptyRowSettings emptyRowSettings;
		/// <summary>
		/// Index 0 holds the layout's Appearance; the array pairs with AppearancePropIds by index.
		/// </summary>
		private AppearanceHolder[] appearanceHolders;

		// The value lists (a plain list), and the scroll bar look, filter operators' list and row
		// selector images, which the grid never makes: none of them tells of changes.
		private readonly System.Collections.ArrayList valuelists = new System.Collections.ArrayList();
		private object scrollbarLook;
		private object filterOperatorValueListAll;
		private object rowSelectorImages;
		/// <summary>
		/// The id raised for a change in the holder at the same index of appearanceHolders.
		/// </summary>
		private static readonly PropertyIds[] AppearancePropIds = { PropertyIds.Appearance };

		// Versions that the grid's elements compare with the ones they were built at.
		private int rowFiltersVersion;

		/// <summary>
		/// Only the bands are made here, hooked to the change handler at once; every other
		/// sub-object waits for its first read. sortedBands shares the bands collection.
		/// </summary>
		public UltraGridLayout()
		{
			this.bands = new BandsCollection(this);
			this.bands.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.sortedBands = this.bands;
			this.appearanceHolders = new AppearanceHolder[] { new AppearanceHolder(this.SubObjectPropChangeHandler) };
		}

		/// <summary>
		/// Attaches the grid; until this runs the layout has none.
		/// </summary>
		internal void InitGrid(UltraGridBase grid)
		{
			this.grid = grid;
		}

		/// <summary>The grid the layout belongs to, or null.</summary>
		public UltraGridBase Grid
		{
			get { return this.grid; }
		}

		public BandsCollection Bands
		{
			get { return this.bands; }
		}

		/// <summary>The bands, parents before their children.</summary>
		internal BandsCollection SortedBands
		{
			get { return this.bands; }
		}

		internal UltraGridBand BandZero
		{
			// Null while there are no bands.
			get { return this.bands.Count > 0 ? this.bands[0] : null; }
		}

		/// <summary>The rows of band 0.</summary>
		public RowsCollection Rows
		{
			get
			{
				// Built for band 0 from its List with no parent row; stays null while there are no
				// bands, and is built again after ListManagerUpdated drops it.
				if (null == this.rows && this.bands.Count > 0)
					this.rows = new RowsCollection(this.bands[0], null, this.bands[0].List);

				return this.rows;
			}
		}

		/// <summary>Whether and how empty rows fill the space below the last row.</summary>
		public EmptyRowSettings EmptyRowSettings
		{
			get
			{
				if (null == this.emptyRowSettings)
				{
					// Hooked to SubObjectPropChangeHandler at creation; HasEmptyRowSettings tests
					// for it without creating it.
					this.emptyRowSettings = new EmptyRowSettings(this);
					this.emptyRowSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.emptyRowSettings;
			}
		}

		/// <summary>The look of the grid: its font and fore colour for every element that sets none, its back colour behind the rows.</summary>
		public Infragistics.Win.Appearance Appearance
		{
			get { return this.appearanceHolders[0].Appearance; }
			// The holder's appearance is replaced before the bands hear of the font change and the
			// element is rebuilt; the property change is raised last.
			set
			{
				this.appearanceHolders[0].Appearance = value;
				this.OnBaseFontChanged();
				this.NotifyPropChange(PropertyIds.Appearance);
			}
		}

		/// <summary>Appearances kept by key, to be shared by the layout's objects.</summary>
		public AppearancesCollection Appearances
		{
			get
			{
				if (null == this.appearances)
				{
					this.appearances = new AppearancesCollection();
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearances;
			}
		}

		/// <summary>Merges the layout's Appearance into appData; its back colours and background image only where background is true.</summary>
		internal void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags flags, bool background)
		{
			// With background false, the back colour, second back colour and background image bits
			// present in flags are masked out for the merge and put back after, so the layout's
			// appearance can't supply them and they stay marked for later sources. For example
			// BackColor and ForeColor with background false merge with ForeColor only, then
			// BackColor is set again; with background true nothing is masked. With no root
			// appearance appData and flags are left as they were.
			Infragistics.Win.Appearance appearance = this.appearanceHolders[0].RootAppearance;
			AppearancePropFlags backFlags = background ? 0 : flags & (AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.ImageBackground);

			if (null == appearance)
				return;

			flags &= ~backFlags;
			appearance.MergeData(ref appData, ref flags);
			flags |= backFlags;
		}

		internal bool HasEmptyRowSettings
		{
			get { return null != this.emptyRowSettings; }
		}

		/// <summary>The box whose buttons add rows, one for each band; hidden by default.</summary>
		public AddNewBox AddNewBox
		{
			get
			{
				if (null == this.addNewBox)
				{
					this.addNewBox = new AddNewBox();
					this.addNewBox.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.addNewBox;
			}
		}

		internal bool HasAddNewBox
		{
			get { return null != this.addNewBox; }
		}

		/// <summary>Ends the edit of the header or cell in edit mode, writing its value where applyChanges; a refused value is dropped where forceExit. True when no cell is left in edit mode.</summary>
		internal bool ExitEditModeHelper(bool applyChanges, bool forceExit)
		{
			// Any header caption edit is ended first; the editor field is read directly so the
			// check doesn't create the editor. With no grid or no cell in edit mode the result is
			// true.
			UltraGridCell cell = null == this.grid ? null : this.grid.CellInEditMode;

			// A header's caption, being text, always converts.
			if (null != this.headerEditor)
				this.headerEditor.ExitEditMode(applyChanges);

			if (null == cell || cell.ExitEditMode(!applyChanges))
				return true;

			// Reached only when the cell's first exit returned false: a second call with true is
			// made only when forceExit is set, and its result is returned; otherwise the result is
			// false.
			return forceExit && cell.ExitEditMode(true);
		}

		internal bool HasRows
		{
			get { return null != this.rows; }
		}

		/// <summary>The settings that apply to every band that doesn't set its own.</summary>
		public UltraGridOverride Override
		{
			get
			{
				if (null == this.overrideObj)
				{
					this.overrideObj = new UltraGridOverride();
					this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.overrideObj;
			}
		}

		internal bool HasOverride
		{
			get { return null != this.overrideObj; }
		}

		/// <summary>Rebuilds the bands and rows from the grid's data source (bands of the same keys are kept), and recalculates what reads the rows.</summary>
		internal void ListManagerUpdated()
		{
			// Fetching the currency manager can give the grid its binding context, which binds again: that one is enough.
			if (this.inListManagerUpdated)
				return;

			// The guard covers only the fetch and is cleared in finally, so a throwing fetch
			// doesn't leave later calls blocked.
			this.inListManagerUpdated = true;
			BindingManagerBase bindingManager;

			try
			{
				// With no grid the binding manager is null, so the bands are cleared and none are
				// added.
				bindingManager = null == this.grid ? null : this.grid.GetCurrencyManager(this.grid.DataMember);
			}
			finally
			{
				this.inListManagerUpdated = false;
			}

			// The old bands and their columns are copied into arrays before InternalClear empties
			// the collection, so they can be offered for reuse and compared afterwards.
			UltraGridBand[] oldBands = this.bands.ToArray();
			UltraGridColumn[] oldColumns = oldBands.SelectMany(b => b.Columns.Cast<UltraGridColumn>()).ToArray();

			this.bands.InternalClear();
			this.rows = null;

			// Only a CurrencyManager gets a root band; any other binding manager, or none, leaves
			// the layout without bands.
			if (bindingManager is CurrencyManager)
			{
				bool bandCreated;
				// The root band has no parent or parent column; the old bands are passed so a band
				// of the same key can be kept, and InitListManager then builds it from the data
				// member.
				UltraGridBand band = this.bands.InternalAdd(null, null, oldBands, out bandCreated);
				band.InitListManager(bindingManager, this.grid.DataMember, oldBands);
			}

			this.BumpGrandVerifyVersion();
			this.DirtyGridElement(true);

			// Once the elements of the old rows are let go (a formula cell written repaints), columns that left take their
			// references out of the calc network, columns made anew bring theirs in (the manager compiles again the formulas
			// that read them), and what reads the rows is recalculated.
			UltraGridColumn[] columns = this.bands.Cast<UltraGridBand>().SelectMany(b => b.Columns.Cast<UltraGridColumn>()).ToArray();
			// Except uses the columns' default equality: old {A, B} and new {B, C} give left {A}
			// and made {C}, so a kept column's references stay in the calc network untouched.
			UltraGridColumn[] left = oldColumns.Except(columns).ToArray(), made = columns.Except(oldColumns).ToArray();

			foreach (UltraGridColumn column in left)
				column.FormulaHolder.RemoveReferenceFromCalcNetwork();

			foreach (UltraGridColumn column in made)
				column.FormulaHolder.AddReferenceToCalcNetwork();

			// Every band then tells the calc manager its rows collection was resynched, bands kept
			// from before included.
			foreach (UltraGridBand each in this.bands)
				each.NotifyCalcManager(UltraWinCalcManager.ValueDirtiedAction.RowsCollectionReferenceResynched);
		}

		internal void BumpGrandVerifyVersion()
		{
			this.grandVerifyVersion++;
		}

		#region Grid, active items, scroll regions

		/// <summary>True when this is the layout a grid displays.</summary>
		internal bool IsDisplayLayout
		{
			// Compared by reference with the grid's DisplayLayout; a layout with no grid is never
			// the display layout.
			get { return null != this.grid && this.grid.DisplayLayout == this; }
		}

		public UltraGridRow ActiveRow
		{
			get { return null == this.grid ? null : this.grid.ActiveRow; }
		}

		public UltraGridCell ActiveCell
		{
			get { return null == this.grid ? null : this.grid.ActiveCell; }
		}

		internal UltraGridCell ActiveCellInternal
		{
			get { return this.ActiveCell; }
		}

		/// <summary>The cell the grid is editing, or null.</summary>
		internal UltraGridCell CellInEditMode
		{
			get { return null == this.grid ? null : this.grid.CellInEditMode; }
		}

		public RowScrollRegionsCollection RowScrollRegions
		{
			get
			{
				if (null == this.rowScrollRegions)
				{
					// The collection starts with one region for this layout; ColScrollRegions does
					// the same.
					this.rowScrollRegions = new RowScrollRegionsCollection();
					this.rowScrollRegions.list.Add(new RowScrollRegion(this));
				}

				return this.rowScrollRegions;
			}
		}

		public ColScrollRegionsCollection ColScrollRegions
		{
			get
			{
				if (null == this.colScrollRegions)
				{
					this.colScrollRegions = new ColScrollRegionsCollection();
					this.colScrollRegions.list.Add(new ColScrollRegion(this));
				}

				return this.colScrollRegions;
			}
		}

		internal RowScrollRegion ActiveRowScrollRegion
		{
			get { return this.RowScrollRegions.Active; }
		}

		internal ColScrollRegion ActiveColScrollRegion
		{
			get { return this.ColScrollRegions.Active; }
		}

		public Image AsyncExportCompleteImage
		{
			get { return this.asyncExportCompleteImage; }
			set
			{
				// The change is raised on every set, even of the same value; ViewStyleBand and
				// RowConnectorStyle compare first instead.
				this.asyncExportCompleteImage = value;
				this.NotifyPropChange(PropertyIds.AsyncExportCompleteImage);
			}
		}

		public bool AllowCancelAsyncExport
		{
			get { return this.allowCancelAsyncExport; }
			set
			{
				this.allowCancelAsyncExport = value;
				this.NotifyPropChange(PropertyIds.AllowCancelAsyncExport);
			}
		}

		#endregion // Grid, active items, scroll regions

		#region Dirtying

		/// <summary>The grid's main element.</summary>
		internal UIElement UIElementInternal
		{
			get { return null == this.grid ? null : this.grid.ControlUIElement; }
		}

		internal UIElement UIElement
		{
			get { return this.UIElementInternal; }
		}

		internal void InternalInitializeUltraGridUIElementRect(bool force)
		{
			UIElement element = this.UIElementInternal;

			if (null != element && null != this.grid)
				element.Rect = new Rectangle(Point.Empty, this.grid.ControlForGridDisplay.Size);
		}

		internal void DirtyGridElement()
		{
			this.DirtyGridElement(false, false);
		}

		internal void DirtyGridElement(bool dirtyChildElements)
		{
			this.DirtyGridElement(dirtyChildElements, false);
		}

		/// <summary>Marks the grid's elements for rebuilding and repaints the grid.</summary>
		internal void DirtyGridElement(bool dirtyChildElements, bool invalidateOnly)
		{
			// Children are rebuilt only when dirtyChildElements is true and invalidateOnly false,
			// and each such rebuild also raises RowChildElementsCacheVersion. For example (true,
			// false) rebuilds and repaints, while (true, true) and (false, false) only repaint.
			// The repaint happens only for the display layout, and with no grid neither step runs.
			UIElement element = this.UIElementInternal;

			if (null != element && dirtyChildElements && !invalidateOnly)
			{
				element.DirtyChildElements();
				this.RowChildElementsCacheVersion++;
			}

			if (null != this.grid && this.IsDisplayLayout)
				this.grid.Invalidate();
		}

		internal void DirtyDataAreaElement(bool dirtyMetrics, bool dirtyChildElements, bool invalidateOnly)
		{
			// Forwards the child and invalidate flags to DirtyGridElement.
			this.DirtyGridElement(dirtyChildElements, invalidateOnly);
		}

		internal void OnBaseFontChanged()
		{
			// The bands hear of the font change before the element is rebuilt.
			this.bands.OnBaseFontChanged();
			this.DirtyGridElement(true);
		}

		internal void SynchGridBackColor()
		{
			this.DirtyGridElement();
		}

		internal void BumpCellChildElementsCacheVersion()
		{
		}

		/// <summary>The headers are placed anew.</summary>
		internal void BumpFixedHeadersVerifyVersion()
		{
			this.DirtyGridElement(true);
		}

		internal void BumpFixedRowsCollectionsVersion()
		{
		}

		internal void BumpHeaderCheckBoxSynchronizationVersion(UltraGridBand band)
		{
		}

		internal void DirtyHeaderCheckBoxHelper(UltraGridBand band)
		{
			this.DirtyGridElement(true);
		}

		/// <summary>Merged cells are worked out again: the rows area is laid out anew.</summary>
		internal void BumpMergedCellVersion()
		{
			this.DirtyGridElement(true);
		}

		internal void BumpRowFiltersVersion()
		{
			this.rowFiltersVersion++;
		}

		/// <summary>The name of an operator that has no fixed name key.</summary>
		internal string GetFilterComparisonOperatorName(FilterComparisionOperator filterOperator)
		{
			// The key is the prefix followed by the enum value's name, so a member X reads the
			// resource string keyed "RowFilterDropDown_Operator_X".
			return Infragistics.Shared.SR.GetString("RowFilterDropDown_Operator_" + filterOperator);
		}

		internal void BumpRowLayoutVersion()
		{
		}

		internal void BumpSortVersionNumber()
		{
		}

		internal void BumpVerifyEditorVersionNumber(UltraGridColumn column)
		{
		}

		internal void DirtyAllColumnsDisallowFilteringVersionForAllBands()
		{
		}

		internal void SuspendCalcManagerNotifications()
		{
		}

		internal void ResumeCalcManagerNotifications()
		{
		}

		/// <summary>Copies the source layout's key and settings, its override's, and its bands' and columns' matched by key (a layout of no grid adds those it lacks); its value lists where the categories hold ValueLists.</summary>
		internal void InitializeFrom(UltraGridLayout source, PropertyCategories propertyCategories)
		{
			// The key and the scalar settings are copied whatever propertyCategories holds;
			// reading AddNewBox, GroupByBox, EmptyRowSettings and Override on both layouts creates
			// them if they don't exist yet. The empty area appearance goes through
			// Serialization.Utils.Clone rather than being assigned.
			this.Key = source.Key;
			this.ViewStyleBand = source.ViewStyleBand;
			this.RowConnectorStyle = source.RowConnectorStyle;
			this.UseFixedHeaders = source.UseFixedHeaders;
			this.SelectionOverlayColor = source.SelectionOverlayColor;
			this.SelectionOverlayBorderColor = source.SelectionOverlayBorderColor;
			this.AllowCancelAsyncExport = source.AllowCancelAsyncExport;
			this.AsyncExportCompleteImage = source.AsyncExportCompleteImage;
			this.AddNewBox.Hidden = source.AddNewBox.Hidden;
			this.GroupByBox.Prompt = source.GroupByBox.Prompt;
			this.EmptyRowSettings.ShowEmptyRows = source.EmptyRowSettings.ShowEmptyRows;
			this.EmptyRowSettings.Style = source.EmptyRowSettings.Style;
			this.EmptyRowSettings.EmptyAreaAppearance = (Infragistics.Win.Appearance)Shared.Serialization.Utils.Clone(source.EmptyRowSettings.EmptyAreaAppearance);

			// Only under the ValueLists category is the target's list replaced; ArrayList.AddRange
			// adds the source's value list objects themselves.
			if (0 != (propertyCategories & PropertyCategories.ValueLists))
			{
				this.valuelists.Clear();
				this.valuelists.AddRange(source.valuelists);
			}

			this.Override.InitializeFrom(source.Override, propertyCategories);

			foreach (UltraGridBand sourceBand in source.Bands)
			{
				// A child band's parent is looked up in this layout, so it is found only if it was
				// matched or added earlier in this loop.
				UltraGridBand band = this.GetMatchingBand(sourceBand);

				// With a grid, a source band with no match is skipped; without one it is added
				// under the matching parent, taking the parent column of the same key as the
				// source's parent column, and given the source band's key.
				if (null == band && null == this.grid)
				{
					UltraGridBand parent = null == sourceBand.ParentBand ? null : this.GetMatchingBand(sourceBand.ParentBand);
					bool created;
					band = this.bands.InternalAdd(parent, null == parent ? null : parent.Columns[sourceBand.ParentColumn.Key], null, out created);
					band.Key = sourceBand.Key;
				}

				// The last argument tells the band whether this layout has no grid.
				if (null != band)
					band.InitializeFrom(sourceBand, propertyCategories, null == this.grid);
			}

			// The appearance comes last: setting it has the bands measure their cells again.
			this.Appearance = (Infragistics.Win.Appearance)Shared.Serialization.Utils.Clone(source.appearanceHolders[0].RootAppearance);
		}

		/// <summary>The band of the same key under a parent of the same key as the other layout's band (band 0 for its band 0), or null.</summary>
		private UltraGridBand GetMatchingBand(UltraGridBand other)
		{
			// A source root band matches the first band here with no parent, whatever its key; any
			// other band needs the same key and a parent of the same key as the source band's
			// parent. For example a band Orders under Customers matches a band keyed Orders whose
			// parent is keyed Customers, not one under another parent.
			foreach (UltraGridBand band in this.bands)
			{
				if (null == other.ParentBand ? null == band.ParentBand : band.KeyMatches(other.Key) && null != band.ParentBand && band.ParentBand.KeyMatches(other.ParentBand.Key))
					return band;
			}

			return null;
		}

		#endregion // Dirtying

		#region Measuring

		/// <summary>A Graphics to measure text with; hand it back with ReleaseCachedGraphics.</summary>
		internal Graphics GetCachedGraphics()
		{
			// Each graphics taken here must go back through ReleaseCachedGraphics, as
			// CalculateFontSize does in its finally block.
			return DrawUtility.GetCachedGraphics();
		}

		internal void ReleaseCachedGraphics(Graphics graphics)
		{
			DrawUtility.ReleaseCachedGraphics(graphics);
		}

		internal Size MeasureString(Graphics graphics, string text, Font font, int maxWidth)
		{
			return this.MeasureString(graphics, text, font, maxWidth, null, null);
		}

		internal Size MeasureString(Graphics graphics, string text, Font font, int maxWidth, StringFormat stringFormat)
		{
			return this.MeasureString(graphics, text, font, maxWidth, stringFormat, null);
		}

		/// <summary>The size of the text in the font, wrapped at maxWidth (0 for no wrapping), rounded up.</summary>
		internal Size MeasureString(Graphics graphics, string text, Font font, int maxWidth, StringFormat stringFormat, TextOrientationInfo orientation)
		{
			// A positive maxWidth wraps at that width with the given format, or
			// StringFormat.GenericDefault when none is given; zero or less measures without a
			// width limit and the format is not used. Null text is measured as empty, and the size
			// is rounded up: 40.2 by 13.6 becomes 41 by 14.
			SizeF size = maxWidth > 0
				? graphics.MeasureString(text ?? string.Empty, font, maxWidth, stringFormat ?? StringFormat.GenericDefault)
				: graphics.MeasureString(text ?? string.Empty, font);

			return new Size((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
		}

		internal Size CalculateFontSize(ref AppearanceData appData, string text)
		{
			return this.CalculateFontSize(ref appData, text, 0, null);
		}

		internal Size CalculateFontSize(ref AppearanceData appData, string text, TextOrientationInfo orientation)
		{
			return this.CalculateFontSize(ref appData, text, 0, orientation);
		}

		/// <summary>The size of the text in the appearance's font (based on the grid's).</summary>
		internal Size CalculateFontSize(ref AppearanceData appData, string text, int maxWidth, TextOrientationInfo orientation)
		{
			// The appearance's font is built on the grid's font, or Control.DefaultFont with no
			// grid, and only when the appearance has font data; that font is created here and
			// disposed in finally, while the base font isn't.
			Font baseFont = null == this.grid ? Control.DefaultFont : this.grid.Font;
			Font font = appData.HasFontData ? appData.CreateFont(baseFont) : null;
			Graphics graphics = this.GetCachedGraphics();

			try
			{
				return this.MeasureString(graphics, text, font ?? baseFont, maxWidth, null, orientation);
			}
			finally
			{
				this.ReleaseCachedGraphics(graphics);

				if (null != font)
					font.Dispose();
			}
		}

		/// <summary>How thick a border of the style is, in pixels.</summary>
		internal int GetBorderThickness(UIElementBorderStyle borderStyle)
		{
			return DrawUtility.GetBorderThickness(borderStyle);
		}

		internal bool CanMergeAdjacentBorders(UIElementBorderStyle borderStyle)
		{
			// Only solid, dotted and dashed borders can merge.
			return UIElementBorderStyle.Solid == borderStyle || UIElementBorderStyle.Dotted == borderStyle || UIElementBorderStyle.Dashed == borderStyle;
		}

		/// <summary>True when two borders of these styles can be drawn as one.</summary>
		internal bool CanMergeAdjacentBorders(UIElementBorderStyle borderStyle1, UIElementBorderStyle borderStyle2)
		{
			// Both styles must be equal and mergeable: Solid with Solid gives true, Solid with
			// Dotted false.
			return borderStyle1 == borderStyle2 && this.CanMergeAdjacentBorders(borderStyle1);
		}

		public UIElementBorderStyle BorderStyle
		{
			// Always Solid.
			get { return UIElementBorderStyle.Solid; }
		}

		internal UIElementBorderStyle BorderStyleResolved
		{
			get { return this.BorderStyle; }
		}

		internal int EditButtonWidth
		{
			// Sized from the system's vertical scroll bar width, as are the operator and clear
			// buttons below.
			get { return SystemInformation.VerticalScrollBarWidth; }
		}

		internal int VerticalScrollBarWidthResolved
		{
			get { return SystemInformation.VerticalScrollBarWidth; }
		}

		internal int HorizontalScrollBarHeightResolved
		{
			get { return SystemInformation.HorizontalScrollBarHeight; }
		}

		internal Size GetIdealOperatorButtonSize()
		{
			return new Size(SystemInformation.VerticalScrollBarWidth, SystemInformation.HorizontalScrollBarHeight);
		}

		internal Size GetIdealClearButtonSize()
		{
			return this.GetIdealOperatorButtonSize();
		}

		/// <summary>Changes whenever column header heights must be measured again.</summary>
		internal int ColumnHeaderHeightVersionNumber
		{
			// Moves with every BumpGrandVerifyVersion, so any override change or data source
			// rebuild has header heights measured again.
			get { return this.grandVerifyVersion; }
		}

		private HeaderEditorOwnerInfo headerEditorOwner;
		private EditorWithText headerEditor;

		/// <summary>The editor owner of the headers' captions, which HeaderEditor edits in place.</summary>
		internal EmbeddableEditorOwnerBase HeaderEditorOwner
		{
			// Created on first read.
			get { return this.headerEditorOwner ?? (this.headerEditorOwner = new HeaderEditorOwnerInfo()); }
		}

		internal EmbeddableEditorBase HeaderEditor
		{
			get { return this.headerEditor ?? (this.headerEditor = new EditorWithText()); }
		}

		/// <summary>The value lists of the layout that columns can show.</summary>
		public System.Collections.ArrayList ValueLists
		{
			get { return this.valuelists; }
		}

		internal ColScrollRegion GetActiveColScrollRegion(bool initializeMetrics)
		{
			// Returns the region at index 0 of the collection, not the Active region.
			return this.GetColScrollRegions(initializeMetrics)[0];
		}

		/// <summary>How the bands are laid out; OutlookGroupBy shows the group-by box above the rows and groups rows under group-by rows. A change regroups the rows.</summary>
		public ViewStyleBand ViewStyleBand
		{
			get { return this.viewStyleBand; }
			set
			{
				// Setting the same value returns before anything is raised. A new view style is
				// raised first, then only bands with group-by sort columns sort their rows again,
				// and the scrollable row count is bumped last, which marks the visible rows dirty
				// and rebuilds the elements.
				if (this.viewStyleBand == value)
					return;

				this.viewStyleBand = value;
				this.NotifyPropChange(PropertyIds.ViewStyleBand);

				foreach (UltraGridBand band in this.bands)
				{
					if (band.HasGroupBySortColumns)
						band.SortRows();
				}

				this.BumpScrollableRowCountVersion();
			}
		}

		/// <summary>The box above the rows in the Outlook group-by view.</summary>
		public GroupByBox GroupByBox
		{
			get
			{
				if (null == this.groupByBox)
				{
					this.groupByBox = new GroupByBox();
					this.groupByBox.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.groupByBox;
			}
		}

		internal NewBandLoadStyle NewBandLoadStyleInEffect
		{
			get { return NewBandLoadStyle.Show; }
		}

		/// <summary>How deep bands may nest.</summary>
		internal int MaxBandDepthEnforced
		{
			// Fixed at 100.
			get { return 100; }
		}

		internal bool IsPrintLayout
		{
			get { return false; }
		}

		internal bool IsExportLayout
		{
			get { return false; }
		}

		internal bool Disposed
		{
			get { return false; }
		}

		#endregion // Measuring

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>Saves the layout's key, override and tag.</summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The key is written only when not empty and the override only when it was created;
			// the tag is always handed to SerializeTag.
			if (this.Key.Length > 0)
				Shared.Serialization.Utils.SerializeProperty(info, "Key", this.Key);

			if (this.HasOverride)
				Shared.Serialization.Utils.SerializeObjectProperty(info, "Override", this.overrideObj);

			this.SerializeTag(info);
		}

		/// <summary>Reads a layout saved by GetObjectData.</summary>
		protected UltraGridLayout(SerializationInfo info, StreamingContext context) : this()
		{
			// this() runs first, so the bands exist before any entry is read; entries are matched
			// by name, unknown ones are ignored, and an absent entry leaves the default.
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Key":
						this.Key = (string)Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), string.Empty);
						break;
					case "Override":
						this.overrideObj = (UltraGridOverride)Shared.Serialization.Utils.DeserializeObjectProperty(entry);
						// The override is assigned to the field directly, bypassing the getter
						// that would hook it, so the handler is hooked here.
						this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;
					case "Tag":
						this.DeserializeTag(entry);
						break;
				}
			}
		}

		SelectionStrategyBase ISelectionStrategyProvider.SelectionStrategyRow
		{
			get { return null; }
		}

		#endregion // Data side

		#region Rows area

		private ViewStyleBase viewStyleImpl;

		internal int FixedRowIndicatorWidth
		{
			get { return 11; }
		}

		internal int RowEditTemplateIndicatorWidth
		{
			get { return 10; }
		}

		/// <summary>The cursor over a row's auto-sizing edge; null gives the plain sizing cursor.</summary>
		internal System.Windows.Forms.Cursor RowAutoSizeCursor
		{
			get { return null; }
		}

		/// <summary>Goes up whenever the row elements' children must be built again instead of moved.</summary>
		internal int RowChildElementsCacheVersion { get; set; }

		/// <summary>Lays the visible rows out for the view style.</summary>
		internal ViewStyleBase ViewStyleImpl
		{
			// Created on first read with this layout.
			get { return this.viewStyleImpl ?? (this.viewStyleImpl = new ViewStyleBase(this)); }
		}

		/// <summary>How the lines that join sibling rows are drawn; Default draws them dotted.</summary>
		public RowConnectorStyle RowConnectorStyle
		{
			get { return this.rowConnectorStyle; }
			set
			{
				// Raised only when the value changes; RowConnectorStyleResolved reads Default as
				// Dotted.
				if (this.rowConnectorStyle != value)
				{
					this.rowConnectorStyle = value;
					this.NotifyPropChange(PropertyIds.RowConnectorStyle);
				}
			}
		}

		private RowConnectorStyle rowConnectorStyle;

		/// <summary>Lets headers be Fixed: fixed columns (and the row selectors) stay in view while the others scroll.</summary>
		public bool UseFixedHeaders
		{
			get { return this.useFixedHeaders; }
			set
			{
				if (this.useFixedHeaders != value)
				{
					this.useFixedHeaders = value;
					this.NotifyPropChange(PropertyIds.UseFixedHeaders);
					// The elements are rebuilt after the change is raised.
					this.DirtyGridElement(true);
				}
			}
		}

		private bool useFixedHeaders;

		internal RowConnectorStyle RowConnectorStyleResolved
		{
			get { return RowConnectorStyle.Default == this.rowConnectorStyle ? RowConnectorStyle.Dotted : this.rowConnectorStyle; }
		}

		private Color selectionOverlayColor = Color.Empty;
		private Color selectionOverlayBorderColor = Color.Empty;

		/// <summary>A colour, best half transparent, filled over the selected rows, cells or columns; empty draws none.</summary>
		public Color SelectionOverlayColor
		{
			get { return this.selectionOverlayColor; }
			set
			{
				// Both overlay colours repaint on every set without raising a property change.
				this.selectionOverlayColor = value;
				this.DirtyGridElement();
			}
		}

		/// <summary>The colour of the line drawn around the selected rows, cells or columns; empty draws none.</summary>
		public Color SelectionOverlayBorderColor
		{
			get { return this.selectionOverlayBorderColor; }
			set
			{
				this.selectionOverlayBorderColor = value;
				this.DirtyGridElement();
			}
		}

		internal Color SelectionOverlayColorResolved
		{
			get { return this.selectionOverlayColor; }
		}

		internal Color SelectionOverlayBorderColorResolved
		{
			get { return this.selectionOverlayBorderColor; }
		}

		internal int SelectionOverlayBorderThicknessResolved
		{
			get { return 1; }
		}

		#endregion // Rows area

		/// <summary>Goes up when the rows must be filtered again.</summary>
		internal int RowFiltersVersion
		{
			// Raised by BumpRowFiltersVersion when the override's filter evaluation trigger
			// changes.
			get { return this.rowFiltersVersion; }
		}
    }
    #endregion // UltraGridLayout
}
