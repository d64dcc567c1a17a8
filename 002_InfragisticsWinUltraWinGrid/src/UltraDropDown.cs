using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A drop-down grid that a column uses as its value list.</summary>
	public class UltraDropDown : UltraDropDownBase
	{
	}
}
