using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The header of a column.</summary>
	public class ColumnHeader : HeaderBase
	{
	}
}
