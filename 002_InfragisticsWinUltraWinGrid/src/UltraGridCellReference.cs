using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A cell's calc reference: a formula or unbound column's cell holds its value, another cell reads its row's.</summary>
	internal class UltraGridCellReference : FormulaTargetRefBase
	{
		private UltraGridCell cell;

		internal UltraGridCellReference( UltraGridCell cell ) : base( cell.Column.GetGrid( ) )
		{
			this.cell = cell;
		}

		internal UltraGridCell Cell
		{
			get { return this.cell; }
		}

		public override RefBase BaseParent
		{
			get { return this.cell.Column.FormulaHolder.Reference as RefBase; }
		}

		public override string ElementName
		{
			get { return RefParser.EscapeString( this.cell.Column.Key, false ); }
		}

		public override string AbsoluteName
		{
			get { return this.Grid.CalcReference.AbsoluteName + "(" + this.cell.Row.Index + ")/" + this.ElementName; }
		}

		public override UltraCalcValue Value
		{
			get { return this.cell.Column.HasActiveFormula || ! this.cell.Column.IsBound ? base.Value : new UltraCalcValue( this.cell.Row.GetCellValue( this.cell.Column ) ); }
			set
			{
				base.Value = value;
				this.cell.Row.Layout.BumpRowFiltersVersion( );
				this.cell.InvalidateItem( );
			}
		}

		/// <summary>A column of the grid read by this cell's formula is the cell of that column in this cell's row.</summary>
		public override IUltraCalcReference ResolveReference( IUltraCalcReference inReference, ResolveReferenceType referenceType )
		{
			UltraGridColumnReference column = inReference as UltraGridColumnReference;

			if ( null != column && column.Grid == this.Grid && column.Column.Band == this.cell.Band )
				return (IUltraCalcReference)this.cell.Row.Cells[column.Column].CalcReference;

			return base.ResolveReference( inReference, referenceType );
		}
	}
}
