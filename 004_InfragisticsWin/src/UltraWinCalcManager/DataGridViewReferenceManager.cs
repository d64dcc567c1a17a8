using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Keeps the references of the DataGridViews that a calc manager computes or reads.
	/// </summary>
	internal class DataGridViewReferenceManager
	{
		private UltraCalcManager calcManager;
		private Dictionary<DataGridView, GridReference> grids = new Dictionary<DataGridView, GridReference>();

		internal DataGridViewReferenceManager(UltraCalcManager calcManager)
		{
			this.calcManager = calcManager;
		}

		/// <summary>
		/// The grid's reference, made and registered with the manager on first use.
		/// </summary>
		internal GridReference GetGridReference(DataGridView grid)
		{
			GridReference reference;

			if (!this.grids.TryGetValue(grid, out reference))
			{
				reference = new GridReference(this.calcManager, grid);
				this.grids[grid] = reference;
				((IUltraCalcManager)this.calcManager).AddReference(reference);
			}

			return reference;
		}

		internal void RemoveGridReference(GridReference reference)
		{
			if (this.grids.Remove(reference.Grid))
				((IUltraCalcManager)this.calcManager).RemoveReference(reference);
		}

		internal static IUltraCalcReference GetUnderlyingReference(IUltraCalcReference reference)
		{
			RefUnAnchored unanchored = reference as RefUnAnchored;
			return unanchored != null ? unanchored.UnderlyingReference : reference;
		}

		/// <summary>
		/// The column of a column or cell reference, else null.
		/// </summary>
		internal static DataGridViewColumn GetColumnContext(DataGridViewRefBase reference)
		{
			ColumnReference column = reference as ColumnReference;
			if (column != null)
				return column.Column;

			CellReference cell = reference as CellReference;
			return cell != null ? cell.Column : null;
		}

		internal static bool DoesRowMatchCriteria(DataGridViewRow row, RefParser.NameValuePair[] criteria)
		{
			return DoesRowMatchCriteria(name => row.Cells[name].Value, criteria);
		}

		/// <summary>
		/// True when each named cell of a row (valueOf gives it by its column's name) holds the value: as numbers when both are numbers, else as text without regard to case.
		/// </summary>
		internal static bool DoesRowMatchCriteria(Func<string, object> valueOf, RefParser.NameValuePair[] criteria)
		{
			foreach (RefParser.NameValuePair criterion in criteria)
			{
				UltraCalcValue cellValue = new UltraCalcValue(valueOf(criterion.Name));
				double cellNumber, number;

				bool matches = cellValue.ToDouble(out cellNumber) && !cellValue.IsNull && double.TryParse(criterion.Value, NumberStyles.Float, CultureInfo.CurrentCulture, out number)
					? cellNumber == number
					: string.Equals(cellValue.ToString(), criterion.Value, StringComparison.CurrentCultureIgnoreCase);

				if (!matches)
					return false;
			}

			return true;
		}
	}
}
