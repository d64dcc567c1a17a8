using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The cell area of a data row.</summary>
	public class RowCellAreaUIElement : RowCellAreaUIElementBase
	{
		public RowCellAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		protected override CellUIElementBase CreateCellUIElement( UIElementsCollection oldElems )
		{
			UIElement element = UIElement.ExtractExistingElement( (ArrayList)oldElems, typeof( CellUIElement ), true );
			return null == element ? new CellUIElement( this ) : (CellUIElementBase)element;
		}
	}
}
