using System.ComponentModel;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Settings of the spline chart: a line chart whose segments bend by SplineTension.
	/// </summary>
	public class SplineChartAppearance : LineChartAppearance
	{
		private float splineTension = 0.5f;

		public SplineChartAppearance(IChartComponent component) : base(component)
		{
		}

		[DefaultValue(0.5f), NotifyParentProperty(true)]
		public float SplineTension
		{
			get { return this.splineTension; }
			set
			{
				this.ValidatePropertyDouble("SplineTension", value, 0, 1);
				this.splineTension = value;
				this.UpdateAll(false, true);
			}
		}

		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize() || this.splineTension != 0.5f;
		}
	}
}
