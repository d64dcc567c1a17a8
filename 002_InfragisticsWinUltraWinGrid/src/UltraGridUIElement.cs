using System.Collections;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The grid's root element: drawn in the grid's OnPaint, it holds the add-new box while shown, above the data area.</summary>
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
			UIElement addNewBox = UIElement.ExtractExistingElement(this.childElementsCollection, typeof(AddNewBoxUIElement), true);
			Rectangle rect = this.RectInsideBorders;

			if (null == dataArea)
				dataArea = new DataAreaUIElement(this);

			this.ChildElements.Clear();

			if (this.grid.DisplayLayout.HasAddNewBox && !this.grid.DisplayLayout.AddNewBox.Hidden)
			{
				addNewBox = addNewBox ?? new AddNewBoxUIElement(this);
				addNewBox.Rect = new Rectangle(rect.X, rect.Y, rect.Width, AddNewBoxUIElement.GetHeight(this.grid));
				addNewBox.DirtyChildElements();
				this.ChildElements.Add(addNewBox);
				rect.Y = addNewBox.Rect.Bottom;
				rect.Height -= addNewBox.Rect.Height;
			}

			dataArea.Rect = rect;
			dataArea.DirtyChildElements();
			this.ChildElements.Add(dataArea);
		}
	}
}
