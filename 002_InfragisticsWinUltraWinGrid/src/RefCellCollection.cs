/*
 * Gives the calc engine the cell references of one column on every data row of its band,
 * collecting them from each rows collection the row iterator finds for that band.
 */
using System.Collections;
using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The cells of a column on the data rows of its band under the grid, in order.</summary>
	internal class RefCellCollection : IUltraCalcReferenceCollection
	{
		private UltraGridColumnReference column;

		internal RefCellCollection( UltraGridColumnReference column )
		{
			this.column = column;
		}

		public IEnumerator GetEnumerator( )
		{
			// Built anew on each call, so each enumeration reflects the rows as they stand then.
			List<IUltraCalcReference> cells = new List<IUltraCalcReference>( );
			RefRowIterator rows = RefRowIterator.CreateRowIterator( this.column.Grid.DisplayLayout, null, this.column );

			while ( rows.MoveNext( ) )
			{
				foreach ( UltraGridRow row in rows.CurrentRowsCollection.DataRows )
				{
					if ( row.IsDataRow )
						cells.Add( (IUltraCalcReference)row.Cells[this.column.Column].CalcReference );
				}
			}

			return cells.GetEnumerator( );
		}
	}
}
