using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The rows of one band under one parent row (or the top rows): one row per item of the list, kept in step with it.</summary>
	public class RowsCollection : IEnumerable
	{
		#region Member Variables

		private readonly UltraGridBand band;
		private readonly UltraGridRow parentRow;
		private IList list;
		private List<UltraGridRow> rows;
		private List<UltraGridRow> groupByRows;

		#endregion // Member Variables

		private System.Windows.Forms.AccessibleObject rowsAccessibleObject;

		internal RowsCollection(UltraGridBand band, UltraGridRow parentRow, IList list)
		{
			this.band = band;
			this.parentRow = parentRow;
			this.list = list;

			IBindingList bindingList = list as IBindingList;

			// A group's rows share the list of the rows they are grouped from, which follow it.
			if (null != bindingList && !(parentRow is UltraGridGroupByRow))
				bindingList.ListChanged += this.OnListChanged;
		}

		#region Properties

		public UltraGridBand Band
		{
			get { return this.band; }
		}

		public UltraGridRow ParentRow
		{
			get { return this.parentRow; }
		}

		/// <summary>The data list the rows show.</summary>
		internal IList List
		{
			get { return this.list; }
		}

		internal UltraGridLayout Layout
		{
			get { return this.band.Layout; }
		}

		/// <summary>The first card the rows' card area shows, where its card scroll bar stands.</summary>
		internal int FirstCardIndex { get; set; }

		/// <summary>The rows shown: the group-by rows where the band's rows are grouped, else the data rows.</summary>
		private List<UltraGridRow> Rows
		{
			get { return this.groupByRows ?? this.DataRows; }
		}

		/// <summary>The data rows in sorted order, under the group-by rows or not: what summaries, filters and formulas read.</summary>
		internal List<UltraGridRow> DataRows
		{
			get
			{
				if (null == this.rows)
					this.SyncRows();

				return this.rows;
			}
		}

		public int Count
		{
			get { return this.Rows.Count; }
		}

		public UltraGridRow this[int index]
		{
			get { return this.Rows[index]; }
		}

		private SummaryValuesCollection summaryValues;
		private UltraGridSummaryRow summaryRow;
		private UltraGridTemplateAddRow templateAddRow;
		private UltraGridFilterRow filterRow;
		private readonly Dictionary<SummaryDisplayAreas, UltraGridSummaryRow> summaryRows = new Dictionary<SummaryDisplayAreas, UltraGridSummaryRow>();

		public SummaryValuesCollection SummaryValues
		{
			get
			{
				if (null == this.summaryValues)
					this.summaryValues = new SummaryValuesCollection(this);

				return this.summaryValues;
			}
		}

		/// <summary>The filter row shown under the band's headers where its override's FilterUIType is FilterRow (above group-by rows, not in each group), else null.</summary>
		public UltraGridRow FilterRow
		{
			get { return this.IsFilterRowVisibleHelper ? this.filterRow ?? (this.filterRow = new UltraGridFilterRow(this)) : null; }
		}

		internal bool IsFilterRowVisibleHelper
		{
			get { return FilterUIType.FilterRow == this.band.Override.FilterUITypeResolved(this.band) && !(this.parentRow is UltraGridGroupByRow); }
		}

		/// <summary>Walks these rows and, for the band's rows under them, their descendants: each rows collection of the band goes to the rows callback, each row to the row callback.</summary>
		internal bool InternalTraverseRowsHelper(UltraGridBand traverseBand, IRowCallback rowCallback, IRowsCollectionCallback rowsCallback, bool recursive, bool includeSpecialRows)
		{
			if (this.band == traverseBand)
			{
				if (null != rowsCallback && !rowsCallback.ProcessRowsCollection(this))
					return false;

				if (null != rowCallback)
				{
					foreach (UltraGridRow row in this.DataRows)
					{
						if (!rowCallback.ProcessRow(row))
							return false;
					}
				}

				if (includeSpecialRows && null != rowCallback && this.band.Summaries.Count > 0)
				{
					if (!rowCallback.ProcessRow(this.SummaryRow))
						return false;
				}

				return true;
			}

			if (!recursive)
				return true;

			foreach (UltraGridRow row in this.DataRows)
			{
				foreach (UltraGridChildBand childBand in row.ChildBands)
				{
					if (!childBand.Rows.InternalTraverseRowsHelper(traverseBand, rowCallback, rowsCallback, recursive, includeSpecialRows))
						return false;
				}
			}

			return true;
		}

		/// <summary>The rows' accessible object, made on first use.</summary>
		internal System.Windows.Forms.AccessibleObject RowsAccessibleObject
		{
			get
			{
				if (null == this.rowsAccessibleObject)
					this.rowsAccessibleObject = new RowsCollectionAccessibleObject(this);

				return this.rowsAccessibleObject;
			}
		}

		/// <summary>True when the list takes new items through AddNew.</summary>
		internal bool CanAddNew
		{
			get
			{
				IBindingList bindingList = this.list as IBindingList;
				return null != bindingList && bindingList.AllowNew;
			}
		}

		/// <summary>Where the template add-row shows: as the band's override says, hidden where the list can't add.</summary>
		internal TemplateAddRowLocation TemplateRowLocationDefault
		{
			get { return this.CanAddNew ? this.band.Override.TemplateAddRowLocationResolved(this.band) : TemplateAddRowLocation.Hidden; }
		}

		/// <summary>The template add-row, made on first use.</summary>
		internal UltraGridRow TemplateAddRow
		{
			get { return this.templateAddRow ?? (this.templateAddRow = new UltraGridTemplateAddRow(this)); }
		}

		/// <summary>The special row that stands for the rows' summaries, made on first use.</summary>
		internal UltraGridSummaryRow SummaryRow
		{
			get { return this.summaryRow ?? (this.summaryRow = new UltraGridSummaryRow(this)); }
		}

		private UltraGridPlaceholderRow placeholderRow;

		/// <summary>The row that holds the place of these rows, under their headers, while their child band is collapsed or has no rows.</summary>
		internal UltraGridPlaceholderRow PlaceholderRow
		{
			get { return this.placeholderRow ?? (this.placeholderRow = new UltraGridPlaceholderRow(this)); }
		}

		/// <summary>True when the band has summaries, so these rows have summary values to show.</summary>
		internal bool HasSummaryValues
		{
			get { return this.band.HasSummaries; }
		}

		/// <summary>True when the rows are group-by rows.</summary>
		internal bool IsGroupByRows
		{
			get { return this.Count > 0 && this[0].IsGroupByRow; }
		}

		/// <summary>True for the grid's top rows.</summary>
		internal bool IsTopLevel
		{
			get { return null == this.parentRow; }
		}

		/// <summary>The child band island these rows are, or null for the top rows.</summary>
		internal UltraGridChildBand ParentChildBand
		{
			get { return null == this.parentRow ? null : this.parentRow.ChildBands[this.band]; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>The special rows shown above the data rows: the filter row, the summary rows of the top footers, then a template add-row on top.</summary>
		internal UltraGridRow[] GetTopSpecialRows()
		{
			return new[] { this.FilterRow }.Where(row => null != row).Concat(this.GetSummaryRows(SummaryDisplayAreas.TopFixed, SummaryDisplayAreas.Top))
				.Concat(this.GetTemplateAddRows(TemplateAddRowLocation.Top)).ToArray();
		}

		/// <summary>The special rows shown below the data rows: a template add-row at the bottom, then the summary rows of the bottom footers.</summary>
		internal UltraGridRow[] GetBottomSpecialRows()
		{
			return this.GetTemplateAddRows(TemplateAddRowLocation.Bottom).Concat(this.GetSummaryRows(SummaryDisplayAreas.Bottom, SummaryDisplayAreas.BottomFixed)).ToArray();
		}

		/// <summary>The template add-row where it shows at the location, else none.</summary>
		private UltraGridRow[] GetTemplateAddRows(TemplateAddRowLocation location)
		{
			return location == this.TemplateRowLocationDefault && !(this.parentRow is UltraGridGroupByRow) ? new[] { this.TemplateAddRow } : new UltraGridRow[0];
		}

		/// <summary>Adds an item through the list's AddNew, after BeforeRowInsert (which may cancel), and activates its row, shown; null when none is added.</summary>
		internal UltraGridRow AddNew()
		{
			UltraGridBase grid = this.Layout.Grid;
			BeforeRowInsertEventArgs e = new BeforeRowInsertEventArgs(this.band, this.parentRow);

			if (!this.CanAddNew)
				return null;

			// A row added before is committed first; while its list refuses it, no other is added.
			if (null != grid && null != grid.ActiveRow && grid.ActiveRow.IsAddRow && !grid.ActiveRow.Update())
				return null;

			if (null != grid)
				grid.FireEvent(GridEventIds.BeforeRowInsert, e);

			if (e.Cancel)
				return null;

			object listObject = ((IBindingList)this.list).AddNew();
			UltraGridRow row = this.DataRows.Find(r => r.ListObject == listObject);
			row.isAddRow = true;

			// The row's parent rows, and the group-by rows it falls under, expand to show it.
			for (UltraGridRow parent = row.ParentRow; null != parent; parent = parent.ParentRow)
				parent.Expanded = true;

			row.Activate();
			this.Layout.ActiveRowScrollRegion.ScrollRowIntoView(row);
			return row;
		}

		/// <summary>The summary rows of the footers some summary shows in: on the top rows a footer per area, elsewhere one for both (fixed footers scroll there).</summary>
		private UltraGridRow[] GetSummaryRows(SummaryDisplayAreas first, SummaryDisplayAreas second)
		{
			List<UltraGridRow> rows = new List<UltraGridRow>();

			if (!this.HasSummaryValues || this.parentRow is UltraGridGroupByRow)
				return rows.ToArray();

			foreach (SummaryDisplayAreas areas in this.IsTopLevel ? new[] { first, second } : new[] { first | second })
			{
				UltraGridSummaryRow row = SummaryDisplayAreas.Bottom == areas ? this.SummaryRow : null;

				if (null == row && !this.summaryRows.TryGetValue(areas, out row))
					this.summaryRows[areas] = row = new UltraGridSummaryRow(this, new SummaryDisplayAreaContext(areas));

				if (row.BaseHeight > 0)
					rows.Add(row);
			}

			return rows.ToArray();
		}

		/// <summary>The rows in the order shown, with the special rows before and after the data rows when asked for.</summary>
		internal UltraGridRow[] GetRows(IncludeRowTypes includeRowTypes)
		{
			if (0 == (includeRowTypes & IncludeRowTypes.SpecialRows))
				return this.Rows.ToArray();

			return this.GetTopSpecialRows().Concat(this.Rows).Concat(this.GetBottomSpecialRows()).ToArray();
		}

		internal UltraGridRow GetFirstVisibleRow(IncludeRowTypes includeRowTypes = IncludeRowTypes.SpecialRows)
		{
			return this.GetRows(includeRowTypes).FirstOrDefault(row => !row.HiddenResolved);
		}

		internal UltraGridRow GetLastVisibleRow(IncludeRowTypes includeRowTypes = IncludeRowTypes.SpecialRows)
		{
			return this.GetRows(includeRowTypes).LastOrDefault(row => !row.HiddenResolved);
		}

		/// <summary>How many of the rows are not hidden.</summary>
		internal int GetVisibleRowCount(bool includeSpecialRows)
		{
			return this.GetRows(includeSpecialRows ? IncludeRowTypes.SpecialRows : IncludeRowTypes.DataRowsOnly).Count(row => !row.HiddenResolved);
		}

		public IEnumerator GetEnumerator()
		{
			return this.Rows.GetEnumerator();
		}

		public bool Contains(UltraGridRow row)
		{
			return this.Rows.Contains(row);
		}

		public int IndexOf(UltraGridRow row)
		{
			return this.Rows.IndexOf(row);
		}

		/// <summary>Makes the rows match the list: rows of items still there are kept, new items get rows, rows of removed items go.</summary>
		private void SyncRows()
		{
			List<UltraGridRow> oldRows = this.rows;
			List<UltraGridRow> newRows = new List<UltraGridRow>();
			List<UltraGridRow> madeRows = new List<UltraGridRow>();
			int count = null == this.list ? 0 : this.list.Count;

			for (int i = 0; i < count; i++)
			{
				object listObject = this.list[i];
				UltraGridRow row = null;

				if (null != oldRows)
				{
					int index = oldRows.FindIndex(r => r.ListObject == listObject);

					if (index >= 0)
					{
						row = oldRows[index];
						oldRows.RemoveAt(index);
					}
				}

				if (null == row)
					madeRows.Add(row = new UltraGridRow(this.band, this, listObject));

				newRows.Add(row);
			}

			if (null != oldRows)
			{
				UltraGridBase grid = this.band.Layout.Grid;

				foreach (UltraGridRow removed in oldRows)
				{
					if (null != grid && grid.ActiveRow == removed)
						grid.ActiveRow = null;

					removed.LeaveSelection();
				}
			}

			this.rows = newRows;

			if (this.band.HasSortedColumns)
				this.Sort();

			foreach (UltraGridRow row in madeRows)
			{
				row.FireInitializeRow();

				if (null != oldRows)
					row.NotifyCalcManager(null, UltraWinCalcManager.ValueDirtiedAction.RowReferenceAdded);
			}

			if (null != oldRows)
			{
				foreach (UltraGridRow removed in oldRows)
					removed.NotifyCalcManager(null, UltraWinCalcManager.ValueDirtiedAction.RowReferenceRemoved);

				// The rows under the rows added or removed came or went with them.
				foreach (UltraGridBand child in this.Layout.Bands)
				{
					if (child.IsDescendantOfBand(this.band))
						child.NotifyCalcManager(UltraWinCalcManager.ValueDirtiedAction.RowsCollectionReferenceResynched);
				}

				// Rows only put in another order, as by the list's sort, are read again as after the band's sort.
				if (0 == madeRows.Count + oldRows.Count)
					this.band.NotifyCalcManager(UltraWinCalcManager.ValueDirtiedAction.RowsCollectionReferenceSorted);
			}
		}

		/// <summary>Takes the row's item out of the list; rows of a list that reports no changes are made to match at once.</summary>
		internal void DeleteRow(UltraGridRow row)
		{
			this.list.Remove(row.ListObject);

			if (!(this.list is IBindingList))
				this.OnListChanged(this.list, new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			this.Layout.BumpRowFiltersVersion();

			switch (e.ListChangedType)
			{
				case ListChangedType.ItemAdded:
				case ListChangedType.ItemDeleted:
				case ListChangedType.ItemMoved:
				case ListChangedType.Reset:
					if (null != this.rows)
						this.SyncRows();
					break;
				case ListChangedType.ItemChanged:
					if (this.band.HasSortedColumns && null != this.rows)
						this.Sort();

					UltraGridRow changed = null == this.rows ? null : this.rows.Find(row => row.ListObject == this.list[e.NewIndex]);

					if (null != changed)
						changed.NotifyCalcManager(null, UltraWinCalcManager.ValueDirtiedAction.ValueChanged);
					break;
			}

			this.band.Layout.DirtyGridElement(true);
		}

		/// <summary>Re-orders the rows by the band's sorted columns; rows that compare equal keep their list order.</summary>
		internal void Sort()
		{
			if (null == this.rows)
				return;

			RowsSortComparer comparer = new RowsSortComparer(this.band);

			// OrderBy is stable, so rows first put in list order stay so where the sorted columns don't tell them apart.
			this.rows = this.rows.OrderBy(row => row.ListIndex)
				.OrderBy(row => row, Comparer<UltraGridRow>.Create(comparer.Compare))
				.ToList();
			this.Group(0);
		}

		/// <summary>Where the view shows group-by rows, puts each run of rows with equal values of the band's group-by column at the level under a group-by row (the one made before for the value, if any), grouped again by the next level's; else the rows are the data rows' own.</summary>
		private void Group(int level)
		{
			SortedColumnsCollection sorted = this.band.SortedColumns;
			List<UltraGridRow> oldGroups = this.groupByRows ?? new List<UltraGridRow>();
			this.groupByRows = null;

			if (level >= sorted.GroupBySortColumnsCount || !this.Layout.ViewStyleImpl.SupportsGroupByRows)
			{
				foreach (UltraGridRow row in this.rows)
					row.parentCollection = this;

				return;
			}

			UltraGridColumn column = sorted[level];
			this.groupByRows = new List<UltraGridRow>();

			for (int start = 0, end; start < this.rows.Count; start = end)
			{
				object value = this.rows[start].GetCellValue(column);
				end = start + 1;

				while (end < this.rows.Count && 0 == RowsSortComparer.CompareValues(column, value, this.rows[end].GetCellValue(column)))
					end++;

				UltraGridGroupByRow group = (UltraGridGroupByRow)oldGroups.Find(old => ((UltraGridGroupByRow)old).Column == column && 0 == RowsSortComparer.CompareValues(column, ((UltraGridGroupByRow)old).Value, value))
					?? new UltraGridGroupByRow(this.band, this, column, value);
				group.Rows.rows = this.rows.GetRange(start, end - start);
				group.Rows.Group(level + 1);
				this.groupByRows.Add(group);
			}
		}

		/// <summary>Sorts the rows collections of the band, here or under these rows.</summary>
		internal void SortBand(UltraGridBand sortBand)
		{
			if (sortBand == this.band)
			{
				this.Sort();
				return;
			}

			if (null == this.rows)
				return;

			foreach (UltraGridRow row in this.rows)
			{
				if (!row.HasChildBandsAllocated)
					continue;

				foreach (UltraGridChildBand childBand in row.ChildBands)
				{
					if (childBand.HasRowsAllocated)
						childBand.Rows.SortBand(sortBand);
				}
			}
		}

		#endregion // Methods

		#region RowsSortComparer

		/// <summary>Compares rows by the cell values of their band's sorted columns (through a column's SortComparer where set), in each column's direction.</summary>
		public class RowsSortComparer : IComparer
		{
			private readonly UltraGridBand band;

			internal RowsSortComparer(UltraGridBand band)
			{
				this.band = band;
			}

			public int Compare(object x, object y)
			{
				UltraGridRow row1 = (UltraGridRow)x;
				UltraGridRow row2 = (UltraGridRow)y;

				foreach (UltraGridColumn column in this.band.SortedColumns)
				{
					int result = CompareValues(column, row1.GetCellValue(column), row2.GetCellValue(column));

					if (0 != result)
						return SortIndicator.Descending == column.SortIndicator ? -result : result;
				}

				return 0;
			}

			/// <summary>Compares two cell values of the column ascending, through its SortComparer where set.</summary>
			internal static int CompareValues(UltraGridColumn column, object value1, object value2)
			{
				return null == column.SortComparer ? DefaultCompare(value1, value2, false, false) : column.SortComparer.Compare(value1, value2);
			}

			/// <summary>Compares two cell values: nulls and DBNull first, then by IComparable (strings by culture, optionally ignoring case).</summary>
			public static int DefaultCompare(object value1, object value2, bool descending, bool caseInsensitive)
			{
				int result;
				bool null1 = null == value1 || value1 is DBNull;
				bool null2 = null == value2 || value2 is DBNull;

				if (null1 || null2)
					result = null1 == null2 ? 0 : (null1 ? -1 : 1);
				else if (value1 is string && value2 is string)
					result = string.Compare((string)value1, (string)value2, caseInsensitive);
				else if (value1 is IComparable && value1.GetType() == value2.GetType())
					result = ((IComparable)value1).CompareTo(value2);
				else if (value1 is IComparable && value1 is IConvertible && value2 is IConvertible)
				{
					try
					{
						result = ((IComparable)value1).CompareTo(Convert.ChangeType(value2, value1.GetType()));
					}
					catch (Exception)
					{
						result = string.Compare(value1.ToString(), value2.ToString(), caseInsensitive);
					}
				}
				else
					result = string.Compare(value1.ToString(), value2.ToString(), caseInsensitive);

				return descending ? -result : result;
			}
		}

		#endregion // RowsSortComparer
	}
}
