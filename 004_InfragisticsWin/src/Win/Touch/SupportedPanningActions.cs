using System;

namespace Infragistics.Win.Touch
{
	/// <summary>
	/// How a pan may scroll a place: along which axes, and whether it glides on after the finger lifts.
	/// </summary>
	[Flags]
	public enum SupportedPanningActions
	{
		None = 0,
		Horizontal = 1,
		Vertical = 2,
		LinearInertia = 4
	}
}
