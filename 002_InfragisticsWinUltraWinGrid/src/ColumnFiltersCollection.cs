using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The column filters of a band; a column's filter is made when first asked for.</summary>
	public class ColumnFiltersCollection : IEnumerable
	{
		private readonly UltraGridBand band;
		private readonly Hashtable filters = new Hashtable();

		internal ColumnFiltersCollection(UltraGridBand band)
		{
			this.band = band;
		}

		public ColumnFilter this[UltraGridColumn column]
		{
			get
			{
				ColumnFilter filter = (ColumnFilter)this.filters[column];
				if (null == filter)
					this.filters[column] = filter = new ColumnFilter(column);

				return filter;
			}
		}

		public ColumnFilter this[string key]
		{
			get { return this[this.band.Columns[key]]; }
		}

		/// <summary>True if the row meets every column's filter.</summary>
		internal bool MeetsCriteria(UltraGridRow row)
		{
			foreach (ColumnFilter filter in this.filters.Values)
			{
				if (!filter.MeetsCriteria(row))
					return false;
			}

			return true;
		}

		public IEnumerator GetEnumerator()
		{
			return this.filters.Values.GetEnumerator();
		}
	}
}
