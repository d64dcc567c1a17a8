namespace Infragistics.UltraChart.Shared
{
	/// <summary>
	/// Version constants for the design-time type names in [Editor] attributes.
	/// </summary>
	public static class AssemblyVersion
	{
		public const string Current = "17.1";
		public const string Full = "17.1.20171.2108";
		public const string InfragisticsPublicKey = "7dd5c3163f2cd0cb";
	}
}
