namespace Infragistics.Win.Touch
{
	/// <summary>
	/// The events of a touch gesture; a control maps them to its own event ids by name.
	/// </summary>
	public enum GestureEventIds
	{
		QueryStatus,
		GestureStarting,
		Pan,
		Zoom,
		Rotate,
		PressAndTap,
		TwoFingerTap,
		PressAndHold,
		GestureCompleted
	}
}
