using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The summaries of a band; each rows collection of the band has a value for each.</summary>
	public class SummarySettingsCollection : IEnumerable
	{
		private readonly UltraGridBand band;
		private readonly ArrayList list = new ArrayList();

		internal SummarySettingsCollection(UltraGridBand band)
		{
			this.band = band;
		}

		public int Count
		{
			get { return this.list.Count; }
		}

		public SummarySettings this[int index]
		{
			get { return (SummarySettings)this.list[index]; }
		}

		/// <summary>Adds a summary of the column; its values show under the column.</summary>
		public SummarySettings Add(string key, SummaryType summaryType, UltraGridColumn sourceColumn)
		{
			SummarySettings summary = new SummarySettings(this.band, key, summaryType, sourceColumn);
			this.list.Add(summary);
			this.Changed();
			return summary;
		}

		public void Remove(SummarySettings summary)
		{
			this.list.Remove(summary);
			this.Changed();
		}

		private void Changed()
		{
			if (null != this.band.Layout.Grid)
				this.band.Layout.Grid.Invalidate();
		}

		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
