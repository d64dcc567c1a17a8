using System.Collections;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// A series of box-plot sets; no layer draws it, a label axis counts its sets.
	/// </summary>
	public class BoxSetSeries : SeriesBase
	{
		private readonly ArrayList boxSets = new ArrayList();

		public BoxSetSeries(IChartComponent chartComponent) : base(chartComponent)
		{
		}

		public ArrayList BoxSets
		{
			get { return this.boxSets; }
		}

		public override IProvideDataPoints ProvidePoints()
		{
			return null;
		}

		protected override ISeries OnClone()
		{
			BoxSetSeries clone = new BoxSetSeries(this.ChartComponent);
			clone.Key = this.Key;
			clone.Label = this.Label;
			clone.Visible = this.Visible;
			clone.boxSets.AddRange(this.boxSets);
			return clone;
		}
	}
}
