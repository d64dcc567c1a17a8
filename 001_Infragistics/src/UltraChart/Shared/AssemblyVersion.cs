namespace Infragistics.UltraChart.Shared
{
	/// <summary>
	/// Version constants for the design-time type names in [Editor] attributes.
	/// </summary>
	public static class AssemblyVersion
	{
		public const string Current = Infragistics.Win.UltraWinChart.WinChartHelper.Shared.AssemblyVersion.MajorMinor;
		public const string Full = Infragistics.Win.UltraWinChart.WinChartHelper.Shared.AssemblyVersion.Version;
		public const string InfragisticsPublicKey = "7dd5c3163f2cd0cb";
	}
}
