namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A row that holds no data, drawn below the last row to fill the rows area.</summary>
	public class UltraGridEmptyRow : UltraGridSpecialRowBase
	{
		private bool isAlternateEmptyRow;

		internal UltraGridEmptyRow(RowsCollection rows) : base(rows)
		{
		}

		internal override bool IsAlternateEmptyRow
		{
			get { return this.isAlternateEmptyRow; }
			set { this.isAlternateEmptyRow = value; }
		}

		internal EmptyRowSettings EmptyRowSettings
		{
			get { return this.Layout.EmptyRowSettings; }
		}

		/// <summary>Where the cells begin within the row: after the row selector.</summary>
		internal int BeginCellsAt
		{
			get { return this.BandInternal.RowSelectorExtent; }
		}

		internal UIElementBorderStyle BorderStyleCellResolved
		{
			get { return this.BandInternal.BorderStyleCellResolved; }
		}

		internal override UIElement CreateRowUIElement(UIElement parent)
		{
			return new EmptyRowUIElement(parent);
		}
	}
}
