using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The blanks marker: a condition Equals it keeps cells that are null, DBNull or empty.</summary>
	[Serializable]
	public sealed class BlanksClass
	{
		public static readonly BlanksClass Value = new BlanksClass();

		private BlanksClass()
		{
		}
	}
}
