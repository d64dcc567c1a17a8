namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The cell an empty row shows before its cells when its style prefixes it with one.</summary>
	public class EmptyRowCellUIElement : CellUIElementBase
	{
		public EmptyRowCellUIElement( UIElement parent ) : base( parent )
		{
		}
	}
}
