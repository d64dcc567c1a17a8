using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// Lays items out on a grid of cells: each visible item, which is its own IGridBagConstraint, covers the cells of its origin and span.
	/// </summary>
	public class GridBagLayoutManager
	{
		private List<ILayoutItem> layoutItems = new List<ILayoutItem>();

		public List<ILayoutItem> LayoutItems
		{
			get { return this.layoutItems; }
		}

		/// <summary>
		/// Sizes the columns and rows of cells from the items' preferred sizes, gives extra room by weight or takes what is missing down to the minimum sizes, and returns each visible item's rectangle in the container.
		/// </summary>
		public GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions(ILayoutContainer container, object containerContext)
		{
			Rectangle bounds = container.GetBounds(containerContext);
			List<ILayoutItem> items = this.layoutItems.FindAll(item => item.IsVisible && item is IGridBagConstraint);
			int[] x = Offsets(CalcSizes(items, true, bounds.Width), bounds.X);
			int[] y = Offsets(CalcSizes(items, false, bounds.Height), bounds.Y);
			GridBagLayoutItemDimensionsCollection dimensions = new GridBagLayoutItemDimensionsCollection();

			foreach (ILayoutItem item in items)
			{
				IGridBagConstraint c = (IGridBagConstraint)item;
				dimensions[item] = Rectangle.FromLTRB(x[c.OriginX], y[c.OriginY], x[c.OriginX + c.SpanX], y[c.OriginY + c.SpanY]);
			}

			return dimensions;
		}

		private static int[] Offsets(int[] sizes, int start)
		{
			int[] offsets = new int[sizes.Length + 1];
			offsets[0] = start;

			for (int i = 0; i < sizes.Length; i++)
				offsets[i + 1] = offsets[i] + sizes[i];

			return offsets;
		}

		/// <summary>
		/// Sizes of the columns (horizontal) or rows of cells for the available room.
		/// </summary>
		private static int[] CalcSizes(List<ILayoutItem> items, bool horizontal, int available)
		{
			int count = 0;

			foreach (IGridBagConstraint c in items)
				count = Math.Max(count, horizontal ? c.OriginX + c.SpanX : c.OriginY + c.SpanY);

			int[] preferred = new int[count];
			int[] minimum = new int[count];
			double[] weights = new double[count];

			// Items spanning several cells come after the single-cell ones, so they only add what their cells still lack.
			foreach (ILayoutItem item in items.OrderBy(item => horizontal ? ((IGridBagConstraint)item).SpanX : ((IGridBagConstraint)item).SpanY))
			{
				IGridBagConstraint c = (IGridBagConstraint)item;
				int origin = horizontal ? c.OriginX : c.OriginY;
				int span = horizontal ? c.SpanX : c.SpanY;
				double weight = horizontal ? c.WeightX : c.WeightY;

				// An item's weight goes to its last cell unless its cells already carry weight.
				if (Sum(weights, origin, span) == 0)
					weights[origin + span - 1] = weight;

				Grow(preferred, origin, span, horizontal ? item.PreferredSize.Width : item.PreferredSize.Height, weights);
				Grow(minimum, origin, span, horizontal ? item.MinimumSize.Width : item.MinimumSize.Height, weights);
			}

			int[] sizes = (int[])preferred.Clone();
			int extra = available - (int)Sum(preferred, 0, count);

			if (extra > 0 && Sum(weights, 0, count) > 0)
				Distribute(sizes, 0, count, extra, weights);
			else if (extra < 0)
			{
				double[] room = new double[count];

				for (int i = 0; i < count; i++)
					room[i] = Math.Max(0, preferred[i] - minimum[i]);

				Distribute(sizes, 0, count, -(int)Math.Min(-extra, Sum(room, 0, count)), room);
			}

			return sizes;
		}

		private static double Sum<T>(T[] values, int origin, int span)
		{
			double sum = 0;

			for (int i = origin; i < origin + span; i++)
				sum += Convert.ToDouble(values[i]);

			return sum;
		}

		private static void Grow(int[] sizes, int origin, int span, int needed, double[] weights)
		{
			int lack = needed - (int)Sum(sizes, origin, span);

			if (lack > 0)
				Distribute(sizes, origin, span, lack, weights);
		}

		/// <summary>
		/// Adds amount to the cells of the span in proportion to their shares, or to the last cell where none has a share.
		/// </summary>
		private static void Distribute(int[] sizes, int origin, int span, int amount, double[] shares)
		{
			double total = Sum(shares, origin, span);
			int last = origin + span - 1;
			int given = 0;

			if (total > 0)
			{
				for (int i = origin; i < origin + span; i++)
				{
					if (shares[i] <= 0)
						continue;

					int part = (int)(amount * shares[i] / total);
					sizes[i] += part;
					given += part;
					last = i;
				}
			}

			sizes[last] += amount - given;
		}
	}
}
