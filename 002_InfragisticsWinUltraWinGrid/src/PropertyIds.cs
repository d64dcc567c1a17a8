using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Identifies the property that changed in a grid object.</summary>
	public enum PropertyIds
	{
	}
}
