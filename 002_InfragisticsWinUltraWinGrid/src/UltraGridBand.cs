using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A level of the data: the columns of one list; band 0 is the bound list, each other band a child list of its parent band's rows.</summary>
	public class UltraGridBand : KeyedSubObjectBase, ISelectionStrategyProvider
	{
		#region Member Variables

		private UltraGridLayout layout;
		private UltraGridBand parentBand;
		private UltraGridColumn parentColumn;
		internal ColumnsCollection columns;
		private int columnsVersion;
		private BindingManagerBase bindingManager;
		private string dataMember = string.Empty;
		private bool hidden;
		private UltraGridOverride overrideObj;
		private SortedColumnsCollection sortedColumns;
		private BandHeader header;
		private UltraGridCardSettings cardSettings;

		#endregion // Member Variables

		internal UltraGridBand(UltraGridLayout layout)
		{
			this.layout = layout;
			this.columns = new ColumnsCollection(this);
			this.columns.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		#region Properties

		public UltraGridLayout Layout
		{
			get { return this.layout; }
		}

		public UltraGridBand ParentBand
		{
			get { return this.parentBand; }
		}

		/// <summary>The chaptered column of the parent band whose lists this band shows.</summary>
		public UltraGridColumn ParentColumn
		{
			get { return this.parentColumn; }
		}

		public ColumnsCollection Columns
		{
			get { return this.columns; }
		}

		/// <summary>Changes whenever columns are added or removed.</summary>
		internal int ColumnsVersion
		{
			get { return this.columnsVersion; }
		}

		public int Index
		{
			get { return null == this.layout ? -1 : this.layout.Bands.IndexOf(this); }
		}

		/// <summary>How many bands lie above this one.</summary>
		public int HierarchicalLevel
		{
			get { return null == this.parentBand ? 0 : 1 + this.parentBand.HierarchicalLevel; }
		}

		public bool Hidden
		{
			get { return this.hidden; }
			set
			{
				if (this.hidden == value)
					return;

				UltraGridBase grid = this.layout.Grid;
				BeforeBandHiddenChangedEventArgs e = new BeforeBandHiddenChangedEventArgs(this);

				if (null != grid)
					grid.FireEvent(GridEventIds.BeforeBandHiddenChanged, e);

				if (e.Cancel)
					return;

				this.hidden = value;
				this.NotifyPropChange(PropertyIds.Hidden);

				if (null != grid)
					grid.FireEvent(GridEventIds.AfterBandHiddenChanged, new AfterBandHiddenChangedEventArgs(this));
			}
		}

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

		public SortedColumnsCollection SortedColumns
		{
			get
			{
				if (null == this.sortedColumns)
					this.sortedColumns = new SortedColumnsCollection(this);

				return this.sortedColumns;
			}
		}

		internal bool HasSortedColumns
		{
			get { return null != this.sortedColumns && this.sortedColumns.Count > 0; }
		}

		internal BindingManagerBase BindingManager
		{
			get { return this.bindingManager; }
		}

		internal string DataMember
		{
			get { return this.dataMember; }
		}

		/// <summary>The list band 0 shows; child bands get theirs from each parent row.</summary>
		internal IList List
		{
			get { return null == this.bindingManager ? null : ((CurrencyManager)this.bindingManager).List; }
		}

		/// <summary>How the band's rows are selected, as the override's SelectTypeRow says; none where they aren't.</summary>
		SelectionStrategyBase ISelectionStrategyProvider.SelectionStrategyRow
		{
			get
			{
				switch (this.Override.SelectTypeRowResolved(this))
				{
					case SelectType.None:
						return null;
					case SelectType.Single:
						return new SelectionStrategySingle();
					default:
						return new SelectionStrategyExtended();
				}
			}
		}

		/// <summary>True when the band or a band above it is hidden.</summary>
		public bool HiddenResolved
		{
			get { return this.hidden || (null != this.parentBand && this.parentBand.HiddenResolved); }
		}

		public BandHeader Header
		{
			get
			{
				if (null == this.header)
					this.header = new BandHeader(this);

				return this.header;
			}
		}

		/// <summary>True when the band's rows show as cards (RowLayoutStyle.CardView).</summary>
		public bool CardView
		{
			get { return RowLayoutStyle.CardView == this.rowLayoutStyle; }
		}

		/// <summary>True when cells are placed by row layout.</summary>
		internal bool UseRowLayoutResolved
		{
			get { return RowLayoutStyle.ColumnLayout == this.rowLayoutStyle || RowLayoutStyle.GroupLayout == this.rowLayoutStyle; }
		}

		/// <summary>Places each row's cells by their visible columns' row-layout origins and spans.</summary>
		internal Infragistics.Win.Layout.GridBagLayoutManager LayoutManager
		{
			get { return this.GetLayoutManager(false); }
		}

		/// <summary>Places the visible columns' cells, or their headers, by the columns' row-layout origins and spans (in group layout inside their groups).</summary>
		internal Infragistics.Win.Layout.GridBagLayoutManager GetLayoutManager(bool headers)
		{
			Infragistics.Win.Layout.GridBagLayoutManager manager = new Infragistics.Win.Layout.GridBagLayoutManager();
			foreach (UltraGridColumn column in this.columns)
			{
				if (!column.HiddenResolved)
					manager.LayoutItems.Add(headers ? (Infragistics.Win.Layout.ILayoutItem)column.Header : column);
			}

			return manager;
		}

		/// <summary>The headers of the visible columns, in column order; where groups show, group by group (a column in no group doesn't show).</summary>
		internal HeadersCollection OrderedColumnHeaders
		{
			get
			{
				HeadersCollection headers = new HeadersCollection();

				foreach (UltraGridColumn column in this.columns)
				{
					if (!column.Hidden && !this.GroupsDisplayed)
						headers.Add(column.Header);
				}

				foreach (HeaderBase groupHeader in this.GroupsDisplayed ? this.OrderedHeaders : new HeadersCollection())
				{
					foreach (UltraGridColumn column in groupHeader.Group.ColumnsResolved)
					{
						if (!column.Hidden)
							headers.Add(column.Header);
					}
				}

				return this.InFixedOrder(headers);
			}
		}

		/// <summary>The headers with, under fixed headers, those fixed on the left first and those fixed on the right last.</summary>
		private HeadersCollection InFixedOrder(HeadersCollection headers)
		{
			if (!this.UseFixedHeaders)
				return headers;

			HeadersCollection ordered = new HeadersCollection();

			foreach (FixedState state in new FixedState[] { FixedState.Left, FixedState.None, FixedState.Right })
			{
				foreach (HeaderBase header in headers)
				{
					if (state == header.FixedState)
						ordered.Add(header);
				}
			}

			return ordered;
		}

		/// <summary>True when the band shows column headers above its rows.</summary>
		internal bool HeadersAreaVisible
		{
			get { return this.OrderedColumnHeaders.Count > 0; }
		}

		/// <summary>The accessible object of the band's column headers shown in the grid, or null when none are shown.</summary>
		internal System.Windows.Forms.AccessibleObject ColHeadersAccessibilityObject
		{
			get
			{
				UIElement element = this.Layout.UIElementInternal.GetDescendant(typeof(BandHeadersUIElement), this);

				return null == element ? null : element.AccessibilityInstance;
			}
		}

		/// <summary>The accessible object of the scroll bar of the band's card area, shown where its cards don't fit.</summary>
		internal System.Windows.Forms.AccessibleObject CardScrollbarAccessibilityObject
		{
			get
			{
				UIElement area = this.Layout.UIElementInternal.GetDescendant(typeof(CardAreaUIElement), this);
				UIElement bar = null == area ? null : area.GetDescendant(typeof(Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement));

				return null == bar ? null : bar.AccessibilityInstance;
			}
		}

		internal HeadersCollection LayoutOrderedVisibleColumnHeaders
		{
			get { return this.OrderedColumnHeaders; }
		}

		internal UltraGridColumn GetFirstVisibleCol(ColScrollRegion csr, bool includeNonActivateable)
		{
			HeadersCollection headers = this.OrderedColumnHeaders;
			return 0 == headers.Count ? null : headers[0].Column;
		}

		internal UltraGridColumn GetLastVisibleCol(ColScrollRegion csr, bool includeNonActivateable)
		{
			HeadersCollection headers = this.OrderedColumnHeaders;
			return 0 == headers.Count ? null : headers[headers.Count - 1].Column;
		}

		/// <summary>The width of the band's rows from the part on: the cell area is the sum of the visible columns' widths.</summary>
		internal int GetExtent(BandOrigin origin)
		{
			int extent = BandOrigin.PreRowArea == origin ? this.PreRowAreaExtent + this.RowSelectorExtent : BandOrigin.RowSelector == origin ? this.RowSelectorExtent : 0;

			foreach (UltraGridColumn column in this.columns)
			{
				if (!column.Hidden)
					extent += column.Width;
			}

			return extent;
		}

		#region Resolved settings

		internal HeaderClickAction HeaderClickActionResolved
		{
			get { return this.Override.HeaderClickActionResolved(this); }
		}

		internal AllowColSwapping AllowColSwappingResolved
		{
			get { return this.Override.AllowColSwappingResolved(this); }
		}

		/// <summary>True when the bound list refuses changes (an IBindingList that doesn't allow edit).</summary>
		internal bool IsBoundListReadOnly
		{
			get
			{
				IBindingList list = this.List as IBindingList;
				return null != list && !list.AllowEdit;
			}
		}

		/// <summary>How many levels a row of the band spans; one without row layout.</summary>
		public int LevelCount
		{
			get { return 1; }
		}

		/// <summary>The height of the row layout at its cells' preferred sizes; weights share out only room beyond it.</summary>
		internal int RowLayoutPreferredHeight
		{
			get { return PreferredHeight(this.LayoutManager); }
		}

		private static int PreferredHeight(Infragistics.Win.Layout.GridBagLayoutManager manager)
		{
			int height = 0;
			foreach (Rectangle rect in manager.GetLayoutItemDimensions(new LayoutContainerCalcSize(new Size(-1, -1)), null).Values)
				height = Math.Max(height, rect.Bottom);

			return height;
		}

		/// <summary>Whether the band places its cells by row layout.</summary>
		public RowLayoutStyle RowLayoutStyle
		{
			get { return this.rowLayoutStyle; }
			set
			{
				this.rowLayoutStyle = value;
				this.layout.DirtyGridElement(true);
			}
		}

		private RowLayoutStyle rowLayoutStyle;

		internal AutoResizeColumnWidthOptions AutoResizeColumnWidthOptionsResolved
		{
			get { return this.GetAutoResizeColumnWidthOptionsDefault(PerformAutoSizeType.VisibleRows); }
		}

		internal AutoResizeColumnWidthOptions GetAutoResizeColumnWidthOptionsDefault(PerformAutoSizeType autoSizeType)
		{
			return this.GetAutoResizeColumnWidthOptionsDefault(0, true, PerformAutoSizeType.None != autoSizeType);
		}

		internal AutoResizeColumnWidthOptions GetAutoResizeColumnWidthOptionsDefault(int nRows)
		{
			return this.GetAutoResizeColumnWidthOptionsDefault(nRows, true, true);
		}

		/// <summary>What a column auto-size measures: the header and the cells as asked.</summary>
		internal AutoResizeColumnWidthOptions GetAutoResizeColumnWidthOptionsDefault(int nRows, bool includeHeader, bool includeCells)
		{
			AutoResizeColumnWidthOptions options = 0;

			if (includeHeader)
				options |= AutoResizeColumnWidthOptions.IncludeHeader;

			if (includeCells)
				options |= AutoResizeColumnWidthOptions.IncludeCells;

			return options;
		}

		internal UIElementBorderStyle BorderStyleCellResolved
		{
			get { return this.Override.BorderStyleCellResolved(this); }
		}

		internal UIElementBorderStyle BorderStyleRowResolved
		{
			get { return this.Override.BorderStyleRowResolved(this); }
		}

		internal UIElementBorderStyle BorderStyleHeaderResolved
		{
			get { return this.Override.BorderStyleHeaderResolved(this); }
		}

		internal UIElementBorderStyle BorderStyleSummaryValueResolved
		{
			get { return this.Override.BorderStyleSummaryValueResolved(this); }
		}

		internal HeaderStyle HeaderStyleResolved
		{
			get { return HeaderStyle.Standard; }
		}

		internal RowSelectorHeaderStyle RowSelectorHeaderStyleResolved
		{
			get { return RowSelectorHeaderStyle.None; }
		}

		internal bool WrapHeaderTextResolved
		{
			get { return false; }
		}

		internal int HeaderBorderThickness
		{
			get { return this.layout.GetBorderThickness(this.BorderStyleHeaderResolved); }
		}

		internal int CellPaddingResolved
		{
			get { return this.Override.CellPaddingResolved(this); }
		}

		internal int CellSpacingResolved
		{
			get { return this.Override.CellSpacingResolved(this); }
		}

		/// <summary>The width every column of the band takes by default; 0 leaves each column its own.</summary>
		internal int ColWidthResolved
		{
			get { return 0; }
		}

		/// <summary>The width of the band's row selectors, widened for the row numbers and the data error icon they show.</summary>
		internal int RowSelectorExtent
		{
			get { return 15 + this.GetRowSelectorNumberWidth() + (this.SupportsRowDataErrors ? 16 : 0) + (FixedRowIndicator.Button == this.FixedRowIndicatorResolved ? 2 + this.layout.FixedRowIndicatorWidth : 0); }
		}

		/// <summary>The swap button is as wide as the filter button.</summary>
		internal int SwapDropDownButtonWidth
		{
			get { return this.FilterDropdownButtonWidth; }
		}

		internal int FilterDropdownButtonWidth
		{
			get { return SystemInformation.VerticalScrollBarWidth; }
		}

		internal int RowSummariesButtonWidth
		{
			get { return SystemInformation.VerticalScrollBarWidth; }
		}

		/// <summary>The layout's UseFixedHeaders, outside cards and row layout.</summary>
		internal bool UseFixedHeaders
		{
			get { return this.layout.UseFixedHeaders && !this.CardView && !this.UseRowLayoutResolved; }
		}

		internal bool AreFixedHeadersAllowed(ColScrollRegion csr)
		{
			return this.UseFixedHeaders;
		}

		internal bool IsHeaderFixed(ColScrollRegion csr, HeaderBase header)
		{
			return this.UseFixedHeaders && header.FixingHeader.Fixed;
		}

		/// <summary>Row layout lays the headers out in the band's headers area, apart from the cells.</summary>
		internal bool AreColumnHeadersInSeparateLayoutArea
		{
			get { return true; }
		}

		/// <summary>True when a visible column's header shows its check box above or below the caption.</summary>
		internal bool ContainsColumnWithVisibleHeaderCheckBoxOnTopOrBottom
		{
			get
			{
				foreach (HeaderBase header in this.OrderedColumnHeaders)
				{
					if (header.Column.HeaderCheckBoxVisible && !header.Column.ContainsVisibleHeaderCheckBoxOnLeftOrRight)
						return true;
				}

				return false;
			}
		}

		internal Size GetHeaderCheckBoxSize(GlyphType glyphType, UIElement element)
		{
			return new Size(13, 13);
		}

		/// <summary>The settings of the band's cards.</summary>
		public UltraGridCardSettings CardSettings
		{
			get
			{
				if (null == this.cardSettings)
				{
					this.cardSettings = new UltraGridCardSettings();
					this.cardSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.cardSettings;
			}
		}

		/// <summary>The width of a card's labels: the card settings' LabelWidth, else the widest column caption with the header's borders and padding (cards show no row selectors to add).</summary>
		internal int CardLabelWidthResolvedHelper(bool includeRowSelector)
		{
			if (this.CardSettings.LabelWidth > 0)
				return this.CardSettings.LabelWidth;

			int width = 0;

			foreach (HeaderBase header in this.OrderedColumnHeaders)
			{
				AppearanceData appData = new AppearanceData();
				header.ResolveAppearance(ref appData);
				width = Math.Max(width, this.layout.CalculateFontSize(ref appData, header.Caption).Width);
			}

			return 0 == width ? 0 : width + 2 * this.HeaderBorderThickness + 4;
		}

		/// <summary>A card's width: the card settings' Width, else its labels, then its widest cell.</summary>
		internal int CardWidthResolved
		{
			get
			{
				if (this.CardSettings.Width > 0)
					return this.CardSettings.Width;

				int width = 0;

				foreach (HeaderBase header in this.OrderedColumnHeaders)
					width = Math.Max(width, header.Column.Width);

				return this.CardLabelWidthResolvedHelper(false) + width;
			}
		}

		/// <summary>The default height of the band's rows: 20, or more where a cell's text with its border, padding and spacing (inside the row's borders; a top border that merges lies on the line above) needs it; in row layout, the height its cells prefer.</summary>
		internal int RowHeightResolved
		{
			get
			{
				if (this.UseRowLayoutResolved)
					return this.RowLayoutPreferredHeight;

				int height = 20;
				UIElementBorderStyle border = this.BorderStyleRowResolved;
				int borders = (this.layout.CanMergeAdjacentBorders(border) ? 1 : 2) * this.layout.GetBorderThickness(border);

				foreach (HeaderBase header in this.OrderedColumnHeaders)
					height = Math.Max(height, header.Column.CellSizeDefault.Height + borders);

				return height;
			}
		}

		internal Size AdjustForTouchMode(Size size)
		{
			return size;
		}

		internal void ValidateColumnCardFontCache()
		{
		}

		internal void BumpFixedHeadersVerifyVersion()
		{
			this.layout.BumpFixedHeadersVerifyVersion();
		}

		/// <summary>Where the header offers its fixing in the swap drop-down, adds the item that fixes or unfixes it (the header its value).</summary>
		internal void AddSwapDropdownFixUnfixItem(ValueList swapDropDown, HeaderBase header)
		{
			header = header.FixingHeader;

			if (this.UseFixedHeaders && FixedHeaderIndicator.InSwapDropDown == header.FixedHeaderIndicatorResolved)
				swapDropDown.ValueListItems.Add(header, SR.GetString(header.Fixed ? "SwapDropDownUnfixHeader" : "SwapDropDownFixHeader"));
		}

		#endregion // Resolved settings

		/// <summary>Drops the cell sizes the columns measured, so the rows are sized anew.</summary>
		internal void ClearCachedHeightValues()
		{
			foreach (UltraGridColumn column in this.Columns)
				column.ClearFontCache();
		}

		internal void DirtyRowLayoutCachedInfo()
		{
		}

		#endregion // Properties

		#region Binding

		internal void InitParent(UltraGridBand parentBand, UltraGridColumn parentColumn)
		{
			this.parentBand = parentBand;
			this.parentColumn = parentColumn;

			if (null != parentColumn)
				this.Key = parentColumn.Key;
		}

		/// <summary>Takes the list's properties as the band's columns; chaptered ones add the child bands.</summary>
		internal void InitListManager(BindingManagerBase bindingManager, string dataMember, UltraGridBand[] oldBands)
		{
			this.bindingManager = bindingManager;
			this.dataMember = null == dataMember ? string.Empty : dataMember;

			PropertyDescriptorCollection props = null;

			if (null != bindingManager)
			{
				props = bindingManager.GetItemProperties();

				if (null == this.parentBand)
				{
					IList list = ((CurrencyManager)bindingManager).List;
					this.Key = list is ITypedList ? ((ITypedList)list).GetListName(null) : ListBindingHelper.GetListName(list, null);
				}
			}
			else if (null != this.parentColumn)
			{
				// No manager for the child list (its parent list is empty): a typed list above, such as a data view,
				// gives the properties through the list properties that lead down; other lists through the last one's type.
				List<PropertyDescriptor> accessors = new List<PropertyDescriptor>();
				UltraGridBand band = this;

				for (; null == band.List && null != band.parentColumn; band = band.parentBand)
					accessors.Insert(0, band.parentColumn.PropertyDescriptor);

				if (!(band.List is ITypedList))
					accessors.RemoveRange(0, accessors.Count - 1);

				props = ListBindingHelper.GetListItemProperties(band.List, accessors.ToArray());
			}

			if (null == props)
				return;

			// Bound columns of properties the list lacks go, with their sort and filter; unbound columns stay.
			for (int i = this.columns.Count - 1; i >= 0; i--)
			{
				UltraGridColumn column = this.columns[i];

				if (column.IsBound && null == props.Find(column.Key, true))
				{
					this.columns.listInternal.RemoveAt(i);
					this.SortedColumns.Remove(column);
					this.ColumnFilters[column].FilterConditions.Clear();
				}
			}

			foreach (PropertyDescriptor pd in props)
			{
				UltraGridColumn column = this.columns.Exists(pd.Name) ? this.columns[pd.Name] : this.columns.Add(pd.Name);
				column.InitPropertyDescriptor(pd, oldBands);
			}

			this.columnsVersion++;
		}

		/// <summary>Takes the source band's settings, its header's and override's, and those of its columns that this band has by key; where addColumns, it adds the columns it lacks.</summary>
		internal void InitializeFrom(UltraGridBand source, PropertyCategories propertyCategories, bool addColumns)
		{
			this.Hidden = source.Hidden;
			this.RowLayoutStyle = source.RowLayoutStyle;
			this.SummaryFooterCaption = source.summaryFooterCaption;
			this.CardSettings.Style = source.CardSettings.Style;
			this.CardSettings.Width = source.CardSettings.Width;
			this.CardSettings.LabelWidth = source.CardSettings.LabelWidth;
			this.Header.InitializeFrom(source.Header);
			this.Override.InitializeFrom(source.Override, propertyCategories);

			foreach (UltraGridColumn column in source.Columns)
			{
				if (this.columns.Exists(column.Key))
					this.columns[column.Key].InitializeFrom(column, propertyCategories);
				else if (addColumns)
					this.columns.Add(column.Key).InitializeFrom(column, propertyCategories);
			}

			// The rows sort and group by the columns the source's do.
			this.SortedColumns.Clear();
			foreach (UltraGridColumn column in source.SortedColumns)
			{
				if (this.columns.Exists(column.Key))
					this.SortedColumns.Add(this.columns[column.Key], SortIndicator.Descending == column.SortIndicator, source.SortedColumns.IsGroupByColumn(column));
			}
		}

		internal void BumpColumnsVersion()
		{
			this.columnsVersion++;
		}

		#endregion // Binding

		/// <summary>The band's summaries; each of its rows collections shows a value for each.</summary>
		public SummarySettingsCollection Summaries
		{
			get
			{
				if (null == this.summaries)
					this.summaries = new SummarySettingsCollection(this);

				return this.summaries;
			}
		}

		private SummarySettingsCollection summaries;

		/// <summary>True if the band is an ancestor of this one.</summary>
		internal bool IsDescendantOfBand(UltraGridBand band)
		{
			for (UltraGridBand parent = this.parentBand; null != parent; parent = parent.ParentBand)
			{
				if (parent == band)
					return true;
			}

			return false;
		}

		#region Filtering

		/// <summary>The filters on the band's columns; a row that fails one is hidden.</summary>
		public ColumnFiltersCollection ColumnFilters
		{
			get
			{
				if (null == this.columnFilters)
					this.columnFilters = new ColumnFiltersCollection(this);

				return this.columnFilters;
			}
		}

		private ColumnFiltersCollection columnFilters;

		/// <summary>True if the row passes every column filter of the band.</summary>
		internal bool MeetsFilters(UltraGridRow row)
		{
			return null == this.columnFilters || this.columnFilters.MeetsCriteria(row);
		}

		/// <summary>The row's cell value; asked for text (converted true), its display text.</summary>
		internal static object GetValueForFilterComparision(UltraGridRow row, UltraGridColumn column, ref bool converted)
		{
			return GetValueForFilterComparisionHelper(row.GetCellValue(column), row, column, ref converted);
		}

		/// <summary>The value as it is, or asked for text, the row's cell text, else the value formatted by the column; converted is cleared when no text is had.</summary>
		internal static object GetValueForFilterComparisionHelper(object value, UltraGridRow row, UltraGridColumn column, ref bool converted)
		{
			if (!converted || value is string)
				return value;

			if (null != row)
				return column.GetCellText(row);

			IFormattable formattable = value as IFormattable;
			if (null != formattable && null != column.Format)
				return formattable.ToString(column.Format, column.FormatInfo);

			converted = false;
			return value;
		}

		internal SerializedColumnID GetSerializedColumnId(UltraGridColumn column)
		{
			return new SerializedColumnID(column.Key);
		}

		/// <summary>The band's column with the saved column's key, or null.</summary>
		internal UltraGridColumn GetMatchingColumn(SerializedColumnID id)
		{
			return this.columns.Exists(id.Key) ? this.columns[id.Key] : null;
		}

		#endregion // Filtering

		#region Sorting

		/// <summary>Sorts by the column in the indicator's direction (None takes it out), then re-orders the band's rows.</summary>
		internal void SetSortedColumn(UltraGridColumn column, SortIndicator sortIndicator, bool clearOtherSortedColumns)
		{
			SortedColumnsCollection sorted = this.SortedColumns;
			UltraGridBase grid = null == this.layout ? null : this.layout.Grid;

			if (null != grid)
			{
				BeforeSortChangeEventArgs e = new BeforeSortChangeEventArgs(this, sorted.GetNewSort(column, sortIndicator, clearOtherSortedColumns));
				grid.FireEvent(GridEventIds.BeforeSortChange, e);

				if (e.Cancel)
					return;
			}

			// The rows stay grouped by the group-by columns.
			if (clearOtherSortedColumns)
			{
				foreach (UltraGridColumn other in this.columns)
				{
					if (other != column && !other.IsGroupByColumn)
					{
						sorted.Remove(other);
						other.sortIndicator = SortIndicator.None;
					}
				}
			}

			sorted.Remove(column);

			column.sortIndicator = sortIndicator;

			if (SortIndicator.Ascending == sortIndicator || SortIndicator.Descending == sortIndicator)
				sorted.Add(column, SortIndicator.Descending == sortIndicator);

			this.SortRows();
		}

		/// <summary>Re-orders every rows collection of this band by the sorted columns, and recalculates what reads them.</summary>
		internal void SortRows()
		{
			if (null != this.layout && this.layout.HasRows)
			{
				this.layout.Rows.SortBand(this);
				this.NotifyCalcManager(UltraWinCalcManager.ValueDirtiedAction.RowsCollectionReferenceSorted);
			}

			this.NotifyPropChange(PropertyIds.SortedColumns);
		}

		/// <summary>Has the grid's calc manager recalculate what reads the band's rows, once they are sorted, made anew or filtered.</summary>
		internal void NotifyCalcManager(UltraWinCalcManager.ValueDirtiedAction action)
		{
			Infragistics.Win.CalcEngine.IUltraCalcManager manager = null == this.layout || null == this.layout.Grid ? null : this.layout.Grid.CalcManager;

			if (null == manager)
				return;

			foreach (UltraGridColumn column in this.Columns)
			{
				if (UltraWinCalcManager.ValueDirtiedAction.RowsCollectionReferenceSorted == action)
					manager.RowsCollectionReferenceSorted(column.FormulaHolder.Reference);
				else if (UltraWinCalcManager.ValueDirtiedAction.RowsCollectionVisibilityChanged == action)
					manager.RowsCollectionVisibilityChanged(column.FormulaHolder.Reference);
				else
					manager.RowsCollectionReferenceResynched(column.FormulaHolder.Reference);
			}
		}

		#endregion // Sorting

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (null != this.overrideObj && propChange.Source == this.overrideObj && null != this.layout)
				this.layout.OnOverrideChanged(propChange, this);

			this.NotifyPropChange(PropertyIds.Band, propChange);
		}

		/// <summary>The band's rows throughout the grid.</summary>
		internal IEnumerable GetRowEnumerator(GridRowType rowTypes)
		{
			ArrayList rows = new ArrayList();
			this.AddRows(this.Layout.Grid.Rows, rows);
			return rows;
		}

		private void AddRows(RowsCollection from, ArrayList rows)
		{
			foreach (UltraGridRow row in from.DataRows)
			{
				if (this == row.Band)
					rows.Add(row);
				else
				{
					foreach (UltraGridChildBand childBand in row.ChildBands)
						this.AddRows(childBand.Rows, rows);
				}
			}
		}

		#region Row selectors and row sizing

		internal RowSelectorNumberStyle RowSelectorNumberStyleResolved
		{
			get { return this.Override.RowSelectorNumberStyleResolved(this); }
		}

		/// <summary>The width of the widest row number the band's row selectors show, 0 when they show none.</summary>
		internal int GetRowSelectorNumberWidth()
		{
			if (RowSelectorNumberStyle.None == this.RowSelectorNumberStyleResolved || null == this.Layout.Grid.Rows)
				return 0;

			int count = 0;

			foreach (object row in this.GetRowEnumerator(GridRowType.DataRow))
				count++;

			AppearanceData appData = new AppearanceData();
			return this.Layout.CalculateFontSize(ref appData, Math.Max(1, count).ToString()).Width;
		}

		/// <summary>True when the band's row selectors show the errors that rows' items report.</summary>
		internal bool SupportsRowDataErrors
		{
			get
			{
				SupportDataErrorInfo support = this.Override.SupportDataErrorInfoResolved(this);
				return SupportDataErrorInfo.RowsOnly == support || SupportDataErrorInfo.RowsAndCells == support;
			}
		}

		/// <summary>How the band's rows offer their edit template, as the override says; not at all without a template.</summary>
		internal RowEditTemplateUIType RowEditTemplateUITypeResolved
		{
			get { return null == this.Override.RowEditTemplateResolved(this) ? RowEditTemplateUIType.None : this.Override.RowEditTemplateUITypeResolved(this); }
		}

		internal FixedRowIndicator FixedRowIndicatorResolved
		{
			get { return this.Override.FixedRowIndicatorResolved(this); }
		}

		internal FixedRowStyle FixedRowStyleResolved
		{
			get { return this.Override.FixedRowStyleResolved(this); }
		}

		internal UIElementBorderStyle BorderStyleRowSelectorResolved
		{
			get { return this.Override.BorderStyleRowSelectorResolved(this); }
		}

		internal HeaderStyle RowSelectorStyleResolved
		{
			get { return this.HeaderStyleResolved; }
		}

		internal RowSizingArea RowSizingAreaResolved
		{
			get { return RowSizingArea.RowSelectorsOnly; }
		}

		internal RowSizing RowSizingResolved
		{
			get { return this.Override.RowSizingResolved(this); }
		}

		internal bool IsRowSizingFixed
		{
			get { return RowSizing.Fixed == this.RowSizingResolved; }
		}

		/// <summary>Sets the row's height after BeforeRowResize, whose handler may cancel it.</summary>
		internal void ResizeRow(UltraGridRow row, int height, bool userAction)
		{
			BeforeRowResizeEventArgs e = new BeforeRowResizeEventArgs(row, Math.Max(row.MinRowHeight, height));

			if (null != this.Layout.Grid)
				this.Layout.Grid.FireEvent(GridEventIds.BeforeRowResize, e);

			if (!e.Cancel)
				row.Height = e.NewHeight;
		}

		/// <summary>Sizes a row layout item by the drag's delta after BeforeRowLayoutItemResized (which may cancel or change the size), then raises AfterRowLayoutItemResized.</summary>
		internal void ResizeLayoutItem(RowCellAreaUIElementBase element, Infragistics.Win.Layout.ILayoutItem item, Size origin, Point delta)
		{
			UltraGridColumn column = (UltraGridColumn)item;
			UltraGridBase grid = this.Layout.Grid;
			int span = column.RowLayoutColumnInfo.SpanX;
			Size size = new Size(Math.Max(item.MinimumSize.Width, item.PreferredSize.Width + delta.X), Math.Max(item.MinimumSize.Height, item.PreferredSize.Height + delta.Y));
			BeforeRowLayoutItemResizedEventArgs e = new BeforeRowLayoutItemResizedEventArgs(item, item.PreferredSize, size, RowLayoutItemResizeType.SizeChange, span, span);

			if (null != grid)
				grid.FireEvent(GridEventIds.BeforeRowLayoutItemResized, e);

			if (e.Cancel)
				return;

			column.Width = e.NewSize.Width;
			column.RowLayoutColumnInfo.PreferredCellSize = e.NewSize;
			this.Layout.DirtyGridElement(true);

			if (null != grid)
				grid.FireEvent(GridEventIds.AfterRowLayoutItemResized, new AfterRowLayoutItemResizedEventArgs(item, RowLayoutItemResizeType.SizeChange));
		}

		/// <summary>A row layout item may shrink to its minimum height and grow without end.</summary>
		internal void GetLayoutItemResizeRange(RowCellAreaUIElementBase element, Infragistics.Win.Layout.ILayoutItem item, Size origin, ref int yOriginLower, ref int yOriginUpper, ref int heightLower, ref int heightUpper, out Size maxMinSize)
		{
			maxMinSize = item.PreferredSize;
			heightLower = item.MinimumSize.Height;
			heightUpper = 0;
		}

		#endregion // Row selectors and row sizing

		#region Rows area

		/// <summary>How many bands have this one as parent (the hidden ones left out where asked).</summary>
		internal int GetChildBandCount(bool excludeHidden)
		{
			int count = 0;

			foreach (UltraGridBand other in this.layout.Bands)
			{
				if (this == other.ParentBand && !(excludeHidden && other.HiddenResolved))
					count++;
			}

			return count;
		}

		internal bool HasChildBands()
		{
			return this.GetChildBandCount(false) > 0;
		}

		internal ShowExpansionIndicator ExpansionIndicatorResolved
		{
			get { return this.Override.ExpansionIndicatorResolved(this); }
		}

		/// <summary>The size of a row's expansion indicator.</summary>
		internal int ExpansionIndicatorWidth
		{
			get { return 9; }
		}

		/// <summary>The width of the area before each row that holds its expansion indicator and the lines joining its siblings: there for every band where the grid shows several bands, or where indicators always show.</summary>
		internal int PreRowAreaExtent
		{
			get { return this.layout.ViewStyleImpl.IsMultiBandDisplay || ShowExpansionIndicator.Always == this.ExpansionIndicatorResolved ? 16 : 0; }
		}

		/// <summary>Where the line joining the band's sibling rows runs, from the band's origin: through the middle of the rows' expansion indicators.</summary>
		internal int RowConnectorLineOffset
		{
			get { return this.PreRowAreaExtent / 2 - 1; }
		}

		/// <summary>The left of the band's rows from the left of band 0's.</summary>
		internal int GetOrigin()
		{
			return this.GetOrigin(BandOrigin.PreRowArea);
		}

		/// <summary>The left of a part of the band's rows from the left of band 0's, right of the band's group-by connectors; with multi-row tiers a child band stands right of its parent band.</summary>
		internal int GetOrigin(BandOrigin origin)
		{
			UltraGridBand parent = this.parentBand;
			int x = (null == parent ? 0 : this.layout.ViewStyleImpl.HasMultiRowTiers ? parent.GetOrigin() + parent.GetExtent(BandOrigin.PreRowArea) : parent.GetOrigin(BandOrigin.RowSelector)) + this.layout.ViewStyleImpl.CalcGroupByConnectorsExtent(this);

			if (BandOrigin.PreRowArea != origin)
				x += this.PreRowAreaExtent;

			if (BandOrigin.RowCellArea == origin)
				x += this.RowSelectorExtent;

			return x;
		}

		internal bool HasRowSelectors
		{
			get { return this.RowSelectorExtent > 0; }
		}

		/// <summary>True when the band shows column headers: it has visible columns, whose headers stand above its rows or, in card view, as the cards' labels.</summary>
		internal bool ColHeadersVisible
		{
			get { return this.HeadersAreaVisible; }
		}

		/// <summary>The band's caption header does not show: nothing turns it on.</summary>
		internal bool HeaderVisible
		{
			get { return false; }
		}

		public GroupsCollection Groups
		{
			get
			{
				if (null == this.groups)
					this.groups = new GroupsCollection(this);

				return this.groups;
			}
		}

		private GroupsCollection groups;

		/// <summary>True when the band has groups and lays its columns out by level (not in a row layout or cards).</summary>
		internal bool GroupsDisplayed
		{
			get { return null != this.groups && this.groups.Count > 0 && RowLayoutStyle.None == this.rowLayoutStyle; }
		}

		internal bool GroupHeadersVisible
		{
			get { return this.GroupsDisplayed; }
		}

		/// <summary>The headers of the band's visible groups where groups show, else of its visible columns.</summary>
		internal HeadersCollection OrderedHeaders
		{
			get
			{
				if (!this.GroupsDisplayed)
					return this.OrderedColumnHeaders;

				HeadersCollection headers = new HeadersCollection();

				foreach (UltraGridGroup group in this.groups)
				{
					if (!group.HiddenResolved)
						headers.Add(group.Header);
				}

				return this.InFixedOrder(headers);
			}
		}

		/// <summary>The height of the headers above the band's rows: the caption header, the group headers and the column headers that show.</summary>
		internal int GetTotalHeaderHeight()
		{
			int height = this.HeaderVisible ? this.Header.Height : 0;

			height += this.GroupHeadersHeight;

			if (this.ColHeadersVisible && !this.CardView)
				height += this.UseRowLayoutResolved ? PreferredHeight(this.GetLayoutManager(true)) : MaxHeight(this.OrderedColumnHeaders);

			return height;
		}

		/// <summary>The height of the group headers above the column headers, or 0.</summary>
		internal int GroupHeadersHeight
		{
			get { return this.GroupHeadersVisible ? MaxHeight(this.OrderedHeaders) : 0; }
		}

		private static int MaxHeight(HeadersCollection headers)
		{
			int height = 0;

			foreach (HeaderBase header in headers)
				height = Math.Max(height, header.Height);

			return height;
		}

		/// <summary>Where the band's headers show, as its override or the layout's says; by default above each break in its rows.</summary>
		internal HeaderPlacement HeaderPlacementResolved
		{
			get { return this.Override.HeaderPlacementResolved(this); }
		}

		internal bool HasGroupBySortColumns
		{
			get { return this.HasSortedColumns && this.SortedColumns.GroupBySortColumnsCount > 0; }
		}

		/// <summary>How far each level of group-by rows is indented.</summary>
		internal int IndentationGroupByRowResolved
		{
			get { return 16; }
		}

		/// <summary>The indent of a group-by row: one step for each group-by row above it.</summary>
		internal int CalcGroupByRowIndent(UltraGridGroupByRow groupByRow)
		{
			int level = 0;

			for (UltraGridRow parent = groupByRow.ParentRow; parent is UltraGridGroupByRow; parent = parent.ParentRow)
				level++;

			return level * this.IndentationGroupByRowResolved;
		}

		internal bool UseFixedHeadersResolved(ColScrollRegion csr)
		{
			return this.UseFixedHeaders;
		}

		/// <summary>How far fixed headers move the band's rows and headers right: by the scroll position, so that the band stays while its unfixed columns scroll within it.</summary>
		internal int GetFixedHeaders_OriginDelta(ColScrollRegion csr)
		{
			return this.UseFixedHeaders ? csr.Position : 0;
		}

		/// <summary>How much narrower fixed headers show the band: by its part past the region's right.</summary>
		internal int GetFixedHeaders_ExtentDelta(ColScrollRegion csr)
		{
			return this.UseFixedHeaders ? Math.Max(0, csr.GetBandOrigin(this) + csr.GetBandExtent(this) - csr.ClippedExtent) : 0;
		}

		/// <summary>How far left of its place in the band a header shows under fixed headers: an unfixed one by the scroll position, one fixed on the right by the band's part past the region.</summary>
		internal int GetFixedHeaders_HeaderDelta(ColScrollRegion csr, HeaderBase header)
		{
			if (null == csr || !this.UseFixedHeaders)
				return 0;

			return FixedState.None == header.FixedState ? csr.Position : FixedState.Right == header.FixedState ? this.GetFixedHeaders_ExtentDelta(csr) : 0;
		}

		/// <summary>Each header with its left from the first's, shifted as fixed headers place it; the unfixed first, so that fixed ones draw over (and are hit before) the columns scrolling under them.</summary>
		internal List<KeyValuePair<HeaderBase, int>> GetHeadersInDrawOrder(ColScrollRegion csr, HeadersCollection headers)
		{
			List<KeyValuePair<HeaderBase, int>> placed = new List<KeyValuePair<HeaderBase, int>>();
			int left = 0;

			foreach (HeaderBase header in headers)
			{
				placed.Add(new KeyValuePair<HeaderBase, int>(header, left - this.GetFixedHeaders_HeaderDelta(csr, header)));
				left += header.Extent;
			}

			return placed.OrderBy(item => FixedState.None != item.Key.FixedState).ToList();
		}

		internal int GetFixedHeaders_BandHeader_SummaryFooter_RightDelta(ColScrollRegion csr)
		{
			return 0;
		}

		internal int ActiveCellBorderThicknessResolved
		{
			get { return this.Override.ActiveCellBorderThicknessResolved(this); }
		}

		internal bool HasSummaries
		{
			get { return null != this.summaries && this.summaries.Count > 0; }
		}

		internal UIElementBorderStyle BorderStyleSummaryFooterCaptionResolved
		{
			get { return this.Override.BorderStyleSummaryFooterCaptionResolved(this); }
		}

		internal UIElementBorderStyle GetBorderStyleSummaryFooterResolved(SummaryDisplayAreaContext context)
		{
			return this.BorderStyleRowResolved;
		}

		private string summaryFooterCaption;

		/// <summary>The caption of the band's summary footer; unset, the footer caption resource with the band's caption; empty, none.</summary>
		public string SummaryFooterCaption
		{
			get { return null == this.summaryFooterCaption ? SR.GetString("SummaryFooterCaption", this.Header.Caption) : this.summaryFooterCaption; }
			set
			{
				if (this.summaryFooterCaption == value)
					return;

				this.summaryFooterCaption = value;
				this.NotifyPropChange(PropertyIds.SummaryFooterCaption);

				if (null != this.layout)
					this.layout.BumpScrollableRowCountVersion();
			}
		}

		#endregion // Rows area
	}
}
