using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Base of column, group and band headers: caption, position, appearance.</summary>
	public abstract class HeaderBase : Infragistics.Shared.SubObjectBase
	{
	}
}
