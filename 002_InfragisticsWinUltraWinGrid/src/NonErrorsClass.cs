using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The non-errors marker: a data-error condition Equals it keeps rows without a data error.</summary>
	[Serializable]
	public sealed class NonErrorsClass
	{
		public static readonly NonErrorsClass Value = new NonErrorsClass();

		private NonErrorsClass()
		{
		}
	}
}
