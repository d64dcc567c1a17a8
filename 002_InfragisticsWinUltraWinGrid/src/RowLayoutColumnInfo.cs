using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Where a column sits in the row layout.</summary>
	public class RowLayoutColumnInfo : Infragistics.Shared.SubObjectBase
	{
	}
}
