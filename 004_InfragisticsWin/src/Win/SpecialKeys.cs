using System;

namespace Infragistics.Win
{
	/// <summary>
	/// The modifier keys a key mapping requires or refuses.
	/// </summary>
	[Flags]
	public enum SpecialKeys
	{
		None = 0,
		Shift = 1,
		Ctrl = 2,
		Alt = 4
	}
}
