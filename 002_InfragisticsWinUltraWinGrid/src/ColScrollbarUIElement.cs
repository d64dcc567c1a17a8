using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The horizontal scroll bar of a column scroll region, below the data area's rows.</summary>
	public class ColScrollbarUIElement : ScrollBarUIElement
	{
		public ColScrollbarUIElement(UIElement parent, ColScrollRegion colScrollRegion) : base(parent, colScrollRegion.ScrollBarInfo)
		{
			this.PrimaryContext = colScrollRegion;
		}
	}
}
