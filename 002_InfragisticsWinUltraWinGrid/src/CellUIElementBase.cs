namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The element that shows a cell (drawn in a later issue).</summary>
	public class CellUIElementBase : UIElement
	{
		public CellUIElementBase( UIElement parent ) : base( parent )
		{
		}

		public UltraGridColumn Column { get; internal set; }

		public UltraGridRow Row { get; internal set; }
	}
}
