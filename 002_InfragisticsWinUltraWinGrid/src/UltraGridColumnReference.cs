/*
 * Gives a grid column a place in the calc engine's reference tree, under the grid's reference and
 * named by its escaped key. It reports the column's formula, is enumerable, and lists its
 * references through a RefCellCollection built over it.
 */
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A column's calc reference, //grid/column: its formula is computed for each of its cells, and a formula of one of its cells reads its row's cells.</summary>
	internal class UltraGridColumnReference : UltraGridRefBase
	{
		private UltraGridColumn column;

		internal UltraGridColumnReference( UltraGridColumn column ) : base( column.GetGrid( ) )
		{
			this.column = column;
		}

		internal UltraGridColumn Column
		{
			get { return this.column; }
		}

		public override RefBase BaseParent
		{
			get { return this.Grid.CalcReference; }
		}

		public override string ElementName
		{
			get { return RefParser.EscapeString( this.column.Key, false ); }
		}

		public override IUltraCalcFormula Formula
		{
			get { return this.column.FormulaHolder.Formula; }
		}

		public override bool IsEnumerable
		{
			get { return true; }
		}

		internal override UltraGridBand Band
		{
			get { return this.column.Band; }
		}

		public override IUltraCalcReferenceCollection References
		{
			// A new collection is built on each read.
			get { return new RefCellCollection( this ); }
		}

		public override bool IsSiblingReference( IUltraCalcReference reference )
		{
			UltraGridColumnReference other = reference as UltraGridColumnReference;
			// Any column reference of the same grid counts as a sibling, whatever its band.
			return null != other && other.Grid == this.Grid;
		}

		protected override bool ContainsReferenceHelper( IUltraCalcReference inReference, bool isProperSubset )
		{
			UltraGridCellReference cell = inReference as UltraGridCellReference;
			// The reference contains itself and the cell reference of any cell in this column,
			// whether or not a proper subset is asked for.
			return inReference == this || ( null != cell && cell.Cell.Column == this.column );
		}
	}
}
