namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Declaration of the rows area, until the first-commit pieces of this class come into the build and this piece goes.</summary>
	public partial class RowColRegionIntersectionUIElement : UIElement
	{
		public RowColRegionIntersectionUIElement( UIElement parent ) : base( parent )
		{
		}

		public RowScrollRegion RowScrollRegion { get; internal set; }

		public ColScrollRegion ColScrollRegion { get; internal set; }
	}
}
