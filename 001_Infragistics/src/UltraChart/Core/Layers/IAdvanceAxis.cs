using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// What a data layer asks of an axis: its range and the pixel of a value.
	/// </summary>
	public interface IAdvanceAxis
	{
		/// <summary>The pixel of a value (a number, an item index or a time) between MapMinimum and MapMaximum.</summary>
		double Map(object value);

		double MapMinimum { get; set; }

		double MapMaximum { get; set; }

		object Minimum { get; set; }

		object Maximum { get; set; }

		AxisRangeType RangeType { get; }

		NumericAxisType RulerType { get; set; }

		/// <summary>True for a value inside the axis range.</summary>
		bool ItemVisible(object value);
	}
}
