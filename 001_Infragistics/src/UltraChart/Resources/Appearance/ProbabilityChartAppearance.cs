using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The ProbabilityAppearanceClass. Is just like the ScatterChartAppearance.
	/// </summary>
	public class ProbabilityChartAppearance : Infragistics.UltraChart.Resources.Appearance.ScatterChartAppearance
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public ProbabilityChartAppearance():base()
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="component">The IChartComponent interface to use for host services</param>

		public ProbabilityChartAppearance(IChartComponent component):base(component)
		{
		}
	}
}
