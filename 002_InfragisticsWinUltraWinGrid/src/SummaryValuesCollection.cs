using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The summary values of a rows collection (declaration; summaries are not written yet, so it holds none).</summary>
	public class SummaryValuesCollection : IEnumerable
	{
		private readonly ArrayList list = new ArrayList();

		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>The index-th summary value of the column shown in the areas, or null.</summary>
		internal SummaryValue GetSummaryValueFromPosition(SummaryPosition position, UltraGridColumn column, int index, SummaryDisplayAreas areas)
		{
			return index < this.list.Count ? (SummaryValue)this.list[index] : null;
		}

		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
