using System.Collections;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The grid's root element: drawn in the grid's OnPaint, it holds the data area, below the group-by box in the Outlook group-by view.</summary>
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

			UIElement groupByBox = UIElement.ExtractExistingElement(this.childElementsCollection, typeof(GroupByBoxUIElement), true);
			Rectangle rect = this.RectInsideBorders;
			this.ChildElements.Clear();

			if (this.grid.DisplayLayout.ViewStyleImpl.IsOutlookGroupBy)
			{
				groupByBox = groupByBox ?? new GroupByBoxUIElement(this);
				groupByBox.Rect = new Rectangle(rect.X, rect.Y, rect.Width, GroupByBoxUIElement.GetHeight(this.grid));
				groupByBox.DirtyChildElements();
				this.ChildElements.Add(groupByBox);
				rect.Y = groupByBox.Rect.Bottom;
				rect.Height -= groupByBox.Rect.Height;
			}

			dataArea.Rect = rect;
			dataArea.DirtyChildElements();
			this.ChildElements.Add(dataArea);
		}
	}
}
