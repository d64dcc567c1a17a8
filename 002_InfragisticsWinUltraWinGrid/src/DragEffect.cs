namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A grid's header drag in progress.</summary>
	internal class DragEffect
	{
		private DragStrategyColumn strategy;

		/// <summary>Takes the drag to show.</summary>
		internal void Setup( DragStrategyColumn strategy )
		{
			this.strategy = strategy;
		}

		/// <summary>Shows the drag over its grid.</summary>
		internal void Display( )
		{
			this.strategy.Grid.Invalidate( );
		}
	}
}
