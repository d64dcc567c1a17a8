using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// The component that appearances and layers belong to: it redraws when they change and hands out the chart-wide appearances.
	/// </summary>
	public interface IChartComponent
	{
		void Invalidate(CacheLevel level);

		ChartAppearance GetChartAppearance(ChartAppearanceTypes type);

		RenderingType RenderingType { get; }
	}
}
