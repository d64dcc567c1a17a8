using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The value of a summary over a rows collection, worked out from the cells each time it is asked for.</summary>
	public class SummaryValue : KeyedSubObjectBase
	{
		private readonly RowsCollection rows;
		private readonly SummarySettings summarySettings;

		internal SummaryValue(RowsCollection rows, SummarySettings summarySettings)
		{
			this.rows = rows;
			this.summarySettings = summarySettings;
			this.Key = summarySettings.Key;
		}

		private SummaryValueReference calcReference;
		private object externalValue;

		/// <summary>Sets the value of an External summary, as its ExternalSummaryValue handler does.</summary>
		public void SetExternalSummaryValue(object value)
		{
			this.externalValue = value;
		}

		/// <summary>The value's calc reference, made on first use.</summary>
		internal SummaryValueReference CalcReference
		{
			get { return this.calcReference ?? ( this.calcReference = new SummaryValueReference( this ) ); }
		}

		public SummarySettings SummarySettings
		{
			get { return this.summarySettings; }
		}

		public RowsCollection ParentRows
		{
			get { return this.rows; }
		}

		/// <summary>The summary over the cells of the rows not hidden (filtered-out rows left out); empty cells are skipped; null when no cell counts (Count: 0).</summary>
		public object Value
		{
			get
			{
				if (SummaryType.Formula == this.summarySettings.SummaryType)
				{
					bool isError;
					return RefUtils.GetFormulaCalcValue(this.CalcReference, out isError, null);
				}

				if (SummaryType.External == this.summarySettings.SummaryType)
				{
					if (null != this.Grid)
						this.Grid.FireEvent(GridEventIds.ExternalSummaryValue, new ExternalSummaryValueEventArgs(this));

					return this.externalValue;
				}

				UltraGridColumn column = this.summarySettings.SourceColumn;
				bool inDouble = typeof(double) == column.DataType || typeof(float) == column.DataType;
				SummaryType type = this.summarySettings.SummaryType;
				object extreme = null;
				decimal sum = 0m;
				double doubleSum = 0d;
				int count = 0;

				foreach (UltraGridRow row in this.rows.DataRows)
				{
					object value = row.HiddenResolved ? null : GetCellValue(row, column);
					if (null == value || DBNull.Value == value)
						continue;

					count++;
					if (SummaryType.Minimum == type || SummaryType.Maximum == type)
					{
						int c = null == extreme ? 0 : RowsCollection.RowsSortComparer.DefaultCompare(value, extreme, false, false);
						if (null == extreme || (SummaryType.Minimum == type ? c < 0 : c > 0))
							extreme = value;
					}
					else if (SummaryType.Sum == type || SummaryType.Average == type)
					{
						if (inDouble)
							doubleSum += Convert.ToDouble(value);
						else
							sum += Convert.ToDecimal(value);
					}
				}

				switch (type)
				{
					case SummaryType.Count:
						return count;
					case SummaryType.Minimum:
					case SummaryType.Maximum:
						return extreme;
					case SummaryType.Sum:
						return inDouble ? (object)doubleSum : sum;
					default:
						if (0 == count)
							return null;

						return inDouble ? (object)(doubleSum / count) : sum / count;
				}
			}
		}

		/// <summary>The cell's value; a formula column's, what its formula computed (null for an error).</summary>
		private static object GetCellValue(UltraGridRow row, UltraGridColumn column)
		{
			if (!column.HasActiveFormula)
				return row.GetCellValue(column);

			bool isError;
			object value = RefUtils.GetFormulaCalcValue((FormulaTargetRefBase)row.Cells[column].CalcReference, out isError, null);
			return isError ? null : value;
		}

		/// <summary>The summary's text as shown: the value in the settings' display format.</summary>
		public string SummaryText
		{
			get { return string.Format(this.summarySettings.DisplayFormat, this.Value); }
		}

		public UltraGridBase Grid
		{
			get { return this.rows.Layout.Grid; }
		}

		/// <summary>The collection the value is one of.</summary>
		internal SummaryValuesCollection ParentCollection
		{
			get { return this.rows.SummaryValues; }
		}

		/// <summary>The value's tooltip: its text, so a value cut off by its column can be read.</summary>
		internal string ToolTipTextResolved
		{
			get { return this.SummaryText; }
		}

		internal UIElementBorderStyle BorderStyleResolved
		{
			get { return this.rows.Band.BorderStyleSummaryValueResolved; }
		}

		/// <summary>The override's SummaryValueAppearance, then the layout's; values are right-aligned, text values left-aligned, centred vertically.</summary>
		internal void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			UltraGridOverride.ResolveAppearance(this.rows.Band, PropertyIds.SummaryValueAppearance, ref appData, ref requestedProps);
			this.rows.Band.Layout.ResolveAppearance(ref appData, ref requestedProps, false);

			if (0 != (requestedProps & AppearancePropFlags.TextHAlign))
			{
				appData.TextHAlign = this.Value is string ? HAlign.Left : HAlign.Right;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if (0 != (requestedProps & AppearancePropFlags.TextVAlign))
			{
				appData.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}
		}

		internal void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, SummaryDisplayAreaContext context)
		{
			this.ResolveAppearance(ref appData, ref requestedProps);
		}
	}
}
