using System;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// What a primitive takes part in.
	/// </summary>
	[Flags]
	public enum PrimitiveCaps
	{
		None = 0,
		HitTest = 1,
		Skin = 2,
		Tooltip = 4,
		HasDataPoint = 8,
		HasSeries = 16
	}
}
