/*
 * Ties one column to its grid's calc manager. The reference is created on first use, and only
 * while the grid has a calc manager. CompileFormula swaps the compiled formula held in the manager
 * for a new one. The formula field stays null when there is no manager, the column's formula is
 * empty, or compiling reports a syntax error, so HasActiveFormula is false in each of those cases.
 * Adding or removing the reference does nothing without a manager.
 */
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A column's place in the calc network of its grid's calc manager: its reference and compiled formula.</summary>
	internal class FormulaHolder
	{
		private UltraGridColumn column;
		private UltraGridColumnReference reference;
		private IUltraCalcFormula formula;

		internal FormulaHolder( UltraGridColumn column )
		{
			this.column = column;
		}

		internal IUltraCalcManager CalcManager
		{
			get
			{
				UltraGridBase grid = this.column.GetGrid( );
				return null == grid ? null : grid.CalcManager;
			}
		}

		internal IUltraCalcReference Reference
		{
			get
			{
				// The reference is built once and then kept, even if the grid's calc manager later
				// becomes null.
				if ( null == this.reference && null != this.CalcManager )
					this.reference = new UltraGridColumnReference( this.column );

				return this.reference;
			}
		}

		internal IUltraCalcFormula Formula
		{
			get { return this.formula; }
		}

		/// <summary>Compiles the column's formula into the calc manager, which computes its cells, in place of the one before.</summary>
		internal void CompileFormula( )
		{
			IUltraCalcManager calcManager = this.CalcManager;

			// The previous formula leaves the manager first, so an empty formula or a syntax error
			// leaves no old formula behind.
			if ( null != this.formula && null != calcManager )
				calcManager.RemoveFormula( this.formula );

			this.formula = null;

			if ( null == calcManager || GridUtils.IsEmpty( this.column.Formula ) )
				return;

			IUltraCalcFormula compiled = calcManager.CompileFormula( this.Reference, this.column.Formula );

			// A formula with a syntax error is neither kept nor added to the manager.
			if ( ! compiled.HasSyntaxError )
			{
				this.formula = compiled;
				calcManager.AddFormula( compiled );
			}
		}

		internal bool HasActiveFormula
		{
			get { return ! GridUtils.IsEmpty( this.column.Formula ) && null != this.formula; }
		}

		internal void AddReferenceToCalcNetwork( )
		{
			if ( null != this.CalcManager && null != this.Reference )
				this.CalcManager.AddReference( this.Reference );
		}

		internal void RemoveReferenceFromCalcNetwork( )
		{
			if ( null != this.CalcManager && null != this.Reference )
				this.CalcManager.RemoveReference( this.Reference );
		}
	}
}
