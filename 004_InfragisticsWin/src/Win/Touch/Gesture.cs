namespace Infragistics.Win.Touch
{
	/// <summary>
	/// A touch gesture in progress, handed to the control that starts it.
	/// </summary>
	public class Gesture
	{
	}
}
