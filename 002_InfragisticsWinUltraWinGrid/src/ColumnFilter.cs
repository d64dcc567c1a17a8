namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The filter conditions on one column, joined by the logical operator.</summary>
	public class ColumnFilter : Infragistics.Shared.SubObjectBase
	{
		private readonly UltraGridColumn column;
		private readonly FilterConditionsCollection filterConditions;
		private FilterLogicalOperator logicalOperator = FilterLogicalOperator.And;

		internal ColumnFilter(UltraGridColumn column)
		{
			this.column = column;
			this.filterConditions = new FilterConditionsCollection(this);
		}

		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		public FilterConditionsCollection FilterConditions
		{
			get { return this.filterConditions; }
		}

		public FilterLogicalOperator LogicalOperator
		{
			get { return this.logicalOperator; }
			set
			{
				if (value != this.logicalOperator && this.OnChanging())
				{
					this.logicalOperator = value;
					this.OnChanged();
				}
			}
		}

		/// <summary>True if the row meets the conditions (And: all of them, Or: one of them), or there are none.</summary>
		public bool MeetsCriteria(UltraGridRow row)
		{
			if (0 == this.filterConditions.Count)
				return true;

			bool or = FilterLogicalOperator.Or == this.logicalOperator;
			foreach (FilterCondition condition in this.filterConditions)
			{
				if (condition.MeetsCriteria(row) == or)
					return or;
			}

			return !or;
		}

		/// <summary>Makes a condition of the operator and value the filter's only one; a null or empty value clears the filter.</summary>
		internal void SetCondition(FilterComparisionOperator comparisionOperator, object value)
		{
			this.filterConditions.Clear();

			if (!string.IsNullOrEmpty(System.Convert.ToString(value)))
				this.filterConditions.Add(comparisionOperator, value);
		}

		/// <summary>Raises BeforeRowFilterChanged; false when a handler cancels the change.</summary>
		internal bool OnChanging()
		{
			UltraGridBase grid = this.column.Layout.Grid;
			if (null == grid)
				return true;

			BeforeRowFilterChangedEventArgs e = new BeforeRowFilterChangedEventArgs(this);
			grid.FireEvent(GridEventIds.BeforeRowFilterChanged, e);
			return !e.Cancel;
		}

		/// <summary>Filters the rows again and raises AfterRowFilterChanged.</summary>
		internal void OnChanged()
		{
			UltraGridLayout layout = this.column.Layout;
			layout.BumpRowFiltersVersion();
			layout.RowScrollRegions.DirtyAllVisibleRows();
			layout.DirtyGridElement(true);
			if (null != layout.Grid)
			{
				layout.Grid.FireEvent(GridEventIds.AfterRowFilterChanged, new AfterRowFilterChangedEventArgs(this.column, this));
			}
		}
	}
}
