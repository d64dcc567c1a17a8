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

			// Formulas that named the summary before it was added find it now.
			UltraGridBase grid = this.band.Layout.Grid;
			if (null != grid && null != grid.CalcManager)
				grid.CalcManager.AddReference(grid.CalcReference);

			return summary;
		}

		public void Remove(SummarySettings summary)
		{
			this.list.Remove(summary);
			this.Changed();
		}

		/// <summary>True when a summary of the footer shows under a column.</summary>
		internal bool HasFixedSummaries(SummaryDisplayAreaContext context)
		{
			return this.HasSummaries(context, true);
		}

		/// <summary>True when a summary of the footer shows left, centre or right.</summary>
		internal bool HasFreeFormSummaries(SummaryDisplayAreaContext context)
		{
			return this.HasSummaries(context, false);
		}

		private bool HasSummaries(SummaryDisplayAreaContext context, bool fixedArea)
		{
			foreach (SummarySettings summary in this.list)
			{
				if (context.Contains(summary) && fixedArea == (SummaryPosition.UseSummaryPositionColumn == summary.SummaryPosition))
					return true;
			}

			return false;
		}

		/// <summary>The rows area takes in the footers again.</summary>
		private void Changed()
		{
			this.band.Layout.BumpScrollableRowCountVersion();
		}

		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
