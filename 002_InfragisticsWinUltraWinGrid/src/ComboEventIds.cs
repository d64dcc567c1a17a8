namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Identifies an event of a combo or drop-down.</summary>
	public enum ComboEventIds
	{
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
