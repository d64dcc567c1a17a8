using System.Drawing;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// An item a layout manager places: its sizes and whether it takes part.
	/// </summary>
	public interface ILayoutItem
	{
		Size PreferredSize { get; }

		Size MinimumSize { get; }

		/// <summary>
		/// False for an item the layout leaves out.
		/// </summary>
		bool IsVisible { get; }
	}
}
