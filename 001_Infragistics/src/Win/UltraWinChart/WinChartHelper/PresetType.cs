namespace Infragistics.Win.UltraWinChart.WinChartHelper
{
	/// <summary>
	/// Which properties a preset holds: all, the appearance ones or the behaviour ones.
	/// </summary>
	public enum PresetType
	{
		All,
		Appearance,
		Behavior
	}
}
