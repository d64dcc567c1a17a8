namespace Infragistics.Win.UltraWinChart.WinChartHelper.Shared
{
	/// <summary>
	/// A component that holds a licence, which the About dialog shows.
	/// </summary>
	public interface IUltraLicensedComponent
	{
		UltraLicense License { get; }
	}
}
