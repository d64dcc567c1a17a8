using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A button in the group-by box for a column the rows are grouped by, with its caption and sort arrow: a click flips the direction, a drag out of the box ungroups the rows by it.</summary>
	public class GroupByButtonUIElement : HeaderUIElementBase
	{
		private bool pressed;

		internal GroupByButtonUIElement(UIElement parent, UltraGridColumn column) : base(parent)
		{
			this.PrimaryContext = column.Header;
		}

		public UltraGridColumn Column
		{
			get { return ((ColumnHeader)this.PrimaryContext).Column; }
		}

		protected override void PositionChildElements()
		{
			TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement(this.childElementsCollection, typeof(TextUIElement), true) ?? new TextUIElement(this, null);
			UIElement arrow = UIElement.ExtractExistingElement(this.childElementsCollection, typeof(SortIndicatorUIElement), true) ?? new SortIndicatorUIElement(this);
			Rectangle rect = this.RectInsideBorders;
			int width = SortIndicatorUIElement.SORTIND_WIDTH;

			this.ChildElements.Clear();
			text.Text = this.Column.Header.Caption;
			text.Rect = new Rectangle(rect.X + 2, rect.Y, rect.Width - width - 2, rect.Height);
			arrow.Rect = new Rectangle(rect.Right - width, rect.Y, width, rect.Height);
			this.ChildElements.Add(text);
			this.ChildElements.Add(arrow);
		}

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (MouseButtons.Left != e.Button)
				return false;

			this.pressed = true;
			captureMouseForElement = this;
			return true;
		}

		/// <summary>A release on the button flips the column's direction; one outside the box takes the column out of the sorted columns.</summary>
		protected override bool OnMouseUp(MouseEventArgs e)
		{
			if (!this.pressed)
				return false;

			this.pressed = false;

			if (this.Rect.Contains(e.Location))
				this.Column.ClickGroupByButton();
			else if (!this.Parent.Rect.Contains(e.Location))
				this.Column.Band.SortedColumns.Remove(this.Column);

			return true;
		}
	}
}
