using System.Collections;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The grid's root element: drawn in the grid's OnPaint, it holds the group-by box in the Outlook group-by view and the add-new box while shown, above the data area.</summary>
	public class UltraGridUIElement : ControlUIElementBase
	{
		private readonly UltraGridBase grid;

		public UltraGridUIElement(UltraGridBase grid) : base(grid.ControlForGridDisplay)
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
			UIElement groupByBox = UIElement.ExtractExistingElement(this.childElementsCollection, typeof(GroupByBoxUIElement), true);
			UIElement addNewBox = UIElement.ExtractExistingElement(this.childElementsCollection, typeof(AddNewBoxUIElement), true);
			Rectangle rect = this.RectInsideBorders;

			if (null == dataArea)
				dataArea = new DataAreaUIElement(this);

			this.ChildElements.Clear();

			if (this.grid.DisplayLayout.ViewStyleImpl.IsOutlookGroupBy)
				this.AddBox(groupByBox ?? new GroupByBoxUIElement(this), GroupByBoxUIElement.GetHeight(this.grid), ref rect);

			if (this.grid.DisplayLayout.HasAddNewBox && !this.grid.DisplayLayout.AddNewBox.Hidden)
				this.AddBox(addNewBox ?? new AddNewBoxUIElement(this), AddNewBoxUIElement.GetHeight(this.grid), ref rect);

			dataArea.Rect = rect;
			dataArea.DirtyChildElements();
			this.ChildElements.Add(dataArea);
		}

		/// <summary>Puts the box, as high as given, at the top of the rectangle, which then starts below it.</summary>
		private void AddBox(UIElement box, int height, ref Rectangle rect)
		{
			box.Rect = new Rectangle(rect.X, rect.Y, rect.Width, height);
			box.DirtyChildElements();
			this.ChildElements.Add(box);
			rect.Y += height;
			rect.Height -= height;
		}
	}
}
