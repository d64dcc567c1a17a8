using System;

namespace Infragistics.Win.UltraWinGrid
{
	public enum ProcessMode
	{
	}
}
