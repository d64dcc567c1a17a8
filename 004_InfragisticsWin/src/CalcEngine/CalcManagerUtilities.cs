using System.Collections;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Helpers for the calc engine's collections.
	/// </summary>
	internal static class CalcManagerUtilities
	{
		internal static bool IsSynchronized(ICollection collection)
		{
			return collection.IsSynchronized;
		}

		internal static object SyncRoot(ICollection collection)
		{
			return collection.SyncRoot;
		}
	}
}
