namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Identifies an event of the grid.</summary>
	public enum GridEventIds
	{
		AfterCellUpdate,
		AfterSelectChange,
		BeforeCellUpdate,
		BeforeSelectChange,
		BeforeSortChange,
		GestureCompleted,
		GestureQueryStatus,
		GestureStarting,
		MouseEnterElement,
		PanGesture,
		PressAndHoldGesture,
		PressAndTapGesture,
		RotateGesture,
		TwoFingerTapGesture,
		ZoomGesture,
	}
}
