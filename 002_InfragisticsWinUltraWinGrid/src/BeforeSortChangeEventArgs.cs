using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The event args class for the GridBeforeSortChange event
	/// </summary>
	public class BeforeSortChangeEventArgs : CancelEventArgs
	{
		private UltraGridBand band;
		/// <summary>
		/// Handlers receive the collection of columns that will define the new sort.
		/// </summary>
		private SortedColumnsCollection sortedColumns;
		private ProcessMode processMode;

		/// <summary>
		/// Initializes a new <see cref="BeforeSortChangeEventArgs"/> instance
		/// </summary>
		/// <param name="band">For which band the sort order is changing.</param>
		/// <param name="sortedColumns">A collection of the columns involved in the operation.</param>
		public BeforeSortChangeEventArgs(UltraGridBand band, SortedColumnsCollection sortedColumns)
		{
			this.band = band;
			this.sortedColumns = sortedColumns;
			// Lazy is the default; a handler may change it before the sort runs.
			this.processMode = UltraWinGrid.ProcessMode.Lazy;
		}

		/// <summary>
		/// Returns the band for which sorting is changing.
		/// </summary>
		public UltraGridBand Band {get{return this.band;}}

		/// <summary>
		/// Returns a collection of the columns involved in the operation.
		/// </summary>
		public SortedColumnsCollection SortedColumns {get{return this.sortedColumns;}}

		/// <summary>
		/// Returns or sets the processing mode of the sort operation.
		/// </summary>
		public ProcessMode ProcessMode
		{
			get{ return this.processMode; }
			set{ this.processMode = value; }
		}
	}
}
