namespace Infragistics.Win
{
	/// <summary>
	/// Several items may be selected: a click selects one, Shift extends a range, Ctrl adds items apart from the others.
	/// </summary>
	public class SelectionStrategyExtended : SelectionStrategyBase
	{
		public override bool IsSingleSelect
		{
			get { return false; }
		}

		/// <summary>
		/// True when items apart from the selected range may be added to the selection.
		/// </summary>
		public virtual bool IsDiscontiguousAllowed
		{
			get { return true; }
		}
	}
}
