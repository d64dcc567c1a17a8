using System.Drawing;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// The area a layout manager lays its items out in.
	/// </summary>
	public interface ILayoutContainer
	{
		Rectangle GetBounds(object containerContext);
	}
}
