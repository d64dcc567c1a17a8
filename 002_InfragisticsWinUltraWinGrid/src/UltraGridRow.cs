using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UIAutomation;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridRow
	{
		#region Member Variables

		private UltraGridBand band;
		internal RowsCollection parentCollection;
		private object listObject;
		private CellsCollection cells;
		internal ChildBandsCollection childBands;
		private bool hidden;
		private int height;
		private bool expanded;
		private bool isFixed;
		private UltraGridRowDataErrorInfo dataErrorInfo;
		private ResolvedUltraGridRowDataErrorInfo resolvedUltraGridRowDataErrorInfo;
		private AccessibleObject accessibilityObject;
		internal bool isAddRow;

		#endregion // Member Variables

		#region Constructors

		internal UltraGridRow(UltraGridBand band, RowsCollection parentCollection)
		{
			this.band = band;
			this.parentCollection = parentCollection;
		}

		internal UltraGridRow(UltraGridBand band, RowsCollection parentCollection, object listObject)
			: this(band, parentCollection)
		{
			this.listObject = listObject;
		}

		#endregion // Constructors

		#region Properties

		public UltraGridBand Band
		{
			get { return this.band; }
		}

		internal UltraGridBand BandInternal
		{
			get { return this.band; }
		}

		public UltraGridLayout Layout
		{
			get { return this.band.Layout; }
		}

		public RowsCollection ParentCollection
		{
			get { return this.parentCollection; }
		}

		/// <summary>The row this row's band island hangs under, or null for a top row.</summary>
		public UltraGridRow ParentRow
		{
			get { return null == this.parentCollection ? null : this.parentCollection.ParentRow; }
		}

		/// <summary>The item of the data list this row shows.</summary>
		public object ListObject
		{
			get { return this.listObject; }
		}

		/// <summary>The position of the row's item in the data list, or -1.</summary>
		public int ListIndex
		{
			get
			{
				IList list = null == this.parentCollection ? null : this.parentCollection.List;
				return null == list || null == this.listObject ? -1 : list.IndexOf(this.listObject);
			}
		}

		/// <summary>The position of the row in its collection (in sorted order).</summary>
		public int Index
		{
			get { return null == this.parentCollection ? -1 : this.parentCollection.IndexOf(this); }
		}

		public CellsCollection Cells
		{
			get
			{
				if (null == this.cells)
					this.cells = new CellsCollection(this);

				return this.cells;
			}
		}

		/// <summary>The child rows of this row, one collection for each child band.</summary>
		public ChildBandsCollection ChildBands
		{
			get
			{
				if (null == this.childBands)
					this.childBands = new ChildBandsCollection(this);

				return this.childBands;
			}
		}

		internal bool HasChildBandsAllocated
		{
			get { return null != this.childBands; }
		}

		public bool HasChild()
		{
			foreach (UltraGridChildBand childBand in this.ChildBands)
			{
				if (childBand.Rows.Count > 0)
					return true;
			}

			return false;
		}

		/// <summary>Whether the row's child rows show below it; a change rebuilds the rows the grid scrolls through.</summary>
		public bool Expanded
		{
			get { return this.expanded; }
			set
			{
				if (this.expanded == value)
					return;

				UltraGridBase grid = this.Layout.Grid;
				CancelableRowEventArgs e = new CancelableRowEventArgs(this);

				if (null != grid)
					grid.FireEvent(value ? GridEventIds.BeforeRowExpanded : GridEventIds.BeforeRowCollapsed, e);

				if (e.Cancel)
					return;

				if (value && null == this.childBands)
					this.childBands = new ChildBandsCollection(this);

				this.expanded = value;
				this.Layout.BumpScrollableRowCountVersion();

				if (null == grid)
					return;

				grid.RaiseRowsAreaUIAutomation(area => area.RaiseUIAutomationPropertyChangedEventInternal(AutomationPropertyIds.ExpandCollapseExpandCollapseState,
					value ? ExpandCollapseState.Collapsed : ExpandCollapseState.Expanded, value ? ExpandCollapseState.Expanded : ExpandCollapseState.Collapsed));
				grid.FireEvent(value ? GridEventIds.AfterRowExpanded : GridEventIds.AfterRowCollapsed, new RowEventArgs(this));
			}
		}

		/// <summary>True for a fixed row: a top row stays at the top or bottom of the rows area, as its band's FixedRowStyle says, while the others scroll.</summary>
		public bool Fixed
		{
			get { return this.isFixed; }
			set
			{
				if (this.isFixed == value)
					return;

				this.isFixed = value;
				this.Layout.BumpScrollableRowCountVersion();
			}
		}

		public bool Hidden
		{
			get { return this.hidden; }
			set
			{
				if (this.hidden == value)
					return;

				this.hidden = value;
				this.NotifyPropChange(PropertyIds.Hidden);
			}
		}

		/// <summary>A change of the row's own errors is a change of the row.</summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(propChange.PropId, propChange);
		}

		/// <summary>The rows are laid out anew after a change of the row.</summary>
		protected override void OnObjectPropChanged(PropChangeInfo propChange)
		{
			this.Layout.BumpScrollableRowCountVersion();
		}

		/// <summary>True when the row is hidden, or its band or parent row is, or the filters hide it (not a special row or a row still being added).</summary>
		public virtual bool HiddenResolved
		{
			get { return this.hidden || this.band.Hidden || (!this.IsSpecialRow && !this.isAddRow && this.IsFilteredOut) || (null != this.ParentRow && this.ParentRow.HiddenResolved); }
		}

		private int filtersVersion = -1;
		private bool filteredOut;

		/// <summary>Whether the band's filters hide the row: worked out again, and FilterRow raised, once the filters or the data changed.</summary>
		internal bool IsFilteredOut
		{
			get
			{
				UltraGridLayout layout = this.Layout;

				if (this.filtersVersion != layout.RowFiltersVersion)
				{
					this.filtersVersion = layout.RowFiltersVersion;
					FilterRowEventArgs e = new FilterRowEventArgs(this, !this.band.MeetsFilters(this));

					if (null != layout.Grid)
						layout.Grid.FireEvent(GridEventIds.FilterRow, e);

					this.filteredOut = e.RowFilteredOut;
				}

				return this.filteredOut;
			}
		}

		/// <summary>The row's height, the band's default while none is set; a change moves the rows shown.</summary>
		public int Height
		{
			get { return this.height > 0 ? this.height : this.BaseHeight; }
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("value");

				this.height = value;
				this.NotifyPropChange(PropertyIds.Height);
				this.Layout.RowScrollRegions.DirtyAllVisibleRows();
				this.Layout.DirtyGridElement(true);
			}
		}

		/// <summary>The row's default height; in row layout, the height its cells prefer.</summary>
		internal virtual int BaseHeight
		{
			get { return this.band.RowHeightResolved; }
		}

		public virtual int AutoPreviewHeight
		{
			get { return 0; }
		}

		/// <summary>True for a row that shows an item of the data list.</summary>
		public virtual bool IsDataRow
		{
			get { return true; }
		}

		internal virtual bool IsSpecialRow
		{
			get { return false; }
		}

		public virtual bool IsGroupByRow
		{
			get { return false; }
		}

		internal virtual string RowScrollTip
		{
			get { return null; }
		}

		internal virtual Activation ActivationResolvedInternal
		{
			get { return Activation.AllowEdit; }
		}

		internal virtual int RowSpacingBeforeResolvedBase
		{
			get { return 0; }
		}

		internal virtual int RowSpacingAfterResolvedBase
		{
			get { return 0; }
		}

		internal virtual bool HasSpecialRowSeparatorBefore
		{
			get { return false; }
		}

		internal virtual bool HasSpecialRowSeparatorAfter
		{
			get { return false; }
		}

		#endregion // Properties

		#region Cell values

		/// <summary>The value of the column's property on the row's list object; an unbound column's, the value its cell's calc reference holds.</summary>
		public virtual object GetCellValue(UltraGridColumn column)
		{
			PropertyDescriptor pd = column.PropertyDescriptor;

			if (!column.IsBound && null != this.listObject)
				return ((Infragistics.Win.CalcEngine.IUltraCalcReference)this.Cells[column].CalcReference).Value.GetResolvedValue();

			if (null == pd || null == this.listObject)
				return null;

			return pd.GetValue(this.listObject);
		}

		/// <summary>Writes the value to the column's property on the row's list object (an unbound column's, without a formula, to its cell), converted to the column's type; false when refused.</summary>
		internal virtual bool SetCellValue(UltraGridColumn column, object val, bool suppressErrorMessagePrompt, bool throwExceptionOnError)
		{
			PropertyDescriptor pd = column.PropertyDescriptor;

			if ((column.IsBound ? null == pd || pd.IsReadOnly : column.HasActiveFormula) || null == this.listObject)
				return false;

			UltraGridBase grid = this.Layout.Grid;
			object[] summaries = this.parentCollection.SummaryValues.GetValues();
			string oldText = column.GetCellText(this);

			try
			{
				if (null == pd)
					((Infragistics.Win.CalcEngine.IUltraCalcReference)this.Cells[column].CalcReference).Value = new Infragistics.Win.CalcEngine.UltraCalcValue(ConvertToType(val, column.DataType));
				else
					pd.SetValue(this.listObject, ConvertToType(val, pd.PropertyType));
			}
			catch (Exception e)
			{
				if (throwExceptionOnError)
					throw;

				if (null != grid)
					grid.InternalHandleDataError(Shared.SR.GetString("DataErrorCellUpdateUnableToConvert"), e, suppressErrorMessagePrompt, val, this, this.Cells[column], DataErrorSource.CellUpdate);

				return false;
			}

			this.NotifyPropChange(PropertyIds.Cell);
			this.Layout.BumpRowFiltersVersion();

			this.NotifyCalcManager(column, UltraWinCalcManager.ValueDirtiedAction.ValueChanged);
			this.parentCollection.SummaryValues.FireValuesChanged(summaries);

			if (null != grid)
				grid.RaiseRowsAreaUIAutomation(area => area.RaiseUIAutomationPropertyChangedEventInternal(AutomationPropertyIds.ValueValue, oldText, column.GetCellText(this)));

			return true;
		}

		/// <summary>Has the grid's calc manager recompute what reads the row's cell of the column (with no column, each of its cells), as changed, added or removed.</summary>
		internal void NotifyCalcManager(UltraGridColumn column, UltraWinCalcManager.ValueDirtiedAction action)
		{
			UltraGridBase grid = this.Layout.Grid;

			if (null == grid || null == grid.CalcManager)
				return;

			foreach (UltraGridColumn each in null == column ? (IEnumerable)this.band.Columns : new[] { column })
			{
				Infragistics.Win.CalcEngine.IUltraCalcReference cell = (Infragistics.Win.CalcEngine.IUltraCalcReference)this.Cells[each].CalcReference;

				if (UltraWinCalcManager.ValueDirtiedAction.RowReferenceAdded == action)
					grid.CalcManager.AddRowReference(cell);
				else if (UltraWinCalcManager.ValueDirtiedAction.RowReferenceRemoved == action)
					grid.CalcManager.RemoveRowReference(cell);
				else
					grid.CalcManager.NotifyValueChanged(cell);
			}
		}

		private static object ConvertToType(object val, Type type)
		{
			Type target = System.Nullable.GetUnderlyingType(type) ?? type;

			if (null == val || val is DBNull)
				return type.IsValueType && target == type ? (object)DBNull.Value : null;

			if (target.IsInstanceOfType(val) || typeof(object) == target)
				return val;

			if (target.IsEnum)
				return val is string ? Enum.Parse(target, (string)val) : Enum.ToObject(target, val);

			return Convert.ChangeType(val, target, System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>Commits the pending changes of the row to its data source; an item added through the grid stays in its list. Changes the data source refuses are a data error, and the row stays as it is.</summary>
		public virtual bool Update()
		{
			IEditableObject editable = this.listObject as IEditableObject;
			ICancelAddNew addNew = this.parentCollection.List as ICancelAddNew;

			try
			{
				if (null != editable)
					editable.EndEdit();

				if (this.isAddRow && null != addNew)
					addNew.EndNew(this.ListIndex);
			}
			catch (Exception e)
			{
				if (null != this.Layout.Grid)
					this.Layout.Grid.InternalHandleDataError(Shared.SR.GetString("DataErrorRowUpdateUnableToUpdateRow"), e, false, null, this, null, DataErrorSource.RowUpdate);

				return false;
			}

			this.isAddRow = false;
			return true;
		}

		/// <summary>Takes an item added through the grid, and not yet committed, out of its list again.</summary>
		internal void CancelAddNew()
		{
			ICancelAddNew addNew = this.parentCollection.List as ICancelAddNew;
			IEditableObject editable = this.listObject as IEditableObject;

			if (null != addNew)
				addNew.CancelNew(this.ListIndex);
			else if (null != editable)
				editable.CancelEdit();
		}

		/// <summary>Raises InitializeRow for the row just made.</summary>
		internal virtual void FireInitializeRow()
		{
			UltraGridBase grid = this.Layout.Grid;

			if (null != grid)
				grid.FireEvent(GridEventIds.InitializeRow, new RowEventArgs(this));
		}

		/// <summary>Makes the row's item the current one of its currency manager, and its parents' theirs.</summary>
		internal virtual void InternalPositionToRow(Stack oldPositions)
		{
			UltraGridRow parentRow = this.ParentRow;

			if (null != parentRow)
				parentRow.InternalPositionToRow(oldPositions);

			CurrencyManager cm = this.band.BindingManager as CurrencyManager;
			int listIndex = this.ListIndex;

			if (null != cm && cm.List == this.parentCollection.List && listIndex >= 0)
			{
				if (null != oldPositions)
					oldPositions.Push(cm.Position);

				cm.Position = listIndex;
			}
		}

		#endregion // Cell values

		#region Navigation and state

		/// <summary>The child band island this row is in, or null for a top row.</summary>
		internal UltraGridChildBand ParentChildBand
		{
			get { return null == this.ParentRow ? null : this.ParentRow.ChildBands[this.band]; }
		}

		internal bool HasChildRowsInternal(IncludeRowTypes includeRowTypes)
		{
			return this.HasChild();
		}

		/// <summary>True when the row shows an expansion indicator: always or never as the band's override says, by default when it has child rows; a row fixed in place shows none, as its child rows don't show.</summary>
		internal bool HasExpansionIndicator
		{
			get
			{
				ShowExpansionIndicator show = this.band.ExpansionIndicatorResolved;
				return FixedRowStyle.Default == this.FixedResolvedLocation && (ShowExpansionIndicator.Always == show || (ShowExpansionIndicator.Never != show && this.HasChild()));
			}
		}

		/// <summary>The next row of the same collection that is not hidden, or null.</summary>
		internal UltraGridRow GetNextVisibleRelative(bool spanBands, bool includeSpecialRows, bool includeFixedRows)
		{
			return this.GetVisibleSiblingRow(true, false, IncludeRowTypes.DataRowsOnly);
		}

		/// <summary>The previous row of the same collection that is not hidden, or null.</summary>
		internal UltraGridRow GetPrevVisibleRelative(bool spanBands, bool includeSpecialRows, bool includeFixedRows)
		{
			return this.GetVisibleSiblingRow(false, false, IncludeRowTypes.DataRowsOnly);
		}

		public bool IsActiveRow
		{
			get { return null != this.Layout.Grid && this.Layout.Grid.ActiveRow == this; }
		}

		/// <summary>Makes this the grid's active row; false when it can't be.</summary>
		public bool Activate()
		{
			UltraGridBase grid = this.Layout.Grid;

			if (null == grid || this.IsDisabled)
				return false;

			grid.ActiveRow = this;
			return grid.ActiveRow == this;
		}

		internal bool IsDisabled
		{
			get { return Activation.Disabled == this.ActivationResolvedInternal; }
		}

		internal bool Selectable
		{
			get { return !this.IsDisabled && !this.HiddenResolved; }
		}

		public bool Selected
		{
			get
			{
				UltraGrid grid = this.Layout.Grid as UltraGrid;
				UltraDropDownBase dropDown = this.Layout.Grid as UltraDropDownBase;

				if (null != dropDown)
					return dropDown.SelectedRow == this;

				return null != grid && grid.HasSelectedBeenAllocated && grid.Selected.Rows.Contains(this);
			}
			set
			{
				UltraGrid grid = this.Layout.Grid as UltraGrid;

				if (null != grid && value != this.Selected)
					grid.InternalSelectItem(this, false, value);
			}
		}

		/// <summary>Takes the row, whose item has left the list, out of the grid's selection between BeforeSelectChange and AfterSelectChange.</summary>
		internal void LeaveSelection()
		{
			UltraGrid grid = this.Layout.Grid as UltraGrid;
			this.FireAfterSelectionChangeForRowThatWasDeleted(grid, this.FireBeforeSelectionChangeForRowAboutToBeDeleted(grid));
		}

		/// <summary>Text the row shows as its description (auto preview, accessible value).</summary>
		public virtual string Description { get; set; }

		/// <summary>True for a row added through the grid until it is committed (left).</summary>
		public virtual bool IsAddRow
		{
			get { return this.isAddRow; }
		}

		public virtual bool IsTemplateAddRow
		{
			get { return false; }
		}

		public virtual bool IsFilterRow
		{
			get { return false; }
		}

		public bool IsCard
		{
			get { return this.band.CardView; }
		}

		/// <summary>True when the band's cards have the Compressed style.</summary>
		internal bool IsCardStyleCompressed
		{
			get { return this.IsCard && CardStyle.Compressed == this.band.CardSettings.StyleResolved; }
		}

		/// <summary>True when the row's card of the Compressed style shows only its caption, as it does until it is expanded.</summary>
		internal bool IsCardCompressed
		{
			get { return this.IsCardStyleCompressed && !this.cardExpanded; }
			set
			{
				if (value != this.IsCardCompressed)
				{
					this.cardExpanded = !value;
					this.Layout.BumpScrollableRowCountVersion();
				}
			}
		}

		private bool cardExpanded;

		/// <summary>The layout manager that places the cells of a row-layout band.</summary>
		internal object LayoutManager
		{
			get { return this.band.LayoutManager; }
		}

		public AccessibleObject AccessibilityObject
		{
			get
			{
				if (null == this.accessibilityObject)
					this.accessibilityObject = new RowAccessibleObject(this);

				return this.accessibilityObject;
			}
		}

		#endregion // Navigation and state

		#region Cells as shown

		public virtual bool IsSummaryRow
		{
			get { return false; }
		}

		internal virtual bool IsAddRowFromTemplate
		{
			get { return false; }
		}

		/// <summary>True when the cell of the column has been made.</summary>
		internal bool HasCell(UltraGridColumn column)
		{
			return null != this.cells && this.cells.HasCell(column);
		}

		/// <summary>The cell's activation: the row's, the column's and the cell's own, whichever allows least.</summary>
		internal Activation GetCellActivationResolved(UltraGridColumn column)
		{
			return this.Cells[column].Activation;
		}

		internal GridEmbeddableEditorOwnerInfoBase GetEditorOwnerInfo(UltraGridColumn column)
		{
			return column.EditorOwnerInfo;
		}

		internal EmbeddableEditorBase GetEditorResolved(UltraGridColumn column)
		{
			return column.GetEditor(this);
		}

		internal IDataErrorInfo GetDataErrorInfo()
		{
			return this.DataErrorInfoResolved;
		}

		internal string GetDataError(UltraGridColumn column)
		{
			return this.DataErrorInfoResolved.GetColumnError(column);
		}

		/// <summary>True when the band and column show cell errors and the row's data error info, or its list object's, has an error for the column.</summary>
		internal bool HasDataError(UltraGridColumn column)
		{
			SupportDataErrorInfo support = this.band.Override.SupportDataErrorInfoResolved(this.band);

			return (SupportDataErrorInfo.CellsOnly == support || SupportDataErrorInfo.RowsAndCells == support)
				&& DefaultableBoolean.False != column.SupportDataErrorInfo
				&& !string.IsNullOrEmpty(this.DataErrorInfoResolved.GetColumnError(column));
		}

		private static System.Drawing.Image dataErrorImage;

		/// <summary>The image shown in a cell or row selector in error, the system's error icon, with the appearance that holds it.</summary>
		internal System.Drawing.Image GetDataErrorImage(UltraGridColumn column, out AppearanceData appData)
		{
			if (null == dataErrorImage)
				dataErrorImage = new System.Drawing.Bitmap(System.Drawing.SystemIcons.Error.ToBitmap(), 16, 16);

			appData = new AppearanceData();
			appData.Image = dataErrorImage;
			return dataErrorImage;
		}

		/// <summary>The look of the column's cell in no particular state.</summary>
		internal void ResolveCellAppearance(UltraGridColumn column, ref AppearanceData appData)
		{
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			this.ResolveCellAppearance(column, ref appData, ref flags, false, false, ForceActive.None, false, false, false, false);
		}

		/// <summary>The look of the column's cell: the highlight colours where selected, the override's active, hot-track (hotTracked: the cell is under the mouse, rowHotTracked: the row) and read-only cell appearances, then the column's.</summary>
		internal void ResolveCellAppearance(UltraGridColumn column, ref AppearanceData appData, ref AppearancePropFlags flags, bool cellActive, bool rowActive, ForceActive forceActive, bool selected, bool hotTracked, bool cardCaption, bool dataError, bool rowHotTracked = false)
		{
			if (selected)
				GridUtils.ResolveColors(ref appData, ref flags, System.Drawing.SystemColors.Highlight, System.Drawing.SystemColors.HighlightText);

			if (cellActive)
				UltraGridOverride.ResolveAppearance(this.band, PropertyIds.ActiveCellAppearance, ref appData, ref flags);

			if (rowActive)
				UltraGridOverride.ResolveAppearance(this.band, PropertyIds.ActiveRowCellAppearance, ref appData, ref flags);

			if (hotTracked)
				UltraGridOverride.ResolveAppearance(this.band, PropertyIds.HotTrackCellAppearance, ref appData, ref flags);

			if (rowHotTracked)
				UltraGridOverride.ResolveAppearance(this.band, PropertyIds.HotTrackRowAppearance, ref appData, ref flags);

			if (Activation.AllowEdit != this.GetCellActivationResolved(column))
				UltraGridOverride.ResolveAppearance(this.band, PropertyIds.ReadOnlyCellAppearance, ref appData, ref flags);

			ResolveAppearanceContext context = new ResolveAppearanceContext(typeof(UltraGridCell), flags);
			context.Row = this;
			column.ResolveAppearance(ref appData, ref context);
			flags = context.UnresolvedProps;
		}

		/// <summary>The row's look: the override's RowAlternateAppearance on every second row, then its RowAppearance.</summary>
		internal void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			if (this.IsAlternate)
				UltraGridOverride.ResolveAppearance(this.band, PropertyIds.RowAlternateAppearance, ref appData, ref flags);

			UltraGridOverride.ResolveAppearance(this.band, PropertyIds.RowAppearance, ref appData, ref flags);
		}

		internal int HeightInsideRowBorders
		{
			get { return Math.Max(0, this.Height - 2 * this.Layout.GetBorderThickness(this.band.BorderStyleRowResolved)); }
		}

		internal int GetLevelHeight(int level)
		{
			return this.Height;
		}

		internal int GetLevelOffset(int level, bool includeRowBorders)
		{
			return 0;
		}

		/// <summary>The cell's rectangle within the row, as the row's cell area places it in the column's slice.</summary>
		internal void GetCellRect(UltraGridColumn column, ref System.Drawing.Rectangle rect, ref AppearanceData appData)
		{
			rect = RowCellAreaUIElementBase.GetCellRect(column, this, new System.Drawing.Rectangle(0, 0, column.Width, this.Height));
		}

		/// <summary>The template the row is edited in, as its band's override or the layout's says.</summary>
		internal UltraGridRowEditTemplate RowEditTemplateResolved
		{
			get { return this.band.Override.RowEditTemplateResolved(this.band); }
		}

		#endregion // Cells as shown

		#region UI elements

		/// <summary>A data row's element is made anew on each pass, so its cells show the values as they are now.</summary>
		internal virtual bool IsUIElementCompatible(UIElement parent, UIElement elem)
		{
			return false;
		}

		internal virtual bool HasSameContext(UIElement parent, UIElement elem)
		{
			return false;
		}

		internal virtual UIElement CreateRowUIElement(UIElement parent)
		{
			return this.band.CardView && !this.IsSpecialRow ? (UIElement)new CardAreaUIElement(parent) : new RowUIElement(parent);
		}

		internal virtual void InitializeUIElement(UIElement elem)
		{
			elem.PrimaryContext = this;
		}

		/// <summary>The row's element in the active scroll regions.</summary>
		internal UIElement GetUIElement()
		{
			return this.GetUIElement(null, null, true);
		}

		/// <summary>The row's element in the intersection of the scroll regions given (in the first one showing the row when they are null).</summary>
		internal UIElement GetUIElement(RowScrollRegion rsr, ColScrollRegion csr, bool verify)
		{
			UIElement element = this.Layout.GetUIElement(verify);
			UIElement dataArea = null == element || null == rsr || null == csr ? null : element.GetDescendant(typeof(DataAreaUIElement));

			if (null != dataArea)
			{
				foreach (UIElement child in dataArea.ChildElements)
				{
					RowColRegionIntersectionUIElement intersection = child as RowColRegionIntersectionUIElement;

					if (null != intersection && intersection.RowScrollRegion == rsr && intersection.ColScrollRegion == csr)
						return intersection.GetDescendant(typeof(RowUIElementBase), this);
				}
			}

			return null == element ? null : element.GetDescendant(typeof(RowUIElementBase), this);
		}

		#endregion // UI elements

		#region Row selector

		/// <summary>The fixed-row button the band's override gives the top data rows; other rows show none.</summary>
		internal FixedRowIndicator FixedRowIndicatorResolved
		{
			get { return this.IsDataRow && this.parentCollection.IsTopLevel ? this.band.FixedRowIndicatorResolved : FixedRowIndicator.None; }
		}

		/// <summary>The number the row selector shows, from 1: the row's position in its collection or its item's in the list; -1 for none.</summary>
		internal int RowSelectorNumer
		{
			get
			{
				int index = RowSelectorNumberStyle.ListIndex == this.band.RowSelectorNumberStyleResolved ? this.ListIndex : this.Index;
				return index < 0 ? -1 : index + 1;
			}
		}

		/// <summary>Activates the row and selects it as a click on its selector does.</summary>
		internal void SetFocusAndActivate()
		{
			UltraGrid grid = this.Layout.Grid as UltraGrid;

			if (this.Activate() && null != grid)
				grid.SelectRowByClick(this);
		}

		/// <summary>The row selector's look: the highlight colours where selected, the override's row selector appearances of the active cell's row, of the row under the mouse, and of all rows, then the layout's; the defaults pass adds nothing.</summary>
		internal void ResolveRowSelectorAppearance(ref AppearanceData appData, ref AppearancePropFlags flags, bool defaults, bool hotTracking)
		{
			if (defaults)
				return;

			if (this.Selected)
				GridUtils.ResolveColors(ref appData, ref flags, System.Drawing.SystemColors.Highlight, System.Drawing.SystemColors.HighlightText);

			UltraGridCell activeCell = null == this.Layout.Grid ? null : this.Layout.Grid.ActiveCell;

			if (null != activeCell && activeCell.Row == this)
				UltraGridOverride.ResolveAppearance(this.band, PropertyIds.ActiveCellRowSelectorAppearance, ref appData, ref flags);

			if (hotTracking)
				UltraGridOverride.ResolveAppearance(this.band, PropertyIds.HotTrackRowSelectorAppearance, ref appData, ref flags);

			UltraGridOverride.ResolveAppearance(this.band, PropertyIds.RowSelectorAppearance, ref appData, ref flags);
			this.Layout.ResolveAppearance(ref appData, ref flags, false);
		}

		#endregion // Row selector

		#region Sizing

		internal bool IsFixedHeight
		{
			get { return this.band.IsRowSizingFixed; }
		}

		/// <summary>A row is sized no smaller than its borders and one line of text.</summary>
		internal int MinRowHeight
		{
			get { return 2 * this.Layout.GetBorderThickness(this.band.BorderStyleRowResolved) + System.Windows.Forms.Control.DefaultFont.Height; }
		}

		/// <summary>Gives the row back its natural height.</summary>
		internal void PerformAutoSize()
		{
			this.Height = this.BaseHeight;
		}

		#endregion // Sizing

		/// <summary>True when the band shows row errors and the row's data error info has an error for the row or any of its columns.</summary>
		internal bool HasDataError()
		{
			return this.band.SupportsRowDataErrors && this.DataErrorInfoResolved.HasErrors;
		}

		/// <summary>Every second row is an alternate row.</summary>
		internal bool IsAlternate
		{
			get { return 1 == this.Index % 2; }
		}

		internal UIElement GetUIElement(RowScrollRegion rsr, ColScrollRegion csr)
		{
			return this.GetUIElement(rsr, csr, true);
		}

		/// <summary>The accessible object of the band headers shown with this row, or null where none are.</summary>
		internal AccessibleObject ColHeadersAccessibilityObject
		{
			get
			{
				UIElement element = this.Layout.UIElementInternal.GetDescendant(typeof(BandHeadersUIElement), this);

				return null == element ? null : element.AccessibilityInstance;
			}
		}

		#region Rows area

		private Hashtable elementClipRects;

		/// <summary>Where the row stays while others scroll: a fixed top row where its band's FixedRowStyle says; below the top rows fixed rows scroll, as fixed footers do.</summary>
		internal virtual FixedRowStyle FixedResolvedLocation
		{
			get { return this.isFixed && this.parentCollection.IsTopLevel ? this.band.FixedRowStyleResolved : FixedRowStyle.Default; }
		}

		internal int RowSpacingAfterResolved
		{
			get { return this.RowSpacingAfterResolvedBase; }
		}

		/// <summary>True when the row's siblings are group-by rows.</summary>
		internal bool IsFromGroupByRowsParentCollection
		{
			get { return null != this.parentCollection && this.parentCollection.IsGroupByRows; }
		}

		internal bool IsUnModifiedAddRowFromTemplate
		{
			get { return this.IsAddRowFromTemplate; }
		}

		internal bool IsUnmodifiedTemplateAddRow
		{
			get { return this.IsTemplateAddRow; }
		}

		internal string GetCellText(UltraGridColumn column)
		{
			return column.GetCellText(this);
		}

		/// <summary>The rows beside this one in its collection, special rows before and after the data rows when asked for.</summary>
		private UltraGridRow[] GetSiblings(IncludeRowTypes includeRowTypes)
		{
			if (null == this.parentCollection)
				return new UltraGridRow[] { this };

			return this.parentCollection.GetRows(includeRowTypes);
		}

		/// <summary>The next (or previous) sibling that is not hidden; with spanBands, the search goes on into the parent's other child bands.</summary>
		internal UltraGridRow GetVisibleSiblingRow(bool next, bool spanBands, IncludeRowTypes includeRowTypes)
		{
			UltraGridRow[] siblings = this.GetSiblings(includeRowTypes);
			int step = next ? 1 : -1;

			for (int i = Array.IndexOf(siblings, this) + step; i >= 0 && i < siblings.Length; i += step)
			{
				if (!siblings[i].HiddenResolved)
					return siblings[i];
			}

			return spanBands ? this.GetRowInSiblingBand(next, includeRowTypes) : null;
		}

		/// <summary>The first visible row of the next child band of the parent row that has one (the last of the previous one when going back).</summary>
		private UltraGridRow GetRowInSiblingBand(bool next, IncludeRowTypes includeRowTypes)
		{
			UltraGridChildBand childBand = this.ParentChildBand;

			if (null == childBand)
				return null;

			ChildBandsCollection childBands = this.ParentRow.ChildBands;

			for (int i = childBands.IndexOf(childBand) + (next ? 1 : -1); i >= 0 && i < childBands.Count; i += next ? 1 : -1)
			{
				RowsCollection rows = childBands[i].Rows;
				UltraGridRow row = next ? rows.GetFirstVisibleRow(includeRowTypes) : rows.GetLastVisibleRow(includeRowTypes);

				if (null != row)
					return row;
			}

			return null;
		}

		internal bool HasPrevSibling(bool spanBands, bool excludeHidden, IncludeRowTypes includeRowTypes)
		{
			return null != this.GetVisibleSiblingRow(false, spanBands, includeRowTypes);
		}

		internal bool HasNextSibling(bool spanBands, bool excludeHidden, IncludeRowTypes includeRowTypes)
		{
			return null != this.GetVisibleSiblingRow(true, spanBands, includeRowTypes);
		}

		/// <summary>True when an earlier child band of the parent row shows a row.</summary>
		internal bool HasSiblingInPrevSiblingBand(bool excludeHidden, bool includeSpecialRows)
		{
			return null != this.GetRowInSiblingBand(false, includeSpecialRows ? IncludeRowTypes.SpecialRows : IncludeRowTypes.DataRowsOnly);
		}

		/// <summary>True when a later child band of the parent row shows a row.</summary>
		internal bool HasSiblingInNextSiblingBand(bool excludeHidden, bool includeSpecialRows)
		{
			return null != this.GetRowInSiblingBand(true, includeSpecialRows ? IncludeRowTypes.SpecialRows : IncludeRowTypes.DataRowsOnly);
		}

		/// <summary>The row shown just above this one: the previous sibling's last shown descendant, the sibling itself, or the parent row.</summary>
		internal UltraGridRow GetPrevVisibleRow()
		{
			UltraGridRow prev = this.GetVisibleSiblingRow(false, true, IncludeRowTypes.DataRowsOnly);

			if (null == prev)
				return this.ParentRow;

			while (prev.Expanded && prev.HasChildBandsAllocated)
			{
				UltraGridRow last = prev.ChildBands.GetLastVisibleRow();

				if (null == last)
					break;

				prev = last;
			}

			return prev;
		}

		/// <summary>The row's position among the rows the grid scrolls through, or -1 when it isn't one of them.</summary>
		internal int VisibleIndex
		{
			get
			{
				UltraGridBase grid = this.Layout.Grid;
				return null == grid ? -1 : grid.ActiveRowScrollRegion.GetScrollableRows().IndexOf(this);
			}
		}

		/// <summary>The row's element leaves out the spacing before and after the row.</summary>
		internal void AdjustUIElementRect(ref System.Drawing.Rectangle rect)
		{
			int before = this.RowSpacingBeforeResolvedBase;
			rect.Y += before;
			rect.Height -= before + this.RowSpacingAfterResolvedBase;

			// A summary footer has no expansion indicator: it starts after the pre-row area.
			if (this.IsSummaryRow)
			{
				rect.X += this.band.PreRowAreaExtent;
				rect.Width -= this.band.PreRowAreaExtent;
			}
		}

		/// <summary>Forgets the clip rectangles kept for the row's old elements that were not reused.</summary>
		internal void AfterElementAdded(UIElement element, UIElementsCollection oldElements, ref System.Drawing.Rectangle rcElement)
		{
			if (null == this.elementClipRects || null == oldElements)
				return;

			foreach (object old in oldElements)
			{
				if (null != old)
					this.elementClipRects.Remove(old);
			}
		}

		private System.Drawing.Rectangle[] GetElementClipRects(UIElement element, bool create)
		{
			if (null == this.elementClipRects)
			{
				if (!create)
					return null;

				this.elementClipRects = new Hashtable();
			}

			System.Drawing.Rectangle[] rects = (System.Drawing.Rectangle[])this.elementClipRects[element];

			if (null == rects && create)
				this.elementClipRects[element] = rects = new System.Drawing.Rectangle[2];

			return rects;
		}

		/// <summary>The part of the element visible when it was last placed.</summary>
		internal System.Drawing.Rectangle GetElementLastClipRect(UIElement element)
		{
			System.Drawing.Rectangle[] rects = this.GetElementClipRects(element, false);
			return null == rects ? System.Drawing.Rectangle.Empty : rects[0];
		}

		internal void SetElementLastClipRect(UIElement element, System.Drawing.Rectangle rect)
		{
			this.GetElementClipRects(element, true)[0] = rect;
		}

		/// <summary>The part of the element it draws in when cut off partway, else empty.</summary>
		internal System.Drawing.Rectangle GetElementClipSelfRect(UIElement element)
		{
			System.Drawing.Rectangle[] rects = this.GetElementClipRects(element, false);
			return null == rects ? System.Drawing.Rectangle.Empty : rects[1];
		}

		internal void SetElementClipSelfRect(UIElement element, System.Drawing.Rectangle rect)
		{
			this.GetElementClipRects(element, true)[1] = rect;
		}

		#endregion // Rows area
	}
}
