namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The element of a data row's cell.</summary>
	public class CellUIElement : CellUIElementBase
	{
		public CellUIElement( UIElement parent ) : base( parent )
		{
		}
	}
}
