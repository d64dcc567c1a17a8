using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Implemented by items that carry row layout info.</summary>
	public interface IProvideRowLayoutColumnInfo
	{
	}
}
