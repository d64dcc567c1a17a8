using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The cells of a column over a rows collection and the child rows below it, in order.</summary>
	internal class RefRowIterator : List<IUltraCalcReference>, IUltraCalcReferenceCollection
	{
		internal void AddCells( RowsCollection rows, UltraGridColumn column )
		{
			foreach ( UltraGridRow row in rows )
			{
				if ( row.Band == column.Band && row.IsDataRow )
					this.Add( (IUltraCalcReference)row.Cells[column].CalcReference );
				else if ( row.HasChild( ) )
				{
					foreach ( UltraGridChildBand childBand in row.ChildBands )
						this.AddCells( childBand.Rows, column );
				}
			}
		}
	}
}
