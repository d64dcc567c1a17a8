namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Lays the visible rows of a row scroll region out for the grid's view style.</summary>
	internal class ViewStyleBase
	{
		/// <summary>Places the row under the last one inserted, as the single and multi-band styles stack rows.</summary>
		internal void InternalOrientVisibleRowForward( ref VisibleRowFetchRowContext context, VisibleRow visibleRow )
		{
			VisibleRow last = context.lastRowInserted;

			visibleRow.SetTop( last.GetTop( ) + last.GetTotalHeight( ) );
			context.lastRowInserted = visibleRow;
		}
	}
}
