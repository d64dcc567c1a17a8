namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Looks strings up by key. The string table is not shipped, so each string is its key followed by its arguments.
	/// </summary>
	internal static class SR
	{
		public static string GetString(string key, params object[] args)
		{
			if (args == null || args.Length == 0)
				return key;

			return key + " " + string.Join(" ", args);
		}
	}
}
