/*
 * Lays out the add-new box as a row of buttons, one for each band not hidden, in the layout's
 * sorted band order, captioned with the band header's caption. Buttons from the last layout are
 * found again by band and reused, else created. Each button is as wide as its measured caption
 * plus 16 pixels, with 4 pixels before the first and between buttons. The box has a solid border
 * and the system control colour behind it.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The add-new box element: a button for each shown band, left to right, captioned as the band.</summary>
	public class AddNewBoxUIElement : UIElement
	{
		internal AddNewBoxUIElement(UIElement parent) : base(parent)
		{
		}

		/// <summary>The box's height in the grid's font: a button and a margin above and below.</summary>
		internal static int GetHeight(Control grid)
		{
			// Example: a 13-pixel font gives a 29-pixel box, leaving the buttons 3 pixels of
			// margin above and below.
			return grid.Font.Height + 16;
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		protected override void PositionChildElements()
		{
			UltraGridBase grid = ((UltraGridUIElement)this.Parent).Grid;
			// The old buttons are copied before the clear so they can still be extracted and
			// reused below.
			ArrayList oldElements = new ArrayList(this.ChildElements);
			Rectangle rect = this.RectInsideBorders;
			int x = rect.X + 4;

			this.ChildElements.Clear();

			foreach (UltraGridBand band in grid.DisplayLayout.SortedBands)
			{
				if (band.HiddenResolved)
					continue;

				AddNewRowButtonUIElement button = (AddNewRowButtonUIElement)UIElement.ExtractExistingElement(oldElements, typeof(AddNewRowButtonUIElement), true, band) ?? new AddNewRowButtonUIElement(this, band);
				button.Text = band.Header.Caption;
				int width = TextRenderer.MeasureText(button.Text, grid.Font).Width + 16;
				button.Rect = new Rectangle(x, rect.Y + 3, width, rect.Height - 6);
				this.ChildElements.Add(button);
				// Example: a caption 40 pixels wide gives a 56-pixel button, and the next starts
				// 60 pixels further right.
				x += width + 4;
			}
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (0 != (requestedProps & AppearancePropFlags.BackColor))
			{
				appearance.BackColor = SystemColors.Control;
				// The flag is cleared so the base call doesn't replace this colour.
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			base.InitAppearance(ref appearance, ref requestedProps);
		}
	}
}
