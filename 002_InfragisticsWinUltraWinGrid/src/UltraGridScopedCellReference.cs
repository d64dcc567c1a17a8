using System;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A column's cell on the top row that an index or criteria picks, as //grid(1)/Price or //grid(Qty=3)/Price: the row is found again each time the value is read.</summary>
	internal class UltraGridScopedCellReference : UltraGridRefBase
	{
		private UltraGridColumn column;
		private string scope;
		private Func<UltraGridRow> findRow;
		private UltraGridColumn[] criteriaColumns;

		internal UltraGridScopedCellReference( UltraGridColumn column, string scope, Func<UltraGridRow> findRow, params UltraGridColumn[] criteriaColumns ) : base( column.GetGrid( ) )
		{
			this.column = column;
			this.scope = scope;
			this.findRow = findRow;
			this.criteriaColumns = criteriaColumns;
		}

		public override RefBase BaseParent
		{
			get { return this.Grid.CalcReference; }
		}

		public override string ElementName
		{
			get { return RefParser.EscapeString( this.column.Key, false ); }
		}

		public override string AbsoluteName
		{
			get { return this.Grid.CalcReference.AbsoluteName + "(" + this.scope + ")/" + this.ElementName; }
		}

		/// <summary>The cell's value on the row picked now; #REF! while no row is picked.</summary>
		public override UltraCalcValue Value
		{
			get
			{
				UltraGridRow row = this.findRow( );
				return ( null == row ? new UltraCalcReferenceError( this.AbsoluteName, Shared.SR.GetString( "LER_Calc_InvalidReference", this.AbsoluteName ) ) : (IUltraCalcReference)row.Cells[this.column].CalcReference ).Value;
			}
		}

		/// <summary>A cell (of any row, as one added or removed) or the column of the column or a criteria column may change the value or pick another row.</summary>
		protected override bool ContainsReferenceHelper( IUltraCalcReference inReference, bool isProperSubset )
		{
			UltraGridCellReference cell = inReference as UltraGridCellReference;
			UltraGridColumnReference columnReference = inReference as UltraGridColumnReference;
			UltraGridColumn column = null != cell ? cell.Cell.Column : null != columnReference ? columnReference.Column : null;
			return inReference == this || ( null != column && ( column == this.column || Array.IndexOf( this.criteriaColumns, column ) >= 0 ) );
		}
	}
}
