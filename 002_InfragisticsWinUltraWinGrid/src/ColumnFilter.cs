using System.Collections;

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
				if (value != this.logicalOperator)
					this.Change(value, this.filterConditions.list);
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
			ArrayList conditions = new ArrayList();

			if (!string.IsNullOrEmpty(System.Convert.ToString(value)))
				conditions.Add(new FilterCondition(this.filterConditions, comparisionOperator, value));

			this.Change(this.logicalOperator, conditions);
		}

		/// <summary>Raises BeforeRowFilterChanged with a filter of the operator and conditions; unless a handler cancels, this filter takes them, the rows are filtered again and AfterRowFilterChanged is raised.</summary>
		internal void Change(FilterLogicalOperator logicalOperator, ICollection conditions)
		{
			UltraGridLayout layout = this.column.Layout;
			ColumnFilter newFilter = new ColumnFilter(this.column);
			newFilter.logicalOperator = logicalOperator;
			newFilter.filterConditions.list.AddRange(conditions);
			BeforeRowFilterChangedEventArgs e = new BeforeRowFilterChangedEventArgs(newFilter);

			if (null != layout.Grid)
				layout.Grid.FireEvent(GridEventIds.BeforeRowFilterChanged, e);

			if (e.Cancel)
				return;

			foreach (FilterCondition condition in newFilter.filterConditions)
			{
				if (!this.filterConditions.list.Contains(condition))
					condition.SubObjectPropChanged += (sender, args) => this.Refilter(layout);
			}

			this.logicalOperator = logicalOperator;
			this.filterConditions.list.Clear();
			this.filterConditions.list.AddRange(newFilter.filterConditions.list);
			this.Refilter(layout);
			layout.RowScrollRegions.DirtyAllVisibleRows();
			layout.DirtyGridElement(true);
			if (null != layout.Grid)
			{
				layout.Grid.FireEvent(GridEventIds.AfterRowFilterChanged, new AfterRowFilterChangedEventArgs(this.column, this));
			}
		}

		/// <summary>The rows are filtered again, and what reads the band's rows is recalculated.</summary>
		private void Refilter(UltraGridLayout layout)
		{
			layout.BumpRowFiltersVersion();
			this.column.Band.NotifyCalcManager(UltraWinCalcManager.ValueDirtiedAction.RowsCollectionVisibilityChanged);
		}
	}
}
