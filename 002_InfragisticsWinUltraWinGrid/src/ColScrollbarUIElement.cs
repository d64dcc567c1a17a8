namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The scrollbar of a column scroll region in the data area; the data area does not show one yet.</summary>
	public class ColScrollbarUIElement : UIElement
	{
		public ColScrollbarUIElement( UIElement parent ) : base( parent )
		{
		}
	}
}
