using System.Collections;
using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Walks, in order, the rows collections under the grid that belong to a reference's band.</summary>
	internal class RefRowIterator : IEnumerator
	{
		private List<RowsCollection> rowsCollections = new List<RowsCollection>( );
		private UltraGridRefBase reference;
		private int index = -1;

		internal static RefRowIterator CreateRowIterator( UltraGridLayout layout, RefParser scopeRP, UltraGridRefBase reference )
		{
			RefRowIterator iterator = new RefRowIterator( );
			iterator.reference = reference;
			iterator.Add( layout.Rows, reference.Band );
			return iterator;
		}

		private void Add( RowsCollection rows, UltraGridBand band )
		{
			if ( rows.Band == band )
			{
				this.rowsCollections.Add( rows );
				return;
			}

			foreach ( UltraGridRow row in rows )
			{
				foreach ( UltraGridChildBand childBand in row.ChildBands )
					this.Add( childBand.Rows, band );
			}
		}

		/// <summary>True when the reference's recalculation waits for its rows to show, so only shown summaries are read.</summary>
		internal bool IsCalcDeferredSummary
		{
			get { return this.reference.RecalcDeferred; }
		}

		internal RowsCollection CurrentRowsCollection
		{
			get { return this.rowsCollections[this.index]; }
		}

		public object Current
		{
			get { return this.CurrentRowsCollection; }
		}

		public bool MoveNext( )
		{
			return ++this.index < this.rowsCollections.Count;
		}

		public void Reset( )
		{
			this.index = -1;
		}
	}
}
