namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Helpers shared by the grid's objects.</summary>
	internal static class GridUtils
	{
		internal static UIElement ExtractExistingElement( System.Collections.ArrayList elements, System.Type type, bool remove )
		{
			return UIElement.ExtractExistingElement( elements, type, remove );
		}

		/// <summary>Throws when a required argument is null.</summary>
		internal static void ValidateNull( object value )
		{
			if ( null == value )
				throw new System.ArgumentNullException( );
		}

		/// <summary>True for a null or empty string.</summary>
		internal static bool IsEmpty( string value )
		{
			return null == value || 0 == value.Length;
		}

		/// <summary>True when the element's row is drawn hot-tracked; rows are not hot-tracked until an override's hot tracking comes in.</summary>
		internal static bool IsRowHotTracking( UIElement element )
		{
			return false;
		}
	}
}
