namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// The kind of values an axis shows.
	/// </summary>
	public enum AxisDataType
	{
		Numeric,
		String,
		Time
	}
}
