using System;

namespace Infragistics.Win.Touch
{
	/// <summary>
	/// The touch gestures a place allows.
	/// </summary>
	[Flags]
	public enum GestureModes
	{
		None = 0,
		Pan = 1,
		Rotate = 2,
		TwoFingerTap = 4,
		PressandTap = 8,
		Pressandhold = 16
	}
}
