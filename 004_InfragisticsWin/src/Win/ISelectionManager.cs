using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// The control that owns a selection: decides what an item's selection may do and starts drags.
	/// </summary>
	public interface ISelectionManager
	{
		/// <summary>
		/// Called when the mouse starts dragging a selected item; true when the manager started a drag.
		/// </summary>
		bool OnDragStart(ISelectableItem item, Point location);

		ISelectionStrategy GetSelectionStrategy(ISelectableItem item);

		/// <summary>
		/// True when the item may join the items already selected.
		/// </summary>
		bool IsItemSelectableWithCurrentSelection(ISelectableItem item);

		/// <summary>
		/// True when selecting the item would exceed the most items that may be selected.
		/// </summary>
		bool IsMaxSelectedItemsExceeded(ISelectableItem item);

		/// <summary>
		/// Makes the item the pivot from which a range selection is extended.
		/// </summary>
		void SetPivotItem(ISelectableItem item, bool isRangeSelect);
	}
}
