using System.Collections;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Base of the grid's calc references (the grid, its columns, cells and summaries); names are found from the grid's reference.</summary>
	internal abstract class UltraGridRefBase : RefBase
	{
		private UltraGridBase grid;

		protected UltraGridRefBase( UltraGridBase grid )
		{
			this.grid = grid;
		}

		internal UltraGridBase Grid
		{
			get { return this.grid; }
		}

		/// <summary>The band whose rows the reference spans; the grid's reference spans the top band.</summary>
		internal virtual UltraGridBand Band
		{
			get { return this.grid.DisplayLayout.Bands[0]; }
		}

		/// <summary>A name of another root goes to the calc manager; else it is walked from the grid, a bare name being a column or summary.</summary>
		public override IUltraCalcReference CreateReference( string referenceString )
		{
			RefParser parser = new RefParser( referenceString );
			IEnumerator tuples = parser.GetEnumerator( );
			UltraGridReference root = this.grid.CalcReference;

			if ( parser.IsFullyQualified && tuples.MoveNext( ) && 0 != string.Compare( ( (RefTuple)tuples.Current ).Name, root.ElementName, true ) )
				return this.grid.CalcManager.GetReference( referenceString );

			return this.RefLoop( root, parser.GetEnumerator( ), false );
		}

		protected override IUltraCalcReference BuildReference( RefParser buildRP, bool forceDataRef )
		{
			return this.CreateReference( buildRP.ToString( ) );
		}

		public override IUltraCalcReference FindItem( string name )
		{
			return this.grid.CalcReference.FindItem( name );
		}
	}
}
