namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The image in a row selector that offers the row's edit template.</summary>
	public class RowSelectorEditTemplateUIElement : UIElement
	{
		public RowSelectorEditTemplateUIElement( UIElement parent ) : base( parent )
		{
		}
	}
}
