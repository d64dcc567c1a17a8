namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The data type of a column that holds a child list; its values are shown in a child band.</summary>
	public sealed class ChapteredColumnType
	{
		private ChapteredColumnType( )
		{
		}
	}
}
