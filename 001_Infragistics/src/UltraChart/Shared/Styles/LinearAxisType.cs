namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// What a linear axis measures.
	/// </summary>
	public enum LinearAxisType
	{
		NumericData
	}
}
