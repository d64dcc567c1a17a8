namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The element of a data row.</summary>
	public class RowUIElement : RowUIElementBase
	{
		/// <summary>True when merged cells are drawn over some of the row's cells.</summary>
		internal bool hasMergedCells;

		internal RowUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>The row's border, as its band's override says.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.Row.Band.BorderStyleRowResolved; }
		}

		/// <summary>The row takes its row from the visible row.</summary>
		internal void InitializeVisibleRow( VisibleRow visibleRow )
		{
			this.PrimaryContext = visibleRow.Row;
		}
	}
}
