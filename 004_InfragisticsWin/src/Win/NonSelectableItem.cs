using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Stands for a place whose click selects nothing, so the selection stays as it is.
	/// </summary>
	public class NonSelectableItem : ISelectableItem
	{
	}
}
