using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The cell area of a data row.</summary>
	public class RowCellAreaUIElement : RowCellAreaUIElementBase
	{
		public RowCellAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>The row's look, in which it draws the row's border around the cells, over the rows area's.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.Row.ResolveAppearance( ref appearance, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		protected override CellUIElementBase CreateCellUIElement( UIElementsCollection oldElems )
		{
			UIElement element = UIElement.ExtractExistingElement( oldElems, typeof( CellUIElement ), true );
			return null == element ? new CellUIElement( this ) : (CellUIElementBase)element;
		}
	}
}
