using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The grid's root calc reference, //name: a name below it is a column of the first band with it, else a summary's key.</summary>
	internal class UltraGridReference : UltraGridRefBase
	{
		private System.Collections.Generic.Dictionary<SummarySettings, SummarySettingsReference> summaries = new System.Collections.Generic.Dictionary<SummarySettings, SummarySettingsReference>( );

		internal UltraGridReference( UltraGridBase grid ) : base( grid )
		{
		}

		public override RefBase BaseParent
		{
			get { return null; }
		}

		public override string ElementName
		{
			get { return RefParser.EscapeString( this.Grid.Name, false ); }
		}

		public override IUltraCalcReference FindItem( string name )
		{
			foreach ( UltraGridBand band in this.Grid.DisplayLayout.Bands )
			{
				if ( band.Columns.Exists( name ) )
					return band.Columns[name].FormulaHolder.Reference;

				foreach ( SummarySettings summary in band.Summaries )
				{
					if ( 0 == string.Compare( summary.Key, name, true ) )
					{
						SummarySettingsReference reference;
						if ( ! this.summaries.TryGetValue( summary, out reference ) )
							this.summaries[summary] = reference = new SummarySettingsReference( this.Grid, summary );

						return reference;
					}
				}
			}

			return new UltraCalcReferenceError( name, Shared.SR.GetString( "LER_Calc_ColumnNotFound", this.ElementName, name ) );
		}

		/// <summary>The column's cell on the top row at the index, found again each time it is read.</summary>
		public override IUltraCalcReference FindItem( string name, int index, bool isRelative )
		{
			UltraGridColumnReference column = this.FindItem( name ) as UltraGridColumnReference;

			if ( isRelative || null == column )
				return this.FindItem( name );

			return new UltraGridScopedCellReference( column.Column, index.ToString( ), ( ) => index >= 0 && index < this.Grid.Rows.DataRows.Count ? this.Grid.Rows.DataRows[index] : null );
		}

		/// <summary>The column's cell on the first top row whose cells hold the criteria's values, as Qty=3, found again each time it is read.</summary>
		public override IUltraCalcReference FindItem( string name, string index )
		{
			UltraGridColumnReference column = this.FindItem( name ) as UltraGridColumnReference;
			string remainingText;
			RefParser.NameValuePair[] criteria = RefParser.ParseNameValuePairs( index, out remainingText );

			if ( null != column && null == remainingText && System.Array.TrueForAll( criteria, pair => this.Band.Columns.Exists( pair.Name ) ) )
			{
				return new UltraGridScopedCellReference( column.Column, index, ( ) => this.Grid.Rows.DataRows.Find( row =>
					UltraWinCalcManager.DataGridViewReferenceManager.DoesRowMatchCriteria( key => row.GetCellValue( this.Band.Columns[key] ), criteria ) ),
					System.Array.ConvertAll( criteria, pair => this.Band.Columns[pair.Name] ) );
			}

			return new UltraCalcReferenceError( name, Shared.SR.GetString( "LER_Calc_InvalidReference", name ) );
		}

		protected override RefBase FindRoot( )
		{
			return this;
		}
	}
}
