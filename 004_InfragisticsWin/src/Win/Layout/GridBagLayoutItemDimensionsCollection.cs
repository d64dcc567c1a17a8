using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// The rectangle a grid-bag layout gives each of its visible items.
	/// </summary>
	public class GridBagLayoutItemDimensionsCollection : Dictionary<ILayoutItem, Rectangle>
	{
	}
}
