using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The calc reference of a summary's value over one rows collection; it changes with the summary's source column, or holds what a Formula summary computed.</summary>
	internal class SummaryValueReference : FormulaTargetRefBase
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

		/// <summary>A Formula summary's value is what its formula computed; another summary's is worked out from its cells.</summary>
		public override UltraCalcValue Value
		{
			get { return SummaryType.Formula == this.summaryValue.SummarySettings.SummaryType ? base.Value : new UltraCalcValue( this.summaryValue.Value ); }
			set
			{
				base.Value = value;
				this.summaryValue.ParentRows.Layout.DirtyGridElement( true );
			}
		}

		protected override bool ContainsReferenceHelper( IUltraCalcReference inReference, bool isProperSubset )
		{
			return inReference == this || ( SummaryType.Formula != this.summaryValue.SummarySettings.SummaryType && ( (RefBase)this.summaryValue.SummarySettings.SourceColumn.FormulaHolder.Reference ).ContainsReference( inReference ) );
		}
	}
}
