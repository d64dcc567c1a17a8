namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Base of the row selector elements (this file goes when EmptyRowUIElement.cs, which holds the full class, comes into the build).</summary>
	public class RowSelectorUIElementBase : HeaderUIElementBase
	{
		internal RowSelectorUIElementBase( UIElement parent ) : base( parent )
		{
		}

		public UltraGridRow Row
		{
			get { return ( (RowUIElementBase)this.Parent ).Row; }
		}

		/// <summary>A click activates the row and selects it alone.</summary>
		protected override void OnClick( )
		{
			UltraGrid grid = this.Row.Layout.Grid as UltraGrid;

			if ( this.Row.Activate( ) && null != grid )
				grid.InternalSelectItem( this.Row, true, true );
		}
	}
}
