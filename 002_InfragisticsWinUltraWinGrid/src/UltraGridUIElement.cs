using System.Collections;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The grid's root element: drawn in the grid's OnPaint, it holds the data area.</summary>
	public class UltraGridUIElement : ControlUIElementBase
	{
		private readonly UltraGridBase grid;

		public UltraGridUIElement(UltraGridBase grid) : base(grid)
		{
			this.grid = grid;
		}

		public UltraGridBase Grid
		{
			get { return this.grid; }
		}

		protected override void PositionChildElements()
		{
			DataAreaUIElement dataArea = (DataAreaUIElement)UIElement.ExtractExistingElement(this.childElementsCollection, typeof(DataAreaUIElement), true);

			if (null == dataArea)
				dataArea = new DataAreaUIElement(this);

			this.ChildElements.Clear();
			dataArea.Rect = this.RectInsideBorders;
			dataArea.DirtyChildElements();
			this.ChildElements.Add(dataArea);
		}
	}
}
