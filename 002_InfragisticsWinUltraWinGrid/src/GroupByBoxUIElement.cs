using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The group-by box above the rows: a button for each column the bands' rows are grouped by, left to right, or the box's prompt while there is none.</summary>
	public class GroupByBoxUIElement : UIElement
	{
		private const int Margin = 6;

		internal GroupByBoxUIElement(UIElement parent) : base(parent)
		{
		}

		/// <summary>The box's height: a button, a line of the grid's font high, with a margin above and below.</summary>
		internal static int GetHeight(Control grid)
		{
			return grid.Font.Height + 6 + 2 * Margin;
		}

		/// <summary>The box is dark, its prompt light.</summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			GridUtils.ResolveColors(ref appearance, ref requestedProps, SystemColors.ControlDark, SystemColors.ControlLightLight);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		protected override void PositionChildElements()
		{
			UltraGridLayout layout = ((UltraGridUIElement)this.Parent).Grid.DisplayLayout;
			UIElementsCollection oldElements = new UIElementsCollection(this.ChildElements.Count);
			Rectangle rect = this.RectInsideBorders;
			int x = rect.X + Margin;

			oldElements.AddRange(this.ChildElements);
			this.ChildElements.Clear();

			foreach (UltraGridBand band in layout.Bands)
			{
				for (int i = 0; band.HasGroupBySortColumns && i < band.SortedColumns.GroupBySortColumnsCount; i++)
				{
					UltraGridColumn column = band.SortedColumns[i];
					AppearanceData appearance = new AppearanceData();
					int width = layout.CalculateFontSize(ref appearance, column.Header.Caption).Width + SortIndicatorUIElement.SORTIND_WIDTH + 12;
					UIElement button = UIElement.ExtractExistingElement(oldElements, typeof(GroupByButtonUIElement), true, column.Header) ?? new GroupByButtonUIElement(this, column);

					button.Rect = new Rectangle(x, rect.Y + Margin, width, rect.Height - 2 * Margin);
					button.DirtyChildElements();
					this.ChildElements.Add(button);
					x += width + Margin;
				}
			}

			if (0 == this.ChildElements.Count)
			{
				TextUIElement prompt = (TextUIElement)UIElement.ExtractExistingElement(oldElements, typeof(TextUIElement), true) ?? new TextUIElement(this, null);
				prompt.Text = layout.GroupByBox.Prompt;
				prompt.Rect = new Rectangle(x, rect.Y + Margin, rect.Right - Margin - x, rect.Height - 2 * Margin);
				this.ChildElements.Add(prompt);
			}

			oldElements.DisposeElements();
		}
	}
}
