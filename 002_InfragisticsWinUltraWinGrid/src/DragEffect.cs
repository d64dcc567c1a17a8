namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A grid's header drag in progress: the drag set up and whether it is shown.</summary>
	internal class DragEffect
	{
		private DragStrategyColumn strategy;
		private bool displayed;

		/// <summary>Takes the drag to show; a new drag is hidden until displayed.</summary>
		internal void Setup( DragStrategyColumn strategy )
		{
			this.strategy = strategy;
			this.displayed = false;
		}

		/// <summary>Shows the drag over its grid.</summary>
		internal void Display( )
		{
			this.displayed = true;
			this.strategy.Grid.Invalidate( );
		}

		/// <summary>The drag shown, else null.</summary>
		internal DragStrategyColumn DisplayedStrategy
		{
			get { return this.displayed ? this.strategy : null; }
		}
	}
}
