/*
 * Holds the placeholder row an element draws: the constructor sets it, and Initialize replaces it
 * so one element can stand for another placeholder row.
 */
namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The element of a placeholder row.</summary>
	public class PlaceholderRowUIElement : UIElement
	{
		private UltraGridPlaceholderRow placeholderRow;

		internal PlaceholderRowUIElement(UIElement parent, UltraGridPlaceholderRow row) : base(parent)
		{
			this.placeholderRow = row;
		}

		internal UltraGridPlaceholderRow PlaceholderRow
		{
			get { return this.placeholderRow; }
		}

		internal void Initialize(UltraGridPlaceholderRow row)
		{
			this.placeholderRow = row;
		}
	}
}
