using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The errors marker: a data-error condition Equals it keeps rows with a data error.</summary>
	[Serializable]
	public sealed class ErrorsClass
	{
		public static readonly ErrorsClass Value = new ErrorsClass();

		private ErrorsClass()
		{
		}
	}
}
