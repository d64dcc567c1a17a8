namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Numeric helpers for the calc functions.
	/// </summary>
	internal static class MathUtilities
	{
		/// <summary>
		/// Drops the fraction, keeping the sign: -2.7 gives -2.
		/// </summary>
		internal static double Truncate(double value)
		{
			return System.Math.Truncate(value);
		}
	}
}
