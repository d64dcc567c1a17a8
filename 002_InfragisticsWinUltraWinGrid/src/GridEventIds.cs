namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Identifies an event of the grid.</summary>
	public enum GridEventIds
	{
		AfterBandHiddenChanged,
		AfterCellUpdate,
		AfterColPosChanged,
		AfterColRegionScroll,
		AfterRowFilterChanged,
		AfterRowRegionScroll,
		AfterSelectChange,
		BeforeBandHiddenChanged,
		BeforeCellUpdate,
		BeforeColPosChanged,
		BeforeColRegionScroll,
		BeforeRowFilterChanged,
		BeforeRowRegionScroll,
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
