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

		public UltraGridLayout Layout
		{
			get { return ((UltraGridUIElement)this.Parent).Grid.DisplayLayout; }
		}

		/// <summary>Places a rows area for each pair of regions, the rows' vertical scroll bars at the right and the columns' horizontal ones at the bottom.</summary>
		protected override void PositionChildElements()
		{
			UltraGridLayout layout = this.Layout;
			ArrayList oldElements = new ArrayList(this.ChildElements);
			Rectangle rect = this.Rect;

			this.ChildElements.Clear();

			ScrollRegionBase.Arrange(layout.ColScrollRegions.list, rect.X, rect.Right);
			ScrollRegionBase.Arrange(layout.RowScrollRegions.list, rect.Y, rect.Bottom);

			foreach (ColScrollRegion csr in layout.ColScrollRegions)
				csr.InitializeScrollBar();

			foreach (RowScrollRegion rsr in layout.RowScrollRegions)
			{
				rsr.RegenerateVisibleRows();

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

					element.Initialize(rsr, csr);
					element.Rect = new Rectangle(csr.Origin, rsr.Origin, csr.ClippedExtent, rsr.ClippedExtent);
					element.DirtyChildElements();
					this.ChildElements.Add(element);
				}

				rsr.AddScrollbarElement(this, oldElements);

				if (rsr.Index < layout.RowScrollRegions.Count - 1)
					SplitterUIElement.Add(this, oldElements, rsr, false, new Rectangle(rect.X, rsr.Origin + rsr.Extent, rect.Width, ScrollRegionBase.SplitterWidth));
			}

			// Each column region's scroll bar goes below the rows with its splitter box at its left; a splitter bar follows each region but the last.
			foreach (ColScrollRegion csr in layout.ColScrollRegions)
			{
				if (csr.Index < layout.ColScrollRegions.Count - 1)
					SplitterUIElement.Add(this, oldElements, csr, false, new Rectangle(csr.Origin + csr.Extent, rect.Y, ScrollRegionBase.SplitterWidth, rect.Height));

				if (!csr.WillScrollbarBeShown())
					continue;

				int height = layout.HorizontalScrollBarHeightResolved;
				int box = ScrollRegionBase.SplitterWidth;
				UIElement bar = UIElement.ExtractExistingElement(oldElements, typeof(ColScrollbarUIElement), true, csr) ?? new ColScrollbarUIElement(this, csr);
				SplitterUIElement.Add(this, oldElements, csr, true, new Rectangle(csr.Origin, rect.Bottom - height, box, height));
				bar.Rect = new Rectangle(csr.Origin + box, rect.Bottom - height, csr.ClippedExtent - box, height);
				this.ChildElements.Add(bar);
			}

			foreach (UIElement old in oldElements)
			{
				if (!this.ChildElements.Contains(old))
					old.Dispose();
			}
		}

		/// <summary>The layout's Appearance, over the application workspace colour behind the rows.</summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.Layout.ResolveAppearance(ref appearance, ref requestedProps, true);

			if (0 != (requestedProps & AppearancePropFlags.BackColor))
			{
				appearance.BackColor = SystemColors.AppWorkspace;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			base.InitAppearance(ref appearance, ref requestedProps);
		}
	}
}
