namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The arrow in a sorted column's header (drawn in a later issue).</summary>
	public class SortIndicatorUIElement : UIElement
	{
		/// <summary>The width the arrow takes in a header.</summary>
		internal const int SORTIND_WIDTH = 12;

		public SortIndicatorUIElement( UIElement parent ) : base( parent )
		{
		}
	}
}
