namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Declaration of the rows area of one row and one column scroll region, until the first-commit pieces
	/// RowColRegionIntersectionUIElement.cs and .2 to .7 come into the build (a later issue), which then drop this piece.
	/// </summary>
	public partial class RowColRegionIntersectionUIElement : UIElement
	{
		public RowColRegionIntersectionUIElement( UIElement parent ) : base( parent )
		{
		}

		public RowScrollRegion RowScrollRegion { get; internal set; }

		public ColScrollRegion ColScrollRegion { get; internal set; }
	}
}
