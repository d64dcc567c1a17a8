using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The calc reference of a summary's value over one rows collection; it changes with the summary's source column.</summary>
	internal class SummaryValueReference : UltraGridRefBase
	{
		private SummaryValue summaryValue;

		internal SummaryValueReference( SummaryValue summaryValue ) : base( summaryValue.ParentRows.Layout.Grid )
		{
			this.summaryValue = summaryValue;
		}

		public override RefBase BaseParent
		{
			get { return this.Grid.CalcReference; }
		}

		public override string ElementName
		{
			get { return RefParser.EscapeString( this.summaryValue.Key, false ); }
		}

		public override UltraCalcValue Value
		{
			get { return new UltraCalcValue( this.summaryValue.Value ); }
		}

		protected override bool ContainsReferenceHelper( IUltraCalcReference inReference, bool isProperSubset )
		{
			return inReference == this || ( (RefBase)this.summaryValue.SummarySettings.SourceColumn.FormulaHolder.Reference ).ContainsReference( inReference );
		}
	}
}
