namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Identifies an event of the grid.</summary>
	public enum GridEventIds
	{
		AfterCellUpdate,
		AfterSelectChange,
		AfterSortChange,
		BeforeCellUpdate,
		BeforeSelectChange,
		BeforeSortChange,
		Error,
		GestureCompleted,
		GestureQueryStatus,
		GestureStarting,
		InitializeLayout,
		InitializeRow,
		MouseEnterElement,
		PanGesture,
		PressAndHoldGesture,
		PressAndTapGesture,
		RotateGesture,
		TwoFingerTapGesture,
		ZoomGesture,
	}
}
