using System;

namespace Infragistics.Win
{
	/// <summary>
	/// The steps in which an element draws itself; a draw filter is called before and after the ones it asks for.
	/// </summary>
	[Flags]
	public enum DrawPhase
	{
		None = 0,
		BeforeDrawElement = 0x1,
		AfterDrawElement = 0x2,
		BeforeDrawBackColor = 0x4,
		AfterDrawBackColor = 0x8,
		BeforeDrawImageBackground = 0x10,
		AfterDrawImageBackground = 0x20,
		BeforeDrawBorders = 0x40,
		AfterDrawBorders = 0x80,
		BeforeDrawImage = 0x100,
		AfterDrawImage = 0x200,
		BeforeDrawForeground = 0x400,
		AfterDrawForeground = 0x800,
		BeforeDrawChildElements = 0x1000,
		AfterDrawChildElements = 0x2000
	}
}
