using System;

namespace Infragistics.Win.UltraWinGrid
{
	public class ColumnFilter : Infragistics.Shared.SubObjectBase
	{
	}
}
