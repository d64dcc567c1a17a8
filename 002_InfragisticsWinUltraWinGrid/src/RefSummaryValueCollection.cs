using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Each call to GetEnumerator builds a new row iterator, and in deferred mode a new snapshot of
	/// the visible summary values.
	/// </summary>
	internal class RefSummaryValueCollection : IUltraCalcReferenceCollection
	{
		private SummarySettings summarySettings;
        private RefParser scopeRP;
        private UltraGridRefBase referenceBeingEnumerated;

		public RefSummaryValueCollection( UltraGridRefBase referenceBeingEnumerated, SummarySettings summarySettings, RefParser scopeRP )
		{
			if ( null == summarySettings )
				throw new ArgumentNullException("summarySettings");

			this.summarySettings = summarySettings;
            this.referenceBeingEnumerated = referenceBeingEnumerated;            
			this.scopeRP = scopeRP;
		}

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return new RefSummaryValueCollectionEnumerator( this );
		}

		#endregion

		#region RefSummaryValueCollectionEnumerator
		
		private class RefSummaryValueCollectionEnumerator : System.Collections.IEnumerator
		{
			private RefSummaryValueCollection collection;
			private RefRowIterator rowIterator;

            // Optimization.. If we are calc deferring summaries, then optimization can jump in and
            // automatically deal with the necessary recalculations as the summaries change. So the
            // application of column formulas on rows can iterate only a select set of summaries instead
            // of all the summaries the grid has. So we take advantage of that and get the list of 
            // summaries so we don't have to iterate over all the rows and the summaries collections on
            // those rows, which can be very expensive if the grid has too many summaries.
            //
            private bool isCalcDeferredSummary;
            private int index = -1;
            private List<SummaryValue> summaryValues;

			internal RefSummaryValueCollectionEnumerator( RefSummaryValueCollection collection )
			{
                this.collection = collection;
				UltraGridLayout layout = collection.summarySettings.Layout;
				UltraGridRefBase referenceBeingEnumerated = collection.referenceBeingEnumerated;

				this.rowIterator = RefRowIterator.CreateRowIterator( layout, collection.scopeRP, referenceBeingEnumerated );

				// Deferred mode applies only when a reference is supplied;
				// GetAllMatchingSummaryValues calls ContainsReference on it, so a null reference
				// always falls back to the row iterator.
				this.isCalcDeferredSummary = null != collection.referenceBeingEnumerated ? this.rowIterator.IsCalcDeferredSummary : false;
				if ( this.isCalcDeferredSummary )
					this.summaryValues = GetAllMatchingSummaryValues( layout.Grid, referenceBeingEnumerated );
			}

            internal static List<SummaryValue> GetAllMatchingSummaryValues(
                UltraGridBase grid, UltraGridRefBase referenceBeingEnumerated)
            {
                // A HashSet because several visible rows share one parent collection; each
                // collection's summaries are scanned only once.
                HashSet<RowsCollection> rowsCollectionsHash = new HashSet<RowsCollection>();

                foreach (RowScrollRegion srRegion in grid.DisplayLayout.RowScrollRegions)
                {
                    foreach (VisibleRow visRow in srRegion.VisibleRows)
                    {
                        UltraGridRow row = visRow.Row;
                        rowsCollectionsHash.Add(row.ParentCollection);

						// Add the RowsCollection of the GroupByRow as well since if row is a generated
						// summary row we need to enumerate the rows contained within the group as well.
						// 
						// ----------------------------------------------------------------------------
						UltraGridGroupByRow groupByRow = row as UltraGridGroupByRow;
						if ( null != groupByRow )
							rowsCollectionsHash.Add( groupByRow.Rows );
						// ----------------------------------------------------------------------------
                    }
                }

                List<SummaryValue> matchingSummaryValues = new List<SummaryValue>();

                foreach (RowsCollection rowsCollection in rowsCollectionsHash)
                {
                    foreach (SummaryValue summaryValue in rowsCollection.SummaryValues)
                    {
                        // Summary values without a calc reference are skipped, since Current
                        // returns CalcReference and the formula engine needs a reference. The
                        // Contains check keeps a summary value from being listed twice, at O(n)
                        // cost per add.
                        if (null != summaryValue.CalcReference
                            && referenceBeingEnumerated.ContainsReference(summaryValue.CalcReference)
                            && !matchingSummaryValues.Contains(summaryValue))
                            matchingSummaryValues.Add(summaryValue);
                    }
                }

                return matchingSummaryValues;
            }

			#region IEnumerator Members

			public object Current
			{
				get
				{
					// In deferred mode, Current is valid only after MoveNext has returned true;
					// reading it before then or after the end indexes outside summaryValues and
					// throws.
					return this.isCalcDeferredSummary
						? (object)this.summaryValues[ this.index ].CalcReference
						: RefUtils.GetSummaryValueReference( this.rowIterator.CurrentRowsCollection, collection.summarySettings );
				}
			}

			public bool MoveNext()
			{
				if ( this.isCalcDeferredSummary )
				{
                    // The first MoveNext moves from -1 to 0. With an empty list it returns false
                    // and leaves index at -1, so repeated calls keep returning false.
                    if (this.index == -1)
                    {
                        if (summaryValues.Count > 0)
                        {
                            index = 0;
                            return true;
                        }

                        return false;
                    }

                    index++;
					// Once past the end, index keeps growing on each call, so MoveNext keeps
					// returning false until Reset.
					return this.summaryValues.Count > this.index;
				}

				return this.rowIterator.MoveNext();
			}

			public void Reset()
			{
				if ( this.isCalcDeferredSummary )
				{
					// Reset reuses the list captured when the enumerator was built. Rows that
					// scroll into view afterwards are not picked up until a new enumerator is
					// created.
					this.index = -1;
					return;
				}

				this.rowIterator.Reset();
			}

			#endregion
		

		}

		#endregion
	
	}
}
