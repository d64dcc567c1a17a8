namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// Label stems for data that carries no labels of its own.
	/// </summary>
	public class DataConstString
	{
		public const string DemoRowLabel = "Row";
		public const string DemoColLabel = "Column";
	}
}
