namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Helpers shared by the grid's objects.</summary>
	internal static class GridUtils
	{
		/// <summary>True for a null or empty string.</summary>
		internal static bool IsEmpty( string value )
		{
			return null == value || 0 == value.Length;
		}
	}
}
