using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The summary values of a rows collection, one for each summary of its band.</summary>
	public class SummaryValuesCollection : IEnumerable
	{
		private readonly RowsCollection rows;
		private readonly Hashtable values = new Hashtable();

		internal SummaryValuesCollection(RowsCollection rows)
		{
			this.rows = rows;
		}

		public int Count
		{
			get { return this.rows.Band.Summaries.Count; }
		}

		public SummaryValue this[int index]
		{
			get { return this.GetValue(this.rows.Band.Summaries[index]); }
		}

		public SummaryValue this[string key]
		{
			get
			{
				foreach (SummaryValue value in this)
				{
					if (value.Key == key)
						return value;
				}

				return null;
			}
		}

		private SummaryValue GetValue(SummarySettings summary)
		{
			SummaryValue value = (SummaryValue)this.values[summary];
			if (null == value)
				this.values[summary] = value = new SummaryValue(this.rows, summary);

			return value;
		}

		/// <summary>The index-th summary value shown at the position (under the column for UseSummaryPositionColumn) in one of the areas, or null.</summary>
		internal SummaryValue GetSummaryValueFromPosition(SummaryPosition position, UltraGridColumn column, int index, SummaryDisplayAreas areas)
		{
			foreach (SummaryValue value in this)
			{
				SummarySettings summary = value.SummarySettings;
				if (position == summary.SummaryPosition && 0 != (areas & summary.SummaryDisplayArea)
					&& (SummaryPosition.UseSummaryPositionColumn != position || column == summary.SummaryPositionColumnResolved)
					&& 0 == index--)
					return value;
			}

			return null;
		}

		/// <summary>The summaries' values now, for FireValuesChanged to compare with after a change.</summary>
		internal object[] GetValues()
		{
			ArrayList list = new ArrayList();
			foreach (SummaryValue value in this)
				list.Add(value.Value);

			return list.ToArray();
		}

		/// <summary>Raises SummaryValueChanged for each summary whose value is no longer the one GetValues gave.</summary>
		internal void FireValuesChanged(object[] oldValues)
		{
			UltraGridBase grid = this.rows.Layout.Grid;
			int i = 0;

			if (null == grid)
				return;

			foreach (SummaryValue value in this)
			{
				if (i < oldValues.Length && !object.Equals(oldValues[i++], value.Value))
					grid.FireEvent(GridEventIds.SummaryValueChanged, new SummaryValueChangedEventArgs(value));
			}
		}

		public IEnumerator GetEnumerator()
		{
			ArrayList list = new ArrayList();
			foreach (SummarySettings summary in this.rows.Band.Summaries)
				list.Add(this.GetValue(summary));

			return list.GetEnumerator();
		}
	}
}
