namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A row as a row scroll region shows it (declaration; scrolling comes with the grid's elements).</summary>
	public class VisibleRow
	{
		private readonly UltraGridRow row;

		internal VisibleRow(UltraGridRow row)
		{
			this.row = row;
		}

		public UltraGridRow Row
		{
			get { return this.row; }
		}
	}
}
