using System;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// A chart collection: its items share its component, and it can be deep copied.
	/// </summary>
	public interface IChartCollection : IProvideChartComponent, ICloneable
	{
	}
}
