using System;

namespace Infragistics.Win
{
	/// <summary>
	/// The appearance properties still to be resolved, or that have been set.
	/// </summary>
	[Flags]
	public enum AppearancePropFlags : long
	{
		BackColor = 0x1,
		BackColor2 = 0x2,
		ForeColor = 0x4,
		BorderColor = 0x8,
		Image = 0x10,
		ImageBackground = 0x20,
		ImageHAlign = 0x40,
		ImageVAlign = 0x80,
		TextHAlign = 0x100,
		TextVAlign = 0x200,
		FontBold = 0x400,
		FontItalic = 0x800,
		FontUnderline = 0x1000,
		FontStrikeout = 0x2000,
		FontName = 0x4000,
		FontSize = 0x8000,
		FontData = FontBold | FontItalic | FontUnderline | FontStrikeout | FontName | FontSize,

		/// <summary>The properties that the font to draw with depends on.</summary>
		FontRender = FontData,

		/// <summary>Every property an element draws with.</summary>
		AllRender = 0xFFFF
	}
}
