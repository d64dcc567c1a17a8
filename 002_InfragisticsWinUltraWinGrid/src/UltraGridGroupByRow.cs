using System;
using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A row that heads the rows sharing a group-by column's value (declaration; grouping is not written yet).</summary>
	public class UltraGridGroupByRow : UltraGridRow
	{
		private readonly RowsCollection rows;

		internal UltraGridGroupByRow(UltraGridBand band, RowsCollection parentCollection, IList groupedListObjects)
			: base(band, parentCollection)
		{
			this.rows = new RowsCollection(band, this, groupedListObjects);
		}

		/// <summary>The rows in the group.</summary>
		public RowsCollection Rows
		{
			get { return this.rows; }
		}

		public override bool IsGroupByRow
		{
			get { return true; }
		}

		public override bool IsDataRow
		{
			get { return false; }
		}
	}
}
