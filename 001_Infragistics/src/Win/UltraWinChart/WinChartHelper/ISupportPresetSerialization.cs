namespace Infragistics.Win.UltraWinChart.WinChartHelper
{
	/// <summary>
	/// A component whose presets are filtered by an XmlDocument of Exclusions, BehaviorProperties and AppearanceProperties lists.
	/// </summary>
	public interface ISupportPresetSerialization
	{
		object FilterDocument { get; }
	}
}
