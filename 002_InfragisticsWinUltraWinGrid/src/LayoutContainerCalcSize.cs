using System.Drawing;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A layout container of a given size at the origin, for measuring a row's layout.</summary>
	internal class LayoutContainerCalcSize : ILayoutContainer
	{
		private readonly Size size;

		internal LayoutContainerCalcSize(Size size)
		{
			this.size = size;
		}

		public Rectangle GetBounds(object containerContext)
		{
			return new Rectangle(Point.Empty, this.size);
		}
	}
}
