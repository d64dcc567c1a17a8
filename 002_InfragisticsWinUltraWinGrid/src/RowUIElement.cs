using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The element of a data row.</summary>
	public class RowUIElement : RowUIElementBase
	{
		internal RowUIElement( UIElement parent ) : base( parent )
		{
		}

		protected override RowCellAreaUIElementBase CreateRowCellAreaUIElement( UIElementsCollection oldElems )
		{
			UIElement element = UIElement.ExtractExistingElement( (ArrayList)oldElems, typeof( RowCellAreaUIElement ), true );
			return null == element ? new RowCellAreaUIElement( this ) : (RowCellAreaUIElementBase)element;
		}

		protected override RowSelectorUIElementBase CreateRowSelectorUIElement( UIElementsCollection oldElems )
		{
			UIElement element = UIElement.ExtractExistingElement( (ArrayList)oldElems, typeof( RowSelectorUIElement ), true );
			return null == element ? new RowSelectorUIElement( this ) : (RowSelectorUIElementBase)element;
		}

		protected override PreRowAreaUIElement CreatePreRowAreaUIElement( UIElementsCollection oldElems )
		{
			UIElement element = UIElement.ExtractExistingElement( (ArrayList)oldElems, typeof( PreRowAreaUIElement ), true );
			return null == element ? new PreRowAreaUIElement( this ) : (PreRowAreaUIElement)element;
		}
	}
}
