using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The non-blanks marker: a condition Equals it keeps cells that hold a value.</summary>
	[Serializable]
	public sealed class NonBlanksClass
	{
		public static readonly NonBlanksClass Value = new NonBlanksClass();

		private NonBlanksClass()
		{
		}
	}
}
