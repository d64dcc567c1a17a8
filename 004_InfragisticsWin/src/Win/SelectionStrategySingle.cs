namespace Infragistics.Win
{
	/// <summary>
	/// One item at most is selected: a click selects it alone.
	/// </summary>
	public class SelectionStrategySingle : SelectionStrategyBase
	{
		public override bool IsSingleSelect
		{
			get { return true; }
		}
	}
}
