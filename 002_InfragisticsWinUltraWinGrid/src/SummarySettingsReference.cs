/*
 * Places a summary in the calc reference tree, directly under the grid's reference; its References
 * build a new RefSummaryValueCollection on each call.
 */
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A summary's calc reference, //grid/key: its values over each rows collection of its band; read alone, a top band summary's value.</summary>
	internal class SummarySettingsReference : UltraGridRefBase
	{
		private SummarySettings summary;

		internal SummarySettingsReference( UltraGridBase grid, SummarySettings summary ) : base( grid )
		{
			this.summary = summary;
		}

		internal override UltraGridBand Band
		{
			get { return this.summary.Band; }
		}

		public override RefBase BaseParent
		{
			get { return this.Grid.CalcReference; }
		}

		public override string ElementName
		{
			get { return RefParser.EscapeString( this.summary.Key, false ); }
		}

		public override bool IsEnumerable
		{
			get { return true; }
		}

		public override IUltraCalcReferenceCollection References
		{
			get { return new RefSummaryValueCollection( this, this.summary, null ); }
		}

		public override UltraCalcValue Value
		{
			// Only a summary of a band with no parent band reads its value from the grid's
			// top-level rows; any other summary returns the base class value.
			get { return this.summary.Band.ParentBand == null ? RefUtils.GetSummaryValueReference( this.Grid.Rows, this.summary ).Value : base.Value; }
		}

		protected override bool ContainsReferenceHelper( IUltraCalcReference inReference, bool isProperSubset )
		{
			// A non-Formula summary counts as containing whatever its source column's reference
			// contains, so references into that column are treated as part of it; a Formula
			// summary contains only itself.
			return inReference == this || ( SummaryType.Formula != this.summary.SummaryType && ( (RefBase)this.summary.SourceColumn.FormulaHolder.Reference ).ContainsReference( inReference ) );
		}
	}
}
