using System;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Helpers for the grid's calc references.</summary>
	internal static class RefUtils
	{
		/// <summary>The value a formula computed for the reference; isError tells whether it is a calc error.</summary>
		internal static object GetFormulaCalcValue( FormulaTargetRefBase reference, out bool isError, IFormatProvider formatProvider )
		{
			UltraCalcValue value = null == reference ? null : reference.Value;

			isError = null != value && value.IsError;

			if ( null == value )
				return null;

			return isError ? value.ToErrorValue( ) : value.GetResolvedValue( );
		}

		/// <summary>The calc reference of the summary's value over the rows.</summary>
		internal static SummaryValueReference GetSummaryValueReference( RowsCollection rows, SummarySettings summary )
		{
			return rows.SummaryValues[summary.Key].CalcReference;
		}
	}
}
