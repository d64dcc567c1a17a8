using System.Collections;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The grid's data area: one rows area for each pair of a row and a column scroll region.</summary>
	public class DataAreaUIElement : UIElement
	{
		public DataAreaUIElement(UIElement parent) : base(parent)
		{
		}

		protected override void PositionChildElements()
		{
			UltraGridLayout layout = ((UltraGridUIElement)this.Parent).Grid.DisplayLayout;
			ArrayList oldElements = new ArrayList(this.ChildElements);
			Rectangle rect = this.Rect;

			this.ChildElements.Clear();

			foreach (RowScrollRegion rsr in layout.RowScrollRegions)
			{
				foreach (ColScrollRegion csr in layout.ColScrollRegions)
				{
					RowColRegionIntersectionUIElement element = null;

					foreach (RowColRegionIntersectionUIElement old in oldElements)
					{
						if (old.RowScrollRegion == rsr && old.ColScrollRegion == csr)
							element = old;
					}

					if (null == element)
						element = new RowColRegionIntersectionUIElement(this);

					element.RowScrollRegion = rsr;
					element.ColScrollRegion = csr;
					element.Rect = new Rectangle(rect.X + csr.Position, rect.Y + rsr.Position,
						csr.Extent > 0 ? csr.Extent : rect.Width - csr.Position, rsr.Extent > 0 ? rsr.Extent : rect.Height - rsr.Position);
					element.DirtyChildElements();
					this.ChildElements.Add(element);
				}
			}
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (0 != (requestedProps & AppearancePropFlags.BackColor))
			{
				appearance.BackColor = SystemColors.AppWorkspace;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			base.InitAppearance(ref appearance, ref requestedProps);
		}
	}
}
