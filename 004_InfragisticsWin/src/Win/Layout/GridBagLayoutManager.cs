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
		/// Sizes the columns and rows of cells from the items' preferred sizes, gives extra room by weight or takes what is missing down to the minimum sizes, and returns each visible item's rectangle in the container; a group's is its own part, above its items.
		/// </summary>
		public GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions(ILayoutContainer container, object containerContext)
		{
			GridBagLayoutItemDimensionsCollection dimensions = new GridBagLayoutItemDimensionsCollection();
			this.LayOut(null, container.GetBounds(containerContext), dimensions);
			return dimensions;
		}

		/// <summary>Lays the items of the group (null for the layout's own) out in the bounds, and the items of each group among them below its own part.</summary>
		private void LayOut(ILayoutGroup group, Rectangle bounds, GridBagLayoutItemDimensionsCollection dimensions)
		{
			List<KeyValuePair<ILayoutItem, Rectangle>> cells = PlaceItems(this.GetItems(group));
			int[] x = Offsets(this.CalcSizes(cells, true, bounds.Width), bounds.X);
			int[] y = Offsets(this.CalcSizes(cells, false, bounds.Height), bounds.Y);

			foreach (KeyValuePair<ILayoutItem, Rectangle> cell in cells)
			{
				Rectangle rect = Rectangle.FromLTRB(x[cell.Value.Left], y[cell.Value.Top], x[cell.Value.Right], y[cell.Value.Bottom]);
				ILayoutGroup child = cell.Key as ILayoutGroup;

				if (null != child)
				{
					int top = Math.Min(rect.Height, child.PreferredSize.Height);
					this.LayOut(child, Rectangle.FromLTRB(rect.Left, rect.Top + top, rect.Right, rect.Bottom), dimensions);
					rect.Height = top;
				}

				dimensions[cell.Key] = rect;
			}
		}

		/// <summary>The visible items laid out right in the group (null for the layout's own): its own items, and each group that holds others, where its first item is.</summary>
		private List<ILayoutItem> GetItems(ILayoutGroup group)
		{
			List<ILayoutItem> items = new List<ILayoutItem>();

			foreach (ILayoutItem item in this.layoutItems)
			{
				ILayoutItem each = item;

				while (null != each && group != ParentOf(each))
					each = ParentOf(each);

				if (null != each && each.IsVisible && each is IGridBagConstraint && !items.Contains(each))
					items.Add(each);
			}

			return items;
		}

		private static ILayoutGroup ParentOf(ILayoutItem item)
		{
			ILayoutChildItem child = item as ILayoutChildItem;
			return null == child ? null : child.ParentGroup;
		}

		/// <summary>The item's preferred size; a group's is as wide as its items and as tall as its own part and its items.</summary>
		private Size PreferredSizeOf(ILayoutItem item)
		{
			ILayoutGroup group = item as ILayoutGroup;

			if (null == group)
				return item.PreferredSize;

			List<KeyValuePair<ILayoutItem, Rectangle>> cells = PlaceItems(this.GetItems(group));
			return new Size(this.CalcSizes(cells, true, -1).Sum(), group.PreferredSize.Height + this.CalcSizes(cells, false, -1).Sum());
		}

		/// <summary>The cells each item covers. A negative (relative) origin follows the item before: both relative, right of it in its row; only X, after the last item in that row; only Y, below the last item in that column.</summary>
		private static List<KeyValuePair<ILayoutItem, Rectangle>> PlaceItems(List<ILayoutItem> items)
		{
			List<KeyValuePair<ILayoutItem, Rectangle>> cells = new List<KeyValuePair<ILayoutItem, Rectangle>>();
			Rectangle last = Rectangle.Empty;

			foreach (ILayoutItem item in items)
			{
				IGridBagConstraint c = (IGridBagConstraint)item;
				int originX = c.OriginX, originY = c.OriginY;

				if (originX < 0 && originY < 0)
				{
					originX = last.Right;
					originY = last.Top;
				}
				else if (originX < 0)
					originX = cells.Where(cell => cell.Value.Top <= originY && originY < cell.Value.Bottom).Select(cell => cell.Value.Right).DefaultIfEmpty(0).Max();
				else if (originY < 0)
					originY = cells.Where(cell => cell.Value.Left <= originX && originX < cell.Value.Right).Select(cell => cell.Value.Bottom).DefaultIfEmpty(0).Max();

				last = new Rectangle(originX, originY, c.SpanX, c.SpanY);
				cells.Add(new KeyValuePair<ILayoutItem, Rectangle>(item, last));
			}

			return cells;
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
		/// Sizes of the columns (horizontal) or rows of cells for the available room; with a negative room, the preferred sizes.
		/// </summary>
		private int[] CalcSizes(List<KeyValuePair<ILayoutItem, Rectangle>> cells, bool horizontal, int available)
		{
			int count = 0;

			foreach (KeyValuePair<ILayoutItem, Rectangle> cell in cells)
				count = Math.Max(count, horizontal ? cell.Value.Right : cell.Value.Bottom);

			int[] preferred = new int[count];
			int[] minimum = new int[count];
			double[] weights = new double[count];

			// Items spanning several cells come after the single-cell ones, so they only add what their cells still lack.
			foreach (KeyValuePair<ILayoutItem, Rectangle> cell in cells.OrderBy(cell => horizontal ? cell.Value.Width : cell.Value.Height))
			{
				ILayoutItem item = cell.Key;
				IGridBagConstraint c = (IGridBagConstraint)item;
				int origin = horizontal ? cell.Value.X : cell.Value.Y;
				int span = horizontal ? cell.Value.Width : cell.Value.Height;
				double weight = horizontal ? c.WeightX : c.WeightY;

				// An item's weight goes to its last cell unless its cells already carry weight.
				if (Sum(weights, origin, span) == 0)
					weights[origin + span - 1] = weight;

				Size preferredSize = this.PreferredSizeOf(item);
				Grow(preferred, origin, span, horizontal ? preferredSize.Width : preferredSize.Height, weights);
				Grow(minimum, origin, span, horizontal ? item.MinimumSize.Width : item.MinimumSize.Height, weights);
			}

			if (available < 0)
				return preferred;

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
