using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Helpers shared by the controls.
	/// </summary>
	internal static class Utilities
	{
		internal static string GetString(string key, object[] args)
		{
			return SR.GetString(key, args);
		}
	}
}
