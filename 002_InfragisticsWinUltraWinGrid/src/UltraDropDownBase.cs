using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A grid shown as a drop-down list of values.</summary>
	public abstract class UltraDropDownBase : UltraGridBase, Infragistics.Win.IValueList
	{
	}
}
