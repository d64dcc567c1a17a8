/*
 * Holds a column filter's conditions for indexing and enumeration; Add and Clear leave the list
 * alone and instead hand the owning filter's Change a new list, the current conditions plus one or
 * none, with the filter's current logical operator, so any change to the conditions takes that
 * route.
 */
using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The conditions of a column filter.</summary>
	public class FilterConditionsCollection : IEnumerable
	{
		private readonly ColumnFilter columnFilter;
		internal readonly ArrayList list = new ArrayList();

		internal FilterConditionsCollection(ColumnFilter columnFilter)
		{
			this.columnFilter = columnFilter;
		}

		public UltraGridColumn Column
		{
			get { return this.columnFilter.Column; }
		}

		public int Count
		{
			get { return this.list.Count; }
		}

		public FilterCondition this[int index]
		{
			get { return (FilterCondition)this.list[index]; }
		}

		/// <summary>Adds a condition on the column; the rows are filtered again.</summary>
		public FilterCondition Add(FilterComparisionOperator comparisionOperator, object compareValue)
		{
			return this.Add(new FilterCondition(this, comparisionOperator, compareValue));
		}

		public FilterCondition Add(FilterCondition condition)
		{
			// Binds the condition to this collection before Change receives it.
			condition.Initialize(this);
			this.columnFilter.Change(this.columnFilter.LogicalOperator, new ArrayList(this.list) { condition });
			return condition;
		}

		public void Clear()
		{
			this.columnFilter.Change(this.columnFilter.LogicalOperator, new ArrayList());
		}

		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
