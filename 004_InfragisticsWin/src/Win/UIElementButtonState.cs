using System;

namespace Infragistics.Win
{
	/// <summary>
	/// The state a button-like element is drawn in.
	/// </summary>
	[Flags]
	public enum UIElementButtonState
	{
		Normal = 0,
		MouseOver = 1,
		MouseDown = 2,
		MouseDownAndOver = MouseOver | MouseDown,
		Disabled = 4
	}
}
