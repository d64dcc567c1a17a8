using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A column's place in the calc network; no formula is active until a later issue gives the grid a calc manager and references.</summary>
	internal class FormulaHolder
	{
		private UltraGridColumn column;

		internal FormulaHolder( UltraGridColumn column )
		{
			this.column = column;
		}

		internal IUltraCalcManager CalcManager
		{
			get { return null; }
		}

		internal IUltraCalcReference Reference
		{
			get { return null; }
		}

		internal bool HasActiveFormula
		{
			get { return ! GridUtils.IsEmpty( this.column.Formula ) && null != this.CalcManager && null != this.Reference; }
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
