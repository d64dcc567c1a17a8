using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Application style helpers.</summary>
	internal static class StyleUtils
	{
	}
}
