using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A summary's calc reference, //grid/key: its value is the summary over the grid's top rows, and it changes with its source column.</summary>
	internal class SummaryReference : UltraGridRefBase
	{
		private SummarySettings summary;

		internal SummaryReference( UltraGridBase grid, SummarySettings summary ) : base( grid )
		{
			this.summary = summary;
		}

		public override RefBase BaseParent
		{
			get { return this.Grid.CalcReference; }
		}

		public override string ElementName
		{
			get { return RefParser.EscapeString( this.summary.Key, false ); }
		}

		public override UltraCalcValue Value
		{
			get { return new UltraCalcValue( this.Grid.Rows.SummaryValues[this.summary.Key].Value ); }
		}

		protected override bool ContainsReferenceHelper( IUltraCalcReference inReference, bool isProperSubset )
		{
			return inReference == this || ( (RefBase)this.summary.SourceColumn.FormulaHolder.Reference ).ContainsReference( inReference );
		}
	}
}
