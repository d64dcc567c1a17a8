using System;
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
				rsr.RegenerateVisibleRows();
				int scrollbarWidth = rsr.WillScrollbarBeShown() ? System.Windows.Forms.SystemInformation.VerticalScrollBarWidth : 0;

				foreach (ColScrollRegion csr in layout.ColScrollRegions)
				{
					RowColRegionIntersectionUIElement element = null;

					foreach (UIElement old in oldElements)
					{
						RowColRegionIntersectionUIElement intersection = old as RowColRegionIntersectionUIElement;

						if (null != intersection && intersection.RowScrollRegion == rsr && intersection.ColScrollRegion == csr)
							element = intersection;
					}

					if (null == element)
						element = new RowColRegionIntersectionUIElement(this);

					element.RowScrollRegion = rsr;
					element.ColScrollRegion = csr;
					element.Rect = new Rectangle(rect.X + csr.Position, rect.Y + rsr.Position,
						Math.Min(csr.Extent > 0 ? csr.Extent : rect.Width, rect.Width - scrollbarWidth) - csr.Position, rsr.Extent > 0 ? rsr.Extent : rect.Height - rsr.Position);
					element.DirtyChildElements();
					this.ChildElements.Add(element);
				}

				rsr.AddScrollbarElement(this, oldElements);
			}

			foreach (UIElement old in oldElements)
			{
				if (!this.ChildElements.Contains(old))
					old.Dispose();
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
