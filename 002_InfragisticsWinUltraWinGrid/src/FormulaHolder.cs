using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A column's place in the calc network. The grid joins no calc manager and makes no calc references yet
	/// (a later issue brings them), so no formula is active and nothing is added to a network.
	/// </summary>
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
