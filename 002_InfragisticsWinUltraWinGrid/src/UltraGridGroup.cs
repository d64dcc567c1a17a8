using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A group of columns under one header.</summary>
	public class UltraGridGroup : Infragistics.Shared.KeyedSubObjectBase
	{
	}
}
