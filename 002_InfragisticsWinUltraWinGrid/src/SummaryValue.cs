using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The value of a summary over a rows collection (declaration; summaries are not written yet).</summary>
	public class SummaryValue : KeyedSubObjectBase
	{
		private readonly RowsCollection rows;

		internal SummaryValue(RowsCollection rows)
		{
			this.rows = rows;
		}

		/// <summary>The summary's text as shown.</summary>
		public string SummaryText
		{
			get { return string.Empty; }
		}

		public UltraGridBase Grid
		{
			get { return this.rows.Layout.Grid; }
		}

		internal UIElementBorderStyle BorderStyleResolved
		{
			get { return UIElementBorderStyle.Solid; }
		}

		internal void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
		}
	}
}
