namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>When a filter row's typed condition is applied.</summary>
	public enum FilterEvaluationTrigger
	{
		Default,
		OnCellValueChange,
		OnEnterKey,
		OnLeaveCell,
		OnEnterKeyOrLeaveCell,
	}
}
