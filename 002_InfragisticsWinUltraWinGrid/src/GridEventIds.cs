namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Identifies an event of the grid.</summary>
	public enum GridEventIds
	{
		AfterBandHiddenChanged,
		AfterCellUpdate,
		AfterColPosChanged,
		AfterRowFilterChanged,
		AfterRowRegionScroll,
		AfterSelectChange,
		BeforeBandHiddenChanged,
		BeforeCellUpdate,
		BeforeColPosChanged,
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
		AfterRowLayoutItemResized,
		BeforeRowLayoutItemResized,
		AfterRowFilterDropDownPopulate,
		BeforeRowFilterDropDown,
		BeforeRowFilterDropDownPopulate,
	}
}
